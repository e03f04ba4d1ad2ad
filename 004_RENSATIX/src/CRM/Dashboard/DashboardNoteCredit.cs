/*
 * Builds the credit-note dashboard: the designer layout is created, labels switch to English when
 * needed, then loaded credit notes are bound to the one data source all items read, and the title
 * gets a PNG icon.
 */
using DevExpress.DashboardCommon;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;

namespace RENSATIX.CRM.Dashboard {
	public partial class DashboardNoteCredit : DevExpress.DashboardCommon.Dashboard {
		public DashboardNoteCredit() {
			InitializeComponent();

            // Must follow InitializeComponent, which creates the items and gives them French names
            // that this call overwrites.
            ChargerTraduction();

			List<NoteCredit> lstNotes = Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstNotesCreditPourTableauDeBord();

            objectNoteCredit.DataSource = lstNotes;

            using (MemoryStream memoryStream = new MemoryStream()) {
                Properties.Resources.money_delete.Save(memoryStream, ImageFormat.Png);
                // Title.ImageData takes bytes, so the bitmap is first encoded to PNG in memory.
                this.Title.ImageData = memoryStream.ToArray();
            }

            
        }

        private void ChargerTraduction() {
            if (Langue.IsAnglais()) {
                this.rangeFilterDashboardItem1.Name = "Select a period";
                this.chartDashboardItem2.Name = "Total amount of credits issued per user";
                this.chartDashboardItem3.Name = "Total amount of credits issued by product category";
                this.listBoxDashboardItem3.Name = "User(s)";
                this.listBoxDashboardItem4.Name = "Product categories";
                this.listBoxDashboardItem5.Name = "Customer(s)";

                // These indexes follow the order in which InitializeComponent adds series to each
                // pane.
                this.chartDashboardItem2.Panes[0].Series[0].Name = "Total amount ($)";
                this.chartDashboardItem3.Panes[0].Series[0].Name = "Total amount ($)";
                this.chartDashboardItem2.Panes[0].Series[1].Name = "Number of issued credits";
                this.Title.Text = "Credit memo";
            }
        }
    }
}
