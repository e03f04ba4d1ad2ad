/*
 * Supplies and styles the cells of the line-item grid `dgvDetail` on demand and handles two menu
 * actions on it: a refresh and inserting a blank line. The grid runs in virtual mode.
 * `dgvDetail_CellValueNeeded` reads each cell from `lstDetail` by row index and column name, and
 * `dgvDetail_CellFormatting` picks fonts, colours and tooltips from the same list and row index.
 * Both depend on `lstDetail` staying in the same order as the grid rows. The two menu handlers
 * open a `Connexion`, write to the database where needed, and rebuild the list through
 * `RemplirTblDetail2`. The two events then repaint the grid from that rebuilt list.
 */
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using Qios.DevSuite.Components;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmTransaction2 : global::Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Builds the displayed value for one cell from the matching `Transaction.Detail`. Each
        /// column shows something only for certain `TypeLigne` values. When no branch assigns
        /// `e.Value`, the cell is left blank. This is how, for example, totals are hidden on note
        /// rows and the unit of measure is hidden on ensemble rows.
        /// </summary>
        private void dgvDetail_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The grid can ask for rows outside the list, such as the new-row placeholder or rows
            // during a rebuild, so any index not in `lstDetail` is ignored.
            if (e.RowIndex <= -1 || e.RowIndex >= lstDetail.Count) return;
            Transaction.Detail detail = lstDetail[e.RowIndex];
            switch (dgvDetail.Columns[e.ColumnIndex].Name)
            {
                case "ColLigne":
                    // The line number is shown only for plain details outside an ensemble,
                    // flat-rate lines and ensemble headers. Details inside an ensemble
                    // (`IdTransactionEnsemble` set) get no number, so only the ensemble header
                    // carries it.
                    if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail && !detail.IdTransactionEnsemble.HasValue || detail.TypeLigne == Transaction.Detail.TypeDeLigne.forfaitaire || detail.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble)
                    {
                        e.Value = detail.Ligne;
                    }
                    else if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.titreGroupe)
                    {
                        // Group titles get a letter code instead of a number: 64 plus `Ordre`
                        // gives a character code. For example, Ordre 3 gives 67, which is "C".
                        int codeLettre = 64;
                        codeLettre += detail.Ordre;
                        // Past the single-letter range the letter is repeated. Ordre 28 gives 92,
                        // minus 26 is 66, which is "BB". Ordre 53 gives 117, minus 52 is 65, which
                        // is "AAA".
                        if (codeLettre > 115)
                        {
                            codeLettre -= 52;
                            string value = Convert.ToChar(codeLettre).ToString();
                            value += Convert.ToChar(codeLettre);
                            value += Convert.ToChar(codeLettre);
                            e.Value = value;
                        }
                        else if (codeLettre > 90)
                        {
                            codeLettre -= 26;
                            string value = Convert.ToChar(codeLettre).ToString();
                            value += Convert.ToChar(codeLettre);
                            e.Value = value;
                        }
                        else
                        {
                            // The single-letter case assigns a `char`, while the longer cases
                            // assign a `string`.
                            e.Value = Convert.ToChar(codeLettre);
                        }
                    }
                    break;
                case "ColProduit":
                    // Product codes appear only on stock details and ensemble headers, not on
                    // flat-rate, title, total or note rows.
                    if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail || detail.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble)
                    {
                        e.Value = detail.ProduitStock;
                    }
                    break;
                case "ColDescription":
                    if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail || detail.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble)
                    {
                        e.Value = detail.Description;
                        // The list of processes to manufacture is appended after a blank line,
                        // with a label in the user's language.
                        if (!string.IsNullOrWhiteSpace(detail.ProcedesAFabriquer))
                        {
                            if (Langue.IsAnglais())
                            {
                                e.Value = e.Value?.ToString() + Environment.NewLine + Environment.NewLine + "Processes: " + detail.ProcedesAFabriquer;
                            }
                            else
                            {
                                e.Value = e.Value?.ToString() + Environment.NewLine + Environment.NewLine + "Procédés: " + detail.ProcedesAFabriquer;
                            }
                        }
                        // Adds a second marker line when a manufacturing option still has to be
                        // chosen. `dgvDetail_CellFormatting` also colours this description cell
                        // for detail rows.
                        if (detail.DoitSpecifierOptionSupplementaire)
                        {
                            e.Value = e.Value?.ToString() + Environment.NewLine + (Langue.IsAnglais() ? "(Option for manufacturing to be specified)" : "(Option pour fabrication à spécifier)");
                        }
                    }
                    else if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.totalGroupe)
                    {
                        // Group total rows reuse the group's description behind a "TOTAL" prefix.
                        e.Value = $"TOTAL {detail.Description}";
                    }
                    else if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.note)
                    {
                        string description = detail.Description;
                        // Order status and shipping date are appended to notes only when a
                        // distribution or catalogue module is active and the current transaction
                        // is not an invoice, direct invoice or cancelled.
                        // `dgvDetail_CellFormatting` applies the same conditions to colour these
                        // notes.
                        if ((Singleton.GetInstance.GetModuleDistributeurActif || Singleton.GetInstance.GetModuleCatalogueDistribueActif) && transactionEnCours != null && typeEnCours != Transaction.TypeDeTransaction.facture && typeEnCours != Transaction.TypeDeTransaction.factureDirecte && typeEnCours != Transaction.TypeDeTransaction.annule)
                        {
                            // A whitespace-only note becomes empty so the appended status does not
                            // start after stray spaces.
                            if (string.IsNullOrWhiteSpace(description))
                            {
                                description = string.Empty;
                            }
                            // When an order status exists, it takes priority: its text comes from
                            // `StatutCommandeToString`, on a new line if the note already has
                            // text.
                            if (detail.StatutDeLaCommande.HasValue)
                            {
                                if (!string.IsNullOrWhiteSpace(description))
                                {
                                    description += Environment.NewLine;
                                }
                                description += Transaction.Detail.StatutCommandeToString(detail.StatutDeLaCommande.Value, Langue.IsAnglais());
                                // The shipping date is added in parentheses after the status,
                                // except for the `avisera` status, which shows the status alone.
                                if (detail.DateExpedition.HasValue && detail.StatutDeLaCommande.Value != Transaction.Detail.StatutCommande.avisera)
                                {
                                    description = description + " (" + detail.DateExpedition.Value.ToShortDateString() + ") ";
                                }
                            }
                            else if (detail.DateExpedition.HasValue)
                            {
                                // With no status but a shipping date, a labelled "shipping date"
                                // line is added instead.
                                if (!string.IsNullOrWhiteSpace(description))
                                {
                                    description += Environment.NewLine;
                                }
                                if (Langue.IsAnglais())
                                {
                                    description = description + "SHIPPING DATE: " + detail.DateExpedition.Value.ToShortDateString();
                                }
                                else
                                {
                                    description = description + "DATE D'EXPÉDITION: " + detail.DateExpedition.Value.ToShortDateString();
                                }
                            }
                        }
                        e.Value = description;
                    }
                    else
                    {
                        // Every other row type, such as group titles, shows its raw description.
                        e.Value = detail.Description;
                    }
                    break;
                case "ColQteVendue":
                    // Quantities are formatted through `Methodes.DecimalToString`; a null quantity
                    // leaves the cell blank.
                    if ((detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail || detail.TypeLigne == Transaction.Detail.TypeDeLigne.forfaitaire || detail.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble) && detail.QteVendue.HasValue)
                    {
                        e.Value = Methodes.DecimalToString(detail.QteVendue.Value);
                    }
                    break;
                case "ColQteExpedie":
                {
                    string value = string.Empty;
                    // The granted quantity replaces the shipped quantity when it has a value. That
                    // case is drawn bold, underlined and in the hot-track colour by
                    // `dgvDetail_CellFormatting`, so the user can tell the two apart.
                    if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail && detail.QteOctroye.HasValue)
                    {
                        value = Methodes.DecimalToString(detail.QteOctroye.Value);
                    }
                    else if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail && detail.QteExpedie.HasValue)
                    {
                        value = Methodes.DecimalToString(detail.QteExpedie.Value);
                    }
                    e.Value = value;
                    break;
                }
                case "ColQteReserve":
                    if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail && detail.QteReserve.HasValue)
                    {
                        e.Value = Methodes.DecimalToString(detail.QteReserve.Value);
                    }
                    break;
                case "ColUM":
                    if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail)
                    {
                        e.Value = detail.UM;
                    }
                    break;
                case "ColPrixUnitaire":
                    // The regular unit price is formatted with the "C" currency format of the
                    // current culture.
                    if ((detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail || detail.TypeLigne == Transaction.Detail.TypeDeLigne.forfaitaire) && detail.PrixRegulier.HasValue)
                    {
                        e.Value = detail.PrixRegulier.Value.ToString("C");
                    }
                    break;
                case "ColEscompte":
                    if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail && detail.Escompte.HasValue)
                    {
                        // `Escompte` is held as a whole percentage, so it is divided by 100 before
                        // formatting. A stored 15 is passed as 0.15.
                        e.Value = Methodes.PourcentageToString(detail.Escompte.Value / 100);
                    }
                    break;
                case "ColPrix":
                    // A zero selling price is shown as blank rather than as a zero amount.
                    if ((detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail || detail.TypeLigne == Transaction.Detail.TypeDeLigne.forfaitaire || detail.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble) && detail.PrixVente != 0m)
                    {
                        e.Value = detail.PrixVente.ToString("C");
                    }
                    else if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble && detail.PrixVente == 0m && detail.Total != 0m && detail.QteVendue.HasValue && detail.QteVendue.Value != 0m)
                    {
                        // QteVendue has a non-zero value here, so the division is safe.
                        e.Value = Math.Round(detail.Total / detail.QteVendue.Value, 2, MidpointRounding.AwayFromZero).ToString("C");
                    }
                    break;
                case "ColTotal":
                    // Zero totals stay blank for details, flat-rate lines and ensembles. Group
                    // total rows, by contrast, always show their total, even when it is zero.
                    if ((detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail || detail.TypeLigne == Transaction.Detail.TypeDeLigne.forfaitaire || detail.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble) && detail.Total != 0m)
                    {
                        e.Value = detail.Total.ToString("C");
                    }
                    else if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.totalGroupe)
                    {
                        e.Value = detail.Total.ToString("C");
                    }
                    break;
                case "ColCommandeFS":
                    // The value is supplied only when the cell in this row is a
                    // `DataGridViewCheckBoxCell`. Otherwise the cell keeps no value, which spares
                    // a non-checkbox cell from receiving a boolean. The same test is repeated for
                    // each flag column below.
                    if (dgvDetail.Rows[e.RowIndex].Cells["ColCommandeFS"].GetType() == typeof(DataGridViewCheckBoxCell))
                    {
                        e.Value = detail.CommandeFs;
                    }
                    break;
                case "ColMesurer":
                    if (dgvDetail.Rows[e.RowIndex].Cells["ColMesurer"].GetType() == typeof(DataGridViewCheckBoxCell))
                    {
                        e.Value = detail.Mesurer;
                    }
                    break;
                case "ColTransfert":
                    if (dgvDetail.Rows[e.RowIndex].Cells["ColTransfert"].GetType() == typeof(DataGridViewCheckBoxCell))
                    {
                        e.Value = detail.Transferer;
                    }
                    break;
                case "ColFabrication":
                    if (dgvDetail.Rows[e.RowIndex].Cells["ColFabrication"].GetType() == typeof(DataGridViewCheckBoxCell))
                    {
                        e.Value = detail.Fabriquer;
                    }
                    break;
                case "ColCommander":
                    if (dgvDetail.Rows[e.RowIndex].Cells["ColCommander"].GetType() == typeof(DataGridViewCheckBoxCell))
                    {
                        e.Value = detail.Commander;
                    }
                    break;
                case "ColLivrer":
                    if (dgvDetail.Rows[e.RowIndex].Cells["ColLivrer"].GetType() == typeof(DataGridViewCheckBoxCell))
                    {
                        e.Value = detail.Livrer;
                    }
                    break;
                case "ColFacturer":
                    if (dgvDetail.Rows[e.RowIndex].Cells["ColFacturer"].GetType() == typeof(DataGridViewCheckBoxCell))
                    {
                        e.Value = detail.Facturer;
                    }
                    break;
                case "ColStatut":
                    // Special case for installation work: the category has no reservation mode and
                    // is marked as installation, and the line has exactly one status, a delivery
                    // slip issued fully (`blEmis`) or partially (`blPEmisIns`), plus a preparation
                    // date. The shown status is then derived from that date compared with today.
                    if (detail.Categorie != null && detail.Categorie.ModeDeReservation == Categories.ModeReservation.nonApplicable && detail.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation && detail.StatutEnCours != null && detail.StatutEnCours.Count == 1 && (detail.StatutEnCours[0] == Transaction.Detail.Statut.blEmis || detail.StatutEnCours[0] == Transaction.Detail.Statut.blPEmisIns) && detail.DatePreparation.HasValue)
                    {
                        // Only the date parts are compared. A preparation date tomorrow reads as
                        // planned, today as in progress, and yesterday as completed; the "P."
                        // wording marks the partial slip.
                        if (detail.DatePreparation.Value.Date > DateTime.Now.Date)
                        {
                            if (detail.StatutEnCours[0] == Transaction.Detail.Statut.blEmis)
                            {
                                e.Value = (Langue.IsAnglais() ? "Work planned" : "Travaux planifiés");
                            }
                            else if (detail.StatutEnCours[0] == Transaction.Detail.Statut.blPEmisIns)
                            {
                                e.Value = (Langue.IsAnglais() ? "Work P. planned" : "Travaux P. planifiés");
                            }
                        }
                        else if (detail.DatePreparation.Value.Date == DateTime.Now.Date)
                        {
                            if (detail.StatutEnCours[0] == Transaction.Detail.Statut.blEmis)
                            {
                                e.Value = (Langue.IsAnglais() ? "Work in progress" : "Travaux en cours");
                            }
                            else if (detail.StatutEnCours[0] == Transaction.Detail.Statut.blPEmisIns)
                            {
                                e.Value = (Langue.IsAnglais() ? "Work P. in progress" : "Travaux P. en cours");
                            }
                        }
                        else if (detail.DatePreparation.Value.Date < DateTime.Now.Date)
                        {
                            if (detail.StatutEnCours[0] == Transaction.Detail.Statut.blEmis)
                            {
                                e.Value = (Langue.IsAnglais() ? "Work completed" : "Travaux complétés");
                            }
                            else if (detail.StatutEnCours[0] == Transaction.Detail.Statut.blPEmisIns)
                            {
                                e.Value = (Langue.IsAnglais() ? "Work P. completed" : "Travaux P. complétés");
                            }
                        }
                    }
                    else if (detail.FabricationTerminee && detail.AfficherStatutFabricationTermine)
                    {
                        // Finished manufacturing shows its own label, but only when the line also
                        // asks for it through `AfficherStatutFabricationTermine`.
                        e.Value = (Langue.IsAnglais() ? "Production completed" : "Fabrication complétée");
                    }
                    else
                    {
                        // In all other cases the status text precomputed on the detail is shown.
                        e.Value = detail.StrStatut;
                    }
                    break;
            }
        }

        /// <summary>
        /// Handling this event with an empty body stops the DataGridView from showing its default
        /// error dialog when a cell value cannot be converted or committed.
        /// </summary>
        private void dgvDetail_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Reloads the detail lines from the database on a fresh connection, with the cursor set to
        /// the busy-arrow shape during the work.
        /// </summary>
        private void qitmRafraichir_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // A line being entered is reset before reloading, so it is not left half-edited
            // against a rebuilt `lstDetail`.
            if (detailEnCours != null)
            {
                this.ReinitialiserNouvelleLigne(string.Empty, true);
            }
            this.Cursor = Cursors.AppStarting;
            // The connection is opened here and closed and disposed after `RemplirTblDetail2` has
            // used its command, so the reload runs on a single open connection.
            Connexion con = new Connexion(true);
            con.MySqlCommande.Connection.Open();
            Parametre parametre = new Parametre(con.MySqlCommande, null, null, true);
            this.RemplirTblDetail2(con.MySqlCommande, parametre, true, 0);
            con.MySqlCommande.Connection.Close();
            con.Dispose();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sets the per-cell style from the same `lstDetail` entry used by
        /// `dgvDetail_CellValueNeeded`. Checks run top to bottom and later ones overwrite earlier
        /// ones. For example, an unconfirmed truck inventory colour replaces the wheat highlight
        /// set just before it.
        /// </summary>
        private void dgvDetail_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Same bounds rule as the value handler; rows outside the list keep the default style.
            if (e.RowIndex > -1 && e.RowIndex < lstDetail.Count)
            {
                Transaction.Detail detail = lstDetail[e.RowIndex];
                // Notes and ensemble notes use the note font in every column.
                if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.note || detail.TypeLigne == Transaction.Detail.TypeDeLigne.noteensemble)
                {
                    e.CellStyle.Font = fontNoteDetail;
                    // Only the description cell of a note that actually shows an order status or
                    // shipping date is tinted. The conditions match those used to append that text
                    // in `dgvDetail_CellValueNeeded`.
                    if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.note && (detail.StatutDeLaCommande.HasValue || detail.DateExpedition.HasValue) && e.ColumnIndex == this.ColDescription.Index && transactionEnCours != null && typeEnCours != Transaction.TypeDeTransaction.facture && typeEnCours != Transaction.TypeDeTransaction.factureDirecte && typeEnCours != Transaction.TypeDeTransaction.annule)
                    {
                        e.CellStyle.BackColor = Util.GetCouleurTextbox;
                    }
                }
                else if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail || detail.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble)
                {
                    // Lines belonging to a group show their line number in the note font.
                    if (detail.IdGroupe.HasValue && detail.IdGroupe.Value > 0 && e.ColumnIndex == dgvDetail.Columns["ColLigne"].Index)
                    {
                        e.CellStyle.Font = fontNoteDetail;
                    }
                    // Details inside an ensemble are indented 15 pixels in the product column, so
                    // they appear nested under their ensemble header.
                    if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail && detail.IdTransactionEnsemble.HasValue && dgvDetail.Columns[e.ColumnIndex].Name == ColProduit.Name)
                    {
                        e.CellStyle.Padding = new Padding(15, 0, 0, 0);
                    }
                    // A detail with a product code but no product id is shown in bold in the
                    // product column.
                    if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail && !detail.IdProduit.HasValue && dgvDetail.Columns[e.ColumnIndex].Name == ColProduit.Name && !string.IsNullOrWhiteSpace(detail.ProduitStock))
                    {
                        e.CellStyle.Font = fontBold;
                    }
                    // An ensemble whose id is in `lstIdTransactionEnsembleOuvert` is highlighted
                    // across the whole row. A closed ensemble is highlighted only in its product
                    // cell.
                    if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble && lstIdTransactionEnsembleOuvert != null && lstIdTransactionEnsembleOuvert.Contains(detail.IdTransactionEnsemble.Value))
                    {
                        e.CellStyle.BackColor = global::System.Drawing.Color.GreenYellow;
                    }
                    else if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble && e.ColumnIndex == ColProduit.Index)
                    {
                        e.CellStyle.BackColor = global::System.Drawing.Color.GreenYellow;
                    }
                    // The detail line chosen for change (`IdLigneTransactionAChanger` above zero)
                    // is highlighted in wheat.
                    if (IdLigneTransactionAChanger > 0 && detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail && detail.IdLigneTransaction == IdLigneTransactionAChanger)
                    {
                        e.CellStyle.BackColor = global::System.Drawing.Color.Wheat;
                    }
                    // An unconfirmed truck inventory colour comes after the wheat highlight, so it
                    // wins when both apply.
                    if (detail.InventaireCamionNonConfirme)
                    {
                        e.CellStyle.BackColor = Util.GetCouleurTextbox;
                    }
                    // On sales slips, the status is bolded for a line with one pending-type
                    // status, nothing shipped and `IdPJ` not above zero. The same bold style
                    // applies to ensemble headers and to return-adjustment lines with quantity -1
                    // and no price.
                    if (e.ColumnIndex == dgvDetail.Columns["ColStatut"].Index && transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente && detail.StatutEnCours != null && detail.StatutEnCours.Count == 1 && (!detail.QteExpedie.HasValue || detail.QteExpedie.Value <= 0m) && detail.IdPJ <= 0 && (detail.StatutEnCours[0] == Transaction.Detail.Statut.enAttente || detail.StatutEnCours[0] == Transaction.Detail.Statut.enInventaire || detail.StatutEnCours[0] == Transaction.Detail.Statut.enCommande || detail.StatutEnCours[0] == Transaction.Detail.Statut.pEnInventaire || detail.StatutEnCours[0] == Transaction.Detail.Statut.pEnCommande || detail.StatutEnCours[0] == Transaction.Detail.Statut.enRupture))
                    {
                        e.CellStyle.Font = fontBold;
                        e.CellStyle.ForeColor = global::System.Drawing.SystemColors.ControlText;
                    }
                    else if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble && e.ColumnIndex == dgvDetail.Columns["ColStatut"].Index)
                    {
                        e.CellStyle.Font = fontBold;
                        e.CellStyle.ForeColor = global::System.Drawing.SystemColors.ControlText;
                    }
                    else if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail && e.ColumnIndex == dgvDetail.Columns["ColStatut"].Index && detail.IdProduit.HasValue && detail.IdProduit.Value == Singleton.GetInstance.Parametre.IdProduitAjustementRetourMarchandise && detail.StatutEnCours != null && detail.StatutEnCours.Contains(Transaction.Detail.Statut.retourne) && detail.QteVendue.HasValue && detail.QteVendue.Value == Decimal.MinusOne && !detail.Prix.HasValue)
                    {
                        e.CellStyle.Font = fontBold;
                        e.CellStyle.ForeColor = global::System.Drawing.SystemColors.ControlText;
                    }
                    // Matches the marker text appended in the description when a manufacturing
                    // option still has to be specified.
                    if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail && detail.DoitSpecifierOptionSupplementaire && e.ColumnIndex == ColDescription.Index)
                    {
                        e.CellStyle.BackColor = Util.GetCouleurTextbox;
                    }
                    // `GetValueOrDefault` treats a missing granted quantity as 0, so only a
                    // positive granted quantity changes the style.
                    if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail && detail.QteOctroye.GetValueOrDefault() > 0m && e.ColumnIndex == ColQteExpedie.Index)
                    {
                        e.CellStyle.Font = fontBoldUnderLine;
                        e.CellStyle.ForeColor = global::System.Drawing.SystemColors.HotTrack;
                    }
                    // Out-of-stock lines get a tooltip saying purchasing will handle the product.
                    // The tooltip is set on the cell itself, not on the cell style.
                    if (e.ColumnIndex == dgvDetail.Columns["ColStatut"].Index && detail.StatutEnCours != null && detail.StatutEnCours.Count == 1 && detail.StatutEnCours[0] == Transaction.Detail.Statut.enRupture)
                    {
                        DataGridViewCell dataGridViewCell = dgvDetail.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        if (Langue.IsAnglais())
                        {
                            dataGridViewCell.ToolTipText = "This product will be processed by the supply";
                        }
                        else
                        {
                            dataGridViewCell.ToolTipText = "Ce produit sera traité par l'approvisionnement";
                        }
                    }
                    // On sales slips, pending requests to modify or cancel the order show in red,
                    // with a tooltip describing the request.
                    if (e.ColumnIndex == dgvDetail.Columns["ColStatut"].Index && transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente && detail.StatutEnCours != null && detail.StatutEnCours.Count == 1 && (detail.StatutEnCours[0] == Transaction.Detail.Statut.demandeModifCommande || detail.StatutEnCours[0] == Transaction.Detail.Statut.demandeAnnulerCommande))
                    {
                        e.CellStyle.ForeColor = global::System.Drawing.Color.Red;
                        DataGridViewCell dataGridViewCell2 = dgvDetail.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        if (detail.StatutEnCours[0] == Transaction.Detail.Statut.demandeModifCommande)
                        {
                            dataGridViewCell2.ToolTipText = ((Langue.IsAnglais()) ? "Order modification request - Pending to be processed by a purchasing manager" : "Demande de modification de la commande - En attente d'être traité par un responsable des achats");
                        }
                        else if (detail.StatutEnCours[0] == Transaction.Detail.Statut.demandeAnnulerCommande)
                        {
                            dataGridViewCell2.ToolTipText = ((Langue.IsAnglais()) ? "Order cancellation request - Pending to be processed by a purchasing manager" : "Demande d'annulation de la commande - En attente d'être traité par un responsable des achats");
                        }
                    }
                }
                else if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.finensemble)
                {
                    // Ensemble end rows use the same green-yellow as the ensemble headers, so each
                    // ensemble is framed by coloured rows.
                    e.CellStyle.BackColor = global::System.Drawing.Color.GreenYellow;
                }
            }
        }

        /// <summary>
        /// Inserts an empty detail line, then reloads the grid. With no selected cell, the line
        /// takes the next line number from the database. With a selected cell, it takes the
        /// selected line's number, and the following top-level lines are each shifted up by one
        /// first.
        /// </summary>
        private void qitmLigneVide_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Any line being entered is reset first, as in the refresh handler.
            if (detailEnCours != null)
            {
                this.ReinitialiserNouvelleLigne(string.Empty, true);
            }
            Connexion connexion = new Connexion(true);
            connexion.MySqlCommande.Connection.Open();
            Transaction.Detail detail;
            // A current cell that is not selected counts as no selection.
            if (dgvDetail.CurrentCell == null || (dgvDetail.CurrentCell != null && !dgvDetail.CurrentCell.Selected))
            {
                // Appends at the end using the next number from `GetProchaineLigne`, so no
                // existing line needs renumbering.
                detail = new Transaction.Detail(0, transactionEnCours.IdTransaction, null, Singleton.GetInstance.GetDatabase2.GetFacturation.GetProchaineLigne(connexion.MySqlCommande, transactionEnCours.IdTransaction));
            }
            else
            {
                int noLigne = lstDetail[dgvDetail.CurrentCell.RowIndex].Ligne;
                if (noLigne <= 0)
                {
                    noLigne = 1;
                }
                detail = new Transaction.Detail(0, transactionEnCours.IdTransaction, null, noLigne);
                int indexDebut = dgvDetail.CurrentCell.RowIndex;
                // When the selected row is not a detail or an ensemble, renumbering starts one row
                // earlier, unless the selection is already the first row.
                if (lstDetail[indexDebut].TypeLigne != Transaction.Detail.TypeDeLigne.detail && lstDetail[indexDebut].TypeLigne != Transaction.Detail.TypeDeLigne.ensemble && indexDebut > 0)
                {
                    indexDebut--;
                }
                base.Cursor = Cursors.AppStarting;
                // If the return-adjustment line is held in `dtlCodeAjustementRetour` but is
                // missing from `lstDetail`, it is put back in before renumbering, so it is
                // renumbered with the rest.
                if (dtlCodeAjustementRetour != null && lstDetail.Find((Transaction.Detail d) => d.TypeLigne == Transaction.Detail.TypeDeLigne.detail && d.IdLigneTransaction == dtlCodeAjustementRetour.IdLigneTransaction) == null)
                {
                    int ligneajustement = dtlCodeAjustementRetour.Ligne;
                    // It goes before the top-level line whose number is one above its own, or at
                    // the end when no such line exists.
                    Transaction.Detail detail2 = lstDetail.Find((Transaction.Detail d) => (d.TypeLigne == Transaction.Detail.TypeDeLigne.detail && !d.IdTransactionEnsemble.HasValue || d.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble) && d.Ligne == ligneajustement + 1);
                    if (detail2 == null)
                    {
                        lstDetail.Add(dtlCodeAjustementRetour);
                    }
                    else if (lstDetail.IndexOf(detail2) > indexDebut)
                    {
                        // Reinsertion happens only past the start index. The following check moves
                        // `indexDebut` forward if the inserted row lands at or before it, so the
                        // start index still points at the same row.
                        lstDetail.Insert(lstDetail.IndexOf(detail2), dtlCodeAjustementRetour);
                        int lg = lstDetail.IndexOf(dtlCodeAjustementRetour);
                        if (lg >= 0 && lg <= indexDebut)
                        {
                            indexDebut++;
                        }
                    }
                }
                // When the selection is a detail inside an ensemble, renumbering starts at that
                // ensemble's header, so the whole ensemble shifts together.
                if (lstDetail[dgvDetail.CurrentCell.RowIndex].TypeLigne == Transaction.Detail.TypeDeLigne.detail && lstDetail[dgvDetail.CurrentCell.RowIndex].IdTransactionEnsemble.HasValue)
                {
                    Transaction.Detail detail3 = lstDetail.Find((Transaction.Detail d) => d.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble && d.IdTransactionEnsemble == lstDetail[dgvDetail.CurrentCell.RowIndex].IdTransactionEnsemble);
                    if (detail3 != null)
                    {
                        indexDebut = lstDetail.IndexOf(detail3);
                    }
                }
                foreach (Transaction.Detail item in lstDetail.GetRange(indexDebut, lstDetail.Count - indexDebut))
                {
                    // Only top-level lines are renumbered. Titles, notes, totals and details
                    // inside an ensemble are skipped and keep their number.
                    if (((item.TypeLigne != Transaction.Detail.TypeDeLigne.detail && item.TypeLigne != Transaction.Detail.TypeDeLigne.ensemble) || (item.TypeLigne == Transaction.Detail.TypeDeLigne.detail && item.IdTransactionEnsemble.HasValue)))
                    {
                        continue;
                    }
                    noLigne++;
                    // Ensemble headers are renumbered through `UpdateLigneTransactionEnsemble2`;
                    // plain details through `UpdateLigne2`. Both write on the open connection.
                    if (item.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble && item.IdTransactionEnsemble.HasValue)
                    {
                        item.UpdateLigneTransactionEnsemble2(connexion.MySqlCommande, noLigne);
                    }
                    else
                    {
                        item.UpdateLigne2(connexion.MySqlCommande, noLigne);
                    }
                }
            }
            // The blank line is written after the others have been shifted, so its number is free
            // by the time it is stored.
            detail.Insert2(connexion.MySqlCommande, null, null);
            // `ResequencerNumeroDeLigne` then renumbers the whole transaction in the database,
            // which smooths out gaps or duplicates left by the shifting above.
            Singleton.GetInstance.GetDatabase2.GetFacturation.ResequencerNumeroDeLigne(connexion.MySqlCommande, transactionEnCours.IdTransaction);
            Parametre parametre = new Parametre(connexion.MySqlCommande, null, null, true);
            // The list and grid are rebuilt from the database on the same connection, which is
            // then closed and disposed. The cursor is reset on both paths, although only the
            // selected-cell path set it to busy.
            this.RemplirTblDetail2(connexion.MySqlCommande, parametre, true, 0);
            base.Cursor = Cursors.Default;
            connexion.MySqlCommande.Connection.Close();
            connexion.Dispose();
        }
    }
}
