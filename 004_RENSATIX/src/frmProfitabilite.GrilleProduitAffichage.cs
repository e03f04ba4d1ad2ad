/*
 * Supplies and styles the cells of the product profitability grid, which runs in virtual mode.
 * dgvProduit_CellValueNeeded builds each cell's text on demand from the lstDetail entry at the
 * same row index, and dgvProduit_CellFormatting then picks that cell's font or colour. Rows are
 * handled by their TypeLigne. Group total rows sum the detail rows that share their IdGroupe, note
 * rows show only a description, and other rows compute cost, price, markup, lump-sum billing and
 * budget figures from their own fields. The qitmProfitSurProv menu item switches the markup base
 * between cost plus provision and cost alone, and nothing is cached, so every repaint recomputes
 * from the current list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.Windows.Forms;
using System.Drawing.Imaging;
using ControlesRensatix;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX
{
    public partial class frmProfitabilite : QRibbonForm
    {
        /// <summary>
        /// Fills e.Value for one cell. Leaving e.Value unset shows an empty cell, which is how
        /// zero, null or undefined figures are hidden. Amounts are rounded to cents with
        /// MidpointRounding.AwayFromZero, so 2.345 becomes 2.35 rather than 2.34. They are
        /// formatted with the current culture's currency format.
        /// </summary>
        private void dgvProduit_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The grid can ask for row -1 (the header) or for an index that lstDetail does not
            // hold; both get no value.
            if (e.RowIndex > -1 && e.RowIndex < lstDetail.Count)
            {
                ProfitabiliteDetail detail = lstDetail[e.RowIndex];

                // Rows of type 0 and group total rows share this branch, but only group totals get
                // figures, so a type-0 row shows just its description.
                if (detail.TypeLigne == 0 || detail.TypeLigne == Detail.TypeDeLigne.totalGroupe)
                {
                    if (dgvProduit.Columns[e.ColumnIndex].Name == "ColDescription")
                        e.Value = detail.TypeLigne == Detail.TypeDeLigne.totalGroupe ? string.Format("TOTAL {0}", detail.Description) : detail.Description;

                    if (detail.TypeLigne == Detail.TypeDeLigne.totalGroupe)
                    {
                        // Each group sum re-scans the whole list for detail rows with the same
                        // IdGroupe and rounds each line before adding, so the total equals the sum
                        // of the line totals shown; with no matching rows every sum is 0. Cost per
                        // line is quantity times cost plus provision, e.g. 3 × (10.00 + 2.50) =
                        // 37.50.
                        decimal TotalAntoGroupe = lstDetail.FindAll(d => d.IdGroupe == detail.IdGroupe && d.TypeLigne == Detail.TypeDeLigne.detail).Sum(d => Math.Round(d.QteVendue * (d.Cout + d.Provision), 2, MidpointRounding.AwayFromZero));
                        // The discounted unit price is rounded to cents before multiplying: Prix
                        // 19.99 with Escompte 0.10 gives 17.991, rounded to 17.99, and 3 units
                        // give 53.97.
                        decimal totauxGroupe = lstDetail.FindAll(d => d.IdGroupe == detail.IdGroupe && d.TypeLigne == Detail.TypeDeLigne.detail).Sum(d => Math.Round(d.QteVendue * Math.Round(d.Prix - d.Prix * d.Escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero));
                        decimal totModifiableGroupe = lstDetail.FindAll(d => d.IdGroupe == detail.IdGroupe && d.TypeLigne == Detail.TypeDeLigne.detail).Sum(d => Math.Round(d.QteVendue * d.PrixModifiable, 2, MidpointRounding.AwayFromZero));
                        // Markup amounts are sales minus cost; with the figures above, 53.97 −
                        // 37.50 = 16.47.
                        decimal MajoTotalGroupeOriginal = totauxGroupe - TotalAntoGroupe;
                        decimal MajoTotalGroupeModifiable = totModifiableGroupe - TotalAntoGroupe;

                        switch (dgvProduit.Columns[e.ColumnIndex].Name)
                        {
                            case "ColTotalCoutOriginal":
                                e.Value = TotalAntoGroupe.ToString("C");
                                break;
                            case "ColTotalOriginal":
                                e.Value = totauxGroupe.ToString("C");
                                break;                            
                            case "ColMajorationOriginal":
                                // Markup shows as a percent of cost, 16.47 / 37.50 × 100 = 43.92
                                // %; with the menu item unchecked, a zero or negative group cost
                                // leaves the cell blank.
                                if (TotalAntoGroupe > 0 && qitmProfitSurProv.Checked == false)
                                {
                                    e.Value = string.Format("{0} %", Math.Round((MajoTotalGroupeOriginal / TotalAntoGroupe) * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));
                                }
                                else if (qitmProfitSurProv.Checked == true)
                                {
                                    //sur le coût et sur la provisions SURFACE-184
                                    TotalAntoGroupe = lstDetail.FindAll(d => d.IdGroupe == detail.IdGroupe && d.TypeLigne == Detail.TypeDeLigne.detail).Sum(d => Math.Round(d.QteVendue * d.Cout, 2, MidpointRounding.AwayFromZero));
                                    // In this mode the cost leaves out provision, and the
                                    // provision is taken off the unit price before the discount:
                                    // Prix 20.00, Provision 2.50 and Escompte 0.10 give 17.50 −
                                    // 1.75 = 15.75 per unit. Reassigning the locals affects only
                                    // this cell, since every call recomputes them.
                                    totauxGroupe = lstDetail.FindAll(d => d.IdGroupe == detail.IdGroupe && d.TypeLigne == Detail.TypeDeLigne.detail).Sum(d => Math.Round(d.QteVendue * Math.Round(d.Prix - d.Provision - (d.Prix - d.Provision) * d.Escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero));
                                    MajoTotalGroupeOriginal = totauxGroupe - TotalAntoGroupe;
                                    if (TotalAntoGroupe > 0)
                                        e.Value = string.Format("{0} %", Math.Round((MajoTotalGroupeOriginal / TotalAntoGroupe) * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));                                
                                }
                                break;
                            case "ColPrixTotal":
                                e.Value = totModifiableGroupe.ToString("C");
                                break;                            
                            case "ColMajorationModifiable":
                                if (TotalAntoGroupe > 0 && qitmProfitSurProv.Checked == false)
                                {
                                    e.Value = string.Format("{0} %", Math.Round((MajoTotalGroupeModifiable / TotalAntoGroupe) * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));
                                }
                                else if (qitmProfitSurProv.Checked == true)
                                {
                                    //sur le coût et sur la provisions SURFACE-184
                                    TotalAntoGroupe = lstDetail.FindAll(d => d.IdGroupe == detail.IdGroupe && d.TypeLigne == Detail.TypeDeLigne.detail).Sum(d => Math.Round(d.QteVendue * d.Cout, 2, MidpointRounding.AwayFromZero));
                                    // Provision is taken out of the editable price, which is
                                    // already final, so no discount is applied.
                                    totModifiableGroupe = lstDetail.FindAll(d => d.IdGroupe == detail.IdGroupe && d.TypeLigne == Detail.TypeDeLigne.detail).Sum(d => Math.Round(d.QteVendue * (d.PrixModifiable - d.Provision), 2, MidpointRounding.AwayFromZero));
                                    // The editable markup is measured against the cost-only base
                                    // computed just above, not against cost plus provision.
                                    MajoTotalGroupeModifiable = totModifiableGroupe - TotalAntoGroupe; 
                                    if (TotalAntoGroupe > 0)
                                        e.Value = string.Format("{0} %", Math.Round((MajoTotalGroupeModifiable / TotalAntoGroupe) * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));                                
                                }
                                break;
                            case "ColFactureForfaitaire":
                                // A hidden column gets no value, and its extra sums are skipped.
                                if (ColFactureForfaitaire.Visible)
                                {
                                    // The base is group cost including provision plus group sales,
                                    // even when qitmProfitSurProv is checked, because the
                                    // reassignments in the markup cases happen only in those
                                    // cells' calls.
                                    decimal facture = TotalAntoGroupe + totauxGroupe;
                                    decimal coutFacture = lstDetail.FindAll(d => d.IdGroupe == detail.IdGroupe && d.TypeLigne == Detail.TypeDeLigne.detail).Sum(d => d.CoutantFacture);
                                    decimal VendantFacture = lstDetail.FindAll(d => d.IdGroupe == detail.IdGroupe && d.TypeLigne == Detail.TypeDeLigne.detail).Sum(d => d.VendantFacture);
                                    if (facture > 0)
                                    {
                                        // Example: a billed cost of 20 and a billed sale of 30
                                        // over a base of 37.50 + 53.97 = 91.47 give 54.66 %.
                                        e.Value = string.Format("{0} %", Math.Round(100 * (coutFacture + VendantFacture) / facture, 2, MidpointRounding.AwayFromZero).ToString("N2"));
                                    }
                                }                                
                                break;
                        }
                    }
                }
                else if (detail.TypeLigne == Detail.TypeDeLigne.note)
                {
                    // Note rows show only their description; every other column stays blank.
                    switch (dgvProduit.Columns[e.ColumnIndex].Name)
                    {
                        case "ColDescription":
                            e.Value = detail.Description;
                            break;
                    }
                }
                else
                {
                    // Line figures use the same formulas as the group sums, so a group total
                    // equals the sum of these per-line values.
                    decimal TotalAnto = Math.Round(detail.QteVendue * (detail.Cout + detail.Provision), 2, MidpointRounding.AwayFromZero);
                    decimal totaux = Math.Round(detail.QteVendue * Math.Round(detail.Prix - detail.Prix * detail.Escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                    // The editable price is used as it stands, with no discount applied, unlike
                    // the original price.
                    decimal totModifiable = Math.Round(detail.QteVendue * detail.PrixModifiable, 2, MidpointRounding.AwayFromZero);
                    decimal MajoTotalOriginal = totaux - TotalAnto;
                    decimal MajoTotalModifiable = totModifiable - TotalAnto;

                    switch (dgvProduit.Columns[e.ColumnIndex].Name)
                    {
                        case "ColLigne":
                            // Only detail rows show a line number; other row types reaching this
                            // branch leave it blank.
                            if (detail.TypeLigne == Detail.TypeDeLigne.detail)
                            {
                                // When IdTransactionEnsemble is set, LigneEnsemble is shown
                                // instead of Ligne.
                                if (detail.IdTransactionEnsemble != null)
                                    e.Value = detail.LigneEnsemble;
                                else
                                    e.Value = detail.Ligne;
                            }
                            break;
                        case "ColDescription":
                            e.Value = detail.Description;
                            break;
                        case "ColQte":
                            // Quantity is formatted through Methodes.DecimalToString and followed
                            // by its unit of measure.
                            e.Value = string.Format("{0} {1}", Methodes.DecimalToString(detail.QteVendue), detail.UM); 
                            break;
                        case "ColCoutOriginal":
                            e.Value = detail.Cout.ToString("C");
                            break;                        
                        case "ColInstallationOctroye":
                            // The three grant amounts are nullable: null leaves the cell empty,
                            // while zero still shows a currency zero.
                            if (detail.Octroye != null)
                            {
                                e.Value = ((decimal)detail.Octroye).ToString("C");
                            }
                            break;
                        case "ColInstallationOctroyeEngage":
                            if (detail.OctroyeEngage != null)
                            {
                                e.Value = ((decimal)detail.OctroyeEngage).ToString("C");
                            }
                            break; 
                        case "ColInstallationOctroyePaye":
                            if (detail.OctroyePaye != null)
                            {
                                e.Value = ((decimal)detail.OctroyePaye).ToString("C");
                            }
                            break;
                        case "ColProvisionOriginal":
                            // Provision shows only when nonzero, so negative values still appear.
                            if (detail.Provision != 0)
                            {
                                e.Value = detail.Provision.ToString("C");
                            }
                            break;
                        case "ColEscompte":
                            // Only positive discounts show, as a whole percent of the fraction, so
                            // 0.10 is displayed as 10 % in the current culture's format.
                            if (detail.Escompte > 0)
                            {
                                e.Value = string.Format("{0:P0}", detail.Escompte);
                            }
                            break;
                        case "ColPrixUnitaire":
                            // Uses the same cent rounding of the discounted price as the line
                            // total above.
                            e.Value = Math.Round(detail.Prix - detail.Prix * detail.Escompte, 2, MidpointRounding.AwayFromZero).ToString("C");
                            break; 
                        case "ColTotalCoutOriginal":
                            e.Value = TotalAnto.ToString("C");
                            break;
                        case "ColTotalOriginal":
                            e.Value = totaux.ToString("C");
                            break;                        
                        case "ColMajorationOriginal":
                            // Unlike the group case, any nonzero cost gives a percentage,
                            // including a negative one.
                            if (TotalAnto != 0 && qitmProfitSurProv.Checked == false)
                            {
                                e.Value = string.Format("{0} %", Math.Round((MajoTotalOriginal / TotalAnto) * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));
                            }
                            else if (detail.Cout != 0 && qitmProfitSurProv.Checked == true)
                            {
                                // This mode works on unit values, without quantity or discount:
                                // Prix 20.00, Provision 2.50 and Cout 10.00 give (17.50 − 10.00) /
                                // 10.00 = 75.00 %.
                                decimal Value = ((detail.Prix - detail.Provision) - detail.Cout) / detail.Cout;
                                e.Value = string.Format("{0} %", Math.Round(Value * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));
                            }
                            break;
                        case "ColPrixUnitaireModifiable":
                            e.Value = detail.PrixModifiable.ToString("C");
                            break;                        
                        case "ColPrixTotal":
                            e.Value = totModifiable.ToString("C");
                            break;
                        case "ColMajorationModifiable":
                            if (TotalAnto != 0 && qitmProfitSurProv.Checked == false)
                            {
                                e.Value = string.Format("{0} %", Math.Round((MajoTotalModifiable / TotalAnto) * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));
                            }
                            else if (detail.Cout != 0 && qitmProfitSurProv.Checked == true)
                            {
                                // Same unit formula with the editable price: (19.00 − 2.50 −
                                // 10.00) / 10.00 gives 65.00 %.
                                decimal Value = ((detail.PrixModifiable - detail.Provision ) - detail.Cout) / detail.Cout;
                                e.Value = string.Format("{0} %", Math.Round(Value * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));
                            }
                            break;
                        case "ColFactureForfaitaire":
                            if (ColFactureForfaitaire.Visible)
                            {
                                decimal facture = totaux + TotalAnto;
                                // A zero base leaves the cell blank; unlike the group row, a
                                // negative base still gives a value.
                                if (facture != 0)
                                {
                                    e.Value = string.Format("{0} %", Math.Round(new decimal(100) * (detail.CoutantFacture + detail.VendantFacture) / facture, 2, MidpointRounding.AwayFromZero).ToString("N2"));
                                }
                            }
                            break;
                        case "ColCoutBudgetSoumission":
                            // The budget is nullable and shows with two-decimal currency only when
                            // present and nonzero.
                            if (detail.Budget != null && detail.Budget.Value != 0)
                            {
                                e.Value = detail.Budget.Value.ToString("C2");
                            }
                            break;
                        case "ColCoutBudgetVariation":
                            // Variation is cost including provision minus budget, as a fraction of
                            // the budget: 37.50 against a budget of 30.00 gives 7.50 / 30.00,
                            // shown as 25.00 % by P2. A missing or zero budget, or an exact match,
                            // leaves the cell blank.
                            decimal TotalAntoB = Math.Round(detail.QteVendue * (detail.Cout + detail.Provision), 2, MidpointRounding.AwayFromZero);
                            decimal valeurbudget = detail.Budget == null ? 0 : detail.Budget.Value;
                            decimal variationB = TotalAntoB - valeurbudget;
                            decimal variationBP = 0;
                            if (valeurbudget != 0)
                                variationBP = variationB / valeurbudget;

                            if (variationBP != 0)
                            {
                                e.Value = variationBP.ToString("P2");
                            }
                            break;                        
                        case "ColSelectionner":
                            // A value is given only when this row's cell in the column is a
                            // checkbox cell; rows holding another cell type there get none.
                            if (dgvProduit.Rows[e.RowIndex].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                                e.Value = detail.Selectionner;
                            break;

                    }
                }
            }
        }

        /// <summary>
        /// Styles cells using the same bounds check as CellValueNeeded. Only the event's CellStyle
        /// changes, so columns not matched keep the grid's default style.
        /// </summary>
        private void dgvProduit_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetail.Count)
            {
                // In group total rows, the description and every column that gets a group figure
                // in CellValueNeeded are drawn with the shared boldFont.
                if (lstDetail[e.RowIndex].TypeLigne == Detail.TypeDeLigne.totalGroupe)
                {
                    switch (dgvProduit.Columns[e.ColumnIndex].Name)
                    {
                        case "ColDescription":
                            e.CellStyle.Font = boldFont;
                            break;
                        case "ColTotalCoutOriginal":
                            e.CellStyle.Font = boldFont;
                            break;
                        case "ColTotalOriginal":
                            e.CellStyle.Font = boldFont;
                            break;
                        case "ColMajorationOriginal":
                            e.CellStyle.Font = boldFont;
                            break;
                        case "ColMajorationModifiable":
                            e.CellStyle.Font = boldFont;
                            break;
                        case "ColPrixTotal":
                            e.CellStyle.Font = boldFont;
                            break;
                        case "ColFactureForfaitaire":
                            e.CellStyle.Font = boldFont;
                            break;
                    }
                }
                else if (lstDetail[e.RowIndex].TypeLigne == Detail.TypeDeLigne.titreGroupe)
                {
                    // Group title rows get a bold description only.
                    switch (dgvProduit.Columns[e.ColumnIndex].Name)
                    {                                      
                        case "ColDescription":
                            e.CellStyle.Font = boldFont;
                            break;
                    }
                }
                else if (lstDetail[e.RowIndex].TypeLigne == Detail.TypeDeLigne.detail)
                {
                    // The category is looked up by IdCategorie in the singleton's LstCategories2
                    // on each formatting call; with no match the row keeps its default colour.
                    Categories categ = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == lstDetail[e.RowIndex].IdCategorie);
                    if (categ != null &&
                        (categ.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation ||
                        categ.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee))
                    {
                        // Detail lines whose category's AucuneIncidenceEnInv is installation or
                        // serviceCommandee are drawn in blue.
                        e.CellStyle.ForeColor = Color.Blue;
                    }
                }
            }
        }
    }
}
