/*
 * Lets the user reprice the profitability grid by typing a new materials, installation or overall
 * total, or a markup percentage, into the header fields; each validating handler rewrites
 * PrixModifiable on the eligible rows of lstDetail. The total handlers first sum line amounts
 * (quantity × price, each rounded to cents) to get the current total, the amount already invoiced
 * and the amount in frozen sets. They then turn the gap between the current and the entered total
 * into one proportional factor and apply it to each unfrozen, uninvoiced line. The markup handlers
 * instead rebuild each price from cost (and provision) times one plus the percentage, and adjust
 * that multiplier first when any frozen line exists. Every new price goes through
 * Methodes.ValiderPrixSansAuthorization, and each handler that reaches its end refreshes
 * dgvProduit, calls CalculerEntete, enables cancel and save, and sets isModify.
 */
using ControlesRensatix;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmProfitabilite : QRibbonForm
    {

        #region Contrôles

        /// <summary>
        /// Runs when the materials total field is validated after an edit. Materials lines are
        /// those with no category, or with a category whose AucuneIncidenceEnInv is neither
        /// installation nor serviceCommandee. That is the exact complement of the installation
        /// handler's test, so each counted line falls on one side only.
        /// </summary>
        private void txtTotalMateriaux_Validating(object sender, CancelEventArgs e)
        {
            // Modified is true only after the user has changed the text, so validating an
            // untouched field changes nothing.
            if (!txtTotalMateriaux.Modified)
                return;

            // The AppStarting cursor shows that work is in progress, and each return path below
            // restores Cursors.Default.
            Cursor = Cursors.AppStarting;
            decimal totalUnitaireSansCout = 0;
            decimal totalPourCalcul = 0;
            decimal totalDejaFacturer = 0;
            decimal totalDesEnsemblesGeles = 0;

            //Récupérer le total pour calcul et le total déjà facturé
            foreach (Transaction.ProfitabiliteDetail prof in lstDetail)
            {
                // Line types extra, note, extraTVA and totalGroupe are left out of all three sums.
                if (prof.TypeLigne != Transaction.Detail.TypeDeLigne.extra
                    && prof.TypeLigne != Transaction.Detail.TypeDeLigne.note
                    && prof.TypeLigne != Transaction.Detail.TypeDeLigne.extraTVA
                    && prof.TypeLigne != Transaction.Detail.TypeDeLigne.totalGroupe)
                {
                    // Récupérer la catégorie du produit afin de vérifier son incidence en inventaire
                    Categories cat = null;
                    // An IdCategorie of zero or less skips the lookup, so cat stays null and the
                    // line counts as a material.
                    if (prof.IdCategorie > 0)
                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prof.IdCategorie);

                    // Materials side: no category, or a category not flagged installation or
                    // serviceCommandee.
                    if (cat == null ||
                        cat != null &&
                        cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.installation &&
                        cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee)
                    {
                        //Valeur calculée pour les matériaux
                        totalUnitaireSansCout += Math.Round(prof.QteVendue * (prof.Cout + prof.Provision), 2, MidpointRounding.AwayFromZero);
                        // Each line amount is rounded to cents before it is added, so the base is
                        // built from cent-rounded line amounts. For example, 3 × 12.345 adds 37.04
                        // rather than 37.035.
                        totalPourCalcul += Math.Round(prof.QteVendue * prof.PrixModifiable, 2, MidpointRounding.AwayFromZero);
                        // Frozen lines (EnsembleGele) stay in totalPourCalcul for the invoiced
                        // check and the reset value. They are subtracted later, so they never
                        // absorb any of the change.
                        if (prof.EnsembleGele)
                            totalDesEnsemblesGeles += Math.Round(prof.QteVendue * prof.PrixModifiable, 2, MidpointRounding.AwayFromZero);

                        //Valeur facturer pour les matériaux
                        if (prof.IdFacture > 0)
                            totalDejaFacturer += Math.Round(prof.QteVendue * prof.PrixModifiable, 2, MidpointRounding.AwayFromZero);
                    }
                }
            }


            decimal montantSaisi = Methodes.champDecimal(txtTotalMateriaux.Text.Trim());

            // A negative entry is rejected without a message: the field is reset to the current
            // computed total in currency format, and no price changes.
            if (montantSaisi < 0)
            {
                txtTotalMateriaux.Text = totalPourCalcul.ToString("C");
                Cursor = Cursors.Default;
                return;
            }

            // The new total may not drop below what is already invoiced, because invoiced lines
            // are skipped when prices are rewritten. This comparison uses the totals before frozen
            // amounts are removed.
            if (montantSaisi < totalDejaFacturer)
            {
                Cursor = Cursors.Default;
                string strMsg;
                if (Langue.IsAnglais())
                    strMsg = string.Format("You can not enter a total less than the one billed. Total billed: {0}", totalDejaFacturer.ToString("C"));
                else
                    strMsg = string.Format("Vous ne pouvez pas saisir un total inférieur à celui facturé. Total facturé : {0}", totalDejaFacturer.ToString("C"));
                MessageBox.Show(strMsg, "Attention");
                txtTotalMateriaux.Text = totalPourCalcul.ToString("C");
                return;
            }
            // Removing frozen amounts from both sides makes the percentage apply only to the
            // adjustable part. For example, a total of 1000 with 200 frozen and 900 typed becomes
            // 800 against 700: a gap of 100, so 12.5 % instead of 10 %.
            totalPourCalcul -= totalDesEnsemblesGeles;
            montantSaisi -= totalDesEnsemblesGeles;
            decimal differenceDesTotaux = totalPourCalcul - montantSaisi;  //Différence entre les totaux
            decimal differencePourcentage = 0;
            // With a zero or negative adjustable base, the factor stays 0 and each price is passed
            // to validation unchanged, which avoids a division by zero.
            if (totalPourCalcul > 0)
                differencePourcentage = Math.Round(100 * differenceDesTotaux / totalPourCalcul, 2, MidpointRounding.AwayFromZero); //Diff en %

            // The percent is rounded to two decimals before it becomes a fraction, so the factor
            // has four decimals: a one-third gap gives 33.33 % and then 0.3333. The new total can
            // therefore differ from the typed amount by a few cents.
            differencePourcentage = differencePourcentage / 100;
            //Boolean pour savoir si c'est une majoration ou une redaction  
            bool plus = true;
            // When plus is true, the typed total was lower and every price is reduced by the
            // factor. A negative difference means a higher total, so the sign is flipped and
            // prices are raised. For example, base 1000 and typed 1100 give a difference of −100,
            // then −10.00 %, then −0.10; plus becomes false with a factor of 0.10, and a 50.00
            // price becomes 55.00.
            if (differencePourcentage < 0)
            {
                plus = false;
                differencePourcentage = Math.Abs(differencePourcentage);
            }

            // Invoiced, extra, negative-quantity and frozen lines keep their current price.
            foreach (Transaction.ProfitabiliteDetail prof in lstDetail)
            {
                if (prof.IdFacture > 0 ||
                    prof.TypeLigne == Transaction.Detail.TypeDeLigne.extra ||
                    prof.QteVendue < 0 ||
                    prof.EnsembleGele)
                    continue;

                // Récupérer la catégorie du produit afin de vérifier son incidence en inventaire
                Categories cat = null;
                if (prof.IdCategorie > 0)
                    cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prof.IdCategorie);

                // Same category test as the summing loop.
                if (cat == null ||
                    cat != null &&
                    cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.installation &&
                    cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee)
                {
                    decimal prix = 0;

                    // With a factor of 0.10 and plus true, 50.00 − 5.00 gives 45.00, rounded half
                    // away from zero to cents.
                    if (plus)
                        prix = Math.Round(prof.PrixModifiable - (prof.PrixModifiable * differencePourcentage), 2, MidpointRounding.AwayFromZero);
                    else
                        prix = Math.Round(prof.PrixModifiable + (prof.PrixModifiable * differencePourcentage), 2, MidpointRounding.AwayFromZero);

                    // The candidate price goes by ref, together with cost, discount, category, old
                    // price and provision, and whatever is left in prix is stored. The final total
                    // can therefore differ from the typed one whenever validation adjusts a price.
                    Methodes.ValiderPrixSansAuthorization(prof.Cout, ref prix, prof.Escompte, cat, prof.PrixModifiable, prof.Provision, prof);
                    prof.PrixModifiable = prix;

                    // Modifie flags the line as changed even when the validated price equals the
                    // old one.
                    prof.Modifie = true;
                }
            }
            // The grid is repainted and CalculerEntete is called only after every price has been
            // set. Cancel and save are then enabled, and isModify marks unsaved changes.
            dgvProduit.Refresh();
            CalculerEntete();
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
            isModify = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Uses the same algorithm as the materials total, limited to lines whose category is
        /// flagged installation or serviceCommandee. Lines without a category never count here, and
        /// cost is summed without provision.
        /// </summary>
        private void txtTotalInstallations_Validating(object sender, CancelEventArgs e)
        {
            if (!txtTotalInstallations.Modified)
                return;

            Cursor = Cursors.AppStarting;
            decimal totalUnitaireSansCout = 0;
            decimal totalPourCalcul = 0;
            decimal totalDejaFacturer = 0;
            decimal totalDesEnsemblesGeles = 0;


            //Récupérer le total pour calcul et le total déjà facturé
            foreach (Transaction.ProfitabiliteDetail prof in lstDetail)
            {
                if (prof.TypeLigne != Transaction.Detail.TypeDeLigne.extra
                   && prof.TypeLigne != Transaction.Detail.TypeDeLigne.note
                   && prof.TypeLigne != Transaction.Detail.TypeDeLigne.extraTVA
                   && prof.TypeLigne != Transaction.Detail.TypeDeLigne.totalGroupe)
                {
                    // Récupérer la catégorie du produit afin de vérifier son incidence en inventaire
                    Categories cat = null;
                    if (prof.IdCategorie > 0)
                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prof.IdCategorie);

                    // Labour side: a category must exist and be flagged installation or
                    // serviceCommandee.
                    if (cat != null &&
                        (cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation ||
                        cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee))
                    {
                        //Valeur calculée pour la main d'oeuvre
                        totalUnitaireSansCout += Math.Round(prof.QteVendue * (prof.Cout), 2, MidpointRounding.AwayFromZero);
                        totalPourCalcul += Math.Round(prof.QteVendue * prof.PrixModifiable, 2, MidpointRounding.AwayFromZero);
                        if (prof.EnsembleGele)
                            totalDesEnsemblesGeles += Math.Round(prof.QteVendue * prof.PrixModifiable, 2, MidpointRounding.AwayFromZero);

                        //Valeur facturer pour la main d'oeuvre
                        if (prof.IdFacture > 0)
                            totalDejaFacturer += Math.Round(prof.QteVendue * prof.PrixModifiable, 2, MidpointRounding.AwayFromZero);
                    }
                }
            }


            decimal montantSaisi = Methodes.champDecimal(txtTotalInstallations.Text.Trim());

            if (montantSaisi < 0)
            {
                txtTotalInstallations.Text = totalPourCalcul.ToString("C");
                Cursor = Cursors.Default;
                return;
            }

            // Only labour lines that are already invoiced count toward the floor here.
            if (montantSaisi < totalDejaFacturer)
            {
                Cursor = Cursors.Default;
                string strMsg;
                if (Langue.IsAnglais())
                    strMsg = string.Format("You can not enter a total less than the one billed. Total billed: {0}", totalDejaFacturer.ToString("C"));
                else
                    strMsg = string.Format("Vous ne pouvez pas saisir un total inférieur à celui facturé. Total facturé : {0}", totalDejaFacturer.ToString("C"));
                MessageBox.Show(strMsg, "Attention");
                txtTotalInstallations.Text = totalPourCalcul.ToString("C");
                return;
            }

            // Frozen amounts are removed as for materials. For example, a base of 500 with 100
            // frozen and 450 typed gives 400 against 350, then 12.50 %, then a factor of 0.125.
            totalPourCalcul -= totalDesEnsemblesGeles;
            montantSaisi -= totalDesEnsemblesGeles;
            decimal differenceDesTotaux = totalPourCalcul - montantSaisi;  //Différence entre les totaux
            decimal differencePourcentage = 0;
            if (totalPourCalcul > 0)
                differencePourcentage = Math.Round(100 * differenceDesTotaux / totalPourCalcul, 2, MidpointRounding.AwayFromZero); //Diff en %

            differencePourcentage = differencePourcentage / 100;
            //Boolean pour savoir si c'est une majoration ou une redaction  
            bool plus = true;
            if (differencePourcentage < 0)
            {
                plus = false;
                differencePourcentage = Math.Abs(differencePourcentage);
            }

            foreach (Transaction.ProfitabiliteDetail prof in lstDetail)
            {
                // Besides invoiced, extra, negative-quantity and frozen lines, lines that belong
                // to a detailed installation (IdInstallationDetaille > 0) also keep their price.
                if (prof.IdFacture > 0 ||
                    prof.TypeLigne == Transaction.Detail.TypeDeLigne.extra ||
                    prof.QteVendue < 0 ||
                    prof.IdInstallationDetaille > 0 ||  // pas pour les produits dans un detail installation detaille
                    prof.EnsembleGele)
                    continue;

                // Récupérer la catégorie du produit afin de vérifier son incidence en inventaire
                Categories cat = null;
                if (prof.IdCategorie > 0)
                    cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prof.IdCategorie);

                if (cat != null &&
                       (cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation ||
                       cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee))
                {
                    decimal prix = 0;

                    // When plus is true the price is lowered by the factor; when false it is
                    // raised by the same factor.
                    if (plus)
                        prix = Math.Round(prof.PrixModifiable - (prof.PrixModifiable * differencePourcentage), 2, MidpointRounding.AwayFromZero);
                    else
                        prix = Math.Round(prof.PrixModifiable + (prof.PrixModifiable * differencePourcentage), 2, MidpointRounding.AwayFromZero);

                    // Validation may alter prix through ref before it replaces the old price.
                    Methodes.ValiderPrixSansAuthorization(prof.Cout, ref prix, prof.Escompte, cat, prof.PrixModifiable, prof.Provision, prof);
                    prof.PrixModifiable = prix;

                    prof.Modifie = true;
                }
            }
            dgvProduit.Refresh();
            CalculerEntete();
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
            isModify = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Overall total: labour and materials are summed separately, then one factor is applied to
        /// every eligible line regardless of category.
        /// </summary>
        private void txtTotal_Validating(object sender, CancelEventArgs e)
        {

            if (!txtTotal.Modified)
                return;

            Cursor = Cursors.AppStarting;
            decimal totalMateriauxCout = 0;
            decimal totalMateriauxPrix = 0;
            decimal totalMOCout = 0;
            decimal totalMOPrix = 0;
            decimal totalDejaFacturer = 0;

            // Frozen amounts are kept per bucket so each one can be removed from its own base.
            decimal totalMateriauxGele = 0;
            decimal totalMOGele = 0;

            //Récupérer le total pour calcul et le total déjà facturé
            foreach (Transaction.ProfitabiliteDetail prof in lstDetail)
            {
                if (prof.TypeLigne != Transaction.Detail.TypeDeLigne.extra
                    && prof.TypeLigne != Transaction.Detail.TypeDeLigne.note
                    && prof.TypeLigne != Transaction.Detail.TypeDeLigne.extraTVA
                    && prof.TypeLigne != Transaction.Detail.TypeDeLigne.totalGroupe)
                {
                    // Récupérer la catégorie du produit afin de vérifier son incidence en inventaire
                    Categories cat = null;
                    if (prof.IdCategorie > 0)
                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prof.IdCategorie);

                    // Each counted line goes into either the labour buckets or the materials
                    // buckets, so totalMOPrix + totalMateriauxPrix is the full current total.
                    if (cat != null &&
                        (cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation ||
                        cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee))
                    {
                        totalMOCout += Math.Round(prof.QteVendue * prof.Cout, 2, MidpointRounding.AwayFromZero);
                        totalMOPrix += Math.Round(prof.QteVendue * prof.PrixModifiable, 2, MidpointRounding.AwayFromZero);
                        if (prof.EnsembleGele)
                            totalMOGele += Math.Round(prof.QteVendue * prof.PrixModifiable, 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        // Materials cost includes provision, while labour cost above does not.
                        totalMateriauxCout += Math.Round(prof.QteVendue * (prof.Cout + prof.Provision), 2, MidpointRounding.AwayFromZero);
                        totalMateriauxPrix += Math.Round(prof.QteVendue * prof.PrixModifiable, 2, MidpointRounding.AwayFromZero);
                        if (prof.EnsembleGele)
                            totalMateriauxGele += Math.Round(prof.QteVendue * prof.PrixModifiable, 2, MidpointRounding.AwayFromZero);
                    }

                    //Valeur facturer pour les matériaux
                    if (prof.IdFacture > 0)
                        totalDejaFacturer += Math.Round(prof.QteVendue * prof.PrixModifiable, 2, MidpointRounding.AwayFromZero);
                }
            }
            decimal montantSaisi = Methodes.champDecimal(txtTotal.Text.Trim());

            // A negative entry resets the field to the sum of both buckets.
            if (montantSaisi < 0)
            {
                txtTotal.Text = (totalMOPrix + totalMateriauxPrix).ToString("C");
                Cursor = Cursors.Default;
                return;
            }
            // The floor is checked against the invoiced amount of every counted line, before
            // frozen amounts are removed.
            if (montantSaisi < totalDejaFacturer)
            {
                Cursor = Cursors.Default;
                string strMsg;
                if (Langue.IsAnglais())
                    strMsg = string.Format("You can not enter a total less than the one billed. Total billed: {0}", totalDejaFacturer.ToString("C"));
                else
                    strMsg = string.Format("Vous ne pouvez pas saisir un total inférieur à celui facturé. Total facturé : {0}", totalDejaFacturer.ToString("C"));
                MessageBox.Show(strMsg, "Attention");
                txtTotal.Text = (totalMOPrix + totalMateriauxPrix).ToString("C");
                return;
            }

            // Both frozen buckets leave the base and the typed amount. For example, MO 300 (50
            // frozen) plus materials 700 (150 frozen) with 900 typed gives 800 against 700: a
            // difference of 100, so 12.50 %, then 0.125.
            totalMOPrix -= totalMOGele;
            totalMateriauxPrix -= totalMateriauxGele;
            montantSaisi -= (totalMateriauxGele + totalMOGele);
            
            decimal differenceDesTotaux = totalMOPrix + totalMateriauxPrix - montantSaisi;  //Différence entre les totaux
            decimal differencePourcentage = 0;
            // The factor stays 0 when the adjustable base is zero or less.
            if (totalMOPrix + totalMateriauxPrix > 0)
                differencePourcentage = Math.Round(100 * differenceDesTotaux / (totalMOPrix + totalMateriauxPrix), 2, MidpointRounding.AwayFromZero); //Diff en %

            differencePourcentage = differencePourcentage / 100;
            //Boolean pour savoir si c'est une majoration ou une redaction  
            bool plus = true;
            if (differencePourcentage < 0)
            {
                plus = false;
                differencePourcentage = Math.Abs(differencePourcentage);
            }

            foreach (Transaction.ProfitabiliteDetail prof in lstDetail)
            {
                // Invoiced, extra, negative-quantity, detailed-installation and frozen lines are
                // skipped. No category test follows, so both labour and materials lines are
                // rescaled.
                if (prof.IdFacture > 0 ||
                    prof.TypeLigne == Transaction.Detail.TypeDeLigne.extra||
                    prof.QteVendue < 0 ||
                    prof.IdInstallationDetaille > 0 || // pas pour les produits dans un detail installation detaille
                    prof.EnsembleGele)
                    continue;

                // Récupérer la catégorie du produit afin de vérifier son incidence en inventaire
                Categories cat = null;
                // cat may stay null and is passed as null to ValiderPrixSansAuthorization.
                if (prof.IdCategorie > 0)
                    cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prof.IdCategorie);

                decimal prix = 0;

                // With a factor of 0.125 and plus true, 40.00 becomes 35.00.
                if (plus)
                    prix = Math.Round(prof.PrixModifiable - (prof.PrixModifiable * differencePourcentage), 2, MidpointRounding.AwayFromZero);
                else
                    prix = Math.Round(prof.PrixModifiable + (prof.PrixModifiable * differencePourcentage), 2, MidpointRounding.AwayFromZero);

                Methodes.ValiderPrixSansAuthorization(prof.Cout, ref prix, prof.Escompte, cat, prof.PrixModifiable, prof.Provision, prof);
                prof.PrixModifiable = prix;

                prof.Modifie = true;
            }
            dgvProduit.Refresh();
            CalculerEntete();

            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
            isModify = true;
            Cursor = Cursors.Default;
        }


        /// <summary>
        /// Reacts to the chosen invoice. A selected value that converts to an integer above zero
        /// locks the three total fields; otherwise they are unlocked only for transactions that are
        /// not imported.
        /// </summary>
        private void cmbFacture_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbFacture.SelectedValue != null && Convert.ToInt32(cmbFacture.SelectedValue) > 0)
            {
                txtTotal.Enabled = false;
                txtTotalInstallations.Enabled = false;
                txtTotalMateriaux.Enabled = false;
            }
            else
            {
                //Si la transaction actuelle n'a pas été importée
                if (!transactionEnCours.IdCommandeEnLigne.HasValue &&
                    (!transactionEnCours.IdEntiteImporte.HasValue ||
                    (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente &&
                    Auth.Usager.Permissions.ModifierBonVenteImporteLogicielEstimation)))
                {
                    // The fields become editable when there is no online order and either no
                    // import source, or a sales slip (bonDeVente) whose user holds
                    // ModifierBonVenteImporteLogicielEstimation. Otherwise they keep whatever
                    // Enabled state they already had.
                    txtTotal.Enabled = true;
                    txtTotalInstallations.Enabled = true;
                    txtTotalMateriaux.Enabled = true;
                }
            }

            // The table is refilled and CalculerEntete is called on every selection change,
            // whichever branch ran.
            RemplirTblProfitabilite(true);
            CalculerEntete();
        }

        /// <summary>
        /// Applies a markup to materials. The typed percentage becomes a multiplier on cost: 25
        /// gives 0.25, then 1.25.
        /// </summary>
        private void lblMajorationMateriaux_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!lblMajorationMateriaux.Modified)
                return;

            // The fraction, not the percent, is rounded to two decimals, so 12.5 becomes 0.13 and
            // a 13 % markup is applied.
            decimal pourcentage = Math.Round(Methodes.champDecimal(lblMajorationMateriaux.Text) / 100, 2, MidpointRounding.AwayFromZero);

            // A negative markup is ignored without a message; the text is left as typed and no
            // price changes.
            if (pourcentage < 0)
                return;

            pourcentage += 1;

            // The multiplier is recomputed only when at least one line is frozen, since frozen
            // lines keep their price.
            Transaction.ProfitabiliteDetail detailGele = lstDetail.Find(d => d.EnsembleGele);
            if (detailGele != null)
            {
                decimal coutTotal = 0;
                decimal coutTotalMO = 0;
                decimal coutTotalMateriaux = 0;
                decimal prixTotal = 0;
                decimal prixTotalMO = 0;
                decimal prixTotalMateriaux = 0;
                decimal provisionTotal = 0;
                decimal provisionTotalMateriaux = 0;
                // GetTotalCoutEtPrix fills these totals through its ref parameters, so each
                // variable receives the value of the argument slot it occupies.
                GetTotalCoutEtPrix(ref coutTotal, ref coutTotalMateriaux, ref coutTotalMO,
                    ref prixTotal, ref prixTotalMO, ref prixTotalMateriaux, ref provisionTotal,
                    ref provisionTotalMateriaux);

                if (prixTotalMateriaux > 0)
                {
                    // The corrected multiplier is (coutTotalMateriaux × multiplier −
                    // prixTotalMateriaux) ÷ (coutTotalMateriaux − provisionTotalMateriaux),
                    // rounded to two decimals. For example, 1000 × 1.25 = 1250; minus 300 gives
                    // 950; divided by 1000 − 200 = 800 gives 1.1875, which rounds to 1.19.
                    decimal prixMateriauxAvecMajor = Math.Round(coutTotalMateriaux * pourcentage, 2,
                        MidpointRounding.AwayFromZero);

                    decimal avecMajorMoinsGele = prixMateriauxAvecMajor - prixTotalMateriaux;

                    decimal sansMajorMoinsGele = coutTotalMateriaux - provisionTotalMateriaux;

                    // A zero or negative denominator keeps the original multiplier.
                    if (sansMajorMoinsGele > 0)
                    {
                        pourcentage = Math.Round(avecMajorMoinsGele / sansMajorMoinsGele, 2,
                            MidpointRounding.AwayFromZero);
                    }
                }
            }

            // The cursor changes only here, after the early returns, so those returns need no
            // reset.
            Cursor = Cursors.AppStarting;

            foreach (Transaction.ProfitabiliteDetail dtl in lstDetail)
            {
                // dtl.QteVendue < 0 
                if (dtl.IdFacture > 0
                    || dtl.TypeLigne == Transaction.Detail.TypeDeLigne.extra
                    || dtl.QteVendue < 0
                    || dtl.EnsembleGele)
                    continue;
                // Unlike the total handlers' repricing loops, this loop also skips note, extraTVA
                // and totalGroupe lines.
                if (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.note || dtl.TypeLigne == Transaction.Detail.TypeDeLigne.extraTVA || dtl.TypeLigne == Transaction.Detail.TypeDeLigne.totalGroupe)
                    continue;

                Categories cat = null;
                if (dtl.IdCategorie > 0)
                    cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == dtl.IdCategorie);

                // Labour lines are skipped, leaving lines with no category or with a category not
                // flagged installation or serviceCommandee.
                if (cat != null &&
                    (cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation
                    || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee))
                    continue;


                decimal prix = 0;

                // When qitmProfitSurProv is unchecked, the markup applies to cost plus provision;
                // when checked, provision is added without markup. For example, cost 80, provision
                // 20 and multiplier 1.25 give 125.00 in the first case and 100.00 + 20 = 120.00 in
                // the second.
                if (!qitmProfitSurProv.Checked)
                    prix = Math.Round((dtl.Cout + dtl.Provision) * pourcentage, 2, MidpointRounding.AwayFromZero);
                else
                    prix = Math.Round(dtl.Cout * pourcentage, 2, MidpointRounding.AwayFromZero) + dtl.Provision;


                // Unlike the total handlers, the candidate price depends only on cost and
                // provision, not on the old price. Validation may still alter it through ref.
                Methodes.ValiderPrixSansAuthorization(dtl.Cout, ref prix, dtl.Escompte, cat, dtl.PrixModifiable, dtl.Provision, dtl);
                dtl.PrixModifiable = prix;

                dtl.Modifie = true;
            }
            dgvProduit.Refresh();
            CalculerEntete();
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
            isModify = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Labour markup: the same steps as the materials markup, applied only to lines flagged
        /// installation or serviceCommandee that are outside a detailed installation.
        /// </summary>
        private void lblMajorationInstallation_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!lblMajorationInstallation.Modified)
                return;

            decimal pourcentage = Math.Round(Methodes.champDecimal(lblMajorationInstallation.Text) / 100, 2, MidpointRounding.AwayFromZero);

            if (pourcentage < 0)
                return;

            pourcentage += 1;

            Transaction.ProfitabiliteDetail detailGele = lstDetail.Find(d => d.EnsembleGele);
            if (detailGele != null)
            {
                decimal coutTotal = 0;
                decimal coutTotalMO = 0;
                decimal coutTotalMateriaux = 0;
                decimal prixTotal = 0;
                decimal prixTotalMO = 0;
                decimal prixTotalMateriaux = 0;
                decimal provisionTotal = 0;
                decimal provisionTotalMateriaux = 0;
                GetTotalCoutEtPrix(ref coutTotal, ref coutTotalMO, ref coutTotalMateriaux,
                    ref prixTotal, ref prixTotalMO, ref prixTotalMateriaux, ref provisionTotal,
                    ref provisionTotalMateriaux);

                if (prixTotalMO > 0)
                {
                    // The corrected multiplier is (coutTotal × multiplier − prixTotalMO) ÷
                    // (coutTotal − provisionTotal), rounded to two decimals. For example, 400 ×
                    // 1.20 = 480; minus 100 gives 380; divided by 400 − 0 gives 0.95.
                    decimal prixMOAvecMajor = Math.Round(coutTotal * pourcentage, 2,
                        MidpointRounding.AwayFromZero);

                    decimal avecMajorMoinsGele = prixMOAvecMajor - prixTotalMO;

                    decimal sansMajorMoinsGele = coutTotal - provisionTotal;

                    if (sansMajorMoinsGele > 0)
                    {
                        pourcentage = Math.Round(avecMajorMoinsGele / sansMajorMoinsGele, 2,
                            MidpointRounding.AwayFromZero);
                    }
                }
            }

            Cursor = Cursors.AppStarting;

            foreach (Transaction.ProfitabiliteDetail dtl in lstDetail)
            {
                // dtl.QteVendue < 0 
                if (dtl.IdFacture > 0
                    || dtl.TypeLigne == Transaction.Detail.TypeDeLigne.extra
                    || dtl.QteVendue < 0
                    || dtl.IdInstallationDetaille > 0  // pas pour les produits dans un detail installation detaille
                    || dtl.EnsembleGele)
                    continue;

                if (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.note || dtl.TypeLigne == Transaction.Detail.TypeDeLigne.extraTVA || dtl.TypeLigne == Transaction.Detail.TypeDeLigne.totalGroupe)
                    continue;

                Categories cat = null;
                if (dtl.IdCategorie > 0)
                    cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == dtl.IdCategorie);

                // Only lines whose category is flagged installation or serviceCommandee continue;
                // lines without a category are skipped.
                if (cat == null ||
                   (cat != null &&
                        (cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.installation &&
                         cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee)))
                    continue;

                decimal prix = 0;

                // Same provision rule as for materials.
                if (!qitmProfitSurProv.Checked)
                    prix = Math.Round((dtl.Cout + dtl.Provision) * pourcentage, 2, MidpointRounding.AwayFromZero);
                else
                    prix = Math.Round(dtl.Cout * pourcentage, 2, MidpointRounding.AwayFromZero) + dtl.Provision;


                Methodes.ValiderPrixSansAuthorization(dtl.Cout, ref prix, dtl.Escompte, cat, dtl.PrixModifiable, dtl.Provision, dtl);
                dtl.PrixModifiable = prix;

                dtl.Modifie = true;
            }
            dgvProduit.Refresh();
            CalculerEntete();
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
            isModify = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Overall markup: every eligible line, labour or materials, is repriced from its cost with
        /// one multiplier.
        /// </summary>
        private void lblMajorationTotal_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!lblMajorationTotal.Modified)
                return;

            decimal pourcentage = Math.Round(Methodes.champDecimal(lblMajorationTotal.Text) / 100, 2, MidpointRounding.AwayFromZero);

            // A negative overall markup is ignored, as in the other markup handlers.
            if (pourcentage < 0)
                return;

            pourcentage += 1;

            Transaction.ProfitabiliteDetail detailGele = lstDetail.Find(d => d.EnsembleGele);
            if (detailGele != null)
            {
                decimal coutTotal = 0;
                decimal coutTotalMO = 0;
                decimal coutTotalMateriaux = 0;
                decimal prixTotal = 0;
                decimal prixTotalMO = 0;
                decimal prixTotalMateriaux = 0;
                decimal provisionTotal = 0;
                decimal provisionTotalMateriaux = 0;
                GetTotalCoutEtPrix(ref coutTotal, ref coutTotalMateriaux, ref coutTotalMO,
                    ref prixTotal, ref prixTotalMO, ref prixTotalMateriaux, ref provisionTotal,
                    ref provisionTotalMateriaux);

                if (prixTotalMO + prixTotalMateriaux > 0)
                {
                    // The corrected multiplier is ((coutTotal + coutTotalMateriaux) × multiplier −
                    // prixTotalMO − prixTotalMateriaux) ÷ (coutTotal + coutTotalMateriaux −
                    // provisionTotal − provisionTotalMateriaux), rounded to two decimals. For
                    // example, (600 + 400) × 1.10 = 1100; minus 150 and 50 gives 900; divided by
                    // 1000 − 100 = 900 gives 1.00.
                    decimal prixMOAvecMajor = Math.Round((coutTotal + coutTotalMateriaux) * pourcentage, 2,
                        MidpointRounding.AwayFromZero);

                    decimal avecMajorMoinsGele = prixMOAvecMajor - prixTotalMO - prixTotalMateriaux;

                    decimal sansMajorMoinsGele = (coutTotal + coutTotalMateriaux) - provisionTotal - provisionTotalMateriaux;

                    if (sansMajorMoinsGele > 0)
                    {
                        pourcentage = Math.Round(avecMajorMoinsGele / sansMajorMoinsGele, 2,
                            MidpointRounding.AwayFromZero);
                    }
                }
            }

            Cursor = Cursors.AppStarting;
            foreach (Transaction.ProfitabiliteDetail dtl in lstDetail)
            {
                // dtl.QteVendue < 0 
                if (dtl.IdFacture > 0
                    || dtl.TypeLigne == Transaction.Detail.TypeDeLigne.extra
                    || dtl.QteVendue < 0
                    || dtl.IdInstallationDetaille > 0  // pas pour les produits dans un detail installation detaille
                    || dtl.EnsembleGele)
                    continue;

                // Header-type lines are skipped. There is no category filter, so cat may be null
                // when passed to validation.
                if (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.note || dtl.TypeLigne == Transaction.Detail.TypeDeLigne.extraTVA || dtl.TypeLigne == Transaction.Detail.TypeDeLigne.totalGroupe)
                    continue;

                Categories cat = null;
                if (dtl.IdCategorie > 0)
                    cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == dtl.IdCategorie);

                decimal prix = 0;

                if (!qitmProfitSurProv.Checked)
                    prix = Math.Round((dtl.Cout + dtl.Provision) * pourcentage, 2, MidpointRounding.AwayFromZero);
                else
                    prix = Math.Round(dtl.Cout * pourcentage, 2, MidpointRounding.AwayFromZero) + dtl.Provision;


                Methodes.ValiderPrixSansAuthorization(dtl.Cout, ref prix, dtl.Escompte, cat, dtl.PrixModifiable, dtl.Provision, dtl);
                dtl.PrixModifiable = prix;

                dtl.Modifie = true;
            }
            dgvProduit.Refresh();
            CalculerEntete();
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
            isModify = true;
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// A left double-click on the ColSelectionner header checks or unchecks every row that
        /// shows a checkbox, taking the opposite of the first such row's state.
        /// </summary>
        private void dgvProduit_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.Clicks != 2)
                return;

            if (dgvProduit.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                if (lstDetail != null && lstDetail.Count > 0)
                {
                    bool toCheck = false;
                    foreach (Transaction.ProfitabiliteDetail prof in lstDetail)
                    {
                        // Rows are addressed by the line's position in lstDetail, so grid rows
                        // must follow list order. Rows whose cell is not a checkbox cell are
                        // ignored. If the first checkbox row is unchecked, all become checked;
                        // otherwise all become unchecked.
                        if (dgvProduit.Rows[lstDetail.IndexOf(prof)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                        {
                            toCheck = !prof.Selectionner;
                            break;
                        }
                    }

                    // Only Selectionner on the objects changes here; the Refresh below repaints
                    // the grid from them.
                    foreach (Transaction.ProfitabiliteDetail prof in lstDetail)
                    {
                        if (dgvProduit.Rows[lstDetail.IndexOf(prof)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                            prof.Selectionner = toCheck;
                    }

                    dgvProduit.Refresh();
                }
            }
        }

        /// <summary>
        /// Handling DataError with an empty body stops the DataGridView from showing its default
        /// error dialog, so cell conversion and formatting errors are silently ignored.
        /// </summary>
        private void dgvProduit_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        #endregion
    }
}
