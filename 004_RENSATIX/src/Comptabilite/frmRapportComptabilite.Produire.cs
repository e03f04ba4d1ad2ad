/*
 * Handles the produce and archive menu commands of the accounting report form. The produce handler
 * reads the chosen report kind and validates the period labels, whose Tag holds the selected
 * Exercice.Periode or null when none is chosen. It then builds one ReportHeader with the company
 * name and, in a switch over five report kinds, collects fiscal years, comparative choices, a
 * cut-off date and periods from the form. Each case calls a generator or the tax query and opens
 * the report in frmPrint. The tax declaration case can insert an archive record, and the archive
 * handler later rebuilds the same report from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using ControlesRensatix;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Rapports;
using DevExpress.Spreadsheet;

namespace RENSATIX.Comptabilite
{
    public partial class frmRapportComptabilite : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Validates the form state, then builds and shows the selected accounting report. Every
        /// validation failure shows a localized message and returns before any report is produced.
        /// The wait cursor is reset at the end of the selection branch, so any early return inside
        /// a case must reset it itself.
        /// </summary>
        private void qitmProduire_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // The cast runs before the selection check. Convert.ToInt32 turns a null SelectedValue
            // into 0, but the resulting value is only read inside the branch that requires a
            // selected row.
            Comptabilite.Rapports rapport =
                (Comptabilite.Rapports)Convert.ToInt32(lstBoxRapport.SelectedValue);

            // A negative SelectedIndex means no report is chosen, and the else branch only shows a
            // message.
            if (lstBoxRapport.SelectedIndex > -1)
            {
                if (rapport == Comptabilite.Rapports.etatDesResultats
                        || ((rapport == Comptabilite.Rapports.balanceDeVerification || rapport == Comptabilite.Rapports.grandLivre) && lblPeriodeDe.Tag != null))
                {
                    string strMsg;
                    // The income statement needs either both period bounds or neither; exactly one
                    // of the two is rejected before anything is produced. The trial balance and the
                    // general ledger reject a start period without its end period.
                    if ((lblPeriodeDe.Tag != null && lblPeriodeA.Tag == null)
                                || (lblPeriodeDe.Tag == null && lblPeriodeA.Tag != null))
                    {
                        if (Langue.IsAnglais()) strMsg = "You must select a start period and an end period"; else strMsg = "Vous devez sélectionner une période de début et une période de fin";
                        MessageBox.Show(strMsg, "Attention");
                        return;
                    }
                }


                ReportHeader header;
                InfoCompagnie infoCompagnie;

                // Applies to every report kind whenever both period labels hold a value. A
                // selection where only one label is set skips this range check.
                if (lblPeriodeDe.Tag != null && lblPeriodeA.Tag != null)
                {
                    Exercice.Periode periodeDebut = (Exercice.Periode)lblPeriodeDe.Tag;
                    Exercice.Periode periodeFin = (Exercice.Periode)lblPeriodeA.Tag;

                    // The end of the last period is compared with the start of the first. For
                    // example, a start period beginning March 1 and an end period ending January
                    // 31 of the same year is rejected, while choosing the same period twice
                    // passes.
                    if (periodeFin.Fin.Date < periodeDebut.Debut.Date)
                    {
                        string strMsg;
                        if (Langue.IsAnglais()) strMsg = "The end period must be greater than or equal to the start period"; else strMsg = "La période de fin doit être supérieur ou égal à la période de début";
                        MessageBox.Show(strMsg, "Attention");
                        return;
                    }
                }

                // The matched-pair rule for comparative periods applies only to the income
                // statement. The other reports accept a lone comparative start period.
                if (rapport == Comptabilite.Rapports.etatDesResultats)
                {
                    string strMsg;
                    if ((lblPeriodeDeComparatif.Tag != null && lblPeriodeAComparatif.Tag == null)
                                || (lblPeriodeDeComparatif.Tag == null && lblPeriodeAComparatif.Tag != null))
                    {
                        if (Langue.IsAnglais()) strMsg = "You must select a comparative start period and a comparative end period"; else strMsg = "Vous devez sélectionner une période comparative de début et une période comparative de fin";
                        MessageBox.Show(strMsg, "Attention");
                        return;
                    }
                }

                // The comparative range check runs for every report kind, using the same
                // end-before-start comparison as the main periods.
                if (lblPeriodeDeComparatif.Tag != null && lblPeriodeAComparatif.Tag != null)
                {
                    Exercice.Periode periodeDebut = (Exercice.Periode)lblPeriodeDeComparatif.Tag;
                    Exercice.Periode periodeFin = (Exercice.Periode)lblPeriodeAComparatif.Tag;

                    if (periodeFin.Fin.Date < periodeDebut.Debut.Date)
                    {
                        string strMsg;
                        if (Langue.IsAnglais()) strMsg = "The comparative end period must be greater than or equal to the comparative start period"; else strMsg = "La période comparative de fin doit être supérieur ou égal à la période comparative de début";
                        MessageBox.Show(strMsg, "Attention");
                        return;
                    }
                }

                // The company name is copied into the header shared by all report cases, so every
                // report carries it.
                infoCompagnie = new InfoCompagnie(null, null, true);

                header = new ReportHeader();
                if (infoCompagnie != null)
                    header.Company = infoCompagnie.Nom;

                // These locals are shared by all switch sections. Each case fills only the ones
                // its generator needs, and the rest stay null or empty when passed on.
                string strAnnee = string.Empty, strAnneeComparatif = string.Empty;
                Exercice exercice = null, exerciceComparatif = null,
                    exercicePrecedent = null, exercicePrecedentComparatif = null;
                DateTime? dateImpression = null;
                Exercice.Periode periodeDe = null, periodeA = null,
                    periodeDeComparatif = null, periodeAComparatif = null;
                // The same compta instance is handed to the balance sheet and trial balance
                // generators.
                Entites.Parametre.Comptabilite compta =
                    new Entites.Parametre.Comptabilite(null, null);

                // Report kinds with no matching case fall through without producing anything. Only
                // the cursor reset below still runs for them.
                switch (rapport)
                {
                    // ValidationDeclarationTaxe returns before the wait cursor is set, so no
                    // cursor reset is needed on that exit.
                    case Comptabilite.Rapports.declarationDesTaxes:
                        if (!ValidationDeclarationTaxe())
                            return;
                        // strMsg is declared in this section, but C# gives all switch sections one
                        // scope. The balance sheet case therefore assigns and uses this same
                        // variable.
                        string strMsg;
                        if (Langue.IsAnglais()) strMsg = "Do you want to save an archive?"; else strMsg = "Désirez-vous enregistrer une archive?";
                        // The archive question is asked before the totals are computed, so the
                        // user answers before the wait cursor appears.
                        DialogResult choix = MessageBox.Show(strMsg, "Attention", MessageBoxButtons.YesNo);

                        #region Toutes les valeurs pour la déclaration

                        this.Cursor = Cursors.AppStarting;

                        // The same totals feed both the archive record and the printed report, so
                        // a saved archive matches what was printed.
                        Comptabilite.DeclarationDesTaxes.stTotaux totaux = RequeteDeclarationTaxe(false);

                        #endregion


                        if (choix == DialogResult.Yes)
                        {
                            #region Archive

                            // Collected tax is stored as TaxeExigible and paid tax as
                            // TaxeRemboursable. qitmArchive_MenuItemActivated maps these fields
                            // back in reverse, so a total added here must be added there too to
                            // survive a reprint.
                            Comptabilite.DeclarationDesTaxes.Archive archive =
                                new Comptabilite.DeclarationDesTaxes.Archive(0);

                            archive.DuTps = dtpDuDeclarationTPS.Date;
                            archive.AuTps = dtpAuDeclarationTPS.Date;
                            archive.DuTvq = dtpDuDeclarationTVQ.Date;
                            archive.AuTvq = dtpAuDeclarationTVQ.Date;
                            archive.TaxeExigibleTps = totaux.TpsPercue;
                            archive.TaxeExigibleTvq = totaux.TvqPercue;
                            archive.RedressementTaxeTps = totaux.RedressementsTPS;
                            archive.RedressementTaxeTvq = totaux.RedressementsTVQ;
                            archive.TaxeRemboursableTps = totaux.TpsPaye;
                            archive.TaxeRemboursableTvq = totaux.TvqPaye;
                            archive.RedressementCtiTps = totaux.CTIRedressementsTPS;
                            archive.RedressementRtiTvq = totaux.RTIRdressementsTVQ;
                            archive.AcompteProvisionnelTps = totaux.AcompteProvisionnelTPS;
                            archive.AcompteProvisionnelTvq = totaux.AcompteProvisionnelTVQ;
                            archive.TaxeExigibleImmeubleTps = totaux.ImmeubleTPS;
                            archive.TaxeExigibleImmeubleTvq = totaux.ImmeubleTVQ;
                            archive.TaxeExigibleFournitureTps = totaux.FournitureTPS;
                            archive.ChiffreAffaireTps = totaux.ChiffreTPS;
                            archive.ChiffreAffaireTvq = totaux.ChiffreTVQ;
                            // The TPS and TVQ checkboxes are archived with the date ranges, so a
                            // reprint shows the same sections as the original.
                            archive.DeclarationTps = chkDeclarationTPS.Checked;
                            archive.DeclarationTvq = chkDeclarationTVQ.Checked;

                            // The record is written before the report is built. Answering Yes
                            // stores the archive even if the user then closes the preview without
                            // printing.
                            archive.Insert();

                            #endregion
                        }


                        // The title comes from the report enum's display text, upper-cased.
                        // qitmArchive_MenuItemActivated builds the same title.
                        header.Title = Comptabilite.RapportsToString(Comptabilite.Rapports.declarationDesTaxes).ToUpper();
                        DevExpress.XtraReports.UI.XtraReport report =
                            new XtraRapportComptabilite.XtraDeclarationTaxes(header, totaux,
                                dtpDuDeclarationTPS.Date, dtpAuDeclarationTPS.Date,
                                dtpDuDeclarationTVQ.Date, dtpAuDeclarationTVQ.Date,
                                chkDeclarationTPS.Checked, chkDeclarationTVQ.Checked);
                        // The document is generated before frmPrint receives the report, so the
                        // preview opens with pages ready.
                        report.CreateDocument();
                        frmPrint frmPrint = new frmPrint(report);
                        frmPrint.Show();
                        break;
                    case Comptabilite.Rapports.etatDesResultats:
                        this.Cursor = Cursors.AppStarting;

                        // The header branch id comes from the branch combo. Convert.ToInt32 gives
                        // 0 when nothing is selected.
                        header.Title = Comptabilite.RapportsToString(Comptabilite.Rapports.etatDesResultats).ToUpper();
                        header.IdSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
                        // A selected fiscal year takes precedence over the period labels for the
                        // reference text and the year caption.
                        if (cmbExercice.SelectedIndex > -1)
                        {
                            Exercice exo = (Exercice)cmbExercice.SelectedItem; 
                            header.Reference = exo.Description;

                            // A fiscal year inside one calendar year gives "2023". One running
                            // from April 2022 to March 2023 gives "2022 - 2023".
                            if(exo.Debut.Year == exo.Fin.Year)
                                strAnnee = exo.Debut.Year.ToString();
                            else
                                strAnnee = string.Format("{0} - {1}", exo.Debut.Year, exo.Fin.Year);
                        }
                        else if (lblPeriodeDe.Tag != null)
                        {
                            // per2 is not null here: for the income statement, the earlier check
                            // rejects a start period that has no end period.
                            Exercice.Periode per1 = (Exercice.Periode)lblPeriodeDe.Tag,
                                per2 = (Exercice.Periode)lblPeriodeA.Tag;

                            header.Reference = string.Format("{0} {1} {2}", per1.DescriptionPlusExerciceSansPadding,
                                Langue.IsAnglais() ? "to" : "à",
                                per2.DescriptionPlusExerciceSansPadding);

                            // The caption uses the start year of the first period and the end year
                            // of the last one. March 2022 to February 2023 gives "2022 - 2023".
                            if (per1.Debut.Year == per2.Fin.Year)
                                strAnnee = per1.Debut.Year.ToString();
                            else
                                strAnnee = string.Format("{0} - {1}", per1.Debut.Year, per2.Fin.Year);
                        }

                        // A blank text box, or a date equal to DateTime(1, 1, 1), means no cut-off
                        // date. Only a real date adds the "until" suffix.
                        if (!string.IsNullOrWhiteSpace(dtpJusquau.txtDate.Text)
                                && dtpJusquau.Date.Date != new DateTime(1, 1, 1).Date)
                        {
                            if (Langue.IsAnglais()) header.Reference += string.Format(" until {0}", dtpJusquau.Date.ToLongDateString());
                            else header.Reference += string.Format(" jusqu'au {0}", dtpJusquau.Date.ToLongDateString());
                        }

                        // exercice is the same object read above. It stays null when no fiscal
                        // year is chosen, and the generator then works from the periods.
                        if (cmbExercice.SelectedValue != null)
                        {
                            exercice = (Exercice)cmbExercice.SelectedItem;
                        }

                        // The test is > 0, not > -1, so the first entry of the comparative combo
                        // never counts as a comparative fiscal year.
                        if (cmbExerciceComparatif.SelectedIndex > 0)
                        {
                            exerciceComparatif = (Exercice)cmbExerciceComparatif.SelectedItem;
                            if (exerciceComparatif.Debut.Year == exerciceComparatif.Fin.Year)
                                strAnneeComparatif = exerciceComparatif.Debut.Year.ToString();
                            else
                                strAnneeComparatif = string.Format("{0} - {1}", exerciceComparatif.Debut.Year, exerciceComparatif.Fin.Year);
                            // Each comparative choice adds its own "vs" line to the reference. If
                            // a comparative fiscal year and comparative periods are both set, the
                            // header shows two such lines.
                            header.Reference += string.Format("{0}vs {1}", Environment.NewLine, exerciceComparatif.Description);
                        }

                        // Applies the same blank and DateTime(1, 1, 1) test as the reference
                        // suffix, so the printed suffix and the date passed to the generator
                        // agree.
                        if (!string.IsNullOrWhiteSpace(dtpJusquau.txtDate.Text)
                              && dtpJusquau.Date.Date != new DateTime(1, 1, 1).Date)
                            dateImpression = dtpJusquau.Date;
                        if (lblPeriodeDe.Tag != null)
                            periodeDe = (Exercice.Periode)lblPeriodeDe.Tag;
                        if (lblPeriodeA.Tag != null)
                            periodeA = (Exercice.Periode)lblPeriodeA.Tag;
                        if (lblPeriodeDeComparatif.Tag != null)
                            periodeDeComparatif = (Exercice.Periode)lblPeriodeDeComparatif.Tag;
                        if (lblPeriodeAComparatif.Tag != null)
                            periodeAComparatif = (Exercice.Periode)lblPeriodeAComparatif.Tag;

                        // This runs after the comparative fiscal year block, so comparative
                        // periods overwrite strAnneeComparatif when both are chosen.
                        if (periodeDeComparatif != null && periodeAComparatif != null)
                        {
                            if (periodeDeComparatif.Debut.Year == periodeAComparatif.Fin.Year)
                                strAnneeComparatif = periodeDeComparatif.Debut.Year.ToString();
                            else
                                strAnneeComparatif = string.Format("{0} - {1}", periodeDeComparatif.Debut.Year, periodeAComparatif.Fin.Year);
                            header.Reference += string.Format("{0}vs {1} {2} {3}",
                                Environment.NewLine,
                                periodeDeComparatif.DescriptionPlusExerciceSansPadding,
                                (Langue.IsAnglais() ? "to" : "à"),
                                periodeAComparatif.DescriptionPlusExerciceSansPadding
                                );
                        }

                        // The branch and template ids go through Convert.ToInt32, so an empty
                        // combo passes 0.
                        List<Comptabilite.EtatDesResultats> lstEtatDesResultats =
                            MethodesComptabilite.GenererEtatDesResultats(exercice,
                                dateImpression, periodeDe, periodeA, Convert.ToInt32(cmbSuccursale.SelectedValue), Convert.ToInt32(cmbModele.SelectedValue),
                                exerciceComparatif, periodeDeComparatif,
                                periodeAComparatif);

                        XtraRapportComptabilite.XtraEtatDesResultats.stParametres parametres =
                            new XtraRapportComptabilite.XtraEtatDesResultats.stParametres();
                        parametres.Annee = strAnnee;
                        parametres.AnneeComparative = strAnneeComparatif;
                        // A comparative layout is used for a comparative fiscal year or a full
                        // pair of comparative periods. The single & on two bools gives the same
                        // result as &&; both sides are simply always evaluated.
                        parametres.Comparatif = exerciceComparatif != null || (periodeDeComparatif != null & periodeAComparatif != null);
                        parametres.Date = dateImpression;
                        parametres.Exercice = exercice;
                        parametres.ExerciceComparatif = exerciceComparatif;
                        parametres.PeriodeA = periodeA;
                        parametres.PeriodeAComparatif = periodeAComparatif;
                        parametres.PeriodeDe = periodeDe;
                        parametres.PeriodeDeComparatif = periodeDeComparatif;

                        // The template id is passed to the report, and ApplyTemplate is called
                        // only for a positive id. With 0 the report keeps its default layout.
                        DevExpress.XtraReports.UI.XtraReport EtatDesResultats = new XtraRapportComptabilite.XtraEtatDesResultats(header, lstEtatDesResultats, parametres, Convert.ToInt32(cmbModele.SelectedValue));
                        if (Convert.ToInt32(cmbModele.SelectedValue) > 0)
                        {
                            ((XtraRapportComptabilite.XtraEtatDesResultats)EtatDesResultats).ApplyTemplate();
                        }
                        EtatDesResultats.CreateDocument();
                        frmPrint f1 = new frmPrint(EtatDesResultats);
                        f1.Show();
                        break;
                    // The balance sheet reads only the start period labels; lblPeriodeA is ignored
                    // throughout this case.
                    case Comptabilite.Rapports.bilan:
                        this.Cursor = Cursors.AppStarting;
                        header.Title = Comptabilite.RapportsToString(Comptabilite.Rapports.bilan).ToUpper();

                        header.IdSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);

                        if (cmbExercice.SelectedIndex > -1)
                        {
                            Exercice exo = (Exercice)cmbExercice.SelectedItem;
                            header.Reference = exo.Description;

                            if (exo.Debut.Year == exo.Fin.Year)
                                strAnnee = exo.Debut.Year.ToString();
                            else
                                strAnnee = string.Format("{0} - {1}", exo.Debut.Year, exo.Fin.Year);
                        }
                        else if (lblPeriodeDe.Tag != null)
                        {
                            // With a start period, the reference runs from the first day of that
                            // period's fiscal year to the end of the period. The year caption is
                            // the period's end year, for example "2023" for a period ending in
                            // 2023.
                            Exercice.Periode per1 = (Exercice.Periode)lblPeriodeDe.Tag;

                            Exercice exo = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(per1.IdExercice);

                            header.Reference = string.Format("{0} {1} {2}", exo.Debut.ToLongDateString(), Langue.IsAnglais() ? "to" : "à",
                                per1.Fin.ToLongDateString());
                                
                            strAnnee = per1.Fin.Year.ToString();
                        }

                        if (!string.IsNullOrWhiteSpace(dtpJusquau.txtDate.Text)
                                && dtpJusquau.Date.Date != new DateTime(1, 1, 1).Date)
                        {
                            if (Langue.IsAnglais()) header.Reference += string.Format(" until {0}", dtpJusquau.Date.ToLongDateString());
                            else header.Reference += string.Format(" jusqu'au {0}", dtpJusquau.Date.ToLongDateString());
                        }


                        // Same condition and result as the fiscal year block above; exercice stays
                        // null when no fiscal year is selected.
                        if (cmbExercice.SelectedValue != null)
                        {
                            exercice = (Exercice)cmbExercice.SelectedItem;
                        }

                        if (cmbExerciceComparatif.SelectedIndex > 0)
                        {
                            exerciceComparatif = (Exercice)cmbExerciceComparatif.SelectedItem;
                            if (exerciceComparatif.Debut.Year == exerciceComparatif.Fin.Year)
                                strAnneeComparatif = exerciceComparatif.Debut.Year.ToString();
                            else
                                strAnneeComparatif = string.Format("{0} - {1}", exerciceComparatif.Debut.Year, exerciceComparatif.Fin.Year);
                            header.Reference += string.Format("{0}vs {1}", Environment.NewLine, exerciceComparatif.Description);
                        }

                        if (!string.IsNullOrWhiteSpace(dtpJusquau.txtDate.Text)
                              && dtpJusquau.Date.Date != new DateTime(1, 1, 1).Date)
                            dateImpression = dtpJusquau.Date;
                        if (lblPeriodeDe.Tag != null)
                            periodeDe = (Exercice.Periode)lblPeriodeDe.Tag;
                        if (lblPeriodeDeComparatif.Tag != null)
                            periodeDeComparatif = (Exercice.Periode)lblPeriodeDeComparatif.Tag;

                        // The comparative reference follows the same pattern as the main one, from
                        // the start of the comparative period's fiscal year to the end of that
                        // period.
                        if (periodeDeComparatif != null)
                        {
                            strAnneeComparatif = periodeDeComparatif.Fin.Year.ToString();
                            Exercice exo = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(periodeDeComparatif.IdExercice);

                            header.Reference += string.Format("{0}vs {1} {2} {3}",
                                Environment.NewLine,
                                exo.Debut.ToLongDateString(),
                                (Langue.IsAnglais() ? "to" : "à"),
                                periodeDeComparatif.Fin.ToLongDateString()
                                );
                        }

                        // The previous fiscal year is looked up from the selected fiscal year
                        // first, then from the start period's fiscal year. If neither is set, the
                        // case resets the cursor itself before returning, because the reset after
                        // the switch is skipped.
                        Exercice exoPrecedent;
                        if (exercice != null)
                            exoPrecedent = exercice;
                        else if (periodeDe != null)
                            exoPrecedent = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(periodeDe.IdExercice);
                        else
                        {
                            this.Cursor = Cursors.Default;
                            if (Langue.IsAnglais()) strMsg = "You must select a fiscal year or a start period"; else strMsg = "Vous devez sélectionner un exercice ou une période de début";
                            MessageBox.Show(strMsg, "Attention");
                            return;
                        }

                        // exercicePrecedent is found by the fiscal year's Numero, not by its id.
                        exercicePrecedent = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exoPrecedent.Numero);

                        // exercicePrecedentComparatif is never assigned in this case, so it
                        // reaches GenererBilan as null.
                        List<Comptabilite.Bilan> lstBilan =
                            MethodesComptabilite.GenererBilan(exercice,
                                dateImpression, periodeDe, exercicePrecedent, Convert.ToInt32(cmbSuccursale.SelectedValue), Convert.ToInt32(cmbModele.SelectedValue),
                                exerciceComparatif, exercicePrecedentComparatif, periodeDeComparatif, compta);

                        XtraRapportComptabilite.XtraBilan.stParametres parametresBilan =
                            new XtraRapportComptabilite.XtraBilan.stParametres();
                        parametresBilan.Annee = strAnnee;
                        parametresBilan.AnneeComparative = strAnneeComparatif;
                        // Unlike the income statement, a comparative start period alone is enough
                        // to mark the balance sheet comparative.
                        parametresBilan.Comparatif = exerciceComparatif != null || periodeDeComparatif != null;
                        parametresBilan.Date = dateImpression;
                        parametresBilan.Exercice = exercice;
                        parametresBilan.ExerciceComparatif = exerciceComparatif;
                        parametresBilan.Periode = periodeDe;

                        DevExpress.XtraReports.UI.XtraReport Bilan = new XtraRapportComptabilite.XtraBilan(header, lstBilan, parametresBilan, Convert.ToInt32(cmbModele.SelectedValue));
                        if (Convert.ToInt32(cmbModele.SelectedValue) > 0)
                            ((XtraRapportComptabilite.XtraBilan)Bilan).ApplyTemplate();
                        Bilan.CreateDocument();
                        frmPrint f2 = new frmPrint(Bilan);
                        f2.Show();
                        break;
                    case Comptabilite.Rapports.balanceDeVerification:
                        #region Request
                        this.Cursor = Cursors.AppStarting;
                        header.Title = Comptabilite.RapportsToString(Comptabilite.Rapports.balanceDeVerification).ToUpper();
                        // The reference and year caption are built as in the income statement
                        // case, from the selected fiscal year or else from the two period labels.
                        header.IdSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
                        if (cmbExercice.SelectedIndex > -1)
                        {
                            Exercice exo = (Exercice)cmbExercice.SelectedItem;
                            header.Reference = exo.Description;

                            if (exo.Debut.Year == exo.Fin.Year)
                                strAnnee = exo.Debut.Year.ToString();
                            else
                                strAnnee = string.Format("{0} - {1}", exo.Debut.Year, exo.Fin.Year);
                        }
                        else if (lblPeriodeDe.Tag != null)
                        {
                            // per2 can be null here when the start period label is set and the end
                            // label is not; the early validation only covers the case where the
                            // start is set and the end is missing for this report kind, leaving
                            // the opposite case to reach this point.
                            Exercice.Periode per1 = (Exercice.Periode)lblPeriodeDe.Tag,
                                per2 = (Exercice.Periode)lblPeriodeA.Tag;

                            header.Reference = string.Format("{0} {1} {2}", per1.DescriptionPlusExerciceSansPadding, Langue.IsAnglais() ? "to" : "à",
                                per2.DescriptionPlusExerciceSansPadding);

                            if (per1.Debut.Year == per2.Fin.Year)
                                strAnnee = per1.Debut.Year.ToString();
                            else
                                strAnnee = string.Format("{0} - {1}", per1.Debut.Year, per2.Fin.Year);
                        }

                        if (!string.IsNullOrWhiteSpace(dtpJusquau.txtDate.Text)
                                && dtpJusquau.Date.Date != new DateTime(1, 1, 1).Date)
                        {
                            if (Langue.IsAnglais()) header.Reference += string.Format(" until {0}", dtpJusquau.Date.ToLongDateString());
                            else header.Reference += string.Format(" jusqu'au {0}", dtpJusquau.Date.ToLongDateString());
                        }


                        //Infos sur P-N-1
                        if (cmbExercice.SelectedValue != null)
                        {
                            // The previous fiscal year found here is replaced below when a start
                            // period is also set, so the period's fiscal year wins.
                            exercice = (Exercice)cmbExercice.SelectedItem;
                            exercicePrecedent = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exercice.Numero);
                        }

                        if (cmbExerciceComparatif.SelectedIndex > 0)
                        {
                            exerciceComparatif = (Exercice)cmbExerciceComparatif.SelectedItem;
                            // The previous comparative fiscal year is likewise replaced when a
                            // comparative start period is set.
                            exercicePrecedentComparatif = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exerciceComparatif.Numero);
                            if (exerciceComparatif.Debut.Year == exerciceComparatif.Fin.Year)
                                strAnneeComparatif = exerciceComparatif.Debut.Year.ToString();
                            else
                                strAnneeComparatif = string.Format("{0} - {1}", exerciceComparatif.Debut.Year, exerciceComparatif.Fin.Year);
                            header.Reference += string.Format("{0}vs {1}", Environment.NewLine, exerciceComparatif.Description);
                        }

                        if (!string.IsNullOrWhiteSpace(dtpJusquau.txtDate.Text)
                              && dtpJusquau.Date.Date != new DateTime(1, 1, 1).Date)
                            dateImpression = dtpJusquau.Date;
                        // The previous fiscal year is taken from the start period's own fiscal
                        // year, found by its id and then by its Numero.
                        if (lblPeriodeDe.Tag != null)
                        {
                            periodeDe = (Exercice.Periode)lblPeriodeDe.Tag;
                            Exercice exo = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(periodeDe.IdExercice);
                            exercicePrecedent = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exo.Numero);
                        }
                        if (lblPeriodeA.Tag != null)
                            periodeA = (Exercice.Periode)lblPeriodeA.Tag;
                        if (lblPeriodeDeComparatif.Tag != null)
                        {
                            periodeDeComparatif = (Exercice.Periode)lblPeriodeDeComparatif.Tag;
                            Exercice exo = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(periodeDeComparatif.IdExercice);
                            exercicePrecedentComparatif = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exo.Numero);
                        }
                        if (lblPeriodeAComparatif.Tag != null)
                            periodeAComparatif = (Exercice.Periode)lblPeriodeAComparatif.Tag;

                        // Comparative periods rewrite the comparative year caption and add their
                        // own "vs" line, after any comparative fiscal year line.
                        if (periodeDeComparatif != null && periodeAComparatif != null)
                        {
                            if (periodeDeComparatif.Debut.Year == periodeAComparatif.Fin.Year)
                                strAnneeComparatif = periodeDeComparatif.Debut.Year.ToString();
                            else
                                strAnneeComparatif = string.Format("{0} - {1}", periodeDeComparatif.Debut.Year, periodeAComparatif.Fin.Year);
                            header.Reference += string.Format("{0}vs {1}", Environment.NewLine,
                                string.Format("{0} {1} {2}", periodeDeComparatif.DescriptionPlusExerciceSansPadding, Langue.IsAnglais() ? "to" : "à",
                                periodeAComparatif.DescriptionPlusExerciceSansPadding));
                        }

                        // The zero-balance checkbox is passed to the generator, which receives
                        // every previous and comparative fiscal year gathered above.
                        List<CompteGL.AffBalance> lstBalance =
                            MethodesComptabilite.GenererBalanceVerification(exercice,
                                dateImpression, periodeDe, periodeA, exercicePrecedent, Convert.ToInt32(cmbSuccursale.SelectedValue),
                                exerciceComparatif, exercicePrecedentComparatif, periodeDeComparatif, periodeAComparatif,
                                chkAfficherCompteZero.Checked, compta);
                        #endregion

                        // The comparative layout is chosen on the same condition used for the
                        // income statement's Comparatif flag.
                        if (exerciceComparatif != null || (periodeDeComparatif != null && periodeAComparatif != null))
                        {
                            XtraRapportComptabilite.XtraBalanceVerifComparatif.stParametre parametresComparatif =
                                new XtraRapportComptabilite.XtraBalanceVerifComparatif.stParametre();

                            parametresComparatif.Date = dateImpression;
                            parametresComparatif.Exercice = exercice;
                            parametresComparatif.ExerciceComparatif = exerciceComparatif;
                            parametresComparatif.Periode = periodeDe;
                            parametresComparatif.PeriodeComparatif = periodeDeComparatif;
                            DevExpress.XtraReports.UI.XtraReport BalanceVerif =
                                 new XtraRapportComptabilite.XtraBalanceVerifComparatif(header, lstBalance, strAnnee, strAnnee, strAnneeComparatif, strAnneeComparatif, parametresComparatif);
                            BalanceVerif.CreateDocument();
                            frmPrint f3 = new frmPrint(BalanceVerif);
                            f3.Show();
                        }
                        else
                        {
                            // The single-period layout receives both period bounds, while the
                            // comparative layout above receives only the start periods.
                            XtraRapportComptabilite.XtraBalanceVerif.stParametre parametresBalance =
                                new XtraRapportComptabilite.XtraBalanceVerif.stParametre();

                            parametresBalance.Date = dateImpression;
                            parametresBalance.Exercice = exercice;
                            parametresBalance.PeriodeDe = periodeDe;
                            parametresBalance.PeriodeA = periodeA;
                            DevExpress.XtraReports.UI.XtraReport BalanceVerif =
                                new XtraRapportComptabilite.XtraBalanceVerif(header, lstBalance, parametresBalance);
                            BalanceVerif.CreateDocument();
                            frmPrint f3 = new frmPrint(BalanceVerif);
                            f3.Show();
                        }


                        break;
                    // This case sets neither header.Title nor header.IdSuccursale. The branch id
                    // is passed to GetGrandLivre as a separate argument.
                    case Comptabilite.Rapports.grandLivre:
                        this.Cursor = Cursors.AppStarting;
                        if (cmbExercice.SelectedIndex > -1)
                        {
                            Exercice exo = (Exercice)cmbExercice.SelectedItem;
                            header.Reference = exo.Description;

                            if (exo.Debut.Year == exo.Fin.Year)
                                strAnnee = exo.Debut.Year.ToString();
                            else
                                strAnnee = string.Format("{0} - {1}", exo.Debut.Year, exo.Fin.Year);
                        }
                        else if (lblPeriodeDe.Tag != null)
                        {
                            Exercice.Periode per1 = (Exercice.Periode)lblPeriodeDe.Tag,
                                per2 = (Exercice.Periode)lblPeriodeA.Tag;

                            header.Reference = string.Format("{0} {1} {2}", per1.DescriptionPlusExerciceSansPadding, Langue.IsAnglais() ? "to" : "à",
                                per2.DescriptionPlusExerciceSansPadding);

                            if (per1.Debut.Year == per2.Fin.Year)
                                strAnnee = per1.Debut.Year.ToString();
                            else
                                strAnnee = string.Format("{0} - {1}", per1.Debut.Year, per2.Fin.Year);
                        }

                        if (!string.IsNullOrWhiteSpace(dtpJusquau.txtDate.Text)
                                && dtpJusquau.Date.Date != new DateTime(1, 1, 1).Date)
                        {
                            if (Langue.IsAnglais()) header.Reference += string.Format(" until {0}", dtpJusquau.Date.ToLongDateString());
                            else header.Reference += string.Format(" jusqu'au {0}", dtpJusquau.Date.ToLongDateString());
                        }


                        //Infos sur P-N-1
                        if (cmbExercice.SelectedValue != null)
                        {
                            exercice = (Exercice)cmbExercice.SelectedItem;
                            exercicePrecedent = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exercice.Numero);
                        }

                        if (!string.IsNullOrWhiteSpace(dtpJusquau.txtDate.Text)
                              && dtpJusquau.Date.Date != new DateTime(1, 1, 1).Date)
                            dateImpression = dtpJusquau.Date;
                        // As in the trial balance, a start period replaces the previous fiscal
                        // year taken from the selected fiscal year.
                        if (lblPeriodeDe.Tag != null)
                        {
                            periodeDe = (Exercice.Periode)lblPeriodeDe.Tag;
                            Exercice exo = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(periodeDe.IdExercice);
                            exercicePrecedent = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exo.Numero);
                        }
                        if (lblPeriodeA.Tag != null)
                            periodeA = (Exercice.Periode)lblPeriodeA.Tag;

                        
                        // The account range comes from the trimmed text boxes. Each checkbox and
                        // the entry type combo are passed as is, and the entry type is converted
                        // to 0 when no value is selected.
                        DevExpress.XtraReports.UI.XtraReport GL =
                            MethodesComptabilite.GetGrandLivre(header, exercice, exercicePrecedent, dateImpression, periodeDe, periodeA, txtCompteDe.Text.Trim(), txtCompteA.Text.Trim(),
                            chkAffDescriptionCompteGL.Checked, chkSautDePage.Checked, chkAffDetailTransfert.Checked, chkAfficherDevises.Checked,
                            Convert.ToInt32(cmbTypeEcriture.SelectedValue),
                            Convert.ToInt32(cmbSuccursale.SelectedValue));
                        // f1 is the variable declared in the income statement section and is
                        // reused here, since all switch sections share one scope.
                        f1 = new frmPrint(GL);
                        f1.Show();

                        break;
                }
                // Runs after every case that does not return early, including report kinds with no
                // case.
                this.Cursor = Cursors.Default;
            }
            else
            {
                string strMsg;
                if (Langue.IsAnglais()) strMsg = "You must select a report from the list of reports"; else strMsg = "Vous devez sélectionner un rapport dans la liste des rapports";
                MessageBox.Show(strMsg, "Attention");
            }
        }

        /// <summary>
        /// Reprints an archived tax declaration chosen in a modal search form. Closing the search
        /// without a selection leaves ArchiveSelectionne null and produces nothing.
        /// </summary>
        private void qitmArchive_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmRechercheArchiveDeclarationTaxe recherche = new frmRechercheArchiveDeclarationTaxe();
            recherche.ShowDialog();

            if (recherche.ArchiveSelectionne == null)
                return;

            #region Info

            InfoCompagnie infoCompagnie;


            // The header is built the same way as in the produce handler, so a reprint carries the
            // same company name and title as the original.
            infoCompagnie = new InfoCompagnie(null, null, true);

            ReportHeader header;
            header = new ReportHeader();
            if (infoCompagnie != null)
                header.Company = infoCompagnie.Nom;
            header.Title = Comptabilite.RapportsToString(Comptabilite.Rapports.declarationDesTaxes).ToUpper();

            #endregion
            #region Toutes les valeurs pour la déclaration

            // This reverses the mapping used when archiving: TaxeExigible becomes collected tax
            // and TaxeRemboursable becomes paid tax. Any field of totaux not copied here keeps the
            // value its parameterless constructor gives it.
            Comptabilite.DeclarationDesTaxes.stTotaux totaux = new Comptabilite.DeclarationDesTaxes.stTotaux();

            totaux.TpsPercue = recherche.ArchiveSelectionne.TaxeExigibleTps;
            totaux.TvqPercue = recherche.ArchiveSelectionne.TaxeExigibleTvq;
            totaux.RedressementsTPS = recherche.ArchiveSelectionne.RedressementTaxeTps;
            totaux.RedressementsTVQ = recherche.ArchiveSelectionne.RedressementTaxeTvq;
            totaux.TpsPaye = recherche.ArchiveSelectionne.TaxeRemboursableTps;
            totaux.TvqPaye = recherche.ArchiveSelectionne.TaxeRemboursableTvq;
            totaux.CTIRedressementsTPS = recherche.ArchiveSelectionne.RedressementCtiTps;
            totaux.RTIRdressementsTVQ = recherche.ArchiveSelectionne.RedressementRtiTvq;
            totaux.AcompteProvisionnelTPS = recherche.ArchiveSelectionne.AcompteProvisionnelTps;
            totaux.AcompteProvisionnelTVQ = recherche.ArchiveSelectionne.AcompteProvisionnelTvq;
            totaux.ImmeubleTPS = recherche.ArchiveSelectionne.TaxeExigibleImmeubleTps;
            totaux.ImmeubleTVQ = recherche.ArchiveSelectionne.TaxeExigibleImmeubleTvq;
            totaux.FournitureTPS = recherche.ArchiveSelectionne.TaxeExigibleFournitureTps;
            totaux.ChiffreTPS = recherche.ArchiveSelectionne.ChiffreAffaireTps;
            totaux.ChiffreTVQ = recherche.ArchiveSelectionne.ChiffreAffaireTvq;
            #endregion

            // Date ranges and the TPS and TVQ flags come from the archive, not from the form
            // controls. The reprint therefore shows the stored declaration whatever the form
            // currently holds.
            DevExpress.XtraReports.UI.XtraReport report =
                            new XtraRapportComptabilite.XtraDeclarationTaxes(header, totaux, recherche.ArchiveSelectionne.DuTps, recherche.ArchiveSelectionne.AuTps,
                            recherche.ArchiveSelectionne.DuTvq, recherche.ArchiveSelectionne.AuTvq, recherche.ArchiveSelectionne.DeclarationTps, recherche.ArchiveSelectionne.DeclarationTvq);
            // The document is generated before the preview is shown, as in the produce handler.
            report.CreateDocument();
            frmPrint frmPrint = new frmPrint(report);
            frmPrint.Show();
        }
    }
}
