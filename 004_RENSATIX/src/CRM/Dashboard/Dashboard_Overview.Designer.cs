namespace RENSATIX.CRM.Dashboard
{
    partial class Dashboard_Overview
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

        #region Designer generated code

        private void InitializeComponent()
        {
            DevExpress.DashboardCommon.Measure measureNouveauxClients = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measureNouveauxClientsAnterieurs = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card cardNouveauxClients = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate layoutNouveauxClients = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Dimension dimJourDuMois = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measureNbreClients = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.RunningTotalCalculation runningTotalCalculation = new DevExpress.DashboardCommon.RunningTotalCalculation();
            DevExpress.DashboardCommon.ChartWindowDefinition chartWindowDefinition = new DevExpress.DashboardCommon.ChartWindowDefinition();
            DevExpress.DashboardCommon.Dimension dimPeriode = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.ChartPane paneNouveauxClients = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries seriesNouveauxClients = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Measure measureTransactions = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measureTransactionsAnterieures = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card cardTransactions = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate layoutTransactions = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measurePrcSoumissions = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measurePrcSoumissionsAnterieur = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card cardPrcSoumissions = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate layoutPrcSoumissions = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Dimension dimArguments = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measureNbreTransactions = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measureNombre = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimStatut = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.ChartPane paneAppels = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries seriesAppels = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Measure measureVentes = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card cardVentes = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate layoutVentes = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measureCout = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card cardCout = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate layoutCout = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measureProfit = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card cardProfit = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate layoutProfit = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measureMajoration = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.CardWindowDefinition cardWindowMajoration = new DevExpress.DashboardCommon.CardWindowDefinition();
            DevExpress.DashboardCommon.Card cardMajoration = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate layoutMajoration = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measureProfitBrut = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.CardWindowDefinition cardWindowProfitBrut = new DevExpress.DashboardCommon.CardWindowDefinition();
            DevExpress.DashboardCommon.Card cardProfitBrut = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate layoutProfitBrut = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Dimension dimSuccursale = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measureVentesSuccursale = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimGroupe = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.PivotItemFormatRule formatRuleRangeBar = new DevExpress.DashboardCommon.PivotItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionColorRangeBar conditionRangeBar = new DevExpress.DashboardCommon.FormatConditionColorRangeBar();
            DevExpress.DashboardCommon.RangeInfo rangeRouge = new DevExpress.DashboardCommon.RangeInfo();
            DevExpress.DashboardCommon.BarStyleSettings styleRouge = new DevExpress.DashboardCommon.BarStyleSettings();
            DevExpress.DashboardCommon.RangeInfo rangeJaune = new DevExpress.DashboardCommon.RangeInfo();
            DevExpress.DashboardCommon.BarStyleSettings styleJaune = new DevExpress.DashboardCommon.BarStyleSettings();
            DevExpress.DashboardCommon.RangeInfo rangeVert = new DevExpress.DashboardCommon.RangeInfo();
            DevExpress.DashboardCommon.BarStyleSettings styleVert = new DevExpress.DashboardCommon.BarStyleSettings();
            DevExpress.DashboardCommon.PivotItemFormatRule formatRuleBar = new DevExpress.DashboardCommon.PivotItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionBar conditionBar = new DevExpress.DashboardCommon.FormatConditionBar();
            DevExpress.DashboardCommon.Dimension dimDate = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimFournisseur = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measureAssignations = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane paneOccupation = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries seriesOccupation = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimFournisseurFiltre = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.DashboardLayoutGroup layoutRoot = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutGroup layoutGrpMouvement = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutGroup layoutGroupeNouveauxClients = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem layoutItemCards3 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem layoutItemChart1 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup layoutGroupeTransactions = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem layoutItemCards1 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem layoutItemPie = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup layoutGroupeBas = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem layoutItemChart2 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup layoutGrpDuJour = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem layoutItemCards2 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem layoutItemPivot = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup layoutGroupeOccupation = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem layoutItemOccupation = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem layoutItemListBox = new DevExpress.DashboardCommon.DashboardLayoutItem();
            this.cardDashboardItem3 = new DevExpress.DashboardCommon.CardDashboardItem();
            this.dsKeyMetrics = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            this.grpMouvementDesTransactions = new DevExpress.DashboardCommon.DashboardItemGroup();
            this.chartDashboardItem1 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.dsNouveauClient = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            this.cardDashboardItem1 = new DevExpress.DashboardCommon.CardDashboardItem();
            this.pieDashboardItem1 = new DevExpress.DashboardCommon.PieDashboardItem();
            this.dsMouvementTransactions = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            this.chartDashboardItem2 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.dsAppelServiceEtRetour = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            this.cardDashboardItem2 = new DevExpress.DashboardCommon.CardDashboardItem();
            this.dsTransactionDuJour = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            this.dashboardItemGroup2 = new DevExpress.DashboardCommon.DashboardItemGroup();
            this.pivotDashboardItem1 = new DevExpress.DashboardCommon.PivotDashboardItem();
            this.chartOccupationFS = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.dsOccupationFs = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            this.listBoxDashboardItem1 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureNouveauxClients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureNouveauxClientsAnterieurs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsKeyMetrics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMouvementDesTransactions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimJourDuMois)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureNbreClients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimPeriode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsNouveauClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureTransactions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureTransactionsAnterieures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measurePrcSoumissions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measurePrcSoumissionsAnterieur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimArguments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureNbreTransactions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMouvementTransactions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureNombre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimStatut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAppelServiceEtRetour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureVentes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureCout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureProfit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureMajoration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureProfitBrut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsTransactionDuJour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardItemGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimSuccursale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureVentesSuccursale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimGroupe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartOccupationFS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimFournisseur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureAssignations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsOccupationFs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimFournisseurFiltre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // cardDashboardItem3
            // 
            measureNouveauxClients.DataMember = "NouveauxClientsCourants";
            measureNouveauxClients.Name = "Nouveaux clients";
            measureNouveauxClients.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measureNouveauxClients.NumericFormat.IncludeGroupSeparator = true;
            measureNouveauxClients.NumericFormat.Precision = 0;
            measureNouveauxClients.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            measureNouveauxClientsAnterieurs.DataMember = "NouveauxClientsAnterieurs";
            measureNouveauxClientsAnterieurs.Name = "Période précédente";
            measureNouveauxClientsAnterieurs.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measureNouveauxClientsAnterieurs.NumericFormat.IncludeGroupSeparator = true;
            measureNouveauxClientsAnterieurs.NumericFormat.Precision = 0;
            measureNouveauxClientsAnterieurs.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            cardNouveauxClients.AbsoluteVariationNumericFormat.IncludeGroupSeparator = true;
            cardNouveauxClients.AbsoluteVariationNumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            layoutNouveauxClients.BottomSubValue1.DimensionIndex = 0;
            layoutNouveauxClients.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            layoutNouveauxClients.BottomSubValue1.Visible = true;
            layoutNouveauxClients.BottomSubValue2.DimensionIndex = 0;
            layoutNouveauxClients.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            layoutNouveauxClients.BottomSubValue2.Visible = true;
            layoutNouveauxClients.BottomValue.DimensionIndex = 0;
            layoutNouveauxClients.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            layoutNouveauxClients.BottomValue.Visible = true;
            layoutNouveauxClients.DeltaIndicator.Visible = true;
            layoutNouveauxClients.MainValue.DimensionIndex = 0;
            layoutNouveauxClients.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            layoutNouveauxClients.MainValue.Visible = true;
            layoutNouveauxClients.MinWidth = 125;
            layoutNouveauxClients.Sparkline.Visible = true;
            layoutNouveauxClients.SubValue.DimensionIndex = 0;
            layoutNouveauxClients.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            layoutNouveauxClients.SubValue.Visible = true;
            cardNouveauxClients.LayoutTemplate = layoutNouveauxClients;
            cardNouveauxClients.PercentOfTargetNumericFormat.IncludeGroupSeparator = true;
            cardNouveauxClients.PercentVariationNumericFormat.IncludeGroupSeparator = true;
            cardNouveauxClients.AddDataItem("ActualValue", measureNouveauxClients);
            cardNouveauxClients.AddDataItem("TargetValue", measureNouveauxClientsAnterieurs);
            this.cardDashboardItem3.Cards.AddRange(new DevExpress.DashboardCommon.Card[] {
            cardNouveauxClients});
            this.cardDashboardItem3.ComponentName = "cardDashboardItem3";
            this.cardDashboardItem3.DataItemRepository.Clear();
            this.cardDashboardItem3.DataItemRepository.Add(measureNouveauxClients, "DataItem0");
            this.cardDashboardItem3.DataItemRepository.Add(measureNouveauxClientsAnterieurs, "DataItem1");
            this.cardDashboardItem3.DataSource = this.dsKeyMetrics;
            this.cardDashboardItem3.InteractivityOptions.IgnoreMasterFilters = false;
            this.cardDashboardItem3.Name = "Cards 3";
            this.cardDashboardItem3.ParentContainer = this.grpMouvementDesTransactions;
            this.cardDashboardItem3.ShowCaption = false;
            // 
            // dsKeyMetrics
            // 
            this.dsKeyMetrics.ComponentName = "dsKeyMetrics";
            this.dsKeyMetrics.DataSource = typeof(RENSATIX.CRM.Dashboard.Dashboard_Overview.KeyMetrics);
            this.dsKeyMetrics.Name = "Key Metrics";
            // 
            // grpMouvementDesTransactions
            // 
            this.grpMouvementDesTransactions.ComponentName = "grpMouvementDesTransactions";
            this.grpMouvementDesTransactions.InteractivityOptions.IgnoreMasterFilters = true;
            this.grpMouvementDesTransactions.InteractivityOptions.IsMasterFilter = false;
            this.grpMouvementDesTransactions.Name = "Mouvement des transactions";
            // 
            // chartDashboardItem1
            // 
            dimJourDuMois.DataMember = "JourDuMois";
            dimJourDuMois.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            dimJourDuMois.NumericFormat.Precision = 0;
            dimJourDuMois.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.chartDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimJourDuMois});
            this.chartDashboardItem1.AxisX.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            this.chartDashboardItem1.AxisX.NumericFormat.IncludeGroupSeparator = true;
            this.chartDashboardItem1.AxisX.NumericFormat.Precision = 0;
            this.chartDashboardItem1.AxisX.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.chartDashboardItem1.AxisX.Title = "Jours dans le mois";
            this.chartDashboardItem1.AxisX.TitleVisible = true;
            this.chartDashboardItem1.ComponentName = "chartDashboardItem1";
            measureNbreClients.Calculation = runningTotalCalculation;
            measureNbreClients.DataMember = "IdClient";
            measureNbreClients.Name = "Nbre de clients";
            measureNbreClients.SummaryType = DevExpress.DashboardCommon.SummaryType.Count;
            measureNbreClients.WindowDefinition = chartWindowDefinition;
            dimPeriode.DataMember = "PeriodeDeCreationToString";
            this.chartDashboardItem1.DataItemRepository.Clear();
            this.chartDashboardItem1.DataItemRepository.Add(measureNbreClients, "DataItem0");
            this.chartDashboardItem1.DataItemRepository.Add(dimJourDuMois, "DataItem1");
            this.chartDashboardItem1.DataItemRepository.Add(dimPeriode, "DataItem2");
            this.chartDashboardItem1.DataSource = this.dsNouveauClient;
            this.chartDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem1.Name = "Nouveaux clients vs Période précédente";
            paneNouveauxClients.Name = "Pane 1";
            paneNouveauxClients.PrimaryAxisY.AlwaysShowZeroLevel = true;
            paneNouveauxClients.PrimaryAxisY.ShowGridLines = true;
            paneNouveauxClients.PrimaryAxisY.TitleVisible = true;
            paneNouveauxClients.SecondaryAxisY.AlwaysShowZeroLevel = true;
            paneNouveauxClients.SecondaryAxisY.ShowGridLines = false;
            paneNouveauxClients.SecondaryAxisY.TitleVisible = true;
            seriesNouveauxClients.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Spline;
            seriesNouveauxClients.AddDataItem("Value", measureNbreClients);
            paneNouveauxClients.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            seriesNouveauxClients});
            this.chartDashboardItem1.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            paneNouveauxClients});
            this.chartDashboardItem1.ParentContainer = this.grpMouvementDesTransactions;
            this.chartDashboardItem1.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimPeriode});
            // 
            // dsNouveauClient
            // 
            this.dsNouveauClient.ComponentName = "dsNouveauClient";
            this.dsNouveauClient.DataSource = typeof(RENSATIX.CRM.Dashboard.Dashboard_Overview.NouveauClient);
            this.dsNouveauClient.Name = "Nouveaux Clients";
            // 
            // cardDashboardItem1
            // 
            measureTransactions.DataMember = "NombreTransactionsCourantes";
            measureTransactions.Name = "Total des transactions";
            measureTransactions.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measureTransactions.NumericFormat.IncludeGroupSeparator = true;
            measureTransactions.NumericFormat.Precision = 0;
            measureTransactions.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            measureTransactionsAnterieures.DataMember = "NombreTransactionsAnterieures";
            measureTransactionsAnterieures.Name = "Période précédente";
            cardTransactions.AbsoluteVariationNumericFormat.IncludeGroupSeparator = true;
            cardTransactions.AbsoluteVariationNumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            layoutTransactions.BottomSubValue1.DimensionIndex = 0;
            layoutTransactions.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            layoutTransactions.BottomSubValue1.Visible = true;
            layoutTransactions.BottomSubValue2.DimensionIndex = 0;
            layoutTransactions.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            layoutTransactions.BottomSubValue2.Visible = true;
            layoutTransactions.BottomValue.DimensionIndex = 0;
            layoutTransactions.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            layoutTransactions.BottomValue.Visible = true;
            layoutTransactions.DeltaIndicator.Visible = true;
            layoutTransactions.MainValue.DimensionIndex = 0;
            layoutTransactions.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            layoutTransactions.MainValue.Visible = true;
            layoutTransactions.MinWidth = 125;
            layoutTransactions.Sparkline.Visible = true;
            layoutTransactions.SubValue.DimensionIndex = 0;
            layoutTransactions.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            layoutTransactions.SubValue.Visible = true;
            cardTransactions.LayoutTemplate = layoutTransactions;
            cardTransactions.PercentVariationNumericFormat.IncludeGroupSeparator = true;
            cardTransactions.AddDataItem("ActualValue", measureTransactions);
            cardTransactions.AddDataItem("TargetValue", measureTransactionsAnterieures);
            measurePrcSoumissions.DataMember = "PrcSoumissionsObtenuesCourant";
            measurePrcSoumissions.Name = "Pourcentage des soumissions obtenues";
            measurePrcSoumissions.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measurePrcSoumissions.NumericFormat.IncludeGroupSeparator = true;
            measurePrcSoumissionsAnterieur.DataMember = "PrcSoumissionsObtenuesAnterieur";
            measurePrcSoumissionsAnterieur.Name = "Période précédente";
            cardPrcSoumissions.AbsoluteVariationNumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            cardPrcSoumissions.AbsoluteVariationNumericFormat.IncludeGroupSeparator = true;
            cardPrcSoumissions.AbsoluteVariationNumericFormat.Precision = 2;
            layoutPrcSoumissions.BottomSubValue1.DimensionIndex = 0;
            layoutPrcSoumissions.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            layoutPrcSoumissions.BottomSubValue1.Visible = true;
            layoutPrcSoumissions.BottomSubValue2.DimensionIndex = 0;
            layoutPrcSoumissions.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            layoutPrcSoumissions.BottomSubValue2.Visible = false;
            layoutPrcSoumissions.BottomValue.DimensionIndex = 0;
            layoutPrcSoumissions.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            layoutPrcSoumissions.BottomValue.Visible = true;
            layoutPrcSoumissions.DeltaIndicator.Visible = true;
            layoutPrcSoumissions.MainValue.DimensionIndex = 0;
            layoutPrcSoumissions.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            layoutPrcSoumissions.MainValue.Visible = true;
            layoutPrcSoumissions.MinWidth = 125;
            layoutPrcSoumissions.Sparkline.Visible = true;
            layoutPrcSoumissions.SubValue.DimensionIndex = 0;
            layoutPrcSoumissions.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            layoutPrcSoumissions.SubValue.Visible = true;
            cardPrcSoumissions.LayoutTemplate = layoutPrcSoumissions;
            cardPrcSoumissions.AddDataItem("ActualValue", measurePrcSoumissions);
            cardPrcSoumissions.AddDataItem("TargetValue", measurePrcSoumissionsAnterieur);
            this.cardDashboardItem1.Cards.AddRange(new DevExpress.DashboardCommon.Card[] {
            cardTransactions,
            cardPrcSoumissions});
            this.cardDashboardItem1.ComponentName = "cardDashboardItem1";
            this.cardDashboardItem1.DataItemRepository.Clear();
            this.cardDashboardItem1.DataItemRepository.Add(measureTransactions, "DataItem0");
            this.cardDashboardItem1.DataItemRepository.Add(measurePrcSoumissions, "DataItem1");
            this.cardDashboardItem1.DataItemRepository.Add(measureTransactionsAnterieures, "DataItem2");
            this.cardDashboardItem1.DataItemRepository.Add(measurePrcSoumissionsAnterieur, "DataItem3");
            this.cardDashboardItem1.DataSource = this.dsKeyMetrics;
            this.cardDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.cardDashboardItem1.Name = "Cards 1";
            this.cardDashboardItem1.ParentContainer = this.grpMouvementDesTransactions;
            this.cardDashboardItem1.ShowCaption = false;
            // 
            // pieDashboardItem1
            // 
            dimArguments.DataMember = "GetArguments";
            this.pieDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimArguments});
            this.pieDashboardItem1.ComponentName = "pieDashboardItem1";
            measureNbreTransactions.DataMember = "Count";
            measureNbreTransactions.Name = "Nombre de transactions";
            this.pieDashboardItem1.DataItemRepository.Clear();
            this.pieDashboardItem1.DataItemRepository.Add(dimArguments, "DataItem0");
            this.pieDashboardItem1.DataItemRepository.Add(measureNbreTransactions, "DataItem1");
            this.pieDashboardItem1.DataSource = this.dsMouvementTransactions;
            this.pieDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.pieDashboardItem1.LabelContentType = DevExpress.DashboardCommon.PieValueType.ValueAndPercent;
            this.pieDashboardItem1.Name = "Mouvement des transactions (nombre de transactions)";
            this.pieDashboardItem1.ParentContainer = this.grpMouvementDesTransactions;
            this.pieDashboardItem1.ShowPieCaptions = false;
            this.pieDashboardItem1.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measureNbreTransactions});
            // 
            // dsMouvementTransactions
            // 
            this.dsMouvementTransactions.ComponentName = "dsMouvementTransactions";
            this.dsMouvementTransactions.DataSource = typeof(RENSATIX.CRM.Dashboard.Dashboard_Overview.MouvementTransactions);
            this.dsMouvementTransactions.Name = "Mouvement des transactions";
            // 
            // chartDashboardItem2
            // 
            this.chartDashboardItem2.AxisX.TitleVisible = false;
            this.chartDashboardItem2.AxisX.Visible = false;
            this.chartDashboardItem2.ComponentName = "chartDashboardItem2";
            measureNombre.DataMember = "ID";
            measureNombre.Name = "Nombre";
            measureNombre.SummaryType = DevExpress.DashboardCommon.SummaryType.Count;
            dimStatut.DataMember = "GetStatut";
            this.chartDashboardItem2.DataItemRepository.Clear();
            this.chartDashboardItem2.DataItemRepository.Add(measureNombre, "DataItem0");
            this.chartDashboardItem2.DataItemRepository.Add(dimStatut, "DataItem1");
            this.chartDashboardItem2.DataSource = this.dsAppelServiceEtRetour;
            this.chartDashboardItem2.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem2.Name = "Appels de service & Bons de retour";
            paneAppels.Name = "Pane 1";
            paneAppels.PrimaryAxisY.AlwaysShowZeroLevel = true;
            paneAppels.PrimaryAxisY.ShowGridLines = true;
            paneAppels.PrimaryAxisY.TitleVisible = true;
            paneAppels.SecondaryAxisY.AlwaysShowZeroLevel = true;
            paneAppels.SecondaryAxisY.ShowGridLines = false;
            paneAppels.SecondaryAxisY.TitleVisible = true;
            seriesAppels.AddDataItem("Value", measureNombre);
            paneAppels.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            seriesAppels});
            this.chartDashboardItem2.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            paneAppels});
            this.chartDashboardItem2.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimStatut});
            // 
            // dsAppelServiceEtRetour
            // 
            this.dsAppelServiceEtRetour.ComponentName = "dsAppelServiceEtRetour";
            this.dsAppelServiceEtRetour.DataSource = typeof(RENSATIX.CRM.Dashboard.Dashboard_Overview.AppelServiceEtBonDeRetour);
            this.dsAppelServiceEtRetour.Name = "Appel de service et bon de retour";
            // 
            // cardDashboardItem2
            // 
            measureVentes.DataMember = "Prix";
            measureVentes.Name = "Ventes total";
            measureVentes.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measureVentes.NumericFormat.IncludeGroupSeparator = true;
            measureVentes.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            layoutVentes.BottomSubValue1.DimensionIndex = 0;
            layoutVentes.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            layoutVentes.BottomSubValue1.Visible = true;
            layoutVentes.BottomSubValue2.DimensionIndex = 0;
            layoutVentes.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            layoutVentes.BottomSubValue2.Visible = true;
            layoutVentes.BottomValue.DimensionIndex = 0;
            layoutVentes.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            layoutVentes.BottomValue.Visible = true;
            layoutVentes.DeltaIndicator.Visible = true;
            layoutVentes.MainValue.DimensionIndex = 0;
            layoutVentes.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            layoutVentes.MainValue.Visible = true;
            layoutVentes.MinWidth = 125;
            layoutVentes.Sparkline.Visible = true;
            layoutVentes.SubValue.DimensionIndex = 0;
            layoutVentes.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            layoutVentes.SubValue.Visible = true;
            cardVentes.LayoutTemplate = layoutVentes;
            cardVentes.AddDataItem("ActualValue", measureVentes);
            measureCout.DataMember = "Cout";
            measureCout.Name = "Coût des ventes total";
            measureCout.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measureCout.NumericFormat.IncludeGroupSeparator = true;
            measureCout.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            layoutCout.BottomSubValue1.DimensionIndex = 0;
            layoutCout.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            layoutCout.BottomSubValue1.Visible = true;
            layoutCout.BottomSubValue2.DimensionIndex = 0;
            layoutCout.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            layoutCout.BottomSubValue2.Visible = true;
            layoutCout.BottomValue.DimensionIndex = 0;
            layoutCout.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            layoutCout.BottomValue.Visible = true;
            layoutCout.DeltaIndicator.Visible = true;
            layoutCout.MainValue.DimensionIndex = 0;
            layoutCout.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            layoutCout.MainValue.Visible = true;
            layoutCout.MinWidth = 125;
            layoutCout.Sparkline.Visible = true;
            layoutCout.SubValue.DimensionIndex = 0;
            layoutCout.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            layoutCout.SubValue.Visible = true;
            cardCout.LayoutTemplate = layoutCout;
            cardCout.AddDataItem("ActualValue", measureCout);
            measureProfit.DataMember = "GetProfit";
            measureProfit.Name = "Profit total";
            measureProfit.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measureProfit.NumericFormat.IncludeGroupSeparator = true;
            measureProfit.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            layoutProfit.BottomSubValue1.DimensionIndex = 0;
            layoutProfit.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            layoutProfit.BottomSubValue1.Visible = true;
            layoutProfit.BottomSubValue2.DimensionIndex = 0;
            layoutProfit.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            layoutProfit.BottomSubValue2.Visible = true;
            layoutProfit.BottomValue.DimensionIndex = 0;
            layoutProfit.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            layoutProfit.BottomValue.Visible = true;
            layoutProfit.DeltaIndicator.Visible = true;
            layoutProfit.MainValue.DimensionIndex = 0;
            layoutProfit.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            layoutProfit.MainValue.Visible = true;
            layoutProfit.MinWidth = 125;
            layoutProfit.Sparkline.Visible = true;
            layoutProfit.SubValue.DimensionIndex = 0;
            layoutProfit.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            layoutProfit.SubValue.Visible = true;
            cardProfit.LayoutTemplate = layoutProfit;
            cardProfit.AddDataItem("ActualValue", measureProfit);
            measureMajoration.DataMember = "GetMarkup";
            measureMajoration.Expression = "Sum([GetProfit]) / Sum([Cout])";
            measureMajoration.Name = "Majoration";
            measureMajoration.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measureMajoration.NumericFormat.IncludeGroupSeparator = true;
            measureMajoration.WindowDefinition = cardWindowMajoration;
            layoutMajoration.BottomSubValue1.DimensionIndex = 0;
            layoutMajoration.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            layoutMajoration.BottomSubValue1.Visible = true;
            layoutMajoration.BottomSubValue2.DimensionIndex = 0;
            layoutMajoration.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            layoutMajoration.BottomSubValue2.Visible = true;
            layoutMajoration.BottomValue.DimensionIndex = 0;
            layoutMajoration.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            layoutMajoration.BottomValue.Visible = true;
            layoutMajoration.DeltaIndicator.Visible = true;
            layoutMajoration.MainValue.DimensionIndex = 0;
            layoutMajoration.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            layoutMajoration.MainValue.Visible = true;
            layoutMajoration.MinWidth = 125;
            layoutMajoration.Sparkline.Visible = true;
            layoutMajoration.SubValue.DimensionIndex = 0;
            layoutMajoration.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            layoutMajoration.SubValue.Visible = true;
            cardMajoration.LayoutTemplate = layoutMajoration;
            cardMajoration.AddDataItem("ActualValue", measureMajoration);
            measureProfitBrut.DataMember = "GetMarkup";
            measureProfitBrut.Expression = "Sum([GetProfit]) / Sum([Prix])";
            measureProfitBrut.Name = "Profit brut";
            measureProfitBrut.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measureProfitBrut.NumericFormat.IncludeGroupSeparator = true;
            measureProfitBrut.WindowDefinition = cardWindowProfitBrut;
            layoutProfitBrut.BottomSubValue1.DimensionIndex = 0;
            layoutProfitBrut.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            layoutProfitBrut.BottomSubValue1.Visible = true;
            layoutProfitBrut.BottomSubValue2.DimensionIndex = 0;
            layoutProfitBrut.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            layoutProfitBrut.BottomSubValue2.Visible = true;
            layoutProfitBrut.BottomValue.DimensionIndex = 0;
            layoutProfitBrut.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            layoutProfitBrut.BottomValue.Visible = true;
            layoutProfitBrut.DeltaIndicator.Visible = true;
            layoutProfitBrut.MainValue.DimensionIndex = 0;
            layoutProfitBrut.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            layoutProfitBrut.MainValue.Visible = true;
            layoutProfitBrut.MinWidth = 125;
            layoutProfitBrut.Sparkline.Visible = true;
            layoutProfitBrut.SubValue.DimensionIndex = 0;
            layoutProfitBrut.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            layoutProfitBrut.SubValue.Visible = true;
            cardProfitBrut.LayoutTemplate = layoutProfitBrut;
            cardProfitBrut.AddDataItem("ActualValue", measureProfitBrut);
            this.cardDashboardItem2.Cards.AddRange(new DevExpress.DashboardCommon.Card[] {
            cardVentes,
            cardCout,
            cardProfit,
            cardMajoration,
            cardProfitBrut});
            this.cardDashboardItem2.ComponentName = "cardDashboardItem2";
            this.cardDashboardItem2.DataItemRepository.Clear();
            this.cardDashboardItem2.DataItemRepository.Add(measureCout, "DataItem0");
            this.cardDashboardItem2.DataItemRepository.Add(measureProfit, "DataItem2");
            this.cardDashboardItem2.DataItemRepository.Add(measureMajoration, "DataItem3");
            this.cardDashboardItem2.DataItemRepository.Add(measureProfitBrut, "DataItem4");
            this.cardDashboardItem2.DataItemRepository.Add(measureVentes, "DataItem1");
            this.cardDashboardItem2.DataSource = this.dsTransactionDuJour;
            this.cardDashboardItem2.InteractivityOptions.IgnoreMasterFilters = false;
            this.cardDashboardItem2.Name = "Cards 2";
            this.cardDashboardItem2.ParentContainer = this.dashboardItemGroup2;
            this.cardDashboardItem2.ShowCaption = false;
            // 
            // dsTransactionDuJour
            // 
            this.dsTransactionDuJour.ComponentName = "dsTransactionDuJour";
            this.dsTransactionDuJour.DataSource = typeof(RENSATIX.CRM.Dashboard.Dashboard_Overview.TransactionDuJour);
            this.dsTransactionDuJour.Name = "Transaction du jour";
            // 
            // dashboardItemGroup2
            // 
            this.dashboardItemGroup2.ComponentName = "dashboardItemGroup2";
            this.dashboardItemGroup2.InteractivityOptions.IgnoreMasterFilters = true;
            this.dashboardItemGroup2.InteractivityOptions.IsMasterFilter = false;
            this.dashboardItemGroup2.Name = "Transactions du jour";
            // 
            // pivotDashboardItem1
            // 
            dimSuccursale.DataMember = "Succursale";
            this.pivotDashboardItem1.Columns.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimSuccursale});
            this.pivotDashboardItem1.ComponentName = "pivotDashboardItem1";
            measureVentesSuccursale.DataMember = "Prix";
            measureVentesSuccursale.Name = "Ventes";
            measureVentesSuccursale.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measureVentesSuccursale.NumericFormat.IncludeGroupSeparator = true;
            measureVentesSuccursale.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            dimGroupe.DataMember = "GroupeToString";
            this.pivotDashboardItem1.DataItemRepository.Clear();
            this.pivotDashboardItem1.DataItemRepository.Add(measureVentesSuccursale, "DataItem4");
            this.pivotDashboardItem1.DataItemRepository.Add(dimSuccursale, "DataItem0");
            this.pivotDashboardItem1.DataItemRepository.Add(dimGroupe, "DataItem1");
            this.pivotDashboardItem1.DataSource = this.dsTransactionDuJour;
            conditionRangeBar.BarOptions.ShowBarOnly = true;
            styleRouge.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.Red;
            rangeRouge.StyleSettings = styleRouge;
            rangeRouge.Value = 0D;
            styleJaune.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.Yellow;
            rangeJaune.StyleSettings = styleJaune;
            rangeJaune.Value = 33D;
            styleVert.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.Green;
            rangeVert.StyleSettings = styleVert;
            rangeVert.Value = 67D;
            conditionRangeBar.RangeSet.AddRange(new DevExpress.DashboardCommon.RangeInfo[] {
            rangeRouge,
            rangeJaune,
            rangeVert});
            conditionRangeBar.ValueType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Percent;
            formatRuleRangeBar.Condition = conditionRangeBar;
            formatRuleRangeBar.Enabled = false;
            formatRuleRangeBar.Name = "FormatRule 1";
            conditionBar.NegativeStyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleRed;
            conditionBar.StyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleGreen;
            formatRuleBar.Condition = conditionBar;
            formatRuleBar.DataItem = measureVentesSuccursale;
            formatRuleBar.Name = "FormatRule 2";
            this.pivotDashboardItem1.FormatRules.AddRange(new DevExpress.DashboardCommon.PivotItemFormatRule[] {
            formatRuleRangeBar,
            formatRuleBar});
            this.pivotDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.pivotDashboardItem1.Name = "Ventes par succursales";
            this.pivotDashboardItem1.ParentContainer = this.dashboardItemGroup2;
            this.pivotDashboardItem1.Rows.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimGroupe});
            this.pivotDashboardItem1.ShowColumnGrandTotals = false;
            this.pivotDashboardItem1.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measureVentesSuccursale});
            // 
            // chartOccupationFS
            // 
            dimDate.DataMember = "Date";
            dimDate.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.WeekOfMonth;
            this.chartOccupationFS.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimDate});
            this.chartOccupationFS.AxisX.Title = "Semaine du mois";
            this.chartOccupationFS.AxisX.TitleVisible = true;
            this.chartOccupationFS.ComponentName = "chartOccupationFS";
            dimFournisseur.DataMember = "Fournisseur";
            dimFournisseur.TopNOptions.Count = 7;
            dimFournisseur.TopNOptions.Enabled = true;
            measureAssignations.DataMember = "Count";
            measureAssignations.Name = "Assignations à l'horaire";
            dimFournisseur.TopNOptions.Measure = measureAssignations;
            this.chartOccupationFS.DataItemRepository.Clear();
            this.chartOccupationFS.DataItemRepository.Add(dimFournisseur, "DataItem1");
            this.chartOccupationFS.DataItemRepository.Add(dimDate, "DataItem2");
            this.chartOccupationFS.DataItemRepository.Add(measureAssignations, "DataItem0");
            this.chartOccupationFS.DataSource = this.dsOccupationFs;
            this.chartOccupationFS.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartOccupationFS.Name = "Chart 2";
            paneOccupation.Name = "Pane 1";
            paneOccupation.PrimaryAxisY.AlwaysShowZeroLevel = true;
            paneOccupation.PrimaryAxisY.ShowGridLines = true;
            paneOccupation.PrimaryAxisY.TitleVisible = true;
            paneOccupation.SecondaryAxisY.AlwaysShowZeroLevel = true;
            paneOccupation.SecondaryAxisY.ShowGridLines = false;
            paneOccupation.SecondaryAxisY.TitleVisible = true;
            seriesOccupation.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.SplineArea;
            seriesOccupation.AddDataItem("Value", measureAssignations);
            paneOccupation.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            seriesOccupation});
            this.chartOccupationFS.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            paneOccupation});
            this.chartOccupationFS.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimFournisseur});
            // 
            // dsOccupationFs
            // 
            this.dsOccupationFs.ComponentName = "dsOccupationFs";
            this.dsOccupationFs.DataSource = typeof(RENSATIX.CRM.Dashboard.Dashboard_Overview.OccupationFS);
            this.dsOccupationFs.Name = "Occupation des FS";
            // 
            // listBoxDashboardItem1
            // 
            this.listBoxDashboardItem1.ComponentName = "listBoxDashboardItem1";
            dimFournisseurFiltre.DataMember = "Fournisseur";
            this.listBoxDashboardItem1.DataItemRepository.Clear();
            this.listBoxDashboardItem1.DataItemRepository.Add(dimFournisseurFiltre, "DataItem0");
            this.listBoxDashboardItem1.DataSource = this.dsOccupationFs;
            this.listBoxDashboardItem1.EnableSearch = true;
            this.listBoxDashboardItem1.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimFournisseurFiltre});
            this.listBoxDashboardItem1.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem1.Name = "Fournisseurs de service";
            // 
            // Dashboard_Overview
            // 
            this.DataSources.AddRange(new DevExpress.DashboardCommon.IDashboardDataSource[] {
            this.dsMouvementTransactions,
            this.dsTransactionDuJour,
            this.dsOccupationFs,
            this.dsNouveauClient,
            this.dsKeyMetrics,
            this.dsAppelServiceEtRetour});
            this.Groups.AddRange(new DevExpress.DashboardCommon.DashboardItemGroup[] {
            this.grpMouvementDesTransactions,
            this.dashboardItemGroup2});
            this.Items.AddRange(new DevExpress.DashboardCommon.DashboardItem[] {
            this.pieDashboardItem1,
            this.cardDashboardItem1,
            this.cardDashboardItem2,
            this.chartOccupationFS,
            this.listBoxDashboardItem1,
            this.chartDashboardItem1,
            this.cardDashboardItem3,
            this.chartDashboardItem2,
            this.pivotDashboardItem1});
            layoutItemCards3.DashboardItem = this.cardDashboardItem3;
            layoutItemCards3.Weight = 50D;
            layoutItemChart1.DashboardItem = this.chartDashboardItem1;
            layoutItemChart1.Weight = 50D;
            layoutGroupeNouveauxClients.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            layoutItemCards3,
            layoutItemChart1});
            layoutGroupeNouveauxClients.DashboardItem = null;
            layoutGroupeNouveauxClients.Weight = 32.341526520051744D;
            layoutItemCards1.DashboardItem = this.cardDashboardItem1;
            layoutItemCards1.Weight = 23.326959847036328D;
            layoutItemPie.DashboardItem = this.pieDashboardItem1;
            layoutItemPie.Weight = 76.67304015296367D;
            layoutGroupeTransactions.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            layoutItemCards1,
            layoutItemPie});
            layoutGroupeTransactions.DashboardItem = null;
            layoutGroupeTransactions.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Horizontal;
            layoutGroupeTransactions.Weight = 67.65847347994826D;
            layoutGrpMouvement.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            layoutGroupeNouveauxClients,
            layoutGroupeTransactions});
            layoutGrpMouvement.DashboardItem = this.grpMouvementDesTransactions;
            layoutGrpMouvement.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Horizontal;
            layoutGrpMouvement.Weight = 50.50709939148073D;
            layoutItemChart2.DashboardItem = this.chartDashboardItem2;
            layoutItemChart2.Weight = 24.96954933008526D;
            layoutItemCards2.DashboardItem = this.cardDashboardItem2;
            layoutItemCards2.Weight = 39.957264957264954D;
            layoutItemPivot.DashboardItem = this.pivotDashboardItem1;
            layoutItemPivot.Weight = 60.042735042735046D;
            layoutGrpDuJour.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            layoutItemCards2,
            layoutItemPivot});
            layoutGrpDuJour.DashboardItem = this.dashboardItemGroup2;
            layoutGrpDuJour.Weight = 24.604141291108405D;
            layoutItemOccupation.DashboardItem = this.chartOccupationFS;
            layoutItemOccupation.Weight = 72.74590163934427D;
            layoutItemListBox.DashboardItem = this.listBoxDashboardItem1;
            layoutItemListBox.Weight = 27.25409836065574D;
            layoutGroupeOccupation.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            layoutItemOccupation,
            layoutItemListBox});
            layoutGroupeOccupation.DashboardItem = null;
            layoutGroupeOccupation.Weight = 50.42630937880634D;
            layoutGroupeBas.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            layoutItemChart2,
            layoutGrpDuJour,
            layoutGroupeOccupation});
            layoutGroupeBas.DashboardItem = null;
            layoutGroupeBas.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Horizontal;
            layoutGroupeBas.Weight = 49.49290060851927D;
            layoutRoot.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            layoutGrpMouvement,
            layoutGroupeBas});
            layoutRoot.DashboardItem = null;
            layoutRoot.Weight = 100D;
            this.LayoutRoot = layoutRoot;
            this.Title.Text = "Vue d'ensemble";
            ((System.ComponentModel.ISupportInitialize)(measureNouveauxClients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureNouveauxClientsAnterieurs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsKeyMetrics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMouvementDesTransactions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimJourDuMois)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureNbreClients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimPeriode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsNouveauClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureTransactions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureTransactionsAnterieures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measurePrcSoumissions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measurePrcSoumissionsAnterieur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimArguments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureNbreTransactions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMouvementTransactions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureNombre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimStatut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAppelServiceEtRetour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureVentes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureCout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureProfit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureMajoration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureProfitBrut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsTransactionDuJour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardItemGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimSuccursale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureVentesSuccursale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimGroupe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureAssignations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimFournisseur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartOccupationFS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsOccupationFs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimFournisseurFiltre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.DashboardCommon.DashboardObjectDataSource dsMouvementTransactions;
        private DevExpress.DashboardCommon.DashboardObjectDataSource dsTransactionDuJour;
        private DevExpress.DashboardCommon.PieDashboardItem pieDashboardItem1;
        private DevExpress.DashboardCommon.CardDashboardItem cardDashboardItem1;
        private DevExpress.DashboardCommon.CardDashboardItem cardDashboardItem2;
        private DevExpress.DashboardCommon.DashboardItemGroup grpMouvementDesTransactions;
        private DevExpress.DashboardCommon.DashboardItemGroup dashboardItemGroup2;
        private DevExpress.DashboardCommon.DashboardObjectDataSource dsOccupationFs;
        private DevExpress.DashboardCommon.ChartDashboardItem chartOccupationFS;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem1;
        private DevExpress.DashboardCommon.DashboardObjectDataSource dsNouveauClient;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem1;
        private DevExpress.DashboardCommon.CardDashboardItem cardDashboardItem3;
        private DevExpress.DashboardCommon.DashboardObjectDataSource dsKeyMetrics;
        private DevExpress.DashboardCommon.DashboardObjectDataSource dsAppelServiceEtRetour;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem2;
        private DevExpress.DashboardCommon.PivotDashboardItem pivotDashboardItem1;
    }
}
