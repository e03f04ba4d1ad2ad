/*
 * Asks the user what to do when a product's available quantity is too low: cancel, or ignore the
 * reserve. The constructor looks up the product and builds the message in English or French. The
 * caller reads Action and AutorisePar once the form has closed. Ignoring needs the current user's
 * IgnorerReserve permission, or a successful authorization by another user, and the name of
 * whoever allowed it is stored.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    /// <summary>
    /// La quantité disponible ne suffit pas : l'usager annule, ou ignore la réserve avec
    /// l'autorisation d'un usager qui a la permission ignorer_reserve (AutorisePar = son nom).
    /// </summary>
    public partial class frmIgnorerReserve : QRibbonForm
    {
        public enum ActionPosee { annule, ignorer }

        public static class Actions
        {
            public const ActionPosee Cancel = ActionPosee.annule;
        }

        /// <summary>
        /// Defaults to annule, so closing the form any other way counts as a cancel.
        /// </summary>
        public ActionPosee Action = ActionPosee.annule;
        public string AutorisePar;

        public frmIgnorerReserve(int idProduit)
        {
            InitializeComponent();
            Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idProduit);
            // When no product is found, the description is empty and the message is still shown.
            string desc = produit == null ? string.Empty : produit.numero + " - " + (Langue.IsAnglais() ? produit.descriptionAn : produit.descriptionFr);
            if (Langue.IsAnglais())
            {
                Text = qRibbonCaption1.Text = "Reserve";
                qitmAnnuler.Title = "Cancel";
                qitmIgnorer.Title = "Ignore the reserve";
                lblMessage.Text = "The available quantity is insufficient for " + desc + ". Do you want to ignore the reserve?";
            }
            else
                lblMessage.Text = "La quantité disponible est insuffisante pour " + desc + ". Voulez-vous ignorer la réserve?";
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmIgnorer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            int idUsager = Auth.Usager.Id;
            if (!Auth.Usager.Permissions.IgnorerReserve)
            {
                // A refused authorization returns here with the form still open, Action still
                // annule and AutorisePar still unset.
                if (!frmAutorisation.Autoriser("ignorer_reserve", Text)) return;
                idUsager = frmAutorisation.AutorisePar;
            }
            AutorisePar = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(idUsager);
            Action = ActionPosee.ignorer;
            Close();
        }
    }
}
