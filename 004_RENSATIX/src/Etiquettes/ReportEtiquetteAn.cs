/*
 * Fills a DevExpress label report from a ReportEtiquette.Parameter object and re-encodes its
 * barcode controls just before the detail band prints. Both constructors only store a parameter
 * object in param; its values reach the report parameters only when setModele or setParam runs.
 * Detail_BeforePrint then reads the report parameter values, plus param.pURL directly, to set each
 * barcode's text and symbology. Callers should therefore load values through setParam, or call
 * setModele after construction, before CreateDocument or a preview, or barcodes keep their
 * designer text.
 */
using System;
using System.Linq;
using DevExpress.XtraPrinting.BarCode;

namespace RENSATIX.Etiquettes
{
    public partial class ReportEtiquetteAn : DevExpress.XtraReports.UI.XtraReport
    {

        public float height;
        public float width;

        /// <summary>
        /// Parameter set shared by setModele, which copies it into the report parameters, and
        /// Detail_BeforePrint, which reads its pURL. If it is null, both methods throw
        /// NullReferenceException.
        /// </summary>
        ReportEtiquette.Parameter param;
        /// <summary>
        /// Sizing constructor: cm and mm both select tenths of a millimetre, pouce selects
        /// hundredths of an inch, and any other dimension keeps the unit set by
        /// InitializeComponent.
        /// </summary>
        public ReportEtiquetteAn(int height, int width, ModeleEtiquette.Dimension dim, ReportEtiquette.Parameter parametre)
        {
            InitializeComponent();
            if (dim == ModeleEtiquette.Dimension.cm)
            {
                ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            }
            else if (dim == ModeleEtiquette.Dimension.mm)
            {
                ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            }
            else if (dim == ModeleEtiquette.Dimension.pouce)
            {
                ReportUnit = DevExpress.XtraReports.UI.ReportUnit.HundredthsOfAnInch;
            }
            // Set after ReportUnit so the numbers are read in the new unit. For example, mm with
            // height 300 gives a 30 mm detail band, while pouce with 300 gives 3 inches.
            Detail.HeightF = height;
            PageWidth = width;
            // Stored only; nothing is copied into the report parameters until setModele runs.
            param = parametre;
        }

        /// <summary>
        /// Preview constructor that builds a sample parameter set. Some texts depend on
        /// Langue.IsAnglais at construction time, and the dates are taken from today, today plus
        /// one day and today plus seven days.
        /// </summary>
        public ReportEtiquetteAn()
        {
            InitializeComponent();
            param = new ReportEtiquette.Parameter(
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
                Langue.IsAnglais() ? "Kitchen" : "Cuisine",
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
                "5475-1"
                );
        }

        /// <summary>
        /// Applies the paper kind and orientation, then rebuilds the document so an open preview
        /// shows the new page layout.
        /// </summary>
        public void TriggerPageSettingsChanged(DevExpress.Drawing.Printing.DXPaperKind paperKind, bool landscape)
        {
            PaperKind = paperKind;
            Landscape = landscape;
            CreateDocument();
        }

