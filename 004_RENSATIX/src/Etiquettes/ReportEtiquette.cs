/*
 * Builds a DevExpress label report whose Detail band shows values held in a set of named report
 * parameters, filled from the nested Parameter class, in which every field except one is already
 * formatted as text. The static builders in Parameter read a product, its stock record and related
 * lookups, then format each field; setParam stores the result and setModele copies every field
 * into the matching report parameter. When the Detail band prints, Detail_BeforePrint reassigns
 * each barcode's text from the parameter named in its first expression binding. For linear
 * barcodes it then switches the symbology to Code 39 or Code 39 Extended and adjusts the module
 * width until validation passes. Report parameters stay empty until setModele has run, so it must
 * be called before the report is shown or printed.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Drawing;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraBars;
using System.Collections.ObjectModel;
using DevExpress.XtraReports.Expressions;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using RENSATIX.Comptabilite;
using MySqlConnector;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX.Etiquettes
{
    /// <summary>
    /// Modèle réutilisable d'étiquette, on appelle la méthode setParam pour changer les paramètres
    /// </summary>
    public class ReportEtiquette : DevExpress.XtraReports.UI.XtraReport
    {
        public float height;
        public float width;
        /// <summary>
        /// Label data currently shown. Detail_BeforePrint reads its pURL directly, so it must be
        /// non-null by print time. Both constructors set it, and setParam replaces it.
        /// </summary>
        Parameter param;

        /// <summary>
        /// The margin bands get zero height in InitializeComponent, so the Detail band starts at
        /// the top edge of the label.
        /// </summary>
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        /// <summary>
        /// One report parameter per label field. Label expressions bind to these by their Name, for
        /// example pCodeBarre, and Detail_BeforePrint finds bound parameters by searching for these
        /// names inside the expression text.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter pCodeProduit;
        private DevExpress.XtraReports.Parameters.Parameter pNumeroStock;
        private DevExpress.XtraReports.Parameters.Parameter pCodeProduitEtNumeroStock;
        private DevExpress.XtraReports.Parameters.Parameter pDescriptionFrancaise;
        private DevExpress.XtraReports.Parameters.Parameter pDescriptionAnglaise;
        private DevExpress.XtraReports.Parameters.Parameter pUniteMesure;
        private DevExpress.XtraReports.Parameters.Parameter pMarquePriveeFrancaise;
        private DevExpress.XtraReports.Parameters.Parameter pMarquePriveeAnglaise;
        private DevExpress.XtraReports.Parameters.Parameter pQuantiteEnMain;
        private DevExpress.XtraReports.Parameters.Parameter pQuantiteInitial;
        private DevExpress.XtraReports.Parameters.Parameter pPrix;
        private DevExpress.XtraReports.Parameters.Parameter pCout;
        private DevExpress.XtraReports.Parameters.Parameter pLocalisation;
        private DevExpress.XtraReports.Parameters.Parameter pCodeBarre;
        private DevExpress.XtraReports.Parameters.Parameter pDateReception;
        private DevExpress.XtraReports.Parameters.Parameter pCategorie;
        private DevExpress.XtraReports.Parameters.Parameter pFournisseur;
        private DevExpress.XtraReports.Parameters.Parameter pLotTeinture;
        private DevExpress.XtraReports.Parameters.Parameter pEtiquette;
        private DevExpress.XtraReports.Parameters.Parameter pQuantiteTotal;
        private DevExpress.XtraReports.Parameters.Parameter pStyle;
        private DevExpress.XtraReports.Parameters.Parameter pNbrUnitesParEmballage;
        private DevExpress.XtraReports.Parameters.Parameter pEmballage;
        private DevExpress.XtraReports.Parameters.Parameter pCollection;
        private DevExpress.XtraReports.Parameters.Parameter pLargeur;
        private DevExpress.XtraReports.Parameters.Parameter pLongueur;
        private DevExpress.XtraReports.Parameters.Parameter pNbrBoitesParPalette;
        private DevExpress.XtraReports.Parameters.Parameter pCoutMoyen;
        private DevExpress.XtraReports.Parameters.Parameter pCoutPromotion;
        private DevExpress.XtraReports.Parameters.Parameter pPrixPromotion;
        private DevExpress.XtraReports.Parameters.Parameter pDebutPromotion;
        private DevExpress.XtraReports.Parameters.Parameter pFinPromotion;
        private DevExpress.XtraReports.Parameters.Parameter pFinPromotionCoutant;
        private DevExpress.XtraReports.Parameters.Parameter pCUP;
        private DevExpress.XtraReports.Parameters.Parameter pPieces;
        private DevExpress.XtraReports.Parameters.Parameter pEnPromotion;
        private DevExpress.XtraReports.Parameters.Parameter pDateExpiration;
        private DevExpress.XtraReports.Parameters.Parameter pUrlCodeBarre;
        private DevExpress.XtraReports.Parameters.Parameter pPrix1;
        private DevExpress.XtraReports.Parameters.Parameter pPrix2;
        private DevExpress.XtraReports.Parameters.Parameter pPrix3;
        private DevExpress.XtraReports.Parameters.Parameter pCodeSH;
        private DevExpress.XtraReports.Parameters.Parameter pCouvrance;
        private DevExpress.XtraReports.Parameters.Parameter pFacteurProcede;
        private DevExpress.XtraReports.Parameters.Parameter pEssence;
        private DevExpress.XtraReports.Parameters.Parameter pGrade;
        private DevExpress.XtraReports.Parameters.Parameter pModele;
        private DevExpress.XtraReports.Parameters.Parameter pSurface;
        private DevExpress.XtraReports.Parameters.Parameter pAttache;
        private DevExpress.XtraReports.Parameters.Parameter pEtat;
        private DevExpress.XtraReports.Parameters.Parameter pEpaisseur;
        private DevExpress.XtraReports.Parameters.Parameter pTally;
        private DevExpress.XtraReports.Parameters.Parameter pPDSF;
        private DevExpress.XtraReports.Parameters.Parameter pReferenceTransaction;
        private DevExpress.XtraReports.Parameters.Parameter pClientTransaction;
        private DevExpress.XtraReports.Parameters.Parameter pProcedesFabrication;
        private DevExpress.XtraReports.Parameters.Parameter pBonDeCommande;
        /// <summary>
        /// Designer container, released in Dispose. Nothing in the shown code adds to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructeur avec initialisation de hauteur, largeur.
        /// </summary>
        /// <param name="height">Hauteur de l'étiquette</param>
        /// <param name="width">Largeur de l'étiquette </param>
        /// <param name="dim">Dimension : Pouce | cm</param>
        /// <param name="parametre">Paramètre de l'étiquette (exemple : produit, photo)</param>
        public ReportEtiquette(int height, int width, ModeleEtiquette.Dimension dim, Parameter parametre)
        {
            // InitializeComponent must run first, because it creates the Detail band and the
            // parameters that the next lines size and that setModele later fills.
            InitializeComponent();

            // The unit decides how the integer sizes are read. For cm and mm both sizes are in
            // tenths of a millimetre, so a width of 500 means 50 mm. For pouce they are in
            // hundredths of an inch, so 300 means 3 inches. Any other Dimension value leaves the
            // unit as it was.
            if (dim == ModeleEtiquette.Dimension.cm) this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            else if (dim == ModeleEtiquette.Dimension.mm) this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            else if (dim == ModeleEtiquette.Dimension.pouce) this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.HundredthsOfAnInch;

            // The height goes on the Detail band, not the page. PageWidth replaces the 650 set in
            // InitializeComponent, while PageHeight keeps its value of 400.
            this.Detail.HeightF = height;
            this.PageWidth = width;

            // The object is only stored here. Report parameter values stay empty until setModele
            // or setParam copies it in.
            param = parametre;
        }

        /// <summary>
        /// Preview constructor: fills param with fixed sample values, several of them chosen by the
        /// current language, so a label layout can be shown without a real product. setModele still
        /// has to be called to push the values into the report parameters.
        /// </summary>
        public ReportEtiquette()
        {
            InitializeComponent();
            // Arguments follow the positional order of the long Parameter constructor, so adding
            // or reordering a field there shifts every later sample value here. Dates are computed
            // from today: the promotion end is one day later and the expiry seven days later. That
            // constructor takes no URL, so pURL stays null and QR codes take their text from their
            // binding.
            param = new Parameter(
                Langue.IsAnglais() ? "Product240" : "Produit240",
                "6584",
                Langue.IsAnglais() ? "Product240 / 6584" : "Produit240 / 6584",
                "Aperçu du Produit240",
                "Preview of Product240",
                "PC",
                "Aperçu du Product240 marque privée",
                "Preview of Product240 private brand",
                "99.99",
                "99.99",
                "$6.28",
                "$3.40",
                "123",
                "6584",
                DateTime.Now.ToShortDateString(),
                Langue.IsAnglais() ? "CERAMIC" : "CÉRAMIQUE",
                "RENSATIX",
                "140-bc",
                "REFERENCE # 5475",
                "12.00",
                "40.00",
                Langue.IsAnglais() ? "MOSAIC" : "MOSAIQUE",
                Langue.IsAnglais() ? "SF PER BOX" : "PC PAR BOITE",
                "NOBLESSE",
                "4.00",
                "8.00",
                "5.00",
                "$3.40",
                "$3.20",
                "$6.10",
                DateTime.Now.ToShortDateString(),
                DateTime.Now.AddDays(1).ToShortDateString(),
                DateTime.Now.AddDays(1).ToShortDateString(),
                "987654321098",
                Langue.IsAnglais() ? "Cuisine" : "Kitchen",
                false,
                DateTime.Now.AddDays(7).ToShortDateString(),
                "$5.40",
                "$4.29",
                "$4.10",
                "Product240_HS",
                "7.00",
                "1.00",
                Langue.IsAnglais() ? "WHITE PIN" : "PIN BLANC",
                "SELECT",
                Langue.IsAnglais() ? "CLASSIC" : "CLASSIQUE",
                Langue.IsAnglais() ? "SMOOTH" : "LISSE",
                "MAXI-CLIP",
                Langue.IsAnglais() ? "GREEN" : "VERT",
                "1x6",
                "$5.49",
                "3",
                "5475",
                "ALEX MARTIN",
                "",
                "5475-1");
        }

        /// <summary>
        /// Applies a paper kind and orientation, then calls CreateDocument so that a preview
        /// rebuilds its pages with the new settings. Building the pages raises the Detail band's
        /// BeforePrint event again, so the barcode handling below runs once more.
        /// </summary>
        public void TriggerPageSettingsChanged(DevExpress.Drawing.Printing.DXPaperKind paperKind, bool landscape)
        {
            this.PaperKind = paperKind;
            this.Landscape = landscape;
            this.CreateDocument();
        }

        public void ChargerTraduction()
        {
            // In English mode, replaces the French descriptions set in InitializeComponent, which
            // are the labels shown in the parameter panel. In French mode nothing changes.
            // Parameters not listed here, such as pGrade, pSurface, pEtat or pTally, keep their
            // French text. Calling it again gives the same result.
            if (Langue.IsAnglais())
            {
                this.pCodeProduit.Description = "Product code";
                this.pNumeroStock.Description = "Stock number";
                this.pCodeProduitEtNumeroStock.Description = "Product code / Stock number";
                this.pDescriptionFrancaise.Description = "French description";
                this.pDescriptionAnglaise.Description = "English description";
                this.pUniteMesure.Description = "Unit of measure";
                this.pMarquePriveeFrancaise.Description = "French private brand";
                this.pMarquePriveeAnglaise.Description = "English private brand";
                this.pQuantiteEnMain.Description = "Quantity on hand";
                this.pQuantiteInitial.Description = "Initial quantity";
                this.pPrix.Description = "Price";
                this.pCout.Description = "Cost";
                this.pLocalisation.Description = "Location";
                this.pCodeBarre.Description = "Bar code";
                this.pDateReception.Description = "Date of receipt";
                this.pCategorie.Description = "Category";
                this.pFournisseur.Description = "Supplier";
                this.pLotTeinture.Description = "Dye lot";
                this.pEtiquette.Description = "Label";
                this.pCollection.Description = "Collection";
                this.pNbrUnitesParEmballage.Description = "Units per package";
                this.pNbrBoitesParPalette.Description = "Box(es) per pallet";
                this.pLargeur.Description = "Width";
                this.pLongueur.Description = "Length";
                this.pEmballage.Description = "Packaging";
                this.pStyle.Description = "Style";
                this.pQuantiteTotal.Description = "Total package quantity";
                this.pCoutMoyen.Description = "Average cost";
                this.pCoutPromotion.Description = "Promotion cost";
                this.pPrixPromotion.Description = "Promotion price";
                this.pFinPromotionCoutant.Description = "Promotion cost end";
                this.pDebutPromotion.Description = "Promotion start";
                this.pFinPromotion.Description = "Promotion end";
                this.pCUP.Description = "UPC";
                this.pPieces.Description = "Pieces";
                this.pEnPromotion.Description = "In promotion";
                this.pDateExpiration.Description = "Expiration date";
                this.pPrix1.Description = "Price 1";
                this.pPrix2.Description = "Price 2";
                this.pPrix3.Description = "Price 3";
                this.pCodeSH.Description = "HS code";
                this.pCouvrance.Description = "Coverage";
                this.pFacteurProcede.Description = "Process factor";
                this.pEssence.Description = "Species";
                this.pModele.Description = "Model";
                this.pAttache.Description = "Fastener";

            }
        }

        /// <summary>
        /// Méthode qui s'occupe d'assigner les valeurs aux contrôles dans la partie Detail en fonction des paramètres
        /// </summary>
        public void setModele()
        {
            // Copies each field of param into the report parameter with the same meaning. The
            // names differ between the two sides (pStockNumber feeds pNumeroStock, pCup feeds
            // pCUP), so a new field must be added in the Parameter class, in InitializeComponent
            // and here. If param is null, the first line throws NullReferenceException.
            this.pCodeProduit.Value = param.pProductCode;
            this.pNumeroStock.Value = param.pStockNumber;
            this.pCodeProduitEtNumeroStock.Value = param.pProductCode_StockNumber;
            this.pDescriptionFrancaise.Value = param.pFrenchDescription;
            this.pDescriptionAnglaise.Value = param.pEnglishDescription;
            this.pUniteMesure.Value = param.pUnitOfMeasure;
            this.pMarquePriveeFrancaise.Value = param.pFrenchPrivateBrand;
            this.pMarquePriveeAnglaise.Value = param.pEnglishPrivateBrand;
            this.pQuantiteEnMain.Value = param.pOnHandQuantity;
            this.pQuantiteInitial.Value = param.pInitialQuantity;
            this.pPrix.Value = param.pPrice;
            this.pCout.Value = param.pCost;
            this.pLocalisation.Value = param.pLocation;
            this.pCodeBarre.Value = param.pBarCode;
            this.pDateReception.Value = param.pDateOfReceipt;
            this.pCategorie.Value = param.pCategory;
            this.pFournisseur.Value = param.pSupplier;
            this.pLotTeinture.Value = param.pDyeLot;
            this.pEtiquette.Value = param.pLabel;
            this.pCollection.Value = param.pCollection;
            this.pNbrUnitesParEmballage.Value = param.pNbrOfUnitsPerPackaging;
            this.pNbrBoitesParPalette.Value = param.pNbrOfBoxPerPallet;
            this.pLargeur.Value = param.pWidth;
            this.pLongueur.Value = param.pLength;
            this.pEmballage.Value = param.pPackaging;
            this.pStyle.Value = param.pStyle;
            this.pQuantiteTotal.Value = param.pTotalQuantity;
            this.pCoutMoyen.Value = param.pCoutMoyen;
            this.pCoutPromotion.Value = param.pCoutPromotion;
            this.pPrixPromotion.Value = param.pPrixPromotion;
            this.pFinPromotionCoutant.Value = param.pFinCoutantPromotion;
            this.pDebutPromotion.Value = param.pDebutPromotion;
            this.pFinPromotion.Value = param.pFinPromotion;
            this.pCUP.Value = param.pCup;
            this.pPieces.Value = param.pPieces;
            // pEnPromotion is declared with type bool in InitializeComponent, and pEnPromo is the
            // only bool field of Parameter, so the value keeps its type.
            this.pEnPromotion.Value = param.pEnPromo;
            this.pDateExpiration.Value = param.pDateExpiration;
            // pURL is copied for expressions that bind pUrlCodeBarre, but the QR handling in
            // Detail_BeforePrint reads param.pURL itself rather than this parameter.
            this.pUrlCodeBarre.Value = param.pURL;
            this.pPrix1.Value = param.pPrix1;
            this.pPrix2.Value = param.pPrix2;
            this.pPrix3.Value = param.pPrix3;
            this.pCodeSH.Value = param.pCodeHS;
            this.pCouvrance.Value = param.pCouvrance;
            this.pFacteurProcede.Value = param.pFacteurProcede;
            this.pEssence.Value = param.pEssence;
            this.pGrade.Value = param.pGrade;
            this.pModele.Value = param.pModele;
            this.pSurface.Value = param.pSurface;
            this.pAttache.Value = param.pAttache;
            this.pEtat.Value = param.pEtat;
            this.pTally.Value = param.pTally;
            this.pPDSF.Value = param.pPDSF;
            this.pEpaisseur.Value = param.pEpaisseur;
            this.pClientTransaction.Value = param.pClientTransaction;
            this.pReferenceTransaction.Value = param.pReferenceTransaction;
            this.pProcedesFabrication.Value = param.pProcedeFabrication;
            this.pBonDeCommande.Value = param.pBonDeCommande;
        }

        /// <summary>
        /// Stores new label data and copies it into the report parameters at once, so one report
        /// instance can show another label's values before its next CreateDocument or print. A null
        /// argument makes setModele throw.
        /// </summary>
        public void setParam(Parameter p)
        {
            this.param = p;
            setModele();
        }

        /// <summary>
        /// Retourne la partie Detail du rapport
        /// </summary>
        /// <returns>DetailBand</returns>
        public DevExpress.XtraReports.UI.DetailBand GetDetail()
        {
            // Returns the same band instance that the sized constructor adjusts and that
            // Detail_BeforePrint is attached to, so changes made through it affect this report
            // directly.
            return Detail;
        }

        /// <summary>
        /// Raised before the Detail band prints, after the parameter values are in place. It only
        /// rewrites barcode text, symbology and module. AllControls searches the whole report for
        /// barcode controls, not only the Detail band, and Contains in the expression checks is an
        /// ordinal, case-sensitive search.
        /// </summary>
        private void Detail_BeforePrint(object sender, CancelEventArgs e)
        {
            // get all barcode controls in the bands 
            var xrBarCodes = AllControls<XRBarCode>();
            foreach (var item in xrBarCodes)
            {
                // AllControls already yields XRBarCode items, so the cast and the null check only
                // guard against a null entry.
                var barCode = item as XRBarCode;
                if (barCode == null) continue;

                //On traite le QR code ici
                if (barCode?.Symbology is QRCodeGenerator)
                {
                    //Si on a une URL, peu importe le contenu du QR Code il sera set à la propriété pUrlCodeBarre
                    if (!string.IsNullOrWhiteSpace(param.pURL))
                        barCode.Text = param.pURL;
                    else
                    {
                        //Sinon, on va regarder pour l'expression déjà determiné, par défault c'est pCodeBarre
                        if (barCode.ExpressionBindings.Count > 0)
                        {
                            // Only the first expression binding is inspected. A QR code with no
                            // bindings keeps whatever text it already had.
                            var expression = barCode.ExpressionBindings[0];

                            // The bound parameter is found by a substring match on the first
                            // expression, using either the French or the English parameter name.
                            // The branches are tested in order, so the combined product code and
                            // stock number is tested before the product code it contains. When
                            // the matched value is null, the text is left as the binding produced it.
                            if (expression.Expression.Contains("pCodeBarre") || expression.Expression.Contains("pBarCode"))
                            {
                                // For example, if the first binding is "?pCodeBarre" and the
                                // parameter holds 6584, the QR code encodes the text "6584".
                                if (pCodeBarre.Value != null)
                                    barCode.Text = Convert.ToString(pCodeBarre.Value);
                            }
                            else if (expression.Expression.Contains("pCUP") || expression.Expression.Contains("pUPC"))
                            {
                                if (pCUP.Value != null)
                                    barCode.Text = Convert.ToString(pCUP.Value);
                            }
                            else if (expression.Expression.Contains("pCodeProduitEtNumeroStock") || expression.Expression.Contains("pProductCodeStockNumber"))
                            {
                                if (pCodeProduitEtNumeroStock.Value != null)
                                    barCode.Text = Convert.ToString(pCodeProduitEtNumeroStock.Value);
                            }
                            else if (expression.Expression.Contains("pCodeProduit") || expression.Expression.Contains("pProductCode"))
                            {
                                if (pCodeProduit.Value != null)
                                    barCode.Text = Convert.ToString(pCodeProduit.Value);
                            }
                            else if (expression.Expression.Contains("pNumeroStock") || expression.Expression.Contains("pStockNumber"))
                            {
                                if (pNumeroStock.Value != null)
                                    barCode.Text = Convert.ToString(pNumeroStock.Value);
                            }

                        }
                    }
                    continue;
                }

                // Data Matrix codes, plain or GS1, are left exactly as designed: no text
                // reassignment and no symbology change.
                if (barCode?.Symbology is DataMatrixGenerator || barCode?.Symbology is DataMatrixGS1Generator) continue;

                // The designed module width is saved so every fallback below can return to it. It
                // is written back after AutoModule is turned off, so Validate judges the saved
                // fixed width rather than one computed automatically.
                var module = barCode.Module;
                barCode.AutoModule = false;
                barCode.Module = module;

                // Same first-binding lookup as in the QR branch and in the same order, but with no
                // URL override: linear barcodes never encode pURL.
                if (barCode.ExpressionBindings.Count > 0)
                {
                    var expression = barCode.ExpressionBindings[0];

                    if (expression.Expression.Contains("pCodeBarre") || expression.Expression.Contains("pBarCode"))
                    {
                        if (pCodeBarre.Value != null)
                            barCode.Text = Convert.ToString(pCodeBarre.Value);
                    }
                    else if (expression.Expression.Contains("pCUP") || expression.Expression.Contains("pUPC"))
                    {
                        if (pCUP.Value != null)
                            barCode.Text = Convert.ToString(pCUP.Value);
                    }
                    else if (expression.Expression.Contains("pCodeProduitEtNumeroStock") || expression.Expression.Contains("pProductCodeStockNumber"))
                    {
                        if (pCodeProduitEtNumeroStock.Value != null)
                            barCode.Text = Convert.ToString(pCodeProduitEtNumeroStock.Value);
                    }
                    else if (expression.Expression.Contains("pCodeProduit") || expression.Expression.Contains("pProductCode"))
                    {
                        if (pCodeProduit.Value != null)
                            barCode.Text = Convert.ToString(pCodeProduit.Value);
                    }
                    else if (expression.Expression.Contains("pNumeroStock") || expression.Expression.Contains("pStockNumber"))
                    {
                        if (pNumeroStock.Value != null)
                            barCode.Text = Convert.ToString(pNumeroStock.Value);
                    }

                }


                // Every barcode that reaches this point is switched to Code 39 with no check
                // character, whatever symbology it had in the layout. Because this runs at each
                // print, the designed symbology of these controls never reaches the output.
                barCode.Symbology = new Code39Generator();
                barCode.Symbology.CalcCheckSum = false;
                // Validate checks the current text and size against the new symbology without
                // drawing anything. The result picks the next step.
                var resultat = barCode.Validate();

                // Fallback order: Code 39 at the saved module; if the only problem is size, Code
                // 39 with AutoModule. Otherwise Code 39 Extended at the saved module, and if that
                // is too small, Extended with AutoModule. For example, text that is valid but too
                // wide for the control ends at the second step.
                if (resultat != BarCodeError.NoError)
                {
                    if (resultat == BarCodeError.BelowMinimumSymbolSize)
                    {
                        barCode.AutoModule = true;
                        resultat = barCode.Validate();
                    }
                    // Reached when plain Code 39 failed for a reason other than size, or when it
                    // was still invalid after turning on AutoModule.
                    if (resultat != BarCodeError.NoError)
                    {
                        // The module is reset before trying Extended, because the previous step
                        // may have left AutoModule on with a computed width.
                        barCode.AutoModule = false;
                        barCode.Module = module;
                        barCode.Symbology = new Code39ExtendedGenerator();
                        barCode.Symbology.CalcCheckSum = false;
                        resultat = barCode.Validate();

                        // This last result only chooses the module mode. No further symbology is
                        // tried, so a failure other than size leaves Extended at the saved module
                        // width.
                        if (resultat == BarCodeError.BelowMinimumSymbolSize)
                        {
                            barCode.AutoModule = true;
                        }
                        else
                        {
                            barCode.AutoModule = false;
                            barCode.Module = module;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Standard disposal pattern: releases the designer container only on explicit disposal,
        /// then lets the base report release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le concepteur

        /// <summary>
        /// Designer setup. It creates the bands and parameters, with zero-height margins, a
        /// 300-unit Detail band, a 650 by 400 custom page and zero page margins. It wires
        /// Detail_BeforePrint and gives each parameter a French description and the Name that
        /// expressions use; pEnPromotion is typed bool with a False default. The last four
        /// parameters (transaction reference, transaction client, manufacturing processes, purchase
        /// order) are registered in Parameters but left out of the parameter panel layout.
        /// BeginInit and EndInit bracket the changes so they are applied as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraReports.UI.XRWatermark xrWatermark1 = new DevExpress.XtraReports.UI.XRWatermark();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.pCodeProduit = new DevExpress.XtraReports.Parameters.Parameter();
            this.pNumeroStock = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCodeProduitEtNumeroStock = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDescriptionFrancaise = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDescriptionAnglaise = new DevExpress.XtraReports.Parameters.Parameter();
            this.pUniteMesure = new DevExpress.XtraReports.Parameters.Parameter();
            this.pMarquePriveeFrancaise = new DevExpress.XtraReports.Parameters.Parameter();
            this.pMarquePriveeAnglaise = new DevExpress.XtraReports.Parameters.Parameter();
            this.pQuantiteEnMain = new DevExpress.XtraReports.Parameters.Parameter();
            this.pQuantiteInitial = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPrix = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCout = new DevExpress.XtraReports.Parameters.Parameter();
            this.pLocalisation = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCodeBarre = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDateReception = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCategorie = new DevExpress.XtraReports.Parameters.Parameter();
            this.pFournisseur = new DevExpress.XtraReports.Parameters.Parameter();
            this.pLotTeinture = new DevExpress.XtraReports.Parameters.Parameter();
            this.pEtiquette = new DevExpress.XtraReports.Parameters.Parameter();
            this.pQuantiteTotal = new DevExpress.XtraReports.Parameters.Parameter();
            this.pStyle = new DevExpress.XtraReports.Parameters.Parameter();
            this.pNbrUnitesParEmballage = new DevExpress.XtraReports.Parameters.Parameter();
            this.pEmballage = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCollection = new DevExpress.XtraReports.Parameters.Parameter();
            this.pLargeur = new DevExpress.XtraReports.Parameters.Parameter();
            this.pLongueur = new DevExpress.XtraReports.Parameters.Parameter();
            this.pNbrBoitesParPalette = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCoutMoyen = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCoutPromotion = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPrixPromotion = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDebutPromotion = new DevExpress.XtraReports.Parameters.Parameter();
            this.pFinPromotion = new DevExpress.XtraReports.Parameters.Parameter();
            this.pFinPromotionCoutant = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCUP = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPieces = new DevExpress.XtraReports.Parameters.Parameter();
            this.pEnPromotion = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDateExpiration = new DevExpress.XtraReports.Parameters.Parameter();
            this.pUrlCodeBarre = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPrix1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPrix2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPrix3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCodeSH = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCouvrance = new DevExpress.XtraReports.Parameters.Parameter();
            this.pFacteurProcede = new DevExpress.XtraReports.Parameters.Parameter();
            this.pEssence = new DevExpress.XtraReports.Parameters.Parameter();
            this.pGrade = new DevExpress.XtraReports.Parameters.Parameter();
            this.pModele = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSurface = new DevExpress.XtraReports.Parameters.Parameter();
            this.pAttache = new DevExpress.XtraReports.Parameters.Parameter();
            this.pEtat = new DevExpress.XtraReports.Parameters.Parameter();
            this.pEpaisseur = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTally = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPDSF = new DevExpress.XtraReports.Parameters.Parameter();
            this.pReferenceTransaction = new DevExpress.XtraReports.Parameters.Parameter();
            this.pClientTransaction = new DevExpress.XtraReports.Parameters.Parameter();
            this.pProcedesFabrication = new DevExpress.XtraReports.Parameters.Parameter();
            this.pBonDeCommande = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 0F;
            this.TopMargin.LockedInUserDesigner = true;
            this.TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 0F;
            this.BottomMargin.LockedInUserDesigner = true;
            this.BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            this.Detail.HeightF = 300F;
            this.Detail.Name = "Detail";
            this.Detail.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.Detail_BeforePrint);
            // 
            // pCodeProduit
            // 
            this.pCodeProduit.Description = "Code produit";
            this.pCodeProduit.Name = "pCodeProduit";
            // 
            // pNumeroStock
            // 
            this.pNumeroStock.Description = "Numéro stock";
            this.pNumeroStock.Name = "pNumeroStock";
            // 
            // pCodeProduitEtNumeroStock
            // 
            this.pCodeProduitEtNumeroStock.Description = "Code produit / Numéro stock";
            this.pCodeProduitEtNumeroStock.Name = "pCodeProduitEtNumeroStock";
            // 
            // pDescriptionFrancaise
            // 
            this.pDescriptionFrancaise.Description = "Description française";
            this.pDescriptionFrancaise.Name = "pDescriptionFrancaise";
            // 
            // pDescriptionAnglaise
            // 
            this.pDescriptionAnglaise.Description = "Description anglaise";
            this.pDescriptionAnglaise.Name = "pDescriptionAnglaise";
            this.pDescriptionAnglaise.ValueInfo = "0";
            // 
            // pUniteMesure
            // 
            this.pUniteMesure.Description = "Unité de mesure";
            this.pUniteMesure.Name = "pUniteMesure";
            this.pUniteMesure.ValueInfo = "0";
            // 
            // pMarquePriveeFrancaise
            // 
            this.pMarquePriveeFrancaise.Description = "Marque privée française";
            this.pMarquePriveeFrancaise.Name = "pMarquePriveeFrancaise";
            // 
            // pMarquePriveeAnglaise
            // 
            this.pMarquePriveeAnglaise.Description = "Marque privée anglaise";
            this.pMarquePriveeAnglaise.Name = "pMarquePriveeAnglaise";
            // 
            // pQuantiteEnMain
            // 
            this.pQuantiteEnMain.Description = "Quantité en main";
            this.pQuantiteEnMain.Name = "pQuantiteEnMain";
            // 
            // pQuantiteInitial
            // 
            this.pQuantiteInitial.Description = "Quantité initiale";
            this.pQuantiteInitial.Name = "pQuantiteInitial";
            // 
            // pPrix
            // 
            this.pPrix.Description = "Prix";
            this.pPrix.Name = "pPrix";
            // 
            // pCout
            // 
            this.pCout.Description = "Coût";
            this.pCout.Name = "pCout";
            // 
            // pLocalisation
            // 
            this.pLocalisation.Description = "Localisation";
            this.pLocalisation.Name = "pLocalisation";
            this.pLocalisation.ValueInfo = "0";
            // 
            // pCodeBarre
            // 
            this.pCodeBarre.Description = "Code barre";
            this.pCodeBarre.Name = "pCodeBarre";
            // 
            // pDateReception
            // 
            this.pDateReception.Description = "Date de réception";
            this.pDateReception.Name = "pDateReception";
            this.pDateReception.ValueInfo = "0";
            // 
            // pCategorie
            // 
            this.pCategorie.Description = "Catégorie";
            this.pCategorie.Name = "pCategorie";
            // 
            // pFournisseur
            // 
            this.pFournisseur.Description = "Fournisseur";
            this.pFournisseur.Name = "pFournisseur";
            // 
            // pLotTeinture
            // 
            this.pLotTeinture.Description = "Lot de teinture / Lot de production / Numéro de serie";
            this.pLotTeinture.Name = "pLotTeinture";
            // 
            // pEtiquette
            // 
            this.pEtiquette.Description = "Étiquette";
            this.pEtiquette.Name = "pEtiquette";
            // 
            // pQuantiteTotal
            // 
            this.pQuantiteTotal.Description = "Quantité totale dans le contenant";
            this.pQuantiteTotal.Name = "pQuantiteTotal";
            // 
            // pStyle
            // 
            this.pStyle.Description = "Style";
            this.pStyle.Name = "pStyle";
            // 
            // pNbrUnitesParEmballage
            // 
            this.pNbrUnitesParEmballage.Description = "Nombre d'unités / emballage";
            this.pNbrUnitesParEmballage.Name = "pNbrUnitesParEmballage";
            // 
            // pEmballage
            // 
            this.pEmballage.Description = "Emballage";
            this.pEmballage.Name = "pEmballage";
            // 
            // pCollection
            // 
            this.pCollection.Description = "Collection";
            this.pCollection.Name = "pCollection";
            // 
            // pLargeur
            // 
            this.pLargeur.Description = "Largeur";
            this.pLargeur.Name = "pLargeur";
            this.pLargeur.ValueInfo = "0";
            // 
            // pLongueur
            // 
            this.pLongueur.Description = "Longueur";
            this.pLongueur.Name = "pLongueur";
            // 
            // pNbrBoitesParPalette
            // 
            this.pNbrBoitesParPalette.Description = "Nombre de boîtes par palette";
            this.pNbrBoitesParPalette.Name = "pNbrBoitesParPalette";
            // 
            // pCoutMoyen
            // 
            this.pCoutMoyen.Description = "Coût moyen";
            this.pCoutMoyen.Name = "pCoutMoyen";
            // 
            // pCoutPromotion
            // 
            this.pCoutPromotion.Description = "Coût promotion";
            this.pCoutPromotion.Name = "pCoutPromotion";
            // 
            // pPrixPromotion
            // 
            this.pPrixPromotion.Description = "Prix promotion";
            this.pPrixPromotion.Name = "pPrixPromotion";
            // 
            // pDebutPromotion
            // 
            this.pDebutPromotion.Description = "Début de la promotion";
            this.pDebutPromotion.Name = "pDebutPromotion";
            // 
            // pFinPromotion
            // 
            this.pFinPromotion.Description = "Fin de la promotion";
            this.pFinPromotion.Name = "pFinPromotion";
            // 
            // pFinPromotionCoutant
            // 
            this.pFinPromotionCoutant.Description = "Fin des coûtants sur la promotion";
            this.pFinPromotionCoutant.Name = "pFinPromotionCoutant";
            // 
            // pCUP
            // 
            this.pCUP.Description = "CUP du produit";
            this.pCUP.Name = "pCUP";
            // 
            // pPieces
            // 
            this.pPieces.Description = "Pièces (utilisé lors de la réception seulement)";
            this.pPieces.Name = "pPieces";
            // 
            // pEnPromotion
            // 
            this.pEnPromotion.Description = "En promotion";
            this.pEnPromotion.Name = "pEnPromotion";
            this.pEnPromotion.Type = typeof(bool);
            this.pEnPromotion.ValueInfo = "False";
            // 
            // pDateExpiration
            // 
            this.pDateExpiration.Description = "Date expiration";
            this.pDateExpiration.Name = "pDateExpiration";
            // 
            // pUrlCodeBarre
            // 
            this.pUrlCodeBarre.Description = "URL code barre";
            this.pUrlCodeBarre.Name = "pUrlCodeBarre";
            // 
            // pPrix1
            // 
            this.pPrix1.Description = "Prix 1";
            this.pPrix1.Name = "pPrix1";
            // 
            // pPrix2
            // 
            this.pPrix2.Description = "Prix 2";
            this.pPrix2.Name = "pPrix2";
            // 
            // pPrix3
            // 
            this.pPrix3.Description = "Prix 3";
            this.pPrix3.Name = "pPrix3";
            // 
            // pCodeSH
            // 
            this.pCodeSH.Description = "Code SH";
            this.pCodeSH.Name = "pCodeSH";
            // 
            // pCouvrance
            // 
            this.pCouvrance.Description = "Couvrance";
            this.pCouvrance.Name = "pCouvrance";
            // 
            // pFacteurProcede
            // 
            this.pFacteurProcede.Description = "Facteur procédé";
            this.pFacteurProcede.Name = "pFacteurProcede";
            // 
            // pEssence
            // 
            this.pEssence.Description = "Essence";
            this.pEssence.Name = "pEssence";
            // 
            // pGrade
            // 
            this.pGrade.Description = "Grade";
            this.pGrade.Name = "pGrade";
            // 
            // pModele
            // 
            this.pModele.Description = "Modele";
            this.pModele.Name = "pModele";
            // 
            // pSurface
            // 
            this.pSurface.Description = "Surface";
            this.pSurface.Name = "pSurface";
            // 
            // pAttache
            // 
            this.pAttache.Description = "Attache";
            this.pAttache.Name = "pAttache";
            // 
            // pEtat
            // 
            this.pEtat.Description = "État";
            this.pEtat.Name = "pEtat";
            // 
            // pEpaisseur
            // 
            this.pEpaisseur.Description = "Épaisseur";
            this.pEpaisseur.Name = "pEpaisseur";
            // 
            // pTally
            // 
            this.pTally.Description = "Tally";
            this.pTally.Name = "pTally";
            // 
            // pPDSF
            // 
            this.pPDSF.Description = "PDSF";
            this.pPDSF.Name = "pPDSF";
            // 
            // pReferenceTransaction
            // 
            this.pReferenceTransaction.Description = "Référence transaction";
            this.pReferenceTransaction.Name = "pReferenceTransaction";
            // 
            // pClientTransaction
            // 
            this.pClientTransaction.Description = "Client transaction";
            this.pClientTransaction.Name = "pClientTransaction";
            // 
            // pProcedesFabrication
            // 
            this.pProcedesFabrication.Description = "Procédés de fabrication";
            this.pProcedesFabrication.Name = "pProcedesFabrication";
            // 
            // pBonDeCommande
            // 
            this.pBonDeCommande.Description = "Bon de commande";
            this.pBonDeCommande.Name = "pBonDeCommande";
            // 
            // ReportEtiquette
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TopMargin,
            this.BottomMargin,
            this.Detail});
            this.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.Margins = new DevExpress.Drawing.DXMargins(0F, 0F, 0F, 0F);
            this.PageHeight = 400;
            this.PageWidth = 650;
            this.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.Custom;
            this.ParameterPanelLayoutItems.AddRange(new DevExpress.XtraReports.Parameters.ParameterPanelLayoutItem[] {
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pCodeProduit, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pNumeroStock, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pCodeProduitEtNumeroStock, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pDescriptionFrancaise, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pDescriptionAnglaise, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pUniteMesure, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pMarquePriveeFrancaise, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pMarquePriveeAnglaise, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pQuantiteEnMain, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pQuantiteInitial, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPrix, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pCout, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pLocalisation, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pCodeBarre, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pDateReception, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pCategorie, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pFournisseur, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pLotTeinture, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pEtiquette, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pQuantiteTotal, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pStyle, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pNbrUnitesParEmballage, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pEmballage, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pCollection, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pLargeur, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pLongueur, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pNbrBoitesParPalette, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pCoutMoyen, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pCoutPromotion, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPrixPromotion, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pDebutPromotion, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pFinPromotion, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pFinPromotionCoutant, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pCUP, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPieces, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pEnPromotion, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pDateExpiration, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pUrlCodeBarre, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPrix1, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPrix2, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPrix3, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pCodeSH, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pCouvrance, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pFacteurProcede, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pEssence, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pGrade, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pModele, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pSurface, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pAttache, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pEtat, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pEpaisseur, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pTally, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPDSF, DevExpress.XtraReports.Parameters.Orientation.Horizontal)});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.pCodeProduit,
            this.pNumeroStock,
            this.pCodeProduitEtNumeroStock,
            this.pDescriptionFrancaise,
            this.pDescriptionAnglaise,
            this.pUniteMesure,
            this.pMarquePriveeFrancaise,
            this.pMarquePriveeAnglaise,
            this.pQuantiteEnMain,
            this.pQuantiteInitial,
            this.pPrix,
            this.pCout,
            this.pLocalisation,
            this.pCodeBarre,
            this.pDateReception,
            this.pCategorie,
            this.pFournisseur,
            this.pLotTeinture,
            this.pEtiquette,
            this.pQuantiteTotal,
            this.pStyle,
            this.pNbrUnitesParEmballage,
            this.pEmballage,
            this.pCollection,
            this.pLargeur,
            this.pLongueur,
            this.pNbrBoitesParPalette,
            this.pCoutMoyen,
            this.pCoutPromotion,
            this.pPrixPromotion,
            this.pDebutPromotion,
            this.pFinPromotion,
            this.pFinPromotionCoutant,
            this.pCUP,
            this.pPieces,
            this.pEnPromotion,
            this.pDateExpiration,
            this.pUrlCodeBarre,
            this.pPrix1,
            this.pPrix2,
            this.pPrix3,
            this.pCodeSH,
            this.pCouvrance,
            this.pFacteurProcede,
            this.pEssence,
            this.pGrade,
            this.pModele,
            this.pSurface,
            this.pAttache,
            this.pEtat,
            this.pEpaisseur,
            this.pTally,
            this.pPDSF,
            this.pReferenceTransaction,
            this.pClientTransaction,
            this.pProcedesFabrication,
            this.pBonDeCommande});
            this.Version = "24.2";
            xrWatermark1.Id = "Watermark1";
            this.Watermarks.AddRange(new DevExpress.XtraPrinting.Drawing.Watermark[] {
            xrWatermark1});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        #region Générer des paramètres statiques

        /// <summary>
        /// Data holder for one label. Every field is text already formatted for printing, except
        /// pEnPromo. setModele maps these fields onto the report parameters, and the static
        /// builders below produce instances from stock and product data.
        /// </summary>
        public class Parameter
        {
            public string pProductCode { get; set; }
            public string pStockNumber { get; set; }
            public string pProductCode_StockNumber { get; set; }
            public string pFrenchDescription { get; set; }
            public string pEnglishDescription { get; set; }
            public string pUnitOfMeasure { get; set; }
            public string pFrenchPrivateBrand { get; set; }
            public string pEnglishPrivateBrand { get; set; }
            public string pOnHandQuantity { get; set; }
            public string pInitialQuantity { get; set; }
            public string pPrice { get; set; }
            public string pCost { get; set; }
            public string pLocation { get; set; }
            public string pBarCode { get; set; }
            public string pDateOfReceipt { get; set; }
            public string pCategory { get; set; }
            public string pSupplier { get; set; }
            public string pDyeLot { get; set; }
            public string pLabel { get; set; }
            public string pNbrOfUnitsPerPackaging { get; set; }
            public string pTotalQuantity { get; set; }
            public string pStyle { get; set; }
            public string pPackaging { get; set; }
            public string pCollection { get; set; }
            public string pLength { get; set; }
            public string pWidth { get; set; }
            public string pNbrOfBoxPerPallet { get; set; }
            public string pCoutMoyen { get; set; }
            public string pCoutPromotion { get; set; }
            public string pPrixPromotion { get; set; }
            public string pDebutPromotion { get; set; }
            public string pFinPromotion { get; set; }
            public string pFinCoutantPromotion { get; set; }
            public string pCup { get; set; }
            public string pPieces { get; set; }
            public bool pEnPromo { get; set; }
            public string pDateExpiration { get; set; }
            public string pURL { get; set; }
            public string pPrix1 { get; set; }
            public string pPrix2 { get; set; }
            public string pPrix3 { get; set; }
            public string pCodeHS { get; set; }
            public string pCouvrance { get; set; }
            public string pFacteurProcede { get; set; }
            public string pEssence { get; set; }
            public string pGrade { get; set; }
            public string pModele { get; set; }
            public string pSurface { get; set; }
            public string pAttache { get; set; }
            public string pEtat { get; set; }
            public string pTally { get; set; }
            public string pPDSF { get; set; }
            public string pEpaisseur { get; set; }
            public string pReferenceTransaction { get; set; }
            public string pClientTransaction { get; set; }
            public string pProcedeFabrication { get; set; }
            public string pBonDeCommande { get; set; }

            /// <summary>
            /// Leaves every string null and pEnPromo false. The builders start from this and set
            /// the fields one by one, so any field a builder skips stays null.
            /// </summary>
            public Parameter()
            {
            }

            /// <summary>
            /// Positional constructor used for the preview sample. Each argument goes to one field,
            /// and there is no URL argument, so pURL stays null. Note that longueur comes before
            /// largeur, and coutpromo before prixpromo, in the argument list.
            /// </summary>
            public Parameter(string productcode, string stocknumber, string productcode_stock, string desfr, string desen, string um, string frbrand,
                string enbrand, string onhandqty, string initqty, string price, string cost, string loc, string codebarre, string daterec, string cat, string fourn, string lotteinture,
                string etiquette, string nbrunites, string qtetotale, string style, string emballage, string collection, string longueur, string largeur, string nbrboitesparpalette,
                string coutmoyen, string coutpromo, string prixpromo, string debutpromo, string finpromo, string finpromocout, string cup, string pieces, bool enPromo, string dateExpiration,
                string prix1, string prix2, string prix3, string codehs, string couvrance, string facteurprocede, string essence, string grade, string modele, string surface, string attache,
                string etat, string tally, string pdsf, string epaisseur, string referencetransaction, string clienttransac, string procedesfabrication, string boncommande)
            {
                this.pProductCode = productcode;
                this.pStockNumber = stocknumber;
                this.pProductCode_StockNumber = productcode_stock;
                this.pFrenchDescription = desfr;
                this.pEnglishDescription = desen;
                this.pUnitOfMeasure = um;
                this.pFrenchPrivateBrand = frbrand;
                this.pEnglishPrivateBrand = enbrand;
                this.pOnHandQuantity = onhandqty;
                this.pInitialQuantity = initqty;
                this.pPrice = price;
                this.pCost = cost;
                this.pLocation = loc;
                this.pBarCode = codebarre;
                this.pDateOfReceipt = daterec;
                this.pCategory = cat;
                this.pSupplier = fourn;
                this.pDyeLot = lotteinture;
                this.pLabel = etiquette;
                this.pNbrOfUnitsPerPackaging = nbrunites;
                this.pTotalQuantity = qtetotale;
                this.pStyle = style;
                this.pPackaging = emballage;
                this.pCollection = collection;
                this.pLength = longueur;
                this.pWidth = largeur;
                this.pNbrOfBoxPerPallet = nbrboitesparpalette;
                this.pCoutMoyen = coutmoyen;
                this.pPrixPromotion = prixpromo;
                this.pCoutPromotion = coutpromo;
                this.pDebutPromotion = debutpromo;
                this.pFinPromotion = finpromo;
                this.pFinCoutantPromotion = finpromocout;
                this.pCup = cup;
                this.pPieces = pieces;
                this.pEnPromo = enPromo;
                this.pDateExpiration = dateExpiration;
                this.pPrix1 = prix1;
                this.pPrix2 = prix2;
                this.pPrix3 = prix3;
                this.pCodeHS = codehs;
                this.pCouvrance = couvrance;
                this.pFacteurProcede = facteurprocede;
                this.pEssence = essence;
                this.pGrade = grade;
                this.pModele = modele;
                this.pSurface = surface;
                this.pAttache = attache;
                this.pEtat = etat;
                this.pTally = tally;
                this.pPDSF = pdsf;
                this.pEpaisseur = epaisseur;
                this.pReferenceTransaction = referencetransaction;
                this.pClientTransaction = clienttransac;
                this.pProcedeFabrication = procedesfabrication;
                this.pBonDeCommande = boncommande;
            }

            /// <summary>
            /// Builds label data from a product and stock already in memory. The caller supplies
            /// the on-hand quantity and the location and supplier names as text. Category, purchase
            /// unit and unit of measure come from cached lists on the Singleton, and only the tally
            /// and manufacturing-process lists are read from the database.
            /// </summary>
            public static Parameter GenerateParameter(RENSATIX.Entites.Produit produit, RENSATIX.Entites.Stock stck, decimal enMain, string nomLocalisation, string nomFournisseur)
            {
                Detail detail = null;
                Parameter param = new Parameter();
                // Find returns null when no cached entry matches. Category and unit of measure are
                // checked with if statements below, and the purchase unit with a conditional
                // expression.
                Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
                UAchat uAchat = Singleton.GetInstance.LstUAchats.Find(u => u.id == produit.IdUniteAchat);
                Mesure mu = Singleton.GetInstance.LstMesures.Find(um => um.Id == produit.uniteMesure);

                // produit.numero must not be null, because ToUpper would throw. The same holds for
                // the descriptions, private brands, style, dye lot and label text uppercased
                // below.
                param.pProductCode = produit.numero.ToUpper();

                // A promotion is active when a start date is set (not year 1), today is on or
                // after it, and either no end date is set or today is on or before it. For
                // example, a start three days ago with an end tomorrow gives true, a start
                // tomorrow gives false, and a start with no end stays true from then on.
                if (produit.DuPromotion.Date != new DateTime(1, 1, 1).Date)
                {
                    if (DateTime.Now.Date >= produit.DuPromotion.Date)
                    {
                        if (produit.AuPromotion.Date == new DateTime(1, 1, 1).Date || DateTime.Now.Date <= produit.AuPromotion.Date)
                        {
                            //On est en promo
                            param.pEnPromo = true;
                        }
                    }
                }

                // In categories that generate stock records, a stock number greater than 1 takes
                // the place of the product code. For example, product ab12 with stock 5 gives
                // "AB12 / 5", stock number "5" and barcode "5". With stock 1 or less, all three
                // are "AB12". In other categories all three are always the product code.
                if (cat != null && cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                {
                    //Si on génère le stock a 1 on se base sur le code produit sinon sur le stock.numero
                    param.pProductCode_StockNumber = produit.numero.ToUpper();
                    param.pBarCode = produit.numero.ToUpper();
                    param.pStockNumber = string.Empty;
                    if (stck.numero > 1)
                        param.pProductCode_StockNumber = produit.numero.ToUpper() + " / " + stck.numero.ToString();

                    if (stck.numero > 1) param.pStockNumber = stck.numero.ToString();
                    else param.pStockNumber = produit.numero.ToUpper();
                    if (stck.numero > 1) param.pBarCode = stck.numero.ToString();
                }
                else
                {
                    param.pProductCode_StockNumber = produit.numero.ToUpper();
                    param.pStockNumber = produit.numero.ToUpper();
                    param.pBarCode = produit.numero.ToUpper();
                }

                // Both descriptions are uppercased, so labels always print them in capitals.
                param.pFrenchDescription = produit.descriptionFr.ToUpper();
                param.pEnglishDescription = produit.descriptionAn.ToUpper();
                if (detail != null)
                {
                    param.pFrenchDescription = detail.Description.ToUpper();
                    param.pEnglishDescription = detail.Description.ToUpper();
                }

                param.pFrenchPrivateBrand = produit.marquePriveeFr.ToUpper();
                param.pEnglishPrivateBrand = produit.marquePriveeAn.ToUpper();
                // When the unit is not found, pUnitOfMeasure stays null. Otherwise the interface
                // language picks the English or the French code.
                if (mu != null)
                {
                    param.pUnitOfMeasure = Langue.IsAnglais() ? mu.CodeAn : mu.Code;
                }

                // Quantities go through Methodes.DecimalToString, while money uses the C2 currency
                // format of the current culture. For example, 6.28 becomes "$6.28" under an en-US
                // culture.
                param.pOnHandQuantity = Methodes.DecimalToString(enMain);
                param.pInitialQuantity = Methodes.DecimalToString(stck.quantiteDebut);
                param.pPrice = stck.PrixDetail.ToString("C2");
                param.pCost = stck.coutAchat.ToString("C2");
                // With no expiry date, the field is an empty string rather than null, so a bound
                // label shows nothing.
                param.pDateExpiration = stck.DateExpiration.HasValue == false ? string.Empty : stck.DateExpiration.Value.ToShortDateString();

                param.pLocation = nomLocalisation;
                param.pDateOfReceipt = stck.dateReception.ToShortDateString();
                if (cat != null) param.pCategory = Langue.IsAnglais() ? cat.DescriptionAn : cat.Description;
                param.pSupplier = nomFournisseur;
                param.pDyeLot = stck.lotTeinture.ToUpper();
                param.pLabel = stck.etiquette.ToUpper();
                // A null box count prints as "0.00". Otherwise N2 formatting applies, so 12
                // becomes "12.00" under an en-US culture.
                param.pNbrOfBoxPerPallet = stck.BoiteParPalette == null ? "0.00" : stck.BoiteParPalette.Value.ToString("N2");
                param.pTotalQuantity = Methodes.DecimalToString(stck.ContenantTotal);
                param.pWidth = produit.Largeur.ToString("N2");
                param.pLength = produit.Longueur.ToString("N2");
                param.pCollection = produit.Collection == null ? string.Empty : produit.Collection.ToUpper();
                param.pNbrOfUnitsPerPackaging = Methodes.DecimalToString(stck.NbreUnite);
                param.pStyle = produit.Style.ToUpper();
                // With no purchase unit, packaging is empty. Otherwise the language picks the
                // English or the French description, uppercased.
                param.pPackaging = uAchat == null ? string.Empty : Langue.IsAnglais() ? uAchat.descriptionAn.ToUpper() : uAchat.descriptionFr.ToUpper();
                param.pCoutMoyen = produit.coutMoyen.ToString("C2");
                param.pCoutPromotion = produit.CoutPromotion.ToString("C2");
                // When the product has no promotion cost (zero or less) and the promotion is
                // active, the stock purchase cost is shown instead. Outside a promotion the
                // formatted zero or negative cost stays. pEnPromo is read here, so the date check
                // above must run first, and the liquidation block further down, which can also set
                // pEnPromo, has no effect on this choice.
                if (produit.CoutPromotion <= 0)
                    if (param.pEnPromo)
                        param.pCoutPromotion = stck.coutAchat.ToString("C2");
                // A discount rate, when present, replaces the fixed promotion price with the price
                // minus price times rate, rounded to two places half away from zero. For example,
                // a retail price of 19.99 at rate 0.15 gives 19.99 − 2.9985 = 16.9915, printed as
                // 16.99.
                param.pPrixPromotion = produit.PrixPromotion.ToString("C2");
                if (produit.EscomptePromotion.HasValue)
                {
                    decimal prixProduit = Convert.ToDecimal(stck.PrixDetail);
                    param.pPrixPromotion = Math.Round((prixProduit - (prixProduit * produit.EscomptePromotion.Value)), 2, MidpointRounding.AwayFromZero).ToString("C2");
                }
                // Unset promotion dates equal DateTime.MinValue and print as empty strings, which
                // matches the year-1 test used above.
                param.pDebutPromotion = produit.DuPromotion == DateTime.MinValue ? string.Empty : produit.DuPromotion.ToShortDateString();
                param.pFinPromotion = produit.AuPromotion == DateTime.MinValue ? string.Empty : produit.AuPromotion.ToShortDateString();
                param.pFinCoutantPromotion = produit.FinPromoCoutant == null ? string.Empty : produit.FinPromoCoutant.Value.ToShortDateString();
                param.pCup = produit.CUP;
                if (detail?.Piece != null) param.pPieces = detail.Piece;

                // A positive liquidation price marks the label as promotional and replaces any
                // promotion price set above, including a discounted one. A null or zero
                // liquidation price leaves both unchanged.
                if (stck.PrixLiquidation != null)
                {
                    if (stck.PrixLiquidation > 0)
                    {
                        param.pEnPromo = true;
                        param.pPrixPromotion = stck.PrixLiquidation.Value.ToString("C2");
                    }
                }

                // The URL is set only when it is not blank. Otherwise pURL stays null, and QR
                // codes fall back to their bound parameter in Detail_BeforePrint.
                if (!string.IsNullOrWhiteSpace(stck.UrlHandle)) param.pURL = stck.UrlHandle;
                param.pBonDeCommande = stck.bonCommande;
                param.pPrix1 = produit.Prix1.ToString("C2");
                param.pPrix2 = produit.Prix2.ToString("C2");
                param.pPrix3 = produit.Prix3.ToString("C2");
                param.pCodeHS = produit.CodeHS;
                // Optional decimals default to 0 before formatting, so these fields are never
                // null. For example, a missing PDSF prints as "$0.00" under an en-US culture.
                param.pCouvrance = Methodes.DecimalToString(produit.Couvrance ?? 0);
                param.pFacteurProcede = Methodes.DecimalToString(produit.FacteurMultipleProcede ?? 0);
                param.pEssence = produit.Essence;
                param.pGrade = produit.Grade;
                param.pModele = produit.Modele;
                param.pSurface = produit.Surface;
                param.pAttache = produit.Attache;
                param.pEtat = produit.Etat;
                param.pPDSF = (produit.PDSF ?? 0).ToString("C2");
                param.pEpaisseur = Methodes.DecimalToString(produit.Epaisseur ?? 0);

                // Both reads share one command on a single open connection. The connection is
                // closed and disposed before the results are formatted, so the loops below touch
                // only the returned lists.
                Connexion MyConnexion = new Connexion(true);
                MyConnexion.MySqlCommande.Connection.Open();
                var tally = Singleton.GetInstance.GetDatabase2.GetStock.GetLstTallyParIdStock(MyConnexion.MySqlCommande, stck.id);
                var lstProcedesFabrication = Singleton.GetInstance.GetDatabase2.GetFabrication.GetLstProcedesFabricationParIdStockComplete(MyConnexion.MySqlCommande, stck.id);
                MyConnexion.MySqlCommande.Connection.Close();
                MyConnexion.Dispose();

                if (tally != null && tally.Count > 0)
                {
                    // Each tally description is uppercased and followed by a line break, then
                    // appended to pTally, which starts null; concatenation treats null as empty.
                    // For example, descriptions "a" and "b" give "A", newline, "B", newline, with
                    // a trailing break. With no tally the field stays null.
                    tally.ForEach(t => { param.pTally += $"{(t.Description ?? string.Empty).ToUpper() }{Environment.NewLine}"; });
                }

                // Codes are uppercased and joined with semicolons, so "a" and "b" give "A;B".
                // Because an empty result restarts the string, an empty or null first code is
                // dropped without a separator: "" then "x" gives "X". With no processes the field
                // stays null.
                if (lstProcedesFabrication != null && lstProcedesFabrication.Count > 0)
                {
                    param.pProcedeFabrication = string.Empty;
                    lstProcedesFabrication.ForEach(pf =>
                    {
                        if (string.IsNullOrEmpty(param.pProcedeFabrication))
                        {
                            param.pProcedeFabrication = $"{( pf.Code ?? string.Empty ).ToUpper() }";
                        }
                        else
                        {
                            param.pProcedeFabrication += $";{( pf.Code ?? string.Empty ).ToUpper() }";
                        }
                    });
                }
                return param;
            }


            /// <summary>
            /// Builds label data from a stock record alone, reading product, category, unit of
            /// measure, location and supplier through the database singleton. The on-hand quantity
            /// comes from the given location stock. With a positive idlignedetail it also reads the
            /// invoice line, its transaction and client, and fills the transaction reference, the
            /// client name and the line description.
            /// </summary>
            public static Parameter GenerateParameter(RENSATIX.Entites.Stock s,
                RENSATIX.Entites.LocalisationStock locstock, int idlignedetail = 0)
            {
                Parameter param = new Parameter();
                Detail detail = null;
                if (idlignedetail > 0)
                {
                    // Each step of this chain runs only if the previous read returned something,
                    // so a missing line, transaction or client just leaves the related fields
                    // null.
                    detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(idlignedetail);

                    if (detail != null)
                    {
                        Transaction transactionFacture = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(detail.IdTransaction);

                        if (transactionFacture != null)
                        {
                            param.pReferenceTransaction = transactionFacture.Reference.ToString(); //No. de facture

                            Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transactionFacture.IdClient);

                            if (client != null)
                                param.pClientTransaction = client.NomToString; //Client associé à la facture
                        }
                    }
                }

                // The product is used below without a null check, so the stock's product must
                // exist. Category and unit of measure may be missing.
                Produit p = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(s.idProduit);
                Categories cat = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(p.categorie);
                Mesure mu = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(p.uniteMesure);
                Localisation loc = null;

                // Without a location stock there is no location read, so pLocation stays null and
                // the on-hand quantity prints "0.00".
                if (locstock != null)
                    loc = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(locstock.idLocalisation);

                // The supplier is looked up by number, and pSupplier later receives its Numero,
                // unlike the first builder, which takes a supplier name from the caller.
                Fournisseur fo = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(s.fournisseur);

                // The purchase unit still comes from the cached list, unlike the other lookups in
                // this builder.
                UAchat uAchat = Singleton.GetInstance.LstUAchats.Find(u => u.id == p.IdUniteAchat);

                param.pProductCode = p.numero.ToUpper();

                // Same promotion-window rule as the first builder: start set and reached, end
                // unset or not passed.
                if (p.DuPromotion.Date != new DateTime(1, 1, 1).Date)
                {
                    if (DateTime.Now.Date >= p.DuPromotion.Date)
                    {
                        if (p.AuPromotion.Date == new DateTime(1, 1, 1).Date || DateTime.Now.Date <= p.AuPromotion.Date)
                        {
                            //On est en promo
                            param.pEnPromo = true;
                        }
                    }
                }

                // Same stock-number rule as the first builder: in stock-generating categories, a
                // stock number above 1 replaces the product code in the combined field, the stock
                // number and the barcode.
                if (cat != null && cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                {
                    //Si on génère le stock a 1 on se base sur le code produit sinon sur le stock.numero
                    param.pProductCode_StockNumber = p.numero.ToUpper();
                    param.pBarCode = p.numero.ToUpper();
                    param.pStockNumber = string.Empty;
                    if (s.numero > 1)
                        param.pProductCode_StockNumber = p.numero.ToUpper() + " / " + s.numero.ToString();

                    if (s.numero > 1) param.pStockNumber = s.numero.ToString();
                    else param.pStockNumber = p.numero.ToUpper();
                    if (s.numero > 1) param.pBarCode = s.numero.ToString();
                }
                else
                {
                    param.pProductCode_StockNumber = p.numero.ToUpper();
                    param.pStockNumber = p.numero.ToUpper();
                    param.pBarCode = p.numero.ToUpper();
                }

                param.pFrenchDescription = p.descriptionFr.ToUpper();
                param.pEnglishDescription = p.descriptionAn.ToUpper();
                // An invoice line's description replaces both language descriptions with the same
                // uppercased text, so French and English labels match in this case.
                // detail.Description must not be null.
                if (detail != null)
                {
                    param.pFrenchDescription = detail.Description.ToUpper();
                    param.pEnglishDescription = detail.Description.ToUpper();
                }

                param.pFrenchPrivateBrand = p.marquePriveeFr.ToUpper();
                param.pEnglishPrivateBrand = p.marquePriveeAn.ToUpper();
                if (mu != null)
                {
                    param.pUnitOfMeasure = Langue.IsAnglais() ? mu.CodeAn : mu.Code;
                }

                // On-hand quantity is the location stock's quantity, or "0.00" when no location
                // stock was given.
                param.pOnHandQuantity = locstock == null ? "0.00" : Methodes.DecimalToString(locstock.quantite);
                param.pInitialQuantity = Methodes.DecimalToString(s.quantiteDebut);
                param.pPrice = s.PrixDetail.ToString("C2");
                param.pCost = s.coutAchat.ToString("C2");
                param.pDateExpiration = s.DateExpiration.HasValue == false ? string.Empty : s.DateExpiration.Value.ToShortDateString();

                if (loc != null)
                {
                    param.pLocation = loc.Nom;
                }
                param.pDateOfReceipt = s.dateReception.ToShortDateString();
                if (cat != null) param.pCategory = Langue.IsAnglais() ? cat.DescriptionAn : cat.Description;
                // A missing supplier leaves pSupplier null.
                if (fo != null) param.pSupplier = fo.Numero;
                param.pDyeLot = s.lotTeinture.ToUpper();
                param.pLabel = s.etiquette.ToUpper();
                param.pNbrOfBoxPerPallet = s.BoiteParPalette == null ? "0.00" : s.BoiteParPalette.Value.ToString("N2");
                param.pTotalQuantity = Methodes.DecimalToString(s.ContenantTotal);
                param.pWidth = p.Largeur.ToString("N2");
                param.pLength = p.Longueur.ToString("N2");
                param.pCollection = p.Collection == null ? string.Empty : p.Collection.ToUpper();
                param.pNbrOfUnitsPerPackaging = Methodes.DecimalToString(s.NbreUnite);
                param.pStyle = p.Style.ToUpper();
                param.pPackaging = uAchat == null ? string.Empty : Langue.IsAnglais() ? uAchat.descriptionAn.ToUpper() : uAchat.descriptionFr.ToUpper();
                param.pCoutMoyen = p.coutMoyen.ToString("C2");
                param.pCoutPromotion = p.CoutPromotion.ToString("C2");
                // As in the first builder, a zero or negative promotion cost during an active
                // promotion falls back to the stock purchase cost. This depends on the date check
                // having already set pEnPromo.
                if (p.CoutPromotion <= 0)
                    if (param.pEnPromo)
                        param.pCoutPromotion = s.coutAchat.ToString("C2");
                param.pPrixPromotion = p.PrixPromotion.ToString("C2");
                // The discount rate overrides the fixed promotion price with two-place rounding,
                // half away from zero, and a positive liquidation price below overrides both.
                if (p.EscomptePromotion.HasValue)
                {
                    decimal prixProduit = Convert.ToDecimal(s.PrixDetail);
                    param.pPrixPromotion = Math.Round((prixProduit - (prixProduit * p.EscomptePromotion.Value)), 2, MidpointRounding.AwayFromZero).ToString("C2");
                }
                param.pDebutPromotion = p.DuPromotion == DateTime.MinValue ? string.Empty : p.DuPromotion.ToShortDateString();
                param.pFinPromotion = p.AuPromotion == DateTime.MinValue ? string.Empty : p.AuPromotion.ToShortDateString();
                param.pFinCoutantPromotion = p.FinPromoCoutant == null ? string.Empty : p.FinPromoCoutant.Value.ToShortDateString();
                param.pCup = p.CUP;
                if (detail?.Piece != null) param.pPieces = detail.Piece;


                // A positive liquidation price forces the promotional flag and price, even outside
                // the promotion dates.
                if (s.PrixLiquidation != null)
                {
                    if (s.PrixLiquidation > 0)
                    {
                        param.pEnPromo = true;
                        param.pPrixPromotion = s.PrixLiquidation.Value.ToString("C2");
                    }

                }

                if (!string.IsNullOrWhiteSpace(s.UrlHandle)) param.pURL = s.UrlHandle;

                param.pBonDeCommande = s.bonCommande;
                param.pPrix1 = p.Prix1.ToString("C2");
                param.pPrix2 = p.Prix2.ToString("C2");
                param.pPrix3 = p.Prix3.ToString("C2");
                param.pCodeHS = p.CodeHS;
                param.pCouvrance = Methodes.DecimalToString(p.Couvrance ?? 0);
                param.pFacteurProcede = Methodes.DecimalToString(p.FacteurMultipleProcede ?? 0);
                param.pEssence = p.Essence;
                param.pGrade = p.Grade;
                param.pModele = p.Modele;
                param.pSurface = p.Surface;
                param.pAttache = p.Attache;
                param.pEtat = p.Etat;
                param.pPDSF = (p.PDSF ?? 0).ToString("C2");
                param.pEpaisseur = Methodes.DecimalToString(p.Epaisseur ?? 0);

                // Same two reads as the first builder, on a connection created here and closed and
                // disposed before the results are formatted.
                Connexion MyConnexion = new Connexion(true);
                MyConnexion.MySqlCommande.Connection.Open();
                var tally = Singleton.GetInstance.GetDatabase2.GetStock.GetLstTallyParIdStock(MyConnexion.MySqlCommande, s.id);
                var lstProcedesFabrication = Singleton.GetInstance.GetDatabase2.GetFabrication.GetLstProcedesFabricationParIdStockComplete(MyConnexion.MySqlCommande, s.id);
                MyConnexion.MySqlCommande.Connection.Close();
                MyConnexion.Dispose();

                if (tally != null && tally.Count > 0)
                {
                    // Same tally format: one uppercased line per entry, each ending with a line
                    // break.
                    tally.ForEach(t => { param.pTally += $"{(t.Description ?? string.Empty).ToUpper() }{Environment.NewLine}"; });
                }

                if (lstProcedesFabrication != null && lstProcedesFabrication.Count > 0)
                {
                    // Same semicolon join of uppercased process codes, with an empty first code
                    // dropped without a separator.
                    param.pProcedeFabrication = string.Empty;
                    lstProcedesFabrication.ForEach(pf =>
                    {
                        if (string.IsNullOrEmpty(param.pProcedeFabrication))
                        {
                            param.pProcedeFabrication = $"{(pf.Code ?? string.Empty).ToUpper() }";
                        }
                        else
                        {
                            param.pProcedeFabrication += $";{(pf.Code ?? string.Empty).ToUpper() }";
                        }
                    });
                }

                return param;
            }


            /// <summary>
            /// Variant of the previous builder for callers that pass the language as estAnglais and
            /// their own connection details. It creates its own GetDatabase and GetDatabase2
            /// instead of using the singleton's, and the current interface language is not
            /// consulted. The field rules, promotion logic and formatting are the same as in the
            /// two other builders.
            /// </summary>
            public static Parameter GenerateParameterMobile(RENSATIX.Entites.Stock s, LocalisationStock locstock, bool estAnglais, int idlignedetail = 0, string database = null, string address = null, int port = 0, string user = null, string pwd = null)
            {
                Parameter param = new Parameter();
                GetDatabase getDb = new GetDatabase();
                Detail detail = null;
                if (idlignedetail > 0)
                {
                    // The invoice line read receives every connection detail, while the
                    // transaction and client reads that follow receive only database and address.
                    detail = getDb.GetFacturation.GetDetailParId(idlignedetail, database, address, port, user, pwd);

                    if (detail != null)
                    {
                        Transaction transactionFacture = getDb.GetFacturation.GetTransactionParId(detail.IdTransaction, database, address);

                        if (transactionFacture != null)
                        {
                            param.pReferenceTransaction = transactionFacture.Reference.ToString(); //No. de facture
                            Client client = getDb.GetClient.GetClientParId(transactionFacture.IdClient, database, address);

                            if (client != null)
                                param.pClientTransaction = client.NomToString; //Client associé à la facture
                        }
                    }
                }

                // Product, category and unit of measure are read with the extra true argument and
                // the full connection details. The product must exist, because its fields are read
                // without a null check.
                Produit p = getDb.GetProduit.GetProduitParId(s.idProduit, database, address, true, port, user, pwd);
                Categories cat = getDb.GetCategorie.GetCategorieParId(p.categorie, database, address, true, port, user, pwd);
                Mesure mu = getDb.GetUniteVente.GetMesureParId(p.uniteMesure, database, address, true, port, user, pwd);
                Localisation loc = null;

                if (locstock != null)
                    loc = getDb.GetLocalisation.GetLocalisation(locstock.idLocalisation, database, address, port, user, pwd);

                Fournisseur fo = getDb.GetFournisseur.GetFournisseurParNumero(s.fournisseur, database, address, port, user, pwd);

                // The purchase unit is read from the database list rather than a cache, and only
                // when the product has a positive purchase unit id. Otherwise packaging prints
                // empty.
                UAchat uAchat = null;
                if (p != null && p.IdUniteAchat > 0)
                    uAchat = getDb.GetUniteAchat.GetListeUniteAchat(database, address, true, port, user, pwd).Find(u => u.id == p.IdUniteAchat);

                param.pProductCode = p.numero.ToUpper();

                // Same promotion-window rule as the other builders, based on today's date on this
                // machine.
                if (p.DuPromotion.Date != new DateTime(1, 1, 1).Date)
                {
                    if (DateTime.Now.Date >= p.DuPromotion.Date)
                    {
                        if (p.AuPromotion.Date == new DateTime(1, 1, 1).Date || DateTime.Now.Date <= p.AuPromotion.Date)
                        {
                            //On est en promo
                            param.pEnPromo = true;
                        }
                    }
                }

                // Same stock-number rule as the other builders for stock-generating categories.
                if (cat != null && cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                {
                    //Si on génère le stock a 1 on se base sur le code produit sinon sur le stock.numero
                    param.pProductCode_StockNumber = p.numero.ToUpper();
                    param.pBarCode = p.numero.ToUpper();
                    param.pStockNumber = string.Empty;
                    if (s.numero > 1)
                        param.pProductCode_StockNumber = p.numero.ToUpper() + " / " + s.numero.ToString();

                    if (s.numero > 1) param.pStockNumber = s.numero.ToString();
                    else param.pStockNumber = p.numero.ToUpper();
                    if (s.numero > 1) param.pBarCode = s.numero.ToString();
                }
                else
                {
                    param.pProductCode_StockNumber = p.numero.ToUpper();
                    param.pStockNumber = p.numero.ToUpper();
                    param.pBarCode = p.numero.ToUpper();
                }

                param.pFrenchDescription = p.descriptionFr.ToUpper();
                param.pEnglishDescription = p.descriptionAn.ToUpper();
                if (detail != null)
                {
                    param.pFrenchDescription = detail.Description.ToUpper();
                    param.pEnglishDescription = detail.Description.ToUpper();
                }

                param.pFrenchPrivateBrand = p.marquePriveeFr.ToUpper();
                param.pEnglishPrivateBrand = p.marquePriveeAn.ToUpper();
                if (mu != null)
                {
                    // The language comes from estAnglais here, and the category and packaging
                    // texts below use the same flag.
                    param.pUnitOfMeasure = estAnglais ? mu.CodeAn : mu.Code;
                }

                // Without a location stock, the on-hand quantity is "0.00" and the location stays
                // null.
                param.pOnHandQuantity = locstock == null ? "0.00" : Methodes.DecimalToString(locstock.quantite);
                param.pInitialQuantity = Methodes.DecimalToString(s.quantiteDebut);
                param.pPrice = s.PrixDetail.ToString("C2");
                param.pCost = s.coutAchat.ToString("C2");
                param.pDateExpiration = s.DateExpiration.HasValue == false ? string.Empty : s.DateExpiration.Value.ToShortDateString();

                if (loc != null)
                {
                    param.pLocation = loc.Nom;
                }
                param.pDateOfReceipt = s.dateReception.ToShortDateString();
                if (cat != null) param.pCategory = estAnglais ? cat.DescriptionAn : cat.Description;
                if (fo != null) param.pSupplier = fo.Numero;
                param.pDyeLot = s.lotTeinture.ToUpper();
                param.pLabel = s.etiquette.ToUpper();
                param.pNbrOfBoxPerPallet = s.BoiteParPalette == null ? "0.00" : s.BoiteParPalette.Value.ToString("N2");
                param.pTotalQuantity = Methodes.DecimalToString(s.ContenantTotal);
                param.pWidth = p.Largeur.ToString("N2");
                param.pLength = p.Longueur.ToString("N2");
                param.pCollection = p.Collection == null ? string.Empty : p.Collection.ToUpper();
                param.pNbrOfUnitsPerPackaging = Methodes.DecimalToString(s.NbreUnite);
                param.pStyle = p.Style.ToUpper();
                param.pPackaging = uAchat == null ? string.Empty : estAnglais ? uAchat.descriptionAn.ToUpper() : uAchat.descriptionFr.ToUpper();
                param.pCoutMoyen = p.coutMoyen.ToString("C2");
                param.pCoutPromotion = p.CoutPromotion.ToString("C2");
                // Same promotion-cost fallback, discount rounding and liquidation override as in
                // the other builders, applied in the same order.
                if (p.CoutPromotion <= 0)
                    if (param.pEnPromo)
                        param.pCoutPromotion = s.coutAchat.ToString("C2");
                param.pPrixPromotion = p.PrixPromotion.ToString("C2");
                if (p.EscomptePromotion.HasValue)
                {
                    decimal prixProduit = Convert.ToDecimal(s.PrixDetail);
                    param.pPrixPromotion = Math.Round((prixProduit - (prixProduit * p.EscomptePromotion.Value)), 2, MidpointRounding.AwayFromZero).ToString("C2");
                }
                param.pDebutPromotion = p.DuPromotion == DateTime.MinValue ? string.Empty : p.DuPromotion.ToShortDateString();
                param.pFinPromotion = p.AuPromotion == DateTime.MinValue ? string.Empty : p.AuPromotion.ToShortDateString();
                param.pFinCoutantPromotion = p.FinPromoCoutant == null ? string.Empty : p.FinPromoCoutant.Value.ToShortDateString();
                param.pCup = p.CUP;
                if (detail?.Piece != null) param.pPieces = detail.Piece;


                if (s.PrixLiquidation != null)
                {
                    if (s.PrixLiquidation > 0)
                    {
                        param.pEnPromo = true;
                        param.pPrixPromotion = s.PrixLiquidation.Value.ToString("C2");
                    }

                }

                // A blank URL handle leaves pURL null, so QR codes use their bound parameter.
                if (!string.IsNullOrWhiteSpace(s.UrlHandle)) param.pURL = s.UrlHandle;

                param.pBonDeCommande = s.bonCommande;
                param.pPrix1 = p.Prix1.ToString("C2");
                param.pPrix2 = p.Prix2.ToString("C2");
                param.pPrix3 = p.Prix3.ToString("C2");
                param.pCodeHS = p.CodeHS;
                param.pCouvrance = Methodes.DecimalToString(p.Couvrance ?? 0);
                param.pFacteurProcede = Methodes.DecimalToString(p.FacteurMultipleProcede ?? 0);
                param.pEssence = p.Essence;
                param.pGrade = p.Grade;
                param.pModele = p.Modele;
                param.pSurface = p.Surface;
                param.pAttache = p.Attache;
                param.pEtat = p.Etat;
                param.pPDSF = (p.PDSF ?? 0).ToString("C2");
                param.pEpaisseur = Methodes.DecimalToString(p.Epaisseur ?? 0);

                // The tally and process reads use their own connection built from the database,
                // address, port and credentials, separate from the lookups above.
                GetDatabase2 db2 = new GetDatabase2();
                Connexion MyConnexion = new Connexion(database, address, true, port, user, pwd);
                MyConnexion.MySqlCommande.Connection.Open();
                // Both reads run on the command of the connection opened just above. It is closed
                // and disposed before the lists are formatted.
                var tally = db2.GetStock.GetLstTallyParIdStock(MyConnexion.MySqlCommande, s.id);
                var lstProcedesFabrication = db2.GetFabrication.GetLstProcedesFabricationParIdStockComplete(MyConnexion.MySqlCommande, s.id);
                MyConnexion.MySqlCommande.Connection.Close();
                MyConnexion.Dispose();

                if (tally != null && tally.Count > 0)
                {
                    // Same tally format: uppercased descriptions, each followed by a line break,
                    // and null when there are none.
                    tally.ForEach(t => { param.pTally += $"{(t.Description ?? string.Empty).ToUpper() }{Environment.NewLine}"; });
                }


                if (lstProcedesFabrication != null && lstProcedesFabrication.Count > 0)
                {
                    // Same join: uppercased codes separated by semicolons, with an empty first
                    // code dropped and the field left null when there are no processes.
                    param.pProcedeFabrication = string.Empty;
                    lstProcedesFabrication.ForEach(pf =>
                    {
                        if (string.IsNullOrEmpty(param.pProcedeFabrication))
                        {
                            param.pProcedeFabrication = $"{(pf.Code ?? string.Empty).ToUpper() }";
                        }
                        else
                        {
                            param.pProcedeFabrication += $";{(pf.Code ?? string.Empty).ToUpper() }";
                        }
                    });
                }

                return param;
            }
        }
        #endregion
    }
}
