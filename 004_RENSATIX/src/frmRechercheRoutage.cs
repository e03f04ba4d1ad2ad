using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.VirtualMode;

namespace RENSATIX
{
    // Choix d'une feuille de route de la date; les arrêts reçus y sont ajoutés à la suite des arrêts existants.
    public partial class frmRechercheRoutage : QRibbonForm
    {
        // Feuilles de route proposées (données par l'appelant).
        public List<Entites.Routage> lstRoutage { get => (List<Entites.Routage>)dgvRoutage.DataSource; set => dgvRoutage.DataSource = value; }
        // Dernier détail de routage ajouté; 0 si rien n'a été ajouté.
        public int IdRoutageDetail { get; private set; }
        private readonly List<VmHoraireDuJour> lstArrets;

        public frmRechercheRoutage(DateTime date, List<VmHoraireDuJour> lstArrets, string fournisseur = null)
        {
            InitializeComponent();
            this.lstArrets = lstArrets;
            bool an = Langue.IsAnglais();
            Text = (an ? "Routing sheets - " : "Feuilles de route - ") + date.ToShortDateString() + (string.IsNullOrWhiteSpace(fournisseur) ? string.Empty : " - " + fournisseur);
            if (an) { btnAjouter.Text = "Add"; btnAnnuler.Text = "Cancel"; }
            dgvRoutage.AutoGenerateColumns = false;
            dgvRoutage.Columns.AddRange(
                new DataGridViewTextBoxColumn { Name = "ColRoutage", HeaderText = an ? "Sheet" : "Feuille", DataPropertyName = "DisplayValue", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill },
                new DataGridViewTextBoxColumn { Name = "ColFournisseur", HeaderText = an ? "Service supplier" : "Fournisseur de service", DataPropertyName = "NomFournisseur", Width = 180 },
                new DataGridViewTextBoxColumn { Name = "ColVehicule", HeaderText = an ? "Vehicle" : "Véhicule", DataPropertyName = "NomVehicule", Width = 120 });
        }

        private void btnAjouter_Click(object sender, EventArgs e)
        {
            if (dgvRoutage.CurrentRow == null || lstRoutage == null) return;
            var routage = lstRoutage[dgvRoutage.CurrentRow.Index];
            int ordre = Entites.Singleton.GetInstance.GetDatabase.GetRoutage.GetMaxOrdreParIdRoutage(routage.IdRoutage);
            foreach (var arret in lstArrets)
            {
                var detail = new Entites.Routage.Detail(0, routage.IdRoutage, 0, arret.IdClient, arret.IdOccurence)
                {
                    Ordre = ++ordre, Adresse = arret.AdresseClient, Heure = arret.Heure, Commentaire = arret.Commentaire
                };
                detail.Insert();
                IdRoutageDetail = detail.IdDetail;
            }
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
