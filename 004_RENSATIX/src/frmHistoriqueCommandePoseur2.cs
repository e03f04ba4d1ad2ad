using System;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    // Historique d'une installation (ligne de transaction ou installation détaillée) : commandes poseur octroyées et factures fournisseur payées.
    public partial class frmHistoriqueCommandePoseur2 : QRibbonForm
    {
        public frmHistoriqueCommandePoseur2(int idLigneTransaction, int? idInstallationDetaille)
        {
            InitializeComponent();
            if (Langue.IsAnglais()) { Text = "Installation history"; lblCommandes.Text = "Installer orders"; lblFactures.Text = "Paid supplier invoices"; }
            var db = Singleton.GetInstance.GetDatabase;
            foreach (var c in db.GetCommandePoseur.GetLstConsultationParIdLigneTransac(idLigneTransaction, idInstallationDetaille))
                dgvCommandes.Rows.Add(c.Reference, c.Fournisseur, c.Installation, c.Quantite.ToString("N2"), c.Cout.ToString("C"), c.Octroye.ToString("C"), c.Paye.ToString("C"));
            foreach (var f in db.GetFactureFournisseur.GetLstHistoriqueFacture(idInstallationDetaille, idLigneTransaction))
                dgvFactures.Rows.Add(f.Fournisseur, f.Facture, f.Date?.ToShortDateString(), f.Reference, f.MontantPaye?.ToString("C"), f.Commentaire);
        }
    }
}
