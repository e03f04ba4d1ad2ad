/*
 * Handles the reception form's label printing, order or transfer printing, closing out a line's
 * remaining quantity, and splitting an order line. Each handler picks its mode from the shared
 * fields commandeEnCours (a supplier order) and transfertEnCours (a transfer); most of them test
 * the order first. On the order side, a grid row is mapped to its order line through
 * details_commande, indexed by the grid's row index, so the grid rows and that list must stay in
 * the same order. The back colour of a row's first cell (textbox colour, yellow or light green)
 * marks the rows that represent order or transfer lines. Handlers that change data set
 * refreshDataSource and then call cmdViderChampsDetails_Click to reset the detail fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;

namespace RENSATIX
{
    public partial class frmReception
    {
        /// <summary>
        /// Opens the label form for the selected row through one of three branches. An order line
        /// with a marked row builds labels from its reception; a transfer line with a marked row
        /// does the same only when a reception exists; any other row is read as a single reception
        /// location. The sender and event arguments are never read, so ctxImprimerEtiquette_Click
        /// can call this with nulls.
        /// </summary>
        private void qitmEtiquettes_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // With neither an order nor a transfer loaded there is nothing to label.
            if (commandeEnCours == null && transfertEnCours == null) return;
            if (dgvItem.SelectedRows.Count <= 0) return;
            // Order branch: the row's colour shows it stands for an order line, so
            // CurrentRow.Index is used directly as the index into details_commande.
            if (commandeEnCours != null && (dgvItem.SelectedRows[0].Cells[0].Style.BackColor == Util.GetCouleurTextbox || dgvItem.SelectedRows[0].Cells[0].Style.BackColor == Color.Yellow || dgvItem.SelectedRows[0].Cells[0].Style.BackColor == Color.LightGreen))
            {
                Entites.DetailCommande dtl = details_commande[dgvItem.CurrentRow.Index];
                // Reception is null when nothing has been received on this line yet; the label
                // form then uses the line's own stock and an empty location list.
                Entites.Reception reception = Entites.Reception.GetReceptionParIdLigne(dtl.idLigneCommande, Entites.Reception.TypeReception.commande);
                Entites.Transaction.Detail dtl_facturation_bv = null;
                // A positive SequenceBv links the line to a billing detail; otherwise the detail
                // stays null and the sequence value is still passed through.
                if (dtl.SequenceBv > 0)
                {
                    dtl_facturation_bv = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(dtl.SequenceBv);
                }
                // Starts empty so the label form always gets a list, even when there is no
                // reception.
                List<Entites.ReceptionLoc> lst_receptionloc = new List<Entites.ReceptionLoc>();
                if (reception != null)
                    lst_receptionloc = Entites.ReceptionLoc.GetLstReceptionLocParIdReception(reception.IdReception);
                // The stock comes from the reception when one exists, else from the order line.
                frmEtiquette frm = null;
                if (reception != null)
                    frm = new frmEtiquette(Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(reception.IdStock), lst_receptionloc, dtl_facturation_bv, dtl.SequenceBv);
                else
                    frm = new frmEtiquette(Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtl.idStock), lst_receptionloc, dtl_facturation_bv, dtl.SequenceBv);
                frm.ShowDialog();
            }
            else if (transfertEnCours != null && (dgvItem.SelectedRows[0].Cells[0].Style.BackColor == Util.GetCouleurTextbox || dgvItem.SelectedRows[0].Cells[0].Style.BackColor == Color.Yellow || dgvItem.SelectedRows[0].Cells[0].Style.BackColor == Color.LightGreen))
            {
                // In transfer mode the first cell holds the transfer line id as an int; the cast
                // throws if it holds anything else.
                int idLigne = (int)dgvItem.SelectedRows[0].Cells[0].Value;
                Entites.Reception reception = Entites.Reception.GetReceptionParIdLigne(idLigne, Entites.Reception.TypeReception.transfert);
                List<Entites.ReceptionLoc> lst_receptionloc = new List<Entites.ReceptionLoc>();
                if (reception != null)
                    lst_receptionloc = Entites.ReceptionLoc.GetLstReceptionLocParIdReception(reception.IdReception);
                // Unlike the order branch, a transfer line with no reception opens no label form
                // at all.
                if (reception != null)
                {
                    frmEtiquette frm = new frmEtiquette(Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(reception.IdStock), lst_receptionloc, null, 0);
                    frm.ShowDialog();
                }
            }
            else
            {
                // Reached for rows without a marking colour; here a row stands for one received
                // location entry rather than a whole line.
                Entites.ReceptionLoc receptionLoc = null;
                // Outside virtual mode the first cell holds the reception location id. In virtual
                // mode the row index is mapped through details_commande to the line's
                // IdReceptionLoc.
                if (!dgvItem.VirtualMode)
                    receptionLoc = Entites.Singleton.GetInstance.GetDatabase.GetReception.GetReceptionLocParIdReceptionLoc((int)dgvItem.SelectedRows[0].Cells[0].Value);  //retourne reception en fonction de son id
                else  //mode virtual : 1 row = 1 detail commande (facturation.ligne_commande)
                {
                    Entites.DetailCommande dtl = details_commande[dgvItem.CurrentRow.Index];
                    receptionLoc = Entites.Singleton.GetInstance.GetDatabase.GetReception.GetReceptionLocParIdReceptionLoc(dtl.IdReceptionLoc);  //retourne reception en fonction de son id
                }
                // Without a reception location there is nothing to print, so the handler stops
                // silently.
                if (receptionLoc == null)
                    return;

                // The parent reception supplies the stock id and the order line id used below.
                Entites.Reception reception = Entites.Singleton.GetInstance.GetDatabase.GetReception.GetReceptionParId(receptionLoc.IdReception);  //retourne reception en fonction de son id
                if (reception == null)
                    return;

                Entites.DetailCommande dtl_commande = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(reception.IdLigne);
                // This overload receives one location-stock record for that location and stock
                // instead of a list; the sequence falls back to 0 when the order line is not
                // found.
                frmEtiquette frm = new frmEtiquette(Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(reception.IdStock), Entites.LocalisationStock.GetLocalisationStockParLocalisationetStock(receptionLoc.IdLocalisation, reception.IdStock), dtl_commande == null ? 0 : dtl_commande.SequenceBv);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Asks for an output target, then prints the loaded order or transfer or shows it in a
        /// preview. Printer settings are built only for the printer target and stay null for the
        /// screen preview.
        /// </summary>
        private void qImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Printing needs an order or a transfer; with neither, no dialog is shown.
            if (commandeEnCours == null && transfertEnCours == null) return;
            frmImpressionDialog frm_dlg = null;
            if (Langue.IsAnglais())
                frm_dlg = new frmImpressionDialog(frmImpressionDialog.quelRapport.reception, "Reception order", false);
            else
                frm_dlg = new frmImpressionDialog(frmImpressionDialog.quelRapport.reception, "Bon de réception", false);
            frm_dlg.ShowDialog();
            // On cancel the handler returns before any print document is created.
            if (frm_dlg.SortieSelectionnee == frmImpressionDialog.Sortie.annule) return;
            System.Drawing.Printing.PrinterSettings printerSettings = null;
            if (frm_dlg.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
            {
                printerSettings = new System.Drawing.Printing.PrinterSettings();
                printerSettings.PrinterName = frm_dlg.ImprimanteChoisie;
                printerSettings.Copies = frm_dlg.NbrCopies;
            }
            // When both are set, the order is printed and the transfer is ignored.
            if (commandeEnCours != null)
            {
                // The order's reference number is passed as text for the document header.
                ImpTransaction printDoc = new ImpTransaction(ImpTransaction.AppelePar.reception, commandeEnCours.NoCommande, commandeEnCours.ReferenceRensatix.ToString(), printerSettings);
                if (frm_dlg.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
                    printDoc.ImprimerCommande(commandeEnCours, true, false);

                if (frm_dlg.SortieSelectionnee == frmImpressionDialog.Sortie.ecran)
                {
                    PrintPreviewDialog printpreview = new PrintPreviewDialog();
                    // Disables the first button of the preview toolbar, which is the print button,
                    // so the preview cannot be sent to a printer from there. Both the ToolStrip
                    // and the older ToolBar control are handled.
                    foreach (Control c in printpreview.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; //désactiver le bouton imprimer de la fenêtre aperçu
                    // The preview opens as a modeless MDI child of the same parent, so the handler
                    // returns while the preview stays open.
                    printpreview.MdiParent = MdiParent;
                    printpreview.PrintPreviewControl.AutoZoom = false;
                    // Zoom 1 means 100 %; AutoZoom is turned off first so this value is kept.
                    printpreview.PrintPreviewControl.Zoom = 1;
                    printpreview.WindowState = FormWindowState.Maximized;
                    printDoc.ImprimerCommande(commandeEnCours, false, false);
                    printpreview.Document = printDoc;
                    printpreview.Show();
                }
            }
            else if (transfertEnCours != null)
            {
                ImpTransaction printDoc = null;
                // A transfer with no linked transaction (IdTransaction of 0 or less) is printed
                // with an empty reference.
                if (transfertEnCours.IdTransaction <= 0)
                    printDoc = new ImpTransaction(ImpTransaction.AppelePar.receptionTransfert, transfertEnCours.Numero, "", printerSettings);
                else
                    printDoc = new ImpTransaction(ImpTransaction.AppelePar.receptionTransfert, transfertEnCours.Numero, Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(transfertEnCours.IdTransaction).ToString(), printerSettings);
                if (frm_dlg.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
                    printDoc.ImprimerTransfert(transfertEnCours);
                if (frm_dlg.SortieSelectionnee == frmImpressionDialog.Sortie.ecran)
                {
                    PrintPreviewDialog printpreview = new PrintPreviewDialog();
                    foreach (Control c in printpreview.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; //désactiver le bouton imprimer de la fenêtre aperçu
                    printpreview.MdiParent = MdiParent;
                    printpreview.PrintPreviewControl.AutoZoom = false;
                    printpreview.PrintPreviewControl.Zoom = 1;
                    printpreview.WindowState = FormWindowState.Maximized;
                    // For the preview, the transfer is assigned to the document's transfert
                    // property instead of calling ImprimerTransfert.
                    printDoc.transfert = transfertEnCours;
                    printpreview.Document = printDoc;
                    printpreview.Show();
                }
            }
        }

        /// <summary>
        /// Shows the unit code next to the total label, so a unit found with code X gives "X
        /// total". Blank text or an unknown unit leaves the label unchanged.
        /// </summary>
        private void lblUVente_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(lblUVente.Text)) return;
            Entites.Mesure unitemesure = Entites.Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParDesc(lblUVente.Text.Trim());
            if (unitemesure != null)
                lblPiedCarreTotal.Text = unitemesure.Code + " total";
        }

        private void frmReception_Load(object sender, EventArgs e)
        {
            // Translations are applied when the form loads.
            ChargerTraductions();
        }

        /// <summary>
        /// Closes the remaining quantity of the selected line. For an order line it refuses while a
        /// prepared quantity exists; otherwise it asks for confirmation, marks the line final,
        /// completes a linked CRM note, builds the negative inventory movement and removes
        /// reservation priorities. For a transfer line it returns the untransferred rest to the
        /// departure branch inside a single database transaction.
        /// </summary>
        private void btnReceptionFinale_Click(object sender, EventArgs e)
        {
            if (commandeEnCours != null && dgvItem.SelectedRows.Count > 0)
            {
                // The row index must match details_commande, the same mapping used in the label
                // handler.
                Entites.DetailCommande dtl = details_commande[dgvItem.CurrentRow.Index];
                if (dtl != null)
                {
                    string msg;

                    #region vérifier si la ligne de la commande est liée à au moins un bon de livraison (préparation)

                    //calculer la quantité préparée pour une ligne de commande
                    decimal qte_prepare = Entites.Singleton.GetInstance.GetDatabase.GetReception.GetQuantiteLivreParCommande(dtl.idLigneCommande, dtl.SequenceBv);
                    //il y a une quantité préparée sur le bon de commande, et on ne veut pas confondre la quantité réservée (star blanche) avec la quantité préparée (star jaune)
                    if (qte_prepare > 0)
                    {
                        if (Langue.IsAnglais())
                            msg = "You cannot cancel the remaining quantity because there is a prepared quantity linked to this order. You must modify the preparation slip(s) first." + Environment.NewLine + Environment.NewLine + "Prepared quantity : " + Methodes.DecimalToString(qte_prepare);
                        else
                            msg = "Vous ne pouvez pas annuler la quantité restante car il y a une quantité préparée liée à cette commande. Vous devez modifier le ou les bons de préparation d'abord." + Environment.NewLine + Environment.NewLine + "Quantité préparée : " + Methodes.DecimalToString(qte_prepare);
                        MessageBox.Show(msg, "Attention");
                    }
                    else
                    {
                        #endregion

                        if (Langue.IsAnglais())
                            msg = "Do you want to cancel the remaining amount?";
                        else
                            msg = "Désirez-vous annuler la quantité restante?";
                        // Answering No leaves the line untouched.
                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;

                        // The final flag is set before saving, so Enregistrer stores the line as
                        // closed.
                        dtl.ReceptionFinale = true;
                        dtl.Enregistrer(true);
                        // Note handling runs only when the CRM module is active.
                        if (Entites.Singleton.GetInstance.GetCrmActif && dtl.ReceptionFinale) //notes des vendeurs
                        {
                            RENSATIX.Comptabilite.Client.Note note = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetNoteParIdLigneCommande(dtl.idLigneCommande);
                            if (note != null)
                            {
                                // Only notes whose NoteDuSysteme is nonusager are completed; other
                                // notes are left as they are.
                                if (note.NoteDuSysteme == Comptabilite.Client.Note.NoteSysteme.nonusager)
                                {
                                    note.StatutNote = RENSATIX.Comptabilite.Client.Activite.Status.complete;
                                    note.DateDeModification = DateTime.Now;
                                    note.Statut = true;
                                    note.IdUsagerModif = Auth.Usager.Id;
                                    // The note is updated first; then its activity is re-read and
                                    // passed to the CRM update.
                                    note.Update();
                                    Comptabilite.Client.Activite activite = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(note.IdActivite);
                                    Entites.Singleton.GetInstance.GetDatabase.GetCrm.UpdateActivite(activite);
                                }
                            }
                        }
                        // The quantity is the remaining amount negated and converted to double;
                        // for example, 10 ordered and 6 received gives (10 - 6) * -1 = -4.
                        Entites.MouvementInv mvmntInv = new Entites.MouvementInv(dtl.idProduit, dtl.idStock, commandeEnCours.NoCommande, "", Convert.ToDouble((dtl.qteCommande - dtl.qteRecu) * -1), Entites.MouvementInv.Provenance.reception, Entites.MouvementInv.ActionPosee.modifier, dtl.idSuccursale, 0);
                        // Deletes the reservation priorities tied to this order line, since no
                        // more stock will arrive on it.
                        Entites.Singleton.GetInstance.GetDatabase.GetPriorite.DeletePrioriteParIdLigneCommande(dtl.idLigneCommande, RENSATIX.Entites.Transaction.Priorite.ReserveSur.commande);
                        // The data source is flagged for reload, and the detail fields are cleared
                        // so they do not show the closed line.
                        refreshDataSource = true;
                        cmdViderChampsDetails_Click(null, null);
                    }
                }
            }
            else if (transfertEnCours != null && dgvItem.SelectedRows.Count > 0)
            {
                string msg;
                // The first cell holds the transfer line id, read as an int.
                Entites.Transfert.Detail dtl = Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId((int)dgvItem.SelectedRows[0].Cells[0].Value);
                // A line already marked final cannot be closed again.
                if (dtl.Finale)
                {
                    if (Langue.IsAnglais())
                        msg = "This transfer has already been cancelled";
                    else
                        msg = "Ce transfert a déjà été annulé";
                    MessageBox.Show(msg, "Attention");
                }
                else
                {
                    #region vérifier si la ligne du transfert est liée à au moins un bon de livraison (préparation)

                    //calculer la quantité préparée pour une ligne de transfert
                    decimal qte_prepare = Entites.Singleton.GetInstance.GetDatabase.GetReception.GetQuantiteLivreParTransfert(dtl.IdDetail, dtl.IdLigneTransaction);
                    //il y a une quantité préparée sur le bon de commande, et on ne veut pas confondre la quantité réservée (star blanche) avec la quantité préparée (star jaune)
                    if (qte_prepare > 0)
                    {
                        if (Langue.IsAnglais())
                            msg = "You cannot cancel the remaining quantity because there is a prepared quantity linked to this transfer. You must modify the preparation slip(s) first." + Environment.NewLine + Environment.NewLine + "Prepared quantity : " + Methodes.DecimalToString(qte_prepare);
                        else
                            msg = "Vous ne pouvez pas annuler la quantité restante car il y a une quantité préparée liée à ce transfert. Vous devez modifier le ou les bons de préparation d'abord." + Environment.NewLine + Environment.NewLine + "Quantité préparée : " + Methodes.DecimalToString(qte_prepare);
                        MessageBox.Show(msg, "Attention");
                    }
                    else
                    {
                        #endregion



                        if (Langue.IsAnglais())
                            msg = "Do you want to return the remaining amount to the initial branch?";
                        else
                            msg = "Désirez-vous retourner la quantité restante à la succursale initiale?";
                        // Answering No leaves the transfer line untouched.
                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;

                        // Quantity to return is transferred minus received; for example, 12 - 9 =
                        // 3. The conversion to decimal matches the stock quantities it is added to
                        // and subtracted from.
                        decimal qte_retour = Convert.ToDecimal(dtl.QteTransfere - dtl.QteRecue);
                        // Nothing is left in transit, so the line is only marked final and no
                        // stock record changes.
                        if (qte_retour == 0)
                        {
                            dtl.Finale = true;
                            dtl.Update();
                            refreshDataSource = true;
                            cmdViderChampsDetails_Click(null, null);
                        }
                        else
                        {
                            // The stock return and the final flag are written on one connection,
                            // so they succeed or fail together.
                            using (Connexion maConn = new Connexion(true))
                            {
                                // The connection is opened explicitly because BeginTransaction
                                // needs an open connection.
                                maConn.MySqlCommande.Connection.Open();
                                using (MySqlConnector.MySqlTransaction transaction = maConn.MySqlCommande.Connection.BeginTransaction())
                                {
                                    //dans la classe Connexion, la propriété Transaction s'auto-initialise uniquement si c'est null, 
                                    //pour être sûr que la transaction soit bien initialisée, on l'initialise explicitement, ce qui aura pour effet de la commiter avec Connexion
                                    maConn.MySqlCommande.Transaction = transaction;
                                    //mise à jour du stock à l'espace de dispatch
                                    Entites.LocalisationStock locStock = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(maConn.MySqlCommande, dtl.IdLocalisationDepart, dtl.Idstock);
                                    // The departure location's type decides where the returned
                                    // quantity goes.
                                    Entites.Localisation locDepart = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(maConn.MySqlCommande, dtl.IdLocalisationDepart);
                                    // Existing stock record at the departure location: the
                                    // quantity is added to it. When that location is of the
                                    // enCommande type, the record is first moved to the departure
                                    // branch's default location so the stock becomes available for
                                    // sale again.
                                    if (locStock != null)
                                    {
                                        //comme on veut que la quantité revienne au statut disponible à la vente à la succursale initiale, 
                                        //dans le cas où il y aurait eu abandon de la qte lors de l'envoi
                                        if (locDepart.TypeDeLocalisation == Entites.Localisation.Type.enCommande)
                                            locStock.idLocalisation = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisationParDefault(maConn.MySqlCommande, locDepart.IdSuccursale);
                                        //- niveau d'espace de dispatch
                                        locStock.quantite += qte_retour;
                                    }
                                    else
                                    {
                                        // No stock record exists at the departure location, so a
                                        // new one is created with the returned quantity. Its
                                        // location follows the same enCommande rule, and its
                                        // branch is read from the chosen location.
                                        locStock = new RENSATIX.Entites.LocalisationStock();
                                        if (locDepart.TypeDeLocalisation == Entites.Localisation.Type.enCommande)
                                            locStock.idLocalisation = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisationParDefault(maConn.MySqlCommande, locDepart.IdSuccursale);
                                        else
                                            locStock.idLocalisation = dtl.IdLocalisationDepart;
                                        locStock.idStock = dtl.Idstock;
                                        //- niveau d'espace de dispatch
                                        locStock.quantite = qte_retour;
                                        locStock.idSuccursale = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(maConn.MySqlCommande, locStock.idLocalisation).IdSuccursale;
                                    }
                                    // Saves the departure-side record under the branch it belongs
                                    // to.
                                    Entites.LocalisationStock.Enregistrer2(maConn.MySqlCommande, locStock, locStock.idSuccursale);
                                    //mettre à jour le détail pour ne plus en tenir compte dans les transferts en cours
                                    dtl.Finale = true;
                                    // Marking the line final on the same command keeps it inside
                                    // the transaction and drops it from the transfers still in
                                    // progress.
                                    dtl.Update(maConn.MySqlCommande);

                                    //il faut aussi enlever la qté sur la succursale qui aurait dû recevoir le transfert
                                    int idspaceDispatch = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdLocalisationEnTransfert(maConn.MySqlCommande, dtl.IdSuccursaleDestination);
                                    locStock = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(maConn.MySqlCommande, idspaceDispatch, dtl.Idstock);
                                    locStock.quantite -= qte_retour;
                                    Entites.LocalisationStock.Enregistrer2(maConn.MySqlCommande, locStock, locStock.idSuccursale);
                                    //commiter la transaction, parce que la réception n'a pas validé le contenu de la propriété Transaction pour voir s'il commend par "INSERT", pour
                                    //se decider à commiter (car on a là des update...)
                                    transaction.Commit();
                                }
                                // The connection opened above is closed before the using block
                                // disposes the Connexion.
                                maConn.MySqlCommande.Connection.Close();
                            }
                            // Refresh and clear happen only after the commit succeeded.
                            refreshDataSource = true;
                            cmdViderChampsDetails_Click(null, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Selecting a label model preselects that model's default printer, when it has one.
        /// </summary>
        private void cmbModele_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbModele.SelectedItem == null) return;
            Etiquettes.ModeleEtiquette mod_etiquette = Entites.Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParNom((string)cmbModele.SelectedItem);
            if (mod_etiquette != null && !string.IsNullOrWhiteSpace(mod_etiquette.ImprimanteDefaut))
                cmbImprimante.SelectedItem = mod_etiquette.ImprimanteDefaut;
        }

        /// <summary>
        /// Fills the product details, inventory grid and delivery table for a marked row. Here the
        /// transfer is tested before the order, the reverse of the other handlers.
        /// </summary>
        private void dgvItem_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvItem.SelectedRows.Count > 0)
                if (dgvItem.CurrentRow.Cells[0].Style.BackColor == Util.GetCouleurTextbox || dgvItem.CurrentRow.Cells[0].Style.BackColor == Color.LightGreen || dgvItem.CurrentRow.Cells[0].Style.BackColor == Color.Yellow)
                {
                    if (transfertEnCours != null)
                    {
                        // The first cell holds the transfer line id.
                        Entites.Transfert.Detail dtl = Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId((int)dgvItem.CurrentRow.Cells[0].Value);
                        // Transfer rows show the transfer date and the transferred quantity; order
                        // rows below show the expected delivery date and the ordered quantity.
                        RemplirInfoProduit(Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtl.Idstock), Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLigneParIdLigneTransaction(dtl.IdLigneTransaction), transfertEnCours.Date, Convert.ToDecimal(dtl.QteTransfere));
                        Entites.Stock.AfficherInventaire(dgvInventaire, dtl.Idstock, -1);
                        ChargerTblLivraison(dtl, null);
                    }
                    else if (commandeEnCours != null)
                    {
                        // The row index maps to details_commande, as in the other order handlers.
                        Entites.DetailCommande dtl = details_commande[dgvItem.CurrentRow.Index];
                        RemplirInfoProduit(Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtl.idStock), Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLigneParIdLigneTransaction(dtl.SequenceBv), dtl.dateLivraisonPrevue, Convert.ToDecimal(dtl.qteCommande));
                        Entites.Stock.AfficherInventaire(dgvInventaire, dtl.idStock, -1);
                        ChargerTblLivraison(null, dtl);
                    }
                }
        }

        /// <summary>
        /// Opens the billing transaction linked to the loaded order (looked up by reference) or
        /// transfer (looked up by id), after a "Facturation" authorization check. It does nothing
        /// without a link or without authorization.
        /// </summary>
        private void lblNo_Click(object sender, EventArgs e)
        {
            Entites.Transaction trans = null;
            if (commandeEnCours != null && commandeEnCours.ReferenceRensatix > 0)
                trans = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(commandeEnCours.ReferenceRensatix);
            else if (transfertEnCours != null && transfertEnCours.IdTransaction > 0)
                trans = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(transfertEnCours.IdTransaction);
            if (trans == null) return;
            if (!frmAutorisation.Autoriser("Facturation", "")) return;
            // The busy cursor is shown only while the transaction form is created and shown, then
            // reset.
            this.Cursor = Cursors.AppStarting;
            frmTransaction2 frm = new frmTransaction2(trans.IdTransaction);
            frm.MdiParent = MdiParent;
            frm.Show();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// On a right-click over a data row, selects that row and shows the context menu, with the
        /// split item visible only when the line may be split.
        /// </summary>
        private void dgvItem_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Right-click detection
            if (e.Button != MouseButtons.Right)
                return;

            // Make sure a valid row is under the cursor
            if (e.RowIndex < 0)
                return;

            // Select the row that was right-clicked
            dgvItem.ClearSelection();
            // The current cell is moved to the clicked row because the other handlers read
            // CurrentRow.Index to find the order line.
            dgvItem.CurrentCell = dgvItem.Rows[e.RowIndex].Cells[1];
            dgvItem.Rows[e.RowIndex].Selected = true;

            // Visibility is decided per click, since the rules depend on the clicked line.
            ctxDiviserLigne.Visible = PeutDiviserLigneReception(e.RowIndex);
            // Show the context menu at the current mouse position
            contextMenuStrip1.Show(Control.MousePosition);
        }

        /// <summary>
        /// The context menu reuses the menu's label handler, which ignores its arguments.
        /// </summary>
        private void ctxImprimerEtiquette_Click(object sender, EventArgs e)
        {
            qitmEtiquettes_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Returns true only when every rule passes: a loaded supplier order, a valid row index, a
        /// product line (TypeDeLigne 0) that is not final, a quantity still to receive, a known
        /// product, and a category in genereStock mode. For example, 10 ordered and 10 received
        /// returns false.
        /// </summary>
        private bool PeutDiviserLigneReception(int rowIndex)
        {
            if (commandeEnCours == null) //seulement pour une commande fournisseur
                return false;
            if (details_commande == null) //pas de ligne de commande existante
                return false;
            if (rowIndex < 0 || rowIndex >= details_commande.Count) //index hors des lignes existantes
                return false;
            Entites.DetailCommande dtl = details_commande[rowIndex];
            if (dtl == null) //pas de ligne sélectionnée
                return false;
            if (dtl.TypeDeLigne != 0) //ligne de produits seulement
                return false;
            if (dtl.ReceptionFinale) //ligne déjà finalisée
                return false;
            // Equal quantities mean nothing is left to split.
            if (dtl.qteRecu >= dtl.qteCommande) //ligne sans quantité restante à recevoir
                return false;
            Entites.Produit todivide = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.idProduit);
            if (todivide == null) //produit introuvable
                return false;
            // The category is looked up in the cached category list, not in the database.
            Entites.Categories categ = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == todivide.categorie);
            if (categ == null) //pas de catégorie alors pas de règle
                return false;
            // Only categories that generate stock on reception may be split.
            if (categ.ModeDeReservation != Entites.Categories.ModeReservation.genereStock)
                return false;
            return true;
        }

        /// <summary>
        /// Opens the split form for the selected order line and, on OK, reloads the order and
        /// rebuilds the grid.
        /// </summary>
        private void ctxDiviserLigne_Click(object sender, EventArgs e)
        {
            //choisir sur quelle ligne a-t-on demandé la division
            int selectedrow = -1;
            // Uses the selected row, else the current cell's row; with neither, the index stays -1
            // and the rules below reject it.
            if (dgvItem.SelectedRows.Count > 0)
                selectedrow = dgvItem.SelectedRows[0].Index;
            else if (dgvItem.CurrentCell != null)
                selectedrow = dgvItem.CurrentCell.RowIndex;
            //valider les règles de division
            if (!PeutDiviserLigneReception(selectedrow))
                return;
            // The line is re-read from the database, so the split works on current quantities
            // rather than the cached copy.
            Entites.DetailCommande dtl = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(details_commande[selectedrow].idLigneCommande);
            if (dtl == null) return;
            Entites.Produit prod_divider = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.idProduit);
            if (prod_divider == null)//retrouver le produit 2e validation au cas où
                return;
            // The English description is used only in English and when it is not blank; otherwise
            // the French one is used.
            string descr = Langue.IsAnglais() && !string.IsNullOrWhiteSpace(prod_divider.descriptionAn) ? prod_divider.descriptionAn : prod_divider.descriptionFr;
            string uc = string.Empty;
            // The unit code stays empty when the line's unit is not in the cached unit list.
            Entites.Mesure mesure = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dtl.idUMesure);
            if (mesure != null)
                uc = Langue.IsAnglais() ? mesure.CodeAn : mesure.Code;
            //ouvrir la fenêtre de division de la ligne de commande
            frmSplitStockReception frm = new frmSplitStockReception(dtl.idLigneCommande, prod_divider.id, prod_divider.numero, descr, dtl.qteCommande - dtl.qteRecu, uc);
            frm.ShowDialog();
            // Anything other than OK leaves the order and the grid as they were.
            if (frm.DialogResult == DialogResult.OK)
            {
                // The order is refreshed first, then the grid is emptied and refilled so
                // details_commande and the rows line up again.
                commandeEnCours.UpdateCommande();
                refreshDataSource = true;
                cmdViderChampsDetails_Click(null, null);
                dgvItem.Rows.Clear();
                RemplirTblCommande();
            }
        }
    }
}
