/*
 * Supports a product import form with UI feedback helpers, MySQL write routines, error export,
 * value parsing, supplier selection and a remote catalogue fetch. The progress helpers post their
 * changes to the UI thread with BeginInvoke, so a background worker can report progress without
 * touching controls directly. Each database helper takes a MySqlCommand from the caller, adds its
 * own named parameters, sets CommandText, executes, and then clears Parameters so the same command
 * can run the next statement. The insert helpers that return an int return the new auto-increment
 * id, and the other helpers take those ids (idProduit, idStock) as keys for related rows.
 */
using DevExpress.XtraRichEdit;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CatalalogueProduitFournisseur;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmImporterProduitAvancer : QRibbonForm
    {
        #region FONCTIONS

        /// <summary>
        /// Closes the form when the ribbon's quit menu item is activated.
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void SetProgressBarMaximum(int max)
        {
            // BeginInvoke queues this lambda on the thread that owns the control and returns at
            // once, so the new Maximum takes effect some time after the call returns. Value is
            // reset to 0 so every run starts from an empty bar.
            progressBar1.BeginInvoke(new Action(() =>
            {
                progressBar1.Maximum = max;
                progressBar1.Value = 0;
                progressBar1.Update();
            }));
        }

        private void SetProgressMsg(string msg)
        {
            // Follows the same BeginInvoke pattern as SetProgressBarMaximum, so the label text can
            // be set safely from a worker thread.
            lblEtatProgress.BeginInvoke(new Action(() =>
            {
                lblEtatProgress.Text = msg;
                lblEtatProgress.Update();
            }));
        }

        private void IncrementProgressBar()
        {
            progressBar1.BeginInvoke(new Action(() =>
            {
                // PerformStep advances the bar by its Step property, not always by 1, so the bar
                // fills after Maximum divided by Step calls.
                progressBar1.PerformStep();
                progressBar1.Update();
            }));
        }

        /// <summary>
        /// Returns the form to its pre-analysis state by emptying the four error grids, dropping
        /// the error collections, hiding result and confirmation controls and re-enabling the
        /// inputs. It touches controls directly with no BeginInvoke, so it must run on the UI
        /// thread.
        /// </summary>
        private void Reinitialiser()
        {
            dgvErreursWsMaster.Rows.Clear();
            dgvErreursWsProduits.Rows.Clear();
            dgvErreursWsDocuments.Rows.Clear();
            dgvErreursWsComplementaire.Rows.Clear();

            // The collections are set to null rather than emptied, so any code that reads these
            // fields after a reset has to handle null.
            erreursWsMaster = null;
            erreursWsProduits = null;
            erreursWsDocuments = null;
            erreursWsProduitsComplementaires = null;

            lblNbreErreurWsMaster.ResetText();
            lblNbreErreursWsProduits.ResetText();
            lblNbreErreursWsDocuments.ResetText();
            lblNbreErreursWsComplementaires.ResetText();

            tabWsMaster.Image = null;
            tabWsProduits.Image = null;
            tabWsDocuments.Image = null;
            tabWsProduitsComplementaires.Image = null;

            btnOui.Visible = false;
            btnNon.Visible = false;
            progressBar1.Visible = false;
            lblEtatProgress.Visible = false;
            lblMsgDesirezVousProceder.Visible = false;
            lblMsgErreursIgnores.Visible = false;
            btnExporterErreurs.Visible = false;
            btnTerminer.Visible = false;
            btnMsgRecupererCatalogueProsol.Visible = false;
            chkRecupererCatalogueProsol.Visible = false;

            txtFournisseur.ResetText();
            lblFournisseur.ResetText();
            lblFichier.ResetText();

            // The supplier, file and analysis controls are re-enabled so that a new supplier and
            // file can be chosen.
            txtFournisseur.Enabled = true;
            btnRechercherFournisseur.Enabled = true;
            btnRecupererFichier.Enabled = true;
            btnDemarrerAnalyse.Enabled = true;
            chkVenduEnligne.Enabled = true;
        }

        /// <summary>
        /// Inserts one produit row and returns its new id. The names fill both the description
        /// columns and the marqueprivee columns. Prices, coutcatalogue and dimensions are written
        /// as 0, actif is 1, promotion dates are '0001-01-01', and datecreation is the server's
        /// current date. The quantity control value goes into boite_complete.
        /// </summary>
        private int InsertProduit(MySqlCommand commande, string code_produit, string nom_produit_fr, string nom_produit_an, int idUniteVente, Categories cat, string fabricant, Produit.ControleDeLaQuantite ctrlQteVendue, decimal coutMoyen, decimal? pdsf, int idUniteAchat, string cup)
        {
            // A pdsf of exactly zero is treated as no value. For example, 0m becomes null, while
            // 12.50m is passed through unchanged.
            if (pdsf.HasValue && pdsf.Value == 0) pdsf = null;

            // The code and both names are uppercased with the current culture, so a null code or
            // name throws here before anything is written.
            commande.Parameters.Add("@code", MySqlDbType.VarChar).Value = code_produit.ToUpper();
            commande.Parameters.Add("@nomProduitFr", MySqlDbType.VarChar).Value = nom_produit_fr.ToUpper();
            commande.Parameters.Add("@nomProduitAn", MySqlDbType.VarChar).Value = nom_produit_an.ToUpper();
            commande.Parameters.Add("@um", MySqlDbType.Int32).Value = idUniteVente;
            commande.Parameters.Add("@cat", MySqlDbType.Int32).Value = cat.IdCategorie;
            commande.Parameters.Add("@fabricant", MySqlDbType.VarChar).Value = fabricant;
            commande.Parameters.Add("@ctrl", MySqlDbType.Int16).Value = (int)ctrlQteVendue;
            commande.Parameters.Add("@coutMoyen", MySqlDbType.Decimal).Value = coutMoyen;
            commande.Parameters.Add("@pdsf", MySqlDbType.Decimal).Value = pdsf;
            commande.Parameters.Add("@idUnAchat", MySqlDbType.Int32).Value = idUniteAchat;
            commande.Parameters.Add("@cup", MySqlDbType.VarChar).Value = cup;

            commande.CommandText = "insert into produit (id, numero, descriptionfr, descriptionan, marquepriveefr,marquepriveean,unitemesureproduit,categorieproduit,coutcatalogue,coutmoyen,url,actif,prix1,prix2,prix3,cup,datecreation,boite_complete,style,couleur,idunite_achat,longueur,largeur,cout_promotion,prix_promotion,du_promotion,au_promotion,ignorer_reserve,facturation_forfaitaire,installation_detaille,conversion_metre_carre,non_taxable,fabricant,pdsf) values(null,@code,@nomProduitFr,@nomProduitAn,@nomProduitFr,@nomProduitAn,@um,@cat,0,@coutMoyen,'',1,0,0,0,@cup,curdate(),@ctrl,'','',@idUnAchat,0,0,0,0,'0001-01-01','0001-01-01',0,0,0,0,0,@fabricant,@pdsf);";
            commande.ExecuteNonQuery();
            // Clearing the parameters lets the next helper add its own names, such as @idProd, on
            // the same command without meeting leftovers from this statement.
            commande.Parameters.Clear();

            // LastInsertedId is a long, so Convert.ToInt32 throws OverflowException if the id ever
            // exceeds int range.
            return Convert.ToInt32(commande.LastInsertedId);
        }

        /// <summary>
        /// Inserts the stock row for a product with the supplier's number, the online flag, the
        /// cost and the retail price. Quantities, transport, branch and the other flags start at 0,
        /// and the reception date is '0001-01-01'. Returns the new stock id.
        /// </summary>
        private int InsertStock(MySqlCommand commande, int idProduit, Categories cat, Comptabilite.Fournisseur fourn, bool venduEnLigne, decimal cout, decimal prix)
        {
            commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
            // numero depends on the category's reservation mode. The default enum value gives 1,
            // and any other mode gives 0.
            commande.Parameters.Add("@num", MySqlDbType.Int32).Value = cat.ModeDeReservation != default(Categories.ModeReservation) ? 0 : 1;
            commande.Parameters.Add("@fourn", MySqlDbType.VarChar).Value = fourn.Numero;
            // Convert.ToInt16 turns the bool into 1 or 0 for the Int16 column.
            commande.Parameters.Add("@venduEnLigne", MySqlDbType.Int16).Value = Convert.ToInt16(venduEnLigne);
            commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = cout;
            commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = prix;

            commande.CommandText = "insert into stock (id, idproduit,numero,datedebut,datereception,lotteinture,etiquette,prixdetail,quantitedebut,boncommande,fournisseur,prixtransport,coutachat,idsuccursale,dernier_cout,nbre_unite,contenant_total,en_ligne,geler_prix,vend_en_lot,est_promotion) values(null,@idProd,@num,curdate(),'0001-01-01','','',@prix,0,'',@fourn,0,@cout,0,0,0,0,@venduEnLigne,0,0,0);";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();

            return Convert.ToInt32(commande.LastInsertedId);
        }

        /// <summary>
        /// Inserts the online listing row for a product, with HTML and plain-text descriptions, an
        /// optional subcategory, the template, the product types and five bullet pairs in French
        /// and English.
        /// </summary>
        private void InsertProduitEnLigne(MySqlCommand commande, int idProduit, string description_produit_fr, string description_produit_an, int? idSCat, string template_shopify, string type_produit_fr, string type_produit_an, string bullet1Fr, string bullet1An, string bullet2Fr, string bullet2An, string bullet3Fr, string bullet3An, string bullet4Fr, string bullet4An, string bullet5Fr, string bullet5An)
        {
            // Each description is loaded into a RichEditControl and read back through HtmlText to
            // get an HTML version. This happens before the blank checks below, so the HTML columns
            // come from the original text, while the plain-text columns receive null for blank
            // input.
            RichEditControl detailFr = new RichEditControl() { Text = description_produit_fr };
            RichEditControl detailAn = new RichEditControl() { Text = description_produit_an };

            // Empty or whitespace-only strings are stored as null instead of blanks. For example,
            // "   " becomes null, while " Oak " is kept as is with its spaces.
            if (string.IsNullOrWhiteSpace(description_produit_fr)) description_produit_fr = null;
            if (string.IsNullOrWhiteSpace(description_produit_an)) description_produit_an = null;
            if (string.IsNullOrWhiteSpace(template_shopify)) template_shopify = null;
            if (string.IsNullOrWhiteSpace(type_produit_fr)) type_produit_fr = null;
            if (string.IsNullOrWhiteSpace(type_produit_an)) type_produit_an = null;
            if (string.IsNullOrWhiteSpace(bullet1Fr)) bullet1Fr = null; if (string.IsNullOrWhiteSpace(bullet1An)) bullet1An = null;
            if (string.IsNullOrWhiteSpace(bullet2Fr)) bullet2Fr = null; if (string.IsNullOrWhiteSpace(bullet2An)) bullet2An = null;
            if (string.IsNullOrWhiteSpace(bullet3Fr)) bullet3Fr = null; if (string.IsNullOrWhiteSpace(bullet3An)) bullet3An = null;
            if (string.IsNullOrWhiteSpace(bullet4Fr)) bullet4Fr = null; if (string.IsNullOrWhiteSpace(bullet4An)) bullet4An = null;
            if (string.IsNullOrWhiteSpace(bullet5Fr)) bullet5Fr = null; if (string.IsNullOrWhiteSpace(bullet5An)) bullet5An = null;

            commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
            commande.Parameters.Add("@detailFr", MySqlDbType.VarChar).Value = detailFr.HtmlText;
            commande.Parameters.Add("@detailAn", MySqlDbType.VarChar).Value = detailAn.HtmlText;
            // idSCat is nullable, so a product with no online subcategory gets a null
            // idsous_categorie.
            commande.Parameters.Add("@idSCat", MySqlDbType.Int32).Value = idSCat;
            commande.Parameters.Add("@detailPlainFr", MySqlDbType.VarChar).Value = description_produit_fr;
            commande.Parameters.Add("@detailPlainAn", MySqlDbType.VarChar).Value = description_produit_an;
            commande.Parameters.Add("@template", MySqlDbType.VarChar).Value = template_shopify;
            commande.Parameters.Add("@typeFr", MySqlDbType.VarChar).Value = type_produit_fr;
            commande.Parameters.Add("@typeAn", MySqlDbType.VarChar).Value = type_produit_an;
            commande.Parameters.Add("@bullet1Fr", MySqlDbType.VarChar).Value = bullet1Fr;
            commande.Parameters.Add("@bullet1An", MySqlDbType.VarChar).Value = bullet1An;
            commande.Parameters.Add("@bullet2Fr", MySqlDbType.VarChar).Value = bullet2Fr;
            commande.Parameters.Add("@bullet2An", MySqlDbType.VarChar).Value = bullet2An;
            commande.Parameters.Add("@bullet3Fr", MySqlDbType.VarChar).Value = bullet3Fr;
            commande.Parameters.Add("@bullet3An", MySqlDbType.VarChar).Value = bullet3An;
            commande.Parameters.Add("@bullet4Fr", MySqlDbType.VarChar).Value = bullet4Fr;
            commande.Parameters.Add("@bullet4An", MySqlDbType.VarChar).Value = bullet4An;
            commande.Parameters.Add("@bullet5Fr", MySqlDbType.VarChar).Value = bullet5Fr;
            commande.Parameters.Add("@bullet5An", MySqlDbType.VarChar).Value = bullet5An;

            commande.CommandText = "insert into produit_en_ligne (idproduit_en_ligne,idproduit,detail_fr,detail_an,idsous_categorie,detail_fr_plain_text,detail_an_plain_text,template_shopify,type_produit_fr,type_produit_an,bullet_01_fr,bullet_01_an,bullet_02_fr,bullet_02_an,bullet_03_fr,bullet_03_an,bullet_04_fr,bullet_04_an,bullet_05_fr,bullet_05_an) values(null,@idProd,@detailFr,@detailAn,@idSCat,@detailPlainFr,@detailPlainAn,@template,@typeFr,@typeAn,@bullet1Fr,@bullet1An,@bullet2Fr,@bullet2An,@bullet3Fr,@bullet3An,@bullet4Fr,@bullet4An,@bullet5Fr,@bullet5An);";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Creates the stock_en_ligne row keyed directly by the stock id and copies the category's
        /// defaults for home-page display, quantity display, backorders and the two delivery
        /// delays. The key is supplied by the caller rather than generated, so nothing is returned,
        /// and retarder_synchro always starts at 0.
        /// </summary>
        private void InsertStockEnLigne(MySqlCommand commande, int idStock, Categories cat)
        {
            commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
            commande.Parameters.Add("@homePage", MySqlDbType.Int16).Value = Convert.ToInt16(cat.EShowOnHomePage);
            commande.Parameters.Add("@showQty", MySqlDbType.Int16).Value = Convert.ToInt16(cat.EAfficherQuantite);
            commande.Parameters.Add("@allowBackorder", MySqlDbType.Int16).Value = Convert.ToInt16(cat.EAutoriserBackorder);
            commande.Parameters.Add("@idDelaiAvec", MySqlDbType.Int32).Value = cat.EIdDelaiLivraisonAvecQteEnMain;
            commande.Parameters.Add("@idDelaiSans", MySqlDbType.Int32).Value = cat.EIdDelaiLivraisonSansQteEnMain;

            commande.CommandText = "insert into stock_en_ligne (idstock,show_on_home_page,show_quantity,allow_backorder,iddelai_livraison_avec_qte_enmain,iddelai_livraison_sans_qte_enmain,retarder_synchro) values(@idStck,@homePage,@showQty,@allowBackorder,@idDelaiAvec,@idDelaiSans,0);";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Attaches a URL-based image to a product, tagged with the produit entity type and the URL
        /// image type. ordre sets its position among the product's images. Returns the new idimage.
        /// </summary>
        private int InsertImage(MySqlCommand commande, int idProduit, string url, int ordre)
        {
            commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
            commande.Parameters.Add("@ent", MySqlDbType.Int16).Value = (int)Entites.Image.Entite.produit;
            commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = ordre;
            commande.Parameters.Add("@url", MySqlDbType.VarChar).Value = url;
            commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)Entites.Image.TypeImage.url;

            commande.CommandText = "insert into image (idimage,identite,entite,ordre,url,type) values(null,@idProd,@ent,@ordre,@url,@type);";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();

            return Convert.ToInt32(commande.LastInsertedId);
        }

        /// <summary>
        /// Writes the produit_solvaria row for a product, with booleans stored as 0 or 1 and the
        /// status enum stored as its integer value. A blank abbreviated name becomes null.
        /// </summary>
        private void InsertProduitSolvaria(MySqlCommand commande, int idProduit, bool seVendEnLigne, bool nePasSynchro, string nomAbrege, bool conceptF, bool HorsProgramme, Produit.StatutSolvaria statut)
        {
            if (string.IsNullOrWhiteSpace(nomAbrege)) nomAbrege = null;

            commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
            commande.Parameters.Add("@seVendEnLigne", MySqlDbType.Int16).Value = Convert.ToInt16(seVendEnLigne);
            commande.Parameters.Add("@nomAbrege", MySqlDbType.VarChar).Value = nomAbrege;
            commande.Parameters.Add("@conceptF", MySqlDbType.Int16).Value = Convert.ToInt16(conceptF);
            commande.Parameters.Add("@horsProg", MySqlDbType.Int16).Value = Convert.ToInt16(HorsProgramme);
            commande.Parameters.Add("@nePasSync", MySqlDbType.Int16).Value = Convert.ToInt16(nePasSynchro);
            commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)statut;

            // This insert has no column list, so the value order must match the column order of
            // produit_solvaria exactly. Adding or reordering a column in that table breaks this
            // statement.
            commande.CommandText = "insert into produit_solvaria values(@idProd,@statut,null,0,0,1,@seVendEnLigne,@nomAbrege,@conceptF,@horsProg,0,@nePasSync);";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        private void InsertColonneExportErreurs(DevExpress.Spreadsheet.Worksheet worksheet, DevExpress.Spreadsheet.Style style)
        {
            // Writes the header labels in row 0 in English or French, depending on
            // Langue.IsAnglais. The six columns must stay in the same order as the cells that
            // InsertRowExportErreurs writes.
            worksheet.Cells[0, 0].Value = Langue.IsAnglais() ? "Excel line" : "Ligne Excel";
            worksheet.Cells[0, 1].Value = Langue.IsAnglais() ? "Product code" : "Code produit";
            worksheet.Cells[0, 2].Value = Langue.IsAnglais() ? "Product" : "Produit";
            worksheet.Cells[0, 3].Value = Langue.IsAnglais() ? "Excel column" : "Colonne Excel";
            worksheet.Cells[0, 4].Value = Langue.IsAnglais() ? "Wrong value" : "Valeur erronée";
            worksheet.Cells[0, 5].Value = Langue.IsAnglais() ? "Error" : "Erreur";

            worksheet.Cells[0, 0].Style = style;
            worksheet.Cells[0, 1].Style = style;
            worksheet.Cells[0, 2].Style = style;
            worksheet.Cells[0, 3].Style = style;
            worksheet.Cells[0, 4].Style = style;
            worksheet.Cells[0, 5].Style = style;
        }

        /// <summary>
        /// Writes one error into the given row, using the same six columns as the header. Because
        /// row 0 holds the header, error rows belong at index 1 and below. The last column uses
        /// Erreurs.ErreurToString, so messages that depend on a maximum length get the limit from
        /// MaximumCaracteres.
        /// </summary>
        private void InsertRowExportErreurs(DevExpress.Spreadsheet.Worksheet worksheet, Erreurs erreur, int row)
        {
            worksheet.Cells[row, 0].Value = erreur.LigneExcel;
            worksheet.Cells[row, 1].Value = erreur.CodeProduit;
            worksheet.Cells[row, 2].Value = erreur.NomProduit;
            worksheet.Cells[row, 3].Value = erreur.ColonneExcelEnErreur;
            worksheet.Cells[row, 4].Value = erreur.ValeurErroner;
            worksheet.Cells[row, 5].Value = Erreurs.ErreurToString(erreur.Erreur, erreur.MaximumCaracteres);
        }

        /// <summary>
        /// Splits a leading number from the text that follows it. For example, "12,5 kg" becomes
        /// (12.5, "kg") and "-3 boxes" becomes (-3, "boxes"). Blank input, or input that does not
        /// start with a number, such as "kg 12", returns (0, "").
        /// </summary>
        private (decimal Number, string Text) SplitNumberAndText(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return (0m, string.Empty);

            // The pattern accepts an optional sign, digits, and at most one '.' or ',' followed by
            // digits. Only one separator is recognised, so "1,234.5" yields the number 1.234 with
            // the text ".5". The input is trimmed first, so the text part carries no trailing
            // spaces.
            var m = Regex.Match(input.Trim(), @"^\s*([-+]?[0-9]+(?:[.,][0-9]+)?)\s*(.*)?$");
            if (m.Success)
            {
                // normalise punctuation and format for culture-invariant parsing
                var numText = m.Groups[1].Value.Replace(',', '.');
                // Replacing ',' with '.' and parsing with InvariantCulture gives the same result
                // whatever the machine's regional settings. A digit string too large for decimal
                // fails TryParse and falls through to (0, "").
                if (decimal.TryParse(numText, NumberStyles.Any, CultureInfo.InvariantCulture, out var number))
                {
                    // When nothing follows the number, group 2 is empty, so the text part is ""
                    // and never null.
                    return (number, m.Groups[2].Value);
                }
            }

            return (0m, string.Empty);
        }

        /// <summary>
        /// Fills the physical attributes of an existing produit row. A blank collection becomes an
        /// empty string rather than null, unlike the blank handling elsewhere in this file. A
        /// weight or thickness of exactly 0 becomes null. Length and width are sent as Double
        /// parameters even though they arrive as decimals.
        /// </summary>
        private void UpdateInfoProduit(MySqlCommand commande, int idProduit, string couleur, string style, string collection, decimal? poid, Produit.MesurePoid um_poid, decimal? epaisseur, decimal longueur, decimal largeur)
        {
            if (string.IsNullOrWhiteSpace(collection)) collection = string.Empty;
            if (poid.HasValue && poid.Value == 0) poid = null;
            if (epaisseur.HasValue && epaisseur.Value == 0) epaisseur = null;

            commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
            commande.Parameters.Add("@couleur", MySqlDbType.VarChar).Value = couleur;
            commande.Parameters.Add("@style", MySqlDbType.VarChar).Value = style;
            commande.Parameters.Add("@collection", MySqlDbType.VarChar).Value = collection;
            commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = poid;
            commande.Parameters.Add("@umPoid", MySqlDbType.Int16).Value = (int)um_poid;
            commande.Parameters.Add("@epaisseur", MySqlDbType.Decimal).Value = epaisseur;
            commande.Parameters.Add("@longueur", MySqlDbType.Double).Value = longueur;
            commande.Parameters.Add("@largeur", MySqlDbType.Double).Value = largeur;

            commande.CommandText = "update produit set couleur = @couleur, style = @style, collection = @collection, poid = @poid, um_poid = @umPoid, epaisseur = @epaisseur, longueur = @longueur, largeur = @largeur where id = @idProd;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Sets the unit count and total container quantity on an existing stock row. A
        /// boxes-per-pallet value of 0 is treated as no value, the same way pdsf is handled in
        /// InsertProduit.
        /// </summary>
        private void UpdateInfoStock(MySqlCommand commande, int idStock, decimal nbreUnite, decimal qteTotal, decimal? boiteParPalette)
        {
            if (boiteParPalette.HasValue && boiteParPalette.Value == 0) boiteParPalette = null;

            commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
            commande.Parameters.Add("@nbreUnite", MySqlDbType.Decimal).Value = nbreUnite;
            commande.Parameters.Add("@qteTotal", MySqlDbType.Decimal).Value = qteTotal;
            commande.Parameters.Add("@bteParPalette", MySqlDbType.Decimal).Value = boiteParPalette;

            commande.CommandText = "update stock set nbre_unite = @nbreUnite, contenant_total = @qteTotal, boite_par_palette = @bteParPalette where id = @idStock;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Looks up an existing image for a product by exact URL and returns its id, or 0 when
        /// there is no match. If several rows match, the id comes from the first row the reader
        /// returns.
        /// </summary>
        private int GetIdImage(MySqlCommand commande, int idMaster, string url_image)
        {
            commande.Parameters.Add("@idMaster", MySqlDbType.Int32).Value = idMaster;
            commande.Parameters.Add("@urlImg", MySqlDbType.VarChar).Value = url_image;
            commande.Parameters.Add("@entite", MySqlDbType.Int16).Value = (int)Entites.Image.Entite.produit;

            commande.CommandText = "select idimage from image where identite = @idMaster and entite = @entite and url = @urlImg;";
            MySqlDataReader reader = commande.ExecuteReader();
            int result = 0;

            if (reader.Read()) result = reader.GetInt32(0);
            // The reader is disposed before the parameters are cleared and the function returns,
            // because the connection cannot run the next command while a reader is still open.
            reader.Dispose();
            commande.Parameters.Clear();

            return result;
        }

        /// <summary>
        /// Fetches the product catalogue from the remote service using a client built from the
        /// activation key. It blocks on .Result for both the request and the deserialisation, so it
        /// must not run on a thread that the awaited work needs. It returns null when the HTTP
        /// status is not a success. Network or parsing failures surface as exceptions wrapped in
        /// AggregateException.
        /// </summary>
        private CatalogueProduit.Rootobject GetListingProduitProsol(int page, string cleactivation)
        {
            var client = CatalogueProduit.BuildHttpClient(cleactivation);
            // The URL is built by plain string concatenation, so BaseAddress has to end with '/'
            // for "products" to be appended as a path segment.
            var url = client.BaseAddress + "products?limit=5000";

            var response = client.GetAsync(url).Result;
            CatalogueProduit.Rootobject result = null;

            if (response.IsSuccessStatusCode)
            {
                result = response.Content.ReadAsAsync<CatalogueProduit.Rootobject>().Result;
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Runs only when the user has edited the supplier number. A blank entry clears the
        /// supplier label. Otherwise the trimmed number is looked up and the result goes to
        /// ValiderFournisseur, the same routine the search dialog uses.
        /// </summary>
        private void txtFournisseur_Validating(object sender, CancelEventArgs e)
        {
            if (!txtFournisseur.Modified) return;
            txtFournisseur.Modified = true;

            if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
            {
                lblFournisseur.ResetText();
            }
            else ValiderFournisseur(Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim(), null, null, 0, null, null));
        }

        /// <summary>
        /// Opens the supplier search modally. Closing it without choosing a supplier leaves the
        /// current selection untouched. A chosen supplier goes through ValiderFournisseur, just as
        /// a typed number does.
        /// </summary>
        private void btnRechercherFournisseur_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false, false, true, false);
            frm.ShowDialog();

            if (frm.FournisseurSelectionne == null) return;
            ValiderFournisseur(frm.FournisseurSelectionne);
        }
    }
}
