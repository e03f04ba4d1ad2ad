/*
 * Shows the sale lines still to be ordered in a virtual-mode grid whose rows map one-to-one onto
 * the Detail list passed to the constructor. The grid reads each cell from that list through
 * CellValueNeeded, and CellValuePushed writes the instruction and supplier-reservation edits back
 * into the same objects. Both toolbar actions read the list after ending any pending edit. The
 * first records an order request with one request detail and one tracking record per line. The
 * second opens a supplier purchase order form seeded from the sale transaction, and both close
 * this form when done.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.Transaction;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmEnvoyerAuCommande : QRibbonForm
    {
        /// <summary>
        /// Sole data source for the grid: row i shows lstACommander[i], and grid edits change these
        /// caller-owned Detail objects directly.
        /// </summary>
        List<Detail> lstACommander;
        /// <summary>
        /// Sale transaction the order request and the supplier order are attached to.
        /// </summary>
        int idTransaction;

        public frmEnvoyerAuCommande(List<Detail> lstAComm, int idTransac)
        {
            // Translation overwrites texts on controls created by InitializeComponent, so it must
            // follow it; Chargement needs the list, so it runs after the fields are set.
            InitializeComponent();
            ChargerTraduction();
            lstACommander = lstAComm;
            idTransaction = idTransac;
            Chargement();
        }

        #region Procédures et fonctions
        void Chargement()
        {
            // Lets the Enter key move between the date field and the comment box.
            EvenementControle ev = new EvenementControle(this);
            ev.ActiverEntree(dtpDateRequise.txtDate, txtCommentaire);
            // Setting the date and then clearing its text leaves the field visibly empty, so the
            // send action's empty-text check forces the user to enter a date.
            dtpDateRequise.Date = DateTime.Now;
            dtpDateRequise.txtDate.ResetText();

            // Direct ordering needs the purchase-order permission and a licence other than lite.
            if (!Auth.Usager.Permissions.FactureBonDeCommande || Auth.Usager.Licence == Usager.License.lite)
                qitmCommandeDirecte.Enabled = false;

            // Creates empty rows only; in virtual mode their contents come from
            // dgvProduit_CellValueNeeded, so the row count must equal the list count.
            dgvProduit.Rows.Add(lstACommander.Count);
            
            // Numbers the lines of a set as "Ligne.n", restarting n when the set id changes. For
            // example, Ligne 5 in set 12, Ligne 6 in set 12, Ligne 8 with no set, and Ligne 9 in
            // set 15 become "5.1", "6.2", unchanged, and "9.1".
            int idTransEns = 0;
            int nbLigneEns = 0;
            for (int i = 0; i < dgvProduit.RowCount; i++)
            {
                if (Langue.IsAnglais())
                    dgvProduit.Rows[i].Cells["ColImporterNote"].ToolTipText = "Import notes from purchase agreement";
                else
                    dgvProduit.Rows[i].Cells["ColImporterNote"].ToolTipText = "Importer les notes du bon de vente";

                // A new set id starts a new count; lines without a set leave both the current id
                // and the count as they are.
                if (lstACommander[i].IdTransactionEnsemble.HasValue && lstACommander[i].IdTransactionEnsemble.Value > 0 && lstACommander[i].IdTransactionEnsemble.Value != idTransEns)
                {
                    idTransEns = lstACommander[i].IdTransactionEnsemble.Value;
                    nbLigneEns = 0;
                }

                if (lstACommander[i].IdTransactionEnsemble.HasValue && lstACommander[i].IdTransactionEnsemble.Value > 0)
                {
                    nbLigneEns++;
                    lstACommander[i].LigneAffichage = lstACommander[i].Ligne.ToString() + "." + nbLigneEns.ToString();
                }
            }
        }

        void ChargerTraduction()
        {
            // Only English is handled here; the French texts are those set in the designer.
            if (Langue.IsAnglais())
            {
                Text = "To order";
                label1.Text = "Required date";
                label2.Text = "Comment";
                dgvProduit.Columns["ColLigne"].HeaderText = "Line";
                dgvProduit.Columns["ColProduit"].HeaderText = "Product";
                dgvProduit.Columns["ColQte"].HeaderText = "Qty to order";
                dgvProduit.Columns["ColInstruction"].HeaderText = "Special instruction";
                dgvProduit.Columns["ColReserveChezFourn"].HeaderText = "Reserved at supplier's place";
                dgvProduit.Columns["ColFournisseur"].HeaderText = "Supplier";
                ColImporterNote.ToolTipText = "Import notes from purchase agreement";
            }
        }
        #endregion

        #region Contrôles
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }
        #endregion

        private void dgvProduit_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Header and out-of-range rows get no value.
            if (e.RowIndex > -1 && e.RowIndex < lstACommander.Count)
                switch (dgvProduit.Columns[e.ColumnIndex].Name)
                {
                    case "ColLigne":
                        // Lines in a set show the dotted label built in Chargement; other lines
                        // show their plain number.
                        if (lstACommander[e.RowIndex].IdTransactionEnsemble.HasValue && lstACommander[e.RowIndex].IdTransactionEnsemble.Value > 0)
                        {
                            e.Value = lstACommander[e.RowIndex].LigneAffichage;
                        }
                        else
                        {
                            e.Value = lstACommander[e.RowIndex].Ligne;
                        }
                        break;
                    case "ColProduit":
                        e.Value = lstACommander[e.RowIndex].ProduitStock;
                        break;
                    case "ColDescription":
                        e.Value = lstACommander[e.RowIndex].Description;
                        // Manufacturing processes, when present, follow the description after a
                        // blank line.
                        if (!string.IsNullOrWhiteSpace(lstACommander[e.RowIndex].ProcedesAFabriquer))
                            if (Langue.IsAnglais())
                                e.Value += System.Environment.NewLine + System.Environment.NewLine + "Processes: " + lstACommander[e.RowIndex].ProcedesAFabriquer;
                            else
                                e.Value += System.Environment.NewLine + System.Environment.NewLine + "Procédés: " + lstACommander[e.RowIndex].ProcedesAFabriquer;
                        break;
                    case "ColQte":
                        // Quantity left to order is sold minus shipped minus reserved, with a
                        // missing shipped or reserved value counted as 0. For example, 10 sold, 3
                        // shipped and 2 reserved gives "5" followed by the unit.
                        e.Value = string.Format("{0} {1}", Methodes.DecimalToString(lstACommander[e.RowIndex].QteVendue.Value -
                        (lstACommander[e.RowIndex].QteExpedie.HasValue ? lstACommander[e.RowIndex].QteExpedie.Value : 0) - (lstACommander[e.RowIndex].QteReserve.HasValue ? lstACommander[e.RowIndex].QteReserve.Value : 0)),
                        lstACommander[e.RowIndex].UM);
                        break;
                    case "ColFournisseur":
                        if (lstACommander[e.RowIndex].IdFournisseur.HasValue && lstACommander[e.RowIndex].IdFournisseur.Value > 0)
                        {
                            // The supplier is looked up in the database each time the cell asks
                            // for its value; the cell stays empty without an id or when no
                            // supplier is found.
                            Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(lstACommander[e.RowIndex].IdFournisseur.Value, false, null, null);
                            if (fournisseur != null) e.Value = fournisseur.Nom;
                        }
                        break;
                    case "ColInstruction":
                        e.Value = lstACommander[e.RowIndex].InstructionSpeciale;
                        break;
                    case "ColReserveChezFourn":
                        e.Value = lstACommander[e.RowIndex].ReserveChezFournisseur;
                        break;
                }
        }

        private void frmEnvoyerAuCommande_Shown(object sender, EventArgs e)
        {
            // Leaves no cell highlighted when the form first appears.
            dgvProduit.ClearSelection();
        }

        private void dgvProduit_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstACommander.Count)
            {
                switch (dgvProduit.Columns[e.ColumnIndex].Name)
                {
                    case "ColInstruction":
                        // A null value clears the instruction; text over 500 characters is refused
                        // with a message, and the stored instruction keeps its previous value.
                        if (e.Value == null)
                            lstACommander[e.RowIndex].InstructionSpeciale = null;
                        else if (((string)e.Value).Length > 500)
                        {
                            string message;
                            if (Langue.IsAnglais()) message = "The instruction must be a maximum of 500 characters";
                            else message = "L'instruction doit être au maximum 500 caractères";
                            MessageBox.Show(message, "Attention");
                        }
                        else
                            lstACommander[e.RowIndex].InstructionSpeciale = (string)e.Value;
                        break;
                    case "ColReserveChezFourn":
                        // The checkbox column pushes a bool, which goes straight into the line's
                        // reservation flag.
                        lstACommander[e.RowIndex].ReserveChezFournisseur = (bool)e.Value;
                        break;
                }
            }
        }

        private void qitmBureauCommande_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Commits a cell still being edited so its value is pushed into the list before the
            // list is read.
            if (dgvProduit.IsCurrentCellDirty) dgvProduit.EndEdit();

            // A blank date field or the default DateTime date both count as no date.
            if (string.IsNullOrWhiteSpace(dtpDateRequise.txtDate.Text) || dtpDateRequise.Date.Date == new DateTime(1, 1, 1).Date)
            {
                string message;
                if (Langue.IsAnglais()) message = "The required date is mandatory";
                else message = "La date requise est obligatoire";
                MessageBox.Show(message, "Attention");
                dtpDateRequise.txtDate.Focus();
            }
            else
            {
                // The request is inserted first, and its IdDemande is then read for each detail
                // below.
                DemandeCommande demande = new DemandeCommande(0, DateTime.Now, dtpDateRequise.Date, txtCommentaire.Text.Trim(), idTransaction, DemandeCommande.DemandeModification.na);
                demande.Insert(null, null);

                foreach (Detail detail in lstACommander)
                {
                    Detail.Statut statut = Detail.Statut.aCommander;
                    if (detail.ReserveChezFournisseur)
                        statut = Detail.Statut.aReserveChezFournisseur;
                    // The requested quantity is sold minus reserved, without subtracting shipped
                    // as the grid does. For example, 10 sold, 3 shipped and 2 reserved gives 8
                    // here but shows 5 in the grid.
                    DemandeCommande.Detail dcommande = new DemandeCommande.Detail(demande.IdDemande, detail.IdLigneTransaction, detail.QteVendue.Value - (detail.QteReserve.HasValue ? detail.QteReserve.Value : 0), detail.InstructionSpeciale, false, statut);
                    dcommande.Insert(null, null);

                    // Each line also gets a tracking record for the current user, tagged with the
                    // branch of that line's own transaction.
                    Entites.SuiviTransaction.Detail suiviDetail = new Entites.SuiviTransaction.Detail(System.DateTime.Now, detail.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.aCommander, Singleton.GetInstance.GetDatabase.GetFacturation.GetIdSuccursaleParTransac(detail.IdTransaction), detail.IdTransaction);
                    suiviDetail.Insert();
                }
                Close();
            }
        }
        
        private void dgvProduit_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-clicking a column header applies an action to every row.
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (dgvProduit.Columns[e.ColumnIndex].Name == "ColReserveChezFourn")
                {
                    //inverser l'état
                    bool state = false;
                    // The new state is the opposite of the first line's flag. If the first line is
                    // unchecked, every line becomes checked, whatever their mixed states were.
                    if (!lstACommander[0].ReserveChezFournisseur) state = true;
                    lstACommander.ForEach(b => b.ReserveChezFournisseur = state);
                    // Repainting makes the virtual cells request their values again from the
                    // updated list.
                    Refresh();
                }
                else if (dgvProduit.Columns[e.ColumnIndex].Name == "ColImporterNote")
                {
                    Cursor = Cursors.AppStarting;
                    
                    for (int i = 0; i < dgvProduit.RowCount; i++)
                    {
                        // Reuses the single-cell handler to import the note for every row.
                        dgvProduit_CellClick(null, new DataGridViewCellEventArgs(dgvProduit.Columns["ColImporterNote"].Index, i));
                    }

                    Cursor = Cursors.Default;
                }
               
            }
        }

        private void qitmCommandeDirecte_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Commits a pending cell edit so the purchase order form receives current instructions
            // and flags.
            if (dgvProduit.IsCurrentCellDirty) dgvProduit.EndEdit();

            foreach (Detail detail in lstACommander)
            {
                // The first line with a transfer in progress stops the whole action after one
                // message.
                if (Singleton.GetInstance.GetDatabase.GetTransfert.TransfertEnCours(detail.IdLigneTransaction))
                {
                    string message;
                    if (Langue.IsAnglais()) message = string.Format("This product {0}, line {1}, is in transfer and therefore, an order will be possible only after reception of the transfer", detail.Description, detail.Ligne);
                    else message = string.Format("Ce produit {0}, ligne {1}, est en transfert et donc, une commande sera possible seulement après la réception du transfert", detail.Description, detail.Ligne);
                    MessageBox.Show(message, "Attention");
                    return;
                }
            }

            // Groups by supplier id, so lines without a supplier form their own group. Mixing them
            // with one supplier therefore also triggers the question below.
            var group = from p in lstACommander
                        group p by p.IdFournisseur;

            if (group.Count() > 1)
            {
                string message;
                if (Langue.IsAnglais()) message = "Not all selected products have the same supplier. Would you like to continue?";
                else message = "Les produits sélectionnés n'ont pas tous le même fournisseur. Désirez-vous continuer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
            }

            Entites.Parametre.Comptabilite comptaParam = new Entites.Parametre.Comptabilite((string)null, (string)null);
            var transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransaction, null, null, true);
            CommandeFournisseur cf = new CommandeFournisseur();
            cf.Commentaire = txtCommentaire.Text;
            cf.IdTransaction = idTransaction;
            cf.Date = System.DateTime.Now;
            cf.ReferenceRensatix = transaction.Reference;
            // Currency comes from the default accounting parameters.
            cf.IdDevise = comptaParam.IdDeviseDefaut;
            // A configured ordering branch above 0 takes precedence over the sale transaction's
            // branch.
            if (Singleton.GetInstance.Parametre.IdSuccursaleCommande <= 0)
                cf.IdSuccursale = transaction.IdSuccursale;
            else
                cf.IdSuccursale = Singleton.GetInstance.Parametre.IdSuccursaleCommande;
            frmBonDeCommande fxBonDeCommande = new frmBonDeCommande(cf, frmBonDeCommande.Provenance.externe, lstACommander);
            // The dialog is modal, and this form closes afterwards whatever happens in it.
            fxBonDeCommande.ShowDialog();

            Close();
        }

        private void dgvProduit_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on a data cell of the note column do anything.
            if (e.RowIndex > -1 && e.RowIndex < lstACommander.Count && dgvProduit.Columns[e.ColumnIndex].Name == "ColImporterNote")
            {
                var transDetail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(lstACommander[e.RowIndex].IdLigneTransaction, null, null, 0, null, null);
                // A non-blank sale-line note replaces any existing instruction; a blank note
                // leaves the instruction unchanged.
                if (!string.IsNullOrWhiteSpace(transDetail.Note))
                    lstACommander[e.RowIndex].InstructionSpeciale = transDetail.Note;
                dgvProduit.Refresh();
            }
        }

        private void dgvProduit_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Custom-paints only the note column's header, drawing the list's first image in place
            // of text.
            if (e.RowIndex == -1 && dgvProduit.Columns[e.ColumnIndex].Name == "ColImporterNote")
            {
                e.PaintBackground(e.ClipBounds, false);
                Point pt = e.CellBounds.Location;
                // Centers the image horizontally: a 30-pixel cell and a 16-pixel image give an
                // offset of 7.
                int pos1 = ((e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2);
                pt.X = pt.X + pos1;
                // Puts the image 7 pixels above the header's vertical middle.
                pt.Y = pt.Y + ((dgvProduit.Columns["ColImporterNote"].HeaderCell.Size.Height / 2) - 7);
                imgColumnHeader.Draw(e.Graphics, pt, 0);
                // Marks the cell as painted so the default header drawing is skipped.
                e.Handled = true;
            }
        }
    }
}
