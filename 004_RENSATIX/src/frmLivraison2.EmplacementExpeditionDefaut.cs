/*
 * Works out the default shipping location for a delivery, fills the cells of the detail grid on
 * demand, and keeps the product and stock labels in step with the selected row. Three modes share
 * the grid, chosen by appelePar: livraison reads rows from lstDetails, while transfertBv and
 * transfertDirect read rows from lstTransferts. GetEmplacementExpeditionDefaut starts from
 * idSuccursale and may replace it with the order's branch and then with that branch's default
 * location for typeLivraisonEnCours. When the form is first shown, it loads its tables or asks for
 * a delivery type. Each change of row selection rereads the order line, product and stock from the
 * database to refresh the labels and dgvInventaire.
 */
#region Importations
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Microsoft.VisualBasic;

using System.Linq;
using RENSATIX.Entites;
#endregion

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    {

        /// <summary>
        /// Permet de retourner l'ID de l'emplacement par défaut en appliquant les règles (emplacement commande/succursale/emplacement succursale) pour la succursale fournit
        /// </summary>
        /// <returns></returns>
        private int GetEmplacementExpeditionDefaut()
        {
            // The result starts as the branch ID and may become a location ID. For example, with
            // idLivraison 0, idSuccursale 3 and order 10 whose branch is 5, a pickup delivery
            // returns 5's EmplacementCueilletteDefaut, say 12. If that value is 0, it returns 5
            // instead.
            int idSuccursalePourEmplacementExpeditionDefaut = idSuccursale;
            // Si on ne sauvegarde pas une livraison déjà existante, et que la succursale passée est valide
            // On redéfini idSuccursalePourEmplacementExpeditionDefaut à la succursale de la commande
            if (idLivraison <= 0 && idSuccursalePourEmplacementExpeditionDefaut > 0)
            {
                // Only a known order can override the branch. If the transaction is missing or its
                // IdSuccursale is not positive, the branch passed in is kept.
                if (idTransac > 0)
                {
                    // The transaction is read from the database on every call, so the order's
                    // current branch always wins over idSuccursale.
                    Entites.Transaction recTrans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac, null, null);
                    if (recTrans != null && recTrans.IdSuccursale > 0) idSuccursalePourEmplacementExpeditionDefaut = recTrans.IdSuccursale;
                }

                // Récupération des paramètres par défaut de la succursale
                Entites.Succursale.ParametreDefaut recParametre = Singleton.GetInstance.GetDatabase.GetSuccursale.GetParametreDefaut(idSuccursalePourEmplacementExpeditionDefaut, null, null);
                // Without a parameter record for the branch, the branch ID itself is returned and
                // no location ID replaces it.
                if (recParametre != null)
                {
                    // Each default only replaces the branch when it is positive, so an unset
                    // default (0) falls back to the branch ID. Any type not listed, such as
                    // annule, also keeps the branch ID.
                    switch (typeLivraisonEnCours)
                    {
                        // A delivery before installation has no case of its own and falls through
                        // to share the ordinary delivery default.
                        case Entites.Livraisons.TypeLivraison.livraisonAvantInstallation:
                        case Entites.Livraisons.TypeLivraison.livraison:
                            // Si on a un emplacement de livraison par défaut
                            if (recParametre.EmplacementLivraisonDefaut > 0)
                                idSuccursalePourEmplacementExpeditionDefaut = recParametre.EmplacementLivraisonDefaut;
                            break;
                        // Later pickups use the pickup default rather than the delivery default.
                        case Entites.Livraisons.TypeLivraison.cueilletteUlterieur:
                            // Si on a un emplacement de cueillette par défaut
                            if (recParametre.EmplacementCueilletteDefaut > 0)
                                idSuccursalePourEmplacementExpeditionDefaut = recParametre.EmplacementCueilletteDefaut;
                            break;
                        // Installations use their own default location.
                        case Entites.Livraisons.TypeLivraison.installation:
                            // Si on a un emplacement d'installation par défaut
                            if (recParametre.EmplacementInstallationDefaut > 0)
                                idSuccursalePourEmplacementExpeditionDefaut = recParametre.EmplacementInstallationDefaut;
                            break;
                    }
                }
            }
            // Si on sauvegarde une livraison déjà existante, et que la succursale passée n'est pas valide
            // On redéfini idSuccursalePourEmplacementExpeditionDefaut à la succursale de la commande
            else if (idSuccursalePourEmplacementExpeditionDefaut <= 0 && idTransac > 0)
            {
                // This branch is reached whenever idSuccursale is not positive and an order
                // exists, whatever the value of idLivraison. An idSuccursale of 0 is thus replaced
                // by the order's branch.
                Entites.Transaction recTrans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac, null, null);
                if (recTrans != null && recTrans.IdSuccursale > 0)
                {
                    // If the transaction or its branch is missing, nothing changes and the
                    // non-positive idSuccursale is returned as is.
                    idSuccursalePourEmplacementExpeditionDefaut = recTrans.IdSuccursale;

                    // Récupération des paramètres par défaut de la succursale
                    Entites.Succursale.ParametreDefaut recParametre = Singleton.GetInstance.GetDatabase.GetSuccursale.GetParametreDefaut(idSuccursalePourEmplacementExpeditionDefaut, null, null);
                    // The same per-type choice as in the first branch follows, applied here to the
                    // order's branch.
                    if (recParametre != null)
                    {
                        switch (typeLivraisonEnCours)
                        {
                            case Entites.Livraisons.TypeLivraison.livraisonAvantInstallation:
                            case Entites.Livraisons.TypeLivraison.livraison:
                                // Si on a un emplacement de livraison par défaut
                                if (recParametre.EmplacementLivraisonDefaut > 0)
                                    idSuccursalePourEmplacementExpeditionDefaut = recParametre.EmplacementLivraisonDefaut;
                                break;
                            case Entites.Livraisons.TypeLivraison.cueilletteUlterieur:
                                // Si on a un emplacement de cueillette par défaut
                                if (recParametre.EmplacementCueilletteDefaut > 0)
                                    idSuccursalePourEmplacementExpeditionDefaut = recParametre.EmplacementCueilletteDefaut;
                                break;
                            case Entites.Livraisons.TypeLivraison.installation:
                                // Si on a un emplacement d'installation par défaut
                                if (recParametre.EmplacementInstallationDefaut > 0)
                                    idSuccursalePourEmplacementExpeditionDefaut = recParametre.EmplacementInstallationDefaut;
                                break;
                        }
                    }
                }
            }

            // If a delivery already exists and idSuccursale is positive, neither branch runs and
            // idSuccursale comes back unchanged. With no valid branch and no order, the returned
            // value is 0 or negative.
            return idSuccursalePourEmplacementExpeditionDefaut;
        }

        /// <summary>
        /// Callback raised when a cell value is needed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvDetail_CellValueNeeded(object sender, System.Windows.Forms.DataGridViewCellValueEventArgs e)
        {
            // The grid runs in virtual mode, so each visible cell asks for its value here by row
            // index and column name. A column not matched below leaves e.Value unset and the cell
            // stays empty.
            if (appelePar == AppelePar.livraison)
            {

                // The grid can ask for a row past the end of the list, for example while the list
                // is being rebuilt, so such rows are skipped to avoid an index exception.
                if (e.RowIndex < 0 || !(e.RowIndex < lstDetails.Count)) return;

                VirtualMode.VmLivraison recLivr = lstDetails[e.RowIndex];

                switch (dgvDetail.Columns[e.ColumnIndex].Name)
                {
                    case "ColLigne":
                        // Only header rows show the line number, so the detail rows under a header
                        // read as belonging to it.
                        if (recLivr.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete) e.Value = recLivr.Ligne;
                        break;
                    case "ColProd":
                        e.Value = recLivr.Produit;
                        break;
                    case "ColDescription":
                        e.Value = recLivr.Description;
                        break;
                    case "ColLivraison":
                        e.Value = recLivr.Livraison;
                        break;
                    case "ColQteCommande":
                        // Because && binds tighter than ||, this means a non-zero quantity and
                        // then either a header that is not split or a detail row of a split line.
                        // The ordered quantity therefore shows on exactly one level: on the header
                        // when the line is not split, and on its detail rows when it is.
                        if (recLivr.QteComm != 0.0M && (recLivr.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete && recLivr.LivraisonVentile == VirtualMode.VmLivraison.Detaille.aucuneVentilation || recLivr.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail && recLivr.LivraisonVentile != VirtualMode.VmLivraison.Detaille.aucuneVentilation))
                            e.Value = string.Format("{0} {1}", Methodes.DecimalToString(recLivr.QteComm ?? 0), recLivr.UM);
                        break;
                    case "ColQteExpedie":
                        // A null or zero shipped quantity leaves the cell blank instead of showing
                        // "0".
                        if (recLivr.QteExp != null && recLivr.QteExp != 0.0M)
                            e.Value = string.Format("{0} {1}", Methodes.DecimalToString(recLivr.QteExp.Value), recLivr.UM);
                        break;
                    case "ColQteALivrer":
                        // The quantity to deliver follows the same rule: blank when null or zero,
                        // otherwise the number followed by the unit, such as "4 pi2".
                        if (recLivr.QteALiv != null && recLivr.QteALiv != 0.0M)
                            e.Value = string.Format("{0} {1}", Methodes.DecimalToString(recLivr.QteALiv.Value), recLivr.UM);
                        break;
                    case "ColLocalisation":
                        e.Value = recLivr.Localisation;
                        break;
                    case "ColFs":
                        e.Value = recLivr.FournService;
                        break;
                    case "ColNote":
                        e.Value = recLivr.VirtualNotes;
                        break;
                    case "ColDate":
                        // Header rows leave the date empty, and detail rows show it in the short
                        // date format of the current culture.
                        if (recLivr.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail)
                            e.Value = recLivr.Date.ToShortDateString();
                        break;
                    case "ColSuccursale":
                        // The branch is shown only on a detail row that is not split.
                        if (recLivr.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail && recLivr.LivraisonVentile == VirtualMode.VmLivraison.Detaille.aucuneVentilation)
                            e.Value = recLivr.Succursale;
                        break;
                    case "ColSupprimer":
                        // The delete icon appears when the delivery list has an entry past index 0
                        // selected, or while a delivery is being created. In any other case the
                        // cell stays empty.
                        if (cmbListeLivraison.SelectedIndex > 0 || (appelePar == AppelePar.livraison && action == Action.creation))
                            e.Value = Properties.Resources.supprimer;
                        break;
                }

            }
            else if (appelePar == AppelePar.transfertBv)
            {

                // In the transfer mode that comes from an order, every row can be deleted, and the
                // product and description show on every row.
                if (e.RowIndex < 0 || !(e.RowIndex < lstTransferts.Count)) return;

                switch (dgvDetail.Columns[e.ColumnIndex].Name)
                {
                    case "ColLigne":
                        // The reference shows only on header rows, and only when it is positive.
                        if (lstTransferts[e.RowIndex].TypeDeLigne == VirtualMode.VmTransfert.TypeLigne.entete && lstTransferts[e.RowIndex].Reference > 0) e.Value = lstTransferts[e.RowIndex].Reference;
                        break;
                    case "ColProd":
                        e.Value = lstTransferts[e.RowIndex].Produit;
                        break;
                    case "ColDescription":
                        e.Value = lstTransferts[e.RowIndex].Description;
                        break;
                    case "ColDepart":
                        e.Value = lstTransferts[e.RowIndex].SActuel;
                        break;
                    case "ColQteCommandeTransfert":
                        if (lstTransferts[e.RowIndex].QteCommande != decimal.Zero) e.Value = string.Format("{0} {1}", Methodes.DecimalToString(lstTransferts[e.RowIndex].QteCommande), lstTransferts[e.RowIndex].UM);
                        break;
                    case "ColTransfere":
                        if (lstTransferts[e.RowIndex].QteTransfere != decimal.Zero) e.Value = string.Format("{0} {1}", Methodes.DecimalToString(lstTransferts[e.RowIndex].QteTransfere), lstTransferts[e.RowIndex].UM);
                        break;
                    case "ColQteATransferer":
                        if (lstTransferts[e.RowIndex].QteATransferer != decimal.Zero) e.Value = string.Format("{0} {1}", Methodes.DecimalToString(lstTransferts[e.RowIndex].QteATransferer), lstTransferts[e.RowIndex].UM);
                        break;
                    case "ColDestination":
                        e.Value = lstTransferts[e.RowIndex].SCible;
                        break;
                    case "ColSupprimer":
                        e.Value = Properties.Resources.supprimer;
                        break;
                }
            }
            else if (appelePar == AppelePar.transfertDirect)
            {
                // In direct transfer mode the product code shows only on headers, and the
                // description follows the interface language.
                if (e.RowIndex < 0 || !(e.RowIndex < lstTransferts.Count)) return;

                switch (dgvDetail.Columns[e.ColumnIndex].Name)
                {
                    case "ColLigne":
                        if (lstTransferts[e.RowIndex].TypeDeLigne == VirtualMode.VmTransfert.TypeLigne.entete && lstTransferts[e.RowIndex].Reference > 0) e.Value = lstTransferts[e.RowIndex].Reference;
                        break;
                    case "ColProd":
                        if (lstTransferts[e.RowIndex].TypeDeLigne == VirtualMode.VmTransfert.TypeLigne.entete) e.Value = lstTransferts[e.RowIndex].Produit;
                        break;
                    case "ColDescription":
                        // The English description is used when the interface is in English, and
                        // the French one otherwise.
                        if (Langue.IsAnglais()) e.Value = lstTransferts[e.RowIndex].DescriptionAn;
                        else e.Value = lstTransferts[e.RowIndex].Description;
                        break;
                    case "ColDepart":
                        e.Value = lstTransferts[e.RowIndex].SActuel;
                        break;
                    case "ColQteCommandeTransfert":
                        // The ordered quantity has meaning only for a row tied to an order line. A
                        // free row, with IdLigneTransaction of 0, leaves this cell blank.
                        if (lstTransferts[e.RowIndex].IdLigneTransaction > 0 && lstTransferts[e.RowIndex].QteCommande != decimal.Zero) e.Value = string.Format("{0} {1}", Methodes.DecimalToString(lstTransferts[e.RowIndex].QteCommande), lstTransferts[e.RowIndex].UM);
                        break;
                    case "ColTransfere":
                        if (lstTransferts[e.RowIndex].QteTransfere != decimal.Zero) e.Value = string.Format("{0} {1}", Methodes.DecimalToString(lstTransferts[e.RowIndex].QteTransfere), lstTransferts[e.RowIndex].UM);
                        break;
                    case "ColQteATransferer":
                        // The quantity to transfer is shown under the same rule as the ordered
                        // quantity: only on order-linked rows with a non-zero value.
                        if (lstTransferts[e.RowIndex].IdLigneTransaction > 0 && lstTransferts[e.RowIndex].QteATransferer != decimal.Zero) e.Value = string.Format("{0} {1}", Methodes.DecimalToString(lstTransferts[e.RowIndex].QteATransferer), lstTransferts[e.RowIndex].UM);
                        break;
                    case "ColDestination":
                        e.Value = lstTransferts[e.RowIndex].SCible;
                        break;
                    case "ColSupprimer":
                        e.Value = Properties.Resources.supprimer;
                        break;
                }
            }
        }

        /// <summary>
        /// Occurs after the form has been displayed for the first time.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmLivraison2_Shown(object sender, EventArgs e)
        {
            // The form is painted before the slower loading below. Loading depends on the mode:
            // editing a delivery with nothing selected picks entry 0 of the list, and creating a
            // delivery fills the table. An order transfer always fills the transfer table, and a
            // direct transfer fills it only when creating with a non-empty list.
            this.Refresh();
            //Affichage des details
            if (appelePar == AppelePar.livraison && action == Action.modification && cmbListeLivraison.SelectedIndex == -1)
                cmbListeLivraison.SelectedIndex = 0;
            else if (appelePar == AppelePar.livraison && action == Action.creation)
            {
                // After the table is filled, ChoixLivraison is called again for as long as it
                // returns annule, so creation cannot go on without a delivery type.
                RemplirTbl(false);
                // On appelle la fenêtre de sélection du type de bon
                while (ChoixLivraison() == Entites.Livraisons.TypeLivraison.annule) ;
            }
            else if ((appelePar == AppelePar.transfertBv) || (appelePar == AppelePar.transfertDirect && action == Action.creation && lstTransferts != null && lstTransferts.Count > 0))
                RemplirTblTransfert();
        }



        /// <summary>
        /// This event is raised when the MenuItem is activated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Closes the form directly, and this handler saves nothing.
            base.Close();
        }

        /// <summary>
        /// Occurs after selection in the datagrid has changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvDetail_SelectionChanged(object sender, EventArgs e)
        {
            // While loading, or when no row is selected, the labels are cleared. dgvInventaire is
            // left as it was.
            if (chargement || dgvDetail.SelectedRows.Count <= 0)
            {
                lblLongueur.ResetText();
                lblLargeur.ResetText();
                lblPiedCarreTotal.ResetText();
                lblNbreUnite.ResetText();
                lblLibellePiedCarreTotal.ResetText();        
            }
            else if (appelePar == AppelePar.livraison || appelePar == AppelePar.transfertBv)
            {
                #region Livraison ou TransfertBV
                // A split delivery row returns early, so the labels keep the values of the row
                // selected before it. The selected grid row index is used directly as the index
                // into lstDetails.
                if (appelePar == AppelePar.livraison && lstDetails[dgvDetail.SelectedRows[0].Index].LivraisonVentile != VirtualMode.VmLivraison.Detaille.aucuneVentilation) return;

                Entites.Transaction.Detail detail = null;
                // Both modes look up the order line behind the selected row, to get its product
                // and stock IDs.
                if (appelePar == AppelePar.livraison) detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(lstDetails[dgvDetail.SelectedRows[0].Index].IdLigneTransaction);
                else if (appelePar == AppelePar.transfertBv) detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(lstTransferts[dgvDetail.SelectedRows[0].Index].IdLigneTransaction);
                // An early return here, or on the null check below, keeps the labels of the
                // previous selection.
                if (detail == null) return;

                // Rafraichit les champs de l'inventaire
                if (detail.IdStock == null || detail.IdProduit == null) return;

                // Both modes show the stock inventory the same way, keyed by the stock ID of the
                // order line.
                if (appelePar == AppelePar.livraison) Entites.Stock.AfficherInventaire(dgvInventaire, (int)detail.IdStock, -1);
                else if (appelePar == AppelePar.transfertBv) Entites.Stock.AfficherInventaire(dgvInventaire, (int)detail.IdStock, -1);

                // Length and width are shown with two decimals, using the "N2" format.
                Entites.Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId((int)detail.IdProduit);
                if (prod != null)
                {
                    lblLongueur.Text = prod.Longueur.ToString("N2");
                    lblLargeur.Text = prod.Largeur.ToString("N2");
                    // The unit comes from the in-memory LstMesures list, not from the database,
                    // and gives a label such as "<code> total". If no unit matches, the label
                    // keeps its former text.
                    Entites.Mesure unite = Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure);
                    if (unite != null)
                        lblLibellePiedCarreTotal.Text = unite.Code + " total";
                }
                else
                {
                    lblLongueur.ResetText();
                    lblLargeur.ResetText();
                }
                // The stock is read again by ID to show its unit count and total content.
                Entites.Stock inventaire = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId((int)detail.IdStock);
                if (inventaire != null)
                {
                    lblNbreUnite.Text = Methodes.DecimalToString(inventaire.NbreUnite);
                    lblPiedCarreTotal.Text = Methodes.DecimalToString(inventaire.ContenantTotal);
                }
                else
                {
                    lblNbreUnite.ResetText();
                    lblPiedCarreTotal.ResetText();
                    // Without stock, the total label's caption is cleared as well, even when a
                    // product was found.
                    lblLibellePiedCarreTotal.ResetText();
                }
                #endregion
            }
            else if (appelePar == AppelePar.transfertDirect)
            {
                // Product and stock start out null, so a lookup that fails falls through to the
                // clearing branches below.
                Entites.Produit produit = null;
                Entites.Stock stock = null;

                // A line tied to an order takes its product and stock from the order line. A free
                // line uses its own IdProduit and IdStock. In the order case, a missing detail or
                // ID leaves the matching product or stock empty.
                if (lstTransferts[dgvDetail.SelectedRows[0].Index].IdLigneTransaction > 0)
                {
                    Entites.Transaction.Detail detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(lstTransferts[dgvDetail.SelectedRows[0].Index].IdLigneTransaction);
                    if (detail != null && detail.IdProduit != null) produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId((int)detail.IdProduit);
                    if (detail != null && detail.IdStock != null) stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId((int)detail.IdStock);
                }
                else
                {
                    produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(lstTransferts[dgvDetail.SelectedRows[0].Index].IdProduit);
                    stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(lstTransferts[dgvDetail.SelectedRows[0].Index].IdStock);
                }

                // The product labels follow the same rules as in the delivery mode.
                if (produit != null)
                {
                    lblLongueur.Text = produit.Longueur.ToString("N2");
                    lblLargeur.Text = produit.Largeur.ToString("N2");
                    Entites.Mesure unite = Singleton.GetInstance.LstMesures.Find(m => m.Id == produit.uniteMesure);
                    if (unite != null)
                        lblLibellePiedCarreTotal.Text = unite.Code + " total";
                }
                else
                {
                    lblLongueur.ResetText();
                    lblLargeur.ResetText();
                }

                // Here the inventory grid refreshes only when a stock is found. With no stock,
                // dgvInventaire keeps showing the previous row's inventory.
                if (stock != null)
                {
                    lblNbreUnite.Text = Methodes.DecimalToString(stock.NbreUnite);
                    lblPiedCarreTotal.Text = Methodes.DecimalToString(stock.ContenantTotal);
                    // The stock record's own id keys the inventory grid. This works both for
                    // order-linked rows and for free rows.
                    Entites.Stock.AfficherInventaire(dgvInventaire, stock.id, -1);
                }
                else
                {
                    lblNbreUnite.ResetText();
                    lblPiedCarreTotal.ResetText();
                    lblLibellePiedCarreTotal.ResetText();
                }
            }
        }
    }
}
