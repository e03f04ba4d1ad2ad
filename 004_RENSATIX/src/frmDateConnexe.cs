/*
 * Lists the occurrences linked to one assignment, along with delivery rows, in a read-only grid.
 * Rows keep the loader's order. Delivery rows show only status, delivery number and comment, while
 * other rows show counter, date and provider but no delivery number. Non-delivery rows that fall
 * on the same day as dateEnCours are bold.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    /// <summary>
    /// Dates connexes d'une assignation (ses occurrences et leurs livraisons); la date affichée
    /// à l'horaire est en gras.
    /// </summary>
    public partial class frmDateConnexe : QRibbonForm
    {
        public frmDateConnexe(int idAssignation, DateTime dateEnCours)
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = qRibbonCaption1.Text = "Related dates";
                qitmQuitter.Title = "Close";
                ColDate.HeaderText = "Date";
                ColFourn.HeaderText = "Provider";
                ColStatut.HeaderText = "Status";
                ColLivraison.HeaderText = "Delivery";
                ColCommentaire.HeaderText = "Comment";
            }
            foreach (InstallationOccurence occ in Singleton.GetInstance.GetDatabase.GetOccurence.GetLstOccurenceConnexeParIdAssignation(idAssignation))
            {
                bool livraison = occ.TypeDeLigne == InstallationOccurence.TypeLigne.livraison;
                // Add returns the index of the new row, which is used just below to style it.
                int i = dgvOccurences.Rows.Add(livraison ? null : occ.Compteur.ToString(), livraison ? null : occ.Date.ToLongDateString(),
                    livraison ? null : occ.Fournisseur, occ.StatutDescription, livraison ? occ.NumLivraison.ToString() : null, occ.Commentaire);
                // Compares calendar days only, so the time of day is ignored; delivery rows are
                // never bold.
                if (!livraison && occ.Date.Date == dateEnCours.Date)
                    dgvOccurences.Rows[i].DefaultCellStyle.Font = new Font(dgvOccurences.Font, FontStyle.Bold);
            }
            // Removes the grid's default selection so no row looks chosen when the form opens.
            dgvOccurences.ClearSelection();
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }
    }
}
