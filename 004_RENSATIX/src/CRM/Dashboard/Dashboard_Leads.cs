/*
 * Builds a DevExpress lead-statistics dashboard whose items all read one object data source.
 * InitializeComponent creates two pies, two charts, a user list box, a pie map and a date range
 * filter, plus calculated fields for leads in progress and win percentage. The constructor then
 * points the map at a shapefile, applies English captions when needed, binds the CRM provenance
 * list and sets the title image. Each item filters on the TypeMap field to pick its rows: 0 for
 * the pies and won-leads chart, 1 for the map, 2 for the quotation chart.
 */
using DevExpress.DashboardCommon;
using DevExpress.DataAccess.Excel;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.DashboardCommon.Native;
using ClosedXML.Excel;
using RENSATIX.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace RENSATIX.CRM.Dashboard
{
    public class Dashboard_Leads : DevExpress.DashboardCommon.Dashboard
	{

		#region Attributs
		/// <summary>
		/// Shared source for every data item; the designer binds it to the ProvenanceLead type for
		/// its schema, and the constructor replaces that with the loaded list.
		/// </summary>
		private DevExpress.DashboardCommon.DashboardObjectDataSource objectProvenanceLead;
		private DevExpress.DashboardCommon.PieDashboardItem pieTypeLeads;
		private DevExpress.DashboardCommon.PieDashboardItem pieProvenanceLeads;
		private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxUsagers;
		private DevExpress.DashboardCommon.ChartDashboardItem chartLeadsGagnes;
		private DevExpress.DashboardCommon.RangeFilterDashboardItem rangeFilterLeads;
		private DevExpress.DashboardCommon.DashboardItemGroup dashboardItemGroup1;
		private DevExpress.DashboardCommon.DashboardTabPage dashboardTabPage1;
		private DevExpress.DashboardCommon.TabContainerDashboardItem tabContainerDashboardItem1;
		private DevExpress.DashboardCommon.DashboardTabPage dashboardTabPage2;
		private DevExpress.DashboardCommon.PieMapDashboardItem pieMapDashboardItem2;
		private DevExpress.DashboardCommon.ChartDashboardItem chartSoumissionsObtenues;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructeur
		public Dashboard_Leads()
		{
			// Must run first, since every following line dereferences items this call creates.
			InitializeComponent();
			((MapDashboardItem)pieMapDashboardItem2).Area = ShapefileArea.WorldCountries;

			// Emplacement du fichier Shapefile.
			string dossierExe = AppDomain.CurrentDomain.BaseDirectory; ;
			string shapefileRegionAdmin = Path.Combine(dossierExe, "params\\", "region_admin_poly.shp");
			// Resolves to the params folder beside the executable; only this path is handed to the
			// map.
			string shapefileProvince = Path.Combine(dossierExe, "params\\", "gre_000b11a_f.shp");

			((MapDashboardItem)pieMapDashboardItem2).CustomShapefile.Url = shapefileProvince;

			// Runs after InitializeComponent so the English names overwrite the French ones set
			// there.
			ChargerTraduction();

			//Chargement de la source des données représentant les provenances.
			var lstProvenance = Entites.Singleton.GetInstance.GetDatabase.GetCrm.getLstProvenance();
			((ObjectDataSource)this.objectProvenanceLead).DataSource = lstProvenance;

			//Chargement du logo de Rensatix dans la section titre du dashboard.
			using (MemoryStream ms = new MemoryStream())
			{
				// Title.ImageData takes bytes, so the resource image is encoded to PNG in memory
				// first.
				Properties.Resources.Client.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
				this.Title.ImageData = ms.ToArray();
			}
		}
		#endregion

		#region Méthodes
		/// <summary>
		/// Charge toutes les traductions du dashboard.
		/// </summary>
		private void ChargerTraduction()
		{
			// Otherwise the French designer captions stay; the Panes, Series, Arguments and Values
			// indices follow the order items were added in InitializeComponent.
			if (Langue.IsAnglais())
			{
				pieProvenanceLeads.Name = "Leads origin";
				pieTypeLeads.Name = "Leads status";
				listBoxUsagers.Name = "User(s)";
				chartLeadsGagnes.Name = "Leads won by user";
				chartLeadsGagnes.Panes[0].Series[0].Name = "Leads won";
				chartLeadsGagnes.Panes[0].Series[1].Name = "Number of current leads";
				chartLeadsGagnes.Arguments[0].Name = "User(s)";
				rangeFilterLeads.Name = "Select a period";
				dashboardTabPage1.Name = "Overview";
				dashboardTabPage2.Name = "Topography";
				pieMapDashboardItem2.Values[0].Name = "Leads won";
				pieMapDashboardItem2.Values[1].Name = "Number of current leads";
				pieMapDashboardItem2.Name = "Topography";
				chartSoumissionsObtenues.Panes[0].Series[0].Name = "Percentage of quotation won";
				chartSoumissionsObtenues.Name = "Percentage of quotation won by user";
				chartSoumissionsObtenues.Arguments[0].Name = "User(s)";
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Code généré par le concepteur
		/// <summary>
		/// Pourcentage divides won by won plus not-won lead counts, with * 1.0 forcing decimal
		/// division; for 3 won and 1 not won it gives 3 / 4 = 0.75, shown as 75%.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.DashboardCommon.Dimension dimensionProvenance1 = new DevExpress.DashboardCommon.Dimension();
			DevExpress.DashboardCommon.Measure measureNombreLead1 = new DevExpress.DashboardCommon.Measure();
			DevExpress.DashboardCommon.Dimension dimensionTypeMap1 = new DevExpress.DashboardCommon.Dimension();
			DevExpress.DashboardCommon.Dimension dimensionTypeLead1 = new DevExpress.DashboardCommon.Dimension();
			DevExpress.DashboardCommon.Measure measureNombreLead2 = new DevExpress.DashboardCommon.Measure();
			DevExpress.DashboardCommon.Dimension dimensionTypeMap2 = new DevExpress.DashboardCommon.Dimension();
			DevExpress.DashboardCommon.Dimension dimensionUsager1 = new DevExpress.DashboardCommon.Dimension();
			DevExpress.DashboardCommon.Measure measureLeadGagne1 = new DevExpress.DashboardCommon.Measure();
			DevExpress.DashboardCommon.Measure measureNombreLead3 = new DevExpress.DashboardCommon.Measure();
			DevExpress.DashboardCommon.Dimension dimensionTypeMap3 = new DevExpress.DashboardCommon.Dimension();
			DevExpress.DashboardCommon.ChartPane chartPane1 = new DevExpress.DashboardCommon.ChartPane();
			DevExpress.DashboardCommon.SimpleSeries simpleSeries1 = new DevExpress.DashboardCommon.SimpleSeries();
			DevExpress.DashboardCommon.SimpleSeries simpleSeries2 = new DevExpress.DashboardCommon.SimpleSeries();
			DevExpress.DashboardCommon.Dimension dimensionUsager2 = new DevExpress.DashboardCommon.Dimension();
			DevExpress.DashboardCommon.Dimension dimensionTypeMap4 = new DevExpress.DashboardCommon.Dimension();
			DevExpress.DashboardCommon.Dimension dimensionLeadGagne1 = new DevExpress.DashboardCommon.Dimension();
			DevExpress.DashboardCommon.Dimension dimensionNombreLead1 = new DevExpress.DashboardCommon.Dimension();
			DevExpress.DashboardCommon.Measure measurePourcentage1 = new DevExpress.DashboardCommon.Measure();
			DevExpress.DashboardCommon.ChartPane chartPane2 = new DevExpress.DashboardCommon.ChartPane();
			DevExpress.DashboardCommon.SimpleSeries simpleSeries3 = new DevExpress.DashboardCommon.SimpleSeries();
			DevExpress.DashboardCommon.Dimension dimensionUsager3 = new DevExpress.DashboardCommon.Dimension();
			DevExpress.DashboardCommon.Dimension dimensionLatitude1 = new DevExpress.DashboardCommon.Dimension();
			DevExpress.DashboardCommon.Dimension dimensionLongitude1 = new DevExpress.DashboardCommon.Dimension();
			DevExpress.DashboardCommon.Measure measureLeadGagne2 = new DevExpress.DashboardCommon.Measure();
			DevExpress.DashboardCommon.Measure measureLeadEnCours1 = new DevExpress.DashboardCommon.Measure();
			DevExpress.DashboardCommon.Dimension dimensionVille1 = new DevExpress.DashboardCommon.Dimension();
			DevExpress.DashboardCommon.Dimension dimensionTypeMap5 = new DevExpress.DashboardCommon.Dimension();
			DevExpress.DashboardCommon.Dimension dimensionDate1 = new DevExpress.DashboardCommon.Dimension();
			DevExpress.DashboardCommon.Measure measureNombreLead4 = new DevExpress.DashboardCommon.Measure();
			DevExpress.DashboardCommon.Dimension dimensionTypeMap6 = new DevExpress.DashboardCommon.Dimension();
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
			DevExpress.DashboardCommon.SimpleSeries simpleSeries4 = new DevExpress.DashboardCommon.SimpleSeries();
			DevExpress.DashboardCommon.CalculatedField calculatedField1 = new DevExpress.DashboardCommon.CalculatedField();
			DevExpress.DashboardCommon.CalculatedField calculatedField2 = new DevExpress.DashboardCommon.CalculatedField();
			DevExpress.DashboardCommon.CalculatedField calculatedField3 = new DevExpress.DashboardCommon.CalculatedField();
			DevExpress.DashboardCommon.CalculatedField calculatedField4 = new DevExpress.DashboardCommon.CalculatedField();
			DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup1 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
			DevExpress.DashboardCommon.DashboardLayoutTabContainer dashboardLayoutTabContainer1 = new DevExpress.DashboardCommon.DashboardLayoutTabContainer();
			DevExpress.DashboardCommon.DashboardLayoutTabPage dashboardLayoutTabPage1 = new DevExpress.DashboardCommon.DashboardLayoutTabPage();
			DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup2 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
			DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup3 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
			DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup4 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
			DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem1 = new DevExpress.DashboardCommon.DashboardLayoutItem();
			DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem2 = new DevExpress.DashboardCommon.DashboardLayoutItem();
			DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup5 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
			DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem3 = new DevExpress.DashboardCommon.DashboardLayoutItem();
			DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem4 = new DevExpress.DashboardCommon.DashboardLayoutItem();
			DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem5 = new DevExpress.DashboardCommon.DashboardLayoutItem();
			DevExpress.DashboardCommon.DashboardLayoutTabPage dashboardLayoutTabPage2 = new DevExpress.DashboardCommon.DashboardLayoutTabPage();
			DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem6 = new DevExpress.DashboardCommon.DashboardLayoutItem();
			DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem7 = new DevExpress.DashboardCommon.DashboardLayoutItem();
			this.pieProvenanceLeads = new DevExpress.DashboardCommon.PieDashboardItem();
			this.dashboardItemGroup1 = new DevExpress.DashboardCommon.DashboardItemGroup();
			this.dashboardTabPage1 = new DevExpress.DashboardCommon.DashboardTabPage();
			this.pieTypeLeads = new DevExpress.DashboardCommon.PieDashboardItem();
			this.chartLeadsGagnes = new DevExpress.DashboardCommon.ChartDashboardItem();
			this.chartSoumissionsObtenues = new DevExpress.DashboardCommon.ChartDashboardItem();
			this.listBoxUsagers = new DevExpress.DashboardCommon.ListBoxDashboardItem();
			this.dashboardTabPage2 = new DevExpress.DashboardCommon.DashboardTabPage();
			this.pieMapDashboardItem2 = new DevExpress.DashboardCommon.PieMapDashboardItem();
			this.tabContainerDashboardItem1 = new DevExpress.DashboardCommon.TabContainerDashboardItem();
			this.rangeFilterLeads = new DevExpress.DashboardCommon.RangeFilterDashboardItem();
			this.objectProvenanceLead = new DevExpress.DashboardCommon.DashboardObjectDataSource();
			((System.ComponentModel.ISupportInitialize)(this.pieProvenanceLeads)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionProvenance1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(measureNombreLead1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionTypeMap1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dashboardItemGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pieTypeLeads)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionTypeLead1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(measureNombreLead2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionTypeMap2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartLeadsGagnes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionUsager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(measureLeadGagne1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(measureNombreLead3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionTypeMap3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartSoumissionsObtenues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionUsager2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionTypeMap4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionLeadGagne1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionNombreLead1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(measurePourcentage1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.listBoxUsagers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionUsager3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pieMapDashboardItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionLatitude1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionLongitude1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(measureLeadGagne2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(measureLeadEnCours1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionVille1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionTypeMap5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabContainerDashboardItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rangeFilterLeads)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionDate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(measureNombreLead4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dimensionTypeMap6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.objectProvenanceLead)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// pieProvenanceLeads
			// 
			dimensionProvenance1.DataMember = "Provenance";
			this.pieProvenanceLeads.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
			dimensionProvenance1});
			this.pieProvenanceLeads.ComponentName = "pieProvenanceLeads";
			measureNombreLead1.DataMember = "NombreLead";
			measureNombreLead1.Name = " ";
			dimensionTypeMap1.DataMember = "TypeMap";
			this.pieProvenanceLeads.DataItemRepository.Clear();
			this.pieProvenanceLeads.DataItemRepository.Add(dimensionProvenance1, "DataItem0");
			this.pieProvenanceLeads.DataItemRepository.Add(measureNombreLead1, "DataItem1");
			this.pieProvenanceLeads.DataItemRepository.Add(dimensionTypeMap1, "DataItem2");
			this.pieProvenanceLeads.DataSource = this.objectProvenanceLead;
			this.pieProvenanceLeads.FilterString = "[DataItem0] <> 'N/A' And [DataItem2] = 0";
			this.pieProvenanceLeads.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
			dimensionTypeMap1});
			this.pieProvenanceLeads.InteractivityOptions.IgnoreMasterFilters = false;
			this.pieProvenanceLeads.LabelContentType = DevExpress.DashboardCommon.PieValueType.ArgumentAndPercent;
			this.pieProvenanceLeads.Name = "Provenance des leads";
			this.pieProvenanceLeads.ParentContainer = this.dashboardItemGroup1;
			this.pieProvenanceLeads.ShowCaption = true;
			this.pieProvenanceLeads.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
			measureNombreLead1});
			// 
			// dashboardItemGroup1
			// 
			this.dashboardItemGroup1.ComponentName = "dashboardItemGroup1";
			this.dashboardItemGroup1.InteractivityOptions.IgnoreMasterFilters = false;
			this.dashboardItemGroup1.InteractivityOptions.IsMasterFilter = false;
			this.dashboardItemGroup1.Name = "";
			this.dashboardItemGroup1.ParentContainer = this.dashboardTabPage1;
			this.dashboardItemGroup1.ShowCaption = false;
			// 
			// dashboardTabPage1
			// 
			this.dashboardTabPage1.ComponentName = "dashboardTabPage1";
			this.dashboardTabPage1.InteractivityOptions.IgnoreMasterFilters = false;
			this.dashboardTabPage1.InteractivityOptions.IsMasterFilter = true;
			this.dashboardTabPage1.Name = "Vue d'ensemble";
			this.dashboardTabPage1.ShowCaption = true;
			// 
			// pieTypeLeads
			// 
			dimensionTypeLead1.DataMember = "TypeLead";
			this.pieTypeLeads.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
			dimensionTypeLead1});
			this.pieTypeLeads.ComponentName = "pieTypeLeads";
			measureNombreLead2.DataMember = "NombreLead";
			measureNombreLead2.Name = " ";
			dimensionTypeMap2.DataMember = "TypeMap";
			this.pieTypeLeads.DataItemRepository.Clear();
			this.pieTypeLeads.DataItemRepository.Add(measureNombreLead2, "DataItem0");
			this.pieTypeLeads.DataItemRepository.Add(dimensionTypeLead1, "DataItem1");
			this.pieTypeLeads.DataItemRepository.Add(dimensionTypeMap2, "DataItem2");
			this.pieTypeLeads.DataSource = this.objectProvenanceLead;
			this.pieTypeLeads.FilterString = "[DataItem1] <> 'N/A' And [DataItem2] = 0";
			this.pieTypeLeads.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
			dimensionTypeMap2});
			this.pieTypeLeads.InteractivityOptions.IgnoreMasterFilters = false;
			this.pieTypeLeads.LabelContentType = DevExpress.DashboardCommon.PieValueType.ArgumentAndPercent;
			this.pieTypeLeads.Name = "Statut des leads";
			this.pieTypeLeads.ParentContainer = this.dashboardItemGroup1;
			this.pieTypeLeads.ShowCaption = true;
			this.pieTypeLeads.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
			measureNombreLead2});
			// 
			// chartLeadsGagnes
			// 
			dimensionUsager1.DataMember = "NomUsager";
			dimensionUsager1.Name = "Usager(s)";
			dimensionUsager1.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Descending;
			this.chartLeadsGagnes.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
			dimensionUsager1});
			this.chartLeadsGagnes.AxisX.EnableZooming = true;
			this.chartLeadsGagnes.AxisX.Reverse = true;
			this.chartLeadsGagnes.AxisX.TitleVisible = true;
			this.chartLeadsGagnes.ComponentName = "chartLeadsGagnes";
			measureLeadGagne1.DataMember = "LeadGagne";
			measureLeadGagne1.Name = "Leads gagnés";
			measureNombreLead3.DataMember = "NombreLead";
			measureNombreLead3.Name = "Nombre de leads total";
			dimensionTypeMap3.DataMember = "TypeMap";
			this.chartLeadsGagnes.DataItemRepository.Clear();
			this.chartLeadsGagnes.DataItemRepository.Add(measureLeadGagne1, "DataItem0");
			this.chartLeadsGagnes.DataItemRepository.Add(dimensionUsager1, "DataItem1");
			this.chartLeadsGagnes.DataItemRepository.Add(measureNombreLead3, "DataItem2");
			this.chartLeadsGagnes.DataItemRepository.Add(dimensionTypeMap3, "DataItem3");
			this.chartLeadsGagnes.DataSource = this.objectProvenanceLead;
			this.chartLeadsGagnes.FilterString = "[DataItem3] = 0";
			this.chartLeadsGagnes.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
			dimensionTypeMap3});
			this.chartLeadsGagnes.InteractivityOptions.IgnoreMasterFilters = false;
			this.chartLeadsGagnes.Name = "Leads gagnés par usager";
			chartPane1.Name = "Pane 1";
			chartPane1.PrimaryAxisY.AlwaysShowZeroLevel = true;
			chartPane1.PrimaryAxisY.ShowGridLines = true;
			chartPane1.PrimaryAxisY.TitleVisible = true;
			chartPane1.SecondaryAxisY.AlwaysShowZeroLevel = true;
			chartPane1.SecondaryAxisY.ShowGridLines = false;
			chartPane1.SecondaryAxisY.TitleVisible = true;
			simpleSeries1.AddDataItem("Value", measureLeadGagne1);
			simpleSeries2.AddDataItem("Value", measureNombreLead3);
			chartPane1.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
			simpleSeries1,
			simpleSeries2});
			this.chartLeadsGagnes.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
			chartPane1});
			this.chartLeadsGagnes.ParentContainer = this.dashboardItemGroup1;
			this.chartLeadsGagnes.Rotated = true;
			this.chartLeadsGagnes.ShowCaption = true;
			// 
			// chartSoumissionsObtenues
			// 
			dimensionUsager2.DataMember = "NomUsager";
			dimensionUsager2.Name = "Usager(s)";
			dimensionUsager2.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Descending;
			this.chartSoumissionsObtenues.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
			dimensionUsager2});
			this.chartSoumissionsObtenues.AxisX.EnableZooming = true;
			this.chartSoumissionsObtenues.AxisX.TitleVisible = true;
			this.chartSoumissionsObtenues.ComponentName = "chartSoumissionsObtenues";
			dimensionTypeMap4.DataMember = "TypeMap";
			dimensionLeadGagne1.DataMember = "LeadGagne";
			dimensionNombreLead1.DataMember = "NombreLead";
			measurePourcentage1.DataMember = "Pourcentage";
			measurePourcentage1.Name = "Pourcentage des soumissions obtenues";
			measurePourcentage1.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Percent;
			measurePourcentage1.NumericFormat.IncludeGroupSeparator = true;
			this.chartSoumissionsObtenues.DataItemRepository.Clear();
			this.chartSoumissionsObtenues.DataItemRepository.Add(dimensionUsager2, "DataItem1");
			this.chartSoumissionsObtenues.DataItemRepository.Add(dimensionTypeMap4, "DataItem0");
			this.chartSoumissionsObtenues.DataItemRepository.Add(dimensionLeadGagne1, "DataItem3");
			this.chartSoumissionsObtenues.DataItemRepository.Add(dimensionNombreLead1, "DataItem4");
			this.chartSoumissionsObtenues.DataItemRepository.Add(measurePourcentage1, "DataItem2");
			this.chartSoumissionsObtenues.DataSource = this.objectProvenanceLead;
			this.chartSoumissionsObtenues.FilterString = "[DataItem0] = 2";
			this.chartSoumissionsObtenues.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
			dimensionTypeMap4,
			dimensionLeadGagne1,
			dimensionNombreLead1});
			this.chartSoumissionsObtenues.InteractivityOptions.IgnoreMasterFilters = false;
			this.chartSoumissionsObtenues.Name = "Pourcentage des soumissions obtenues par usager";
			chartPane2.Name = "Pane 1";
			chartPane2.PrimaryAxisY.AlwaysShowZeroLevel = true;
			chartPane2.PrimaryAxisY.ShowGridLines = true;
			chartPane2.PrimaryAxisY.TitleVisible = true;
			chartPane2.SecondaryAxisY.AlwaysShowZeroLevel = true;
			chartPane2.SecondaryAxisY.ShowGridLines = false;
			chartPane2.SecondaryAxisY.TitleVisible = true;
			simpleSeries3.AddDataItem("Value", measurePourcentage1);
			chartPane2.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
			simpleSeries3});
			this.chartSoumissionsObtenues.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
			chartPane2});
			this.chartSoumissionsObtenues.ParentContainer = this.dashboardItemGroup1;
			this.chartSoumissionsObtenues.Rotated = true;
			this.chartSoumissionsObtenues.ShowCaption = true;
			// 
			// listBoxUsagers
			// 
			this.listBoxUsagers.ComponentName = "listBoxUsagers";
			dimensionUsager3.DataMember = "NomUsager";
			dimensionUsager3.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Descending;
			this.listBoxUsagers.DataItemRepository.Clear();
			this.listBoxUsagers.DataItemRepository.Add(dimensionUsager3, "DataItem0");
			this.listBoxUsagers.DataSource = this.objectProvenanceLead;
			this.listBoxUsagers.EnableSearch = true;
			this.listBoxUsagers.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
			dimensionUsager3});
			this.listBoxUsagers.FilterString = "[DataItem0] <> 'supervisor'";
			this.listBoxUsagers.InteractivityOptions.IgnoreMasterFilters = true;
			this.listBoxUsagers.Name = "Usagers";
			this.listBoxUsagers.ParentContainer = this.dashboardItemGroup1;
			this.listBoxUsagers.ShowAllValue = false;
			this.listBoxUsagers.ShowCaption = true;
			// 
			// dashboardTabPage2
			// 
			this.dashboardTabPage2.ComponentName = "dashboardTabPage2";
			this.dashboardTabPage2.InteractivityOptions.IgnoreMasterFilters = false;
			this.dashboardTabPage2.InteractivityOptions.IsMasterFilter = true;
			this.dashboardTabPage2.Name = "Topographie";
			this.dashboardTabPage2.ShowCaption = true;
			// 
			// pieMapDashboardItem2
			// 
			this.pieMapDashboardItem2.Area = DevExpress.DashboardCommon.ShapefileArea.WorldCountries;
			this.pieMapDashboardItem2.ComponentName = "pieMapDashboardItem2";
			this.pieMapDashboardItem2.CustomShapefile.Url = "";
			dimensionLatitude1.DataMember = "Latitude";
			dimensionLongitude1.DataMember = "Longitude";
			measureLeadGagne2.DataMember = "LeadGagne";
			measureLeadGagne2.Name = "Nombre de leads gagnés";
			measureLeadEnCours1.DataMember = "leadEnCours";
			measureLeadEnCours1.Name = "Nombre de leads en cours";
			dimensionVille1.DataMember = "NomVille";
			dimensionTypeMap5.DataMember = "TypeMap";
			this.pieMapDashboardItem2.DataItemRepository.Clear();
			this.pieMapDashboardItem2.DataItemRepository.Add(dimensionLatitude1, "DataItem0");
			this.pieMapDashboardItem2.DataItemRepository.Add(dimensionLongitude1, "DataItem1");
			this.pieMapDashboardItem2.DataItemRepository.Add(measureLeadGagne2, "DataItem2");
			this.pieMapDashboardItem2.DataItemRepository.Add(measureLeadEnCours1, "DataItem3");
			this.pieMapDashboardItem2.DataItemRepository.Add(dimensionVille1, "DataItem4");
			this.pieMapDashboardItem2.DataItemRepository.Add(dimensionTypeMap5, "DataItem5");
			this.pieMapDashboardItem2.DataSource = this.objectProvenanceLead;
			this.pieMapDashboardItem2.FilterString = "[DataItem0] <> 0.0m And [DataItem1] <> 0.0m And [DataItem5] = 1";
			this.pieMapDashboardItem2.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
			dimensionTypeMap5});
			this.pieMapDashboardItem2.InteractivityOptions.IgnoreMasterFilters = false;
			this.pieMapDashboardItem2.Latitude = dimensionLatitude1;
			this.pieMapDashboardItem2.Legend.Position = DevExpress.DashboardCommon.MapLegendPosition.TopRight;
			this.pieMapDashboardItem2.Legend.Visible = true;
			this.pieMapDashboardItem2.Longitude = dimensionLongitude1;
			this.pieMapDashboardItem2.Name = "Topographie";
			this.pieMapDashboardItem2.ParentContainer = this.dashboardTabPage2;
			this.pieMapDashboardItem2.ShowCaption = true;
			this.pieMapDashboardItem2.TooltipDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
			dimensionVille1});
			this.pieMapDashboardItem2.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
			measureLeadGagne2,
			measureLeadEnCours1});
			this.pieMapDashboardItem2.Viewport.BottomLatitude = 35.75195229089047D;
			this.pieMapDashboardItem2.Viewport.CenterPointLatitude = 56.730327767488276D;
			this.pieMapDashboardItem2.Viewport.CenterPointLongitude = -71.13707480564386D;
			this.pieMapDashboardItem2.Viewport.CreateViewerPaddings = false;
			this.pieMapDashboardItem2.Viewport.LeftLongitude = -100.954822369988D;
			this.pieMapDashboardItem2.Viewport.RightLongitude = -41.31932724129972D;
			this.pieMapDashboardItem2.Viewport.TopLatitude = 70.22958071535378D;
			// 
			// tabContainerDashboardItem1
			// 
			this.tabContainerDashboardItem1.ComponentName = "tabContainerDashboardItem1";
			this.tabContainerDashboardItem1.Name = "Tab Container 1";
			this.tabContainerDashboardItem1.ShowCaption = true;
			this.tabContainerDashboardItem1.TabPages.AddRange(new DevExpress.DashboardCommon.DashboardTabPage[] {
			this.dashboardTabPage1,
			this.dashboardTabPage2});
			// 
			// rangeFilterLeads
			// 
			dimensionDate1.DataMember = "Date";
			dimensionDate1.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.None;
			this.rangeFilterLeads.Argument = dimensionDate1;
			this.rangeFilterLeads.ComponentName = "rangeFilterLeads";
			measureNombreLead4.DataMember = "NombreLead";
			dimensionTypeMap6.DataMember = "TypeMap";
			this.rangeFilterLeads.DataItemRepository.Clear();
			this.rangeFilterLeads.DataItemRepository.Add(dimensionDate1, "DataItem0");
			this.rangeFilterLeads.DataItemRepository.Add(measureNombreLead4, "DataItem1");
			this.rangeFilterLeads.DataItemRepository.Add(dimensionTypeMap6, "DataItem2");
			this.rangeFilterLeads.DataSource = this.objectProvenanceLead;
			flowDateTimePeriodLimit1.Offset = 1;
			dateTimePeriod1.End = flowDateTimePeriodLimit1;
			dateTimePeriod1.Name = "This Year";
			dateTimePeriod1.Start = flowDateTimePeriodLimit2;
			dateTimePeriod2.End = flowDateTimePeriodLimit3;
			dateTimePeriod2.Name = "Last Year";
			flowDateTimePeriodLimit4.Offset = -1;
			dateTimePeriod2.Start = flowDateTimePeriodLimit4;
			flowDateTimePeriodLimit5.Offset = 1;
			dateTimePeriod3.End = flowDateTimePeriodLimit5;
			dateTimePeriod3.Name = "Last 5 Years";
			flowDateTimePeriodLimit6.Offset = -4;
			dateTimePeriod3.Start = flowDateTimePeriodLimit6;
			flowDateTimePeriodLimit7.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
			dateTimePeriod4.End = flowDateTimePeriodLimit7;
			dateTimePeriod4.Name = "Last Month";
			flowDateTimePeriodLimit8.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
			flowDateTimePeriodLimit8.Offset = -1;
			dateTimePeriod4.Start = flowDateTimePeriodLimit8;
			flowDateTimePeriodLimit9.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
			flowDateTimePeriodLimit9.Offset = 1;
			dateTimePeriod5.End = flowDateTimePeriodLimit9;
			dateTimePeriod5.Name = "Last 6 Months";
			flowDateTimePeriodLimit10.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
			flowDateTimePeriodLimit10.Offset = -5;
			dateTimePeriod5.Start = flowDateTimePeriodLimit10;
			flowDateTimePeriodLimit11.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
			flowDateTimePeriodLimit11.Offset = 1;
			dateTimePeriod6.End = flowDateTimePeriodLimit11;
			dateTimePeriod6.Name = "This Month";
			flowDateTimePeriodLimit12.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
			dateTimePeriod6.Start = flowDateTimePeriodLimit12;
			flowDateTimePeriodLimit13.Offset = 1;
			dateTimePeriod7.End = flowDateTimePeriodLimit13;
			dateTimePeriod7.Name = "Last 2 Years";
			flowDateTimePeriodLimit14.Offset = -1;
			dateTimePeriod7.Start = flowDateTimePeriodLimit14;
			flowDateTimePeriodLimit15.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
			flowDateTimePeriodLimit15.Offset = 1;
			dateTimePeriod8.End = flowDateTimePeriodLimit15;
			dateTimePeriod8.Name = "Last 12 Months";
			flowDateTimePeriodLimit16.Interval = DevExpress.DashboardCommon.DateTimeInterval.Month;
			flowDateTimePeriodLimit16.Offset = -11;
			dateTimePeriod8.Start = flowDateTimePeriodLimit16;
			flowDateTimePeriodLimit17.Offset = 1;
			dateTimePeriod9.End = flowDateTimePeriodLimit17;
			dateTimePeriod9.Name = "Last 3 Years";
			flowDateTimePeriodLimit18.Offset = -2;
			dateTimePeriod9.Start = flowDateTimePeriodLimit18;
			this.rangeFilterLeads.DateTimePeriods.AddRange(new DevExpress.DashboardCommon.DateTimePeriod[] {
			dateTimePeriod1,
			dateTimePeriod2,
			dateTimePeriod3,
			dateTimePeriod4,
			dateTimePeriod5,
			dateTimePeriod6,
			dateTimePeriod7,
			dateTimePeriod8,
			dateTimePeriod9});
			this.rangeFilterLeads.DefaultDateTimePeriodName = "Last 12 Months";
			this.rangeFilterLeads.FilterString = "";
			this.rangeFilterLeads.HiddenDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
			dimensionTypeMap6});
			this.rangeFilterLeads.InteractivityOptions.IgnoreMasterFilters = true;
			this.rangeFilterLeads.Name = "Sélectionner une période";
			simpleSeries4.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
			simpleSeries4.AddDataItem("Value", measureNombreLead4);
			this.rangeFilterLeads.Series.AddRange(new DevExpress.DashboardCommon.SimpleSeries[] {
			simpleSeries4});
			this.rangeFilterLeads.ShowCaption = true;
			// 
			// objectProvenanceLead
			// 
			calculatedField1.Expression = "[NombreLead] - [LeadGagne]";
			calculatedField1.Name = "leadEnCours";
			calculatedField2.Expression = "Sum(Iif([LeadGagne] = 1, [NombreLead], 0))";
			calculatedField2.Name = "soumissionObtenues";
			calculatedField3.Expression = "Sum(Iif([LeadGagne] = 0, [NombreLead], 0)) + Sum(Iif([LeadGagne] = 1, [NombreLead], 0))";
			calculatedField3.Name = "TotalSoumissions";
			calculatedField4.Expression = "Sum(Iif([LeadGagne] = 1, [NombreLead], 0)) * 1.0 / (Sum(Iif([LeadGagne] = 0, [NombreLead], 0)) + Sum(Iif([LeadGagne] = 1, [NombreLead], 0)) * 1.0)";
			calculatedField4.Name = "Pourcentage";
			this.objectProvenanceLead.CalculatedFields.AddRange(new DevExpress.DashboardCommon.CalculatedField[] {
			calculatedField1,
			calculatedField2,
			calculatedField3,
			calculatedField4});
			this.objectProvenanceLead.ComponentName = "objectProvenanceLead";
			this.objectProvenanceLead.DataSource = typeof(ProvenanceLead);
			this.objectProvenanceLead.Name = "Provenance Lead";
			// 
			// Dashboard_Leads
			// 
			this.DataSources.AddRange(new DevExpress.DashboardCommon.IDashboardDataSource[] {
			this.objectProvenanceLead});
			this.Groups.AddRange(new DevExpress.DashboardCommon.DashboardItemGroup[] {
			this.dashboardItemGroup1});
			this.Items.AddRange(new DevExpress.DashboardCommon.DashboardItem[] {
			this.pieProvenanceLeads,
			this.pieTypeLeads,
			this.listBoxUsagers,
			this.chartLeadsGagnes,
			this.rangeFilterLeads,
			this.tabContainerDashboardItem1,
			this.pieMapDashboardItem2,
			this.chartSoumissionsObtenues});
			dashboardLayoutItem1.DashboardItem = this.pieProvenanceLeads;
			dashboardLayoutItem1.Weight = 51.767151767151766D;
			dashboardLayoutItem2.DashboardItem = this.pieTypeLeads;
			dashboardLayoutItem2.Weight = 48.232848232848234D;
			dashboardLayoutGroup4.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
			dashboardLayoutItem1,
			dashboardLayoutItem2});
			dashboardLayoutGroup4.DashboardItem = null;
			dashboardLayoutGroup4.Weight = 49.90138067061144D;
			dashboardLayoutItem3.DashboardItem = this.chartLeadsGagnes;
			dashboardLayoutItem3.Weight = 51.767151767151766D;
			dashboardLayoutItem4.DashboardItem = this.chartSoumissionsObtenues;
			dashboardLayoutItem4.Weight = 48.232848232848234D;
			dashboardLayoutGroup5.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
			dashboardLayoutItem3,
			dashboardLayoutItem4});
			dashboardLayoutGroup5.DashboardItem = null;
			dashboardLayoutGroup5.Weight = 50.09861932938856D;
			dashboardLayoutGroup3.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
			dashboardLayoutGroup4,
			dashboardLayoutGroup5});
			dashboardLayoutGroup3.DashboardItem = null;
			dashboardLayoutGroup3.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
			dashboardLayoutGroup3.Weight = 87.45454545454545D;
			dashboardLayoutItem5.DashboardItem = this.listBoxUsagers;
			dashboardLayoutItem5.Weight = 12.545454545454545D;
			dashboardLayoutGroup2.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
			dashboardLayoutGroup3,
			dashboardLayoutItem5});
			dashboardLayoutGroup2.DashboardItem = this.dashboardItemGroup1;
			dashboardLayoutGroup2.Weight = 100D;
			dashboardLayoutTabPage1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
			dashboardLayoutGroup2});
			dashboardLayoutTabPage1.DashboardItem = this.dashboardTabPage1;
			dashboardLayoutTabPage1.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
			dashboardLayoutTabPage1.Weight = 100D;
			dashboardLayoutItem6.DashboardItem = this.pieMapDashboardItem2;
			dashboardLayoutItem6.Weight = 48.45454545454545D;
			dashboardLayoutTabPage2.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
			dashboardLayoutItem6});
			dashboardLayoutTabPage2.DashboardItem = this.dashboardTabPage2;
			dashboardLayoutTabPage2.Weight = 100D;
			dashboardLayoutTabContainer1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
			dashboardLayoutTabPage1,
			dashboardLayoutTabPage2});
			dashboardLayoutTabContainer1.DashboardItem = this.tabContainerDashboardItem1;
			dashboardLayoutTabContainer1.Weight = 85.12269938650307D;
			dashboardLayoutItem7.DashboardItem = this.rangeFilterLeads;
			dashboardLayoutItem7.Weight = 14.877300613496933D;
			dashboardLayoutGroup1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
			dashboardLayoutTabContainer1,
			dashboardLayoutItem7});
			dashboardLayoutGroup1.DashboardItem = null;
			dashboardLayoutGroup1.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
			dashboardLayoutGroup1.Weight = 100D;
			this.LayoutRoot = dashboardLayoutGroup1;
			this.Title.Text = "Leads";
			((System.ComponentModel.ISupportInitialize)(dimensionProvenance1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(measureNombreLead1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dimensionTypeMap1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pieProvenanceLeads)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dashboardItemGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dimensionTypeLead1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(measureNombreLead2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dimensionTypeMap2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pieTypeLeads)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dimensionUsager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(measureLeadGagne1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(measureNombreLead3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dimensionTypeMap3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartLeadsGagnes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dimensionUsager2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dimensionTypeMap4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dimensionLeadGagne1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dimensionNombreLead1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(measurePourcentage1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartSoumissionsObtenues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dimensionUsager3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.listBoxUsagers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dimensionLatitude1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dimensionLongitude1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(measureLeadGagne2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(measureLeadEnCours1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dimensionVille1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dimensionTypeMap5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pieMapDashboardItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabContainerDashboardItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dimensionDate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(measureNombreLead4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dimensionTypeMap6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rangeFilterLeads)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.objectProvenanceLead)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
		#endregion
	}
}
