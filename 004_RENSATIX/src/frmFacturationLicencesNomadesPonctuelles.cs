/*
 * Shows, for one client, how many nomad licences to bill each month. The constructor builds the
 * controls, stores the client id and the two licence counts, then calls Chargement. Chargement
 * gets each month's peak of daily distinct users from GetPicConnexionsParMois. It turns each peak
 * into a billable count, fills a DataTable and binds it to the designer's grid columns, newest
 * month first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace RENSATIX
{
    public class frmFacturationLicencesNomadesPonctuelles : Form
    {
        private const int TypeLicenceNomade = 2;
        private readonly int idClient;
        private readonly int licenceNomade;
        private readonly int licenceNomadePonctuelle;

        private Label lblTitre;
        private DataGridView dgvFacturation;
        private DataGridViewTextBoxColumn colMois;
        private DataGridViewTextBoxColumn colPicConnexions;
        private DataGridViewTextBoxColumn colLicencesAFacturer;
        private System.ComponentModel.IContainer components = null;

        public frmFacturationLicencesNomadesPonctuelles(int idClient, int licenceNomade, int licenceNomadePonctuelle)
        {
            // The controls must exist and the fields must be set before Chargement runs, because
            // Chargement reads both.
            InitializeComponent();
            this.idClient = idClient;
            this.licenceNomade = licenceNomade;
            this.licenceNomadePonctuelle = licenceNomadePonctuelle;
            Chargement();
        }

        private void Chargement()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Mois", typeof(string));
            dt.Columns.Add("PicConnexions", typeof(int));
            dt.Columns.Add("LicencesAFacturer", typeof(int));

            foreach (var ligne in GetPicConnexionsParMois())
            {
                // The billable count is the peak minus the regular nomad licences, capped at
                // nomade plus ponctuelle; for example, nomade 5, ponctuelle 3, peak 12 gives
                // min(8, 7) = 7.
                int lic = Math.Min(licenceNomadePonctuelle + licenceNomade, ligne.Value - licenceNomade);
                // A peak below nomade gives a negative value: peak 4 gives -1, which is clamped to
                // 0.
                if (lic < 0) lic = 0;
                // The zero-padded "yyyy-MM" text sorts the same way alphabetically as by date,
                // which the later sort on this string column relies on.
                dt.Rows.Add(ligne.Key.ToString("yyyy-MM", CultureInfo.InvariantCulture), ligne.Value, lic);
            }

            // Turning off auto-generation keeps only the three designer columns, mapped by
            // DataPropertyName.
            dgvFacturation.AutoGenerateColumns = false;
            dgvFacturation.DataSource = dt;
            colMois.DataPropertyName = "Mois";
            colPicConnexions.DataPropertyName = "PicConnexions";
            colLicencesAFacturer.DataPropertyName = "LicencesAFacturer";
            dgvFacturation.Sort(colMois, System.ComponentModel.ListSortDirection.Descending);
        }

        private System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<DateTime, int>> GetPicConnexionsParMois()
        {
            var resultats = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<DateTime, int>>();

            using (Connexion c = new Connexion(true))
            {
                var commande = c.MySqlCommande;
                // The inner query counts distinct users per day, and the outer one keeps each
                // month's highest daily count. Months with no matching connections produce no row.
                commande.CommandText = @"select date_mois, max(connexions_jour) as pic
from (
    select date_format(date_connexion, '%Y-%m-01') as date_mois,
           date(date_connexion) as jour,
           count(distinct idusager) as connexions_jour
    from pelvinia.surf_historique_connexion
    where idclient_rensatix = @idClient and type_licence = @typeLicence
    group by date_format(date_connexion, '%Y-%m-01'), date(date_connexion)
) as connexions_journalieres
group by date_mois
order by date_mois desc;";
                commande.Parameters.AddWithValue("@idClient", idClient);
                commande.Parameters.AddWithValue("@typeLicence", TypeLicenceNomade);
                commande.Connection.Open();

                using (var lecteur = commande.ExecuteReader())
                {
                    while (lecteur.Read())
                    {
                        // date_format returns text such as "2024-03-01", so the column is read as
                        // a string and parsed back to a DateTime.
                        DateTime mois = DateTime.ParseExact(
                            lecteur.GetString(0),
                            "yyyy-MM-dd",
                            CultureInfo.InvariantCulture);
                        int picConnexions = lecteur.GetInt32(1);
                        resultats.Add(new System.Collections.Generic.KeyValuePair<DateTime, int>(mois, picConnexions));
                    }
                }

                commande.Connection.Close();
            }

            return resultats;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblTitre = new Label();
            dgvFacturation = new DataGridView();
            colMois = new DataGridViewTextBoxColumn();
            colPicConnexions = new DataGridViewTextBoxColumn();
            colLicencesAFacturer = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dgvFacturation).BeginInit();
            this.SuspendLayout();

            lblTitre.Dock = DockStyle.Top;
            lblTitre.Font = new Font("Segoe UI", 9.75f, FontStyle.Bold);
            lblTitre.Location = new Point(0, 0);
            lblTitre.Name = "lblTitre";
            lblTitre.Padding = new Padding(10, 10, 10, 10);
            lblTitre.Size = new Size(584, 40);
            lblTitre.TabIndex = 0;
            lblTitre.Text = "Licences nomades ponctuelles à facturer par mois";
            lblTitre.TextAlign = ContentAlignment.MiddleLeft;

            dgvFacturation.AllowUserToAddRows = false;
            dgvFacturation.AllowUserToDeleteRows = false;
            dgvFacturation.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvFacturation.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFacturation.Columns.AddRange(new DataGridViewColumn[] { colMois, colPicConnexions, colLicencesAFacturer });
            dgvFacturation.Dock = DockStyle.Fill;
            dgvFacturation.Location = new Point(0, 40);
            dgvFacturation.Name = "dgvFacturation";
            dgvFacturation.ReadOnly = true;
            dgvFacturation.RowHeadersVisible = false;
            dgvFacturation.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvFacturation.Size = new Size(584, 371);
            dgvFacturation.TabIndex = 1;

            colMois.DataPropertyName = "Mois";
            colMois.HeaderText = "Mois";
            colMois.Name = "colMois";
            colMois.ReadOnly = true;
            colMois.SortMode = DataGridViewColumnSortMode.Automatic;

            colPicConnexions.DataPropertyName = "PicConnexions";
            colPicConnexions.HeaderText = "Pic de connexions";
            colPicConnexions.Name = "colPicConnexions";
            colPicConnexions.ReadOnly = true;
            colPicConnexions.SortMode = DataGridViewColumnSortMode.Automatic;

            colLicencesAFacturer.DataPropertyName = "LicencesAFacturer";
            colLicencesAFacturer.HeaderText = "Licences nomades à facturer";
            colLicencesAFacturer.Name = "colLicencesAFacturer";
            colLicencesAFacturer.ReadOnly = true;
            colLicencesAFacturer.SortMode = DataGridViewColumnSortMode.Automatic;

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 411);
            this.Controls.Add(dgvFacturation);
            this.Controls.Add(lblTitre);
            this.MinimumSize = new Size(400, 300);
            this.Name = "frmFacturationLicencesNomadesPonctuelles";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Facturation des licences nomades ponctuelles";
            ((System.ComponentModel.ISupportInitialize)dgvFacturation).EndInit();
            this.ResumeLayout(false);
        }
    }
}
