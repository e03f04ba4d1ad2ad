/*
 * Shows the delivery-change notifications for one delivery number, newest first, and lets the user
 * tick the ones that have been dealt with. The constructor applies the English captions when
 * needed, then fills the grid. Confirming writes each row's checkbox back through the notification
 * store and closes the form. Loading, saving and the select-all toggle all rely on the same column
 * positions: 0 holds the hidden id and 3 the checkbox.
 */
using RENSATIX.Entites;
using System;
using System.Linq;


namespace RENSATIX {
  public partial class frmLstLivraisonModifie : Qios.DevSuite.Components.Ribbon.QRibbonForm {


    private int idLivraison;
    private string numLiv;

    public frmLstLivraisonModifie(int idLivraison, string numLiv) {

      InitializeComponent();
      this.numLiv = numLiv;
      this.idLivraison = idLivraison;
      ChargerTraduction();
      Chargement();
    }

    private void Chargement() {
      // Notifications are looked up by numLiv and the livraisonModifier type, and sorted by
      // descending date.
      foreach (Notification notification in Singleton.GetInstance.GetDatabase.GetNotification.GetLstNotificationParNumReferenceEtType(numLiv, Notification.TypeNotification.livraisonModifier).OrderByDescending(n => n.Date)) {
        int rowIndex = dgvNotif.Rows.Add();
        dgvNotif.Rows[rowIndex].Cells[0].Value = notification.Id;
        dgvNotif.Rows[rowIndex].Cells[1].Value = notification.Date.ToShortDateString();
        dgvNotif.Rows[rowIndex].Cells[2].Value = notification.Commentaire;
        dgvNotif.Rows[rowIndex].Cells[3].Value = notification.ModificationFaite;
      }
    }

    private void ChargerTraduction() {
      if (Langue.IsAnglais()) {
        this.Text = "Modified delivery";
        this.qitmConfirmer.Title = "Confirm changes processed";
        dgvNotif.Columns[2].HeaderText = "Change";
        dgvNotif.Columns[3].HeaderText = "Change processed";
      }
    }
    private void qitmFermer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e) {
      this.Close();
    }

    private void frmLstLivraisonModifie_Shown(object sender, EventArgs e) {
      this.dgvNotif.ClearSelection();
    }

    private void qitmConfirmer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e) {
      // Commits a checkbox that is still being edited, so its new value is in cell 3 before the
      // loop reads it.
      if (this.dgvNotif.IsCurrentCellDirty)
        this.dgvNotif.EndEdit();

      for (int indexRow = 0; indexRow < this.dgvNotif.RowCount; indexRow++) {
        // Every row is written, ticked or not, so unticking a notification that was already marked
        // stores false.
        Singleton.GetInstance.GetDatabase.GetNotification.UpdateModifFaite((int)this.dgvNotif.Rows[indexRow].Cells[0].Value, (bool)this.dgvNotif.Rows[indexRow].Cells[3].Value);
      }
      this.Close();
    }

    private void btnSelectAll_Click(object sender, EventArgs e) {
      if (this.dgvNotif.RowCount > 0) {
        // Only the first row decides the toggle. If it is ticked, all rows are cleared; otherwise
        // all rows are ticked, whatever they held before.
        if ((bool)this.dgvNotif.Rows[0].Cells[3].Value) {//Décocher
          for (int i = 0; i < this.dgvNotif.RowCount; i++) {
            this.dgvNotif.Rows[i].Cells[3].Value = false;
          }
        } else {//cocher
          for (int i = 0; i < this.dgvNotif.RowCount; i++) {
            this.dgvNotif.Rows[i].Cells[3].Value = true;
          }
        }
      }
    }
  }
}
