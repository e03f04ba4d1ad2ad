/*
 * Turns the form's current results into output. The print menu item builds either an inventory
 * list report or a transaction list report, depending on the impression field, and opens it in a
 * frmPrint window. The export menu item fills an Excel product template with products, saves it
 * where the user chooses and opens it. The print paths read shared form state: header, the date
 * pickers, rdnPaysage, sortedResult, selection, lstBoxColonnes and listeDesTransactions. The
 * grouping checkbox handler writes sortedResult and lblTrierPar, the sort state the form keeps
 * between prints.
 */
using ControlesRensatix;
using DevExpress.Spreadsheet;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using RENSATIX.Rapports.Inventaire;
using RENSATIX.Impression.Client;
using RENSATIX.Properties;
using RENSATIX.VirtualMode;

namespace RENSATIX
{
    public partial class frmRechercheInv3Impression : QRibbonForm
    {
        /// <summary>
        /// Print entry point. Each branch sets the wait cursor, builds a DevExpress report from
        /// form data, calls CreateDocument and shows it in frmPrint. The last statement restores
        /// the default cursor for both branches and also for any other impression value, which
        /// prints nothing.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (impression == Impression.listeInventaire)
            {

                // A period is required only when the quantity-sold column is included. A bound
                // counts as missing when its picker text is blank or its Date equals new
                // DateTime(1,1,1), which is DateTime.MinValue. Either bound missing blocks the
                // report: Du filled and Au blank gives the warning and a return.
                if (InclutQuantiteVendue() && (string.IsNullOrWhiteSpace(dtpDu.txtDate.Text) || dtpDu.Date == new DateTime(1, 1, 1) || string.IsNullOrWhiteSpace(dtpAu.txtDate.Text) || dtpAu.Date == new DateTime(1, 1, 1)))
                {
                    string message;
                    // The message text follows the language, while the box title stays "Attention"
                    // in both languages.
                    if (Langue.IsAnglais()) message = "You must have entered a period to generate the report with quantity sold. Please enter the desired dates in the \"From\" and \"To\" fields for this purpose.";
                    else message = "Vous devez avoir saisi une période pour générer le rapport avec quantité vendue. Veuillez saisir les dates désirées dans les champs \"Du\" et \"Au\" à cet effet.";
                    MessageBox.Show(message, "Attention");
                    // This return happens before the cursor is changed, so there is nothing to
                    // reset.
                    return;
                }

                this.Cursor = Cursors.AppStarting;

                // The inventory report passes false, an empty column list and false. The Excel
                // export below calls the same method with true, its fixed column list and true.
                List<IMP> impc = GetProduitsPourImpression(false, new List<Entites.Usager.RapportColonne.ListeInventaire>(), false);

                // header is a form field reused by later prints. The dates are cleared when
                // quantity sold is excluded, so a period from an earlier print cannot stay on the
                // header.
                if (InclutQuantiteVendue())
                {
                    header.FromDate = dtpDu.Date;
                    header.ToDate = dtpAu.Date;
                }
                else
                {
                    header.FromDate = null;
                    header.ToDate = null;
                }

                // Columns come from ColonnesSelectionnees(), and the branch comes from
                // idSuccursale; the checked state of rdnPaysage is passed as well.
                var rptListeInventaire = new XtraListeInventaire2(header, ColonnesSelectionnees(), impc, idSuccursale, rdnPaysage.Checked);

                // CreateDocument builds the pages before the viewer opens. Show is non-modal, so
                // the handler returns at once and this form stays usable.
                rptListeInventaire.CreateDocument();
                var frmPrintListeInventaire = new frmPrint(rptListeInventaire);
                frmPrintListeInventaire.Show();
            }
            else if (impression == Impression.listeDesTransactions)
            {
                this.Cursor = Cursors.AppStarting;

                //Tri
                if (sortedResult.SortOrder == SortOrder.Ascending)
                {
                    // The field listeDesTransactions is replaced by a new sorted list, so the form
                    // keeps this order after printing. A column with no case here leaves the list
                    // unchanged. OrderBy is stable, so rows with equal keys keep their earlier
                    // relative order.
                    switch ((Entites.Usager.RapportColonne.ListeDesTransactions)sortedResult.Column)
                    {
                        case Entites.Usager.RapportColonne.ListeDesTransactions.client:
                            listeDesTransactions = listeDesTransactions.OrderBy(t => t.Client).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.dateRequise:
                            listeDesTransactions = listeDesTransactions.OrderBy(t => t.DateRequise).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.dateTransac:
                            listeDesTransactions = listeDesTransactions.OrderBy(t => t.Date).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.expedierACommentaire:
                            listeDesTransactions = listeDesTransactions.OrderBy(t => t.Livraison).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.reference:
                            // For the facture and factureNonTrans selections, the reference column
                            // sorts by Facture; otherwise it sorts by Reference. The descending
                            // branch repeats this rule.
                            if (selection == VmListeTransactions.Selection.facture || selection == VmListeTransactions.Selection.factureNonTrans)
                                listeDesTransactions = listeDesTransactions.OrderBy(t => t.Facture).ToList();
                            else
                                listeDesTransactions = listeDesTransactions.OrderBy(t => t.Reference).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.sousTotal:
                            listeDesTransactions = listeDesTransactions.OrderBy(t => t.SousTotal).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.totalPayer:
                            listeDesTransactions = listeDesTransactions.OrderBy(t => t.Paye).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.typeTransac:
                            listeDesTransactions = listeDesTransactions.OrderBy(t => t.TypeTransactionToString).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.vendeur:
                            listeDesTransactions = listeDesTransactions.OrderBy(t => t.Vendeur).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.courriel:
                            listeDesTransactions = listeDesTransactions.OrderBy(t => t.Courriel).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.numeroClient:
                            listeDesTransactions = listeDesTransactions.OrderBy(t => t.NumeroClient).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.telephone:
                            listeDesTransactions = listeDesTransactions.OrderBy(t => t.Telephone01).ToList();
                            break;
                    }
                }
                else {
                    // Any sort order other than Ascending, SortOrder.None included, takes this
                    // descending path.
                    switch ((Entites.Usager.RapportColonne.ListeDesTransactions)sortedResult.Column)
                    {
                        case Entites.Usager.RapportColonne.ListeDesTransactions.client:
                            listeDesTransactions = listeDesTransactions.OrderByDescending(t => t.Client).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.dateRequise:
                            listeDesTransactions = listeDesTransactions.OrderByDescending(t => t.DateRequise).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.dateTransac:
                            listeDesTransactions = listeDesTransactions.OrderByDescending(t => t.Date).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.expedierACommentaire:
                            listeDesTransactions = listeDesTransactions.OrderByDescending(t => t.Livraison).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.reference:
                            if (selection == VmListeTransactions.Selection.facture || selection == VmListeTransactions.Selection.factureNonTrans)
                                listeDesTransactions = listeDesTransactions.OrderByDescending(t => t.Facture).ToList();
                            else
                                listeDesTransactions = listeDesTransactions.OrderByDescending(t => t.Reference).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.sousTotal:
                            listeDesTransactions = listeDesTransactions.OrderByDescending(t => t.SousTotal).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.totalPayer:
                            listeDesTransactions = listeDesTransactions.OrderByDescending(t => t.Paye).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.typeTransac:
                            listeDesTransactions = listeDesTransactions.OrderByDescending(t => t.TypeTransactionToString).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.vendeur:
                            listeDesTransactions = listeDesTransactions.OrderByDescending(t => t.Vendeur).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.courriel:
                            listeDesTransactions = listeDesTransactions.OrderByDescending(t => t.Courriel).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.numeroClient:
                            listeDesTransactions = listeDesTransactions.OrderByDescending(t => t.NumeroClient).ToList();
                            break;
                        case Entites.Usager.RapportColonne.ListeDesTransactions.telephone:
                            listeDesTransactions = listeDesTransactions.OrderByDescending(t => t.Telephone01).ToList();
                            break;
                    }
                }

                // The report is built from the list sorted just above, so its row order matches
                // the form's sort. The header, the selection and the rdnPaysage state are passed
                // along too.
                var rptListeDesTransactions = new XtraListeDesTransactions(header, listeDesTransactions, selection, rdnPaysage.Checked);

                //Suppression des colonnes non demandées
                for (int i = 0; i < lstBoxColonnes.Items.Count; i++)
                {
                    // Each list box item is a DataRowView whose ID column holds the enum value.
                    // Unchecked items have their column removed from the report; checked items are
                    // left in place.
                    if (!lstBoxColonnes.GetItemChecked(i))
                    {
                        // Convert.ToInt16 followed by a cast maps the ID to the enum. An ID that
                        // matches no case below removes nothing.
                        Entites.Usager.RapportColonne.ListeDesTransactions colonne = (Entites.Usager.RapportColonne.ListeDesTransactions)Convert.ToInt16(((DataRowView)lstBoxColonnes.Items[i])["ID"]);
                        switch (colonne)
                        {
                            case Entites.Usager.RapportColonne.ListeDesTransactions.client:
                                rptListeDesTransactions.RemoveColumnClient();
                                break;
                            case Entites.Usager.RapportColonne.ListeDesTransactions.dateRequise:
                                rptListeDesTransactions.RemoveColumnDateRequise();
                                break;
                            case Entites.Usager.RapportColonne.ListeDesTransactions.dateTransac:
                                rptListeDesTransactions.RemoveColumnDateTransac();
                                break;
                            case Entites.Usager.RapportColonne.ListeDesTransactions.expedierACommentaire:
                                rptListeDesTransactions.RemoveColumnExpedier();
                                break;
                            case Entites.Usager.RapportColonne.ListeDesTransactions.reference:
                                rptListeDesTransactions.RemoveColumnReference();
                                break;
                            case Entites.Usager.RapportColonne.ListeDesTransactions.sousTotal:
                                rptListeDesTransactions.RemoveColumnSousTotal();
                                break;
                            case Entites.Usager.RapportColonne.ListeDesTransactions.totalPayer:
                                rptListeDesTransactions.RemoveColumnTotalPayer();
                                break;
                            case Entites.Usager.RapportColonne.ListeDesTransactions.typeTransac:
                                rptListeDesTransactions.RemoveColumnTypeTransac();
                                break;
                            case Entites.Usager.RapportColonne.ListeDesTransactions.vendeur:
                                rptListeDesTransactions.RemoveColumnVendeur();
                                break;
                            case Entites.Usager.RapportColonne.ListeDesTransactions.courriel:
                                rptListeDesTransactions.RemoveColumnCourriel();
                                break;
                            case Entites.Usager.RapportColonne.ListeDesTransactions.numeroClient:
                                rptListeDesTransactions.RemoveColumnNumeroClient();
                                break;
                            case Entites.Usager.RapportColonne.ListeDesTransactions.telephone:
                                rptListeDesTransactions.RemoveColumnTelephone();
                                break;
                        }
                    }
                }

                // Columns are removed before CreateDocument so that the generated pages reflect
                // the removals.
                rptListeDesTransactions.CreateDocument();

                var frmPrintListeDesTransactions = new frmPrint(rptListeDesTransactions);
                frmPrintListeDesTransactions.Show();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Asks for a target file and loads the template that matches the language or the
        /// GetSiegeSolvariaActif setting. It then writes one row per product from row index 1,
        /// autofits the columns, saves the workbook to the chosen path and opens it.
        /// </summary>
        private void qitmExporterGabaritRensatix_MenuItemActivated(object sender, QMenuEventArgs e)
        {

            SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog1.Filter = "Excel Files | *.xlsx";
            // Cancelling or closing the dialog ends the export before any template is loaded.
            if (saveFileDialog1.ShowDialog().Equals(DialogResult.Cancel))
                return;

            // Template paths are built from the application base directory plus the params folder.
            string strAchatsFile = AppDomain.CurrentDomain.BaseDirectory + "params\\GABARIT FICHIER PRODUIT.xlsx";
            //Version Anglaise
            if (Langue.IsAnglais()) strAchatsFile = AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPLATE PRODUCT FILE.xlsx";

            // The GetSiegeSolvariaActif template overrides the language choice, so this check must
            // stay after the English one; that template also needs three columns past the listed
            // ones for the extra values written below.
            if (Entites.Singleton.GetInstance.GetSiegeSolvariaActif)
                strAchatsFile = AppDomain.CurrentDomain.BaseDirectory + "params\\GABARIT FICHIER PRODUIT FL.xlsx";
        
            this.Cursor = Cursors.AppStarting;
            // A DevExpress Spreadsheet Workbook holds the template, and only its first worksheet
            // is filled.
            Workbook workbook = new Workbook();
            // The template is only read here. The user's file is written later by SaveDocument, so
            // the template stays unchanged unless its own path is chosen as the target.
            workbook.LoadDocument(strAchatsFile);

            Worksheet worksheet = workbook.Worksheets[0];
            // Conditional formatting from the template is removed before any data is written.
            worksheet.ConditionalFormattings.Clear();


            // The order of this list is the column order in the sheet: entry i goes to column
            // index i. numeroProduit lands in column 0, and poids_um, the 28th entry, lands in
            // column 27.
            var colonnes = new List<Entites.Usager.RapportColonne.ListeInventaire>()
            {
                Entites.Usager.RapportColonne.ListeInventaire.numeroProduit,
                Entites.Usager.RapportColonne.ListeInventaire.style,
                Entites.Usager.RapportColonne.ListeInventaire.couleur,
                Entites.Usager.RapportColonne.ListeInventaire.collection,
                Entites.Usager.RapportColonne.ListeInventaire.descriptionfr,
                Entites.Usager.RapportColonne.ListeInventaire.descriptionan,
                Entites.Usager.RapportColonne.ListeInventaire.marquePriveefr,
                Entites.Usager.RapportColonne.ListeInventaire.marquePriveean,
                Entites.Usager.RapportColonne.ListeInventaire.codeUM,
                Entites.Usager.RapportColonne.ListeInventaire.codeCategorie,
                Entites.Usager.RapportColonne.ListeInventaire.longueur,
                Entites.Usager.RapportColonne.ListeInventaire.largeur,
                Entites.Usager.RapportColonne.ListeInventaire.nbreUniteParEmballage,
                Entites.Usager.RapportColonne.ListeInventaire.emballage,
                Entites.Usager.RapportColonne.ListeInventaire.totalParEmballage,
                Entites.Usager.RapportColonne.ListeInventaire.nbreBoiteParPalette,
                Entites.Usager.RapportColonne.ListeInventaire.controleQuantiteVendue,
                Entites.Usager.RapportColonne.ListeInventaire.pdsf,
                Entites.Usager.RapportColonne.ListeInventaire.coutUnitaire,
                Entites.Usager.RapportColonne.ListeInventaire.prixUnitaire,
                Entites.Usager.RapportColonne.ListeInventaire.prix1,
                Entites.Usager.RapportColonne.ListeInventaire.prix2,
                Entites.Usager.RapportColonne.ListeInventaire.prix3,
                Entites.Usager.RapportColonne.ListeInventaire.url,
                Entites.Usager.RapportColonne.ListeInventaire.cup,
                Entites.Usager.RapportColonne.ListeInventaire.epaisseur,
                Entites.Usager.RapportColonne.ListeInventaire.poids,
                Entites.Usager.RapportColonne.ListeInventaire.poids_um
            };

            // impc is enumerated once below, one sheet row per element.
            var impc = GetProduitsPourImpression(true, colonnes, true);

            // Row index 0 is left as the template's first row, and data starts at index 1. The
            // third product therefore lands at index 3.
            int row = 1;
            foreach (var rec in impc)
            {
                for (int i = 0; i < colonnes.Count; i++)
                {
                    ((CellRange)worksheet.Cells[row, i]).SetValue(rec.GetValue(colonnes[i], idSuccursale));

                    // The progress bar steps once per regular cell, 28 times per product. Update
                    // repaints the bar at once, because this loop runs on the UI thread and
                    // painting would otherwise wait until the loop ends.
                    progressBarControl1.PerformStep();
                    progressBarControl1.Update();

                    // On the last regular column, and only when GetSiegeSolvariaActif is set, three
                    // extra cells are written past the list: abbreviated name, then ConceptF and
                    // HorsProgramme as "OUI"/"NON". The break ends the column loop for that row,
                    // so the extra cells are written once per product.
                    if (i + 1 == colonnes.Count && Entites.Singleton.GetInstance.GetSiegeSolvariaActif)
                    {
                       ((CellRange)worksheet.Cells[row, i + 1]).SetValue(rec.NomProduitAbreger);
                       ((CellRange)worksheet.Cells[row, i + 2]).SetValue(rec.ConceptF ? "OUI" : "NON");
                       ((CellRange)worksheet.Cells[row, i + 3]).SetValue(rec.HorsProgramme ? "OUI" : "NON");
                        break;
                    }
                }
                row += 1;
            }
            // AutoFit only covers the listed columns, so the three extra columns written under
            // GetSiegeSolvariaActif keep the template's widths.
            worksheet.Columns.AutoFit(0, colonnes.Count -1);
            // The bar is hidden once every row is written, before the save.
            progressBarControl1.Visible = false;

            try
            {
                // Any exception from the save is shown with its message in a box titled in the
                // current language.
                workbook.SaveDocument(saveFileDialog1.FileName);
            }
            catch (Exception exc)
            {
                // On failure the cursor is reset and the method returns, so no attempt is made to
                // open the file.
                this.Cursor = Cursors.Default;
                MessageBox.Show(exc.Message, (Langue.IsAnglais() ? "Error" : "Erreur"));
                return;
            }
            // Asks the system to open the saved workbook. A failure to launch is ignored, since
            // the file is already saved.
            try { Process.Start(saveFileDialog1.FileName); } catch (Exception) { }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Only checking the box has an effect; unchecking leaves the current sort and label as
        /// they are.
        /// </summary>
        private void chkGrouperParLocalisation_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkGrouperParLocalisation.Checked) return;

            // Grouping forces an ascending sort on the localisation column and replaces any sort
            // picked earlier.
            sortedResult = new frmTrierPar.SortedResult(SortOrder.Ascending, Entites.Usager.RapportColonne.ListeInventaire.localisation);
            // The label shows the column text and the order text joined by " - ", built from the
            // new sortedResult.
            lblTrierPar.Text = Entites.Usager.RapportColonne.ListeInventaireToString((Entites.Usager.RapportColonne.ListeInventaire)sortedResult.Column) + " - " + sortedResult.SortOrderToString();
            CheckItem(true, Entites.Usager.RapportColonne.ListeInventaire.localisation);
        }
    }
}
