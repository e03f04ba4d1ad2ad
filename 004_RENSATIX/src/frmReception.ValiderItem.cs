/*
 * Records the receipt of one selected item line, either from an inter-branch transfer or from a
 * supplier order, into a location of the chosen branch. The click handler first checks the entered
 * quantity, the location and the reception date. It then does all database work through one MySQL
 * command bound to a single transaction. The transfer path takes any quantity received beyond what
 * was transferred out of the departure branch's stock, and can send a final-receipt shortfall back
 * to the departure location. The order path updates the order line's cost, received quantity and
 * final state, and can close a CRM note. Both paths then log an inventory movement, refresh the
 * on-screen counters and reload the item grid before the transaction is committed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using System.Security.Cryptography;
using ClosedXML.Excel;
using static RENSATIX.Entites.MouvementInv;
using Qios.DevSuite.Components;
using DevExpress.XtraEditors;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using DevExpress.XtraScheduler;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraBars;
using MySqlConnector;
using System.Windows.Forms.DataVisualization.Charting;
using DevExpress.XtraBars.Docking2010;
using DevExpress.Data.Helpers;
using Newtonsoft.Json.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Utils;
using System.Net.Mail;
using CsvHelper;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using iText.Kernel.Exceptions;
using iText.Kernel.Font;
using System.Reflection.Emit;
using ControlesRensatix;
using RENSATIX.CustomCtrl;

namespace RENSATIX
{
    /// <summary>
    /// 
    /// 
    /// La fenêtre pour la réception des commandes et des transferts
    /// 
    /// 
    /// </summary>
    public partial class frmReception : QRibbonForm
    {

        #region Variables locales



        //Liste des articles de la commande
        private List<RENSATIX.Entites.DetailCommande> details_commande;


        //La commande fournisseur courante
        private RENSATIX.Entites.CommandeFournisseur commandeEnCours;

        //Le transfert courant
        private RENSATIX.Entites.Transfert transfertEnCours;



        #endregion

        #region Gestion du Layout et des contrôles

        #region Ligne pour réception



        #endregion

        #region Commun fournisseurs et transferts

        /// <summary>
        /// Valider le produit que l'on reçoit
        /// </summary>
        private void cmdValiderItem_Click(object sender, EventArgs e)
        {
            // Set by whichever path runs and read afterwards by the shared inventory-movement
            // step, so it stays null if neither a transfer nor an order is loaded.
            RENSATIX.Entites.Stock stock;

            decimal qtecom, qtecum;
            int idsuccdest, idLoc;
            string msg;

            // The quantity placed now. Helpers take it by ref and may change it, so each path
            // first saves the untouched value (surplus or receptionActuelle) for the steps that
            // need the entered amount.
            qtecom = Methodes.champDecimal(txtQuantite.Text);

            // The running received total shown before this entry. It is handed unchanged to
            // TraiterLocStckEnTransfert or TraiterEnCommande.
            qtecum = Methodes.champDecimal(lblTotalRecu.Text);

            // The destination branch is found by its displayed name, and the location by name
            // within that branch. An id of zero or less stops the work in the checks below.
            idsuccdest = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmbSuccursale.SelectedItem);
            idLoc = RENSATIX.Entites.Localisation.GetLocalisationIdParNomEtSucc((string)cmboxLocalisation.SelectedItem, idsuccdest);

            // The checks run in order and only the first failing one reacts. A zero or negative
            // quantity only recolors the box and shows no message.
            if (qtecom <= 0)
            {
                txtQuantite.BackColor = Util.GetCouleurTextbox;
            }
            else if (idLoc <= 0)
            {
                if (Langue.IsAnglais())
                    msg = "You must select a location";
                else
                    msg = "Vous devez sélectionner une localisation";
                MessageBox.Show(msg, "Attention");
            }
            //Si la date n'existe pas et que ce n'est pas une référence
            else if ((string.IsNullOrWhiteSpace(dtpDateReception.txtDate.Text)) || dtpDateReception.Date.Date == new DateTime(1, 1, 1).Date)
            {
                // A date is rejected when its text is blank or when it equals DateTime's default
                // value, year 1.
                string msg2;
                if (Langue.IsAnglais())
                    msg2 = "The date of reception is invalid";
                else
                    msg2 = "La date de réception est invalide";
                MessageBox.Show(msg2, "Attention");
                dtpDateReception.txtDate.Focus();
            }
            else
            {


                // The cursor is reset before each early return below and at the end of the normal
                // path.
                Cursor = Cursors.AppStarting;



                stock = null;

                bool gr = false;
                string numeroTr = string.Empty;
                // Every read and write below goes through this one command and transaction. The
                // early returns leave before Commit, so nothing they touched is committed.
                using (var liaison = new Connexion(true))
                {
                    liaison.MySqlCommande.Connection.Open();
                    MySqlCommand commande = liaison.MySqlCommande;
                    using (MySqlTransaction mysTransaction = liaison.MySqlCommande.Connection.BeginTransaction())
                    {
                        commande.Transaction = mysTransaction;



                        // The transfer is tested first. When both transfertEnCours and
                        // commandeEnCours are null, neither path runs and stock stays null.
                        if (transfertEnCours != null)
                        {
                            numeroTr = transfertEnCours.Numero;


                            // The transfer detail id comes from the first cell of the first
                            // selected grid row, so a row must be selected.
                            RENSATIX.Entites.Transfert.Detail dtlTr = Entites.Singleton.GetInstance.GetDatabase2.GetTransfert.GetDetailParId(commande, (int)dgvItem.SelectedRows[0].Cells[0].Value);

                            stock = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, dtlTr.Idstock);

                            // Finds the on-order location of the branch that owns the detail's
                            // departure location.
                            Localisation locEnc = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisationEnCommande(commande, Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdSuccursaleParIdLoc(commande, dtlTr.IdLocalisationDepart));

                            // A transfer that leaves from that on-order location cannot be
                            // received. The connection is closed and liaison disposed here by
                            // hand, and the using block disposes it again on return.
                            if (dtlTr.IdLocalisationDepart == locEnc.Id)
                            {

                                if (Langue.IsAnglais())
                                    msg = "You can not make the receipt of a transfer if it is on order";
                                else
                                    msg = "Vous ne pouvez pas effectuer la réception d'un transfert s'il est en commande";

                                liaison.MySqlCommande.Connection.Close();
                                liaison.Dispose();
                                MessageBox.Show(msg, "Attention");

                                Cursor = Cursors.Default;
                                return;
                            }

                            // The quantity already delivered or prepared for this transfer line. A
                            // value of 0 turns the final-receipt check off.
                            decimal qteCommandee = Entites.Singleton.GetInstance.GetDatabase2.GetReception.GetQuantiteLivreParTransfert(commande, dtlTr.IdDetail, dtlTr.IdLigneTransaction);

                            // Si on demande une réception finale alors la quantité reçu, incluant celle qu'on receptionne maintenant, ne peut pas être inférieure à la quantité préparée pour cette commande incluant celles ajouté par la course.

                            if (qteCommandee > 0 && chkboxReceptionFinale.Checked && Convert.ToDecimal(dtlTr.QteRecue) + qtecom < Convert.ToDecimal(qteCommandee))
                            {
                                // Reached when a final receipt is asked but the quantity received
                                // so far plus this entry is below the prepared quantity. Example:
                                // prepared 10, received 6, entering 3 gives 9 < 10, so the entry
                                // is refused.
                                if (Langue.IsAnglais())
                                {
                                    msg = "You cannot perform a final receipt because the quantity received is less than the quantity prepared for this transfer. You must modify the preparation slip(s) first." + Environment.NewLine + Environment.NewLine + "Prepared quantity : " + Methodes.DecimalToString(qteCommandee);
                                }
                                else
                                {
                                    msg = "Vous ne pouvez pas effectuer une réception finale car la quantité réceptionnée est inférieure à la quantité préparée liée à ce transfert. Vous devez modifier le ou les bons de préparation d'abord." + Environment.NewLine + Environment.NewLine + "Quantité préparée : " + Methodes.DecimalToString(qteCommandee);
                                }

                                MessageBox.Show(msg, "Attention");

                                Cursor = Cursors.Default;
                                return;
                            }



                            // Keeps the entered quantity before TraiterLocStckEnTransfert can
                            // change qtecom by ref. It is later passed to the reception record and
                            // to UpdatePrioriteEnTransfert.
                            decimal surplus = qtecom;

                            // qteAReserver is the part of this entry above the transferred
                            // quantity, which must be taken from the departure branch.
                            decimal qteAReserver = 0;
                            bool qteDebordee = false;
                            // If the line was already fully received, the whole entry is excess.
                            // Example: transferred 10, received 10, entering 4 gives 4.
                            if (dtlTr.QteRecue >= dtlTr.QteTransfere)
                            {
                                qteAReserver = qtecom;
                                qteDebordee = true;
                            }

                            // QteRecue is a float, so the decimal is cast. The increment must
                            // happen before the crossing test below, and it is only saved by
                            // dtlTr.Update later.
                            dtlTr.QteRecue += (float)qtecom;

                            // The crossing case. Example: transferred 10, received 8, entering 5
                            // gives 13 received and an excess of 3. qteDebordee keeps the
                            // full-excess case from being recomputed.
                            if (dtlTr.QteRecue > dtlTr.QteTransfere && qteDebordee == false)
                            {
                                qteAReserver = Convert.ToDecimal(dtlTr.QteRecue - dtlTr.QteTransfere);
                            }

                            if (qteAReserver > 0)
                            {
                                List<LocalisationStock> LstLocstckSrc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLstLocalisationStockParIdStckEtSuccursaleSansType(commande, dtlTr.Idstock, dtlTr.IdSuccursaleDepart, false, false);
                                List<Transaction.Priorite> lstPrioriteInvSucDep = Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParStckEtSucc(commande, dtlTr.Idstock, dtlTr.IdSuccursaleDepart, Transaction.Priorite.ReserveSur.inventaire);
                                // Available stock is the sum over the departure branch's location
                                // stocks minus the quantities reserved on that branch's inventory.
                                decimal qteLocStck = LstLocstckSrc.Sum(ls => ls.quantite);
                                decimal qteDispo = qteLocStck - lstPrioriteInvSucDep.Sum(p => p.Quantite);

                                // The entry is refused when the excess is larger than what is
                                // available. At this point only the in-memory QteRecue has
                                // changed.
                                if (qteDispo < qteAReserver)
                                {

                                    if (Langue.IsAnglais())
                                        msg = "You cannot receive more than the transferred quantity because there is insufficient stock available at the originating branch to complete this operation. Please receive the transferred quantity or adjust the inventory at the originating branch.";
                                    else
                                        msg = "Vous ne pouvez pas réceptionner plus que la quantité transférée car il n'y a pas assez de stock disponible à la succursale de départ pour effectuer cette opération. Veuillez réceptionner la quantité transférée ou réajuster l'inventaire de la succursale de départ.";

                                    MessageBox.Show(msg, "Attention");

                                    Cursor = Cursors.Default;
                                    return;

                                }
                                else if (LstLocstckSrc.Exists(ls => ls.idLocalisation == dtlTr.IdLocalisationDepart))
                                {


                                    // When the departure location holds this stock, it is moved to
                                    // the front so the excess is taken from it first. Being an
                                    // else-if, this only runs once availability has passed.
                                    LocalisationStock locStckDepart = LstLocstckSrc.Find(ls => ls.idLocalisation == dtlTr.IdLocalisationDepart);
                                    LstLocstckSrc.Remove(locStckDepart);
                                    LstLocstckSrc.Insert(0, locStckDepart);
                                }

                                // Takes quantity from each location in list order, saves it and
                                // logs a negative movement. Example: excess 7 with [departure 5,
                                // other 10] leaves departure at 0 (movement −5) and other at 8
                                // (movement −2).
                                foreach (LocalisationStock locationStock in LstLocstckSrc)
                                {
                                    // The location is emptied, so its whole previous quantity
                                    // becomes the movement.
                                    if (qteAReserver >= locationStock.quantite)
                                    {
                                        decimal ancienneQte = locationStock.quantite;
                                        qteAReserver -= locationStock.quantite;
                                        locationStock.quantite = 0;

                                        LocalisationStock.Enregistrer2(commande, locationStock, dtlTr.IdSuccursaleDepart);

                                        MouvementInv mouvement = new MouvementInv(commande, stock.idProduit, stock.id, numeroTr, string.Empty, Convert.ToDouble(ancienneQte) * -1, Provenance.reception, ActionPosee.creer, dtlTr.IdSuccursaleDepart, locationStock.idLocalisation);
                                    }
                                    else
                                    {
                                        // The rest of the excess fits in this location, so only
                                        // that amount is taken and the remainder becomes zero.
                                        locationStock.quantite -= qteAReserver;

                                        LocalisationStock.Enregistrer2(commande, locationStock, dtlTr.IdSuccursaleDepart);

                                        MouvementInv mouvement = new MouvementInv(commande, stock.idProduit, stock.id, numeroTr, string.Empty, Convert.ToDouble(qteAReserver) * -1, Provenance.reception, ActionPosee.creer, dtlTr.IdSuccursaleDepart, locationStock.idLocalisation);

                                        qteAReserver = 0;


                                    }
                                    // Stops as soon as the excess is covered, leaving later
                                    // locations untouched.
                                    if (qteAReserver <= 0)
                                    {
                                        break;
                                    }

                                }
                            }


                            // May change qtecom through ref. The location-stock record it returns
                            // is adjusted below for a final shortfall and then passed to
                            // UpdatePrioriteEnTransfert.
                            LocalisationStock locStck = TraiterLocStckEnTransfert(commande, dtlTr, stock, ref qtecom, qtecum, idsuccdest, idLoc);

                            DateTime? dateExpiration = null;

                            if (!string.IsNullOrWhiteSpace(dtpDateExpiration.txtDate.Text))
                                dateExpiration = dtpDateExpiration.Date;

                            // Writes the dye lot and label typed on the form to the stock record.
                            Stock.UpdateEtiquetteEtLotTeinture(commande, stock.id, txtLotTeinture.Text, txtEtiquette.Text.Trim());

                            // Creates the reception entries using the possibly changed qtecom and
                            // the originally entered quantity (surplus). Cost and transport are
                            // parsed from the text boxes.
                            CreerLocStockReceptionEtRecLoc(commande, idLoc, stock.id, numeroTr, dtlTr.IdDetail, qtecom, Reception.TypeReception.transfert, surplus, gr, Methodes.champDouble(txtCout.Text.Trim()), Methodes.champDouble(txtFraisTransport.Text.Trim()), dtpDateReception.Date, txtLotTeinture.Text.Trim(), 0);
                            // The destination location and final flag are set on the detail before
                            // Update saves them along with the new QteRecue.
                            dtlTr.IdLocalisationDestination = idLoc;
                            dtlTr.Finale = chkboxReceptionFinale.Checked;

                            dtlTr.Update(commande);

                            // On a final receipt below the transferred quantity, the missing
                            // amount leaves the returned record and goes back to the departure
                            // location. Example: transferred 10, received 7 moves 3.
                            if (chkboxReceptionFinale.Checked && (dtlTr.QteTransfere - dtlTr.QteRecue) > 0)
                            {
                                decimal montantElim = Convert.ToDecimal(dtlTr.QteTransfere - dtlTr.QteRecue);


                                locStck.quantite -= montantElim;
                                LocalisationStock.Enregistrer2(commande, locStck, dtlTr.IdSuccursaleDestination);

                                LocalisationStock locStckDepart = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, dtlTr.IdLocalisationDepart, stock.id);

                                locStckDepart.quantite += montantElim;
                                LocalisationStock.Enregistrer2(commande, locStckDepart, dtlTr.IdSuccursaleDepart);

                            }

                            //Mettre à jour la priorité pour ce transfert

                            UpdatePrioriteEnTransfert(commande, dtlTr, locStck, ref qtecom, surplus, idsuccdest, idLoc);

                            // Once every line of the transfer is fully received, the transfer
                            // takes the status from LstStatutTransfert whose Numero is 4.
                            if (Entites.Singleton.GetInstance.GetDatabase2.GetTransfert.EstReceptionneEnEntier(commande, dtlTr.IdTransfert))
                                Entites.Singleton.GetInstance.GetDatabase2.GetTransfert.Updatestatut(commande, dtlTr.IdTransfert, Entites.Singleton.GetInstance.LstStatutTransfert.Find(s => s.Numero == 4).Id);


                        }
                        else if (commandeEnCours != null)
                        {
                            //Le numéro de commande
                            numeroTr = commandeEnCours.NoCommande;


                            // The order line is chosen by the grid's current row index, so
                            // details_commande must keep the same order as the grid rows.
                            RENSATIX.Entites.DetailCommande dtlCom = (Entites.DetailCommande)details_commande[dgvItem.CurrentRow.Index];

                            // The quantity delivered for this order line and its SequenceBv. The
                            // final check below follows the same rule as for transfers.
                            decimal qteCommandee = Entites.Singleton.GetInstance.GetDatabase2.GetReception.GetQuantiteLivreParCommande(commande, dtlCom.idLigneCommande, dtlCom.SequenceBv);


                            // Si on demande une réception finale alors la quantité reçu, incluant celle qu'on receptionne maintenant, ne peut pas être inférieure à la quantité préparée pour cette commande incluant celles ajouté par la course.

                            if (qteCommandee > 0 && chkboxReceptionFinale.Checked && (dtlCom.qteRecu + qtecom) < qteCommandee)
                            {
                                // Example: prepared 12, received 8, entering 2 gives 10 < 12, so
                                // the entry is refused.
                                if (Langue.IsAnglais())
                                {
                                    msg = "You cannot perform a final receipt because the quantity received is less than the quantity prepared for this order. You must modify the preparation slip(s) first."+ Environment.NewLine + Environment.NewLine + "Prepared quantity : "+ Methodes.DecimalToString(qteCommandee);
                                }
                                else
                                {
                                    msg = "Vous ne pouvez pas effectuer une réception finale car la quantité réceptionnée est inférieure à la quantité préparée liée à cette commande. Vous devez modifier le ou les bons de préparation d'abord." + Environment.NewLine + Environment.NewLine + "Quantité préparée : " + Methodes.DecimalToString(qteCommandee);
                                }

                                MessageBox.Show(msg, "Attention");

                                Cursor = Cursors.Default;
                                return;
                            }



                            // The product and category drive the cost decision and
                            // UpdatePrioriteEtCout. cat is null when the category is not in
                            // LstCategories2.
                            Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtlCom.idProduit);
                            Entites.Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                            stock = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, dtlCom.idStock);



                            // The user is asked only when the typed cost or transport differs from
                            // the line's values. The comparison is exact on doubles.
                            if (Methodes.champDouble(txtCout.Text) != dtlCom.cout || Methodes.champDouble(txtFraisTransport.Text) != dtlCom.fraisTransport)
                            {

                                if (Langue.IsAnglais())
                                    msg = "Do you want to save the entered cost and transportation provision in the product inventory sheet?";
                                else
                                    msg = "Voulez-vous enregistrer le coût et la provision de transport saisi dans la fiche d'inventaire du produit?";

                                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                {

                                    // The purchase cost is left as it is when the category
                                    // reserves on available quantity and the typed cost is 0.
                                    // Otherwise the old cost moves to DernierCout before being
                                    // replaced.
                                    if (!(cat != null && cat.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible && (Methodes.champDouble(txtCout.Text) == 0)))
                                    {
                                        stock.DernierCout = stock.coutAchat;
                                        stock.coutAchat = Methodes.champDouble(txtCout.Text.Trim());
                                    }

                                    // The transport provision is always replaced once the user
                                    // answers Yes.
                                    stock.prixTransport = Methodes.champDouble(txtFraisTransport.Text.Trim());

                                    stock.UpdateCoutDernierCoutEtProvision(commande);

                                    // The average cost is recomputed only for the stock record
                                    // whose numero is 0 and whose cost is not zero, weighted by
                                    // this entry's quantity.
                                    if (stock.numero == 0 && stock.coutAchat != 0)
                                        CalculerCoutMoyen(commande, dtlCom.idProduit, Convert.ToDecimal(stock.coutAchat), Convert.ToDecimal(qtecom));



                                    // The line's cost fields change only on Yes. On No the line
                                    // keeps its stored values while the typed ones still go to the
                                    // reception record.
                                    dtlCom.fraisTransport = Methodes.champDouble(txtFraisTransport.Text.Trim());
                                    dtlCom.cout = Methodes.champDouble(txtCout.Text.Trim());

                                }
                            }


                            dtlCom.etiquette = txtEtiquette.Text.Trim();
                            dtlCom.dateReception = dtpDateReception.Date;                           
                            dtlCom.ReceptionFinale = chkboxReceptionFinale.Checked;

                            // The cumulative received quantity. Reaching the ordered quantity
                            // forces the final state even when the box is unchecked. Example:
                            // ordered 10, received 7, entering 3.
                            dtlCom.qteRecu += qtecom;

                            if (dtlCom.qteRecu >= dtlCom.qteCommande)
                                dtlCom.ReceptionFinale = true;


                            // A final line not yet of type commande is switched to that type, with
                            // its planned delivery set to now.
                            if ((dtlCom.ReceptionFinale || dtlCom.qteRecu >= dtlCom.qteCommande) && dtlCom.TypeDeCommande != DetailCommande.Type.commande)
                            {
                                dtlCom.TypeDeCommande = DetailCommande.Type.commande;
                                dtlCom.dateLivraisonPrevue = DateTime.Now;
                            }
                            // Saves every change made to the line above in one call.
                            dtlCom.Enregistrer2(commande, true);

                            #region MAJ lead crm si réception finale

                            // The CRM part runs only when CRM is active and the line is final.
                            if (Entites.Singleton.GetInstance.GetCrmActif)
                            {
                                if (dtlCom.ReceptionFinale)
                                {
                                    Comptabilite.Client.Note note = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetNoteParIdLigneCommande(commande, dtlCom.idLigneCommande);

                                    if (note != null)
                                    {
                                        // Only notes of system kind nonusager are closed. They are
                                        // marked complete and active, stamped with the current
                                        // user and time, and their activity is then pushed to the
                                        // CRM.
                                        if (note.NoteDuSysteme == Comptabilite.Client.Note.NoteSysteme.nonusager)
                                        {


                                            note.StatutNote = Comptabilite.Client.Activite.Status.complete;


                                            note.DateDeModification = DateTime.Now;
                                            note.Statut = true;
                                            note.IdUsagerModif = Auth.Usager.Id;

                                            note.Update2(commande, null);

                                            Comptabilite.Client.Activite act = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParId(commande, note.IdActivite);

                                            Entites.Singleton.GetInstance.GetDatabase.GetCrm.UpdateActivite(commande, act);

                                        }

                                    }
                                }
                            }

                            #endregion

                            // Keeps the entered quantity before TraiterEnCommande changes qtecom
                            // by ref. It is used for the reception record and for
                            // UpdatePrioriteEtCout.
                            Decimal receptionActuelle = qtecom;

                            TraiterEnCommande(commande, dtlCom, ref qtecom, qtecum, idsuccdest, idLoc);


                            // The expiry date is passed only when its text is not blank; otherwise
                            // it is null.
                            DateTime? dateExpiration = null;

                            if (!string.IsNullOrWhiteSpace(dtpDateExpiration.txtDate.Text))
                                dateExpiration = dtpDateExpiration.Date;

                            Stock.UpdateLotTeintureEtDateReceptionETEtiquette(commande, stock.id, txtLotTeinture.Text, dtpDateReception.Date, txtEtiquette.Text.Trim(), dateExpiration);

                            // SequenceBv is passed so the reception ties to the same sequence used
                            // for the delivered-quantity lookup.
                            CreerLocStockReceptionEtRecLoc(commande,idLoc, dtlCom.idStock, numeroTr, dtlCom.idLigneCommande, qtecom, Reception.TypeReception.commande, receptionActuelle, gr, Methodes.champDouble(txtCout.Text.Trim()), Methodes.champDouble(txtFraisTransport.Text.Trim()), dtpDateReception.Date, txtLotTeinture.Text.Trim(), dtlCom.SequenceBv);


                            //Vérifier si une lig rec a une quantité  rec ou elle est non final si oui alors lui signifier par un message
                            //que le nombre reçu est inf au nombre commandé

                            if (dtlCom.ReceptionFinale == false)
                            {
                                // On a non-final line, the dialog opens when this entry places all
                                // of the remaining received quantity. Example: received 10, placed
                                // 4, entering 6 gives 0. The dialog gets the open command, and
                                // ShowDialog blocks until it closes.
                                if ((Methodes.champDecimal(txtQteRecu.Text) - Methodes.champDecimal(lblQtePlace.Text)) - Methodes.champDecimal(txtQuantite.Text) <= 0)
                                {
                                    //Instancier le formulaire avec les détails concerné et actionner ici les options qui regularise les surplus
                                    //et qui recoit du fournisseur ou des retours
                                    frmConfirmerReceptionPartielle frmConfReceptionPartielle = new frmConfirmerReceptionPartielle(commande, dtlCom, idLoc, qteCommandee);
                                    frmConfReceptionPartielle.ShowDialog();
                                }

                            }

                            // Runs after the reception record exists, using the entered quantity
                            // and the possibly changed qtecom.
                            UpdatePrioriteEtCout(commande,dtlCom, prod, cat, ref qtecom, idsuccdest, idLoc, receptionActuelle);

                            // A final line received below the ordered quantity loses its
                            // reservations made on the order.
                            if (dtlCom.ReceptionFinale && dtlCom.qteRecu < dtlCom.qteCommande)
                                Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.DeletePrioriteParIdLigneCommande(commande, dtlCom.idLigneCommande, Transaction.Priorite.ReserveSur.commande);



                        }

                        #region MouvementInv

                        Categories CategorieInv = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetIdCategorieParProduit(commande, stock.idProduit));

                        // Shared by both paths: a positive movement into the destination branch
                        // and location for the quantity typed in txtQuantite, not for qtecom as
                        // changed by the helpers.
                        MouvementInv Mouvement = new MouvementInv(commande, stock.idProduit, stock.id, numeroTr, string.Empty, (double)Methodes.champFloat(txtQuantite.Text), Provenance.reception, ActionPosee.creer, idsuccdest, idLoc);

                        #endregion


                        #region Mise à jour des contrôles

                        // Saves the placed quantity before lblQtePlace is updated, because the
                        // remaining amount is computed from the old value.
                        decimal qteTmpo = Methodes.champDecimal(lblQtePlace.Text);

                        lblQtePlace.Text = Methodes.DecimalToString(Methodes.champDecimal(lblQtePlace.Text) + Methodes.champDecimal(txtQuantite.Text));



                        lblTotalRecu.Text = Methodes.DecimalToString(Methodes.champDecimal(lblTotalRecu.Text) + Methodes.champDecimal(txtQuantite.Text));
                        // Remaining = received − previously placed − this entry. Example: 10, 4, 3
                        // gives placed 7 and leaves 3 in the box for the next entry.
                        txtQuantite.Text = Methodes.DecimalToString(Methodes.champDecimal(txtQteRecu.Text) - qteTmpo - Methodes.champDecimal(txtQuantite.Text));


                        // With nothing left to place, the details are cleared and the grid is
                        // reloaded through the same command, so the reload reads this
                        // transaction's own uncommitted changes.
                        if (Methodes.champDecimal(txtQuantite.Text) <= 0)
                        {
                            cmdViderChampsDetails_Click(null, null);
                            dgvItem.Rows.Clear();
                            if (transfertEnCours != null)
                                ChargerTblItemTransfert(commande);


                            else if (commandeEnCours != null)

                                RemplirTblCommande(commande);

                        }
                        else
                        {
                            // Keeps the selected row index so the same row can be selected again
                            // after the reload. This relies on the row still existing at that
                            // index.
                            int iCurrent = dgvItem.SelectedRows[0].Index;

                            txtQuantite.Focus();
                            txtQuantite.SelectAll(); ;

                            // The branch combo is re-enabled, the location is reset to its first
                            // entry, and the stock's inventory is redisplayed.
                            cmbSuccursale.Enabled = true;
                            cmboxLocalisation.SelectedIndex = 0;

                            Entites.Stock.AfficherInventaire(commande, (DataGridView)dgvInventaire, stock.id, -1);



                            // The handler is detached so that clearing, refilling and reselecting
                            // rows does not fire dgvItem_SelectionChanged. It is attached again
                            // once the selection is restored.
                            dgvItem.SelectionChanged -= new EventHandler(dgvItem_SelectionChanged);

                            dgvItem.Rows.Clear();
                            if (transfertEnCours != null)
                                ChargerTblItemTransfert(commande);


                            else if (commandeEnCours != null)

                                RemplirTblCommande(commande);

                            // Restores the selection at the saved index, with cell 1 as the
                            // current cell.
                            dgvItem.CurrentCell = dgvItem.Rows[iCurrent].Cells[1];
                            dgvItem.Rows[iCurrent].Selected = true;



                            dgvItem.SelectionChanged += new EventHandler(dgvItem_SelectionChanged);

                        }
                        #endregion








                        // The commit comes after the controls are refreshed. An exception before
                        // this point leaves the transaction uncommitted.
                        mysTransaction.Commit();
                    }
                    liaison.MySqlCommande.Connection.Close();
                }


                // The cursor is restored only on the normal path; an exception skips this line.
                Cursor = Cursors.Default;

            }

        }



        #endregion

        #endregion


    }
}
