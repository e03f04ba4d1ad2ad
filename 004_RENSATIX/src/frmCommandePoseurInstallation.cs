/*
 * Lets the user pick installations of one transaction to add to a service provider order. The
 * constructor builds lstInstallations from the transaction's installable lines: a line with no
 * detailed installation gives one entry with a null detail id, and a line with some gives one
 * entry per detail. Entries already in the order are then removed, and one grid row is added per
 * remaining entry in the same order, so grid row i always stands for lstInstallations[i]. After
 * the form closes, the caller reads LstInstallationSelectionnee and ImporterSelon; both keep their
 * defaults, null and sansQte, when the user cancels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    /// <summary>
    /// Choix des installations d'une transaction à mettre dans une commande au poseur :
    /// lignes installables et leurs installations détaillées, moins celles déjà dans la commande.
    /// </summary>
    public partial class frmCommandePoseurInstallation : QRibbonForm
    {
        public enum Importer { sansQte, avecQte, selonLivraison }

        /// <summary>
        /// Stays null unless Importer is clicked; an empty list means Importer was clicked with no
        /// box checked.
        /// </summary>
        public List<CommandePoseur.Installations> LstInstallationSelectionnee;
        /// <summary>
        /// This form only ever assigns sansQte or avecQte, from the check box; selonLivraison is
        /// never set here.
        /// </summary>
        public Importer ImporterSelon = Importer.sansQte;
        /// <summary>
        /// Kept in the same order as the grid rows, so a row index picks its entry directly.
        /// </summary>
        private List<CommandePoseur.Installations> lstInstallations = new List<CommandePoseur.Installations>();

        public frmCommandePoseurInstallation(int idTransaction, List<CommandePoseur.Installations> lstDejaCommandees)
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = qRibbonCaption1.Text = "Installations";
                qitmAnnuler.Title = "Cancel";
                qitmImporter.Title = "Import";
                chkAvecQte.Text = "Import with the quantities";
                ColLigne.HeaderText = "Line";
                ColCode.HeaderText = "Product";
            }
            foreach (Transaction.Detail dtl in Singleton.GetInstance.GetDatabase.GetControleInstallation.GetLstDetailInstallationParTransac(idTransaction))
            {
                // Only import details tied to a detailed installation, with an id above 0, are
                // kept for this line.
                var details = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstDetaillePourImportationParIdLigneTransac(dtl.IdLigneTransaction).FindAll(b => b.IdDetailInstallation > 0);
                if (details.Count == 0)
                    lstInstallations.Add(new CommandePoseur.Installations(dtl.IdLigneTransaction, null) { Code = dtl.ProduitStock, Description = dtl.Description, Ligne = dtl.Ligne.ToString() });
                foreach (var b in details)
                    lstInstallations.Add(new CommandePoseur.Installations(dtl.IdLigneTransaction, b.IdDetailInstallation) { Code = b.Produit, Description = b.Description, Ligne = dtl.Ligne.ToString() });
            }
            if (lstDejaCommandees != null)
                lstInstallations.RemoveAll(i => lstDejaCommandees.Exists(d => d.IdLigneTransaction == i.IdLigneTransaction && (d.IdInstallationDetaille ?? 0) == (i.IdInstallationDetaille ?? 0)));
            // Rows are added only after the removal, so grid and list indexes stay aligned; each
            // row starts unchecked.
            foreach (var i in lstInstallations)
                dgvInstallations.Rows.Add(false, i.Ligne, i.Code, i.Description);
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmImporter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Commits a check box that is still being edited, so the user's last click is already
            // in the cell's Value.
            dgvInstallations.EndEdit();
            LstInstallationSelectionnee = new List<CommandePoseur.Installations>();
            // The loop goes by list count and relies on the alignment; an empty cell converts to
            // false and is skipped.
            for (int i = 0; i < lstInstallations.Count; i++)
                if (Convert.ToBoolean(dgvInstallations.Rows[i].Cells[ColSelectionner.Index].Value))
                    LstInstallationSelectionnee.Add(lstInstallations[i]);
            ImporterSelon = chkAvecQte.Checked ? Importer.avecQte : Importer.sansQte;
            Close();
        }
    }
}
