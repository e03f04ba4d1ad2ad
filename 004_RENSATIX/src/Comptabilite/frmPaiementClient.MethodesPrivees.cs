/*
 * Drives a customer payment screen that lists a customer's open entries in a virtual-mode grid and
 * lets the user spread a payment and discounts across them. Choosing a customer loads the list,
 * and from then on the grid reads every cell on demand from lstInscriptionsClient. Sorting
 * reorders that list and then redraws. Tax discounts and payment-term suggestions are computed per
 * entry, and the exchange-rate and cheque sections appear or hide depending on the payment mode's
 * account and currency. The shared flags isModify and paiementEnCours tell whether the screen
 * holds unsaved edits and whether an existing payment is being edited.
 */
using Qios.DevSuite.Components;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.GetDatabase;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.TermePaiement;

namespace RENSATIX.Comptabilite
{
    public partial class frmPaiementClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region private method

        /// <summary>
        /// Shared change handler for input fields: it clears any error colour on the sender and
        /// locks the number field and its search button, so another payment cannot be loaded over
        /// unsaved edits. It also marks the screen modified and enables save.
        /// </summary>
        private void TextChangedEvent (object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;

            txtNumero.Enabled = false;
            btnRechercherEcriture.Enabled = false;

            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Returns the screen to a blank new-payment state, keeping only the given number in
        /// txtNumero. It drops the current payment and the loaded entries before clearing the grid
        /// rows, so no cell lookup reads stale data.
        /// </summary>
        private void ViderEcran(string numero)
        {
            paiementEnCours = null;
            lstInscriptionsClient = null;
            dgvFacture.Rows.Clear();

            txtNumero.Text = numero;
            txtClient.ResetText();
            lblClient.ResetText();
            txtMontant.ResetText();
            txtDescription.ResetText();
            chkPaiementMoto.Checked = false;
            dtpDate.Date = DateTime.Now;
            txtTauxChange.ResetText();
            txtCheque.ResetText();

            lblMtnNonReparti.ResetText();
            lblMtnNonReparti.BackColor = SystemColors.Window;
            lblMtnReparti.ResetText();
            lblMtnReparti.BackColor = SystemColors.Window;
            lblBalanceDu.ResetText();

            label13.Visible = false;
            lblAnnule.Visible = false;
            btnModifierPmt.Visible = false;
            pnlCheque.Visible = false;
            qitmImprimerCheque.Enabled = false;

            // The currency goes back to the accounting default rather than staying empty.
            cmbDevise.SelectedValue = new Entites.Parametre.Comptabilite(null, null).IdDeviseDefaut;
            cmbSuccursale.Enabled = true;
            chkFiltrerParSuccursale.Enabled = true;

            // Enables the editable fields as a group, then turns delete and reverse off again,
            // because a blank screen has nothing to delete or reverse.
            EnableStateField(true);
            qitmSupprimer.Enabled = false;
            qitmRenverser.Enabled = false;

            txtNumero.Modified = false;
            txtClient.Enabled = true;
            btnRechercherClient.Enabled = true;
            cmbDevise.Enabled = true;
            txtMontant.Enabled = true;

            // Editable mode makes only the payment, discount and selection columns writable again.
            DgvFactureReadOnly(false);

            btnModifierPmt.Text = Langue.IsAnglais() ? "Edit payment" : "Modifier ce paiement";

            lblModifEnCours.Visible = false;

            Text = Langue.IsAnglais() ? "Payment" : "Paiement";

            txtNumero.Enabled = true;
            // Focus goes to the number field only when no number was passed in.
            if (string.IsNullOrWhiteSpace(txtNumero.Text)) txtNumero.Focus();

            txtNumero.Enabled = true;
            btnRechercherEcriture.Enabled = true;

            // Done last, after every field reset above. If those resets fire TextChangedEvent,
            // that handler would set isModify and disable the number field, and these lines undo
            // it, so the screen ends unmodified with save disabled.
            isModify = false;
            qitmEnregistrer.Enabled = false;
        }

        /// <summary>
        /// Enables or disables, as a group, the fields that can be edited on an existing payment.
        /// Customer, currency and amount are not in this group; ViderEcran sets those on its own.
        /// </summary>
        private void EnableStateField (bool state)
        {
            qitmSupprimer.Enabled = state;
            dtpDate.Enabled = state;
            cmbModePaiement.Enabled = state;
            txtDescription.Enabled = state;
            btnModifierPmt.Enabled = state;
            txtCheque.Enabled = state;
            txtTauxChange.Enabled = state;
            btnTauxActuel.Enabled = state;
        }

        /// <summary>
        /// For each loaded entry, fills in either an adjusted amount or a payment-term text.
        /// Entries whose IdInscriptionClient is zero or negative get their amount recomputed from
        /// the transaction's taxes. Positive ones ask MethodesComptabilite for the term that
        /// applies on the payment date.
        /// </summary>
        private void AppliquerTermePaiement ()
        {
            // Nothing is loaded yet, for example right after ViderEcran.
            if (lstInscriptionsClient == null) return;

            foreach (Client.InscriptionClient inscription in lstInscriptionsClient)
            {
                if (inscription.IdInscriptionClient <= 0)
                {
                    #region Calcul escompte et paiements

                    // Each tax amount stays 0 when the tax group has no tax of that order, and its
                    // id also stays 0.
                    decimal escompteTps = 0;
                    decimal escompteTvq = 0;

                    int idTaxeTps = 0;
                    int idTaxeTvq = 0;

                    //Validation si le client est exempté
                    Entites.Transaction initTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId((int)inscription.IdTransaction, null, null, true);
                    Taxe.Groupe groupeTaxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(initTransac.IdTaxeGroupe, null, null);

                    if (groupeTaxe != null)
                    {
                        foreach (Taxe taxe in groupeTaxe.LstTaxes)
                        {
                            if (taxe.Ordre == 1) //Si taxe primaire (TPS)
                            {
                                // For example, MontantTaxable 100 at a rate of 0.09975 gives
                                // 9.975, which rounds away from zero to 9.98.
                                escompteTps = decimal.Round(inscription.MontantTaxable * taxe.Taux, 2, MidpointRounding.AwayFromZero);
                                idTaxeTps = taxe.IdTaxe;
                            }
                            else if (taxe.Ordre == 2) //Si taxe secondaire (TVQ)
                            {
                                escompteTvq = decimal.Round(inscription.MontantTaxable * taxe.Taux, 2, MidpointRounding.AwayFromZero);
                                idTaxeTvq = taxe.IdTaxe;
                            }
                        }
                    }

                    // A tax exempted at the customer level is zeroed out of the adjustment.
                    List<Client.Exemption> lstExempt = Singleton.GetInstance.GetDatabase.GetClient.GetLstExemptionParClient(initTransac.IdClient, null, null);
                    foreach (Client.Exemption exempt in lstExempt)
                    {
                        if (exempt.IdTaxe == idTaxeTps)
                            escompteTps = 0;
                        else if (exempt.IdTaxe == idTaxeTvq)
                            escompteTvq = 0;
                    }

                    // Exemptions on the transaction's receivable are applied too, so a tax is
                    // dropped if either the customer or the receivable is exempt.
                    List<Recevable.Exemption> lstExemptRecevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstExemptionParRecevable(initTransac.IdRecevable, null, null);
                    foreach (Recevable.Exemption exempt in lstExemptRecevable)
                    {
                        if (exempt.IdTaxe == idTaxeTps)
                            escompteTps = 0;
                        else if (exempt.IdTaxe == idTaxeTvq)
                            escompteTvq = 0;
                    }
                    // The amount grows by the non-exempt tax amounts and shrinks by the billed
                    // amount. For example, Montant 100, TPS 5.00, TVQ 9.98 and MontantFacture 50
                    // give 64.98.
                    inscription.Montant = inscription.Montant + escompteTps + escompteTvq - inscription.MontantFacture;
                    #endregion
                }
                else
                {
                    // The term is evaluated on the subtotal before tax and on the total with tax,
                    // at the date chosen on the screen.
                    StructTotaux totaux = MethodesComptabilite.RecupererSousTotalRecevable(inscription.IdInscriptionClient);
                    StResultatTermePaiement result = MethodesComptabilite.AppliquerTermePaiement(inscription.IdTermePaiement, inscription.Date, dtpDate.Date, totaux.soustotal, (totaux.soustotal + totaux.totalTaxe));

                    // A periodic term shows a suggested amount per period. Otherwise an allowed
                    // discount is stored as EscompteSuggere and shown with its end date. If
                    // neither applies, TermePaiement is left as it was.
                    if (result.PaiementPeriodique)
                    {
                        int intervalle = result.IntervallePaiement.HasValue ? (int)result.IntervallePaiement : 0;
                        string periode;

                        // A periodicity not listed here leaves the period word empty, so the text
                        // ends with "/ ".
                        switch (result.TypePeriodicite)
                        {
                            case TypeDePeriodicite.deuxSemaine:
                                periode = Langue.IsAnglais() ? "two weeks" : "deux semaines";
                                break;
                            case TypeDePeriodicite.hebdomadaire:
                                periode = Langue.IsAnglais() ? "week" : "semaine";
                                break;
                            case TypeDePeriodicite.journaliere:
                                periode = Langue.IsAnglais() ? "days" : "jours";
                                break;
                            case TypeDePeriodicite.mensuelle:
                                periode = Langue.IsAnglais() ? "month" : "mois";
                                break;
                            case TypeDePeriodicite.semestrielle:
                                periode = Langue.IsAnglais() ? "semester" : "semestre";
                                break;
                            case TypeDePeriodicite.trimestrielle:
                                periode = Langue.IsAnglais() ? "quarter" : "trimestre";
                                break;
                            default:
                                periode = string.Empty;
                                break;
                        }

                        inscription.TermePaiement = Langue.IsAnglais() ? String.Format("Suggested payment {0} / {1}", result.MtnPermis.ToString("C"), periode) : String.Format("Paiement suggéré {0} / {1}", result.MtnPermis.ToString("C"), periode);
                    }
                    else if (result.EscomptePermis)
                    {
                        inscription.EscompteSuggere = result.MtnPermis;
                        inscription.TermePaiement = Langue.IsAnglais() ? string.Format("Dis. until {0} - {1}", result.EscomptePermisJusquau.ToShortDateString(), result.MtnPermis.ToString("C")) : String.Format("Esc. jusqu'au {0} - {1}", result.EscomptePermisJusquau.ToShortDateString(), result.MtnPermis.ToString("C"));
                    }
                }
            }
        }

        /// <summary>
        /// Does the same tax adjustment as the first branch of AppliquerTermePaiement, but on the
        /// list passed in. Entries with a positive IdInscriptionClient are left untouched, and no
        /// payment-term text is produced.
        /// </summary>
        private void AppliquerTaxeAuBV (List<Client.InscriptionClient> inscriptions)
        {
            //Calcul escompte et paiements
            foreach (Client.InscriptionClient inscription in inscriptions)
            {
                if (inscription.IdInscriptionClient <= 0)
                {
                    decimal escompteTps = 0;
                    decimal escompteTvq = 0;

                    int idTaxeTps = 0;
                    int idTaxeTvq = 0;

                    //Validation si le client est exempté
                    Entites.Transaction initTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId((int)inscription.IdTransaction, null, null, true);
                    Taxe.Groupe groupeTaxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(initTransac.IdTaxeGroupe, null, null);

                    if (groupeTaxe != null)
                    {
                        foreach (Taxe taxe in groupeTaxe.LstTaxes)
                        {
                            if (taxe.Ordre == 1) //Si taxe primaire (TPS)
                            {
                                escompteTps = decimal.Round(inscription.MontantTaxable * taxe.Taux, 2, MidpointRounding.AwayFromZero);
                                idTaxeTps = taxe.IdTaxe;
                            }
                            else if (taxe.Ordre == 2) //Si taxe secondaire (TVQ)
                            {
                                escompteTvq = decimal.Round(inscription.MontantTaxable * taxe.Taux, 2, MidpointRounding.AwayFromZero);
                                idTaxeTvq = taxe.IdTaxe;
                            }
                        }
                    }

                    List<Client.Exemption> lstExempt = Singleton.GetInstance.GetDatabase.GetClient.GetLstExemptionParClient(initTransac.IdClient, null, null);
                    foreach (Client.Exemption exempt in lstExempt)
                    {
                        if (exempt.IdTaxe == idTaxeTps)
                            escompteTps = 0;
                        else if (exempt.IdTaxe == idTaxeTvq)
                            escompteTvq = 0;
                    }

                    List<Recevable.Exemption> lstExemptRecevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstExemptionParRecevable(initTransac.IdRecevable, null, null);
                    foreach (Recevable.Exemption exempt in lstExemptRecevable)
                    {
                        if (exempt.IdTaxe == idTaxeTps)
                            escompteTps = 0;
                        else if (exempt.IdTaxe == idTaxeTvq)
                            escompteTvq = 0;
                    }

                    // Same formula as in AppliquerTermePaiement: Montant plus the non-exempt TPS
                    // and TVQ amounts, minus MontantFacture.
                    inscription.Montant = inscription.Montant + escompteTps + escompteTvq - inscription.MontantFacture;
                }
            }
        }

        /// <summary>
        /// Makes the grid fully read-only, or editable with only the payment, discount and
        /// selection columns writable. Every other column is forced read-only, so amounts and
        /// balances cannot be typed over.
        /// </summary>
        private void DgvFactureReadOnly (bool readonly_)
        {
            if (readonly_)
                dgvFacture.ReadOnly = true;
            else
            {
                dgvFacture.ReadOnly = false;

                foreach (DataGridViewColumn col in dgvFacture.Columns)
                {
                    if (col.Name == ColPaiement.Name || col.Name == ColEscompte.Name || col.Name == ColSelectionner.Name)
                        col.ReadOnly = false;
                    else
                        col.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Shows the exchange-rate controls only when the selected entries are in a currency that
        /// differs from the currency of the payment mode's GL account. With no entries selected,
        /// the controls are hidden and cleared.
        /// </summary>
        private void ValiderSiTauxDeChange ()
        {
            if (lstInscriptionsClient == null) return;

            List<Client.InscriptionClient> inscriptions = lstInscriptionsClient.FindAll(f => f.Selectionner);
            if (inscriptions.Count > 0)
            {
                Recevable.ModePaiement modePaie = (Recevable.ModePaiement)cmbModePaiement.SelectedItem;
                // Only the first selected entry's currency is compared with the account's
                // currency.
                int idDevise = inscriptions.Select(s => s.IdDevise).First();

                using (Connexion conn = new Connexion (true))
                {
                    // The connection is opened explicitly because the GL lookup runs on this
                    // command. It is closed before the using block disposes it.
                    conn.MySqlCommande.Connection.Open ();

                    //Récupère le compte
                    CompteGL compte = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(conn.MySqlCommande, modePaie.IdCompteGL);


                    // Same currency, so no conversion is needed: the rate controls are hidden and
                    // any rate typed earlier is cleared.
                    if (compte.IdDevise == idDevise)
                    {
                        label12.Visible = false;
                        lblTauxChange.Visible = false;
                        txtTauxChange.Visible = false;
                        btnTauxActuel.Visible = false;
                        lblExplicatifTauxChange.Visible = false;

                        lblExplicatifTauxChange.ResetText();
                        txtTauxChange.ResetText();
                    }
                    else
                    {
                        label12.Visible = true;
                        lblTauxChange.Visible = true;
                        txtTauxChange.Visible = true;
                        btnTauxActuel.Visible = true;
                        lblExplicatifTauxChange.Visible = true;
                    }

                    conn.MySqlCommande.Connection.Close ();
                }
            }
            else
            {
                label12.Visible = false;
                lblTauxChange.Visible = false;
                txtTauxChange.Visible = false;
                btnTauxActuel.Visible = false;
                lblExplicatifTauxChange.Visible = false;

                lblExplicatifTauxChange.ResetText();
                txtTauxChange.ResetText();
            }
        }
        #endregion

        #region private event
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs only after the customer number was edited, or when forced through Modified by the
        /// search button. It resolves the number to a customer and, on a new payment, loads that
        /// customer's entries. An unknown or inactive customer is highlighted and keeps the focus.
        /// </summary>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            if (!txtClient.Modified) return;

            if (string.IsNullOrWhiteSpace(txtClient.Text))
            {
                lblClient.ResetText();
            }
            else
            {
                Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim(), null, null);

                if (client != null)
                {
                    if (!client.Actif)
                    {
                        string sMessageInactif = Langue.IsAnglais() ? "This customer is inactive" : "Ce client est inactif";
                        MessageBox.Show(sMessageInactif, "Attention");

                        lblClient.ResetText();
                        txtClient.BackColor = Util.GetCouleurTextbox;
                        txtClient.Focus();
                        txtClient.SelectAll();
                    }
                    else
                    {
                        // Companies show their name alone; other customers show first name and
                        // last name.
                        lblClient.Text = client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;

                        //Valide si le client a une NOTE en facturation
                        string note = Singleton.GetInstance.GetDatabase.GetFacturation.GetNoteALaFacturation(client.IdClient);
                        if (!string.IsNullOrWhiteSpace(note))
                        {
                            string sMessageNoteClient = "Note client";
                            if (Langue.IsAnglais()) sMessageNoteClient = "Customer note";
                            MessageBox.Show(note, sMessageNoteClient);
                        }

                        //Nouveau paiement
                        if (paiementEnCours == null)
                        {
                            Recevable recevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(client.IdRecevable, null, null);

                            cmbDevise.SelectedValue = recevable.IdDevise;
                            cmbRecevable.SelectedValue = client.IdRecevable;

                            RemplirTbl(true, client.IdClient);
                        }
                    }
                }
                else
                {
                    lblClient.ResetText();
                    txtClient.BackColor = Util.GetCouleurTextbox;
                    txtClient.Focus();
                    txtClient.SelectAll();
                }

                // Cleared in every non-empty case, including an unknown customer, so leaving the
                // field again does not repeat the lookup until the text changes.
                txtClient.Modified = false;
            }
        }

        /// <summary>
        /// Opens the customer search dialog and, when a customer is picked, runs the same
        /// validation as typing the number.
        /// </summary>
        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            frmRechercheClient frmRechercheClient = new frmRechercheClient(false, true);
            frmRechercheClient.ShowDialog();

            if (frmRechercheClient.ClientSelectionne == null) return;

            txtClient.Text = frmRechercheClient.ClientSelectionne.Numero;
            // Modified has to be set, or txtClient_Validating would return at once. The null
            // sender and args are fine because the handler does not read them.
            txtClient.Modified = true;
            txtClient_Validating(null, null);
        }

        /// <summary>
        /// The grid runs in virtual mode, so each cell value is read here from
        /// lstInscriptionsClient by row index. Rows outside the list's range are left empty, which
        /// covers the time while the list is being replaced.
        /// </summary>
        private void dgvFacture_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstInscriptionsClient != null && e.RowIndex < lstInscriptionsClient.Count)
            {
                Client.InscriptionClient inscription = lstInscriptionsClient[e.RowIndex];

                switch (dgvFacture.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        e.Value = inscription.StrNumero;
                        break;
                    case "ColDate":
                        e.Value = inscription.Date.ToShortDateString();
                        break;
                    case "ColJours":
                        // Age in days since the entry date. Convert.ToInt32 rounds half to even,
                        // so 10.5 days shows 10 and 11.5 shows 12.
                        e.Value = Convert.ToInt32((DateTime.Now - inscription.Date).TotalDays);
                        break;
                    case "ColType":
                        e.Value = Client.InscriptionClient.TypeToString(inscription.TypeInscription);
                        break;
                    case "ColDevise":
                        e.Value = inscription.IsoCode;
                        break;
                    case "ColTermePaiement":
                        string combinaison = inscription.TermePaiement;

                        // A retenue text, when present, is appended after the term text.
                        if (!string.IsNullOrWhiteSpace(inscription.StrRetenue))
                            combinaison = combinaison + " " + inscription.StrRetenue;

                        e.Value = combinaison;
                        break;
                    case "ColMontant":
                        e.Value = inscription.Montant.ToString("C");
                        break;
                    case "ColPayé":
                        e.Value = inscription.Paye.ToString("C");
                        break;
                    case "ColSolde":
                        e.Value = inscription.Solde.ToString("C");
                        break;
                    case "ColPaiement":
                        // Zero amounts show as a blank cell instead of $0.00.
                        if (inscription.PaiementEnCours != 0)
                            e.Value = inscription.PaiementEnCours.ToString("C");
                        break;
                    case "ColEscompte":
                        if (inscription.EscompteEnCours != 0)
                            e.Value = inscription.EscompteEnCours.ToString("C");
                        break;
                    case "ColNouveauSolde":
                        // The new balance shows only while the grid is editable and a payment or
                        // discount has been entered on the row.
                        if (!dgvFacture.ReadOnly && (inscription.PaiementEnCours != 0 || inscription.EscompteEnCours != 0))
                            e.Value = inscription.NouveauSolde.ToString("C");
                        break;
                    case "ColSelectionner":
                        e.Value = inscription.Selectionner;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Paints an image in the header of the selection column in place of a caption, and marks
        /// the event handled so the default header is not drawn over it.
        /// </summary>
        private void dgvFacture_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            //The header for the image column will have a blank caption.
            //Here we will paint a custom header.
            if (e.RowIndex == -1 && dgvFacture.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                //Paint the background of the cell.
                e.PaintBackground(e.ClipBounds, false);

                //Find the correct location of the picture in the header cell.
                Point pt = e.CellBounds.Location;
                // Centres the image horizontally. For example, a cell 60 wide and an image 16 wide
                // give an offset of 22.
                int x = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                pt.X += x;
                pt.Y += dgvFacture.Columns[ColSelectionner.Name].HeaderCell.Size.Height / 2 - 8;

                //Paint the image onto the cell.
                imgColumnHeader.Draw(e.Graphics, pt, 0);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sorts the entry list when a sortable header is left-clicked. A column that is not
        /// already ascending becomes ascending, and an ascending one becomes descending. The glyph
        /// is removed from every other column.
        /// </summary>
        private void dgvFacture_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvFacture.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable && lstInscriptionsClient != null)
            {
                bool order = false;

                if (dgvFacture.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    order = true;
                    dgvFacture.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                    dgvFacture.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;


                foreach (DataGridViewColumn col in dgvFacture.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;

                    col.HeaderCell.SortGlyphDirection = SortOrder.None;

                }

                //Tri
                switch (dgvFacture.Columns[e.ColumnIndex].Name)
                {
                    // Each case assigns a new sorted list, and RemplirTbl then redraws from it.
                    // Columns that have no case here change glyph but keep the current order.
                    case "ColNumero":
                        if (order)
                            lstInscriptionsClient = lstInscriptionsClient.OrderBy(r => r.StrNumero).ToList();
                        else
                            lstInscriptionsClient = lstInscriptionsClient.OrderByDescending(r => r.StrNumero).ToList();
                        break;
                    case "ColDate":
                        if (order)
                            lstInscriptionsClient = lstInscriptionsClient.OrderBy(r => r.Date).ToList();
                        else
                            lstInscriptionsClient = lstInscriptionsClient.OrderByDescending(r => r.Date).ToList();
                        break;
                    case "ColType":
                        if (order)
                            lstInscriptionsClient = lstInscriptionsClient.OrderBy(r => Client.InscriptionClient.TypeToString(r.TypeInscription)).ToList();
                        else
                            lstInscriptionsClient = lstInscriptionsClient.OrderByDescending(r => Client.InscriptionClient.TypeToString(r.TypeInscription)).ToList();
                        break;
                    case "ColMontant":
                        if (order)
                            lstInscriptionsClient = lstInscriptionsClient.OrderBy(r => r.Montant).ToList();
                        else
                            lstInscriptionsClient = lstInscriptionsClient.OrderByDescending(r => r.Montant).ToList();
                        break;
                    case "ColPayé":
                        if (order)
                            lstInscriptionsClient = lstInscriptionsClient.OrderBy(r => r.Paye).ToList();
                        else
                            lstInscriptionsClient = lstInscriptionsClient.OrderByDescending(r => r.Paye).ToList();
                        break;
                    case "ColSolde":
                        if (order)
                            lstInscriptionsClient = lstInscriptionsClient.OrderBy(r => r.Solde).ToList();
                        else
                            lstInscriptionsClient = lstInscriptionsClient.OrderByDescending(r => r.Solde).ToList();
                        break;
                    case "ColPaiement":
                        if (order)
                            lstInscriptionsClient = lstInscriptionsClient.OrderBy(r => r.PaiementEnCours).ToList();
                        else
                            lstInscriptionsClient = lstInscriptionsClient.OrderByDescending(r => r.PaiementEnCours).ToList();
                        break;
                    case "ColEscompte":
                        if (order)
                            lstInscriptionsClient = lstInscriptionsClient.OrderBy(r => r.EscompteEnCours).ToList();
                        else
                            lstInscriptionsClient = lstInscriptionsClient.OrderByDescending(r => r.EscompteEnCours).ToList();
                        break;
                    case "ColNouveauSolde":
                        if (order)
                            lstInscriptionsClient = lstInscriptionsClient.OrderBy(r => r.NouveauSolde).ToList();
                        else
                            lstInscriptionsClient = lstInscriptionsClient.OrderByDescending(r => r.NouveauSolde).ToList();
                        break;
                    default:
                        break;
                }

                RemplirTbl(false, 0);
            }
        }

        /// <summary>
        /// Re-displays the typed amount in currency format and marks it handled. For a negative
        /// amount with a payment mode chosen, it shows the cheque section when that mode is of
        /// cheque type. AfficherMontant always runs at the end, so the totals follow the new
        /// amount.
        /// </summary>
        private void txtMontant_Validating(object sender, CancelEventArgs e)
        {
            if (!txtMontant.Modified) return;

            decimal mtnCalcul = Methodes.champDecimal(txtMontant.Text.Trim());
            txtMontant.Text = mtnCalcul.ToString("C");
            txtMontant.Modified = false;

            // Only negative amounts are checked against the payment mode. For a zero or positive
            // amount the cheque section keeps its current state.
            if (mtnCalcul < 0 && !(cmbModePaiement.SelectedValue is null))
            {
                Recevable.ModePaiement modePaie = (Recevable.ModePaiement)cmbModePaiement.SelectedItem;

                using (Connexion conn = new Connexion (true))
                {
                    conn.MySqlCommande.Connection.Open ();

                    ModePaiement mpaie = Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(conn.MySqlCommande, modePaie.IdModePaiement);
                    if (mpaie != null && mpaie.TypeDePaiement == ModePaiement.Type.cheque)
                    {
                        //Affiche la section PANEL
                        pnlCheque.Visible = true;
                        qitmImprimerCheque.Enabled = true;

                        //Si le paiement n'est pas en modification
                        if (paiementEnCours == null)
                        {
                            //Propose un chèque seulement s'il n'y a pas de texte
                            if (string.IsNullOrWhiteSpace(txtCheque.Text))
                                txtCheque.Text = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetProchainNumeroCheque(conn.MySqlCommande, modePaie.IdCompteGL).ToString();

                            //Pour ne pas pouvoir annuler un chèque inexistant
                            btnAnnulerCheque.Enabled = false;
                        }
                        else btnAnnulerCheque.Enabled = true;
                    }
                    else
                    {
                        pnlCheque.Visible = false;
                        qitmImprimerCheque.Enabled = false;
                        txtCheque.ResetText();
                    }

                    conn.MySqlCommande.Connection.Close ();
                }
            }

            AfficherMontant();
        }
        #endregion
    }
}
