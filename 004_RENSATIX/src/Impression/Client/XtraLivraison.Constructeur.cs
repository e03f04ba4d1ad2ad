/*
 * Builds the printed delivery slip, pickup slip or work order. The constructor uses the passed
 * MySqlCommand to look up the branch, user, division, client and supplier data, and fills the
 * report parameters and header labels from them. It then loads the line rows, either through a
 * Dapper query on a separate connection or from the supplied work order list, and regroups,
 * numbers and sorts them before binding them to the Livraison band. InitializeComponent must run
 * before any control is touched, and grouping must come before numbering, which comes before
 * sorting. The fields isAnglais, parametre, appelePar and grouperParProduit hold the report's mode
 * for the class's other members.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Produit.Fabrication;
using System.Windows.Forms;
using System.Globalization;
using Dapper;
using MySqlConnector;
using RENSATIX.VirtualMode;
using Image = System.Drawing.Image;
using Province = RENSATIX.Comptabilite.Province;

namespace RENSATIX.Impression.Client
{
    public partial class XtraLivraison : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// appelePar chooses the layout and where the rows come from. lstBonDeTravail is read only
        /// in bonDeTravail mode, and database and address build the connection used to load rows.
        /// commande serves every other lookup, and the two grouping flags only affect the livraison
        /// and cueillette modes.
        /// </summary>
        public XtraLivraison(MySqlCommand commande, Transaction transaction, Livraisons livraison, AppelePar appelePar, bool estAnglais, int idSuccursale, int idUsager, string database, string address, List<VirtualMode.VmLivraison> lstBonDeTravail = null, bool grouperProduitFabrication = false, bool forcerGroupementProduit = false)
        {
        var get = new GetDatabase2();
        // isAnglais is set first because every language choice below reads it.
        isAnglais = estAnglais;
        lstCategories = get.GetCategorie.GetLstCategorie(commande);
            var srcSccrsl = get.GetSuccursale.GetSuccursaleParId(commande, idSuccursale);
            var srcUsgr = get.GetUsager.GetUsagerParId(commande, idUsager);

            var lstModeLiv = ModeLivraison.GetLstModeLivraison(commande);
            InitializeComponent();
            // When the user changes page settings in the preview, the paper kind and orientation
            // are copied back onto the report and the document is rebuilt, so the layout follows
            // the new page.
            PrintingSystem.PageSettingsChanged += (sender, e) => {
                this.PaperKind = this.PrintingSystem.PageSettings.PaperKind;
                this.Landscape = this.PrintingSystem.PageSettings.Landscape;
                this.CreateDocument();
            };
            ChargerTraduction();
            // cultFrench holds en-US and cultUSA holds fr-FR; the English branches below format
            // dates with cultFrench and the French branches with cultUSA, then upper-case the
            // result.
            CultureInfo cultFrench = new CultureInfo("en-US");
            CultureInfo cultUSA = new CultureInfo("fr-FR");
            this.appelePar = appelePar;
            // GrouperProduitsBL gives the default product grouping; forcerGroupementProduit can
            // only turn grouping on, never off.
            parametre = new Parametre(commande, null,null,true);
            grouperParProduit = parametre.GrouperProduitsBL;
            grouperParProduitFabrication = grouperProduitFabrication;
            if (forcerGroupementProduit)
                grouperParProduit = true;
            // The livraison mode keeps the designer title; the other two modes replace it with a
            // white-on-black bilingual title.
            if(this.appelePar == AppelePar.cueillette)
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
                // The work order drops one column from the header and both row tables, and removes
                // the footer signature labels and picture boxes, so a signature is never shown in
                // this mode.
                tblHeader.DeleteColumn(xrTableCell17);
                xrTable4.DeleteColumn(xrTableCell25);
                xrTable5.DeleteColumn(xrTableCell28);
                PageFooter.Controls.Remove(xrLabel21);
                PageFooter.Controls.Remove(xrPictureBox2);
                PageFooter.Controls.Remove(xrLabel25);
                PageFooter.Controls.Remove(xrPictureBox3);

            }
                // The branch logo is decompressed and converted to a Bitmap; any exception while
                // doing so leaves image null and the picture box unchanged.
                Image image = null;
            try
            {
                if (srcSccrsl.LogoCompagnie != null)
                     image = new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(srcSccrsl.LogoCompagnie)) as Bitmap;  
            }
            catch
            {

            }
            if(image != null)
                this.xrPictureBox1.Image = image;
            // The header starts from company and branch values; a division found below may
            // override them.
            this.pDeliveryNumber.Value = livraison.Numero;
            var infoCompagnie = new Parametre.InfoCompagnie(commande);
            // ImpNomSociete picks the company name over the branch name.
            if (parametre.ImpNomSociete)
                this.pCompanyName.Value = infoCompagnie.Nom;
            else
                this.pCompanyName.Value = srcSccrsl.nom;
            this.pBranchAddress.Value = srcSccrsl.adresse;
            this.pBranchPhone.Value = srcSccrsl.GetTelephonePrincipal2(commande);
            this.pCompanyWebSite.Value = infoCompagnie.SiteWeb;
            Division division = null;
            // A division is used only when billing by division is enabled and the transaction
            // carries a division id.
            if (parametre.FacturationParDivision && transaction.IdDivision != null)
                division = get.GetDivision.GetDivisionParID(commande, (int)transaction.IdDivision);
            // Each division field overrides the header only when it has a value, and only the
            // first division phone is used. Unlike the branch logo, the division logo conversion
            // is not wrapped in a try, so its exceptions leave the constructor.
            if (division != null)
            {
                var lstTel = get.GetDivision.GetLstTelephonesParDivision(commande, division.IdDivision);
                Province prv = null;
                if (division.IdProvince != null && division.IdProvince > 0)
                    prv = get.GetProvince.GetProvinceParId(commande, (int)division.IdProvince);
                if (division.ImprimerNomSurDocument)
                    pCompanyName.Value = division.Nom;
                if (!string.IsNullOrWhiteSpace(division.Adresse))
                    pBranchAddress.Value = division.Adresse;
                if (!string.IsNullOrWhiteSpace(division.SiteWeb))
                    pCompanyWebSite.Value = division.SiteWeb;

                if (lstTel.Count > 0)
                    pBranchPhone.Value = lstTel[0].Numero;

                if (division.Logo != null && division.Logo.Length > 0)
                    image =  new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(division.Logo)) as Bitmap;
            }
            if(image != null)
                this.xrPictureBox1.Image = image;
            var client = get.GetClient.GetClientParId(commande, transaction.IdClient);
            // Company clients print the name alone; any other client type prints "Prenom Nom".
            if (client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie)
                this.pCustomerName.Value = client.Nom;
            else
                pCustomerName.Value = client.Prenom + " " + client.Nom;
            // The address reads "Adresse Ville (Province), CodePostal", with the province name
            // looked up by id.
            pCustomerAddress.Value = client.Adresse + " " + client.Ville + " (" + get.GetProvince.GetNomProvinceParId(commande, client.IdProvince) + "), " + client.CodePostal;
            var lstTel2 = get.GetClient.GetLstTelephonesParClient(commande, client.IdClient);
            // estFr is passed by ref to every formatTelephone call, so each call sees any value a
            // previous call left in it.
            bool estFr = false;
            // Every phone is appended to pCustomerPhone with a bilingual label, one per line. The
            // first one has no leading newline because the value is still empty. Phone types other
            // than the four listed are skipped.
            for(int i = 0; i < lstTel2.Count; i++)
            {
                switch (lstTel2[i].TypeTelephone)
                {
                    case Parametre.TypeTelephone.fax:
                        if (string.IsNullOrWhiteSpace((string)pCustomerPhone.Value))
                            pCustomerPhone.Value = "Télécopieur/Fax : " + Methodes.formatTelephone(lstTel2[i].Numero, ref estFr);
                        else
                            pCustomerPhone.Value = pCustomerPhone.Value?.ToString() + "\nTélécopieur/Fax : " + Methodes.formatTelephone(lstTel2[i].Numero, ref estFr);
                        break;
                    case Parametre.TypeTelephone.cellulaire:
                        if (string.IsNullOrWhiteSpace((string)pCustomerPhone.Value))
                            pCustomerPhone.Value = "Cellulaire/Mobile : " + Methodes.formatTelephone(lstTel2[i].Numero, ref estFr);
                        else
                            pCustomerPhone.Value = pCustomerPhone.Value?.ToString() + "\nCellulaire/Mobile : " + Methodes.formatTelephone(lstTel2[i].Numero, ref estFr);
                        break;
                    case Parametre.TypeTelephone.telephone:
                        if (string.IsNullOrWhiteSpace((string)pCustomerPhone.Value))
                            pCustomerPhone.Value = "Téléphone/Phone : " + Methodes.formatTelephone(lstTel2[i].Numero, ref estFr);
                        else
                            pCustomerPhone.Value = pCustomerPhone.Value?.ToString() + "\nTéléphone/Phone : " + Methodes.formatTelephone(lstTel2[i].Numero, ref estFr); ;
                        break;
                    case Parametre.TypeTelephone.pagette:
                        if (string.IsNullOrWhiteSpace((string)pCustomerPhone.Value))
                            pCustomerPhone.Value = "Pagette/Pager : " + Methodes.formatTelephone(lstTel2[i].Numero, ref estFr);
                        else
                            pCustomerPhone.Value = pCustomerPhone.Value?.ToString() + "\nPagette/Pager : " + Methodes.formatTelephone(lstTel2[i].Numero, ref estFr); ;
                        break;
                }
            }
            // The four ExpedieA lines are printed when any of the first three has text; ExpedieA4
            // alone does not count, and with all three blank the field prints "SAME" or "MÊME".
            if (!(string.IsNullOrWhiteSpace(transaction.ExpedieA1) && string.IsNullOrWhiteSpace(transaction.ExpedieA2) && string.IsNullOrWhiteSpace(transaction.ExpedieA3)))
            {
                this.pDeliveredTo.Value = transaction.ExpedieA1;
                this.pDeliveredTo2.Value = transaction.ExpedieA2;
                this.pDeliveredTo3.Value = transaction.ExpedieA3;
                this.pDeliveredTo4.Value = transaction.ExpedieA4;
            }
            else
                this.pDeliveredTo.Value = isAnglais ? "SAME" : "MÊME";
            // The centralized-billing banner appears only for centralized clients with a banner id
            // above zero, and the banner description is appended in the report language when it is
            // found.
            if(client.TypeFacturation == RENSATIX.Comptabilite.Client.TypeDeFacturation.centraliser && client.IdBanniere > 0)
            {
                lblBanniereFacturation.Visible = true;
                if(isAnglais)
                    lblBanniereFacturation.Text = "BILLING CENTRALIZED";
                else
                    lblBanniereFacturation.Text = "FACTURATION CENTRALISÉE";
                var banni = get.GetTypeEntite.GetEntiteParId(commande, client.IdBanniere.Value);
                if(banni != null)
                {
                    lblBanniereFacturation.Text += " - " + (isAnglais ? banni.DescriptionAn : banni.DescriptionFr);
                }
            }
            // The customer order line stays empty unless the transaction has a customer order.
            if (!string.IsNullOrWhiteSpace(transaction.CommandeClient))
            {
                if (isAnglais)
                    pCustomerOrder.Value = string.Format("Customer order : {0}", transaction.CommandeClient);
                else
                    pCustomerOrder.Value = string.Format("Commande du client : {0}", transaction.CommandeClient);
            }
            // The printing user is passed so the delivery type text can depend on it.
            this.pDeliveryType.Value = livraison.TypeLivraisonToString(true,isAnglais, srcUsgr);
            this.pComment.Value = livraison.Commentaire;
            this.pInvoice.Value = transaction.StrFacture;
            this.pImprimePar.Value = srcUsgr.Prenom + " " + srcUsgr.Nom;
            var srcVendeur = get.GetUsager.GetUsagerParId(commande, transaction.IdUsagerVendeur);
            // Trim turns a salesperson with no first or last name into an empty string rather than
            // a lone space.
            this.pSalesperson.Value = (srcVendeur.Prenom + " " + srcVendeur.Nom).Trim();
            // With an occurrence, the occurrence date is the delivery date and livraison.Date
            // becomes the installation date. Additional suppliers go to DeliveryMan, default
            // suppliers go to ServiceProvider, and the mode comes from the occurrence.
            if (livraison.IdOccurenceLivraison > 0)
            {
                var occ = get.GetOccurence.GetOccurenceParId(commande, livraison.IdOccurenceLivraison);
                if(isAnglais)
                {
                    pDeliveryDate.Value = occ.Date.ToString(cultFrench.DateTimeFormat.LongDatePattern, cultFrench).ToUpper();
                    pInstallationDate.Value = livraison.Date.ToString(cultFrench.DateTimeFormat.LongDatePattern, cultFrench).ToUpper();
                }
                else
                {
                    pDeliveryDate.Value = occ.Date.ToString(cultUSA.DateTimeFormat.LongDatePattern, cultUSA).ToUpper();
                    pInstallationDate.Value = livraison.Date.ToString(cultUSA.DateTimeFormat.LongDatePattern, cultUSA).ToUpper();
                }
                var lstFourn = get.GetLivraison.GetLstFournisseursParLivraison(commande, livraison.IdLivraison, Livraisons.FournisseurService.Type.fournisseurAdditionnelle);
                string strFourn = string.Empty;
                foreach(var fourn in lstFourn)
                {
                    // Each supplier contributes its display name, or its Nom when the display name
                    // is blank, followed by a semicolon, so suppliers "A" and "B" give "A;B;".
                    strFourn += string.Format("{0};", !string.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.NomAffichage : fourn.Nom);
                }
                pDeliveryMan.Value =  strFourn;

                var lstFourn2 = get.GetLivraison.GetLstFournisseursParLivraison(commande, livraison.IdLivraison, Livraisons.FournisseurService.Type.defaut);
                string strFourn2 = string.Empty;
                foreach (var fourn in lstFourn2)
                {
                    strFourn2 += string.Format("{0};", !string.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.NomAffichage : fourn.Nom);
                }
                pServiceProvider.Value = strFourn2;
                // A mode id with no match in lstModeLiv leaves pDeliveryMethod empty, which blanks
                // its caption below.
                var mode = lstModeLiv.Find(m => m.IdModeLivraison == occ.ModeLivraison);
                if(mode != null)
                {
                    if (isAnglais)
                        pDeliveryMethod.Value = mode.Anglais;
                    else
                        pDeliveryMethod.Value = mode.Francais;
                }
            }
            else
            {
                // Without an occurrence, the mode comes from the delivery itself. A plain
                // livraison puts the default suppliers in DeliveryMan and its date in
                // DeliveryDate; any other type puts them in ServiceProvider and its date in
                // InstallationDate.
                var mode = lstModeLiv.Find(m => m.IdModeLivraison == livraison.ModeDeLivraison);
                if(mode != null)
                {
                    if (isAnglais)
                        pDeliveryMethod.Value = mode.Anglais;
                    else
                        pDeliveryMethod.Value = mode.Francais;
                }
                if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraison)
                {
                    var lstFourn2 = get.GetLivraison.GetLstFournisseursParLivraison(commande, livraison.IdLivraison, Livraisons.FournisseurService.Type.defaut);
                    string strFourn2 = string.Empty;
                    foreach (var fourn in lstFourn2)
                    {
                        strFourn2 += string.Format("{0};", !string.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.NomAffichage : fourn.Nom);
                    }
                    pDeliveryMan.Value = strFourn2;
                    if (isAnglais)
                    {
                        pDeliveryDate.Value = livraison.Date.ToString(cultFrench.DateTimeFormat.LongDatePattern, cultFrench).ToUpper();
                    }
                    else
                    {
                        pDeliveryDate.Value = livraison.Date.ToString(cultUSA.DateTimeFormat.LongDatePattern, cultUSA).ToUpper();
                    } 
                }
                else
                {
                    var lstFourn2 = get.GetLivraison.GetLstFournisseursParLivraison(commande, livraison.IdLivraison, Livraisons.FournisseurService.Type.defaut);
                    string strFourn2 = string.Empty;
                    foreach (var fourn in lstFourn2)
                    {
                        strFourn2 += string.Format("{0};", !string.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.NomAffichage : fourn.Nom);
                    }
                    pServiceProvider.Value = strFourn2;
                    if (isAnglais)
                        pInstallationDate.Value = livraison.Date.ToString(cultFrench.DateTimeFormat.LongDatePattern, cultFrench).ToUpper();
                    else
                        pInstallationDate.Value = livraison.Date.ToString(cultUSA.DateTimeFormat.LongDatePattern, cultUSA).ToUpper();
                }
            }
            // Each caption is blanked when its value is empty, so no label prints without a value.
            // This runs before the mode-specific clearing below.
            if (string.IsNullOrWhiteSpace((string)pDeliveryMethod.Value))
                xrLabel7.Text = string.Empty;
            if (string.IsNullOrWhiteSpace((string)pDeliveryMan.Value))
                xrLabel6.Text = string.Empty;
            if (string.IsNullOrWhiteSpace((string)pDeliveryDate.Value))
                xrLabel5.Text = string.Empty;
            if (string.IsNullOrWhiteSpace((string)pInstallationDate.Value))
                xrLabel11.Text = string.Empty;
            if (string.IsNullOrWhiteSpace((string)pServiceProvider.Value))
                xrLabel12.Text = string.Empty;
            // Pickup clears the installation date, the delivery type and their captions, including
            // xrLabel19's black background. Warehouse or customer hand-over only clears the
            // installation date. A later pickup relabels the installation date caption as the
            // pickup date.
            if (this.appelePar == AppelePar.cueillette)
            {
                this.xrLabel11.Text = string.Empty;
                this.pInstallationDate.Value = null;
                this.xrLabel14.Text = string.Empty;
                this.xrLabel19.BackColor = Color.White;
                this.pDeliveryType.Value = null;
                this.xrLabel19.Text = string.Empty;

            }
            else if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.remisParEntrepot || livraison.TypeDeLivraison == Livraisons.TypeLivraison.remisParVous)
            {
                this.xrLabel11.Text = string.Empty;
                this.pInstallationDate.Value = null;
                this.xrLabel14.Text = string.Empty;
            }
            else if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.cueilletteUlterieur)
            {
                if (isAnglais)
                    this.xrLabel11.Text ="Pickup date";
                else
                    this.xrLabel11.Text = "Date de cueillette";
            }
            // Both cells keep their designer text unless the matching delivery flag is set.
            if (livraison.MaterielSurPlace)
                this.xrTableCell47.Text = isAnglais ? "On-site material" : "Matériel sur place";
            if (livraison.DocRemis)
                this.xrTableCell48.Text =   isAnglais ? "Instructions and plans submitted to the service provider" : "Directives et plans remis au f. de service";

            // Totals are shown only when the raw weights sum above zero; otherwise both weight
            // labels are hidden. Each row's quantity times weight is rounded to two decimals away
            // from zero before summing, so rows of 2 × 1.5 lb and 1 × 0.25 lb print "3.25 lb".
            var lstRow = get.GetLivraison.GetInformationPourImpression(commande, livraison.IdLivraison);
            if(lstRow.Sum(p => p.Poid) > 0)
            {
                this.lblPoidTotalLB.Text = lstRow.Sum(p => Math.Round(p.QteLivre * p.PoidToPound(),2, MidpointRounding.AwayFromZero)).ToString("N2") + " lb";
                lblPoidTotalKG.Text = lstRow.Sum(p => Math.Round(p.QteLivre * p.PoidToKilogram(), 2, MidpointRounding.AwayFromZero)).ToString("N2") + " kg";
                foreach (var p in lstRow)
                {
                    if (p.ContenantTotal > 0)
                    {
                        if (p.BoiteParPalette > 0)
                        {
                            var palette = Convert.ToInt32(p.QteLivre / p.ContenantTotal);
                        }

                    }
                }
            }
            else
            {
                this.xrLabel28.Visible = false;
                xrLabel33.Visible = false;
            }
            // The commercial info table is hidden only when units, floors and reserved elevator
            // hours are all blank.
            this.pNumeroUnite.Value = livraison.NbreUnites;
            this.pNumeroEtage.Value = livraison.Etages;
            this.pTempsReserver.Value = livraison.HeuresReserveAscenceur;
            if (string.IsNullOrWhiteSpace(livraison.NbreUnites) && string.IsNullOrWhiteSpace(livraison.Etages) && string.IsNullOrWhiteSpace(livraison.HeuresReserveAscenceur))
                tblInfoCommerciale.Visible = false;

            List<Livraison> query = null;
            // Rows are loaded on a new connection built from database and address, which is
            // disposed at the end of the block. Livraison and bonDeTravail bind @idLiv, and
            // cueillette binds @idTransac.
            using (IDbConnection connection = new MySqlConnection(Util.GetConnectionString(database, true, address)))
            {
                var parameters = new DynamicParameters();
                if(appelePar ==AppelePar.livraison || this.appelePar == AppelePar.bonDeTravail)
                    parameters.Add("@idLiv", livraison.IdLivraison, DbType.Int32, ParameterDirection.Input);
                else if(this.appelePar == AppelePar.cueillette)
                    parameters.Add("@idTransac", transaction.IdTransaction, DbType.Int32, ParameterDirection.Input);

                if (connection.State == ConnectionState.Closed)
                    connection.Open();
                if(this.appelePar == AppelePar.livraison)
                    query = connection.Query<Livraison>(GetQueryLivraison(), param: parameters, transaction: null, buffered: true, commandType: CommandType.Text).ToList();
                else if(this.appelePar == AppelePar.bonDeTravail)
                {
                    // The work order skips the database and builds one row per lstBonDeTravail
                    // entry, typed normal. The list must be supplied in this mode, since a foreach
                    // over null throws.
                    query = new List<Livraison>();
                    foreach(var ligne in lstBonDeTravail)
                    {
                        Livraison l = new Livraison();
                        l.IdLigneTransaction = ligne.IdLigneTransaction;
                        l.Description = ligne.Description;
                        l.Ligne = ligne.Ligne;
                        l.Note = ligne.Notes;
                        l.Piece = ligne.Pieces;
                        l.Produit = ligne.Produit;
                        l.Quantite = Convert.ToDecimal(ligne.QteExp);
                        l.TypeDeLivraison = RENSATIX.Impression.Client.Livraison.TypeLivraison.normal;
                        l.UM = ligne.UM;
                        query.Add(l);
                    }
                }
                else if (this.appelePar == AppelePar.cueillette)
                    query = connection.Query<Livraison>(GetQueryPourCueillette(), param: parameters, transaction: null, buffered: true, commandType: CommandType.Text).ToList();
            }
            // Fabrication grouping uses the transaction's stock localisations and applies only to
            // the livraison and cueillette modes.
            if (grouperProduitFabrication && (appelePar == AppelePar.livraison || appelePar == AppelePar.cueillette))
            {
                List<StockLocalisation> lstStockLocalisation = get.GetFabrication.GetLstStockLocalisationParIdTransaction(commande, transaction.IdTransaction);
                GrouperLivraisonsParProduitFabrication(query, lstStockLocalisation);
            }

            if (grouperParProduit && (appelePar == AppelePar.livraison || appelePar == AppelePar.cueillette))
            {
                var lstGrp = query.GroupBy(l => new { l.Produit, l.IdStock, l.Note, l.Description,l.Piece });
                foreach (var group in lstGrp)
                {

                    List<Livraison> lstLiv = group.ToList();
                    if (lstLiv.Count > 1)
                    {
                        var first = lstLiv[0];
                        foreach (var l in lstLiv)
                        {
                            if (l.IdLigneTransaction == first.IdLigneTransaction)
                                continue;
                            l.IdLigneTransaction = first.IdLigneTransaction;
                            l.Ligne = first.Ligne;
                        }
                    }
                }
            }
            // Count numbers the rows within each IdLigneTransaction from 1 in their current order,
            // so three rows on one line get 1, 2 and 3.
            var lstGroup = query.GroupBy(l => l.IdLigneTransaction);
            foreach(var grp in lstGroup)
            {
                int n = 1;
                foreach (var ligne in grp.ToList())
                {
                    ligne.Count = n;
                    n++;
                }
            }

            // Rows are sorted by Ligne read as an integer. If any Ligne cannot convert, the
            // exception is swallowed and the earlier order stays. OrderBy is stable, so rows of
            // one line keep their Count order.
            try
            {
                query = query.OrderBy(t => Convert.ToInt32(t.Ligne)).ToList();
            }
            catch (Exception)
            {

            }
            // CodeHS gets a language prefix. Localisation is replaced only for rows whose
            // localisation id is positive and which LocalisationEnCommande reports as on order.
            // Each priority tied to a purchase order line overwrites it in turn, so the last one
            // found with a detail sets the expected date.
            foreach(var l in query)
            {
                if (!string.IsNullOrWhiteSpace(l.CodeHS))
                    l.CodeHS = (isAnglais ? "HS Code: " : "Code SH: ") + l.CodeHS;
                if (l.IdLocalisation <= 0)
                    continue;
                if (!get.GetLocalisation.LocalisationEnCommande(commande, l.IdLocalisation))
                    continue;
                var lstPriorite = get.GetPrioriteOriginal.GetPrioriteParIdLigneTransac(commande, l.IdLigneTransaction, Transaction.Priorite.ReserveSur.commande, l.IdSuccursale);
                foreach (var pri in lstPriorite)
                {
                    if ( pri.IdLigneCommande == null || pri.IdLigneCommande <= 0)
                        continue;
                    var lc = get.GetCommande.GetDetailCommandeParId(commande, (int)pri.IdLigneCommande);
                    if (lc != null)
                        l.Localisation = string.Format("{0} {1}", isAnglais ? "Expected on" : "Prévue le ", isAnglais ? lc.dateLivraisonPrevue.ToString(cultFrench.DateTimeFormat.LongDatePattern, cultFrench) : lc.dateLivraisonPrevue.ToString(cultUSA.DateTimeFormat.LongDatePattern, cultUSA));
                }

            }
            // Fabrication processes are looked up for the final row list and added to it, only in
            // the livraison and cueillette modes.
            if(this.appelePar == AppelePar.livraison || this.appelePar == AppelePar.cueillette)
            {
                var lstProc = GetLstProcedeFabrication(commande, query);
                AjouterProcedesFabrication(query, lstProc);
            }

            // The data source is bound only after every row change above.
            this.Livraison.DataSource = query;
            // For pickup-style delivery types with a branch, the header shows "CUEILLETTE /
            // PICKUP" and the branch fields shift one slot. Address and city go in the address,
            // province and postal code in the phone field, and the branch phone in the website
            // field. Any exception keeps the header built earlier.
            if(livraison.IdSuccursale > 0 && (livraison.TypeDeLivraison == Livraisons.TypeLivraison.cueilletteUlterieur || 
                livraison.TypeDeLivraison == Livraisons.TypeLivraison.factureDirecte || livraison.TypeDeLivraison == Livraisons.TypeLivraison.remisParEntrepot || livraison.TypeDeLivraison == Livraisons.TypeLivraison.remisParVous))
            {
                try
                {
                    var suc = get.GetSuccursale.GetSuccursaleParId(commande, livraison.IdSuccursale);
                    if (suc != null)
                    {
                        this.pCompanyName.Value = "CUEILLETTE / PICKUP";
                        this.pBranchAddress.Value = string.Format("{0}, {1}", suc.adresse,suc.Ville).ToUpper();
                        this.pBranchPhone.Value = string.Format("({0}) {1}",get.GetProvince.GetNomProvinceParId(commande,suc.IdProvince) , suc.CodePostal).ToUpper();
                        this.pCompanyWebSite.Value = suc.GetTelephonePrincipal2(commande);
                    }
                }
                catch (Exception)
                {

                }
            }
            // The signature is fetched by delivery id in livraison mode and by transaction id in
            // cueillette mode, and a non-blank value is turned into a PNG image for xrPictureBox2.
            if(appelePar == AppelePar.livraison)
            {
                var strSignature = GetSignaturePourLiv(commande, livraison.IdLivraison);
                if(!string.IsNullOrWhiteSpace(strSignature))
                {
                    Image img = GetSignaturePNG(strSignature);
                    xrPictureBox2.Image = img;
                }
            }
            else if(appelePar == AppelePar.cueillette)
            {
                var strSignature = GetSignaturePourCueil(commande, transaction.IdTransaction);
                if (!string.IsNullOrWhiteSpace(strSignature))
                {
                    Image img = GetSignaturePNG(strSignature);
                    xrPictureBox2.Image = img;
                }
            }

            // Unless the supplier column is printed, that column is deleted and the remaining
            // cells get fixed widths, each width set on two cells. The header widths and the row
            // widths both sum to 747.96, so the columns stay aligned.
            if (parametre.ImpressionFournisseurSurBL != Parametre.ImpressionFournisseurBL.imprimerColonne)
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
                xrTableCell26.WidthF = 75f;
                xrTableCell27.WidthF = 25.96f;
            }
            // The three cells share BeforePrintLocalisation, which runs as each of them prints.
            xrTableCell28.BeforePrint += BeforePrintLocalisation;
            xrTableCell29.BeforePrint += BeforePrintLocalisation;
            xrTableCell30.BeforePrint += BeforePrintLocalisation;
        }

    }
}
