/*
 * Shows a read-only, virtual-mode grid of transport provision agreements loaded from the database
 * when the form is first shown, and lets the user print or preview the matching report. RemplirTbl
 * stores the rows in lstEntentes and adds that many blank grid rows. The grid then asks
 * dgvEntentes_CellValueNeeded for each cell's text and dgvEntentes_CellFormatting for its style,
 * and both read lstEntentes by row index. TypeDeLigne separates header rows (entete), which are
 * taller, bold and never look selected, from detail rows, which are indented and shaded on
 * alternate lines.
 */
using System.Collections.Generic;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmListeEntentes : QRibbonForm
    {
        #region /// classe EntenteTransport
        /// <summary>
        /// One grid row. TypeDeLigne decides which fields the cell handlers read: header rows show
        /// Fournisseur and DetailEntente, while detail rows show the category, ProvisionFixe and
        /// the frequency in the current language.
        /// </summary>
        public class EntenteTransport
        {
            ///////////////////////////////////////
            // PROPRIÉTÉS
            ///////////////////////////////////////
            public enum TypeLigne { entete, detail };

            public int IdFournisseur;
            public int IdCategorie;

            public string Fournisseur;
            public string CategorieFr;
            public string CategorieAn;
            public string FrequenceFr;
            public string FrequenceAn;
            public string JourLivraison;
            public string DetailEntente;

            /// <summary>
            /// Shown only when AfficherProvision is true and the value is nonzero, formatted as
            /// currency.
            /// </summary>
            public Single ProvisionUnitaire;
            public Single ProvisionFixe;
            public bool   AfficherProvision;
            public TypeLigne TypeDeLigne;

        }
        #endregion
        /// <summary>
        /// Filled by RemplirTbl. The grid has no rows before then, so the cell handlers only fire
        /// once this list is set, and row i always maps to lstEntentes[i].
        /// </summary>
        private List<EntenteTransport> lstEntentes;
        /// <summary>
        /// Bold font for header-row cells. It is created once here and reused for every formatted
        /// cell.
        /// </summary>
        private Font bFont;

        public frmListeEntentes()
        {
            InitializeComponent();
            customPanel1.BackColor = Color.FromArgb(66, 119, 171);
            // Replaces the designer's alternating-row style with an empty one. Striping then comes
            // only from RemplirTbl, which counts detail rows rather than raw row indexes.
            dgvEntentes.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            bFont = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            ChargerTraduction();
        }

        /// <summary>
        /// Only overrides the designer's French texts in English mode. qitmImprimer keeps the
        /// resource title it was given in the designer.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Provision of transport";
                qitmQuitter.Title = "Close";
                ColFournCat.HeaderText = "Supplier / Category";
                ColJourLivraison.HeaderText = "Delivery day";
                ColProvisionUnitaire.HeaderText = "Unit provision";
                ColEntente.HeaderText = "Agreement";
            }
        }

        private void RemplirTbl()
        {
            Cursor = Cursors.AppStarting;
            //effacer la grille
            dgvEntentes.Rows.Clear();
            //initialiser la liste d'entente
            lstEntentes = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetLstEntentesPourAffichage();

            if (lstEntentes.Count > 0)
            {
                // In virtual mode, blank rows are enough, because CellValueNeeded supplies each
                // value on demand.
                dgvEntentes.Rows.Add(lstEntentes.Count);
                // Counts detail rows only, across the whole list, and header rows do not change
                // it. For example, header, detail, detail, header, detail gives the details counts
                // 0, 1 and 2, so only the second detail row is shaded.
                int pairCompte = 0;
                for (int i = 0; i < dgvEntentes.RowCount; i++)
                {
                    if (lstEntentes[i].TypeDeLigne == EntenteTransport.TypeLigne.entete)
                    {
                        dgvEntentes.Rows[i].MinimumHeight = 40;
                    }
                    else if (lstEntentes[i].TypeDeLigne == EntenteTransport.TypeLigne.detail)
                    {
                        // Details with an odd count get the Control background, and the rest keep
                        // the default cell style.
                        if ((pairCompte % 2) > 0)
                            foreach (DataGridViewCell cell in dgvEntentes.Rows[i].Cells)
                                cell.Style.BackColor = SystemColors.Control;
                        pairCompte++;
                    }
                }
            }
            // Removes the grid's default selection so that no row looks highlighted when the form
            // opens.
            dgvEntentes.ClearSelection();
            Cursor = Cursors.Default;
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmImpressionDialog imp;
            if (Langue.IsAnglais())
                imp = new frmImpressionDialog(frmImpressionDialog.quelRapport.transport, "Provision of transport", false);
            else
                imp = new frmImpressionDialog(frmImpressionDialog.quelRapport.transport, "Provision de transport", false);
            imp.ShowDialog();
            // Only the printer and screen outputs act. Any other value of SortieSelectionnee
            // leaves the form open and unchanged.
            if (imp.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
            {
                System.Drawing.Printing.PrinterSettings ps = new System.Drawing.Printing.PrinterSettings();
                ps.PrinterName = imp.ImprimanteChoisie;
                ps.Copies = imp.NbrCopies;
                ImpRapport rapport = new ImpRapport(ps, ImpRapport.Rapport.transport);
                rapport.Imprimer();
                if (Auth.UsagerComptoir != null) //Fermer cet écran si c'est le mode comptoir.
                    Close();
            }
            else if (imp.SortieSelectionnee == frmImpressionDialog.Sortie.ecran)
            {
                PrintPreviewDialog pv = new PrintPreviewDialog();
                // Disables the first item of whichever toolbar type the preview dialog holds, the
                // button that the trailing note names as print.
                foreach (Control c in pv.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; // bouton Imprimer
                pv.PrintPreviewControl.AutoZoom = false;
                pv.PrintPreviewControl.Zoom = 1.0;
                pv.WindowState = FormWindowState.Maximized;
                // Preview uses default PrinterSettings, since no printer or copy count was chosen.
                ImpRapport rapport = new ImpRapport(new System.Drawing.Printing.PrinterSettings(), ImpRapport.Rapport.transport);
                pv.Document = rapport;
                pv.ShowDialog();
                if (Auth.UsagerComptoir != null) //Fermer cet écran si c'est le mode comptoir.
                    Close();
            }
        }

        private void dgvEntentes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Skips the header row index -1 and any row beyond the loaded list.
            if (e.RowIndex <= -1 || e.RowIndex >= lstEntentes.Count)
                return;
            EntenteTransport entente = lstEntentes[e.RowIndex];

            switch (dgvEntentes.Columns[e.ColumnIndex].Name)
            {
                case "ColFournCat":
                    if (entente.TypeDeLigne == EntenteTransport.TypeLigne.entete)
                        e.Value = entente.Fournisseur;
                    else if (entente.TypeDeLigne == EntenteTransport.TypeLigne.detail)
                    {
                        if (Langue.IsAnglais())
                            e.Value = entente.CategorieAn;
                        else
                            e.Value = entente.CategorieFr;
                    }
                    break;
                case "ColJourLivraison":
                    e.Value = entente.JourLivraison;
                    break;
                case "ColProvisionUnitaire":
                    // A zero unit provision leaves the cell empty instead of showing a zero
                    // amount.
                    if (entente.AfficherProvision && entente.ProvisionUnitaire != 0f)
                        e.Value = entente.ProvisionUnitaire.ToString("C");
                    break;
                case "ColEntente":
                    if (entente.TypeDeLigne == EntenteTransport.TypeLigne.entete)
                        e.Value = entente.DetailEntente;
                    else if (entente.TypeDeLigne == EntenteTransport.TypeLigne.detail)
                    {
                        // Builds the detail text. A ProvisionFixe of 25 with a frequency gives the
                        // currency text for 25, a space, then the frequency. With ProvisionFixe 0
                        // only the frequency remains, and with both missing the cell gets an empty
                        // string.
                        string Contenu = string.Empty;
                        if (entente.ProvisionFixe != 0f)
                            Contenu += entente.ProvisionFixe.ToString("C") + " ";
                        if (Langue.IsAnglais() && !string.IsNullOrWhiteSpace(entente.FrequenceAn))
                            Contenu += entente.FrequenceAn;
                        else if (!Langue.IsAnglais() && !string.IsNullOrWhiteSpace(entente.FrequenceFr))
                            Contenu += entente.FrequenceFr;
                        e.Value = Contenu;
                    }
                    break;
            }
        }

        private void frmListeEntentes_Shown(object sender, EventArgs e)
        {
            // Refresh the form to remove previous renderings
            Refresh();
            // Loading here rather than in the constructor lets the form paint first. RemplirTbl
            // shows the AppStarting cursor while the data loads.
            RemplirTbl();
        }

        private void dgvEntentes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstEntentes.Count)
                return;
            EntenteTransport entente = lstEntentes[e.RowIndex];

            switch (dgvEntentes.Columns[e.ColumnIndex].Name)
            {
                case "ColFournCat"://1ere colonne
                    if (entente.TypeDeLigne == EntenteTransport.TypeLigne.entete)
                        e.CellStyle.Font = bFont;
                    else if (entente.TypeDeLigne == EntenteTransport.TypeLigne.detail)
                    {
                        // A 15-pixel left padding indents each category under its supplier.
                        e.CellStyle.Padding = new Padding(15, 0, 0, 0);
                    }
                    break;
                case "ColEntente":
                    if (entente.TypeDeLigne == EntenteTransport.TypeLigne.entete)
                    {
                        e.CellStyle.Font = bFont;
                        e.CellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
                    }
                    break;
            }
            // Header rows set their selection colours to their normal colours, so clicking a
            // header never shows a highlight.
            if (entente.TypeDeLigne == EntenteTransport.TypeLigne.entete)
            {
                e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
            }
        }
    }
}
