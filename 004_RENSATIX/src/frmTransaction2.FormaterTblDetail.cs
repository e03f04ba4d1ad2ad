/*
 * Decides, row by row, which action cells each detail line of the transaction offers in the
 * dgvDetail grid, and colours the rows. Each grid row is read together with the lstDetail entry at
 * the same index. The choice depends on the line type and on the type of transactionEnCours. An
 * action is removed by putting a new DataGridViewTextBoxCell in its place, and it is offered by
 * clearing ReadOnly, so later steps for the same row override earlier ones. For item lines of a
 * bonDeVente, the statuses computed by DeterminerStatut feed a switch that sets each action, and
 * lines of the given ensemble then copy the ensemble row's boolean values. Along the way the
 * method also writes back into the lstDetail entries: statuses, status text, the truck-inventory
 * flag and the action flags.
 */
using ClosedXML.Excel;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Xsl;
using SC = System.Reflection;
using SD = System.Drawing;
using SDI = DevExpress.Utils.Drawing;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        #region REGION Formatage des listes du détail
        /// <summary>
        /// Runs over every grid row and treats it by kind: blank row, item row (detail, forfaitaire
        /// or ensemble), group title or total, or note. The MySqlCommand is passed to the status
        /// and fabrication-procedure lookups. param is only used to build the status text of
        /// ensemble lines. idtransactionensemble selects which ensemble's detail lines copy their
        /// action values from the ensemble row. loadfromDB only decides whether an already-set
        /// measure flag is locked.
        /// </summary>
        private void FormaterTblDetail2(MySqlCommand commande, Parametre param,int idtransactionensemble, bool loadfromDB)
        {
            // The index is declared outside the loop because the lambdas given to Find and Count
            // read lstDetail[i]. Those run at once, inside the call, so they see the current row.
            int i;
            // Counts item rows only. Blank, group and note rows do not advance it, so the
            // alternate shading at the end of the item branch follows items rather than grid rows.
            int CompteurDesignationDetail = 0;
            List<Entites.Categories.ProcedeFabricationDefaut> lstprocfab = new List<Entites.Categories.ProcedeFabricationDefaut>();
            // The default fabrication procedures are fetched once, before the loop. When the
            // fabrication module is inactive the list stays empty, so the category test in the
            // fabrication rule can never succeed and only ProcedesAFabriquer can enable that
            // action.
            if (Singleton.GetInstance.GetModuleFabricationActif) lstprocfab = Singleton.GetInstance.GetDatabase2.GetCategorie.GetLstProcedeFabricationDefaut(commande);


            // The bound is the grid's row count, while every step indexes lstDetail[i]. lstDetail
            // must hold at least as many entries as there are rows, and entry i must describe grid
            // row i.
            for (i = 0; i < dgvDetail.RowCount; i++)
            {
                // For any transaction other than a soumission, the invoice action is replaced by a
                // plain text cell on every row, before any other rule is applied.
                if (transactionEnCours.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.soumission)
                    dgvDetail.Rows[i].Cells["ColFacturer"] = new DataGridViewTextBoxCell();


                // A row counts as blank when its description is null or whitespace and its sold
                // quantity is null. This test comes before the type checks, so a blank row of any
                // type is handled here.
                if (string.IsNullOrWhiteSpace(lstDetail[i].Description) && lstDetail[i].QteVendue == null)
                {
                    // Blank rows never offer measuring, but their line number stays editable.
                    dgvDetail.Rows[i].Cells["ColMesurer"] = new DataGridViewTextBoxCell();
                    dgvDetail.Rows[i].Cells["ColLigne"].ReadOnly = false;

                    //si c'est une soumission on affiche uniquement le ligne  et le bouton pour mesurer
                    if (transactionEnCours.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.soumission)
                    {
                        dgvDetail.Rows[i].Cells["ColCommander"] = new DataGridViewTextBoxCell();
                        dgvDetail.Rows[i].Cells["ColFabrication"] = new DataGridViewTextBoxCell();
                        dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                        dgvDetail.Rows[i].Cells["ColCommandeFS"] = new DataGridViewTextBoxCell();
                        dgvDetail.Rows[i].Cells["ColTransfert"] = new DataGridViewTextBoxCell();
                    }
                    //changement de couleur 
                    foreach (DataGridViewCell c in dgvDetail.Rows[i].Cells)
                    {
                        // Blank rows get a fixed highlight background. The alternate shading
                        // further down only runs for item rows, so this colour stays.
                        c.Style.BackColor = SystemColors.ButtonHighlight;
                    }
                    if (lstDetail[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.finensemble)
                    {
                        // A blank end-of-ensemble row gets a 1-pixel divider under it, which marks
                        // the end of the assembly block.
                        dgvDetail.Rows[i].DividerHeight = 1;
                    }
                }
                else if (lstDetail[i].TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail || lstDetail[i].TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.forfaitaire || lstDetail[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble)
                {
                    // A detail line that belongs to an ensemble has its line number locked.
                    // Standalone details, forfaitaire lines and ensemble lines keep it editable.
                    if(lstDetail[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && lstDetail[i].IdTransactionEnsemble.HasValue)
                    {
                        dgvDetail.Rows[i].Cells["ColLigne"].ReadOnly = true;
                    }
                    else
                        dgvDetail.Rows[i].Cells["ColLigne"].ReadOnly = false;

                    // The truck-inventory flag is recomputed on every pass. It is set only for
                    // detail lines that have at least one truck inventory entry for the same line
                    // id that the seller has not processed. A null or empty list clears it.
                    if (lstDetail[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && lstInventaireCamionDtl != null && lstInventaireCamionDtl.Count > 0 && lstInventaireCamionDtl.Find(d => d.IdLigneTransaction == lstDetail[i].IdLigneTransaction && !d.TraiteParVendeur) != null)
                    {
                        lstDetail[i].InventaireCamionNonConfirme = true;
                    }
                    else
                    {
                        lstDetail[i].InventaireCamionNonConfirme = false;
                    }
                    //si c'est une soumission on affiche le détail avec les boutons pour mesurer
                    //et créer une commande
                    if (lstDetail[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble)
                    {
                        // Ensemble lines first unlock every action cell. The status rules below
                        // may still replace some of these cells with text cells.
                        dgvDetail.Rows[i].Cells["ColCommandeFS"].ReadOnly = false;
                        dgvDetail.Rows[i].Cells["ColFabrication"].ReadOnly = false;
                        dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                        dgvDetail.Rows[i].Cells["ColMesurer"].ReadOnly = false;
                        dgvDetail.Rows[i].Cells["ColFacturer"].ReadOnly = false;
                        dgvDetail.Rows[i].Cells["ColCommander"].ReadOnly = false;
                        dgvDetail.Rows[i].Cells["ColTransfert"].ReadOnly = false;
                    }

                    // Statuses and action rules apply only outside soumissions. For a soumission,
                    // the item row only gets its measure cell unlocked.
                    if (transactionEnCours.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.soumission)
                    {
                        if (lstDetail[i].TypeLigne != Entites.Transaction.Detail.TypeDeLigne.ensemble)
                        {
                            // Non-ensemble lines compute their status list from the transaction
                            // data through the MySqlCommand. The list can hold several statuses.
                            lstDetail[i].StatutEnCours = lstDetail[i].DeterminerStatut(commande);
                        }
                        else
                        {
                            // Ensemble lines build their status text directly and get an empty
                            // status list. Neither text branch below then overwrites that text,
                            // and the status switch never runs for them.
                            lstDetail[i].StrStatut = GetStatutEnsembleDtl(lstDetail[i], param);
                            lstDetail[i].StatutEnCours = new List<Entites.Transaction.Detail.Statut>();
                        }


                        // With more than one status the text becomes a generic "multiple" label in
                        // the current language. With exactly one, it is that status's own text.
                        // With none, the existing text is kept.
                        if (lstDetail[i].StatutEnCours.Count > 1)
                        {
                            if (Langue.IsAnglais()) lstDetail[i].StrStatut = "Multiple status";
                            else lstDetail[i].StrStatut = "Statut multiple";
                        }
                        else if (lstDetail[i].StatutEnCours.Count == 1)
                        {
                            lstDetail[i].StrStatut = Entites.Transaction.Detail.StatutToString(lstDetail[i].StatutEnCours[0]);
                        }


                        //pour les soumission on montre pas les boutons fabrications
                        if ((lstDetail[i].Categorie == null && lstDetail[i].TypeLigne!=Entites.Transaction.Detail.TypeDeLigne.ensemble) || (lstDetail[i].Categorie != null && lstDetail[i].Categorie.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.installation))
                            dgvDetail.Rows[i].Cells["ColCommandeFS"] = new DataGridViewTextBoxCell();
                        else dgvDetail.Rows[i].Cells["ColCommandeFS"].ReadOnly = false;


                        // The supplier-service action is also removed once the amount paid covers
                        // the cost: a positive paid amount at or above QteVendue × Cout rounded to
                        // cents, with a null factor counting as 0. Example: 4 × 2.50 = 10.00, so
                        // paying 10.00 removes the action while 9.99 keeps it. When the paid
                        // amount is 0 or null, the action is never removed by this rule.
                        if (lstDetail[i].PayeCommandeFS.HasValue && lstDetail[i].PayeCommandeFS.Value >0 && lstDetail[i].PayeCommandeFS.Value >= Math.Round((lstDetail[i].QteVendue ?? 0) * (lstDetail[i].Cout ?? 0), 2, MidpointRounding.AwayFromZero))
                        {
                            dgvDetail.Rows[i].Cells["ColCommandeFS"] = new DataGridViewTextBoxCell();
                            dgvDetail.Rows[i].Cells["ColCommandeFS"].ReadOnly = true;
                        }

                        //Pour les soumissions on montre pas les boutons Livrer
                        if (lstDetail[i].InstallationDetaille && lstDetail[i].QteLivrerRestante.HasValue && lstDetail[i].QteLivrerRestante.Value <= 0)
                        {
                            // For detailed installation lines with nothing left to deliver, the
                            // deliver action is removed. A null remaining quantity leaves it in
                            // place.
                            dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                            dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = true;
                        }

                        //on ne montre pas ces colonnes si c'est une commande/recu, car ces colonnes ne sont plus utiles à l'étape fournisseur
                        if (lstDetail[i].TypeLigne != Entites.Transaction.Detail.TypeDeLigne.ensemble)
                        {
                            // Transfer rule. With no positive reserve and the reserve not ignored,
                            // the transfer action is removed. With a positive reserve, or when the
                            // reserve is ignored, it stays editable. When the stock is reserved
                            // elsewhere, the cell is painted in the textbox colour.
                            if (!lstDetail[i].IgnorerLaReserve && (!lstDetail[i].QteReserve.HasValue || lstDetail[i].QteReserve <= 0))
                            {
                                dgvDetail.Rows[i].Cells["ColTransfert"] = new DataGridViewTextBoxCell();
                            }
                            else if (lstDetail[i].QteReserve.HasValue && lstDetail[i].QteReserve > 0)
                            {
                                dgvDetail.Rows[i].Cells["ColTransfert"].ReadOnly = false;
                                // This colour is the one the alternate shading skips, so a
                                // reserved-elsewhere transfer cell keeps it on shaded rows.
                                if (lstDetail[i].ReserveAilleurs) dgvDetail.Rows[i].Cells["ColTransfert"].Style.BackColor = Util.GetCouleurTextbox;
                            }
                            else if (lstDetail[i].IgnorerLaReserve)
                            {
                                dgvDetail.Rows[i].Cells["ColTransfert"].ReadOnly = false;
                                if (lstDetail[i].ReserveAilleurs) dgvDetail.Rows[i].Cells["ColTransfert"].Style.BackColor = Util.GetCouleurTextbox;
                            }


                            // Fabrication is offered only when three things hold. There must be
                            // something to fabricate: either ProcedesAFabriquer text, or a product
                            // whose category has a default procedure. Fabrication must not be
                            // finished. The sold quantity must be non-zero, with null counting as
                            // 0. Otherwise the action is replaced by a locked text cell.
                            if ((!string.IsNullOrWhiteSpace(lstDetail[i].ProcedesAFabriquer) || (lstDetail[i].IdProduit.HasValue && lstDetail[i].Categorie != null && lstprocfab.Count(c => c.IdCategorie == lstDetail[i].Categorie.IdCategorie) > 0))
                                && !lstDetail[i].FabricationTerminee && lstDetail[i].QteVendue.GetValueOrDefault() != 0)
                            {
                                dgvDetail.Rows[i].Cells["ColFabrication"].ReadOnly = false;
                            }
                            else
                            {
                                dgvDetail.Rows[i].Cells["ColFabrication"] = new DataGridViewTextBoxCell();
                                dgvDetail.Rows[i].Cells["ColFabrication"].ReadOnly = true;
                            }

                            // Only a bonDeVente runs the status switch. Other non-soumission types
                            // lose the measure, order, deliver and fabrication actions on their
                            // detail lines.
                            if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente)
                            {
                                // Each status in the list applies its own rules in turn, so for a
                                // cell touched by several statuses the last one wins. A cell
                                // already turned into a text cell stays one even if a later status
                                // clears ReadOnly. The only exception is the deliver cell in the
                                // reserve/in-stock case, which rebuilds a checkbox.
                                foreach (Entites.Transaction.Detail.Statut str in lstDetail[i].StatutEnCours)
                                {
                                    switch (str)
                                    {
                                        // A line in fabrication, or waiting for fabrication
                                        // approval, loses fabrication, deliver and measure.
                                        // Ordering stays possible only when the category manages
                                        // inventory and the sold quantity exceeds shipped plus
                                        // reserved (nulls count as 0). Example: sold 10, shipped
                                        // 4, reserved 3 gives 10 > 7, so the order action stays.
                                        // With reserved 6 it is removed.
                                        case Entites.Transaction.Detail.Statut.enfabrication:
                                        case Entites.Transaction.Detail.Statut.enAttenteApprobationFabrication:
                                            dgvDetail.Rows[i].Cells["ColFabrication"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColCommander"].ReadOnly = false;
                                            dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColMesurer"] = new DataGridViewTextBoxCell();

                                            dgvDetail.Rows[i].Cells["ColFabrication"].ReadOnly = true;
                                            if (lstDetail[i].Categorie != null && lstDetail[i].Categorie.AucuneIncidenceEnInv != RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire && lstDetail[i].QteVendue.GetValueOrDefault() > (lstDetail[i].QteExpedie.GetValueOrDefault() + lstDetail[i].QteReserve.GetValueOrDefault()))
                                            {
                                                dgvDetail.Rows[i].Cells["ColCommander"].ReadOnly = false;
                                            }
                                            else
                                            {
                                                dgvDetail.Rows[i].Cells["ColCommander"] = new DataGridViewTextBoxCell();
                                            }
                                            break;
                                        // When the line is reserved at the supplier or out of
                                        // stock, only measuring stays. Ordering and delivery are
                                        // removed.
                                        case Entites.Transaction.Detail.Statut.reserveChezFournisseur:
                                        case Entites.Transaction.Detail.Statut.enRupture:
                                            dgvDetail.Rows[i].Cells["ColMesurer"].ReadOnly = false;
                                            dgvDetail.Rows[i].Cells["ColCommander"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                                            break;
                                        // Lines managed by control keep only delivery. The
                                        // supplier-service order, measure and order actions are
                                        // removed.
                                        case Entites.Transaction.Detail.Statut.insGereParControle:
                                            dgvDetail.Rows[i].Cells["ColCommandeFS"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColMesurer"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColCommander"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColCommandeFS"].ReadOnly = true;
                                            dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            break;
                                        // Lines with no inventory impact, or a partial
                                        // installation slip issued, or detailed installation, can
                                        // still be delivered. Measuring and ordering are removed.
                                        case Entites.Transaction.Detail.Statut.aucuneIncidenceEnInventaire:
                                        case Entites.Transaction.Detail.Statut.blPEmisIns:
                                        case Entites.Transaction.Detail.Statut.installationDetaille:
                                            dgvDetail.Rows[i].Cells["ColMesurer"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColCommander"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            break;
                                        case Entites.Transaction.Detail.Statut.pFacturer:
                                            dgvDetail.Rows[i].Cells["ColMesurer"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColCommander"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            // For a line waiting to be invoiced, delivery stays
                                            // only with a positive reserve. Otherwise the cell
                                            // just unlocked is replaced by a locked text cell.
                                            if (!lstDetail[i].QteReserve.HasValue || lstDetail[i].QteReserve <= 0)
                                            {
                                                dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                                                dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = true;
                                            }
                                            break;
                                        case Entites.Transaction.Detail.Statut.blEmis:
                                        case Entites.Transaction.Detail.Statut.retourne:
                                        case Entites.Transaction.Detail.Statut.facture:
                                        case Entites.Transaction.Detail.Statut.crediter:
                                        case Entites.Transaction.Detail.Statut.expedie:
                                        case Entites.Transaction.Detail.Statut.complete:
                                            dgvDetail.Rows[i].Cells["ColMesurer"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColCommander"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                                            break;
                                        // A line to be ordered has its Commander flag set on the
                                        // entity itself, not only in the grid. Delivery is allowed
                                        // with a positive reserve, or for a category outside
                                        // inventory management. Otherwise the deliver action is
                                        // removed.
                                        case Entites.Transaction.Detail.Statut.aCommander:
                                            lstDetail[i].Commander = true;
                                            dgvDetail.Rows[i].Cells["ColCommander"].ReadOnly = false;
                                            if (lstDetail[i].QteReserve.HasValue && lstDetail[i].QteReserve.Value > 0)
                                                dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            else if (lstDetail[i].Categorie != null && lstDetail[i].Categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                                                dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            else
                                                dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColMesurer"] = new DataGridViewTextBoxCell();
                                            break;
                                        // Same order flag and delivery rule as a line to be
                                        // ordered, but the reserve is not considered, and
                                        // measuring stays available.
                                        case Entites.Transaction.Detail.Statut.aReserveChezFournisseur:
                                        case Entites.Transaction.Detail.Statut.qteConfirme:
                                            lstDetail[i].Commander = true;
                                            if (lstDetail[i].Categorie != null && lstDetail[i].Categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                                                dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            else
                                                dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColCommander"].ReadOnly = false;
                                            dgvDetail.Rows[i].Cells["ColMesurer"].ReadOnly = false;
                                            break;
                                        case Entites.Transaction.Detail.Statut.enAttente:
                                            if (lstDetail[i].Categorie != null && lstDetail[i].Categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                                                dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            else
                                                dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColCommander"].ReadOnly = false;
                                            dgvDetail.Rows[i].Cells["ColMesurer"].ReadOnly = false;
                                            // A waiting line with a stock record lets the user
                                            // edit the reserved quantity.
                                            if (lstDetail[i].IdStock.HasValue && lstDetail[i].IdStock.Value > 0)
                                                dgvDetail.Rows[i].Cells["ColQteReserve"].ReadOnly = false;
                                            break;
                                        case Entites.Transaction.Detail.Statut.aTransferer:
                                            if (lstDetail[i].Categorie != null && lstDetail[i].Categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                                                dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            else
                                                dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColCommander"].ReadOnly = false;
                                            dgvDetail.Rows[i].Cells["ColMesurer"].ReadOnly = false;
                                            break;
                                        // Reserved and in-stock or on-order statuses remove
                                        // ordering and keep delivery and measuring.
                                        case Entites.Transaction.Detail.Statut.reserveEnInv:
                                        case Entites.Transaction.Detail.Statut.reserveEnComm:
                                        case Entites.Transaction.Detail.Statut.reserveEnTrans:
                                        case Entites.Transaction.Detail.Statut.enInventaire:
                                        case Entites.Transaction.Detail.Statut.enCommande:
                                        case Entites.Transaction.Detail.Statut.pEnInventaire:
                                        case Entites.Transaction.Detail.Statut.pEnCommande:
                                            dgvDetail.Rows[i].Cells["ColCommander"] = new DataGridViewTextBoxCell();
                                            // An earlier rule or an earlier status may have turned
                                            // the deliver cell into a text cell. It is rebuilt as
                                            // a checkbox here so that delivery can be offered
                                            // again.
                                            if (dgvDetail.Rows[i].Cells["ColLivrer"].GetType() != typeof(DataGridViewCheckBoxCell))
                                                dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewCheckBoxCell();
                                            dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            dgvDetail.Rows[i].Cells["ColMesurer"].ReadOnly = false;
                                            // The reserved quantity becomes editable only for the
                                            // three reserve statuses, and only when the line has a
                                            // stock id above 0.
                                            if (lstDetail[i].IdStock.HasValue && lstDetail[i].IdStock.Value > 0 &&
                                                (str == Entites.Transaction.Detail.Statut.reserveEnComm || str == Entites.Transaction.Detail.Statut.reserveEnInv ||
                                                str == Entites.Transaction.Detail.Statut.reserveEnTrans))
                                                dgvDetail.Rows[i].Cells["ColQteReserve"].ReadOnly = false;
                                            break;
                                        case Entites.Transaction.Detail.Statut.commande:
                                        case Entites.Transaction.Detail.Statut.recu:
                                        case Entites.Transaction.Detail.Statut.pRecu:
                                        case Entites.Transaction.Detail.Statut.avisera:
                                        case Entites.Transaction.Detail.Statut.backorder:
                                            dgvDetail.Rows[i].Cells["ColMesurer"] = new DataGridViewTextBoxCell();
                                            dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            // Ordered, received, partly received, to-be-advised
                                            // and backorder lines keep delivery. Ordering is
                                            // offered again only for inventory-managed categories
                                            // whose sold quantity still exceeds shipped plus
                                            // reserved.
                                            if (lstDetail[i].Categorie != null && lstDetail[i].Categorie.AucuneIncidenceEnInv != RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire && lstDetail[i].QteVendue.GetValueOrDefault() > (lstDetail[i].QteExpedie.GetValueOrDefault() + lstDetail[i].QteReserve.GetValueOrDefault()))
                                            {
                                                dgvDetail.Rows[i].Cells["ColCommander"].ReadOnly = false;
                                            }
                                            else
                                            {
                                                dgvDetail.Rows[i].Cells["ColCommander"] = new DataGridViewTextBoxCell();
                                            }
                                            break;
                                        case Entites.Transaction.Detail.Statut.blPEmis:
                                            dgvDetail.Rows[i].Cells["ColMesurer"] = new DataGridViewTextBoxCell();
                                            // With a partial delivery slip issued, service-ordered
                                            // and non-inventory categories keep both order and
                                            // deliver. Otherwise, with no positive reserve, only
                                            // ordering stays. With a reserve that does not yet
                                            // cover what is sold (inventory-managed category),
                                            // both stay. In the remaining cases, such as when
                                            // shipped plus reserved already covers the sale, only
                                            // delivery stays.
                                            if (lstDetail[i].Categorie != null && (lstDetail[i].Categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.serviceCommandee
                                                || lstDetail[i].Categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
                                            {
                                                dgvDetail.Rows[i].Cells["ColCommander"].ReadOnly = false;
                                                dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            }
                                            else if (!lstDetail[i].QteReserve.HasValue || lstDetail[i].QteReserve.Value <= 0)
                                            {
                                                // No reserve: nothing is held to deliver, so only
                                                // ordering is offered.
                                                dgvDetail.Rows[i].Cells["ColCommander"].ReadOnly = false;
                                                dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                                            }
                                            else if (lstDetail[i].QteReserve.HasValue && lstDetail[i].QteReserve.Value > 0 && lstDetail[i].Categorie != null && lstDetail[i].Categorie.AucuneIncidenceEnInv != RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire && lstDetail[i].QteVendue.GetValueOrDefault() > (lstDetail[i].QteExpedie.GetValueOrDefault() + lstDetail[i].QteReserve.GetValueOrDefault()))
                                            {
                                                // Example: sold 10, shipped 2, reserved 5 gives 10 >
                                                // 7, so both order and deliver are offered.
                                                dgvDetail.Rows[i].Cells["ColCommander"].ReadOnly = false;
                                                dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            }
                                            else
                                            {
                                                dgvDetail.Rows[i].Cells["ColCommander"] = new DataGridViewTextBoxCell();
                                                dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            }
                                            break;
                                        // Partly shipped, partly or fully complete, and
                                        // ready-to-leave statuses. Measuring is removed, and the
                                        // quantities decide the rest.
                                        case Entites.Transaction.Detail.Statut.Pexpedie:
                                        case Entites.Transaction.Detail.Statut.pComplete:
                                        case Entites.Transaction.Detail.Statut.pPretAPartir:
                                        case Entites.Transaction.Detail.Statut.pretAPartir:
                                            dgvDetail.Rows[i].Cells["ColMesurer"] = new DataGridViewTextBoxCell();
                                            // A null shipped or sold quantity counts as zero here.
                                            // When everything sold has shipped, both order and
                                            // deliver are removed.
                                            if (lstDetail[i].QteExpedie.GetValueOrDefault() >= lstDetail[i].QteVendue.GetValueOrDefault())
                                            {
                                                dgvDetail.Rows[i].Cells["ColCommander"] = new DataGridViewTextBoxCell();
                                                dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                                            }
                                            else if ((!lstDetail[i].QteReserve.HasValue || lstDetail[i].QteReserve.Value <= 0) && !lstDetail[i].IgnorerLaReserve)
                                            {
                                                // No reserve and the reserve not ignored: ordering
                                                // stays. Delivery is kept only for a category
                                                // outside inventory management.
                                                dgvDetail.Rows[i].Cells["ColCommander"].ReadOnly = false;
                                                if (lstDetail[i].Categorie != null && lstDetail[i].Categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                                                    dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                                else
                                                    dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                                            }
                                            else if (lstDetail[i].QteReserve.HasValue && lstDetail[i].QteReserve.Value > 0 && lstDetail[i].Categorie != null && lstDetail[i].Categorie.AucuneIncidenceEnInv != RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire && lstDetail[i].QteVendue > (lstDetail[i].QteExpedie + lstDetail[i].QteReserve))
                                            {
                                                // Unlike the similar checks above, this comparison
                                                // uses the raw nullable quantities. If sold, shipped
                                                // or reserved is null, the lifted comparison is
                                                // false and the line falls to the last branch, where
                                                // only delivery stays.
                                                dgvDetail.Rows[i].Cells["ColCommander"].ReadOnly = false;
                                                dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            }
                                            else
                                            {
                                                dgvDetail.Rows[i].Cells["ColCommander"] = new DataGridViewTextBoxCell();
                                                dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            }
                                            break;
                                        // Lines in transfer, whether received, partly received or
                                        // still in progress, keep measure, order and deliver
                                        // editable.
                                        case Entites.Transaction.Detail.Statut.transfertEnCours:
                                        case Entites.Transaction.Detail.Statut.transfertRecu:
                                        case Entites.Transaction.Detail.Statut.transfertPRecu:
                                            dgvDetail.Rows[i].Cells["ColMesurer"].ReadOnly = false;
                                            dgvDetail.Rows[i].Cells["ColCommander"].ReadOnly = false;
                                            dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            break;
                                        // A partial reserve keeps all three actions. The reserved
                                        // quantity becomes editable when the line has a stock id.
                                        case Entites.Transaction.Detail.Statut.Preserve:
                                            dgvDetail.Rows[i].Cells["ColMesurer"].ReadOnly = false;
                                            dgvDetail.Rows[i].Cells["ColCommander"].ReadOnly = false;
                                            dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = false;
                                            if (lstDetail[i].IdStock.HasValue && lstDetail[i].IdStock.Value > 0)
                                                dgvDetail.Rows[i].Cells["ColQteReserve"].ReadOnly = false;
                                            break;
                                    }
                                }

                                // This runs after the switch and overrides it: a line that must be
                                // fabricated and is not yet finished can never be delivered.
                                if (lstDetail[i].DoitEtreFabriquer && !lstDetail[i].FabricationTerminee)
                                {
                                    dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                                    dgvDetail.Rows[i].Cells["ColLivrer"].ReadOnly = true;
                                }

                                // Detail lines of the ensemble being processed have their line
                                // number locked. Each action cell that is still not a text cell
                                // then takes its value from the ensemble's own row, and the
                                // matching flag is written into the entity as well.
                                if (lstDetail[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && lstDetail[i].IdTransactionEnsemble.HasValue && lstDetail[i].IdTransactionEnsemble.Value == idtransactionensemble)
                                {
                                    dgvDetail.Rows[i].Cells["ColLigne"].ReadOnly = true;

                                    // The ensemble row is found as the first ensemble line with
                                    // the same ensemble id. If there is none, the detail row keeps
                                    // its own values.
                                    var ligneEnsembleTotale = lstDetail.Find(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble && d.IdTransactionEnsemble == lstDetail[i].IdTransactionEnsemble);
                                    if (ligneEnsembleTotale != null)
                                    {
                                        // The list position is used as the grid row index, which
                                        // relies on rows and lstDetail staying aligned. The
                                        // ensemble row's value is read as it stands, whether that
                                        // row comes before or after this one.
                                        var index = lstDetail.IndexOf(ligneEnsembleTotale);
                                        var ligne = dgvDetail.Rows[index];
                                        if (ligne != null)
                                        {
                                            if (dgvDetail.Rows[i].Cells["ColLivrer"].GetType() != typeof(DataGridViewTextBoxCell))
                                            {
                                                // Convert.ToBoolean turns a null cell value into
                                                // false. Copying into both the cell and the entity
                                                // keeps them consistent.
                                                dgvDetail.Rows[i].Cells["ColLivrer"].Value = Convert.ToBoolean(ligne.Cells["ColLivrer"].Value);
                                                lstDetail[i].Livrer = Convert.ToBoolean(ligne.Cells["ColLivrer"].Value);
                                            }
                                            if (dgvDetail.Rows[i].Cells["ColFabrication"].GetType() != typeof(DataGridViewTextBoxCell))
                                            {
                                                dgvDetail.Rows[i].Cells["ColFabrication"].Value = Convert.ToBoolean(ligne.Cells["ColFabrication"].Value);
                                                lstDetail[i].Fabriquer = Convert.ToBoolean(ligne.Cells["ColFabrication"].Value);
                                            }

                                            if (dgvDetail.Rows[i].Cells["ColCommander"].GetType() != typeof(DataGridViewTextBoxCell))
                                            {
                                                dgvDetail.Rows[i].Cells["ColCommander"].Value = Convert.ToBoolean(ligne.Cells["ColCommander"].Value);
                                                lstDetail[i].Commander = Convert.ToBoolean(ligne.Cells["ColCommander"].Value);
                                            }

                                            if (dgvDetail.Rows[i].Cells["ColMesurer"].GetType() != typeof(DataGridViewTextBoxCell))
                                            {
                                                dgvDetail.Rows[i].Cells["ColMesurer"].Value = Convert.ToBoolean(ligne.Cells["ColMesurer"].Value);
                                                lstDetail[i].Mesurer = Convert.ToBoolean(ligne.Cells["ColMesurer"].Value);

                                            }
                                            if (dgvDetail.Rows[i].Cells["ColTransfert"].GetType() != typeof(DataGridViewTextBoxCell))
                                            {
                                                dgvDetail.Rows[i].Cells["ColTransfert"].Value = Convert.ToBoolean(ligne.Cells["ColTransfert"].Value);
                                                lstDetail[i].Transferer = Convert.ToBoolean(ligne.Cells["ColTransfert"].Value);

                                            }
                                            if (dgvDetail.Rows[i].Cells["ColCommandeFS"].GetType() != typeof(DataGridViewTextBoxCell))
                                            {
                                                dgvDetail.Rows[i].Cells["ColCommandeFS"].Value = Convert.ToBoolean(ligne.Cells["ColCommandeFS"].Value);
                                                lstDetail[i].CommandeFs = Convert.ToBoolean(ligne.Cells["ColCommandeFS"].Value);

                                            }
                                            if (dgvDetail.Rows[i].Cells["ColFacturer"].GetType() != typeof(DataGridViewTextBoxCell))
                                            {
                                                dgvDetail.Rows[i].Cells["ColFacturer"].Value = Convert.ToBoolean(ligne.Cells["ColFacturer"].Value);
                                                lstDetail[i].Facturer = Convert.ToBoolean(ligne.Cells["ColFacturer"].Value);
                                            }

                                        }
                                    }
                                }
                                // A measure already recorded on a line loaded from the database
                                // cannot be changed again here. On other loads the measure cell
                                // keeps whatever the status rules set.
                                if (lstDetail[i].Mesurer && loadfromDB)
                                    dgvDetail.Rows[i].Cells["ColMesurer"].ReadOnly = true;

                                // With several statuses, the reserved quantity is locked again,
                                // even when one of the switch cases unlocked it.
                                if (lstDetail[i].StatutEnCours.Count > 1)
                                    dgvDetail.Rows[i].Cells["ColQteReserve"].ReadOnly = true;
                            }
                            else
                            {
                                // For non-bonDeVente, non-soumission transactions, detail and
                                // forfaitaire lines lose these four actions. Their transfer and
                                // supplier-service rules above still apply.
                                dgvDetail.Rows[i].Cells["ColMesurer"] = new DataGridViewTextBoxCell();
                                dgvDetail.Rows[i].Cells["ColCommander"] = new DataGridViewTextBoxCell();
                                dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                                dgvDetail.Rows[i].Cells["ColFabrication"] = new DataGridViewTextBoxCell();
                            }
                        }
                        else
                        {
                            // Ensemble lines lose these actions outside a bonDeVente. In a
                            // bonDeVente they keep what the ensemble unlock and the
                            // supplier-service rules left.
                            if (transactionEnCours.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente)
                            {
                                dgvDetail.Rows[i].Cells["ColMesurer"] = new DataGridViewTextBoxCell();
                                dgvDetail.Rows[i].Cells["ColCommander"] = new DataGridViewTextBoxCell();
                                dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                                dgvDetail.Rows[i].Cells["ColFabrication"] = new DataGridViewTextBoxCell();
                            }
                            // For ensemble lines the status list is empty at this point, so this
                            // lock does not apply to them.
                            if (lstDetail[i].StatutEnCours.Count > 1)
                                dgvDetail.Rows[i].Cells["ColQteReserve"].ReadOnly = true;
                        }
                    }
                    else
                        dgvDetail.Rows[i].Cells["ColMesurer"].ReadOnly = false;
                    //On alterne les couleurs pour que se soit plus facile à lire
                    if (CompteurDesignationDetail % 2 > 0)
                    {
                        // Every second item row (odd counter values: 1, 3, 5…) is shaded. Counter
                        // 0 leaves the first item row unshaded. Cells painted in the textbox
                        // colour by the transfer rule keep that colour.
                        foreach (DataGridViewCell c in dgvDetail.Rows[i].Cells)
                        {
                            if (c.Style.BackColor == Util.GetCouleurTextbox)
                            {
                                //do nothing
                            }
                            else
                                c.Style.BackColor = SystemColors.GradientInactiveCaption;
                        }
                    }
                    // The counter advances for every item row, shaded or not, so the shading
                    // alternates item by item.
                    CompteurDesignationDetail++;
                }
                else if (lstDetail[i].TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.totalGroupe || lstDetail[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.titreGroupe)
                {
                    // Group title and total rows never offer measuring. Outside soumissions they
                    // lose every other action too, and every cell is painted yellow.
                    dgvDetail.Rows[i].Cells["ColMesurer"] = new DataGridViewTextBoxCell();
                    if (transactionEnCours.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.soumission)
                    {
                        dgvDetail.Rows[i].Cells["ColCommander"] = new DataGridViewTextBoxCell();
                        dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                        dgvDetail.Rows[i].Cells["ColCommandeFS"] = new DataGridViewTextBoxCell();
                        dgvDetail.Rows[i].Cells["ColTransfert"] = new DataGridViewTextBoxCell();
                        dgvDetail.Rows[i].Cells["ColFabrication"] = new DataGridViewTextBoxCell();
                    }
                    foreach (DataGridViewCell dc in dgvDetail.Rows[i].Cells)
                    {
                        dc.Style.BackColor = Color.Yellow;
                    }
                    // A group total gets a 3-pixel divider under it to close the group. A title
                    // instead unlocks its description and line number for editing.
                    if (lstDetail[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.totalGroupe)
                        dgvDetail.Rows[i].DividerHeight = 3;
                    else if (lstDetail[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.titreGroupe)
                    {
                        dgvDetail.Rows[i].Cells["ColDescription"].ReadOnly = false;
                        dgvDetail.Rows[i].Cells["ColLigne"].ReadOnly = false;
                    }

                }
                //ceci affecte les notes : elles doivent être de la meme couleur que les articles précédents
                else if (lstDetail[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.note || lstDetail[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.noteensemble)
                {
                    // Note rows offer no actions. Outside soumissions, every action column is
                    // replaced by a text cell.
                    dgvDetail.Rows[i].Cells["ColMesurer"] = new DataGridViewTextBoxCell();
                    if (transactionEnCours.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.soumission)
                    {
                        dgvDetail.Rows[i].Cells["ColCommander"] = new DataGridViewTextBoxCell();
                        dgvDetail.Rows[i].Cells["ColLivrer"] = new DataGridViewTextBoxCell();
                        dgvDetail.Rows[i].Cells["ColCommandeFS"] = new DataGridViewTextBoxCell();
                        dgvDetail.Rows[i].Cells["ColTransfert"] = new DataGridViewTextBoxCell();
                        dgvDetail.Rows[i].Cells["ColFabrication"] = new DataGridViewTextBoxCell();
                    }
                    foreach (DataGridViewCell dc in dgvDetail.Rows[i].Cells)
                    {
                        // Each cell takes the background of the first cell of the previous row, so
                        // a note blends with the item above it. Consecutive notes chain the same
                        // colour. A note in the first row keeps its own colour.
                        if (i > 0) dc.Style.BackColor = dgvDetail.Rows[i - 1].Cells[0].Style.BackColor;
                    }
                }
            }
        }

        #endregion
    }
}
