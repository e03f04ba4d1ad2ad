using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using Microsoft.VisualBasic.CompilerServices;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Windows.Forms.Tools;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;

namespace RENSATIX
{
    public partial class frmHoraire : QRibbonForm
    {
        private void dgvLivraison_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            bool descending = false;
            if (e.Button == MouseButtons.Left)
            {
                if (lstLivraisons != null && lstLivraisons.Count > 0)
                {
                    if (dgvLivraison.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable) return;
                    if (dgvLivraison.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                    {
                        descending = true;
                        dgvLivraison.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    else
                    {
                        dgvLivraison.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    }
                    foreach (DataGridViewColumn col in dgvLivraison.Columns)
                        if (col.Index != e.ColumnIndex)
                            col.HeaderCell.SortGlyphDirection = SortOrder.None;
                    switch (e.ColumnIndex)
                    {
                        case 1:
                            lstLivraisons = descending
                                ? lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenBy(r => r.OrdreLivraison).ToList()
                                : lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenByDescending(r => r.OrdreLivraison).ToList();
                            break;
                        case 2:
                            lstLivraisons = descending
                                ? lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenBy(r => r.Reference).ToList()
                                : lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenByDescending(r => r.Reference).ToList();
                            break;
                        case 3:
                            if (Langue.IsAnglais())
                            {
                                lstLivraisons = descending
                                    ? lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenBy(r => r.StatutAn).ToList()
                                    : lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenByDescending(r => r.StatutAn).ToList();
                            }
                            else
                            {
                                lstLivraisons = descending
                                    ? lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenBy(r => r.StatutFr).ToList()
                                    : lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenByDescending(r => r.StatutFr).ToList();
                            }
                            break;
                        case 4:
                            lstLivraisons = descending
                                ? lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenBy(r => r.Client).ToList()
                                : lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenByDescending(r => r.Client).ToList();
                            break;
                        case 5:
                            lstLivraisons = descending
                                ? lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenBy(r => r.Vendeur).ToList()
                                : lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenByDescending(r => r.Vendeur).ToList();
                            break;
                        case 6:
                            lstLivraisons = descending
                                ? lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenBy(r => r.CodeFS).ToList()
                                : lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenByDescending(r => r.CodeFS).ToList();
                            break;
                        case 7:
                            if (Langue.IsAnglais())
                            {
                                lstLivraisons = descending
                                    ? lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenBy(r => r.ModeLivraisonAn).ToList()
                                    : lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenByDescending(r => r.ModeLivraisonAn).ToList();
                            }
                            else
                            {
                                lstLivraisons = descending
                                    ? lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenBy(r => r.ModeLivraisonFr).ToList()
                                    : lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenByDescending(r => r.ModeLivraisonFr).ToList();
                            }
                            break;
                        case 8:
                            lstLivraisons = descending
                                ? lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenBy(r => r.Vehicule).ToList()
                                : lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenByDescending(r => r.Vehicule).ToList();
                            break;
                        case 9:
                            lstLivraisons = descending
                                ? lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenBy(r => r.TempsReserve).ToList()
                                : lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenByDescending(r => r.TempsReserve).ToList();
                            break;
                        case 10:
                            lstLivraisons = descending
                                ? lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenBy(r => r.Livraison).ToList()
                                : lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenByDescending(r => r.Livraison).ToList();
                            break;
                        case 13:
                            lstLivraisons = descending
                                ? lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenBy(r => r.Commentaire).ToList()
                                : lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenByDescending(r => r.Commentaire).ToList();
                            break;
                        case 14:
                            lstLivraisons = descending
                                ? lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenBy(r => r.Succursale).ToList()
                                : lstLivraisons.OrderBy(i => i.TypeDeLigne).ThenByDescending(r => r.Succursale).ToList();
                            break;
                    }
                    dgvLivraison.Rows.Clear();
                    if (lstLivraisons.Count > 0) dgvLivraison.Rows.Add(lstLivraisons.Count);
                    FormaterTblLivraison();
                    dgvLivraison.ClearSelection();
                }
            }
        }
        private void dgvLivraison_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2 && lstLivraisons != null)
            {
                if (lstLivraisons.Count > 0)
                {
                    if (lstLivraisons.Count <= 0) return;
                    VmHoraireDuJour selectLivraison = null;
                    if (lstLivraisons.Where(l => l.TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire).Count() > 0)
                        selectLivraison = lstLivraisons.Where(l => l.TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire).First();
                    if (selectLivraison == null) return;
                    if (selectLivraison.Itineraire)
                        lstLivraisons.FindAll(l => l.TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire).ForEach(l => l.Itineraire = false);
                    else
                        lstLivraisons.FindAll(l => l.TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire).ForEach(l => l.Itineraire = true);
                    dgvLivraison.Refresh();
                }
            }
        }
    }
}
