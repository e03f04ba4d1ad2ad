/*
 * Supplies and stores the cells of the supplier invoice detail grid dgvDetail, an unbound grid
 * whose cells are filled by CellValueNeeded and written back by CellValuePushed, so every value is
 * read from or written to row objects. When typeFacture is inscription the rows come from
 * lstDetailsGL and show an accounting entry with debit, credit and a total row. Otherwise they
 * come from lstDetails and show purchase and service lines with their selection, corrected totals
 * and payments. Edits to the selection, corrected total and amount-to-pay columns update the row
 * objects, roll detail payments up to their header line, rebuild txtSousTotal from all selected
 * lines, then call CalculerTotaux and Refresh so every visible cell is asked for again.
 * CellContentClick commits checkbox clicks at once, CellPainting draws an image in the selection
 * column header, and a search button loads a reception reference into txtCommande.
 */
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Comptabilite.Fournisseur;
using RENSATIX.Entites;
using RENSATIX.Properties;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Detail = RENSATIX.Comptabilite.Fournisseur.FactureFournisseur.Detail;

namespace RENSATIX.Comptabilite
{
    public partial class frmFactureFournisseur : QRibbonForm
    {
        #region Code pour gérer les Datagrid flat

        /// <summary>
        /// Supplies the text or image for each cell as the grid needs it. A negative row index, a
        /// row past the end of the list or a null list leaves e.Value unset, so the cell shows
        /// empty. The same happens for any column not handled below.
        /// </summary>
        private void dgvDetail_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Journal-entry mode reads lstDetailsGL. Every other invoice type reads lstDetails in
            // the else branch.
            if (typeFacture == FactureFournisseur.Type.inscription)
            {
                // The index is checked against the list, so grid rows beyond the list's count get
                // empty cells instead of an exception.
                if (e.RowIndex > -1 && lstDetailsGL != null && e.RowIndex < lstDetailsGL.Count)
                {
                    FactureFournisseur.GL dtl = lstDetailsGL[e.RowIndex];

                    switch (dgvDetail.Columns[e.ColumnIndex].Name)
                    {
                        case "ColCompte":
                            {
                                // Total rows leave account and description blank so only the
                                // amounts show on them.
                                if (dtl.TypeDeLigne != EcritureComptable.Detail.TypeLigne.total)
                                    e.Value = dtl.Compte;
                            }
                            break;
                        case "ColDescriptionCompteGL":
                            {
                                if (dtl.TypeDeLigne != EcritureComptable.Detail.TypeLigne.total)
                                    e.Value = dtl.DescriptionCompte;
                            }
                            break;
                        case "ColDebit":
                            {
                                bool DebitNormal = false;
                                // A total row never counts as a normal debit. It falls to the else
                                // branch and shows TotalDebit instead.
                                if (dtl.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total)
                                    DebitNormal = false;
                                else
                                    DebitNormal = dtl.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit;
                                if (DebitNormal)
                                {
                                    // A foreign-currency amount, when present, is shown as its
                                    // absolute value; otherwise GetMontant(true) gives the amount.
                                    // Credit lines leave this cell empty.
                                    if (dtl.MontantDeviseEtrangere.HasValue)
                                        e.Value = Math.Abs(dtl.MontantDeviseEtrangere.Value).ToString("N2");
                                    else
                                        e.Value = dtl.GetMontant(true).ToString("N2");
                                }
                                else
                                {
                                    // Of the rows that are not debit lines, only the total row
                                    // fills the debit cell, with the column sum.
                                    if (dtl.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total)
                                        e.Value = dtl.TotalDebit.ToString("N2");
                                }
                            }
                            break;
                        case "ColCredit":
                            {
                                // Mirror of the debit column: credit lines show their amount, the
                                // total row shows TotalCredit, and debit lines stay blank.
                                bool CreditNormal = false;
                                if (dtl.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total)
                                    CreditNormal = false;
                                else
                                    CreditNormal = dtl.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit;
                                if (CreditNormal)
                                {
                                    if (dtl.MontantDeviseEtrangere.HasValue)
                                        e.Value = Math.Abs(dtl.MontantDeviseEtrangere.Value).ToString("N2");
                                    else
                                        e.Value = dtl.GetMontant(true).ToString("N2");
                                }
                                else

                                {
                                    if (dtl.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total)
                                        e.Value = dtl.TotalCredit.ToString("N2");
                                }
                            }
                            break;
                        case "ColDeviseDefaut":
                            {
                                bool MontantPositif = false;
                                // The company-currency amount GetMontant(false) is shown only on
                                // non-total lines that carry a foreign-currency amount and whose
                                // GetMontant(true) is above zero. Lines without a foreign amount
                                // stay blank.
                                if (dtl.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total)
                                    MontantPositif = false;
                                else
                                    MontantPositif = dtl.MontantDeviseEtrangere.HasValue ? dtl.GetMontant(true) > decimal.Zero : false;

                                if (MontantPositif)
                                    e.Value = dtl.GetMontant(false).ToString("N2");
                            }
                            break;
                        case "ColSupprimer":
                            {
                                bool Afficher = false;
                                // On the total row this column shows the imbalance. With
                                // TotalDebit 150.00 and TotalCredit 100.00 it reads 50.00. A
                                // balanced total row and all other rows stay blank.
                                if (dtl.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total)
                                    Afficher = dtl.TotalDebit != dtl.TotalCredit;
                                else
                                    Afficher = false;

                                if (Afficher)
                                    e.Value = Math.Abs(dtl.TotalDebit - dtl.TotalCredit).ToString("N2");
                            }
                            break;
                    }
                }
            }
            else
            {
                if (e.RowIndex > -1 && lstDetails != null && e.RowIndex < lstDetails.Count)
                {
                    FactureFournisseur.Detail dtl = lstDetails[e.RowIndex];

                    switch (dgvDetail.Columns[e.ColumnIndex].Name)
                    {
                        case "ColExclure":
                            {
                                // CoutGeler alone chooses between the two lock images.
                                if (dtl.CoutGeler)
                                    e.Value = Resources.lock_open as System.Drawing.Image;
                                else
                                    e.Value = Resources.cadenas as System.Drawing.Image;
                            }
                            break;
                        case "ColReference":
                            {
                                e.Value = dtl.Reference as string;
                            }
                            break;
                        case "ColLigne":
                            {
                                // A blank or whitespace line label leaves the cell empty.
                                if (!string.IsNullOrWhiteSpace(dtl.StrLigne))
                                    e.Value = dtl.StrLigne as string;
                            }
                            break;
                        case "ColProduit":
                            {
                                // The supplier's code is preferred over the product code when
                                // present, and a positive Stock is appended. Code ABC with Stock 3
                                // shows "ABC (# 3)"; with Stock 0 it shows just "ABC".
                                if (string.IsNullOrWhiteSpace(dtl.CodeFournisseur))
                                    e.Value = dtl.Stock > 0 ? string.Format("{0} (# {1})", dtl.Produit, dtl.Stock) : dtl.Produit;
                                else
                                    e.Value = dtl.Stock > 0 ? string.Format("{0} (# {1})", dtl.CodeFournisseur, dtl.Stock) : dtl.CodeFournisseur;
                            }
                            break;
                        case "ColDescription":
                            {
                                // The description follows the interface language: English text
                                // when Langue.IsAnglais() is true, French otherwise.
                                e.Value = Langue.IsAnglais() ?
                                    dtl.DescriptionAn as string : dtl.DescriptionFr as string;
                            }
                            break;
                        case "ColQte":
                            {
                                // GetQuantite receives the company currency id and the currency
                                // chosen in cmbDevise, and its result is formatted and followed by
                                // the unit-of-measure text.
                                e.Value = string.Format("{0} {1}", Methodes.DecimalToString(dtl.GetQuantite(idDeviseDeLaSociete, Convert.ToInt32(cmbDevise.SelectedValue))), dtl.GetUM);
                            }
                            break;
                        case "ColCoutUnitaire":
                            {
                                // The foreign-currency cost is used only when one exists and the
                                // selected currency differs from the company currency. Otherwise a
                                // pmp-conversion line has its Cout converted to pmp, and any other
                                // line shows Cout when it has one.
                                if (dtl.CoutDeviseEtrangere.HasValue && Convert.ToInt32(cmbDevise.SelectedValue) != idDeviseDeLaSociete)
                                    e.Value = dtl.CoutDeviseEtrangere.Value.ToString("C");
                                else if (dtl.ConversionMetreCarre == Produit.TypeConversion.pmp && dtl.Cout.HasValue)
                                {
                                    // The line's unit type is found in the shared measure list by
                                    // IdUniteMesure. The price is converted from that unit to pmp
                                    // at two decimals, using thickness, width and coverage. The
                                    // raw Cout is shown when ConvertirPrix reports no conversion.
                                    var (convertion, prixConvertit) = Methodes.ConvertirPrix(null, dtl.Cout.Value, Singleton.GetInstance.LstMesures.Find(m => m.Id == dtl.IdUniteMesure).TypeMesure,
                                        Mesure.TypeUniteMesure.pmp, 2, dtl.Epaisseur, dtl.Largeur, dtl.Couvrance);
                                    if (convertion)
                                        e.Value = prixConvertit.ToString("C");
                                    else
                                        e.Value = dtl.Cout.Value.ToString("C");
                                }
                                else
                                    if (dtl.Cout.HasValue)
                                    e.Value = dtl.Cout.Value.ToString("C");
                            }
                            break;
                        case "ColCoutCorrige":
                            {
                                // The corrected unit cost is the corrected total divided by the
                                // quantity: 120.00 over 4 gives 30.00. With a quantity of zero or
                                // less the total itself is shown. A null or zero corrected total
                                // leaves the cell empty.
                                if (dtl.TotalModifie.HasValue && dtl.TotalModifie.Value != decimal.Zero)
                                {
                                    decimal Quantite = dtl.GetQuantite(idDeviseDeLaSociete, Convert.ToInt32(cmbDevise.SelectedValue));
                                    if (Quantite > decimal.Zero)
                                        e.Value = (dtl.TotalModifie.Value / Quantite).ToString("C");
                                    else
                                        e.Value = dtl.TotalModifie.Value.ToString("C");
                                }
                            }
                            break;
                        case "ColTotal":
                            {
                                // The line total comes from GetCoutTotal with the same two
                                // currency ids used for the quantity.
                                e.Value = dtl.GetCoutTotal(idDeviseDeLaSociete, Convert.ToInt32(cmbDevise.SelectedValue)).ToString("C");
                            }
                            break;
                        case "ColTotalCorrige":
                            {
                                // A zero corrected total is hidden, the same as no correction.
                                if (dtl.TotalModifie.HasValue && dtl.TotalModifie.Value != decimal.Zero)
                                    e.Value = dtl.TotalModifie.Value.ToString("C");
                            }
                            break;
                        case "ColPaye":
                            {

                                // A dash in the number shown in lblNumero selects
                                // MontantPayeCommandeFS; without one, MontantPaye is used. A null
                                // or zero amount leaves the cell empty.
                                if (lblNumero.Text.Contains("-") && dtl.MontantPayeCommandeFS.HasValue && dtl.MontantPayeCommandeFS.Value != decimal.Zero)
                                {
                                    e.Value = dtl.MontantPayeCommandeFS.Value.ToString("C");
                                }
                                else if(!lblNumero.Text.Contains("-") && dtl.MontantPaye.HasValue && dtl.MontantPaye.Value != decimal.Zero)
                                {
                                    e.Value = dtl.MontantPaye.Value.ToString("C");
                                }
                            }
                            break;
                        case "ColSolde":
                            {
                                // The balance is shown only for service lines. It is quantity
                                // times cost, rounded to two decimals away from zero, minus the
                                // paid amount picked by the same dash rule as ColPaye. Quantity 2
                                // at 50.125 gives 100.25; less 40.00 paid, it shows 60.25. A null
                                // cost counts as zero.
                                if (dtl.TypeDeCommande == Detail.TypeCommande.service)
                                {
                                    decimal MontantPaye = decimal.Zero;
                                    if (lblNumero.Text.Contains("-") && dtl.MontantPayeCommandeFS.HasValue && dtl.MontantPayeCommandeFS.Value != decimal.Zero)
                                        MontantPaye = dtl.MontantPayeCommandeFS.Value;
                                    else if (!lblNumero.Text.Contains("-") && dtl.MontantPaye.HasValue && dtl.MontantPaye.Value != decimal.Zero)
                                        MontantPaye = dtl.MontantPaye.Value;

                                    e.Value = (Math.Round(dtl.Quantite * (dtl.Cout.HasValue ? dtl.Cout.Value : decimal.Zero), 2, MidpointRounding.AwayFromZero) - MontantPaye).ToString("C");
                                }
                            }
                            break;
                        case "ColAPayer":
                            {
                                // The amount being paid now is shown only when it is set and not
                                // zero.
                                if (dtl.PaiementEnCours.HasValue && dtl.PaiementEnCours.Value != decimal.Zero)
                                    e.Value = dtl.PaiementEnCours.Value.ToString("C");
                            }
                            break;
                        case "ColSelectionner":
                            {
                                // Frozen-cost lines get no checkbox value, so their selection
                                // shows empty whatever Selectionner holds.
                                if (!dtl.CoutGeler)
                                    e.Value = dtl.Selectionner;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes a user edit back into the row object. Only ColSelectionner, ColTotalCorrige and
        /// ColAPayer are handled. Each accepted edit recomputes txtSousTotal and the form totals,
        /// then repaints the grid.
        /// </summary>
        private void dgvDetail_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
            {
                // If the invoice and supplier fail validation, the edit is dropped before anything
                // in the row changes.
                if (!ValidationFactureEtFournisseur()) return;

                // The three subtotal parts are corrected purchase totals, uncorrected purchase
                // totals and service payments in progress.
                decimal MontantSelectionnerACommande = decimal.Zero, MontantSelectionnerInstallation = decimal.Zero;
                decimal MontantSelectionnerAFactureLivraison = decimal.Zero;
                decimal cout = decimal.Zero;
                decimal MontantPayeCMD= decimal.Zero;
                decimal MontantPayeCMDFS = decimal.Zero;
                decimal CoutTotal = decimal.Zero;

                // The row object is changed in place, and the grid reads its cells back from it.
                FactureFournisseur.Detail dtl = lstDetails[e.RowIndex];
                switch (dgvDetail.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":
                        {
                            dtl.Selectionner = Convert.ToBoolean(e.Value);

                            if (dtl.TypeDeCommande == Detail.TypeCommande.achat)
                            {
                                // Unticking a purchase line discards its corrected total, so it
                                // leaves the corrected part of the subtotal.
                                if (!dtl.Selectionner)
                                    dtl.TotalModifie = null;
                            }
                            else if (dtl.TypeDeCommande == Detail.TypeCommande.service)
                            {
                                decimal MontantTotal = decimal.Zero;
                                // For a service line the full amount is quantity times cost,
                                // rounded to two decimals away from zero.
                                MontantTotal = Math.Round(dtl.Quantite * dtl.Cout.Value, 2, MidpointRounding.AwayFromZero);

                                // Unticking zeroes the amount to pay. Ticking keeps any positive
                                // amount already entered and proposes one only when none is set.
                                if (!dtl.Selectionner)
                                    dtl.PaiementEnCours = decimal.Zero;

                                if (dtl.Selectionner && (!dtl.PaiementEnCours.HasValue || dtl.PaiementEnCours.Value <= decimal.Zero))
                                {
                                    MontantPayeCMDFS = decimal.Zero;
                                    // Here the dash test looks at the line's own Reference, not
                                    // lblNumero. With a dash the FS paid amount is deducted,
                                    // otherwise MontantPaye. A total of 500.00 with 200.00 paid
                                    // proposes 300.00.
                                    if (dtl.Reference.Contains("-"))
                                        MontantPayeCMDFS = dtl.MontantPayeCommandeFS.HasValue ? dtl.MontantPayeCommandeFS.Value:decimal.Zero;
                                    else
                                        MontantPayeCMDFS = dtl.MontantPaye.HasValue? dtl.MontantPaye.Value:decimal.Zero;

                                    decimal omontantPaye = MontantTotal - MontantPayeCMDFS;
                                    // The proposal goes to ValidationInstallationPayer by
                                    // reference, together with both paid amounts and the line. The
                                    // value it leaves is what gets stored as PaiementEnCours.
                                    ValidationInstallationPayer(ref omontantPaye, 
                                        dtl.MontantPaye.HasValue ? dtl.MontantPaye.Value : decimal.Zero,
                                        dtl.MontantPayeCommandeFS.HasValue ? dtl.MontantPayeCommandeFS.Value : decimal.Zero, dtl);
                                    dtl.PaiementEnCours = omontantPaye;


                                }

                                // Ticking or unticking a header line cascades to every detail line
                                // that shares its IdLigneTransaction.
                                if (dtl.TypeDeLigne == Detail.TypeLigne.entete)
                                {
                                    foreach (FactureFournisseur.Detail ddtl in lstDetails.FindAll(d => d.TypeDeLigne == Detail.TypeLigne.detail &&
                                                             d.IdLigneTransaction == dtl.IdLigneTransaction))
                                    {
                                        // Each detail line gets its own remaining amount: quantity
                                        // times cost, rounded to two decimals, less MontantPaye
                                        // only. Unlike the header, this amount does not go through
                                        // ValidationInstallationPayer.
                                        decimal omontantLivraison = Math.Round(ddtl.Quantite * ddtl.Cout.Value, 2, MidpointRounding.AwayFromZero);
                                        ddtl.Selectionner = dtl.Selectionner;

                                        if (!ddtl.Selectionner)
                                            ddtl.PaiementEnCours = decimal.Zero;

                                        if (ddtl.Selectionner && (!ddtl.PaiementEnCours.HasValue || ddtl.PaiementEnCours.Value <= decimal.Zero))
                                            ddtl.PaiementEnCours = omontantLivraison - (ddtl.MontantPaye.HasValue ? ddtl.MontantPaye.Value : decimal.Zero);
                                    }

                                    // Unticking a header also clears selection and payment on the
                                    // matching detail lines in lstInstallationDetaille, when that
                                    // list exists.
                                    if (!dtl.Selectionner && lstInstallationDetaille != null)
                                    {
                                        foreach (FactureFournisseur.Detail xdtl in lstInstallationDetaille.FindAll(d => d.TypeDeLigne == Detail.TypeLigne.detail &&
                                                                                d.IdLigneTransaction == dtl.IdLigneTransaction))
                                        {
                                            xdtl.Selectionner = false;
                                            xdtl.PaiementEnCours = decimal.Zero;
                                        }
                                    }
                                }
                                else if (dtl.TypeDeLigne == Detail.TypeLigne.detail)
                                {
                                    // A detail line's change rolls up to its header. The header's
                                    // amount to pay becomes the sum of all its detail lines'
                                    // amounts, with nulls skipped by Sum. The header is ticked
                                    // only when that sum is above zero.
                                    FactureFournisseur.Detail ldtl = lstDetails.Find(d => d.TypeDeLigne == Detail.TypeLigne.entete && d.IdLigneTransaction == dtl.IdLigneTransaction);
                                    ldtl.PaiementEnCours = lstDetails.FindAll(d => d.TypeDeLigne == Detail.TypeLigne.detail &&
                                                                   d.IdLigneTransaction == dtl.IdLigneTransaction).Sum(d => d.PaiementEnCours);
                                    if (ldtl.PaiementEnCours <= decimal.Zero)
                                        ldtl.Selectionner = false;
                                    else
                                        ldtl.Selectionner = true;
                                }
                            }

                            // Selected purchase lines count their corrected total when it is
                            // positive, else their computed cost total. Service lines count only
                            // on header rows, so a header and its details are not added twice.
                            // Corrected 100.00 plus uncorrected 50.00 plus a header paying 30.00
                            // gives 180.00.
                            MontantSelectionnerACommande = lstDetails.FindAll(d => d.Selectionner && d.TypeDeCommande == Detail.TypeCommande.achat &&
                                                                              (d.TotalModifie.HasValue && d.TotalModifie.Value > decimal.Zero)).Sum(d => d.TotalModifie.Value);
                            MontantSelectionnerAFactureLivraison = lstDetails.FindAll(d => d.Selectionner && d.TypeDeCommande == Detail.TypeCommande.achat &&
                                                                           (!d.TotalModifie.HasValue || d.TotalModifie.Value <= decimal.Zero)).Sum(d => d.GetCoutTotal(idDeviseDeLaSociete, Convert.ToInt32(cmbDevise.SelectedValue)));
                            MontantSelectionnerInstallation = lstDetails.FindAll(d => d.Selectionner && d.TypeDeCommande == Detail.TypeCommande.service && d.TypeDeLigne == Detail.TypeLigne.entete).
                                                                            Sum(d => d.PaiementEnCours.HasValue ? d.PaiementEnCours.Value : decimal.Zero);

                            txtSousTotal.Text = (MontantSelectionnerACommande + MontantSelectionnerAFactureLivraison + MontantSelectionnerInstallation).ToString("C");
                            // CalculerTotaux runs after the subtotal is written. Refresh then
                            // makes the grid ask again for every visible cell, because headers or
                            // details on other rows may have changed.
                            CalculerTotaux(true, true);
                            dgvDetail.Refresh();
                        }
                        break;
                    case "ColTotalCorrige":
                        {
                            // Service lines are paid through the amount-to-pay column. The entry
                            // is reset to 0 and the row is left unchanged.
                            if (dtl.TypeDeCommande == Detail.TypeCommande.service)
                            {
                                string strMessage = Langue.IsAnglais() ? "For an installation or a transport cost you must use the column \"Current amt\"" :
                                    "Pour une installation ou un frais de transport vous devez utiliser la colonne \"Montant en cours\"";
                                MessageBox.Show(strMessage, "Attention");

                                e.Value = 0;
                                return;
                            }

                            // The entry is parsed with champDecimal, and negatives are clamped to
                            // zero. A zero entry stores a zero corrected total, which display and
                            // subtotal treat as no correction. It does not untick the line.
                            cout = Methodes.champDecimal(e.Value);
                            if (cout < decimal.Zero)
                                cout = decimal.Zero;

                            dtl.TotalModifie = cout;
                            // A positive corrected total ticks the line so that it counts in the
                            // subtotal.
                            if (cout > decimal.Zero)
                                dtl.Selectionner = true;

                            MontantSelectionnerACommande = lstDetails.FindAll(d => d.Selectionner && d.TypeDeCommande == Detail.TypeCommande.achat &&
                                                                              (d.TotalModifie.HasValue && d.TotalModifie.Value > decimal.Zero)).Sum(d => d.TotalModifie.Value);
                            MontantSelectionnerAFactureLivraison = lstDetails.FindAll(d => d.Selectionner && d.TypeDeCommande == Detail.TypeCommande.achat &&
                                                                           (!d.TotalModifie.HasValue || d.TotalModifie.Value <= decimal.Zero)).Sum(d => d.GetCoutTotal(idDeviseDeLaSociete, Convert.ToInt32(cmbDevise.SelectedValue)));
                            MontantSelectionnerInstallation = lstDetails.FindAll(d => d.Selectionner && d.TypeDeCommande == Detail.TypeCommande.service && d.TypeDeLigne == Detail.TypeLigne.entete).
                                                                            Sum(d => d.PaiementEnCours.HasValue ? d.PaiementEnCours.Value : decimal.Zero);

                            txtSousTotal.Text = (MontantSelectionnerACommande + MontantSelectionnerAFactureLivraison + MontantSelectionnerInstallation).ToString("C");
                            CalculerTotaux(true, true);

                            dgvDetail.Refresh();

                            // Once the totals are updated, a positive corrected total is turned
                            // into a unit cost and compared with the line's computed total.
                            if (cout > decimal.Zero)
                            {
                                decimal Quantite = dtl.GetQuantite(idDeviseDeLaSociete, Convert.ToInt32(cmbDevise.SelectedValue));
                                // The unit cost is the total divided by the quantity, rounded to
                                // two decimals: 250.00 over 4 gives 62.50. With no positive
                                // quantity the total is used as is.
                                decimal coutCorrige = Quantite > decimal.Zero ? Math.Round(cout / Quantite, 2, MidpointRounding.AwayFromZero) : cout;

                                Parametre.Comptabilite parametreComptabilite = new Parametre.Comptabilite(null, null);

                                bool dejaConverti = false;
                                decimal taux = decimal.Zero;

                                // When the selected currency is not the default accounting
                                // currency, the unit cost is divided by the rate typed in
                                // txtTauxChange. For example, 62.50 at a rate of 1.25 gives 50.00.
                                // Square-metre lines are then also divided by 10.764.
                                if (Convert.ToInt32(cmbDevise.SelectedValue) != parametreComptabilite.IdDeviseDefaut)
                                {
                                    dejaConverti = true;
                                    taux = Methodes.champDecimal(txtTauxChange.Text.Trim());
                                    coutCorrige = Math.Round(coutCorrige / taux, 2, MidpointRounding.AwayFromZero);

                                    if (dtl.ConversionMetreCarre == Produit.TypeConversion.metrecarre)
                                      coutCorrige = Math.Round(coutCorrige / 10.764m, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                    if (dtl.ConversionMetreCarre == Produit.TypeConversion.pmp)
                                {
                                    var (convertion, prixConvertit) = Methodes.ConvertirPrix(null, coutCorrige, Mesure.TypeUniteMesure.pmp, Singleton.GetInstance.LstMesures.Find(m => m.Id == dtl.IdUniteMesure).TypeMesure,
                                        2, dtl.Epaisseur, dtl.Largeur, dtl.Couvrance);
                                    if (convertion)
                                        coutCorrige = prixConvertit;
                                }

                                // The gap is the computed cost total minus the entered total. When
                                // its absolute value reaches EcartCoutCorrige, the order line is
                                // loaded and frmCorrigerCout is shown modally with the unit cost.
                                // A total of 300.00 and an entry of 250.00 give a gap of 50.00,
                                // which opens the dialog with a 10.00 threshold.
                                decimal ecart = dtl.GetCoutTotal(idDeviseDeLaSociete, Convert.ToInt32(cmbDevise.SelectedValue)) - cout;
                                if (Math.Abs(ecart) >= parametreComptabilite.EcartCoutCorrige)
                                {
                                    DetailCommande aDtlCommande = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(dtl.IdLigneCommande, null, null, 0, null, null);
                                    // If no order line is returned, no dialog is shown.
                                    if (aDtlCommande != null)
                                    {
                                        frmCorrigerCout frmCorrigerCout = new frmCorrigerCout(aDtlCommande, coutCorrige, dtl, false);
                                        frmCorrigerCout.ShowDialog();
                                    }
                                }
                            }
                        }
                        break;
                    case "ColAPayer":
                        {
                            // Purchase lines are corrected through the corrected-total column. The
                            // entry is reset to 0 and the row is left unchanged.
                            if (dtl.TypeDeCommande == Detail.TypeCommande.achat)
                            {
                                string strMessage = Langue.IsAnglais() ? "For a merchandise purchase you must use the \"Total corrected\" column" :
                                    "Pour un achat de marchandise vous devez utiliser la colonne \"Total corrigé\"";
                                MessageBox.Show(strMessage, "Attention");

                                e.Value = 0;
                                return;
                            }

                            // The typed amount is clamped at zero and passed by reference to
                            // ValidationInstallationPayer with both paid amounts. What it leaves
                            // becomes PaiementEnCours, and the line is ticked exactly when that
                            // amount is positive.
                            cout = Methodes.champDecimal(e.Value);
                            if (cout < decimal.Zero)
                                cout = decimal.Zero;

                            MontantPayeCMD = dtl.MontantPaye.HasValue ? dtl.MontantPaye.Value : decimal.Zero;
                            MontantPayeCMDFS = dtl.MontantPayeCommandeFS.HasValue ? dtl.MontantPayeCommandeFS.Value : decimal.Zero;

                            ValidationInstallationPayer(ref cout, MontantPayeCMD, MontantPayeCMDFS, dtl);
                            dtl.PaiementEnCours = cout;

                            if (cout > decimal.Zero)
                                dtl.Selectionner = true;
                            else
                                dtl.Selectionner = false;

                            // As with ticking, a detail line's amount is summed into its header,
                            // and the header's tick follows whether that sum is positive.
                            if (dtl.TypeDeLigne == Detail.TypeLigne.detail)
                            {
                                FactureFournisseur.Detail ldtl = lstDetails.Find(d => d.TypeDeLigne == Detail.TypeLigne.entete && d.IdLigneTransaction == dtl.IdLigneTransaction);
                                ldtl.PaiementEnCours = lstDetails.FindAll(d => d.TypeDeLigne == Detail.TypeLigne.detail &&
                                                               d.IdLigneTransaction == dtl.IdLigneTransaction).Sum(d => d.PaiementEnCours);

                                if (ldtl.PaiementEnCours <= decimal.Zero)
                                    ldtl.Selectionner = false;
                                else
                                    ldtl.Selectionner = true;
                            }

                            // The subtotal is rebuilt with the same three parts and rules as for a
                            // selection change.
                            MontantSelectionnerACommande = lstDetails.FindAll(d => d.Selectionner && d.TypeDeCommande == Detail.TypeCommande.achat &&
                                                                              (d.TotalModifie.HasValue && d.TotalModifie.Value > decimal.Zero)).Sum(d => d.TotalModifie.Value);
                            MontantSelectionnerAFactureLivraison = lstDetails.FindAll(d => d.Selectionner && d.TypeDeCommande == Detail.TypeCommande.achat &&
                                                                           (!d.TotalModifie.HasValue || d.TotalModifie.Value <= decimal.Zero)).Sum(d => d.GetCoutTotal(idDeviseDeLaSociete, Convert.ToInt32(cmbDevise.SelectedValue)));
                            MontantSelectionnerInstallation = lstDetails.FindAll(d => d.Selectionner && d.TypeDeCommande == Detail.TypeCommande.service && d.TypeDeLigne == Detail.TypeLigne.entete).
                                                                            Sum(d => d.PaiementEnCours.HasValue ? d.PaiementEnCours.Value : decimal.Zero);

                            txtSousTotal.Text = (MontantSelectionnerACommande + MontantSelectionnerAFactureLivraison + MontantSelectionnerInstallation).ToString("C");
                            CalculerTotaux(true, true);
                            dgvDetail.Refresh();
                        }
                        break;
                }
            }

        }

        /// <summary>
        /// A click in the checkbox column commits the edit at once with EndEdit, so CellValuePushed
        /// runs and totals update on the click rather than when the cell loses focus. Journal-entry
        /// mode, header clicks and rows past lstDetails are ignored.
        /// </summary>
        private void dgvDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (typeFacture == FactureFournisseur.Type.inscription) return;

            if (e.RowIndex <= -1) return;
            if (!(e.RowIndex < lstDetails.Count)) return;

            switch (dgvDetail.Columns[e.ColumnIndex].Name)
            {
                case "ColSelectionner":
                    {
                        dgvDetail.EndEdit();
                    }
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Lets the user pick a received shipment for the supplier typed in txtFournisseur.
        /// Choosing nothing leaves the order field as it was.
        /// </summary>
        private void btnRechercherReception_Click(object sender, EventArgs e)
        {
            frmRechercheProduitsRecu frmRechercher = new frmRechercheProduitsRecu(txtFournisseur.Text.Trim());
            frmRechercher.ShowDialog();

            if (frmRechercher.ReceptionSelectionne == null)
                return;

            txtCommande.Text = frmRechercher.ReceptionSelectionne.Reference;
            // Assigning Text in code clears the Modified flag, so it is set again. The validating
            // handler is then called directly with null arguments instead of waiting for focus to
            // leave the field.
            txtCommande.Modified = true;
            txtCommande_Validating(null, null);
        }

        /// <summary>
        /// Replaces the header of the selection column with an image. Every other cell, including
        /// the data rows of that column, keeps default painting.
        /// </summary>
        private void dgvDetail_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1)
                return;

            if (dgvDetail.Columns[e.ColumnIndex].Name != "ColSelectionner")
                return;

            // Only the background is painted, with no selection highlight, so the header text is
            // left out.
            e.PaintBackground(e.ClipBounds, false);

            Point pt = e.CellBounds.Location;
            // The image is centred horizontally: a 60-pixel cell and a 16-pixel image give an
            // offset of 22. Its top is placed six pixels above the header's vertical middle.
            int offset = (e.CellBounds.Width - this.imgColumnHeader.ImageSize.Width) / 2;
            pt.X += offset;
            pt.Y += (dgvDetail.Columns["ColSelectionner"].HeaderCell.Size.Height / 2) - 6;

            this.imgColumnHeader.Draw(e.Graphics, pt, 0);
            // Setting Handled stops the grid from drawing its own header content over the image.
            e.Handled = true;
        }
    }
}
