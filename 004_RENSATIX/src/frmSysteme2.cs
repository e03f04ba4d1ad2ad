/*
 * Constructs the ribbon form that groups parameters, branches, tax exemptions, emails, system and
 * files. Designer setup runs first, then fixed sizes and tab-stop flags are applied to tab
 * controls and grids, section by section. The form ends by calling ChargerTraductions and then
 * Chargement, which receives the requested opening tab.
 */
using WELMEVEX;
using ControlesRensatix;
using Ionic.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using ShopifySync;
using Svg;
using Syncfusion.Windows.Forms.Tools;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmSysteme2 : QRibbonForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <param name="ongletOuverture">Le formulaire sera ouvert sur cet onglet</param>
        public frmSysteme2(OngletOuverture ongletOuverture = OngletOuverture.defaut)
        {
            // Runs before every statement below, so the sizes and TabStop values set afterwards
            // override any it assigns.
            InitializeComponent();
            // Each form instance gets its own fresh object here, before either loading call runs.
            token = new object();

            //////////////////// Paramètres
            customTabCtrl2.Size = new System.Drawing.Size(1064, 480);
            customTabCtrl7.Size = new System.Drawing.Size(941, 470);
            // Setting TabStop lets the Tab key move focus into this grid. The same is done for the
            // branch phone grid.
            dgvTelephonesCompagnies.TabStop = true;
            dgvTelephonesCompagnies.Size = new System.Drawing.Size(300, 161);
            dgvModePaiementRecevable.Size = new System.Drawing.Size(925, 168);
            dgvModePaiement.Size = new System.Drawing.Size(920, 308);
            dgvTerminaux.Size = new System.Drawing.Size(901, 387);
            dgvDeviseActive.Size = new System.Drawing.Size(1014, 229);
            dgvTelephonesSuccursale.TabStop = true;
            dgvTelephonesSuccursale.Size = new System.Drawing.Size(300, 75);

            //////////////////// Succursales
            customTabCtrl3.Size = new System.Drawing.Size(605, 261);
            dgvSuccursales.Size = new System.Drawing.Size(1032, 117);

            //////////////////// Exemptions de taxes
            #region Exemptions de taxes
            customTabCtrl4.Size = new System.Drawing.Size(925, 265);
            dgvExemptionTaxeRecevable.Size = new System.Drawing.Size(925, 196);
            dgvModePaiementPayable.Size = new System.Drawing.Size(925, 168); 
            grbCheminsAcces.Size = new System.Drawing.Size(925, 266);
            #endregion

            //////////////////// Courriels
            dgvEvents.Size = new System.Drawing.Size(314, 113);

            //////////////////// Système
            dgvTelephoneDivision.Size = new System.Drawing.Size(300, 73);
            dgvDivisions.Size = new System.Drawing.Size(300, 340);


            //////////////////// Fichiers
            dgvFichiers.Size = new System.Drawing.Size(600, 324);


            // Called before Chargement, so anything it sets up is already in place when loading
            // starts.
            ChargerTraductions();

            // When the caller passes no argument, ongletOuverture is OngletOuverture.defaut.
            Chargement(ongletOuverture);
        }
    }
}
