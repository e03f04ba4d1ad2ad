/*
 * Builds a DevExpress sales dashboard that compares the current fiscal period with the same span
 * one year earlier. The constructor first lays out the items in InitializeComponent, then relabels
 * them in English when Langue.IsAnglais() is true. It then fills dsVentes, the one data source
 * every item reads, with Vente rows from a single MySQL query in GetLstVentes. Each row carries
 * figures for one period only and zeros in the other period's slots, so summing GetTotal or
 * GetTotal_ytd over all rows gives each period's total. The five list boxes filter the other
 * items; they ignore master filters themselves, while the cards, charts, pie and grids do not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.DataAccess.ObjectBinding;
using DevExpress.DashboardCommon;

namespace RENSATIX.CRM.Dashboard
{
    public class Dashboard_Ventes : DevExpress.DashboardCommon.Dashboard
    {
        /// <summary>
        /// Shared by all eleven items. InitializeComponent points it at typeof(Vente) so the data
        /// members and calculated fields (majoration, profitBrute and their _ytd forms) resolve by
        /// name; the constructor then replaces that with the loaded list.
        /// </summary>
        private DevExpress.DashboardCommon.DashboardObjectDataSource dsVentes;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem1;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem2;
        private DevExpress.DashboardCommon.GridDashboardItem gridDashboardItem1;
        private DevExpress.DashboardCommon.PieDashboardItem pieDashboardItem1;
        private DevExpress.DashboardCommon.CardDashboardItem cardDashboardItem1;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem1;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem3;
        private DevExpress.DashboardCommon.GridDashboardItem gridDashboardItem2;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem4;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem2;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem5;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters: ChargerTraduction indexes cards, columns and series that
        /// InitializeComponent creates. GetLstVentes also sets Title.Text, so its dated title
        /// replaces the plain title set during translation.
        /// </summary>
        public Dashboard_Ventes()
        {
            InitializeComponent();
            ChargerTraduction();
            List<Vente> lstVentes = GetLstVentes();
            // Every DataMember and calculated-field expression in the layout must match a public
            // property of Vente, or that item shows no data.
            this.dsVentes.DataSource = lstVentes;
        }

        /// <summary>
        /// Does nothing unless the language is English, so the French names set in
        /// InitializeComponent stay as they are. Every index is positional and follows the AddRange
        /// order used when the items were built.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Title.Text = "Sales Performance";

                // Cards[0] to Cards[4] are card1 to card5: sales, cost of sales, markup, gross
                // profit and quantity. Each TargetValue is the matching _ytd measure, which holds
                // the previous-year figures.
                this.cardDashboardItem1.Cards[0].ActualValue.Name = "Sales";
                this.cardDashboardItem1.Cards[0].TargetValue.Name = "Previous Year";
                this.cardDashboardItem1.Cards[1].ActualValue.Name = "Cost of Sales";
                this.cardDashboardItem1.Cards[1].TargetValue.Name = "Previous Year";
                this.cardDashboardItem1.Cards[2].ActualValue.Name = "Markup";
                this.cardDashboardItem1.Cards[2].TargetValue.Name = "Previous Year";
                this.cardDashboardItem1.Cards[3].ActualValue.Name = "Gross Profit";
                this.cardDashboardItem1.Cards[3].TargetValue.Name = "Previous Year";
                this.cardDashboardItem1.Cards[4].ActualValue.Name = "Sold Qty";
                this.cardDashboardItem1.Cards[4].TargetValue.Name = "Previous Year";

                // gridDashboardItem2 columns in order: salesperson dimension, sales delta, sales,
                // markup, sparkline. Index 4, the sparkline, keeps its single-space name.
                this.gridDashboardItem2.Name = "Sales Performance by Salesperson";
                this.gridDashboardItem2.Columns[0].Name = "Salesperson";
                this.gridDashboardItem2.Columns[1].Name = "Sales vs Previous Year";
                this.gridDashboardItem2.Columns[2].Name = "Sales";
                this.gridDashboardItem2.Columns[3].Name = "Markup";

                this.chartDashboardItem1.Name = "Featured Products";
                // The only series, bound to the GetTotal measure; products are the series
                // dimension, limited by TopN on that same measure.
                this.chartDashboardItem1.Panes[0].Series[0].Name = "Sales";

                this.gridDashboardItem1.Name = "Sales Performance by Categories";
                // gridDashboardItem1 columns: 0 category, 1 sales delta, 2 sales, 3 markup delta,
                // 4 gross-profit delta, 5 quantity, 6 quantity delta. Column 0 keeps its designer
                // name.
                this.gridDashboardItem1.Columns[1].Name = "Sales vs Previous Year";
                this.gridDashboardItem1.Columns[2].Name = "Sales";
                this.gridDashboardItem1.Columns[3].Name = "Markup vs Previous Year";
                this.gridDashboardItem1.Columns[4].Name = "Gross Profit vs Previous Year";
                this.gridDashboardItem1.Columns[5].Name = "Sold Qty";
                this.gridDashboardItem1.Columns[6].Name = "Sold Qty vs Previous Year";

                this.pieDashboardItem1.Name = "Sales by Categories";
                // Each list box filters on one dimension: listBoxDashboardItem1 on category, 2 on
                // client, 3 on sales type, 4 on salesperson, 5 on branch.
                this.listBoxDashboardItem1.Name = "Categories";
                this.listBoxDashboardItem4.Name = "Salesperson";
                this.listBoxDashboardItem3.Name = "Sales Type";
                this.listBoxDashboardItem2.Name = "Customers";
                this.listBoxDashboardItem5.Name = "Branches";

                this.chartDashboardItem2.Name = "Sales by branches";
                // Series[0] is GetTotal (current) and Series[1] is GetTotal_ytd. Both are line
                // series split per branch.
                this.chartDashboardItem2.Panes[0].Series[0].Name = "Actual Sales";
                this.chartDashboardItem2.Panes[0].Series[1].Name = "Previous Year Sales";
            }
        }

        /// <summary>
        /// Disposes components only when called with disposing true and the container is not null;
        /// base.Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.DashboardCommon.Measure measure1 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure2 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card1 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate1 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measure3 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure4 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card2 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate2 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measure5 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure6 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card3 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate3 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measure7 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure8 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card4 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate4 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measure9 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure10 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card5 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate5 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.CalculatedField calculatedField1 = new DevExpress.DashboardCommon.CalculatedField();
            DevExpress.DashboardCommon.CalculatedField calculatedField2 = new DevExpress.DashboardCommon.CalculatedField();
            DevExpress.DashboardCommon.CalculatedField calculatedField3 = new DevExpress.DashboardCommon.CalculatedField();
            DevExpress.DashboardCommon.CalculatedField calculatedField4 = new DevExpress.DashboardCommon.CalculatedField();
            DevExpress.DashboardCommon.Dimension dimension1 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension2 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure11 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane chartPane1 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries1 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension3 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension4 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension5 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure12 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure13 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane chartPane2 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries2 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries3 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension6 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure14 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension7 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure15 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridDimensionColumn gridDimensionColumn1 = new DevExpress.DashboardCommon.GridDimensionColumn();
            DevExpress.DashboardCommon.Measure measure16 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure17 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridDeltaColumn gridDeltaColumn1 = new DevExpress.DashboardCommon.GridDeltaColumn();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn1 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure18 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn2 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure19 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridSparklineColumn gridSparklineColumn1 = new DevExpress.DashboardCommon.GridSparklineColumn();
            DevExpress.DashboardCommon.Dimension dimension8 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule1 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom1 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings1 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule2 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom2 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings2 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule3 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom3 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings3 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule4 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom4 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings4 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.Dimension dimension9 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure20 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridDimensionColumn gridDimensionColumn2 = new DevExpress.DashboardCommon.GridDimensionColumn();
            DevExpress.DashboardCommon.Measure measure21 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure22 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridDeltaColumn gridDeltaColumn2 = new DevExpress.DashboardCommon.GridDeltaColumn();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn3 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure23 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure24 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridDeltaColumn gridDeltaColumn3 = new DevExpress.DashboardCommon.GridDeltaColumn();
            DevExpress.DashboardCommon.Measure measure25 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure26 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridDeltaColumn gridDeltaColumn4 = new DevExpress.DashboardCommon.GridDeltaColumn();
            DevExpress.DashboardCommon.Measure measure27 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn4 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure28 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure29 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridDeltaColumn gridDeltaColumn5 = new DevExpress.DashboardCommon.GridDeltaColumn();
            DevExpress.DashboardCommon.Dimension dimension10 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension11 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension12 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension13 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup1 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup2 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem1 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem2 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem3 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup3 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup4 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup5 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem4 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem5 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup6 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem6 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem7 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup7 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem8 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem9 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem10 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem11 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            this.cardDashboardItem1 = new DevExpress.DashboardCommon.CardDashboardItem();
            this.dsVentes = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            this.chartDashboardItem1 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.listBoxDashboardItem1 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.chartDashboardItem2 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.pieDashboardItem1 = new DevExpress.DashboardCommon.PieDashboardItem();
            this.gridDashboardItem2 = new DevExpress.DashboardCommon.GridDashboardItem();
            this.gridDashboardItem1 = new DevExpress.DashboardCommon.GridDashboardItem();
            this.listBoxDashboardItem5 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem4 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem3 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem2 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsVentes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // cardDashboardItem1
            // 
            measure1.DataMember = "GetTotal";
            measure1.Name = "Ventes";
            measure1.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure1.NumericFormat.IncludeGroupSeparator = true;
            measure1.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            measure2.DataMember = "GetTotal_ytd";
            measure2.Name = "Dernière année";
            card1.AbsoluteVariationNumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            card1.AbsoluteVariationNumericFormat.IncludeGroupSeparator = true;
            card1.AbsoluteVariationNumericFormat.Precision = 2;
            card1.AbsoluteVariationNumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            cardCompactLayoutTemplate1.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate1.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate1.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate1.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate1.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate1.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate1.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate1.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate1.BottomValue.Visible = true;
            cardCompactLayoutTemplate1.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate1.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate1.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate1.MainValue.Visible = true;
            cardCompactLayoutTemplate1.MinWidth = 125;
            cardCompactLayoutTemplate1.Sparkline.Visible = true;
            cardCompactLayoutTemplate1.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate1.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            cardCompactLayoutTemplate1.SubValue.Visible = true;
            card1.LayoutTemplate = cardCompactLayoutTemplate1;
            card1.AddDataItem("ActualValue", measure1);
            card1.AddDataItem("TargetValue", measure2);
            measure3.DataMember = "GetCoutTotal";
            measure3.Name = "Coût des ventes";
            measure3.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure3.NumericFormat.IncludeGroupSeparator = true;
            measure3.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            measure4.DataMember = "GetCoutTotal_ytd";
            measure4.Name = "Dernière année";
            card2.AbsoluteVariationNumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            card2.AbsoluteVariationNumericFormat.IncludeGroupSeparator = true;
            card2.AbsoluteVariationNumericFormat.Precision = 2;
            card2.AbsoluteVariationNumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            cardCompactLayoutTemplate2.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate2.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate2.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate2.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate2.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate2.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate2.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate2.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate2.BottomValue.Visible = true;
            cardCompactLayoutTemplate2.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate2.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate2.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate2.MainValue.Visible = true;
            cardCompactLayoutTemplate2.MinWidth = 125;
            cardCompactLayoutTemplate2.Sparkline.Visible = true;
            cardCompactLayoutTemplate2.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate2.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            cardCompactLayoutTemplate2.SubValue.Visible = true;
            card2.LayoutTemplate = cardCompactLayoutTemplate2;
            card2.AddDataItem("ActualValue", measure3);
            card2.AddDataItem("TargetValue", measure4);
            measure5.DataMember = "majoration";
            measure5.Name = "Majoration";
            measure5.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure5.NumericFormat.IncludeGroupSeparator = true;
            measure6.DataMember = "majoration_ytd";
            measure6.Name = "Dernière année";
            card3.AbsoluteVariationNumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            card3.AbsoluteVariationNumericFormat.IncludeGroupSeparator = true;
            card3.AbsoluteVariationNumericFormat.Precision = 2;
            cardCompactLayoutTemplate3.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate3.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate3.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate3.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate3.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate3.BottomSubValue2.Visible = false;
            cardCompactLayoutTemplate3.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate3.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate3.BottomValue.Visible = true;
            cardCompactLayoutTemplate3.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate3.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate3.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate3.MainValue.Visible = true;
            cardCompactLayoutTemplate3.MinWidth = 125;
            cardCompactLayoutTemplate3.Sparkline.Visible = true;
            cardCompactLayoutTemplate3.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate3.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            cardCompactLayoutTemplate3.SubValue.Visible = true;
            card3.LayoutTemplate = cardCompactLayoutTemplate3;
            card3.AddDataItem("ActualValue", measure5);
            card3.AddDataItem("TargetValue", measure6);
            measure7.DataMember = "profitBrute";
            measure7.Name = "Profit brut";
            measure7.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure7.NumericFormat.IncludeGroupSeparator = true;
            measure8.DataMember = "profitBrute_ytd";
            measure8.Name = "Dernière année";
            card4.AbsoluteVariationNumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            card4.AbsoluteVariationNumericFormat.IncludeGroupSeparator = true;
            card4.AbsoluteVariationNumericFormat.Precision = 2;
            cardCompactLayoutTemplate4.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate4.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate4.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate4.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate4.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate4.BottomSubValue2.Visible = false;
            cardCompactLayoutTemplate4.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate4.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate4.BottomValue.Visible = true;
            cardCompactLayoutTemplate4.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate4.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate4.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate4.MainValue.Visible = true;
            cardCompactLayoutTemplate4.MinWidth = 125;
            cardCompactLayoutTemplate4.Sparkline.Visible = true;
            cardCompactLayoutTemplate4.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate4.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            cardCompactLayoutTemplate4.SubValue.Visible = true;
            card4.LayoutTemplate = cardCompactLayoutTemplate4;
            card4.AddDataItem("ActualValue", measure7);
            card4.AddDataItem("TargetValue", measure8);
            measure9.DataMember = "Quantite";
            measure9.Name = "Qté vendue";
            measure9.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure9.NumericFormat.IncludeGroupSeparator = true;
            measure9.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            measure10.DataMember = "Quantite_ytd";
            measure10.Name = "Dernière année";
            card5.AbsoluteVariationNumericFormat.IncludeGroupSeparator = true;
            card5.AbsoluteVariationNumericFormat.Precision = 2;
            card5.AbsoluteVariationNumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            cardCompactLayoutTemplate5.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate5.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate5.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate5.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate5.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate5.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate5.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate5.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate5.BottomValue.Visible = true;
            cardCompactLayoutTemplate5.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate5.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate5.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate5.MainValue.Visible = true;
            cardCompactLayoutTemplate5.MaxWidth = 150;
            cardCompactLayoutTemplate5.MinWidth = 125;
            cardCompactLayoutTemplate5.Sparkline.Visible = true;
            cardCompactLayoutTemplate5.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate5.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            cardCompactLayoutTemplate5.SubValue.Visible = true;
            card5.LayoutTemplate = cardCompactLayoutTemplate5;
            card5.AddDataItem("ActualValue", measure9);
            card5.AddDataItem("TargetValue", measure10);
            this.cardDashboardItem1.Cards.AddRange(new DevExpress.DashboardCommon.Card[] {
            card1,
            card2,
            card3,
            card4,
            card5});
            this.cardDashboardItem1.ComponentName = "cardDashboardItem1";
            this.cardDashboardItem1.DataItemRepository.Clear();
            this.cardDashboardItem1.DataItemRepository.Add(measure1, "DataItem0");
            this.cardDashboardItem1.DataItemRepository.Add(measure2, "DataItem1");
            this.cardDashboardItem1.DataItemRepository.Add(measure3, "DataItem2");
            this.cardDashboardItem1.DataItemRepository.Add(measure4, "DataItem3");
            this.cardDashboardItem1.DataItemRepository.Add(measure5, "DataItem4");
            this.cardDashboardItem1.DataItemRepository.Add(measure6, "DataItem5");
            this.cardDashboardItem1.DataItemRepository.Add(measure7, "DataItem6");
            this.cardDashboardItem1.DataItemRepository.Add(measure8, "DataItem7");
            this.cardDashboardItem1.DataItemRepository.Add(measure9, "DataItem8");
            this.cardDashboardItem1.DataItemRepository.Add(measure10, "DataItem9");
            this.cardDashboardItem1.DataSource = this.dsVentes;
            this.cardDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.cardDashboardItem1.Name = "Cards 1";
            this.cardDashboardItem1.ShowCaption = false;
            // 
            // dsVentes
            // 
            calculatedField1.Expression = "(Sum([GetTotal]) - Sum([GetCoutTotal])) / Iif(Sum([GetCoutTotal]) = 0, 1, Sum([G" +
    "etCoutTotal]))";
            calculatedField1.Name = "majoration";
            calculatedField2.Expression = "(Sum([GetTotal_ytd]) - Sum([GetCoutTotal_ytd])) / Iif(Sum([GetCoutTotal_ytd]) = 0" +
    ", 1, Sum([GetCoutTotal_ytd]))";
            calculatedField2.Name = "majoration_ytd";
            calculatedField3.Expression = "(Sum([GetTotal]) - Sum([GetCoutTotal])) / Iif(Sum([GetTotal]) = 0, 1, Sum([GetTot" +
    "al]))";
            calculatedField3.Name = "profitBrute";
            calculatedField4.Expression = "(Sum([GetTotal_ytd]) - Sum([GetCoutTotal_ytd])) / Iif(Sum([GetTotal_ytd]) = 0, 1," +
    " Sum([GetTotal_ytd]))";
            calculatedField4.Name = "profitBrute_ytd";
            this.dsVentes.CalculatedFields.AddRange(new DevExpress.DashboardCommon.CalculatedField[] {
            calculatedField1,
            calculatedField2,
            calculatedField3,
            calculatedField4});
            this.dsVentes.ComponentName = "dsVentes";
            this.dsVentes.DataSource = typeof(Dashboard_Ventes.Vente);
            this.dsVentes.Name = "Ventes";
            // 
            // chartDashboardItem1
            // 
            dimension1.DataMember = "Date";
            dimension1.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.Month;
            this.chartDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension1});
            this.chartDashboardItem1.AxisX.TitleVisible = false;
            this.chartDashboardItem1.ColoringOptions.UseGlobalColors = false;
            this.chartDashboardItem1.ComponentName = "chartDashboardItem1";
            dimension2.DataMember = "Produit";
            dimension2.TopNOptions.Enabled = true;
            measure11.DataMember = "GetTotal";
            measure11.Name = "Ventes";
            measure11.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure11.NumericFormat.IncludeGroupSeparator = true;
            measure11.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            dimension2.TopNOptions.Measure = measure11;
            this.chartDashboardItem1.DataItemRepository.Clear();
            this.chartDashboardItem1.DataItemRepository.Add(dimension2, "DataItem0");
            this.chartDashboardItem1.DataItemRepository.Add(dimension1, "DataItem1");
            this.chartDashboardItem1.DataItemRepository.Add(measure11, "DataItem2");
            this.chartDashboardItem1.DataSource = this.dsVentes;
            this.chartDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem1.Name = "Produits vedettes";
            chartPane1.Name = "Pane 1";
            chartPane1.PrimaryAxisY.AlwaysShowZeroLevel = true;
            chartPane1.PrimaryAxisY.ShowGridLines = true;
            chartPane1.PrimaryAxisY.TitleVisible = true;
            chartPane1.SecondaryAxisY.AlwaysShowZeroLevel = true;
            chartPane1.SecondaryAxisY.ShowGridLines = false;
            chartPane1.SecondaryAxisY.TitleVisible = true;
            simpleSeries1.AddDataItem("Value", measure11);
            chartPane1.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries1});
            this.chartDashboardItem1.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane1});
            this.chartDashboardItem1.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension2});
            this.chartDashboardItem1.ShowCaption = true;
            // 
            // listBoxDashboardItem1
            // 
            this.listBoxDashboardItem1.ComponentName = "listBoxDashboardItem1";
            dimension3.DataMember = "GetDescriptionCategorie";
            this.listBoxDashboardItem1.DataItemRepository.Clear();
            this.listBoxDashboardItem1.DataItemRepository.Add(dimension3, "DataItem0");
            this.listBoxDashboardItem1.DataSource = this.dsVentes;
            this.listBoxDashboardItem1.EnableSearch = true;
            this.listBoxDashboardItem1.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension3});
            this.listBoxDashboardItem1.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem1.Name = "Catégories";
            this.listBoxDashboardItem1.ShowCaption = true;
            // 
            // chartDashboardItem2
            // 
            dimension4.DataMember = "Date";
            dimension4.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.Month;
            this.chartDashboardItem2.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension4});
            this.chartDashboardItem2.AxisX.TitleVisible = false;
            this.chartDashboardItem2.ColoringOptions.UseGlobalColors = false;
            this.chartDashboardItem2.ComponentName = "chartDashboardItem2";
            dimension5.DataMember = "Succursale";
            measure12.DataMember = "GetTotal";
            measure12.Name = "Ventes actuelles";
            measure12.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure12.NumericFormat.IncludeGroupSeparator = true;
            measure12.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            measure13.DataMember = "GetTotal_ytd";
            measure13.Name = "Ventes dernière année";
            measure13.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure13.NumericFormat.IncludeGroupSeparator = true;
            measure13.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.chartDashboardItem2.DataItemRepository.Clear();
            this.chartDashboardItem2.DataItemRepository.Add(dimension5, "DataItem0");
            this.chartDashboardItem2.DataItemRepository.Add(dimension4, "DataItem1");
            this.chartDashboardItem2.DataItemRepository.Add(measure12, "DataItem2");
            this.chartDashboardItem2.DataItemRepository.Add(measure13, "DataItem3");
            this.chartDashboardItem2.DataSource = this.dsVentes;
            this.chartDashboardItem2.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem2.Name = "Ventes par succursales";
            chartPane2.Name = "Pane 1";
            chartPane2.PrimaryAxisY.AlwaysShowZeroLevel = true;
            chartPane2.PrimaryAxisY.ShowGridLines = true;
            chartPane2.PrimaryAxisY.TitleVisible = true;
            chartPane2.SecondaryAxisY.AlwaysShowZeroLevel = true;
            chartPane2.SecondaryAxisY.ShowGridLines = false;
            chartPane2.SecondaryAxisY.TitleVisible = true;
            simpleSeries2.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            simpleSeries2.AddDataItem("Value", measure12);
            simpleSeries3.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            simpleSeries3.AddDataItem("Value", measure13);
            chartPane2.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries2,
            simpleSeries3});
            this.chartDashboardItem2.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane2});
            this.chartDashboardItem2.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension5});
            this.chartDashboardItem2.ShowCaption = true;
            // 
            // pieDashboardItem1
            // 
            dimension6.DataMember = "GetDescriptionCategorie";
            this.pieDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension6});
            this.pieDashboardItem1.ComponentName = "pieDashboardItem1";
            measure14.DataMember = "GetTotal";
            measure14.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure14.NumericFormat.IncludeGroupSeparator = true;
            measure14.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.pieDashboardItem1.DataItemRepository.Clear();
            this.pieDashboardItem1.DataItemRepository.Add(dimension6, "DataItem0");
            this.pieDashboardItem1.DataItemRepository.Add(measure14, "DataItem1");
            this.pieDashboardItem1.DataSource = this.dsVentes;
            this.pieDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.pieDashboardItem1.LabelContentType = DevExpress.DashboardCommon.PieValueType.Argument;
            this.pieDashboardItem1.Name = "Ventes par catégories";
            this.pieDashboardItem1.ShowCaption = true;
            this.pieDashboardItem1.ShowPieCaptions = false;
            this.pieDashboardItem1.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measure14});
            // 
            // gridDashboardItem2
            // 
            dimension7.DataMember = "Vendeur";
            measure15.DataMember = "GetTotal";
            measure15.Name = "Ventes";
            measure15.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure15.NumericFormat.IncludeGroupSeparator = true;
            measure15.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            dimension7.SortByMeasure = measure15;
            dimension7.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Descending;
            gridDimensionColumn1.Weight = 82.84883720930233D;
            gridDimensionColumn1.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDimensionColumn1.AddDataItem("Dimension", dimension7);
            measure16.DataMember = "GetTotal";
            measure16.Name = "Ventes";
            measure17.DataMember = "GetTotal_ytd";
            measure17.Name = "Dernière année";
            gridDeltaColumn1.DeltaOptions.ValueType = DevExpress.DashboardCommon.DeltaValueType.PercentVariation;
            gridDeltaColumn1.Weight = 68.31395348837209D;
            gridDeltaColumn1.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDeltaColumn1.AddDataItem("ActualValue", measure16);
            gridDeltaColumn1.AddDataItem("TargetValue", measure17);
            gridMeasureColumn1.Weight = 76.30813953488372D;
            gridMeasureColumn1.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn1.AddDataItem("Measure", measure15);
            measure18.DataMember = "majoration";
            measure18.Name = "Majoration";
            measure18.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure18.NumericFormat.IncludeGroupSeparator = true;
            gridMeasureColumn2.Weight = 64.68023255813954D;
            gridMeasureColumn2.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn2.AddDataItem("Measure", measure18);
            measure19.DataMember = "GetTotal";
            measure19.Name = " ";
            gridSparklineColumn1.SparklineOptions.HighlightStartEndPoints = false;
            gridSparklineColumn1.Weight = 82.84883720930233D;
            gridSparklineColumn1.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridSparklineColumn1.AddDataItem("SparklineValue", measure19);
            this.gridDashboardItem2.Columns.AddRange(new DevExpress.DashboardCommon.GridColumnBase[] {
            gridDimensionColumn1,
            gridDeltaColumn1,
            gridMeasureColumn1,
            gridMeasureColumn2,
            gridSparklineColumn1});
            this.gridDashboardItem2.ComponentName = "gridDashboardItem2";
            dimension8.DataMember = "Date";
            dimension8.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.Month;
            this.gridDashboardItem2.DataItemRepository.Clear();
            this.gridDashboardItem2.DataItemRepository.Add(dimension7, "DataItem0");
            this.gridDashboardItem2.DataItemRepository.Add(measure15, "DataItem1");
            this.gridDashboardItem2.DataItemRepository.Add(measure16, "DataItem2");
            this.gridDashboardItem2.DataItemRepository.Add(measure17, "DataItem3");
            this.gridDashboardItem2.DataItemRepository.Add(measure18, "DataItem4");
            this.gridDashboardItem2.DataItemRepository.Add(dimension8, "DataItem5");
            this.gridDashboardItem2.DataItemRepository.Add(measure19, "DataItem6");
            this.gridDashboardItem2.DataSource = this.dsVentes;
            formatConditionTopBottom1.Rank = new decimal(new int[] {
            7,
            0,
            0,
            0});
            formatConditionTopBottom1.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings1.IconType = DevExpress.DashboardCommon.FormatConditionIconType.IndicatorYellowExclamation;
            formatConditionTopBottom1.StyleSettings = iconSettings1;
            gridItemFormatRule1.Condition = formatConditionTopBottom1;
            gridItemFormatRule1.Enabled = false;
            gridItemFormatRule1.Name = "FormatRule 1";
            formatConditionTopBottom2.Rank = new decimal(new int[] {
            3,
            0,
            0,
            0});
            formatConditionTopBottom2.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings2.IconType = DevExpress.DashboardCommon.FormatConditionIconType.IndicatorGreenCheck;
            formatConditionTopBottom2.StyleSettings = iconSettings2;
            gridItemFormatRule2.Condition = formatConditionTopBottom2;
            gridItemFormatRule2.Enabled = false;
            gridItemFormatRule2.Name = "FormatRule 2";
            formatConditionTopBottom3.Rank = new decimal(new int[] {
            7,
            0,
            0,
            0});
            formatConditionTopBottom3.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings3.IconType = DevExpress.DashboardCommon.FormatConditionIconType.IndicatorYellowExclamation;
            formatConditionTopBottom3.StyleSettings = iconSettings3;
            gridItemFormatRule3.Condition = formatConditionTopBottom3;
            gridItemFormatRule3.DataItem = measure18;
            gridItemFormatRule3.Name = "FormatRule 3";
            formatConditionTopBottom4.Rank = new decimal(new int[] {
            3,
            0,
            0,
            0});
            formatConditionTopBottom4.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings4.IconType = DevExpress.DashboardCommon.FormatConditionIconType.IndicatorGreenCheck;
            formatConditionTopBottom4.StyleSettings = iconSettings4;
            gridItemFormatRule4.Condition = formatConditionTopBottom4;
            gridItemFormatRule4.DataItem = measure18;
            gridItemFormatRule4.Name = "FormatRule 4";
            this.gridDashboardItem2.FormatRules.AddRange(new DevExpress.DashboardCommon.GridItemFormatRule[] {
            gridItemFormatRule1,
            gridItemFormatRule2,
            gridItemFormatRule3,
            gridItemFormatRule4});
            this.gridDashboardItem2.GridOptions.ColumnWidthMode = DevExpress.DashboardCommon.GridColumnWidthMode.Manual;
            this.gridDashboardItem2.InteractivityOptions.IgnoreMasterFilters = false;
            this.gridDashboardItem2.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.gridDashboardItem2.Name = "Performance des ventes par vendeurs";
            this.gridDashboardItem2.ShowCaption = true;
            this.gridDashboardItem2.SparklineArgument = dimension8;
            // 
            // gridDashboardItem1
            // 
            dimension9.DataMember = "GetDescriptionCategorie";
            dimension9.Name = "Description";
            measure20.DataMember = "GetTotal";
            measure20.Name = "Ventes";
            measure20.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure20.NumericFormat.IncludeGroupSeparator = true;
            measure20.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            dimension9.SortByMeasure = measure20;
            dimension9.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Descending;
            gridDimensionColumn2.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDimensionColumn2.AddDataItem("Dimension", dimension9);
            measure21.DataMember = "GetTotal";
            measure21.Name = "Ventes";
            measure22.DataMember = "GetTotal_ytd";
            measure22.Name = "Dernière année";
            gridDeltaColumn2.DeltaOptions.ValueType = DevExpress.DashboardCommon.DeltaValueType.PercentVariation;
            gridDeltaColumn2.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDeltaColumn2.AddDataItem("ActualValue", measure21);
            gridDeltaColumn2.AddDataItem("TargetValue", measure22);
            gridMeasureColumn3.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn3.AddDataItem("Measure", measure20);
            measure23.DataMember = "majoration";
            measure23.Name = "Majoration";
            measure23.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure23.NumericFormat.IncludeGroupSeparator = true;
            measure24.DataMember = "majoration_ytd";
            measure24.Name = "Dernière année";
            gridDeltaColumn3.AbsoluteVariationNumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            gridDeltaColumn3.AbsoluteVariationNumericFormat.IncludeGroupSeparator = true;
            gridDeltaColumn3.AbsoluteVariationNumericFormat.Precision = 2;
            gridDeltaColumn3.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDeltaColumn3.AddDataItem("ActualValue", measure23);
            gridDeltaColumn3.AddDataItem("TargetValue", measure24);
            measure25.DataMember = "profitBrute";
            measure25.Name = "Profit brut";
            measure25.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            measure25.NumericFormat.IncludeGroupSeparator = true;
            measure26.DataMember = "profitBrute_ytd";
            measure26.Name = "Dernière année";
            gridDeltaColumn4.AbsoluteVariationNumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
            gridDeltaColumn4.AbsoluteVariationNumericFormat.IncludeGroupSeparator = true;
            gridDeltaColumn4.AbsoluteVariationNumericFormat.Precision = 2;
            gridDeltaColumn4.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDeltaColumn4.AddDataItem("ActualValue", measure25);
            gridDeltaColumn4.AddDataItem("TargetValue", measure26);
            measure27.DataMember = "Quantite";
            measure27.Name = "Qté vendue";
            measure27.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure27.NumericFormat.IncludeGroupSeparator = true;
            measure27.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn4.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn4.AddDataItem("Measure", measure27);
            measure28.DataMember = "Quantite";
            measure28.Name = "Qté vendue";
            measure29.DataMember = "Quantite_ytd";
            measure29.Name = "Dernière année";
            gridDeltaColumn5.DeltaOptions.ValueType = DevExpress.DashboardCommon.DeltaValueType.PercentVariation;
            gridDeltaColumn5.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDeltaColumn5.AddDataItem("ActualValue", measure28);
            gridDeltaColumn5.AddDataItem("TargetValue", measure29);
            this.gridDashboardItem1.Columns.AddRange(new DevExpress.DashboardCommon.GridColumnBase[] {
            gridDimensionColumn2,
            gridDeltaColumn2,
            gridMeasureColumn3,
            gridDeltaColumn3,
            gridDeltaColumn4,
            gridMeasureColumn4,
            gridDeltaColumn5});
            this.gridDashboardItem1.ComponentName = "gridDashboardItem1";
            this.gridDashboardItem1.DataItemRepository.Clear();
            this.gridDashboardItem1.DataItemRepository.Add(dimension9, "DataItem0");
            this.gridDashboardItem1.DataItemRepository.Add(measure21, "DataItem2");
            this.gridDashboardItem1.DataItemRepository.Add(measure22, "DataItem3");
            this.gridDashboardItem1.DataItemRepository.Add(measure27, "DataItem4");
            this.gridDashboardItem1.DataItemRepository.Add(measure28, "DataItem5");
            this.gridDashboardItem1.DataItemRepository.Add(measure29, "DataItem6");
            this.gridDashboardItem1.DataItemRepository.Add(measure23, "DataItem7");
            this.gridDashboardItem1.DataItemRepository.Add(measure24, "DataItem8");
            this.gridDashboardItem1.DataItemRepository.Add(measure25, "DataItem9");
            this.gridDashboardItem1.DataItemRepository.Add(measure26, "DataItem10");
            this.gridDashboardItem1.DataItemRepository.Add(measure20, "DataItem1");
            this.gridDashboardItem1.DataSource = this.dsVentes;
            this.gridDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.gridDashboardItem1.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.gridDashboardItem1.Name = "Performance des ventes par catégories";
            this.gridDashboardItem1.ShowCaption = true;
            // 
            // listBoxDashboardItem5
            // 
            this.listBoxDashboardItem5.ComponentName = "listBoxDashboardItem5";
            dimension10.DataMember = "Succursale";
            this.listBoxDashboardItem5.DataItemRepository.Clear();
            this.listBoxDashboardItem5.DataItemRepository.Add(dimension10, "DataItem0");
            this.listBoxDashboardItem5.DataSource = this.dsVentes;
            this.listBoxDashboardItem5.EnableSearch = true;
            this.listBoxDashboardItem5.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension10});
            this.listBoxDashboardItem5.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem5.Name = "Succursales";
            this.listBoxDashboardItem5.ShowCaption = true;
            // 
            // listBoxDashboardItem4
            // 
            this.listBoxDashboardItem4.ComponentName = "listBoxDashboardItem4";
            dimension11.DataMember = "Vendeur";
            this.listBoxDashboardItem4.DataItemRepository.Clear();
            this.listBoxDashboardItem4.DataItemRepository.Add(dimension11, "DataItem0");
            this.listBoxDashboardItem4.DataSource = this.dsVentes;
            this.listBoxDashboardItem4.EnableSearch = true;
            this.listBoxDashboardItem4.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension11});
            this.listBoxDashboardItem4.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem4.Name = "Vendeurs";
            this.listBoxDashboardItem4.ShowCaption = true;
            // 
            // listBoxDashboardItem3
            // 
            this.listBoxDashboardItem3.ComponentName = "listBoxDashboardItem3";
            dimension12.DataMember = "GetTypeVente";
            this.listBoxDashboardItem3.DataItemRepository.Clear();
            this.listBoxDashboardItem3.DataItemRepository.Add(dimension12, "DataItem0");
            this.listBoxDashboardItem3.DataSource = this.dsVentes;
            this.listBoxDashboardItem3.EnableSearch = true;
            this.listBoxDashboardItem3.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension12});
            this.listBoxDashboardItem3.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem3.Name = "Type de vente";
            this.listBoxDashboardItem3.ShowCaption = true;
            // 
            // listBoxDashboardItem2
            // 
            this.listBoxDashboardItem2.ComponentName = "listBoxDashboardItem2";
            dimension13.DataMember = "Client";
            this.listBoxDashboardItem2.DataItemRepository.Clear();
            this.listBoxDashboardItem2.DataItemRepository.Add(dimension13, "DataItem0");
            this.listBoxDashboardItem2.DataSource = this.dsVentes;
            this.listBoxDashboardItem2.EnableSearch = true;
            this.listBoxDashboardItem2.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension13});
            this.listBoxDashboardItem2.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem2.Name = "Clients";
            this.listBoxDashboardItem2.ShowCaption = true;
            // 
            // Dashboard_Ventes
            // 
            this.DataSources.AddRange(new DevExpress.DashboardCommon.IDashboardDataSource[] {
            this.dsVentes});
            this.Items.AddRange(new DevExpress.DashboardCommon.DashboardItem[] {
            this.listBoxDashboardItem1,
            this.listBoxDashboardItem2,
            this.gridDashboardItem1,
            this.pieDashboardItem1,
            this.cardDashboardItem1,
            this.chartDashboardItem1,
            this.listBoxDashboardItem3,
            this.gridDashboardItem2,
            this.listBoxDashboardItem4,
            this.chartDashboardItem2,
            this.listBoxDashboardItem5});
            dashboardLayoutItem1.DashboardItem = this.cardDashboardItem1;
            dashboardLayoutItem1.Weight = 40.77079107505071D;
            dashboardLayoutItem2.DashboardItem = this.chartDashboardItem1;
            dashboardLayoutItem2.Weight = 41.27789046653144D;
            dashboardLayoutItem3.DashboardItem = this.listBoxDashboardItem1;
            dashboardLayoutItem3.Weight = 17.95131845841785D;
            dashboardLayoutGroup2.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem1,
            dashboardLayoutItem2,
            dashboardLayoutItem3});
            dashboardLayoutGroup2.DashboardItem = null;
            dashboardLayoutGroup2.Weight = 29.963459196102313D;
            dashboardLayoutItem4.DashboardItem = this.chartDashboardItem2;
            dashboardLayoutItem4.Weight = 49.50738916256157D;
            dashboardLayoutItem5.DashboardItem = this.pieDashboardItem1;
            dashboardLayoutItem5.Weight = 50.49261083743843D;
            dashboardLayoutGroup5.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem4,
            dashboardLayoutItem5});
            dashboardLayoutGroup5.DashboardItem = null;
            dashboardLayoutGroup5.Weight = 46.608695652173914D;
            dashboardLayoutItem6.DashboardItem = this.gridDashboardItem2;
            dashboardLayoutItem6.Weight = 49.50738916256157D;
            dashboardLayoutItem7.DashboardItem = this.gridDashboardItem1;
            dashboardLayoutItem7.Weight = 50.49261083743843D;
            dashboardLayoutGroup6.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem6,
            dashboardLayoutItem7});
            dashboardLayoutGroup6.DashboardItem = null;
            dashboardLayoutGroup6.Weight = 53.391304347826086D;
            dashboardLayoutGroup4.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup5,
            dashboardLayoutGroup6});
            dashboardLayoutGroup4.DashboardItem = null;
            dashboardLayoutGroup4.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Horizontal;
            dashboardLayoutGroup4.Weight = 82.3529411764706D;
            dashboardLayoutItem8.DashboardItem = this.listBoxDashboardItem5;
            dashboardLayoutItem8.Weight = 16D;
            dashboardLayoutItem9.DashboardItem = this.listBoxDashboardItem4;
            dashboardLayoutItem9.Weight = 30.608695652173914D;
            dashboardLayoutItem10.DashboardItem = this.listBoxDashboardItem3;
            dashboardLayoutItem10.Weight = 26.782608695652176D;
            dashboardLayoutItem11.DashboardItem = this.listBoxDashboardItem2;
            dashboardLayoutItem11.Weight = 26.608695652173914D;
            dashboardLayoutGroup7.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem8,
            dashboardLayoutItem9,
            dashboardLayoutItem10,
            dashboardLayoutItem11});
            dashboardLayoutGroup7.DashboardItem = null;
            dashboardLayoutGroup7.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Horizontal;
            dashboardLayoutGroup7.Weight = 17.647058823529413D;
            dashboardLayoutGroup3.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup4,
            dashboardLayoutGroup7});
            dashboardLayoutGroup3.DashboardItem = null;
            dashboardLayoutGroup3.Weight = 70.03654080389768D;
            dashboardLayoutGroup1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup2,
            dashboardLayoutGroup3});
            dashboardLayoutGroup1.DashboardItem = null;
            dashboardLayoutGroup1.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Horizontal;
            dashboardLayoutGroup1.Weight = 100D;
            this.LayoutRoot = dashboardLayoutGroup1;
            this.Title.Text = "Dashboard";
            ((System.ComponentModel.ISupportInitialize)(measure1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsVentes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        /// <summary>
        /// One invoice line for one period. The public properties are what the dashboard binds to
        /// by name. Values set through the Set methods stay private and reach the dashboard only
        /// through computed properties such as GetCoutTotal and GetTypeVente.
        /// </summary>
        public class Vente
        {
            public int IdProduit { get; set; }

            public int IdCategorie { get; set; }

            /// <summary>
            /// The charts and the salesperson sparkline group this by month.
            /// </summary>
            public DateTime Date { get; set; }

            public decimal PrixUnitaire { get; set; }

            /// <summary>
            /// Used as a fraction of the unit price in GetTotal, so 0.15 means fifteen percent off.
            /// </summary>
            public decimal Escompte { get; set; }

            /// <summary>
            /// On rows from the flat-invoice query branches, this is the scaled quantity from the
            /// query rather than the quantity sold.
            /// </summary>
            public decimal Quantite { get; set; }

            private string descriptionCategorieFr;
            private string descriptionCategorieAn;
            /// <summary>
            /// The language is checked on every read, so the category text follows whatever
            /// Langue.IsAnglais() returns when the dashboard processes the data. The query supplies
            /// 'N/A' when the category is missing.
            /// </summary>
            public string GetDescriptionCategorie
            {
                get
                {
                    if (Langue.IsAnglais()) return descriptionCategorieAn;
                    else return descriptionCategorieFr;
                }
            }

            public string Client { get; set; }

            /// <summary>
            /// Rounds twice, away from zero: first the net unit price to cents, then the line
            /// total. With PrixUnitaire 19.99, Escompte 0.15 and Quantite 3: 19.99 - 2.9985 =
            /// 16.9915, rounded to 16.99, times 3 gives 50.97. On previous-year rows all three
            /// inputs are zero, so this is 0.
            /// </summary>
            public decimal GetTotal
            {
                get
                {
                    return Math.Round(Quantite * Math.Round(PrixUnitaire - (PrixUnitaire * Escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                }
            }

            /// <summary>
            /// Filled only on previous-year rows (query columns 9 to 11); zero on current-period
            /// rows.
            /// </summary>
            public decimal PrixUnitaire_ytd { get; set; }

            public decimal Escompte_ytd { get; set; }

            public decimal Quantite_ytd { get; set; }

            /// <summary>
            /// Same two-step rounding as GetTotal, applied to the _ytd inputs. The cards and grids
            /// compare Sum(GetTotal_ytd) with Sum(GetTotal). The calculated fields divide by these
            /// sums and use 1 when a sum is 0. For example, total 150 and cost 100 give majoration
            /// (150-100)/100 = 0.5 and profitBrute (150-100)/150 ≈ 0.333.
            /// </summary>
            public decimal GetTotal_ytd
            {
                get
                {
                    return Math.Round(Quantite_ytd * Math.Round(PrixUnitaire_ytd - (PrixUnitaire_ytd * Escompte_ytd), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                }
            }

            public string Produit { get; set; }

            /// <summary>
            /// Unit cost and transport provision for each period; they are filled only through
            /// SetCout, SetProvisionTransport and the _ytd setters.
            /// </summary>
            private decimal cout;
            private decimal cout_ytd;
            private decimal provisionTransport;
            private decimal provisionTransport_ytd;
            /// <summary>
            /// The unit cost is cout plus provisionTransport. For a forfaitaire invoice the
            /// quantity is quantite_cout_forfaitaire (query column 19), not Quantite. The query
            /// builds that column as qte × coutant_facture ÷ (qte × unit cost), so multiplying it
            /// back by the unit cost gives about coutant_facture. For other invoice types: quantity
            /// 4, cout 10.25 and provision 0.50 give 4 × 10.75 = 43.00.
            /// </summary>
            public decimal GetCoutTotal
            {
                get
                {
                    if (TypeFacture == RENSATIX.Entites.Transaction.Facture.TypeDeFacture.forfaitaire)
                        return Math.Round(quantite_cout_forfaitaire * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);
                    else
                        return Math.Round(Quantite * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);
                }
            }

            /// <summary>
            /// The previous-year counterpart of GetCoutTotal. On current-period rows the _ytd cost
            /// and provision are zero, so this is 0.
            /// </summary>
            public decimal GetCoutTotal_ytd
            {
                get
                {
                    if (TypeFacture == RENSATIX.Entites.Transaction.Facture.TypeDeFacture.forfaitaire)
                        return Math.Round(quantite_cout_forfaitaire_ytd * (cout_ytd + provisionTransport_ytd), 2, MidpointRounding.AwayFromZero);
                    else
                        return Math.Round(Quantite_ytd * (cout_ytd + provisionTransport_ytd), 2, MidpointRounding.AwayFromZero);
                }
            }

            private string typeVenteFr;
            private string typeVenteAn;
            /// <summary>
            /// The cost quantities for flat invoices; the query sets them to zero on rows from the
            /// non-flat branches.
            /// </summary>
            private decimal quantite_cout_forfaitaire;
            private decimal quantite_cout_forfaitaire_ytd;
            /// <summary>
            /// Picks the French or English sales-type label at each read, in the same way as
            /// GetDescriptionCategorie.
            /// </summary>
            public string GetTypeVente
            {
                get
                {
                    if (Langue.IsAnglais()) return typeVenteAn;
                    else return typeVenteFr;
                }
            }

            /// <summary>
            /// Decides which quantity the two cost properties use.
            /// </summary>
            public RENSATIX.Entites.Transaction.Facture.TypeDeFacture TypeFacture { get; set; }

            /// <summary>
            /// Salesperson and branch are grouping keys for the grid, the branch chart and two of
            /// the list boxes.
            /// </summary>
            public string Vendeur { get; set; }

            public string Succursale { get; set; }

            public Vente()
            {

            }

            /// <summary>
            /// Both languages are stored so the getter can choose at read time instead of when the
            /// row is loaded.
            /// </summary>
            public void SetDescriptionFr(string descrip)
            {
                descriptionCategorieFr = descrip;
            }

            public void SetDescriptionAn(string descrip)
            {
                descriptionCategorieAn = descrip;
            }

            public void SetCout(decimal cout)
            {
                this.cout = cout;
            }

            public void SetProvisionTransport(decimal prov)
            {
                provisionTransport = prov;
            }

            public void SetCout_ytd(decimal cout)
            {
                this.cout_ytd = cout;
            }

            public void SetProvisionTransport_ytd(decimal prov)
            {
                provisionTransport_ytd = prov;
            }

            public void SetTypeVenteFr(string descrip)
            {
                typeVenteFr = descrip;
            }

            public void SetTypeVenteAn(string descrip)
            {
                typeVenteAn = descrip;
            }
            /// <summary>
            /// Only GetCoutTotal reads this, and only when TypeFacture is forfaitaire.
            /// </summary>
            public void SetQuantiteCoutForfaitaire(decimal qte)
            {
                quantite_cout_forfaitaire = qte;
            }
            /// <summary>
            /// Read only by GetCoutTotal_ytd, under the same forfaitaire condition.
            /// </summary>
            public void SetQuantiteCoutForfaitaire_ytd(decimal qte)
            {
                quantite_cout_forfaitaire_ytd = qte;
            }
        }

        /// <summary>
        /// The current period runs from the start of the fiscal year that contains today up to
        /// today. The previous period is both bounds moved back one year with AddYears(-1), which
        /// turns 29 February into 28 February. Returns one Vente per row, current-period rows
        /// first.
        /// </summary>
        private List<Vente> GetLstVentes()
        {
            // Assumes a fiscal year exists for today; a null result would throw when Debut is read
            // on the next line.
            RENSATIX.Comptabilite.Exercice exercice = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExerciceParDate(DateTime.Now);
            DateTime du = exercice.Debut;
            DateTime au = DateTime.Now;

            DateTime du_ytd = du.AddYears(-1);
            DateTime au_ytd = au.AddYears(-1);

            // ToLongDateString follows the current culture. This replaces the title that
            // ChargerTraduction set.
            this.Title.Text = Langue.IsAnglais() ? string.Format("Sales performance - {0} to {1}", du.ToLongDateString(), au.ToLongDateString())
                : string.Format("Performance des ventes - {0} au {1}", du.ToLongDateString(), au.ToLongDateString());

            using (Connexion c = new Connexion(true))
            {
                MySqlConnector.MySqlCommand cmd = c.MySqlCommande;

                // Typed as Date and passed .Date, so the BETWEEN against date(f.date) compares
                // whole days and includes both bounds.
                cmd.Parameters.Add("@du", MySqlConnector.MySqlDbType.Date).Value = du.Date;
                cmd.Parameters.Add("@au", MySqlConnector.MySqlDbType.Date).Value = au.Date;

                // Same span one year earlier; these parameters feed only the two previous-year
                // branches.
                cmd.Parameters.Add("@du_ytd", MySqlConnector.MySqlDbType.Date).Value = du_ytd.Date;
                cmd.Parameters.Add("@au_ytd", MySqlConnector.MySqlDbType.Date).Value = au_ytd.Date;

                // Four branches are joined by UNION ALL: regular invoices (type <> 2) and flat
                // invoices (type 2, through detail_forfaitaire), each for the current period and
                // then the previous one. Every branch must keep the same 24 columns in the same
                // order, because the reader reads them by position. Only invoices with
                // inscrit_au_gl = 1 are counted. In the type 2 branches the line's escompte is kept, and the
                // quantity column is qte × vendant_facture divided by the line's net amount. So
                // Quantite × the net unit price comes out at
                // vendant_facture up to rounding. A zero divisor yields NULL, which ifnull turns
                // into 0.
                cmd.CommandText = @"select ifnull(dtl.idproduit, 0), ifnull(p.CategorieProduit, 0), f.date,
                ifnull(dtl.prix, 0), ifnull(dtl.escompte, 0), ifnull(dtl.qte_vendue, 0), ifnull(c.descriptionfr, 'N/A'), ifnull(c.descriptionan, 'N/A'), if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')) ),
                0, 0, 0, ifnull(p.descriptionfr, 'N/A'),
                ifnull(dtl.cout, 0) , ifnull(dtl.provision_transport, 0),0, 0,
                ifnull(ty.descriptionfr, 'N/A'), ifnull(ty.descriptionan, 'N/A'), 0, 0,
                f.type,
                concat(u.prenom, ' ', u.nom), s.nom
                from transactions_facture as f
                join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1
                join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture and(dtl.cout is not null or dtl.prix is not null)
               
                join transactions as t on t.idtransactions = f.idtransaction
                join usager as u on u.id = t.idusager_vendeur
                join succursale as s on s.numero = t.idsuccursale
                left join typeentite as ty on ty.id = t.idtype_vente
                left join produit as p on p.id = dtl.idproduit
                left join categories as c on c.idcategories = p.categorieproduit
                
                join client_s as cli on cli.idclient = ins.idclient                
                left join stock as stck on stck.id = dtl.idstock

                where f.type <> 2 and date(f.date) between @du and @au
                
                union all
                
                select ifnull(dtl.idproduit, 0), ifnull(p.CategorieProduit, 0), f.date, ifnull(dtl.prix, 0),
                ifnull(dtl.escompte, 0), ifnull((dtl.qte_vendue * dtlF.vendant_facture) / (cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10,2)) as decimal(10,2)) ),0), ifnull(c.descriptionfr, 'N/A'), ifnull(c.descriptionan, 'N/A'),if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')) ),
                0, 0, 0, ifnull(p.descriptionfr, 'N/A'), ifnull(dtl.cout, 0) , ifnull(dtl.provision_transport, 0),0, 0,
                ifnull(ty.descriptionfr, 'N/A'), ifnull(ty.descriptionan, 'N/A'), ifnull((ifnull(dtl.qte_vendue, 0) * dtlF.coutant_facture) / cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10,2)), 0),0,
                f.type,
                concat(u.prenom, ' ', u.nom), s.nom
                from transactions_facture as f
                join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1
                join detail_forfaitaire as dtlF on dtlF.facture = f.numero
                join transactions_detail as dtl on dtl.idtransactions_detail = dtlF.idlignetransaction and(dtl.cout is not null or dtl.prix is not null)
                
                join transactions as t on t.idtransactions = f.idtransaction
                join usager as u on u.id = t.idusager_vendeur
                join succursale as s on s.numero = t.idsuccursale
                left join typeentite as ty on ty.id = t.idtype_vente
                left join produit as p on p.id = dtl.idproduit
                left join categories as c on c.idcategories = p.categorieproduit
                
                join client_s as cli on cli.idclient = ins.idclient
                left join stock as stck on stck.id = dtl.idstock
                
                where f.type = 2 and date(f.date) between @du and @au
                
                union all
                
                select ifnull(dtl.idproduit, 0), ifnull(p.CategorieProduit, 0), f.date,
                0 , 0 , 0 , ifnull(c.descriptionfr, 'N/A'), ifnull(c.descriptionan, 'N/A'), if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')) ),
                ifnull(dtl.prix, 0) , ifnull(dtl.escompte, 0), ifnull(dtl.qte_vendue, 0), ifnull(p.descriptionfr, 'N/A'),
                0, 0, ifnull(dtl.cout, 0) , ifnull(dtl.provision_transport, 0),
                ifnull(ty.descriptionfr, 'N/A'), ifnull(ty.descriptionan, 'N/A'), 0,0,
                f.type,
                concat(u.prenom, ' ', u.nom), s.nom
                from transactions_facture as f
                join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1
                join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture and(dtl.cout is not null or dtl.prix is not null)
                
                join transactions as t on t.idtransactions = f.idtransaction
                join usager as u on u.id = t.idusager_vendeur
                join succursale as s on s.numero = t.idsuccursale
                left join typeentite as ty on ty.id = t.idtype_vente
                left join produit as p on p.id = dtl.idproduit
                left join categories as c on c.idcategories = p.categorieproduit
                
                join client_s as cli on cli.idclient = ins.idclient
                left join stock as stck on stck.id = dtl.idstock
                
                where f.type <> 2 and date(f.date) between @du_ytd and @au_ytd

                union all

                select ifnull(dtl.idproduit, 0), ifnull(p.CategorieProduit, 0), f.date,
                0, 0, 0, ifnull(c.descriptionfr, 'N/A'), ifnull(c.descriptionan, 'N/A'), if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')) ),
                ifnull(dtl.prix, 0) , ifnull(dtl.escompte, 0) , ifnull((dtl.qte_vendue * dtlF.vendant_facture) / (cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10,2)) as decimal(10,2))),0), ifnull(p.descriptionfr, 'N/A'),
                0, 0, ifnull(dtl.cout, 0) , ifnull(dtl.provision_transport, 0),
                ifnull(ty.descriptionfr, 'N/A'), ifnull(ty.descriptionan, 'N/A'), 0, ifnull((ifnull(dtl.qte_vendue, 0) * dtlF.coutant_facture) / cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10,2)) , 0),
                f.type,
                concat(u.prenom, ' ', u.nom), s.nom
                from transactions_facture as f
                join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1
                join detail_forfaitaire as dtlF on dtlF.facture = f.numero
                join transactions_detail as dtl on dtl.idtransactions_detail = dtlF.idlignetransaction and(dtl.cout is not null or dtl.prix is not null)
                
                join transactions as t on t.idtransactions = f.idtransaction
                join usager as u on u.id = t.idusager_vendeur
                join succursale as s on s.numero = t.idsuccursale
                left join typeentite as ty on ty.id = t.idtype_vente
                left join produit as p on p.id = dtl.idproduit
                left join categories as c on c.idcategories = p.categorieproduit
                
                join client_s as cli on cli.idclient = ins.idclient
                left join stock as stck on stck.id = dtl.idstock

                where f.type = 2 and date(f.date) between @du_ytd and @au_ytd;";

                // The connection is opened and closed by hand around the reader, inside the using
                // that disposes the Connexion.
                c.MySqlCommande.Connection.Open();

                MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();

                List<Vente> lstVentes = new List<Vente>();

                // Columns are read by position. Current-period rows fill columns 3 to 5, 13, 14
                // and 19; previous-year rows fill 9 to 11, 15, 16 and 20; the other period's
                // columns hold 0. Most columns are wrapped in ifnull in the SQL, so the typed
                // getters on them do not meet nulls.
                while (dr.Read())
                {
                    Vente vente = new Vente();
                    vente.IdProduit = dr.GetInt32(0);
                    vente.IdCategorie = dr.GetInt32(1);
                    vente.Date = dr.GetDateTime(2);
                    vente.PrixUnitaire = dr.GetDecimal(3);
                    vente.Escompte = dr.GetDecimal(4);
                    // Query column 5 is ifnull(dtl.qte_vendue, 0) on regular lines and the scaled
                    // quantity on flat-invoice lines.
                    vente.Quantite = dr.GetDecimal(5);
                    vente.SetDescriptionFr(dr.GetString(6));
                    vente.SetDescriptionAn(dr.GetString(7));
                    vente.Client = dr.GetString(8);

                    vente.PrixUnitaire_ytd = dr.GetDecimal(9);
                    vente.Escompte_ytd = dr.GetDecimal(10);
                    vente.Quantite_ytd = dr.GetDecimal(11);

                    vente.Produit = dr.GetString(12);

                    vente.SetCout(dr.GetDecimal(13));
                    vente.SetProvisionTransport(dr.GetDecimal(14));

                    vente.SetCout_ytd(dr.GetDecimal(15));
                    vente.SetProvisionTransport_ytd(dr.GetDecimal(16));

                    vente.SetTypeVenteFr(dr.GetString(17));
                    vente.SetTypeVenteAn(dr.GetString(18));

                    vente.SetQuantiteCoutForfaitaire(dr.GetDecimal(19));
                    vente.SetQuantiteCoutForfaitaire_ytd(dr.GetDecimal(20));

                    // f.type is read as a 16-bit integer and cast to TypeDeFacture. The numbers
                    // stored in the database must match the enum's values.
                    vente.TypeFacture = (RENSATIX.Entites.Transaction.Facture.TypeDeFacture)dr.GetInt16(21);
                    vente.Vendeur = dr.GetString(22);
                    vente.Succursale = dr.GetString(23);

                    lstVentes.Add(vente);

                }

                c.MySqlCommande.Connection.Close();
                c.MySqlCommande.Parameters.Clear();

                // Returning inside the using still disposes the Connexion once the list has been
                // built.
                return lstVentes;
            }
        }


    }
}
