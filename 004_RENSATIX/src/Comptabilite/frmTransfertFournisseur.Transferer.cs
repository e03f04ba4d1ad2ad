/*
 * Posts supplier invoices and payments for a chosen date and branch to the general ledger, and
 * reprints the report for a past transfer archive. The transfer handler loads the inscriptions,
 * drops header rows and loads the matching ledger lines. It then checks that debits equal credits
 * and that the period rules hold, and asks for confirmation. It writes everything through one
 * MySQL connection and one transaction: journal entries, their detail lines, an archive record and
 * archive detail rows, grouped by payable and branch. Afterwards it refreshes whichever tab is
 * showing. The archive handler lets the user pick an archive and shows a combined inscriptions and
 * ledger report.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Fournisseur.Transfert;
using RENSATIX.Comptabilite.XtraRapportFournisseur;
using RENSATIX.Rapports;
using GrandLivre = RENSATIX.Comptabilite.Fournisseur.Transfert.GrandLivre;

namespace RENSATIX.Comptabilite
{
    public partial class frmTransfertFournisseur : QRibbonForm
    {
        private void qitmTransferer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (e.Expanded) return;
            // A missing date stops everything before any data is read: both a blank text box and
            // the minimum DateTime count as missing. The text box is colored and focused so the
            // user can enter one.
            if (string.IsNullOrWhiteSpace(dtpInscription.txtDate.Text) || dtpInscription.Date == new DateTime(1, 1, 1))
            {
                dtpInscription.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpInscription.txtDate.Focus();
                return;
            }

            // Every early return after this point puts the cursor back to Default first, so a
            // failed check never leaves the busy cursor showing.
            Cursor = Cursors.AppStarting;
            
            //Donne har défaut quand c'est NA (0)
            Parametre.Comptabilite.Usager.TransfererSeulement pLstTransfertSeulement = Parametre.Comptabilite.Usager.TransfererSeulement.na;
            // Because of the else-if, invoices-only wins if both options are checked; with neither
            // checked the mode stays na and both invoices and payments are loaded below.
            if (qitmTransfererSeulementFacture.Checked) pLstTransfertSeulement = Parametre.Comptabilite.Usager.TransfererSeulement.seulementFactures;
            else if (qitmTransfererSeulementPaiement.Checked) pLstTransfertSeulement = Parametre.Comptabilite.Usager.TransfererSeulement.seulementPaiements;

            string pMsg;

            //Facture
            List<Inscription> tLstInscription = new List<Inscription>();
            // Invoices load unless the mode is payments-only, and payments are appended unless it
            // is invoices-only, so na loads both. The other filter arguments are fixed (0, -1,
            // empty strings, 0, 0); only the date and the selected branch vary.
            if (pLstTransfertSeulement != Parametre.Comptabilite.Usager.TransfererSeulement.seulementPaiements)
                tLstInscription = Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetLstInscriptionsFacture(dtpInscription.Date, 0, -1, "", "", "", "", "", 0, 0, Convert.ToInt32(cmbSuccursale.SelectedValue));

            //Paiement
            if (pLstTransfertSeulement != Parametre.Comptabilite.Usager.TransfererSeulement.seulementFactures)
                tLstInscription.AddRange(Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetLstInscriptionsPaiement(dtpInscription.Date, 0, -1, "", "", "", "", "", 0, 0, Convert.ToInt32(cmbSuccursale.SelectedValue)));

            // Header rows are removed so that only real lines feed the period checks, the progress
            // counts and the archive details below.
            tLstInscription.RemoveAll(ins => ins.TypeDeLigne == Inscription.TypeLigne.entete);
            
            // The ledger lines are requested with the same date, mode and branch as the
            // inscriptions, and they are what the balance check and the journal entries are built
            // from.
            List<GrandLivre> tLstGrandLivre = Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetGrandLivre(dtpInscription.Date, pLstTransfertSeulement, Convert.ToInt32(cmbSuccursale.SelectedValue));
            // Only an empty ledger list stops the transfer; an empty inscription list on its own
            // is not checked.
            if (tLstGrandLivre.Count <= 0)
            {
                if (Langue.IsAnglais()) pMsg = "Your transfer is empty"; else pMsg = "Votre transfert est vide";
                Cursor = Cursors.Default;
                MessageBox.Show(pMsg, "Attention");
                return;
            }

            // Only detail rows are summed, each classed as debit or credit by GetDebitCredit from
            // its amount and account, and added as an absolute value. Example: one line of 250.00
            // classed debit and two of 125.00 classed credit give 250.00 on both sides, so the
            // transfer proceeds; a difference of even 0.01 opens the imbalance dialog and nothing
            // is written.
            decimal tMontantDebit = tLstGrandLivre.FindAll(g => g.TypeDeLigne == GrandLivre.TypeLigne.detail && MethodesComptabilite.GetDebitCredit(g.Montant, g.GetCompte) == EcritureComptable.Detail.DebitCredit.debit).Sum(g => Math.Abs(g.Montant));
            decimal tMontantCredit = tLstGrandLivre.FindAll(g => g.TypeDeLigne == GrandLivre.TypeLigne.detail && MethodesComptabilite.GetDebitCredit(g.Montant, g.GetCompte) == EcritureComptable.Detail.DebitCredit.credit).Sum(g => Math.Abs(g.Montant));

            if (tMontantDebit != tMontantCredit)
            {
                Cursor = Cursors.Default;
                frmMsgErreurNonGerer pDialogNonGerer = new frmMsgErreurNonGerer(frmMsgErreurNonGerer.TypeDeMsg.debalancementTransfert, "");
                pDialogNonGerer.ShowDialog();
                return;
            }
            
            // Built with null arguments; this object supplies BloquerTransfertMauvaisePeriode for
            // the period check and IdDeviseDefaut for the converted amounts written later.
            Parametre.Comptabilite tParamCompta = new Parametre.Comptabilite(null, null);

            // In period mode every inscription must fall in the selected period, looked up from
            // its date. In the other mode the only check is that no inscription falls in a closed
            // period.
            if (rdnTransfererSelonPeriode.Checked)
            {
                Exercice.Periode tPeriodeSelec = (Exercice.Periode)cmbPeriode.SelectedItem;
                if (tPeriodeSelec == null)
                {
                    if (Langue.IsAnglais()) pMsg = "You must select a period"; else pMsg = "Vous devez sélectionner une période";
                    Cursor = Cursors.Default;
                    MessageBox.Show(pMsg, "Attention");
                    cmbPeriode.Focus();
                    cmbPeriode.DroppedDown = true;
                    return;
                }
                foreach (Inscription tInscr in tLstInscription)
                {   //Verifie que l'id periode correspond au parametre de l'inscription
                    Exercice.Periode tPeriodeInscr = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(tInscr.Date);
                    // When blocking is on, the first inscription outside the selected period
                    // aborts the whole transfer.
                    if (tPeriodeSelec.IdPeriode != tPeriodeInscr.IdPeriode && tParamCompta.BloquerTransfertMauvaisePeriode)
                    {
                        if (Langue.IsAnglais()) pMsg = "It will not be possible to make the transfer because some of your general ledger entries do not correspond to the selected accounting period"; else pMsg = "Il ne sera pas possible d'effectuer le transfert car certaines de vos inscriptions au grand livre ne correspondent pas à la période comptable sélectionnée";
                        Cursor = Cursors.Default;
                        MessageBox.Show(pMsg, "Attention");
                        return;
                    }
                    else if (tPeriodeSelec.IdPeriode != tPeriodeInscr.IdPeriode && !tParamCompta.BloquerTransfertMauvaisePeriode)
                    {
                        if (Langue.IsAnglais()) pMsg = "*** Warning, some of your ledger entries do not match the selected accounting period"; else pMsg = "*** Attention, certaines de vos inscriptions au grand livre ne correspondent pas à la période comptable sélectionnée";
                        Cursor = Cursors.Default;
                        MessageBox.Show(pMsg, "Attention");
                        // The break ends the loop after the first mismatch, so the warning appears
                        // once and the transfer continues on to the confirmation.
                        break;
                    }
                }
            }
            else
            {
                foreach (Inscription tInscr in tLstInscription)
                {
                    Exercice.Periode tPeriodeInscr = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(tInscr.Date);
                    if (tPeriodeInscr.Fermer)
                    {
                        // The message names the closed period by its order and description, and
                        // the first closed period found aborts the transfer.
                        if (Langue.IsAnglais()) pMsg = string.Format("It is impossible to proceed to the general ledger transfer since this period {0} ({1}) is closed", tPeriodeInscr.Ordre, tPeriodeInscr.Description); else pMsg = string.Format("Il est impossible de procéder au transfert au grand livre puisque cette période {0} ({1}) est fermée", tPeriodeInscr.Ordre, tPeriodeInscr.Description);
                        Cursor = Cursors.Default;
                        MessageBox.Show(pMsg, "Attention");
                        return;
                    }
                }
            }

            Cursor = Cursors.Default;
            if (Langue.IsAnglais()) pMsg = "Do you wish to transfer to the general ledger? This action is irreversible."; else pMsg = "Désirez-vous transférer au grand livre? Cette action est irréversible.";
            // The confirmation comes after all checks have passed, and only an explicit No
            // cancels; nothing has been written yet at this point.
            if (MessageBox.Show(pMsg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }

            // All inserts below share this connection. Each one receives pConnexion.MySqlCommande,
            // so it runs under the transaction set on that command. If an exception escapes before
            // Commit, the using block disposes the transaction without committing it.
            using (Connexion pConnexion = new Connexion(true))
            {
                pConnexion.MySqlCommande.Connection.Open();
                using (var tTransaction = pConnexion.MySqlCommande.Connection.BeginTransaction())
                {
                    pConnexion.MySqlCommande.Transaction = tTransaction;
                    // Summary mode writes one journal entry per payable and branch. Detailed mode
                    // writes one per inscription. If neither option is checked, the transaction
                    // commits with nothing written.
                    if (rdnEcritureSommaire.Checked)
                    {
                        Cursor = Cursors.AppStarting;
                        proBar.Visible = true;
                        proBar.Refresh();
                        // Grouping by payable and branch gives each supplier one journal entry and
                        // one archive record per branch.
                        var tGroupePayable = tLstGrandLivre.GroupBy(gl => new { gl.IdPayable, gl.IdSucc });
                        
                        foreach (var gr in tGroupePayable)
                        {
                            proBar.EditValue = 0;
                            // The progress maximum matches the two PerformStep loops below: ledger
                            // lines in the group plus this supplier and branch's inscriptions.
                            // Example: 3 ledger lines and 2 inscriptions give 5 steps.
                            proBar.Properties.Maximum = gr.ToList().Count + tLstInscription.Count(ins => ins.IdPayable == gr.Key.IdPayable && ins.IdSucc == gr.Key.IdSucc);
                            Payable tFournisseur = Singleton.GetInstance.GetDatabase2.GetPayable.GetPayableParId(pConnexion.MySqlCommande, gr.Key.IdPayable);
                            lblPayable.Text = tFournisseur.Description;
                            lblPayable.Refresh();

                            if (Langue.IsAnglais()) pMsg = string.Format("General Ledger transfer. {0}, {1} - {2}", tFournisseur.Description, cmbExercice.Text, lblPeriode.Text);
                            else pMsg = string.Format("Transfert au grand livre. {0}, {1} - {2}", tFournisseur.Description, cmbExercice.Text, lblPeriode.Text);
                            // The branch name is added only when more than one active
                            // non-warehouse branch exists, so single-branch descriptions stay
                            // short.
                            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut && !s.EstEntrepot) > 1)
                                pMsg += string.Format(" ({0})", Singleton.GetInstance.LstSuccursales.Find(s => s.numero == gr.Key.IdSucc).nom.ToLowerFirstLetterCapitalize());

                            // The summary entry takes its period from cmbPeriode, its currency
                            // from the supplier and its date from the picker, and it passes null
                            // for the exchange rate. The details below use its
                            // IdEcritureComptable, so it must be inserted first.
                            EcritureComptable tEcritureComptable = new EcritureComptable(0, 0, Convert.ToInt32(cmbPeriode.SelectedValue), tFournisseur.IdDevise, dtpInscription.Date, pMsg, null, EcritureComptable.Module.fournisseur, EcritureComptable.TypeEcritureComptable.transfertFournisseur, false, false, gr.Key.IdSucc);
                            tEcritureComptable.InsertAvecMySqlTransaction(pConnexion.MySqlCommande);

                            // Detail order numbers restart at 1 for each supplier entry and rise
                            // by one per ledger line.
                            int pOrdreEcritureComptable = 1;
                            foreach (GrandLivre tGrandLivre in gr.ToList())
                            {
                                decimal tGlMontant = tGrandLivre.Montant;
                                //Detennir si montant debit ou credit
                                EcritureComptable.Detail.DebitCredit tDebitCredit = MethodesComptabilite.GetDebitCredit(tGlMontant, tGrandLivre.GetCompte);

                                EcritureComptable.Detail tEcritureComptableDetail = new EcritureComptable.Detail(0, tEcritureComptable.IdEcritureComptable, tGrandLivre.IdCompte, 0, tDebitCredit, pOrdreEcritureComptable, tGrandLivre.DeviseEtrangere);
                                // The amount is stored according to the chosen side and the
                                // account's category, the same classification that the balance
                                // check used.
                                tEcritureComptableDetail.SetMontant(tGlMontant, tDebitCredit, tGrandLivre.GetCompte.CategorieDuCompte);
                                tEcritureComptableDetail.Insert(pConnexion.MySqlCommande);
                                pOrdreEcritureComptable++;
                                proBar.PerformStep();
                                proBar.Update();
                            }

                            // The "transfer" prefix is stripped so the archive description starts
                            // with the supplier. Example: "General Ledger transfer. Supplier, Year
                            // - Period" becomes " Supplier, Year - Period", keeping the leading
                            // space.
                            if (Langue.IsAnglais()) pMsg = pMsg.Replace("General Ledger transfer.", ""); else pMsg = pMsg.Replace("Transfert au grand livre.", "");
                            // In summary mode the archive is tied to the journal entry just
                            // written and to its period.
                            EcritureComptable.Archive tEcritureComptableArchive = new EcritureComptable.Archive(0, tEcritureComptable.IdEcritureComptable, 0, gr.Key.IdPayable, tEcritureComptable.IdPeriode, 0, dtpInscription.Date, pMsg.ToString(), gr.Key.IdSucc);
                            tEcritureComptableArchive.InsertAvecMySqlTransaction(pConnexion.MySqlCommande);

                            foreach (Inscription pInscr in tLstInscription.FindAll(ins => ins.IdPayable == gr.Key.IdPayable && ins.IdSucc == gr.Key.IdSucc))
                            {
                                // The order starts at 0 for each inscription and is passed by ref
                                // to InscrireAuGL. Whatever value it holds after that call becomes
                                // the archive detail's order.
                                int pOrdreArchiveDetail = 0;
                                InscrireAuGL(pConnexion.MySqlCommande, pInscr, ref pOrdreArchiveDetail);

                                decimal? tCADMontant = null;
                                // A converted amount is stored only when the exchange rate is
                                // positive and the inscription is in the default currency. It is
                                // rounded to 2 decimals with midpoints away from zero. Example:
                                // 100.00 at a rate of 1.33335 gives 133.335, stored as 133.34.
                                if (pInscr.ExchangeRate != null && pInscr.ExchangeRate > 0 && pInscr.IdDevise == tParamCompta.IdDeviseDefaut)
                                    tCADMontant = Math.Round(pInscr.Montant * (decimal)pInscr.ExchangeRate, 2, MidpointRounding.AwayFromZero);

                                // The switch maps each inscription type to the entry type of the
                                // same name; any other value keeps the facture default.
                                EcritureComptable.TypeInscription tTypeInscription = EcritureComptable.TypeInscription.facture;
                                switch (pInscr.TypeInscriptionAff)
                                {//pas mis sommaire car déjà testé
                                    case Inscription.TypeInscription.facture: tTypeInscription = EcritureComptable.TypeInscription.facture; break;
                                    case Inscription.TypeInscription.credit: tTypeInscription = EcritureComptable.TypeInscription.credit; break;
                                    case Inscription.TypeInscription.depot: tTypeInscription = EcritureComptable.TypeInscription.depot; break;
                                    case Inscription.TypeInscription.paiement: tTypeInscription = EcritureComptable.TypeInscription.paiement; break;
                                    case Inscription.TypeInscription.remboursement: tTypeInscription = EcritureComptable.TypeInscription.remboursement; break;
                                }

                                string pDesc = string.Empty;
                                FillDescription(pInscr, ref pDesc, tFournisseur);
                                // The description is cut to its first 1000 characters.
                                if (pDesc.Length > 1000) pDesc = pDesc.Substring(0, 1000);

                                EcritureComptable.Archive.Detail tArchiveDetail = new EcritureComptable.Archive.Detail(0, tEcritureComptableArchive.IdArchive, pInscr.IdInscription, null, gr.Key.IdPayable, tFournisseur.Description, pInscr.IdDevise, pInscr.Devise, pInscr.Numero, pInscr.Date, pOrdreArchiveDetail,
                                pDesc, pInscr.IdCompte, pInscr.NumeroCompte, pInscr.Compte, pInscr.Montant
                                , tCADMontant, pInscr.Ordre, Client.TransfertClient.InscriptionGL.Module.fournisseur, tTypeInscription);
                                tArchiveDetail.Insert(pConnexion.MySqlCommande);
                                proBar.PerformStep();
                                proBar.Update();
                            }
                        }
                    }
                    else if (rdnEcritureDetaille.Checked)
                    {
                        proBar.Visible = true;
                        proBar.Refresh();
                        // The grouping is the same as in summary mode. Here the archive per
                        // supplier and branch has no single journal entry (null id), because
                        // entries are created per inscription below.
                        var tGroupePayable = tLstGrandLivre.GroupBy(gl => new { gl.IdPayable, gl.IdSucc });

                        foreach (var gr in tGroupePayable)
                        {
                            proBar.EditValue = 0;
                            Payable tFournisseur = Singleton.GetInstance.GetDatabase2.GetPayable.GetPayableParId(pConnexion.MySqlCommande, gr.Key.IdPayable);
                            lblPayable.Text = tFournisseur.Description;
                            lblPayable.Refresh();

                            int? pIdPeriodeArchive = null;

                            // Only period mode stamps the archive with a period; by date the
                            // archive period stays null.
                            if (rdnTransfererSelonPeriode.Checked) pIdPeriodeArchive = Convert.ToInt32(cmbPeriode.SelectedValue);

                            string pDescFacture = string.Empty;
                            if (rdnTransfererSelonPeriode.Checked)
                                pDescFacture = string.Format("{0}, {1} - {2}", tFournisseur.Description, cmbExercice.Text, lblPeriode.Text);
                            else if (rdnTransfererSelonDate.Checked) pDescFacture = tFournisseur.Description;
                            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut && !s.EstEntrepot) > 1)
                                pDescFacture += string.Format(" ({0})", Singleton.GetInstance.LstSuccursales.Find(s => s.numero == gr.Key.IdSucc).nom.ToLowerFirstLetterCapitalize());


                            EcritureComptable.Archive tEcritureComptableArchive = new EcritureComptable.Archive(0, null, 0, gr.Key.IdPayable, pIdPeriodeArchive, 0, dtpInscription.Date, pDescFacture, gr.Key.IdSucc);
                            tEcritureComptableArchive.InsertAvecMySqlTransaction(pConnexion.MySqlCommande);

                            //Scinder les lignes selon le type d'inscription pour ne pas lier des lignes ensemble qui ne doive pas l'être
                            List<Inscription> tLstInscrPayable = tLstInscription.FindAll(ins => ins.IdPayable == gr.Key.IdPayable && ins.IdSucc == gr.Key.IdSucc);
                            // The key is the displayed type plus the inscription id, so each group
                            // is one inscription's lines of one type. Example: an invoice with
                            // three account lines forms one group and becomes one entry with three
                            // details, never merged with a payment.
                            var tLstGrInscr = tLstInscrPayable.GroupBy(ins => new { ins.TypeInscriptionAff, ins.IdInscription });
                            // In this mode the progress bar counts one step per inscription group
                            // rather than per line.
                            proBar.Properties.Maximum = tLstGrInscr.Count();

                            foreach (var tInscriptions in tLstGrInscr)
                            {
                                // The group's first row supplies the date, currency, exchange rate
                                // and description for the whole entry.
                                Inscription pInscr = tInscriptions.ToList()[0];

                                DateTime tDateEnreg;
                                int pIdPeriode;

                                if (rdnTransfererSelonPeriode.Checked)
                                {
                                    pIdPeriode = Convert.ToInt32(cmbPeriode.SelectedValue);
                                    tDateEnreg = pInscr.Date;
                                }
                                else if (rdnTransfererSelonDate.Checked)
                                {
                                    // By date, each inscription's own period is looked up through
                                    // the transaction's command, so its entry can land in
                                    // different periods within one transfer.
                                    Exercice.Periode tPeriodeInscr = Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(pConnexion.MySqlCommande, pInscr.Date);
                                    pIdPeriode = tPeriodeInscr.IdPeriode;
                                    tDateEnreg = pInscr.Date;
                                }
                                else
                                {
                                    pIdPeriode = 0; //Assigner par la procédure elle-même
                                    tDateEnreg = new DateTime(1, 1, 1); //Assigner par la procédure elle-même
                                }

                                string pDescEcritureComptable = string.Empty;
                                FillDescription(pInscr, ref pDescEcritureComptable, tFournisseur);

                                int pOrdreArchiveDetail = 0;
                                // InscrireAuGL runs once per group, for its first row, and sets
                                // the archive order shared by all that group's archive details.
                                InscrireAuGL(pConnexion.MySqlCommande, pInscr, ref pOrdreArchiveDetail);

                                if (pDescEcritureComptable.Length > 1000) pDescEcritureComptable = pDescEcritureComptable.Substring(0, 1000);

                                // Unlike a summary entry, each detailed entry carries the
                                // inscription's currency and exchange rate.
                                EcritureComptable tEcritureComptable = new EcritureComptable(0, 0, pIdPeriode, pInscr.IdDevise, tDateEnreg, pDescEcritureComptable, pInscr.ExchangeRate, EcritureComptable.Module.fournisseur, EcritureComptable.TypeEcritureComptable.transfertFournisseur, false, false, gr.Key.IdSucc);
                                tEcritureComptable.InsertAvecMySqlTransaction(pConnexion.MySqlCommande);

                                //La facture
                                foreach (Inscription tInscrFacture in tInscriptions.ToList())
                                {
                                    decimal tFactureMontant = tInscrFacture.Montant;
                                    // The account is read per line because GetDebitCredit and
                                    // SetMontant need its data.
                                    CompteGL pCompte = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(pConnexion.MySqlCommande, tInscrFacture.IdCompte);

                                    //Detennir si montant debit ou credit
                                    EcritureComptable.Detail.DebitCredit tDebitCredit = MethodesComptabilite.GetDebitCredit(tFactureMontant, pCompte);
                                    // The detail order comes from the inscription's own Ordre
                                    // rather than a running counter.
                                    EcritureComptable.Detail tEcritureComptableDetail = new EcritureComptable.Detail(0, tEcritureComptable.IdEcritureComptable, tInscrFacture.IdCompte, 0, tDebitCredit, tInscrFacture.Ordre);
                                    tEcritureComptableDetail.SetMontant(tFactureMontant, tDebitCredit, pCompte.CategorieDuCompte);
                                    tEcritureComptableDetail.Insert(pConnexion.MySqlCommande);

                                    decimal? tCADMontant = null;
                                    if (tInscrFacture.ExchangeRate != null && tInscrFacture.ExchangeRate > 0 && tInscrFacture.IdDevise == tParamCompta.IdDeviseDefaut)
                                        tCADMontant = Math.Round(tFactureMontant * (decimal)tInscrFacture.ExchangeRate, 2, MidpointRounding.AwayFromZero);
                                    //* Si l'inscription entrée dans le transfert est dans la devise par défaut ajouter la colonne CADMontant dans la table du detail d'archive

                                    EcritureComptable.TypeInscription tTypeInscription = EcritureComptable.TypeInscription.facture;
                                    // The type is read from the group's first row; every row
                                    // shares it because the type is part of the group key.
                                    switch (tInscriptions.FirstOrDefault().TypeInscriptionAff)
                                    {//pas mis sommaire car déjà testé
                                        case Inscription.TypeInscription.facture: tTypeInscription = EcritureComptable.TypeInscription.facture; break;
                                        case Inscription.TypeInscription.credit: tTypeInscription = EcritureComptable.TypeInscription.credit; break;
                                        case Inscription.TypeInscription.depot: tTypeInscription = EcritureComptable.TypeInscription.depot; break;
                                        case Inscription.TypeInscription.paiement: tTypeInscription = EcritureComptable.TypeInscription.paiement; break;
                                        case Inscription.TypeInscription.remboursement: tTypeInscription = EcritureComptable.TypeInscription.remboursement; break;
                                    }

                                    // Every archive detail in the group gets the same
                                    // pOrdreArchiveDetail, and its description is the row's
                                    // Fournisseur value rather than a built description.
                                    EcritureComptable.Archive.Detail tArchiveDetail = new EcritureComptable.Archive.Detail(0, tEcritureComptableArchive.IdArchive, tInscrFacture.IdInscription, null, gr.Key.IdPayable, tFournisseur.Description, tInscrFacture.IdDevise, tInscrFacture.Devise, tInscrFacture.Numero, tInscrFacture.Date, pOrdreArchiveDetail,
                                    tInscrFacture.Fournisseur, tInscrFacture.IdCompte, tInscrFacture.NumeroCompte, tInscrFacture.Compte, tInscrFacture.Montant
                                    , tCADMontant, tInscrFacture.Ordre, Client.TransfertClient.InscriptionGL.Module.fournisseur, tTypeInscription);
                                    tArchiveDetail.Insert(pConnexion.MySqlCommande);
                                }
                            proBar.PerformStep();
                            proBar.Update();
                            }
                        }
                    }
                    // One commit covers every entry, detail and archive written in either mode.
                    tTransaction.Commit();
                }
                pConnexion.MySqlCommande.Connection.Close();
            }

            // Only the visible tab is reloaded, with true passed to its fill method.
            if (customTabCtrl1.SelectedTab == tabListeFactures)
                this.RemplirTblFacture(true);
            else if (customTabCtrl1.SelectedTab == tabInscriptions)
                this.RemplirTblInscription(true);
            else if (customTabCtrl1.SelectedTab == tabListePaiements)
                this.RemplirTblPaiement(true);
            else if (customTabCtrl1.SelectedTab == tabGrandLivre)
                this.RemplirTblGrandLivre(true);

            // Progress and label are reset after the commit and the reload, so they stay visible
            // during the refresh.
            proBar.Visible = false;
            lblPayable.ResetText();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Reprints a past supplier transfer; closing the search dialog without a selection leaves
        /// nothing to print.
        /// </summary>
        private void qitmArchive_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmRechercheArchiveTransfertClient pChoixArchive = new frmRechercheArchiveTransfertClient(frmRechercheArchiveTransfertClient.Archive.fournisseur);
            pChoixArchive.ShowDialog();
            if (pChoixArchive.ArchiveSelectionne == null) return;
            Cursor = Cursors.AppStarting;
            Parametre.InfoCompagnie pInfoCompagnie = new Parametre.InfoCompagnie(null, null, true);
            ReportHeader tReportHeader = new ReportHeader();
            if (pInfoCompagnie != null)
                tReportHeader.Company = pInfoCompagnie.Nom;

            tReportHeader.FromDate = pChoixArchive.ArchiveSelectionne.Date;
            // The same header object is used for both reports. Its title is set just before each
            // CreateDocument call, so each report is generated under its own title.
            if (Langue.IsAnglais()) tReportHeader.Title = string.Format("SUPPLIERS ENTRIES - ARCHIVE # {0}", pChoixArchive.ArchiveSelectionne.Numero);
            else tReportHeader.Title = string.Format("INSCRIPTIONS FOURNISSEURS - ARCHIVE # {0}", pChoixArchive.ArchiveSelectionne.Numero);

            // Both lists are read by archive id, so the inscriptions and the ledger shown come
            // from the same transfer.
            List<Inscription> tLstTransfert = Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetLstInscriptionGLPourArchive(pChoixArchive.ArchiveSelectionne.IdArchive);
            XtraInscriptions tInscriptionReport = new XtraInscriptions(tReportHeader, tLstTransfert, null);
            tInscriptionReport.CreateDocument();

            List<GrandLivre> tLstTransfertGL = Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetGrandLivrePourArchive(pChoixArchive.ArchiveSelectionne.IdArchive);
            if (Langue.IsAnglais()) tReportHeader.Title = string.Format("SUPPLIER GENERAL LEDGER - ARCHIVE # {0}", pChoixArchive.ArchiveSelectionne.Numero);
            else tReportHeader.Title = string.Format("GRAND LIVRE FOURNISSEUR - ARCHIVE # {0}", pChoixArchive.ArchiveSelectionne.Numero);
            XtraGrandLivre tGrandLivreReport = new XtraGrandLivre(tReportHeader, tLstTransfertGL, null);
            tGrandLivreReport.CreateDocument();

            // The two generated reports are passed into one combined report, set to portrait, and
            // shown in a non-modal print window.
            XtraTransfertFournisseur tTransfertFournisseur = new XtraTransfertFournisseur(null, null, tInscriptionReport, tGrandLivreReport);
            tTransfertFournisseur.Landscape = false;
            frmPrint pPrint = new frmPrint(tTransfertFournisseur);
            pPrint.Show();
       
            Cursor = Cursors.Default;

        }
    }
}
