/*
 * Handles the user events of the delivery processing form: moving a delivery or installation date,
 * closing with an unsaved-changes prompt, ribbon commands, grid header drawing and bulk selection,
 * and confirmation. The date handler writes the new date through Livraisons.UpdateStatutEtDate and
 * then inserts Notification records for the salesperson and, depending on settings, for user
 * groups. The header double-click flips shipping or preparation selection across the header lines
 * of lstLigneTransaction. It sets the shared isModify flag, which the confirm button clears after
 * a successful save and the closing handler reads to decide whether to offer Enregistrer. Every
 * message is chosen in English or French through Langue.IsAnglais.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.LivraisonsLocalisation;

namespace RENSATIX
{
    public partial class frmLivraisonTraite : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region EVENT CLASSIQUE FORM

        #region FORM

        /// <summary>
        /// Runs when the installation date picker reports a valid date. It either restores the
        /// stored date (empty input, installation before delivery, or the user declines) or saves
        /// the new date and notifies the people concerned. The occurrence it reads depends on the
        /// delivery type: livraisonAvantInstallation uses IdOccurence, and every other type uses
        /// IdOccurenceLivraison.
        /// </summary>
        private void dtpDateIns_DateValide(object sender, EventArgs e)
        {
            string msg;
            // This is the delivery occurrence (IdOccurenceLivraison). It supplies the lower bound
            // for an installation date and the no-change check further down.
            InstallationOccurence occurenceInstallation = InstallationOccurence.GetOccurenceParId(livraison.IdOccurenceLivraison);

            // An empty text box or the year-1 date counts as no date. The picker is then set back
            // to the stored date for the delivery's type, and nothing is saved.
            if (string.IsNullOrWhiteSpace(dtpDateIns.txtDate.Text) || dtpDateIns.Date.Date == new DateTime(1, 1, 1).Date)
            {
                // The handler is detached while Date is set in code, so that this reset cannot run
                // the handler again. It is reattached right after.
                dtpDateIns.DateValide -= dtpDateIns_DateValide;
                if (livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation)
                    dtpDateIns.Date = InstallationOccurence.GetDate(livraison.IdOccurenceLivraison);
                else
                    dtpDateIns.Date = InstallationOccurence.GetDate(livraison.IdOccurence);

                dtpDateIns.DateValide += dtpDateIns_DateValide;
                return;
            }
            if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
            {
                // An installation cannot come before its delivery. For example, if the delivery
                // occurrence is on the 10th and the 8th is picked, the warning is shown and the
                // picker goes back to the installation occurrence's date.
                if (occurenceInstallation != null && dtpDateIns.Date < occurenceInstallation.Date)
                {
                    if (Langue.IsAnglais())
                        msg = "You can not select an installation dated before a delivery";
                    else
                        msg = "Vous ne pouvez pas sélectionner une installation datée avant la livraison";

                    MessageBox.Show(msg, "Attention");
                    dtpDateIns.DateValide -= dtpDateIns_DateValide;
                    dtpDateIns.Date = InstallationOccurence.GetDate(livraison.IdOccurence);
                    dtpDateIns.DateValide += dtpDateIns_DateValide;
                    return;
                }
            }
            // Si les dates sont identiques rien ne change
            if (occurenceInstallation != null && occurenceInstallation.Date.Date == dtpDateIns.Date.Date)
                return;

            if (Langue.IsAnglais())
                msg = $"Do you want to postpone this {(livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation ? livraison.TypeLivraisonToString(false) : Livraisons.TypeLivraisonToString(Livraisons.TypeLivraison.installation))}?";
            else
                msg = $"Désirez-vous reporter cette {(livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation ? livraison.TypeLivraisonToString(false) : Livraisons.TypeLivraisonToString(Livraisons.TypeLivraison.installation))}?";

            // Answering No restores the stored date, with the handler detached in the same way as
            // above, and leaves the data unchanged.
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                dtpDateIns.DateValide -= dtpDateIns_DateValide;
                if (livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation)
                    dtpDateIns.Date = InstallationOccurence.GetDate(livraison.IdOccurenceLivraison);
                else
                    dtpDateIns.Date = InstallationOccurence.GetDate(livraison.IdOccurence);

                dtpDateIns.DateValide += dtpDateIns_DateValide;
                return;
            }

            Cursor = Cursors.AppStarting;
            InstallationOccurence occurence = InstallationOccurence.GetOccurenceParId(livraison.IdOccurenceLivraison);
            #region MODIF DATE DES OCCURENCES

            // Only the date that matches the delivery type gets the picked day. The other
            // occurrence is passed the year-1 value, which is the same value this handler treats
            // as no date. The current statut.Id is passed along unchanged.
            if (livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation)
                Livraisons.UpdateStatutEtDate(
                    idLiv: livraison.IdLivraison,
                    statut: statut.Id,
                    idOccIns: livraison.IdOccurence,
                    dateIns: new DateTime(1, 1, 1),
                    idOccLiv: livraison.IdOccurenceLivraison,
                    dateLiv: dtpDateIns.Date.Date,
                    prov: SuiviHoraire.Provenance.livraisonEnCours);
            else
                Livraisons.UpdateStatutEtDate(
                    idLiv: livraison.IdLivraison,
                    statut: statut.Id,
                    idOccIns: livraison.IdOccurence,
                    dateIns: dtpDateIns.Date.Date,
                    idOccLiv: livraison.IdOccurenceLivraison,
                    dateLiv: new DateTime(1, 1, 1),
                    prov: SuiviHoraire.Provenance.livraisonEnCours);

            #endregion
            #region NOTIFICATION

            // The transaction supplies the salesperson (IdUsagerVendeur) who receives each
            // notification below.
            Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(livraison.IdTransaction);
            #region Notification Service des livraison

            #region Vendeur
            // For ordinary deliveries, the salesperson is notified only when the picked day
            // differs from livraison.Date. The message shows both dates in long format.
            if (livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation && livraison.Date.Date != dtpDateIns.Date.Date)
            {
                Notification not = new Notification();
                not.AUsager = transaction.IdUsagerVendeur;
                if (Langue.IsAnglais())
                    not.Commentaire = $"This {livraison.TypeLivraisonToString(false)} dated {livraison.Date.ToLongDateString()} has been postponed to {dtpDateIns.Date.ToLongDateString()}";
                else
                    not.Commentaire = $"Cette {livraison.TypeLivraisonToString(false)} datant du {livraison.Date.ToLongDateString()} a été reportée au {dtpDateIns.Date.ToLongDateString()}";

                not.commentaireGlobal = string.Empty;
                not.Date = DateTime.Now;
                not.DeUsager = Auth.Usager.Id;
                not.numReference = livraison.Numero;
                not.typeNotification = Notification.TypeNotification.livraisonReporte;
                not.IdSuccursale = Auth.IdSuccursale;
                not.datePrevue = dtpDateIns.Date;
                // The same Notification object is reused. After this first insert, its recipient
                // fields are changed and Insert is called again, which addresses the second record
                // to a group instead of a user.
                not.Insert(true);

                // The follow-up group gets its copy only when the NotificationLivraison setting is
                // off and routing has at least one detail line for the installation occurrence.
                // AUsager is set to 0 so that this insert targets the group.
                if (!Singleton.GetInstance.Parametre.NotificationLivraison)
                {
                    if (Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParOccurence(livraison.IdOccurence).Count > 0)
                    {
                        not.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                        not.AUsager = 0;
                        not.Insert(true);
                    }
                }
            }
            #endregion
            // reporter la livraison avant l'installation
            else if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
            {
                #region Vendeur
                // Installation-type reschedule: the salesperson is told that the installation
                // moved from livraison.Date to the picked day.
                if (livraison.Date.Date != dtpDateIns.Date.Date)
                {
                    Notification not = new Notification();
                    not.AUsager = transaction.IdUsagerVendeur;
                    if (Langue.IsAnglais())
                        not.Commentaire = $"This installation dated {livraison.Date.ToLongDateString()} has been postponed to {dtpDateIns.Date.ToLongDateString()}";
                    else
                        not.Commentaire = $"Cette installation datant du {livraison.Date.ToLongDateString()} a été reportée au {dtpDateIns.Date.ToLongDateString()}";
                    not.commentaireGlobal = string.Empty;
                    not.Date = DateTime.Now;
                    not.DeUsager = Auth.Usager.Id;
                    not.numReference = livraison.Numero;
                    not.typeNotification = Notification.TypeNotification.livraisonReporte;
                    not.IdSuccursale = Auth.IdSuccursale;
                    not.datePrevue = dtpDateIns.Date;
                    not.Insert(true);
                }
                #endregion
                #region Vendeur
                // This second notice compares the delivery occurrence's date with the
                // dtpDateDeReport picker, not with dtpDateIns. Its datePrevue and message text
                // both use dtpDateDeReport.
                if (occurence != null && occurence.Date.Date != dtpDateDeReport.Date.Date)
                {
                    Notification not = new Notification();
                    not.AUsager = transaction.IdUsagerVendeur;
                    if (Langue.IsAnglais())
                        not.Commentaire = $"This delivery dated {occurence.Date.ToLongDateString()} has been postponed to {dtpDateDeReport.Date.ToLongDateString()}";
                    else
                        not.Commentaire = $"Cette livraison datant du {occurence.Date.ToLongDateString()} a été reportée au {dtpDateDeReport.Date.ToLongDateString()}";
                    not.commentaireGlobal = string.Empty;
                    not.Date = DateTime.Now;
                    not.DeUsager = Auth.Usager.Id;
                    not.numReference = livraison.Numero;
                    not.typeNotification = Notification.TypeNotification.livraisonReporte;
                    not.IdSuccursale = Auth.IdSuccursale;
                    not.datePrevue = dtpDateDeReport.Date;
                    not.Insert(true);
                    // In this branch the type is always livraisonAvantInstallation, so this block
                    // always runs once the outer condition holds. The warehouse group always gets
                    // a copy, and the follow-up group gets one only when NotificationLivraison is
                    // on.
                    if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraison ||
                        livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                    {
                        if (Singleton.GetInstance.Parametre.NotificationLivraison)
                        {
                            not.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                            not.AUsager = 0;
                            not.Insert(true);
                        }
                        not.AGroupeUsager = Notification.GroupNotification.responsableEntrepot;
                        not.AUsager = 0;
                        not.Insert(true);
                    }
                }
                #endregion
            }
            #endregion

            #endregion

            // The date box goes back to the normal window background, and RefreshLivraisonDates
            // reloads the dates shown on the form after the save.
            dtpDateIns.txtDate.BackColor = SystemColors.Window;
            RefreshLivraisonDates();

            if (Langue.IsAnglais())
                msg = "Date postponed";
            else
                msg = "Date reportée";
            // The busy cursor set before saving is restored before the final confirmation message.
            Cursor = Cursors.Default;
            MessageBox.Show(msg);
        }

        /// <summary>
        /// When isModify is set, the user is offered a save. If the user answers Yes and
        /// Enregistrer returns false, closing is cancelled so the changes stay open. Answering No
        /// lets the form close without saving.
        /// </summary>
        private void frmLivraisonTraite_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Some changes have been made to the current delivery. Do you want to save?";
                else
                    msg = "Certaines modifications ont été apporté à la livraison en cours. Désirez-vous enregistrer?";

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        e.Cancel = true;
                }
            }
        }

        #endregion

        #region RIBBON

        /// <summary>
        /// Opens the label printing settings dialog modally. No result is read back from it.
        /// </summary>
        private void qitmParamImprimante_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmParametresImpressionEtiquette form = new frmParametresImpressionEtiquette();
            form.ShowDialog();
        }

        /// <summary>
        /// After the user confirms, inserts one suiviLivraison notification to the salesperson
        /// saying the delivery is still in the warehouse. It uses line id 0 and no planned date.
        /// </summary>
        private void qitmNotifDeSuivi_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            string msg;
            if (Langue.IsAnglais())
                msg = "Would you like to send a follow-up notification to the salesperson?";
            else
                msg = "Désirez-vous envoyer une notification de suivi au vendeur?";

            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            Cursor = Cursors.AppStarting;
            Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(livraison.IdTransaction);

            Notification not = new Notification();
            not.AUsager = transaction.IdUsagerVendeur;
            if (Langue.IsAnglais())
                not.Commentaire = $"This delivery is still in the warehouse. A follow-up with the customer must be done.";
            else
                not.Commentaire = $"Cette livraison est toujours dans l'entrepôt. Un suivi avec le client doit être fait.";
            not.commentaireGlobal = string.Empty;
            not.Date = DateTime.Now;
            not.DeUsager = Auth.Usager.Id;
            not.idLigneTransaction = 0;
            not.numReference = livraison.Numero;
            not.typeNotification = Notification.TypeNotification.suiviLivraison;
            not.IdSuccursale = Auth.IdSuccursale;
            not.Insert(true);

            if (Langue.IsAnglais())
                msg = "Notification sent";
            else
                msg = "Notification envoyée";

            // The cursor is restored only after the user dismisses the confirmation message.
            MessageBox.Show(msg);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Prints shipping labels. The print dialog starts on the user's configured label printer,
        /// when one is set.
        /// </summary>
        private void qitmEtiquette_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            PrintDialog pd = new PrintDialog();

            // set printer default to config user
            if (!string.IsNullOrWhiteSpace(Auth.Usager.ImprimanteEtiquetteExpedition))
                pd.PrinterSettings.PrinterName = Auth.Usager.ImprimanteEtiquetteExpedition;

            if (pd.ShowDialog().Equals(DialogResult.Cancel))
                return;

            string title;
            string msg;
            if (Langue.IsAnglais())
            {
                title = "Number of Pallets";
                msg = "Please enter the number of pallets on which the order is prepared";
            }
            else
            {
                title = "Nombre de palette";
                msg = "Veuillez saisir le nombre de palette sur lesquels la commande est préparée";
            }

            // Asks for the pallet count, with 1 as the default. If no answer comes back, the count
            // is 0.
            frmInputBox Frm = new frmInputBox(title, msg, "", Convert.ToDecimal(1), true);
            Frm.ShowDialog();
            decimal answer = Frm.Answer.HasValue ? Frm.Answer.Value : 0;

            // The delivery and its transaction are reloaded from the database rather than taken
            // from the form's copy. The label is then built from the stored data.
            Livraisons liv = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(livraison.IdLivraison);
            Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(liv.IdTransaction);

            Impression.XtraEtiquetteExpedition xtra = new Impression.XtraEtiquetteExpedition(liv, transaction, answer, Langue.IsAnglais(), Auth.IdSuccursale);
            xtra.PrinterName = pd.PrinterSettings.PrinterName;
            xtra.CreateDocument();

            // The document is built once and printed once per copy chosen in the print dialog. For
            // example, 3 copies gives three Print calls, and a count of 0 prints nothing.
            decimal qte = Convert.ToDecimal(pd.PrinterSettings.Copies);
            while (qte > 0)
            {
                xtra.Print(pd.PrinterSettings.PrinterName);
                qte--;
            }
        }

        /// <summary>
        /// After the modification list dialog closes, the icon is recomputed from the
        /// livraisonModifier notifications for this delivery number.
        /// </summary>
        private void qitmLivraisonModifie_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmLstLivraisonModifie frm = new frmLstLivraisonModifie(livraison.IdLivraison, livraison.Numero);
            frm.ShowDialog();

            List<Notification> lstNotif = Singleton.GetInstance.GetDatabase.GetNotification.GetLstNotificationParNumReferenceEtType(livraison.Numero, Notification.TypeNotification.livraisonModifier);

            // The icon is green when every notification has ModificationFaite set. An empty list
            // also gives green, because 0 >= 0.
            if (lstNotif.Count(n => n.ModificationFaite) >= lstNotif.Count)
                qitmLivraisonModifie.Icon = Properties.Resources.exclamationgreenico;
            else
                qitmLivraisonModifie.Icon = Properties.Resources.exclamationico;
        }

        #endregion

        #region DATAGRIPVIEW

        /// <summary>
        /// Only the header cells of the two checkbox columns are drawn by hand. Data rows and other
        /// columns return early and keep the default painting.
        /// </summary>
        private void dgvLigneLivraison_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1)
                return;
            if (!(dgvLigneLivraison.Columns[e.ColumnIndex].Name == "ColSelectionner" || dgvLigneLivraison.Columns[e.ColumnIndex].Name == "ColSelectionnerQtePrepare"))
                return;

            e.PaintBackground(e.ClipBounds, false);

            Point picLocation = e.CellBounds.Location;

            // The image is centred horizontally in the cell. For example, a 60 px cell and a 16 px
            // image give an offset of (60 - 16) / 2 = 22 px from the cell's left edge.
            int picWidth = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
            picLocation.X += picWidth;
            picLocation.Y += (dgvLigneLivraison.Columns[e.ColumnIndex].HeaderCell.Size.Height / 2) - 7;
            imgColumnHeader.Draw(e.Graphics, picLocation, 0);

            // Setting Handled stops the grid from painting the default header over the image.
            e.Handled = true;
        }

        /// <summary>
        /// A left double-click on one of the two checkbox headers selects or clears a whole column.
        /// Nothing happens when there are no transaction lines.
        /// </summary>
        private void dgvLigneLivraison_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.Clicks != 2 || lstLigneTransaction == null || lstLigneTransaction.Count <= 0)
                return;

            switch (dgvLigneLivraison.Columns[e.ColumnIndex].Name)
            {
                case "ColSelectionner":
                    {
                        if (!lstLigneTransaction.Any(l => (l.StrikeoutExpedie == false) && l.TypeLine == Traite.TypeLigne.entete))
                            return;

                        Parametre param = new Parametre();

                        // The new state is the opposite of the first eligible header line's state,
                        // and it is applied to all of them. For example, if the first unstruck
                        // line is selected, every unstruck header line is cleared.
                        bool state = lstLigneTransaction.First(l => !l.StrikeoutExpedie && l.TypeLine == Traite.TypeLigne.entete).SelectionneExpedie;
                        bool EnCommande = false;
                        lstLigneTransaction.FindAll(l => !l.StrikeoutExpedie && l.TypeLine == Traite.TypeLigne.entete).ForEach(l =>
                        {
                            l.SelectionneExpedie = !state;
                            if (l.SelectionneExpedie)
                            {
                                // On vérifie si il y as une préparation retenue sinon on prend la quantité livré par le vendeur
                                if (l.QteReellePrepare > 0 && l.QteReelleExpedie <= l.QteReellePrepare)
                                    l.QteReelleExpedie = l.QteReellePrepare;
                                else
                                {
                                    // Any detail line of the same line, branch and transaction
                                    // line in the enCommande location prevents automatic shipping.
                                    // The box is cleared, and the warning below is shown once.
                                    if (lstLigneTransaction.Count(d => (d.TypeLine == Traite.TypeLigne.detail) && d.Ligne == l.Ligne && d.IdSuccursale == l.IdSuccursale && d.IdLigneTransaction == l.IdLigneTransaction
                                        && d.TypeLocalisation == Localisation.Type.enCommande) > 0)
                                    {
                                        l.SelectionneExpedie = false;
                                        EnCommande = true;
                                    }
                                    else
                                    {
                                        // If preparation is required before shipping, an
                                        // unprepared line is unchecked. Otherwise it ships the
                                        // quantity the salesperson delivered.
                                        if (param.ObligerPreparationAvantExpedition)
                                        {
                                            l.SelectionneExpedie = false;
                                        }
                                        else
                                        {
                                            l.QteReelleExpedie = l.QteLivreParVendeur;
                                        }
                                    }
                                }
                                // qteExpedieModifie is a single form field written for each line
                                // in turn. It is set here even when the line was unchecked just
                                // above, and the last line processed decides its final value.
                                qteExpedieModifie = true;
                            }
                            else
                            {
                                // When unchecking, the quantity goes back to the stored
                                // non-shipped record for this line and branch, or to 0 if there is
                                // none.
                                Traite recupQteNonExped = Traite.GetNonExp(livraison.IdLivraison, l.IdLigneTransaction, l.IdSuccursale);

                                if (recupQteNonExped != null)
                                    l.QteReelleExpedie = recupQteNonExped.QteReelleExpedie;
                                else
                                    l.QteReelleExpedie = 0;

                                qteExpedieModifie = false;
                            }
                        });
                        
                        if(EnCommande == true)
                        {
                            string msg = "";
                            if (Langue.IsAnglais())
                            {
                                msg = "Some quantities cannot be shipped because they are in the “On Order” location. You must prepare or ship them manually by checking each of the boxes.";
                            }
                            else
                            {
                                msg = "Certaines quantités ne peuvent pas être expédiées car elles sont dans la localisation « En Commande ». Vous devez les préparer ou les expédier manuellement en cochant chacune des cases.";
                            }
                            MessageBox.Show(msg);
                        }
                    }
                    break;
                case "ColSelectionnerQtePrepare":
                    {
                        if (!lstLigneTransaction.Any(l => (l.StrikeoutPrepare == false) && l.TypeLine == Traite.TypeLigne.entete))
                            return;

                        bool state = lstLigneTransaction.First(l => !l.StrikeoutPrepare && l.TypeLine == Traite.TypeLigne.entete).SelectionnePrepare;

                        lstLigneTransaction.FindAll(l => !l.StrikeoutPrepare && l.TypeLine == Traite.TypeLigne.entete).ForEach(l =>
                        {
                            l.SelectionnePrepare = !state;
                            if (l.SelectionnePrepare)
                            {
                                // Checking a preparation box fills the prepared quantity with the
                                // quantity the salesperson delivered. Unchecking it restores the
                                // stored value, or 0 when there is none.
                                l.QteReellePrepare = l.QteLivreParVendeur;
                                qtePrepareeModifie = true;
                            }
                            else
                            {
                                Traite recupQteNonExped = Traite.GetNonExp(livraison.IdLivraison, l.IdLigneTransaction, l.IdSuccursale);

                                if (recupQteNonExped != null)
                                    l.QteReellePrepare = recupQteNonExped.QteReellePrepare;
                                else
                                    l.QteReellePrepare = 0;

                                qtePrepareeModifie = false;
                            }
                        });
                    }
                    break;
                default:
                    break;
            }

            // Any column that reaches this point, including other columns through the default
            // case, enables Confirm and marks the form as modified.
            dgvLigneLivraison.Refresh();
            btnConfirmer.Enabled = true;
            isModify = true;
        }

        #endregion

        #region BOUTON

        /// <summary>
        /// Index 0 of the branch list means no specific branch, so idSuccursale stays 0.
        /// </summary>
        private void btnConfirmer_Click(object sender, EventArgs e)
        {
            int idSuccursale = 0;
            if (cmbSuccursale.SelectedIndex > 0)
                idSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);

            // With no lines and no stored records for the delivery, the status with Numero 4 is
            // selected and step 4 is triggered directly, with null sender and args. Otherwise a
            // successful save reloads the delivery and its status and refreshes the form.
            if (lstLigneTransaction.Count == 0 && Traite.GetLstTraiteParLivraison(livraison.IdLivraison, idSuccursale).Count == 0)
            {
                statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4);
                lblEtape4_Click(null, null);
            }
            else
            {
                if (Enregistrer())
                {
                    livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(livraison.IdLivraison);

                    statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == livraison.Statut);

                    AfficherLivraison();

                    RemplirTbl(true);

                    btnConfirmer.Enabled = false;
                    // After a successful save, Confirm is disabled and isModify is cleared, so
                    // closing no longer asks to save.
                    isModify = false;
                }
            }
        }

        #endregion

        #region LIVRAISON TARITE FORM

        /// <summary>
        /// An attached DataError handler, even an empty one, stops the DataGridView from showing
        /// its default error dialog when a cell value cannot be handled.
        /// </summary>
        private void dgvLigneLivraison_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
        }

        #endregion

        #endregion
    }
}
