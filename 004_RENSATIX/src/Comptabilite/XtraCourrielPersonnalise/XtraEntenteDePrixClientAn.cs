/*
 * Builds the English email body for sending a client their price agreement: a greeting, a line
 * pointing to the attachment, a closing, a signature block and a logo picture. The constructor
 * lays out the page and puts the default logo in place. SetClient then fills the seven report
 * parameters from the client record and from database lookups. Call SetClient before the report is
 * rendered; otherwise the parameters have no values.
 */
using DevExpress.XtraReports.UI;
using System;

namespace RENSATIX.Comptabilite.XtraCourrielPersonnalise
{
    public class XtraEntenteDePrixClientAn : XtraReport
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;



        private XRLabel xrLabel1;
        private XRLabel xrLabel7;
        private XRLabel xrLabel6;
        private XRLabel xrLabel5;
        private XRPictureBox xrPictureBox1;
        private DevExpress.XtraReports.Parameters.Parameter pTodaysDate;
        private DevExpress.XtraReports.Parameters.Parameter pAccountStatementDate;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pCustomerNumber;
        private DevExpress.XtraReports.Parameters.Parameter pCustomerName;
        private DevExpress.XtraReports.Parameters.Parameter pCustomerAddress;
        private DevExpress.XtraReports.Parameters.Parameter pCustomerPhone;
        private XRLabel xrLabel3;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public XtraEntenteDePrixClientAn()
        {
            InitializeComponent();
            // This must come after InitializeComponent, because the picture box only exists once
            // that has run.
            xrPictureBox1.Image = Properties.Resources.no_logo;
        }

        public void SetClient(RENSATIX.Comptabilite.Client client, DateTime dateEtatDeCompte)
        {
            // This is the time of the SetClient call, not the time the report is printed.
            pTodaysDate.Value = DateTime.Now;
            pAccountStatementDate.Value = dateEtatDeCompte;
            using(Connexion cnn = new Connexion(true))
            {
                // The province, country and company lookups all run on this one command, so its
                // connection has to be opened first.
                cnn.MySqlCommande.Connection.Open();
                var province = Entites.Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(cnn.MySqlCommande, client.IdProvince);
                var pays = Entites.Singleton.GetInstance.GetDatabase2.GetPays.GetPaysParId(cnn.MySqlCommande, client.IdPays);
                pCustomerNumber.Value = client.Numero;
                // For a company client only Nom is used. For any other type the result is "Prenom
                // Nom", for example "A B".
                pCustomerName.Value = client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie ? client.Nom : $"{client.Prenom} {client.Nom}";
                // The result looks like "Adresse Ville, (Province) Pays CodePostal", with the
                // province and country taken from their NomFr fields.
                pCustomerAddress.Value = $"{client.Adresse} {client.Ville}, ({province.NomFr}) {pays.NomFr} {client.CodePostal}";
                pCustomerPhone.Value = client.GetTelephonePrincipal(null, null);
                // InfoCompagnie reads the company settings through the same open command.
                var infoComp = new Entites.Parametre.InfoCompagnie(cnn.MySqlCommande);
                pCompany.Value = infoComp.Nom;
                cnn.MySqlCommande.Connection.Close();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer.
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
            xrLabel7 = new XRLabel();
            xrLabel6 = new XRLabel();
            xrLabel5 = new XRLabel();
            xrPictureBox1 = new XRPictureBox();
            pTodaysDate = new DevExpress.XtraReports.Parameters.Parameter();
            pAccountStatementDate = new DevExpress.XtraReports.Parameters.Parameter();
            pCompany = new DevExpress.XtraReports.Parameters.Parameter();
            pCustomerNumber = new DevExpress.XtraReports.Parameters.Parameter();
            pCustomerName = new DevExpress.XtraReports.Parameters.Parameter();
            pCustomerAddress = new DevExpress.XtraReports.Parameters.Parameter();
            pCustomerPhone = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel3 = new XRLabel();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 11F;
            TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 11.91667F;
            BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new XRControl[] { xrLabel3, xrLabel1, xrLabel7, xrLabel6, xrLabel5, xrPictureBox1 });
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
            xrLabel1.Text = "Hello,";
            // 
            // xrLabel7
            // 
            xrLabel7.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 147.7917F);
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new System.Drawing.SizeF(100F, 19F);
            xrLabel7.StylePriority.UseFont = false;
            xrLabel7.Text = "Thank you,";
            // 
            // xrLabel6
            // 
            xrLabel6.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 216.7917F);
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel6.SizeF = new System.Drawing.SizeF(151.0417F, 18.99997F);
            xrLabel6.StylePriority.UseFont = false;
            xrLabel6.Text = "Title / Function";
            // 
            // xrLabel5
            // 
            xrLabel5.Font = new DevExpress.Drawing.DXFont("Segoe Print", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 197.7917F);
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(151.0417F, 19.00003F);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.Text = "Signature";
            // 
            // xrPictureBox1
            // 
            xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 248.9583F);
            xrPictureBox1.Name = "xrPictureBox1";
            xrPictureBox1.SizeF = new System.Drawing.SizeF(350F, 100.0833F);
            // 
            // pTodaysDate
            // 
            pTodaysDate.Description = "Today's date";
            pTodaysDate.Name = "pTodaysDate";
            pTodaysDate.Type = typeof(DateTime);
            // 
            // pAccountStatementDate
            // 
            pAccountStatementDate.Description = "Account statement date";
            pAccountStatementDate.Name = "pAccountStatementDate";
            pAccountStatementDate.Type = typeof(DateTime);
            // 
            // pCompany
            // 
            pCompany.Description = "Your company's name";
            pCompany.Name = "pCompany";
            // 
            // pCustomerNumber
            // 
            pCustomerNumber.Description = "Customer number";
            pCustomerNumber.Name = "pCustomerNumber";
            // 
            // pCustomerName
            // 
            pCustomerName.Description = "Customer name";
            pCustomerName.Name = "pCustomerName";
            // 
            // pCustomerAddress
            // 
            pCustomerAddress.Description = "Customer Address";
            pCustomerAddress.Name = "pCustomerAddress";
            // 
            // pCustomerPhone
            // 
            pCustomerPhone.Description = "Customer phone";
            pCustomerPhone.Name = "pCustomerPhone";
            // 
            // xrLabel3
            // 
            xrLabel3.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 29F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(344.7917F, 19F);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.Text = "Here's your price agreement with us (see attachment).";
            // 
            // XtraEntenteDePrixClientAn
            // 
            Bands.AddRange(new Band[] { TopMargin, BottomMargin, Detail });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTodaysDate, pAccountStatementDate, pCompany, pCustomerNumber, pCustomerName, pCustomerAddress, pCustomerPhone });
            Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            Margins = new DevExpress.Drawing.DXMargins(11F, 12F, 11F, 12F);
            Version = "20.2";
            ((System.ComponentModel.ISupportInitialize)this).EndInit();

        }

        #endregion
    }
}
