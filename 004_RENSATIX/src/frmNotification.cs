using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using Notification = RENSATIX.Entites.Notification;

namespace RENSATIX
{
    // Notifications de l'usager (cloche du menu) : liste, marquer lue ou traitée ; le badge du bouton suit le nombre restant.
    public partial class frmNotification : QRibbonForm
    {
        private readonly List<Notification> lstNotification;
        private readonly PictureBox btnNotification;

        public frmNotification(List<Notification> lstNotification, Form menuParent, PictureBox btnNotification)
        {
            InitializeComponent();
            this.lstNotification = lstNotification ?? new List<Notification>();
            this.btnNotification = btnNotification;
            if (Langue.IsAnglais()) { Text = "Notifications"; btnLu.Text = "Mark as read"; btnTraite.Text = "Processed"; btnFermer.Text = "Close"; }
            Remplir();
        }

        private int IdUsager => (Auth.Usager ?? Auth.UsagerComptoir)?.Id ?? 0;

        private void Remplir()
        {
            dgvNotifications.Rows.Clear();
            foreach (var n in lstNotification.Where(n => !n.Traite))
            {
                int i = dgvNotifications.Rows.Add(n.FormattedDate, n.TypeNotificationString, n.numReference, n.Client, n.Commentaire);
                dgvNotifications.Rows[i].Tag = n;
                if (n.Lu == 0) dgvNotifications.Rows[i].DefaultCellStyle.Font = new Font(dgvNotifications.Font, FontStyle.Bold);
            }
            int reste = Math.Min(lstNotification.Count(n => !n.Traite), 10);
            if (btnNotification != null) btnNotification.Image = (Image)Properties.Resources.ResourceManager.GetObject("Notif" + reste);
        }

        private IEnumerable<Notification> Selection => dgvNotifications.SelectedRows.Cast<DataGridViewRow>().Select(r => (Notification)r.Tag);

        private void btnLu_Click(object sender, EventArgs e)
        {
            foreach (var n in Selection)
            {
                n.Lu = 1; n.DateLu = DateTime.Now; n.LuPar = IdUsager;
                n.NotificationLu();
            }
            Remplir();
        }

        private void btnTraite_Click(object sender, EventArgs e)
        {
            foreach (var n in Selection)
            {
                n.Traite = true; n.DateTraite = DateTime.Now; n.TraitePar = IdUsager;
                n.NotificationTraite();
            }
            Remplir();
        }

        private void btnFermer_Click(object sender, EventArgs e) => Close();
    }
}
