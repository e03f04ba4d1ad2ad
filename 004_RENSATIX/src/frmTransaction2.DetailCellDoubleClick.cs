/*
 * Loads a double-clicked row of the transaction detail grid into the editing fields, then enables
 * or disables each field based on the line's type, statuses, product category and origin. Set
 * (ensemble) rows are built from in-memory lists, and their unit cost and unit price are derived
 * from the set's component lines. Detail rows are reloaded from the database through one
 * connection, which is passed to every query and closed before each return. When the method
 * completes, detailEnCours holds the line being edited and the grid is greyed and disabled. Each
 * refusal path sets detailEnCours back to null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Mask;
using MySqlConnector;
using RENSATIX.Entites;
using Categories = RENSATIX.Entites.Categories;
using Pdf = Syncfusion.Pdf;
using System.IO;
using DevExpress.XtraPdfViewer;
using static RENSATIX.Entites.Singleton;
using DevExpress.Docs.Model;
using DevExpress.XtraRichEdit.Utils;
using Google.Cloud.Storage.V1;
using ShopifySync;
using Newtonsoft.Json;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using RENSATIX.Properties;
using ClosedXML.Excel;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;
using Syncfusion.Pdf.Layouting;
using Svg;
using System.Dynamic;
using WELMEVEX;
using System.Security.Cryptography.X509Certificates;
using DevExpress.XtraReports.UI;
using Color = System.Drawing.Color;
using Microsoft.Win32;
using DevExpress.XtraBars.Navigation;

namespace RENSATIX
{
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region dgvDetail_CellDoubleClick
        /// <summary>
        /// e.RowIndex is used directly as an index into lstDetail, so that list must stay in the
        /// same order as the grid rows.
        /// </summary>
        private void dgvDetail_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report RowIndex -1 and are ignored here, as are double-clicks when no
            // cell is current or the current cell is not selected.
            if (dgvDetail.CurrentCell == null || !dgvDetail.CurrentCell.Selected || e.RowIndex <= -1) return;
            // Only detail and ensemble lines can be opened for editing; any other TypeLigne value
            // leaves the form unchanged.
            if (lstDetail[e.RowIndex].TypeLigne != Transaction.Detail.TypeDeLigne.detail && lstDetail[e.RowIndex].TypeLigne != Transaction.Detail.TypeDeLigne.ensemble) return;
            txtCout.Visible = false;
            if (lstDetail[e.RowIndex].TypeLigne == Transaction.Detail.TypeDeLigne.ensemble)
            {
                // detailEnCours must be assigned before the next line, because the FindAll lambda
                // reads its IdTransactionEnsemble to pick this set's members.
                detailEnCours = lstDetail[e.RowIndex];
                // Members come from lstLignesEnsembleDetail, not from the grid list, and only
                // detail-type lines of the same set are kept.
                List<Transaction.Detail> lignesEnsemble = lstLignesEnsembleDetail.FindAll(d => d.IdTransactionEnsemble == detailEnCours.IdTransactionEnsemble && d.TypeLigne == Transaction.Detail.TypeDeLigne.detail);
                // Refuses the set when every member is returned. For example, 3 members all
                // returned gives 3 == 3. A set with no detail members also gives 0 == 0 and exits
                // here.
                if (lignesEnsemble.Count(d => d.StatutEnCours != null && d.StatutEnCours.Count(s => s == Transaction.Detail.Statut.retourne) > 0) == lignesEnsemble.Count)
                {
                    detailEnCours = null;
                    Cursor = Cursors.Default;
                    return;
                }
                // Refuses the set when every member is invoiced or credited, unless the form is on
                // a direct invoice. A set with only some members invoiced still opens.
                if (lignesEnsemble.Count(d => d.StatutEnCours != null && d.StatutEnCours.Count(s => s == Transaction.Detail.Statut.facture || s == Transaction.Detail.Statut.crediter) > 0) == lignesEnsemble.Count && typeEnCours != Transaction.TypeDeTransaction.factureDirecte)
                {
                    detailEnCours = null;
                    Cursor = Cursors.Default;
                    return;
                }
                txtQte.Text = Methodes.DecimalToString(Methodes.champDecimal(detailEnCours.QteVendue));
                // For a set line, unit, cost, discount, supplier, product, installation button and
                // order status are locked. Quantity, description, price, note and pieces stay
                // editable unless the import rule below also applies.
                cmbUM.Enabled = false;
                txtCout.Enabled = false;
                txtEscompte.Enabled = false;
                txtFournisseur.Enabled = false;
                btnRechercherFourn.Enabled = false;
                txtProduit.Enabled = false;
                btnInstallationDetaille.Enabled = false;
                btnRechercherProduit.Enabled = false;
                pnlStatutCommande.Enabled = false;
                txtDescription.Text = detailEnCours.Description.ToUpper();
                // Unit cost is the sum of quantity × cost over the members, with nulls counted as
                // 0, divided by the set quantity and rounded to cents. For example, members 2 ×
                // 10.00 and 1 × 5.50 give 25.50, and a set quantity of 3 gives 8.50.
                decimal? prixAchat = lignesEnsemble.Sum(t => (t.QteVendue ?? 0) * (t.Cout ?? 0));
                if (prixAchat.HasValue && detailEnCours.QteVendue.HasValue && detailEnCours.QteVendue.Value != 0)
                {
                    prixAchat = Math.Round(prixAchat.Value / detailEnCours.QteVendue.Value, 2, MidpointRounding.AwayFromZero);
                }
                txtCout.Text = !prixAchat.HasValue ? string.Empty : prixAchat.Value.ToString("N2");
                // Unit price is derived the same way from the set total. For example, a total of
                // 100.00 for quantity 3 becomes 33.33. When the quantity is null or 0, the total
                // is shown without division.
                decimal? total = detailEnCours.Total;
                if (total.HasValue && detailEnCours.QteVendue.HasValue && detailEnCours.QteVendue.Value != 0)
                {
                    total = Math.Round(total.Value / detailEnCours.QteVendue.Value, 2, MidpointRounding.AwayFromZero);
                }
                txtPrix.Text = !total.HasValue ? string.Empty : total.Value.ToString("N2");
                txtNote.Text = detailEnCours.Note != null ? detailEnCours.Note.ToUpper() : string.Empty;
                txtPieces.Text = detailEnCours.Piece != null ? detailEnCours.Piece.ToUpper() : string.Empty;
                lblStock.ResetText();
                txtProduit.Text = detailEnCours.ProduitStock;
                // Clearing Modified keeps the product number loaded here from being treated as a
                // user edit.
                txtProduit.Modified = false;
                txtQte.Focus();
                // A set line always shows the transaction's own branch, with no reservation
                // lookup.
                cmbSuccursaleSelectionnee.SelectedValue = transactionEnCours.IdSuccursale;
                // SelectionChanged is detached while every visible cell of the row is selected, so
                // that handler does not run once per cell. It is reattached right after.
                dgvDetail.SelectionChanged -= dgvDetail_SelectionChanged;
                foreach (DataGridViewCell dgv in dgvDetail.Rows[dgvDetail.CurrentCell.RowIndex].Cells)
                {
                    if (!dgv.Visible) continue;
                    dgv.Selected = true;
                }
                dgvDetail.SelectionChanged += dgvDetail_SelectionChanged;

                // Lines of an imported transaction (IdEntiteImporte > 0) get quantity, cost,
                // price, discount and product locked. The exception is a sales voucher
                // (bonDeVente) when the user holds ModifierBonVenteImporteLogicielEstimation.
                if (transactionEnCours.IdEntiteImporte > 0 && (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.bonDeVente || !Auth.Usager.Permissions.ModifierBonVenteImporteLogicielEstimation))
                {
                    txtQte.Enabled = false;
                    txtCout.Enabled = false;
                    txtPrix.Enabled = false;
                    txtEscompte.Enabled = false;
                    txtProduit.Enabled = false;
                    btnRechercherProduit.Enabled = false;

                    EnableLblPrixClick(false);
                }
                // Greying and disabling the grid stops another row from being picked while this
                // line is in the editor.
                dgvDetail.ForeColor = Color.LightGray;
                dgvDetail.Enabled = false;
                Cursor = Cursors.Default;
            }
            else
            {
                // The connection opened here serves every query in this branch. The stock lookup
                // near the end goes through GetDatabase instead and does not use it.
                Connexion mysqlconn = new(true);
                mysqlconn.MySqlCommande.Connection.Open();
                // The line is re-read by IdLigneTransaction, so the editor shows database values
                // rather than the grid's copy.
                detailEnCours = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailPourAffichage(mysqlconn.MySqlCommande, lstDetail[e.RowIndex].IdLigneTransaction);
                // A line tied to a materials project locks description, quantity, unit and note.
                // Its product stays changeable only on a sales voucher.
                if (detailEnCours.ExisteDansProjetMateriaux)
                {
                    if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.bonDeVente)
                    {
                        btnRechercherProduit.Enabled = false;
                        txtProduit.Enabled = false;
                    }
                    txtDescription.Enabled = false;
                    txtQte.Enabled = false;
                    cmbUM.Enabled = false;
                    txtNote.Enabled = false;
                }
                else if (detailEnCours.ExisteDansProjetInstallation)
                {
                    if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.bonDeVente)
                    {
                        btnRechercherProduit.Enabled = false;
                        txtProduit.Enabled = false;
                    }
                    txtDescription.Enabled = false;
                    txtQte.Enabled = false;
                    cmbUM.Enabled = false;
                    txtCout.Enabled = false;
                    txtPrix.Enabled = false;
                    txtNote.Enabled = false;

                    EnableLblPrixClick(false);
                }
                // Statuses are recomputed and stored on the line. The refusal checks below and the
                // later status switch both read this list.
                detailEnCours.StatutEnCours = detailEnCours.DeterminerStatut(mysqlconn.MySqlCommande);
                // A returned line cannot be edited at all.
                if (detailEnCours.StatutEnCours != null && detailEnCours.StatutEnCours.Count(s => s == Transaction.Detail.Statut.retourne) > 0)
                {
                    detailEnCours = null;
                    mysqlconn.MySqlCommande.Connection.Close();
                    mysqlconn.Dispose();
                    return;
                }
                // An invoiced or credited line can be reopened only on a direct invoice.
                if (detailEnCours.StatutEnCours != null && detailEnCours.StatutEnCours.Count(s => s == Transaction.Detail.Statut.facture || s == Transaction.Detail.Statut.crediter) > 0 && typeEnCours != Transaction.TypeDeTransaction.factureDirecte)
                {
                    detailEnCours = null;
                    mysqlconn.MySqlCommande.Connection.Close();
                    mysqlconn.Dispose();
                    return;
                }
                // A line whose invoice is already transferred to the GL is refused for every
                // transaction type.
                if (detailEnCours.IdFacture > 0 && Singleton.GetInstance.GetDatabase2.GetFacturation.EstTransfereAuGLParFacture(mysqlconn.MySqlCommande, detailEnCours.IdFacture.Value))
                {
                    detailEnCours = null;
                    mysqlconn.MySqlCommande.Connection.Close();
                    mysqlconn.Dispose();
                    return;
                }

                // Lines are never opened for editing while the form is on an invoice (facture).
                if (typeEnCours == Transaction.TypeDeTransaction.facture)
                {
                    detailEnCours = null;
                    mysqlconn.MySqlCommande.Connection.Close();
                    mysqlconn.Dispose();
                    return;
                }
                // A detailed-installation line takes its quantity, cost, price and discount from
                // the installation button (F6). The tooltip follows the user's language.
                if (detailEnCours.InstallationDetaille)
                {
                    txtQte.Enabled = false;
                    txtCout.Enabled = false;
                    txtPrix.Enabled = false;
                    txtEscompte.Enabled = false;
                    btnInstallationDetaille.Visible = true;
                    btnInstallationDetaille.Image = Resources.form_16px;
                    EnableLblPrixClick(false);
                    if (Langue.IsAnglais())
                        toolTip1.SetToolTip(btnInstallationDetaille, "Detail your installation (F6)");
                    else
                        toolTip1.SetToolTip(btnInstallationDetaille, "Détailler votre installation (F6)");
                }
                // When the line belongs to a set whose selling price is not 0, the set fixes the
                // member's price. The member's price and discount are therefore locked.
                if (detailEnCours.IdTransactionEnsemble.HasValue)
                {
                    var detailEnsemble = lstDetail.Find(d => d.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble && d.IdTransactionEnsemble == detailEnCours.IdTransactionEnsemble);
                    if (detailEnsemble != null && detailEnsemble.PrixVente != 0)
                    {
                        Parametre p = new(mysqlconn.MySqlCommande);
                        // A set member whose product is the adjustment product configured in
                        // Parametre is refused with a message. Editing it would change the set's
                        // price adjustment.
                        if (detailEnCours.IdProduit.HasValue && detailEnCours.IdProduit.Value == p.IdProduitAjustementEnsembleProduit)
                        {
                            string message = "Vous ne pouvez pas apporter des modifications à cette ligne de détail car le produit est utilisé comme code d'ajustement sur le prix de vente dans l'ensemble de produit";
                            if (Langue.IsAnglais())
                                message = "You cannot bring changes to this retail line because the product is being used as an adjusment code on the selling price in the set of products";
                            MessageBox.Show(message, "Attention");
                            detailEnCours = null;
                            mysqlconn.MySqlCommande.Connection.Close();
                            mysqlconn.Dispose();
                            return;
                        }
                        txtPrix.Enabled = false;

                        EnableLblPrixClick(false);
                        txtEscompte.Enabled = false;
                    }
                }
                // cat stays null for lines without a product. Every later use of cat checks for
                // null first.
                Categories cat = null;
                if (detailEnCours.IdProduit.HasValue)
                {
                    Entites.Produit prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(mysqlconn.MySqlCommande, detailEnCours.IdProduit.Value);
                    txtProduit.Text = prod.numero;
                    txtDescription.Text = detailEnCours.Description;
                    cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    // Categories that reserve stock or are not inventory-managed lock cost and
                    // unit, except those flagged CategoriePourStoreToile. On a quote (soumission),
                    // cost is reopened for users with ModifierCoutantSoumission.
                    if ((cat.ModeDeReservation != Categories.ModeReservation.nonApplicable
                        || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                        && !cat.CategoriePourStoreToile)
                    {
                        txtCout.Enabled = false;
                        cmbUM.Enabled = false;
                        if (typeEnCours == Transaction.TypeDeTransaction.soumission && Auth.Usager.Permissions.ModifierCoutantSoumission) txtCout.Enabled = true;
                    }
                    // Escompte-type categories never allow cost editing, whatever the rule above
                    // decided.
                    if (cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.escompte) txtCout.Enabled = false;
                    // With the fabrication module, quotes and sales vouchers on reserving or
                    // non-inventory categories show the manufacturing-process button. This
                    // replaces any image and tooltip set for detailed installation above.
                    if (GetInstance.GetModuleFabricationActif && (typeEnCours == Transaction.TypeDeTransaction.soumission || typeEnCours == Transaction.TypeDeTransaction.bonDeVente) && (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                    {
                        btnInstallationDetaille.Visible = true;
                        btnInstallationDetaille.Image = Resources.table_gear;
                        if (Langue.IsAnglais())
                            toolTip1.SetToolTip(btnInstallationDetaille, "Manufacturing processes (F6)");
                        else
                            toolTip1.SetToolTip(btnInstallationDetaille, "Procédés de fabrication (F6)");
                    }

                    if (cat.CategoriePourStoreToile)
                    {
                        btnStoreToile.Visible = true;
                        // An existing attachment is loaded into pdf_store together with the
                        // supplier's options. A null supplier id is looked up as 0.
                        var pj = GetInstance.GetDatabase2.GetFacturation.GetTransactionDetailPJ(mysqlconn.MySqlCommande, detailEnCours.IdLigneTransaction);
                        if (pj != null)
                        {
                            pdf_store = new frmTransactionStoreToile.PDF(string.Empty, pj.FileName, pj.File, GetInstance.GetDatabase2.GetFacturation.GetOptionStoreFournParFournisseur(mysqlconn.MySqlCommande, detailEnCours.IdFournisseur ?? 0));
                        }
                    }
                }
                else
                {
                    txtDescription.Text = detailEnCours.Description;
                }
                // Fields are filled only when values exist. Cost and price use the current
                // culture's currency format ("C"), and discount uses fixed-point ("F").
                if (detailEnCours.NumeroStock > 0) lblStock.Text = detailEnCours.NumeroStock.ToString();
                if (detailEnCours.IdUniteMesure.HasValue) cmbUM.SelectedValue = detailEnCours.IdUniteMesure.Value;
                if (detailEnCours.QteVendue.HasValue) txtQte.Text = Methodes.DecimalToString(detailEnCours.QteVendue.Value);
                if (detailEnCours.Cout.HasValue) txtCout.Text = detailEnCours.Cout.Value.ToString("C");
                if (detailEnCours.Prix.HasValue) txtPrix.Text = detailEnCours.Prix.Value.ToString("C");
                if (detailEnCours.Escompte.HasValue) txtEscompte.Text = detailEnCours.Escompte.Value.ToString("F");
                txtNote.Text = detailEnCours.Note;
                txtPieces.Text = detailEnCours.Piece;
                if (GetInstance.GetModuleDistributeurActif)
                {
                    // The order status combo is matched by the enum's integer value. Order status
                    // and ship date load only when the distributor module is active.
                    if (detailEnCours.StatutDeLaCommande.HasValue) cmbStatutCommande.SelectedValue = Convert.ToInt32(detailEnCours.StatutDeLaCommande.Value);
                    if (detailEnCours.DateExpedition.HasValue) dtpDateExpedition.Date = detailEnCours.DateExpedition.Value;
                }
                if (detailEnCours.IdFournisseur.HasValue)
                {
                    RENSATIX.Comptabilite.Fournisseur f = GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParId(mysqlconn.MySqlCommande, detailEnCours.IdFournisseur.Value, false);
                    if (f != null) AfficherFournisseur(f);
                }
                // A line with a reservation shows the reserving branch. Otherwise it shows the
                // transaction's branch.
                Transaction.Detail.IgnorerReserve res = Singleton.GetInstance.GetDatabase2.GetFacturation.GetSuccursaleReserve(mysqlconn.MySqlCommande, detailEnCours.IdLigneTransaction);
                if (res != null)
                {
                    cmbSuccursaleSelectionnee.SelectedValue = res.IdSuccursale;
                }
                else
                {
                    cmbSuccursaleSelectionnee.SelectedValue = transactionEnCours.IdSuccursale;
                }
                // Statuses add up: each one can only lock fields, so a line with several statuses
                // gets the union of their locks. The only exception is the installation button
                // re-enabled below.
                foreach (Transaction.Detail.Statut s in detailEnCours.StatutEnCours)
                {
                    switch (s)
                    {
                        case Transaction.Detail.Statut.aTransferer:
                        case Transaction.Detail.Statut.aCommander:
                        case Transaction.Detail.Statut.commande:
                        case Transaction.Detail.Statut.recu:
                        case Transaction.Detail.Statut.pRecu:
                        case Transaction.Detail.Statut.blEmis:
                        case Transaction.Detail.Statut.blPEmis:
                        case Transaction.Detail.Statut.facture:
                        case Transaction.Detail.Statut.crediter:
                        case Transaction.Detail.Statut.transfertEnCours:
                        case Transaction.Detail.Statut.expedie:
                        case Transaction.Detail.Statut.Pexpedie:
                        case Transaction.Detail.Statut.transfertPRecu:
                        case Transaction.Detail.Statut.reserveChezFournisseur:
                        case Transaction.Detail.Statut.aReserveChezFournisseur:
                        case Transaction.Detail.Statut.qteConfirme:
                        case Transaction.Detail.Statut.avisera:
                        case Transaction.Detail.Statut.backorder:
                        case Transaction.Detail.Statut.pComplete:
                        case Transaction.Detail.Statut.complete:
                        case Transaction.Detail.Statut.pPretAPartir:
                        case Transaction.Detail.Statut.pretAPartir:
                        case Transaction.Detail.Statut.enfabrication:
                        case Transaction.Detail.Statut.enAttenteApprobationFabrication:
                            // A line in fabrication whose fabrication is finished skips these
                            // locks. This break leaves only the switch, and the loop goes on to
                            // the next status.
                            if (s == Transaction.Detail.Statut.enfabrication && detailEnCours.FabricationTerminee)
                            {
                                break;
                            }
                            txtProduit.Enabled = false;
                            btnRechercherProduit.Enabled = false;
                            txtDescription.Enabled = false;
                            txtQte.Enabled = false;
                            cmbUM.Enabled = false;
                            txtFournisseur.Enabled = false;
                            btnRechercherFourn.Enabled = false;
                            btnInstallationDetaille.Enabled = false;

                            // Styling the label as a link signals that the quantity can still be
                            // changed through it after ordering, even though txtQte is locked.
                            lblChangerQteApresComm.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold | FontStyle.Underline);
                            lblChangerQteApresComm.ForeColor = SystemColors.HotTrack;
                            lblChangerQteApresComm.Cursor = Cursors.Hand;
                            // For fabrication categories, the installation button is re-enabled
                            // after the lock so manufacturing processes stay reachable on ordered
                            // lines.
                            if (GetInstance.GetModuleFabricationActif && cat != null && (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)) btnInstallationDetaille.Enabled = true;
                            break;
                        // A pending change or cancel request locks the same fields as an ordered
                        // line but shows no quantity link.
                        case Transaction.Detail.Statut.demandeModifCommande:
                        case Transaction.Detail.Statut.demandeAnnulerCommande:
                            txtProduit.Enabled = false;
                            btnRechercherProduit.Enabled = false;
                            txtDescription.Enabled = false;
                            txtQte.Enabled = false;
                            cmbUM.Enabled = false;
                            txtFournisseur.Enabled = false;
                            btnRechercherFourn.Enabled = false;
                            btnInstallationDetaille.Enabled = false;
                            break;
                        // pFacturer keeps quantity, supplier, cost and price editable and locks
                        // product, description, unit and installation.
                        case Transaction.Detail.Statut.pFacturer:
                            txtProduit.Enabled = false;
                            btnRechercherProduit.Enabled = false;
                            txtDescription.Enabled = false;
                            cmbUM.Enabled = false;
                            btnInstallationDetaille.Enabled = false;
                            break;
                    }
                }
                // The description is reopened for plain inventory lines: no project link, not
                // invoiced, credited or pFacturer, a non-reserving category and managed inventory.
                // This can undo a lock from the switch, such as one from commande.
                if (!detailEnCours.ExisteDansProjetMateriaux && !detailEnCours.ExisteDansProjetInstallation && detailEnCours.StatutEnCours != null
                    && !detailEnCours.StatutEnCours.Contains(Transaction.Detail.Statut.crediter) && !detailEnCours.StatutEnCours.Contains(Transaction.Detail.Statut.facture)
                    && !detailEnCours.StatutEnCours.Contains(Transaction.Detail.Statut.pFacturer)
                    && cat != null && cat.ModeDeReservation == Categories.ModeReservation.nonApplicable && !(cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                {
                    txtDescription.Enabled = true;
                }

                // The purchase-surcharge product has quantity and price locked. The > 0 guard
                // keeps an unset parameter from matching lines whose product id is 0.
                if (Singleton.GetInstance.Parametre.IdProduitSurchargeAchat > 0 && detailEnCours.IdProduit == Singleton.GetInstance.Parametre.IdProduitSurchargeAchat)
                {
                    txtQte.Enabled = false;
                    txtPrix.Enabled = false;
                }
                // Same reselection as in the set branch, done here after all field states are
                // settled.
                dgvDetail.SelectionChanged -= dgvDetail_SelectionChanged;
                foreach (DataGridViewCell dgv in dgvDetail.Rows[dgvDetail.CurrentCell.RowIndex].Cells)
                {
                    if (!dgv.Visible) continue;
                    dgv.Selected = true;
                }
                dgvDetail.SelectionChanged += dgvDetail_SelectionChanged;
                dgvDetail.ForeColor = Color.LightGray;
                dgvDetail.Enabled = false;

                // Imported-transaction locks apply here only to set lines or lines with a supplier
                // detail record. Because this is an else-if chain, such lines never get the
                // quantity link below.
                if (transactionEnCours.IdEntiteImporte > 0 && (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.bonDeVente || !Auth.Usager.Permissions.ModifierBonVenteImporteLogicielEstimation)
                    && (detailEnCours.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble || Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailFournisseur(mysqlconn.MySqlCommande, detailEnCours.IdLigneTransaction) != null))
                {
                    txtQte.Enabled = false;
                    txtCout.Enabled = false;
                    txtPrix.Enabled = false;
                    txtEscompte.Enabled = false;
                    txtProduit.Enabled = false;
                    btnRechercherProduit.Enabled = false;

                    EnableLblPrixClick(false);
                }
                else if (detailEnCours.ContenantTotal > 0 && txtQte.Enabled == true)
                {
                    lblChangerQteApresComm.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold | FontStyle.Underline);
                    lblChangerQteApresComm.ForeColor = SystemColors.HotTrack;
                    lblChangerQteApresComm.Cursor = Cursors.Hand;
                }
                else if (detailEnCours.IdProduit.HasValue && detailEnCours.IdProduit > 0 && detailEnCours.IdStock == null)
                {
                    Entites.Stock stocke = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(detailEnCours.IdProduit.Value);
                    if (stocke != null && stocke.ContenantTotal > 0 && txtQte.Enabled == true)
                    {
                        lblChangerQteApresComm.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold | FontStyle.Underline);
                        lblChangerQteApresComm.ForeColor = SystemColors.HotTrack;
                        lblChangerQteApresComm.Cursor = Cursors.Hand;
                    }
                }

                // Lines synced from Shopify keep their price locked. Discount is locked only when
                // one is already set, so a line with no discount can still receive one.
                if (detailEnCours.ShopifyID.HasValue && detailEnCours.ShopifyID.Value > 0)
                {
                    txtPrix.Enabled = false;
                    EnableLblPrixClick(false);
                    if (detailEnCours.Escompte.GetValueOrDefault() > 0)
                    {
                        txtEscompte.Enabled = false;
                    }
                }
                // Price gets focus for detail lines, whereas set lines focus quantity.
                txtPrix.Focus();
                // The connection is closed and disposed here on the normal path; each early return
                // above does the same.
                mysqlconn.MySqlCommande.Connection.Close();
                mysqlconn.Dispose();
            }
        }
        #endregion



    }
}
