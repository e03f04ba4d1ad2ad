/*
 * Handles an inventory report form's column checklist, its Excel and PDF export menu items, its
 * sort chooser and its disposal. Each check-box toggle saves that one column choice for the
 * current user at once, through a new RapportColonne. When InclutQuantiteVendue() is true, both
 * exports first require a filled-in From/To period. They then ask for a target path, build the
 * document, write it and open it with the shell. The sort chooser updates the shared sortedResult
 * field and refreshes the label that shows the current sort.
 */
using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRechercheInv3Impression : QRibbonForm
    {
        /// <summary>
        /// Raised before the list box applies the change, so e.NewValue is the state about to take
        /// effect, not the item's current CheckState. Each toggle is saved at once, column by
        /// column, with no separate save step.
        /// </summary>
        private void lstBoxColonnes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // A fresh RapportColonne is built for every toggle, keyed only on the logged-in user's
            // Id. Nothing about it is cached between events.
            Entites.Usager.RapportColonne rapportColonne = new Entites.Usager.RapportColonne(Auth.Usager.Id);

            // Each list item is a DataRowView. Its "ID" column is converted to Int16 and cast to
            // the enum, so item IDs must match ListeInventaire values. An ID outside Int16 range
            // makes Convert.ToInt16 throw.
            var liste = (Entites.Usager.RapportColonne.ListeInventaire)Convert.ToInt16(((DataRowView)lstBoxColonnes.Items[e.Index])["ID"]);

            // There is no default branch, so an ID that matches no enum member is ignored and
            // nothing is saved.
            switch (liste)
            {
                case Entites.Usager.RapportColonne.ListeInventaire.actif:
                    // Convert.ToBoolean on the CheckState enum converts its underlying number.
                    // Checked (1) gives true, Unchecked (0) gives false, and Indeterminate (2)
                    // would also give true. Every case below uses the same conversion.
                    rapportColonne.UpdateListeInvActif(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.categorie:
                    rapportColonne.UpdateListeInvCategorie(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.codeCategorie:
                    rapportColonne.UpdateListeInvCodeCategorie(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.codeUM:
                    rapportColonne.UpdateListeInvCodeUM(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.collection:
                    rapportColonne.UpdateListeInvCollection(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.controleQuantiteVendue:
                    rapportColonne.UpdateListeInvControleQuantiteVendue(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.couleur:
                    rapportColonne.UpdateListeInvCouleur(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.coutMoyen:
                    rapportColonne.UpdateListeInvCoutMoyen(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.coutMoyenTotal:
                    rapportColonne.UpdateListeInvCoutMoyenTotal(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.coutPromotion:
                    rapportColonne.UpdateListeInvCoutPromotion(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.coutTotal:
                    rapportColonne.UpdateListeInvCoutTotal(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.coutUnitaire:
                    rapportColonne.UpdateListeInvCoutUnitaire(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.cup:
                    rapportColonne.UpdateListeInvCup(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.debutPromotion:
                    rapportColonne.UpdateListeInvDebutPromotion(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.derniereCommande:
                    rapportColonne.UpdateListeInvDerniereCommande(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.derniereReception:
                    rapportColonne.UpdateListeInvDerniereReception(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.descriptionan:
                    rapportColonne.UpdateListeInvDescriptionAn(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.descriptionfr:
                    rapportColonne.UpdateListeInvDescriptionFr(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.emballage:
                    rapportColonne.UpdateListeInvEmballage(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.etiquette:
                    rapportColonne.UpdateListeInvEtiquette(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.finPromotion:
                    rapportColonne.UpdateListeInvFinPromotion(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.finPromotionCoutant:
                    rapportColonne.UpdateListeInvFinPromotionCoutant(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.fournisseur:
                    rapportColonne.UpdateListeInvFournisseur(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.largeur:
                    rapportColonne.UpdateListeInvLargeur(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.localisation:
                    rapportColonne.UpdateListeInvLocalisation(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.longueur:
                    rapportColonne.UpdateListeInvLongueur(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.lotTeinture:
                    rapportColonne.UpdateListeInvLotTeinture(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.marquePriveean:
                    rapportColonne.UpdateListeInvMarquePriveeAn(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.marquePriveefr:
                    rapportColonne.UpdateListeInvMarquePriveeFr(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.nbreBoiteParPalette:
                    rapportColonne.UpdateListeInvNbreBoiteParPalette(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.nbreUniteParEmballage:
                    rapportColonne.UpdateListeInvNbreUniteParEmballage(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.numeroFournisseur:
                    rapportColonne.UpdateListeInvNumeroFournisseur(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.numeroProduit:
                    rapportColonne.UpdateListeInvNumeroProduit(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.numeroProduitFournisseur:
                    rapportColonne.UpdateListeInvNumeroProduitFournisseur(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.numeroStock:
                    rapportColonne.UpdateListeInvNumeroStock(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.priseInventaire:
                    rapportColonne.UpdateListeInvPriseInventaire(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.prix1:
                    rapportColonne.UpdateListeInvPrix1(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.prix2:
                    rapportColonne.UpdateListeInvPrix2(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.prix3:
                    rapportColonne.UpdateListeInvPrix3(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.prixGeler:
                    rapportColonne.UpdateListeInvPrixGeler(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.prixPromotion:
                    rapportColonne.UpdateListeInvPrixPromotion(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.prixTotal:
                    rapportColonne.UpdateListeInvPrixTotal(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.prixUnitaire:
                    rapportColonne.UpdateListeInvPrixUnitaire(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.prixUnitaireLiquidation:
                    rapportColonne.UpdateListeInvPrixUnitaireLiquidation(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.profitPotentiel:
                    rapportColonne.UpdateListeInvProfitPotentiel(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.provisionTransportUnitaire:
                    rapportColonne.UpdateListeInvProvisionTransportUnitaire(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.qteDisponible:
                    rapportColonne.UpdateListeInvQteDisponible(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.qteEnCommande:
                    rapportColonne.UpdateListeInvQteEnCommande(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.qteEnMain:
                    rapportColonne.UpdateListeInvQteEnMain(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.qteEnReserve:
                    rapportColonne.UpdateListeInvQteEnReserve(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.qteNonExpedie:
                    rapportColonne.UpdateListeInvQteNonExpedie(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.seVendEnLigne:
                    rapportColonne.UpdateListeInvSeVendEnLigne(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.seVendEnUnLot:
                    rapportColonne.UpdateListeInvSeVendEnUnLot(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.style:
                    rapportColonne.UpdateListeInvStyle(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.surchargeAchat:
                    rapportColonne.UpdateListeInvSurchargeAchat(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.totalParEmballage:
                    rapportColonne.UpdateListeInvTotalParEmballage(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.UM:
                    rapportColonne.UpdateListeInvUM(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.url:
                    rapportColonne.UpdateListeInvUrl(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.retire:
                    rapportColonne.UpdateListeInvRetire(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.discontinue:
                    rapportColonne.UpdateListeInvDiscontinue(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.produitSolvaria:
                    rapportColonne.UpdateListeInvProduitSolvaria(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.coutPlusProvision:
                    rapportColonne.UpdateListeInvCoutPlusProvision(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.coutPlusProvisionTotal:
                    rapportColonne.UpdateListeInvCoutPlusProvisionTotal(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.epaisseur:
                    rapportColonne.UpdateListeInvEpaisseur(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.poids:
                    rapportColonne.UpdateListeInvPoids(Convert.ToBoolean(e.NewValue));
                    break;
                // The enum member poids_um is paired with UpdateListeInvPoidsUm. Each case must
                // call the update that belongs to its own column, or a different column's setting
                // gets saved.
                case Entites.Usager.RapportColonne.ListeInventaire.poids_um:
                    rapportColonne.UpdateListeInvPoidsUm(Convert.ToBoolean(e.NewValue));
                    break;
                // Of all the cases, only this one also changes the UI: pnlQteVendue is shown or
                // hidden to follow the new check state.
                case Entites.Usager.RapportColonne.ListeInventaire.qteVendue:
                    rapportColonne.UpdateListeInvQteVendue(Convert.ToBoolean(e.NewValue));
                    pnlQteVendue.Visible = Convert.ToBoolean(e.NewValue);
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.emplacementPlancher:
                    rapportColonne.UpdateListeInvEmplacementPlancher(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.typeVente:
                    rapportColonne.UpdateListeInvTypeVente(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.paysOrigine:
                    rapportColonne.UpdateListeInvPaysOrigine(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.fabricant:
                    rapportColonne.UpdateListeInvFabricant(Convert.ToBoolean(e.NewValue));
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.importateur:
                    rapportColonne.UpdateListeInvImportateur(Convert.ToBoolean(e.NewValue));
                    break;
            }
        }
        /*************************************************************************************************************/
        private void qitmExporterExcel_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // DateTime(1, 1, 1) is DateTime.MinValue, the default date value. A date counts as
            // missing if its text box is blank or its Date is that default. Example: From is
            // filled but To is blank, so the message appears and no save dialog opens.
            if (InclutQuantiteVendue() && (string.IsNullOrWhiteSpace(dtpDu.txtDate.Text) || dtpDu.Date == new DateTime(1, 1, 1) ||
                string.IsNullOrWhiteSpace(dtpAu.txtDate.Text) || dtpAu.Date == new DateTime(1, 1, 1)))
            {
                string message;
                // Only the message text depends on the language; the caption "Attention" is the
                // same in both.
                if (Langue.IsAnglais())                
                   message = "You must have entered a period to generate the report with quantity sold. Please enter the desired dates in the \"From\" and \"To\" fields for this purpose.";
                else                
                   message = "Vous devez avoir saisi une période pour générer le rapport avec quantité vendue. Veuillez saisir les dates désirées dans les champs \"Du\" et \"Au\" à cet effet.";

                MessageBox.Show(message, "Attention");
                return;
            }

            // The dialog only picks a path; the Excel document is built only after the user
            // confirms.
            var f = new SaveFileDialog { Filter = "Excel Files | *.xlsx" };

            // Only Cancel (which closing the dialog also returns) stops here; any other result
            // goes on to the export.
            if (f.ShowDialog().Equals(DialogResult.Cancel))
                return;

            // The busy cursor is set before the workbook is built, so it shows during the whole
            // generation. Every later exit path puts Cursors.Default back.
            this.Cursor = Cursors.AppStarting;
            
            // GenererFichierExcel builds the whole workbook in memory before anything is written
            // to disk.
            var wb = GenererFichierExcel();

            try
            {
                // Saving can fail, for example when the target file is open elsewhere. The error
                // text is then shown and the method returns without trying to open the file.
                wb.SaveDocument(f.FileName);
            }
            catch (Exception ex)
            {
                // The cursor is reset before the modal message, so the user does not see a busy
                // cursor while reading the error.
                this.Cursor = Cursors.Default;                
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");

                return;
            }

            try
            {
                // Process.Start with a file path opens it in the application associated with
                // .xlsx. Any failure here is ignored because the file is already saved. The
                // finally block resets the cursor whether or not the launch works.
                Process.Start(f.FileName);
            }
            catch (Exception) { }
            finally
            { this.Cursor = Cursors.Default; }
        }
        /*************************************************************************************************************/
        private void qitmExporterPdf_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Same period check as the Excel export: with quantity sold included, both dates need
            // non-blank text and a non-default Date.
            if (InclutQuantiteVendue() && (string.IsNullOrWhiteSpace(dtpDu.txtDate.Text) || dtpDu.Date == new DateTime(1, 1, 1) ||
                string.IsNullOrWhiteSpace(dtpAu.txtDate.Text) || dtpAu.Date == new DateTime(1, 1, 1)))
            {
                string message;
                if (Langue.IsAnglais())
                    message = "You must have entered a period to generate the report with quantity sold. Please enter the desired dates in the \"From\" and \"To\" fields for this purpose.";
                else
                    message = "Vous devez avoir saisi une période pour générer le rapport avec quantité vendue. Veuillez saisir les dates désirées dans les champs \"Du\" et \"Au\" à cet effet.";

                MessageBox.Show(message, "Attention");
                return;
            }

            // Same flow as the Excel export, but the document is an XtraListeInventaire2 report
            // written as PDF.
            var f = new SaveFileDialog { Filter = "Pdf Files | *.pdf" };

            // Only Cancel aborts; nothing has been generated yet at this point.
            if (f.ShowDialog().Equals(DialogResult.Cancel))
                return;

            // Busy cursor for the product query and report generation below.
            this.Cursor = Cursors.AppStarting;

            // The products for the report come from GetProduitsPourImpression, called here with
            // false, an empty column list and false.
            var produits = GetProduitsPourImpression(false, new List<Entites.Usager.RapportColonne.ListeInventaire>(), false);

            // header is a field kept between exports, so both branches must set the dates. Without
            // the else branch, a period from an earlier export with quantity sold would stay in
            // the header of a later one.
            if (InclutQuantiteVendue())
            {
                // The period printed on the report is the same one the check above required.
                header.FromDate = dtpDu.Date;
                header.ToDate = dtpAu.Date;
            }
            else
            {
                // With no quantity-sold column, the header carries no period at all.
                header.FromDate = null;
                header.ToDate = null;
            }

            // The report receives the header, the columns currently selected
            // (ColonnesSelectionnees()), the products, idSuccursale, and rdnPaysage.Checked as the
            // last argument.
            var report = new Rapports.Inventaire.XtraListeInventaire2(header, ColonnesSelectionnees(), produits, idSuccursale, rdnPaysage.Checked);

            // Builds the report pages in memory before they are exported to the stream.
            report.CreateDocument();

            try
            {
                // FileMode.Create overwrites any existing file at the chosen path. The using block
                // closes the stream before Process.Start, so the viewer can open the finished
                // file.
                using (FileStream fileStream = new FileStream(f.FileName, FileMode.Create, FileAccess.Write))
                {
                    report.ExportToPdf(fileStream);
                }

                // Unlike the Excel path, this launch is inside the main try. If no PDF viewer can
                // start, the catch below shows an error even though the file was already written.
                Process.Start(f.FileName);

                // Reached only when both the export and the launch succeed; the catch restores the
                // cursor in every other case.
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // The cursor is restored first, and then any exception from writing or launching
                // is shown in the user's language.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
            }           
        }
        /*************************************************************************************************************/
        private void lblTrierPar_Click(object sender, EventArgs e)
        {
            // The sort dialog gets the current sortedResult and the enum type whose columns it
            // should offer. That type is ListeInventaire in inventory-list mode and
            // ListeDesTransactions otherwise.
            var trierPar = new frmTrierPar(sortedResult, impression == Impression.listeInventaire ? typeof(Entites.Usager.RapportColonne.ListeInventaire) : typeof(Entites.Usager.RapportColonne.ListeDesTransactions));

            // The dialog is modal, and its DialogResult is not checked.
            trierPar.ShowDialog();

            // sortedResult is always replaced by the dialog's SortedResultUser, whatever button
            // closed it.
            sortedResult = trierPar.SortedResultUser;

            // The label shows the column's display name, then " - ", then the sort order. Column
            // is cast back to the enum that matches the current mode. If impression is neither of
            // the two modes, the label keeps its old text.
            if (impression == Impression.listeInventaire)
                lblTrierPar.Text = Entites.Usager.RapportColonne.ListeInventaireToString((Entites.Usager.RapportColonne.ListeInventaire)sortedResult.Column) + " - " + sortedResult.SortOrderToString();
            else if (impression == Impression.listeDesTransactions)
                lblTrierPar.Text = Entites.Usager.RapportColonne.ListeDesTransactionsToString((Entites.Usager.RapportColonne.ListeDesTransactions)sortedResult.Column) + " - " + sortedResult.SortOrderToString();
        }
        /*************************************************************************************************************/
        protected override void Dispose(bool disposing)
        {
            // components holds the form's designer-created components. It is disposed only on an
            // explicit Dispose call, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base form still releases its own handle and child controls on both paths.
            base.Dispose(disposing);
        }
    }
}
