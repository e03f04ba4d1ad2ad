using System;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    // Archives des envois de facturation EDI (numéro, date, fichier, factures) : l'archive choisie pour être retransmise est rendue dans ArchiveARetransmettre.
    public partial class frmFacturationEDIArchive : QRibbonForm
    {
        public FacturationEDI.Archive ArchiveARetransmettre { get; private set; }

        public frmFacturationEDIArchive()
        {
            InitializeComponent();
            if (Langue.IsAnglais()) { Text = "EDI archives"; btnRechercher.Text = "Search"; btnRetransmettre.Text = "Resend"; }
            Rechercher();
        }

        private void Rechercher()
        {
            dgvArchives.Rows.Clear();
            int.TryParse(txtNumero.Text.Trim(), out int numero);
            using (var c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                foreach (var a in Singleton.GetInstance.GetDatabase2.GetFacturationEDI.GetLstArchivesPourRecherche(c.MySqlCommande, numero, txtDate.Text.Trim(), 0, txtFichier.Text.Trim(), -1, txtFactures.Text.Trim(), string.Empty))
                    dgvArchives.Rows[dgvArchives.Rows.Add(a.IdArchive, a.Date.ToString("g"), a.Banniere, a.NomFichier, a.EtatDuTransfert == FacturationEDI.Archive.Etat.succeed ? "OK" : a.MsgErreur, a.Usager, a.Factures)].Tag = a;
                c.MySqlCommande.Connection.Close();
            }
        }

        private void btnRechercher_Click(object sender, EventArgs e) => Rechercher();

        private void btnRetransmettre_Click(object sender, EventArgs e)
        {
            if (dgvArchives.CurrentRow?.Tag == null) return;
            ArchiveARetransmettre = (FacturationEDI.Archive)dgvArchives.CurrentRow.Tag;
            Close();
        }
    }
}
