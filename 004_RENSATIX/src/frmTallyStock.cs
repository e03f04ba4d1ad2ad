/*
 * Lets the user edit the tally descriptions of one stock record in a virtual-mode grid, saving
 * each non-blank value to the database as soon as it is pushed. The constructor loads the tallies
 * through RemplirTbl, which appends an unsaved blank entry and opens it for editing.
 * CellValueNeeded reads descriptions from lstTally, CellValuePushed writes them back and calls
 * Enregistrer, and a click in the image column calls Supprimer. Because lstTally is the grid's
 * only data source, RowCount is reset after every change to the list. Both saving and deleting
 * show a label that a background task hides three seconds later.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmTallyStock : QRibbonForm
    {
        #region "Variables"

        /// <summary>
        /// Stock whose tallies are listed; it is passed to the query and to every new blank Tally.
        /// </summary>
        private int idstock;
        /// <summary>
        /// Matches the grid row for row; after loading, the last entry is the blank placeholder
        /// with IdTallyStock 0.
        /// </summary>
        private List<RENSATIX.Entites.Stock.Tally> lstTally;

        #endregion

        #region "Constructeurs"

        public frmTallyStock(int idstock)
        {
            this.InitializeComponent();
            this.idstock = idstock;
            lstTally = new List<RENSATIX.Entites.Stock.Tally>();
            // Runs after InitializeComponent because it overwrites texts set by the designer.
            this.ChargerTraduction();
            this.Chargement();
        }

        #endregion

        #region "Procédures"

        public void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                qitmQuit.Title = "Close";
                ColTally.HeaderText = "Tally";
                lblEnregistrePJ.Text = "Saved!";
            }
        }

        public void Chargement()
        {
            this.RemplirTbl();
        }

        #endregion

        #region "Fonctions"

        private void RemplirTbl()
        {
            using (Connexion maconnexion = new Connexion(true))
            {
                maconnexion.MySqlCommande.Connection.Open();
                lstTally = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetLstTallyParIdStock(maconnexion.MySqlCommande, idstock);
                maconnexion.MySqlCommande.Connection.Close();
            }
            // This blank Tally(0, idstock, "") gives the user a row to type a new tally into;
            // nothing is stored until a non-blank value is pushed.
            lstTally.Add(new RENSATIX.Entites.Stock.Tally(0, idstock, String.Empty));
            dgvTally.RowCount = lstTally.Count;
            dgvTally.Invalidate();
            // RowCount has to be set first, otherwise Rows[lstTally.Count - 1] would not exist.
            dgvTally.CurrentCell = dgvTally.Rows[lstTally.Count - 1].Cells["ColTally"];
            dgvTally.BeginEdit(true);
        }

        private void Enregistrer(RENSATIX.Entites.Stock.Tally tally)
        {
            using (Connexion maconnexion = new Connexion(true))
            {
                maconnexion.MySqlCommande.Connection.Open();
                // A positive id goes through Update; an id of zero or less goes through Insert.
                if (tally.IdTallyStock > 0)
                {
                    tally.Update(maconnexion.MySqlCommande);
                }
                else
                {
                    tally.Insert(maconnexion.MySqlCommande);
                }
                maconnexion.MySqlCommande.Connection.Close();
            }
            if (Langue.IsAnglais()) this.lblEnregistrePJ.Text = "Saved!"; else this.lblEnregistrePJ.Text = "Enregistré!";
            this.lblEnregistrePJ.Visible = true;
            this.lblEnregistrePJ.Refresh();
            // Hides the label on a pool thread after 3000 ms. BeginInvoke moves the change back to
            // the UI thread, and the IsHandleCreated check skips it once the label's handle no
            // longer exists.
            Task.Run(() =>
            {
                System.Threading.Thread.Sleep(3000);
                if (this.lblEnregistrePJ.IsHandleCreated)
                {
                    this.lblEnregistrePJ.BeginInvoke(new Action(() =>
                    {
                        this.lblEnregistrePJ.Visible = false;
                        this.lblEnregistrePJ.Refresh();
                    }));
                }
            });
        }

        private void Supprimer(RENSATIX.Entites.Stock.Tally tally)
        {
            string message;
            if (Langue.IsAnglais()) message = "Do you want to delete this tally?"; else message = "Désirez-vous supprimer ce tally?";

            // Answering No leaves both the database and the grid unchanged.
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            using (Connexion maconnexion = new Connexion(true))
            {
                maconnexion.MySqlCommande.Connection.Open();
                tally.Delete(maconnexion.MySqlCommande);
                maconnexion.MySqlCommande.Connection.Close();
            }
            // The entry is removed before RowCount is reset, so CellValueNeeded never reads past
            // the end of the list.
            lstTally.Remove(tally);
            dgvTally.RowCount = lstTally.Count;
            dgvTally.Invalidate();
            dgvTally.ClearSelection();
            if (Langue.IsAnglais()) this.lblEnregistrePJ.Text = "Saved!"; else this.lblEnregistrePJ.Text = "Enregistré!";
            this.lblEnregistrePJ.Visible = true;
            this.lblEnregistrePJ.Refresh();
            Task.Run(() =>
            {
                System.Threading.Thread.Sleep(3000);
                if (this.lblEnregistrePJ.IsHandleCreated)
                {
                    this.lblEnregistrePJ.BeginInvoke(new Action(() =>
                    {
                        this.lblEnregistrePJ.Visible = false;
                        this.lblEnregistrePJ.Refresh();
                    }));
                }
            });
        }

        #endregion

        #region "Evènements"

        private void qitmQuit_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        private void dgvTally_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The grid asks for values by row index, and indexes outside lstTally are ignored.
            // Only ColTally gets a value; the delete column shows its fixed image.
            if ((e.RowIndex < 0) ||
                !(e.RowIndex < lstTally.Count))
                return;
            var tally = lstTally[e.RowIndex];
            var strColName = dgvTally.Columns[e.ColumnIndex].Name;
            switch (strColName)
            {
                case "ColTally":
                    e.Value = tally.Description;
                    break;
            }
        }

        private void dgvTally_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if ((e.RowIndex < 0) ||
                !(e.RowIndex < lstTally.Count))
                return;
            var tally = lstTally[e.RowIndex];
            string strValue;
            var strColName = dgvTally.Columns[e.ColumnIndex].Name;
            switch (strColName)
            {
                case "ColTally":
                    strValue = e.Value != null ? e.Value.ToString() : String.Empty;
                    // Blank or whitespace input is dropped without saving, so the placeholder row
                    // stays unsaved.
                    if (String.IsNullOrWhiteSpace(strValue))
                        return;
                    tally.Description = strValue;
                    this.Enregistrer(tally);
                    // Saving the last row, the placeholder, appends a new placeholder. For
                    // example, with 3 saved tallies plus one blank (Count 4), a push into row 3
                    // makes Count 5 and RowCount 5.
                    if (e.RowIndex == lstTally.Count - 1)
                    {
                        lstTally.Add(new RENSATIX.Entites.Stock.Tally(0, idstock, String.Empty));
                        dgvTally.RowCount = lstTally.Count;
                    }
                    // Moving the current cell is queued until the edit commit has finished,
                    // because changing CurrentCell inside this handler would re-enter the grid's
                    // cell-change logic.
                    this.BeginInvoke(new Action(() =>
                    {
                        dgvTally.CurrentCell = dgvTally.Rows[lstTally.Count - 1].Cells["ColTally"];
                        dgvTally.BeginEdit(true);
                    }));
                    break;
            }
        }

        private void dgvTally_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex < 0) || !(e.RowIndex < lstTally.Count))
                return;
            RENSATIX.Entites.Stock.Tally tally;
            var strColName = dgvTally.Columns[e.ColumnIndex].Name;
            switch (strColName)
            {
                case "ColSupprimerTally":
                    tally = lstTally[e.RowIndex];
                    // Placeholder rows have no database record, so clicking their delete icon does
                    // nothing.
                    if (tally.IdTallyStock <= 0)
                        return;
                    this.Supprimer(tally);
                    break;
            }
        }

        #endregion
    }
}
