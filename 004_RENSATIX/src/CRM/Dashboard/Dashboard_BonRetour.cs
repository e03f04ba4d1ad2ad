/*
 * Builds a DevExpress dashboard of merchandise return slips, with cards, two per-supplier charts,
 * a supplier list box and a date range filter all reading one object data source. The constructor
 * loads the slips and fetches per-supplier purchase and return-fee totals for the last twelve
 * months. It then copies each supplier's totals, plus the sums across all suppliers, onto every
 * matching slip before binding the list. RefreshDataSource repeats that enrichment for a chosen
 * period and moves the range filter and title to match. Because the grand totals are stored on
 * every row, the cards summarize them with Max rather than Sum.
 */
using DevExpress.DashboardCommon;
using DevExpress.XtraPrinting;
using Interfaces;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;

namespace RENSATIX.CRM.Dashboard
{
    /// <summary>
    /// Tableau de bord de bon de retour
    /// </summary>
    public class Dashboard_BonRetour : DevExpress.DashboardCommon.Dashboard
    {
        /// <summary>
        /// Slips shown by the dashboard; the same list is bound to objectBonRetour and its items
        /// are updated in place by RefreshDataSource.
        /// </summary>
        public List<BonDeRetour> lstBR;
        private DashboardObjectDataSource objectBonRetour;
        private DashboardItemGroup dashboardItemGroup1;
        private ChartDashboardItem chartDashboardItem1;
        private ListBoxDashboardItem listBoxFournBR;
        private ChartDashboardItem chartDashboardItem2;
        private CardDashboardItem cardDashboardItem1;
        private CardDashboardItem cardDashboardItem2;
        private RangeFilterDashboardItem rangeFilterBR;
        private IContainer components = null;

