/*
 * Shows service-call statistics as a dashboard: a summary card, a pie chart, three bar charts,
 * four list-box filters and a date range filter, all reading one object data source of
 * AppelDeService rows. The constructor loads rows through the CRM database singleton and binds the
 * list to that source; RefreshDataSource reloads it for another period. Each item hides rows whose
 * AfficherLesDonnees is 0. Average settlement days come from a calculated field: summed
 * NbrJoursEcoules divided by summed Count, with 1 used when the count is 0, so 30 days over 6
 * calls gives 5.0.
 */
using DevExpress.DashboardCommon;
using RENSATIX.CRM;
using RENSATIX.CRM.Dashboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace RENSATIX.CRM.Dashboard
{
    public class Dashboard_AppelService : DevExpress.DashboardCommon.Dashboard
    {
        /// <summary>
        /// Only read by Dispose, which skips it while it is null.
        /// </summary>
        private IContainer components = null;
        public Dashboard_AppelService()
        {
            // Must run before anything else here, because every item field is null until this
            // creates it.
            InitializeComponent();
            // Only changes labels when the interface is English; the French labels come from
            // InitializeComponent. The plain title set here is replaced by the dated title a few
            // lines below.
            ChargerTraduction();
            // Loads the twelve months up to now, the same window that the range filter bounds and
            // the title show below.
            lstASE = Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstAppelServicePourTableauDeBord(DateTime.Now.AddMonths(-12), DateTime.Now);
            ((DevExpress.DataAccess.ObjectBinding.ObjectDataSource)this.objectAppelService2).DataSource = this.lstASE;
            // DateTime.Now is read again on each line, so these bounds can differ by a few ticks
            // from the query window.
            this.rangeFilterASE1.MinValue = DateTime.Now.AddMonths(-12);
            this.rangeFilterASE1.MaxValue = DateTime.Now;
            // nbrLink is the end of the period and nbrLink2 is its start.
            var nbrLink = DateTime.Now;
            var nbrLink2 = DateTime.Now.AddMonths(-12);
            if (Langue.IsAnglais())
                this.Title.Text = "Service call, " + nbrLink2.ToString("yyyy MMMM dd") + " to " + nbrLink.ToString("yyyy MMMM dd");
            else
                this.Title.Text = "Appel de service, " + nbrLink2.ToString("dd MMMM yyyy") + " au " + nbrLink.ToString("dd MMMM yyyy");

            // Title.ImageData takes bytes, so the icon bitmap is encoded as PNG into memory and
            // copied out before the stream is disposed.
            using (MemoryStream imageStream = new MemoryStream())
            {
                Properties.Resources.headphone_mic.Save(imageStream, ImageFormat.Png);
                this.Title.ImageData = imageStream.ToArray();
            }
        }
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Title.Text = "Service call";
                this.pieDashboardItem1.Name = "Service calls breakdown by type";
                this.lstBoxTypeASE.Name = "Service call type";
                this.lstBoxFournASE.Name = "Supplier";
                this.lstBoxFournServiceASE.Name = "Service provider";
                this.lstBoxClientsASE.Name = "Customers";
                this.chartDashboardItem1.Name = "Efficiency of service calls settlement by supplier";
                this.chartDashboardItem1.Arguments[0].Name = "Supplier(s)";
                this.chartDashboardItem2.Name = "Efficiency of service calls settlement by service provider";
                this.chartDashboardItem2.Arguments[0].Name = "Service provider(s)";
                this.chartDashboardItem3.Name = "Efficiency of service calls settlement by customer";
                this.chartDashboardItem3.Arguments[0].Name = "Customer(s)";
                this.rangeFilterASE1.Name = "Select a period";
                // Series and card indexes follow the order set in InitializeComponent; reordering
                // there without updating these indexes would put labels on the wrong series.
                this.chartDashboardItem1.Panes[0].Series[0].Name = "Number of service calls settled";
                this.chartDashboardItem1.Panes[0].Series[1].Name = "Number of service calls in progress";
                this.chartDashboardItem1.Panes[0].Series[2].Name = "Number of average days to settle service calls";
                this.chartDashboardItem2.Panes[0].Series[0].Name = "Number of service calls settled";
                this.chartDashboardItem2.Panes[0].Series[1].Name = "Number of service calls in progress";
                this.chartDashboardItem2.Panes[0].Series[2].Name = "Number of average days to settle service calls";
                this.chartDashboardItem3.Panes[0].Series[0].Name = "Number of service calls settled";
                // The customer chart has four series, with the transaction count at index 1, so
                // its indexes shift compared with the first two charts.
                this.chartDashboardItem3.Panes[0].Series[1].Name = "Number of transactions";
                this.chartDashboardItem3.Panes[0].Series[2].Name = "Number of service calls in progress";
                this.chartDashboardItem3.Panes[0].Series[3].Name = "Number of average days to settle service calls";
                this.cardDashboardItem1.Cards[0].Name = "Number of average days to settle service calls";
                this.cardDashboardItem1.Cards[1].Name = "Number of service calls settled";
                this.cardDashboardItem1.Cards[2].Name = "Number of service calls in progress";
            }
        }
        /// <summary>
        /// Replaces lstASE with rows for du to au and binds the new list to the data source. The
        /// range filter bounds and the title then follow the same dates, without any check that du
        /// comes before au.
        /// </summary>
        public void RefreshDataSource(DateTime du, DateTime au)
        {
            lstASE = Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstAppelServicePourTableauDeBord(du, au);
            ((DevExpress.DataAccess.ObjectBinding.ObjectDataSource)this.objectAppelService2).DataSource = this.lstASE;
            this.rangeFilterASE1.MinValue = du;
            this.rangeFilterASE1.MaxValue = au;
            // English shows year, month name, day; French shows day, month name, year; month names
            // follow the current culture.
            if (Langue.IsAnglais())
                this.Title.Text = "Service call, " + du.ToString("yyyy MMMM dd") + " to " + au.ToString("yyyy MMMM dd");
            else
                this.Title.Text = "Appel de service, " + du.ToString("dd MMMM yyyy") + " au " + au.ToString("dd MMMM yyyy");

        }
        /// <summary>
        /// Resets the title to the plain text with no period, in the current language.
        /// </summary>
        public void disableDateText()
        {
            if (Langue.IsAnglais())
                this.Title.Text = "Service call";
            else
                this.Title.Text = "Appel de service";

        }
        /// <summary>
        /// Public and replaced on every load, so a caller holding an old reference keeps the
        /// previous rows.
        /// </summary>
        public List<AppelDeService> lstASE;
        private DevExpress.DashboardCommon.DashboardObjectDataSource objectAppelService;
        private DevExpress.DashboardCommon.DashboardItemGroup dashboardItemGroup1;
        private DevExpress.DashboardCommon.PieDashboardItem pieDashboardItem1;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem1;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem2;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem3;
        private DevExpress.DashboardCommon.ListBoxDashboardItem lstBoxFournASE;
        private DevExpress.DashboardCommon.ListBoxDashboardItem lstBoxFournServiceASE;
        private DevExpress.DashboardCommon.ListBoxDashboardItem lstBoxTypeASE;
        private DevExpress.DashboardCommon.ListBoxDashboardItem lstBoxClientsASE;
        private DevExpress.DashboardCommon.DashboardObjectDataSource objectAppelService2;
        private DevExpress.DashboardCommon.CardDashboardItem cardDashboardItem1;
        private DevExpress.DashboardCommon.RangeFilterDashboardItem rangeFilterASE1;

        /// <summary>
        /// Disposes components only when called from Dispose() and not from a finalizer, then lets
        /// the base dashboard release its items.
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
        void InitializeComponent()
        {
            DevExpress.DashboardCommon.Measure measure1 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card1 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardLightweightLayoutTemplate cardLightweightLayoutTemplate1 = new DevExpress.DashboardCommon.CardLightweightLayoutTemplate();
            DevExpress.DashboardCommon.Measure measure2 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card2 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardLightweightLayoutTemplate cardLightweightLayoutTemplate2 = new DevExpress.DashboardCommon.CardLightweightLayoutTemplate();
            DevExpress.DashboardCommon.Measure measure3 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card3 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardLightweightLayoutTemplate cardLightweightLayoutTemplate3 = new DevExpress.DashboardCommon.CardLightweightLayoutTemplate();
            DevExpress.DashboardCommon.Dimension dimension1 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.CalculatedField calculatedField1 = new DevExpress.DashboardCommon.CalculatedField();
            DevExpress.DashboardCommon.Dimension dimension2 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure4 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension3 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension4 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure5 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension5 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure6 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure7 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane chartPane1 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries1 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries2 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries3 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension6 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure8 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension7 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure9 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure10 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane chartPane2 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries4 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries5 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries6 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension8 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure11 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure12 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension9 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure13 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure14 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane chartPane3 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries7 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries8 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries9 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries10 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension10 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension11 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension12 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension13 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension14 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension15 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension16 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension17 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension18 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure15 = new DevExpress.DashboardCommon.Measure();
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
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod5 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit9 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit10 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod6 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit11 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit12 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod7 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit13 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit14 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod8 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit15 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit16 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod9 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit17 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit18 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod10 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit19 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit20 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries11 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup1 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup2 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup3 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup4 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem1 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup5 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem2 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem3 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup6 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem4 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem5 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup7 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem6 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem7 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem8 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem9 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem10 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            this.cardDashboardItem1 = new DevExpress.DashboardCommon.CardDashboardItem();
            this.objectAppelService2 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            this.dashboardItemGroup1 = new DevExpress.DashboardCommon.DashboardItemGroup();
            this.pieDashboardItem1 = new DevExpress.DashboardCommon.PieDashboardItem();
            this.chartDashboardItem1 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.chartDashboardItem2 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.chartDashboardItem3 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.lstBoxTypeASE = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.lstBoxFournASE = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.lstBoxFournServiceASE = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.lstBoxClientsASE = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.rangeFilterASE1 = new DevExpress.DashboardCommon.RangeFilterDashboardItem();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectAppelService2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardItemGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstBoxTypeASE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstBoxFournASE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstBoxFournServiceASE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstBoxClientsASE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeFilterASE1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // measure1
            // 
            measure1.DataMember = "Calculated Field 1";
            measure1.Name = "Moyenne de jour(s) pour régler les appels de service";
            // 
            // cardLightweightLayoutTemplate1
            // 
            cardLightweightLayoutTemplate1.BottomValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate1.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            cardLightweightLayoutTemplate1.BottomValue.Visible = true;
            cardLightweightLayoutTemplate1.DeltaIndicator.Visible = false;
            cardLightweightLayoutTemplate1.MainValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate1.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardLightweightLayoutTemplate1.MainValue.Visible = true;
            cardLightweightLayoutTemplate1.MaxWidth = 300;
            cardLightweightLayoutTemplate1.MinWidth = 100;
            cardLightweightLayoutTemplate1.Sparkline.Visible = false;
            cardLightweightLayoutTemplate1.SubValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate1.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardLightweightLayoutTemplate1.SubValue.Visible = true;
            // 
            // card1
            // 
            card1.LayoutTemplate = cardLightweightLayoutTemplate1;
            card1.AddDataItem("ActualValue", measure1);
            // 
            // measure2
            // 
            measure2.DataMember = "Count";
            measure2.Name = "Nombre d\'appels de service réglés";
            // 
            // cardLightweightLayoutTemplate2
            // 
            cardLightweightLayoutTemplate2.BottomValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate2.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            cardLightweightLayoutTemplate2.BottomValue.Visible = true;
            cardLightweightLayoutTemplate2.DeltaIndicator.Visible = false;
            cardLightweightLayoutTemplate2.MainValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate2.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardLightweightLayoutTemplate2.MainValue.Visible = true;
            cardLightweightLayoutTemplate2.MaxWidth = 300;
            cardLightweightLayoutTemplate2.MinWidth = 100;
            cardLightweightLayoutTemplate2.Sparkline.Visible = false;
            cardLightweightLayoutTemplate2.SubValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate2.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardLightweightLayoutTemplate2.SubValue.Visible = true;
            // 
            // card2
            // 
            card2.LayoutTemplate = cardLightweightLayoutTemplate2;
            card2.AddDataItem("ActualValue", measure2);
            // 
            // measure3
            // 
            measure3.DataMember = "CountNonFerme";
            measure3.Name = "Nombre d\'appels de service en cours";
            // 
            // cardLightweightLayoutTemplate3
            // 
            cardLightweightLayoutTemplate3.BottomValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate3.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            cardLightweightLayoutTemplate3.BottomValue.Visible = true;
            cardLightweightLayoutTemplate3.DeltaIndicator.Visible = false;
            cardLightweightLayoutTemplate3.MainValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate3.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardLightweightLayoutTemplate3.MainValue.Visible = true;
            cardLightweightLayoutTemplate3.MaxWidth = 300;
            cardLightweightLayoutTemplate3.MinWidth = 100;
            cardLightweightLayoutTemplate3.Sparkline.Visible = false;
            cardLightweightLayoutTemplate3.SubValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate3.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardLightweightLayoutTemplate3.SubValue.Visible = true;
            // 
            // card3
            // 
            card3.LayoutTemplate = cardLightweightLayoutTemplate3;
            card3.AddDataItem("ActualValue", measure3);
            // 
            // cardDashboardItem1
            // 
            this.cardDashboardItem1.Cards.AddRange(new DevExpress.DashboardCommon.Card[] {
            card1,
            card2,
            card3});
            this.cardDashboardItem1.ComponentName = "cardDashboardItem1";
            // 
            // dimension1
            // 
            dimension1.DataMember = "AfficherLesDonnees";
            this.cardDashboardItem1.DataItemRepository.Clear();
            this.cardDashboardItem1.DataItemRepository.Add(measure1, "DataItem0");
            this.cardDashboardItem1.DataItemRepository.Add(dimension1, "DataItem1");
            this.cardDashboardItem1.DataItemRepository.Add(measure2, "DataItem2");
            this.cardDashboardItem1.DataItemRepository.Add(measure3, "DataItem3");
            this.cardDashboardItem1.DataSource = this.objectAppelService2;
            this.cardDashboardItem1.FilterString = "[DataItem1] <> 0";
            this.cardDashboardItem1.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension1});
            this.cardDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.cardDashboardItem1.Name = "Statistiques";
            this.cardDashboardItem1.ParentContainer = this.dashboardItemGroup1;
            this.cardDashboardItem1.ShowCaption = false;
            calculatedField1.Expression = "ToDouble(Sum([NbrJoursEcoules]) / Iif(Sum([Count]) > 0, Sum([Count]), 1))";
            calculatedField1.Name = "Calculated Field 1";
            // 
            // objectAppelService2
            // 
            this.objectAppelService2.CalculatedFields.AddRange(new DevExpress.DashboardCommon.CalculatedField[] {
            calculatedField1});
            this.objectAppelService2.ComponentName = "objectAppelService2";
            this.objectAppelService2.DataSource = typeof(AppelDeService);
            this.objectAppelService2.Name = "Appel de service";
            // 
            // dashboardItemGroup1
            // 
            this.dashboardItemGroup1.ComponentName = "dashboardItemGroup1";
            this.dashboardItemGroup1.InteractivityOptions.IgnoreMasterFilters = true;
            this.dashboardItemGroup1.InteractivityOptions.IsMasterFilter = false;
            this.dashboardItemGroup1.Name = "";
            this.dashboardItemGroup1.ShowCaption = false;
            // 
            // dimension2
            // 
            dimension2.DataMember = "TypeAppel";
            this.pieDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension2});
            this.pieDashboardItem1.ComponentName = "pieDashboardItem1";
            // 
            // measure4
            // 
            measure4.DataMember = "Count";
            measure4.Name = " ";
            // 
            // dimension3
            // 
            dimension3.DataMember = "AfficherLesDonnees";
            this.pieDashboardItem1.DataItemRepository.Clear();
            this.pieDashboardItem1.DataItemRepository.Add(measure4, "DataItem0");
            this.pieDashboardItem1.DataItemRepository.Add(dimension2, "DataItem1");
            this.pieDashboardItem1.DataItemRepository.Add(dimension3, "DataItem2");
            this.pieDashboardItem1.DataSource = this.objectAppelService2;
            this.pieDashboardItem1.FilterString = "[DataItem2] <> 0";
            this.pieDashboardItem1.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension3});
            this.pieDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.pieDashboardItem1.LabelContentType = DevExpress.DashboardCommon.PieValueType.ArgumentAndValue;
            this.pieDashboardItem1.Name = "Répartition des appels de service selon leur type";
            this.pieDashboardItem1.ParentContainer = this.dashboardItemGroup1;
            this.pieDashboardItem1.ShowCaption = true;
            this.pieDashboardItem1.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measure4});
            // 
            // dimension4
            // 
            dimension4.DataMember = "NomFournisseur";
            dimension4.Name = "Fournisseur(s)";
            dimension4.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Descending;
            this.chartDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension4});
            this.chartDashboardItem1.AxisX.EnableZooming = true;
            this.chartDashboardItem1.AxisX.Reverse = true;
            this.chartDashboardItem1.AxisX.TitleVisible = true;
            this.chartDashboardItem1.ComponentName = "chartDashboardItem1";
            // 
            // measure5
            // 
            measure5.DataMember = "Count";
            // 
            // dimension5
            // 
            dimension5.DataMember = "AfficherLesDonnees";
            // 
            // measure6
            // 
            measure6.DataMember = "CountNonFerme";
            // 
            // measure7
            // 
            measure7.DataMember = "Calculated Field 1";
            measure7.Name = "Moyenne de jours pour régler les appels de service";
            this.chartDashboardItem1.DataItemRepository.Clear();
            this.chartDashboardItem1.DataItemRepository.Add(measure5, "DataItem0");
            this.chartDashboardItem1.DataItemRepository.Add(dimension4, "DataItem2");
            this.chartDashboardItem1.DataItemRepository.Add(dimension5, "DataItem3");
            this.chartDashboardItem1.DataItemRepository.Add(measure6, "DataItem4");
            this.chartDashboardItem1.DataItemRepository.Add(measure7, "DataItem1");
            this.chartDashboardItem1.DataSource = this.objectAppelService2;
            this.chartDashboardItem1.FilterString = "[DataItem3] <> 0";
            this.chartDashboardItem1.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension5});
            this.chartDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem1.Name = "Efficacité du règlement des appels de service  par fournisseur";
            // 
            // chartPane1
            // 
            chartPane1.Name = "Pane 1";
            chartPane1.PrimaryAxisY.AlwaysShowZeroLevel = true;
            chartPane1.PrimaryAxisY.ShowGridLines = true;
            chartPane1.PrimaryAxisY.TitleVisible = true;
            chartPane1.SecondaryAxisY.AlwaysShowZeroLevel = true;
            chartPane1.SecondaryAxisY.ShowGridLines = false;
            chartPane1.SecondaryAxisY.TitleVisible = true;
            // 
            // simpleSeries1
            // 
            simpleSeries1.Name = "Nombre d\'appels de service réglés";
            simpleSeries1.AddDataItem("Value", measure5);
            // 
            // simpleSeries2
            // 
            simpleSeries2.Name = "Nombre d\'appels de service en cours";
            simpleSeries2.AddDataItem("Value", measure6);
            // 
            // simpleSeries3
            // 
            simpleSeries3.Name = "Moyenne de  jours pour régler les appels de service";
            simpleSeries3.AddDataItem("Value", measure7);
            chartPane1.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries1,
            simpleSeries2,
            simpleSeries3});
            this.chartDashboardItem1.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane1});
            this.chartDashboardItem1.ParentContainer = this.dashboardItemGroup1;
            this.chartDashboardItem1.Rotated = true;
            this.chartDashboardItem1.ShowCaption = true;
            // 
            // dimension6
            // 
            dimension6.DataMember = "NomFournisseurService";
            dimension6.Name = "Fournisseur(s) de service";
            dimension6.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Descending;
            this.chartDashboardItem2.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension6});
            this.chartDashboardItem2.AxisX.EnableZooming = true;
            this.chartDashboardItem2.AxisX.Reverse = true;
            this.chartDashboardItem2.AxisX.TitleVisible = true;
            this.chartDashboardItem2.ComponentName = "chartDashboardItem2";
            // 
            // measure8
            // 
            measure8.DataMember = "Count";
            // 
            // dimension7
            // 
            dimension7.DataMember = "AfficherLesDonnees";
            // 
            // measure9
            // 
            measure9.DataMember = "CountNonFerme";
            // 
            // measure10
            // 
            measure10.DataMember = "Calculated Field 1";
            this.chartDashboardItem2.DataItemRepository.Clear();
            this.chartDashboardItem2.DataItemRepository.Add(dimension6, "DataItem0");
            this.chartDashboardItem2.DataItemRepository.Add(measure8, "DataItem1");
            this.chartDashboardItem2.DataItemRepository.Add(dimension7, "DataItem3");
            this.chartDashboardItem2.DataItemRepository.Add(measure9, "DataItem4");
            this.chartDashboardItem2.DataItemRepository.Add(measure10, "DataItem2");
            this.chartDashboardItem2.DataSource = this.objectAppelService2;
            this.chartDashboardItem2.FilterString = "[DataItem3] <> 0";
            this.chartDashboardItem2.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension7});
            this.chartDashboardItem2.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem2.Name = "Efficacité du règlement des appels de service  par fournisseur de service";
            // 
            // chartPane2
            // 
            chartPane2.Name = "Pane 1";
            chartPane2.PrimaryAxisY.AlwaysShowZeroLevel = true;
            chartPane2.PrimaryAxisY.ShowGridLines = true;
            chartPane2.PrimaryAxisY.TitleVisible = true;
            chartPane2.SecondaryAxisY.AlwaysShowZeroLevel = true;
            chartPane2.SecondaryAxisY.ShowGridLines = false;
            chartPane2.SecondaryAxisY.TitleVisible = true;
            // 
            // simpleSeries4
            // 
            simpleSeries4.Name = "Nombre d\'appels de service réglés";
            simpleSeries4.AddDataItem("Value", measure8);
            // 
            // simpleSeries5
            // 
            simpleSeries5.Name = "Nombre d\'appels de service en cours";
            simpleSeries5.AddDataItem("Value", measure9);
            // 
            // simpleSeries6
            // 
            simpleSeries6.Name = "Moyenne de  jours pour régler les appels de service";
            simpleSeries6.AddDataItem("Value", measure10);
            chartPane2.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries4,
            simpleSeries5,
            simpleSeries6});
            this.chartDashboardItem2.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane2});
            this.chartDashboardItem2.ParentContainer = this.dashboardItemGroup1;
            this.chartDashboardItem2.Rotated = true;
            this.chartDashboardItem2.ShowCaption = true;
            // 
            // dimension8
            // 
            dimension8.DataMember = "NomClient";
            dimension8.Name = "Client(s)";
            this.chartDashboardItem3.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension8});
            this.chartDashboardItem3.AxisX.EnableZooming = true;
            this.chartDashboardItem3.AxisX.Reverse = true;
            this.chartDashboardItem3.AxisX.TitleVisible = true;
            this.chartDashboardItem3.ComponentName = "chartDashboardItem3";
            // 
            // measure11
            // 
            measure11.DataMember = "Count";
            // 
            // measure12
            // 
            measure12.DataMember = "NbrTransactionsDuClient";
            measure12.Name = "Nombre de transactions";
            measure12.SummaryType = DevExpress.DashboardCommon.SummaryType.Max;
            // 
            // dimension9
            // 
            dimension9.DataMember = "AfficherLesDonnees";
            // 
            // measure13
            // 
            measure13.DataMember = "CountNonFerme";
            // 
            // measure14
            // 
            measure14.DataMember = "Calculated Field 1";
            this.chartDashboardItem3.DataItemRepository.Clear();
            this.chartDashboardItem3.DataItemRepository.Add(dimension8, "DataItem0");
            this.chartDashboardItem3.DataItemRepository.Add(measure11, "DataItem1");
            this.chartDashboardItem3.DataItemRepository.Add(measure12, "DataItem3");
            this.chartDashboardItem3.DataItemRepository.Add(dimension9, "DataItem4");
            this.chartDashboardItem3.DataItemRepository.Add(measure13, "DataItem5");
            this.chartDashboardItem3.DataItemRepository.Add(measure14, "DataItem2");
            this.chartDashboardItem3.DataSource = this.objectAppelService2;
            this.chartDashboardItem3.FilterString = "[DataItem4] <> 0";
            this.chartDashboardItem3.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension9});
            this.chartDashboardItem3.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem3.Name = "Efficacité du  règlement des appels de service  par client";
            // 
            // chartPane3
            // 
            chartPane3.Name = "Pane 1";
            chartPane3.PrimaryAxisY.AlwaysShowZeroLevel = true;
            chartPane3.PrimaryAxisY.ShowGridLines = true;
            chartPane3.PrimaryAxisY.TitleVisible = true;
            chartPane3.SecondaryAxisY.AlwaysShowZeroLevel = true;
            chartPane3.SecondaryAxisY.ShowGridLines = false;
            chartPane3.SecondaryAxisY.TitleVisible = true;
            // 
            // simpleSeries7
            // 
            simpleSeries7.Name = "Nombre d\'appels de service réglés";
            simpleSeries7.AddDataItem("Value", measure11);
            // 
            // simpleSeries8
            // 
            simpleSeries8.AddDataItem("Value", measure12);
            // 
            // simpleSeries9
            // 
            simpleSeries9.Name = "Nombre d\'appels de service en cours";
            simpleSeries9.AddDataItem("Value", measure13);
            // 
            // simpleSeries10
            // 
            simpleSeries10.Name = "Moyenne de  jours pour régler les appels de service";
            simpleSeries10.AddDataItem("Value", measure14);
            chartPane3.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries7,
            simpleSeries8,
            simpleSeries9,
            simpleSeries10});
            this.chartDashboardItem3.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane3});
            this.chartDashboardItem3.ParentContainer = this.dashboardItemGroup1;
            this.chartDashboardItem3.Rotated = true;
            this.chartDashboardItem3.ShowCaption = true;
            // 
            // lstBoxTypeASE
            // 
            this.lstBoxTypeASE.ComponentName = "lstBoxTypeASE";
            // 
            // dimension10
            // 
            dimension10.DataMember = "TypeAppel";
            // 
            // dimension11
            // 
            dimension11.DataMember = "AfficherLesDonnees";
            this.lstBoxTypeASE.DataItemRepository.Clear();
            this.lstBoxTypeASE.DataItemRepository.Add(dimension10, "DataItem0");
            this.lstBoxTypeASE.DataItemRepository.Add(dimension11, "DataItem1");
            this.lstBoxTypeASE.DataSource = this.objectAppelService2;
            this.lstBoxTypeASE.EnableSearch = true;
            this.lstBoxTypeASE.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension10});
            this.lstBoxTypeASE.FilterString = "[DataItem1] <> 0 And [DataItem0] <> \'N/A\'";
            this.lstBoxTypeASE.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension11});
            this.lstBoxTypeASE.InteractivityOptions.IgnoreMasterFilters = true;
            this.lstBoxTypeASE.Name = "Type d\'appel";
            this.lstBoxTypeASE.ParentContainer = this.dashboardItemGroup1;
            this.lstBoxTypeASE.ShowCaption = true;
            // 
            // lstBoxFournASE
            // 
            this.lstBoxFournASE.ComponentName = "lstBoxFournASE";
            // 
            // dimension12
            // 
            dimension12.DataMember = "NomFournisseur";
            // 
            // dimension13
            // 
            dimension13.DataMember = "AfficherLesDonnees";
            this.lstBoxFournASE.DataItemRepository.Clear();
            this.lstBoxFournASE.DataItemRepository.Add(dimension12, "DataItem0");
            this.lstBoxFournASE.DataItemRepository.Add(dimension13, "DataItem1");
            this.lstBoxFournASE.DataSource = this.objectAppelService2;
            this.lstBoxFournASE.EnableSearch = true;
            this.lstBoxFournASE.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension12});
            this.lstBoxFournASE.FilterString = "[DataItem1] <> 0 And [DataItem0] <> \'N/A\'";
            this.lstBoxFournASE.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension13});
            this.lstBoxFournASE.InteractivityOptions.IgnoreMasterFilters = true;
            this.lstBoxFournASE.Name = "Fournisseur";
            this.lstBoxFournASE.ParentContainer = this.dashboardItemGroup1;
            this.lstBoxFournASE.ShowCaption = true;
            // 
            // lstBoxFournServiceASE
            // 
            this.lstBoxFournServiceASE.ComponentName = "lstBoxFournServiceASE";
            // 
            // dimension14
            // 
            dimension14.DataMember = "NomFournisseurService";
            // 
            // dimension15
            // 
            dimension15.DataMember = "AfficherLesDonnees";
            this.lstBoxFournServiceASE.DataItemRepository.Clear();
            this.lstBoxFournServiceASE.DataItemRepository.Add(dimension14, "DataItem0");
            this.lstBoxFournServiceASE.DataItemRepository.Add(dimension15, "DataItem1");
            this.lstBoxFournServiceASE.DataSource = this.objectAppelService2;
            this.lstBoxFournServiceASE.EnableSearch = true;
            this.lstBoxFournServiceASE.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension14});
            this.lstBoxFournServiceASE.FilterString = "[DataItem1] <> 0 And [DataItem0] <> \'N/A\'";
            this.lstBoxFournServiceASE.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension15});
            this.lstBoxFournServiceASE.InteractivityOptions.IgnoreMasterFilters = true;
            this.lstBoxFournServiceASE.Name = "Fournisseur de service";
            this.lstBoxFournServiceASE.ParentContainer = this.dashboardItemGroup1;
            this.lstBoxFournServiceASE.ShowCaption = true;
            // 
            // lstBoxClientsASE
            // 
            this.lstBoxClientsASE.ComponentName = "lstBoxClientsASE";
            // 
            // dimension16
            // 
            dimension16.DataMember = "NomClient";
            // 
            // dimension17
            // 
            dimension17.DataMember = "AfficherLesDonnees";
            this.lstBoxClientsASE.DataItemRepository.Clear();
            this.lstBoxClientsASE.DataItemRepository.Add(dimension16, "DataItem0");
            this.lstBoxClientsASE.DataItemRepository.Add(dimension17, "DataItem1");
            this.lstBoxClientsASE.DataSource = this.objectAppelService2;
            this.lstBoxClientsASE.EnableSearch = true;
            this.lstBoxClientsASE.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension16});
            this.lstBoxClientsASE.FilterString = "[DataItem1] <> 0 And [DataItem0] <> \'N/A\'";
            this.lstBoxClientsASE.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension17});
            this.lstBoxClientsASE.InteractivityOptions.IgnoreMasterFilters = true;
            this.lstBoxClientsASE.Name = "Clients";
            this.lstBoxClientsASE.ParentContainer = this.dashboardItemGroup1;
            this.lstBoxClientsASE.ShowCaption = true;
            // 
            // dimension18
            // 
            dimension18.DataMember = "DateOuverture";
            dimension18.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.DayMonthYear;
            this.rangeFilterASE1.Argument = dimension18;
            this.rangeFilterASE1.ComponentName = "rangeFilterASE1";
            // 
            // measure15
            // 
            measure15.DataMember = "Count";
            this.rangeFilterASE1.DataItemRepository.Clear();
            this.rangeFilterASE1.DataItemRepository.Add(dimension18, "DataItem0");
            this.rangeFilterASE1.DataItemRepository.Add(measure15, "DataItem1");
            this.rangeFilterASE1.DataSource = this.objectAppelService2;
            flowDateTimePeriodLimit1.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            dateTimePeriod1.End = flowDateTimePeriodLimit1;
            dateTimePeriod1.Name = "Last 12 Months";
            flowDateTimePeriodLimit2.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            flowDateTimePeriodLimit2.Offset = -12;
            dateTimePeriod1.Start = flowDateTimePeriodLimit2;
            dateTimePeriod2.End = flowDateTimePeriodLimit3;
            dateTimePeriod2.Name = "Last Year";
            flowDateTimePeriodLimit4.Offset = -1;
            dateTimePeriod2.Start = flowDateTimePeriodLimit4;
            dateTimePeriod3.End = flowDateTimePeriodLimit5;
            dateTimePeriod3.Name = "Last 2 Years";
            flowDateTimePeriodLimit6.Offset = -2;
            dateTimePeriod3.Start = flowDateTimePeriodLimit6;
            dateTimePeriod4.End = flowDateTimePeriodLimit7;
            dateTimePeriod4.Name = "Last 3 Years";
            flowDateTimePeriodLimit8.Offset = -3;
            dateTimePeriod4.Start = flowDateTimePeriodLimit8;
            dateTimePeriod5.End = flowDateTimePeriodLimit9;
            dateTimePeriod5.Name = "Last 5 Years";
            flowDateTimePeriodLimit10.Offset = -5;
            dateTimePeriod5.Start = flowDateTimePeriodLimit10;
            flowDateTimePeriodLimit11.Offset = 1;
            dateTimePeriod6.End = flowDateTimePeriodLimit11;
            dateTimePeriod6.Name = "This Year";
            dateTimePeriod6.Start = flowDateTimePeriodLimit12;
            flowDateTimePeriodLimit13.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            dateTimePeriod7.End = flowDateTimePeriodLimit13;
            dateTimePeriod7.Name = "Last Month";
            flowDateTimePeriodLimit14.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            flowDateTimePeriodLimit14.Offset = -1;
            dateTimePeriod7.Start = flowDateTimePeriodLimit14;
            flowDateTimePeriodLimit15.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            dateTimePeriod8.End = flowDateTimePeriodLimit15;
            dateTimePeriod8.Name = "Last 3 Months";
            flowDateTimePeriodLimit16.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            flowDateTimePeriodLimit16.Offset = -3;
            dateTimePeriod8.Start = flowDateTimePeriodLimit16;
            flowDateTimePeriodLimit17.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            dateTimePeriod9.End = flowDateTimePeriodLimit17;
            dateTimePeriod9.Name = "Last 6 Months";
            flowDateTimePeriodLimit18.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            flowDateTimePeriodLimit18.Offset = -6;
            dateTimePeriod9.Start = flowDateTimePeriodLimit18;
            flowDateTimePeriodLimit19.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            flowDateTimePeriodLimit19.Offset = 1;
            dateTimePeriod10.End = flowDateTimePeriodLimit19;
            dateTimePeriod10.Name = "This Month";
            flowDateTimePeriodLimit20.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            dateTimePeriod10.Start = flowDateTimePeriodLimit20;
            this.rangeFilterASE1.DateTimePeriods.AddRange(new DevExpress.DashboardCommon.DateTimePeriod[] {
            dateTimePeriod1,
            dateTimePeriod2,
            dateTimePeriod3,
            dateTimePeriod4,
            dateTimePeriod5,
            dateTimePeriod6,
            dateTimePeriod7,
            dateTimePeriod8,
            dateTimePeriod9,
            dateTimePeriod10});
            this.rangeFilterASE1.DefaultDateTimePeriodName = "Last 12 Months";
            this.rangeFilterASE1.InteractivityOptions.IgnoreMasterFilters = true;
            this.rangeFilterASE1.Name = "Sélectionner une période";
            this.rangeFilterASE1.ParentContainer = this.dashboardItemGroup1;
            simpleSeries11.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            simpleSeries11.AddDataItem("Value", measure15);
            this.rangeFilterASE1.Series.AddRange(new DevExpress.DashboardCommon.SimpleSeries[] {
            simpleSeries11});
            this.rangeFilterASE1.ShowCaption = true;
            this.DataSources.AddRange(new DevExpress.DashboardCommon.IDashboardDataSource[] {
            this.objectAppelService2});
            this.Groups.AddRange(new DevExpress.DashboardCommon.DashboardItemGroup[] {
            this.dashboardItemGroup1});
            this.Items.AddRange(new DevExpress.DashboardCommon.DashboardItem[] {
            this.pieDashboardItem1,
            this.chartDashboardItem1,
            this.chartDashboardItem2,
            this.chartDashboardItem3,
            this.lstBoxFournASE,
            this.lstBoxFournServiceASE,
            this.lstBoxTypeASE,
            this.lstBoxClientsASE,
            this.cardDashboardItem1,
            this.rangeFilterASE1});
            dashboardLayoutItem1.DashboardItem = this.cardDashboardItem1;
            dashboardLayoutItem1.Weight = 10.157618213660244D;
            dashboardLayoutItem2.DashboardItem = this.pieDashboardItem1;
            dashboardLayoutItem2.Weight = 52.133794694348325D;
            dashboardLayoutItem3.DashboardItem = this.chartDashboardItem1;
            dashboardLayoutItem3.Weight = 47.866205305651675D;
            dashboardLayoutGroup5.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem2,
            dashboardLayoutItem3});
            dashboardLayoutGroup5.DashboardItem = null;
            dashboardLayoutGroup5.Weight = 48.161120840630474D;
            dashboardLayoutItem4.DashboardItem = this.chartDashboardItem2;
            dashboardLayoutItem4.Weight = 52.133794694348325D;
            dashboardLayoutItem5.DashboardItem = this.chartDashboardItem3;
            dashboardLayoutItem5.Weight = 47.866205305651675D;
            dashboardLayoutGroup6.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem4,
            dashboardLayoutItem5});
            dashboardLayoutGroup6.DashboardItem = null;
            dashboardLayoutGroup6.Weight = 41.68126094570928D;
            dashboardLayoutGroup4.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem1,
            dashboardLayoutGroup5,
            dashboardLayoutGroup6});
            dashboardLayoutGroup4.DashboardItem = null;
            dashboardLayoutGroup4.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup4.Weight = 85.5873642645607D;
            dashboardLayoutItem6.DashboardItem = this.lstBoxTypeASE;
            dashboardLayoutItem6.Weight = 25.394045534150614D;
            dashboardLayoutItem7.DashboardItem = this.lstBoxFournASE;
            dashboardLayoutItem7.Weight = 25.74430823117338D;
            dashboardLayoutItem8.DashboardItem = this.lstBoxFournServiceASE;
            dashboardLayoutItem8.Weight = 25.919439579684763D;
            dashboardLayoutItem9.DashboardItem = this.lstBoxClientsASE;
            dashboardLayoutItem9.Weight = 22.942206654991242D;
            dashboardLayoutGroup7.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem6,
            dashboardLayoutItem7,
            dashboardLayoutItem8,
            dashboardLayoutItem9});
            dashboardLayoutGroup7.DashboardItem = null;
            dashboardLayoutGroup7.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup7.Weight = 14.41263573543929D;
            dashboardLayoutGroup3.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup4,
            dashboardLayoutGroup7});
            dashboardLayoutGroup3.DashboardItem = null;
            dashboardLayoutGroup3.Weight = 87.57668711656441D;
            dashboardLayoutItem10.DashboardItem = this.rangeFilterASE1;
            dashboardLayoutItem10.Weight = 12.423312883435583D;
            dashboardLayoutGroup2.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup3,
            dashboardLayoutItem10});
            dashboardLayoutGroup2.DashboardItem = this.dashboardItemGroup1;
            dashboardLayoutGroup2.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup2.Weight = 100D;
            dashboardLayoutGroup1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup2});
            dashboardLayoutGroup1.DashboardItem = null;
            dashboardLayoutGroup1.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup1.Weight = 100D;
            this.LayoutRoot = dashboardLayoutGroup1;
            this.Title.Text = "Appel de service";
            ((System.ComponentModel.ISupportInitialize)(measure1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectAppelService2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardItemGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstBoxTypeASE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstBoxFournASE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstBoxFournServiceASE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstBoxClientsASE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeFilterASE1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
