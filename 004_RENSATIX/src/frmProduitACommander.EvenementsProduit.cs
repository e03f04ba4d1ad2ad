/*
 * Event handlers for a form that lists products to order or to transfer: clearing the filter
 * fields, reacting to clicks in the product grid, storing checkbox changes from that grid, and
 * reloading the active table from a menu item or F5. Each handler branches on the shared `mode`
 * field, which selects whether grid rows map by index to `lstProduitACommander` or to
 * `lstProduitATransferer`. Ticked order lines are also gathered in
 * `lstProduitACommanderSelectionner`. In the grid, a checkbox click commits the edit in
 * `dgvProduit_CellContentClick`, which makes the grid raise `dgvProduit_CellValuePushed`, where
 * the selection lists are updated.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using Qios.DevSuite.Components;
using RENSATIX.CatalalogueProduitFournisseur;
using RENSATIX.Entites;
using RENSATIX.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static Qios.DevSuite.Components.Ribbon.QRibbonForm;

namespace RENSATIX
{
    public partial class frmProduitACommander : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Evalements

        /// <summary>
        /// Clears every search field and reloads the table for the current mode. `TextChangedEvent`
        /// and the date `DateValide` handlers are detached first, so resetting each field does not
        /// raise them once per field. They are attached again afterwards.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // arrêter de surveiller les changement durant le vidage du ecran
            txtDateRequise.TextChanged -= new EventHandler(this.TextChangedEvent);
            txtDescription.TextChanged -= new EventHandler(this.TextChangedEvent);
            txtFournisseur.TextChanged -= new EventHandler(this.TextChangedEvent);
            txtProduit.TextChanged -= new EventHandler(this.TextChangedEvent);
            txtReference.TextChanged -= new EventHandler(this.TextChangedEvent);
            txtVendeur.TextChanged -= new EventHandler(this.TextChangedEvent);
            dtpReceptionAu.DateValide -= new EventHandler(dtpReceptionAu_DateValide);
            dtpReceptionDu.DateValide -= new EventHandler(dtpReceptionDu_DateValide);

            txtDateRequise.ResetText();
            txtDescription.ResetText();
            txtFournisseur.ResetText();
            txtProduit.ResetText();
            txtReference.ResetText();
            txtVendeur.ResetText();
            // Both dates are set to now before their text boxes are cleared, so each date control
            // holds a current value while showing empty text.
            dtpReceptionAu.Date = DateTime.Now;
            dtpReceptionDu.Date = DateTime.Now;
            dtpReceptionAu.txtDate.ResetText();
            dtpReceptionDu.txtDate.ResetText();

            // reprendre la surveillance des controle du formulaires
            dtpReceptionAu.DateValide += new EventHandler(dtpReceptionAu_DateValide);
            dtpReceptionDu.DateValide += new EventHandler(dtpReceptionDu_DateValide);
            txtDateRequise.TextChanged += new EventHandler(this.TextChangedEvent);
            txtDescription.TextChanged += new EventHandler(this.TextChangedEvent);
            txtFournisseur.TextChanged += new EventHandler(this.TextChangedEvent);
            txtProduit.TextChanged += new EventHandler(this.TextChangedEvent);
            txtReference.TextChanged += new EventHandler(this.TextChangedEvent);
            txtVendeur.TextChanged += new EventHandler(this.TextChangedEvent);

            // Only the two main modes reload here. In any other mode, such as
            // `importerDansTransfert`, the main table is not reloaded.
            if (mode == Mode.ACommander)
                ChargerTblCommande(true);
            else if (mode == Mode.ATransferer)
                ChargerTblTransfert(true);

            // The supplier-order tab has its own filter fields, which are cleared only while that
            // tab is shown. Its handlers, including `Validating`, are detached during the reset in
            // the same way as above.
            if (qTabControl1.SelectedTab == tabCommandeFournisseur)
            {
                txtNumeroCommande.TextChanged -= new EventHandler(TextChangedEvent);
                txtReferenceFournisseur.TextChanged -= new EventHandler(TextChangedEvent);
                cmbStatutComm.SelectedIndexChanged -= new EventHandler(cmbStatutComm_SelectedIndexChanged);
                txtFournisseurComm.Validating -= new CancelEventHandler(txtFournisseurComm_Validating);

                txtFournisseurComm.ResetText();
                lblNomFournisseur.ResetText();
                txtNumeroCommande.ResetText();
                txtReferenceFournisseur.ResetText();
                // A SelectedValue of -1 is used here to leave the status combo with no status
                // chosen.
                cmbStatutComm.SelectedValue = -1;

                txtNumeroCommande.TextChanged += new EventHandler(TextChangedEvent);
                txtReferenceFournisseur.TextChanged += new EventHandler(TextChangedEvent);
                cmbStatutComm.SelectedIndexChanged += new EventHandler(cmbStatutComm_SelectedIndexChanged);
                txtFournisseurComm.Validating += new CancelEventHandler(txtFournisseurComm_Validating);

                // On this tab, a clear reloads two tables: the mode table above and the open
                // supplier orders here.
                ChargerTblCommandeEnCours(true);
            }
        }

        /// <summary>
        /// Handles clicks on cell content. The column name picks the action, and the row index
        /// selects an item in the list for the current mode. The bounds check skips the header row
        /// (index -1) and any grid row beyond the list.
        /// </summary>
        private void dgvProduit_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (mode == Mode.ACommander)
            {
                if (e.RowIndex <= -1 || e.RowIndex >= lstProduitACommander.Count)
                    return;

                switch (dgvProduit.Columns[e.ColumnIndex].Name)
                {
                    // On a header row, the reference is converted to an integer transaction
                    // reference and that transaction opens as an MDI child. On a detail row that
                    // already has an order number, the supplier purchase order opens instead.
                    case "ColReference":
                        if (lstProduitACommander[e.RowIndex].TypeDeLigne == RENSATIX.Entites.Transaction.ProduitACommander.TypeLigne.entete)
                        {
                            frmTransaction2 frm = new RENSATIX.frmTransaction2(RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(Convert.ToInt32(lstProduitACommander[e.RowIndex].Reference)));
                            frm.MdiParent = this.MdiParent;
                            frm.Show();
                        }
                        else if (!string.IsNullOrWhiteSpace(lstProduitACommander[e.RowIndex].NumeroCommande))
                        {
                            int idCommande = lstProduitACommander[e.RowIndex].GetIdCommandeEnCours();
                            // The handler does nothing if no open order id is found (0 or below)
                            // or if the order cannot be loaded.
                            if (idCommande <= 0)
                                return;

                            RENSATIX.Entites.CommandeFournisseur commande = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(idCommande, null, null, true);
                            if (commande == null)
                                return;

                            frmBonDeCommande frmCommande = new frmBonDeCommande(commande, frmBonDeCommande.Provenance.historique, false);
                            // When the line carries a modification request other than `na`, the
                            // order form receives this line's id as the line to modify.
                            if (lstProduitACommander[e.RowIndex].DemandeDeModification != RENSATIX.Entites.Transaction.DemandeCommande.DemandeModification.na)
                                frmCommande.IdLigneTransactionAModifier = lstProduitACommander[e.RowIndex].IdLigneTransaction;
                            frmCommande.MdiParent = this.MdiParent;
                            frmCommande.Show();
                        }
                        break;

                    // Opens the product's inventory sheet as a modal dialog. The sheet opens in
                    // adjustment mode for users with the Ajustement permission and in consultation
                    // mode for everyone else.
                    case "ColProduit":
                        if (!string.IsNullOrWhiteSpace(lstProduitACommander[e.RowIndex].Produit))
                        {
                            RENSATIX.frmFicheInventaire frm = null;
                            if (Auth.Usager.Permissions.Ajustement)
                                frm = new RENSATIX.frmFicheInventaire(RENSATIX.frmFicheInventaire.Mode.ajustement, true);
                            else
                                frm = new RENSATIX.frmFicheInventaire(RENSATIX.frmFicheInventaire.Mode.consultation, true);

                            frm.ProduitSelectionne = lstProduitACommander[e.RowIndex].Produit;
                            frm.ShowDialog();
                        }
                        break;

                    case "ColDescription":
                        // Only a detail line that has no product code and no order number gets
                        // here, which is a free-text line. Clicking its description offers to
                        // create a catalogue product, pre-filled with the line's unit,
                        // description, supplier number and transaction line id.
                        if (lstProduitACommander[e.RowIndex].TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail && string.IsNullOrWhiteSpace(lstProduitACommander[e.RowIndex].Produit) )
                        {
                            if (string.IsNullOrWhiteSpace(lstProduitACommander[e.RowIndex].NumeroCommande))
                            {
                                RENSATIX.Entites.Transaction.ProduitACommander description = lstProduitACommander[e.RowIndex];

                                frmNouvelItem frm = new frmNouvelItem(
                                "",
                                Auth.IdSuccursale,
                                description.UM,
                                description.Description,
                                null,
                                0,
                                description.NumeroFournisseur,
                                null,
                                description.IdLigneTransaction);

                                frm.ShowDialog();

                                // A non-null `newProduit` means a product was created in the
                                // dialog. The in-memory row is then updated with its number,
                                // category and description, using the English or French
                                // description to match the interface language.
                                if (frm.newProduit != null)
                                {
                                    this.Cursor = Cursors.AppStarting;

                                    RENSATIX.Entites.Categories cat = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == frm.newProduit.categorie);

                                    var mesure = RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(me => me.Id == frm.newProduit.uniteMesure);
                                    // The unit code is replaced only when the new product's unit
                                    // id is found in the cached measures. Otherwise the line keeps
                                    // its former unit.
                                    if (mesure != null)
                                        description.UM = mesure.Code;

                                    description.Produit = frm.newProduit.numero;
                                    description.Description = Langue.IsAnglais() ? frm.newProduit.descriptionAn : frm.newProduit.descriptionFr;
                                    description.IdCategorie = frm.newProduit.categorie;

                                    // Resets the description cell to a regular font, the normal
                                    // text colour and no tooltip.
                                    dgvProduit.Rows[e.RowIndex].Cells["ColDescription"].Style.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
                                    dgvProduit.Rows[e.RowIndex].Cells["ColDescription"].Style.ForeColor = SystemColors.ControlText;
                                    dgvProduit.Rows[e.RowIndex].Cells["ColDescription"].ToolTipText = string.Empty;

                                    int? idStock = null;
                                    // A stock id is looked up only when the product's category
                                    // uses a reservation mode. Otherwise the detail is stored with
                                    // a null stock.
                                    if (cat.ModeDeReservation != RENSATIX.Entites.Categories.ModeReservation.nonApplicable)
                                    {
                                        var stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(frm.newProduit.id);
                                        idStock = stock.id;
                                    }

                                    // Stores the change: the transaction detail is reloaded by
                                    // line id, and its product, stock and description are updated
                                    // to match the grid row.
                                    var detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(description.IdLigneTransaction);
                                    detail.UpdateProduitStockEtDescription(frm.newProduit.id, idStock, Langue.IsAnglais() ? frm.newProduit.descriptionAn : frm.newProduit.descriptionFr);


                                    dgvProduit.Refresh();

                                    this.Cursor = Cursors.Default;
                                }
                            }

                        }
                        break;

                    // Commits the checkbox edit at once. Without this, the grid would hand over
                    // the new value only when the cell loses focus.
                    case "ColSelectionner":
                        dgvProduit.EndEdit();
                        break;
                }
            }
            else if (mode == Mode.ATransferer)
            {
                if (e.RowIndex <= -1 || e.RowIndex >= lstProduitATransferer.Count)
                    return;

                switch (dgvProduit.Columns[e.ColumnIndex].Name)
                {
                    case "ColReference":
                        // In transfer mode, the reference opens the transaction directly by its
                        // id, with no header/detail distinction.
                        frmTransaction2 frm = new RENSATIX.frmTransaction2(lstProduitATransferer[e.RowIndex].IdTransaction);
                        frm.MdiParent = this.MdiParent;
                        frm.Show();
                        break;

                    case "ColProduit":
                        if (!string.IsNullOrWhiteSpace(lstProduitATransferer[e.RowIndex].Produit))
                        {
                            RENSATIX.frmFicheInventaire frm2 = null;
                            if (Auth.Usager.Permissions.Ajustement)
                                frm2 = new RENSATIX.frmFicheInventaire(RENSATIX.frmFicheInventaire.Mode.ajustement, true);
                            else
                                frm2 = new RENSATIX.frmFicheInventaire(RENSATIX.frmFicheInventaire.Mode.consultation, true);

                            frm2.ProduitSelectionne = lstProduitATransferer[e.RowIndex].Produit;
                            frm2.ShowDialog();
                        }
                        break;

                    case "ColSelectionner":
                        dgvProduit.EndEdit();
                        break;
                }
            }
        }

        /// <summary>
        /// Receives the value entered in a grid cell and stores it in the matching list item. Only
        /// the selection column is handled. Unlike the click handler, this one also covers
        /// `importerDansTransfert` through the transfer list.
        /// </summary>
        private void dgvProduit_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (mode == Mode.ACommander)
            {
                if (e.RowIndex <= -1 || e.RowIndex >= lstProduitACommander.Count)
                    return;
                

                var prod = lstProduitACommander[e.RowIndex];
                switch (dgvProduit.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":
                        // The selection list is created on first use.
                        if (lstProduitACommanderSelectionner == null)
                            lstProduitACommanderSelectionner = new List<RENSATIX.Entites.Transaction.ProduitACommander>();

                        prod.Selectionne = (bool)e.Value;
                        // Ticking or unticking a header applies the same state to every detail
                        // line of the same demand and adds or removes those lines in the selection
                        // list. The existence check prevents duplicates. Headers themselves are
                        // never added to the selection list.
                        if (prod.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.entete)
                        {
                            var item = lstProduitACommander.FindAll(p => p.IdDemande == prod.IdDemande && p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail);
                            item.ForEach(p =>
                            {
                                p.Selectionne = prod.Selectionne;
                                if (prod.Selectionne == false)
                                    lstProduitACommanderSelectionner.RemoveAll(pp => pp.IdLigneTransaction == p.IdLigneTransaction);
                                else if (!lstProduitACommanderSelectionner.Exists(pp => pp.IdLigneTransaction == p.IdLigneTransaction))
                                    lstProduitACommanderSelectionner.Add(p);
                            });
                        }
                        else if (prod.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail)
                        {
                            // Unticking a detail also unticks its demand's header. Ticking a
                            // detail leaves the header unchanged. Example: for demand 7 with
                            // header H and details D1 and D2, ticking H gives the list {D1, D2};
                            // unticking D1 then unticks H and leaves {D2}.
                            if (prod.Selectionne == false)
                            {
                                var item = lstProduitACommander.Find(p => p.IdDemande == prod.IdDemande && p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.entete);
                                if (item != null)
                                    item.Selectionne = false;
                            }
                        }

                        if (prod.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail)
                        {
                            if (prod.Selectionne == false)
                            {
                                lstProduitACommanderSelectionner.RemoveAll(p => p.IdLigneTransaction == prod.IdLigneTransaction);
                            }
                            else
                            {
                                // A ticked detail is appended without an existence check, unlike
                                // the header path above.
                                lstProduitACommanderSelectionner.Add(prod);
                            }
                        }

                        dgvProduit.Refresh();
                        break;
                }
            }
            else if (mode == Mode.ATransferer || mode == Mode.importerDansTransfert)
            {
                if (e.RowIndex <= -1 || e.RowIndex >= lstProduitATransferer.Count)
                    return;

                var dtl = lstProduitATransferer[e.RowIndex];
                switch (dgvProduit.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":

                        // For a `detail` line, the new state is copied to every `priorite` line of
                        // the same demand. Toggling a `priorite` line unticks only the first
                        // `detail` line of that demand that `Find` returns.
                        dtl.Selectionner = (bool)e.Value;
                        if (dtl.TypeDeLigne == RENSATIX.Entites.Transaction.ProduitATransferer.Detail.TypeLigne.detail)
                        {
                            var item = lstProduitATransferer.FindAll(p => p.IdDemande == dtl.IdDemande && p.TypeDeLigne == RENSATIX.Entites.Transaction.ProduitATransferer.Detail.TypeLigne.priorite);
                            item.ForEach(p => p.Selectionner = dtl.Selectionner);
                        }
                        else if (dtl.TypeDeLigne == RENSATIX.Entites.Transaction.ProduitATransferer.Detail.TypeLigne.priorite)
                        {
                            var item = lstProduitATransferer.Find(p => p.IdDemande == dtl.IdDemande && p.TypeDeLigne == RENSATIX.Entites.Transaction.ProduitATransferer.Detail.TypeLigne.detail);
                            if (item != null)
                            {
                                item.Selectionner = false;
                            }
                        }

                        // The refresh redraws the other rows whose selection changed in the list,
                        // which the grid would not repaint by itself.
                        dgvProduit.Refresh();
                        break;
                }
            }
        }

        /// <summary>
        /// Reloads the table of the active tab and shows the keyword panel for that tab. Both
        /// panels are hidden first, and at most one is shown again. The three specific tabs are
        /// tested before the mode, so on those tabs the main mode table is not reloaded.
        /// </summary>
        private void qitmRafrachir_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            pnlMotsClesCC.Visible = false;
            customPanel4.Visible = false;

            if (qTabControl1.SelectedTab == tabEnLigne)
            {
                customPanel4.Visible = true;
                // Online orders reload with a fresh `Parametre`.
                ChargerTblCommandeEnLigne(true, new Entites.Parametre());
            }
            else if (qTabControl1.SelectedTab == tabCommandeRecu)
            {
                ChargerTblCommandeRecus(true);
                pnlMotsClesCC.Visible = true;
            }
            else if (qTabControl1.SelectedTab == tabCommandeFournisseur)
            {
                ChargerTblCommandeEnCours(true);
            }
            else if (mode == Mode.ACommander)
                ChargerTblCommande(true);
            else if (mode == Mode.ATransferer)
                ChargerTblTransfert(true);
            
        }

        /// <summary>
        /// F5 runs the same refresh as the menu item. Passing null sender and args is harmless
        /// because that handler does not read them.
        /// </summary>
        private void frmProduitACommander_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
                qitmRafrachir_MenuItemActivated(null, null);
        }

        #endregion
    }
}
