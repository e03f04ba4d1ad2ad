/*
 * Handles clicks in the detail grid of the supplier invoice form, acting on one of two row lists
 * depending on the invoice type. For non-ledger invoices, the clicked column name selects an
 * action on the matching entry of lstDetails: freezing or reactivating a cost, opening the
 * referenced order or sale, expanding or collapsing detailed installation rows, showing
 * profitability or payment history, or correcting a unit cost. Detailed installation rows move
 * between lstDetails, where they are shown, and lstInstallationDetaille, which caches collapsed
 * groups and keeps their edited state. Any action that changes the rows clears the grid, re-adds
 * one row per list entry, calls InteractionTbl and scrolls back to the clicked position. For
 * ledger-entry invoices, the handler instead deletes a line from lstDetailsGL, recomputes the
 * control account and totals, and marks the form as modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Comptabilite.Fournisseur;
using static RENSATIX.Comptabilite.Fournisseur.FactureFournisseur;

namespace RENSATIX.Comptabilite
{
    public partial class frmFactureFournisseur : QRibbonForm
    {
        /// <summary>
        /// Every branch works on the row under the click. Choices the user cancels return early, so
        /// the grid is not rebuilt and nothing is saved to the database.
        /// </summary>
        private void dgvDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The inscription type works on ledger lines in lstDetailsGL. Every other type works
            // on installation and reception lines in lstDetails, whose positions match the grid
            // rows one for one.
            if (typeFacture != FactureFournisseur.Type.inscription)
            {
                // RowIndex is -1 for a header click. The upper bound keeps a row with no matching
                // list entry from indexing past the end of lstDetails.
                if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
                {
                    // index holds the clicked line's position for restoring the scroll after a
                    // rebuild. id holds the numeric reference parsed in ColReference and the
                    // number parsed in ColCoutUnitaire.
                    int index = 0;
                    int id = 0;
                    Detail dtl = lstDetails[e.RowIndex];

                    // Columns not listed below do nothing when clicked.
                    switch (dgvDetail.Columns[e.ColumnIndex].Name)
                    {
                        case "ColExclure":
                            // Freezing and unfreezing are refused whenever an invoice is loaded,
                            // whatever line was clicked. The early return also skips the grid
                            // rebuild.
                            if (factureEnCours != null)
                            {
                                #region Message installation déjà comptabilisée

                                if (Langue.IsAnglais())
                                {
                                    MessageBox.Show("You can not exclude this installation from payables since it is accounted for in at least one supplier invoice", "Attention");
                                }
                                else
                                {
                                    MessageBox.Show("Vous ne pouvez pas exclure cette installation des payables puisqu'elle est comptabilisé dans au moins une facture fournisseur", "Attention");
                                }

                                #endregion

                                return;
                            }

                            #region Détail de la transaction

                            // Reads IdLigneTransaction.Value, so the clicked line must carry a
                            // transaction line id. Both branches below use this record.
                            Entites.Transaction.Detail trnsc = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(dtl.IdLigneTransaction.Value);

                            #endregion

                            #region Logique exclusion

                            // A nullable comparison with a null IdInstallationDetaille gives
                            // false, so lines without a detailed installation take the
                            // transaction-line branch.
                            if (dtl.IdInstallationDetaille > 0)
                            {
                                #region Exclure l'installation détaillée

                                // The exclusion column toggles. A line whose cost is already
                                // frozen is reactivated after the user confirms; otherwise it is
                                // frozen.
                                if (dtl.CoutGeler)
                                {
                                    #region Message question

                                    if (Langue.IsAnglais())
                                    {
                                        if (MessageBox.Show("Do you want to reactivate this installation? This will allow you to count it in your payable and the cost will no longer be locked in the transaction.", "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                                    }
                                    else
                                    {
                                        if (MessageBox.Show("Désirez-vous réactiver cette installation? Cela vous permettra de la comptabilisé et le coût ne sera plus gelé dans la transaction.", "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                                    }

                                    #endregion

                                    // Unfreezes the detailed installation record first, then its
                                    // parent transaction line, then the in-memory line, so the
                                    // database and the grid agree.
                                    var bt = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(dtl.IdInstallationDetaille.Value);
                                    bt.UpdateCoutGeler(false);

                                    trnsc.UpdateCoutGeler(false);
                                    dtl.CoutGeler = false;

                                    //parent
                                    var dtlFrr = lstDetails.Find(d => d.IdLigneTransaction == dtl.IdLigneTransaction.Value && d.TypeDeLigne == Detail.TypeLigne.entete);

                                    // The header row for the same transaction line is unfrozen
                                    // too, so the grid does not still show the group as frozen. It
                                    // may be missing when the parent is not in the list.
                                    if (dtlFrr != null)
                                    {
                                        dtlFrr.CoutGeler = false;
                                    }
                                }
                                else
                                {
                                    // The freeze path asks for the final unit cost, pre-filled
                                    // with the line's current cost or 0 when it has none.
                                    var cap = Langue.IsAnglais() ? "Exclude from payable and cost locked in the transaction" : "Exclure du payable et coût gelé dans la transaction";

                                    var cap1 = Langue.IsAnglais() ? "Please enter the final unit cost" : "Veuillez saisir le coût unitaire final";
                                    var frm = new frmInputBox(cap, cap1, "$", dtl.Cout.HasValue ? dtl.Cout.Value : 0, false);
                                    frm.ShowDialog();
                                    // A cancelled input box leaves Answer null, and the method
                                    // returns before anything is written.
                                    if (!frm.Answer.HasValue) return;

                                    // The frozen flag is persisted, then the entered cost is
                                    // assigned and saved with UpdateCout on the same record.
                                    var detInstallation = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(dtl.IdInstallationDetaille.Value);

                                    detInstallation.UpdateCoutGeler(true);
                                    detInstallation.Cout = frm.Answer.Value;
                                    detInstallation.UpdateCout();

                                    // Clearing PaiementEnCours and Selectionner takes the frozen
                                    // line out of the pending payment, so the subtotal below no
                                    // longer counts it.
                                    dtl.PaiementEnCours = null;
                                    dtl.Cout = frm.Answer;
                                    dtl.CoutGeler = true;
                                    dtl.Selectionner = false;

                                    // Only selected header rows are summed, and a null
                                    // PaiementEnCours counts as 0. Example: selected headers
                                    // holding 120 and null give 120, shown in the current
                                    // culture's currency format.
                                    txtSousTotal.Text = lstDetails.FindAll(d => d.Selectionner && d.TypeDeLigne == Detail.TypeLigne.entete).Sum(d => d.PaiementEnCours.HasValue ? d.PaiementEnCours.Value : 0).ToString("C");

                                    // Recomputes the form totals after the subtotal changes. The
                                    // same call, with the same flags, follows every freeze.
                                    CalculerTotaux(true, true);
                                }

                                #endregion
                            }
                            else
                            {
                                #region Exclure le détail

                                // Loads the detailed installations under this transaction line
                                // before branching, since both reactivation and freezing must also
                                // update each child.
                                var lstTemp = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(trnsc.IdLigneTransaction, false);

                                // For a line without a detailed installation, the frozen state is
                                // read from the database record, not from the grid line.
                                if (trnsc.CoutGeler)
                                {
                                    #region Message question

                                    if (Langue.IsAnglais())
                                    {
                                        if (MessageBox.Show("Do you want to reactivate this installation? This will allow you to count it in your payable and the cost will no longer be locked in the transaction.", "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                                    }
                                    else
                                    {
                                        if (MessageBox.Show("Désirez-vous réactiver cette installation? Cela vous permettra de la comptabilisé et le coût ne sera plus gelé dans la transaction.", "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                                    }

                                    #endregion

                                    // Unfreezes the parent transaction line, then every child
                                    // record. A child's row may be shown in lstDetails or cached
                                    // in lstInstallationDetaille, so both lists are searched.
                                    trnsc.UpdateCoutGeler(false);
                                    dtl.CoutGeler = false;

                                    foreach (var ins in lstTemp)
                                    {
                                        ins.UpdateCoutGeler(false);

                                        // Matches on the detailed installation id. Children of a
                                        // collapsed group are not in lstDetails, so null is
                                        // expected here.
                                        var dtlIns = lstDetails.Find(d => ins.IdInsDetaille == d.IdInstallationDetaille);
                                        if(dtlIns != null)
                                        {
                                            dtlIns.CoutGeler = false;
                                        }

                                        if (lstInstallationDetaille != null)
                                        {
                                            // The cached copy is also deselected and its pending
                                            // payment cleared, so the collapsed group expands in a
                                            // clean, unselected state.
                                            var dtlTemp = lstInstallationDetaille.Find(d => ins.IdInsDetaille == d.IdInstallationDetaille);

                                            if(dtlTemp != null)
                                            {
                                                dtlTemp.CoutGeler = false;
                                                dtlTemp.Selectionner = false;
                                                dtlTemp.PaiementEnCours = null;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Without children, freezing needs a final unit cost for the
                                    // transaction line itself, entered the same way as for a
                                    // single detailed installation.
                                    if (lstTemp.Count <= 0)
                                    {
                                        var cap = Langue.IsAnglais() ? "Exclude from payable and cost locked in the transaction" : "Exclure du payable et coût gelé dans la transaction";

                                        var cap1 = Langue.IsAnglais() ? "Please enter the final unit cost" : "Veuillez saisir le coût unitaire final";
                                        var frm = new frmInputBox(cap, cap1, "$", dtl.Cout.HasValue ? dtl.Cout.Value : 0, false);
                                        frm.ShowDialog();
                                        // Cancelling the cost entry returns before the transaction
                                        // line is changed.
                                        if (!frm.Answer.HasValue) return;

                                        // The frozen flag is saved first, then the entered cost is
                                        // stored on the transaction line.
                                        trnsc.UpdateCoutGeler(true);
                                        trnsc.Cout = frm.Answer;
                                        trnsc.UpdateCout();

                                        dtl.PaiementEnCours = null;
                                        dtl.Cout = frm.Answer;
                                        dtl.CoutGeler = true;
                                        dtl.Selectionner = false;

                                        txtSousTotal.Text = lstDetails.FindAll(d => d.Selectionner && d.TypeDeLigne == Detail.TypeLigne.entete).Sum(d => d.PaiementEnCours.HasValue ? d.PaiementEnCours.Value : 0).ToString("C");

                                        CalculerTotaux(true, true);
                                    }
                                    else
                                    {
                                        // With children, the parent is frozen without a cost
                                        // prompt. Each child is then frozen, deselected and has
                                        // its pending payment cleared, in the database and in
                                        // whichever in-memory list holds it.
                                        trnsc.UpdateCoutGeler(true);
                                        dtl.PaiementEnCours = null;
                                        dtl.CoutGeler = true;
                                        dtl.Selectionner = false;

                                        foreach (var ins in lstTemp)
                                        {
                                            ins.UpdateCoutGeler(true);

                                            var dtlIns = lstDetails.Find(d => ins.IdInsDetaille == d.IdInstallationDetaille);
                                            if (dtlIns != null)
                                            {
                                                dtlIns.CoutGeler = true;
                                                dtlIns.Selectionner = false;
                                                dtlIns.PaiementEnCours = null;
                                            }

                                            if (lstInstallationDetaille != null)
                                            {
                                                var dtlTemp = lstInstallationDetaille.Find(d => ins.IdInsDetaille == d.IdInstallationDetaille);

                                                if (dtlTemp != null)
                                                {
                                                    dtlTemp.CoutGeler = true;
                                                    dtlTemp.Selectionner = false;
                                                    dtlTemp.PaiementEnCours = null;
                                                }
                                            }
                                        }

                                        // The subtotal is recomputed only after every child is
                                        // deselected, so none of their pending amounts remain in
                                        // it.
                                        txtSousTotal.Text = lstDetails.FindAll(d => d.Selectionner && d.TypeDeLigne == Detail.TypeLigne.entete).Sum(d => d.PaiementEnCours.HasValue ? d.PaiementEnCours.Value : 0).ToString("C");


                                        CalculerTotaux(true, true);

                                        string msg;
                                        if (Langue.IsAnglais())
                                        {
                                            msg = "Installation excluded from payable";
                                        }
                                        else
                                        {
                                            msg = "Installation exclue du payable";
                                        }

                                        MessageBox.Show(msg, "Attention");
                                    }
                                }

                                #endregion
                            }

                            // Captured before the rebuild. Freezing and reactivating never remove
                            // the line, so the index stays valid for the scroll below.
                            index = lstDetails.IndexOf(dtl);
                            dgvDetail.Rows.Clear();
                            // The rows are re-created from the list count. InteractionTbl is
                            // called after the rows exist. lstDetails still holds the clicked line
                            // here, so the count is at least 1.
                            dgvDetail.Rows.Add(lstDetails.Count);

                            InteractionTbl();

                            // Scrolls back to the clicked line when its index is still a grid row;
                            // otherwise the selection is cleared.
                            if (index >= 0 && index < dgvDetail.RowCount)
                            {
                                #region Positionner le datagridview

                                // Setting FirstDisplayedScrollingRowIndex can throw when the grid
                                // cannot scroll to that row, and repositioning is only cosmetic,
                                // so the error is ignored.
                                try { dgvDetail.FirstDisplayedScrollingRowIndex = index; } catch (Exception) { }

                                #endregion
                            }
                            else dgvDetail.ClearSelection();

                            #endregion
                            break;
                        case "ColReference":
                            // A reference is a number, optionally followed by a dash and a suffix.
                            // Example: "1234-2" becomes "1234" and id becomes 1234. Text that is
                            // not a number leaves id at 0, and nothing opens.
                            if (!string.IsNullOrWhiteSpace(dtl.Reference))
                            {
                                string numero = dtl.Reference;
                                if (numero.Contains("-")) numero = numero.Remove(numero.IndexOf("-"));

                                try
                                {
                                    id = Convert.ToInt32(numero);
                                }
                                catch (FormatException)
                                {
                                }

                                if (id <= 0) break;

                                //commande fournisseur
                                if (dtl.IdLigneCommande > 0)
                                {
                                    // A dashed reference can mean either the order or the sale
                                    // transaction, so the user chooses. Without a dash, an order
                                    // line opens the purchase order directly.
                                    if (dtl.Reference.Contains("-"))
                                    {
                                        #region Message Question

                                        frmFactureFournisseurQuestion form = new frmFactureFournisseurQuestion(frmFactureFournisseurQuestion.Type.achat);
                                        form.ShowDialog();
                                        // Cancelling the question ends the click with no document
                                        // opened.
                                        if (form.ChoixUsager == frmFactureFournisseurQuestion.Choix.annuler) return;

                                        if (form.ChoixUsager == frmFactureFournisseurQuestion.Choix.commande)
                                        {
                                            // The purchase order is looked up by the full
                                            // reference, suffix included, while the sale
                                            // transaction below is found from the numeric part
                                            // only.
                                            var cmdFourn = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParNumero(dtl.Reference, null, null);

                                            var frmCmdFour = new frmBonDeCommande(cmdFourn, frmBonDeCommande.Provenance.historique, false);
                                            frmCmdFour.ShowDialog();
                                        }
                                        else if (form.ChoixUsager == frmFactureFournisseurQuestion.Choix.transaction)
                                        {
                                            // GetIdTransacParRef turns the numeric reference into
                                            // a transaction id for the sale form.
                                            var frmVnt = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(id, null, null));
                                            frmVnt.ShowDialog();
                                        }

                                        #endregion
                                    }
                                    else
                                    {
                                        var cmdFourn = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParNumero(dtl.Reference, null, null);

                                        var frmCmdFour = new frmBonDeCommande(cmdFourn, frmBonDeCommande.Provenance.historique, false);
                                        frmCmdFour.ShowDialog();
                                    }
                                }
                                else
                                {
                                    //transaction de vente
                                    if (dtl.Reference.Contains("-"))
                                    {
                                        #region Message Question

                                        // Lines with no order line are installation lines. Their
                                        // dashed references are resolved to an installer order or
                                        // to the sale transaction.
                                        frmFactureFournisseurQuestion form = new frmFactureFournisseurQuestion(frmFactureFournisseurQuestion.Type.installation);
                                        form.ShowDialog();
                                        if (form.ChoixUsager == frmFactureFournisseurQuestion.Choix.annuler) return;

                                        if (form.ChoixUsager == frmFactureFournisseurQuestion.Choix.commande)
                                        {
                                            var cmdFourn = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetCommandeParNumero(dtl.Reference, null, null);

                                            // The installer order is found by the full reference,
                                            // and its IdCommandePoseur is passed together with the
                                            // transaction found from the numeric part.
                                            var frmCmdFour = new frmCommandePoseur2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(id, null, null), cmdFourn.IdCommandePoseur, null, 0, frmCommandePoseurInstallation.Importer.sansQte, 0);
                                            frmCmdFour.ShowDialog();
                                        }
                                        else if (form.ChoixUsager == frmFactureFournisseurQuestion.Choix.transaction)
                                        {
                                            var frmVnt = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(id, null, null));
                                            frmVnt.ShowDialog();
                                        }

                                        #endregion
                                    }
                                    else
                                    {
                                        // An undashed installation reference opens the sale
                                        // transaction directly.
                                        var frmVnt = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(id, null, null));
                                        frmVnt.ShowDialog();
                                    }
                                }
                            }
                            break;
                        case "ColDescription":
                            // Only rows with a positive InstallationDetaille toggle their group of
                            // detail rows. Other rows ignore description clicks.
                            if (dtl.InstallationDetaille > 0)
                            {
                                #region Sauvegarder les lignes installation détaillée dans une liste temporaire

                                // The invoice id is passed to the database load only when a saved
                                // invoice is open; otherwise it stays null.
                                var id2 = default(int?);

                                if (factureEnCours != null)
                                    if (factureEnCours.IdFacture > 0)
                                        id2 = factureEnCours.IdFacture;

                                // The cache is created on first use. It holds detail rows of
                                // collapsed groups so that edits made to them survive collapsing.
                                if (lstInstallationDetaille == null) lstInstallationDetaille = new List<Detail>();

                                // If this line's detail rows are already shown, the click
                                // collapses them. The stale cached copies are replaced by the
                                // shown rows, and the shown rows are then removed from lstDetails.
                                if ((from d in lstDetails where d.TypeDeLigne == Detail.TypeLigne.detail && d.IdLigneTransaction == dtl.IdLigneTransaction select d).Count() > 0)
                                {
                                    #region Enlever les lignes détaillées de la liste des details

                                    lstInstallationDetaille.RemoveAll(d => d.TypeDeLigne == Detail.TypeLigne.detail && d.IdLigneTransaction == dtl.IdLigneTransaction);
                                    lstInstallationDetaille.AddRange(lstDetails.FindAll(d => d.TypeDeLigne == Detail.TypeLigne.detail && d.IdLigneTransaction == dtl.IdLigneTransaction));
                                    lstDetails.RemoveAll(d => d.TypeDeLigne == Detail.TypeLigne.detail && d.IdLigneTransaction == dtl.IdLigneTransaction);

                                    #endregion
                                }
                                else
                                {
                                    #region Fermer les autres installations détaillées ouvertes

                                    // Expanding first collapses every other open group into the
                                    // cache the same way, so at most one group of detail rows is
                                    // shown at a time.
                                    foreach (var groupe in lstDetails.FindAll(d => d.TypeDeLigne == Detail.TypeLigne.detail).GroupBy(d => d.IdLigneTransaction))
                                    {
                                        lstInstallationDetaille.RemoveAll(d => d.TypeDeLigne == Detail.TypeLigne.detail && d.IdLigneTransaction == groupe.Key);
                                        lstInstallationDetaille.AddRange(lstDetails.FindAll(d => d.TypeDeLigne == Detail.TypeLigne.detail && d.IdLigneTransaction == groupe.Key));
                                        lstDetails.RemoveAll(d => d.TypeDeLigne == Detail.TypeLigne.detail && d.IdLigneTransaction == groupe.Key);
                                    }

                                    #endregion

                                    // The group is inserted right after its header, taken from the
                                    // cache when present, or else loaded from the database.
                                    // IndexOf is taken after the removals above, so the position
                                    // is correct.
                                    if (lstInstallationDetaille.Exists(d => d.TypeDeLigne == Detail.TypeLigne.detail && d.IdLigneTransaction == dtl.IdLigneTransaction)) lstDetails.InsertRange(lstDetails.IndexOf(dtl) + 1, lstInstallationDetaille.FindAll(d => d.TypeDeLigne == Detail.TypeLigne.detail && d.IdLigneTransaction == dtl.IdLigneTransaction));
                                    else lstDetails.InsertRange(lstDetails.IndexOf(dtl) + 1, Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstInstallationsDetailleParIdLigneTransaction(dtl.IdLigneTransaction.Value, id2, dtl.Reference));
                                }

                                #endregion

                                // The header is never removed, so the index is valid for the
                                // scroll restore. Rows.Add always gets a count of at least 1.
                                index = lstDetails.IndexOf(dtl);
                                dgvDetail.Rows.Clear();
                                dgvDetail.Rows.Add(lstDetails.Count);

                                InteractionTbl();

                                if (index >= 0 && index < dgvDetail.RowCount)
                                {
                                    #region Positionner le datagridview

                                    try { dgvDetail.FirstDisplayedScrollingRowIndex = index; } catch (Exception) { }

                                    #endregion
                                }
                                else dgvDetail.ClearSelection();
                            }
                            break;
                        // The profitability view gets whichever records the line has. A detailed
                        // installation takes precedence over its transaction line, and a reception
                        // is looked up separately.
                        case "ColTotal":
                            //Détail de transaction
                            Entites.Transaction.Detail trs = null;
                            //Installation détaillée
                            Entites.Transaction.InstallationDetaille inst = null;
                            //Réception
                            Entites.ReceptionLoc loc = null;

                            if ((dtl.IdInstallationDetaille.HasValue) && (dtl.IdInstallationDetaille.Value > 0))
                            {
                                inst = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(dtl.IdInstallationDetaille.Value);
                            }
                            else if ((dtl.IdLigneTransaction.HasValue) && (dtl.IdLigneTransaction.Value > 0))
                            {
                                trs = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(dtl.IdLigneTransaction.Value);
                            }

                            if (dtl.IdReceptionLoc.HasValue && (dtl.IdReceptionLoc.Value > 0))
                            {
                                loc = Singleton.GetInstance.GetDatabase.GetReception.GetReceptionLocParIdReceptionLoc(dtl.IdReceptionLoc.Value);
                            }

                            // A line with none of the three records opens nothing.
                            if (loc == null && trs == null && inst == null) break;

                            //Form profitabilité
                            var frmVFFP = new frmFactureFournisseurProfitabilite(loc, trs, inst);
                            frmVFFP.ShowDialog();

                            break;
                        case "ColPaye":
                            // Payment history needs a transaction line. The detailed installation
                            // id is passed only when it is positive, so it is null for plain
                            // transaction lines.
                            if (dtl.IdLigneTransaction.HasValue)
                            {
                                var idInstallationDetaille = default(int?);
                                if (dtl.IdInstallationDetaille.HasValue && (dtl.IdInstallationDetaille.Value > 0))
                                {
                                    idInstallationDetaille = dtl.IdInstallationDetaille.Value;
                                }

                                var frmPayer = new frmHistoriqueCommandePoseur2(dtl.IdLigneTransaction.Value, idInstallationDetaille);
                                frmPayer.ShowDialog();
                            }
                            break;
                        case "ColCoutUnitaire":
                            // Reception lines and purchase lines keep their cost, and a click on
                            // their unit cost does nothing.
                            if ((dtl.IdReceptionLoc.HasValue && dtl.IdReceptionLoc.Value > 0) || (dtl.TypeDeCommande == Detail.TypeCommande.achat))
                            {
                                #region Rien

                                #endregion
                            }
                            else
                            {
                                #region Corriger coût

                                // The suggested unit cost is the total already paid plus the
                                // pending payment, divided by QuantiteBV and rounded half away
                                // from zero. Example: 100 paid, 25 pending, quantity 3 gives
                                // 41.67. A quantity of 0 gives 0.
                                var total = dtl.GetCoutTotalPayer();
                                var gel = dtl.PaiementEnCours != null ? dtl.PaiementEnCours.Value : 0;

                                decimal coutUnitaire = 0;
                                if (dtl.QuantiteBV != 0m) coutUnitaire = decimal.Round((gel + total) / dtl.QuantiteBV, 2, MidpointRounding.AwayFromZero);

                                // The correction dialog receives the line itself, and the list is
                                // reloaded afterwards to pick up the corrected values.
                                var frm = new frmCorrigerCout(null, coutUnitaire, dtl, false);
                                frm.ShowDialog();

                                // Taken before the reload, so the scroll returns to the same
                                // position, which may now hold a different line.
                                index = lstDetails.IndexOf(dtl);

                                if (factureEnCours != null)
                                {
                                    // With an invoice loaded, its installation lines are
                                    // replaced by the reloaded ones; reception lines stay.
                                    lstDetails.RemoveAll(d => d.TypeDeCommande == Detail.TypeCommande.service);
                                    lstDetails.AddRange(Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstInstallationsPourFacture(factureEnCours.IdFacture));
                                }
                                else
                                {
                                    // Without a loaded invoice, the number shown in lblNumero is
                                    // read as the text after the first colon. Example: "No: 1234"
                                    // gives "1234". The whole list is then replaced by the lines
                                    // for that reference.
                                    if (!string.IsNullOrWhiteSpace(lblNumero.Text))
                                    {
                                        var num = lblNumero.Text.Split(':')[1].Trim();

                                        // A failed parse leaves id at 0, and the numeric text is
                                        // passed along as well.
                                        try { id = Convert.ToInt32(num); } catch (FormatException) { } catch (OverflowException) { }

                                        lstDetails = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstInstallationsParReference(id, num);
                                    }
                                }

                                dgvDetail.Rows.Clear();
                                // Rows.Add with a count must be at least 1, and the reload can
                                // return no lines, so the add is skipped for an empty list.
                                if (lstDetails.Count > 0) dgvDetail.Rows.Add(lstDetails.Count);

                                InteractionTbl();

                                if (index >= 0 && index < dgvDetail.RowCount)
                                {
                                    #region Positionner le datagridview

                                    try { dgvDetail.FirstDisplayedScrollingRowIndex = index; } catch (Exception) { }

                                    #endregion
                                }
                                else dgvDetail.ClearSelection();

                                #endregion
                            }
                            break;
                    }
                }
            }
            else
            {
                #region Logique grand livre détail des factures

                //Retire l'inscription de la facture
                if (e.RowIndex > -1 && lstDetailsGL != null && dgvDetail.SelectedCells.Count == 1 && lstDetailsGL[dgvDetail.SelectedCells[0].RowIndex].TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && dgvDetail.Columns[e.ColumnIndex].Name == "ColSupprimer")
                {
                    // Acts only on a ColSupprimer click on a ledger detail row with exactly one
                    // selected cell. The row is read from the selected cell, not from e.RowIndex.
                    // The line with Ordre 1 is the control account and cannot be deleted.
                    if (lstDetailsGL[dgvDetail.SelectedCells[0].RowIndex].Ordre == 1)
                    {
                        if (Langue.IsAnglais())
                        {
                            MessageBox.Show("You can not delete the control account", "Attention");
                        }
                        else
                        {
                            MessageBox.Show("Vous ne pouvez pas supprimer le compte de contrôle", "Attention");
                        }
                    }
                    else
                    {
                        // Supplies ImpactGL and IdDeviseDefaut, which decide the period checks and
                        // the currency handling of the recalculation.
                        var comptabilite = new Entites.Parametre.Comptabilite();

                        // Finds the accounting period containing the invoice date in dtpDate, or
                        // null when none matches.
                        var period = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date, null, null);

                        #region Vérification facture par rapport à la date

                        // Deletion is refused only under immediate ledger impact: when the date
                        // falls in a closed period, or when the loaded invoice is already
                        // registered in the ledger.
                        if ((comptabilite.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat) && (period != null && period.Fermer))
                        {
                            #region Message

                            if (Langue.IsAnglais())
                            {
                                MessageBox.Show(string.Format("This period {0} - {1} is closed", period.Debut.ToShortDateString(), period.Fin.ToShortDateString()), "Attention");
                            }
                            else
                            {
                                MessageBox.Show(string.Format("Cette période {0} - {1} est fermé", period.Debut.ToShortDateString(), period.Fin.ToShortDateString()), "Attention");
                            }

                            #endregion

                            return;
                        }
                        else if((factureEnCours != null && comptabilite.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat) && factureEnCours.InscritGL)
                        {
                            #region Message

                            if (Langue.IsAnglais())
                            {
                                MessageBox.Show("This entry can not be deleted as it is registered in the ledger", "Attention");
                            }
                            else
                            {
                                MessageBox.Show("Cette inscription ne peut pas être supprimée car elle est inscrite au grand livre", "Attention");
                            }

                            #endregion

                            return;
                        }

                        #endregion

                        // isCAD is true when the selected currency is not the default one. It is
                        // passed to the control-account calculation.
                        var isCAD = false;

                        if (Convert.ToInt32(cmbDevise.SelectedValue) != comptabilite.IdDeviseDefaut)
                        {
                            isCAD = true;
                        }

                        #region Message question

                        if (Langue.IsAnglais())
                        {
                            if (MessageBox.Show("Do you want to delete this entry?", "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                        }
                        else
                        {
                            if (MessageBox.Show("Désirez-vous supprimer cette entrée?", "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                        }

                        #endregion

                        #region Logique Grand Livre

                        //nouvelle entrée
                        if (lstDetailsGL[dgvDetail.SelectedCells[0].RowIndex].IdFactureGL <= 0)
                        {
                            // An entry with no IdFactureGL is removed from the list outright. A
                            // saved entry stays in the list with its type set to supprimer.
                            lstDetailsGL.RemoveAt(dgvDetail.SelectedCells[0].RowIndex);
                        }
                        else
                        {
                            lstDetailsGL[dgvDetail.SelectedCells[0].RowIndex].TypeDeLigne = EcritureComptable.Detail.TypeLigne.supprimer;
                        }

                        // The control account line (Ordre 1) is found and rebalanced after the
                        // removal, together with its account record.
                        var comptctrl = lstDetailsGL.Find(d => d.Ordre == 1);
                        var compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(comptctrl.IdCompte, null, null);

                        CalculerCompteControle(comptctrl, compte, isCAD, comptabilite);

                        // Refreshes the grid and totals, flags the form as modified and enables
                        // the save button so the deletion can be saved.
                        RemplirTbl(false);
                        CalculerTotaux(false, false);
                        isModify = true;

                        qitmEnregistrer.Enabled = true;

                        #endregion
                    }
                }

                #endregion
            }
        }
    }
}
