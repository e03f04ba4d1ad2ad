/*
 * Receiving actions of the reception form, for the order or the transfer that is currently open.
 * The main button handler opens one database transaction and checks that something is left to
 * receive. It then asks for a location, date and label in a dialog and receives each pending line
 * in full through shared helpers such as CreerLocStockReceptionEtRecLoc, and records an inventory
 * movement per line. It reloads the item grid and commits only at the end. The remaining handlers
 * feed the virtual-mode grids from the livraisons and details_commande lists, open quantity,
 * reserve and tally dialogs for the selected row, and debounce keyword input with a threading
 * timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmReception : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private void btnReceptionnerTout_Click(object sender, EventArgs e)
        {
            // Every read and write in this handler goes through the single command of this
            // connection, so it all runs inside the transaction opened below.
            using (Connexion Sql = new Connexion(true))
            {
                Sql.MySqlCommande.Connection.Open();
                MySqlConnector.MySqlCommand cmd = Sql.MySqlCommande;

                // Each early return below happens before any write, so leaving the using block
                // without Commit discards nothing that was saved.
                using (var TRANSACTION = Sql.MySqlCommande.Connection.BeginTransaction())
                {
                    cmd.Transaction = TRANSACTION;

                    // An open order takes priority; the transfer branch runs only when no order is
                    // open.
                    if (commandeEnCours != null)
                    {
                        string mess;
                        // The detail list is read once and reused both for the remaining-quantity
                        // check and for the receiving loop.
                        List<DetailCommande> lstDetailsCommande =
                            Entites.Singleton.GetInstance.GetDatabase2.GetCommande.GetLstDetailParCommande(cmd, commandeEnCours.Id);

                        // Final lines count as zero and other lines count as ordered minus
                        // received. For example, a line ordered 10 with 4 received adds 6 and a
                        // final line adds 0, so the total of 6 lets receiving go on.
                        if (lstDetailsCommande.Sum(d => d.ReceptionFinale ? 0 : d.qteCommande - d.qteRecu) <= 0)
                        {
                            if (Langue.IsAnglais()) mess = "Everything has been received for this order";
                            else mess = "Tout a été réceptionné pour cette commande";

                            Sql.MySqlCommande.Connection.Close();
                            Sql.Dispose();
                            MessageBox.Show(mess, "Attention");
                            return;
                        }

                        frmReceptionReceptionnerTout f;
                        // The dialog gets the order's branch and the form's current reception
                        // date; the location, date and label it returns are used for every line.
                        f = new frmReceptionReceptionnerTout(commandeEnCours.IdSuccursale, dtpDateReception.Date);
                        f.ShowDialog();
                        // A location id of zero or less is treated as no choice having been made,
                        // and the handler stops without writing.
                        if (f.IdLocalisation <= 0)
                        {
                            Sql.MySqlCommande.Connection.Close();
                            Sql.Dispose();
                            return;
                        }

                        Localisation loc = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(cmd, f.IdLocalisation);
                        if(Langue.IsAnglais()) mess = "Do you wish to receive all products not received or partially received in location " + loc.Nom + " ?";
                        else mess = "Désirez-vous réceptionner tous les produits non reçus ou partiellement reçus dans la localisation " + loc.Nom + " ?";

                        // Only an explicit No stops here; any other result of the Yes/No box
                        // continues.
                        if (MessageBox.Show(mess, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        {
                            Sql.MySqlCommande.Connection.Close();
                            Sql.Dispose();
                            return;
                        }

                        this.Cursor = Cursors.AppStarting;
                        // The form's date picker takes the date chosen in the dialog so the screen
                        // matches what is written.
                        dtpDateReception.Date = f.DateReception;

                        int compteur = 0;
                        foreach (DetailCommande d in lstDetailsCommande)
                        {
                            // Lines already marked final or with nothing left to receive are
                            // skipped and not counted.
                            if (d.ReceptionFinale || d.qteRecu >= d.qteCommande)
                                continue;

                            // Lines reserved at the supplier that have no stock record yet are
                            // skipped, since the later steps read the stock by id.
                            if (d.TypeDeCommande == DetailCommande.Type.reserveChezFourn && d.idStock == 0)
                                continue;

                            // qteAReceptionner is passed by reference to the helpers below and may
                            // be changed by them, while QuantiteAReceptionner keeps the original
                            // remaining amount. For example, ordered 10 and received 4 gives 6 for
                            // both at the start and 4 in qteRecuInitiale.
                            decimal qteAReceptionner = Convert.ToDecimal(d.qteCommande - d.qteRecu);
                            decimal QuantiteAReceptionner = qteAReceptionner;
                            // qteRecuInitiale must be taken before the received quantity is
                            // raised, because TraiterEnCommande is given the value from before the
                            // update.
                            decimal qteRecuInitiale = Convert.ToDecimal(d.qteRecu);

                            // A blank label from the dialog leaves the line's existing label
                            // unchanged.
                            if (!string.IsNullOrWhiteSpace(f.Etiquette))
                                d.etiquette = f.Etiquette;

                            d.dateReception = f.DateReception;
                            d.ReceptionFinale = true;

                            // This raises the received quantity to exactly the ordered quantity;
                            // in the example above, 4 becomes 10.
                            d.qteRecu += d.qteCommande - d.qteRecu;

                            // Any line that is not of the plain order type is turned into one, and
                            // its planned delivery date is set to the current time.
                            if (d.TypeDeCommande != DetailCommande.Type.commande)
                            {
                                d.TypeDeCommande = DetailCommande.Type.commande;
                                d.dateLivraisonPrevue = DateTime.Now;
                            }

                            // The line is saved before the CRM, stock and location steps, all on
                            // the same transactional command.
                            d.Enregistrer2(cmd, true);

                            #region Crm
                            //Si le crm est actif et que la ligne de commande est complètement réceptionnée
                            //on vérifie si la note est en attente de réception
                            if (Entites.Singleton.GetInstance.GetCrmActif && d.ReceptionFinale)
                            {
                                // ReceptionFinale was set to true just above, so in practice only
                                // the CRM switch gates this lookup of the note tied to the order
                                // line.
                                Comptabilite.Client.Note note = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetNoteParIdLigneCommande(cmd, d.idLigneCommande);

                                // Only notes flagged as system notes of type nonusager are
                                // completed; other notes on the line are left unchanged.
                                if (note != null && note.NoteDuSysteme == Comptabilite.Client.Note.NoteSysteme.nonusager)
                                {
                                    note.StatutNote = Comptabilite.Client.Activite.Status.complete;
                                    note.DateDeModification = DateTime.Now;
                                    note.Statut = true;
                                    note.IdUsagerModif = Auth.Usager.Id;
                                    note.Update2(cmd);
                                    Comptabilite.Client.Activite a = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParId(cmd, note.IdActivite);
                                    // The activity is reread after the note update and then passed
                                    // to the CRM update, still on the same command.
                                    Entites.Singleton.GetInstance.GetDatabase.GetCrm.UpdateActivite(cmd, a);
                                }
                            }
                            #endregion

                            // TraiterEnCommande may adjust qteAReceptionner by reference, and the
                            // adjusted value is what CreerLocStockReceptionEtRecLoc and
                            // UpdatePrioriteEtCout receive next.
                            TraiterEnCommande(cmd, d, ref qteAReceptionner, qteRecuInitiale, commandeEnCours.IdSuccursale, f.IdLocalisation);

                            // The stock is read after TraiterEnCommande has run. Its dye lot and
                            // expiry date are written back unchanged, while the reception date and
                            // label are replaced.
                            Stock stock = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(cmd, d.idStock);
                            Stock.UpdateLotTeintureEtDateReceptionETEtiquette(cmd, d.idStock, stock.lotTeinture, f.DateReception, d.etiquette, stock.DateExpiration);

                            // Cost and freight come from the order line, unlike the transfer
                            // branch, which takes them from the stock record.
                            CreerLocStockReceptionEtRecLoc(cmd, f.IdLocalisation, d.idStock, commandeEnCours.NoCommande, d.idLigneCommande,
                                qteAReceptionner, Reception.TypeReception.commande, QuantiteAReceptionner, false, 
                                d.cout, d.fraisTransport, f.DateReception, stock.lotTeinture);

                            // The product and its category are loaded for UpdatePrioriteEtCout.
                            // The inventory movement that follows records the original
                            // QuantiteAReceptionner, not the adjusted amount.
                            Produit produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(cmd, d.idProduit);
                            Categories cat = Singleton.GetInstance.GetDatabase2.GetCategorie.GetCategorieParId(cmd, produit.categorie);

                            UpdatePrioriteEtCout(cmd, d, produit, cat,
                                ref qteAReceptionner, commandeEnCours.IdSuccursale, f.IdLocalisation, QuantiteAReceptionner);

                            //Entrée MouvementInv
                            new MouvementInv(cmd, stock.idProduit, stock.id, commandeEnCours.NoCommande, string.Empty, Convert.ToDouble(QuantiteAReceptionner),
                                MouvementInv.Provenance.reception, MouvementInv.ActionPosee.creer, commandeEnCours.IdSuccursale, f.IdLocalisation);

                            // The counter only counts lines that went through every step without
                            // being skipped.
                            compteur++;
                        }

                        dgvItem.Rows.Clear();
                        // The grid is reloaded through the same command, so it shows the changes
                        // this transaction has not yet committed.
                        RemplirTblCommande(cmd);

                        this.Cursor = Cursors.Default;

                        // The counter can be zero even after the sum check passed, for example
                        // when every remaining line is a supplier reservation without stock.
                        if (compteur == 0)
                        {
                            if (Langue.IsAnglais()) mess = "No product has been received";
                            else mess = "Aucun produit n'a été réceptionné";
                        }
                        else
                        {
                            if(Langue.IsAnglais()) mess = "Number of products received : " + compteur.ToString();
                            else mess = "Nombre de produits réceptionnés : " + compteur.ToString();
                        }

                        // The summary is shown while the transaction is still open; the commit
                        // happens only after the dialog is closed.
                        MessageBox.Show(mess, "Attention");
                    }
                    else if(transfertEnCours != null)
                    {
                        string mess;
                        List<Transfert.Detail> transfertDetails = Entites.Singleton.GetInstance.GetDatabase2.GetTransfert.GetLstDtlTransfertParIdTransfert(cmd, transfertEnCours.IdTransfert);
                        // Same remaining-quantity check as for orders: a transfer line sent 10
                        // with 3 received and not final adds 7.
                        if(transfertDetails.Sum(d => d.Finale ? 0 : d.QteTransfere - d.QteRecue) <= 0 )
                        {
                            if (Langue.IsAnglais()) mess = "Everything has been received for this transfer";
                            else mess = "Tout a été réceptionné pour ce transfert";

                            Sql.MySqlCommande.Connection.Close();
                            Sql.Dispose();
                            MessageBox.Show(mess, "Attention");
                            return;
                        }

                        // Receiving everything at once requires every detail to share one
                        // destination branch; two or more distinct branches abort with a message.
                        if(transfertDetails.GroupBy(d => d.IdSuccursaleDestination).Count() > 1)
                        {
                            if(Langue.IsAnglais()) mess = "You cannot receive this transfer because not all products are to be received at the same branch. Proceed individually to receive your transfer.";
                            else mess = "Vous ne pouvez pas réceptionner ce transfert car tous les produits ne sont pas à recevoir à la même succursale. Procédez individuellement pour réceptionner votre transfert.";
                            Sql.MySqlCommande.Connection.Close();
                            Sql.Dispose();
                            MessageBox.Show(mess, "Attention");
                            return;
                        }

                        // This check walks every detail, final ones included, before any dialog is
                        // shown.
                        foreach (var item in transfertDetails)
                        {
                            var stock = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(cmd, item.Idstock);
                            var prod = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(cmd, stock.idProduit);
                            var mesure = Entites.Singleton.GetInstance.GetDatabase2.GetUniteVente.GetMesureParId(cmd, prod.uniteMesure);
                            // The departure location's branch is resolved first, then that
                            // branch's on-order location is looked up. If a detail leaves from
                            // that location, the whole transfer is refused.
                            var localisation = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisationEnCommande(cmd, Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdSuccursaleParIdLoc(cmd, item.IdLocalisationDepart));
                            if(localisation != null)
                            {
                                if (item.IdLocalisationDepart == localisation.Id)
                                {
                                    if (Langue.IsAnglais()) mess = $"You can not make the receipt of product {prod.descriptionAn} ({Methodes.DecimalToString(Convert.ToDecimal(item.QteTransfere))} {mesure.Code}) because it is on order";
                                    else mess = $"Vous ne pouvez pas effectuer la réception du produit {prod.descriptionFr} ({Methodes.DecimalToString(Convert.ToDecimal(item.QteTransfere))} {mesure.Code}) car il est en commande";
                                    Sql.MySqlCommande.Connection.Close();
                                    Sql.Dispose();
                                    MessageBox.Show(mess, "Attention");
                                    return;
                                }
                            }
                        }

                        // The list is not empty here because the sum check passed, and the
                        // grouping check guarantees this single branch applies to all details.
                        int idSuccursale = transfertDetails.Select(d => d.IdSuccursaleDestination).First();

                        frmReceptionReceptionnerTout f;
                        f = new frmReceptionReceptionnerTout(idSuccursale, dtpDateReception.Date);
                        f.ShowDialog();
                        // As for orders, a location id of zero or less ends the handler without
                        // writing.
                        if (f.IdLocalisation <= 0)
                        {
                            Sql.MySqlCommande.Connection.Close();
                            Sql.Dispose();
                            return;
                        }

                        Localisation loc = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(cmd,  f.IdLocalisation);
                        if(Langue.IsAnglais()) mess = "Do you wish to receive all products not received or partially received in location " + loc.Nom + " ?";
                        else mess = "Désirez-vous réceptionner tous les produits non reçus ou partiellement reçus dans la localisation " + loc.Nom + " ?";

                        if (MessageBox.Show(mess, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        {
                            Sql.MySqlCommande.Connection.Close();
                            Sql.Dispose();
                            return;
                        }

                        this.Cursor = Cursors.AppStarting;
                        dtpDateReception.Date = f.DateReception;

                        foreach (Transfert.Detail d in transfertDetails)
                        {
                            // Final or fully received transfer lines are skipped.
                            if (d.Finale || d.QteRecue >= d.QteTransfere)
                                continue;

                            Stock stock = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(cmd, d.Idstock);
                            // qteAReceptionner may be changed by reference in the helpers, while
                            // QuantiteAReceptionner keeps the original gap. qteDeTransferCopy
                            // holds the received quantity from before the increase below; for
                            // example, sent 10 and received 3 gives 7, 7 and 3.
                            decimal qteAReceptionner = Convert.ToDecimal(d.QteTransfere - d.QteRecue);
                            decimal qteDeTransferCopy = Convert.ToDecimal(d.QteRecue);
                            decimal QuantiteAReceptionner = qteAReceptionner;

                            // The received quantity is stored as float, so the decimal amount is
                            // converted back before it is added.
                            d.QteRecue += Convert.ToSingle(qteAReceptionner);

                            // The location-stock entry returned here is kept and later passed to
                            // UpdatePrioriteEnTransfert.
                            LocalisationStock lForPrio = TraiterLocStckEnTransfert(cmd, d, stock, ref qteAReceptionner, qteDeTransferCopy, idSuccursale, f.IdLocalisation);

                            // The dialog's label is used when it is not blank; otherwise the stock
                            // keeps its current label.
                            Stock.UpdateLotTeintureEtDateReceptionETEtiquette(cmd, stock.id, stock.lotTeinture, f.DateReception, !string.IsNullOrWhiteSpace(f.Etiquette) ? f.Etiquette: stock.etiquette, stock.DateExpiration);
                            
                            // Unlike the order branch, cost and freight are taken from the stock
                            // record.
                            CreerLocStockReceptionEtRecLoc(cmd, f.IdLocalisation, stock.id, transfertEnCours.Numero, d.IdDetail, qteAReceptionner,
                                Reception.TypeReception.transfert, QuantiteAReceptionner, false, stock.coutAchat, stock.prixTransport, f.DateReception, stock.lotTeinture);

                            // The detail is saved with the chosen destination location and marked
                            // final only after the location and reception records exist.
                            d.IdLocalisationDestination = f.IdLocalisation;
                            d.Finale = true;
                            d.Update(cmd);

                            // Priority is updated with the entry from TraiterLocStckEnTransfert
                            // and both the adjusted and the original quantities.
                            UpdatePrioriteEnTransfert(cmd, d, lForPrio, ref qteAReceptionner, QuantiteAReceptionner, idSuccursale, f.IdLocalisation);

                            // After each line, a fully received transfer gets the status whose
                            // Numero is 4 in the cached status list. The inventory movement that
                            // follows uses the original quantity.
                            if (Singleton.GetInstance.GetDatabase2.GetTransfert.EstReceptionneEnEntier(cmd, d.IdTransfert))
                                Singleton.GetInstance.GetDatabase2.GetTransfert.Updatestatut(cmd, d.IdTransfert, Singleton.GetInstance.LstStatutTransfert
                                   .Find(s => s.Numero == 4).Id);

                            //Entrée MouvementInv
                            new MouvementInv(cmd, stock.idProduit, stock.id, transfertEnCours.Numero, string.Empty, Convert.ToDouble(QuantiteAReceptionner),
                                MouvementInv.Provenance.reception, MouvementInv.ActionPosee.creer, idSuccursale, f.IdLocalisation);
                        }

                        dgvItem.Rows.Clear();
                        // The transfer grid is reloaded through the transactional command; unlike
                        // the order branch, no summary message is shown.
                        ChargerTblItemTransfert(cmd);
                        this.Cursor = Cursors.Default;
                    }
                    // Commit is reached only when no early return happened; with neither an order
                    // nor a transfer open, it commits an empty transaction.
                    TRANSACTION.Commit();
                }
                Sql.MySqlCommande.Connection.Close();
            }

        }

        private void lblQteRecue_Click(object sender, EventArgs e)
        {
            // The hand cursor on the label acts as the enabled flag; with any other cursor the
            // click does nothing.
            if (lblQteRecue.Cursor != Cursors.Hand) return;

            Produit produit = null;
            Stock stock = null;
            Categories categorie = null;

            if (transfertEnCours != null)
            {
                // For transfers, the detail id is read from the first cell of the first selected
                // row, and these reads use the non-transactional database access.
                Transfert.Detail d = Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId((int)dgvItem.SelectedRows[0].Cells[0].Value);
                stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(d.Idstock);
                produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(d.Idstock);

                if (produit != null)
                    categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
            }
            else if (commandeEnCours != null && dgvItem.SelectedRows.Count > 0)
            {
                // For orders, the grid row index is used directly as the index into
                // details_commande, which the grid is filled from in virtual mode.
                DetailCommande d = details_commande[dgvItem.CurrentRow.Index];

                if (d != null)
                {
                    produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(d.idProduit);
                    stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(d.idStock);
                }

                if (produit != null)
                    categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
            }

            // Without both a product and a stock record, no quantity dialog is opened.
            if (produit == null || stock == null)
                return;

            string txt = "Veuillez saisir la quantité reçue";
            if (Langue.IsAnglais())
                txt = "Please enter the received quantity";

            // The dialog is pre-filled with the quantity currently typed in the received-quantity
            // box.
            frmChoixBoiteQuantite f = new frmChoixBoiteQuantite(txt, produit, stock, categorie, Methodes.champDecimal(txtQteRecu.Text), false, frmChoixBoiteQuantite.Provenance.na);
            f.ShowDialog();
            if (f.Cancel) return;

            txtQteRecu.Text = Methodes.DecimalToString(f.QteSaisie);
            // The validation handler is run directly with null sender and arguments so the new
            // value goes through the same checks as typed input.
            txtQteRecu_Validating(null, null);
        }

        private void lblQteAPlacer_Click(object sender, EventArgs e)
        {
            // Same flow as the received-quantity label, but it targets the quantity-to-place box.
            if (lblQteAPlacer.Cursor != Cursors.Hand) return;

            Produit produit = null;
            Stock stock = null;
            Categories categorie = null;

            if (transfertEnCours != null)
            {
                Transfert.Detail d = Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId((int)dgvItem.SelectedRows[0].Cells[0].Value);
                stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(d.Idstock);
                produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(d.Idstock);

                if (produit != null)
                    categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
            }
            else if (commandeEnCours != null && dgvItem.SelectedRows.Count > 0)
            {
                DetailCommande d = details_commande[dgvItem.CurrentRow.Index];

                if (d != null)
                {
                    produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(d.idProduit);
                    stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(d.idStock);
                }

                if (produit != null)
                    categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
            }

            if (produit == null || stock == null)
                return;

            string txt = "Veuillez saisir la quantité à placer";
            if(Langue.IsAnglais())
                txt = "Please enter the quantity to place";

            frmChoixBoiteQuantite f = new frmChoixBoiteQuantite(txt, produit, stock, categorie, Methodes.champDecimal(txtQuantite.Text), false, frmChoixBoiteQuantite.Provenance.na);
            f.ShowDialog();
            if (f.Cancel) return;

            txtQuantite.Focus();
            // Focus is moved to the box before its text is replaced and its validation handler is
            // called directly.
            txtQuantite.Text = Methodes.DecimalToString(f.QteSaisie);
            txtQuantite_Validating(null, null);
        }

        private void dgvLivraison_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The grid is in virtual mode; rows outside the livraisons list get no value.
            if (e.RowIndex <= -1 || e.RowIndex >= livraisons.Count) return;

            var l = livraisons[e.RowIndex];
            // Values are chosen by column name, including two generic designer names that map to
            // the location and the formatted delivered quantity.
            switch (dgvLivraison.Columns[e.ColumnIndex].Name)
            {
                case "ColNumLivraison": e.Value = l.NumeroLivraison; break;
                case "dataGridViewTextBoxColumn1": e.Value = l.Localisation; break;
                case "dataGridViewTextBoxColumn2": e.Value = Methodes.DecimalToString(l.QteLivree); break;
            }
        }

        private void dgvItem_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Each grid row maps to the item of details_commande at the same index. Header, detail
            // and instruction lines fill different columns, and a column with no matching case
            // stays empty.
            if (e.RowIndex <= -1 || e.RowIndex >= details_commande.Count) return;

            DetailCommande dtl = details_commande[e.RowIndex];

            switch (dgvItem.Columns[e.ColumnIndex].Name)
            {
                case "ligne":
                    // Instruction lines show their reference in the line column only when it is
                    // positive.
                    if (dtl.TypeDeLigne == DetailCommande.TypeLigne.instruction && dtl.Reference > 0)
                        e.Value = dtl.Reference;
                    break;
                case "produit":
                    if (dtl.TypeDeLigne == DetailCommande.TypeLigne.entete)
                    {
                        // A stock number greater than 1 is shown first; otherwise the supplier
                        // code, and failing that the product.
                        if (dtl.NumeroStock > 1)
                            e.Value = dtl.NumeroStock;
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(dtl.CodeFournisseur))
                                e.Value = dtl.CodeFournisseur;
                            else e.Value = dtl.Produit;
                        }
                    }
                    break;
                case "ColDescrip":
                    if (dtl.TypeDeLigne == DetailCommande.TypeLigne.entete)
                        e.Value = (Langue.IsAnglais() ? dtl.DescriptionProduitAn : dtl.DescriptionProduitFr);
                    break;
                case "colSuccRes":
                    if (dtl.TypeDeLigne == DetailCommande.TypeLigne.detail)
                    {
                        // The branch is matched on its numero field against the line's reception
                        // branch id; when no branch matches, the cell stays empty.
                        Succursale s = Entites.Singleton.GetInstance.LstSuccursales.Find(x => x.numero == dtl.IdSuccursaleReception);
                        if (s != null)
                            e.Value = s.nom;
                    }
                    break;
                case "ColLoc":
                    if (dtl.TypeDeLigne == DetailCommande.TypeLigne.detail)
                        e.Value = dtl.Localisation;
                    break;
                case "commande":
                    if (dtl.TypeDeLigne == DetailCommande.TypeLigne.entete)
                        e.Value = Methodes.DecimalToString(dtl.qteCommande);
                    break;
                case "recu":
                    // Header lines show the total received, while detail lines show their own
                    // quantity in the same column.
                    if (dtl.TypeDeLigne == DetailCommande.TypeLigne.entete)
                        e.Value = Methodes.DecimalToString(dtl.qteRecu);

                    else if (dtl.TypeDeLigne == DetailCommande.TypeLigne.detail)
                        e.Value = Methodes.DecimalToString(dtl.Quantite);
                    break;
                case "ColARecevoir":
                    if (dtl.TypeDeLigne == DetailCommande.TypeLigne.entete)
                    {
                        // Ordered 10 with 10 received gives zero and shows Final, as does any line
                        // marked final; ordered 10 with 4 received shows 6.
                        decimal aRecevoir = dtl.qteCommande - dtl.qteRecu;
                        if (dtl.ReceptionFinale || aRecevoir == 0)
                            e.Value = (Langue.IsAnglais() ? "Final" : "Finale");
                        else
                            e.Value = Methodes.DecimalToString((dtl.qteCommande - dtl.qteRecu));
                    }
                    break;
                case "cout":
                    if (dtl.TypeDeLigne == DetailCommande.TypeLigne.entete)
                        e.Value = dtl.cout.ToString("C");
                    break;
                case "ColSupprimer":
                    if (dtl.TypeDeLigne == DetailCommande.TypeLigne.detail)
                        e.Value = Properties.Resources.supprimer;
                    break;
            }
        }

        private void cmboxLocalisation_TextChanged(object sender, EventArgs e)
        {
            // Typing in the location box closes its drop-down list.
            cmboxLocalisation.DroppedDown = false;
        }

        private void dgvInventaire_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the reserve column is styled as a link, using the fLink font and the system
            // hot-track colour.
            if (dgvInventaire.Columns[e.ColumnIndex].Name != colonneReserve.Name) return;

            e.CellStyle.Font = fLink;
            e.CellStyle.ForeColor = SystemColors.HotTrack;
        }

        private void dgvInventaire_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row or on any column other than reserve are ignored.
            if (e.RowIndex <= -1 || dgvInventaire.Columns[e.ColumnIndex].Name != colonneReserve.Name) return;

            if(dgvItem.SelectedRows.Count > 0)
            {
                // The selected order line comes from details_commande at the current row's index,
                // and the reserve dialog only opens for a positive product id.
                DetailCommande dtl = details_commande[dgvItem.CurrentRow.Index];

                if(dtl != null)
                {
                    if(dtl.idProduit > 0)
                    {
                        frmReserveEtQteVendue f = new frmReserveEtQteVendue(dtl.idProduit, dtl.idStock);
                        f.ShowDialog();
                    }
                }
            }
            
        }

        private void txtMotsCles_TextChanged(object sender, EventArgs e)
        {
            var memE = sender as DevExpress.XtraEditors.MemoEdit;
            // Only changes made while the memo has focus restart the timer, so text set by code
            // does not trigger the delayed search.
            if (!memE.ContainsFocus)
                return;

            DisposeTimer();
            // The previous timer is disposed and a new one is started, so TimerElapsed first fires
            // VALIDATION_DELAY after the last keystroke and then repeats with the same period on a
            // thread-pool thread.
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        private void txtMotsCles_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            string s = txtMotsCles.Text.ToString();
            // When the current text already contains a line break, the pending change is cancelled
            // and focus returns to the memo.
            int nIndex = s.IndexOf("\r\n");
            if (nIndex >= 0)
            {
                e.Cancel = true;
                txtMotsCles.Focus();
            }
        }

        private void pcViderMotsCles_Click(object sender, EventArgs e)
        {
            txtMotsCles.Focus();
            // The box is cleared only when it holds non-blank text; the reset and the empty edit
            // value together clear both the text and the value.
            if (!string.IsNullOrWhiteSpace(Convert.ToString(txtMotsCles.EditValue)))
            {
                txtMotsCles.ResetText();
                txtMotsCles.EditValue = "";
            }
        }

        private void btnTallyReception_Click(object sender, EventArgs e)
        {
            Stock stock = null;
            if (transfertEnCours != null) 
            {
                // For transfers, nothing happens without a selected row, because the detail id is
                // read from that row's first cell.
                if (!(dgvItem.SelectedRows.Count > 0)) return;

                Transfert.Detail d = Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId((int)dgvItem.SelectedRows[0].Cells[0].Value);
                if (d != null) 
                    stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(d.Idstock);
            }
            else if (commandeEnCours != null && dgvItem.SelectedRows.Count > 0)
            {
                DetailCommande d = details_commande[dgvItem.CurrentRow.Index];
                if (d != null)
                    stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(d.idStock);
            }

            // The tally dialog opens only for a stock record with a positive id.
            if (stock == null || !(stock.id > 0)) return;

            frmTallyStock f;
            f = new frmTallyStock(stock.id);
            f.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed only on an explicit dispose, and the
            // base form then releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