        #region Construteur
        /// <summary>
        /// Constructeur par défaut du tableau de bord
        /// </summary>
        public Dashboard_BonRetour()
        {
            // Must run first: ChargerTraduction and the code below use dashboard items that only
            // exist once InitializeComponent has created them.
            InitializeComponent();
            lstBR = Singleton.GetInstance.GetDatabase.GetCrm.GetLstBRPourTableauDeBord();
            ChargerTraduction();
            //On ajoute le total des Frais et des Sous Totaux pour chaque fournisseurs
            List<BonDeRetour.SousTotalVM> lstTotal = new List<BonDeRetour.SousTotalVM>();
            lstTotal = Singleton.GetInstance.GetDatabase.GetCrm.GetLstSousTotalBRPourTableauDeBord(DateTime.Now.AddMonths(-12), DateTime.Now);
            decimal sousTotal = SommeSousTotal(lstTotal);
            decimal Frais = SommeFraisRetour(lstTotal);
            foreach (var item in lstBR)
            {
                // Slips are matched on supplier number; slips whose supplier has no totals row
                // keep whatever values they already had.
                BonDeRetour.SousTotalVM sousTotalFournisseur = lstTotal.Find(s => s.NumeroFournisseur == item.NumeroFournisseur);
                if (sousTotalFournisseur != null)
                {
                    item.SousTotal = sousTotalFournisseur.SousTotal;
                    // Every matched slip gets the same grand totals. For suppliers at 100 and 250,
                    // SommeSousTotal is 350 on each row, which the cards read with Max to show 350
                    // once.
                    item.SommeSousTotal = sousTotal;
                    item.Frais = sousTotalFournisseur.FraisRetour;
                    item.SommeFraisRetour = Frais;
                }
            }
            //On donne la source de donnée
            objectBonRetour.DataSource = lstBR;
            //Définition du titre du tableau de bord
            rangeFilterBR.MinValue = DateTime.Now.AddMonths(-12);
            rangeFilterBR.MaxValue = DateTime.Now;
            // du is today and au is twelve months back, so the title prints au first to read from
            // earliest to latest.
            DateTime du = DateTime.Now;
            DateTime au = DateTime.Now.AddMonths(-12);
            if (Langue.IsAnglais())
                Title.Text = $"Merchandise return, {au.ToString("yyyy MMMM dd")} to {du.ToString("yyyy MMMM dd")}";
            else
                Title.Text = $"Bon de retour, {au.ToString("dd MMMM yyyy")} au {du.ToString("dd MMMM yyyy")}";

            using (MemoryStream ms = new MemoryStream())
            {
                // The title image is stored as PNG bytes, so the resource bitmap is encoded into a
                // memory stream first.
                Properties.Resources.box_open.Save(ms, ImageFormat.Png);
                Title.ImageData = ms.ToArray();
            }
        }
        /// <summary>
        /// Changer la traduction du dashboard
        /// </summary>
        private void ChargerTraduction()
        {
            // Only English needs work here; the French labels are the defaults set in
            // InitializeComponent. The index positions follow the order in which series and cards
            // are added there.
            if (Langue.IsAnglais())
            {
                Title.Text = "Merchandise return";
                rangeFilterBR.Name = "Select a period";
                chartDashboardItem1.Arguments[0].Name = "Supplier(s)";
                chartDashboardItem2.Arguments[0].Name = "Supplier(s)";
                listBoxFournBR.Name = "Supplier";
                chartDashboardItem1.Panes[0].Series[0].Name = "Average days elapsed (opening to closure)";
                chartDashboardItem1.Panes[0].Series[1].Name = "Number of merchandise return";
                chartDashboardItem2.Panes[0].Series[0].Name = "Return fees ($)";
                chartDashboardItem2.Panes[0].Series[1].Name = "Purchases amount ($)";
                chartDashboardItem2.Name = "Merchandises return fees per supplier";
                chartDashboardItem1.Name = "Management efficiency of merchandise returns per supplier";
                cardDashboardItem1.Cards[0].Name = "Average days elapsed (opening to closure)";
                cardDashboardItem1.Cards[1].Name = "Number of merchandise return";
                cardDashboardItem2.Cards[0].Name = "Total of return fees ($)";
                cardDashboardItem2.Cards[1].Name = "Purchases amount ($)";
            }

        }
        /// <summary>
        /// Additionner la sommes des sous totaux pour tous les fournisseurs
        /// </summary>
        /// <param name="lst"></param>
        /// <returns></returns>
        public decimal SommeSousTotal(List<BonDeRetour.SousTotalVM> lst)
        {
            // An empty list yields 0.
            decimal total = 0;
            foreach (var item in lst)
                total += item.SousTotal;
            return total;
        }
        /// <summary>
        /// Additionner la sommes des frais de retour pour tous les fournisseurs
        /// </summary>
        /// <param name="lst"></param>
        /// <returns></returns>
        public decimal SommeFraisRetour(List<BonDeRetour.SousTotalVM> lst)
        {
            decimal total = 0;
            foreach (var item in lst)
                total += item.FraisRetour;
            return total;
        }
        /// <summary>
        /// Rafraichir manuellement la source des données
        /// </summary>
        /// <param name="du"></param>
        /// <param name="au"></param>
        public void RefreshDataSource(DateTime du, DateTime au)
        {
            //On ajoute le total des Frais et des Sous Totaux pour chaque fournisseurs
            List<BonDeRetour.SousTotalVM> lstTotal = new List<BonDeRetour.SousTotalVM>();
            lstTotal = Singleton.GetInstance.GetDatabase.GetCrm.GetLstSousTotalBRPourTableauDeBord(du, au);
            decimal sousTotal = SommeSousTotal(lstTotal);
            decimal Frais = SommeFraisRetour(lstTotal);
            foreach (var item in lstBR)
            {
                // Unlike the constructor, unmatched slips are zeroed below so values from an
                // earlier period do not linger. The grand totals are still written to those slips
                // so the cards stay consistent.
                BonDeRetour.SousTotalVM sousTotalFournisseur = lstTotal.Find(s => s.NumeroFournisseur == item.NumeroFournisseur);
                if (sousTotalFournisseur != null)
                {
                    item.SousTotal = sousTotalFournisseur.SousTotal;
                    item.SommeSousTotal = sousTotal;
                    item.Frais = sousTotalFournisseur.FraisRetour;
                    item.SommeFraisRetour = Frais;
                }
                else
                {
                    item.SousTotal = 0;
                    item.SommeSousTotal = sousTotal;
                    item.Frais = 0;
                    item.SommeFraisRetour = Frais;
                }
            }
            //On donne la source de donnée
            objectBonRetour.DataSource = lstBR;
            //Définition du titre du tableau de bord
            rangeFilterBR.MinValue = du;
            // The bounds follow the requested period rather than the twelve-month default.
            rangeFilterBR.MaxValue = au;
            if (Langue.IsAnglais())
                Title.Text = $"Merchandise return, {du.ToString("yyyy MMMM dd")} to {au.ToString("yyyy MMMM dd")}";
            else
                Title.Text = $"Bon de retour, {du.ToString("dd MMMM yyyy")} au {au.ToString("dd MMMM yyyy")}";
        }
        /// <summary>
        /// Enlver le texte du titre du dashboard
        /// </summary>
        public void disableDateText()
        {
            // Drops the date range from the title, leaving only the localized label.
            if (Langue.IsAnglais())
                Title.Text = $"Merchandise return";
            else
                Title.Text = $"Bon de retour";
        }
        #endregion

