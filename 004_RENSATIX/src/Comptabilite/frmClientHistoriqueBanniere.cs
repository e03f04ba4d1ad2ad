/*
 * Shows a client's banner/territory history in a virtual-mode grid, with the client's current
 * banner added as the top row. That row is marked by an end date of 1 January year 1, which no
 * real history entry is expected to carry. The grid holds only a row count, and CellValueNeeded
 * reads each cell from the bannieres list by row index. The list is reloaded when the form is
 * shown, after the change dialog closes, and after a confirmed deletion of a past entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmClientHistoriqueBanniere : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private Client client;
        /// <summary>
        /// Stays null until the Shown handler first calls RemplirTbl(true). CellValueNeeded and
        /// CellClick read its Count, so they depend on that load having run.
        /// </summary>
        private List<Client.HistoriqueBanniere.VirtualMode> bannieres;
        public frmClientHistoriqueBanniere(Client client)
        {
            InitializeComponent();
            this.client = client;
            ChargerTraduction();
        }

        /// <summary>
        /// Only switches to English; the French texts come from the designer.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "History";
                qitmQuitter.Title = "Close";
                qitmNouvelleBanniere.Title = "Buying group / territory change";
                ColDateFin.HeaderText = "End date";
                ColBanniere.HeaderText = "Buying group / territory";
            }
        }
        /// <summary>
        /// With loadFromDb false, the existing list is kept and only the rows are rebuilt.
        /// </summary>
        private void RemplirTbl(bool loadFromDb)
        {
            dgvBannieres.Rows.Clear();
            if (loadFromDb)
            {
                bannieres = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetHistoriqueBannierePourAffichage(client.IdClient);
               
                var banniereActuel = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetBanniereParClient(client.IdClient);
                if (banniereActuel != null)
                {
                    // The year-1 end date is the sentinel that the grid handlers test for
                    // "current". Inserting at index 0 puts it first: two past entries plus a
                    // current banner give three rows, and row 0 shows "Membre actuel de".
                    Client.HistoriqueBanniere.VirtualMode bannActuelle = new Client.HistoriqueBanniere.VirtualMode(client.IdClient, banniereActuel.Id, new DateTime(1, 1, 1));
                    bannActuelle.BanniereFr = banniereActuel.DescriptionFr;
                    bannActuelle.BanniereAn = banniereActuel.DescriptionAn;
                    bannieres.Insert(0, bannActuelle);
                }
                
            }
            // Rows.Add(int) rejects a count of zero, hence the guard. The rows added are empty;
            // their values come from CellValueNeeded.
            if (bannieres.Count > 0)
                dgvBannieres.Rows.Add(bannieres.Count);
            dgvBannieres.ClearSelection();

        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        private void dgvBannieres_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Skips header requests (index -1) and any row beyond the list.
            if (e.RowIndex > -1 && e.RowIndex < bannieres.Count)
            {
                var ban = bannieres[e.RowIndex];
                switch (dgvBannieres.Columns[e.ColumnIndex].Name)
                {
                    case "ColDateFin":
                        if (ban.DateFin.Date == new DateTime(1, 1, 1).Date)
                            e.Value = Langue.IsAnglais() ? "Current member of" : "Membre actuel de";
                        else
                            e.Value = ban.DateFin.ToShortDateString();
                        break;
                    case "ColBanniere":
                        e.Value = ban.GetBanniere;
                        break;
                    // Only past entries get the delete icon. The current row receives no value,
                    // and the column's NullValue of null leaves that cell blank.
                    case "ColSupprimer":
                        if(ban.DateFin.Date != new DateTime(1, 1, 1).Date)
                            e.Value = RENSATIX.Properties.Resources.supprimer;
                        break;
                    default: break;
                }
            }
        }

        private void frmClientHistoriqueBanniere_Shown(object sender, EventArgs e)
        {
            // Forces the form to repaint before the database load runs on the UI thread.
            Refresh();
            RemplirTbl(true);

        }

        private void qitmNouvelleBanniere_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            var f = new frmClientChangementBanniere(client);
            f.ShowDialog();
            // Reloads whatever the dialog returned, because its result is not checked.
            RemplirTbl(true);
        }

        private void dgvBannieres_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex > -1 && e.RowIndex < bannieres.Count)
            {
                if (dgvBannieres.Columns[e.ColumnIndex].Name == "ColSupprimer")
                {
                    var ban = bannieres[e.RowIndex];
                    // Only past entries can be deleted; a click on the current row does nothing.
                    if (ban.DateFin.Date != new DateTime(1, 1, 1).Date)
                    {
                        // The history is sorted newest end date first, so Find on the next line
                        // returns the latest end date earlier than the clicked one. For entries
                        // ending D1 < D2, clicking D2 finds D1, and the message covers sales
                        // between D1 and D2. If no earlier entry exists, the date stays null and
                        // the message says "until D2".
                        var hBanniere = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetHistoriqueBanniere(client.IdClient).OrderByDescending(b => b.DateFin).ToList();
                        var BanniereLendemain = hBanniere.Find(b => b.DateFin.Date < ban.DateFin.Date);
                        DateTime? hBanDateLendemain = null;
                        if (BanniereLendemain != null)
                            hBanDateLendemain = BanniereLendemain.DateFin;
                        string msg;
                        if (hBanDateLendemain != null)
                        {
                            if (Langue.IsAnglais())
                                msg = "Please note that by removing this buying group / territory from the customer's sales history, sales generated between the "
                                    + hBanDateLendemain.Value.ToLongDateString() + " and " + ban.DateFin.ToLongDateString()
                                    + " will no longer be associated with " + ban.GetBanniere;
                            else
                                msg = "Attention, en retirant cette bannière / territoire de l'historique des ventes du client, les ventes générées entre le " +
                                    hBanDateLendemain.Value.ToLongDateString() + " et le " + ban.DateFin.ToLongDateString()
                                    + " ne seront plus associées à la bannière / territoire " + ban.GetBanniere;
                        }
                        else
                        {
                            if(Langue.IsAnglais())
                                msg = "Please note that by removing this buying group / territory from the customer's sales history, sales generated until "
                                    + ban.DateFin.ToLongDateString()
                                    + " will no longer be associated with " + ban.GetBanniere;
                            else
                                msg = "Attention, en retirant cette bannière / territoire de l'historique des ventes du client, les ventes générées jusqu'au " +
                                    ban.DateFin.ToLongDateString()
                                    + " ne seront plus associées à la bannière " + ban.GetBanniere;
                        }
                        msg = msg + Environment.NewLine + Environment.NewLine 
                            + (Langue.IsAnglais() ? "Do you wish to continue ?" : "Désirez-vous continuer ?");
                        // Only an explicit No cancels, since the box offers just Yes and No.
                        if (MessageBox.Show(msg, "Attention",MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;
                        // Receives the preceding end date, or null when the clicked entry is the
                        // oldest.
                        ban.Delete(hBanDateLendemain);
                        RemplirTbl(true);
                    }
                }
            }
        }
    }
}
