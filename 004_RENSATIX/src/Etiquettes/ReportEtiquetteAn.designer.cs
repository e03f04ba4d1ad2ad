using System.ComponentModel;
using DevExpress.XtraReports.UI;

namespace RENSATIX.Etiquettes
{
    partial class ReportEtiquetteAn
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        private void InitializeComponent()
        {
            DevExpress.XtraReports.UI.XRWatermark watermark1 = new DevExpress.XtraReports.UI.XRWatermark();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.pProductCode = new DevExpress.XtraReports.Parameters.Parameter();
            this.pStockNumber = new DevExpress.XtraReports.Parameters.Parameter();
            this.pProductCodeStockNumber = new DevExpress.XtraReports.Parameters.Parameter();
            this.pFrenchDescription = new DevExpress.XtraReports.Parameters.Parameter();
            this.pEnglishDescription = new DevExpress.XtraReports.Parameters.Parameter();
            this.pUnitOfMeasure = new DevExpress.XtraReports.Parameters.Parameter();
            this.pFrenchPrivateBrand = new DevExpress.XtraReports.Parameters.Parameter();
            this.pEnglishPrivateBrand = new DevExpress.XtraReports.Parameters.Parameter();
            this.pOnHandQuantity = new DevExpress.XtraReports.Parameters.Parameter();
            this.pInitialQuantity = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPrice = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCost = new DevExpress.XtraReports.Parameters.Parameter();
            this.pLocation = new DevExpress.XtraReports.Parameters.Parameter();
            this.pBarCode = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDateOfReceipt = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCategory = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSupplier = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDyeLot = new DevExpress.XtraReports.Parameters.Parameter();
            this.pLabel = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTotalQuantity = new DevExpress.XtraReports.Parameters.Parameter();
            this.pStyle = new DevExpress.XtraReports.Parameters.Parameter();
            this.pNoOfUnitsPerPackage = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPackaging = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCollection = new DevExpress.XtraReports.Parameters.Parameter();
            this.pWidth = new DevExpress.XtraReports.Parameters.Parameter();
            this.pLength = new DevExpress.XtraReports.Parameters.Parameter();
            this.pNoOfBoxPerPallet = new DevExpress.XtraReports.Parameters.Parameter();
            this.pAverageCost = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPromotionCost = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPromotionPrice = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPromotionStart = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPromotionEnd = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPromotionCostEnd = new DevExpress.XtraReports.Parameters.Parameter();
            this.pUPC = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPieces = new DevExpress.XtraReports.Parameters.Parameter();
            this.pInPromotion = new DevExpress.XtraReports.Parameters.Parameter();
            this.pExpirationDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.pUrlBarCode = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPrice1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPrice2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPrice3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pHSCode = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCoverage = new DevExpress.XtraReports.Parameters.Parameter();
            this.pProcessFactor = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSpecies = new DevExpress.XtraReports.Parameters.Parameter();
            this.pGrade = new DevExpress.XtraReports.Parameters.Parameter();
            this.pModel = new DevExpress.XtraReports.Parameters.Parameter();
            this.pSurface = new DevExpress.XtraReports.Parameters.Parameter();
            this.pFastener = new DevExpress.XtraReports.Parameters.Parameter();
            this.pState = new DevExpress.XtraReports.Parameters.Parameter();
            this.pMSRP = new DevExpress.XtraReports.Parameters.Parameter();
            this.pThickness = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTally = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTransactionReference = new DevExpress.XtraReports.Parameters.Parameter();
            this.pTransactionCustomer = new DevExpress.XtraReports.Parameters.Parameter();
            this.pManufacturingProcesses = new DevExpress.XtraReports.Parameters.Parameter();
            this.pPurchaseOrder = new DevExpress.XtraReports.Parameters.Parameter();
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
            // pProductCode
            // 
            this.pProductCode.Description = "Product Code";
            this.pProductCode.Name = "pProductCode";
            // 
            // pStockNumber
            // 
            this.pStockNumber.Description = "Stock number";
            this.pStockNumber.Name = "pStockNumber";
            // 
            // pProductCodeStockNumber
            // 
            this.pProductCodeStockNumber.Description = "Product code / stock number";
            this.pProductCodeStockNumber.Name = "pProductCodeStockNumber";
            // 
            // pFrenchDescription
            // 
            this.pFrenchDescription.Description = "French description";
            this.pFrenchDescription.Name = "pFrenchDescription";
            // 
            // pEnglishDescription
            // 
            this.pEnglishDescription.Description = "English description";
            this.pEnglishDescription.Name = "pEnglishDescription";
            this.pEnglishDescription.ValueInfo = "0";
            // 
            // pUnitOfMeasure
            // 
            this.pUnitOfMeasure.Description = "Unit of measure";
            this.pUnitOfMeasure.Name = "pUnitOfMeasure";
            this.pUnitOfMeasure.ValueInfo = "0";
            // 
            // pFrenchPrivateBrand
            // 
            this.pFrenchPrivateBrand.Description = "French private brand";
            this.pFrenchPrivateBrand.Name = "pFrenchPrivateBrand";
            // 
            // pEnglishPrivateBrand
            // 
            this.pEnglishPrivateBrand.Description = "English private brand";
            this.pEnglishPrivateBrand.Name = "pEnglishPrivateBrand";
            // 
            // pOnHandQuantity
            // 
            this.pOnHandQuantity.Description = "On hand quantity";
            this.pOnHandQuantity.Name = "pOnHandQuantity";
            // 
            // pInitialQuantity
            // 
            this.pInitialQuantity.Description = "Initial quantity";
            this.pInitialQuantity.Name = "pInitialQuantity";
            // 
            // pPrice
            // 
            this.pPrice.Description = "Price";
            this.pPrice.Name = "pPrice";
            // 
            // pCost
            // 
            this.pCost.Description = "Cost";
            this.pCost.Name = "pCost";
            // 
            // pLocation
            // 
            this.pLocation.Description = "Location";
            this.pLocation.Name = "pLocation";
            this.pLocation.ValueInfo = "0";
            // 
            // pBarCode
            // 
            this.pBarCode.Description = "Bar code";
            this.pBarCode.Name = "pBarCode";
            // 
            // pDateOfReceipt
            // 
            this.pDateOfReceipt.Description = "Date of receipt";
            this.pDateOfReceipt.Name = "pDateOfReceipt";
            this.pDateOfReceipt.ValueInfo = "0";
            // 
            // pCategory
            // 
            this.pCategory.Description = "Category";
            this.pCategory.Name = "pCategory";
            // 
            // pSupplier
            // 
            this.pSupplier.Description = "Supplier";
            this.pSupplier.Name = "pSupplier";
            // 
            // pDyeLot
            // 
            this.pDyeLot.Description = "Dye lot";
            this.pDyeLot.Name = "pDyeLot";
            // 
            // pLabel
            // 
            this.pLabel.Description = "Label";
            this.pLabel.Name = "pLabel";
            // 
            // pTotalQuantity
            // 
            this.pTotalQuantity.Description = "Total quantity";
            this.pTotalQuantity.Name = "pTotalQuantity";
            // 
            // pStyle
            // 
            this.pStyle.Description = "Style";
            this.pStyle.Name = "pStyle";
            // 
            // pNoOfUnitsPerPackage
            // 
            this.pNoOfUnitsPerPackage.Description = "Number of units per package";
            this.pNoOfUnitsPerPackage.Name = "pNoOfUnitsPerPackage";
            // 
            // pPackaging
            // 
            this.pPackaging.Description = "Packaging";
            this.pPackaging.Name = "pPackaging";
            // 
            // pCollection
            // 
            this.pCollection.Description = "Collection";
            this.pCollection.Name = "pCollection";
            // 
            // pWidth
            // 
            this.pWidth.Description = "Width";
            this.pWidth.Name = "pWidth";
            // 
            // pLength
            // 
            this.pLength.Description = "Length";
            this.pLength.Name = "pLength";
            // 
            // pNoOfBoxPerPallet
            // 
            this.pNoOfBoxPerPallet.Description = "Number of box(es) per pallet";
            this.pNoOfBoxPerPallet.Name = "pNoOfBoxPerPallet";
            // 
            // pAverageCost
            // 
            this.pAverageCost.Description = "Average cost";
            this.pAverageCost.Name = "pAverageCost";
            // 
            // pPromotionCost
            // 
            this.pPromotionCost.Description = "Promotion cost";
            this.pPromotionCost.Name = "pPromotionCost";
            this.pPromotionCost.ValueInfo = "0";
            // 
            // pPromotionPrice
            // 
            this.pPromotionPrice.Description = "Promotion selling price";
            this.pPromotionPrice.Name = "pPromotionPrice";
            // 
            // pPromotionStart
            // 
            this.pPromotionStart.Description = "Start of the promotion";
            this.pPromotionStart.Name = "pPromotionStart";
            // 
            // pPromotionEnd
            // 
            this.pPromotionEnd.Description = "End of the promotion";
            this.pPromotionEnd.Name = "pPromotionEnd";
            this.pPromotionEnd.ValueInfo = "0";
            // 
            // pPromotionCostEnd
            // 
            this.pPromotionCostEnd.Description = "End on the promotion costs";
            this.pPromotionCostEnd.Name = "pPromotionCostEnd";
            // 
            // pUPC
            // 
            this.pUPC.Description = "UPC";
            this.pUPC.Name = "pUPC";
            // 
            // pPieces
            // 
            this.pPieces.Description = "Pieces (Use on reception only)";
            this.pPieces.Name = "pPieces";
            // 
            // pInPromotion
            // 
            this.pInPromotion.Description = "In promotion";
            this.pInPromotion.Name = "pInPromotion";
            this.pInPromotion.Type = typeof(bool);
            this.pInPromotion.ValueInfo = "False";
            // 
            // pExpirationDate
            // 
            this.pExpirationDate.Description = "Expiration date";
            this.pExpirationDate.Name = "pExpirationDate";
            // 
            // pUrlBarCode
            // 
            this.pUrlBarCode.Description = "URL bar code";
            this.pUrlBarCode.Name = "pUrlBarCode";
            // 
            // pPrice1
            // 
            this.pPrice1.Description = "Price 1";
            this.pPrice1.Name = "pPrice1";
            // 
            // pPrice2
            // 
            this.pPrice2.Description = "Price 2";
            this.pPrice2.Name = "pPrice2";
            // 
            // pPrice3
            // 
            this.pPrice3.Description = "Price 3";
            this.pPrice3.Name = "pPrice3";
            this.pPrice3.Type = typeof(int);
            this.pPrice3.ValueInfo = "0";
            // 
            // pHSCode
            // 
            this.pHSCode.Description = "HS Code";
            this.pHSCode.Name = "pHSCode";
            // 
            // pCoverage
            // 
            this.pCoverage.Description = "Coverage";
            this.pCoverage.Name = "pCoverage";
            // 
            // pProcessFactor
            // 
            this.pProcessFactor.Description = "Process factor";
            this.pProcessFactor.Name = "pProcessFactor";
            // 
            // pSpecies
            // 
            this.pSpecies.Description = "Species";
            this.pSpecies.Name = "pSpecies";
            // 
            // pGrade
            // 
            this.pGrade.Description = "Grade";
            this.pGrade.Name = "pGrade";
            // 
            // pModel
            // 
            this.pModel.Description = "Model";
            this.pModel.Name = "pModel";
            // 
            // pSurface
            // 
            this.pSurface.Description = "Surface";
            this.pSurface.Name = "pSurface";
            this.pSurface.Type = typeof(int);
            this.pSurface.ValueInfo = "0";
            // 
            // pFastener
            // 
            this.pFastener.Description = "Fastener";
            this.pFastener.Name = "pFastener";
            // 
            // pState
            // 
            this.pState.Description = "State";
            this.pState.Name = "pState";
            // 
            // pMSRP
            // 
            this.pMSRP.Description = "Parameter1";
            this.pMSRP.Name = "pMSRP";
            // 
            // pThickness
            // 
            this.pThickness.Description = "Thickness";
            this.pThickness.Name = "pThickness";
            // 
            // pTally
            // 
            this.pTally.Description = "Tally";
            this.pTally.Name = "pTally";
            // 
            // pTransactionReference
            // 
            this.pTransactionReference.Description = "Transaction reference";
            this.pTransactionReference.Name = "pTransactionReference";
            // 
            // pTransactionCustomer
            // 
            this.pTransactionCustomer.Description = "Transaction customer";
            this.pTransactionCustomer.Name = "pTransactionCustomer";
            // 
            // pManufacturingProcesses
            // 
            this.pManufacturingProcesses.Description = "Manufacturing processes";
            this.pManufacturingProcesses.Name = "pManufacturingProcesses";
            // 
            // pPurchaseOrder
            // 
            this.pPurchaseOrder.Description = "Purchase order #";
            this.pPurchaseOrder.Name = "pPurchaseOrder";
            // 
            // ReportEtiquetteAn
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
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pProductCode, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPrice1, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPrice2, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPrice3, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pStockNumber, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pProductCodeStockNumber, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pFrenchDescription, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pEnglishDescription, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pUnitOfMeasure, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pFrenchPrivateBrand, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pEnglishPrivateBrand, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pOnHandQuantity, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pInitialQuantity, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPrice, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pCost, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pLocation, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pBarCode, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pDateOfReceipt, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pCategory, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pSupplier, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pDyeLot, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pLabel, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pTotalQuantity, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pStyle, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pNoOfUnitsPerPackage, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPackaging, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pCollection, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pWidth, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pLength, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pNoOfBoxPerPallet, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pAverageCost, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPromotionCost, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPromotionPrice, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPromotionStart, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPromotionEnd, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPromotionCostEnd, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pUPC, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pPieces, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pInPromotion, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pExpirationDate, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pUrlBarCode, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pHSCode, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pCoverage, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pProcessFactor, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pSpecies, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pGrade, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pModel, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pSurface, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pFastener, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pState, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pMSRP, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pThickness, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pTally, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pTransactionReference, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pTransactionCustomer, DevExpress.XtraReports.Parameters.Orientation.Horizontal)});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.pProductCode,
            this.pPrice1,
            this.pPrice2,
            this.pPrice3,
            this.pStockNumber,
            this.pProductCodeStockNumber,
            this.pFrenchDescription,
            this.pEnglishDescription,
            this.pUnitOfMeasure,
            this.pFrenchPrivateBrand,
            this.pEnglishPrivateBrand,
            this.pOnHandQuantity,
            this.pInitialQuantity,
            this.pPrice,
            this.pCost,
            this.pLocation,
            this.pBarCode,
            this.pDateOfReceipt,
            this.pCategory,
            this.pSupplier,
            this.pDyeLot,
            this.pLabel,
            this.pTotalQuantity,
            this.pStyle,
            this.pNoOfUnitsPerPackage,
            this.pPackaging,
            this.pCollection,
            this.pWidth,
            this.pLength,
            this.pNoOfBoxPerPallet,
            this.pAverageCost,
            this.pPromotionCost,
            this.pPromotionPrice,
            this.pPromotionStart,
            this.pPromotionEnd,
            this.pPromotionCostEnd,
            this.pUPC,
            this.pPieces,
            this.pInPromotion,
            this.pExpirationDate,
            this.pUrlBarCode,
            this.pHSCode,
            this.pCoverage,
            this.pProcessFactor,
            this.pSpecies,
            this.pGrade,
            this.pModel,
            this.pSurface,
            this.pFastener,
            this.pState,
            this.pMSRP,
            this.pThickness,
            this.pTally,
            this.pTransactionReference,
            this.pTransactionCustomer,
            this.pManufacturingProcesses,
            this.pPurchaseOrder});
            this.Version = "24.2";
            watermark1.Id = "Watermark1";
            this.Watermarks.AddRange(new DevExpress.XtraPrinting.Drawing.Watermark[] {
            watermark1});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.Parameters.Parameter pProductCode;
        private DevExpress.XtraReports.Parameters.Parameter pStockNumber;
        private DevExpress.XtraReports.Parameters.Parameter pProductCodeStockNumber;
        private DevExpress.XtraReports.Parameters.Parameter pFrenchDescription;
        private DevExpress.XtraReports.Parameters.Parameter pEnglishDescription;
        private DevExpress.XtraReports.Parameters.Parameter pUnitOfMeasure;
        private DevExpress.XtraReports.Parameters.Parameter pFrenchPrivateBrand;
        private DevExpress.XtraReports.Parameters.Parameter pEnglishPrivateBrand;
        private DevExpress.XtraReports.Parameters.Parameter pOnHandQuantity;
        private DevExpress.XtraReports.Parameters.Parameter pInitialQuantity;
        private DevExpress.XtraReports.Parameters.Parameter pPrice;
        private DevExpress.XtraReports.Parameters.Parameter pCost;
        private DevExpress.XtraReports.Parameters.Parameter pLocation;
        private DevExpress.XtraReports.Parameters.Parameter pBarCode;
        private DevExpress.XtraReports.Parameters.Parameter pDateOfReceipt;
        private DevExpress.XtraReports.Parameters.Parameter pCategory;
        private DevExpress.XtraReports.Parameters.Parameter pSupplier;
        private DevExpress.XtraReports.Parameters.Parameter pDyeLot;
        private DevExpress.XtraReports.Parameters.Parameter pLabel;
        private DevExpress.XtraReports.Parameters.Parameter pTotalQuantity;
        private DevExpress.XtraReports.Parameters.Parameter pStyle;
        private DevExpress.XtraReports.Parameters.Parameter pNoOfUnitsPerPackage;
        private DevExpress.XtraReports.Parameters.Parameter pPackaging;
        private DevExpress.XtraReports.Parameters.Parameter pCollection;
        private DevExpress.XtraReports.Parameters.Parameter pWidth;
        private DevExpress.XtraReports.Parameters.Parameter pLength;
        private DevExpress.XtraReports.Parameters.Parameter pNoOfBoxPerPallet;
        private DevExpress.XtraReports.Parameters.Parameter pAverageCost;
        private DevExpress.XtraReports.Parameters.Parameter pPromotionCost;
        private DevExpress.XtraReports.Parameters.Parameter pPromotionPrice;
        private DevExpress.XtraReports.Parameters.Parameter pPromotionStart;
        private DevExpress.XtraReports.Parameters.Parameter pPromotionEnd;
        private DevExpress.XtraReports.Parameters.Parameter pPromotionCostEnd;
        private DevExpress.XtraReports.Parameters.Parameter pUPC;
        private DevExpress.XtraReports.Parameters.Parameter pPieces;
        private DevExpress.XtraReports.Parameters.Parameter pInPromotion;
        private DevExpress.XtraReports.Parameters.Parameter pExpirationDate;
        private DevExpress.XtraReports.Parameters.Parameter pUrlBarCode;
        private DevExpress.XtraReports.Parameters.Parameter pPrice1;
        private DevExpress.XtraReports.Parameters.Parameter pPrice2;
        private DevExpress.XtraReports.Parameters.Parameter pPrice3;
        private DevExpress.XtraReports.Parameters.Parameter pHSCode;
        private DevExpress.XtraReports.Parameters.Parameter pCoverage;
        private DevExpress.XtraReports.Parameters.Parameter pProcessFactor;
        private DevExpress.XtraReports.Parameters.Parameter pSpecies;
        private DevExpress.XtraReports.Parameters.Parameter pGrade;
        private DevExpress.XtraReports.Parameters.Parameter pModel;
        private DevExpress.XtraReports.Parameters.Parameter pSurface;
        private DevExpress.XtraReports.Parameters.Parameter pFastener;
        private DevExpress.XtraReports.Parameters.Parameter pState;
        private DevExpress.XtraReports.Parameters.Parameter pMSRP;
        private DevExpress.XtraReports.Parameters.Parameter pThickness;
        private DevExpress.XtraReports.Parameters.Parameter pTally;
        private DevExpress.XtraReports.Parameters.Parameter pTransactionReference;
        private DevExpress.XtraReports.Parameters.Parameter pTransactionCustomer;
        private DevExpress.XtraReports.Parameters.Parameter pManufacturingProcesses;
        private DevExpress.XtraReports.Parameters.Parameter pPurchaseOrder;
    }
}
