/*
 * Builds the inventory movement history from the filter controls and shows it in dgvMouvement. It
 * also tints changed cells in the tracking detail grid and the schedule tracking grid, and resets
 * the filters of the selected tab. btnGenererHistorique_Click appends conditions to the shared
 * connexion.Commande, reads every row into lstAffMouvement and adds that many empty rows;
 * dgvMouvement_CellValueNeeded then pulls each cell from the list by row index. ChargerEntete and
 * ChargerDetail size their grids to lstAffSuivis and lstAffDtl before their Interaction methods
 * run, because those methods read the list at the same index as the grid row. The user and product
 * validators resolve typed codes; F1 and the search buttons open a picker, fill the box and call
 * the validator directly with null arguments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Net.Mail;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Windows.Forms.Tools;
using RENSATIX.Entites;
using RENSATIX.CustomCtrl;
using static RENSATIX.Entites.SuiviTransaction;

namespace RENSATIX
{
    public partial class frmHistorique : QRibbonForm
    {
        #region Mouvement
        /// <summary>
        /// Tints the cells in each dgvDetail row that match what that row's action changed. Row a
        /// is read from lstAffDtl[a], so the grid must not have more rows than the list;
        /// ChargerDetail adds exactly lstAffDtl.Count rows before calling this. Actions not listed
        /// below leave the row untouched.
        /// </summary>
        private void InteractionDetail()
        {
            for (int a = 0; a < dgvDetail.RowCount; a++)
            {
                // Each case picks the columns to tint. For example, a changementQte or
                // ligneDivisee row gets columns 4 and 5, and a changementCout row gets columns 4
                // and 9.
                switch (lstAffDtl[a].Action)
                {
                    case ActionPosee.nouvelleLigne:
                    case ActionPosee.ligneDetruite:
                    case ActionPosee.aCommander:
                    case ActionPosee.facture:
                    case ActionPosee.retrograderFacture:
                        // SelectionBackColor is set as well, so the tint stays visible when the
                        // row is selected.
                        dgvDetail.Rows[a].Cells[14].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[14].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        break;

                    case ActionPosee.changementProduit:
                    case ActionPosee.changementStock:
                        dgvDetail.Rows[a].Cells[2].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[2].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        break;

                    case ActionPosee.changementCout:
                        dgvDetail.Rows[a].Cells[4].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[4].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[9].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[9].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        break;

                    case ActionPosee.changementEscompte:
                        dgvDetail.Rows[a].Cells[4].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[4].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[11].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[11].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        break;

                    case ActionPosee.changementFraisTransport:
                        dgvDetail.Rows[a].Cells[4].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[4].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        break;

                    case ActionPosee.changementPrix:
                        dgvDetail.Rows[a].Cells[4].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[4].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[10].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[10].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        break;

                    case ActionPosee.changementQte:
                    case ActionPosee.ligneDivisee:
                        dgvDetail.Rows[a].Cells[4].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[4].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[5].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[5].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        break;

                    case ActionPosee.changementSuccursale:
                        dgvDetail.Rows[a].Cells[16].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[16].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        break;

                    // Order, receipt, delivery and merchandise-return actions, including their
                    // deleted or cancelled forms, all tint columns 4 and 14.
                    case ActionPosee.retourMarchandise:
                    case ActionPosee.commanderNonConfirme:
                    case ActionPosee.commanderConfirme:
                    case ActionPosee.commandeRecu:
                    case ActionPosee.livraison:
                    case ActionPosee.livraisonDetruite:
                    case ActionPosee.commandeDetruite:
                    case ActionPosee.receptionDetruite:
                    case ActionPosee.retourMarchandiseAnnule:
                        dgvDetail.Rows[a].Cells[4].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[4].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[14].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[14].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        break;

                    // Transfer actions tint columns 16 and 14. Column 16 is also the only column
                    // tinted for changementSuccursale.
                    case ActionPosee.aTransferer:
                    case ActionPosee.transfertEnCours:
                    case ActionPosee.transfertRecu:
                    case ActionPosee.transfertDetruit:
                        dgvDetail.Rows[a].Cells[16].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[16].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[14].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[14].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        break;

                    case ActionPosee.ligneDeplacee:
                        dgvDetail.Rows[a].Cells[1].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[1].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[14].Style.BackColor = Util.GetCouleurTextbox;
                        dgvDetail.Rows[a].Cells[14].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        break;
                }
            }
        }

        private void qitmQuit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Closing from the ribbon menu ends the form; no filter or result state is saved.
            Close();
        }

        /// <summary>
        /// Shown fires once the form is visible, so focus set here lands on the product box when
        /// the form opens.
        /// </summary>
        private void frmHistorique_Shown(object sender, EventArgs e)
        {
            txtProduit.Focus();
        }

        /// <summary>
        /// Resolves whatever was typed into a user. On a match, the box is rewritten with that
        /// user's NoVendeur and the label shows the user's name. On no match, both are cleared and
        /// focus returns to the box. e is never read, so leaving the box is never cancelled, and
        /// btnRechercherUsager_Click can call this with null arguments.
        /// </summary>
        private void txtUsager_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(Methodes.IsEmpty(txtUsager))
            {
                lblUsager.ResetText();
            }
            else
            {
                // GetUsagerIndetermine receives the raw text. btnGenererHistorique_Click uses the
                // same lookup to build its user filter, so both agree on what a typed value means.
                var usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsager.Text);
                if (usager != null)
                {
                    txtUsager.Text = usager.NoVendeur;
                    lblUsager.Text = usager.NomUsager;
                }
                else
                {
                    txtUsager.ResetText();
                    lblUsager.ResetText();
                    txtUsager.Focus();
                }
            }
        }

        /// <summary>
        /// Opens the user search modally. When the dialog closes with a user selected, that user's
        /// NoVendeur is put in the box and validation runs at once to fill the label; otherwise the
        /// box is left as it was.
        /// </summary>
        private void btnRechercherUsager_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers frm = new frmRechercheUsagers();
            frm.ShowDialog();
            if (frm.usagerSelectionne != null)
            {
                txtUsager.Text = frm.usagerSelectionne.NoVendeur;
                txtUsager_Validating(null, null);
            }
        }

        private void txtUsager_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 in the user box opens the same search as the button.
            if (e.KeyCode == Keys.F1)
                btnRechercherUsager_Click(null, null);
        }

        /// <summary>
        /// Accepts the product box if its text is either a product code or a stock number. The text
        /// is looked up as a product code, and it is also parsed as an integer and looked up as a
        /// stock number when above 1. Only when neither lookup gives a positive id does focus
        /// return with the text selected; the text is kept. Example: "12" with no product of that
        /// code but a stock numbered 12 passes. "ABC" fails the parse, so only the product lookup
        /// counts.
        /// </summary>
        private void txtProduit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An empty box is accepted without any lookup.
            if (string.IsNullOrWhiteSpace(txtProduit.Text)) return;

            int id = Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParNumProduit(txtProduit.Text);
            // Text that is not numeric or is too large for int leaves numero at 0, which skips the
            // stock lookup.
            int numero = 0;
            try
            {
                numero = Convert.ToInt32(txtProduit.Text);
            }
            catch (FormatException) { }
            catch (OverflowException) { }
            int idStck = 0;
            // Stock numbers 0 and 1 are never looked up, matching the > 1 threshold in
            // btnRechercheProduit_Click and in the grid's stock column.
            if (numero > 1) idStck = Stock.GetStockIdParNumero(numero);

            if (id <= 0 && idStck <= 0)
            {
                txtProduit.Focus();
                txtProduit.SelectAll();
            }
        }

        /// <summary>
        /// Opens the inventory search. If a product is chosen, the box gets the stock number when a
        /// stock numbered above 1 was also chosen, and the product code otherwise. It then
        /// validates the box so that the text is read the same way by txtProduit_Validating and
        /// btnGenererHistorique_Click.
        /// </summary>
        private void btnRechercheProduit_Click(object sender, EventArgs e)
        {
            frmRechercheInv3 frm = new frmRechercheInv3(null, false, false, false);
            frm.ShowDialog();

            if (frm.ProduitSelectionne != null)
            {
                if (frm.StockSelectionne != null)
                {
                    int noStck = frm.StockSelectionne.NumeroStock;
                    if (noStck > 1)
                        txtProduit.Text = noStck.ToString();
                    else
                        txtProduit.Text = frm.ProduitSelectionne.CodeProduit;
                }
                else
                    txtProduit.Text = frm.ProduitSelectionne.CodeProduit;

                txtProduit_Validating(null, null);
            }
        }

        private void txtProduit_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 in the product box opens the inventory search, like the button.
            if (e.KeyCode == Keys.F1)
                btnRechercheProduit_Click(null, null);
        }

        /// <summary>
        /// Runs the movement history query for the current filters, replaces lstAffMouvement and
        /// sizes dgvMouvement to it. The search returns early when product, both dates, user and
        /// reference are all empty. The provenance, branch and action combos alone never start a
        /// search.
        /// </summary>
        private void btnGenererHistorique_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtProduit.Text) && string.IsNullOrWhiteSpace(dtpDu.txtDate.Text) && string.IsNullOrWhiteSpace(dtpAu.txtDate.Text) && string.IsNullOrWhiteSpace(txtUsager.Text) && string.IsNullOrWhiteSpace(txtReference.Text))
                return;

            // AppStarting marks the form busy during the query; the cursor goes back to Default
            // after the grid is filled.
            Cursor = Cursors.AppStarting;
            // The SELECT column order must match the ordinal reads in the loop below, from 0 for
            // idmouvementinv to 15 for numsucc. "where 1 = 1" lets every later filter start with
            // "and".
            connexion.Commande.CommandText = $"select mou.idmouvementinv, p.numero, stck.numero, p.descriptionfr, concat(u.prenom, ' ', u.nom), mou.datemouvement, " +
                $"mou.notransaction, mou.commentaire, mou.valeurmodifie, mou.provenance, mou.actionposee, mou.enmain, mou.reserve, mou.commande, mou.cout, mou.numsucc from mouvementinv as mou " +
                $"join produit as p on p.id = mou.idproduit join stock as stck on stck.id = mou.idstock join usager as u on u.id = mou.idusager where 1 = 1 ";
            // The product text can resolve to a product id, a stock id or both. Each one that
            // resolves adds its own condition, so when both resolve, both must hold. If neither
            // resolves, no product condition is added.
            if (!string.IsNullOrWhiteSpace(txtProduit.Text))
            {
                int id = Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParNumProduit(txtProduit.Text);
                int numero = 0;
                try
                {
                    numero = Convert.ToInt32(txtProduit.Text);
                }
                catch (FormatException) { }
                catch (OverflowException) { }
                int idStck = 0;
                if (numero > 1) idStck = Stock.GetStockIdParNumero(numero);

                if (id > 0)
                    connexion.Commande.CommandText += $"and p.id = {id} ";

                if (idStck > 0)
                    connexion.Commande.CommandText += $"and stck.id = {idStck} ";
            }
            // Dates are bound as parameters and both sides go through date(), so the time part of
            // datemouvement is ignored. Both bounds are inclusive: the same day in Du and Au
            // returns that whole day.
            if (!string.IsNullOrWhiteSpace(dtpDu.txtDate.Text))
            {
                connexion.Commande.Parameters.Add("@du", MySqlDbType.Date).Value = dtpDu.Date.Date;
                connexion.Commande.CommandText += "and date(mou.datemouvement) >= date(@du) ";
            }
            if (!string.IsNullOrWhiteSpace(dtpAu.txtDate.Text))
            {
                connexion.Commande.Parameters.Add("@au", MySqlDbType.Date).Value = dtpAu.Date.Date;
                connexion.Commande.CommandText += "and date(mou.datemouvement) <= date(@au) ";
            }
            // Index 0 of each filter combo means no filter. Otherwise the selected text is mapped
            // to its enum, and the enum's integer value is written into the SQL.
            if (cmbProvenance.SelectedIndex > 0)
                connexion.Commande.CommandText += $"and mou.provenance = {(int)MouvementInv.ReturnProvParString((string)cmbProvenance.SelectedItem)} ";

            if (!string.IsNullOrWhiteSpace(txtUsager.Text))
            {
                // A user text that does not resolve adds no user condition, so the search is not
                // narrowed by user.
                Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsager.Text);
                if (usager != null)
                    connexion.Commande.CommandText += $"and mou.idusager = {usager.Id} ";
            }
            if (cmbSucc.SelectedIndex > 0)
                connexion.Commande.CommandText += $"and mou.numsucc = {Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmbSucc.SelectedItem)} ";

            if (!string.IsNullOrWhiteSpace(txtReference.Text))
            {
                // The reference is bound as a parameter and compared with like. It is passed as
                // typed, so it matches exactly unless the text itself holds wildcards such as %.
                connexion.Commande.Parameters.Add("@ref", MySqlDbType.String).Value = txtReference.Text;
                connexion.Commande.CommandText += "and mou.notransaction like @ref ";
            }
            if (cmbAction.SelectedIndex > 0)
                connexion.Commande.CommandText += $"and mou.actionposee = {(int)MouvementInv.ReturnActionParString((string)cmbAction.SelectedItem)} ";

            // Newest movements come first, and grid row 0 is the latest.
            connexion.Commande.CommandText += "order by mou.datemouvement desc;";

            connexion.Ouvrir();
            MySqlDataReader lecteur = connexion.ExecuteReader();
            // A new list replaces the old one, so each search discards earlier results rather than
            // adding to them.
            lstAffMouvement = new List<MouvementInv>();
            while (lecteur.Read())
            {
                MouvementInv mou = new MouvementInv(lecteur.GetInt32(0));
                mou.Produit = lecteur.GetString(1);
                mou.NumStck = lecteur.GetInt32(2);
                mou.Description = lecteur.GetString(3);
                mou.Usager = lecteur.GetString(4);
                mou.DateMouvement = lecteur.GetDateTime(5);
                mou.NoTransaction = lecteur.GetString(6);
                mou.Commentaire = lecteur.GetString(7);
                mou.ValeurModifie = lecteur.GetFloat(8);
                // Provenance and action are stored as small integers and cast back to their enums,
                // the reverse of the ReturnProvParString and ReturnActionParString mapping used in
                // the filters.
                mou.ProvientDe = (MouvementInv.Provenance)lecteur.GetInt16(9);
                mou.Changement = (MouvementInv.ActionPosee)lecteur.GetInt16(10);
                mou.QteEnMain = lecteur.GetFloat(11);
                mou.QteRes = lecteur.GetFloat(12);
                mou.QteComm = lecteur.GetFloat(13);
                mou.Cout = lecteur.GetFloat(14);
                mou.NumSuccursale = lecteur.GetInt32(15);
                lstAffMouvement.Add(mou);
            }
            // Closing and clearing parameters leaves the shared command without stale @du, @au or
            // @ref for the next query; CommandText itself is reassigned at the start of each
            // search.
            connexion.Fermer();
            connexion.ViderParametres();

            dgvMouvement.Rows.Clear();
            // Rows.Add(int) requires a count of at least 1, hence the guard. The rows are added
            // empty and dgvMouvement_CellValueNeeded fills them from the list.
            if (lstAffMouvement.Count > 0) dgvMouvement.Rows.Add(lstAffMouvement.Count);
            dgvMouvement.ClearSelection();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Supplies each dgvMouvement cell from lstAffMouvement at the same row index. Indexes past
        /// the list and the header index -1 are ignored, and column indexes above 15 get no value.
        /// </summary>
        private void dgvMouvement_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex >= lstAffMouvement.Count || e.RowIndex == -1) return;

            switch (e.ColumnIndex)
            {
                case 0: e.Value = lstAffMouvement[e.RowIndex].IdMouvement; break;
                case 1: e.Value = lstAffMouvement[e.RowIndex].Produit; break;
                case 2:
                    // Stock numbers of 1 or below leave the cell blank, so such rows show only the
                    // product.
                    if (lstAffMouvement[e.RowIndex].NumStck > 1)
                        e.Value = lstAffMouvement[e.RowIndex].NumStck;
                    break;
                case 3: e.Value = lstAffMouvement[e.RowIndex].Description; break;
                case 4: e.Value = lstAffMouvement[e.RowIndex].Usager; break;
                case 5: e.Value = lstAffMouvement[e.RowIndex].NumSuccursale; break;
                case 6: e.Value = lstAffMouvement[e.RowIndex].DateMouvement.ToString(); break;
                case 7: e.Value = lstAffMouvement[e.RowIndex].NoTransaction; break;
                case 8: e.Value = lstAffMouvement[e.RowIndex].Commentaire; break;
                // Float quantities are converted to decimal so that Methodes.DecimalToString
                // formats them the same way as the other decimal values.
                case 9: e.Value = Methodes.DecimalToString(Convert.ToDecimal(lstAffMouvement[e.RowIndex].ValeurModifie)); break;
                case 10: e.Value = lstAffMouvement[e.RowIndex].ProvenanceToString(); break;
                case 11: e.Value = lstAffMouvement[e.RowIndex].ActionPoseToString(); break;
                case 12: e.Value = Methodes.DecimalToString(Convert.ToDecimal(lstAffMouvement[e.RowIndex].QteEnMain)); break;
                case 13: e.Value = Methodes.DecimalToString(Convert.ToDecimal(lstAffMouvement[e.RowIndex].QteRes)); break;
                case 14: e.Value = Methodes.DecimalToString(Convert.ToDecimal(lstAffMouvement[e.RowIndex].QteComm)); break;
                // Cost is formatted as currency with the current culture.
                case 15: e.Value = lstAffMouvement[e.RowIndex].Cout.ToString("C"); break;
            }
        }
        #endregion

        #region Suivi
        /// <summary>
        /// Rebuilds dgvEntete with one empty row per entry in lstAffSuivis, or none when the list
        /// is null or empty. InteractionEntete then runs on the new rows before the default
        /// selection is cleared.
        /// </summary>
        private void ChargerEntete()
        {
            dgvEntete.Rows.Clear();
            if (lstAffSuivis != null && lstAffSuivis.Count > 0) dgvEntete.Rows.Add(lstAffSuivis.Count);
            InteractionEntete();
            dgvEntete.ClearSelection();
        }

        /// <summary>
        /// The rows must be added before InteractionDetail runs, because it tints dgvDetail by
        /// reading lstAffDtl at each row index.
        /// </summary>
        private void ChargerDetail()
        {
            dgvDetail.Rows.Clear();
            if (lstAffDtl != null && lstAffDtl.Count > 0) dgvDetail.Rows.Add(lstAffDtl.Count);
            InteractionDetail();
            dgvDetail.ClearSelection();
        }
        #endregion

        #region Suivi horaire
        /// <summary>
        /// Tints dgvHoraire the same way InteractionDetail tints dgvDetail, reading lstSuiviHoraire
        /// by row index. For example, an annule, reporte or changementStatut row gets column 7, and
        /// a nouvelleOccurence row gets column 4; other actions are left untouched.
        /// </summary>
        private void InteractionHoraire()
        {
            for (int a = 0; a < dgvHoraire.RowCount; a++)
            {
                switch (lstSuiviHoraire[a].ActionPosee)
                {
                    case SuiviHoraire.Action.annule:
                    case SuiviHoraire.Action.reporte:
                    case SuiviHoraire.Action.changementStatut:
                        dgvHoraire.Rows[a].Cells[7].Style.BackColor = Util.GetCouleurTextbox;
                        dgvHoraire.Rows[a].Cells[7].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        break;
                    case SuiviHoraire.Action.changementFS:
                        dgvHoraire.Rows[a].Cells[5].Style.BackColor = Util.GetCouleurTextbox;
                        dgvHoraire.Rows[a].Cells[5].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        break;
                    case SuiviHoraire.Action.changementType:
                        dgvHoraire.Rows[a].Cells[8].Style.BackColor = Util.GetCouleurTextbox;
                        dgvHoraire.Rows[a].Cells[8].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        break;
                    case SuiviHoraire.Action.nouvelleOccurence:
                        dgvHoraire.Rows[a].Cells[4].Style.BackColor = Util.GetCouleurTextbox;
                        dgvHoraire.Rows[a].Cells[4].Style.SelectionBackColor = Util.GetCouleurTextbox;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Clears only the tab that is currently selected; the other tabs keep their filters and
        /// rows. On the inventory tab, the branch combo goes back to the logged-in user's branch
        /// (Auth.IdSuccursale) rather than to index 0. The tracking tabs reset their combos to
        /// index 0, which means no filter.
        /// </summary>
        private void qVider_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (qtacHistorique.SelectedTab == qtabInventaire)
            {
                dgvMouvement.Rows.Clear();
                // The list is replaced along with the rows, so CellValueNeeded and the next search
                // start from an empty result.
                lstAffMouvement = new List<MouvementInv>();
                txtProduit.ResetText();
                dtpDu.txtDate.ResetText();
                dtpAu.txtDate.ResetText();
                cmbProvenance.SelectedIndex = 0;
                txtUsager.ResetText();
                cmbSucc.SelectedItem = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(Auth.IdSuccursale);
                txtReference.ResetText();
                lblUsager.ResetText();
            }
            else if (qtacHistorique.SelectedTab == qTabSuivi)
            {
                txtRefSuivi.ResetText();
                txtLigne.ResetText();
                dtpDuSuivi.txtDate.ResetText();
                dtpAuSuivi.txtDate.ResetText();
                txtUsagerSuivi.ResetText();
                txtProduitStckSuivi.ResetText();
                cmbActionSuivi.SelectedIndex = 0;
                cmbSuccSuivi.SelectedIndex = 0;
                // Only the grids are emptied here, and their rows come back through ChargerEntete
                // and ChargerDetail.
                dgvEntete.Rows.Clear();
                dgvDetail.Rows.Clear();
            }
            else if (qtacHistorique.SelectedTab == qTabSuiviHoraire)
            {
                txtRefSuiviHoraire.ResetText();
                dtpDuSuiviHoraire.txtDate.ResetText();
                dtpAuSuiviHoraire.txtDate.ResetText();
                txtUsagerSuiviHoraire.ResetText();
                txtFournService.ResetText();
                cmbActionSuiviHoraire.SelectedIndex = 0;
                dgvHoraire.Rows.Clear();
            }
        }
    }
}
