/*
 * Defines a nested ProduitDoublon row type and lays out the script form. GetLstDoublonsCup reads
 * every product that shares a nonempty CUP with another into ProduitDoublon objects.
 * UpdateProduitInactifEtCup then takes one product id and deactivates it, so the two are meant to
 * run list first, then update per chosen copy. InitializeComponent builds the buttons, the three
 * group boxes, and the progress bar and label at the bottom of the form.
 */
using WELMEVEX;
using Google.Cloud.Storage.V1;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static Dapper.SqlMapper;
using Convert = System.Convert;
using Image = System.Drawing.Image;

namespace RENSATIX
{
    public partial class frmScriptCloud : QRibbonForm
    {
        /// <summary>
        /// One row of GetLstDoublonsCup, filled by the constructor in the same order as the query's
        /// select list.
        /// </summary>
        public class ProduitDoublon
        {
            public int IdProduit { get; set; }
            public string Numero { get; set; }
            public string Cup { get; set; }
            public string DescriptionFr { get; set; }
            public string DescriptionAn { get; set; }
            /// <summary>
            /// Sum of stock across locations and the quantity still owed on open order lines, as
            /// computed in GetLstDoublonsCup.
            /// </summary>
            public decimal QteEnMainEtComm { get; set;}
            public bool VenduEnLigne { get; set; }
            public bool EstVariant { get; set; }

            /// <summary>
            /// Arguments must follow the reader's column order: id, numero, cup, descriptions,
            /// quantity, then the two flags.
            /// </summary>
            public ProduitDoublon(int id, string num, string cup, string descfr, string descan, decimal qte_main_comm, bool enligne, bool variant)
            {
                IdProduit = id;
                Numero = num;
                Cup = cup;
                DescriptionFr = descfr;
                DescriptionAn = descan;
                QteEnMainEtComm = qte_main_comm;
                VenduEnLigne = enligne; 
                EstVariant = variant;
            }