        public void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
            }
        }

        /// <summary>
        /// Copies param into the report parameters one field at a time; several French-named fields
        /// map to English-named parameters, for example pCoutMoyen to pAverageCost and pPDSF to
        /// pMSRP. It must run before printing because Detail_BeforePrint reads these parameter
        /// values, not param, for barcode text.
        /// </summary>
        public void setModele()
        {
            pProductCode.Value = param.pProductCode;
            pStockNumber.Value = param.pStockNumber;
            pProductCodeStockNumber.Value = param.pProductCode_StockNumber;
            pFrenchDescription.Value = param.pFrenchDescription;
            pEnglishDescription.Value = param.pEnglishDescription;
            pUnitOfMeasure.Value = param.pUnitOfMeasure;
            pFrenchPrivateBrand.Value = param.pFrenchPrivateBrand;
            pEnglishPrivateBrand.Value = param.pEnglishPrivateBrand;
            pOnHandQuantity.Value = param.pOnHandQuantity;
            pInitialQuantity.Value = param.pInitialQuantity;
            pPrice.Value = param.pPrice;
            pCost.Value = param.pCost;
            pLocation.Value = param.pLocation;
            pBarCode.Value = param.pBarCode;
            pDateOfReceipt.Value = param.pDateOfReceipt;
            pCategory.Value = param.pCategory;
            pSupplier.Value = param.pSupplier;
            pDyeLot.Value = param.pDyeLot;
            pLabel.Value = param.pLabel;
            pCollection.Value = param.pCollection;
            pNoOfUnitsPerPackage.Value = param.pNbrOfUnitsPerPackaging;
            pNoOfBoxPerPallet.Value = param.pNbrOfBoxPerPallet;
            pWidth.Value = param.pWidth;
            pLength.Value = param.pLength;
            pPackaging.Value = param.pPackaging;
            pStyle.Value = param.pStyle;
            pTotalQuantity.Value = param.pTotalQuantity;
            pAverageCost.Value = param.pCoutMoyen;
            pPromotionCost.Value = param.pCoutPromotion;
            pPromotionPrice.Value = param.pPrixPromotion;
            pPromotionCostEnd.Value = param.pFinCoutantPromotion;
            pPromotionStart.Value = param.pDebutPromotion;
            pPromotionEnd.Value = param.pFinPromotion;
            pUPC.Value = param.pCup;
            pPieces.Value = param.pPieces;
            pInPromotion.Value = param.pEnPromo;
            pExpirationDate.Value = param.pDateExpiration;
            pUrlBarCode.Value = param.pURL;
            pPrice1.Value = param.pPrix1;
            pPrice2.Value = param.pPrix2;
            pPrice3.Value = param.pPrix3;
            pHSCode.Value = param.pCodeHS;
            pCoverage.Value = param.pCouvrance;
            pProcessFactor.Value = param.pFacteurProcede;
            pSpecies.Value = param.pEssence;
            pGrade.Value = param.pGrade;
            pModel.Value = param.pModele;
            pSurface.Value = param.pModele;
            pFastener.Value = param.pAttache;
            pState.Value = param.pEtat;
            pTally.Value = param.pTally;
            pMSRP.Value = param.pPDSF;
            pThickness.Value = param.pEpaisseur;
            pTransactionCustomer.Value = param.pClientTransaction;
            pTransactionReference.Value = param.pReferenceTransaction;
            pManufacturingProcesses.Value = param.pProcedeFabrication;
        }

        /// <summary>
        /// Replaces the stored set and copies it into the report parameters at once, so param and
        /// the report parameters stay in step.
        /// </summary>
        public void setParam(ReportEtiquette.Parameter p)
        {
            param = p;
            setModele();
        }

        /// <summary>
        /// Gives callers access to the private detail band defined in the designer file.
        /// </summary>
        public DevExpress.XtraReports.UI.DetailBand GetDetail()
        {
            return Detail;
        }

        /// <summary>
        /// Attached to Detail.BeforePrint in InitializeComponent, so it runs before each print of
        /// the detail band. QR codes get the URL or a bound parameter value, DataMatrix codes are
        /// left as designed, and every other barcode is switched to Code 39, with Code 39 Extended
        /// as the fallback.
        /// </summary>
        private void Detail_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Collects every XRBarCode in the report, not just the ones in Detail.
            var crbs = AllControls<DevExpress.XtraReports.UI.XRBarCode>();
            foreach (var crb in crbs)
            {
                var crbTmp = crb;
                if (crbTmp != null)
                {
                    if (crbTmp.Symbology is QRCodeGenerator)
                    {
                        // A non-blank URL takes priority over the binding. An empty or whitespace
                        // URL falls through to the binding lookup.
                        if (!string.IsNullOrWhiteSpace(param.pURL)) crbTmp.Text = param.pURL;
                        else
                        {
                            // Only the first expression binding is examined, and the source
                            // parameter is chosen by substring. pProductCodeStockNumber is tested
                            // before pProductCode because the longer name contains the shorter
                            // one; an expression naming pProductCodeStockNumber would otherwise
                            // match pProductCode and print only the product code. The same holds
                            // for pCodeProduitEtNumeroStock and pCodeProduit.
                            if (crbTmp.ExpressionBindings.Count > 0)
                            {
                                var binding = crbTmp.ExpressionBindings[0];
                                if (binding.Expression.Contains("pBarCode") || binding.Expression.Contains("pCodeBarre"))
                                {
                                    // A null parameter value leaves the barcode's current text
                                    // unchanged.
                                    if (pBarCode.Value != null) crbTmp.Text = Convert.ToString(pBarCode.Value);
                                }
                                else if (binding.Expression.Contains("pUPC") || binding.Expression.Contains("pCUP"))
                                {
                                    if (pUPC.Value != null) crbTmp.Text = Convert.ToString(pUPC.Value);
                                }
                                else if (binding.Expression.Contains("pProductCodeStockNumber") || binding.Expression.Contains("pCodeProduitEtNumeroStock"))
                                {
                                    if (pProductCodeStockNumber.Value != null) crbTmp.Text = Convert.ToString(pProductCodeStockNumber.Value);
                                }
                                else if (binding.Expression.Contains("pProductCode") || binding.Expression.Contains("pCodeProduit"))
                                {
                                    if (pProductCode.Value != null) crbTmp.Text = Convert.ToString(pProductCode.Value);
                                }
                                else if (binding.Expression.Contains("pStockNumber") || binding.Expression.Contains("pNumeroStock"))
                                {
                                    if (pStockNumber.Value != null) crbTmp.Text = Convert.ToString(pStockNumber.Value);
                                }
                            }
                        }
                    }
                    else if (crbTmp.Symbology is DataMatrixGenerator || crbTmp.Symbology is DataMatrixGS1Generator)
                    {
                        // DataMatrix and GS1 DataMatrix controls keep their designed symbology,
                        // text and module.
                        continue;
                    }
                    else
                    {
                        // Captures the designed bar width and turns off automatic sizing so that
                        // width is used first. mod is reapplied below whenever a fallback resets
                        // the control.
                        var mod = crbTmp.Module;
                        crbTmp.AutoModule = false;
                        crbTmp.Module = mod;

                        // Same substring lookup as the QR branch, with the same longest-name-first
                        // order.
                        if (crbTmp.ExpressionBindings.Count > 0)
                        {
                            var binding = crbTmp.ExpressionBindings[0];
                            if (binding.Expression.Contains("pBarCode") || binding.Expression.Contains("pCodeBarre"))
                            {
                                if (pBarCode.Value != null) crbTmp.Text = Convert.ToString(pBarCode.Value);
                            }
                            else if (binding.Expression.Contains("pUPC") || binding.Expression.Contains("pCUP"))
                            {
                                if (pUPC.Value != null) crbTmp.Text = Convert.ToString(pUPC.Value);
                            }
                            else if (binding.Expression.Contains("pProductCodeStockNumber") || binding.Expression.Contains("pCodeProduitEtNumeroStock"))
                            {
                                if (pProductCodeStockNumber.Value != null) crbTmp.Text = Convert.ToString(pProductCodeStockNumber.Value);
                            }
                            else if (binding.Expression.Contains("pProductCode") || binding.Expression.Contains("pCodeProduit"))
                            {
                                if (pProductCode.Value != null) crbTmp.Text = Convert.ToString(pProductCode.Value);
                            }
                            else if (binding.Expression.Contains("pStockNumber") || binding.Expression.Contains("pNumeroStock"))
                            {
                                if (pStockNumber.Value != null) crbTmp.Text = Convert.ToString(pStockNumber.Value);
                            }
                        }

                        // The symbology is replaced after the text is set, so Validate checks the
                        // new text against Code 39 without a check character.
                        crbTmp.Symbology = new Code39Generator();
                        crbTmp.Symbology.CalcCheckSum = false;
                        var error = crbTmp.Validate();
                        if (error != BarCodeError.NoError)
                        {
                            // When the only problem is that the bars do not fit, automatic module
                            // sizing is tried so the library can narrow them, and the result is
                            // validated again.
                            if (error == BarCodeError.ControlBoundsTooSmall)
                            {
                                crbTmp.AutoModule = true;
                                error = crbTmp.Validate();
                            }
                            // Any remaining error, including one that was never a size problem,
                            // resets the fixed module and retries with Code 39 Extended, which
                            // covers the full ASCII set.
                            if (error != BarCodeError.NoError)
                            {
                                crbTmp.AutoModule = false;
                                crbTmp.Module = mod;
                                crbTmp.Symbology = new Code39ExtendedGenerator();
                                crbTmp.Symbology.CalcCheckSum = false;
                                error = crbTmp.Validate();
                                // With the extended symbology, a too-small result turns on
                                // automatic sizing without a further check. Any other error keeps
                                // the fixed module, and the barcode prints in that state.
                                if (error == BarCodeError.ControlBoundsTooSmall)
                                {
                                    crbTmp.AutoModule = true;
                                }
                                else
                                {
                                    crbTmp.AutoModule = false;
                                    crbTmp.Module = mod;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
