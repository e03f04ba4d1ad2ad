/*
 * Drives the transaction part of the supplier invoice form. Double-clicking the selection column
 * header toggles every detail line. Validating the transaction box loads installation and
 * transport lines for a transaction reference or an installer order number, and keeps lines the
 * user had already selected. Clicking the number label opens the transaction or order it shows.
 * The shared state is lstDetails, which backs the dgvDetail rows, and lblNumero, whose text and
 * Tag are written after a load and parsed back on click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Comptabilite.Fournisseur.FactureFournisseur;

namespace RENSATIX.Comptabilite
{
    public partial class frmFactureFournisseur : QRibbonForm
    {
        /// <summary>
        /// Every line gets the opposite of the first line's state, so a mixed selection becomes
        /// uniform. For example, if the first line is selected, all lines become unselected.
        /// </summary>
        private void dgvDetail_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.Clicks != 2) return;
            if (dgvDetail.Columns[e.ColumnIndex].Name == nameof(this.ColSelectionner) && lstDetails != null && lstDetails.Count > 0)
            {
                // Nothing is toggled unless the invoice and supplier validation passes.
                if (!ValidationFactureEtFournisseur()) return;
                var etat = lstDetails.First().Selectionner;
                foreach (var art in lstDetails)
                {
                    art.Selectionner = !etat;
                    // Each change is pushed through dgvDetail_CellValuePushed with a synthetic
                    // event, so it gets the same handling as a user edit. The row index is the
                    // item's position in lstDetails, which assumes grid rows follow list order.
                    var dataEvent = new DataGridViewCellValueEventArgs(e.ColumnIndex, lstDetails.IndexOf(art));
                    dataEvent.Value = art.Selectionner;
                    dgvDetail_CellValuePushed(null, dataEvent);
                }
                // Repaints once, after all lines are updated.
                dgvDetail.Refresh();
            }
        }

        /// <summary>
        /// Opens the parameters dialog modally; its result is not read here.
        /// </summary>
        private void qitmParametres_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            var frm = new frmFactureFournisseurParametre();
            frm.ShowDialog();
        }

        private void txtTransaction_Validating(object sender, CancelEventArgs e)
        {
            // Only text the user changed and that is not blank triggers a load.
            if (!txtTransaction.Modified) return;
            if (string.IsNullOrWhiteSpace(txtTransaction.Text)) return;
            // Service-type column visibility is set to true when at least one selected line is a
            // purchase-type order.
            var achat = lstDetails != null ? lstDetails.Count(d => d.Selectionner && d.TypeDeCommande == Detail.TypeCommande.achat) : 0;
            ColumnVisibleState(Detail.TypeCommande.service, achat > 0 ? true : false);
            // Text that is not an integer, or is out of range, leaves trans at 0, so only the
            // installer order lookup can match. For example, "1234-2" fails the conversion.
            var trans = 0;
            try
            {
                trans = Convert.ToInt32(this.txtTransaction.Text.Trim());
            }
            catch (FormatException) { }
            catch (OverflowException) { }
            Transaction transac = null;
            if (trans > 0)
                transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(trans);
            // The order lookup always runs on the raw text. When it matches, the order's own
            // transaction replaces any transaction found by reference.
            var cmandePoseur = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetCommandeParNumero(this.txtTransaction.Text.Trim());
            if (cmandePoseur != null)
            {
                // Hour-type orders are refused: the text is cleared and the method returns before
                // anything is loaded.
                if (cmandePoseur.TypeCommande == CommandePoseur.Type.heure)
                {
                    string erreur;
                    if (Langue.IsAnglais()) erreur = "You cannot save employee hours from the merchandise suppliers and service providers invoicing window. If you wish to save the hours of your employees, go to the \"Installations management\" window of the supplier menu.";
                    else erreur = "Vous ne pouvez pas comptabiliser des heures d'employé à partir de la facturation des fournisseurs d'achat de marchandise et fournisseurs de service. Si vous désirez comptabiliser les heures de vos employés, dirigez-vous vers la fenêtre « Gestion des installations » du menu fournisseur.";
                    MessageBox.Show(erreur, "Attention");
                    this.txtTransaction.ResetText();
                    this.txtTransaction.Focus();
                    return;
                }
                transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(cmandePoseur.IdTransaction);
            }
            // With no match, the box is recoloured and selected for correction, and lstDetails
            // stays unchanged.
            if (transac == null)
            {
                this.txtTransaction.BackColor = Util.GetCouleurTextbox;
                this.txtTransaction.Focus();
                this.txtTransaction.SelectAll();
            }
            else
            {
                // Quotations and cancelled transactions are rejected with a message and the box is
                // cleared.
                if (transac.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                {
                    string erreur;
                    if (Langue.IsAnglais()) erreur = "You can not select a quotation";
                    else erreur = "Vous ne pouvez pas sélectionner une soumission";
                    MessageBox.Show(erreur, "Attention");
                    this.txtTransaction.ResetText();
                    this.txtTransaction.Focus();
                }
                else
                {
                    if (transac.TypeTransaction == Transaction.TypeDeTransaction.annule)
                    {
                        string erreur;
                        if (Langue.IsAnglais()) erreur = "You can not select a canceled transaction";
                        else erreur = "Vous ne pouvez pas sélectionner une transaction annulée";
                        MessageBox.Show(erreur, "Attention");
                        this.txtTransaction.ResetText();
                        this.txtTransaction.Focus();
                    }
                    else
                    {
                        // Lines are kept only when at least one is selected. The kept set is every
                        // line that is selected or has CoutGeler set.
                        List<Detail> lstDetailAGarder = null;
                        if (lstDetails != null && lstDetails.Count(dtl => dtl.Selectionner) > 0)
                            lstDetailAGarder = lstDetails.FindAll(dtl => dtl.Selectionner || dtl.CoutGeler);
                        // Both the numeric reference (0 for order numbers) and the raw text are
                        // passed to the lookup.
                        lstDetails = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstInstallationsParReference(trans, this.txtTransaction.Text.Trim());
                        if (lstDetailAGarder != null && lstDetailAGarder.Count > 0)
                        {
                            // Reloaded lines matching a kept line on all three identifiers are
                            // removed, then the kept versions are appended. The user's state
                            // survives and no line appears twice.
                            lstDetailAGarder.ForEach(dtl => lstDetails.RemoveAll(d => d.IdLigneTransaction == dtl.IdLigneTransaction && d.IdInstallationDetaille == dtl.IdInstallationDetaille && d.idCommandePoseurDetail == dtl.idCommandePoseurDetail));
                            lstDetails.AddRange(lstDetailAGarder);
                        }
                        // An empty result, with no kept lines, clears the box instead of showing
                        // an empty grid.
                        if (lstDetails.Count <= 0)
                        {
                            string erreur;
                            if (Langue.IsAnglais()) erreur = "No installation or transport costs detected";
                            else erreur = "Aucun installation ou frais de transport de détectés";
                            MessageBox.Show(erreur, "Attention");
                            this.txtTransaction.ResetText();
                            this.txtTransaction.Focus();
                        }
                        else
                        {
                            this.dgvDetail.Rows.Clear();
                            // The grid is rebuilt with one row per entry in lstDetails.
                            this.dgvDetail.Rows.Add(lstDetails.Count);
                            InteractionTbl();
                            this.dgvDetail.ClearSelection();
                            var client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transac.IdClient);
                            // Companies show their name alone; other clients show first and last
                            // name.
                            this.lblClient.Text = client.TypeDeClient == Client.TypeClient.compagnie ? Methodes.ToLowerFirstLetterCapitalize(client.Nom) : Methodes.ToLowerFirstLetterCapitalize($"{client.Prenom} {client.Nom}");
                            Fournisseur founisseur = null;
                            if (!string.IsNullOrWhiteSpace(this.txtFournisseur.Text)) founisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.txtFournisseur.Text.Trim());
                            // The supplier is filled in from the installer order only when the
                            // supplier box is empty or holds an unknown number.
                            if (cmandePoseur != null && founisseur == null)
                            {
                                founisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(cmandePoseur.IdFournisseurService);
                                if (founisseur != null)
                                {
                                    this.txtFournisseur.Text = founisseur.Numero;
                                    // Marking the box as modified and calling its validator
                                    // directly runs the same supplier loading as a user entry; the
                                    // null arguments are not used to stop it.
                                    this.txtFournisseur.Modified = true;
                                    this.txtFournisseur_Validating(null, null);
                                    // The order comment is cut to at most 1000 characters.
                                    this.txtCommentaire.Text = cmandePoseur.Commentaire.Substring(0, Math.Min(1000, cmandePoseur.Commentaire.Length));
                                }
                            }
                            BasculerModeDetail(true);
                            // The label is written as "Transaction : <number>" with a service Tag;
                            // lblNumero_Click parses both back.
                            this.lblNumero.Text = $"Transaction : {(cmandePoseur != null ? cmandePoseur.Numero : transac.Reference.ToString())}";
                            this.lblNumero.Tag = Detail.TypeCommande.service;
                            // Loading does not count as an unsaved change: the modified flags are
                            // reset and saving stays disabled.
                            this.txtTransaction.ResetText();
                            this.txtFacture.Focus();
                            this.txtTransaction.Modified = false;
                            this.isModify = false;
                            this.qitmEnregistrer.Enabled = false;
                        }
                    }
                }
            }
        }

        private void txtTransaction_TextChanged(object sender, EventArgs e)
        {
            // Clears the not-found colour as soon as the user types.
            txtTransaction.BackColor = SystemColors.Window;
        }

        private void lblNumero_Click(object sender, EventArgs e)
        {
            // Nothing happens until a load has set both the label text and its Tag.
            if (string.IsNullOrWhiteSpace(this.lblNumero.Text) || this.lblNumero.Tag == null) return;
            // The text after the colon is parsed, and anything from the first hyphen on is dropped
            // to get the transaction reference. For example, "Transaction : 1234-2" gives refTrans
            // "1234", while commande keeps "1234-2".
            var refTrans = this.lblNumero.Text.Split(':')[1].Trim();
            if (refTrans.Contains("-"))
            {
                refTrans = refTrans.Remove(refTrans.IndexOf("-"));
            }
            var commande = this.lblNumero.Text.Split(':')[1].Trim();
            var iRefTrans = 0;
            try
            {
                iRefTrans = Convert.ToInt32(refTrans);
            }
            catch (FormatException) { }
            // A non-numeric reference leaves iRefTrans at 0 and the click is ignored.
            if (iRefTrans == 0) return;
            // The Tag chooses the family: service opens installer orders or transactions, and any
            // other type opens purchase orders.
            if ((Detail.TypeCommande)this.lblNumero.Tag == Detail.TypeCommande.service)
            {
                // A hyphen means the label holds an order number, so the user chooses between the
                // order and its transaction; cancelling stops here.
                if (this.lblNumero.Text.Contains("-"))
                {
                    var mess = new frmFactureFournisseurQuestion(frmFactureFournisseurQuestion.Type.installation);
                    mess.ShowDialog();
                    if (mess.ChoixUsager == frmFactureFournisseurQuestion.Choix.annuler) return;
                    if (mess.ChoixUsager == frmFactureFournisseurQuestion.Choix.commande)
                    {
                        var command = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetCommandeParNumero(commande);
                        // The installer order form gets the transaction id looked up from the
                        // numeric reference, plus the order found by its full number.
                        var frm = new frmCommandePoseur2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(iRefTrans), command.IdCommandePoseur, null, 0, frmCommandePoseurInstallation.Importer.sansQte, 0);
                        frm.ShowDialog();
                    }
                    else
                    {
                        if (mess.ChoixUsager == frmFactureFournisseurQuestion.Choix.transaction)
                        {
                            var frm = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(iRefTrans));
                            frm.ShowDialog();
                        }
                    }
                }
                else
                {
                    // Without a hyphen, the label holds a plain transaction reference, which opens
                    // directly.
                    var frm = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(iRefTrans));
                    frm.ShowDialog();
                }
            }
            else
            {
                if (this.lblNumero.Text.Contains("-"))
                {
                    var mess = new frmFactureFournisseurQuestion(frmFactureFournisseurQuestion.Type.achat);
                    mess.ShowDialog();
                    if (mess.ChoixUsager == frmFactureFournisseurQuestion.Choix.annuler) return;
                    if (mess.ChoixUsager == frmFactureFournisseurQuestion.Choix.commande)
                    {
                        // The purchase order is looked up by the full label number, hyphen
                        // included.
                        var frmBon = new frmBonDeCommande(Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParNumero(commande), frmBonDeCommande.Provenance.historique, false);
                        frmBon.ShowDialog();
                    }
                    else
                    {
                        if (mess.ChoixUsager == frmFactureFournisseurQuestion.Choix.transaction)
                        {
                            var frm = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(iRefTrans));
                            frm.ShowDialog();
                        }
                    }
                }
                else
                {
                    // Without a hyphen, the purchase order opens directly, with no question asked.
                    var frm = new frmBonDeCommande(Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParNumero(commande), frmBonDeCommande.Provenance.historique, false);
                    frm.ShowDialog();
                }
            }
        }
    }
}
