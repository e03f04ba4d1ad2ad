/*
 * Toggles one check-box column of the detail grid for every line in lstDetail when its header is
 * double-clicked. The new state is the opposite of the state held by the first line whose cell in
 * that column is a check box. Rows are matched to lines through lstDetail.IndexOf, so the grid
 * rows must stay in the same order as lstDetail. For the subcontractor-order and delivery columns,
 * each detailed-installation line that becomes checked opens a work-order selection dialog, and
 * the chosen entries build up in lstCommandePoseur or lstBonDeTravail. Clearing either column sets
 * its list back to null, and checking the billing column skips lines with unconfirmed truck
 * inventory and shows a warning.
 */
using System;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX {
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm {
        // A single click on a header changes nothing: the lines keep the document order (groups,
        // sets and their totals), and the double click below toggles the flag columns.
        private void dgvDetail_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
        }

        private void dgvDetail_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            // Only a left-button double click goes on; a right click or any other click count
            // leaves every flag as it is.
            if (e.Button != MouseButtons.Left || e.Clicks != 2)
                return;

            // Stays false when no line has a check-box cell in the column, and the second loop
            // then changes no flag.
            bool vblnIsChecked = false;

            // Columns with other names fall through the switch and nothing happens.
            switch (dgvDetail.Columns[e.ColumnIndex].Name) {
                case "ColCommandeFS":
                    // Takes the flag of the first check-box line as the state of the whole column.
                    // For example, if that line is checked, vblnIsChecked is true and every
                    // check-box line becomes unchecked, even when the lines below were mixed.
                    foreach (var item in lstDetail) {
                        // Lines whose cell in this column is not a DataGridViewCheckBoxCell are
                        // skipped, so their flag is never changed.
                        if (dgvDetail.Rows[lstDetail.IndexOf(item)].Cells[ColCommandeFS.Name].GetType() == typeof(DataGridViewCheckBoxCell)) {
                            vblnIsChecked = item.CommandeFs;
                            break;
                        }
                    }
                    foreach (var item in lstDetail) {
                        // The old value lets the test below tell a line that has just gone from
                        // unchecked to checked apart from one that was already checked.
                        bool vblnEtaitCoche = item.CommandeFs;
                        if (dgvDetail.Rows[lstDetail.IndexOf(item)].Cells[ColCommandeFS.Name].GetType() == typeof(DataGridViewCheckBoxCell))
                            item.CommandeFs = !vblnIsChecked;
                        // Runs only for lines this toggle changes from unchecked to checked, so
                        // the selection dialog opens once for each newly checked line.
                        if (item.CommandeFs && !vblnEtaitCoche && Singleton.GetInstance.GetDatabase.GetFacturation.EstInstallationDetaille(item.IdLigneTransaction)) {
                            // The dialog gets the current transaction, this line and the
                            // commandeFS mode, and Selectionner fills LstSelectionner with the
                            // chosen work orders.
                            frmImporterInstallationDetaille mfrmImporterInstallationDetaille = new frmImporterInstallationDetaille(this.transactionEnCours.IdTransaction, item.IdLigneTransaction, null, frmImporterInstallationDetaille.AppelePar.commandeFS);
                            mfrmImporterInstallationDetaille.Selectionner();
                            // A null or empty selection sets the flag back to false, so no line
                            // stays checked without installations.
                            if (mfrmImporterInstallationDetaille.LstSelectionner == null || mfrmImporterInstallationDetaille.LstSelectionner.Count == 0)
                                item.CommandeFs = false;
                            else {
                                // Each chosen work order becomes an installation entry that
                                // carries the product code, the description and the grid line
                                // number as text.
                                foreach (Transaction.BonDeTravail row in mfrmImporterInstallationDetaille.LstSelectionner) {
                                    Transaction.InstallationDetaille vobjInstDet = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(row.IdDetailInstallation);
                                    CommandePoseur.Installations vobjCommandeInstallations = new CommandePoseur.Installations(row.IdLigneTransaction, row.IdDetailInstallation);
                                    vobjCommandeInstallations.Code = row.Produit;
                                    vobjCommandeInstallations.Description = row.Description;

                                    vobjCommandeInstallations.Ligne = item.Ligne.ToString();

                                    // The list is created when the first entry is added, because
                                    // clearing the column sets it to null.
                                    if (this.lstCommandePoseur == null)
                                        this.lstCommandePoseur = new System.Collections.Generic.List<CommandePoseur.Installations>();

                                    this.lstCommandePoseur.Add(vobjCommandeInstallations);
                                }
                            }
                        }
                    }
                    // When the column was checked and is now being cleared, lstCommandePoseur is
                    // reset; lstBonDeTravail is left as it is.
                    if (vblnIsChecked)
                        this.lstCommandePoseur = null;

                    // Redraws the grid so the check boxes show the flags changed on the lines.
                    this.dgvDetail.Refresh();
                    break;
                // The measure, transfer and manufacturing columns use the same plain toggle, with
                // no dialog.
                case "ColMesurer":
                    foreach (var item in lstDetail) {
                        if (dgvDetail.Rows[lstDetail.IndexOf(item)].Cells[ColMesurer.Name].GetType() == typeof(DataGridViewCheckBoxCell)) {
                            vblnIsChecked = item.Mesurer;
                            break;
                        }
                    }
                    foreach (var item in lstDetail) {
                        if (dgvDetail.Rows[lstDetail.IndexOf(item)].Cells[ColMesurer.Name].GetType() == typeof(DataGridViewCheckBoxCell))
                            item.Mesurer = !vblnIsChecked;
                    }
                    this.dgvDetail.Refresh();
                    break;
                case "ColTransfert":
                    foreach (var item in lstDetail) {
                        if (dgvDetail.Rows[lstDetail.IndexOf(item)].Cells[ColTransfert.Name].GetType() == typeof(DataGridViewCheckBoxCell)) {
                            vblnIsChecked = item.Transferer;
                            break;
                        }
                    }
                    foreach (var item in lstDetail) {
                        if (dgvDetail.Rows[lstDetail.IndexOf(item)].Cells[ColTransfert.Name].GetType() == typeof(DataGridViewCheckBoxCell))
                            item.Transferer = !vblnIsChecked;
                    }
                    this.dgvDetail.Refresh();
                    break;
                case "ColFabrication":
                    foreach (var item in lstDetail) {
                        if (dgvDetail.Rows[lstDetail.IndexOf(item)].Cells[ColFabrication.Name].GetType() == typeof(DataGridViewCheckBoxCell)) {
                            vblnIsChecked = item.Fabriquer;
                            break;
                        }
                    }
                    foreach (var item in lstDetail) {
                        if (dgvDetail.Rows[lstDetail.IndexOf(item)].Cells[ColFabrication.Name].GetType() == typeof(DataGridViewCheckBoxCell))
                            item.Fabriquer = !vblnIsChecked;
                    }
                    this.dgvDetail.Refresh();
                    break;
                case "ColCommander":
                    // Only lines with a sold quantity, a description that is not blank, and no
                    // link to an existing order count here. They count both for reading the
                    // current state and for toggling, and lstDetail.IndexOf still finds each one's
                    // grid row.
                    foreach (var item in lstDetail.FindAll(d => d.QteVendue.HasValue && !String.IsNullOrWhiteSpace(d.Description) && !d.FaitPartieDuneCommande())) {
                        if (dgvDetail.Rows[lstDetail.IndexOf(item)].Cells[ColCommander.Name].GetType() == typeof(DataGridViewCheckBoxCell)) {
                            vblnIsChecked = item.Commander;
                            break;
                        }
                    }
                    foreach (var item in lstDetail.FindAll(d => d.QteVendue.HasValue && !String.IsNullOrWhiteSpace(d.Description) && !d.FaitPartieDuneCommande())) {
                        if (dgvDetail.Rows[lstDetail.IndexOf(item)].Cells[ColCommander.Name].GetType() == typeof(DataGridViewCheckBoxCell))
                            item.Commander = !vblnIsChecked;
                    }
                    this.dgvDetail.Refresh();
                    break;
                case "ColLivrer":
                    foreach (var item in lstDetail) {
                        if (dgvDetail.Rows[lstDetail.IndexOf(item)].Cells[ColLivrer.Name].GetType() == typeof(DataGridViewCheckBoxCell)) {
                            vblnIsChecked = item.Livrer;
                            break;
                        }
                    }
                    // The connection stays open while the whole loop and the title update run; the
                    // using block disposes of it even if one of them throws.
                    using (Connexion cnn = new Connexion(true)) {
                        cnn.MySqlCommande.Connection.Open();

                        foreach (var item in lstDetail) {
                            // Kept so that only lines that this toggle newly checks open the
                            // delivery dialog.
                            bool vblnEtaitCoche = item.Livrer;
                            if (dgvDetail.Rows[lstDetail.IndexOf(item)].Cells[ColLivrer.Name].GetType() == typeof(DataGridViewCheckBoxCell))
                                item.Livrer = !vblnIsChecked;
                            // As with the order column, a detailed-installation line that this
                            // toggle newly checks opens the work-order dialog, and an empty
                            // selection unchecks it again.
                            if (item.Livrer && !vblnEtaitCoche && Singleton.GetInstance.GetDatabase.GetFacturation.EstInstallationDetaille(item.IdLigneTransaction)) {
                                frmImporterInstallationDetaille mfrmImporterInstallationDetaille = new frmImporterInstallationDetaille(this.transactionEnCours.IdTransaction, item.IdLigneTransaction, null, frmImporterInstallationDetaille.AppelePar.livraison);
                                mfrmImporterInstallationDetaille.Selectionner();
                                if (mfrmImporterInstallationDetaille.LstSelectionner == null || mfrmImporterInstallationDetaille.LstSelectionner.Count == 0)
                                    item.Livrer = false;
                                else {
                                    // The first selection becomes lstBonDeTravail itself, the same
                                    // list object the dialog returned, and later selections are
                                    // appended to it.
                                    if (this.lstBonDeTravail == null)
                                        this.lstBonDeTravail = mfrmImporterInstallationDetaille.LstSelectionner;
                                    else
                                        this.lstBonDeTravail.AddRange(mfrmImporterInstallationDetaille.LstSelectionner);
                                }
                            }
                        }

                        // Called once, after every line's delivery flag has been updated.
                        ChangerTitreSurSelectionLivraison();
                        cnn.MySqlCommande.Connection.Close();
                    }
                    // Clearing the delivery column drops all the work orders gathered so far.
                    if (vblnIsChecked)
                        this.lstBonDeTravail = null;

                    this.dgvDetail.Refresh();
                    break;
                case "ColFacturer":
                    foreach (var item in lstDetail) {
                        if (dgvDetail.Rows[lstDetail.IndexOf(item)].Cells[ColFacturer.Name].GetType() == typeof(DataGridViewCheckBoxCell)) {
                            vblnIsChecked = item.Facturer;
                            break;
                        }
                    }
                    // Records whether any line had to be left unbilled, so the warning is shown
                    // once and not for each line.
                    Boolean zexistNonConfirme = false;
                    foreach (var item in lstDetail) {
                        if (dgvDetail.Rows[lstDetail.IndexOf(item)].Cells[ColFacturer.Name].GetType() == typeof(DataGridViewCheckBoxCell)) {
                            item.Facturer = !vblnIsChecked;
                            // Only when checking: a line with unconfirmed truck inventory is
                            // forced back to false. When clearing, these lines are cleared like
                            // the others.
                            if (item.InventaireCamionNonConfirme & !vblnIsChecked) {
                                item.Facturer = false;
                                zexistNonConfirme = true;
                            }
                        }
                    }
                    // No warning is shown when the column is being cleared, even if such lines
                    // exist.
                    if (zexistNonConfirme & !vblnIsChecked) {
                        string mzDescription = String.Empty;
                        // The message text follows the user's language, with French as the
                        // default.
                        if (Langue.IsAnglais())
                            mzDescription = "Some retail lines in progress can not be billed. You must double-click items in red from the truck inventory and validate the information by saving before you can bill.";
                        else
                            mzDescription = "Certaines lignes ne peuvent être facturées. Vous devez double-cliquer les lignes en rouge provenant de l'inventaire camion et valider les informations en enregistrant avant de les facturer.";
                        MessageBox.Show(mzDescription, "Attention");
                    }
                    this.dgvDetail.Refresh();

                    break;
            }
        }
    }
}
