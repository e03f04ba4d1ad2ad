/*
 * Lets the user pick a project from a list loaded once by the constructor and narrowed as they
 * type into four text boxes. The chosen id is returned through the public IdProjet field after the
 * form closes. Each text change reruns Rechercher, which filters the full list into a second list
 * and rebinds the grid. The full list is never altered there, so emptying the boxes brings every
 * row back. Only the third constructor shows the new-project button, which opens the web project
 * manager and then either takes the project from a transaction and closes, or reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.BO;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmRechercheProjet : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Full list as loaded; it is replaced only by the new-project action, never by filtering.
        /// </summary>
        List<ProjetClientRecherche> lstProjetClient;
        List<ProjetClientRecherche> lstProjetClientRecherche;
        /// <summary>
        /// idTransaction and idClient stay -1 unless the third constructor sets them; the
        /// new-project action treats any value of zero or below as absent.
        /// </summary>
        int idTransaction = -1;
        int idClient = -1;
        /// <summary>
        /// Set only by the third constructor and read only when the new-project action reloads the
        /// list, which is reachable only from that constructor because qToolBar1 is otherwise
        /// hidden.
        /// </summary>
        ProjetClientRecherche.TypeProjet typeProjet;
        /// <summary>
        /// Stays -1 if the form closes without a selection.
        /// </summary>
        public int IdProjet = -1;

        public frmRechercheProjet(ProjetClientRecherche.TypeProjet type)
        {
            InitializeComponent();
            lstProjetClient = ProjetClientRecherche.GetListeProjet(type);
            dgvProjets.DataSource = lstProjetClient;
            Text = "Recherche de projets";
        }

        public frmRechercheProjet(ProjetClientRecherche.TypeProjet type, string Filter)
        {
            InitializeComponent();
            lstProjetClient = ProjetClientRecherche.GetListeProjetFilter(type, Filter);
            dgvProjets.DataSource = lstProjetClient;
            Text = "Recherche de projets";
        }

        public frmRechercheProjet(ProjetClientRecherche.TypeProjet type, int idClient, int idTransaction)
        {
            InitializeComponent();
            qToolBar1.Visible = true;
            typeProjet = type;
            this.idTransaction = idTransaction;
            this.idClient = idClient;
            lstProjetClient = ProjetClientRecherche.GetListeProjetParIdClient(type, idClient);
            dgvProjets.DataSource = lstProjetClient;
            Text = "Recherche de projets";
        }

        private void ChargerTraductions()
        {
            qASQuitter.Title = Strings.en_CA.RechercheProjet.Fermer;
            qASSelectionner.Title = Strings.en_CA.RechercheProjet.Selectionner;
            qASVider.Title = Strings.en_CA.RechercheProjet.ViderEcran;
            // Indices follow the designer's column order: index 0 is the hidden Id column, so the
            // visible headers are 1 to 4.
            dgvProjets.Columns[1].HeaderText = Strings.en_CA.RechercheProjet.NoProjet;
            dgvProjets.Columns[2].HeaderText = Strings.en_CA.RechercheProjet.NomProjet;
            dgvProjets.Columns[3].HeaderText = Strings.en_CA.RechercheProjet.NoClient;
            dgvProjets.Columns[4].HeaderText = Strings.en_CA.RechercheProjet.NomClient;
            Text = Strings.en_CA.RechercheProjet.RechercheTitre;
            if (Langue.IsAnglais())
            {
                qitmNouveauProjet.Title = "Create new project";
            }
        }

        private void Rechercher()
        {
            // Every condition must hold, and an empty box matches all rows because Contains("") is
            // true. Num is compared as text, so typing "12" keeps projects 12, 120 and 312. Only
            // the three text fields ignore case.
            lstProjetClientRecherche = new List<ProjetClientRecherche>(lstProjetClient.Where(x => x.Num.ToString().Contains(txtNumProjet.Text) &&
                                                                                                  x.Nom.ToUpper().Contains(txtNomProjet.Text.ToUpper()) &&
                                                                                                  x.NumClient.ToUpper().Contains(txtNumClient.Text.ToUpper()) &&
                                                                                                  x.NomClient.ToUpper().Contains(txtNomClient.Text.ToUpper())));

            // Keeps the grid on the designer's columns when it is rebound to the new list.
            dgvProjets.AutoGenerateColumns = false;
            dgvProjets.DataSource = lstProjetClientRecherche;
        }

        private void txtNumProjet_TextChanged(object sender, EventArgs e)
        {
            Rechercher();
        }

        private void txtNomProjet_TextChanged(object sender, EventArgs e)
        {
            Rechercher();
        }

        private void txtNumClient_TextChanged(object sender, EventArgs e)
        {
            Rechercher();
        }

        private void txtNomClient_TextChanged(object sender, EventArgs e)
        {
            Rechercher();
        }

        private void qASQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qASVider_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Each ResetText raises TextChanged, so Rechercher runs four times and the last run,
            // with every box empty, shows the full list.
            txtNomProjet.ResetText();
            txtNomClient.ResetText();
            txtNumClient.ResetText();
            txtNumProjet.ResetText();
        }

        private void qASSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (dgvProjets.SelectedRows.Count > 0)
            {
                // Cell 0 is the hidden ProjetId column bound to Id.
                IdProjet = Convert.ToInt32(dgvProjets.SelectedRows[0].Cells[0].Value);
                Close();
            }
        }

        private void dgvProjets_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Passes null sender and arguments, which the handler never reads.
            qASSelectionner_MenuItemActivated(null, null);
        }

        private void frmRechercheProjet_Load(object sender, EventArgs e)
        {
            ChargerTraductions();
        }

        private void qitmNouveauProjet_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string parametres = "";
            // With idTransaction 5 and idClient 8 this builds "idTransaction=5&idClient=8"; with
            // only idClient 8 it builds "idClient=8".
            if (idTransaction > 0)
            {
                parametres = $"idTransaction={idTransaction}";
            }
            if (idClient > 0)
            {
                parametres += (parametres != "" ? "&" : "") + $"idClient={idClient}";
            }

            Methodes.OuvrirApplicationWeb("GestionProjet", "GestionProjetBureau", Langue.IsAnglais() ? "Project management" : "Gestion de projet", this, true, true, parametres, true);

            // With a transaction, the project is read from its IdProjetContracteur; if that is
            // empty, IdProjet keeps its current value and the form still closes.
            if (idTransaction > 0)
            {
                Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransaction, null, null, true);
                if (transaction.IdProjetContracteur.HasValue)
                    IdProjet = transaction.IdProjetContracteur.Value;
                Close();
            }
            else
            {
                // Reloads for the same client, or for the type alone, then reapplies whatever
                // filter text is in the boxes.
                lstProjetClient = idClient > 0 ? ProjetClientRecherche.GetListeProjetParIdClient(typeProjet, idClient) : ProjetClientRecherche.GetListeProjet(typeProjet);
                dgvProjets.DataSource = lstProjetClient;
                Rechercher();
            }
        }
    }
}
