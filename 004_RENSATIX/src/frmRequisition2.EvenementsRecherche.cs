/*
 * Event handlers for the requisition form's lookup fields: supplier, invoice, seller, service
 * call, purchase order and requisition number. Each field is checked against the database through
 * Singleton. On success the handler fills the related labels. On failure it colours the box with
 * Util.GetCouleurTextbox, focuses it and selects its text. F1 in a field opens the matching modal
 * search dialog. The supplier, invoice, seller and requisition searches then call their validating
 * handler directly with null arguments. txtNumero_Validating loads a whole saved requisition by
 * chaining these handlers and sets the shared fields taxe1Rate, taxe2Rate, idRequisition and
 * isModify.
 */
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmRequisition2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Styles every product grid row. A row with a value in column 0 or 1 gets columns 5 and 6
        /// greyed and locked. Any other row gets a measure combo in column 6, the branch id in
        /// column 10, a plain text cell in column 11 and the delete image in column 12. The sorted
        /// measure list is built once and shared by every combo cell created in this call.
        /// </summary>
        private void InteractionTblProduit()
        {
            // trier afin que la premiere mesure soit la premiere
            var lstMes = Singleton.GetInstance.LstMesures.OrderBy(m => m.Code).ToList();

            for (int i = 0; i < dgvProduit.RowCount; i++)
            {
                // With RowCount 5, row index 3 gets a 3-pixel divider, which draws a thicker line
                // above the grid's last row.
                if (i == dgvProduit.RowCount - 2)
                {
                    dgvProduit.Rows[i].DividerHeight = 3;
                }

                DataGridViewRow row = dgvProduit.Rows[i];
                if (row.Cells[0].Value != null || row.Cells[1].Value != null)
                {
                    row.Cells[5].Style.BackColor = SystemColors.ControlLight;
                    row.Cells[6].Style.BackColor = SystemColors.ControlLight;
                    row.Cells[5].ReadOnly = true;
                    row.Cells[6].ReadOnly = true;
                }
                else
                {
                    // The type check keeps a combo cell that is already in place, so calling this
                    // again does not replace the cell and lose the measure already chosen.
                    if (row.Cells[6].GetType() != typeof(DataGridViewComboBoxCell))
                    {
                        DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();
                        // ValueMember Id makes the cell's Value the measure Id while Code is
                        // shown; because lstMes is ordered by Code, the lowest code comes first in
                        // the dropdown.
                        comboCell.ValueMember = "Id";
                        comboCell.DisplayMember = "Code";
                        comboCell.DataSource = lstMes;
                        row.Cells[6] = comboCell;
                    }

                    // The current branch id from Auth is written into every row that has no value
                    // in column 0 or 1.
                    row.Cells[10].Value = Auth.IdSuccursale;
                    row.Cells[11].ReadOnly = true;
                    row.Cells[11] = new DataGridViewTextBoxCell();
                    row.Cells[12].Value = Resources.supprimer;
                }
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs once the form is displayed. Totals are computed only when the grid has rows. In
        /// payable mode saving is turned on here, and txtNumero_Validating leaves it on after a
        /// load.
        /// </summary>
        private void frmRequisition2_Shown(object sender, EventArgs e)
        {
            SupprimerTabStop();
            if (dgvProduit.RowCount > 0)
                CalculerTotal();
            txtNumero.Focus();

            if (modePayable)
                qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// After the return number is validated, focus moves on to the supplier box.
        /// </summary>
        private void txtRetour_Validated(object sender, EventArgs e)
        {
            txtFournisseur.Focus();
        }

        /// <summary>
        /// Several handlers call this with null sender and args, so it never reads e and never
        /// cancels; every outcome is handled by resetting labels or colouring the box.
        /// </summary>
        private void txtFournisseur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
            {
                lblNom.ResetText();
                lblAdresse1.ResetText();
                lblAdresse2.ResetText();
                lblAdresse3.ResetText();
                lblTPS.ResetText();
                lblTVP.ResetText();
            }
            else
            {
                // Looks the supplier up by its trimmed number; a null result falls through to the
                // unknown-supplier branch at the end.
                Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
                if (fournisseur != null)
                {
                    // An inactive supplier is refused: a message is shown in the user's language
                    // and the box and all labels are cleared. taxe1Rate and taxe2Rate keep
                    // whatever values they already had.
                    if (!fournisseur.Actif)
                    {
                        string messageErreur;

                        if (Langue.IsAnglais())
                            messageErreur = "This supplier is inactive";
                        else
                            messageErreur = "Ce fournisseur est inactif";

                        MessageBox.Show(messageErreur, "Attention");
                        txtFournisseur.ResetText();
                        lblNom.ResetText();
                        lblAdresse1.ResetText();
                        lblAdresse2.ResetText();
                        lblAdresse3.ResetText();
                        lblTPS.ResetText();
                        lblTVP.ResetText();
                    }
                    else
                    {
                        // The Pays record supplies NomAn, so lblAdresse2 reads "Ville, Province
                        // Country", with the province name looked up separately.
                        Pays pays = Singleton.GetInstance.GetDatabase.GetPays.GetPaysParId(fournisseur.IdPays);
                        lblNom.Text = fournisseur.Nom;
                        lblAdresse1.Text = fournisseur.Adresse;
                        lblAdresse2.Text = fournisseur.Ville + ", " + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(fournisseur.IdProvince) + " " + pays.NomAn;

                        // Phone numbers are formatted and joined in list order; for example, two
                        // numbers A and B give "A | B" in lblAdresse3.
                        bool isFirst = true;
                        bool estValide = true;
                        foreach (Fournisseur.Telephone no in Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstTelephonesParFournisseur(fournisseur.IdFournisseur))
                        {
                            if (isFirst)
                            {
                                lblAdresse3.Text = Methodes.formatTelephone(no.Numero, ref estValide);
                                isFirst = false;
                            }
                            else
                            {
                                lblAdresse3.Text += " | " + Methodes.formatTelephone(no.Numero, ref estValide);
                            }
                        }



                        // recuperation des taux de taxe
                        Taxe.Groupe taxegroup;

                        // The tax group comes from the supplier when it has a positive group id.
                        // Otherwise it depends on the accounting mode: outside acomba mode it is
                        // the default group of the supplier's payable account, and in acomba mode
                        // it is the default group from Parametre.
                        if (fournisseur.IdTaxeGroupe.HasValue && fournisseur.IdTaxeGroupe.Value > 0)
                            taxegroup = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(fournisseur.IdTaxeGroupe.Value);
                        else
                        {
                            Parametre para = new Parametre();
                            if (para.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba)
                            {
                                Payable payable = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(fournisseur.IdPayable);
                                taxegroup = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(payable.IdGroupeTaxeDefaut);
                            }
                            else
                                taxegroup = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(para.NoGroupeTaxeDefaut);
                        }

                        string tPSNo = string.Empty;
                        string tVPNo = string.Empty;

                        // With one tax in the group, its number and rate go into the first slot
                        // and the second rate becomes 0. With two taxes, both slots are filled in
                        // list order.
                        if (taxegroup.LstTaxes.Count == 1)
                        {
                            tPSNo = taxegroup.LstTaxes[0].Numero;
                            taxe1Rate = taxegroup.LstTaxes[0].Taux;
                            tVPNo = string.Empty;
                            taxe2Rate = 0;
                        }
                        else if (taxegroup.LstTaxes.Count == 2)
                        {
                            tPSNo = taxegroup.LstTaxes[0].Numero;
                            taxe1Rate = taxegroup.LstTaxes[0].Taux;
                            tVPNo = taxegroup.LstTaxes[1].Numero;
                            taxe2Rate = taxegroup.LstTaxes[1].Taux;
                        }
                        // When the first listed tax has Ordre 2, the two slots are swapped. For
                        // example, a one-tax group with Ordre 2 and rate 0.08 ends with taxe1Rate
                        // 0, taxe2Rate 0.08, its number shown in lblTVP and lblTPS blank.
                        if (taxegroup.LstTaxes[0].Ordre == 2)
                        {
                            string ttemp = tPSNo;
                            decimal ttemp2 = taxe1Rate;
                            tPSNo = tVPNo;
                            taxe1Rate = taxe2Rate;
                            tVPNo = ttemp;
                            taxe2Rate = ttemp2;
                        }
                        // The labels receive the tax numbers after any swap, so they stay matched
                        // to taxe1Rate and taxe2Rate.
                        lblTPS.Text = tPSNo;
                        lblTVP.Text = tVPNo;
                    }
                }
                else
                {
                    // Unknown supplier: every label is cleared and the typed text is kept,
                    // highlighted and selected so the user can correct it.
                    lblTPS.ResetText();
                    lblTVP.ResetText();
                    lblNom.ResetText();
                    lblAdresse1.ResetText();
                    lblAdresse2.ResetText();
                    lblAdresse3.ResetText();
                    txtFournisseur.BackColor = Util.GetCouleurTextbox;
                    txtFournisseur.Focus();
                    txtFournisseur.SelectAll();
                }
            }
        }

        /// <summary>
        /// Setting Text in code does not raise Validating, so after a supplier is chosen the
        /// handler is called directly to fill the labels and tax rates.
        /// </summary>
        private void btnRechercherFourn_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur();
            frm.ShowDialog();
            if (frm.FournisseurSelectionne != null)
            {
                txtFournisseur.Text = frm.FournisseurSelectionne.Numero;
                txtFournisseur_Validating(null, null);
            }
        }

        private void txtFournisseur_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnRechercherFourn_Click(null, null);
        }

        /// <summary>
        /// The invoice box takes a transaction reference. If it is empty, the client fields are
        /// cleared. If the text is not an integer or the reference is not found, the box is
        /// highlighted and the client fields are cleared.
        /// </summary>
        private void txtFacture_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFacture.Text))
            {
                txtClient.ResetText();
                lblClient.ResetText();
                return;
            }

            int reference = 0;
            try
            {
                // Only FormatException is handled here, so "12a" is highlighted, while a number
                // too large for Int32 raises OverflowException out of this handler.
                reference = Convert.ToInt32(txtFacture.Text.Trim());
            }
            catch (FormatException)
            {
                txtFacture.BackColor = Util.GetCouleurTextbox;
                txtFacture.Focus();
                txtFacture.SelectAll();
                txtClient.ResetText();
                lblClient.ResetText();
                return;
            }

            Transaction facture = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(reference);

            if (facture != null)
            {
                // A company client is shown by Nom alone; any other type is shown as "Prenom Nom".
                Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(facture.IdClient, null, null, true);
                txtClient.Text = client.Numero;
                lblClient.Text = client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;

                // The invoice's seller is copied into the seller box and validated, so choosing an
                // invoice replaces any seller typed before.
                Usager vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(facture.IdUsagerVendeur);
                txtVendeur.Text = vendeur.NoVendeur;
                txtVendeur_Validating(null, null);
            }
            else
            {
                txtFacture.BackColor = Util.GetCouleurTextbox;
                txtFacture.Focus();
                txtFacture.SelectAll();
                txtClient.ResetText();
                lblClient.ResetText();
            }
        }

        /// <summary>
        /// The search dialog returns a transaction id, but the box holds the invoice reference, so
        /// the id is converted with GetReferenceParTransac before validation.
        /// </summary>
        private void btnRechercheTransaction_Click(object sender, EventArgs e)
        {
            frmRechercheTransaction frm = new frmRechercheTransaction(false);
            frm.ShowDialog();
            if(frm.IdTransactionSelectionne > 0)
            {
                txtFacture.Text = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(frm.IdTransactionSelectionne).ToString();
                txtFacture_Validating(null, null);
            }
        }

        private void txtFacture_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnRechercheTransaction_Click(null, null);
        }

        /// <summary>
        /// An empty box just clears the name. Otherwise GetUsagerIndetermine resolves the trimmed
        /// text, and on a match the box is rewritten with the user's NoVendeur, so the box always
        /// ends up holding the seller number after a match.
        /// </summary>
        private void txtVendeur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtVendeur.Text))
            {
                lblVendeur.ResetText();
            }
            else
            {
                Usager vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeur.Text.Trim());
                if (vendeur != null)
                {
                    lblVendeur.Text = vendeur.NomUsager;
                    txtVendeur.Text = vendeur.NoVendeur;
                }
                else
                {
                    lblVendeur.ResetText();
                    txtVendeur.BackColor = Util.GetCouleurTextbox;
                    txtVendeur.Focus();
                    txtVendeur.SelectAll();
                }
            }
        }

        /// <summary>
        /// The chosen user's seller number is written back and validated at once, which fills
        /// lblVendeur.
        /// </summary>
        private void btnRechercheVendeur_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers frm = new frmRechercheUsagers(true);
            frm.ShowDialog();
            if (frm.usagerSelectionne != null)
            {
                txtVendeur.Text = frm.usagerSelectionne.NoVendeur;
                txtVendeur_Validating(null, null);
            }
        }

        private void txtVendeur_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnRechercheVendeur_Click(null, null);
        }

        /// <summary>
        /// Checking the box copies the supplier's name, address, city, province, country and postal
        /// code into the delivery fields. Unchecking it leaves those fields unchanged.
        /// </summary>
        private void chkMemeInfo_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMemeInfo.Checked)
            {
                Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
                if (fournisseur == null)
                {
                    // When the supplier number is not found, the box is unchecked again; that
                    // raises CheckedChanged with Checked false, which does nothing.
                    chkMemeInfo.Checked = false;
                }
                else
                {
                    txtLivraisonNom.Text = fournisseur.Nom;
                    txtLivraisonAdresse1.Text = fournisseur.Adresse;
                    // The country here comes from GetNomPays, while the supplier labels use
                    // Pays.NomAn.
                    txtLivraisonAdresse2.Text = fournisseur.Ville + ", " + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(fournisseur.IdProvince) + " " + Singleton.GetInstance.GetDatabase.GetPays.GetNomPays(fournisseur.IdPays);
                    txtLivraisonAdresse3.Text = fournisseur.CodePostal;
                }
            }
        }

        /// <summary>
        /// An empty service call number is accepted. A non-integer or an unknown call number is
        /// highlighted. Nothing from the found call is stored by this handler.
        /// </summary>
        private void txtAppelDeService_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtAppelDeService.Text))
                return;

            int appel = 0;
            try
            {
                appel = Convert.ToInt32(txtAppelDeService.Text.Trim());
            }
            catch (FormatException)
            {
                txtAppelDeService.BackColor = Util.GetCouleurTextbox;
                txtAppelDeService.Focus();
                txtAppelDeService.SelectAll();
                return;
            }
            AppelService appelservice = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParNumero(appel);
            if (appelservice == null)
            {
                txtAppelDeService.BackColor = Util.GetCouleurTextbox;
                txtAppelDeService.Focus();
                txtAppelDeService.SelectAll();
            }
        }

        /// <summary>
        /// Only the call number text is filled in; no validation is run from here.
        /// </summary>
        private void btnRechercheAppelService_Click(object sender, EventArgs e)
        {
            frmRechercheAppelService frm = new frmRechercheAppelService();
            frm.ShowDialog();
            if (frm.ASSelectionne != null)
            {
                txtAppelDeService.Text = frm.ASSelectionne.numero.ToString();
            }
        }

        private void txtAppelDeService_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnRechercheAppelService_Click(null, null);
        }

        /// <summary>
        /// The chosen order's NoCommande is written into the box; no lookup or validation runs from
        /// this search.
        /// </summary>
        private void btnRechercheCommande_Click(object sender, EventArgs e)
        {
            frmRechercheCommande2 frm = new frmRechercheCommande2();
            frm.ShowDialog();
            if (frm.CommandeSelectionnee != null)
            {
                txtBonDeCommande.Text = frm.CommandeSelectionnee.NoCommande;
            }
        }

        private void txtBonDeCommande_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnRechercheCommande_Click(null, null);
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Enregistrer();
        }

        /// <summary>
        /// Description is stored trimmed and in upper case, so " abc " becomes "ABC".
        /// </summary>
        private void txtDescription_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            txtDescription.Text = txtDescription.Text.Trim().ToUpper();
        }

        /// <summary>
        /// Loads a requisition only when the box's Modified flag is set: a user edit or the search
        /// button sets it. Pending changes (isModify) first trigger a save prompt. Answering Yes
        /// with a failed save aborts the load; answering No discards the changes.
        /// </summary>
        private void txtNumero_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtNumero.Modified)
                return;

            if (isModify)
            {
                string question;
                if (Langue.IsAnglais())
                    question = "Some changes were made to the current requisition order. Do you want to register?";
                else
                    question = "Certaines modifications ont été apporté au bon de réquisition en cours. Désirez-vous enregistrer?";

                if (MessageBox.Show(question,
                        "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            // ViderChamps runs before any lookup, so a blank number gives an empty form and a bad
            // or unknown number leaves a cleared form with the box highlighted.
            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                ViderChamps(string.Empty);
            }
            else
            {
                ViderChamps(txtNumero.Text);
                int nocommande = 0;
                try
                {
                    nocommande = Convert.ToInt32(txtNumero.Text);
                }
                catch (FormatException)
                {
                    txtNumero.BackColor = Util.GetCouleurTextbox;
                    txtNumero.Focus();
                    txtNumero.SelectAll();
                    return;
                }

                Requisitions requisitions = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParNum(nocommande);

                if (requisitions == null)
                {
                    txtNumero.BackColor = Util.GetCouleurTextbox;
                    txtNumero.Focus();
                    txtNumero.SelectAll();
                }
                else
                {

                    // The wait cursor stays on until the end of the load, after the grid and
                    // totals are refreshed.
                    Cursor = Cursors.AppStarting;

                    // The requisition holds only ids, so the supplier, invoice, seller and service
                    // call are fetched separately; the invoice, seller and call may be null and
                    // are checked below.
                    Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(requisitions.IdFournisseur, false);
                    Transaction facture = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(requisitions.IdTransaction);
                    Usager vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(requisitions.IdVendeur);
                    AppelService appel = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(requisitions.IdAppelService);

                    txtBonDeCommande.Text = CommandeFournisseur.GetCommandeNoParId(requisitions.IdCommande);

                    // Supplier validation also sets taxe1Rate and taxe2Rate from the supplier's
                    // current tax group. The saved rates assigned later must come after this call
                    // to win.
                    txtFournisseur.Text = fournisseur.Numero;
                    txtFournisseur_Validating(null, null);

                    if (facture != null)
                    {
                        // Invoice validation copies the invoice's seller; the block below then
                        // replaces it with the requisition's own seller when one exists.
                        txtFacture.Text = facture.Reference.ToString();
                        txtFacture_Validating(null, null);
                    }

                    if (vendeur != null)
                    {
                        txtVendeur.Text = vendeur.NoVendeur;
                        lblVendeur.Text = vendeur.NomUsager;
                    }

                    if (appel != null)
                        txtAppelDeService.Text = appel.numero.ToString();

                    txtLivraisonNom.Text = requisitions.Expedie1;
                    txtLivraisonAdresse1.Text = requisitions.Expedie2;
                    txtLivraisonAdresse2.Text = requisitions.Expedie3;
                    txtLivraisonAdresse3.Text = requisitions.Expedie4;

                    txtDateOuverture.Text = requisitions.DateOuverture.ToLongDateString();
                    // DateTime year 1 is the default value and means the date was never set, so
                    // those boxes stay empty.
                    if (requisitions.DateFermeture.Date != new DateTime(1, 1, 1).Date)
                        txtDateFermeture.Text = requisitions.DateFermeture.ToLongDateString();
                    if (requisitions.DateEnCours.Date != new DateTime(1, 1, 1).Date)
                    {
                        // TextChangedEvent is detached while the follow-up date is set from code,
                        // so loading does not run that handler, and reattached right after.
                        chxDateSuivi.txtDate.TextChanged -= TextChangedEvent;
                        chxDateSuivi.Date = requisitions.DateEnCours;
                        chxDateSuivi.txtDate.TextChanged += TextChangedEvent;
                    }
                    if (requisitions.DateEnTransit.Date != new DateTime(1, 1, 1).Date)
                        txtDateEnTransit.Text = requisitions.DateEnTransit.ToLongDateString();

                    txtDescription.Text = requisitions.Description;

                    // Amounts use the "C" currency format of the current culture.
                    txtFraisRetour.Text = requisitions.FraisRetour.ToString("C");
                    txtFraisTransport.Text = requisitions.FraisTransport.ToString("C");
                    txtTransportPaye.Text = requisitions.TransportPaye.ToString("C");

                    txtCredit.Text = requisitions.NoCredit;
                    txtRetour.Text = requisitions.NoRetour;
                    txtTransporteur.Text = requisitions.Transporteur;

                    // The rates saved with the requisition replace those computed from the
                    // supplier's current group.
                    taxe1Rate = requisitions.TauxTaxe1;
                    taxe2Rate = requisitions.TauxTaxe2;

                    cbTPS.Checked = requisitions.Taxe1Exempter;
                    cbTVP.Checked = requisitions.Taxe2Exempter;

                    // Each stored status and return mode checks its matching radio button; a value
                    // not listed leaves the radios as ViderChamps left them.
                    switch (requisitions.StatutDeLaRequisition)
                    {
                        case Requisitions.Statut.enTransit:
                            radEnTransit.Checked = true;
                            break;
                        case Requisitions.Statut.ferme:
                            radFerme.Checked = true;
                            break;
                        case Requisitions.Statut.ouvert:
                            radOuvert.Checked = true;
                            break;
                        case Requisitions.Statut.encours:
                            radEnCours.Checked = true;
                            break;
                    }

                    switch (requisitions.ModeDeRetourDeLaRequisition)
                    {
                        case Requisitions.ModeDeRetour.notreCamion:
                            radNotreCamion.Checked = true;
                            break;
                        case Requisitions.ModeDeRetour.representant:
                            radRepresentant.Checked = true;
                            break;
                        case Requisitions.ModeDeRetour.transport:
                            radTransport.Checked = true;
                            break;
                    }

                    ListeNotes(requisitions.IdRequisition);

                    // idRequisition is set after the notes are listed and before the grid is
                    // filled, which later code for this requisition relies on.
                    idRequisition = requisitions.IdRequisition;
                    #region SECTION NOTES CRM

                    // With CRM active, the next follow-up date is shown only for requisitions in
                    // transit, taken from the latest matching activity when it has a due date. The
                    // follow-up date picker can be edited only while the status is encours.
                    if (Singleton.GetInstance.GetCrmActif)
                    {
                        if (requisitions.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                        {
                            chxProchainSuivi.Visible = true;
                            labSuivi.Visible = true;

                            Client.Activite dernierNC = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(-1, requisitions.IdRequisition, 2, 4);
                            if (dernierNC != null && dernierNC.DateDu.HasValue)
                            {
                                chxProchainSuivi.Date = dernierNC.DateDu.Value;
                            }
                        }
                        else
                        {
                            chxProchainSuivi.Visible = false;
                            labSuivi.Visible = false;
                        }

                        if (requisitions.StatutDeLaRequisition == Requisitions.Statut.encours)
                        {
                            chxDateSuivi.Enabled = true;
                        }
                        else
                        {
                            chxDateSuivi.Enabled = false;
                        }
                    }
                    #endregion
                    // Products are shown before CalculerTotal so the totals include the loaded
                    // rows.
                    AfficherProduit();

                    CalculerTotal();

                    // Outside payable mode, a loaded requisition cannot be saved from the menu.
                    if (!modePayable)
                        qitmEnregistrer.Enabled = false;

                    // isModify is cleared last, after the chained validations and field
                    // assignments, so a freshly loaded requisition does not prompt for saving.
                    isModify = false;

                    Cursor = Cursors.Default;
                }
            }
        }

        private void btnRechercherBonDeRequisition_Click(object sender, EventArgs e)
        {
            frmRechercheRequisition frm = new frmRechercheRequisition();
            frm.ShowDialog();
            if (frm.requisitionSelectionnee != null)
            {
                txtNumero.Text = frm.requisitionSelectionnee.Numero.ToString();
                // Assigning Text in code clears Modified, so it is set back to true; without it
                // txtNumero_Validating would return at once.
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        private void txtNumero_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 in the number box opens the requisition search.
            if (e.KeyCode == Keys.F1)
                btnRechercherBonDeRequisition_Click(null, null);
        }
    }
}