        /// <summary>
        /// Releases the component container when present, then lets the base dashboard dispose its
        /// items.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup between BeginInit and EndInit. The Statistiques card and the first
        /// chart keep rows whose hidden TempsEcoule is at least 0. The fee card and the second
        /// chart keep rows whose hidden Frais is above 0. The range filter groups DateOuverture by
        /// hour and defaults to "Last 12 Months", like the constructor. Both the range filter and
        /// the list box ignore master filters.
        /// </summary>
        private void InitializeComponent()
        {
            Measure measure1 = new Measure();
            Card card1 = new Card();
            CardLightweightLayoutTemplate cardLightweightLayoutTemplate1 = new CardLightweightLayoutTemplate();
            Measure measure2 = new Measure();
            Card card2 = new Card();
            CardLightweightLayoutTemplate cardLightweightLayoutTemplate2 = new CardLightweightLayoutTemplate();
            Dimension dimension1 = new Dimension();
            Measure measure3 = new Measure();
            Card card3 = new Card();
            CardLightweightLayoutTemplate cardLightweightLayoutTemplate3 = new CardLightweightLayoutTemplate();
            Measure measure4 = new Measure();
            Card card4 = new Card();
            CardLightweightLayoutTemplate cardLightweightLayoutTemplate4 = new CardLightweightLayoutTemplate();
            Dimension dimension2 = new Dimension();
            Dimension dimension3 = new Dimension();
            Measure measure5 = new Measure();
            Measure measure6 = new Measure();
            Dimension dimension4 = new Dimension();
            ChartPane chartPane1 = new ChartPane();
            SimpleSeries simpleSeries1 = new SimpleSeries();
            SimpleSeries simpleSeries2 = new SimpleSeries();
            Dimension dimension5 = new Dimension();
            Measure measure7 = new Measure();
            Measure measure8 = new Measure();
            Dimension dimension6 = new Dimension();
            Dimension dimension7 = new Dimension();
            ChartPane chartPane2 = new ChartPane();
            SimpleSeries simpleSeries3 = new SimpleSeries();
            SimpleSeries simpleSeries4 = new SimpleSeries();
            Dimension dimension8 = new Dimension();
            Dimension dimension9 = new Dimension();
            Measure measure9 = new Measure();
            DateTimePeriod dateTimePeriod1 = new DateTimePeriod();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit1 = new FlowDateTimePeriodLimit();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit2 = new FlowDateTimePeriodLimit();
            DateTimePeriod dateTimePeriod2 = new DateTimePeriod();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit3 = new FlowDateTimePeriodLimit();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit4 = new FlowDateTimePeriodLimit();
            DateTimePeriod dateTimePeriod3 = new DateTimePeriod();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit5 = new FlowDateTimePeriodLimit();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit6 = new FlowDateTimePeriodLimit();
            DateTimePeriod dateTimePeriod4 = new DateTimePeriod();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit7 = new FlowDateTimePeriodLimit();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit8 = new FlowDateTimePeriodLimit();
            DateTimePeriod dateTimePeriod5 = new DateTimePeriod();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit9 = new FlowDateTimePeriodLimit();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit10 = new FlowDateTimePeriodLimit();
            DateTimePeriod dateTimePeriod6 = new DateTimePeriod();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit11 = new FlowDateTimePeriodLimit();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit12 = new FlowDateTimePeriodLimit();
            DateTimePeriod dateTimePeriod7 = new DateTimePeriod();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit13 = new FlowDateTimePeriodLimit();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit14 = new FlowDateTimePeriodLimit();
            DateTimePeriod dateTimePeriod8 = new DateTimePeriod();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit15 = new FlowDateTimePeriodLimit();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit16 = new FlowDateTimePeriodLimit();
            DateTimePeriod dateTimePeriod9 = new DateTimePeriod();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit17 = new FlowDateTimePeriodLimit();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit18 = new FlowDateTimePeriodLimit();
            DateTimePeriod dateTimePeriod10 = new DateTimePeriod();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit19 = new FlowDateTimePeriodLimit();
            FlowDateTimePeriodLimit flowDateTimePeriodLimit20 = new FlowDateTimePeriodLimit();
            SimpleSeries simpleSeries5 = new SimpleSeries();
            DashboardLayoutGroup dashboardLayoutGroup1 = new DashboardLayoutGroup();
            DashboardLayoutGroup dashboardLayoutGroup2 = new DashboardLayoutGroup();
            DashboardLayoutGroup dashboardLayoutGroup3 = new DashboardLayoutGroup();
            DashboardLayoutGroup dashboardLayoutGroup4 = new DashboardLayoutGroup();
            DashboardLayoutGroup dashboardLayoutGroup5 = new DashboardLayoutGroup();
            DashboardLayoutItem dashboardLayoutItem1 = new DashboardLayoutItem();
            DashboardLayoutItem dashboardLayoutItem2 = new DashboardLayoutItem();
            DashboardLayoutGroup dashboardLayoutGroup6 = new DashboardLayoutGroup();
            DashboardLayoutItem dashboardLayoutItem3 = new DashboardLayoutItem();
            DashboardLayoutItem dashboardLayoutItem4 = new DashboardLayoutItem();
            DashboardLayoutItem dashboardLayoutItem5 = new DashboardLayoutItem();
            DashboardLayoutItem dashboardLayoutItem6 = new DashboardLayoutItem();
            this.cardDashboardItem1 = new CardDashboardItem();
            this.dashboardItemGroup1 = new DashboardItemGroup();
            this.cardDashboardItem2 = new CardDashboardItem();
            this.chartDashboardItem1 = new ChartDashboardItem();
            this.chartDashboardItem2 = new ChartDashboardItem();
            this.listBoxFournBR = new ListBoxDashboardItem();
            this.rangeFilterBR = new RangeFilterDashboardItem();
            this.objectBonRetour = new DashboardObjectDataSource();
            ((ISupportInitialize)(this.cardDashboardItem1)).BeginInit();
            ((ISupportInitialize)(measure1)).BeginInit();
            ((ISupportInitialize)(measure2)).BeginInit();
            ((ISupportInitialize)(dimension1)).BeginInit();
            ((ISupportInitialize)(this.dashboardItemGroup1)).BeginInit();
            ((ISupportInitialize)(this.cardDashboardItem2)).BeginInit();
            ((ISupportInitialize)(measure3)).BeginInit();
            ((ISupportInitialize)(measure4)).BeginInit();
            ((ISupportInitialize)(dimension2)).BeginInit();
            ((ISupportInitialize)(this.chartDashboardItem1)).BeginInit();
            ((ISupportInitialize)(dimension3)).BeginInit();
            ((ISupportInitialize)(measure5)).BeginInit();
            ((ISupportInitialize)(measure6)).BeginInit();
            ((ISupportInitialize)(dimension4)).BeginInit();
            ((ISupportInitialize)(this.chartDashboardItem2)).BeginInit();
            ((ISupportInitialize)(dimension5)).BeginInit();
            ((ISupportInitialize)(measure7)).BeginInit();
            ((ISupportInitialize)(measure8)).BeginInit();
            ((ISupportInitialize)(dimension6)).BeginInit();
            ((ISupportInitialize)(dimension7)).BeginInit();
            ((ISupportInitialize)(this.listBoxFournBR)).BeginInit();
            ((ISupportInitialize)(dimension8)).BeginInit();
            ((ISupportInitialize)(this.rangeFilterBR)).BeginInit();
            ((ISupportInitialize)(dimension9)).BeginInit();
            ((ISupportInitialize)(measure9)).BeginInit();
            ((ISupportInitialize)(this.objectBonRetour)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // cardDashboardItem1
            // 
            measure1.DataMember = "TempsEcoule";
            measure1.Name = "Moyenne de jours écoulés (ouverture à fermeture)";
            measure1.SummaryType = SummaryType.Average;
            cardLightweightLayoutTemplate1.BottomValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate1.BottomValue.ValueType = CardRowDataElementType.Subtitle;
            cardLightweightLayoutTemplate1.BottomValue.Visible = true;
            cardLightweightLayoutTemplate1.DeltaIndicator.Visible = false;
            cardLightweightLayoutTemplate1.MainValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate1.MainValue.ValueType = CardRowDataElementType.ActualValue;
            cardLightweightLayoutTemplate1.MainValue.Visible = true;
            cardLightweightLayoutTemplate1.MaxWidth = 250;
            cardLightweightLayoutTemplate1.MinWidth = 100;
            cardLightweightLayoutTemplate1.Sparkline.Visible = false;
            cardLightweightLayoutTemplate1.SubValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate1.SubValue.ValueType = CardRowDataElementType.Title;
            cardLightweightLayoutTemplate1.SubValue.Visible = true;
            card1.LayoutTemplate = cardLightweightLayoutTemplate1;
            card1.AddDataItem("ActualValue", measure1);
            measure2.DataMember = "Count";
            measure2.Name = "Nombre de bons de retour";
            cardLightweightLayoutTemplate2.BottomValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate2.BottomValue.ValueType = CardRowDataElementType.Subtitle;
            cardLightweightLayoutTemplate2.BottomValue.Visible = true;
            cardLightweightLayoutTemplate2.DeltaIndicator.Visible = false;
            cardLightweightLayoutTemplate2.MainValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate2.MainValue.ValueType = CardRowDataElementType.ActualValue;
            cardLightweightLayoutTemplate2.MainValue.Visible = true;
            cardLightweightLayoutTemplate2.MaxWidth = 250;
            cardLightweightLayoutTemplate2.MinWidth = 100;
            cardLightweightLayoutTemplate2.Sparkline.Visible = false;
            cardLightweightLayoutTemplate2.SubValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate2.SubValue.ValueType = CardRowDataElementType.Title;
            cardLightweightLayoutTemplate2.SubValue.Visible = true;
            card2.LayoutTemplate = cardLightweightLayoutTemplate2;
            card2.AddDataItem("ActualValue", measure2);
            this.cardDashboardItem1.Cards.AddRange(new Card[] { card1, card2 });
            this.cardDashboardItem1.ComponentName = "cardDashboardItem1";
            dimension1.DataMember = "TempsEcoule";
            this.cardDashboardItem1.DataItemRepository.Clear();
            this.cardDashboardItem1.DataItemRepository.Add(dimension1, "DataItem1");
            this.cardDashboardItem1.DataItemRepository.Add(measure1, "DataItem2");
            this.cardDashboardItem1.DataItemRepository.Add(measure2, "DataItem3");
            this.cardDashboardItem1.DataSource = this.objectBonRetour;
            this.cardDashboardItem1.FilterString = "[DataItem1] >= 0";
            this.cardDashboardItem1.HiddenDimensions.AddRange(new Dimension[] { dimension1 });
            this.cardDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.cardDashboardItem1.Name = "Statistiques";
            this.cardDashboardItem1.ParentContainer = this.dashboardItemGroup1;
            this.cardDashboardItem1.ShowCaption = false;
            // 
            // dashboardItemGroup1
            // 
            this.dashboardItemGroup1.ComponentName = "dashboardItemGroup1";
            this.dashboardItemGroup1.InteractivityOptions.IgnoreMasterFilters = false;
            this.dashboardItemGroup1.InteractivityOptions.IsMasterFilter = false;
            this.dashboardItemGroup1.Name = "";
            this.dashboardItemGroup1.ShowCaption = false;
            // 
            // cardDashboardItem2
            // 
            measure3.DataMember = "SommeFraisRetour";
            measure3.Name = "Total des frais de retour";
            measure3.NumericFormat.CurrencyCultureName = "en-CA";
            measure3.NumericFormat.FormatType = DataItemNumericFormatType.Currency;
            measure3.NumericFormat.IncludeGroupSeparator = true;
            measure3.NumericFormat.Unit = DataItemNumericUnit.Ones;
            measure3.SummaryType = SummaryType.Max;
            cardLightweightLayoutTemplate3.BottomValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate3.BottomValue.ValueType = CardRowDataElementType.Subtitle;
            cardLightweightLayoutTemplate3.BottomValue.Visible = true;
            cardLightweightLayoutTemplate3.DeltaIndicator.Visible = false;
            cardLightweightLayoutTemplate3.MainValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate3.MainValue.ValueType = CardRowDataElementType.ActualValue;
            cardLightweightLayoutTemplate3.MainValue.Visible = true;
            cardLightweightLayoutTemplate3.MaxWidth = 250;
            cardLightweightLayoutTemplate3.MinWidth = 100;
            cardLightweightLayoutTemplate3.Sparkline.Visible = false;
            cardLightweightLayoutTemplate3.SubValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate3.SubValue.ValueType = CardRowDataElementType.Title;
            cardLightweightLayoutTemplate3.SubValue.Visible = true;
            card3.LayoutTemplate = cardLightweightLayoutTemplate3;
            card3.AddDataItem("ActualValue", measure3);
            measure4.DataMember = "SommeSousTotal";
            measure4.Name = "Total des achâts";
            measure4.NumericFormat.CurrencyCultureName = "en-CA";
            measure4.NumericFormat.FormatType = DataItemNumericFormatType.Currency;
            measure4.NumericFormat.IncludeGroupSeparator = true;
            measure4.NumericFormat.Unit = DataItemNumericUnit.Ones;
            measure4.SummaryType = SummaryType.Max;
            cardLightweightLayoutTemplate4.BottomValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate4.BottomValue.ValueType = CardRowDataElementType.Subtitle;
            cardLightweightLayoutTemplate4.BottomValue.Visible = true;
            cardLightweightLayoutTemplate4.DeltaIndicator.Visible = false;
            cardLightweightLayoutTemplate4.MainValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate4.MainValue.ValueType = CardRowDataElementType.ActualValue;
            cardLightweightLayoutTemplate4.MainValue.Visible = true;
            cardLightweightLayoutTemplate4.MaxWidth = 250;
            cardLightweightLayoutTemplate4.MinWidth = 100;
            cardLightweightLayoutTemplate4.Sparkline.Visible = false;
            cardLightweightLayoutTemplate4.SubValue.DimensionIndex = 0;
            cardLightweightLayoutTemplate4.SubValue.ValueType = CardRowDataElementType.Title;
            cardLightweightLayoutTemplate4.SubValue.Visible = true;
            card4.LayoutTemplate = cardLightweightLayoutTemplate4;
            card4.AddDataItem("ActualValue", measure4);
            this.cardDashboardItem2.Cards.AddRange(new Card[] { card3, card4 });
            this.cardDashboardItem2.ComponentName = "cardDashboardItem2";
            dimension2.DataMember = "Frais";
            this.cardDashboardItem2.DataItemRepository.Clear();
            this.cardDashboardItem2.DataItemRepository.Add(dimension2, "DataItem0");
            this.cardDashboardItem2.DataItemRepository.Add(measure3, "DataItem1");
            this.cardDashboardItem2.DataItemRepository.Add(measure4, "DataItem2");
            this.cardDashboardItem2.DataSource = this.objectBonRetour;
            this.cardDashboardItem2.FilterString = "[DataItem0] > 0.0";
            this.cardDashboardItem2.HiddenDimensions.AddRange(new Dimension[] { dimension2 });
            this.cardDashboardItem2.InteractivityOptions.IgnoreMasterFilters = false;
            this.cardDashboardItem2.Name = "Cards 1";
            this.cardDashboardItem2.ParentContainer = this.dashboardItemGroup1;
            this.cardDashboardItem2.ShowCaption = false;
            // 
            // chartDashboardItem1
            // 
            dimension3.DataMember = "NumeroFournisseur";
            dimension3.Name = "Fournisseur(s)";
            this.chartDashboardItem1.Arguments.AddRange(new Dimension[] { dimension3 });
            this.chartDashboardItem1.AxisX.EnableZooming = true;
            this.chartDashboardItem1.AxisX.Reverse = true;
            this.chartDashboardItem1.AxisX.Title = "";
            this.chartDashboardItem1.AxisX.TitleVisible = true;
            this.chartDashboardItem1.ComponentName = "chartDashboardItem1";
            measure5.DataMember = "TempsEcoule";
            measure5.SummaryType = SummaryType.Average;
            measure6.DataMember = "Count";
            dimension4.DataMember = "TempsEcoule";
            this.chartDashboardItem1.DataItemRepository.Clear();
            this.chartDashboardItem1.DataItemRepository.Add(measure5, "DataItem1");
            this.chartDashboardItem1.DataItemRepository.Add(measure6, "DataItem3");
            this.chartDashboardItem1.DataItemRepository.Add(dimension3, "DataItem2");
            this.chartDashboardItem1.DataItemRepository.Add(dimension4, "DataItem0");
            this.chartDashboardItem1.DataSource = this.objectBonRetour;
            this.chartDashboardItem1.FilterString = "[DataItem0] >= 0";
            this.chartDashboardItem1.HiddenDimensions.AddRange(new Dimension[] { dimension4 });
            this.chartDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem1.Name = "Efficacité de gestion des retours de marchandise par fournisseur";
            chartPane1.Name = "Pane 1";
            chartPane1.PrimaryAxisY.AlwaysShowZeroLevel = true;
            chartPane1.PrimaryAxisY.ShowGridLines = true;
            chartPane1.PrimaryAxisY.TitleVisible = true;
            chartPane1.SecondaryAxisY.AlwaysShowZeroLevel = true;
            chartPane1.SecondaryAxisY.ShowGridLines = false;
            chartPane1.SecondaryAxisY.TitleVisible = true;
            simpleSeries1.Name = "Moyenne de  jours écoulés (ouverture à fermeture)";
            simpleSeries1.AddDataItem("Value", measure5);
            simpleSeries2.Name = "Nombre de  bons de retour";
            simpleSeries2.AddDataItem("Value", measure6);
            chartPane1.Series.AddRange(new ChartSeries[] { simpleSeries1, simpleSeries2 });
            this.chartDashboardItem1.Panes.AddRange(new ChartPane[] { chartPane1 });
            this.chartDashboardItem1.ParentContainer = this.dashboardItemGroup1;
            this.chartDashboardItem1.Rotated = true;
            this.chartDashboardItem1.ShowCaption = true;
            // 
            // chartDashboardItem2
            // 
            dimension5.DataMember = "NumeroFournisseur";
            dimension5.Name = "Fournisseur(s)";
            this.chartDashboardItem2.Arguments.AddRange(new Dimension[] { dimension5 });
            this.chartDashboardItem2.AxisX.EnableZooming = true;
            this.chartDashboardItem2.AxisX.Reverse = true;
            this.chartDashboardItem2.AxisX.TitleVisible = true;
            this.chartDashboardItem2.ComponentName = "chartDashboardItem2";
            measure7.DataMember = "Frais";
            measure7.Name = "Frais de retour ($) ";
            measure7.NumericFormat.CurrencyCultureName = "fr-CA";
            measure7.NumericFormat.FormatType = DataItemNumericFormatType.Currency;
            measure7.SummaryType = SummaryType.Max;
            measure8.DataMember = "SousTotal";
            measure8.Name = "Total des achats ($)  ";
            measure8.SummaryType = SummaryType.Max;
            dimension6.DataMember = "SousTotal";
            dimension7.DataMember = "Frais";
            this.chartDashboardItem2.DataItemRepository.Clear();
            this.chartDashboardItem2.DataItemRepository.Add(dimension5, "DataItem0");
            this.chartDashboardItem2.DataItemRepository.Add(measure7, "DataItem2");
            this.chartDashboardItem2.DataItemRepository.Add(measure8, "DataItem1");
            this.chartDashboardItem2.DataItemRepository.Add(dimension6, "DataItem3");
            this.chartDashboardItem2.DataItemRepository.Add(dimension7, "DataItem4");
            this.chartDashboardItem2.DataSource = this.objectBonRetour;
            this.chartDashboardItem2.FilterString = "[DataItem4] > 0.0";
            this.chartDashboardItem2.HiddenDimensions.AddRange(new Dimension[] { dimension6, dimension7 });
            this.chartDashboardItem2.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem2.Name = "Frais de retour des marchandises par fournisseur";
            chartPane2.Name = "Pane 1";
            chartPane2.PrimaryAxisY.AlwaysShowZeroLevel = true;
            chartPane2.PrimaryAxisY.ShowGridLines = true;
            chartPane2.PrimaryAxisY.TitleVisible = true;
            chartPane2.SecondaryAxisY.AlwaysShowZeroLevel = true;
            chartPane2.SecondaryAxisY.ShowGridLines = false;
            chartPane2.SecondaryAxisY.TitleVisible = true;
            simpleSeries3.Name = "Frais de retour ($) ";
            simpleSeries3.AddDataItem("Value", measure7);
            simpleSeries4.PlotOnSecondaryAxis = true;
            simpleSeries4.AddDataItem("Value", measure8);
            chartPane2.Series.AddRange(new ChartSeries[] { simpleSeries3, simpleSeries4 });
            this.chartDashboardItem2.Panes.AddRange(new ChartPane[] { chartPane2 });
            this.chartDashboardItem2.ParentContainer = this.dashboardItemGroup1;
            this.chartDashboardItem2.Rotated = true;
            this.chartDashboardItem2.ShowCaption = true;
            // 
            // listBoxFournBR
            // 
            this.listBoxFournBR.ComponentName = "listBoxFournBR";
            dimension8.DataMember = "NumeroFournisseur";
            this.listBoxFournBR.DataItemRepository.Clear();
            this.listBoxFournBR.DataItemRepository.Add(dimension8, "DataItem0");
            this.listBoxFournBR.DataSource = this.objectBonRetour;
            this.listBoxFournBR.EnableSearch = true;
            this.listBoxFournBR.FilterDimensions.AddRange(new Dimension[] { dimension8 });
            this.listBoxFournBR.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxFournBR.Name = "Fournisseur";
            this.listBoxFournBR.ParentContainer = this.dashboardItemGroup1;
            this.listBoxFournBR.ShowCaption = true;
            // 
            // rangeFilterBR
            // 
            dimension9.DataMember = "DateOuverture";
            dimension9.DateTimeGroupInterval = DateTimeGroupInterval.DateHour;
            this.rangeFilterBR.Argument = dimension9;
            this.rangeFilterBR.ComponentName = "rangeFilterBR";
            measure9.DataMember = "Count";
            this.rangeFilterBR.DataItemRepository.Clear();
            this.rangeFilterBR.DataItemRepository.Add(dimension9, "DataItem0");
            this.rangeFilterBR.DataItemRepository.Add(measure9, "DataItem1");
            this.rangeFilterBR.DataSource = this.objectBonRetour;
            flowDateTimePeriodLimit1.Interval = DateTimeInterval.Month;
            dateTimePeriod1.End = flowDateTimePeriodLimit1;
            dateTimePeriod1.Name = "Last 12 Months";
            flowDateTimePeriodLimit2.Interval = DateTimeInterval.Month;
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
            flowDateTimePeriodLimit13.Interval = DateTimeInterval.Month;
            dateTimePeriod7.End = flowDateTimePeriodLimit13;
            dateTimePeriod7.Name = "Last Month";
            flowDateTimePeriodLimit14.Interval = DateTimeInterval.Month;
            flowDateTimePeriodLimit14.Offset = -1;
            dateTimePeriod7.Start = flowDateTimePeriodLimit14;
            flowDateTimePeriodLimit15.Interval = DateTimeInterval.Month;
            dateTimePeriod8.End = flowDateTimePeriodLimit15;
            dateTimePeriod8.Name = "Last 3 Months";
            flowDateTimePeriodLimit16.Interval = DateTimeInterval.Month;
            flowDateTimePeriodLimit16.Offset = -3;
            dateTimePeriod8.Start = flowDateTimePeriodLimit16;
            flowDateTimePeriodLimit17.Interval = DateTimeInterval.Month;
            dateTimePeriod9.End = flowDateTimePeriodLimit17;
            dateTimePeriod9.Name = "Last 6 Months";
            flowDateTimePeriodLimit18.Interval = DateTimeInterval.Month;
            flowDateTimePeriodLimit18.Offset = -6;
            dateTimePeriod9.Start = flowDateTimePeriodLimit18;
            flowDateTimePeriodLimit19.Interval = DateTimeInterval.Month;
            flowDateTimePeriodLimit19.Offset = 1;
            dateTimePeriod10.End = flowDateTimePeriodLimit19;
            dateTimePeriod10.Name = "This Month";
            flowDateTimePeriodLimit20.Interval = DateTimeInterval.Month;
            dateTimePeriod10.Start = flowDateTimePeriodLimit20;
            this.rangeFilterBR.DateTimePeriods.AddRange(new DateTimePeriod[] {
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
            this.rangeFilterBR.DefaultDateTimePeriodName = "Last 12 Months";
            this.rangeFilterBR.InteractivityOptions.IgnoreMasterFilters = true;
            this.rangeFilterBR.Name = "Sélectionner une période";
            this.rangeFilterBR.ParentContainer = this.dashboardItemGroup1;
            simpleSeries5.SeriesType = SimpleSeriesType.Line;
            simpleSeries5.AddDataItem("Value", measure9);
            this.rangeFilterBR.Series.AddRange(new SimpleSeries[] { simpleSeries5 });
            this.rangeFilterBR.ShowCaption = true;
            // 
            // objectBonRetour
            // 
            this.objectBonRetour.ComponentName = "objectBonRetour";
            this.objectBonRetour.DataSource = typeof(BonDeRetour);
            this.objectBonRetour.Name = "Bon de retour";
            // 
            // Dashboard_BonRetour
            // 
            this.DataSources.AddRange(new IDashboardDataSource[] { this.objectBonRetour });
            this.Groups.AddRange(new DashboardItemGroup[] { this.dashboardItemGroup1 });
            this.Items.AddRange(new DashboardItem[] {
            this.chartDashboardItem1,
            this.listBoxFournBR,
            this.chartDashboardItem2,
            this.cardDashboardItem1,
            this.cardDashboardItem2,
            this.rangeFilterBR});
            dashboardLayoutItem1.DashboardItem = this.cardDashboardItem1;
            dashboardLayoutItem1.Weight = 51.84815184815185D;
            dashboardLayoutItem2.DashboardItem = this.cardDashboardItem2;
            dashboardLayoutItem2.Weight = 48.15184815184815D;
            dashboardLayoutGroup5.ChildNodes.AddRange(new DashboardLayoutNode[] { dashboardLayoutItem1, dashboardLayoutItem2 });
            dashboardLayoutGroup5.DashboardItem = null;
            dashboardLayoutGroup5.Weight = 10.54421768707483D;
            dashboardLayoutItem3.DashboardItem = this.chartDashboardItem1;
            dashboardLayoutItem3.Weight = 51.84815184815185D;
            dashboardLayoutItem4.DashboardItem = this.chartDashboardItem2;
            dashboardLayoutItem4.Weight = 48.15184815184815D;
            dashboardLayoutGroup6.ChildNodes.AddRange(new DashboardLayoutNode[] { dashboardLayoutItem3, dashboardLayoutItem4 });
            dashboardLayoutGroup6.DashboardItem = null;
            dashboardLayoutGroup6.Weight = 89.45578231292517D;
            dashboardLayoutGroup4.ChildNodes.AddRange(new DashboardLayoutNode[] { dashboardLayoutGroup5, dashboardLayoutGroup6 });
            dashboardLayoutGroup4.DashboardItem = null;
            dashboardLayoutGroup4.Orientation = DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup4.Weight = 89.375D;
            dashboardLayoutItem5.DashboardItem = this.listBoxFournBR;
            dashboardLayoutItem5.Weight = 10.625D;
            dashboardLayoutGroup3.ChildNodes.AddRange(new DashboardLayoutNode[] { dashboardLayoutGroup4, dashboardLayoutItem5 });
            dashboardLayoutGroup3.DashboardItem = null;
            dashboardLayoutGroup3.Weight = 85.96491228070175D;
            dashboardLayoutItem6.DashboardItem = this.rangeFilterBR;
            dashboardLayoutItem6.Weight = 14.035087719298245D;
            dashboardLayoutGroup2.ChildNodes.AddRange(new DashboardLayoutNode[] { dashboardLayoutGroup3, dashboardLayoutItem6 });
            dashboardLayoutGroup2.DashboardItem = this.dashboardItemGroup1;
            dashboardLayoutGroup2.Orientation = DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup2.Weight = 100D;
            dashboardLayoutGroup1.ChildNodes.AddRange(new DashboardLayoutNode[] { dashboardLayoutGroup2 });
            dashboardLayoutGroup1.DashboardItem = null;
            dashboardLayoutGroup1.Orientation = DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup1.Weight = 100D;
            this.LayoutRoot = dashboardLayoutGroup1;
            this.Title.Text = "Bon de retour";
            ((ISupportInitialize)(measure1)).EndInit();
            ((ISupportInitialize)(measure2)).EndInit();
            ((ISupportInitialize)(dimension1)).EndInit();
            ((ISupportInitialize)(this.cardDashboardItem1)).EndInit();
            ((ISupportInitialize)(this.dashboardItemGroup1)).EndInit();
            ((ISupportInitialize)(measure3)).EndInit();
            ((ISupportInitialize)(measure4)).EndInit();
            ((ISupportInitialize)(dimension2)).EndInit();
            ((ISupportInitialize)(this.cardDashboardItem2)).EndInit();
            ((ISupportInitialize)(dimension3)).EndInit();
            ((ISupportInitialize)(measure5)).EndInit();
            ((ISupportInitialize)(measure6)).EndInit();
            ((ISupportInitialize)(dimension4)).EndInit();
            ((ISupportInitialize)(this.chartDashboardItem1)).EndInit();
            ((ISupportInitialize)(dimension5)).EndInit();
            ((ISupportInitialize)(measure7)).EndInit();
            ((ISupportInitialize)(measure8)).EndInit();
            ((ISupportInitialize)(dimension6)).EndInit();
            ((ISupportInitialize)(dimension7)).EndInit();
            ((ISupportInitialize)(this.chartDashboardItem2)).EndInit();
            ((ISupportInitialize)(dimension8)).EndInit();
            ((ISupportInitialize)(this.listBoxFournBR)).EndInit();
            ((ISupportInitialize)(dimension9)).EndInit();
            ((ISupportInitialize)(measure9)).EndInit();
            ((ISupportInitialize)(this.rangeFilterBR)).EndInit();
            ((ISupportInitialize)(this.objectBonRetour)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }
    }
}
