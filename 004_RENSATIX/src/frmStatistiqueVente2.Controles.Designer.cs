// Champs des contrôles de frmStatistiqueVente2 (bloc de déclarations manquant du Designer).
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmStatistiqueVente2
    {
        private System.ComponentModel.IContainer components = null;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1, qtbDrataRa;
        private Qios.DevSuite.Components.QToolItem qQuitter, qProduire, qCibleur, qitmDrataRa;
        private DevExpress.XtraEditors.DateEdit dtpDu, dtpAu;
        private Label label1, label2, label3, label4, label40, label39, label406, label37, label36, label35, label34, label33, label19, label30, label29, label28, label18, label17, label16, label15, label14, label13, label11, label12, label10, label9, label8, label7, label6, label5, label32, label31, label27, label26, label25, label23, label22, label21, label20, label24;
        private GroupBox groupBox2, groupBox1, groupBox3;
        private ComboBox cmbImportateur, cmbPaysOrigine, cmbFabricant, cmbTypeVenteProduit, cmbEmplacementPlancher, cmbTypeClient, cmbFormat, cmbProvince, cmbBanniere, cmbSuccursale, cmbTypeVente, cmbCategorieA, cmbCategorieDe, cmbVendeur;
        private CheckBox chkChargerVendeurInactif, chkAffColProfit, chkAffColCout, chkComparatif, chkInclureVenteEquipe, chkAffColVendue, chkAffColProportion, chkAffColBrut, chkAffColMaj, chkAffColDispo;
        private Button btnMap, btnRechercherProjet, btnRechercherFournisseur, btnRechercherClient, btnRechercherProduitA, btnRechercherProduitDe, btnHelp;
        private TextBox txtProjet, txtCodePostal, txtFournisseur, txtClient, txtProduitA, txtProduitDe;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cmbPageBreak;
        private Flickering.CustomPanel customPanel3, customPanel4, customPanel2, customPanel1;
        private RadioButton rdnTriProfitBrut, rdnTriDecroissant, rdnTriCroissant, rdnTriQteVendue, rdnTriProfit, rdnTriVentes, rdnTriDefault, rdnSansInstallation, rdnTous, rdnInstallationSeulement, rdnGraph, rdnDetaille, rdnSommaire;
        private Qios.DevSuite.Components.QButton btnInclureExclure;
        private PictureBox pictureBox1;
        private ListView lstViewGroupSelectionne, lstViewGroupePossible;
        private ImageList imageList1;
    }
}
