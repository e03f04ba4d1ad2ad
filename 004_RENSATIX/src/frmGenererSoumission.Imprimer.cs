/*
 * Prints the quote. A menu handler asks the user which columns to print and brings the materials
 * and installation line lists up to date with the chosen notes setting. It then builds one report
 * per list and merges them into a single document shown in a print window. The handler shares form
 * state with the rest of the class: the two refresh flags, the two notes check boxes,
 * lstProjetsMateriaux, lstProjetsInstallation and lstProjetsVM. Installation product lines are
 * padded before the reports are built and trimmed afterwards, so the padding shows only in the
 * printed document.
 */
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Impression.Client;
using RENSATIX.Properties;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace RENSATIX
{
    public partial class frmGenererSoumission : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region EVENT(s)
        private void qitmImprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmGenererSoumissionImpression frmGenererSoumissionImpression = new frmGenererSoumissionImpression();
            frmGenererSoumissionImpression.ShowDialog();
            // A cancelled dialog returns before the cursor changes or any list or check box is
            // touched.
            if (frmGenererSoumissionImpression.Cancel)
                return;

            bool blPrintMateriaux = frmGenererSoumissionImpression.lstOptions.Contains(frmGenererSoumissionImpression.OptionColonne.materiaux);
            bool blPrintInstallations = frmGenererSoumissionImpression.lstOptions.Contains(frmGenererSoumissionImpression.OptionColonne.installation);
            bool blPrintNotes = frmGenererSoumissionImpression.lstOptions.Contains(frmGenererSoumissionImpression.OptionColonne.notes);

            // Every column option other than materials, installation and notes goes into this hide
            // list, whatever the user picked; those three are handled through the booleans above.
            List<frmGenererSoumissionImpression.OptionColonne> lstOptionsToHide = new List<frmGenererSoumissionImpression.OptionColonne>();
            foreach (frmGenererSoumissionImpression.OptionColonne oc in Enum.GetValues(typeof(frmGenererSoumissionImpression.OptionColonne)).Cast<frmGenererSoumissionImpression.OptionColonne>())
            {
                if (oc == frmGenererSoumissionImpression.OptionColonne.installation || oc == frmGenererSoumissionImpression.OptionColonne.materiaux || oc == frmGenererSoumissionImpression.OptionColonne.notes)
                    continue;
                lstOptionsToHide.Add(oc);
            }

            // The busy cursor is reset to the default at the end of the handler.
            Cursor = Cursors.AppStarting;

            // When a materials refresh is pending, the notes box is set to the chosen option with
            // its handler detached, so setting Checked does not start a second fill; the table is
            // then filled once with (true, true).
            if (refreshMateriaux && blPrintMateriaux)
            {
                chkAffNotesMateriaux.CheckedChanged -= chkAffNotesMateriaux_CheckedChanged;
                chkAffNotesMateriaux.Checked = blPrintNotes;
                chkAffNotesMateriaux.CheckedChanged += chkAffNotesMateriaux_CheckedChanged;
                RemplirTblTotalMateriaux(true, true);
            }
            else if (blPrintMateriaux && chkAffNotesMateriaux.Checked != blPrintNotes)
            {
                // This branch runs when no refresh is pending but the notes box differs from the
                // chosen option, so the table is filled with (false, true) and the group names are
                // filled in.
                chkAffNotesMateriaux.CheckedChanged -= chkAffNotesMateriaux_CheckedChanged;
                chkAffNotesMateriaux.Checked = blPrintNotes;
                chkAffNotesMateriaux.CheckedChanged += chkAffNotesMateriaux_CheckedChanged;
                RemplirTblTotalMateriaux(false, true);
                // Product lines with no group name take the NomGroupe of the group line sharing
                // their IdGroupe. Find returns null when no such group line exists, and the line
                // is then left as it is.
                foreach (Projet projet in lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits && string.IsNullOrWhiteSpace(p.NomDuGroupeVM)))
                {
                    Projet pro = lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.groupe && p.IdGroupe == projet.IdGroupe);
                    if (pro != null) projet.NomDuGroupeVM = pro.NomGroupe;
                }
            }
            else
            {
                // Otherwise the table is left as it is and only the missing group names are filled
                // in.
                foreach (Projet projet in lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits && string.IsNullOrWhiteSpace(p.NomDuGroupeVM)))
                {
                    Projet pro = lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.groupe && p.IdGroupe == projet.IdGroupe);
                    if (pro != null) projet.NomDuGroupeVM = pro.NomGroupe;
                }
            }
            // Group and empty lines are left out of the report, and the title suffix follows the
            // current language; the report is built even when materials are not printed, because
            // the flags passed further down decide what is shown.
            XtraOutilConceptionSoumission xocsMateriaux = new XtraOutilConceptionSoumission(transactionEnCours.Reference.ToString(), lstProjetsMateriaux.FindAll(p => p.TypeDeLigne != Projet.TypeLigne.groupe && p.TypeDeLigne != Projet.TypeLigne.vide).ToList(), Langue.IsAnglais() ? " (Materials) " : " (Matériaux) ", frmGenererSoumissionImpression.lstOptions, lstOptionsToHide);
            xocsMateriaux.CreateDocument();

            // This list stays empty when installations are not printed, so the installation report
            // then gets no lines.
            List<Projet> lstProjetCopie = new List<Projet>();
            if (blPrintInstallations)
            {
                chkAffNotesInstallations.CheckedChanged -= chkAffNotesInstallations_CheckedChanged;
                chkAffNotesInstallations.Checked = blPrintNotes;
                chkAffNotesInstallations.CheckedChanged += chkAffNotesInstallations_CheckedChanged;
                if (refreshInstallation)
                {
                    // A pending refresh uses the (true, true) form only while the installation tab
                    // is selected.
                    if (customTabOutil.SelectedTab == tabInstallation)
                        RemplirTblTotalInstallation(true, true);
                    else
                        RemplirTblTotalInstallation(true);
                }

                // The current lstProjetsVM is saved so that the fill below runs with only the
                // subgroup lines and the flat-rate total lines, and so the list can be restored
                // afterwards.
                List<Projet> lstProjetsVMTooltip = new List<Projet>();
                lstProjetsVMTooltip.AddRange(lstProjetsVM);
                lstProjetsVM = new List<Projet>();
                lstProjetsVM.AddRange(lstProjetsInstallation.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.sousgroupe));
                lstProjetsVM.AddRange(lstProjetsInstallation.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.total && p.EstForfaitaire));

                RemplirTblTotalInstallation(false, true);
                // Initialisation des nom de vm selon FS
                foreach (Projet projet in lstProjetsInstallation.FindAll(p => (p.TypeDeLigne == Projet.TypeLigne.produits || p.TypeDeLigne == Projet.TypeLigne.sousgroupe) && string.IsNullOrWhiteSpace(p.NomDuGroupeVM)))
                {
                    Projet pro = lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.groupe && p.IdGroupe == projet.IdGroupe);
                    if (pro != null) projet.NomDuGroupeVM = pro.NomGroupe;
                }
                // AddRange copies references, so the padding below changes the same Projet objects
                // that lstProjetsInstallation holds.
                lstProjetCopie.AddRange(lstProjetsInstallation);

                // With the saved list restored, the table is filled again from the original
                // lstProjetsVM.
                lstProjetsVM = lstProjetsVMTooltip;
                RemplirTblTotalInstallation(false, true);

                // Products inside a subgroup (IdSousGroupe > 0) get five leading spaces, for
                // example "ABC" becomes "     ABC", so they print indented under their subgroup.
                foreach (Projet projet in lstProjetCopie.FindAll(pr => pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdSousGroupe > 0))
                {
                    projet.Description = "     " + projet.Description;
                    projet.NumeroProduit = "     " + projet.NumeroProduit;
                }

            }
            
            XtraOutilConceptionSoumission xocsInstallation = new XtraOutilConceptionSoumission(transactionEnCours.Reference.ToString(), lstProjetCopie.FindAll(p => p.TypeDeLigne != Projet.TypeLigne.groupe && p.TypeDeLigne != Projet.TypeLigne.vide), " (Installations) ", frmGenererSoumissionImpression.lstOptions, lstOptionsToHide);
            xocsInstallation.CreateDocument();

            // The combined report receives both sub-reports together with the two flags that say
            // which of them are printed.
            XtraOutilConception xocs = new XtraOutilConception(xocsInstallation, xocsMateriaux, blPrintMateriaux, blPrintInstallations);
            xocs.CreateDocument();
            frmPrint frmPrint = new frmPrint(xocs);
            // Show does not block, so the padding is removed right after the documents have been
            // created.
            frmPrint.Show();

            if (blPrintInstallations)
            {
                // These are the same lines that were padded above; Trim takes the added spaces
                // back off the shared objects.
                foreach (Projet projet in lstProjetCopie.FindAll(pr => pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdSousGroupe > 0))
                {
                    projet.Description = projet.Description.Trim();
                    projet.NumeroProduit = projet.NumeroProduit.Trim();
                }
            }
            Cursor = Cursors.Default;
        }
        #endregion
    }
}