            /// <summary>
            /// Returns every product whose nonempty CUP is shared by at least one other product.
            /// Each copy is listed, including the one that may be kept. Empty CUPs never count as
            /// duplicates.
            /// </summary>
            public static List<ProduitDoublon> GetLstDoublonsCup()
            {
                // Quantity is stock across all locations plus outstanding order quantity. Only
                // order lines that are not service, not finally received, and not est_backorder 3
                // count. IFNULL turns a missing part into 0. Example: stock 5, ordered 10 with 4
                // received, gives 5 + 6 = 11. The produit_en_ligne and
                // produit_sous_option_combinaison joins give 1 when a row exists, else 0. The
                // final group by p.id keeps one row per product.
                string q = "select p.id,p.numero AS Numero,  p.cup, p.DescriptionFr AS DescriptionFr,p.DescriptionAn as DescriptionAn," +
                    "IFNULL(SUM((SELECT SUM(ls.quantite) FROM localisationstock AS ls JOIN localisation AS l ON l.id = ls.idlocalisation " +
                    "join stock as s on s.id = ls.idstock WHERE s.idproduit = p.id )), 0)  + " +
                    "IFNULL((SELECT SUM(dtl.qtecommande - dtl.qterecu) FROM detail_commande AS dtl WHERE dtl.idproduit = p.id AND dtl.service = 0 AND " +
                    "dtl.receptionfinale = 0 AND dtl.est_backorder <> 3), 0) QteEnMainCommande, " +
                    "if(pel.idproduit is null,0,1) EnLigne, if(psoc.idproduit is null,0,1) Variant " +
                    "from produit as p " +
                    "join (SELECT Count(p.id) Counter,p.cup CUP " +
                    " FROM produit as p " +
                    "where cup != '' " +
                    "group by cup " +
                    "having Counter > 1) as x on x.CUP = p.cup " +
                    "left join produit_en_ligne as pel on pel.idproduit = p.id " +
                    "left join produit_sous_option_combinaison as psoc on psoc.idproduit = p.id " +
                    "group by p.id;";

                // The connection is opened just before the command runs and closed after the last
                // row is read, inside the using block.
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    cmd.CommandText = q;
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<ProduitDoublon> lst = new List<ProduitDoublon>();
                    // Rows come back one per product id, so two rows share a CUP but never an id.
                    while (dr.Read())
                    {
                        // Reads columns by position, so the reader ordinals must follow the select
                        // list order. A NULL numero, description or cup would fail GetString.
                        lst.Add(new ProduitDoublon(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetString(3), dr.GetString(4), dr.GetDecimal(5), dr.GetBoolean(6), dr.GetBoolean(7)));
                    }
                    cmd.Connection.Close();
                    return lst;
                }
            }
            /// <summary>
            /// Clearing the CUP to '' as well as deactivating takes the product out of
            /// GetLstDoublonsCup's results. A rerun then lists only copies still sharing a CUP.
            /// </summary>
            public static void UpdateProduitInactifEtCup(int idprod)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    // The id is passed as a typed parameter rather than joined into the SQL text.
                    cmd.Parameters.Add("@idprod", MySqlDbType.Int32).Value = idprod;
                    // An id that matches no row updates nothing, and the affected-row count is not
                    // checked, so that case passes silently.
                    cmd.CommandText = "update produit set cup = '', actif = 0 where id = @idprod;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Every button's Click is wired to a handler named after the button plus _Click. Controls
        /// inside grpCloudMigration, groupBox1 and groupBox2 take locations relative to their group
        /// box. The Suspend and Resume layout calls bracket the setup so layout runs once at the
        /// end. pbQuantite and lblQuantite are the progress bar and label that report progress.
        /// </summary>
        private void InitializeComponent()
        {
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.pbQuantite = new System.Windows.Forms.ProgressBar();
            this.lblQuantite = new System.Windows.Forms.Label();
            this.btnLogoPrincipal = new System.Windows.Forms.Button();
            this.btnSuccursaleImprimanteDefaut = new System.Windows.Forms.Button();
            this.btnCourrielPersonnaliseTemplate = new System.Windows.Forms.Button();
            this.btnListePrix = new System.Windows.Forms.Button();
            this.btnRepertoireEtApplication = new System.Windows.Forms.Button();
            this.grpCloudMigration = new System.Windows.Forms.GroupBox();
            this.btnTesterImportationCloud = new System.Windows.Forms.Button();
            this.btnViderMotDePasse = new System.Windows.Forms.Button();
            this.btnImporterUsagerCloud = new System.Windows.Forms.Button();
            this.btnImporterProduitShopifyLog = new System.Windows.Forms.Button();
            this.btnImportationProduitShopify = new System.Windows.Forms.Button();
            this.btnUpdateProduitsShopify = new System.Windows.Forms.Button();
            this.btnInsertUsagerPourLicence = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnUpdateMetafieldAlternateLangueUrl = new System.Windows.Forms.Button();
            this.btnImporterVendorDansCollection = new System.Windows.Forms.Button();
            this.btnUpdateBoutique2 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnImporterNoteTransaction = new System.Windows.Forms.Button();
            this.btnImporterNoteClients = new System.Windows.Forms.Button();
            this.btnImporterAttestationFournisseur = new System.Windows.Forms.Button();
            this.btnImporterNoteFournisseur = new System.Windows.Forms.Button();
            this.btnImporterASE = new System.Windows.Forms.Button();
            this.btnImporterRequisitions = new System.Windows.Forms.Button();
            this.btnCreerUsagerWHC = new System.Windows.Forms.Button();
            this.btnDesactiverCupDoubles = new System.Windows.Forms.Button();
            this.btnLogProduitProsol = new System.Windows.Forms.Button();
            this.btnProduitNonConnectes = new System.Windows.Forms.Button();
            this.btnDesactiverCatalogueProduit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.grpCloudMigration.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(996, 28);
            this.qRibbonCaption1.TabIndex = 40;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Script cloud";
            // 
            // pbQuantite
            // 
            this.pbQuantite.Location = new System.Drawing.Point(12, 470);
            this.pbQuantite.Name = "pbQuantite";
            this.pbQuantite.Size = new System.Drawing.Size(967, 31);
            this.pbQuantite.Step = 1;
            this.pbQuantite.TabIndex = 48;
            // 
            // lblQuantite
            // 
            this.lblQuantite.AutoSize = true;
            this.lblQuantite.Location = new System.Drawing.Point(18, 429);
            this.lblQuantite.Name = "lblQuantite";
            this.lblQuantite.Size = new System.Drawing.Size(0, 15);
            this.lblQuantite.TabIndex = 49;
            // 
            // btnLogoPrincipal
            // 
            this.btnLogoPrincipal.Location = new System.Drawing.Point(12, 53);
            this.btnLogoPrincipal.Name = "btnLogoPrincipal";
            this.btnLogoPrincipal.Size = new System.Drawing.Size(250, 31);
            this.btnLogoPrincipal.TabIndex = 50;
            this.btnLogoPrincipal.Text = "Succursales logo principal";
            this.btnLogoPrincipal.UseVisualStyleBackColor = true;
            this.btnLogoPrincipal.Click += new System.EventHandler(this.btnLogoPrincipal_Click);
            // 
            // btnSuccursaleImprimanteDefaut
            // 
            this.btnSuccursaleImprimanteDefaut.Location = new System.Drawing.Point(12, 110);
            this.btnSuccursaleImprimanteDefaut.Name = "btnSuccursaleImprimanteDefaut";
            this.btnSuccursaleImprimanteDefaut.Size = new System.Drawing.Size(250, 31);
            this.btnSuccursaleImprimanteDefaut.TabIndex = 51;
            this.btnSuccursaleImprimanteDefaut.Text = "Succursales imprimantes defaut";
            this.btnSuccursaleImprimanteDefaut.UseVisualStyleBackColor = true;
            this.btnSuccursaleImprimanteDefaut.Click += new System.EventHandler(this.btnSuccursaleImprimanteDefaut_Click);
            // 
            // btnCourrielPersonnaliseTemplate
            // 
            this.btnCourrielPersonnaliseTemplate.Location = new System.Drawing.Point(12, 164);
            this.btnCourrielPersonnaliseTemplate.Name = "btnCourrielPersonnaliseTemplate";
            this.btnCourrielPersonnaliseTemplate.Size = new System.Drawing.Size(250, 40);
            this.btnCourrielPersonnaliseTemplate.TabIndex = 52;
            this.btnCourrielPersonnaliseTemplate.Text = "Courriel personnalisés et template devexpress";
            this.btnCourrielPersonnaliseTemplate.UseVisualStyleBackColor = true;
            this.btnCourrielPersonnaliseTemplate.Click += new System.EventHandler(this.btnCourrielPersonnaliseTemplate_Click);
            // 
            // btnListePrix
            // 
            this.btnListePrix.Location = new System.Drawing.Point(12, 224);
            this.btnListePrix.Name = "btnListePrix";
            this.btnListePrix.Size = new System.Drawing.Size(250, 31);
            this.btnListePrix.TabIndex = 53;
            this.btnListePrix.Text = "Liste de prix";
            this.btnListePrix.UseVisualStyleBackColor = true;
            this.btnListePrix.Click += new System.EventHandler(this.btnListePrix_Click);
            // 
            // btnRepertoireEtApplication
            // 
            this.btnRepertoireEtApplication.Location = new System.Drawing.Point(12, 278);
            this.btnRepertoireEtApplication.Name = "btnRepertoireEtApplication";
            this.btnRepertoireEtApplication.Size = new System.Drawing.Size(250, 31);
            this.btnRepertoireEtApplication.TabIndex = 54;
            this.btnRepertoireEtApplication.Text = "Environnement répertoire et applications";
            this.btnRepertoireEtApplication.UseVisualStyleBackColor = true;
            this.btnRepertoireEtApplication.Click += new System.EventHandler(this.btnRepertoireEtApplication_Click);
            // 
            // grpCloudMigration
            // 
            this.grpCloudMigration.Controls.Add(this.btnTesterImportationCloud);
            this.grpCloudMigration.Controls.Add(this.btnViderMotDePasse);
            this.grpCloudMigration.Controls.Add(this.btnImporterUsagerCloud);
            this.grpCloudMigration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpCloudMigration.Location = new System.Drawing.Point(651, 53);
            this.grpCloudMigration.Name = "grpCloudMigration";
            this.grpCloudMigration.Size = new System.Drawing.Size(328, 158);
            this.grpCloudMigration.TabIndex = 55;
            this.grpCloudMigration.TabStop = false;
            this.grpCloudMigration.Text = "Migration cloud";
            // 
            // btnTesterImportationCloud
            // 
            this.btnTesterImportationCloud.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTesterImportationCloud.Location = new System.Drawing.Point(39, 24);
            this.btnTesterImportationCloud.Name = "btnTesterImportationCloud";
            this.btnTesterImportationCloud.Size = new System.Drawing.Size(250, 31);
            this.btnTesterImportationCloud.TabIndex = 54;
            this.btnTesterImportationCloud.Text = "Tester importation des usagers au Cloud\r\n";
            this.btnTesterImportationCloud.UseVisualStyleBackColor = true;
            this.btnTesterImportationCloud.Click += new System.EventHandler(this.btnTesterImportationCloud_Click);
            // 
            // btnViderMotDePasse
            // 
            this.btnViderMotDePasse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViderMotDePasse.Location = new System.Drawing.Point(39, 115);
            this.btnViderMotDePasse.Name = "btnViderMotDePasse";
            this.btnViderMotDePasse.Size = new System.Drawing.Size(250, 31);
            this.btnViderMotDePasse.TabIndex = 53;
            this.btnViderMotDePasse.Text = "Vider les mots de passe";
            this.btnViderMotDePasse.UseVisualStyleBackColor = true;
            this.btnViderMotDePasse.Click += new System.EventHandler(this.btnViderMotDePasse_Click);
            // 
            // btnImporterUsagerCloud
            // 
            this.btnImporterUsagerCloud.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImporterUsagerCloud.Location = new System.Drawing.Point(39, 67);
            this.btnImporterUsagerCloud.Name = "btnImporterUsagerCloud";
            this.btnImporterUsagerCloud.Size = new System.Drawing.Size(250, 31);
            this.btnImporterUsagerCloud.TabIndex = 52;
            this.btnImporterUsagerCloud.Text = "Importer les usagers au Cloud\r\n";
            this.btnImporterUsagerCloud.UseVisualStyleBackColor = true;
            this.btnImporterUsagerCloud.Click += new System.EventHandler(this.btnImporterUsagerCloud_Click);
            // 
            // btnImporterProduitShopifyLog
            // 
            this.btnImporterProduitShopifyLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImporterProduitShopifyLog.Location = new System.Drawing.Point(39, 60);
            this.btnImporterProduitShopifyLog.Name = "btnImporterProduitShopifyLog";
            this.btnImporterProduitShopifyLog.Size = new System.Drawing.Size(250, 31);
            this.btnImporterProduitShopifyLog.TabIndex = 56;
            this.btnImporterProduitShopifyLog.Text = "Logs importation produit Shopify";
            this.btnImporterProduitShopifyLog.UseVisualStyleBackColor = true;
            this.btnImporterProduitShopifyLog.Click += new System.EventHandler(this.btnImporterProduitShopifyLog_Click);
            // 
            // btnImportationProduitShopify
            // 
            this.btnImportationProduitShopify.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportationProduitShopify.Location = new System.Drawing.Point(39, 97);
            this.btnImportationProduitShopify.Name = "btnImportationProduitShopify";
            this.btnImportationProduitShopify.Size = new System.Drawing.Size(250, 31);
            this.btnImportationProduitShopify.TabIndex = 57;
            this.btnImportationProduitShopify.Text = "Importation produits shopify";
            this.btnImportationProduitShopify.UseVisualStyleBackColor = true;
            this.btnImportationProduitShopify.Click += new System.EventHandler(this.btnImportationProduitShopify_Click);
            // 
            // btnUpdateProduitsShopify
            // 
            this.btnUpdateProduitsShopify.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateProduitsShopify.Location = new System.Drawing.Point(39, 23);
            this.btnUpdateProduitsShopify.Name = "btnUpdateProduitsShopify";
            this.btnUpdateProduitsShopify.Size = new System.Drawing.Size(250, 31);
            this.btnUpdateProduitsShopify.TabIndex = 58;
            this.btnUpdateProduitsShopify.Text = "Update produits shopify (Non fini)";
            this.btnUpdateProduitsShopify.UseVisualStyleBackColor = true;
            this.btnUpdateProduitsShopify.Click += new System.EventHandler(this.btnUpdateProduitsShopify_Click);
            // 
            // btnInsertUsagerPourLicence
            // 
            this.btnInsertUsagerPourLicence.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInsertUsagerPourLicence.Location = new System.Drawing.Point(12, 361);
            this.btnInsertUsagerPourLicence.Name = "btnInsertUsagerPourLicence";
            this.btnInsertUsagerPourLicence.Size = new System.Drawing.Size(118, 49);
            this.btnInsertUsagerPourLicence.TabIndex = 59;
            this.btnInsertUsagerPourLicence.Text = "Insérer usager pour licence cloud\r\n";
            this.btnInsertUsagerPourLicence.UseVisualStyleBackColor = true;
            this.btnInsertUsagerPourLicence.Click += new System.EventHandler(this.btnInsertUsagerPourLicence_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnUpdateMetafieldAlternateLangueUrl);
            this.groupBox1.Controls.Add(this.btnImporterVendorDansCollection);
            this.groupBox1.Controls.Add(this.btnUpdateBoutique2);
            this.groupBox1.Controls.Add(this.btnUpdateProduitsShopify);
            this.groupBox1.Controls.Add(this.btnImporterProduitShopifyLog);
            this.groupBox1.Controls.Add(this.btnImportationProduitShopify);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(651, 217);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(328, 247);
            this.groupBox1.TabIndex = 55;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Shopify scripts";
            // 
            // btnUpdateMetafieldAlternateLangueUrl
            // 
            this.btnUpdateMetafieldAlternateLangueUrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateMetafieldAlternateLangueUrl.Location = new System.Drawing.Point(39, 203);
            this.btnUpdateMetafieldAlternateLangueUrl.Name = "btnUpdateMetafieldAlternateLangueUrl";
            this.btnUpdateMetafieldAlternateLangueUrl.Size = new System.Drawing.Size(250, 26);
            this.btnUpdateMetafieldAlternateLangueUrl.TabIndex = 61;
            this.btnUpdateMetafieldAlternateLangueUrl.Text = "Update alternate language url metafield";
            this.btnUpdateMetafieldAlternateLangueUrl.UseVisualStyleBackColor = true;
            this.btnUpdateMetafieldAlternateLangueUrl.Click += new System.EventHandler(this.btnUpdateMetafieldAlternateLangueUrl_Click);
            // 
            // btnImporterVendorDansCollection
            // 
            this.btnImporterVendorDansCollection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImporterVendorDansCollection.Location = new System.Drawing.Point(39, 171);
            this.btnImporterVendorDansCollection.Name = "btnImporterVendorDansCollection";
            this.btnImporterVendorDansCollection.Size = new System.Drawing.Size(250, 26);
            this.btnImporterVendorDansCollection.TabIndex = 60;
            this.btnImporterVendorDansCollection.Text = "Importer vendor shopify";
            this.btnImporterVendorDansCollection.UseVisualStyleBackColor = true;
            this.btnImporterVendorDansCollection.Click += new System.EventHandler(this.btnImporterVendorDansCollection_Click);
            // 
            // btnUpdateBoutique2
            // 
            this.btnUpdateBoutique2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateBoutique2.Location = new System.Drawing.Point(39, 134);
            this.btnUpdateBoutique2.Name = "btnUpdateBoutique2";
            this.btnUpdateBoutique2.Size = new System.Drawing.Size(250, 31);
            this.btnUpdateBoutique2.TabIndex = 59;
            this.btnUpdateBoutique2.Text = "Importer shopify 2 et descriptions";
            this.btnUpdateBoutique2.UseVisualStyleBackColor = true;
            this.btnUpdateBoutique2.Click += new System.EventHandler(this.btnUpdateBoutique2_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnImporterNoteTransaction);
            this.groupBox2.Controls.Add(this.btnImporterNoteClients);
            this.groupBox2.Controls.Add(this.btnImporterAttestationFournisseur);
            this.groupBox2.Controls.Add(this.btnImporterNoteFournisseur);
            this.groupBox2.Controls.Add(this.btnImporterASE);
            this.groupBox2.Controls.Add(this.btnImporterRequisitions);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(291, 53);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(343, 296);
            this.groupBox2.TabIndex = 60;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Pièces jointes";
            // 
            // btnImporterNoteTransaction
            // 
            this.btnImporterNoteTransaction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImporterNoteTransaction.Location = new System.Drawing.Point(48, 231);
            this.btnImporterNoteTransaction.Name = "btnImporterNoteTransaction";
            this.btnImporterNoteTransaction.Size = new System.Drawing.Size(250, 31);
            this.btnImporterNoteTransaction.TabIndex = 60;
            this.btnImporterNoteTransaction.Text = "Importer note transactions (CRM INACTIF)";
            this.btnImporterNoteTransaction.UseVisualStyleBackColor = true;
            this.btnImporterNoteTransaction.Click += new System.EventHandler(this.btnImporterNoteTransaction_Click);
            // 
            // btnImporterNoteClients
            // 
            this.btnImporterNoteClients.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImporterNoteClients.Location = new System.Drawing.Point(48, 194);
            this.btnImporterNoteClients.Name = "btnImporterNoteClients";
            this.btnImporterNoteClients.Size = new System.Drawing.Size(250, 31);
            this.btnImporterNoteClients.TabIndex = 59;
            this.btnImporterNoteClients.Text = "Importer notes clients (CRM INACTIF)";
            this.btnImporterNoteClients.UseVisualStyleBackColor = true;
            this.btnImporterNoteClients.Click += new System.EventHandler(this.btnImporterNoteClients_Click);
            // 
            // btnImporterAttestationFournisseur
            // 
            this.btnImporterAttestationFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImporterAttestationFournisseur.Location = new System.Drawing.Point(48, 157);
            this.btnImporterAttestationFournisseur.Name = "btnImporterAttestationFournisseur";
            this.btnImporterAttestationFournisseur.Size = new System.Drawing.Size(250, 31);
            this.btnImporterAttestationFournisseur.TabIndex = 58;
            this.btnImporterAttestationFournisseur.Text = "Importer attestations fournisseur";
            this.btnImporterAttestationFournisseur.UseVisualStyleBackColor = true;
            this.btnImporterAttestationFournisseur.Click += new System.EventHandler(this.btnImporterAttestationFournisseur_Click);
            // 
            // btnImporterNoteFournisseur
            // 
            this.btnImporterNoteFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImporterNoteFournisseur.Location = new System.Drawing.Point(48, 120);
            this.btnImporterNoteFournisseur.Name = "btnImporterNoteFournisseur";
            this.btnImporterNoteFournisseur.Size = new System.Drawing.Size(250, 31);
            this.btnImporterNoteFournisseur.TabIndex = 57;
            this.btnImporterNoteFournisseur.Text = "Importer notes fournisseur";
            this.btnImporterNoteFournisseur.UseVisualStyleBackColor = true;
            this.btnImporterNoteFournisseur.Click += new System.EventHandler(this.btnImporterNoteFournisseur_Click);
            // 
            // btnImporterASE
            // 
            this.btnImporterASE.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImporterASE.Location = new System.Drawing.Point(48, 81);
            this.btnImporterASE.Name = "btnImporterASE";
            this.btnImporterASE.Size = new System.Drawing.Size(250, 31);
            this.btnImporterASE.TabIndex = 56;
            this.btnImporterASE.Text = "Importer appel de services";
            this.btnImporterASE.UseVisualStyleBackColor = true;
            this.btnImporterASE.Click += new System.EventHandler(this.btnImporterASE_Click);
            // 
            // btnImporterRequisitions
            // 
            this.btnImporterRequisitions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImporterRequisitions.Location = new System.Drawing.Point(48, 44);
            this.btnImporterRequisitions.Name = "btnImporterRequisitions";
            this.btnImporterRequisitions.Size = new System.Drawing.Size(250, 31);
            this.btnImporterRequisitions.TabIndex = 55;
            this.btnImporterRequisitions.Text = "Importer requisitions\r\n";
            this.btnImporterRequisitions.UseVisualStyleBackColor = true;
            this.btnImporterRequisitions.Click += new System.EventHandler(this.btnImporterRequisitions_Click);
            // 
            // btnCreerUsagerWHC
            // 
            this.btnCreerUsagerWHC.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreerUsagerWHC.Location = new System.Drawing.Point(145, 361);
            this.btnCreerUsagerWHC.Name = "btnCreerUsagerWHC";
            this.btnCreerUsagerWHC.Size = new System.Drawing.Size(101, 49);
            this.btnCreerUsagerWHC.TabIndex = 61;
            this.btnCreerUsagerWHC.Text = "Créer usager server Linux";
            this.btnCreerUsagerWHC.UseVisualStyleBackColor = true;
            this.btnCreerUsagerWHC.Click += new System.EventHandler(this.btnCreerUsagerWHC_Click);
            // 
            // btnDesactiverCupDoubles
            // 
            this.btnDesactiverCupDoubles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDesactiverCupDoubles.Location = new System.Drawing.Point(291, 374);
            this.btnDesactiverCupDoubles.Name = "btnDesactiverCupDoubles";
            this.btnDesactiverCupDoubles.Size = new System.Drawing.Size(70, 70);
            this.btnDesactiverCupDoubles.TabIndex = 62;
            this.btnDesactiverCupDoubles.Text = "Désactiver les CUP en doubles";
            this.btnDesactiverCupDoubles.UseVisualStyleBackColor = true;
            this.btnDesactiverCupDoubles.Click += new System.EventHandler(this.btnDesactiverCupDoubles_Click);
            // 
            // btnLogProduitProsol
            // 
            this.btnLogProduitProsol.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLogProduitProsol.Location = new System.Drawing.Point(367, 374);
            this.btnLogProduitProsol.Name = "btnLogProduitProsol";
            this.btnLogProduitProsol.Size = new System.Drawing.Size(65, 70);
            this.btnLogProduitProsol.TabIndex = 63;
            this.btnLogProduitProsol.Text = "Log produit prosol absent\r\n";
            this.btnLogProduitProsol.UseVisualStyleBackColor = true;
            this.btnLogProduitProsol.Click += new System.EventHandler(this.btnLogProduitProsol_Click);
            //
            // btnProduitNonConnectes
            //
            this.btnProduitNonConnectes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProduitNonConnectes.Location = new System.Drawing.Point(438, 374);
            this.btnProduitNonConnectes.Name = "btnProduitNonConnectes";
            this.btnProduitNonConnectes.Size = new System.Drawing.Size(87, 70);
            this.btnProduitNonConnectes.TabIndex = 64;
            this.btnProduitNonConnectes.Text = "Logs produit not linked\r\n\r\n";
            this.btnProduitNonConnectes.UseVisualStyleBackColor = true;
            this.btnProduitNonConnectes.Click += new System.EventHandler(this.btnProduitNonConnectes_Click);
            // 
            // btnDesactiverCatalogueProduit
            // 
            this.btnDesactiverCatalogueProduit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDesactiverCatalogueProduit.Location = new System.Drawing.Point(12, 416);
            this.btnDesactiverCatalogueProduit.Name = "btnDesactiverCatalogueProduit";
            this.btnDesactiverCatalogueProduit.Size = new System.Drawing.Size(234, 48);
            this.btnDesactiverCatalogueProduit.TabIndex = 65;
            this.btnDesactiverCatalogueProduit.Text = "Désactiver catalogue produit pour client non abonnés";
            this.btnDesactiverCatalogueProduit.UseVisualStyleBackColor = true;
            this.btnDesactiverCatalogueProduit.Click += new System.EventHandler(this.btnDesactiverCatalogueProduit_Click);
            // 
            // frmScriptCloud
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(996, 514);
            this.Controls.Add(this.btnDesactiverCatalogueProduit);
            this.Controls.Add(this.btnProduitNonConnectes);
            this.Controls.Add(this.btnLogProduitProsol);
            this.Controls.Add(this.btnDesactiverCupDoubles);
            this.Controls.Add(this.btnCreerUsagerWHC);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnInsertUsagerPourLicence);
            this.Controls.Add(this.grpCloudMigration);
            this.Controls.Add(this.btnRepertoireEtApplication);
            this.Controls.Add(this.btnListePrix);
            this.Controls.Add(this.btnCourrielPersonnaliseTemplate);
            this.Controls.Add(this.btnSuccursaleImprimanteDefaut);
            this.Controls.Add(this.btnLogoPrincipal);
            this.Controls.Add(this.lblQuantite);
            this.Controls.Add(this.pbQuantite);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmScriptCloud";
            this.Text = "Script cloud";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.grpCloudMigration.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
