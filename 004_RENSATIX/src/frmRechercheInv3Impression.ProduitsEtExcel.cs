/*
 * Builds the product list for an inventory report and writes it to an Excel workbook.
 * GetProduitsPourImpression reads product IDs from lstProduits in batches of 1000, picks one of
 * four inventory queries from the grouping-by-location checkbox and whether the stock-number
 * column is checked, then fills unshipped and sold quantities from two further lookups on the same
 * open connection, and finally sorts the rows. GenererFichierExcel calls it with progress tracking
 * on, then writes a header row of the checked column names and one row per item. The progress bar
 * maximum is set inside the first call, but the Excel method also steps the bar for each header
 * and data cell.
 */
using DevExpress.Printing;
using DevExpress.Spreadsheet;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using MySqlConnector;
using RENSATIX.Entites;
using static RENSATIX.Entites.Usager.RapportColonne;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRechercheInv3Impression : QRibbonForm
    {
        /// <summary>
        /// Returns true as soon as a checked column's ID equals the stock-number column; that
        /// choice makes the report produce rows per stock instead of per product.
        /// </summary>
        private bool IsDetailedPerStock()
        {
            foreach (DataRowView oItem in lstBoxColonnes.CheckedItems)
            {
                if (Convert.ToInt16(oItem["ID"]) == (int)ListeInventaire.numeroStock)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same scan as above, for the unshipped-quantity column; false when nothing is checked.
        /// </summary>
        private bool InclutQuantiteNonExpedier()
        {
            foreach (DataRowView oItem in lstBoxColonnes.CheckedItems)
            {
                if (Convert.ToInt16(oItem["ID"]) == (int)ListeInventaire.qteNonExpedie)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same scan, for the sold-quantity column; its result decides whether the sales lookup
        /// runs at all.
        /// </summary>
        private bool InclutQuantiteVendue()
        {
            foreach (DataRowView oItem in lstBoxColonnes.CheckedItems)
            {
                if (Convert.ToInt16(oItem["ID"]) == (int)ListeInventaire.qteVendue)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the check state of the first list item whose ID matches the column and stops there;
        /// if no item matches, nothing changes.
        /// </summary>
        private void CheckItem(bool checkedState, ListeInventaire column)
        {
            for (int i = 0; i < lstBoxColonnes.Items.Count; i++)
            {
                ListeInventaire r = (ListeInventaire)Convert.ToInt16((lstBoxColonnes.Items[i] as DataRowView)["ID"]);
                if (r == column)
                {
                    lstBoxColonnes.SetItemChecked(i, checkedState);
                    return;
                }
            }
        }

        private List<IMP> GetProduitsPourImpression(bool manageProgressBar, List<ListeInventaire> colonnesSelectionnees, bool exportationGabarit)
        {
            List<IMP> lstItems = new List<IMP>();

            // A template export always gets one row per product, whatever columns are checked.
            bool isDetailedPerStock = IsDetailedPerStock();
            if (exportationGabarit)
                isDetailedPerStock = false;

            // Number of 1000-ID batches, rounded up: 2500 products give 2500/1000m = 2.5, so 3
            // batches; an empty list gives 0 batches and no query runs.
            decimal nbLoop = Math.Ceiling(lstProduits.Count / 1000m);
            if (manageProgressBar)
            {
                // faire lot par lot plutôt afin de ne pas dépasser la prise de mémoire maximale du MySQL
                progressBarControl1.Properties.Maximum = Convert.ToInt32(nbLoop) + colonnesSelectionnees.Count + (lstProduits.Count * colonnesSelectionnees.Count);
                progressBarControl1.EditValue = 0;
                progressBarControl1.Visible = true;
            }

            using (Connexion oConn = new Connexion(true))
            {
                // The connection is opened once and shared by every batch query and both quantity
                // lookups; it is closed after the sales step.
                oConn.MySqlCommande.Connection.Open();
                for (int nbLoopBoucle = 0; nbLoopBoucle < nbLoop; nbLoopBoucle++)
                {
                    List<int> lstIDProduits = new List<int>();
                    // Batch n covers indices 1000*n to 1000*n+999, and the break stops at the end
                    // of the list. In the 2500 example, the third batch holds the last 500 IDs.
                    for (int i = 1000 * nbLoopBoucle; i < (1000 * nbLoopBoucle + 1000); i++)
                    {
                        if (i >= lstProduits.Count)
                            break;

                        lstIDProduits.Add(lstProduits[i].IdProduit);
                    }

                    if (lstIDProduits.Count > 0)
                    {
                        // Grouping by location applies only outside template export. The per-stock
                        // variants also take the on-hand, reserved, on-order and available
                        // quantity flags and the online/lot-only sale filters.
                        if (chkGrouperParLocalisation.Checked && !exportationGabarit)
                        {
                            if (isDetailedPerStock)
                                lstItems.AddRange(Singleton.GetInstance.GetDatabase2.GetInventaire.GetLstProduitsEtStocksPourImpressionGrouperParLocalisation(oConn.MySqlCommande, lstIDProduits, idSuccursale, avecQteEnMain, avecQteEnReserve, avecQteEnCommande, avecQteDispo, vendusEnLigneSeulement, vendusEnLotSeulement));
                            else
                                lstItems.AddRange(Singleton.GetInstance.GetDatabase2.GetInventaire.GetLstProduitsPourImpressionGrouperParLocalisation(oConn.MySqlCommande, lstIDProduits, idSuccursale));
                        }
                        else
                        {
                            if (isDetailedPerStock)
                                lstItems.AddRange(Singleton.GetInstance.GetDatabase2.GetInventaire.GetLstProduitsEtStocksPourImpression(oConn.MySqlCommande, lstIDProduits, idSuccursale, avecQteEnMain, avecQteEnReserve, avecQteEnCommande, avecQteDispo, vendusEnLigneSeulement, vendusEnLotSeulement));
                            else
                                lstItems.AddRange(Singleton.GetInstance.GetDatabase2.GetInventaire.GetLstProduitsPourImpression(oConn.MySqlCommande, lstIDProduits, idSuccursale));
                        }
                    }

                    // The bar steps once per batch, including one that returned no rows.
                    if (manageProgressBar)
                    {
                        progressBarControl1.PerformStep();
                        progressBarControl1.Update();
                    }
                }

                // Unshipped deliveries are fetched once for all rows and then summed in memory for
                // each row. A row with no matching delivery gets 0.
                if (!exportationGabarit && InclutQuantiteNonExpedier())
                {
                    List<RENSATIX.Entites.GetDatabase.StructLivraisonNonExpedie> qteNonExpedie = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetInventaire.GetLstLivraisonNonExpedie(oConn.MySqlCommande);
                    foreach (var imp in lstItems)
                    {
                        // Per-stock rows match on stock ID and per-product rows on product ID. The
                        // location is added when grouping; otherwise the branch is added when
                        // idSuccursale is set, and with no branch all branches are summed.
                        if (isDetailedPerStock)
                        {
                            if (chkGrouperParLocalisation.Checked)
                                imp.QteNonExpedier = qteNonExpedie.FindAll(l => l.IdStock == imp.IdStock && l.IdLocalisation == imp.IdLocalisation).Sum(l => l.QteNonExpedie);
                            else
                            {
                                if (idSuccursale.HasValue)
                                    imp.QteNonExpedier = qteNonExpedie.FindAll(l => l.IdStock == imp.IdStock && l.IdSuccursale == idSuccursale.Value).Sum(l => l.QteNonExpedie);
                                else
                                    imp.QteNonExpedier = qteNonExpedie.FindAll(l => l.IdStock == imp.IdStock).Sum(l => l.QteNonExpedie);
                            }
                        }
                        else
                        {
                            if (chkGrouperParLocalisation.Checked)
                                imp.QteNonExpedier = qteNonExpedie.FindAll(l => l.IdProduit == imp.IdProduit && l.IdLocalisation == imp.IdLocalisation).Sum(l => l.QteNonExpedie);
                            else
                            {
                                if (idSuccursale.HasValue)
                                    imp.QteNonExpedier = qteNonExpedie.FindAll(l => l.IdProduit == imp.IdProduit && l.IdSuccursale == idSuccursale.Value).Sum(l => l.QteNonExpedie);
                                else
                                    imp.QteNonExpedier = qteNonExpedie.FindAll(l => l.IdProduit == imp.IdProduit).Sum(l => l.QteNonExpedie);
                            }
                        }
                    }
                }


                // Sold quantities are filled only when not grouping by location, so grouped rows
                // keep whatever value the query gave them.
                if (!exportationGabarit && !chkGrouperParLocalisation.Checked) // en dehors de la boucle for ci-haut
                {
                    if (InclutQuantiteVendue())
                    {
                        // Sales are read for the dtpDu to dtpAu date range. They are matched on
                        // stock or product ID, with the same optional branch filter as above.
                        List<RENSATIX.Entites.GetDatabase2.StructVentes> lstQteVendue = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetInventaire.GetLstQuantiteVendue(oConn.MySqlCommande, dtpDu.Date, dtpAu.Date);
                        foreach (var imp in lstItems)
                        {
                            if (isDetailedPerStock)
                            {
                                if (idSuccursale.HasValue)
                                    imp.QteVendue = lstQteVendue.FindAll(l => l.IdStock == imp.IdStock && l.IdSuccursale == idSuccursale.Value).Sum(l => l.QteVendue);
                                else
                                    imp.QteVendue = lstQteVendue.FindAll(l => l.IdStock == imp.IdStock).Sum(l => l.QteVendue);
                            }
                            else
                            {
                                if (idSuccursale.HasValue)
                                    imp.QteVendue = lstQteVendue.FindAll(l => l.IdProduit == imp.IdProduit && l.IdSuccursale == idSuccursale.Value).Sum(l => l.QteVendue);
                                else
                                    imp.QteVendue = lstQteVendue.FindAll(l => l.IdProduit == imp.IdProduit).Sum(l => l.QteVendue);
                            }
                        }
                    }
                }

                oConn.MySqlCommande.Connection.Close();
            }

            // Sorting happens after every quantity is filled, so the order sees the final values.
            SortResult(ref lstItems);

            return lstItems;
        }



        private Workbook GenererFichierExcel()
        {
            // The busy cursor stays on while the data is read and the sheet is built; it is reset
            // before returning.
            this.Cursor = Cursors.AppStarting;
            List<ListeInventaire> colonnesSelectionnees = ColonnesSelectionnees();
            // Passing true sets the progress bar maximum and visibility that the steps below rely
            // on.
            List<IMP> lstItems = GetProduitsPourImpression(true, colonnesSelectionnees, false);

            /* 
                Creer Excel 
                */
            Workbook workbook = new Workbook();
            // A new workbook starts with one worksheet, and everything is written there.
            Worksheet worksheet = workbook.Worksheets[0];
            for (int j = 0; j < colonnesSelectionnees.Count; j++)
            {
                // Row 0 holds the column titles, in the same order used for the data cells, styled
                // as Heading3.
                worksheet.Cells[0, j].Value = Entites.Usager.RapportColonne.ListeInventaireToString(colonnesSelectionnees[j]);
                worksheet.Cells[0, j].Style = workbook.Styles[BuiltInStyleId.Heading3];
                progressBarControl1.PerformStep();
                progressBarControl1.Update();
            }
            // Data starts on row 1, right under the header.
            int iRow = 1;

            foreach (var imp in lstItems)
            {
                for (int icol = 0; icol < colonnesSelectionnees.Count; icol++)
                {
                    // Each cell comes from the item for that column, with idSuccursale passed so
                    // values can follow the chosen branch.
                    worksheet.Cells[iRow, icol].SetValue(imp.GetValue((ListeInventaire)colonnesSelectionnees[icol], idSuccursale));

                    progressBarControl1.PerformStep();
                    progressBarControl1.Update();

                }
                iRow = iRow + 1;
            }

            // Widens columns 0 to Count-1 to fit their content once every value is written.
            worksheet.Columns.AutoFit(0, colonnesSelectionnees.Count - 1);
            progressBarControl1.Visible = false;

            this.Cursor = Cursors.Default;

            return workbook;
        }

        /// <summary>
        /// Type.GetTypeFromProgID returns null when no COM class is registered under that ProgID,
        /// so a null result means not installed.
        /// </summary>
        private bool IsApplicationInstalled(string applicationName)
        {
            // Check whether the application is installed
            Type officeType = Type.GetTypeFromProgID(applicationName);
            return (officeType != null);
        }

        /// <summary>
        /// The cancel menu item closes the form without generating anything.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }
    }
}
