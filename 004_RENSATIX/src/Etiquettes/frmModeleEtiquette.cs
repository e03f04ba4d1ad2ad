/*
 * Lists label templates in a virtual-mode grid and lets the user create, edit, delete, sort and
 * preview them. The list lstModeles feeds the grid: RemplirTbl sets only the row count, and
 * CellValueNeeded reads each cell from the list by row index, so list order and row order must
 * stay the same. The list is loaded from the database when the form is shown and reloaded after
 * each confirmed create, edit or delete, while sorting reorders it in memory. Preview converts the
 * selected template's size, fills a report with fixed sample values and opens it in a print
 * window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Interfaces;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;

namespace RENSATIX.Etiquettes
{
    public partial class frmModeleEtiquette : QRibbonForm
    {
        /// <summary>
        /// Templates in display order; row N of the grid shows element N, so any reordering must be
        /// followed by RemplirTbl(false).
        /// </summary>
        List<ModeleEtiquette> lstModeles;

        public frmModeleEtiquette()
        {
            InitializeComponent();
            ChargerTraduction();
            // Starts with an empty list so the grid handlers' bounds checks work before the Shown
            // event loads real data.
            Chargement();
        }

        private void ChargerTraduction()
        {
            // The designer sets French text; only English overrides it here, so French needs no
            // branch.
            if (Langue.IsAnglais())
            {
                this.Text = "Labels Creation";
                qitmApercu.Title = "Overview";
                qitmNouvelle.Title = "New template";
                qitmQuitter.Title = "Close";
                qitmImprimer.Title = "Print";
                qitmModifier.Title = "Edit";
                ColModele.HeaderText = "List of templates";
                ColDimension.HeaderText = "Dimension";
            }
        }

        private void Chargement()
        {
            lstModeles = new List<ModeleEtiquette>();
        }

        /// <summary>
        /// Rebuilds the virtual grid from lstModeles, reloading the list from the database first
        /// when loadFromDb is true; with false, the current in-memory order (after a sort, for
        /// example) is shown unchanged.
        /// </summary>
        private void RemplirTbl(bool loadFromDb)
        {
            Cursor = Cursors.AppStarting;
            // Rows are cleared before the list may be replaced, so no row ever points past the end
            // of a shorter list.
            dgvEtiquette.Rows.Clear();
            if (loadFromDb)
                lstModeles = Singleton.GetInstance.GetDatabase.GetEtiquette.GetLstModeleEtiquettes();
            // Rows.Add(int) rejects a count below one, so an empty list leaves the grid with no
            // rows instead of throwing.
            if (lstModeles.Count > 0)
                dgvEtiquette.Rows.Add(lstModeles.Count);
            // Clearing the selection means edit and preview report "nothing selected" until the
            // user picks a row.
            dgvEtiquette.ClearSelection();
            Cursor = Cursors.Default;
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        private void qitmNouvelle_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // A new empty template and the current list go to the editor; the grid reloads from
            // the database only if the dialog was not cancelled.
            frmParametreEtiquette frm = new frmParametreEtiquette(new ModeleEtiquette(), lstModeles);
            frm.ShowDialog();
            if (!frm.Cancel)
                RemplirTbl(true);
        }

        /// <summary>
        /// Virtual-mode supplier: text columns read from the template at the same index; the delete
        /// column is not handled here and shows its column image.
        /// </summary>
        private void dgvEtiquette_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The row index is checked against the list so a request during a rebuild cannot index
            // past its end.
            if (e.RowIndex > -1 && e.RowIndex < lstModeles.Count)
            {
                ModeleEtiquette modele = lstModeles[e.RowIndex];

                switch (dgvEtiquette.Columns[e.ColumnIndex].Name)
                {
                    case "ColModele":
                        e.Value = modele.NomModele;
                        break;
                    case "ColDimension":
                        e.Value = modele.DimensionString;
                        break;
                }
            }
        }

        private void dgvEtiquette_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks in the delete column of a real row act; header clicks give RowIndex -1
            // and are ignored.
            if (e.RowIndex > -1 && e.RowIndex < lstModeles.Count && dgvEtiquette.Columns[e.ColumnIndex].Name == ColSupprimer.Name)
            {
                ModeleEtiquette modele = lstModeles[e.RowIndex];
                string question = "Désirez-vous vraiment supprimer ce modèle?";
                if (Langue.IsAnglais())
                    question = "Would you like to delete this template";
                if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // After the delete the list is reloaded from the database, so the grid matches
                    // stored data rather than an edited copy.
                    modele.Delete();
                    RemplirTbl(true);
                }
            }
        }

        private void dgvEtiquette_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (dgvEtiquette.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    // True means ascending: any state other than Ascending (None or Descending)
                    // turns to Ascending, so the first click sorts ascending and later clicks
                    // toggle.
                    bool CroissantD = false;
                    if (dgvEtiquette.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                    {
                        CroissantD = true;
                        dgvEtiquette.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    else
                    {
                        dgvEtiquette.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    }
                    // Glyphs on all other columns are cleared so only the sorted column shows a
                    // direction.
                    foreach (DataGridViewColumn colonne in dgvEtiquette.Columns)
                    {
                        if (colonne.Index == e.ColumnIndex)
                            continue;
                        colonne.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                    // Sorting replaces lstModeles with a new ordered list; a column not named here
                    // keeps its order but still gets the glyph change.
                    switch (dgvEtiquette.Columns[e.ColumnIndex].Name)
                    {
                        case "ColModele":
                            if (CroissantD)
                                lstModeles = lstModeles.OrderBy(r => r.NomModele).ToList();
                            else
                                lstModeles = lstModeles.OrderByDescending(r => r.NomModele).ToList();
                            break;
                        case "ColDimension":
                            if (CroissantD)
                                lstModeles = lstModeles.OrderBy(r => r.DimensionString).ToList();
                            else
                                lstModeles = lstModeles.OrderByDescending(r => r.DimensionString).ToList();
                            break;
                    }
                    // Rows are rebuilt without reloading, or the database order would undo the
                    // sort.
                    RemplirTbl(false);
                }
            }
        }

        private void frmModeleEtiquette_Shown(object sender, EventArgs e)
        {
            // Data is loaded on Shown, after the form is built and visible, rather than in the
            // constructor.
            RemplirTbl(true);
        }

        private void qitmModifier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (dgvEtiquette.SelectedRows.Count == 0)
            {
                string message = "Veuillez sélectionner le modèle à modifier";
                if (Langue.IsAnglais())
                    message = "Please select the template to edit";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                // MultiSelect is off, so the first selected row is the only one, and its index is
                // also the template's list index.
                ModeleEtiquette modele = lstModeles[dgvEtiquette.SelectedRows[0].Index];
                frmParametreEtiquette frm = new frmParametreEtiquette(modele, lstModeles);
                frm.ShowDialog();
                if (!frm.Cancel)
                    RemplirTbl(true);
            }
        }

        private void qitmApercu_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (dgvEtiquette.SelectedRows.Count == 0)
            {
                string message = "Veuillez sélectionner le modèle à visualiser";
                if (Langue.IsAnglais())
                    message = "Please select the template to view";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                Cursor = Cursors.AppStarting;
                ModeleEtiquette modele = lstModeles[dgvEtiquette.SelectedRows[0].Index];
                // Sizes are stored in tenths of a millimetre: 5.5 cm × 100 and 55 mm × 10 both
                // give 550. Longueur becomes the width and Largeur the height.
                if (modele.DimensionMesure == ModeleEtiquette.Dimension.cm)
                {
                    modele.WidthUnit = Convert.ToInt32(modele.Longueur * 100);
                    modele.HeightUnit = Convert.ToInt32(modele.Largeur * 100);
                }
                else if (modele.DimensionMesure == ModeleEtiquette.Dimension.mm)
                {
                    modele.WidthUnit = Convert.ToInt32(modele.Longueur * 10);
                    modele.HeightUnit = Convert.ToInt32(modele.Largeur * 10);
                }
                else
                {
                    // Any other unit uses the same ×100 factor as centimetres; Convert.ToInt32
                    // rounds to the nearest integer.
                    modele.WidthUnit = Convert.ToInt32(modele.Longueur * 100);
                    modele.HeightUnit = Convert.ToInt32(modele.Largeur * 100);
                }
                // Fixed sample values fill every report field so the layout can be previewed
                // without a real product; several pick their language from the user's setting.
                DateTime datetime = DateTime.Now;
                string description = Langue.IsAnglais() ? "Product240" : "Produit240";
                string upc = "6584";
                string upcupc = Langue.IsAnglais() ? "Product240 / 6584" : "Produit240 / 6584";
                string french = "Aperçu du Produit240";
                string english = "Preview of Product240";
                string box_sqft = "PC";
                string PB = "Aperçu du Product240 marque privée";
                string PBEN = "Preview of Product240 private brand";
                string AB_normal = "99.99";
                string promo = "99.99";
                string sale = "$6.28";
                string catalogue = "$3.40";
                string RK = "123";
                string RKK = "6584";
                string start = DateTime.Now.ToShortDateString();
                string Category = Langue.IsAnglais() ? "CERAMIC" : "CÉRAMIQUE";
                string VN = "RENSATIX";
                string Color = "140-bc";
                string ProdID = "REFERENCE # 5475";
                string ctn_sqft = "12.00";
                string size = "40.00";
                string Type = Langue.IsAnglais() ? "MOSAIC" : "MOSAIQUE";
                string PU = Langue.IsAnglais() ? "SF PER BOX" : "PC PAR BOITE";
                string PK = "NOBLESSE";
                string pal_sqft = "4.00";
                string box_qty = "8.00";
                string ctn_qty = "5.00";
                string cost = "$3.40";
                string box_cost="$3.20";
                string sqft_cost = "$6.10";
                string expiration = DateTime.Now.ToShortDateString();
                string tomorrow = DateTime.Now.AddDays(1).ToShortDateString();
                string endday = DateTime.Now.AddDays(1).ToShortDateString();
                string upcupupc = "987654321098";
                string dept = Langue.IsAnglais() ? "Kitchen" : "Cuisine";
                bool NOTTAXABLE = false;
                string reductionend = DateTime.Now.AddDays(7).ToShortDateString();
                string MSRP = "$5.40";
                string priceprice = "$4.29";
                string margin = "$4.10";
                string layout = "Product240_HS";
                string country = "7.00";
                string weight = "1.00";
                string joint = Langue.IsAnglais() ? "WHITE PIN" : "PIN BLANC";
                string finit = "SELECT";
                string grade = Langue.IsAnglais() ? "CLASSIC" : "CLASSIQUE";
                string structure = Langue.IsAnglais() ? "SMOOTH" : "LISSE";
                string type = "MAXI-CLIP";
                string teinte = Langue.IsAnglais() ? "GREEN" : "VERT";
                string format = "1x6";
                string savings = "$5.49";
                string Threshold = "3";
                string refLogistique = "5475";
                string consigneur = "JANE DOE";
                string depot = "";
                string noManuMCCL = "5475-1";
                // The Parameter constructor takes these values by position, so their order must
                // match its parameter list exactly.
                ReportEtiquette.Parameter param = new ReportEtiquette.Parameter(description, upc, upcupc, french, english, box_sqft, PB, PBEN,
                AB_normal, promo, sale, catalogue, RK, RKK, start, Category, VN, Color, ProdID, ctn_sqft, size, Type, PU, PK, pal_sqft, box_qty, ctn_qty, cost,
               box_cost, sqft_cost, expiration, tomorrow, endday, upcupupc, dept, NOTTAXABLE, reductionend, MSRP, priceprice, margin, layout, country, weight,
               joint, finit, grade, structure, type, teinte, format, savings, Threshold, refLogistique, consigneur, depot, noManuMCCL);
                // The report class follows the template's own language flag, not the user
                // interface language.
                DevExpress.XtraReports.UI.XtraReport report;
                if (modele.EstAnglais)
                    report = new ReportEtiquetteAn(modele.HeightUnit, modele.WidthUnit, modele.DimensionMesure, param);
                else
                    report = new ReportEtiquette(modele.HeightUnit, modele.WidthUnit, modele.DimensionMesure, param);
                // Only a template with a positive id has a stored layout in Fichier; an unsaved
                // one is previewed with the report's default layout.
                if (modele.IdModele > 0)
                {
                    using (MemoryStream ms = new MemoryStream(modele.Fichier))
                    {
                        try
                        {
                            // Layouts are read as XML first; if that throws, the same stream is
                            // retried with the other layout loader. The stream position is
                            // reset between the two attempts.
                            report.LoadLayoutFromXml(ms, false);
                        }
                        catch
                        {
                            ms.Position = 0;
                            report.LoadLayout(ms);
                        }
                    }
                    // The display name is set only for stored templates; the others keep the
                    // report's default.
                    report.DisplayName = modele.NomModele;
                }
                // setModele runs after any layout load, in both branches; the cast matches the
                // class created by the same flag above, so it cannot fail.
                if (modele.EstAnglais)
                    ((ReportEtiquetteAn)report).setModele();
                else
                    ((ReportEtiquette)report).setModele();
                // The document is built before the print window opens, so the window shows
                // finished pages.
                report.CreateDocument();
                frmPrint frm = new frmPrint(report);
                // Show is not modal, so the cursor resets as soon as the window appears, while it
                // stays open.
                frm.Show();
                frm.Validate();
                Cursor = Cursors.Default;
            }
        }
    }
}
