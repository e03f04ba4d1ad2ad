using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    // Projet de soumissions multiples (projet_multiple) : numéro, nom, soumission modèle et soumissions des clients du projet (projet_multiple_client).
    public partial class frmProjetGestion : QRibbonForm
    {
        public enum AppelePar { soumissionMultiple }
        public enum ActionApresEnregistrement { aucun }

        private int idProjet;
        private int idModele;

        public frmProjetGestion(AppelePar appelePar, int idTransaction, ActionApresEnregistrement action)
        {
            InitializeComponent();
            idModele = idTransaction;
            if (Langue.IsAnglais())
            {
                Text = "Multiple quotation"; lblNumero.Text = "Project no."; lblNom.Text = "Project name"; lblModele.Text = "Model quotation";
                btnRechercher.Text = "Search"; btnEnregistrer.Text = "Save project"; btnViderEcran.Text = "Clear";
            }
            AfficherModele();
        }

        private void AfficherModele()
        {
            var modele = idModele > 0 ? Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idModele) : null;
            txtModele.Text = modele != null ? modele.Reference.ToString() : string.Empty;
        }

        // La soumission modèle se choisit par sa référence; un numéro qui n'est pas une soumission n'en choisit aucune.
        private void txtModele_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int reference;
            var modele = int.TryParse(txtModele.Text.Trim(), out reference) ? Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(reference) : null;
            idModele = modele != null && modele.TypeTransaction == Transaction.TypeDeTransaction.soumission ? modele.IdTransaction : 0;
            AfficherModele();
        }

        private void Charger()
        {
            dgvSoumissions.Rows.Clear();
            if (idProjet <= 0) return;
            foreach (var s in Singleton.GetInstance.GetDatabase.GetSoumissionMultiple.GetLstSoumissionParProjet(idProjet))
                dgvSoumissions.Rows.Add(s.Reference, s.Client, s.Date.ToShortDateString(), s.SousTotal.ToString("C"), s.Vendeur);
        }

        private void btnRechercher_Click(object sender, EventArgs e)
        {
            using (var frm = new frmRechercheProjet(BO.ProjetClientRecherche.TypeProjet.multiple))
            {
                frm.ShowDialog();
                if (frm.IdProjet <= 0) return;
                using (var c = new Connexion(true))
                {
                    var cmd = c.MySqlCommande;
                    cmd.Parameters.AddWithValue("@id", frm.IdProjet);
                    cmd.CommandText = "select id, num, nom, idmodele from projet_multiple where id = @id;";
                    cmd.Connection.Open();
                    using (var dr = cmd.ExecuteReader())
                        if (dr.Read()) { idProjet = dr.GetInt32(0); txtNumero.Text = dr.GetString(1); txtNom.Text = dr.GetString(2); idModele = dr.IsDBNull(3) ? 0 : dr.GetInt32(3); }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
            AfficherModele();
            Charger();
        }

        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNumero.Text) || string.IsNullOrWhiteSpace(txtNom.Text))
            {
                MessageBox.Show(Langue.IsAnglais() ? "Enter the project number and name" : "Saisissez le numéro et le nom du projet", "Attention");
                return;
            }
            using (var c = new Connexion(true))
            {
                var cmd = c.MySqlCommande;
                cmd.Parameters.AddWithValue("@id", idProjet);
                cmd.Parameters.AddWithValue("@num", txtNumero.Text.Trim());
                cmd.Parameters.AddWithValue("@nom", txtNom.Text.Trim());
                cmd.Parameters.AddWithValue("@idmodele", idModele);
                cmd.CommandText = idProjet > 0 ? "update projet_multiple set num = @num, nom = @nom, idmodele = @idmodele where id = @id;" : "insert into projet_multiple (num, nom, idmodele) values (@num, @nom, @idmodele);";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                if (idProjet <= 0) idProjet = Convert.ToInt32(cmd.LastInsertedId);
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
            var modele = idModele > 0 ? Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idModele) : null;
            if (modele != null && !Singleton.GetInstance.GetDatabase.GetSoumissionMultiple.ExistParProjetEtClient(idProjet, modele.IdClient))
                new ProjetMultipleClient(idProjet, modele.IdClient, modele.IdTransaction).Insert();
            Charger();
        }

        private void btnViderEcran_Click(object sender, EventArgs e)
        {
            idProjet = 0;
            txtNumero.Text = txtNom.Text = string.Empty;
            dgvSoumissions.Rows.Clear();
        }
    }
}
