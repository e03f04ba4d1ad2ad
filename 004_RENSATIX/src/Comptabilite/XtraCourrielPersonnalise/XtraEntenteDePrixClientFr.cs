/*
 * Builds the French email body for sending a client their price agreement, with the same layout
 * and parameter flow as the English report. The constructor builds the bands and labels and puts
 * the default logo in place. SetClient fills seven report parameters from the client and from
 * province, country and company lookups on one MySQL connection, so it must run before rendering.
 */
using DevExpress.XtraReports.UI;
using System;

namespace RENSATIX.Comptabilite.XtraCourrielPersonnalise
{
    public class XtraEntenteDePrixClientFr : XtraReport
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        private XRLabel xrLabel5;
        private XRLabel xrLabel6;
        private XRLabel xrLabel7;
        private XRPictureBox xrPictureBox1;
        private DevExpress.XtraReports.Parameters.Parameter pDateDuJour;
        private DevExpress.XtraReports.Parameters.Parameter pDateEtatDeCompte;
        private DevExpress.XtraReports.Parameters.Parameter pCompagnie;
        private DevExpress.XtraReports.Parameters.Parameter pNumeroClient;
        private DevExpress.XtraReports.Parameters.Parameter pNomClient;
        private DevExpress.XtraReports.Parameters.Parameter pAdresseClient;
        private DevExpress.XtraReports.Parameters.Parameter pTelephoneClient;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public XtraEntenteDePrixClientFr()
        {
            InitializeComponent();
            // The image is set after InitializeComponent because the picture box is created there.
            xrPictureBox1.Image = Properties.Resources.no_logo;
        }

        public void SetClient(RENSATIX.Comptabilite.Client client, DateTime dateEtatDeCompte)
        {
            // This captures the moment of the SetClient call.
            pDateDuJour.Value = DateTime.Now;
            pDateEtatDeCompte.Value = dateEtatDeCompte;
            using(Connexion cnn = new Connexion(true))
            {
                // Opened explicitly because the three lookups below share this command's
                // connection.
                cnn.MySqlCommande.Connection.Open();
                var province = Entites.Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(cnn.MySqlCommande, client.IdProvince);
                var pays = Entites.Singleton.GetInstance.GetDatabase2.GetPays.GetPaysParId(cnn.MySqlCommande, client.IdPays);
                pNumeroClient.Value = client.Numero;
                // A company client gets Nom alone. Any other client type gets "Prenom Nom".
                pNomClient.Value = client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie ? client.Nom : $"{client.Prenom} {client.Nom}";
                // The format is "Adresse Ville, (province NomFr) pays NomFr CodePostal".
                pAdresseClient.Value = $"{client.Adresse} {client.Ville}, ({province.NomFr}) {pays.NomFr} {client.CodePostal}";
                pTelephoneClient.Value = client.GetTelephonePrincipal(null, null);
                // The company name comes from the settings read through the same command, before
                // the connection is closed.
                var infoComp = new Entites.Parametre.InfoCompagnie(cnn.MySqlCommande);
                pCompagnie.Value = infoComp.Nom;
                cnn.MySqlCommande.Connection.Close();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the designer container; base disposal always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            Detail = new DetailBand();
            xrLabel1 = new XRLabel();
            xrLabel2 = new XRLabel();
            xrLabel5 = new XRLabel();
            xrLabel6 = new XRLabel();
            xrLabel7 = new XRLabel();
            xrPictureBox1 = new XRPictureBox();
            pDateDuJour = new DevExpress.XtraReports.Parameters.Parameter();
            pDateEtatDeCompte = new DevExpress.XtraReports.Parameters.Parameter();
            pCompagnie = new DevExpress.XtraReports.Parameters.Parameter();
            pNumeroClient = new DevExpress.XtraReports.Parameters.Parameter();
            pNomClient = new DevExpress.XtraReports.Parameters.Parameter();
            pAdresseClient = new DevExpress.XtraReports.Parameters.Parameter();
            pTelephoneClient = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 9F;
            TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 11.83332F;
            BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new XRControl[] { xrLabel1, xrLabel2, xrLabel5, xrLabel6, xrLabel7, xrPictureBox1 });
            Detail.HeightF = 350F;
            Detail.Name = "Detail";
            // 
            // xrLabel1
            // 
            xrLabel1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(100F, 19F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.Text = "Bonjour,";
            // 
            // xrLabel2
            // 
            xrLabel2.ExpressionBindings.AddRange(new ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "'Voici vos ententes de prix avec nous (voir pièce jointe).'") });
            xrLabel2.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 29F);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(450F, 19F);
            xrLabel2.StylePriority.UseFont = false;
            // 
            // xrLabel5
            // 
            xrLabel5.Font = new DevExpress.Drawing.DXFont("Segoe Print", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 197.7917F);
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(151.0417F, 19F);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.Text = "Signature";
            // 
            // xrLabel6
            // 
            xrLabel6.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 216.7917F);
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel6.SizeF = new System.Drawing.SizeF(151.0417F, 19F);
            xrLabel6.StylePriority.UseFont = false;
            xrLabel6.Text = "Titre / Fonction";
            // 
            // xrLabel7
            // 
            xrLabel7.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(7.947286E-06F, 147.7917F);
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new System.Drawing.SizeF(100F, 19F);
            xrLabel7.StylePriority.UseFont = false;
            xrLabel7.Text = "Merci,";
            // 
            // xrPictureBox1
            // 
            xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 248.9583F);
            xrPictureBox1.Name = "xrPictureBox1";
            xrPictureBox1.SizeF = new System.Drawing.SizeF(350F, 100.0833F);
            // 
            // pDateDuJour
            // 
            pDateDuJour.Description = "Date du jour";
            pDateDuJour.Name = "pDateDuJour";
            pDateDuJour.Type = typeof(DateTime);
            // 
            // pDateEtatDeCompte
            // 
            pDateEtatDeCompte.Description = "Date de l\'état de compte";
            pDateEtatDeCompte.Name = "pDateEtatDeCompte";
            pDateEtatDeCompte.Type = typeof(DateTime);
            // 
            // pCompagnie
            // 
            pCompagnie.Description = "Nom de votre compagnie";
            pCompagnie.Name = "pCompagnie";
            // 
            // pNumeroClient
            // 
            pNumeroClient.Description = "Numéro client";
            pNumeroClient.Name = "pNumeroClient";
            // 
            // pNomClient
            // 
            pNomClient.Description = "Nom client";
            pNomClient.Name = "pNomClient";
            // 
            // pAdresseClient
            // 
            pAdresseClient.Description = "Adresse client";
            pAdresseClient.Name = "pAdresseClient";
            // 
            // pTelephoneClient
            // 
            pTelephoneClient.Description = "Téléphone client";
            pTelephoneClient.Name = "pTelephoneClient";
            // 
            // XtraEntenteDePrixClientFr
            // 
            Bands.AddRange(new Band[] { TopMargin, BottomMargin, Detail });
            Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            Margins = new DevExpress.Drawing.DXMargins(10F, 12F, 9F, 12F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pDateDuJour, pDateEtatDeCompte, pCompagnie, pNumeroClient, pNomClient, pAdresseClient, pTelephoneClient });
            Version = "20.2";
            ((System.ComponentModel.ISupportInitialize)this).EndInit();

        }

        #endregion
    }
}
