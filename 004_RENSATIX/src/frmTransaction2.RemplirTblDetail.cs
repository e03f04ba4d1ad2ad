/*
 * Rebuilds the transaction's detail grid from the lstDetail list, and can first reload that list
 * from the database, either for the selected invoice or for the whole transaction. For a flat-rate
 * invoice, the lines are built from its flat-rate entries. Lines that belong to a group (ensemble)
 * are kept in lstLignesEnsembleDetail. The group header takes its total from them, and the group's
 * lines plus a closing line are shown only when its id is in lstIdTransactionEnsembleOuvert. After
 * sizing the grid and calling FormaterTblDetail2, the method may hide one return-adjustment line,
 * restores the previous row selection, and recalculates totals through CalculerTotal2.
 */
using ClosedXML.Excel;
using Google.Cloud.Storage.V1;
using Microsoft.VisualBasic;
using MySqlConnector;
using Newtonsoft.Json;
using Svg;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmTransaction2
    {
        /// <summary>
        /// When loadFromDb is false, the current lstDetail and lstLignesEnsembleDetail are used as
        /// they stand, so they must already hold data from an earlier call.
        /// </summary>
        void RemplirTblDetail2(MySqlCommand commande, Entites.Parametre param, bool loadFromDb, int idtransactionensemble = 0)
        {
            // Quantity given to flat-rate lines that are of neither group nor ensemble type.
            int qte = 1;

            AfficherTblDetailEnCours = true;//set true avant remplissage du dgv, sinon plein d'evenements vont se dylmikser et planter
            // Localisation selections are discarded on every refill.
            lstLocalisationSelectionne = new Dictionary<int, List<frmSelectionnerLocalisation.Selection>>();
            // The row position is read before Rows.Clear wipes the current cell, so the selection
            // can be put back at the end; -1 means nothing was selected.
            int index = -1;
            if (dgvDetail.CurrentCell != null) index = dgvDetail.CurrentCell.RowIndex;
            dgvDetail.Rows.Clear();
            // Every column is reset to read-only on each refill.
            foreach (DataGridViewColumn col in dgvDetail.Columns) col.ReadOnly = true;
            if (loadFromDb)
            {
                // No value, or a value of 0 or less, counts as no invoice chosen and falls to the
                // else branch.
                if (cmbFacture.SelectedValue != null && Convert.ToInt32(cmbFacture.SelectedValue) > 0)
                {
                    if (((Entites.Transaction.Facture)cmbFacture.SelectedItem).Type == Entites.Transaction.Facture.TypeDeFacture.forfaitaire)
                    {
                        // Line numbers for generated flat-rate lines start at 1 and rise by one
                        // per flat-rate entry; note lines do not advance the counter.
                        int ligne = 1;
                        lstDetail = new List<Entites.Transaction.Detail>();
                        foreach (var duct in Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetLstDtlForfaitaireParFacture(commande, Convert.ToInt32(cmbFacture.SelectedValue)))
                        {
                            // These lines are built in memory with id 0, and PrixVente is set
                            // equal to Prix.
                            Entites.Transaction.Detail dtl = new Entites.Transaction.Detail(0, transactionEnCours.IdTransaction, duct.IdFacture, ligne) { Cout = duct.Cout, Description = duct.Description, Prix = duct.Prix, PrixVente = duct.Prix, TypeLigne = Entites.Transaction.Detail.TypeDeLigne.forfaitaire };
                            if (duct.TypeForfaitaire == Entites.Transaction.Forfaitaire.Type.ensemble || duct.TypeForfaitaire == Entites.Transaction.Forfaitaire.Type.groupe)
                            {
                                dtl.QteVendue = duct.Quantite;
                                // A null quantity counts as 0, giving a total of 0. Example: 2.5 ×
                                // 19.99 = 49.975, rounded away from zero to 49.98.
                                dtl.Total = Math.Round(duct.Quantite.GetValueOrDefault() * duct.Prix, 2, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                dtl.QteVendue = qte;
                                dtl.Total = duct.Prix;
                            }
                            ligne++;
                            lstDetail.Add(dtl);
                            //ajouter aussi details
                            if (!String.IsNullOrWhiteSpace(duct.Note))
                            {
                                // A non-blank note becomes its own note line, placed right after
                                // its flat-rate line and given line number 0.
                                var noteDtl = new Entites.Transaction.Detail(0, transactionEnCours.IdTransaction, duct.IdFacture, 0) { Description = duct.Note, TypeLigne = Entites.Transaction.Detail.TypeDeLigne.note };
                                lstDetail.Add(noteDtl);
                            }
                        }
                    }
                    else lstDetail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParFacturePourAffichage(commande, transactionEnCours.IdTransaction, Convert.ToInt32(cmbFacture.SelectedValue));
                    // Keeps the detail and note lines tied to a group id above 0; this list feeds
                    // the group totals and the re-expansion of groups when no reload is done.
                    lstLignesEnsembleDetail = lstDetail.FindAll(d => (d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail || d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.note) && d.IdTransactionEnsemble.HasValue && d.IdTransactionEnsemble.Value > 0);
                    // Status is computed only for detail lines, and never for quotes (soumission).
                    if (transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission)
                        lstLignesEnsembleDetail.ForEach(d => { if (d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail) d.StatutEnCours = d.DeterminerStatut(commande); });
                    if (Singleton.GetInstance.GetInventaireCamionActif)
                        lstInventaireCamionDtl = Singleton.GetInstance.GetDatabase2.GetInventaireCamion.GetLstInventaireCamionDetailParIdTransactionFinale(commande, transactionEnCours.IdTransaction);
                }
                else//pas de facture choisi, affiche toutes les lignes non fact ou deja fact avec id transaction=this
                {
                    lstDetail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParTransacPourAffichage(commande, transactionEnCours.IdTransaction);
                    // With the unbilled-only option checked, every line already attached to an
                    // invoice is dropped.
                    if (qitmAffLignesNonFact.Checked) lstDetail.RemoveAll(dtl => dtl.IdFacture > 0);
                    lstLignesEnsembleDetail = lstDetail.FindAll(d => (d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail || d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.note) && d.IdTransactionEnsemble.HasValue && d.IdTransactionEnsemble.Value > 0);
                    if (transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission)
                        lstLignesEnsembleDetail.ForEach(d => { if (d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail) d.StatutEnCours = d.DeterminerStatut(commande); });
                    if (Singleton.GetInstance.GetInventaireCamionActif) lstInventaireCamionDtl = Singleton.GetInstance.GetDatabase2.GetInventaireCamion.GetLstInventaireCamionDetailParIdTransactionFinale(commande, transactionEnCours.IdTransaction);
                }
            }

            // The loop walks this separate list of headers, so removing or inserting entries in
            // lstDetail during the loop does not disturb it.
            List<Entites.Transaction.Detail> lstDtlEns = lstDetail.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble && d.IdTransactionEnsemble.HasValue);
            foreach (Entites.Transaction.Detail dtl in lstDtlEns)
            {
                // Adds up each detail line's quantity × PrixVente, each product rounded to cents
                // first; a missing quantity counts as 0. Example: 3 × 1.005 = 3.015 → 3.02, plus 1
                // × 2.50, gives 5.52.
                var totalDtl = lstLignesEnsembleDetail.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble).Sum(t => Math.Round(((t.QteVendue.HasValue ? t.QteVendue.Value : 0m) * t.PrixVente), 2, MidpointRounding.AwayFromZero));
                Entites.Transaction.Detail ensemble = lstDetail.Find(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble);
                if (ensemble != null)
                {
                    ensemble.Total = totalDtl;
                    // In unbilled-only mode, a group left with no detail lines is removed whole,
                    // header included, and skips the open/closed handling below.
                    if (qitmAffLignesNonFact.Checked && lstLignesEnsembleDetail.Count(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble) == 0)
                    {
                        lstDetail.RemoveAll(d => d.IdTransactionEnsemble == dtl.IdTransactionEnsemble);
                        continue;
                    }
                }

                // A closed group keeps only its header and any group note line; its detail, note
                // and closing lines are removed.
                if (lstIdTransactionEnsembleOuvert == null || !lstIdTransactionEnsembleOuvert.Contains(dtl.IdTransactionEnsemble.Value))
                {
                    lstDetail.RemoveAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.finensemble && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble);
                    lstDetail.RemoveAll(d => (d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail || d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.note) && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble);
                }
                else if (!loadFromDb && lstIdTransactionEnsembleOuvert.Contains(dtl.IdTransactionEnsemble.Value) && lstDetail.Count(d => d.IdTransactionEnsemble.HasValue && d.IdTransactionEnsemble.Value == dtl.IdTransactionEnsemble.Value && d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail) == 0)//nouvel ensemble, aucune ligne
                {
                    //ajouter dans la liste detail toutes les lignes de l'ensmble + ligne de fin
                    var detailEnsemble = lstLignesEnsembleDetail.FindAll(d => d.IdTransactionEnsemble.HasValue && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble).OrderBy(dt => dt.IdLigneTransaction).ThenBy(dt => (int)dt.TypeLigne).ToList();
                    // This branch handles an open group, rebuilt from memory, that shows no detail
                    // lines yet. Its stored lines, sorted by IdLigneTransaction and then by line
                    // type, go right after the header, one slot further when a group note line
                    // exists, and a closing line follows them. Example: a header at index 4 with a
                    // note and 3 lines puts the lines at 6–8 and the closing line at 9.
                    int decalage = 1;
                    if (lstDetail.Find(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.noteensemble && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble) != null)
                    {
                        decalage++;
                    }
                    lstDetail.InsertRange(lstDetail.IndexOf(dtl) + decalage, detailEnsemble);
                    // The closing line copies the header's line number and group id.
                    Entites.Transaction.Detail ligneFin = new Entites.Transaction.Detail(0, transactionEnCours.IdTransaction, null, dtl.Ligne) { IdTransactionEnsemble = dtl.IdTransactionEnsemble, TypeLigne = Entites.Transaction.Detail.TypeDeLigne.finensemble };
                    // The position is worked out again from the header's index because the insert
                    // above shifted the list.
                    lstDetail.Insert(lstDetail.IndexOf(dtl) + detailEnsemble.Count + decalage, ligneFin);
                }
                else if (loadFromDb && lstIdTransactionEnsembleOuvert.Contains(dtl.IdTransactionEnsemble.Value))
                {
                    // After a database load, the group's lines are already in lstDetail, so only
                    // the closing line is added. It goes after the header, the optional note and
                    // every stored detail and note line of the group, counted from
                    // lstLignesEnsembleDetail.
                    Entites.Transaction.Detail ligneFin = new Entites.Transaction.Detail(0, transactionEnCours.IdTransaction, null, dtl.Ligne) { IdTransactionEnsemble = dtl.IdTransactionEnsemble, TypeLigne = Entites.Transaction.Detail.TypeDeLigne.finensemble };
                    int decalage = 1;
                    if (lstDetail.Find(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.noteensemble && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble) != null)
                    {
                        decalage++;
                    }
                    lstDetail.Insert(lstDetail.IndexOf(dtl) + (lstLignesEnsembleDetail.FindAll(d => d.IdTransactionEnsemble == dtl.IdTransactionEnsemble).Count) + decalage, ligneFin);


                }
            }

            // One new grid row is added per list entry, so grid row i matches lstDetail[i];
            // nothing is added for an empty list.
            if (lstDetail.Count > 0) dgvDetail.Rows.Add(lstDetail.Count);
            FormaterTblDetail2(commande, param, idtransactionensemble, loadFromDb);
            // Only a database reload forgets the return-adjustment line that was hidden earlier.
            if (loadFromDb) dtlCodeAjustementRetour = null;
            if (!param.AfficherCodeRetourTransaction)
            {
                // Looks for the first detail line with a returned or credited status, the
                // configured adjustment product, a quantity of exactly -1 and no price.
                var dtl = lstDetail.Find(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && d.StatutEnCours != null && (d.StatutEnCours.Contains(Entites.Transaction.Detail.Statut.retourne) || d.StatutEnCours.Contains(Entites.Transaction.Detail.Statut.crediter)) && d.IdProduit == param.IdProduitAjustementRetourMarchandise && d.QteVendue.HasValue && d.QteVendue.Value == -1 && !d.Prix.HasValue);
                if (dtl != null)
                {
                    dtlCodeAjustementRetour = dtl;
                    // The grid row is removed first, while IndexOf can still find the line in the
                    // list; afterwards grid and list stay aligned.
                    dgvDetail.Rows.Remove(dgvDetail.Rows[lstDetail.IndexOf(dtl)]);
                    lstDetail.Remove(dtl);//attention a supprimer la ligne a cet index au lieu de remplirtbldetail a chq modif
                }
            }
            if (index >= 0 && index < dgvDetail.RowCount)//restorer index focus, moche, faudrait utiliser une liste contenant les indexes du datagrid a patch quand on insert une ligne avant
            {
                // A failure to select or scroll is swallowed so the refill still finishes.
                try
                {
                    dgvDetail.Rows[index].Cells[0].Selected = true;
                    dgvDetail.FirstDisplayedScrollingRowIndex = index;
                }
                catch (Exception)
                {
                    //row invisible
                }
            }
            else dgvDetail.ClearSelection();
            qitmFacturer.Title = Strings.en_CA.transaction.Facturation;
            // Cleared only after all rows are built, formatted and the selection restored.
            AfficherTblDetailEnCours = false;
            // These cached lists are dropped on every refill.
            lstBonDeTravail = null;
            lstCommandePoseur = null;
            CalculerTotal2(commande);
            // The header tab is brought to the front after every refill.
            tabControlAdv1.SelectedTab = tabEntete;
            ChangerTitreSurSelectionLivraison();
        }
    }
}
