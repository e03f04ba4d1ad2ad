/*
 * Fills the grids of the supplier-to-general-ledger transfer form: invoices, payments,
 * inscriptions and general ledger. Each Remplir method either reloads its list through the
 * singleton database layer using the current filter controls, or works on the list it already
 * holds. It then inserts synthetic header or total rows into that list and adds exactly as many
 * grid rows as the list has items, so grid row i matches list item i. Typing in a filter restarts
 * a System.Threading.Timer, whose callback marshals a reload of the visible tab back onto the UI
 * thread. InscrireAuGL and FillDescription post an inscription to the ledger and build its
 * description text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using MySqlConnector;
using static RENSATIX.Entites.Parametre.Comptabilite;
using Usager = RENSATIX.Entites.Parametre.Comptabilite.Usager;
using ListeFournisseur = RENSATIX.Comptabilite.Fournisseur.Transfert;

namespace RENSATIX.Comptabilite
{
    public partial class frmTransfertFournisseur : QRibbonForm
    {
        #region FONCTIONS ENTETES
        /// <summary>
        /// Rebuilds the invoice grid. With loadFromDB the list is reloaded with every filter;
        /// otherwise the header rows from the previous pass are removed first, so regrouping does
        /// not stack a second header on each payable.
        /// </summary>
        private void RemplirTblFacture(bool loadFromDB)
        {
            this.Cursor = Cursors.AppStarting;

            // The current row index is saved before Rows.Clear so the selection can be restored
            // afterwards; -1 means no row was current.
            int previousSelectedIndex = -1;
            if (dgvFactures.CurrentRow != null)
                previousSelectedIndex = dgvFactures.CurrentRow.Index;

            dgvFactures.Rows.Clear();
            if (loadFromDB)
            {
                // Text filters are trimmed, amount filters go through Methodes.champDecimal, and
                // combo values are converted to int; Convert.ToInt32 on a null SelectedValue
                // yields 0.
                lstFactures = Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetLstFactures
                    (dtpInscription.Date, Convert.ToInt32(cmbPayableFacture.SelectedValue), Convert.ToInt32(cmbTypeFacture.SelectedValue),
                     txtFacture.Text.Trim(), txtDateFacture.Text.Trim(), txtReferenceFacture.Text.Trim(), txtFournisseurFacture.Text.Trim(),
                     Methodes.champDecimal(txtSousTotal.Text.Trim()), Methodes.champDecimal(txtTransport.Text.Trim()), Methodes.champDecimal(txtEscompte.Text.Trim()),
                     Methodes.champDecimal(txtTaxe1.Text.Trim()), Methodes.champDecimal(txtTaxe2.Text.Trim()), Methodes.champDecimal(txtTotal.Text.Trim()),
                     Convert.ToInt32(cmbDeviseFacture.SelectedValue), Convert.ToInt32(cmbSuccursale.SelectedValue));
            }
            else if (lstFactures != null)
                lstFactures.RemoveAll(f => f.TypeDeLigne == ListeFournisseur.Facture.TypeLigne.entete);

            //Ajouter ligne de payable ET total sous payable
            if (lstFactures.Count > 0)
            {
                // LINQ GroupBy visits groups in order of each key's first appearance, and buffers
                // its source when the foreach starts, so headers inserted during the loop never
                // join a group.
                IEnumerable<IGrouping<int, ListeFournisseur.Facture>> groupByPayable = lstFactures.GroupBy(f => f.IdPayable);
                foreach (IGrouping<int, ListeFournisseur.Facture> payable in groupByPayable)
                {
                    // IndexOf runs on the list as it is now, after earlier headers were inserted.
                    // Example: [A1,A2,B1] gives index 0 for A, then [HA,A1,A2,B1] gives index 3
                    // for B, ending with [HA,A1,A2,HB,B1].
                    int firstIndex_Ins = lstFactures.IndexOf(payable.ToList()[0]);

                    #region Déterminer payable et total
                    // The header row carries the payable label of the group's first detail and the
                    // sums of the group's sous-total, transport, escompte and both taxes.
                    ListeFournisseur.Facture fact = new ListeFournisseur.Facture(0);
                    fact.SousTotal = 0;
                    fact.Taxe1 = 0;
                    fact.Taxe2 = 0;
                    fact.Payable = payable.ToList()[0].Payable;
                    fact.TypeDeLigne = ListeFournisseur.Facture.TypeLigne.entete;
                    // Only detail lines of this payable are summed, so a header never adds into
                    // another header's totals.
                    lstFactures.FindAll(dtl => dtl.TypeDeLigne == ListeFournisseur.Facture.TypeLigne.detail && dtl.IdPayable == payable.Key).ForEach(dtl =>
                    {
                        fact.SousTotal += dtl.SousTotal;
                        fact.Transport += dtl.Transport;
                        fact.Escompte += dtl.Escompte;
                        fact.Taxe1 += dtl.Taxe1;
                        fact.Taxe2 += dtl.Taxe2;
                    }); 
                    // Inserting at the first item's index puts the header directly above its
                    // group.
                    lstFactures.Insert(firstIndex_Ins, fact);
                    #endregion
                }

                //+entetes
                dgvFactures.Rows.Add(lstFactures.Count);
                // Grid rows follow list order, so a header is detected from the list item at the
                // same index.
                for (int i = 0; i < dgvFactures.RowCount; i++)
                {
                    if (lstFactures[i].TypeDeLigne == ListeFournisseur.Facture.TypeLigne.entete)
                    {
                        foreach (DataGridViewCell c in dgvFactures.Rows[i].Cells)
                            c.Style.BackColor = SystemColors.ButtonHighlight;

                        // A thicker divider under the row just above each header separates groups;
                        // the first row has no row above it, hence the i > 0 guard.
                        if (i > 0)
                            dgvFactures.Rows[i - 1].DividerHeight = 3;
                    }
                }

                // The saved index is reused only if it still lands inside the new row count;
                // otherwise the grid is left with no selection.
                if (previousSelectedIndex >= 0 && previousSelectedIndex < dgvFactures.RowCount)
                {
                    // Any exception from selecting or scrolling is swallowed so the refresh
                    // finishes and the cursor below is still reset.
                    try
                    {
                        dgvFactures.Rows[previousSelectedIndex].Selected = true;
                        dgvFactures.FirstDisplayedScrollingRowIndex = previousSelectedIndex;
                    }
                    catch (Exception ex)
                    {
                        //Une exception est lancée seulement lorsqu'on souhaite se positionner sur la dernière ligne de la sélection??
                    }
                }
                else
                    dgvFactures.ClearSelection();
            }
            // Restores the normal cursor that was switched to AppStarting on entry.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same rebuild pattern as the invoice grid, but the grouping work is done by
        /// AjouterTotauxPaiement, which adds both header and total rows.
        /// </summary>
        private void RemplirTblPaiement(bool loadFromDB)
        {
            this.Cursor = Cursors.AppStarting;

            int previousSelectedIndex = -1;
            if (dgvPaiements.CurrentRow != null)
                previousSelectedIndex = dgvPaiements.CurrentRow.Index;

            dgvPaiements.Rows.Clear();
            if (loadFromDB)
            {
                lstPaiements = Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetLstPaiements
                    (dtpInscription.Date, Convert.ToInt32(cmbPayablePaiement.SelectedValue), Convert.ToInt32(cmbTypePaiement.SelectedValue),
                    txtNumeroPaiement.Text.Trim(), txtFournisseurPaiement.Text.Trim(), txtFacturePaiement.Text.Trim(),
                    txtDatePayePaiement.Text.Trim(), Methodes.champDecimal(txtMontantPaiement.Text.Trim()), Methodes.champDecimal(txtEscomptePaiement.Text.Trim()),
                    Convert.ToInt32(cmbDevisePaiement.SelectedValue), Convert.ToInt32(cmbModePaiement.SelectedValue),
                    txtUsagerPaiement.Text.Trim(), Convert.ToInt32(cmbSuccursale.SelectedValue));
            }
            else if(lstPaiements != null)
            {
                // Every non-detail row from the previous pass goes, headers and the 'autre' total
                // rows alike, leaving only loaded payments.
                lstPaiements.RemoveAll(p => p.TypeDeLigne != ListeFournisseur.Paiement.TypeLigne.detail);
                // AjouterTotauxPaiement marks the last detail of each payable with a divider;
                // zeroing it prevents a stale divider when group boundaries move.
                lstPaiements.ForEach(p => p.DividerHeight = 0);
            }

            //Ajouter ligne de payable ET total sous payable
            if (lstPaiements.Count > 0)
            {
                // Must run before the grid is sized, because it grows lstPaiements and the row
                // count is taken from the list afterwards.
                AjouterTotauxPaiement();

                //+entetes
                dgvPaiements.Rows.Add(lstPaiements.Count);
                // Headers put a divider of 10 on the row above them; every other row copies its
                // own DividerHeight (3 on the last detail of a payable and on the deposit total).
                for (int i = 0; i < dgvPaiements.RowCount; i++)
                {
                    if (lstPaiements[i].TypeDeLigne == ListeFournisseur.Paiement.TypeLigne.entete)
                    {
                        if(i > 0)
                            dgvPaiements.Rows[i - 1].DividerHeight = 10;
                    }
                    else if (lstPaiements[i].DividerHeight > 0)
                        dgvPaiements.Rows[i].DividerHeight = lstPaiements[i].DividerHeight;

                    // Both headers and total rows are highlighted; only plain payment details keep
                    // the default colour.
                    if (lstPaiements[i].TypeDeLigne != ListeFournisseur.Paiement.TypeLigne.detail)
                    {
                        foreach (DataGridViewCell c in dgvPaiements.Rows[i].Cells)
                            c.Style.BackColor = SystemColors.ButtonHighlight;
                    }
                }

                // Same bounded selection restore as the invoice grid.
                if (previousSelectedIndex >= 0 && previousSelectedIndex < dgvPaiements.RowCount)
                {
                    try
                    {
                        dgvPaiements.Rows[previousSelectedIndex].Selected = true;
                        dgvPaiements.FirstDisplayedScrollingRowIndex = previousSelectedIndex;
                    }
                    catch (Exception ex)
                    {
                        //Une exception est lancée seulement lorsqu'on souhaite se positionner sur la dernière ligne de la sélection??
                    }
                }
                else
                    dgvPaiements.ClearSelection();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// For each payable, inserts a header above its details, then below them a payment total, a
        /// deposit total and one total per payment mode. Example: D1 (with invoice, mode 1, 100)
        /// and D2 (no invoice, mode 2, 50) become [H 150, D1, D2, Paiement 100, Dépôt 50, mode1
        /// 100, mode2 50].
        /// </summary>
        private void AjouterTotauxPaiement()
        {
            // The grouping is buffered when the foreach starts, so each group holds only the
            // original details even though rows are inserted inside the loop.
            IEnumerable<IGrouping<int, ListeFournisseur.Paiement>> groupByPayable = lstPaiements.GroupBy(p => p.IdPayable);
            foreach (IGrouping<int, ListeFournisseur.Paiement> pair in groupByPayable)
            {
                // Position of the group's first detail in the list as modified by earlier groups;
                // the header is inserted there.
                int indexPmt = lstPaiements.IndexOf(pair.ToList()[0]);

                #region Déterminer payable et total
                ListeFournisseur.Paiement pmt = new ListeFournisseur.Paiement(0);
                pmt.Montant = 0;
                pmt.Escompte = 0;
                pmt.Payable = pair.ToList()[0].Payable;
                pmt.TypeDeLigne = ListeFournisseur.Paiement.TypeLigne.entete;
                // Header sums cover detail rows of this payable only, for Montant and Escompte.
                lstPaiements.FindAll(dtl => dtl.TypeDeLigne == ListeFournisseur.Paiement.TypeLigne.detail && dtl.IdPayable == pair.Key).ForEach(dtl =>
                {
                    pmt.Montant += dtl.Montant;
                    pmt.Escompte += dtl.Escompte;
                });
                lstPaiements.Insert(indexPmt, pmt);
                #endregion

                #region Déterminer total du payable + Détailler Paiement + Dépot 
                // The insertion point is just after the group's last detail, found again because
                // the header insert shifted every index by one.
                indexPmt = lstPaiements.IndexOf(pair.ToList().Last()) + 1; //+1 à cause du newPmt précédent
                // The item at indexPmt - 1 is the last detail of the group; its divider separates
                // the details from the totals below.
                lstPaiements[indexPmt - 1].DividerHeight = 3;

                //Total payable
                ListeFournisseur.Paiement totalPmt = new ListeFournisseur.Paiement(0);
                totalPmt.Montant = 0;
                totalPmt.Escompte = 0;
                totalPmt.Fournisseur = Langue.IsAnglais() ? "Payment" : "Paiement";
                totalPmt.TypeDeLigne = ListeFournisseur.Paiement.TypeLigne.autre;
                // Details with a non-blank Facture count as payments and blank ones as deposits;
                // the two filters split the group, so payment plus deposit equals the header
                // amount.
                lstPaiements.FindAll(dtl => dtl.TypeDeLigne == ListeFournisseur.Paiement.TypeLigne.detail && dtl.IdPayable == pair.Key && !string.IsNullOrWhiteSpace(dtl.Facture)).ForEach(dtl =>
                {
                    totalPmt.Montant += dtl.Montant;
                    totalPmt.Escompte += dtl.Escompte;
                });
                lstPaiements.Insert(indexPmt, totalPmt);
                // The deposit total goes directly under the payment total.
                indexPmt += 1;

                //Total dépot
                ListeFournisseur.Paiement totalDepot = new ListeFournisseur.Paiement(0);
                totalDepot.Montant = 0;
                totalDepot.Escompte = 0;
                totalDepot.Fournisseur = Langue.IsAnglais() ? "Deposit" : "Dépôt";
                totalDepot.TypeDeLigne = ListeFournisseur.Paiement.TypeLigne.autre;
                // This divider, copied to the grid by RemplirTblPaiement, separates the payment
                // and deposit totals from the per-mode totals.
                totalDepot.DividerHeight = 3;
                lstPaiements.FindAll(dtl => dtl.TypeDeLigne == ListeFournisseur.Paiement.TypeLigne.detail && dtl.IdPayable == pair.Key && string.IsNullOrWhiteSpace(dtl.Facture)).ForEach(dtl =>
                {
                    totalDepot.Montant += dtl.Montant;
                    totalDepot.Escompte += dtl.Escompte;
                });
                lstPaiements.Insert(indexPmt, totalDepot);

                //Total mode de paiement + dépot
                IEnumerable<IGrouping<int, ListeFournisseur.Paiement>> groupByModePmt = pair.ToList().GroupBy(dtl => dtl.IdModePaiement);
                foreach (IGrouping<int, ListeFournisseur.Paiement> mp in groupByModePmt)
                {
                    // Incremented before each insert, so the mode rows follow the deposit total in
                    // order.
                    indexPmt += 1;
                    ListeFournisseur.Paiement mpPmt = new ListeFournisseur.Paiement(0);
                    mpPmt.Montant = 0;
                    mpPmt.Escompte = 0;
                    mpPmt.Fournisseur = mp.ToList()[0].ModePaiement;
                    mpPmt.TypeDeLigne = ListeFournisseur.Paiement.TypeLigne.autre;

                    // The filter repeats the payable and detail conditions, so only this payable's
                    // details of this mode are summed.
                    lstPaiements.FindAll(dtl => dtl.TypeDeLigne == ListeFournisseur.Paiement.TypeLigne.detail && dtl.IdPayable == pair.Key && dtl.IdModePaiement == mp.Key).ForEach(dtl =>
                    {
                        mpPmt.Montant += dtl.Montant;
                        mpPmt.Escompte += dtl.Escompte;
                    });
                    lstPaiements.Insert(indexPmt, mpPmt);
                }
                #endregion
            }
        }

        /// <summary>
        /// Rebuilds the inscription grid. Header rows are not built here: they come from the loaded
        /// data with TypeDeLigne entete.
        /// </summary>
        private void RemplirTblInscription(bool loadFromDB)
        {
            this.Cursor = Cursors.AppStarting;

            int previousSelectedIndex = -1;
            if (dgvInscriptions.CurrentRow != null)
                previousSelectedIndex = dgvInscriptions.CurrentRow.Index;

            dgvInscriptions.Rows.Clear();
            if (loadFromDB)
            {
                //Paramètres de chargement (Possible que uniquement paiement/avec dépôt ou une facture seule/ avec crédit)
                int facture = -1, paiement = -1;
                // Index 0 of the type combo applies no type filter; facture and paiement then stay
                // -1.
                if (cmbTypeInscription.SelectedIndex > 0)
                {
                    // Credit gives facture = 1 and invoice gives facture = 0; deposit gives
                    // paiement = 1 and payment gives paiement = 0. Any other type leaves both at
                    // -1. Each value goes to its query as the third argument.
                    ListeFournisseur.Inscription.TypeInscription typeInsc = (ListeFournisseur.Inscription.TypeInscription)Convert.ToInt32(cmbTypeInscription.SelectedValue);
                    switch (typeInsc)
                    {
                        case ListeFournisseur.Inscription.TypeInscription.credit:
                            facture = 1;
                            break;
                        case ListeFournisseur.Inscription.TypeInscription.depot:
                            paiement = 1;
                            break;
                        case ListeFournisseur.Inscription.TypeInscription.facture:
                            facture = 0;
                            break;
                        case ListeFournisseur.Inscription.TypeInscription.paiement:
                            paiement = 0;
                            break;
                    }
                }

                //Si on à choisi d'importer seulement les factures ou les paiements uniquement
                Usager.TransfererSeulement type = Usager.TransfererSeulement.na;
                // If both menu items are checked, invoices-only wins because it is tested first.
                if (qitmTransfererSeulementFacture.Checked)
                    type = Usager.TransfererSeulement.seulementFactures;
                else if (qitmTransfererSeulementPaiement.Checked)
                    type = Usager.TransfererSeulement.seulementPaiements;

                // The list starts empty so the payment AddRange has a target even when the invoice
                // query is skipped.
                lstInscriptions = new List<ListeFournisseur.Inscription>();
                // With neither box checked, both queries run, each subject only to the
                // invoices-only or payments-only choice. With one or both checked, only the
                // checked kinds are loaded: checking only the invoice/credit box drops the payment
                // query.
                if (!chkInclureFactureCredit.Checked && !chkInclurePaiementDepot.Checked)
                {
                    if (type != Usager.TransfererSeulement.seulementPaiements)
                        lstInscriptions = Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetLstInscriptionsFacture
                        (dtpInscription.Date, Convert.ToInt32(cmbPayableInscription.SelectedValue), facture,
                         txtNumeroInscription.Text.Trim(), txtDateInscription.Text.Trim(), txtFournisseurInscription.Text.Trim(),
                         txtNumeroCompteInscription.Text.Trim(), txtCompteInscription.Text.Trim(), Methodes.champDecimal(txtMontantInscription.Text.Trim()),
                         Convert.ToInt32(cmbDeviseInscription.SelectedValue), Convert.ToInt32(cmbSuccursale.SelectedValue));
                    if (type != Usager.TransfererSeulement.seulementFactures)
                        lstInscriptions.AddRange(Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetLstInscriptionsPaiement
                        (dtpInscription.Date, Convert.ToInt32(cmbPayableInscription.SelectedValue), paiement,
                         txtNumeroInscription.Text.Trim(), txtDateInscription.Text.Trim(), txtFournisseurInscription.Text.Trim(),
                         txtNumeroCompteInscription.Text.Trim(), txtCompteInscription.Text.Trim(), Methodes.champDecimal(txtMontantInscription.Text.Trim()),
                         Convert.ToInt32(cmbDeviseInscription.SelectedValue), Convert.ToInt32(cmbSuccursale.SelectedValue)));
                }
                else
                {
                    // The invoice query replaces the empty list, and the payment query below
                    // appends to whatever it returned.
                    if (chkInclureFactureCredit.Checked && type != Usager.TransfererSeulement.seulementPaiements)
                        lstInscriptions = Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetLstInscriptionsFacture
                        (dtpInscription.Date, Convert.ToInt32(cmbPayableInscription.SelectedValue), facture,
                        txtNumeroInscription.Text.Trim(), txtDateInscription.Text.Trim(), txtFournisseurInscription.Text.Trim(),
                        txtNumeroCompteInscription.Text.Trim(), txtCompteInscription.Text.Trim(), Methodes.champDecimal(txtMontantInscription.Text.Trim()),
                        Convert.ToInt32(cmbDeviseInscription.SelectedValue), Convert.ToInt32(cmbSuccursale.SelectedValue));
                    if (chkInclurePaiementDepot.Checked && type != Usager.TransfererSeulement.seulementFactures)
                        lstInscriptions.AddRange(Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetLstInscriptionsPaiement
                        (dtpInscription.Date, Convert.ToInt32(cmbPayableInscription.SelectedValue), paiement,
                        txtNumeroInscription.Text.Trim(), txtDateInscription.Text.Trim(), txtFournisseurInscription.Text.Trim(),
                        txtNumeroCompteInscription.Text.Trim(), txtCompteInscription.Text.Trim(), Methodes.champDecimal(txtMontantInscription.Text.Trim()),
                        Convert.ToInt32(cmbDeviseInscription.SelectedValue), Convert.ToInt32(cmbSuccursale.SelectedValue)));
                }
            }

            // With loadFromDB false the existing list is shown again unchanged, since it gets no
            // synthetic rows.
            if (lstInscriptions.Count > 0)
            {
                //+entetes
                dgvInscriptions.Rows.Add(lstInscriptions.Count);
                for (int i = 0; i < dgvInscriptions.RowCount; i++)
                {
                    // Inscription headers use a different highlight colour than the other grids.
                    if (lstInscriptions[i].TypeDeLigne == ListeFournisseur.Inscription.TypeLigne.entete)
                    {
                        foreach (DataGridViewCell c in dgvInscriptions.Rows[i].Cells)
                            c.Style.BackColor = SystemColors.GradientInactiveCaption;
                    }

                    // A divider goes under the last row of each run of consecutive rows that share
                    // an IdInscription, so rows of one inscription stay visually together.
                    if (i > 0 && !(lstInscriptions[i - 1].IdInscription == lstInscriptions[i].IdInscription))
                        dgvInscriptions.Rows[i - 1].DividerHeight = 3;
                }

                // Same bounded selection restore as the other grids.
                if (previousSelectedIndex >= 0 && previousSelectedIndex < dgvInscriptions.RowCount)
                {
                    try
                    {
                        dgvInscriptions.Rows[previousSelectedIndex].Selected = true;
                        dgvInscriptions.FirstDisplayedScrollingRowIndex = previousSelectedIndex;
                    }
                    catch (Exception ex)
                    {
                        //Une exception est lancée seulement lorsqu'on souhaite se positionner sur la dernière ligne de la sélection??
                    }
                }
                else
                    dgvInscriptions.ClearSelection();
            }
            this.Cursor = Cursors.Default;
        }

        #endregion


        #region GL
        /// <summary>
        /// Rebuilds the general-ledger preview. Unlike the other grids it does not restore the
        /// previous selection and always ends with none.
        /// </summary>
        private void RemplirTblGrandLivre(bool loadFromDB)
        {
            this.Cursor = Cursors.AppStarting;

            dgvGrandLivre.Rows.Clear();
            if (loadFromDB)
            {
                //Si on à choisi d'importer seulement les factures ou les paiements uniquement
                Usager.TransfererSeulement type = Usager.TransfererSeulement.na;
                if (qitmTransfererSeulementFacture.Checked)
                    type = Usager.TransfererSeulement.seulementFactures;
                else if (qitmTransfererSeulementPaiement.Checked)
                    type = Usager.TransfererSeulement.seulementPaiements;

                // The invoices-only or payments-only choice is passed straight to the query, with
                // the menu checks read in the same order as for inscriptions.
                lstGrandLivre = Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetGrandLivre(dtpInscription.Date, type, Convert.ToInt32(cmbSuccursale.SelectedValue));
            }

            //Ajouter ligne de payable ET total sous payable
            if (lstGrandLivre.Count > 0)
            {
                // Groups use the pair of payable and branch; the anonymous-type key compares by
                // value, so one payable spread over two branches gets two headers.
                var groupByPayable = lstGrandLivre.GroupBy(gl => new { gl.IdPayable, gl.IdSucc });
                foreach (var payable in groupByPayable)
                {
                    #region Déterminer payable et total
                    int firstIndex_Ins = lstGrandLivre.IndexOf(payable.ToList()[0]);

                    // The header shows the payable label in the Compte column and accumulates
                    // debit and credit totals from its details.
                    ListeFournisseur.GrandLivre gl = new ListeFournisseur.GrandLivre();
                    gl.Compte = payable.ToList()[0].Payable;
                    gl.TypeDeLigne = ListeFournisseur.GrandLivre.TypeLigne.entete;
                    // The branch name is appended only when more than one active, non-warehouse
                    // branch exists, where the payable label alone would be ambiguous.
                    if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut && !s.EstEntrepot) > 1)
                        gl.Compte += " " + Methodes.ToLowerFirstLetterCapitalize(Singleton.GetInstance.LstSuccursales.Find(s => s.numero == payable.Key.IdSucc).nom);
                    // Each detail amount is classified by MethodesComptabilite.GetDebitCredit for
                    // its account, and its absolute value is added to the debit or credit total,
                    // so both totals stay non-negative.
                    lstGrandLivre.FindAll(dtl => dtl.TypeDeLigne == ListeFournisseur.GrandLivre.TypeLigne.detail && dtl.IdPayable == payable.Key.IdPayable && dtl.IdSucc == payable.Key.IdSucc).ForEach(dtl =>
                    {
                        if (MethodesComptabilite.GetDebitCredit(dtl.Montant, dtl.GetCompte) == EcritureComptable.Detail.DebitCredit.debit)
                            gl.TotalDebit += Math.Abs(dtl.Montant);
                        else
                            gl.TotalCredit += Math.Abs(dtl.Montant);
                    });
                    // The header is inserted above the group's first detail, located after earlier
                    // inserts have shifted the list.
                    lstGrandLivre.Insert(firstIndex_Ins, gl);
                    #endregion
                }

                //+entetes
                dgvGrandLivre.Rows.Add(lstGrandLivre.Count);
                // Headers are highlighted and get a divider on the row above, as in the invoice
                // grid.
                for (int i = 0; i < dgvGrandLivre.RowCount; i++)
                {
                    if (lstGrandLivre[i].TypeDeLigne == ListeFournisseur.GrandLivre.TypeLigne.entete)
                    {
                        foreach (DataGridViewCell c in dgvGrandLivre.Rows[i].Cells)
                            c.Style.BackColor = SystemColors.ButtonHighlight;

                        if (i > 0)
                            dgvGrandLivre.Rows[i - 1].DividerHeight = 3;
                    }
                }

                dgvGrandLivre.ClearSelection();
            }
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region TransfertFournisseurToGL
        /// <summary>
        /// Posts one inscription to the ledger using the caller's MySqlCommand for both the load
        /// and the posting. Invoices and credits load a FactureFournisseur; payments, refunds and
        /// deposits load a Paiement. idFournisseur receives the loaded record's supplier id, and
        /// stays unchanged for any other type.
        /// </summary>
        private void InscrireAuGL(MySqlCommand commande, ListeFournisseur.Inscription ins, ref int idFournisseur)
        {
            switch (ins.TypeInscriptionAff)
            {
                case ListeFournisseur.Inscription.TypeInscription.facture:
                case ListeFournisseur.Inscription.TypeInscription.credit:
                    Fournisseur.FactureFournisseur fact = Singleton.GetInstance.GetDatabase2.GetFactureFournisseur.GetFacture(commande, ins.IdInscription);
                    fact.InscrireAuGL(commande);
                    idFournisseur = fact.IdFournisseur;
                    break;
                case ListeFournisseur.Inscription.TypeInscription.paiement:
                case ListeFournisseur.Inscription.TypeInscription.remboursement:
                case ListeFournisseur.Inscription.TypeInscription.depot:
                    Fournisseur.Paiement pmt = Singleton.GetInstance.GetDatabase2.GetPaiementFournisseur.GetPaiementParId(commande, ins.IdInscription);
                    pmt.InscrireAuGL(commande);
                    idFournisseur = pmt.IdFournisseur;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Keeps Tab inside each tab's filter row. Tab from the last field (currency combo, or user
        /// box on payments) wraps to the payable combo, and Shift+Tab from the payable combo wraps
        /// back. Returning true marks the key handled; every other control gets the default
        /// behaviour.
        /// </summary>
        protected override bool ProcessTabKey(bool forward)
        {
            if (forward)
            {
                if (cmbDeviseFacture.Focused)
                {
                    cmbPayableFacture.Focus();
                    return true;
                }
                if (txtUsagerPaiement.Focused)
                {
                    cmbPayablePaiement.Focus();
                    return true;
                }
                if (cmbDeviseInscription.Focused)
                {
                    cmbPayableInscription.Focus();
                    return true;
                }
            }
            else
            {
                if (cmbPayableFacture.Focused)
                {
                    cmbDeviseFacture.Focus();
                    return true;
                }
                if (cmbPayablePaiement.Focused)
                {
                    txtUsagerPaiement.Focus();
                    return true;
                }
                if (cmbPayableInscription.Focused)
                {
                    cmbDeviseInscription.Focus();
                    return true;
                }
            }
            return base.ProcessTabKey(forward);
        }

        /// <summary>
        /// Runs on a thread-pool thread. Disposing the timer first makes the periodic timer fire
        /// only once, turning it into a debounce.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        /// <summary>
        /// Setting the field to null lets TextChangedEvent and TimerElapsed call this again without
        /// disposing twice.
        /// </summary>
        private void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Invoke needs a live window handle, so the call is skipped once the form is disposed or
        /// before its handle exists.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            if (this.IsDisposed || !this.IsHandleCreated) return;
            // Invoke runs the reload on the UI thread, where the grids can be touched, and waits
            // for it. Only the visible tab is reloaded; the general-ledger tab is never refreshed
            // from here.
            this.Invoke(new Action(() =>
            {
                if (customTabCtrl1.SelectedTab == tabListeFactures)
                    RemplirTblFacture(true);
                else if (customTabCtrl1.SelectedTab == tabListePaiements)
                    RemplirTblPaiement(true);
                else if (customTabCtrl1.SelectedTab == tabInscriptions)
                    RemplirTblInscription(true);
            }));
        }

        /// <summary>
        /// Changes made while the control lacks focus, such as values set in code, do not trigger a
        /// reload.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control box = sender as Control;
            if (!box.ContainsFocus)
                return;

            // Each change cancels the pending timer and starts a new one. Three quick keystrokes
            // therefore cause one reload, VALIDATION_DELAY after the last of them.
            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        /// <summary>
        /// Any include-checkbox change reloads inscriptions from the database at once, since it
        /// changes which queries run.
        /// </summary>
        private void CheckedChangedEvent(object sender, EventArgs e)
        {
            RemplirTblInscription(true);
        }

        /// <summary>
        /// Overwrites description with a bilingual label for the inscription type. Types without
        /// their own label get a general-ledger transfer sentence built from the payable
        /// description, the date and the supplier. Number, supplier and comment are then appended
        /// when not blank. Example: a payment numbered 123 with supplier S yields "Supplier Payment
        /// # 123 ", a newline, then S.
        /// </summary>
        private void FillDescription(ListeFournisseur.Inscription ins, ref string description, Payable payable)
        {
            switch (ins.TypeInscriptionAff)
            {
                case ListeFournisseur.Inscription.TypeInscription.facture:
                    description = Langue.IsAnglais() ? "Supplier Invoice" : "Facture fournisseur";
                    break;
                case ListeFournisseur.Inscription.TypeInscription.credit:
                    description = Langue.IsAnglais() ? "Supplier Credit" : "Crédit fournisseur";
                    break;
                case ListeFournisseur.Inscription.TypeInscription.paiement:
                    description = Langue.IsAnglais() ? "Supplier Payment" : "Paiement fournisseur";
                    break;
                case ListeFournisseur.Inscription.TypeInscription.remboursement:
                    description = Langue.IsAnglais() ? "Supplier Refund" : "Remboursement fournisseur";
                    break;
                case ListeFournisseur.Inscription.TypeInscription.depot:
                    description = Langue.IsAnglais() ? "Supplier Deposit" : "Dépôt fournisseur";
                    break;
                default:
                    if (Langue.IsAnglais())
                        description = string.Format("General Ledger transfer. {0}, {1} ({2})", payable.Description, ins.Date.ToShortDateString(), ins.Fournisseur);
                    else
                        description = string.Format("Transfert au grand livre. {0}, {1} ({2})", payable.Description, ins.Date.ToShortDateString(), ins.Fournisseur);
                    break;
            }

            // The trailing space after the number stays part of the text before any newline that
            // follows.
            if (!string.IsNullOrWhiteSpace(ins.Numero))
                description += string.Format(" # {0} ", ins.Numero);

            if (!string.IsNullOrWhiteSpace(ins.Fournisseur))
                description += string.Format("\n{0}", ins.Fournisseur);

            if (!string.IsNullOrWhiteSpace(ins.Commentaire))
                description += string.Format("\n{0}", ins.Commentaire);
        }
    }
}
