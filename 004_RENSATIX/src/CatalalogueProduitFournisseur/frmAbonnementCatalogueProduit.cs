using System;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    /// <summary>
    /// Abonnement au catalogue de produits des fournisseurs : montre l'abonnement actuel et
    /// envoie la demande au nom de la personne qui l'autorise.
    /// </summary>
    public partial class frmAbonnementCatalogueProduit : QRibbonForm
    {
        public bool AbonnementReussi;

        public frmAbonnementCatalogueProduit()
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = qRibbonCaption1.Text = "Supplier product catalogue subscription";
                qitmAnnuler.Title = "Cancel";
                qitmAbonner.Title = "Subscribe";
                lblAutorisePar.Text = "Authorized by";
            }
            string abonnement = CatalogueProduit.GetAbonnementCatalogueFournisseur();
            lblAbonnement.Text = string.IsNullOrWhiteSpace(abonnement) ? (Langue.IsAnglais() ? "No active subscription." : "Aucun abonnement actif.") : abonnement;
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmAbonner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtAutorisePar.Text))
            {
                MessageBox.Show(Langue.IsAnglais() ? "Please enter the name of the person authorizing the subscription." : "Veuillez saisir le nom de la personne qui autorise l'abonnement.", "Attention");
                txtAutorisePar.Focus();
                return;
            }
            AbonnementReussi = CatalogueProduit.AbonnementCatalogueFournisseur(txtAutorisePar.Text.Trim());
            if (AbonnementReussi)
                Close();
            else
                MessageBox.Show(Langue.IsAnglais() ? "The subscription request failed." : "La demande d'abonnement a échoué.", "Attention");
        }
    }
}
