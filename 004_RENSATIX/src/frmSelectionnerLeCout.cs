/*
 * Shows a product and stock line with its average cost and its purchase cost, and lets the user
 * pick one of the two. After the form closes, the caller reads SelectionUsager. It stays coutAchat
 * unless Confirm runs while the average-cost button is checked.
 */
using System;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    /// <summary>
    /// Choix du coût d'une ligne : coût moyen du produit ou coût d'achat du stock (par défaut).
    /// </summary>
    public partial class frmSelectionnerLeCout : QRibbonForm
    {
        public enum Selection { coutAchat, coutMoyen }

        public Selection SelectionUsager = Selection.coutAchat;

        public frmSelectionnerLeCout(Produit produit, Stock stock, int idSuccursale = 0)
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = qRibbonCaption1.Text = "Select the cost";
                qitmConfirmer.Title = "Confirm";
                rbCoutMoyen.Text = "Average cost";
                rbCoutAchat.Text = "Purchase cost";
            }
            lblProduit.Text = produit.numero + " - " + (Langue.IsAnglais() ? produit.descriptionAn : produit.descriptionFr) + " (#" + stock.numero + ")";
            // Each cost is converted to decimal and formatted with "C", the current culture's
            // currency format. The cost is appended to the label, so the English texts set above
            // must be in place first, or a later assignment would erase it.
            rbCoutMoyen.Text += " : " + Convert.ToDecimal(produit.coutMoyen).ToString("C");
            rbCoutAchat.Text += " : " + Convert.ToDecimal(stock.coutAchat).ToString("C");
        }

        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Any state other than the average-cost button checked counts as purchase cost.
            SelectionUsager = rbCoutMoyen.Checked ? Selection.coutMoyen : Selection.coutAchat;
            Close();
        }
    }
}
