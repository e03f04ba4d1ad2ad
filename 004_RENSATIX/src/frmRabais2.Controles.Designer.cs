// Champs des contrôles de frmRabais2 (bloc de déclarations manquant du Designer).
namespace RENSATIX
{
    partial class frmRabais2
    {
        private System.ComponentModel.IContainer components = null;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrRabais;
        private Qios.DevSuite.Components.QToolBar qtbRabQuitter, qToolBar1, qToolBar3, qToolBar5, qToolBar6, qToolBar2, qToolBar4;
        private Qios.DevSuite.Components.QToolItem qitmQuitter, qitmViderEcran, qitmEnregistrer, qitmRechercherEntente, qitmAjouterClients, qToolItem3, qitmEnvoieListeDePrix, qitmSupprimer, qitmAjouterProduit, qToolItem1, qitmAjouterCategorie, qToolItem4;
        private ControlesRensatix.ChoixDate dtpValideJusquau, dtpDateEntente;
        private System.Windows.Forms.Label label9, label8, lblNouvelleEntente, label6, label13, lblEnregistrementClient, label10, label1, label11, lblEnregistrementProduit, label3, label2, lblEnregistrementCategorie;
        private System.Windows.Forms.TextBox txtNomEntente;
        private Qios.DevSuite.Components.QInputBox txtFiltreClient, txtProduitFiltre;
        private Qios.DevSuite.Components.QMenuItem qitmEnregistrerEscompte, qitmEnregistrerTypePrix, qitmRetirerClientsEntente, qitmEnregistrerPrixProduit, qitmAugmenterDiminuerPrix, qitmImporterProduit, qitmRetirerProduitsEntente, qitmAjouterCategorie2, qitmAjouterFabricant, qitmEnregistrerEscompteCategorie, qitmEnregistrerTypePrixCategorie, qitmImporterCategorie, qitmRetirerEntenteCategorie;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private System.Windows.Forms.CheckBox chkEntenteExpire, chkDefaut;
        private System.Windows.Forms.PictureBox btnRechercherEntente, btnMsgHelpDefaut;
        private RENSATIX.CustomCtrl.CustomTabCtrl customTabCtrl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabEntenteParProduit, tabEntenteParCategorie;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvProduits, dgvCategories, dgvClientsEntenteProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit, ColDescriptionProduit, ColCategorieProduit, ColCout, ColPrixRegulier, ColPrixSpecial, ColPrixProduit, ColPrix2, ColPrix3, ColCodeCategorie, ColDescriptionCategorie, ColEscompteCategorie, ColEscompte2Categorie, ColEscompte3Categorie, ColClientEntenteProduit, ColEscompte, ColEscompte02, ColEscompte03;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner, ColPrix1Categorie, ColPrix2Categorie, ColPrix3Categorie, ColSelectionnerCategorie, ColPrix1Client, ColPrix2Client, ColPrix3Client, ColSelectionnerClient;
        private System.Windows.Forms.ComboBox cmbFabricant;
    }
}
