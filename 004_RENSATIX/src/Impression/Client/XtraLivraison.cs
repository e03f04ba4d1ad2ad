/*
 * Builds the printed delivery slip, pickup slip or work order for one transaction and delivery,
 * all in the constructor. It first fills the report's header parameters from the branch, an
 * optional division, the client and the users, overwriting some of them in turn. It then builds
 * the detail rows: a SQL query gives them for a delivery or pickup, and the supplied work-order
 * view models give them for a work order. The rows may be regrouped, are numbered within each
 * transaction line, sorted by line number and bound to the Livraison band. The appelePar value
 * decides the title, which columns and footer controls stay, which query runs and which signature
 * is loaded.
 */
using DevExpress.XtraReports.UI;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Globalization;

using Dapper;
using MySqlConnector;
using System.Data;
using DevExpress.XtraPdfViewer;
using RENSATIX.Comptabilite;
using Image = System.Drawing.Image;
using Province = RENSATIX.Comptabilite.Province;


namespace RENSATIX.Impression.Client
{
    public partial class XtraLivraison : DevExpress.XtraReports.UI.XtraReport
    {
        private System.ComponentModel.IContainer components = null;
        #region Automatique Form
        /// <summary>
        /// The appelePar argument picks one of three documents: delivery, pickup (cueillette) or
        /// work order (bonDeTravail). lstBonDeTravail is only read for a work order, where it is
        /// enumerated with foreach, so it must not be null in that case. grouperProduitFabrication
        /// only has an effect for delivery and pickup.
        /// </summary>
        public XtraLivraison(Transaction transaction, Livraisons livraison, AppelePar appelePar, List<VirtualMode.VmLivraison> lstBonDeTravail = null, bool grouperProduitFabrication = false)
        {
            isAnglais = Langue.IsAnglais();
            lstCategories = RENSATIX.Entites.Singleton.GetInstance.LstCategories2;
            InitializeComponent();
            // Ajustement de la taille du papier en fonction des configurations de l'imprimante
            PrintingSystem.PageSettingsChanged += (sender, e) =>
            {
                this.PaperKind = PrintingSystem.PageSettings.PaperKind;
                this.Landscape = PrintingSystem.PageSettings.Landscape;
                CreateDocument();
            };
            //Lignes de bas de page
            xrLabel23.Text = Methodes.ReportFooterFinePrints(null);
            ChargerTraduction();
            CultureInfo ci = new CultureInfo("en-US");
            CultureInfo fi = new CultureInfo("fr-FR");
            this.appelePar = appelePar;
            // This Parametre instance is read again further down, for product grouping, for the
            // choice of company name and for the supplier-column layout.
            parametre = new Parametre();
            grouperParProduit = parametre.GrouperProduitsBL;
            grouperParProduitFabrication = grouperProduitFabrication;
            // Pickup and work order both get a white-on-black title. For a delivery, the
            // designer's title is left unchanged. A work order also drops one column from each of
            // three tables. It removes two labels and two picture boxes from the page footer,
            // including xrPictureBox2, which the other modes fill with a signature.
            if (this.appelePar == AppelePar.cueillette)
            {
                xrLabel1.Text = "Cueillette / Pick up";
                xrLabel1.BackColor = Color.Black;
                xrLabel1.ForeColor = Color.White;
            }
            else if (this.appelePar == AppelePar.bonDeTravail)
            {
                xrLabel1.Text = "Bon de travail / Work Order";
                xrLabel1.BackColor = Color.Black;
                xrLabel1.ForeColor = Color.White;
                tblHeader.DeleteColumn(xrTableCell17);
                xrTable4.DeleteColumn(xrTableCell25);
                xrTable5.DeleteColumn(xrTableCell28);
                PageFooter.Controls.Remove(xrLabel21);
                PageFooter.Controls.Remove(xrPictureBox2);
                PageFooter.Controls.Remove(xrLabel25);
                PageFooter.Controls.Remove(xrPictureBox3);
            }
            
            //Ajouter l'entete de la compagnie
            Image image = null;
            // If the branch logo fails to decompress or convert, the exception is swallowed. The
            // image stays null and the report prints without a logo.
            try
            {
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                    image = (Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
            }
            catch { }
            // The active branch supplies the default header. A division, and later a pickup
            // branch, can overwrite these same parameters, in that order.
            pDeliveryNumber.Value = livraison.Numero;
            Parametre.InfoCompagnie info = new Parametre.InfoCompagnie();
            //Mettre les infos de la comapagnie
            if (parametre.ImpNomSociete)
                pCompanyName.Value = info.Nom;
            else
                pCompanyName.Value = Singleton.GetInstance.SuccursaleActive.nom;
            pBranchAddress.Value = Singleton.GetInstance.SuccursaleActive.adresse;
            pBranchPhone.Value = Singleton.GetInstance.SuccursaleActive.GetTelephonePrincipal();
            pCompanyWebSite.Value = info.SiteWeb;
            Division division = null;
            // A division is looked up only when per-division billing is on and the transaction has
            // a division. Each non-empty division field replaces only its own header value. For
            // example, a division with an address but no web site keeps the company web site. The
            // phone is the first number in the division's list, and a division logo replaces the
            // branch logo.
            if (Singleton.GetInstance.Parametre.FacturationParDivision && transaction.IdDivision != null)//selon parametre
                division = Singleton.GetInstance.GetDatabase.GetDivision.GetDivisionParID(transaction.IdDivision.Value);
            if (division != null)
            {
                var lstTel = Singleton.GetInstance.GetDatabase.GetDivision.GetLstTelephonesParDivision(division.IdDivision);
                Province province = null;
                if (division.IdProvince.HasValue && division.IdProvince > 0)
                    province = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(division.IdProvince.Value);
                if (division.ImprimerNomSurDocument)
                    pCompanyName.Value = division.Nom;
                if (!String.IsNullOrWhiteSpace(division.Adresse))
                    pBranchAddress.Value = division.Adresse;
                if (!String.IsNullOrWhiteSpace(division.SiteWeb))
                    pCompanyWebSite.Value = division.SiteWeb;
                if (lstTel.Count > 0)
                    pBranchPhone.Value = lstTel[0].Numero;
                if (division.Logo != null && division.Logo.Length > 0)
                    image = (Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(division.Logo));
            }
            if (image != null)
            {
                xrPictureBox1.Image = image;
            }
            //Mettre les infos du client
            var clt = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient);
            if (clt.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie)
                pCustomerName.Value = clt.Nom;
            else
                pCustomerName.Value = clt.Prenom + " " + clt.Nom;
            // The address is laid out as "Address City (ProvinceName), PostalCode", with the
            // province name looked up from the client's province id.
            pCustomerAddress.Value = clt.Adresse + " " + clt.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(clt.IdProvince) + "), " + clt.CodePostal;
            //Mettre les infos de la livraison
            var lstTelephone = Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(clt.IdClient);
            // success is passed by ref to every formatTelephone call below.
            bool success = false;

            // la gestion pour le format de telephone pour l'impression sur bl
            for (int i = 0; i < lstTelephone.Count; i++)
                switch (lstTelephone[i].TypeTelephone)
                {
                    case Parametre.TypeTelephone.fax:
                        if (string.IsNullOrWhiteSpace(pCustomerPhone.Value as string))
                            pCustomerPhone.Value = "Télécopieur/Fax : " + Methodes.formatTelephone(lstTelephone[i].Numero ,ref success);
                        else
                            pCustomerPhone.Value += "\nTélécopieur/Fax : " + Methodes.formatTelephone(lstTelephone[i].Numero, ref success) ;
                        break;
                    case Parametre.TypeTelephone.cellulaire:
                        if (string.IsNullOrWhiteSpace(pCustomerPhone.Value as string))
                            pCustomerPhone.Value = "Cellulaire/Mobile : " + Methodes.formatTelephone(lstTelephone[i].Numero, ref success);
                        else
                            pCustomerPhone.Value += "\nCellulaire/Mobile : " + Methodes.formatTelephone(lstTelephone[i].Numero, ref success);
                        break;
                    case Parametre.TypeTelephone.telephone:
                        if (string.IsNullOrWhiteSpace(pCustomerPhone.Value as string))
                            pCustomerPhone.Value = "Téléphone/Phone : " + Methodes.formatTelephone(lstTelephone[i].Numero, ref success);
                        else
                            pCustomerPhone.Value += "\nTéléphone/Phone : " + Methodes.formatTelephone(lstTelephone[i].Numero, ref success);
                        break;
                    case Parametre.TypeTelephone.pagette:
                        if (string.IsNullOrWhiteSpace(pCustomerPhone.Value as string))
                            pCustomerPhone.Value = "Pagette/Pager : " + Methodes.formatTelephone(lstTelephone[i].Numero, ref success);
                        else
                            pCustomerPhone.Value += "\nPagette/Pager : " + Methodes.formatTelephone(lstTelephone[i].Numero, ref success);
                        break;
                }

            // If any of the first three ship-to lines is filled, all four are copied; the fourth
            // line alone does not count. Otherwise the ship-to line prints SAME or MÊME.
            if ((!String.IsNullOrWhiteSpace(transaction.ExpedieA1) || !String.IsNullOrWhiteSpace(transaction.ExpedieA2)) || !String.IsNullOrWhiteSpace(transaction.ExpedieA3))
            {
                pDeliveredTo.Value = transaction.ExpedieA1;
                pDeliveredTo2.Value = transaction.ExpedieA2;
                pDeliveredTo3.Value = transaction.ExpedieA3;
                pDeliveredTo4.Value = transaction.ExpedieA4;
            }
            else
                pDeliveredTo.Value = isAnglais ? "SAME" : "MÊME";

            //Si le client est centraliser et possede une bannière
            if (clt.TypeFacturation == RENSATIX.Comptabilite.Client.TypeDeFacturation.centraliser && clt.IdBanniere > 0)
            {
                lblBanniereFacturation.Visible = true;
                if (isAnglais == true)
                    lblBanniereFacturation.Text = "BILLING CENTRALIZED";
                else
                    lblBanniereFacturation.Text = "FACTURATION CENTRALISÉE";
                var banniere = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetEntiteParId(clt.IdBanniere.Value);

                if (banniere != null)
                    lblBanniereFacturation.Text += " - " + (isAnglais == true ? banniere.DescriptionAn : banniere.DescriptionFr);

            }
            if (!String.IsNullOrWhiteSpace(transaction.CommandeClient))
            {
                if (isAnglais == true)
                    pCustomerOrder.Value = $"Customer order : {transaction.CommandeClient}";
                else
                    pCustomerOrder.Value = $"Commande du client : {transaction.CommandeClient}";
            }
            pDeliveryType.Value = livraison.TypeLivraisonToString(true);
            pComment.Value = livraison.Commentaire;
            pInvoice.Value = transaction.StrFacture;
            // "Printed by" is the logged-in user, while the salesperson is the transaction's
            // seller. Trim removes the stray space when a name part is empty, so an empty first
            // name with Nom "Roy" prints "Roy".
            pImprimePar.Value = Auth.Usager.Prenom + " " + Auth.Usager.Nom;
            var usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(transaction.IdUsagerVendeur);
            pSalesperson.Value = (usager.Prenom + " " + usager.Nom).Trim();
            // With an installation occurrence, the occurrence date is the delivery date and the
            // delivery's own date is the installation date. Additional suppliers fill the
            // delivery-man field, default suppliers fill the service provider, and the delivery
            // method comes from the occurrence.
            if (livraison.IdOccurenceLivraison > 0)
            {
                var occ = InstallationOccurence.GetOccurenceParId(livraison.IdOccurenceLivraison);
                pDeliveryDate.Value = occ.Date.ToLongDateString().ToUpper();
                pInstallationDate.Value = livraison.Date.ToLongDateString().ToUpper();
                var fournisseurs = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstFournisseursParLivraison(livraison.IdLivraison, Livraisons.FournisseurService.Type.fournisseurAdditionnelle);
                string fournisseur = string.Empty;
                foreach (var f in fournisseurs)
                {
                    // Each supplier adds its display name, or its Nom when that is blank, followed
                    // by ';'. Two suppliers A and B therefore give "A;B;".
                    fournisseur += string.Format("{0};", !string.IsNullOrWhiteSpace(f.NomAffichage) ? f.NomAffichage : f.Nom);
                }
                pDeliveryMan.Value = fournisseur;
                var lstFourDef = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstFournisseursParLivraison(livraison.IdLivraison, Livraisons.FournisseurService.Type.defaut);
                string strFourDef =  string.Empty;
                foreach (var f in lstFourDef)
                {
                    strFourDef += string.Format("{0};", !string.IsNullOrWhiteSpace(f.NomAffichage) ? f.NomAffichage : f.Nom);
                }
                pServiceProvider.Value = strFourDef;
                var mode = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == occ.ModeLivraison);
                if (mode != null)
                {
                    if (isAnglais == true)
                        pDeliveryMethod.Value = mode.Anglais;
                    else
                        pDeliveryMethod.Value = mode.Francais;
                }
            }
            else
            {
                // Without an occurrence, the delivery method comes from the delivery itself. A
                // delivery of type livraison lists its default suppliers as deliverers with a
                // delivery date. Every other type lists them as service provider with an
                // installation date.
                var mode = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == livraison.ModeDeLivraison);
                if (mode != null)
                {
                    if (isAnglais == true)
                        pDeliveryMethod.Value = mode.Anglais;
                    else
                        pDeliveryMethod.Value = mode.Francais;
                }
                if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraison)
                {
                    var fournisseurs = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstFournisseursParLivraison(livraison.IdLivraison, Livraisons.FournisseurService.Type.defaut);
                    string fournisseur = string.Empty;
                    foreach (var f in fournisseurs)
                    {
                        fournisseur += string.Format("{0};", !string.IsNullOrWhiteSpace(f.NomAffichage) ? f.NomAffichage : f.Nom);
                    }
                    pDeliveryMan.Value = fournisseur;
                    pDeliveryDate.Value = livraison.Date.ToLongDateString().ToUpper();
                }
                else
                {
                    var lstDef = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstFournisseursParLivraison(livraison.IdLivraison, Livraisons.FournisseurService.Type.defaut);
                    string strDef = string.Empty;
                    foreach (var f in lstDef)
                    {
                        strDef += string.Format("{0};", !string.IsNullOrWhiteSpace(f.NomAffichage) ? f.NomAffichage : f.Nom);
                    }

                    pServiceProvider.Value = strDef;
                    pInstallationDate.Value = livraison.Date.ToLongDateString().ToUpper();
                }
            }
            // Whenever the matching value is empty, its caption label is blanked, so no heading
            // prints without a value.
            if (String.IsNullOrWhiteSpace(pDeliveryMethod.Value as string))
                xrLabel7.Text = string.Empty;
            if (String.IsNullOrWhiteSpace(pDeliveryMan.Value as string))
                xrLabel6.Text = string.Empty;
            if (String.IsNullOrWhiteSpace(pDeliveryDate.Value as string))
                xrLabel5.Text = string.Empty;
            if (String.IsNullOrWhiteSpace(pInstallationDate.Value as string))
                xrLabel11.Text = string.Empty;
            //Service Provider
            if (String.IsNullOrWhiteSpace(pServiceProvider.Value as string))
            {
                xrLabel12.Text = string.Empty;
            }
            // The pickup check comes first, so it wins whatever the delivery type is: it clears
            // the installation date, the delivery type and their captions. Handovers by the
            // warehouse or by the customer only clear the installation date. A deferred pickup
            // keeps the date but renames its caption to pickup date.
            if (appelePar == AppelePar.cueillette)
            {
                xrLabel11.Text = string.Empty;
                pInstallationDate.Value = null;
                xrLabel14.Text = string.Empty;
                xrLabel19.BackColor = Color.White;
                pDeliveryType.Value = null;
                xrLabel19.Text = string.Empty;
            }
            else if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.remisParEntrepot || livraison.TypeDeLivraison == Livraisons.TypeLivraison.remisParVous)
            {
                xrLabel11.Text = string.Empty;
                pInstallationDate.Value = null;
                xrLabel14.Text = string.Empty;
            }
            else if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.cueilletteUlterieur)
            {
                if (isAnglais)
                    xrLabel11.Text = "Pickup date";
                else
                    xrLabel11.Text = "Date de cueillette";
            }

            //Material et document
            if (livraison.MaterielSurPlace == true)
                xrTableCell47.Text = isAnglais ? "On-site material" : "Matériel sur place";

            if (livraison.DocRemis == true)
                xrTableCell48.Text = isAnglais ? "Instructions and plans submitted to the service provider" : "Directives et plans remis au f. de service";
            
            // Each line's weight is its delivered quantity times its unit weight, converted to the
            // unit and rounded to 2 decimals away from zero before summing. For example, 2 ×
            // 1.2345 lb gives 2.469, which rounds to 2.47. The test uses the raw Poid sum; when
            // that sum is not positive, the two weight captions are hidden.
            var lstImpression = Singleton.GetInstance.GetDatabase.GetLivraison.GetInformationPourImpression(livraison.IdLivraison);
            //Ajout de l'information poid, si le total des poid est superieur a zero
            if (lstImpression.Sum(p => p.Poid) > 0)
            {
                lblPoidTotalLB.Text = lstImpression.Sum(p => Math.Round(p.QteLivre * p.PoidToPound(), 2, MidpointRounding.AwayFromZero)).ToString("N2")+ " lb";
                lblPoidTotalKG.Text = lstImpression.Sum(p => Math.Round(p.QteLivre * p.PoidToKilogram(), 2, MidpointRounding.AwayFromZero)).ToString("N2")+" kg";
                decimal boxTotal = 0; 
                decimal prf = 0;
                foreach (var imp in lstImpression)
                {
                    if (imp.ContenantTotal > 0 && imp.BoiteParPalette > 0)
                    {
                        var prfTotal = Convert.ToInt32(imp.QteLivre / imp.ContenantTotal);
                    }
                }

            }
            else
            {
                xrLabel28.Visible = false;
                xrLabel33.Visible = false;
            }
            // The units, floors and elevator-time table is hidden only when all three fields are
            // blank.
            pNumeroUnite.Value = livraison.NbreUnites;
            pNumeroEtage.Value = livraison.Etages;
            pTempsReserver.Value = livraison.HeuresReserveAscenceur;
            if (string.IsNullOrWhiteSpace(livraison.NbreUnites) && string.IsNullOrWhiteSpace(livraison.Etages) && string.IsNullOrWhiteSpace(livraison.HeuresReserveAscenceur))
                tblInfoCommerciale.Visible = false;


            // A delivery is queried by delivery id, a pickup by transaction id, and a work order
            // is built from the view models. The parameter added must match the placeholder used
            // by the query that runs. Dapper's default buffered Query returns a List, which is
            // what makes the casts work.
            List<Livraison> lstLivraison = null;
            //Ajout des messages
            using (IDbConnection dbConnection = new MySqlConnection(Util.GetConnectionString()))
            {
                DynamicParameters parameters = new DynamicParameters();
                if (this.appelePar == AppelePar.livraison || this.appelePar == AppelePar.bonDeTravail)
                    parameters.Add("@idLiv", livraison.IdLivraison, dbType: DbType.Int32, direction: ParameterDirection.Input);
                else if (this.appelePar == AppelePar.cueillette)
                    parameters.Add("@idTransac", transaction.IdTransaction, dbType: DbType.Int32, direction: ParameterDirection.Input);
                if (dbConnection.State == ConnectionState.Closed)
                    dbConnection.Open();
                if (this.appelePar == AppelePar.livraison)
                    lstLivraison = (List<Livraison>)dbConnection.Query<Livraison>(GetQueryLivraison(), parameters, commandType: CommandType.Text);
                else if (this.appelePar == AppelePar.bonDeTravail)
                {
                    lstLivraison = new List<Livraison>();
                    foreach (var bdt in lstBonDeTravail)
                    {
                        // Each work-order row is mapped to a Livraison of normal type, with QteExp
                        // converted to decimal for Quantite.
                        Livraison liv = new Livraison();
                        liv.IdLigneTransaction = bdt.IdLigneTransaction;
                        liv.Description = bdt.Description;
                        liv.Ligne = bdt.Ligne;
                        liv.Note = bdt.Notes;
                        liv.Piece = bdt.Pieces;
                        liv.Produit = bdt.Produit;
                        liv.Quantite = Convert.ToDecimal(bdt.QteExp);
                        liv.TypeDeLivraison = RENSATIX.Impression.Client.Livraison.TypeLivraison.normal;
                        liv.UM = bdt.UM;
                        lstLivraison.Add(liv);
                    }
                }
                else if (this.appelePar == AppelePar.cueillette)
                    lstLivraison = (List<Livraison>)dbConnection.Query<Livraison>(GetQueryPourCueillette(), parameters, commandType: CommandType.Text);

            }
            // Fabrication grouping uses the transaction's stock locations, read on its own
            // connection that is opened and closed around the call. It runs before product
            // grouping, so product grouping sees its result.
            if (grouperParProduitFabrication && (appelePar == AppelePar.livraison || appelePar == AppelePar.cueillette))
            {
                using (Connexion connexion = new(true))
                {
                    connexion.MySqlCommande.Connection.Open();
                    var lstStockLoca = Singleton.GetInstance.GetDatabase2.GetFabrication.GetLstStockLocalisationParIdTransaction(connexion.MySqlCommande, transaction.IdTransaction);
                    GrouperLivraisonsParProduitFabrication(lstLivraison, lstStockLoca);
                    connexion.MySqlCommande.Connection.Close();
                }
            }
            if (grouperParProduit && (appelePar == AppelePar.livraison || appelePar == AppelePar.cueillette))
            {
                var grouping = lstLivraison.GroupBy(l => new { l.Produit, l.IdStock, l.Note, l.Description, l.Piece });
                foreach (var message in grouping)
                {
                    var lstSameMsg = message.ToList();
                    if (lstSameMsg.Count > 1)
                    {
                        var first = lstSameMsg[0];
                        foreach (var m in lstSameMsg)
                        {
                            if (m.IdLigneTransaction == first.IdLigneTransaction)
                                continue;
                            else
                            {
                                m.IdLigneTransaction = first.IdLigneTransaction;
                                m.Ligne = first.Ligne;
                            }
                        }
                    }
                }
            }
            // Rows are numbered 1, 2, 3… within each transaction line, in list order. This has to
            // follow the grouping so that merged rows share one sequence.
            var lstCount = lstLivraison.GroupBy(l => l.IdLigneTransaction);

            foreach (var ligneTransaction in lstCount)
            {
                int count = 1;
                var lsTM = ligneTransaction.ToList();
                foreach (var message in lsTM)
                {
                    message.Count = count;
                    count++;
                }
            }
            //Sorted by line number
            try
            {
                // If any Ligne is not an integer, the conversion throws, the exception is
                // swallowed and the list keeps its earlier order. OrderBy is stable, so rows on
                // the same line keep their Count order.
                lstLivraison = lstLivraison.OrderBy(t => Convert.ToInt32(t.Ligne)).ToList();
            }
            catch (Exception) { }
            foreach (var l in lstLivraison)
            {
                if (!string.IsNullOrWhiteSpace(l.CodeHS))
                    l.CodeHS = (isAnglais == true ? "HS Code: " : "Code SH: ") + l.CodeHS;
                // For a row whose location is on order, each priority tied to an order line writes
                // the expected delivery date into Localisation. If several match, the last one
                // found wins.
                if (l.IdLocalisation > 0)
                {
                    if (Singleton.GetInstance.GetDatabase.GetLocalisation.LocalisationEnCommande(l.IdLocalisation) == true)
                    {

                        var lstPriorites = Singleton.GetInstance.GetDatabase.GetPrioriteOriginal.GetPrioriteParIdLigneTransac(l.IdLigneTransaction, Transaction.Priorite.ReserveSur.commande, l.IdSuccursale);
                        foreach (var p in lstPriorites)
                        {
                            if (!p.IdLigneCommande.HasValue || p.IdLigneCommande <= 0)
                                continue;

                            var detCommande = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(p.IdLigneCommande.Value);
                            if (detCommande != null)
                                l.Localisation = string.Format("{0} {1}", isAnglais ? "Expected on" : "Prévue le ", detCommande.dateLivraisonPrevue.ToLongDateString());
                        }
                    }
                }

            }

            // Manufacturing processes are read and attached only for delivery and pickup, on a
            // connection that is opened and closed around the work.
            if (appelePar == AppelePar.livraison || appelePar == AppelePar.cueillette)
            {
                using(Connexion connexion = new(true))
                {
                    connexion.MySqlCommande.Connection.Open();
                    var lstProcFab = GetLstProcedeFabrication(connexion.MySqlCommande, lstLivraison);
                    AjouterProcedesFabrication(lstLivraison, lstProcFab);
                    connexion.MySqlCommande.Connection.Close();
                }
            }
            
           
            // The detail band is bound to the final list. The header parameters below can still
            // change because they are separate from the band's data.
            this.Livraison.DataSource = lstLivraison;
            // For pickup-style delivery types with a branch id, the header shows PICKUP and that
            // branch's address. The phone parameter then holds the province and postal code, and
            // the web-site parameter holds the branch phone. If the lookup throws, the exception
            // is swallowed and the earlier header stays.
            if (livraison.IdSuccursale > 0 && (livraison.TypeDeLivraison == Livraisons.TypeLivraison.cueilletteUlterieur || livraison.TypeDeLivraison == Livraisons.TypeLivraison.factureDirecte || livraison.TypeDeLivraison == Livraisons.TypeLivraison.remisParEntrepot || livraison.TypeDeLivraison == Livraisons.TypeLivraison.remisParVous))
            {
                try
                {
                    Succursale succursale = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == livraison.IdSuccursale);
                    if (succursale != null)
                    {
                        pCompanyName.Value = "CUEILLETTE / PICKUP";
                        pBranchAddress.Value = $"{succursale.adresse}, {succursale.Ville}".ToUpper();
                        pBranchPhone.Value = ("("+Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(succursale.IdProvince)+") " + succursale.CodePostal).ToUpper();
                        pCompanyWebSite.Value = succursale.GetTelephonePrincipal(null, null);
                    }
                }
                catch (Exception) { }
            }

            // A delivery's signature is found by delivery id and a pickup's by transaction id; a
            // work order gets none. A blank signature leaves xrPictureBox2 empty.
            if (appelePar == AppelePar.livraison)
            {
                var signature = GetSignaturePourLiv(livraison.IdLivraison);
                if (!string.IsNullOrWhiteSpace(signature))
                {
                    var signatureImg = GetSignaturePNG(signature);
                    xrPictureBox2.Image = signatureImg;
                }
            }
            else if (appelePar == AppelePar.cueillette)
            {
                var signature = GetSignaturePourCueil(transaction.IdTransaction);
                if (!string.IsNullOrWhiteSpace(signature))
                {
                    var signatureImg = GetSignaturePNG(signature);
                    xrPictureBox2.Image = signatureImg;
                }
            }
            
            // Unless the setting is imprimerColonne, the supplier column is removed and the
            // remaining widths are reset. Each header cell gets the same width as its detail cell.
            // The last group splits 100.96 into 75 and 25.96, so both rows total 747.96 and the
            // column edges line up.
            if(parametre.ImpressionFournisseurSurBL != Parametre.ImpressionFournisseurBL.imprimerColonne)
            {
                tblHeader.DeleteColumn(xrTableCell15);
                xrTable4.DeleteColumn(xrTableCell23);

                xrTableCell8.WidthF = 39.95f;
                xrTableCell31.WidthF = 39.95f;

                xrTableCell40.WidthF = 124.87f;
                xrTableCell37.WidthF = 124.87f;

                xrTableCell13.WidthF = 49.93f;
                xrTableCell39.WidthF = 49.93f;

                xrTableCell14.WidthF = 259.25f;
                xrTableCell41.WidthF = 259.25f;

                xrTableCell16.WidthF = 93;
                xrTableCell43.WidthF = 93;

                xrTableCell17.WidthF = 80;
                xrTableCell44.WidthF = 80;

                xrTableCell18.WidthF = 100.96f;
                xrTableCell45.WidthF = 100.96f;

                xrTableCell19.WidthF = 39.95f;
                xrTableCell20.WidthF = 124.87f;
                xrTableCell21.WidthF = 49.93f;
                xrTableCell22.WidthF = 259.25f;
                xrTableCell24.WidthF = 93;
                xrTableCell25.WidthF = 80;
                xrTableCell26.WidthF = 75;
                xrTableCell27.WidthF = 25.96f;
            }
            // BeforePrintLocalisation is attached to three cells and runs each time one of them is
            // about to print.
            xrTableCell28.BeforePrint += BeforePrintLocalisation;
            xrTableCell29.BeforePrint += BeforePrintLocalisation;
            xrTableCell30.BeforePrint += BeforePrintLocalisation;
        }
		




        #endregion
    }
}
