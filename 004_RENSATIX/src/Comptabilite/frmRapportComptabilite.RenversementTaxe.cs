/*
 * Builds a reversal journal entry from tax declaration totals and wires the pickers that define an
 * accounting report's range: fiscal year, comparative year, periods, GL account bounds and report
 * model. The reversal handler validates the declaration, asks for a counter account, queries the
 * totals, turns each per-account amount into a numbered entry line with a side chosen from the
 * account and the amount, and hands the lines to the entry form. Fiscal-year combos and period
 * labels exclude each other: choosing a period clears the matching year selection, and choosing a
 * year clears the period labels. Each period label's Tag holds the chosen period object, and its
 * Text only shows it. Filling a lower bound (account or period) also fills an empty upper bound,
 * so a single pick gives a one-item range.
 */
using DevExpress.XtraEditors;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre.Comptabilite;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Usager = RENSATIX.Entites.Parametre.Comptabilite.Usager;

namespace RENSATIX.Comptabilite
{
    public partial class frmRapportComptabilite : QRibbonForm
    {
        private void btnEcritureRenversementTaxe_Click(object sender, EventArgs e)
        {
            // Stops before any dialog opens if the declaration inputs do not pass validation.
            if (!ValidationDeclarationTaxe()) { return; }

            var fRechercheCompte = new frmRechercheCompteGL(true);
            fRechercheCompte.ShowDialog();

            // A closed or cancelled search leaves CompteSelectionne null, and no entry is built.
            if (fRechercheCompte.CompteSelectionne == null) { return; }

            // Shows the busy cursor while totals are queried and accounts are loaded. It is set
            // back to the default only just before the entry form opens.
            Cursor = Cursors.AppStarting;

            // The returned totals carry the net Solde and several dictionaries that map a GL
            // account id to an amount. Each dictionary below becomes one entry line per key.
            var totaux = RequeteDeclarationTaxe(true);
            // The chosen account is reloaded by id so its number, description and category come
            // from the database record and not from the search result.
            var compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(fRechercheCompte.CompteSelectionne.IdCompteGL);

            // The counter line's side depends only on the sign of Solde. For example, a Solde of
            // 1250.00 gives a credit and -300.00 gives a debit. A Solde of exactly zero also falls
            // to debit.
            var ligneEcriture = new EcritureComptable.Detail(0, 0,
                                                            fRechercheCompte.CompteSelectionne.IdCompteGL,
                                                            0,
                                                            totaux.Solde > decimal.Zero ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit,
                                                            1,
                                                            0,
                                                            compte.Numero,
                                                            compte.Description,
                                                            EcritureComptable.Detail.TypeLigne.detail);

            // SetMontant receives the side just chosen and the account category, so the line's
            // amount is placed using both.
            ligneEcriture.SetMontant(totaux.Solde, ligneEcriture.EcritureDebitCredit, compte.CategorieDuCompte);

            var LstDetail = new List<EcritureComptable.Detail>();
            LstDetail.Add(ligneEcriture);

            var numLigne = 2;
            // A null dictionary is treated as empty, so a missing category adds no lines and does
            // not throw.
            foreach (var item in totaux.Dictionnary_TpsPercue ?? new Dictionary<int, decimal>())
            {
                compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(item.Key);

                // GetDebitCredit gives the side the amount normally takes on this account. The
                // line below writes the opposite side, which is what turns the collected TPS into
                // a reversal.
                var debitcredit = MethodesComptabilite.GetDebitCredit(item.Value, compte);

                // Same argument layout as the counter line: the account id comes from the
                // dictionary key and the line number from numLigne.
                ligneEcriture = new EcritureComptable.Detail(0, 0, item.Key, 0, debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, numLigne, 0, compte.Numero, compte.Description, EcritureComptable.Detail.TypeLigne.detail);
                ligneEcriture.SetMontant(item.Value, ligneEcriture.EcritureDebitCredit, compte.CategorieDuCompte);

                LstDetail.Add(ligneEcriture);
                numLigne += 1;
            }

            // Collected TVQ follows the same inversion rule as collected TPS.
            foreach (var item in totaux.Dictionnary_TvqPercue ?? new Dictionary<int, decimal>())
            {
                compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(item.Key);

                var debitcredit = MethodesComptabilite.GetDebitCredit(item.Value, compte);

                ligneEcriture = new EcritureComptable.Detail(0, 0, item.Key, 0, debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, numLigne, 0, compte.Numero, compte.Description, EcritureComptable.Detail.TypeLigne.detail);
                ligneEcriture.SetMontant(item.Value, ligneEcriture.EcritureDebitCredit, compte.CategorieDuCompte);

                LstDetail.Add(ligneEcriture);
                numLigne += 1;
            }

            // TPS adjustment amounts are inverted the same way, one line per account.
            foreach (var item in totaux.Dictionnary_RedressementTPS ?? new Dictionary<int, decimal>())
            {
                compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(item.Key);

                var debitcredit = MethodesComptabilite.GetDebitCredit(item.Value, compte);

                ligneEcriture = new EcritureComptable.Detail(0, 0, item.Key, 0, debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, numLigne, 0, compte.Numero, compte.Description, EcritureComptable.Detail.TypeLigne.detail);
                ligneEcriture.SetMontant(item.Value, ligneEcriture.EcritureDebitCredit, compte.CategorieDuCompte);

                LstDetail.Add(ligneEcriture);
                numLigne += 1;
            }

            foreach (var item in totaux.Dictionnary_RedressementsTVQ ?? new Dictionary<int, decimal>())
            {
                compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(item.Key);

                var debitcredit = MethodesComptabilite.GetDebitCredit(item.Value, compte);

                ligneEcriture = new EcritureComptable.Detail(0, 0, item.Key, 0, debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, numLigne, 0, compte.Numero, compte.Description, EcritureComptable.Detail.TypeLigne.detail);
                ligneEcriture.SetMontant(item.Value, ligneEcriture.EcritureDebitCredit, compte.CategorieDuCompte);

                LstDetail.Add(ligneEcriture);
                numLigne += 1;
            }

            // For paid TPS the side also depends on the account category. Asset accounts and any
            // category other than liability get the inverted side. Liability accounts keep the
            // side GetDebitCredit returns.
            foreach (var item in totaux.Dictionnary_TpsPaye ?? new Dictionary<int, decimal>())
            {
                compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(item.Key);

                var debitcredit = MethodesComptabilite.GetDebitCredit(item.Value, compte);

                EcritureComptable.Detail.DebitCredit debitCredit;
                if (compte.CategorieDuCompte == CompteGL.Categorie.actif)
                {
                    debitCredit = debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit;
                }
                else if (compte.CategorieDuCompte == CompteGL.Categorie.passif)
                {
                    // Only on a liability account is the normal side kept unchanged. For example,
                    // if GetDebitCredit returns credit, the line stays a credit, while on an asset
                    // account it would become a debit.
                    debitCredit = debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit;
                }
                else
                {
                    debitCredit = debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit;
                }

                ligneEcriture = new EcritureComptable.Detail(0, 0, item.Key, 0, debitCredit, numLigne, 0, compte.Numero, compte.Description, EcritureComptable.Detail.TypeLigne.detail);
                ligneEcriture.SetMontant(item.Value, ligneEcriture.EcritureDebitCredit, compte.CategorieDuCompte);

                LstDetail.Add(ligneEcriture);
                numLigne += 1;
            }

            // Paid TVQ uses the same three-way category rule as paid TPS.
            foreach (var item in totaux.Dictionnary_TvqPaye ?? new Dictionary<int, decimal>())
            {
                compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(item.Key);

                var debitcredit = MethodesComptabilite.GetDebitCredit(item.Value, compte);

                EcritureComptable.Detail.DebitCredit debitCredit;
                if (compte.CategorieDuCompte == CompteGL.Categorie.actif)
                {
                    debitCredit = debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit;
                }
                else if (compte.CategorieDuCompte == CompteGL.Categorie.passif)
                {
                    debitCredit = debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit;
                }
                else
                {
                    debitCredit = debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit;
                }

                ligneEcriture = new EcritureComptable.Detail(0, 0, item.Key, 0, debitCredit, numLigne, 0, compte.Numero, compte.Description, EcritureComptable.Detail.TypeLigne.detail);
                ligneEcriture.SetMontant(item.Value, ligneEcriture.EcritureDebitCredit, compte.CategorieDuCompte);

                LstDetail.Add(ligneEcriture);
                numLigne += 1;
            }

            // CTI and RTI adjustments go back to the simple inversion, with no check of the
            // category.
            foreach (var item in totaux.Dictionnary_CTIRedressementsTPS ?? new Dictionary<int, decimal>())
            {
                compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(item.Key);

                var debitcredit = MethodesComptabilite.GetDebitCredit(item.Value, compte);

                ligneEcriture = new EcritureComptable.Detail(0, 0, item.Key, 0, debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, numLigne, 0, compte.Numero, compte.Description, EcritureComptable.Detail.TypeLigne.detail);
                ligneEcriture.SetMontant(item.Value, ligneEcriture.EcritureDebitCredit, compte.CategorieDuCompte);

                LstDetail.Add(ligneEcriture);
                numLigne += 1;
            }

            foreach (var item in totaux.Dictionnary_RTIRdressementsTVQ ?? new Dictionary<int, decimal>())
            {
                compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(item.Key);

                var debitcredit = MethodesComptabilite.GetDebitCredit(item.Value, compte);

                ligneEcriture = new EcritureComptable.Detail(0, 0, item.Key, 0, debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, numLigne, 0, compte.Numero, compte.Description, EcritureComptable.Detail.TypeLigne.detail);
                ligneEcriture.SetMontant(item.Value, ligneEcriture.EcritureDebitCredit, compte.CategorieDuCompte);

                LstDetail.Add(ligneEcriture);
                numLigne += 1;
            }

            // TPS instalments use the category rule: liability accounts keep the normal side and
            // every other category is inverted.
            foreach (var item in totaux.Dictionnary_AcompteProvisionnelTPS ?? new Dictionary<int, decimal>())
            {
                compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(item.Key);

                var debitcredit = MethodesComptabilite.GetDebitCredit(item.Value, compte);

                EcritureComptable.Detail.DebitCredit debitCredit;
                if (compte.CategorieDuCompte == CompteGL.Categorie.actif)
                {
                    debitCredit = debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit;
                }
                else if (compte.CategorieDuCompte == CompteGL.Categorie.passif)
                {
                    debitCredit = debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit;
                }
                else
                {
                    debitCredit = debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit;
                }

                ligneEcriture = new EcritureComptable.Detail(0, 0, item.Key, 0, debitCredit, numLigne, 0, compte.Numero, compte.Description, EcritureComptable.Detail.TypeLigne.detail);
                ligneEcriture.SetMontant(item.Value, ligneEcriture.EcritureDebitCredit, compte.CategorieDuCompte);

                LstDetail.Add(ligneEcriture);
                numLigne += 1;
            }

            // TVQ instalments apply the same category rule as TPS instalments.
            foreach (var item in totaux.Dictionnary_AcompteProvisionnelTVQ ?? new Dictionary<int, decimal>())
            {
                compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(item.Key);

                var debitcredit = MethodesComptabilite.GetDebitCredit(item.Value, compte);

                EcritureComptable.Detail.DebitCredit debitCredit;
                if (compte.CategorieDuCompte == CompteGL.Categorie.actif)
                {
                    debitCredit = debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit;
                }
                else if (compte.CategorieDuCompte == CompteGL.Categorie.passif)
                {
                    debitCredit = debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit;
                }
                else
                {
                    debitCredit = debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit;
                }

                ligneEcriture = new EcritureComptable.Detail(0, 0, item.Key, 0, debitCredit, numLigne, 0, compte.Numero, compte.Description, EcritureComptable.Detail.TypeLigne.detail);
                ligneEcriture.SetMontant(item.Value, ligneEcriture.EcritureDebitCredit, compte.CategorieDuCompte);

                LstDetail.Add(ligneEcriture);
                numLigne += 1;
            }

            // Building TPS uses simple inversion. In this loop the line is added to the list
            // before SetMontant is called on it.
            foreach (var item in totaux.Dictionnary_ImmeubleTPS ?? new Dictionary<int, decimal>())
            {
                compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(item.Key);

                var debitcredit = MethodesComptabilite.GetDebitCredit(item.Value, compte);

                ligneEcriture = new EcritureComptable.Detail(0, 0, item.Key, 0, debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, numLigne, 0, compte.Numero, compte.Description, EcritureComptable.Detail.TypeLigne.detail);
                LstDetail.Add(ligneEcriture);

                ligneEcriture.SetMontant(item.Value, ligneEcriture.EcritureDebitCredit, compte.CategorieDuCompte);

                numLigne += 1;
            }

            // Building TVQ uses simple inversion, with the amount set before the line is added.
            foreach (var item in totaux.Dictionnary_ImmeubleTVQ ?? new Dictionary<int, decimal>())
            {
                compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(item.Key);

                var debitcredit = MethodesComptabilite.GetDebitCredit(item.Value, compte);

                ligneEcriture = new EcritureComptable.Detail(0, 0, item.Key, 0, debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, numLigne, 0, compte.Numero, compte.Description, EcritureComptable.Detail.TypeLigne.detail);

                ligneEcriture.SetMontant(item.Value, ligneEcriture.EcritureDebitCredit, compte.CategorieDuCompte);

                LstDetail.Add(ligneEcriture);
                numLigne += 1;
            }

            // Supply TPS is the last group, so its lines get the highest numbers.
            foreach (var item in totaux.Dictionnary_FournitureTPS ?? new Dictionary<int, decimal>())
            {
                compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(item.Key);

                var debitcredit = MethodesComptabilite.GetDebitCredit(item.Value, compte);

                ligneEcriture = new EcritureComptable.Detail(0, 0, item.Key, 0, debitcredit == EcritureComptable.Detail.DebitCredit.credit ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, numLigne, 0, compte.Numero, compte.Description, EcritureComptable.Detail.TypeLigne.detail);
                ligneEcriture.SetMontant(item.Value, ligneEcriture.EcritureDebitCredit, compte.CategorieDuCompte);

                LstDetail.Add(ligneEcriture);
                numLigne += 1;
            }

            // The entry description starts with the localized name of the tax-declaration report.
            // One line is added per declaration that is checked.
            var description = $"{Comptabilite.RapportsToString(Comptabilite.Rapports.declarationDesTaxes)}";

            // Language decides between the English wording and the French wording for the TPS
            // period. Both use the long date format of the current culture for the From and To
            // pickers.
            if (chkDeclarationTPS.Checked && Langue.IsAnglais())
                description += $"\nGST / HST from {dtpDuDeclarationTPS.Date.ToLongDateString()} to {dtpAuDeclarationTPS.Date.ToLongDateString()}";
            else if (chkDeclarationTPS.Checked && !Langue.IsAnglais())
                description += $"\nTPS / TVH du {dtpDuDeclarationTPS.Date.ToLongDateString()} au {dtpAuDeclarationTPS.Date.ToLongDateString()}";

            // The TVQ line is added separately, so with both boxes checked the description has the
            // report name followed by a TPS line and a TVQ line.
            if (chkDeclarationTVQ.Checked && Langue.IsAnglais())
                description += $"\nQST from {dtpDuDeclarationTVQ.Date.ToLongDateString()} to {dtpAuDeclarationTVQ.Date.ToLongDateString()}";
            else if (chkDeclarationTVQ.Checked && !Langue.IsAnglais())
                description += $"\nTVQ du {dtpDuDeclarationTVQ.Date.ToLongDateString()} au {dtpAuDeclarationTVQ.Date.ToLongDateString()}";

            // Restores the cursor before the modal form opens, so the user is not left with the
            // busy cursor while editing.
            Cursor = Cursors.Default;
            // The line list and description are handed over as built. This handler does nothing
            // further after the form closes.
            frmEcritureComptable fEcriture = new frmEcritureComptable(LstDetail, description);
            fEcriture.ShowDialog();
        }

