/*
 * Computes and displays the profitability figures of the current transaction on this form, from
 * its detail rows in lstDetail. CalculerEntete sums cost and price for materials and installation,
 * and derives profit, markup, gross margin, transport and billing progress for the header labels.
 * ColumnsVisibleState applies per-user column choices, then hides cost columns by permission and
 * transaction type. GetTotalCoutEtPrix accumulates the same totals through ref parameters,
 * optionally for one group, with separate frozen-set subtotals.
 * RedistribuerPrixUpdateProfitabilite scales line prices toward a target total and keeps the
 * difference in an adjustment line stored both in the database and in lstDetail.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using MySqlConnector;
using DevExpress.Utils;
using RENSATIX.Entites;
using static RENSATIX.Entites.Usager;
using DevExpress.XtraEditors;
using System.Net.NetworkInformation;
using static RENSATIX.Entites.SuiviTransaction;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraRichEdit;
using Dapper;
using static RENSATIX.Entites.Transaction;
using Qios.DevSuite.Components;
using Facture = RENSATIX.Entites.Transaction.Facture;

namespace RENSATIX
{
    public partial class frmProfitabilite : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region methodes

        /// <summary>
        /// Recomputes every header value from lstDetail and the selected invoice, then writes them
        /// to the labels; it opens its own connection and reads invoices, so it hits the database
        /// on each call.
        /// </summary>
        private void CalculerEntete()
        {
            // Every output field is cleared first because several labels below are only written
            // when their denominator is positive; without the reset they would keep the values of
            // the previous calculation.
            txtTotal.ResetText();
            txtTotalInstallations.ResetText();
            txtTotalMateriaux.ResetText();
            lblCoutInstallations.ResetText();
            lblCoutMateriaux.ResetText();
            lblCoutTotal.ResetText();
            lblMajorationInstallation.ResetText();
            lblMajorationMateriaux.ResetText();
            lblMajorationTotal.ResetText();
            lblMargeBruteInstallation.ResetText();
            lblMargeBruteMateriaux.ResetText();
            lblMargeBruteTotal.ResetText();
            lblProfitInstallation.ResetText();
            lblProfitMateriaux.ResetText();
            lblProfitTotal.ResetText();
            lblTransportChargeClient.ResetText();
            lblTransportProvisionne.ResetText();
            lblAvancementMat.ResetText();
            lblAvancementIns.ResetText();
            lblAvancementTotal.ResetText();
            lblTotalEngage.ResetText();
            lblTotalOctroye.ResetText();
            lblTotalPaye.ResetText();
            // A null list becomes empty so the loops run zero times; all totals then stay 0, the
            // amounts show 0 in currency format and the percentage labels stay blank.
            if (lstDetail == null) lstDetail = new List<ProfitabiliteDetail>();

            // Running totals: the "SansProv" pair leaves the provision out of materials, the
            // transport pair feeds the two transport labels, and the octroye pair feeds the
            // granted/paid/engaged labels.
            decimal prixTransLibreService = 0;
            decimal prixTransLibreFacturer = 0;
            decimal totalPrixInstallation = 0;
            decimal totalCoutInstallation = 0;
            decimal totalPrixMateriaux = 0;
            decimal totalCoutMateriaux = 0;
            decimal totalPrixMateriauxSansProv = 0;
            decimal totalCoutMateriauxSansProv = 0;
            decimal octroye = 0;
            decimal octroyepaye = 0;

            // Chooses how rows are classified: by their Ligne number for a lump-sum invoice,
            // otherwise by product category.
            bool forfait = false;

            using (Connexion cn = new Connexion(true))
            {
                MySqlCommand cmd = cn.MySqlCommande;
                cmd.Connection.Open();
                // The lump-sum path only applies when a real invoice (id above 0) is selected in
                // the combo.
                if (cmbFacture.SelectedValue != null && Convert.ToInt32(cmbFacture.SelectedValue) > 0)
                {
                    Facture fact = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(cmd, (int)cmbFacture.SelectedValue);
                    // For a forfaitaire invoice, Ligne 1 rows count as materials and Ligne 2 rows
                    // as installation; rows with any other Ligne add only to the granted amounts,
                    // and the transport totals stay at 0.
                    if (fact.Type == Facture.TypeDeFacture.forfaitaire)
                    {
                        forfait = true;
                        foreach (ProfitabiliteDetail prof in lstDetail)
                        {
                            if (prof.Ligne == 1)
                            {
                                // Each line product is rounded to cents before it is summed.
                                // Example: QteVendue 3, Cout 10, Provision 2, PrixModifiable 15
                                // gives cost 3×12 = 36, price 45, cost without provision 30 and
                                // price without provision 3×(15−2) = 39.
                                totalCoutMateriaux = totalCoutMateriaux + Math.Round((prof.QteVendue * (prof.Cout + prof.Provision)), 2, MidpointRounding.AwayFromZero);
                                totalPrixMateriaux = totalPrixMateriaux + Math.Round((prof.QteVendue * prof.PrixModifiable), 2, MidpointRounding.AwayFromZero);

                                totalCoutMateriauxSansProv = totalCoutMateriauxSansProv + Math.Round((prof.QteVendue * prof.Cout), 2, MidpointRounding.AwayFromZero);
                                totalPrixMateriauxSansProv = totalPrixMateriauxSansProv + Math.Round((prof.QteVendue * (prof.PrixModifiable - prof.Provision)), 2, MidpointRounding.AwayFromZero);
                            }
                            else if (prof.Ligne == 2)
                            {
                                totalCoutInstallation = totalCoutInstallation + Math.Round((prof.QteVendue * prof.Cout), 2, MidpointRounding.AwayFromZero);
                                totalPrixInstallation = totalPrixInstallation + Math.Round((prof.QteVendue * prof.PrixModifiable), 2, MidpointRounding.AwayFromZero);
                            }
                            octroye = octroye + (prof.Octroye ?? 0);
                            octroyepaye = octroyepaye + (prof.OctroyePaye ?? 0);
                        }
                    }
                }

                // Category-based classification, used when no lump-sum invoice is selected.
                if (!forfait)
                {
                    foreach (ProfitabiliteDetail prof in lstDetail)
                    {
                        Entites.Categories cat = null;
                        // Rows without a category id, or whose id is not in LstCategories2, keep
                        // cat null and are treated as non-transport materials.
                        if (prof.IdCategorie > 0) cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prof.IdCategorie);

                        #region transport

                        // A transport-category row adds its full sold price to the amount charged
                        // to the client; every other row adds QteVendue × Provision to the
                        // provisioned transport. A transport row still falls through to the
                        // materials branch below, so it is also counted in the material totals.
                        if (cat != null && cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.transport) prixTransLibreFacturer += Math.Round((prof.QteVendue * prof.PrixModifiable), 2, MidpointRounding.AwayFromZero);
                        else prixTransLibreService += Math.Round((prof.QteVendue * prof.Provision), 2, MidpointRounding.AwayFromZero);

                        #endregion

                        #region Ligne

                        // Only installation and ordered-service categories count as installation,
                        // and their cost never includes a provision.
                        if (cat != null && (cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee))
                        {
                            totalCoutInstallation = totalCoutInstallation + Math.Round((prof.QteVendue * prof.Cout), 2, MidpointRounding.AwayFromZero);
                            totalPrixInstallation = totalPrixInstallation + Math.Round((prof.QteVendue * prof.PrixModifiable), 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            totalCoutMateriaux = totalCoutMateriaux + Math.Round((prof.QteVendue * (prof.Cout + prof.Provision)), 2, MidpointRounding.AwayFromZero);
                            totalPrixMateriaux = totalPrixMateriaux + Math.Round((prof.QteVendue * prof.PrixModifiable), 2, MidpointRounding.AwayFromZero);
                            totalCoutMateriauxSansProv = totalCoutMateriauxSansProv + Math.Round((prof.QteVendue * prof.Cout), 2, MidpointRounding.AwayFromZero);
                            totalPrixMateriauxSansProv = totalPrixMateriauxSansProv + Math.Round((prof.QteVendue * (prof.PrixModifiable - prof.Provision)), 2, MidpointRounding.AwayFromZero);
                        }

                        #endregion
                        octroye = octroye + (prof.Octroye ?? 0);
                        octroyepaye = octroyepaye + (prof.OctroyePaye ?? 0);
                    }
                }

                lblTransportChargeClient.Text = prixTransLibreFacturer.ToString("C");
                lblTransportProvisionne.Text = prixTransLibreService.ToString("C");

                #region les entetes

                // Installation figures: markup divides profit by cost and gross margin divides it
                // by price. Example: price 45, cost 36 gives profit 9, markup 25.00 % and margin
                // 20.00 %.
                decimal profitInstallation = totalPrixInstallation - totalCoutInstallation;

                txtTotalInstallations.Text = totalPrixInstallation.ToString("C");
                lblCoutInstallations.Text = totalCoutInstallation.ToString("C");
                lblProfitInstallation.Text = profitInstallation.ToString("C");
                // The > 0 guards prevent division by zero; when the total is 0 or negative the
                // percentage label stays blank from the reset.
                if (totalCoutInstallation > 0) lblMajorationInstallation.Text = string.Format("{0} %", Math.Round((profitInstallation / totalCoutInstallation) * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));
                if (totalPrixInstallation > 0) lblMargeBruteInstallation.Text = string.Format("{0} %", Math.Round((profitInstallation / totalPrixInstallation) * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));
                lblTotalOctroye.Text = octroye.ToString("C");
                lblTotalPaye.Text = octroyepaye.ToString("C");
                // The engaged amount is the granted total minus the paid total.
                lblTotalEngage.Text = (octroye - octroyepaye).ToString("C");

                // Material profit always uses the cost that includes the provision; the
                // qitmProfitSurProv toggle only changes the denominator of the percentages below.
                decimal profitMateriaux = totalPrixMateriaux - totalCoutMateriaux;

                txtTotalMateriaux.Text = totalPrixMateriaux.ToString("C");
                lblCoutMateriaux.Text = totalCoutMateriaux.ToString("C");
                lblProfitMateriaux.Text = profitMateriaux.ToString("C");
                // With the toggle checked, markup divides that same profit by the cost without
                // provision. Example: profit 9, cost 36, cost without provision 30 gives 25.00 %
                // unchecked and 30.00 % checked.
                if (totalCoutMateriaux > 0 && !qitmProfitSurProv.Checked) lblMajorationMateriaux.Text = string.Format("{0} %", Math.Round((profitMateriaux / totalCoutMateriaux) * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));
                else if (totalCoutMateriauxSansProv > 0 && qitmProfitSurProv.Checked) lblMajorationMateriaux.Text = string.Format("{0} %", Math.Round((profitMateriaux / totalCoutMateriauxSansProv) * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));
                // The margin follows the same switch, dividing by the price with or without
                // provision.
                if (totalPrixMateriaux > 0 && !qitmProfitSurProv.Checked) lblMargeBruteMateriaux.Text = string.Format("{0} %", Math.Round((profitMateriaux / totalPrixMateriaux) * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));
                else if (totalPrixMateriauxSansProv > 0 && qitmProfitSurProv.Checked) lblMargeBruteMateriaux.Text = string.Format("{0} %", Math.Round((profitMateriaux / totalPrixMateriauxSansProv) * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));

                // Overall totals add installation, which has no provision variant, to either
                // material variant, so the toggle affects only the material part of the overall
                // percentages.
                decimal totalCout = totalCoutInstallation + totalCoutMateriaux;
                decimal totalCoutSansProv = totalCoutInstallation + totalCoutMateriauxSansProv;
                decimal totalPrix = totalPrixInstallation + totalPrixMateriaux;
                decimal totalPrixSansProv = totalPrixInstallation + totalPrixMateriauxSansProv;
                decimal profitTotal = totalPrix - totalCout;


                txtTotal.Text = totalPrix.ToString("C");
                lblCoutTotal.Text = totalCout.ToString("C");
                lblProfitTotal.Text = profitTotal.ToString("C");
                if (totalCout > 0 && !qitmProfitSurProv.Checked) lblMajorationTotal.Text = string.Format("{0} %", Math.Round((profitTotal / totalCout) * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));
                else if (totalCoutSansProv > 0 && qitmProfitSurProv.Checked) lblMajorationTotal.Text = string.Format("{0} %", Math.Round((profitTotal / totalCoutSansProv) * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));
                if (totalPrix > 0 && !qitmProfitSurProv.Checked) lblMargeBruteTotal.Text = string.Format("{0} %", Math.Round((profitTotal / totalPrix) * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));
                else if (totalPrixSansProv > 0 && qitmProfitSurProv.Checked) lblMargeBruteTotal.Text = string.Format("{0} %", Math.Round((profitTotal / totalPrixSansProv) * 100, 2, MidpointRounding.AwayFromZero).ToString("N2"));

            #endregion

                // Billing progress is computed only when no specific invoice is selected (index 0
                // or -1); otherwise the progress labels stay blank.
                if (cmbFacture.SelectedIndex <= 0)
                {
                    List<Facture> lstfacts = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstFacturesParTransaction(cmd, transactionEnCours.IdTransaction);
                    // Only invoices not flagged as reversed (Renverse null or false) are summed,
                    // using their subtotals.
                    decimal totalFacture = lstfacts.FindAll(f => f.Renverse == null || f.Renverse.Value == false).Sum(ff => ff.SousTotal);
                    decimal totalFactures = Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrixFacturerPourInstallation(cmd, transactionEnCours.IdTransaction);
                    // The amount returned by GetPrixFacturerPourInstallation is taken off the
                    // invoiced total and the rest is compared with the material price. Example:
                    // invoiced 5000, installation part 1000, material price 8000 gives 4000 /
                    // 8000, shown as 50 % by the "P" format.
                    decimal totalSansTransport = totalFacture - totalFactures;
                    decimal avancsmateriaux = 0;
                    // Each ratio stays 0 when its denominator is 0, so a transaction with nothing
                    // sold shows 0 % instead of throwing.
                    if (totalPrixMateriaux != 0) avancsmateriaux = (totalSansTransport) / totalPrixMateriaux;
                    decimal avancsinstallation = 0;
                    if (totalPrixInstallation != 0) avancsinstallation = totalFactures / totalPrixInstallation;
                    decimal avancstotal = 0;
                    if (totalPrix != 0) avancstotal = (totalSansTransport + totalFactures) / totalPrix;
                    lblAvancementMat.Text = avancsmateriaux.ToString("P");
                    lblAvancementIns.Text = avancsinstallation.ToString("P");
                    lblAvancementTotal.Text = avancstotal.ToString("P");
                }
                // The connection is closed explicitly before the using block disposes the
                // Connexion.
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Sets grid column visibility from the current user's saved report-column choices, then
        /// forces some columns hidden whatever those choices are.
        /// </summary>
        private void ColumnsVisibleState()
        {
            // RapportColonne is built from the logged-in user's id and supplies one boolean per
            // profitability column.
            RapportColonne param = new RapportColonne(Auth.Usager.Id);
            // Iterating every enum value and switching on it maps each value to one grid column.
            foreach (RapportColonne.Profitabilite ch in Enum.GetValues(typeof(RapportColonne.Profitabilite)).Cast<RapportColonne.Profitabilite>())
            {
                switch (ch)
                {
                    case RapportColonne.Profitabilite.coutBudgetSoumission:
                        ColCoutBudgetSoumission.Visible = param.ProfitabiliteCoutBudgetSoumission;
                        break;
                    case RapportColonne.Profitabilite.coutTotal:
                        ColTotalCoutOriginal.Visible = param.ProfitabiliteCoutTotal;
                        break;
                    case RapportColonne.Profitabilite.coutUnitaire:
                        ColCoutOriginal.Visible = param.ProfitabiliteCoutUnitaire;
                        break;
                    case RapportColonne.Profitabilite.description:
                        ColDescription.Visible = param.ProfitabiliteDescription;
                        break;
                    case RapportColonne.Profitabilite.escompte:
                        ColEscompte.Visible = param.ProfitabiliteEscompte;
                        break;
                    case RapportColonne.Profitabilite.installationOctroye:
                        ColInstallationOctroye.Visible = param.ProfitabiliteInstallationOctroye;
                        break;
                    case RapportColonne.Profitabilite.installationOctroyeEngage:
                        ColInstallationOctroyeEngage.Visible = param.ProfitabiliteInstallationOctroyeEngage;
                        break;
                    case RapportColonne.Profitabilite.installationOctroyePaye:
                        ColInstallationOctroyePaye.Visible = param.ProfitabiliteInstallationOctroyePaye;
                        break;
                    case RapportColonne.Profitabilite.ligne:
                        ColLigne.Visible = param.ProfitabiliteLigne;
                        break;
                    case RapportColonne.Profitabilite.majorationModifie:
                        ColMajorationModifiable.Visible = param.ProfitabiliteMajorationModifie;
                        break;
                    case RapportColonne.Profitabilite.majorationOriginale:
                        ColMajorationOriginal.Visible = param.ProfitabiliteMajorationOriginale;
                        break;
                    case RapportColonne.Profitabilite.prixDeVente:
                        ColPrixUnitaire.Visible = param.ProfitabilitePrixVente;
                        break;
                    case RapportColonne.Profitabilite.prixDeVenteModifie:
                        ColPrixUnitaireModifiable.Visible = param.ProfitabilitePrixVenteModifie;
                        break;
                    case RapportColonne.Profitabilite.prixTotalActuel:
                        ColTotalOriginal.Visible = param.ProfitabilitePrixTotalActuel;
                        break;
                    case RapportColonne.Profitabilite.prixTotalModifie:
                        ColPrixTotal.Visible = param.ProfitabilitePrixTotalModifie;
                        break;
                    case RapportColonne.Profitabilite.provision:
                        ColProvisionOriginal.Visible = param.ProfitabiliteProvision;
                        break;
                    case RapportColonne.Profitabilite.quantite:
                        ColQte.Visible = param.ProfitabiliteQuantite;
                        break;
                    case RapportColonne.Profitabilite.variationCoutBudget:
                        ColCoutBudgetVariation.Visible = param.ProfitabiliteVariationCoutBudget;
                        break;
                    // Enum values with no matching column are skipped.
                    default:
                        continue;
                }
            }

            // The permission override runs after the loop so it cannot be undone by the saved
            // preferences; it also hides the three header cost labels.
            if (!Auth.Usager.Permissions.VoirCoutProduits)
            {
                ColCoutOriginal.Visible = false;
                ColTotalCoutOriginal.Visible = false;
                lblCoutInstallations.Visible = false;
                lblCoutMateriaux.Visible = false;
                lblCoutTotal.Visible = false;
                ColCoutBudgetSoumission.Visible = false;
                ColCoutBudgetVariation.Visible = false;
                ColInstallationOctroye.Visible = false;
                ColInstallationOctroyeEngage.Visible = false;
                ColInstallationOctroyePaye.Visible = false;
            }

            // For a quote (soumission) the budget and granted-installation columns are hidden as
            // well, again after the preferences have been applied.
            if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission)
            {
                ColCoutBudgetSoumission.Visible = false;
                ColInstallationOctroye.Visible = false;
                ColInstallationOctroyeEngage.Visible = false;
                ColInstallationOctroyePaye.Visible = false;
                ColCoutBudgetVariation.Visible = false;
            }
        }

        /// <summary>
        /// Calcul le total des installations et des Matériaux
        /// </summary>
        private void GetTotalCoutEtPrix(ref decimal totalCoutInstallation, ref decimal totalCoutMateriaux, ref decimal totalPrixInstallation, ref decimal totalPrixMateriaux, ref decimal totalPrixInstallationGeles, ref decimal totalPrixMateriauxGeles, ref decimal totalCoutInstallationGeles, ref decimal totalCoutMateriauxGeles, int? idgroupe = null)
        {
            // Adds to the caller's ref totals instead of resetting them, so callers pass zeroed
            // variables to get totals for this list alone.
            foreach (var prof in lstDetail)
            {
                // Extra, note, empty and group-total rows carry no cost or price to count and are
                // skipped.
                if (prof.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.extra || (prof.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.note || prof.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.aucun) || prof.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.totalGroupe) continue;
                // With idgroupe given, only rows of that group are counted; with null, all groups
                // are.
                if (idgroupe != null && prof.IdGroupe != idgroupe.Value) continue;

                Entites.Categories cat = null;
                if (prof.IdCategorie > 0) cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prof.IdCategorie);

                #region Ligne

                // Same classification as in CalculerEntete: installation and ordered-service
                // categories go to installation, everything else, including rows without a
                // category, to materials.
                if (cat != null && (cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee))
                {
                    totalCoutInstallation = totalCoutInstallation + Math.Round((prof.QteVendue * prof.Cout), 2, MidpointRounding.AwayFromZero);
                    totalPrixInstallation = totalPrixInstallation + Math.Round((prof.QteVendue * prof.PrixModifiable), 2, MidpointRounding.AwayFromZero);
                    // Rows in a frozen set (EnsembleGele) are added to both the overall total and
                    // the frozen subtotal, so each frozen total is part of the matching overall
                    // total.
                    if (prof.EnsembleGele)
                    {
                        totalCoutInstallationGeles = totalCoutInstallationGeles + Math.Round((prof.QteVendue * prof.Cout), 2, MidpointRounding.AwayFromZero);
                        totalPrixInstallationGeles = totalPrixInstallationGeles + Math.Round((prof.QteVendue * prof.PrixModifiable), 2, MidpointRounding.AwayFromZero);
                    }
                }
                else
                {
                    // Material cost includes the provision, as in the header calculation.
                    totalCoutMateriaux = totalCoutMateriaux + Math.Round((prof.QteVendue * (prof.Cout + prof.Provision)), 2, MidpointRounding.AwayFromZero);
                    totalPrixMateriaux = totalPrixMateriaux + Math.Round((prof.QteVendue * prof.PrixModifiable), 2, MidpointRounding.AwayFromZero);
                    if (prof.EnsembleGele)
                    {
                        totalCoutMateriauxGeles = totalCoutMateriauxGeles + Math.Round((prof.QteVendue * (prof.Cout + prof.Provision)), 2, MidpointRounding.AwayFromZero);
                        totalPrixMateriauxGeles = totalPrixMateriauxGeles + Math.Round((prof.QteVendue * prof.PrixModifiable), 2, MidpointRounding.AwayFromZero);
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// Moves the lines of lstdtls from their current total (totalPrix) toward the target
        /// prixActuel by one uniform percentage. When prixGeler is set, the cent-level remainder is
        /// absorbed by an adjustment line. The list passed in is modified in place.
        /// </summary>
        private void RedistribuerPrixUpdateProfitabilite(ref List<ProfitabiliteDetail> lstdtls, decimal prixActuel, decimal totalPrix, bool prixGeler, bool enregistrerPrix = true)
        {
            // The percentage is rounded to two decimals before use. Example: totalPrix 1000 and
            // prixActuel 900 give difference 100, then 10.00, then 0.10, so each price is reduced
            // by 10 %. A target of 1100 gives −0.10, so plus becomes false and prices rise by 10
            // %.
            decimal difference = totalPrix - prixActuel;
            decimal pourcentage = 0;
            // When totalPrix is 0 or negative the percentage stays 0 and prices are only
            // re-validated.
            if (totalPrix > 0) pourcentage = Math.Round(((new decimal(100) * difference) / totalPrix), 2, MidpointRounding.AwayFromZero);
            pourcentage = pourcentage / 100;
            bool plus = true;
            if (pourcentage < 0)
            {
                plus = false;
                pourcentage = Math.Abs(pourcentage);
            }

            ProfitabiliteDetail dtlExisteDeja = null;

            Parametre param = new Parametre();
            // The existing adjustment line is taken out first so it is not scaled with the others;
            // it is put back at the end of the method.
            if (prixGeler)
            {
                dtlExisteDeja = lstdtls.Find(d => d.IdProduit == param.IdProduitAjustementEnsembleProduit);
                if (dtlExisteDeja != null) lstdtls.Remove(dtlExisteDeja);
            }

            foreach (ProfitabiliteDetail dtl in lstdtls)
            {
                Produit prod = null;
                Stock stok = null;
                Entites.Categories cate = null;
                // Each line causes product and stock lookups. The stock comes from the line's
                // IdStock, or else from the latest stock of the product, and the category from the
                // product itself rather than from the line.
                if (dtl.IdProduit > 0) prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit);
                if (prod != null)
                {
                    if (dtl.IdStock > 0) stok = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtl.IdStock);
                    else stok = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id);
                    cate = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                }

                decimal nouveauprix = 0;
                decimal PrixModif = dtl.PrixModifiable;
                // Example: PrixModifiable 50 with a 0.10 reduction gives 45.00; with a 0.10
                // increase it gives 55.00.
                if (plus) nouveauprix = Math.Round((PrixModif - (PrixModif * pourcentage)), 2, MidpointRounding.AwayFromZero);
                else nouveauprix = Math.Round((PrixModif + (PrixModif * pourcentage)), 2, MidpointRounding.AwayFromZero);
                // nouveauprix is passed by ref so the validation can replace the computed price
                // using stock, cost, discount, category, previous price and provision.
                Methodes.ValiderPrixSansAuthorization(stok, dtl.Cout, ref nouveauprix, dtl.Escompte, cate, PrixModif, dtl.Provision, null);

                // Invoiced lines (IdFacture > 0) keep their Prix and ignore the computed price,
                // but every line is still flagged Modifie.
                if (dtl.IdFacture > 0) dtl.PrixModifiable = dtl.Prix;
                else dtl.PrixModifiable = nouveauprix;
                dtl.Modifie = true;
            }

            // With enregistrerPrix false no remainder is computed, yet any existing adjustment
            // line is still added back below.
            if (prixGeler)
            {
                if (enregistrerPrix)
                {
                    // The sum leaves out the adjustment product and rounds each line to cents, the
                    // same way the totals are computed elsewhere.
                    decimal totalexceptajust = lstdtls.FindAll(d => d.IdProduit != param.IdProduitAjustementEnsembleProduit).Sum(t => Math.Round(t.QteVendue * t.PrixModifiable, 2, MidpointRounding.AwayFromZero));

                    decimal difference1 = prixActuel;
                    // The remainder is the target minus the rescaled lines. Example: target 900
                    // and lines summing to 899.97 give 0.03. A remainder of −0.05 becomes price
                    // 0.05 with quantity −1, so the price stays positive and the sign moves to the
                    // quantity.
                    decimal nouveauPrixEnsemble = Math.Round(difference1 - totalexceptajust, 2, MidpointRounding.AwayFromZero);
                    Produit produitsystem = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(param.IdProduitAjustementEnsembleProduit);
                    // A zero remainder, or a missing adjustment product, creates no new line.
                    if (nouveauPrixEnsemble != 0 && produitsystem != null)
                    {
                        decimal nouveauPrixEnsemblefinal = Math.Abs(nouveauPrixEnsemble);
                        decimal qte = 1;
                        if (nouveauPrixEnsemble < 0)
                        {
                            qte = -1;
                        }
                        if (dtlExisteDeja == null)
                        {
                            // Precondition: lstdtls must not be empty, since First() and [0]
                            // supply the Ligne, set and group of the new line.
                            Entites.Transaction.Detail dtlAjustement = new Entites.Transaction.Detail(0, transactionEnCours.IdTransaction, null, lstdtls.First().Ligne.GetValueOrDefault())
                            {
                                Description = produitsystem.Description,
                                QteVendue = qte,
                                Prix = nouveauPrixEnsemblefinal,
                                IdProduit = param.IdProduitAjustementEnsembleProduit,
                                IdTransactionEnsemble = lstdtls[0].IdTransactionEnsemble,
                                IdGroupe = lstdtls[0].IdGroupe,
                                IdStock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(produitsystem.id).id,
                                IdUniteMesure = produitsystem.uniteMesure,
                                PrixRegulier = nouveauPrixEnsemblefinal
                            };
                            // The detail is inserted before its IdLigneTransaction is copied into
                            // the profitability row and the tracking record below.
                            dtlAjustement.Insert();
                            // Inserted adjustment details are collected in lstDtlAjustement, which
                            // is created on first use.
                            if (lstDtlAjustement == null) lstDtlAjustement = new List<Entites.Transaction.Detail>();
                            lstDtlAjustement.Add(dtlAjustement);
                            ProfitabiliteDetail prof = new ProfitabiliteDetail
                            {
                                IdLigneTransaction = dtlAjustement.IdLigneTransaction,
                                IdProduit = dtlAjustement.IdProduit.Value,
                                IdStock = dtlAjustement.IdStock.Value,
                                IdGroupe = dtlAjustement.IdGroupe.GetValueOrDefault(),
                                IdFacture = 0,
                                Ligne = dtlAjustement.Ligne,
                                Description = dtlAjustement.Description,
                                QteVendue = dtlAjustement.QteVendue.Value,
                                Cout = 0,
                                Provision = 0,
                                Escompte = 0,
                                Prix = dtlAjustement.Prix.Value,
                                CoutantFacture = 0,
                                VendantFacture = 0,
                                IdCategorie = produitsystem.categorie,
                                Budget = null,
                                Octroye = null,
                                OctroyeEngage = null,
                                OctroyePaye = null,
                                TypeLigne = Entites.Transaction.Detail.TypeDeLigne.detail,
                                IdTransactionEnsemble = dtlAjustement.IdTransactionEnsemble
                            };
                            Mesure mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlAjustement.IdUniteMesure.Value);
                            if (mesure != null) prof.UM = Langue.IsAnglais() ? mesure.CodeAn : mesure.Code;
                            // Escompte was set to 0 just above, so PrixModifiable equals Prix.
                            prof.PrixModifiable = Math.Round(prof.Prix - (prof.Prix * prof.Escompte), 2, MidpointRounding.AwayFromZero);
                            // Numbers the row after the existing lines of the set. Example: Ligne
                            // 3 with four lines gives "3.5".
                            prof.LigneEnsemble = prof.Ligne + "." + (lstdtls.Count + 1);


                            ProfitabiliteDetail last = lstdtls.Last();
                            // The row goes into lstDetail just after the row matching the last
                            // line of lstdtls; if no row matches, FindIndex returns -1 and the row
                            // is inserted at position 0.
                            int indexLastLigne = lstDetail.FindIndex(c => c.LigneEnsemble == last.LigneEnsemble) + 1;
                            lstDetail.Insert(indexLastLigne, prof);


                            // The new line is logged as nouvelleLigne both on the transaction
                            // header and on the line itself, with the current user and branch.
                            Entites.SuiviTransaction.Entete entett = new Entites.SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale);
                            Entites.SuiviTransaction.Detail actt = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlAjustement.IdLigneTransaction, Auth.Usager.Id, ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                            entett.Insert();
                            actt.Insert();
                        }
                        else
                        {
                            // An existing adjustment line is only updated in memory and flagged
                            // Modifie; it is not inserted again.
                            dtlExisteDeja.PrixModifiable = nouveauPrixEnsemblefinal;
                            dtlExisteDeja.Cout = 0;
                            dtlExisteDeja.QteVendue = qte;
                            dtlExisteDeja.Modifie = true;
                        }
                    }
                    else if (dtlExisteDeja != null)
                    {
                        // With no remainder left, an existing adjustment line is set to 0 price
                        // and quantity 1 instead of being removed.
                        dtlExisteDeja.PrixModifiable = 0;
                        dtlExisteDeja.Cout = 0;
                        dtlExisteDeja.QteVendue = 1;
                        dtlExisteDeja.Modifie = true;
                    }
                }
                // The adjustment line taken out at the start goes back at the end of lstdtls,
                // typed as a detail line.
                if (dtlExisteDeja != null)
                {
                    dtlExisteDeja.TypeLigne = Entites.Transaction.Detail.TypeDeLigne.detail;
                    lstdtls.Add(dtlExisteDeja);
                }
            }
        }

        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clears the grid selection once the form is shown, so no row starts out highlighted.
        /// </summary>
        private void frmProfitabilite_Shown(object sender, EventArgs e)
        {
            dgvProduit.ClearSelection();
        }

        #endregion
    }
}
