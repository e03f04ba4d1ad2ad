/*
 * Supplies and guards the cells of the installation groups grid, whose row index maps directly to
 * an entry of lstProjetsInstallation. CellBeginEdit runs a chain of checks on the row's
 * TypeDeLigne, the column name and the user's permissions, and cancels the edit at the first rule
 * that forbids it. CellValueNeeded picks the display value for each cell from the same list. While
 * doing so it also writes computed values back into the Projet objects, namely NumeroProduit,
 * Code, Total, Cout, Prix and Majoration, so painting a cell can change the model. Cost and markup
 * columns follow the same VoirCoutProduits rule in both handlers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Shared;
using Syncfusion.Drawing;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using System.Net.Mail;
using iText.Kernel.Pdf;
using iText.Forms;
using System.Windows;
using iText.Kernel.Geom;
using iText.Layout.Properties;
using System.Drawing.Imaging;
using iText.Kernel.Pdf.Annot;
using Microsoft.IdentityModel.Tokens;
using Microsoft.IdentityModel.Logging;
using iText.Kernel.Colors;
using iText.Layout.Element;
using iText.Kernel.Events;
using iText.Layout;
using DevExpress.XtraReports.UI;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;
using MimeKit;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.WindowsForms.Chart;
using iText.Layout.Borders;
using System.Reflection.Emit;
using Qios.DevSuite.Components.Ribbon;

using OpenHtmlToPdf;
using CsvHelper.Configuration.Attributes;

namespace RENSATIX
{
    public partial class frmGenererSoumission : QRibbonForm
    {
        /// <summary>
        /// The checks run in order and the first match cancels and returns. Example: on a groupe
        /// row with IdGroupe 5, ColProduitIns is allowed because the groupe branch returns before
        /// the blanket ColProduitIns check further down. On a produits row the same column is
        /// cancelled by that later check.
        /// </summary>
        private void dgvGroupesIns_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Rows outside the list, such as an index equal to Count, meet no check, so their
            // edits are never cancelled here.
            if (e.RowIndex > -1 && e.RowIndex < this.lstProjetsInstallation.Count)
            {
                Entites.Projet projet = this.lstProjetsInstallation[e.RowIndex];

                // Rows of kind vide accept no edit in any column.
                if (projet.TypeDeLigne == Entites.Projet.TypeLigne.vide)
                {
                    e.Cancel = true;

                    return;
                }

                // A note row only lets its description be edited.
                if (projet.TypeDeLigne == Entites.Projet.TypeLigne.note)
                {
                    if (this.dgvGroupesIns.Columns[e.ColumnIndex].Name != ColDescriptionIns.Name)
                    {
                        e.Cancel = true;

                        return;
                    }
                }

                // A groupe row may only have its product-column cell edited, and not at all while
                // IdGroupe is -1.
                if (projet.TypeDeLigne == Entites.Projet.TypeLigne.groupe)
                {
                    if (this.dgvGroupesIns.Columns[e.ColumnIndex].Name != ColProduitIns.Name)
                    {
                        e.Cancel = true;

                        return;
                    }
                    else if (projet.IdGroupe == -1)
                    {
                        e.Cancel = true;

                        return;
                    }

                    // Returning here keeps the later rules, including the ColProduitIns lock, from
                    // applying to groupe rows.
                    return;
                }

                // Total rows are entirely read-only; their values are computed in CellValueNeeded.
                if (projet.TypeDeLigne == Entites.Projet.TypeLigne.total)
                {
                    e.Cancel = true;

                    return;
                }

                // Sub-group rows are limited to the description, unit and logement columns before
                // the finer rules below apply.
                if (projet.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe && (this.dgvGroupesIns.Columns[e.ColumnIndex].Name != ColDescriptionIns.Name && this.dgvGroupesIns.Columns[e.ColumnIndex].Name != ColUniteIns.Name && this.dgvGroupesIns.Columns[e.ColumnIndex].Name != ColLogementIns.Name))
                {
                    e.Cancel = true;

                    return;
                }

                // Once a product id is set, the description cell is locked on both produits and
                // sousgroupe rows. A linked sub-group row therefore keeps only unit and logement
                // editable.
                if ((projet.TypeDeLigne == Entites.Projet.TypeLigne.produits || projet.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe) && projet.IdProduit > 0 && this.dgvGroupesIns.Columns[e.ColumnIndex].Name == ColDescriptionIns.Name)
                {
                    e.Cancel = true;

                    return;
                }

                // Matches CellValueNeeded, which shows a blank logement cell for product rows that
                // belong to a sub-group.
                if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits && projet.IdSousGroupe > 0 && this.dgvGroupesIns.Columns[e.ColumnIndex].Name == ColLogementIns.Name)
                {
                    e.Cancel = true;

                    return;
                }

                // Any row still reaching this point cannot edit the product column; only groupe
                // rows passed that column above.
                if (this.dgvGroupesIns.Columns[e.ColumnIndex].Name == ColProduitIns.Name)
                {
                    e.Cancel = true;

                    return;
                }

                // Without cost permission, rows linked to a product cannot edit cost or markup.
                // CellValueNeeded leaves those cells empty for the same rows.
                if (!Auth.Usager.Permissions.VoirCoutProduits && projet.IdProduit > 0)
                {
                    if (this.dgvGroupesIns.Columns[e.ColumnIndex].Name == ColCout.Name || this.dgvGroupesIns.Columns[e.ColumnIndex].Name == ColMaj.Name)
                    {
                        e.Cancel = true;

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// With this handler attached, the grid's default error dialog is not shown, and since the
        /// body is empty the errors produce no message.
        /// </summary>
        private void dgvGroupesIns_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Every branch assigns e.Value only for the row kinds it names. Any other combination
        /// leaves the cell empty.
        /// </summary>
        private void dgvGroupesIns_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < this.lstProjetsInstallation.Count)
            {
                Entites.Projet projet = this.lstProjetsInstallation[e.RowIndex];

                switch (this.dgvGroupesIns.Columns[e.ColumnIndex].Name)
                {
                    // The product number is fetched from the database only while NumeroProduit is
                    // blank and then cached on the row. Later repaints of the same row reuse it.
                    case "ColProduitIns":
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits)
                        {

                            if (projet.IdProduit > 0 && string.IsNullOrWhiteSpace(projet.NumeroProduit))
                            {
                                projet.NumeroProduit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(projet.IdProduit, null, null, true).numero;
                            }

                            e.Value = projet.NumeroProduit;
                        }
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.groupe)
                        {
                            e.Value = projet.NomGroupe;
                        }
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && !projet.EstNote)
                        {
                            if (!string.IsNullOrWhiteSpace(projet.NomGroupe))
                            {
                                e.Value = projet.NomGroupe;
                            }
                            else
                            {
                                if (projet.IdProduit > 0 && string.IsNullOrWhiteSpace(projet.NumeroProduit))
                                {
                                    projet.NumeroProduit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(projet.IdProduit, null, null, true).numero;
                                }

                                e.Value = projet.NumeroProduit;
                            }
                        }
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe)
                        {
                            if (projet.IdProduit > 0 && string.IsNullOrWhiteSpace(projet.NumeroProduit))
                            {
                                projet.NumeroProduit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(projet.IdProduit, null, null, true).numero;
                            }

                            e.Value = projet.NumeroProduit;
                        }

                        break;
                    // Total rows show a description only when they have no group name, which
                    // separates per-product totals from group totals.
                    case "ColDescriptionIns":
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits || (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && string.IsNullOrWhiteSpace(projet.NomGroupe)) || projet.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe || projet.TypeDeLigne == Entites.Projet.TypeLigne.note)
                        {
                            e.Value = projet.Description;
                        }

                        break;
                    case "ColQuantiteIns":
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits)
                        {
                            e.Value = Methodes.DecimalToString(projet.Quantite);
                        }

                        break;
                    // The cell receives the unit id, while the matching unit Code is copied onto
                    // projet.Code as a side effect of painting.
                    case "ColUniteIns":
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits || projet.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe)
                        {
                            if (!Langue.IsAnglais()) projet.Code = this.lstMesureTotal.Find(m => m.Id == projet.IdUnite).Code;
                            else projet.Code = this.lstMesureTotal.Find(m => m.Id == projet.IdUnite).Code;

                            e.Value = projet.IdUnite;
                        }

                        break;
                    // The logement count is shown for product and sub-group rows, and for
                    // per-product total rows under the conditions below.
                    case "ColLogementIns":
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits || projet.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe)
                        {
                            // Product rows inside a sub-group show a blank logement cell,
                            // consistent with the lock in CellBeginEdit.
                            if (projet.IdSousGroupe > 0 && projet.TypeDeLigne == Entites.Projet.TypeLigne.produits)
                            {
                                e.Value = "";
                            }
                            else
                            {
                                e.Value = projet.NbrLogement;
                            }
                        }
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && string.IsNullOrWhiteSpace(projet.NomGroupe))
                        {
                            // Rows with a fixed display total, and note totals, show no logement
                            // count.
                            if (projet.TotalAffichage != null || projet.EstNote == true)
                            {
                                e.Value = "";
                            }
                            else
                            {
                                // Totals outside a sub-group always show the count; sub-group
                                // totals show it only when DescriptionPose is blank.
                                if (projet.IdSousGroupe == 0)
                                {
                                    e.Value = projet.NbrLogement;
                                }
                                else
                                {
                                    if (string.IsNullOrWhiteSpace(projet.DescriptionPose)) e.Value = projet.NbrLogement;
                                }
                            }
                        }
                        break;
                    case "ColTotalIns":

                        // This lookup runs for every row kind, even those that display no total;
                        // a unit id missing from lstMesureTotal leaves the code empty.
                        string codeUnite = this.lstMesureTotal.Find(m => m.Id == projet.IdUnite)?.Code;

                        // Product total is Quantite times NbrLogement, stored in Total before
                        // display. Example: 2.5 per logement over 4 logements gives 10, followed
                        // by a space and the unit code.
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits)
                        {
                            projet.Total = projet.Quantite * projet.NbrLogement;
                            e.Value = Methodes.DecimalToString(projet.Total) + " " + codeUnite;
                        }
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && string.IsNullOrWhiteSpace(projet.NomGroupe) && projet.IdSousGroupe == 0)
                        {
                            // A set TotalAffichage overrides any computation and Total is left
                            // untouched; for note rows the cell stays empty.
                            if (projet.TotalAffichage != null)
                            {
                                if (!projet.EstNote)
                                    e.Value = Methodes.DecimalToString(projet.TotalAffichage.Value) + " " + codeUnite;
                            }
                            else
                            {
                                // Otherwise Total is recomputed on every paint from
                                // getTotalByDescription. It is given the row's description,
                                // product id, cost, price and EstUnique, plus tabInstallation and
                                // the produits row kind.
                                projet.Total = getTotalByDescription(projet.Description, projet.IdProduit, this.tabInstallation, Entites.Projet.TypeLigne.produits, projet.Cout, projet.Prix, projet.EstUnique);
                                e.Value = Methodes.DecimalToString(projet.Total) + " " + codeUnite;
                            }
                        }
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && string.IsNullOrWhiteSpace(projet.NomGroupe) && projet.IdSousGroupe > 0)
                        {
                            if (projet.TotalAffichage != null)
                            {
                                if (!projet.EstNote)
                                    e.Value = Methodes.DecimalToString(projet.TotalAffichage.Value) + " " + codeUnite;
                            }
                            else if (string.IsNullOrWhiteSpace(projet.DescriptionPose))
                            {
                                // For a sub-group total without DescriptionPose, Total is
                                // refreshed using the sousgroupe row kind and zero cost and price,
                                // but the cell itself stays blank.
                                projet.Total = getTotalByDescription(projet.Description, projet.IdProduit, this.tabInstallation, Entites.Projet.TypeLigne.sousgroupe, 0, 0, projet.EstUnique);
                                e.Value = "";
                            }
                            else
                            {
                                // With a DescriptionPose, the total comes from
                                // getTotalProduitDetaille, which also receives the pose
                                // description and IdProduitPoseForf.
                                projet.Total = getTotalProduitDetaille(projet.IdProduit, projet.Description, projet.Cout, projet.Prix, projet.EstUnique, projet.DescriptionPose, projet.IdProduitPoseForf);
                                e.Value = Methodes.DecimalToString(projet.Total) + " " + codeUnite;
                            }
                        }
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe)
                        {
                            // The sub-group total is computed only while Total is 0, so a non-zero
                            // result is kept. A row whose real total is 0 is recomputed on every
                            // paint.
                            if (projet.Total == 0) projet.Total = getTotalSousGroupe(projet.IdGroupe, projet.IdSousGroupe);
                            e.Value = Methodes.DecimalToString(projet.Total) + " " + codeUnite;
                        }
                        break;
                    case "ColSupprimerIns":
                        // The delete icon appears on product and sub-group rows, and on group rows
                        // only when IdGroupe is above 0. A group row at -1 or 0 gets none.
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits || projet.TypeDeLigne == Entites.Projet.TypeLigne.groupe || projet.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe)
                        {
                            if (projet.IdGroupe > 0 || projet.TypeDeLigne != Entites.Projet.TypeLigne.groupe)
                                e.Value = Properties.Resources.supprimer;
                        }

                        break;
                    // The arrow points down when lstProjetsVM holds a matching entry and right
                    // when it does not. Sub-group rows are matched on IdProjet and row kind.
                    // Flat-rate total rows are matched on description, product id, EstUnique and
                    // EstForfaitaire. Other rows get no arrow.
                    case "ColPlus":
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe && this.lstProjetsVM.Find(u => u.IdProjet == projet.IdProjet && u.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe) != null)
                        {
                            e.Value = Properties.Resources.bullet_arrow_down;
                        }
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe && this.lstProjetsVM.Find(u => u.IdProjet == projet.IdProjet && u.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe) == null)
                        {
                            e.Value = Properties.Resources.bullet_arrow_right;
                        }
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && projet.EstForfaitaire && this.lstProjetsVM.Find(p => p.Description == projet.Description && p.TypeDeLigne == Entites.Projet.TypeLigne.total && p.EstForfaitaire && p.IdProduit == projet.IdProduit && p.EstUnique == projet.EstUnique) != null)
                        {
                            e.Value = Properties.Resources.bullet_arrow_down;
                        }
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && projet.EstForfaitaire && this.lstProjetsVM.Find(p => p.Description == projet.Description && p.TypeDeLigne == Entites.Projet.TypeLigne.total && p.EstForfaitaire && p.IdProduit == projet.IdProduit && p.EstUnique == projet.EstUnique) == null)
                        {
                            e.Value = Properties.Resources.bullet_arrow_right;
                        }
                        break;

                    // Cost is visible to users with the permission or on rows without a product;
                    // values use the current culture's currency format.
                    case "ColCout":
                        if (Auth.Usager.Permissions.VoirCoutProduits || projet.IdProduit <= 0)
                        {
                            if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits || projet.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe)
                            {
                                // Even on a row without a product, a sub-group row shows its cost
                                // only to users with the permission; product rows show it whenever
                                // the outer test passes.
                                if ((Auth.Usager.Permissions.VoirCoutProduits && projet.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe) || projet.TypeDeLigne == Entites.Projet.TypeLigne.produits)
                                    e.Value = projet.Cout.ToString("C");
                            }
                            else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && string.IsNullOrWhiteSpace(projet.NomGroupe) && !projet.EstNote)
                            {
                                if (projet.IdSousGroupe == 0)
                                    e.Value = projet.Cout.ToString("C");
                                else
                                {
                                    if (string.IsNullOrWhiteSpace(projet.DescriptionPose))
                                    {
                                        // For sub-group totals without DescriptionPose, Cout is
                                        // recomputed from getTotalCoutSousGroupe and stored on the
                                        // row before display.
                                        projet.Cout = getTotalCoutSousGroupe(projet.IdProduit, projet.Description, projet.EstUnique);
                                        e.Value = projet.Cout.ToString("C");
                                    }
                                    else
                                        e.Value = projet.Cout.ToString("C");
                                }
                            }
                        }
                        break;
                    // Price has no permission check, so every user sees it on product, sub-group
                    // and non-note total rows.
                    case "ColPrix":
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits || projet.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe)
                            e.Value = projet.Prix.ToString("C");
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && string.IsNullOrWhiteSpace(projet.NomGroupe) && !projet.EstNote)
                        {
                            if (projet.IdSousGroupe == 0)
                                e.Value = projet.Prix.ToString("C");
                            else
                            {
                                if (string.IsNullOrWhiteSpace(projet.DescriptionPose))
                                {
                                    // Like the cost column, Prix on a sub-group total without
                                    // DescriptionPose is recomputed and written back to the row on
                                    // each paint.
                                    projet.Prix = getTotalPrixSousGroupe(projet.IdProduit, projet.Description, projet.EstUnique);
                                    e.Value = projet.Prix.ToString("C");
                                }
                                else
                                    e.Value = projet.Prix.ToString("C");
                            }
                        }
                        break;
                    // Markup is (Prix − Cout) / Cout. Example: Cout 80 and Prix 100 give 20 / 80 =
                    // 0.25, shown as 25.00 % in the P2 format. When Cout is 0, the ratio defaults
                    // to 1, which shows as 100.00 %.
                    case "ColMaj":
                        if (Auth.Usager.Permissions.VoirCoutProduits || projet.IdProduit <= 0)
                        {
                            if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits || projet.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe)
                            {
                                decimal majoration = projet.Prix - projet.Cout;
                                decimal pourcentage = 1;
                                if (projet.Cout != 0)
                                    pourcentage = majoration / projet.Cout;
                                // Majoration is only written when this cell is requested and the
                                // permission test passes, so rows hidden from the user keep their
                                // previous value.
                                projet.Majoration = pourcentage;
                                e.Value = string.Format("{0:P2}", pourcentage);
                            }
                            else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && string.IsNullOrWhiteSpace(projet.NomGroupe) && !projet.EstNote)
                            {
                                // Total rows use the same formula, applied to the Cout and Prix
                                // that the cost and price columns may have just recomputed.
                                decimal majoration = projet.Prix - projet.Cout;
                                decimal pourcentage = 1;
                                if (projet.Cout != 0)
                                    pourcentage = majoration / projet.Cout;
                                projet.Majoration = pourcentage;
                                e.Value = string.Format("{0:P2}", pourcentage);
                            }
                        }
                        break;
                    // The add-note icon appears only on product or sub-group rows that have no
                    // note yet.
                    case "ColAjoutNoteIns":
                        if ((projet.TypeDeLigne == Entites.Projet.TypeLigne.produits || projet.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe) && string.IsNullOrWhiteSpace(projet.Note))
                        {
                            e.Value = Properties.Resources.note_add;
                        }
                        break;
                }
            }
        }
    }
}
