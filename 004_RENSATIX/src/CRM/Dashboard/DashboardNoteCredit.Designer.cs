namespace RENSATIX.CRM.Dashboard {
    partial class DashboardNoteCredit {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.DashboardCommon.Dimension dimension22 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure1 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension23 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.ChartPane chartPane1 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries1 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension24 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure2 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure3 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension25 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.ChartPane chartPane2 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries2 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries3 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension26 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension27 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension28 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension29 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure4 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod19 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit37 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit38 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod20 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit39 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit40 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod21 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit41 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit42 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod22 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit43 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit44 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod23 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit45 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit46 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod24 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit47 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit48 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod25 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit49 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit50 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod26 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit51 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit52 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod27 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit53 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit54 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries4 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup1 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup2 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem1 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem2 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup3 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem3 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem4 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem5 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem6 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            this.chartDashboardItem3 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.objectNoteCredit = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            this.dashboardItemGroup1 = new DevExpress.DashboardCommon.DashboardItemGroup();
            this.chartDashboardItem2 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.listBoxDashboardItem3 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem4 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem5 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.rangeFilterDashboardItem1 = new DevExpress.DashboardCommon.RangeFilterDashboardItem();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectNoteCredit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardItemGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeFilterDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // chartDashboardItem3
            // 
            dimension22.DataMember = "CategorieDescription";
            this.chartDashboardItem3.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension22});
            this.chartDashboardItem3.AxisX.TitleVisible = false;
            this.chartDashboardItem3.ComponentName = "chartDashboardItem3";
            measure1.DataMember = "soustotalCategorie";
            measure1.Name = "Sous-total ($)";
            dimension23.DataMember = "TypeAffichage";
            this.chartDashboardItem3.DataItemRepository.Clear();
            this.chartDashboardItem3.DataItemRepository.Add(measure1, "DataItem0");
            this.chartDashboardItem3.DataItemRepository.Add(dimension22, "DataItem1");
            this.chartDashboardItem3.DataItemRepository.Add(dimension23, "DataItem2");
            this.chartDashboardItem3.DataSource = this.objectNoteCredit;
            this.chartDashboardItem3.FilterString = "[DataItem2] = 0";
            this.chartDashboardItem3.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension23});
            this.chartDashboardItem3.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem3.Name = "Sous-total des crédits émis par catégorie de produit";
            chartPane1.Name = "Pane 1";
            chartPane1.PrimaryAxisY.AlwaysShowZeroLevel = true;
            chartPane1.PrimaryAxisY.ShowGridLines = true;
            chartPane1.PrimaryAxisY.TitleVisible = true;
            chartPane1.SecondaryAxisY.AlwaysShowZeroLevel = true;
            chartPane1.SecondaryAxisY.ShowGridLines = false;
            chartPane1.SecondaryAxisY.TitleVisible = true;
            simpleSeries1.AddDataItem("Value", measure1);
            chartPane1.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries1});
            this.chartDashboardItem3.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane1});
            this.chartDashboardItem3.ParentContainer = this.dashboardItemGroup1;
            this.chartDashboardItem3.Rotated = true;
            this.chartDashboardItem3.ShowCaption = true;
            // 
            // objectNoteCredit
            // 
            this.objectNoteCredit.ComponentName = "objectNoteCredit";
            this.objectNoteCredit.DataSource = typeof(NoteCredit);
            this.objectNoteCredit.Name = "Note de crédit";
            // 
            // dashboardItemGroup1
            // 
            this.dashboardItemGroup1.ComponentName = "dashboardItemGroup1";
            this.dashboardItemGroup1.InteractivityOptions.IgnoreMasterFilters = false;
            this.dashboardItemGroup1.InteractivityOptions.IsMasterFilter = false;
            this.dashboardItemGroup1.Name = "";
            this.dashboardItemGroup1.ShowCaption = false;
            // 
            // chartDashboardItem2
            // 
            dimension24.DataMember = "NomUsager";
            measure2.DataMember = "soustotalUsager";
            measure2.Name = "Sous-total ($)";
            dimension24.SortByMeasure = measure2;
            dimension24.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Descending;
            this.chartDashboardItem2.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension24});
            this.chartDashboardItem2.AxisX.Reverse = true;
            this.chartDashboardItem2.AxisX.TitleVisible = false;
            this.chartDashboardItem2.ComponentName = "chartDashboardItem2";
            measure3.DataMember = "Count";
            measure3.Name = "Nombre de crédits émis";
            dimension25.DataMember = "TypeAffichage";
            this.chartDashboardItem2.DataItemRepository.Clear();
            this.chartDashboardItem2.DataItemRepository.Add(measure2, "DataItem1");
            this.chartDashboardItem2.DataItemRepository.Add(dimension24, "DataItem2");
            this.chartDashboardItem2.DataItemRepository.Add(measure3, "DataItem0");
            this.chartDashboardItem2.DataItemRepository.Add(dimension25, "DataItem3");
            this.chartDashboardItem2.DataSource = this.objectNoteCredit;
            this.chartDashboardItem2.FilterString = "[DataItem3] = 1";
            this.chartDashboardItem2.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension25});
            this.chartDashboardItem2.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem2.Name = "Sous-total des crédits émis par usager";
            chartPane2.Name = "Pane 1";
            chartPane2.PrimaryAxisY.AlwaysShowZeroLevel = true;
            chartPane2.PrimaryAxisY.ShowGridLines = true;
            chartPane2.PrimaryAxisY.TitleVisible = true;
            chartPane2.SecondaryAxisY.AlwaysShowZeroLevel = true;
            chartPane2.SecondaryAxisY.ShowGridLines = false;
            chartPane2.SecondaryAxisY.TitleVisible = true;
            simpleSeries2.PlotOnSecondaryAxis = true;
            simpleSeries2.AddDataItem("Value", measure3);
            simpleSeries3.AddDataItem("Value", measure2);
            chartPane2.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries2,
            simpleSeries3});
            this.chartDashboardItem2.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane2});
            this.chartDashboardItem2.ParentContainer = this.dashboardItemGroup1;
            this.chartDashboardItem2.Rotated = true;
            this.chartDashboardItem2.ShowCaption = true;
            // 
            // listBoxDashboardItem3
            // 
            this.listBoxDashboardItem3.ComponentName = "listBoxDashboardItem3";
            dimension26.DataMember = "NomUsager";
            this.listBoxDashboardItem3.DataItemRepository.Clear();
            this.listBoxDashboardItem3.DataItemRepository.Add(dimension26, "DataItem0");
            this.listBoxDashboardItem3.DataSource = this.objectNoteCredit;
            this.listBoxDashboardItem3.EnableSearch = true;
            this.listBoxDashboardItem3.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension26});
            this.listBoxDashboardItem3.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem3.Name = "Usagers";
            this.listBoxDashboardItem3.ParentContainer = this.dashboardItemGroup1;
            this.listBoxDashboardItem3.ShowCaption = true;
            // 
            // listBoxDashboardItem4
            // 
            this.listBoxDashboardItem4.ComponentName = "listBoxDashboardItem4";
            dimension27.DataMember = "CategorieDescription";
            this.listBoxDashboardItem4.DataItemRepository.Clear();
            this.listBoxDashboardItem4.DataItemRepository.Add(dimension27, "DataItem0");
            this.listBoxDashboardItem4.DataSource = this.objectNoteCredit;
            this.listBoxDashboardItem4.EnableSearch = true;
            this.listBoxDashboardItem4.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension27});
            this.listBoxDashboardItem4.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem4.Name = "Catégories de produit";
            this.listBoxDashboardItem4.ParentContainer = this.dashboardItemGroup1;
            this.listBoxDashboardItem4.ShowCaption = true;
            // 
            // listBoxDashboardItem5
            // 
            this.listBoxDashboardItem5.ComponentName = "listBoxDashboardItem5";
            dimension28.DataMember = "NomClient";
            this.listBoxDashboardItem5.DataItemRepository.Clear();
            this.listBoxDashboardItem5.DataItemRepository.Add(dimension28, "DataItem0");
            this.listBoxDashboardItem5.DataSource = this.objectNoteCredit;
            this.listBoxDashboardItem5.EnableSearch = true;
            this.listBoxDashboardItem5.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension28});
            this.listBoxDashboardItem5.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem5.Name = "Clients";
            this.listBoxDashboardItem5.ParentContainer = this.dashboardItemGroup1;
            this.listBoxDashboardItem5.ShowCaption = true;
            // 
            // rangeFilterDashboardItem1
            // 
            dimension29.DataMember = "Date";
            dimension29.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.DayMonthYear;
            this.rangeFilterDashboardItem1.Argument = dimension29;
            this.rangeFilterDashboardItem1.ComponentName = "rangeFilterDashboardItem1";
            measure4.DataMember = "Count";
            this.rangeFilterDashboardItem1.DataItemRepository.Clear();
            this.rangeFilterDashboardItem1.DataItemRepository.Add(measure4, "DataItem0");
            this.rangeFilterDashboardItem1.DataItemRepository.Add(dimension29, "DataItem1");
            this.rangeFilterDashboardItem1.DataSource = this.objectNoteCredit;
            dateTimePeriod19.End = flowDateTimePeriodLimit37;
            dateTimePeriod19.Name = "Last 2 Years";
            flowDateTimePeriodLimit38.Offset = -2;
            dateTimePeriod19.Start = flowDateTimePeriodLimit38;
            dateTimePeriod20.End = flowDateTimePeriodLimit39;
            dateTimePeriod20.Name = "Last 3 Years";
            flowDateTimePeriodLimit40.Offset = -3;
            dateTimePeriod20.Start = flowDateTimePeriodLimit40;
            dateTimePeriod21.End = flowDateTimePeriodLimit41;
            dateTimePeriod21.Name = "Last 5 Years";
            flowDateTimePeriodLimit42.Offset = -5;
            dateTimePeriod21.Start = flowDateTimePeriodLimit42;
            flowDateTimePeriodLimit43.Offset = 1;
            dateTimePeriod22.End = flowDateTimePeriodLimit43;
            dateTimePeriod22.Name = "This Year";
            dateTimePeriod22.Start = flowDateTimePeriodLimit44;
            flowDateTimePeriodLimit45.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            dateTimePeriod23.End = flowDateTimePeriodLimit45;
            dateTimePeriod23.Name = "Last Month";
            flowDateTimePeriodLimit46.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            flowDateTimePeriodLimit46.Offset = -1;
            dateTimePeriod23.Start = flowDateTimePeriodLimit46;
            flowDateTimePeriodLimit47.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            dateTimePeriod24.End = flowDateTimePeriodLimit47;
            dateTimePeriod24.Name = "Last 3 Months";
            flowDateTimePeriodLimit48.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            flowDateTimePeriodLimit48.Offset = -3;
            dateTimePeriod24.Start = flowDateTimePeriodLimit48;
            flowDateTimePeriodLimit49.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            dateTimePeriod25.End = flowDateTimePeriodLimit49;
            dateTimePeriod25.Name = "Last 6 Months";
            flowDateTimePeriodLimit50.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            flowDateTimePeriodLimit50.Offset = -6;
            dateTimePeriod25.Start = flowDateTimePeriodLimit50;
            flowDateTimePeriodLimit51.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            dateTimePeriod26.End = flowDateTimePeriodLimit51;
            dateTimePeriod26.Name = "Last 12 Months";
            flowDateTimePeriodLimit52.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            flowDateTimePeriodLimit52.Offset = -12;
            dateTimePeriod26.Start = flowDateTimePeriodLimit52;
            flowDateTimePeriodLimit53.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            flowDateTimePeriodLimit53.Offset = 1;
            dateTimePeriod27.End = flowDateTimePeriodLimit53;
            dateTimePeriod27.Name = "This Month";
            flowDateTimePeriodLimit54.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
            dateTimePeriod27.Start = flowDateTimePeriodLimit54;
            this.rangeFilterDashboardItem1.DateTimePeriods.AddRange(new DevExpress.DashboardCommon.DateTimePeriod[] {
            dateTimePeriod19,
            dateTimePeriod20,
            dateTimePeriod21,
            dateTimePeriod22,
            dateTimePeriod23,
            dateTimePeriod24,
            dateTimePeriod25,
            dateTimePeriod26,
            dateTimePeriod27});
            this.rangeFilterDashboardItem1.DefaultDateTimePeriodName = "Last 12 Months";
            this.rangeFilterDashboardItem1.InteractivityOptions.IgnoreMasterFilters = true;
            this.rangeFilterDashboardItem1.Name = "Sélectionner une période";
            simpleSeries4.AddDataItem("Value", measure4);
            simpleSeries4.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            this.rangeFilterDashboardItem1.Series.AddRange(new DevExpress.DashboardCommon.SimpleSeries[] {
            simpleSeries4});
            this.rangeFilterDashboardItem1.ShowCaption = true;
            // 
            // DashboardNoteCredit
            // 
            this.DataSources.AddRange(new DevExpress.DashboardCommon.IDashboardDataSource[] {
            this.objectNoteCredit});
            this.Groups.AddRange(new DevExpress.DashboardCommon.DashboardItemGroup[] {
            this.dashboardItemGroup1});
            this.Items.AddRange(new DevExpress.DashboardCommon.DashboardItem[] {
            this.rangeFilterDashboardItem1,
            this.chartDashboardItem3,
            this.chartDashboardItem2,
            this.listBoxDashboardItem3,
            this.listBoxDashboardItem4,
            this.listBoxDashboardItem5});
            dashboardLayoutItem1.DashboardItem = this.chartDashboardItem3;
            dashboardLayoutItem1.Weight = 43.098311817279052D;
            dashboardLayoutItem2.DashboardItem = this.chartDashboardItem2;
            dashboardLayoutItem2.Weight = 42.105263157894733D;
            dashboardLayoutItem3.DashboardItem = this.listBoxDashboardItem3;
            dashboardLayoutItem3.Weight = 33.70577281191807D;
            dashboardLayoutItem4.DashboardItem = this.listBoxDashboardItem4;
            dashboardLayoutItem4.Weight = 31.843575418994412D;
            dashboardLayoutItem5.DashboardItem = this.listBoxDashboardItem5;
            dashboardLayoutItem5.Weight = 34.450651769087523D;
            dashboardLayoutGroup3.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem3,
            dashboardLayoutItem4,
            dashboardLayoutItem5});
            dashboardLayoutGroup3.DashboardItem = null;
            dashboardLayoutGroup3.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup3.Weight = 14.796425024826217D;
            dashboardLayoutGroup2.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem1,
            dashboardLayoutItem2,
            dashboardLayoutGroup3});
            dashboardLayoutGroup2.DashboardItem = this.dashboardItemGroup1;
            dashboardLayoutGroup2.Weight = 85.526315789473685D;
            dashboardLayoutItem6.DashboardItem = this.rangeFilterDashboardItem1;
            dashboardLayoutItem6.Weight = 14.473684210526315D;
            dashboardLayoutGroup1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup2,
            dashboardLayoutItem6});
            dashboardLayoutGroup1.DashboardItem = null;
            dashboardLayoutGroup1.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup1.Weight = 100D;
            this.LayoutRoot = dashboardLayoutGroup1;
            this.Title.Text = "Note de crédit";
            ((System.ComponentModel.ISupportInitialize)(dimension22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectNoteCredit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardItemGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeFilterDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.DashboardCommon.DashboardObjectDataSource objectNoteCredit;
        private DevExpress.DashboardCommon.DashboardItemGroup dashboardItemGroup1;
        private DevExpress.DashboardCommon.RangeFilterDashboardItem rangeFilterDashboardItem1;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem3;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem2;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem3;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem4;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem5;
    }
}
