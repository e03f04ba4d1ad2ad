/*
 * Handles the order grid of the form, with every grid row read by index from lstCommandeEnCours,
 * so that list and the grid rows must stay aligned one-to-one. CellFormatting styles each cell
 * from three things: the column, the shared mode field modeencours (entete for collapsed, detaille
 * for expanded), and whether the row is a header or a detail line. Clicks either open the order
 * form or act on a line's modification-request notification. Expanding a header removes every
 * detail row, inserts that order's lines after it, and optionally merges in line data fetched from
 * the supplier. Every change to the list is followed by ChargerTblCommandeEnCours, restoring the
 * scroll position where it is still valid, and a refresh and relayout.
 */
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CatalalogueProduitFournisseur;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmProduitACommander : QRibbonForm
    {
        #region EVENT

        #region dgvCommande
        /// <summary>
        /// Chooses a font and colors per cell from the CommandeFournisseur at the same index in
        /// lstCommandeEnCours. The status column is handled in the first branch and every other
        /// column in the else branch, so a status cell never also gets the generic header or detail
        /// styling.
        /// </summary>
        private void dgvCommande_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The column header row reports RowIndex -1 and is left with its default style.
            if (e.RowIndex > -1)
            {
                // Grid rows past the end of the list keep the default style instead of causing an
                // index error on lstCommandeEnCours.
                if (e.RowIndex < lstCommandeEnCours.Count)
                {
                    CommandeFournisseur obj = (CommandeFournisseur)lstCommandeEnCours[e.RowIndex];
                    // On every row type, order-number cells take the link look (refFont and
                    // HotTrack color), matching the click handlers that open the order from this
                    // column.
                    if (dgvCommande.Columns[e.ColumnIndex].Name == ColNumeroComm.Name)
                    {
                        e.CellStyle.Font = refFont;
                        e.CellStyle.ForeColor = System.Drawing.SystemColors.HotTrack;
                    }

                    if (dgvCommande.Columns[e.ColumnIndex].Name == ColStatutComm.Name)
                    {
                        // An expanded header's status cell is bold on a shaded background whatever
                        // its request status, so it matches the rest of the expanded header row
                        // styled further down.
                        if (modeencours == ModeTransaction.detaille && obj.TypeDeLigne == CommandeFournisseur.TypeLigne.entete) //Quand Expand
                        {
                            e.CellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                            e.CellStyle.BackColor = SystemColors.GradientInactiveCaption;
                        }
                        else if (modeencours == ModeTransaction.entete
                                 && obj.TypeDeLigne == CommandeFournisseur.TypeLigne.entete)
                        {
                            // A collapsed header has no single request status, only
                            // DemandeModificationString summarizing its lines, so each status is
                            // tested with ContientDemandeModification. The first matching branch
                            // wins: rejected is checked first, then pending, then approved. A
                            // header holding both a rejected and a pending request therefore shows
                            // the rejected color.
                            if (CommandeFournisseur.ContientDemandeModification(Entites.DetailCommande.DemandeModification.StatutDemande.annulationrejette, obj.DemandeModificationString) || CommandeFournisseur.ContientDemandeModification(Entites.DetailCommande.DemandeModification.StatutDemande.modificationrejette, obj.DemandeModificationString))
                            {
                                e.CellStyle.BackColor = Util.GetCouleurTextbox;
                                e.CellStyle.ForeColor = System.Drawing.SystemColors.HotTrack;
                                e.CellStyle.Font = refFont;
                            }
                            else if (CommandeFournisseur.ContientDemandeModification(Entites.DetailCommande.DemandeModification.StatutDemande.demandeannulation, obj.DemandeModificationString) || CommandeFournisseur.ContientDemandeModification(Entites.DetailCommande.DemandeModification.StatutDemande.demandemodification, obj.DemandeModificationString))
                            {
                                e.CellStyle.BackColor = Color.Yellow;
                                e.CellStyle.ForeColor = System.Drawing.SystemColors.HotTrack;
                                e.CellStyle.Font = refFont;
                            }
                            else if (CommandeFournisseur.ContientDemandeModification(Entites.DetailCommande.DemandeModification.StatutDemande.annulationapprouve, obj.DemandeModificationString) || CommandeFournisseur.ContientDemandeModification(Entites.DetailCommande.DemandeModification.StatutDemande.modificationapprouve, obj.DemandeModificationString))
                            {
                                e.CellStyle.BackColor = Color.LightGreen;
                                e.CellStyle.ForeColor = System.Drawing.SystemColors.HotTrack;
                                e.CellStyle.Font = refFont;
                            }
                        }

                        // A detail row in expanded mode starts from the Window background. A line
                        // whose StatutDeLaDemande is na keeps that background and the default
                        // font.
                        if (modeencours == ModeTransaction.detaille && obj.TypeDeLigne == CommandeFournisseur.TypeLigne.detail)
                        {
                            e.CellStyle.BackColor = SystemColors.Window;
                            if (obj.StatutDeLaDemande != DetailCommande.DemandeModification.StatutDemande.na)
                            {
                                // Both kinds of pending request are yellow, but only a
                                // cancellation request gets the link look, because
                                // CellContentClick offers an action (withdrawing it) for
                                // demandeannulation and none for demandemodification.
                                if (obj.StatutDeLaDemande == DetailCommande.DemandeModification.StatutDemande.demandeannulation || obj.StatutDeLaDemande == DetailCommande.DemandeModification.StatutDemande.demandemodification)
                                {
                                    e.CellStyle.BackColor = Color.Yellow;
                                    if (obj.StatutDeLaDemande == DetailCommande.DemandeModification.StatutDemande.demandeannulation)
                                    {
                                        e.CellStyle.Font = refFont;
                                        e.CellStyle.ForeColor = System.Drawing.SystemColors.HotTrack;
                                    }
                                }
                                else if (obj.StatutDeLaDemande == DetailCommande.DemandeModification.StatutDemande.annulationapprouve || obj.StatutDeLaDemande == DetailCommande.DemandeModification.StatutDemande.modificationapprouve)
                                {
                                    e.CellStyle.BackColor = System.Drawing.Color.LightGreen;
                                    e.CellStyle.Font = refFont;
                                    e.CellStyle.ForeColor = System.Drawing.SystemColors.HotTrack;
                                }
                                else if (obj.StatutDeLaDemande == DetailCommande.DemandeModification.StatutDemande.annulationrejette || obj.StatutDeLaDemande == DetailCommande.DemandeModification.StatutDemande.modificationrejette)
                                {
                                    e.CellStyle.BackColor = Util.GetCouleurTextbox;
                                    e.CellStyle.Font = refFont;
                                    e.CellStyle.ForeColor = System.Drawing.SystemColors.HotTrack;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Cells of a collapsed header in columns other than status get a plain
                        // 9-point font; the order-number column is excluded so it keeps refFont.
                        if (modeencours == ModeTransaction.entete &&
                            obj.TypeDeLigne == CommandeFournisseur.TypeLigne.entete) //Avant Expand
                        {
                            if (dgvCommande.Columns[e.ColumnIndex].Name != ColNumeroComm.Name
                                     && dgvCommande.Columns[e.ColumnIndex].Name != ColStatutComm.Name)
                                e.CellStyle.Font = new Font("Microsoft Sans Serif", 9);
                        }
                        else if (modeencours == ModeTransaction.detaille &&
                                 obj.TypeDeLigne == CommandeFournisseur.TypeLigne.entete) //Quand Expand
                        {
                            // Every cell of the expanded header is bold except the order number,
                            // which keeps the link font, and the whole row gets the shaded
                            // background so the header stands apart from its detail lines.
                            if (dgvCommande.Columns[e.ColumnIndex].Name != ColNumeroComm.Name)
                                e.CellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);

                            e.CellStyle.BackColor = SystemColors.GradientInactiveCaption;
                        }
                        else if (modeencours == ModeTransaction.detaille
                                 && obj.TypeDeLigne == CommandeFournisseur.TypeLigne.detail)
                        {
                            // Wheat marks lines that exist only at the supplier, which are the
                            // rows CellClick builds with ItemExistanteChezFournisseurSeulement
                            // set. Every other detail line gets the Window background.
                            if (obj.ItemExistanteChezFournisseurSeulement)
                                e.CellStyle.BackColor = Color.Wheat;
                            else
                                e.CellStyle.BackColor = SystemColors.Window;

                            // The ship-date cell is highlighted in three cases: the supplier
                            // status is set and differs from ours ignoring case; the supplier
                            // status is empty while ours is set; or the shipping date and the
                            // planned receipt date fall on different calendar days.
                            if (dgvCommande.Columns[e.ColumnIndex].Name == ColDateExpeditionComm.Name)
                            {
                                if (!string.IsNullOrWhiteSpace(obj.StatutFournisseur)
                                    && obj.Statut.ToLower() != obj.StatutFournisseur.ToLower())
                                {
                                    e.CellStyle.BackColor = Util.GetCouleurTextbox;
                                }
                                else if (string.IsNullOrEmpty(obj.StatutFournisseur)
                                    && !string.IsNullOrWhiteSpace(obj.Statut))
                                {
                                    e.CellStyle.BackColor = Util.GetCouleurTextbox;
                                }
                                else if (obj.DateExpedition.HasValue && obj.DateExpedition.Value.Date != obj.DateReceptionPrevue.Date)
                                {
                                    e.CellStyle.BackColor = Util.GetCouleurTextbox;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts on a click inside a cell's content. On a header's order number it opens the order
        /// modally. On a detail line's status it acts on that line's request notification. On a
        /// header's status it expands the header when its summary holds a request.
        /// </summary>
        private void dgvCommande_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                if (e.RowIndex < lstCommandeEnCours.Count)
                {
                    CommandeFournisseur commandeAAfficher = lstCommandeEnCours[e.RowIndex];
                    // The order is reloaded from the database by Id, not taken from the grid row;
                    // a null result leaves the grid untouched.
                    if (commandeAAfficher.TypeDeLigne == CommandeFournisseur.TypeLigne.entete
                        && dgvCommande.Columns[e.ColumnIndex].Name == ColNumeroComm.Name)
                    {
                        CommandeFournisseur commande = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(lstCommandeEnCours[e.RowIndex].Id, null, null, true);
                        if (commande == null)
                            return;

                        var frm = new frmBonDeCommande(commande, frmBonDeCommande.Provenance.historique, false);
                        // ShowDialog blocks until the order form closes, and only then is the grid
                        // reloaded with true, so changes made in the form show up.
                        frm.ShowDialog();
                        ChargerTblCommandeEnCours(true);
                    }
                    else if (dgvCommande.Columns[e.ColumnIndex].Name == ColStatutComm.Name)
                    {
                        // For detail lines the action depends on StatutDeLaDemande; the
                        // demandemodification and na statuses fall through every branch and do
                        // nothing.
                        if (commandeAAfficher.TypeDeLigne == CommandeFournisseur.TypeLigne.detail)
                        {
                            if (commandeAAfficher.StatutDeLaDemande == Entites.DetailCommande.DemandeModification.StatutDemande.annulationrejette || commandeAAfficher.StatutDeLaDemande == Entites.DetailCommande.DemandeModification.StatutDemande.modificationrejette)
                            {
                                // The request record is looked up by the line's IdLigneCommande.
                                // If it is missing, or for a rejection if its comment is blank, no
                                // message is shown.
                                Entites.DetailCommande.DemandeModification dcd = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeDemandeParId(commandeAAfficher.IdLigneCommande);
                                if (dcd != null)
                                {
                                    if (!string.IsNullOrWhiteSpace(dcd.CommentaireRejet))
                                    {
                                        string message = dcd.CommentaireRejet;
                                        // The message shows the rejection comment, then a blank
                                        // line, then the question in the UI language.
                                        message += Environment.NewLine + Environment.NewLine;

                                        if (Langue.IsAnglais())
                                            message += "Do you want to delete this notification??";
                                        else
                                            message += "Désirez-vous supprimer cette notification?";

                                        // Only a Yes answer clears the notification. Both the
                                        // in-memory row and the stored request are set to na, the
                                        // request is persisted with Update, and the grid is
                                        // reloaded so the color goes away.
                                        if (MessageBox.Show(message, Langue.IsAnglais() ? "Comment" : "Commentaire", MessageBoxButtons.YesNo, MessageBoxIcon.Information).Equals(DialogResult.Yes))
                                        {
                                            commandeAAfficher.StatutDeLaDemande = Entites.DetailCommande.DemandeModification.StatutDemande.na;
                                            dcd.StatutDeLaDemande = Entites.DetailCommande.DemandeModification.StatutDemande.na;
                                            dcd.Update();

                                            ChargerTblCommandeEnCours(true);
                                        }

                                    }
                                }
                            }
                            else if (commandeAAfficher.StatutDeLaDemande == Entites.DetailCommande.DemandeModification.StatutDemande.modificationapprouve
                                ||
                                commandeAAfficher.StatutDeLaDemande == Entites.DetailCommande.DemandeModification.StatutDemande.annulationapprouve)
                            {
                                // An approved request is cleared the same way as a rejected one,
                                // but the message only asks for confirmation and shows no comment.
                                Entites.DetailCommande.DemandeModification dcd = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeDemandeParId(commandeAAfficher.IdLigneCommande);
                                if (dcd != null)
                                {
                                    string message = string.Empty;

                                    if (Langue.IsAnglais())
                                        message += "Do you want to delete this notification?";
                                    else
                                        message += "Désirez-vous supprimer cette notification?";

                                    if (MessageBox.Show(message, Langue.IsAnglais() ? "Attention" : "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes))
                                    {
                                        commandeAAfficher.StatutDeLaDemande = Entites.DetailCommande.DemandeModification.StatutDemande.na;
                                        dcd.StatutDeLaDemande = Entites.DetailCommande.DemandeModification.StatutDemande.na;
                                        dcd.Update();

                                        ChargerTblCommandeEnCours(true);
                                    }
                                }
                            }
                            else if (commandeAAfficher.StatutDeLaDemande == Entites.DetailCommande.DemandeModification.StatutDemande.demandeannulation)
                            {
                                string message;
                                if (Langue.IsAnglais())
                                {
                                    message = "Do you wish to cancel this cancellation request? ";
                                }
                                else
                                {
                                    message = "Désirez-vous annuler cette demande d'annulation?";
                                }
                                // After confirmation, withdrawing a pending cancellation needs the
                                // supplier's agreement. The code walks from the detail line to its
                                // order (dc.idCommande), then to the distributor order through
                                // cf.IdLigneCommande, then to the supplier by number and its
                                // catalogue configuration. Any null along the way stops silently
                                // with nothing changed.
                                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                {
                                    Entites.DetailCommande dc = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(commandeAAfficher.IdLigneCommande);

                                    if (dc != null)
                                    {
                                        CommandeFournisseur cf = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(dc.idCommande, null, null, true);
                                        if (cf != null)
                                        {
                                            CommandeFournisseur.CommandeDistributeur fccc = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeDistributeurParId(cf.IdLigneCommande);
                                            if (fccc != null)
                                            {
                                                Comptabilite.Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(cf.Fournisseur);
                                                // When no supplier matches the number, the
                                                // configuration is set to null without a second
                                                // query, which ends the chain at the next check.
                                                Comptabilite.Fournisseur.CatalogueFournisseur ctlf = f == null ? null : Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseur(f.IdFournisseur);

                                                if (ctlf != null)
                                                {
                                                    // Only suppliers with an activation key and a
                                                    // supplier type accepted by FournisseurRensatix are
                                                    // contacted.
                                                    if (!string.IsNullOrWhiteSpace(ctlf.CleActivation) && Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurRensatix(ctlf.TypeFournisseur))
                                                    {
                                                        // The local status is cleared only when the supplier
                                                        // call returns true; on false the line stays yellow.
                                                        // Convert.ToInt32 throws if fccc.Id is out of the
                                                        // Int32 range.
                                                        if (CatalogueProduit.DemandeAnnulationLigneDetailFournisseur(ctlf.TypeFournisseur, ctlf, Convert.ToInt32(fccc.Id), commandeAAfficher.IdLigneCommande, string.Empty, true))
                                                        {
                                                            commandeAAfficher.StatutDeLaDemande = Entites.DetailCommande.DemandeModification.StatutDemande.na;

                                                            // The request record is fetched again here because
                                                            // this branch only loaded the detail line and order
                                                            // records, not the request.
                                                            Entites.DetailCommande.DemandeModification dcd = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeDemandeParId(commandeAAfficher.IdLigneCommande);
                                                            dcd.StatutDeLaDemande = Entites.DetailCommande.DemandeModification.StatutDemande.na;
                                                            dcd.Update();

                                                            ChargerTblCommandeEnCours(true);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        else if (commandeAAfficher.TypeDeLigne == CommandeFournisseur.TypeLigne.entete)
                        {
                            // A header expands from its status cell only when its summary string
                            // contains one of six statuses: pending cancellation or modification,
                            // rejected cancellation or modification, approved cancellation or
                            // modification. Any other header status cell click does nothing.
                            if (CommandeFournisseur.ContientDemandeModification(Entites.DetailCommande.DemandeModification.StatutDemande.demandeannulation, commandeAAfficher.DemandeModificationString) || CommandeFournisseur.ContientDemandeModification(Entites.DetailCommande.DemandeModification.StatutDemande.demandemodification, commandeAAfficher.DemandeModificationString)
                            || CommandeFournisseur.ContientDemandeModification(Entites.DetailCommande.DemandeModification.StatutDemande.annulationrejette, commandeAAfficher.DemandeModificationString) || CommandeFournisseur.ContientDemandeModification(Entites.DetailCommande.DemandeModification.StatutDemande.modificationrejette, commandeAAfficher.DemandeModificationString) || CommandeFournisseur.ContientDemandeModification(Entites.DetailCommande.DemandeModification.StatutDemande.modificationapprouve, commandeAAfficher.DemandeModificationString)
                            || CommandeFournisseur.ContientDemandeModification(Entites.DetailCommande.DemandeModification.StatutDemande.annulationapprouve, commandeAAfficher.DemandeModificationString))
                            {
                                // The first visible row is saved before the list changes so the
                                // view can be put back after the grid is rebuilt.
                                int iCurrentRowIndex = dgvCommande.FirstDisplayedScrollingRowIndex;
                                modeencours = ModeTransaction.detaille;
                                // Only one header is expanded at a time: every detail row is
                                // removed and every Expanded flag cleared before this header's
                                // lines are added.
                                lstCommandeEnCours.RemoveAll(d => d.TypeDeLigne == CommandeFournisseur.TypeLigne.detail);
                                lstCommandeEnCours.ForEach(es => { if (es.Expanded) es.Expanded = false; });
                                // The header's index is taken after the removal, because removing
                                // detail rows above it shifts its position.
                                int index = lstCommandeEnCours.IndexOf(commandeAAfficher);
                                List<CommandeFournisseur> detail = Singleton.GetInstance.GetDatabase.GetCommande.GetLstDetailPourCatalogueFournisseur(commandeAAfficher.Id, Langue.IsAnglais());
                                // Supplier data is merged only when a catalogue module is active,
                                // the order has a distributor order id, and the supplier's
                                // configuration has an activation key and a type that
                                // FournisseurRensatix accepts. A non-numeric OrderId_Distributeur
                                // makes Convert.ToInt32 throw.
                                if ((Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Singleton.GetInstance.GetModuleCatalogueInterneActif) && !string.IsNullOrWhiteSpace(commandeAAfficher.OrderId_Distributeur))
                                {
                                    Comptabilite.Fournisseur.CatalogueFournisseur cf = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseur(commandeAAfficher.IdFournisseur);
                                    if (cf != null)
                                    {
                                        if (!string.IsNullOrWhiteSpace(cf.CleActivation) && Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurRensatix(cf.TypeFournisseur))
                                        {
                                            List<Transaction.Detail> t = CatalogueProduit.GetLstDetailTransactionParIdTransaction(cf.GetCompagnie, cf.CleActivation, Convert.ToInt32(commandeAAfficher.OrderId_Distributeur));
                                            foreach (CommandeFournisseur item in detail)
                                            {
                                                // Here supplier lines are matched on item.Id against
                                                // IdDetailCommandeClient. A local line with no match
                                                // keeps its database values unchanged.
                                                Transaction.Detail a = t.Find(c => c.IdDetailCommandeClient == item.Id);
                                                if (a == null)
                                                    continue;

                                                // Of the supplier statuses, avisera and backorder go
                                                // through SetStatutFournisseur with the matching
                                                // DetailCommande.Type, and auport and entransit are
                                                // converted to text in the UI language. Any other
                                                // value leaves StatutFournisseur as it was.
                                                if (a.StatutDeLaCommande.HasValue)
                                                {
                                                    if (a.StatutDeLaCommande.Value == Transaction.Detail.StatutCommande.avisera)
                                                        item.SetStatutFournisseur(DetailCommande.Type.avisera, Langue.IsAnglais());
                                                    else if (a.StatutDeLaCommande.Value == Transaction.Detail.StatutCommande.backorder)
                                                        item.SetStatutFournisseur(DetailCommande.Type.backorder, Langue.IsAnglais());
                                                    else if (a.StatutDeLaCommande.Value == Transaction.Detail.StatutCommande.auport)
                                                        item.StatutFournisseur = Transaction.Detail.StatutCommandeToString(Transaction.Detail.StatutCommande.auport, Langue.IsAnglais());
                                                    else if (a.StatutDeLaCommande.Value == Transaction.Detail.StatutCommande.entransit)
                                                        item.StatutFournisseur = Transaction.Detail.StatutCommandeToString(Transaction.Detail.StatutCommande.entransit, Langue.IsAnglais());
                                                }

                                                // The supplier's shipping date replaces ours unless
                                                // its status is avisera; a line with no status but a
                                                // date still takes the date.
                                                if (a.DateExpedition.HasValue && (!a.StatutDeLaCommande.HasValue || !(a.StatutDeLaCommande.Value == Transaction.Detail.StatutCommande.avisera)))
                                                    item.DateExpedition = a.DateExpedition;

                                                // The comment is replaced by the supplier note
                                                // whatever that note holds.
                                                item.Commentaire = a.Note;
                                            }
                                        }
                                    }
                                }
                                // The lines go directly after their header, in the order the list
                                // was built.
                                lstCommandeEnCours.InsertRange(index + 1, detail);
                                commandeAAfficher.Expanded = true;
                                ChargerTblCommandeEnCours(false);
                                // The saved scroll position is restored only if it is past the
                                // first row and still inside the new list; 0 needs nothing
                                // restored.
                                if (iCurrentRowIndex > 0 && iCurrentRowIndex < lstCommandeEnCours.Count)
                                    dgvCommande.FirstDisplayedScrollingRowIndex = iCurrentRowIndex;

                                this.Refresh();
                                RefreshVisuel();
                                // The size-changed handler is called directly with null sender and
                                // arguments to relayout the form after rows were added.
                                frmProduitACommander_SizeChanged(null, null);

                                // Nothing remains to run after the expansion, so the handler ends
                                // here.
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the order form for a double-click on a header's order number. Unlike the content
        /// click, the form is shown non-modally as a child of this form's MDI parent, and the grid
        /// is not reloaded when it closes.
        /// </summary>
        private void dgvCommande_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstCommandeEnCours.Count
                && dgvCommande.Columns[e.ColumnIndex].Name == ColNumeroComm.Name
                && lstCommandeEnCours[e.RowIndex].TypeDeLigne == CommandeFournisseur.TypeLigne.entete)
            {
                // The order is reloaded fresh from the database by Id; a null result opens
                // nothing.
                CommandeFournisseur commande = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(lstCommandeEnCours[e.RowIndex].Id, null, null, true);
                if (commande == null)
                    return;

                var frm = new frmBonDeCommande(commande, frmBonDeCommande.Provenance.historique, false);
                frm.MdiParent = this.MdiParent;
                frm.Show();
            }
        }

        private void dgvCommande_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the plus column toggles expansion, and only on header rows; a click on a detail
            // row's plus cell returns at once.
            if (e.RowIndex > -1 && e.RowIndex < lstCommandeEnCours.Count && dgvCommande.Columns[e.ColumnIndex].Name == ColPlusComm.Name)
            {
                //Pour ne pas tout réafficher avec un expand/collapse on mémorise des truc
                CommandeFournisseur commandeAAfficher = lstCommandeEnCours[e.RowIndex];
                if (commandeAAfficher.TypeDeLigne != CommandeFournisseur.TypeLigne.entete)
                    return;

                // The first visible row is saved so the view stays in place after the grid is
                // rebuilt.
                int iCurrentRowIndex = dgvCommande.FirstDisplayedScrollingRowIndex;

                if (commandeAAfficher.Expanded)
                {
                    // Collapsing returns to entete mode and removes every detail row, so no order
                    // stays expanded.
                    modeencours = ModeTransaction.entete;
                    lstCommandeEnCours.RemoveAll(d => d.TypeDeLigne == CommandeFournisseur.TypeLigne.detail);
                    lstCommandeEnCours.ForEach(es => { if (es.Expanded) es.Expanded = false; });
                    commandeAAfficher.Expanded = false;
                }
                else
                {
                    // Expanding switches to detaille mode and first clears every other expansion,
                    // so only this header's lines are shown.
                    modeencours = ModeTransaction.detaille;
                    lstCommandeEnCours.RemoveAll(d => d.TypeDeLigne == CommandeFournisseur.TypeLigne.detail);
                    lstCommandeEnCours.ForEach(es => { if (es.Expanded) es.Expanded = false; });
                    // The index is taken after the removal so the insertion point matches the
                    // shortened list.
                    int index = lstCommandeEnCours.IndexOf(commandeAAfficher);
                    List<CommandeFournisseur> detail = Singleton.GetInstance.GetDatabase.GetCommande.GetLstDetailPourCatalogueFournisseur(commandeAAfficher.Id, Langue.IsAnglais());
                    // Supplier data is merged under the same conditions as in the status-click
                    // expansion: an active catalogue module, a distributor order id, and a
                    // supplier configuration with an activation key and a type that
                    // FournisseurRensatix accepts.
                    if ((Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Singleton.GetInstance.GetModuleCatalogueInterneActif) && !string.IsNullOrWhiteSpace(commandeAAfficher.OrderId_Distributeur))
                    {
                        Comptabilite.Fournisseur.CatalogueFournisseur cf = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseur(commandeAAfficher.IdFournisseur);
                        if (cf != null)
                        {
                            if (!string.IsNullOrWhiteSpace(cf.CleActivation) && Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurRensatix(cf.TypeFournisseur))
                            {
                                List<Transaction.Detail> t = CatalogueProduit.GetLstDetailTransactionParIdTransaction(cf.GetCompagnie, cf.CleActivation, Convert.ToInt32(commandeAAfficher.OrderId_Distributeur));

                                //Couleur jaune, statut etc item dans notre liste
                                foreach (CommandeFournisseur item in detail)
                                {
                                    // In this path supplier lines are matched on IdLigneCommande
                                    // against IdDetailCommandeClient, whereas the status-click
                                    // expansion matches on Id.
                                    Transaction.Detail a = t.Find(c => c.IdDetailCommandeClient == item.IdLigneCommande);
                                    if (a == null)
                                    {
                                        // A local line with no supplier counterpart gets
                                        // ItemNonExistanteChezFournisseur set to false and
                                        // otherwise keeps its database values.
                                        item.ItemNonExistanteChezFournisseur = false;
                                        continue;
                                    }

                                    // The status mapping is the same as in the status-click
                                    // expansion. Values other than the four handled ones leave
                                    // StatutFournisseur unchanged.
                                    if (a.StatutDeLaCommande.HasValue)
                                    {
                                        if (a.StatutDeLaCommande.Value == Transaction.Detail.StatutCommande.avisera)
                                            item.SetStatutFournisseur(DetailCommande.Type.avisera, Langue.IsAnglais());
                                        else if (a.StatutDeLaCommande.Value == Transaction.Detail.StatutCommande.backorder)
                                            item.SetStatutFournisseur(DetailCommande.Type.backorder, Langue.IsAnglais());
                                        else if (a.StatutDeLaCommande.Value == Transaction.Detail.StatutCommande.auport)
                                            item.StatutFournisseur = Transaction.Detail.StatutCommandeToString(Transaction.Detail.StatutCommande.auport, Langue.IsAnglais());
                                        else if (a.StatutDeLaCommande.Value == Transaction.Detail.StatutCommande.entransit)
                                            item.StatutFournisseur = Transaction.Detail.StatutCommandeToString(Transaction.Detail.StatutCommande.entransit, Langue.IsAnglais());
                                    }

                                    // The shipping date is taken from the supplier except when its
                                    // status is avisera.
                                    if (a.DateExpedition.HasValue && (!a.StatutDeLaCommande.HasValue || !(a.StatutDeLaCommande.Value == Transaction.Detail.StatutCommande.avisera)))
                                        item.DateExpedition = a.DateExpedition;

                                    item.Commentaire = a.Note;

                                    // The summary shows quantity, unit and unit price in the UI
                                    // language. A null QteVendue prints as 0, and the price uses
                                    // the C2 currency format of the current culture, so 4.5 shows
                                    // as 4.50 with that culture's symbol.
                                    if (Langue.IsAnglais())
                                        item.InformationChezLeFournisseur = string.Format("{0} {1} at {2} per unit", Methodes.DecimalToString(a.QteVendue.GetValueOrDefault()), a.UM, a.PrixVente.ToString("C2"));
                                    else
                                        item.InformationChezLeFournisseur = string.Format("{0} {1} à {2} l'unité", Methodes.DecimalToString(a.QteVendue.GetValueOrDefault()), a.UM, a.PrixVente.ToString("C2"));
                                }


                                //Ad Item Orphelin
                                foreach (Transaction.Detail dtl in t)
                                {
                                    // Orphans are detected with the same key as the matching loop
                                    // above: IdLigneCommande against IdDetailCommandeClient.
                                    CommandeFournisseur k = detail.Find(c => c.IdLigneCommande == dtl.IdDetailCommandeClient);
                                    if (k != null)
                                        continue;

                                    //New Detail
                                    if ((dtl.IdProduit.GetValueOrDefault() == 0 || string.IsNullOrWhiteSpace(dtl.Description))
                                        && dtl.PrixVente == 0M)
                                    {
                                        continue;
                                    }

                                    // The synthetic row gets IdLigneCommande 0, so it has no local
                                    // order line behind it.
                                    k = new CommandeFournisseur();
                                    k.IdLigneCommande = 0;
                                    k.TypeDeLigne = CommandeFournisseur.TypeLigne.detail;

                                    // With no local planned date, the supplier's shipping date
                                    // serves as the planned receipt date when present.
                                    if (dtl.DateExpedition.HasValue)
                                        k.DateReceptionPrevue = dtl.DateExpedition.Value;

                                    k.QteCommande = dtl.QteVendue.GetValueOrDefault();
                                    k.Details = dtl.Description;

                                    // Orphans also take their TypeCommande from the supplier
                                    // status (avisera or backorder), which matched lines never do;
                                    // any other status keeps commande.
                                    k.TypeCommande = DetailCommande.Type.commande;

                                    k.UM = dtl.UM;

                                    if (dtl.StatutDeLaCommande.HasValue)
                                    {
                                        if (dtl.StatutDeLaCommande.Value == Transaction.Detail.StatutCommande.avisera)
                                        {
                                            k.TypeCommande = DetailCommande.Type.avisera;
                                            k.SetStatutFournisseur(DetailCommande.Type.avisera, Langue.IsAnglais());
                                        }
                                        else if (dtl.StatutDeLaCommande.Value == Transaction.Detail.StatutCommande.backorder)
                                        {
                                            k.TypeCommande = DetailCommande.Type.backorder;
                                            k.SetStatutFournisseur(DetailCommande.Type.backorder, Langue.IsAnglais());
                                        }
                                        else if (dtl.StatutDeLaCommande.Value == Transaction.Detail.StatutCommande.auport)
                                            k.StatutFournisseur = Transaction.Detail.StatutCommandeToString(Transaction.Detail.StatutCommande.auport, Langue.IsAnglais());
                                        else if (dtl.StatutDeLaCommande.Value == Transaction.Detail.StatutCommande.entransit)
                                            k.StatutFournisseur = Transaction.Detail.StatutCommandeToString(Transaction.Detail.StatutCommande.entransit, Langue.IsAnglais());
                                    }
                                    // SetStatut is called only after TypeCommande has its final
                                    // value.
                                    k.SetStatut(Langue.IsAnglais());

                                    // The same rule as for matched lines applies: the shipping
                                    // date is copied unless the status is avisera.
                                    if (dtl.DateExpedition.HasValue && (!dtl.StatutDeLaCommande.HasValue || !(dtl.StatutDeLaCommande.Value == Transaction.Detail.StatutCommande.avisera)))
                                        k.DateExpedition = dtl.DateExpedition;

                                    k.Commentaire = dtl.Note;

                                    if (Langue.IsAnglais())
                                        k.InformationChezLeFournisseur = string.Format("{0} {1} at {2} per unit", Methodes.DecimalToString(dtl.QteVendue.GetValueOrDefault()), dtl.UM, dtl.PrixVente.ToString("C2"));
                                    else
                                        k.InformationChezLeFournisseur = string.Format("{0} {1} à {2} l'unité", Methodes.DecimalToString(dtl.QteVendue.GetValueOrDefault()), dtl.UM, dtl.PrixVente.ToString("C2"));

                                    // This flag is what CellFormatting reads to paint the row
                                    // Wheat.
                                    k.ItemExistanteChezFournisseurSeulement = true;

                                    // Orphans are appended after all matched lines, so they appear
                                    // at the end of the expanded order.
                                    detail.Add(k);
                                }
                            }
                        }
                    }

                    // The merged lines, orphans included, are inserted right after the header.
                    lstCommandeEnCours.InsertRange(index + 1, detail);
                    commandeAAfficher.Expanded = true;
                }

                // This rebuild and scroll restore is shared by collapse and expand. A saved
                // position of 0 or one past the shortened list after a collapse is not restored.
                ChargerTblCommandeEnCours(false);
                if (iCurrentRowIndex > 0 && iCurrentRowIndex < lstCommandeEnCours.Count)
                    dgvCommande.FirstDisplayedScrollingRowIndex = iCurrentRowIndex;

                this.Refresh();
                RefreshVisuel();
                // The size-changed handler is called with nulls so the layout adapts to the new
                // row count.
                frmProduitACommander_SizeChanged(null, null);
            }
        }
        #endregion dgvCommande
        #endregion EVENT
    }
}
