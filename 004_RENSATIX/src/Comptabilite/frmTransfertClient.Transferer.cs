/*
 * Event handlers for the customer transfer window that move accounting inscriptions to the general
 * ledger. The transfer handler checks the inscription date, loads the inscriptions and the ledger
 * lines for that date, filter and branch, and stops if the list is empty, the debits and credits
 * differ, or the period rules fail. After the user confirms, it writes everything in one MySQL
 * transaction. It groups by customer and branch and writes accounting entries, their detail lines,
 * archives and archive details, in summary or detailed form. It then adds notifications for
 * online-store payments, commits, and reloads the tab that is showing.
 */
using DevExpress.Data.AutoFilter;
using DevExpress.Spreadsheet;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraVerticalGrid;
using RENSATIX.Entites;
using static RENSATIX.Entites.GetDatabase;
using Usager = RENSATIX.Entites.Parametre.Comptabilite.Usager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using System.Windows.Forms;
using Notification = RENSATIX.Entites.Notification;
using static RENSATIX.Comptabilite.Client.TransfertClient;
using GrandLivre = RENSATIX.Comptabilite.Client.TransfertClient.GrandLivre;

namespace RENSATIX.Comptabilite
{
    /// <summary>
    /// Fenêtre de transfert des inscriptions comptables vers le grand livre
    /// </summary>
    public partial class frmTransfertClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Evènements
        /// <summary>
        /// Runs whenever the summary radio button is checked or unchecked. It saves the chosen
        /// entry style to the current user's settings each time, so the choice is kept between
        /// sessions.
        /// </summary>
        private void rdnEcritureSommaire_CheckedChanged(object sender, EventArgs e)
        {
            Parametre.Comptabilite.Usager.EcritureGenere egen;
            // A summary entry always uses period mode, so checking it selects period mode and
            // disables the date option. Unchecking it turns the date option back on but leaves
            // period mode selected.
            if (this.rdnEcritureSommaire.Checked)
            {
                this.rdnTransfererSelonPeriode.Checked = true;
                this.rdnTransfererSelonDate.Enabled = false;
                egen = Parametre.Comptabilite.Usager.EcritureGenere.sommaire;
            }
            else
            {
                this.rdnTransfererSelonDate.Enabled = true;
                egen = Parametre.Comptabilite.Usager.EcritureGenere.detaille;
            }

            // The user record is built from the logged-in user's id and updated at once. The
            // database write happens on the UI thread before the handler returns.
            Usager u = new Usager(1, Auth.Usager.Id);
            u.UpdateEcritureGenere_c(egen);
        }

        /// <summary>
        /// Validates, confirms and writes the transfer. Every early return before the confirmation
        /// happens before any database write, so a refused transfer leaves nothing behind.
        /// </summary>
        private void qitmTransferer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // When the event reports the item as expanded, the handler does nothing. Only a
            // non-expanded activation starts a transfer.
            if (e.Expanded)
                return;

            // An empty text box or the DateTime(1,1,1) value both count as no date. The box is
            // highlighted and focused, and the cursor is not changed yet.
            if (string.IsNullOrWhiteSpace(this.dtpInscription.txtDate.Text) || this.dtpInscription.Date == new DateTime(1, 1, 1))
            {
                this.dtpInscription.txtDate.BackColor = Util.GetCouleurTextbox;
                this.dtpInscription.txtDate.Focus();
                return;
            }

            Cursor = Cursors.AppStarting;

            // The value stays na when neither filter item is checked. If both are checked, the
            // invoice filter wins because it is tested first.
            Usager.TransfererSeulement transfSeulement = Usager.TransfererSeulement.na;
            if (this.qitmTransfererSeulementFacture.Checked)
            {
                transfSeulement = Parametre.Comptabilite.Usager.TransfererSeulement.seulementFactures;
            }
            else if (this.qitmTransfererSeulementPaiement.Checked)
            {
                transfSeulement = Parametre.Comptabilite.Usager.TransfererSeulement.seulementPaiements;
            }

