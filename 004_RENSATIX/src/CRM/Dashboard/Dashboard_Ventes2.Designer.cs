namespace RENSATIX.CRM.Dashboard {
    public partial class Dashboard_Ventes2 : DevExpress.DashboardCommon.Dashboard {
        private void InitializeComponent() {
            DevExpress.DashboardCommon.Dimension dimension1 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure1 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure2 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure3 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension2 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure4 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.CalculatedField calculatedField1 = new DevExpress.DashboardCommon.CalculatedField();
            DevExpress.DashboardCommon.CalculatedField calculatedField2 = new DevExpress.DashboardCommon.CalculatedField();
            DevExpress.DashboardCommon.Dimension dimension3 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure5 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure6 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure7 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane chartPane1 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries1 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries2 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries3 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension4 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure8 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridDimensionColumn gridDimensionColumn1 = new DevExpress.DashboardCommon.GridDimensionColumn();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn1 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure9 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn2 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure10 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridSparklineColumn gridSparklineColumn1 = new DevExpress.DashboardCommon.GridSparklineColumn();
            DevExpress.DashboardCommon.Dimension dimension5 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule1 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionBar formatConditionBar1 = new DevExpress.DashboardCommon.FormatConditionBar();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule2 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom1 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings1 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule3 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom2 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings2 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.Dimension dimension6 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension7 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure11 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane chartPane2 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries4 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Measure measure12 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card1 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate1 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measure13 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card2 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate2 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measure14 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card3 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate3 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measure15 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card4 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate4 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measure16 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card5 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate5 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measure17 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card6 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate6 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Dimension dimension8 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure18 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension9 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure19 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridDimensionColumn gridDimensionColumn2 = new DevExpress.DashboardCommon.GridDimensionColumn();
            DevExpress.DashboardCommon.Measure measure20 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn3 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn4 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure21 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn5 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure22 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn6 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure23 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn7 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure24 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn8 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule4 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionBar formatConditionBar2 = new DevExpress.DashboardCommon.FormatConditionBar();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule5 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionBar formatConditionBar3 = new DevExpress.DashboardCommon.FormatConditionBar();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule6 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom3 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings3 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule7 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom4 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings4 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.Dimension dimension10 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure25 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridDimensionColumn gridDimensionColumn3 = new DevExpress.DashboardCommon.GridDimensionColumn();
            DevExpress.DashboardCommon.Measure measure26 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn9 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn10 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure27 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn11 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure28 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn12 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure29 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn13 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure30 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn14 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule8 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionBar formatConditionBar4 = new DevExpress.DashboardCommon.FormatConditionBar();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule9 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionBar formatConditionBar5 = new DevExpress.DashboardCommon.FormatConditionBar();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule10 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom5 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings5 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule11 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom6 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings6 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.Dimension dimension11 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.GridDimensionColumn gridDimensionColumn4 = new DevExpress.DashboardCommon.GridDimensionColumn();
            DevExpress.DashboardCommon.Measure measure31 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn15 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure32 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn16 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure33 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn17 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure34 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn18 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure35 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn19 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure36 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn20 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule12 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionBar formatConditionBar6 = new DevExpress.DashboardCommon.FormatConditionBar();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule13 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom7 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings7 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule14 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom8 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings8 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule15 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionBar formatConditionBar7 = new DevExpress.DashboardCommon.FormatConditionBar();
            DevExpress.DashboardCommon.Dimension dimension12 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.GridDimensionColumn gridDimensionColumn5 = new DevExpress.DashboardCommon.GridDimensionColumn();
            DevExpress.DashboardCommon.Measure measure37 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn21 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure38 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn22 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure39 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn23 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure40 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn24 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure41 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn25 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure42 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn26 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule16 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionBar formatConditionBar8 = new DevExpress.DashboardCommon.FormatConditionBar();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule17 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom9 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings9 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule18 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom10 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings10 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule19 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionBar formatConditionBar9 = new DevExpress.DashboardCommon.FormatConditionBar();
            DevExpress.DashboardCommon.Dimension dimension13 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.GridDimensionColumn gridDimensionColumn6 = new DevExpress.DashboardCommon.GridDimensionColumn();
            DevExpress.DashboardCommon.Measure measure43 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn27 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure44 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn28 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure45 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn29 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure46 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn30 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure47 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn31 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure48 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn32 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule20 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionBar formatConditionBar10 = new DevExpress.DashboardCommon.FormatConditionBar();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule21 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom11 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings11 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule22 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom12 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings12 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule23 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionBar formatConditionBar11 = new DevExpress.DashboardCommon.FormatConditionBar();
            DevExpress.DashboardCommon.Dimension dimension14 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension15 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension16 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension17 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension18 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension19 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension20 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension21 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension22 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension23 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension24 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension25 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure49 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod1 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit1 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit2 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod2 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit3 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit4 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod3 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit5 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit6 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod4 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit7 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit8 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries5 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup1 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutTabContainer dashboardLayoutTabContainer1 = new DevExpress.DashboardCommon.DashboardLayoutTabContainer();
            DevExpress.DashboardCommon.DashboardLayoutTabPage dashboardLayoutTabPage1 = new DevExpress.DashboardCommon.DashboardLayoutTabPage();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup2 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem1 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem2 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem3 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup3 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem4 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem5 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutTabPage dashboardLayoutTabPage2 = new DevExpress.DashboardCommon.DashboardLayoutTabPage();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup4 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem6 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem7 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup5 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem8 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem9 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutTabPage dashboardLayoutTabPage3 = new DevExpress.DashboardCommon.DashboardLayoutTabPage();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup6 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem10 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem11 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup7 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem12 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem13 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem14 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem15 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutTabPage dashboardLayoutTabPage4 = new DevExpress.DashboardCommon.DashboardLayoutTabPage();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup8 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem16 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem17 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem18 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem19 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup9 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup10 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem20 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem21 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup11 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem22 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem23 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem24 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            this.scatterChartDashboardItem2 = new DevExpress.DashboardCommon.ScatterChartDashboardItem();
            this.dsProjets = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            this.dashboardTabPage1 = new DevExpress.DashboardCommon.DashboardTabPage();
            this.pieDashboardItem1 = new DevExpress.DashboardCommon.PieDashboardItem();
            this.dsVentes = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            this.chartDashboardItem1 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.gridDashboardItem1 = new DevExpress.DashboardCommon.GridDashboardItem();
            this.chartDashboardItem4 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.cardDashboardItem1 = new DevExpress.DashboardCommon.CardDashboardItem();
            this.dashboardTabPage2 = new DevExpress.DashboardCommon.DashboardTabPage();
            this.pieDashboardItem2 = new DevExpress.DashboardCommon.PieDashboardItem();
            this.gridDashboardItem2 = new DevExpress.DashboardCommon.GridDashboardItem();
            this.gridDashboardItem3 = new DevExpress.DashboardCommon.GridDashboardItem();
            this.gridDashboardItem4 = new DevExpress.DashboardCommon.GridDashboardItem();
            this.dashboardTabPage4 = new DevExpress.DashboardCommon.DashboardTabPage();
            this.gridDashboardItem5 = new DevExpress.DashboardCommon.GridDashboardItem();
            this.gridDashboardItem6 = new DevExpress.DashboardCommon.GridDashboardItem();
            this.listBoxDashboardItem9 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem10 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem11 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem1 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.dashboardTabPage3 = new DevExpress.DashboardCommon.DashboardTabPage();
            this.listBoxDashboardItem2 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem3 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem8 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem4 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem6 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem5 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem7 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.tabContainerDashboardItem1 = new DevExpress.DashboardCommon.TabContainerDashboardItem();
            this.rangeFilterDashboardItem1 = new DevExpress.DashboardCommon.RangeFilterDashboardItem();
            ((System.ComponentModel.ISupportInitialize)(this.scatterChartDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsProjets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsVentes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure43)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure44)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure46)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure47)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure48)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabContainerDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeFilterDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure49)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // scatterChartDashboardItem2
            // 
            dimension1.ColoringMode = DevExpress.DashboardCommon.ColoringMode.Hue;
            dimension1.DataMember = "Projet";
            this.scatterChartDashboardItem2.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension1});
            this.scatterChartDashboardItem2.AxisX.AlwaysShowZeroLevel = false;
            this.scatterChartDashboardItem2.AxisX.ShowGridLines = true;
            this.scatterChartDashboardItem2.AxisX.TitleVisible = true;
            measure1.DataMember = "GetCoutTotal";
            measure1.Name = "Coût des ventes";
            measure1.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure1.NumericFormat.IncludeGroupSeparator = true;
            measure1.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.scatterChartDashboardItem2.AxisXMeasure = measure1;
            this.scatterChartDashboardItem2.AxisY.AlwaysShowZeroLevel = false;
            this.scatterChartDashboardItem2.AxisY.ShowGridLines = true;
            this.scatterChartDashboardItem2.AxisY.TitleVisible = true;
            measure2.DataMember = "GetTotal";
            measure2.Name = "Ventes";
            measure2.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure2.NumericFormat.IncludeGroupSeparator = true;
            measure2.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.scatterChartDashboardItem2.AxisYMeasure = measure2;
            this.scatterChartDashboardItem2.ComponentName = "scatterChartDashboardItem2";
            measure3.DataMember = "GetProfit";
            measure3.Name = "Profit";
            measure3.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure3.NumericFormat.IncludeGroupSeparator = true;
            measure3.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.scatterChartDashboardItem2.DataItemRepository.Clear();
            this.scatterChartDashboardItem2.DataItemRepository.Add(dimension1, "DataItem0");
            this.scatterChartDashboardItem2.DataItemRepository.Add(measure1, "DataItem1");
            this.scatterChartDashboardItem2.DataItemRepository.Add(measure2, "DataItem2");
            this.scatterChartDashboardItem2.DataItemRepository.Add(measure3, "DataItem3");
            this.scatterChartDashboardItem2.DataSource = this.dsProjets;
            this.scatterChartDashboardItem2.InteractivityOptions.IgnoreMasterFilters = false;
            this.scatterChartDashboardItem2.Legend.Visible = false;
            this.scatterChartDashboardItem2.Name = "Projets";
            this.scatterChartDashboardItem2.ParentContainer = this.dashboardTabPage1;
            this.scatterChartDashboardItem2.PointLabelOptions.Position = DevExpress.DashboardCommon.PointLabelPosition.Inside;
            this.scatterChartDashboardItem2.ShowCaption = true;
            this.scatterChartDashboardItem2.Weight = measure3;
            // 
            // dsProjets
            // 
            this.dsProjets.ComponentName = "dsProjets";
            this.dsProjets.DataSource = typeof(Dashboard_Ventes2.Vente);
            this.dsProjets.Name = "Projets";
            // 
            // dashboardTabPage1
            // 
            this.dashboardTabPage1.ComponentName = "dashboardTabPage1";
            this.dashboardTabPage1.InteractivityOptions.IgnoreMasterFilters = false;
            this.dashboardTabPage1.InteractivityOptions.IsMasterFilter = true;
            this.dashboardTabPage1.Name = "Ventes";
            this.dashboardTabPage1.ShowCaption = true;
            // 
            // pieDashboardItem1
            // 
            dimension2.DataMember = "Succursale";
            this.pieDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension2});
            this.pieDashboardItem1.ComponentName = "pieDashboardItem1";
            measure4.DataMember = "GetTotal";
            measure4.Name = "Ventes";
            this.pieDashboardItem1.DataItemRepository.Clear();
            this.pieDashboardItem1.DataItemRepository.Add(measure4, "DataItem0");
            this.pieDashboardItem1.DataItemRepository.Add(dimension2, "DataItem1");
            this.pieDashboardItem1.DataSource = this.dsVentes;
            this.pieDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.pieDashboardItem1.LabelContentType = DevExpress.DashboardCommon.PieValueType.ArgumentAndValue;
            this.pieDashboardItem1.Name = "Succursales";
            this.pieDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.pieDashboardItem1.ShowCaption = true;
            this.pieDashboardItem1.ShowPieCaptions = false;
            this.pieDashboardItem1.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measure4});
            // 
            // dsVentes
            // 
            calculatedField1.Expression = "Iif(Sum([GetCoutTotal]) = 0, 1, (Sum([GetTotal]) - Sum([GetCoutTotal])) / Sum([Ge" +
    "tCoutTotal]))";
            calculatedField1.Name = "majoration";
            calculatedField2.Expression = "(Sum([GetTotal]) - Sum([GetCoutTotal])) / Iif(Sum([GetTotal]) = 0, 1, Sum([GetTo" +
    "tal]))";
            calculatedField2.Name = "profitBrute";
            this.dsVentes.CalculatedFields.AddRange(new DevExpress.DashboardCommon.CalculatedField[] {
            calculatedField1,
            calculatedField2});
            this.dsVentes.ComponentName = "dsVentes";
            this.dsVentes.DataSource = typeof(Dashboard_Ventes2.Vente);
            this.dsVentes.Name = "Ventes";
            // 
            // chartDashboardItem1
            // 
            dimension3.DataMember = "Date";
            this.chartDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension3});
            this.chartDashboardItem1.AxisX.TitleVisible = false;
            this.chartDashboardItem1.ComponentName = "chartDashboardItem1";
            measure5.DataMember = "GetTotal";
            measure5.Name = "Ventes";
            measure5.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure5.NumericFormat.IncludeGroupSeparator = true;
            measure5.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            measure6.DataMember = "GetProfit";
            measure6.Name = "Profit";
            measure6.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure6.NumericFormat.IncludeGroupSeparator = true;
            measure7.DataMember = "GetCoutTotal";
            measure7.Name = "Coût des ventes";
            measure7.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure7.NumericFormat.IncludeGroupSeparator = true;
            measure7.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.chartDashboardItem1.DataItemRepository.Clear();
            this.chartDashboardItem1.DataItemRepository.Add(measure5, "DataItem0");
            this.chartDashboardItem1.DataItemRepository.Add(dimension3, "DataItem1");
            this.chartDashboardItem1.DataItemRepository.Add(measure6, "DataItem2");
            this.chartDashboardItem1.DataItemRepository.Add(measure7, "DataItem3");
            this.chartDashboardItem1.DataSource = this.dsVentes;
            this.chartDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem1.Name = "Chart 1";
            chartPane1.Name = "Pane 1";
            chartPane1.PrimaryAxisY.AlwaysShowZeroLevel = true;
            chartPane1.PrimaryAxisY.ShowGridLines = true;
            chartPane1.PrimaryAxisY.TitleVisible = true;
            chartPane1.SecondaryAxisY.AlwaysShowZeroLevel = true;
            chartPane1.SecondaryAxisY.ShowGridLines = false;
            chartPane1.SecondaryAxisY.TitleVisible = true;
            simpleSeries1.DataItemContainer.AddDataItem("Value", measure5);
            simpleSeries2.DataItemContainer.AddDataItem("Value", measure7);
            simpleSeries3.DataItemContainer.AddDataItem("Value", measure6);
            simpleSeries3.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            chartPane1.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries1,
            simpleSeries2,
            simpleSeries3});
            this.chartDashboardItem1.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane1});
            this.chartDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.chartDashboardItem1.ShowCaption = false;
            // 
            // gridDashboardItem1
            // 
            dimension4.DataMember = "Vendeur";
            measure8.DataMember = "GetTotal";
            measure8.Name = "Ventes";
            measure8.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure8.NumericFormat.IncludeGroupSeparator = true;
            measure8.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            dimension4.SortByMeasure = measure8;
            dimension4.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Descending;
            gridDimensionColumn1.Weight = 58.208955223880594;
            gridDimensionColumn1.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDimensionColumn1.DataItemContainer.AddDataItem("Dimension", dimension4);
            gridMeasureColumn1.Weight = 58.208955223880594;
            gridMeasureColumn1.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn1.DataItemContainer.AddDataItem("Measure", measure8);
            measure9.DataMember = "majoration";
            measure9.Name = "Majoration";
            measure9.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure9.NumericFormat.IncludeGroupSeparator = true;
            gridMeasureColumn2.Weight = 48.61407249466951;
            gridMeasureColumn2.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn2.DataItemContainer.AddDataItem("Measure", measure9);
            measure10.DataMember = "GetTotal";
            measure10.Name = " ";
            gridSparklineColumn1.SparklineOptions.HighlightStartEndPoints = false;
            gridSparklineColumn1.Weight = 134.96801705756928;
            gridSparklineColumn1.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridSparklineColumn1.DataItemContainer.AddDataItem("SparklineValue", measure10);
            this.gridDashboardItem1.Columns.AddRange(new DevExpress.DashboardCommon.GridColumnBase[] {
            gridDimensionColumn1,
            gridMeasureColumn1,
            gridMeasureColumn2,
            gridSparklineColumn1});
            this.gridDashboardItem1.ComponentName = "gridDashboardItem1";
            dimension5.DataMember = "Date";
            dimension5.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.QuarterYear;
            this.gridDashboardItem1.DataItemRepository.Clear();
            this.gridDashboardItem1.DataItemRepository.Add(dimension4, "DataItem0");
            this.gridDashboardItem1.DataItemRepository.Add(measure8, "DataItem1");
            this.gridDashboardItem1.DataItemRepository.Add(measure10, "DataItem2");
            this.gridDashboardItem1.DataItemRepository.Add(dimension5, "DataItem3");
            this.gridDashboardItem1.DataItemRepository.Add(measure9, "DataItem4");
            this.gridDashboardItem1.DataSource = this.dsVentes;
            formatConditionBar1.NegativeStyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleRed;
            formatConditionBar1.StyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleGreen;
            gridItemFormatRule1.Condition = formatConditionBar1;
            gridItemFormatRule1.DataItem = measure8;
            gridItemFormatRule1.Name = "FormatRule 1";
            formatConditionTopBottom1.Rank = new decimal(new int[] {
            7,
            0,
            0,
            0});
            formatConditionTopBottom1.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings1.IconType = DevExpress.DashboardCommon.FormatConditionIconType.IndicatorYellowExclamation;
            formatConditionTopBottom1.StyleSettings = iconSettings1;
            gridItemFormatRule2.Condition = formatConditionTopBottom1;
            gridItemFormatRule2.DataItem = measure9;
            gridItemFormatRule2.Name = "FormatRule 3";
            formatConditionTopBottom2.Rank = new decimal(new int[] {
            3,
            0,
            0,
            0});
            formatConditionTopBottom2.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings2.IconType = DevExpress.DashboardCommon.FormatConditionIconType.IndicatorGreenCheck;
            formatConditionTopBottom2.StyleSettings = iconSettings2;
            gridItemFormatRule3.Condition = formatConditionTopBottom2;
            gridItemFormatRule3.DataItem = measure9;
            gridItemFormatRule3.Name = "FormatRule 2";
            this.gridDashboardItem1.FormatRules.AddRange(new DevExpress.DashboardCommon.GridItemFormatRule[] {
            gridItemFormatRule1,
            gridItemFormatRule2,
            gridItemFormatRule3});
            this.gridDashboardItem1.GridOptions.ColumnWidthMode = DevExpress.DashboardCommon.GridColumnWidthMode.Manual;
            this.gridDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.gridDashboardItem1.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.gridDashboardItem1.Name = "Vendeurs";
            this.gridDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.gridDashboardItem1.ShowCaption = true;
            this.gridDashboardItem1.SparklineArgument = dimension5;
            // 
            // chartDashboardItem4
            // 
            dimension6.DataMember = "Date";
            this.chartDashboardItem4.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension6});
            this.chartDashboardItem4.AxisX.TitleVisible = false;
            this.chartDashboardItem4.ColoringOptions.UseGlobalColors = false;
            this.chartDashboardItem4.ComponentName = "chartDashboardItem4";
            dimension7.DataMember = "GetDescriptionCategorie";
            dimension7.TopNOptions.Count = 7;
            dimension7.TopNOptions.Enabled = true;
            measure11.DataMember = "GetTotal";
            measure11.Name = "Ventes";
            measure11.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure11.NumericFormat.IncludeGroupSeparator = true;
            measure11.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            dimension7.TopNOptions.Measure = measure11;
            this.chartDashboardItem4.DataItemRepository.Clear();
            this.chartDashboardItem4.DataItemRepository.Add(dimension7, "DataItem1");
            this.chartDashboardItem4.DataItemRepository.Add(dimension6, "DataItem2");
            this.chartDashboardItem4.DataItemRepository.Add(measure11, "DataItem0");
            this.chartDashboardItem4.DataSource = this.dsVentes;
            this.chartDashboardItem4.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem4.Name = "Catégories";
            chartPane2.Name = "Pane 1";
            chartPane2.PrimaryAxisY.AlwaysShowZeroLevel = true;
            chartPane2.PrimaryAxisY.ShowGridLines = true;
            chartPane2.PrimaryAxisY.TitleVisible = true;
            chartPane2.SecondaryAxisY.AlwaysShowZeroLevel = true;
            chartPane2.SecondaryAxisY.ShowGridLines = false;
            chartPane2.SecondaryAxisY.TitleVisible = true;
            simpleSeries4.DataItemContainer.AddDataItem("Value", measure11);
            simpleSeries4.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            chartPane2.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries4});
            this.chartDashboardItem4.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane2});
            this.chartDashboardItem4.ParentContainer = this.dashboardTabPage1;
            this.chartDashboardItem4.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension7});
            this.chartDashboardItem4.ShowCaption = true;
            // 
            // cardDashboardItem1
            // 
            measure12.DataMember = "GetTotal";
            measure12.Name = "Ventes";
            measure12.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure12.NumericFormat.IncludeGroupSeparator = true;
            measure12.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            cardCompactLayoutTemplate1.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate1.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate1.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate1.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate1.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate1.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate1.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate1.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate1.BottomValue.Visible = true;
            cardCompactLayoutTemplate1.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate1.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate1.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate1.MainValue.Visible = true;
            cardCompactLayoutTemplate1.MinWidth = 125;
            cardCompactLayoutTemplate1.Sparkline.Visible = true;
            cardCompactLayoutTemplate1.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate1.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.CardName;
            cardCompactLayoutTemplate1.SubValue.Visible = true;
            card1.LayoutTemplate = cardCompactLayoutTemplate1;
            card1.DataItemContainer.AddDataItem("ActualValue", measure12);
            measure13.DataMember = "GetCoutTotal";
            measure13.Name = "Coût des ventes";
            measure13.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure13.NumericFormat.IncludeGroupSeparator = true;
            measure13.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            cardCompactLayoutTemplate2.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate2.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate2.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate2.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate2.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate2.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate2.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate2.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate2.BottomValue.Visible = true;
            cardCompactLayoutTemplate2.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate2.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate2.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate2.MainValue.Visible = true;
            cardCompactLayoutTemplate2.MinWidth = 125;
            cardCompactLayoutTemplate2.Sparkline.Visible = true;
            cardCompactLayoutTemplate2.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate2.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.CardName;
            cardCompactLayoutTemplate2.SubValue.Visible = true;
            card2.LayoutTemplate = cardCompactLayoutTemplate2;
            card2.DataItemContainer.AddDataItem("ActualValue", measure13);
            measure14.DataMember = "GetProfit";
            measure14.Name = "Profit";
            measure14.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure14.NumericFormat.IncludeGroupSeparator = true;
            measure14.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            cardCompactLayoutTemplate3.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate3.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate3.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate3.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate3.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate3.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate3.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate3.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate3.BottomValue.Visible = true;
            cardCompactLayoutTemplate3.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate3.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate3.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate3.MainValue.Visible = true;
            cardCompactLayoutTemplate3.MinWidth = 125;
            cardCompactLayoutTemplate3.Sparkline.Visible = true;
            cardCompactLayoutTemplate3.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate3.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.CardName;
            cardCompactLayoutTemplate3.SubValue.Visible = true;
            card3.LayoutTemplate = cardCompactLayoutTemplate3;
            card3.DataItemContainer.AddDataItem("ActualValue", measure14);
            measure15.DataMember = "majoration";
            measure15.Name = "Majoration";
            measure15.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure15.NumericFormat.IncludeGroupSeparator = true;
            cardCompactLayoutTemplate4.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate4.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate4.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate4.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate4.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate4.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate4.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate4.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate4.BottomValue.Visible = true;
            cardCompactLayoutTemplate4.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate4.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate4.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate4.MainValue.Visible = true;
            cardCompactLayoutTemplate4.MinWidth = 125;
            cardCompactLayoutTemplate4.Sparkline.Visible = true;
            cardCompactLayoutTemplate4.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate4.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.CardName;
            cardCompactLayoutTemplate4.SubValue.Visible = true;
            card4.LayoutTemplate = cardCompactLayoutTemplate4;
            card4.DataItemContainer.AddDataItem("ActualValue", measure15);
            measure16.DataMember = "profitBrute";
            measure16.Name = "Profit brut";
            measure16.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure16.NumericFormat.IncludeGroupSeparator = true;
            cardCompactLayoutTemplate5.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate5.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate5.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate5.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate5.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate5.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate5.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate5.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate5.BottomValue.Visible = true;
            cardCompactLayoutTemplate5.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate5.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate5.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate5.MainValue.Visible = true;
            cardCompactLayoutTemplate5.MinWidth = 125;
            cardCompactLayoutTemplate5.Sparkline.Visible = true;
            cardCompactLayoutTemplate5.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate5.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.CardName;
            cardCompactLayoutTemplate5.SubValue.Visible = true;
            card5.LayoutTemplate = cardCompactLayoutTemplate5;
            card5.DataItemContainer.AddDataItem("ActualValue", measure16);
            measure17.DataMember = "Quantite";
            measure17.Name = "Qté vendue";
            measure17.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure17.NumericFormat.IncludeGroupSeparator = true;
            measure17.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            cardCompactLayoutTemplate6.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate6.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate6.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate6.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate6.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate6.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate6.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate6.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate6.BottomValue.Visible = true;
            cardCompactLayoutTemplate6.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate6.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate6.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate6.MainValue.Visible = true;
            cardCompactLayoutTemplate6.MinWidth = 125;
            cardCompactLayoutTemplate6.Sparkline.Visible = true;
            cardCompactLayoutTemplate6.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate6.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.CardName;
            cardCompactLayoutTemplate6.SubValue.Visible = true;
            card6.LayoutTemplate = cardCompactLayoutTemplate6;
            card6.DataItemContainer.AddDataItem("ActualValue", measure17);
            this.cardDashboardItem1.Cards.AddRange(new DevExpress.DashboardCommon.Card[] {
            card1,
            card2,
            card3,
            card4,
            card5,
            card6});
            this.cardDashboardItem1.ComponentName = "cardDashboardItem1";
            this.cardDashboardItem1.DataItemRepository.Clear();
            this.cardDashboardItem1.DataItemRepository.Add(measure12, "DataItem0");
            this.cardDashboardItem1.DataItemRepository.Add(measure13, "DataItem1");
            this.cardDashboardItem1.DataItemRepository.Add(measure14, "DataItem2");
            this.cardDashboardItem1.DataItemRepository.Add(measure15, "DataItem3");
            this.cardDashboardItem1.DataItemRepository.Add(measure16, "DataItem4");
            this.cardDashboardItem1.DataItemRepository.Add(measure17, "DataItem5");
            this.cardDashboardItem1.DataSource = this.dsVentes;
            this.cardDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.cardDashboardItem1.Name = "Cards 1";
            this.cardDashboardItem1.ParentContainer = this.dashboardTabPage2;
            this.cardDashboardItem1.ShowCaption = false;
            // 
            // dashboardTabPage2
            // 
            this.dashboardTabPage2.ComponentName = "dashboardTabPage2";
            this.dashboardTabPage2.InteractivityOptions.IgnoreMasterFilters = false;
            this.dashboardTabPage2.InteractivityOptions.IsMasterFilter = true;
            this.dashboardTabPage2.Name = "Analyse détaillée";
            this.dashboardTabPage2.ShowCaption = true;
            // 
            // pieDashboardItem2
            // 
            dimension8.DataMember = "GetDescriptionCategorie";
            this.pieDashboardItem2.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension8});
            this.pieDashboardItem2.ComponentName = "pieDashboardItem2";
            measure18.DataMember = "GetTotal";
            measure18.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure18.NumericFormat.IncludeGroupSeparator = true;
            measure18.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.pieDashboardItem2.DataItemRepository.Clear();
            this.pieDashboardItem2.DataItemRepository.Add(measure18, "DataItem0");
            this.pieDashboardItem2.DataItemRepository.Add(dimension8, "DataItem1");
            this.pieDashboardItem2.DataSource = this.dsVentes;
            this.pieDashboardItem2.InteractivityOptions.IgnoreMasterFilters = false;
            this.pieDashboardItem2.LabelContentType = DevExpress.DashboardCommon.PieValueType.Argument;
            this.pieDashboardItem2.Name = "Catégories";
            this.pieDashboardItem2.ParentContainer = this.dashboardTabPage2;
            this.pieDashboardItem2.ShowCaption = true;
            this.pieDashboardItem2.ShowPieCaptions = false;
            this.pieDashboardItem2.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measure18});
            // 
            // gridDashboardItem2
            // 
            dimension9.DataMember = "Produit";
            measure19.DataMember = "GetTotal";
            measure19.Name = "Ventes";
            measure19.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure19.NumericFormat.IncludeGroupSeparator = true;
            measure19.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            dimension9.SortByMeasure = measure19;
            dimension9.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Descending;
            gridDimensionColumn2.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDimensionColumn2.DataItemContainer.AddDataItem("Dimension", dimension9);
            measure20.DataMember = "GetCoutTotal";
            measure20.Name = "Coût des ventes";
            measure20.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure20.NumericFormat.IncludeGroupSeparator = true;
            measure20.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn3.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn3.DataItemContainer.AddDataItem("Measure", measure20);
            gridMeasureColumn4.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn4.DataItemContainer.AddDataItem("Measure", measure19);
            measure21.DataMember = "GetProfit";
            measure21.Name = "Profit";
            measure21.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure21.NumericFormat.IncludeGroupSeparator = true;
            measure21.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn5.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn5.DataItemContainer.AddDataItem("Measure", measure21);
            measure22.DataMember = "majoration";
            measure22.Name = "Majoration";
            measure22.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure22.NumericFormat.IncludeGroupSeparator = true;
            gridMeasureColumn6.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn6.DataItemContainer.AddDataItem("Measure", measure22);
            measure23.DataMember = "profitBrute";
            measure23.Name = "Profit brut";
            measure23.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure23.NumericFormat.IncludeGroupSeparator = true;
            gridMeasureColumn7.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn7.DataItemContainer.AddDataItem("Measure", measure23);
            measure24.DataMember = "Quantite";
            measure24.Name = "Quantité vendue";
            measure24.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure24.NumericFormat.IncludeGroupSeparator = true;
            measure24.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn8.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn8.DataItemContainer.AddDataItem("Measure", measure24);
            this.gridDashboardItem2.Columns.AddRange(new DevExpress.DashboardCommon.GridColumnBase[] {
            gridDimensionColumn2,
            gridMeasureColumn3,
            gridMeasureColumn4,
            gridMeasureColumn5,
            gridMeasureColumn6,
            gridMeasureColumn7,
            gridMeasureColumn8});
            this.gridDashboardItem2.ComponentName = "gridDashboardItem2";
            this.gridDashboardItem2.DataItemRepository.Clear();
            this.gridDashboardItem2.DataItemRepository.Add(dimension9, "DataItem0");
            this.gridDashboardItem2.DataItemRepository.Add(measure20, "DataItem1");
            this.gridDashboardItem2.DataItemRepository.Add(measure19, "DataItem2");
            this.gridDashboardItem2.DataItemRepository.Add(measure21, "DataItem3");
            this.gridDashboardItem2.DataItemRepository.Add(measure22, "DataItem4");
            this.gridDashboardItem2.DataItemRepository.Add(measure23, "DataItem5");
            this.gridDashboardItem2.DataItemRepository.Add(measure24, "DataItem6");
            this.gridDashboardItem2.DataSource = this.dsVentes;
            formatConditionBar2.NegativeStyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleRed;
            formatConditionBar2.StyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleGreen;
            gridItemFormatRule4.Condition = formatConditionBar2;
            gridItemFormatRule4.DataItem = measure19;
            gridItemFormatRule4.Name = "FormatRule 1";
            formatConditionBar3.NegativeStyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleRed;
            formatConditionBar3.StyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleGreen;
            gridItemFormatRule5.Condition = formatConditionBar3;
            gridItemFormatRule5.DataItem = measure24;
            gridItemFormatRule5.Name = "FormatRule 2";
            formatConditionTopBottom3.Rank = new decimal(new int[] {
            7,
            0,
            0,
            0});
            formatConditionTopBottom3.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings3.IconType = DevExpress.DashboardCommon.FormatConditionIconType.IndicatorYellowExclamation;
            formatConditionTopBottom3.StyleSettings = iconSettings3;
            gridItemFormatRule6.Condition = formatConditionTopBottom3;
            gridItemFormatRule6.DataItem = measure22;
            gridItemFormatRule6.Name = "FormatRule 3";
            formatConditionTopBottom4.Rank = new decimal(new int[] {
            3,
            0,
            0,
            0});
            formatConditionTopBottom4.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings4.IconType = DevExpress.DashboardCommon.FormatConditionIconType.IndicatorGreenCheck;
            formatConditionTopBottom4.StyleSettings = iconSettings4;
            gridItemFormatRule7.Condition = formatConditionTopBottom4;
            gridItemFormatRule7.DataItem = measure22;
            gridItemFormatRule7.Name = "FormatRule 4";
            this.gridDashboardItem2.FormatRules.AddRange(new DevExpress.DashboardCommon.GridItemFormatRule[] {
            gridItemFormatRule4,
            gridItemFormatRule5,
            gridItemFormatRule6,
            gridItemFormatRule7});
            this.gridDashboardItem2.InteractivityOptions.IgnoreMasterFilters = false;
            this.gridDashboardItem2.Name = "Produits";
            this.gridDashboardItem2.ParentContainer = this.dashboardTabPage2;
            this.gridDashboardItem2.ShowCaption = true;
            // 
            // gridDashboardItem3
            // 
            dimension10.DataMember = "GetDescriptionCategorie";
            dimension10.Name = "Catégorie";
            measure25.DataMember = "GetTotal";
            measure25.Name = "Ventes";
            measure25.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure25.NumericFormat.IncludeGroupSeparator = true;
            measure25.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            dimension10.SortByMeasure = measure25;
            dimension10.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Descending;
            gridDimensionColumn3.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDimensionColumn3.DataItemContainer.AddDataItem("Dimension", dimension10);
            measure26.DataMember = "GetCoutTotal";
            measure26.Name = "Coût des ventes";
            measure26.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure26.NumericFormat.IncludeGroupSeparator = true;
            measure26.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn9.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn9.DataItemContainer.AddDataItem("Measure", measure26);
            gridMeasureColumn10.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn10.DataItemContainer.AddDataItem("Measure", measure25);
            measure27.DataMember = "GetProfit";
            measure27.Name = "Profit";
            measure27.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure27.NumericFormat.IncludeGroupSeparator = true;
            measure27.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn11.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn11.DataItemContainer.AddDataItem("Measure", measure27);
            measure28.DataMember = "majoration";
            measure28.Name = "Majoration";
            measure28.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure28.NumericFormat.IncludeGroupSeparator = true;
            gridMeasureColumn12.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn12.DataItemContainer.AddDataItem("Measure", measure28);
            measure29.DataMember = "profitBrute";
            measure29.Name = "Profit brut";
            measure29.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure29.NumericFormat.IncludeGroupSeparator = true;
            gridMeasureColumn13.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn13.DataItemContainer.AddDataItem("Measure", measure29);
            measure30.DataMember = "Quantite";
            measure30.Name = "Qté vendue";
            measure30.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure30.NumericFormat.IncludeGroupSeparator = true;
            measure30.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn14.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn14.DataItemContainer.AddDataItem("Measure", measure30);
            this.gridDashboardItem3.Columns.AddRange(new DevExpress.DashboardCommon.GridColumnBase[] {
            gridDimensionColumn3,
            gridMeasureColumn9,
            gridMeasureColumn10,
            gridMeasureColumn11,
            gridMeasureColumn12,
            gridMeasureColumn13,
            gridMeasureColumn14});
            this.gridDashboardItem3.ComponentName = "gridDashboardItem3";
            this.gridDashboardItem3.DataItemRepository.Clear();
            this.gridDashboardItem3.DataItemRepository.Add(dimension10, "DataItem0");
            this.gridDashboardItem3.DataItemRepository.Add(measure26, "DataItem1");
            this.gridDashboardItem3.DataItemRepository.Add(measure25, "DataItem2");
            this.gridDashboardItem3.DataItemRepository.Add(measure27, "DataItem3");
            this.gridDashboardItem3.DataItemRepository.Add(measure28, "DataItem4");
            this.gridDashboardItem3.DataItemRepository.Add(measure29, "DataItem5");
            this.gridDashboardItem3.DataItemRepository.Add(measure30, "DataItem6");
            this.gridDashboardItem3.DataSource = this.dsVentes;
            formatConditionBar4.NegativeStyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleRed;
            formatConditionBar4.StyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleGreen;
            gridItemFormatRule8.Condition = formatConditionBar4;
            gridItemFormatRule8.DataItem = measure25;
            gridItemFormatRule8.Name = "FormatRule 1";
            formatConditionBar5.NegativeStyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleRed;
            formatConditionBar5.StyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleGreen;
            gridItemFormatRule9.Condition = formatConditionBar5;
            gridItemFormatRule9.DataItem = measure30;
            gridItemFormatRule9.Name = "FormatRule 2";
            formatConditionTopBottom5.Rank = new decimal(new int[] {
            7,
            0,
            0,
            0});
            formatConditionTopBottom5.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings5.IconType = DevExpress.DashboardCommon.FormatConditionIconType.IndicatorYellowExclamation;
            formatConditionTopBottom5.StyleSettings = iconSettings5;
            gridItemFormatRule10.Condition = formatConditionTopBottom5;
            gridItemFormatRule10.DataItem = measure28;
            gridItemFormatRule10.Name = "FormatRule 3";
            formatConditionTopBottom6.Rank = new decimal(new int[] {
            3,
            0,
            0,
            0});
            formatConditionTopBottom6.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings6.IconType = DevExpress.DashboardCommon.FormatConditionIconType.IndicatorGreenCheck;
            formatConditionTopBottom6.StyleSettings = iconSettings6;
            gridItemFormatRule11.Condition = formatConditionTopBottom6;
            gridItemFormatRule11.DataItem = measure28;
            gridItemFormatRule11.Name = "FormatRule 4";
            this.gridDashboardItem3.FormatRules.AddRange(new DevExpress.DashboardCommon.GridItemFormatRule[] {
            gridItemFormatRule8,
            gridItemFormatRule9,
            gridItemFormatRule10,
            gridItemFormatRule11});
            this.gridDashboardItem3.InteractivityOptions.IgnoreMasterFilters = false;
            this.gridDashboardItem3.Name = "Catégories";
            this.gridDashboardItem3.ParentContainer = this.dashboardTabPage2;
            this.gridDashboardItem3.ShowCaption = true;
            // 
            // gridDashboardItem4
            // 
            dimension11.DataMember = "Collection";
            gridDimensionColumn4.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDimensionColumn4.DataItemContainer.AddDataItem("Dimension", dimension11);
            measure31.DataMember = "GetCoutTotal";
            measure31.Name = "Coût des ventes";
            measure31.NumericFormat.CustomFormatString = "";
            measure31.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure31.NumericFormat.IncludeGroupSeparator = true;
            measure31.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn15.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn15.DataItemContainer.AddDataItem("Measure", measure31);
            measure32.DataMember = "GetTotal";
            measure32.Name = "Ventes";
            measure32.NumericFormat.CustomFormatString = "";
            measure32.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure32.NumericFormat.IncludeGroupSeparator = true;
            measure32.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn16.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn16.DataItemContainer.AddDataItem("Measure", measure32);
            measure33.DataMember = "GetProfit";
            measure33.Name = "Profit";
            measure33.NumericFormat.CustomFormatString = "";
            measure33.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure33.NumericFormat.IncludeGroupSeparator = true;
            measure33.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn17.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn17.DataItemContainer.AddDataItem("Measure", measure33);
            measure34.DataMember = "majoration";
            measure34.Name = "Majoration";
            measure34.NumericFormat.CustomFormatString = "";
            measure34.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure34.NumericFormat.IncludeGroupSeparator = true;
            gridMeasureColumn18.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn18.DataItemContainer.AddDataItem("Measure", measure34);
            measure35.DataMember = "profitBrute";
            measure35.Name = "Profit brut";
            measure35.NumericFormat.CustomFormatString = "";
            measure35.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure35.NumericFormat.IncludeGroupSeparator = true;
            gridMeasureColumn19.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn19.DataItemContainer.AddDataItem("Measure", measure35);
            measure36.DataMember = "Quantite";
            measure36.Name = "Quantité vendue";
            measure36.NumericFormat.CustomFormatString = "";
            measure36.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure36.NumericFormat.IncludeGroupSeparator = true;
            measure36.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn20.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn20.DataItemContainer.AddDataItem("Measure", measure36);
            this.gridDashboardItem4.Columns.AddRange(new DevExpress.DashboardCommon.GridColumnBase[] {
            gridDimensionColumn4,
            gridMeasureColumn15,
            gridMeasureColumn16,
            gridMeasureColumn17,
            gridMeasureColumn18,
            gridMeasureColumn19,
            gridMeasureColumn20});
            this.gridDashboardItem4.ComponentName = "gridDashboardItem4";
            this.gridDashboardItem4.DataItemRepository.Clear();
            this.gridDashboardItem4.DataItemRepository.Add(dimension11, "DataItem0");
            this.gridDashboardItem4.DataItemRepository.Add(measure31, "DataItem1");
            this.gridDashboardItem4.DataItemRepository.Add(measure32, "DataItem2");
            this.gridDashboardItem4.DataItemRepository.Add(measure33, "DataItem3");
            this.gridDashboardItem4.DataItemRepository.Add(measure35, "DataItem4");
            this.gridDashboardItem4.DataItemRepository.Add(measure36, "DataItem5");
            this.gridDashboardItem4.DataItemRepository.Add(measure34, "DataItem6");
            this.gridDashboardItem4.DataSource = this.dsVentes;
            this.gridDashboardItem4.FilterString = "[DataItem0] <> \'N/A\'";
            formatConditionBar6.NegativeStyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleRed;
            formatConditionBar6.StyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleGreen;
            gridItemFormatRule12.Condition = formatConditionBar6;
            gridItemFormatRule12.DataItem = measure32;
            gridItemFormatRule12.DataItemApplyTo = measure32;
            gridItemFormatRule12.Name = "FormatRule 1";
            formatConditionTopBottom7.Rank = new decimal(new int[] {
            7,
            0,
            0,
            0});
            formatConditionTopBottom7.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings7.IconType = DevExpress.DashboardCommon.FormatConditionIconType.IndicatorYellowExclamation;
            formatConditionTopBottom7.StyleSettings = iconSettings7;
            gridItemFormatRule13.Condition = formatConditionTopBottom7;
            gridItemFormatRule13.DataItem = measure34;
            gridItemFormatRule13.DataItemApplyTo = measure34;
            gridItemFormatRule13.Name = "FormatRule 2";
            formatConditionTopBottom8.Rank = new decimal(new int[] {
            3,
            0,
            0,
            0});
            formatConditionTopBottom8.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings8.IconType = DevExpress.DashboardCommon.FormatConditionIconType.IndicatorGreenCheck;
            formatConditionTopBottom8.StyleSettings = iconSettings8;
            gridItemFormatRule14.Condition = formatConditionTopBottom8;
            gridItemFormatRule14.DataItem = measure34;
            gridItemFormatRule14.DataItemApplyTo = measure34;
            gridItemFormatRule14.Name = "FormatRule 3";
            formatConditionBar7.NegativeStyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleRed;
            formatConditionBar7.StyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleGreen;
            gridItemFormatRule15.Condition = formatConditionBar7;
            gridItemFormatRule15.DataItem = measure36;
            gridItemFormatRule15.DataItemApplyTo = measure36;
            gridItemFormatRule15.Name = "FormatRule 4";
            this.gridDashboardItem4.FormatRules.AddRange(new DevExpress.DashboardCommon.GridItemFormatRule[] {
            gridItemFormatRule12,
            gridItemFormatRule13,
            gridItemFormatRule14,
            gridItemFormatRule15});
            this.gridDashboardItem4.InteractivityOptions.IgnoreMasterFilters = false;
            this.gridDashboardItem4.Name = "Collection";
            this.gridDashboardItem4.ParentContainer = this.dashboardTabPage4;
            this.gridDashboardItem4.ShowCaption = true;
            // 
            // dashboardTabPage4
            // 
            this.dashboardTabPage4.ComponentName = "dashboardTabPage4";
            this.dashboardTabPage4.InteractivityOptions.IgnoreMasterFilters = false;
            this.dashboardTabPage4.InteractivityOptions.IsMasterFilter = true;
            this.dashboardTabPage4.Name = "Analyse détaillée (suite...)";
            this.dashboardTabPage4.ShowCaption = true;
            // 
            // gridDashboardItem5
            // 
            dimension12.DataMember = "GetFormat";
            dimension12.Name = "Format";
            gridDimensionColumn5.Weight = 73.502722323049;
            gridDimensionColumn5.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDimensionColumn5.DataItemContainer.AddDataItem("Dimension", dimension12);
            measure37.DataMember = "GetCoutTotal";
            measure37.Name = "Coût des ventes";
            measure37.NumericFormat.CustomFormatString = "";
            measure37.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure37.NumericFormat.IncludeGroupSeparator = true;
            measure37.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn21.Weight = 82.48638838475499;
            gridMeasureColumn21.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn21.DataItemContainer.AddDataItem("Measure", measure37);
            measure38.DataMember = "GetTotal";
            measure38.Name = "Ventes";
            measure38.NumericFormat.CustomFormatString = "";
            measure38.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure38.NumericFormat.IncludeGroupSeparator = true;
            measure38.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn22.Weight = 78.40290381125227;
            gridMeasureColumn22.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn22.DataItemContainer.AddDataItem("Measure", measure38);
            measure39.DataMember = "GetProfit";
            measure39.Name = "Profit";
            measure39.NumericFormat.CustomFormatString = "";
            measure39.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure39.NumericFormat.IncludeGroupSeparator = true;
            measure39.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn23.Weight = 78.40290381125227;
            gridMeasureColumn23.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn23.DataItemContainer.AddDataItem("Measure", measure39);
            measure40.DataMember = "majoration";
            measure40.Name = "Majoration";
            measure40.NumericFormat.CustomFormatString = "";
            measure40.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure40.NumericFormat.IncludeGroupSeparator = true;
            gridMeasureColumn24.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn24.DataItemContainer.AddDataItem("Measure", measure40);
            measure41.DataMember = "profitBrute";
            measure41.Name = "Profit brut";
            measure41.NumericFormat.CustomFormatString = "";
            measure41.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure41.NumericFormat.IncludeGroupSeparator = true;
            gridMeasureColumn25.Weight = 60.43557168784029;
            gridMeasureColumn25.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn25.DataItemContainer.AddDataItem("Measure", measure41);
            measure42.DataMember = "Quantite";
            measure42.Name = "Quantité vendue";
            measure42.NumericFormat.CustomFormatString = "";
            measure42.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure42.NumericFormat.IncludeGroupSeparator = true;
            measure42.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn26.Weight = 76.76950998185119;
            gridMeasureColumn26.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn26.DataItemContainer.AddDataItem("Measure", measure42);
            this.gridDashboardItem5.Columns.AddRange(new DevExpress.DashboardCommon.GridColumnBase[] {
            gridDimensionColumn5,
            gridMeasureColumn21,
            gridMeasureColumn22,
            gridMeasureColumn23,
            gridMeasureColumn24,
            gridMeasureColumn25,
            gridMeasureColumn26});
            this.gridDashboardItem5.ComponentName = "gridDashboardItem5";
            this.gridDashboardItem5.DataItemRepository.Clear();
            this.gridDashboardItem5.DataItemRepository.Add(dimension12, "DataItem0");
            this.gridDashboardItem5.DataItemRepository.Add(measure37, "DataItem1");
            this.gridDashboardItem5.DataItemRepository.Add(measure38, "DataItem2");
            this.gridDashboardItem5.DataItemRepository.Add(measure39, "DataItem3");
            this.gridDashboardItem5.DataItemRepository.Add(measure41, "DataItem4");
            this.gridDashboardItem5.DataItemRepository.Add(measure42, "DataItem5");
            this.gridDashboardItem5.DataItemRepository.Add(measure40, "DataItem6");
            this.gridDashboardItem5.DataSource = this.dsVentes;
            this.gridDashboardItem5.FilterString = "[DataItem0] <> \'N/A\'";
            formatConditionBar8.NegativeStyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleRed;
            formatConditionBar8.StyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleGreen;
            gridItemFormatRule16.Condition = formatConditionBar8;
            gridItemFormatRule16.DataItem = measure38;
            gridItemFormatRule16.DataItemApplyTo = measure38;
            gridItemFormatRule16.Name = "FormatRule 1";
            formatConditionTopBottom9.Rank = new decimal(new int[] {
            7,
            0,
            0,
            0});
            formatConditionTopBottom9.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings9.IconType = DevExpress.DashboardCommon.FormatConditionIconType.IndicatorYellowExclamation;
            formatConditionTopBottom9.StyleSettings = iconSettings9;
            gridItemFormatRule17.Condition = formatConditionTopBottom9;
            gridItemFormatRule17.DataItem = measure40;
            gridItemFormatRule17.DataItemApplyTo = measure40;
            gridItemFormatRule17.Name = "FormatRule 2";
            formatConditionTopBottom10.Rank = new decimal(new int[] {
            3,
            0,
            0,
            0});
            formatConditionTopBottom10.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings10.IconType = DevExpress.DashboardCommon.FormatConditionIconType.IndicatorGreenCheck;
            formatConditionTopBottom10.StyleSettings = iconSettings10;
            gridItemFormatRule18.Condition = formatConditionTopBottom10;
            gridItemFormatRule18.DataItem = measure40;
            gridItemFormatRule18.DataItemApplyTo = measure40;
            gridItemFormatRule18.Name = "FormatRule 3";
            formatConditionBar9.NegativeStyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleRed;
            formatConditionBar9.StyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleGreen;
            gridItemFormatRule19.Condition = formatConditionBar9;
            gridItemFormatRule19.DataItem = measure42;
            gridItemFormatRule19.DataItemApplyTo = measure42;
            gridItemFormatRule19.Name = "FormatRule 4";
            this.gridDashboardItem5.FormatRules.AddRange(new DevExpress.DashboardCommon.GridItemFormatRule[] {
            gridItemFormatRule16,
            gridItemFormatRule17,
            gridItemFormatRule18,
            gridItemFormatRule19});
            this.gridDashboardItem5.GridOptions.ColumnWidthMode = DevExpress.DashboardCommon.GridColumnWidthMode.Manual;
            this.gridDashboardItem5.InteractivityOptions.IgnoreMasterFilters = false;
            this.gridDashboardItem5.Name = "Format";
            this.gridDashboardItem5.ParentContainer = this.dashboardTabPage4;
            this.gridDashboardItem5.ShowCaption = true;
            // 
            // gridDashboardItem6
            // 
            dimension13.DataMember = "Style";
            gridDimensionColumn6.Weight = 64.86486486486488;
            gridDimensionColumn6.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDimensionColumn6.DataItemContainer.AddDataItem("Dimension", dimension13);
            measure43.DataMember = "GetCoutTotal";
            measure43.Name = "Coût des ventes";
            measure43.NumericFormat.CustomFormatString = "";
            measure43.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure43.NumericFormat.IncludeGroupSeparator = true;
            measure43.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn27.Weight = 77.02702702702705;
            gridMeasureColumn27.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn27.DataItemContainer.AddDataItem("Measure", measure43);
            measure44.DataMember = "GetTotal";
            measure44.Name = "Ventes";
            measure44.NumericFormat.CustomFormatString = "";
            measure44.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure44.NumericFormat.IncludeGroupSeparator = true;
            measure44.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn28.Weight = 80.06756756756758;
            gridMeasureColumn28.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn28.DataItemContainer.AddDataItem("Measure", measure44);
            measure45.DataMember = "GetProfit";
            measure45.Name = "Profit";
            measure45.NumericFormat.CustomFormatString = "";
            measure45.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure45.NumericFormat.IncludeGroupSeparator = true;
            measure45.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn29.Weight = 77.02702702702705;
            gridMeasureColumn29.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn29.DataItemContainer.AddDataItem("Measure", measure45);
            measure46.DataMember = "majoration";
            measure46.Name = "Majoration";
            measure46.NumericFormat.CustomFormatString = "";
            measure46.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure46.NumericFormat.IncludeGroupSeparator = true;
            gridMeasureColumn30.Weight = 58.7837837837838;
            gridMeasureColumn30.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn30.DataItemContainer.AddDataItem("Measure", measure46);
            measure47.DataMember = "profitBrute";
            measure47.Name = "Profit brut";
            measure47.NumericFormat.CustomFormatString = "";
            measure47.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure47.NumericFormat.IncludeGroupSeparator = true;
            gridMeasureColumn31.Weight = 71.95945945945947;
            gridMeasureColumn31.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn31.DataItemContainer.AddDataItem("Measure", measure47);
            measure48.DataMember = "Quantite";
            measure48.Name = "Quantité vendue";
            measure48.NumericFormat.CustomFormatString = "";
            measure48.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure48.NumericFormat.IncludeGroupSeparator = true;
            measure48.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn32.Weight = 95.27027027027029;
            gridMeasureColumn32.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn32.DataItemContainer.AddDataItem("Measure", measure48);
            this.gridDashboardItem6.Columns.AddRange(new DevExpress.DashboardCommon.GridColumnBase[] {
            gridDimensionColumn6,
            gridMeasureColumn27,
            gridMeasureColumn28,
            gridMeasureColumn29,
            gridMeasureColumn30,
            gridMeasureColumn31,
            gridMeasureColumn32});
            this.gridDashboardItem6.ComponentName = "gridDashboardItem6";
            this.gridDashboardItem6.DataItemRepository.Clear();
            this.gridDashboardItem6.DataItemRepository.Add(dimension13, "DataItem0");
            this.gridDashboardItem6.DataItemRepository.Add(measure43, "DataItem1");
            this.gridDashboardItem6.DataItemRepository.Add(measure44, "DataItem2");
            this.gridDashboardItem6.DataItemRepository.Add(measure45, "DataItem3");
            this.gridDashboardItem6.DataItemRepository.Add(measure47, "DataItem4");
            this.gridDashboardItem6.DataItemRepository.Add(measure48, "DataItem5");
            this.gridDashboardItem6.DataItemRepository.Add(measure46, "DataItem6");
            this.gridDashboardItem6.DataSource = this.dsVentes;
            this.gridDashboardItem6.FilterString = "[DataItem0] <> \'N/A\'";
            formatConditionBar10.NegativeStyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleRed;
            formatConditionBar10.StyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleGreen;
            gridItemFormatRule20.Condition = formatConditionBar10;
            gridItemFormatRule20.DataItem = measure44;
            gridItemFormatRule20.DataItemApplyTo = measure44;
            gridItemFormatRule20.Name = "FormatRule 1";
            formatConditionTopBottom11.Rank = new decimal(new int[] {
            7,
            0,
            0,
            0});
            formatConditionTopBottom11.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings11.IconType = DevExpress.DashboardCommon.FormatConditionIconType.IndicatorYellowExclamation;
            formatConditionTopBottom11.StyleSettings = iconSettings11;
            gridItemFormatRule21.Condition = formatConditionTopBottom11;
            gridItemFormatRule21.DataItem = measure46;
            gridItemFormatRule21.DataItemApplyTo = measure46;
            gridItemFormatRule21.Name = "FormatRule 2";
            formatConditionTopBottom12.Rank = new decimal(new int[] {
            3,
            0,
            0,
            0});
            formatConditionTopBottom12.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings12.IconType = DevExpress.DashboardCommon.FormatConditionIconType.IndicatorGreenCheck;
            formatConditionTopBottom12.StyleSettings = iconSettings12;
            gridItemFormatRule22.Condition = formatConditionTopBottom12;
            gridItemFormatRule22.DataItem = measure46;
            gridItemFormatRule22.DataItemApplyTo = measure46;
            gridItemFormatRule22.Name = "FormatRule 3";
            formatConditionBar11.NegativeStyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleRed;
            formatConditionBar11.StyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleGreen;
            gridItemFormatRule23.Condition = formatConditionBar11;
            gridItemFormatRule23.DataItem = measure48;
            gridItemFormatRule23.DataItemApplyTo = measure48;
            gridItemFormatRule23.Name = "FormatRule 4";
            this.gridDashboardItem6.FormatRules.AddRange(new DevExpress.DashboardCommon.GridItemFormatRule[] {
            gridItemFormatRule20,
            gridItemFormatRule21,
            gridItemFormatRule22,
            gridItemFormatRule23});
            this.gridDashboardItem6.GridOptions.ColumnWidthMode = DevExpress.DashboardCommon.GridColumnWidthMode.Manual;
            this.gridDashboardItem6.InteractivityOptions.IgnoreMasterFilters = false;
            this.gridDashboardItem6.Name = "Style";
            this.gridDashboardItem6.ParentContainer = this.dashboardTabPage4;
            this.gridDashboardItem6.ShowCaption = true;
            // 
            // listBoxDashboardItem9
            // 
            this.listBoxDashboardItem9.ComponentName = "listBoxDashboardItem9";
            dimension14.DataMember = "Collection";
            this.listBoxDashboardItem9.DataItemRepository.Clear();
            this.listBoxDashboardItem9.DataItemRepository.Add(dimension14, "DataItem0");
            this.listBoxDashboardItem9.DataSource = this.dsVentes;
            this.listBoxDashboardItem9.EnableSearch = true;
            this.listBoxDashboardItem9.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension14});
            this.listBoxDashboardItem9.FilterString = "[DataItem0] <> \'N/A\'";
            this.listBoxDashboardItem9.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem9.Name = "Collection";
            this.listBoxDashboardItem9.ParentContainer = this.dashboardTabPage4;
            this.listBoxDashboardItem9.ShowCaption = true;
            // 
            // listBoxDashboardItem10
            // 
            this.listBoxDashboardItem10.ComponentName = "listBoxDashboardItem10";
            dimension15.DataMember = "Style";
            this.listBoxDashboardItem10.DataItemRepository.Clear();
            this.listBoxDashboardItem10.DataItemRepository.Add(dimension15, "DataItem0");
            this.listBoxDashboardItem10.DataSource = this.dsVentes;
            this.listBoxDashboardItem10.EnableSearch = true;
            this.listBoxDashboardItem10.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension15});
            this.listBoxDashboardItem10.FilterString = "[DataItem0] <> \'N/A\'";
            this.listBoxDashboardItem10.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem10.Name = "Style";
            this.listBoxDashboardItem10.ParentContainer = this.dashboardTabPage4;
            this.listBoxDashboardItem10.ShowCaption = true;
            // 
            // listBoxDashboardItem11
            // 
            this.listBoxDashboardItem11.ComponentName = "listBoxDashboardItem11";
            dimension16.DataMember = "GetFormat";
            this.listBoxDashboardItem11.DataItemRepository.Clear();
            this.listBoxDashboardItem11.DataItemRepository.Add(dimension16, "DataItem0");
            this.listBoxDashboardItem11.DataSource = this.dsVentes;
            this.listBoxDashboardItem11.EnableSearch = true;
            this.listBoxDashboardItem11.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension16});
            this.listBoxDashboardItem11.FilterString = "[DataItem0] <> \'N/A\'";
            this.listBoxDashboardItem11.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem11.Name = "Format";
            this.listBoxDashboardItem11.ParentContainer = this.dashboardTabPage4;
            this.listBoxDashboardItem11.ShowCaption = true;
            // 
            // listBoxDashboardItem1
            // 
            this.listBoxDashboardItem1.ComponentName = "listBoxDashboardItem1";
            dimension17.DataMember = "Succursale";
            this.listBoxDashboardItem1.DataItemRepository.Clear();
            this.listBoxDashboardItem1.DataItemRepository.Add(dimension17, "DataItem0");
            this.listBoxDashboardItem1.DataSource = this.dsVentes;
            this.listBoxDashboardItem1.EnableSearch = true;
            this.listBoxDashboardItem1.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension17});
            this.listBoxDashboardItem1.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem1.Name = "Succursales";
            this.listBoxDashboardItem1.ParentContainer = this.dashboardTabPage3;
            this.listBoxDashboardItem1.ShowCaption = true;
            // 
            // dashboardTabPage3
            // 
            this.dashboardTabPage3.ComponentName = "dashboardTabPage3";
            this.dashboardTabPage3.InteractivityOptions.IgnoreMasterFilters = false;
            this.dashboardTabPage3.InteractivityOptions.IsMasterFilter = true;
            this.dashboardTabPage3.Name = "Filtres";
            this.dashboardTabPage3.ShowCaption = true;
            // 
            // listBoxDashboardItem2
            // 
            this.listBoxDashboardItem2.ComponentName = "listBoxDashboardItem2";
            dimension18.DataMember = "Vendeur";
            this.listBoxDashboardItem2.DataItemRepository.Clear();
            this.listBoxDashboardItem2.DataItemRepository.Add(dimension18, "DataItem0");
            this.listBoxDashboardItem2.DataSource = this.dsVentes;
            this.listBoxDashboardItem2.EnableSearch = true;
            this.listBoxDashboardItem2.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension18});
            this.listBoxDashboardItem2.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem2.Name = "Vendeurs";
            this.listBoxDashboardItem2.ParentContainer = this.dashboardTabPage3;
            this.listBoxDashboardItem2.ShowCaption = true;
            // 
            // listBoxDashboardItem3
            // 
            this.listBoxDashboardItem3.ComponentName = "listBoxDashboardItem3";
            dimension19.DataMember = "Projet";
            this.listBoxDashboardItem3.DataItemRepository.Clear();
            this.listBoxDashboardItem3.DataItemRepository.Add(dimension19, "DataItem0");
            this.listBoxDashboardItem3.DataSource = this.dsVentes;
            this.listBoxDashboardItem3.EnableSearch = true;
            this.listBoxDashboardItem3.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension19});
            this.listBoxDashboardItem3.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem3.Name = "Projets";
            this.listBoxDashboardItem3.ParentContainer = this.dashboardTabPage3;
            this.listBoxDashboardItem3.ShowCaption = true;
            // 
            // listBoxDashboardItem8
            // 
            this.listBoxDashboardItem8.ComponentName = "listBoxDashboardItem8";
            dimension20.DataMember = "GetTypeVente";
            this.listBoxDashboardItem8.DataItemRepository.Clear();
            this.listBoxDashboardItem8.DataItemRepository.Add(dimension20, "DataItem0");
            this.listBoxDashboardItem8.DataSource = this.dsVentes;
            this.listBoxDashboardItem8.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension20});
            this.listBoxDashboardItem8.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem8.Name = "Type de vente";
            this.listBoxDashboardItem8.ParentContainer = this.dashboardTabPage3;
            this.listBoxDashboardItem8.ShowCaption = true;
            // 
            // listBoxDashboardItem4
            // 
            this.listBoxDashboardItem4.ComponentName = "listBoxDashboardItem4";
            dimension21.DataMember = "Produit";
            dimension21.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Descending;
            this.listBoxDashboardItem4.DataItemRepository.Clear();
            this.listBoxDashboardItem4.DataItemRepository.Add(dimension21, "DataItem0");
            this.listBoxDashboardItem4.DataSource = this.dsVentes;
            this.listBoxDashboardItem4.EnableSearch = true;
            this.listBoxDashboardItem4.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension21});
            this.listBoxDashboardItem4.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem4.Name = "Produits";
            this.listBoxDashboardItem4.ParentContainer = this.dashboardTabPage3;
            this.listBoxDashboardItem4.ShowCaption = true;
            // 
            // listBoxDashboardItem6
            // 
            this.listBoxDashboardItem6.ComponentName = "listBoxDashboardItem6";
            dimension22.DataMember = "Client";
            this.listBoxDashboardItem6.DataItemRepository.Clear();
            this.listBoxDashboardItem6.DataItemRepository.Add(dimension22, "DataItem0");
            this.listBoxDashboardItem6.DataSource = this.dsVentes;
            this.listBoxDashboardItem6.EnableSearch = true;
            this.listBoxDashboardItem6.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension22});
            this.listBoxDashboardItem6.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem6.Name = "Clients";
            this.listBoxDashboardItem6.ParentContainer = this.dashboardTabPage3;
            this.listBoxDashboardItem6.ShowCaption = true;
            // 
            // listBoxDashboardItem5
            // 
            this.listBoxDashboardItem5.ComponentName = "listBoxDashboardItem5";
            dimension23.DataMember = "GetDescriptionCategorie";
            this.listBoxDashboardItem5.DataItemRepository.Clear();
            this.listBoxDashboardItem5.DataItemRepository.Add(dimension23, "DataItem0");
            this.listBoxDashboardItem5.DataSource = this.dsVentes;
            this.listBoxDashboardItem5.EnableSearch = true;
            this.listBoxDashboardItem5.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension23});
            this.listBoxDashboardItem5.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem5.Name = "Catégories";
            this.listBoxDashboardItem5.ParentContainer = this.dashboardTabPage3;
            this.listBoxDashboardItem5.ShowCaption = true;
            // 
            // listBoxDashboardItem7
            // 
            this.listBoxDashboardItem7.ComponentName = "listBoxDashboardItem7";
            dimension24.DataMember = "Fournisseur";
            this.listBoxDashboardItem7.DataItemRepository.Clear();
            this.listBoxDashboardItem7.DataItemRepository.Add(dimension24, "DataItem0");
            this.listBoxDashboardItem7.DataSource = this.dsVentes;
            this.listBoxDashboardItem7.EnableSearch = true;
            this.listBoxDashboardItem7.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension24});
            this.listBoxDashboardItem7.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem7.Name = "Fournisseurs";
            this.listBoxDashboardItem7.ParentContainer = this.dashboardTabPage3;
            this.listBoxDashboardItem7.ShowCaption = true;
            // 
            // tabContainerDashboardItem1
            // 
            this.tabContainerDashboardItem1.ComponentName = "tabContainerDashboardItem1";
            this.tabContainerDashboardItem1.Name = "Tab Container 1";
            this.tabContainerDashboardItem1.ShowCaption = true;
            this.tabContainerDashboardItem1.TabPages.AddRange(new DevExpress.DashboardCommon.DashboardTabPage[] {
            this.dashboardTabPage1,
            this.dashboardTabPage2,
            this.dashboardTabPage3,
            this.dashboardTabPage4});
            // 
            // rangeFilterDashboardItem1
            // 
            dimension25.DataMember = "Date";
            dimension25.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.WeekYear;
            this.rangeFilterDashboardItem1.Argument = dimension25;
            this.rangeFilterDashboardItem1.ComponentName = "rangeFilterDashboardItem1";
            measure49.DataMember = "GetTotal";
            this.rangeFilterDashboardItem1.DataItemRepository.Clear();
            this.rangeFilterDashboardItem1.DataItemRepository.Add(dimension25, "DataItem0");
            this.rangeFilterDashboardItem1.DataItemRepository.Add(measure49, "DataItem1");
            this.rangeFilterDashboardItem1.DataSource = this.dsVentes;
            flowDateTimePeriodLimit1.Interval = DevExpress.DashboardCommon.DateTimeInterval.Day;
            flowDateTimePeriodLimit1.Offset = 1;
            dateTimePeriod1.End = flowDateTimePeriodLimit1;
            dateTimePeriod1.Name = "Year-to-date";
            dateTimePeriod1.Start = flowDateTimePeriodLimit2;
            flowDateTimePeriodLimit3.Offset = 1;
            dateTimePeriod2.End = flowDateTimePeriodLimit3;
            dateTimePeriod2.Name = "Last 3 years";
            flowDateTimePeriodLimit4.Offset = -2;
            dateTimePeriod2.Start = flowDateTimePeriodLimit4;
            flowDateTimePeriodLimit5.Offset = 1;
            dateTimePeriod3.End = flowDateTimePeriodLimit5;
            dateTimePeriod3.Name = "Last 5 years";
            flowDateTimePeriodLimit6.Offset = -4;
            dateTimePeriod3.Start = flowDateTimePeriodLimit6;
            flowDateTimePeriodLimit7.Offset = 1;
            dateTimePeriod4.End = flowDateTimePeriodLimit7;
            dateTimePeriod4.Name = "Everything";
            flowDateTimePeriodLimit8.Offset = -5;
            dateTimePeriod4.Start = flowDateTimePeriodLimit8;
            this.rangeFilterDashboardItem1.DateTimePeriods.AddRange(new DevExpress.DashboardCommon.DateTimePeriod[] {
            dateTimePeriod1,
            dateTimePeriod2,
            dateTimePeriod3,
            dateTimePeriod4});
            this.rangeFilterDashboardItem1.DefaultDateTimePeriodName = "Everything";
            this.rangeFilterDashboardItem1.InteractivityOptions.IgnoreMasterFilters = true;
            this.rangeFilterDashboardItem1.Name = "Range Filter 1";
            simpleSeries5.DataItemContainer.AddDataItem("Value", measure49);
            simpleSeries5.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            this.rangeFilterDashboardItem1.Series.AddRange(new DevExpress.DashboardCommon.SimpleSeries[] {
            simpleSeries5});
            this.rangeFilterDashboardItem1.ShowCaption = false;
            // 
            // Dashboard_Ventes2
            // 
            this.DataSources.AddRange(new DevExpress.DashboardCommon.IDashboardDataSource[] {
            this.dsVentes,
            this.dsProjets});
            this.Items.AddRange(new DevExpress.DashboardCommon.DashboardItem[] {
            this.chartDashboardItem1,
            this.rangeFilterDashboardItem1,
            this.gridDashboardItem1,
            this.tabContainerDashboardItem1,
            this.cardDashboardItem1,
            this.scatterChartDashboardItem2,
            this.pieDashboardItem1,
            this.gridDashboardItem2,
            this.chartDashboardItem4,
            this.pieDashboardItem2,
            this.listBoxDashboardItem1,
            this.listBoxDashboardItem2,
            this.listBoxDashboardItem3,
            this.listBoxDashboardItem4,
            this.listBoxDashboardItem5,
            this.listBoxDashboardItem6,
            this.listBoxDashboardItem7,
            this.gridDashboardItem3,
            this.listBoxDashboardItem8,
            this.gridDashboardItem4,
            this.gridDashboardItem5,
            this.gridDashboardItem6,
            this.listBoxDashboardItem9,
            this.listBoxDashboardItem10,
            this.listBoxDashboardItem11});
            dashboardLayoutItem1.DashboardItem = this.scatterChartDashboardItem2;
            dashboardLayoutItem1.Weight = 25.346020761245676D;
            dashboardLayoutItem2.DashboardItem = this.pieDashboardItem1;
            dashboardLayoutItem2.Weight = 23.78892733564014D;
            dashboardLayoutItem3.DashboardItem = this.chartDashboardItem1;
            dashboardLayoutItem3.Weight = 50.865051903114185D;
            dashboardLayoutGroup2.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem1,
            dashboardLayoutItem2,
            dashboardLayoutItem3});
            dashboardLayoutGroup2.DashboardItem = null;
            dashboardLayoutGroup2.Weight = 33.771106941838646D;
            dashboardLayoutItem4.DashboardItem = this.gridDashboardItem1;
            dashboardLayoutItem4.Weight = 49.221453287197235D;
            dashboardLayoutItem5.DashboardItem = this.chartDashboardItem4;
            dashboardLayoutItem5.Weight = 50.778546712802765D;
            dashboardLayoutGroup3.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem4,
            dashboardLayoutItem5});
            dashboardLayoutGroup3.DashboardItem = null;
            dashboardLayoutGroup3.Weight = 66.22889305816135D;
            dashboardLayoutTabPage1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup2,
            dashboardLayoutGroup3});
            dashboardLayoutTabPage1.DashboardItem = this.dashboardTabPage1;
            dashboardLayoutTabPage1.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutTabPage1.Weight = 100D;
            dashboardLayoutItem6.DashboardItem = this.cardDashboardItem1;
            dashboardLayoutItem6.Weight = 49.91349480968858D;
            dashboardLayoutItem7.DashboardItem = this.pieDashboardItem2;
            dashboardLayoutItem7.Weight = 50.08650519031142D;
            dashboardLayoutGroup4.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem6,
            dashboardLayoutItem7});
            dashboardLayoutGroup4.DashboardItem = null;
            dashboardLayoutGroup4.Weight = 42.4015009380863D;
            dashboardLayoutItem8.DashboardItem = this.gridDashboardItem2;
            dashboardLayoutItem8.Weight = 49.91349480968858D;
            dashboardLayoutItem9.DashboardItem = this.gridDashboardItem3;
            dashboardLayoutItem9.Weight = 50.08650519031142D;
            dashboardLayoutGroup5.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem8,
            dashboardLayoutItem9});
            dashboardLayoutGroup5.DashboardItem = null;
            dashboardLayoutGroup5.Weight = 57.5984990619137D;
            dashboardLayoutTabPage2.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup4,
            dashboardLayoutGroup5});
            dashboardLayoutTabPage2.DashboardItem = this.dashboardTabPage2;
            dashboardLayoutTabPage2.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutTabPage2.Weight = 100D;
            dashboardLayoutItem10.DashboardItem = this.gridDashboardItem4;
            dashboardLayoutItem10.Weight = 49.91349480968858D;
            dashboardLayoutItem11.DashboardItem = this.gridDashboardItem5;
            dashboardLayoutItem11.Weight = 50.08650519031142D;
            dashboardLayoutGroup6.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem10,
            dashboardLayoutItem11});
            dashboardLayoutGroup6.DashboardItem = null;
            dashboardLayoutGroup6.Weight = 49.906191369606006D;
            dashboardLayoutItem12.DashboardItem = this.gridDashboardItem6;
            dashboardLayoutItem12.Weight = 49.91349480968858D;
            dashboardLayoutItem13.DashboardItem = this.listBoxDashboardItem9;
            dashboardLayoutItem13.Weight = 18.858131487889274D;
            dashboardLayoutItem14.DashboardItem = this.listBoxDashboardItem10;
            dashboardLayoutItem14.Weight = 15.311418685121108D;
            dashboardLayoutItem15.DashboardItem = this.listBoxDashboardItem11;
            dashboardLayoutItem15.Weight = 15.916955017301039D;
            dashboardLayoutGroup7.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem12,
            dashboardLayoutItem13,
            dashboardLayoutItem14,
            dashboardLayoutItem15});
            dashboardLayoutGroup7.DashboardItem = null;
            dashboardLayoutGroup7.Weight = 50.093808630393994D;
            dashboardLayoutTabPage3.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup6,
            dashboardLayoutGroup7});
            dashboardLayoutTabPage3.DashboardItem = this.dashboardTabPage4;
            dashboardLayoutTabPage3.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutTabPage3.Weight = 100D;
            dashboardLayoutItem16.DashboardItem = this.listBoxDashboardItem1;
            dashboardLayoutItem16.Weight = 18.19887429643527D;
            dashboardLayoutItem17.DashboardItem = this.listBoxDashboardItem2;
            dashboardLayoutItem17.Weight = 43.52720450281426D;
            dashboardLayoutItem18.DashboardItem = this.listBoxDashboardItem3;
            dashboardLayoutItem18.Weight = 18.94934333958724D;
            dashboardLayoutItem19.DashboardItem = this.listBoxDashboardItem8;
            dashboardLayoutItem19.Weight = 19.324577861163228D;
            dashboardLayoutGroup8.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem16,
            dashboardLayoutItem17,
            dashboardLayoutItem18,
            dashboardLayoutItem19});
            dashboardLayoutGroup8.DashboardItem = null;
            dashboardLayoutGroup8.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup8.Weight = 35.6401384083045D;
            dashboardLayoutItem20.DashboardItem = this.listBoxDashboardItem4;
            dashboardLayoutItem20.Weight = 60.88709677419355D;
            dashboardLayoutItem21.DashboardItem = this.listBoxDashboardItem6;
            dashboardLayoutItem21.Weight = 39.11290322580645D;
            dashboardLayoutGroup10.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem20,
            dashboardLayoutItem21});
            dashboardLayoutGroup10.DashboardItem = null;
            dashboardLayoutGroup10.Weight = 61.91369606003752D;
            dashboardLayoutItem22.DashboardItem = this.listBoxDashboardItem5;
            dashboardLayoutItem22.Weight = 60.75268817204301D;
            dashboardLayoutItem23.DashboardItem = this.listBoxDashboardItem7;
            dashboardLayoutItem23.Weight = 39.24731182795699D;
            dashboardLayoutGroup11.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem22,
            dashboardLayoutItem23});
            dashboardLayoutGroup11.DashboardItem = null;
            dashboardLayoutGroup11.Weight = 38.08630393996248D;
            dashboardLayoutGroup9.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup10,
            dashboardLayoutGroup11});
            dashboardLayoutGroup9.DashboardItem = null;
            dashboardLayoutGroup9.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup9.Weight = 64.3598615916955D;
            dashboardLayoutTabPage4.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup8,
            dashboardLayoutGroup9});
            dashboardLayoutTabPage4.DashboardItem = this.dashboardTabPage3;
            dashboardLayoutTabPage4.Weight = 100D;
            dashboardLayoutTabContainer1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutTabPage1,
            dashboardLayoutTabPage2,
            dashboardLayoutTabPage3,
            dashboardLayoutTabPage4});
            dashboardLayoutTabContainer1.DashboardItem = this.tabContainerDashboardItem1;
            dashboardLayoutTabContainer1.Weight = 91.13924050632912D;
            dashboardLayoutItem24.DashboardItem = this.rangeFilterDashboardItem1;
            dashboardLayoutItem24.Weight = 8.860759493670885D;
            dashboardLayoutGroup1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutTabContainer1,
            dashboardLayoutItem24});
            dashboardLayoutGroup1.DashboardItem = null;
            dashboardLayoutGroup1.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup1.Weight = 100D;
            this.LayoutRoot = dashboardLayoutGroup1;
            this.Title.Text = "Dashboard";
            ((System.ComponentModel.ISupportInitialize)(dimension1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scatterChartDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsProjets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsVentes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure46)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure47)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabContainerDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure49)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeFilterDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