        /// <summary>
        /// Runs when the main fiscal-year selection changes, including when the period handlers set
        /// SelectedIndex to -1. In that case SelectedValue is null and only the cut-off date
        /// controls are hidden and cleared.
        /// </summary>
        private void cmbExercice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbExercice.SelectedValue != null)
            {
                // A fiscal year and a period range exclude each other, so choosing a year drops
                // any selected periods from both the text and the Tag.
                lblPeriodeDe.ResetText(); lblPeriodeDe.Tag = null;
                lblPeriodeA.ResetText(); lblPeriodeA.Tag = null;

                // Pour ne pas soumettre de caractère nulle dans le text de title des résultat comparatif
                lblPeriodeDeComparatif.ResetText(); lblPeriodeDeComparatif.Tag = null;
                lblPeriodeAComparatif.ResetText(); lblPeriodeAComparatif.Tag = null;

                // Unbinding first lets the comparative list be rebuilt from scratch for the newly
                // chosen year.
                cmbExerciceComparatif.DataSource = null;

                cmbExerciceComparatif.Enabled = true;

                // Réinitialiser les exercices disponibles pour la sélection de date
                Exercice exerciceEnCours = (Exercice)cmbExercice.SelectedItem;
                // Every fiscal year except the current one can be a comparison, newest Numero
                // first.
                List<Exercice> lstExercice = Singleton.GetInstance.GetDatabase.GetExercice.GetLstExercice();
                lstExercice.RemoveAll(ex => ex.IdExercice == exerciceEnCours.IdExercice);
                lstExercice = lstExercice.OrderByDescending(ex => ex.Numero).ToList();
                // A blank year with id 0 is put in position 0 so the user can choose no
                // comparison.
                lstExercice.Insert(0, new Exercice(0, 0, string.Empty, new System.DateTime(), new System.DateTime(), 0, 0, false));

                // Member names are set before DataSource so the new binding uses them at once.
                cmbExerciceComparatif.ValueMember = "IdExercice";
                cmbExerciceComparatif.DisplayMember = "Description";
                cmbExerciceComparatif.DataSource = lstExercice;

                // The cut-off date controls are shown only while a fiscal year is selected.
                label15.Visible = true;
                dtpJusquau.Visible = true;
            }
            else
            {
                label15.Visible = false;
                dtpJusquau.Visible = false;

                // Clears the date text so a hidden cut-off value is not kept once no year is
                // selected.
                dtpJusquau.txtDate.ResetText();
            }
        }

        /// <summary>
        /// Sets the lower account bound from the search dialog. If the upper bound is still empty
        /// it gets the same number, which makes a one-account range.
        /// </summary>
        private void btnRechercherCompteDe_Click(object sender, EventArgs e)
        {
            frmRechercheCompteGL formRechercheCompte = new frmRechercheCompteGL(false);
            formRechercheCompte.ShowDialog();

            if (formRechercheCompte.CompteSelectionne == null)
            { return; }

            txtCompteDe.Text = formRechercheCompte.CompteSelectionne.Numero;

            if (string.IsNullOrWhiteSpace(txtCompteA.Text))
            { txtCompteA.Text = formRechercheCompte.CompteSelectionne.Numero; }
        }

        /// <summary>
        /// Sets only the upper account bound. The lower bound is left as it is.
        /// </summary>
        private void btnRechercherCompteA_Click(object sender, EventArgs e)
        {
            frmRechercheCompteGL formRechercheCompte = new frmRechercheCompteGL(false);
            formRechercheCompte.ShowDialog();

            if (formRechercheCompte.CompteSelectionne == null)
            { return; }

            txtCompteA.Text = formRechercheCompte.CompteSelectionne.Numero;
        }

        /// <summary>
        /// Mirrors the search button for typed input: a non-blank lower account fills an empty
        /// upper account with the trimmed text.
        /// </summary>
        private void txtCompteDe_Validating(object sender, CancelEventArgs e)
        {
            // Modified is true only after a user edit, so moving focus through the box without
            // typing does nothing.
            if (!txtCompteDe.Modified)
            { return; }

            // Resets the flag so the copy happens once per edit, even if validation runs again.
            txtCompteDe.Modified = false;

            if (string.IsNullOrWhiteSpace(txtCompteDe.Text))
            { return; }

            if (string.IsNullOrWhiteSpace(txtCompteA.Text))
            { txtCompteA.Text = txtCompteDe.Text.Trim(); }
        }
        /// <summary>
        /// Opens the model editor for the selected report type. Nothing happens when no report is
        /// selected.
        /// </summary>
        private void btnModele_Click(object sender, EventArgs e)
        {
            if (lstBoxRapport.SelectedIndex <= -1)
            { return; }

            frmModeleRapportFinancier fDetailModele = new frmModeleRapportFinancier(GetTypeRapport());
            fDetailModele.ShowDialog();

            // Reloads the model list after the editor closes, however it closed, so any added or
            // edited model shows up.
            RemplirCmbModele();
        }

        /// <summary>
        /// Saves the chosen model as the current user's default for the report shown. Only the
        /// balance sheet and the income statement store a default, and other reports ignore the
        /// change.
        /// </summary>
        private void cmbModele_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbModele.SelectedValue == null) { return; }

            Usager usager = new Usager(1, Auth.Usager.Id);
            // Convert.ToInt32 turns a null SelectedValue into 0 before the cast to Rapports.
            var noRapport = (Comptabilite.Rapports)Convert.ToInt32(lstBoxRapport.SelectedValue);

            if (noRapport == Comptabilite.Rapports.bilan)
                usager.UpdateIdModeleBilan(Convert.ToInt32(cmbModele.SelectedValue));
            else if (noRapport == Comptabilite.Rapports.etatDesResultats)
                usager.UpdateIdModeleEtatDesResultats(Convert.ToInt32(cmbModele.SelectedValue));
        }

        /// <summary>
        /// The period search result goes into the label's Tag as the period object. The Text shows
        /// its order, upper-cased description and start year, for example "(3) " followed by the
        /// description and year.
        /// </summary>
        private void btnRechercherPeriodeDe_Click(object sender, EventArgs e)
        {
            frmRecherchePeriodes fPeriodes = new frmRecherchePeriodes();
            fPeriodes.ShowDialog();

            if (fPeriodes.PeriodeSelectionnee == null)
            { return; }

            lblPeriodeDe.Tag = fPeriodes.PeriodeSelectionnee;
            lblPeriodeDe.Text = $"({fPeriodes.PeriodeSelectionnee.Ordre}) {fPeriodes.PeriodeSelectionnee.Description.ToUpper()} {fPeriodes.PeriodeSelectionnee.Debut.Year}";

            // Choosing a period clears the fiscal-year selection. That fires the year handler,
            // which hides the cut-off date without touching the period labels just set.
            cmbExercice.SelectedIndex = -1;

            // If the upper period is visible and still empty, it gets the same period so the range
            // covers that single period.
            if (lblPeriodeA.Visible && lblPeriodeA.Tag == null)
            {
                lblPeriodeA.Tag = fPeriodes.PeriodeSelectionnee;
                lblPeriodeA.Text = $"({fPeriodes.PeriodeSelectionnee.Ordre}) {fPeriodes.PeriodeSelectionnee.Description.ToUpper()} {fPeriodes.PeriodeSelectionnee.Debut.Year}";
            }
        }

        /// <summary>
        /// Sets only the upper period and, like the lower one, clears the fiscal-year selection.
        /// </summary>
        private void btnRechercherPeriodeA_Click(object sender, EventArgs e)
        {
            frmRecherchePeriodes fPeriodes = new frmRecherchePeriodes();
            fPeriodes.ShowDialog();

            if (fPeriodes.PeriodeSelectionnee == null)
            { return; }

            lblPeriodeA.Tag = fPeriodes.PeriodeSelectionnee;
            lblPeriodeA.Text = $"({fPeriodes.PeriodeSelectionnee.Ordre}) {fPeriodes.PeriodeSelectionnee.Description.ToUpper()} {fPeriodes.PeriodeSelectionnee.Debut.Year}";

            cmbExercice.SelectedIndex = -1;
        }

        /// <summary>
        /// Does for the comparative range what the main lower-period picker does for the main
        /// range.
        /// </summary>
        private void btnRechercherPeriodeDeComparatif_Click(object sender, EventArgs e)
        {
            frmRecherchePeriodes fPeriodes = new frmRecherchePeriodes();
            fPeriodes.ShowDialog();

            if (fPeriodes.PeriodeSelectionnee == null)
            { return; }

            lblPeriodeDeComparatif.Tag = fPeriodes.PeriodeSelectionnee;
            lblPeriodeDeComparatif.Text = $"({fPeriodes.PeriodeSelectionnee.Ordre}) {fPeriodes.PeriodeSelectionnee.Description.ToUpper()} {fPeriodes.PeriodeSelectionnee.Debut.Year}";

            // Setting -1 here does not wipe the labels just filled, because the comparative combo
            // handler returns early on -1.
            cmbExerciceComparatif.SelectedIndex = -1;

            if (lblPeriodeAComparatif.Visible && lblPeriodeAComparatif.Tag == null)
            {
                lblPeriodeAComparatif.Tag = fPeriodes.PeriodeSelectionnee;
                lblPeriodeAComparatif.Text = $"({fPeriodes.PeriodeSelectionnee.Ordre}) {fPeriodes.PeriodeSelectionnee.Description.ToUpper()} {fPeriodes.PeriodeSelectionnee.Debut.Year}";
            }
        }

        /// <summary>
        /// Sets only the upper comparative period and clears the comparative year.
        /// </summary>
        private void btnRechercherPeriodeAComparatif_Click(object sender, EventArgs e)
        {
            frmRecherchePeriodes fPeriodes = new frmRecherchePeriodes();
            fPeriodes.ShowDialog();

            if (fPeriodes.PeriodeSelectionnee == null)
            { return; }

            lblPeriodeAComparatif.Tag = fPeriodes.PeriodeSelectionnee;
            lblPeriodeAComparatif.Text = $"({fPeriodes.PeriodeSelectionnee.Ordre}) {fPeriodes.PeriodeSelectionnee.Description.ToUpper()} {fPeriodes.PeriodeSelectionnee.Debut.Year}";

            cmbExerciceComparatif.SelectedIndex = -1;
        }

        /// <summary>
        /// Choosing a comparative year, including the blank entry at index 0, clears the
        /// comparative period labels and their Tag. Changes to -1 made by the period pickers are
        /// ignored, so the labels they set are kept.
        /// </summary>
        private void cmbExerciceComparatif_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbExerciceComparatif.SelectedIndex <= -1)
            { return; }

            lblPeriodeDeComparatif.ResetText(); lblPeriodeDeComparatif.Tag = null;
            lblPeriodeAComparatif.ResetText(); lblPeriodeAComparatif.Tag = null;
        }

        /// <summary>
        /// Frees the designer's component container when disposing explicitly, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            { components.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