            // Both lists are fetched with the same date, filter and branch. The inscriptions are
            // used for the period checks and the archive details. The ledger lines are used for
            // the balance check and the summary entry lines.
            List<InscriptionGL> lstInscriptions = Singleton.GetInstance.GetDatabase.GetTransfertClient.GetLstInscriptionGLPourImp(this.dtpInscription.Date, transfSeulement, Convert.ToInt32(this.cmbSuccursale.SelectedValue));
            List<GrandLivre> lstGrandLivre = Singleton.GetInstance.GetDatabase.GetTransfertClient.GetGrandLivre(this.dtpInscription.Date, transfSeulement, Convert.ToInt32(this.cmbSuccursale.SelectedValue));
            // Only the ledger list is tested for emptiness. An empty transfer is reported and
            // nothing is written.
            if (lstGrandLivre.Count <= 0)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Your transfer is empty";
                else
                    msg = "Votre transfert est vide";

                this.Cursor = Cursors.Default;
                MessageBox.Show(msg, "Attention");
                return;
            }

            //Validation du débit et crédit. S''il sont différent, cela indique un débalancement
            decimal totalDebit = lstGrandLivre.FindAll(g => g.TypeDeLigne == GrandLivre.TypeLigne.detail && MethodesComptabilite.GetDebitCredit(g.Montant, g.GetCompte) == EcritureComptable.Detail.DebitCredit.debit).Sum(g => Math.Abs(g.Montant));
            decimal totalCredit = lstGrandLivre.FindAll(g => g.TypeDeLigne == GrandLivre.TypeLigne.detail && MethodesComptabilite.GetDebitCredit(g.Montant, g.GetCompte) == EcritureComptable.Detail.DebitCredit.credit).Sum(g => Math.Abs(g.Montant));
            if (totalDebit != totalCredit)
            {
                this.Cursor = Cursors.Default;
                frmMsgErreurNonGerer f = new frmMsgErreurNonGerer(frmMsgErreurNonGerer.TypeDeMsg.debalancementTransfert);
                f.ShowDialog();
                return;
            }

            // This settings object supplies two values used below: whether a wrong period blocks
            // the transfer, and the default currency id used when computing currency amounts.
            Parametre.Comptabilite co = new Parametre.Comptabilite();

            //Validation de la période sélectionnée versus les dates des inscriptions
            if (this.rdnTransfererSelonPeriode.Checked)
            {
                // In period mode a period must be chosen in the combo. If it is empty, the combo
                // is focused and opened so the user can pick one.
                Exercice.Periode selPeriode = (Exercice.Periode)this.cmbPeriode.SelectedItem;
                if (selPeriode == null)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You must select a period";
                    else
                        msg = "Vous devez sélectionner une période";

                    this.Cursor = Cursors.Default;
                    MessageBox.Show(msg, "Attention");
                    this.cmbPeriode.Focus();
                    this.cmbPeriode.DroppedDown = true;
                    return;
                }

                // The first inscription whose date falls in another period decides the outcome. If
                // blocking is on, the transfer is aborted. Otherwise one warning is shown and the
                // loop stops, so the remaining inscriptions are not checked and the transfer
                // continues.
                foreach (InscriptionGL insGl in lstInscriptions)
                {
                    Exercice.Periode periodeInscription = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(insGl.Date);
                    if (selPeriode.IdPeriode != periodeInscription.IdPeriode && co.BloquerTransfertMauvaisePeriode)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = "It will not be possible to make the transfer because some of your general ledger entries do not correspond to the selected accounting period";
                        else
                            msg = "Il ne sera pas possible d'effectuer le transfert car certaines de vos inscriptions au grand livre ne correspondent pas à la période comptable sélectionnée";

                        this.Cursor = Cursors.Default;
                        MessageBox.Show(msg, "Attention");
                        return;
                    }
                    else if (selPeriode.IdPeriode != periodeInscription.IdPeriode && !co.BloquerTransfertMauvaisePeriode)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = "*** Warning, some of your ledger entries do not match the selected period";
                        else
                            msg = "*** Attention, certaines de vos inscriptions au grand livre ne correspondent pas à la période sélectionnée";

                        this.Cursor = Cursors.Default;
                        MessageBox.Show(msg, "Attention");
                        break;
                    }
                }
            }
            else //Si le transfert se fait par date d'inscription
            {
                // In date mode each inscription is checked against the period its own date falls
                // in. The first one found in a closed period aborts the transfer, and the message
                // names that period's order and description.
                foreach (InscriptionGL insGl in lstInscriptions)
                {
                    Exercice.Periode periodeInscription = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(insGl.Date);
                    if (periodeInscription.Fermer)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = string.Format("It is impossible to proceed to the general ledger transfer since this period {0} ({1}) is closed", periodeInscription.Ordre, periodeInscription.Description);
                        else
                            msg = string.Format("Il est impossible de procéder au transfert au grand livre puisque cette période {0} ({1}) est fermée", periodeInscription.Ordre, periodeInscription.Description);

                        this.Cursor = Cursors.Default;
                        MessageBox.Show(msg, "Attention");
                        return;
                    }
                }
            }

            // The cursor is reset before the confirmation box. Answering No returns with nothing
            // written.
            this.Cursor = Cursors.Default;

            string message;
            if (Langue.IsAnglais())
                message = "Do you wish to transfer to the general ledger? This action is irreversible.";
            else
                message = "Désirez-vous transférer au grand livre? Cette action est irréversible.";

            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            // Every read and write below goes through c.MySqlCommande with the transaction
            // attached. Entries, details, archives and notifications are therefore committed
            // together at the end. If an exception is thrown before Commit, none of them is
            // committed.
            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                using (var transaction = c.MySqlCommande.Connection.BeginTransaction())
                {
                    c.MySqlCommande.Transaction = transaction;

                    #region Transfert au grand livre par sommaire
                    // Summary mode creates one accounting entry per customer and branch from the
                    // ledger lines. It also creates one archive linked to that entry, which holds
                    // one detail for each matching inscription.
                    if (rdnEcritureSommaire.Checked)
                    {
                        Cursor = Cursors.AppStarting;
                        this.proBar.Visible = true;
                        this.proBar.Refresh();

                        //On réparti les différents grand livre par client
                        var recGroup = lstGrandLivre.GroupBy(gl => new { gl.IdRecevable, gl.IdSucc });
                        // The grouping key is the pair of customer and branch. A customer with
                        // inscriptions in two branches therefore gets two entries and two
                        // archives.
                        foreach (var group in recGroup)
                        {
                            this.proBar.EditValue = 0;
                            // The progress bar steps once per ledger line and once per matching
                            // inscription. For example, a group of 3 ledger lines and 5
                            // inscriptions sets Maximum to 8.
                            this.proBar.Properties.Maximum = group.ToList().Count + lstInscriptions.Count(ins => ins.IdRecevable == group.Key.IdRecevable && ins.IdSucc == group.Key.IdSucc);

                            // The customer is read through the transaction's command, so the read
                            // takes part in the same transaction as the writes.
                            Recevable client = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(c.MySqlCommande, group.Key.IdRecevable);
                            lblRecevable.Text = client.Description;
                            lblRecevable.Refresh();

                            string description;
                            if (Langue.IsAnglais())
                                description = string.Format("General Ledger transfer. {0}, {1} - {2}", client.Description, cmbExercice.Text, lblPeriode.Text);
                            else
                                description = string.Format("Transfert au grand livre. {0}, {1} - {2}", client.Description, cmbExercice.Text, lblPeriode.Text);

                            // The branch name is added only when more than one active,
                            // non-warehouse branch exists. With a single branch the description
                            // keeps only the customer, fiscal year and period.
                            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut && !s.EstEntrepot) > 1)
                                description += string.Format(" ({0})", Methodes.ToLowerFirstLetterCapitalize(Singleton.GetInstance.LstSuccursales.Find(s => s.numero == group.Key.IdSucc).nom));

                            // Summary mode always runs in period mode, so the period comes from
                            // the combo. The entry uses the customer's currency, the chosen
                            // inscription date and no exchange rate.
                            EcritureComptable ecritureComptable = new EcritureComptable(0, 0, Convert.ToInt32(this.cmbPeriode.SelectedValue), client.IdDevise, dtpInscription.Date, description, null, EcritureComptable.Module.client, EcritureComptable.TypeEcritureComptable.transfertClient, annule: false, renverser: false, group.Key.IdSucc);
                            // The entry is inserted first. Its details are built afterward and
                            // take ecritureComptable.IdEcritureComptable.
                            ecritureComptable.InsertAvecMySqlTransaction(c.MySqlCommande);

                            // Line order restarts at 1 for each entry and follows the order of the
                            // ledger lines within the group.
                            int ordre = 1;
                            foreach (GrandLivre lig in group.ToList())
                            {
                                decimal montant = lig.Montant;
                                // Debit or credit is decided from the amount and the line's
                                // account. SetMontant then receives the same direction and the
                                // account category to store the amount.
                                EcritureComptable.Detail.DebitCredit debitCredit = MethodesComptabilite.GetDebitCredit(montant, lig.GetCompte);

                                #region Insérer la ligne au grand livre
                                EcritureComptable.Detail det = new EcritureComptable.Detail(0, ecritureComptable.IdEcritureComptable, lig.IdCompte, 0, debitCredit, ordre, lig.DeviseDefault);
                                det.SetMontant(montant, debitCredit, lig.GetCompte.CategorieDuCompte);
                                det.Insert(c.MySqlCommande);
                                #endregion

                                ordre++;

                                this.proBar.PerformStep();
                                this.proBar.Update();
                            }

                            //Insérer l'archive
                            if (Langue.IsAnglais())
                                description = description.Replace("General Ledger transfer.", "");
                            else
                                description = description.Replace("Transfert au grand livre.", "");

                            // The archive reuses the entry description with its leading transfer
                            // phrase removed. For example, "General Ledger transfer. X, Y - Z"
                            // becomes " X, Y - Z", with the leading space kept. The archive is
                            // linked to the entry and its period.
                            EcritureComptable.Archive archive = new EcritureComptable.Archive(0, //IdArchive
                                                                                              (int?)ecritureComptable.IdEcritureComptable, //IdEcritureComptable
                                                                                              group.Key.IdRecevable,//IdRecevable
                                                                                              0, //IdFournisseur
                                                                                              (int?)ecritureComptable.IdPeriode, //IdPeriode
                                                                                              0, //IdCPTA
                                                                                              dtpInscription.Date,
                                                                                              description,
                                                                                              group.Key.IdSucc
                                                                                              ); //IdSucc);
                            archive.InsertAvecMySqlTransaction(c.MySqlCommande);

                            // The same customer and branch filter as the progress maximum selects
                            // the inscriptions, so each one adds one step.
                            foreach (InscriptionGL ligne in lstInscriptions.FindAll(ins => ins.IdRecevable == group.Key.IdRecevable && ins.IdSucc == group.Key.IdSucc))
                            {
                                int? idRecipient = null;
                                int idCategorieDepense = 0;
                                // Both values are passed by ref, starting as null and 0. Whatever
                                // they hold after the call is what goes into the archive detail.
                                InscrireAuGL(c.MySqlCommande, ligne, ref idRecipient, ref idCategorieDepense);

                                decimal? montantDevise = null;
                                decimal montant = ligne.Montant ?? 0;
                                // A currency amount is computed only when the rate is positive and
                                // the inscription currency equals the default currency. It is
                                // rounded to cents away from zero. For example, 100 × 1.33335 =
                                // 133.335 gives 133.34.
                                if (ligne.ExchangeRate != null && (decimal)ligne.ExchangeRate > 0 && ligne.IdDevise == co.IdDeviseDefaut) montantDevise = Math.Round(montant * (decimal)ligne.ExchangeRate, 2, MidpointRounding.AwayFromZero);

                                string descriptionLigne = string.Empty;
                                // In summary mode the description is built from a one-item list,
                                // so each archive detail describes only its own inscription.
                                FillDescription(new List<InscriptionGL>() { ligne }, ref descriptionLigne, ligne, client);

                                if (descriptionLigne.Length > 1000) descriptionLigne = descriptionLigne.Substring(0, 1000); //Dans notre table, la longueur est 1000...

                                EcritureComptable.Archive.Detail archDetail = new EcritureComptable.Archive.Detail(0,
                                                                                                              archive.IdArchive,
                                                                                                              ligne.IdInscription,
                                                                                                              idRecipient,
                                                                                                              group.Key.IdRecevable,
                                                                                                              client.Description,
                                                                                                              ligne.IdDevise ?? 0,
                                                                                                              ligne.Devise,
                                                                                                              ligne.Numero,
                                                                                                              ligne.Date,
                                                                                                              idCategorieDepense,
                                                                                                              descriptionLigne,
                                                                                                              ligne.IdCompte,
                                                                                                              ligne.NumeroCompte,
                                                                                                              ligne.Compte,
                                                                                                              montant,
                                                                                                              montantDevise,
                                                                                                              ligne.Ordre,
                                                                                                              ligne.ModuleClient,
                                                                                                              ligne.TypeInscriptionAff,
                                                                                                              ligne.IdReglement);

                                archDetail.Insert(c.MySqlCommande);

                                this.proBar.PerformStep();
                                this.proBar.Update();
                            }
                        }
                    }
                    #endregion
                    #region Transfert au grand livre par détaillé
                    else if (rdnEcritureDetaille.Checked)
                    {
                        // Detailed mode creates one archive per customer and branch that is not
                        // linked to any entry. It then creates one accounting entry per document
                        // of that customer, with one detail line per inscription.
                        this.proBar.Visible = true;
                        this.proBar.Refresh();

                        //On réparti les différents grand livre par client
                        var recGroup = lstGrandLivre.GroupBy(gl => new { gl.IdRecevable, gl.IdSucc });
                        foreach (var group in recGroup)
                        {
                            this.proBar.EditValue = 0;

                            Recevable client = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(c.MySqlCommande, group.Key.IdRecevable);
                            lblRecevable.Text = client.Description;
                            lblRecevable.Refresh();

                            // The archive gets a period only in period mode. In date mode the
                            // documents can fall in different periods, so it stays null.
                            int? idPeriode = null;
                            if (rdnTransfererSelonPeriode.Checked) idPeriode = Convert.ToInt32(cmbPeriode.SelectedValue);

                            // Period mode describes the customer, fiscal year and period. Date
                            // mode uses only the customer name. The branch suffix below follows
                            // the same rule as in summary mode.
                            string description = string.Empty;
                            if (rdnTransfererSelonPeriode.Checked) description = string.Format("{0}, {1} - {2}", client.Description, cmbExercice.Text, lblPeriode.Text);
                            else if (rdnTransfererSelonDate.Checked) description = client.Description;

                            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut && !s.EstEntrepot) > 1)
                                description += string.Format(" ({0})", Methodes.ToLowerFirstLetterCapitalize(Singleton.GetInstance.LstSuccursales.Find(s => s.numero == group.Key.IdSucc).nom));

                            EcritureComptable.Archive archive = new EcritureComptable.Archive(0, //IdArchive
                                                                                              null, //IdEcritureComptable
                                                                                              group.Key.IdRecevable,//IdRecevable
                                                                                              0, //IdFournisseur
                                                                                              idPeriode, //IdPeriode
                                                                                              0, //IdCPTA
                                                                                              dtpInscription.Date,
                                                                                              description,
                                                                                              group.Key.IdSucc); //IdSucc

                            archive.InsertAvecMySqlTransaction(c.MySqlCommande);

                            //Récupérer les inscriptions concernant le client actuel
                            List<InscriptionGL> lstInscrClient = lstInscriptions.FindAll(ins => ins.IdRecevable == group.Key.IdRecevable && ins.IdSucc == group.Key.IdSucc);

                            //Regroupement les inscriptions qui appartiennent à la même facture
                            var factGroup = lstInscrClient.GroupBy(ins => new { ins.ModuleClient, ins.IdInscription });

                            //Total des factures du client actuel
                            this.proBar.Properties.Maximum = factGroup.Count();

                            // Inscriptions are grouped by module and inscription id, so each
                            // document gets its own entry. The progress bar was sized to the
                            // number of such groups and steps once per document.
                            foreach (var facture in factGroup)
                            {
                                // The first inscription of the document supplies the entry's date,
                                // currency and exchange rate.
                                InscriptionGL firstInsc = facture.ToList()[0];

                                int idperiode;
                                DateTime dateecriture;
                                string descriptionEcriture = string.Empty;
                                // Period mode takes the period from the combo but keeps the
                                // inscription's own date. Date mode looks up the period for that
                                // date through the transaction. If neither option is checked, the
                                // period is 0 and the date is DateTime(1,1,1).
                                if (rdnTransfererSelonPeriode.Checked)
                                {
                                    idperiode = Convert.ToInt32(cmbPeriode.SelectedValue);
                                    dateecriture = firstInsc.Date;
                                }
                                else if (rdnTransfererSelonDate.Checked)
                                {
                                    Exercice.Periode periodeInscription = Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(c.MySqlCommande, firstInsc.Date);
                                    idperiode = periodeInscription.IdPeriode;
                                    dateecriture = firstInsc.Date;
                                }
                                else
                                {
                                    idperiode = 0;
                                    dateecriture = new DateTime(1, 1, 1);
                                }

                                // The description is built from every inscription of the document.
                                // It is cut to 1000 characters like the archive detail
                                // descriptions.
                                FillDescription(facture.ToList(), ref descriptionEcriture, firstInsc, client);
                                if (descriptionEcriture.Length > 1000) descriptionEcriture = descriptionEcriture.Substring(0, 1000); //Dans notre table, la longueur est 1000...

                                // Unlike summary mode, the entry carries the document's currency
                                // and exchange rate. A missing currency becomes 0.
                                EcritureComptable ecritureComptable = new EcritureComptable(0, 0, idperiode, firstInsc.IdDevise ?? 0, dateecriture, descriptionEcriture, firstInsc.ExchangeRate, EcritureComptable.Module.client, EcritureComptable.TypeEcritureComptable.transfertClient, annule: false, renverser: false, group.Key.IdSucc);
                                ecritureComptable.InsertAvecMySqlTransaction(c.MySqlCommande);

                                foreach (InscriptionGL lig in facture.ToList())
                                {
                                    int? idRecipient = null;
                                    int idCategorieDepense = 0;
                                    InscrireAuGL(c.MySqlCommande, lig, ref idRecipient, ref idCategorieDepense);

                                    decimal montant = lig.Montant ?? 0;

                                    decimal? montantDevise = null;
                                    // Each line reads its account through the transaction to
                                    // decide debit or credit. The line keeps the inscription's own
                                    // order, and its default-currency argument is null.
                                    CompteGL compteGL = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(c.MySqlCommande, lig.IdCompte);
                                    EcritureComptable.Detail.DebitCredit debitCredit = MethodesComptabilite.GetDebitCredit(montant, compteGL);

                                    #region Insérer la ligne au grand livre
                                    EcritureComptable.Detail det = new EcritureComptable.Detail(0, ecritureComptable.IdEcritureComptable, lig.IdCompte, 0, debitCredit, lig.Ordre, null);
                                    det.SetMontant(montant, debitCredit, compteGL.CategorieDuCompte);
                                    det.Insert(c.MySqlCommande);
                                    #endregion

                                    if (lig.ExchangeRate != null && (decimal)lig.ExchangeRate > 0 && lig.IdDevise == co.IdDeviseDefaut) montantDevise = Math.Round(montant * (decimal)lig.ExchangeRate, 2, MidpointRounding.AwayFromZero);

                                    // The same currency amount rule as in summary mode applies.
                                    // The description field holds the inscription's customer name
                                    // instead of a built description.
                                    EcritureComptable.Archive.Detail archDetail = new EcritureComptable.Archive.Detail(0,//IdArchiveDetail
                                                                                                    archive.IdArchive,//idArchive
                                                                                                    lig.IdInscription,//IdInscription
                                                                                                    idRecipient, //IdNumeroInscription
                                                                                                    group.Key.IdRecevable,//IdRecevable
                                                                                                    client.Description,//Recevable
                                                                                                    lig.IdDevise ?? 0,
                                                                                                    lig.Devise,//Devise
                                                                                                    lig.Numero,//Numero
                                                                                                    lig.Date,//Date
                                                                                                    idCategorieDepense,//idCategorieDepense
                                                                                                    lig.NomClient,//Fournisseur, mais on met le recevable pour les ventes
                                                                                                    lig.IdCompte,//idCompte
                                                                                                    lig.NumeroCompte,//NumeroCompte
                                                                                                    lig.Compte,//Compte
                                                                                                    montant,//montant
                                                                                                    montantDevise,
                                                                                                    lig.Ordre,//ordre
                                                                                                    lig.ModuleClient,
                                                                                                    lig.TypeInscriptionAff,//Inscription, mais c'est en fonction du préfère utilisateur
                                                                                                    lig.IdReglement);

                                    archDetail.Insert(c.MySqlCommande);
                                }

                                this.proBar.PerformStep();
                                this.proBar.Update();
                            }
                        }
                    }
                    #endregion

                    #region Inscription de vente de style Shopify
                    // This runs after either mode, inside the same transaction. Payment
                    // inscriptions are grouped by inscription id, and each key is used as a
                    // payment id to load that payment's details, so each payment is visited once
                    // even if it has several lines.
                    var paiements = lstInscriptions.FindAll(ins => ins.ModuleClient == InscriptionGL.Module.paiementEtEscomptePaiement)
                        .GroupBy(ins => ins.IdInscription);

                    foreach (var paie in paiements)
                    {
                        foreach (Transaction.Paiement.Detail det in Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstDetailPaiement(c.MySqlCommande, paie.Key))
                        {
                            // A detail is skipped unless it points to a transaction with a
                            // positive online-order id and belongs to a payment flagged as an
                            // online-store payment.
                            if (det.IdTransaction is null || det.IdTransaction <= 0) continue;

                            Transaction tx = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(c.MySqlCommande, (int)det.IdTransaction);

                            if (tx is null || tx.IdCommandeEnLigne is null || tx.IdCommandeEnLigne <= 0) continue;

                            Transaction.Paiement paiment = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetPaiementParId(c.MySqlCommande, det.IdPaiement);

                            if (!paiment.ShopifyPayment) continue;

                            ModePaiement mp = Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(c.MySqlCommande, paiment.IdModePaiement);

                            // One notification is created for each qualifying payment detail. The
                            // amount is formatted with the current culture's currency format, and
                            // the reference comes from the transaction.
                            Notification notif = new Notification();
                            if (Langue.IsAnglais())
                                notif.Commentaire = string.Format("A payment {0} has been transferred to your ledger. Amount : {1:C}", mp.Nom, paiment.Montant);
                            else
                                notif.Commentaire = string.Format("Un paiement {0} a été transferé à votre grand livre. Montant : {1:C}", mp.Nom, paiment.Montant);

                            notif.AGroupeUsager = Notification.GroupNotification.comptePayPal;
                            notif.Date = DateTime.Now;
                            notif.DeUsager = Auth.Usager.Id;
                            notif.IdSuccursale = tx.IdSuccursale;
                            notif.IdTransacPrincipale = tx.IdTransaction;
                            notif.numReference = tx.Reference.ToString();
                            notif.typeNotification = Notification.TypeNotification.paiementEnLigneMiseAJour;

                            // The notification is inserted through the transaction's command, so
                            // it is committed only together with the ledger writes.
                            notif.Insert2(c.MySqlCommande);
                        }

                    }
                    #endregion

                    // Commit is the only point where the entries, archives and notifications
                    // become permanent.
                    transaction.Commit();
                }

                c.MySqlCommande.Connection.Close();
            }

            // Only the tab that is showing is reloaded, with true passed in. The other tabs keep
            // their data until they are reloaded.
            if (this.customTabCtrl1.SelectedTab == this.tabInscriptions) this.RemplirTblInscription(true);
            else if (this.customTabCtrl1.SelectedTab == this.tabInscriptionsGL) this.RemplirTblInscriptionGL(true);
            else if (this.customTabCtrl1.SelectedTab == this.tabJournalVentes) this.RemplirTblJournalVente(true);
            else if (this.customTabCtrl1.SelectedTab == this.tabPaiements) this.RemplirTblPaiement(true);
            else if (this.customTabCtrl1.SelectedTab == this.tabGrandLivre) this.RemplirTblGrandLivre(true);

            // The progress bar, customer label and cursor are reset only after a transfer that
            // reached the commit. Early returns leave the bar as it was.
            this.proBar.Visible = false;
            this.lblRecevable.ResetText();
            this.Cursor = Cursors.Default;
        }
        #endregion
    }
}
