/*
 * Shows a fixed help window pairing each delivery or pickup mode's heading button with a label
 * that explains how that mode is scheduled and what status it sets. The constructor builds the
 * layout from the designer code, with French captions, then swaps in English captions when the
 * English language is active.
 */
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmLivraisonNonSortiHelp : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        public frmLivraisonNonSortiHelp()
        {
            // Must run first: it creates the controls and assigns the French texts, so the
            // assignments below would dereference null fields if placed before it.
            InitializeComponent();
            // When this is false, the designer's French captions stay as they are.
            if (Langue.IsAnglais())
            {
                Text = "Help";
                lblLivraison.Text = "Requires the user to schedule his delivery man on schedule.";
                lblInstallation.Text = "Requires the user to schedule his service provider on schedule.";
                lblLivraisonAvantInstallation.Text = "Requires the user to schedule his delivery man and subsequently his service provider on schedule. Clearly differentiate the delivery of the installation using two separate dates.";
                lblCueilletteUlterieur.Text = "Requires the user to schedule his pickup on schedule. Is saved in the pickup tab of the schedule.";
                lblCueilletteRemiseParVous.Text = "Is not scheduled and the status of the delivery automatically falls to \"Shipped\". The warehouse staff is not involved in the delivery preparation process.";
                lblCueilletteRemiseParEntrepot.Text = "Is not scheduled but the status of delivery remains at \"D.S. issued\". The warehouse staff is involved in the delivery preparation process.";
                // Overwrites the French text that the designer loads from the form's resources
                // rather than from a literal.
                lblClientRamasseChezFourn.Text = "Is not scheduled and the status of the delivery automatically falls to \"Shipped\". The customer will pick up the merchandise from the supplier location. A notification is sent to the person in charge of the deliveries follow-up.";

                btnStandard.Text = "Delivery";
                btnLivraisonAvantInstallation.Text = "Delivery before installation";
                btnCueilletteUlterieur.Text = "Upcoming pickup";
                btnCueilletteRemiseParVous.Text = "Immediate pickup given by the current user";
                btnCueilletteRemiseParEntrepot.Text = "Immediate pickup given by the warehouse";
                btnClientRamasseChezFourn.Text = "Pickup to the supplier";
            }
        }
    }
}
