/*
 * Runs the customer-report "Generate" command. It checks that a report is selected and that the
 * date inputs it needs are filled in. It then fills a shared ReportHeader with company, branch,
 * date, project and filter lines. Each report type fetches its rows from the database layer, or
 * from a Dapper query built in place for service calls, adjusts those rows, and builds the
 * matching DevExpress report. Bands the options do not call for are removed, and the finished
 * document opens in a frmPrint window. The form's controls are the only shared state, and the
 * client range boxes may be rewritten before any data call reads them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Services;
using DevExpress.XtraBars.Ribbon;
using DevExpress.DataProcessing;
using Dapper;
using RENSATIX.Rapports.AppelService;

namespace RENSATIX.Comptabilite
{
    public partial class frmRapportClient : QRibbonForm
    {
        #region Evénements

        /// <summary>
        /// Handler for the Generate menu item. Every validation failure shows a bilingual message
        /// and returns before the cursor is changed, so those early exits need no cursor reset.
        /// </summary>
        void qitmGenerer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // A negative SelectedIndex means no report is highlighted, so there is nothing to
            // generate.
            if (lstBoxRapport.SelectedIndex < 0)
            {
                string msg;
                if (Langue.IsAnglais()) msg = "You must select a report from the list of reports";
                else msg = "Vous devez sélectionner un rapport dans la liste des rapports";

                MessageBox.Show(msg, "Attention");
                return;
            }

            // The list's SelectedValue holds the enum's integer value; it is converted to int and
            // cast back to the Rapports enum that drives the checks and the switch below.
            Client.RapportClient.Rapports rapport = (Client.RapportClient.Rapports)Convert.ToInt32(lstBoxRapport.SelectedValue);

            // Only the account statement and the aging report read the single dtpDate picker. The
            // other reports use the period pickers or their own controls, checked further down.
            if (rapport == Client.RapportClient.Rapports.ageDesComptes || rapport == Client.RapportClient.Rapports.etatDeCompte)
            {
                // A date counts as missing when the picker's text box is blank or its date is year
                // 1, the default DateTime. Either case blocks generation.
                if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) || dtpDate.Date.Date == new DateTime(1, 1, 1).Date)
                {
                    string msg;
                    if (Langue.IsAnglais()) msg = "You must select a date";
                    else msg = "Vous devez sélectionner une date";

                    MessageBox.Show(msg, "Attention");
                    return;
                }
            }
            else if (rapport == Client.RapportClient.Rapports.releveClient || rapport == Client.RapportClient.Rapports.listeDesFactures || rapport == Client.RapportClient.Rapports.listeDesPaiements)
            {
                // In period mode, the customer statement, invoice list and payment list all need
                // both a start and an end date. Each is checked separately so the message can name
                // the missing one.
                if (rdnGenererPourUnePeriode.Checked)
                {
                    if (string.IsNullOrWhiteSpace(dtpDu.txtDate.Text) || dtpDu.Date.Date == new DateTime(1, 1, 1).Date)
                    {
                        string msg;
                        if (Langue.IsAnglais()) msg = "You must select a start period";
                        else msg = "Vous devez sélectionner une période de début";

                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    if (string.IsNullOrWhiteSpace(dtpAu.txtDate.Text) || dtpAu.Date.Date == new DateTime(1, 1, 1).Date)
                    {
                        string msg;
                        if (Langue.IsAnglais()) msg = "You must select an end period";
                        else msg = "Vous devez sélectionner une période de fin";

                        MessageBox.Show(msg, "Attention");
                        return;
                    }
                }
                else if ((rapport == Client.RapportClient.Rapports.releveClient || rapport == Client.RapportClient.Rapports.listeDesFactures) && rdnGenererEnDateDu.Checked)
                {
                    if (string.IsNullOrWhiteSpace(dtpDu.txtDate.Text) || dtpDu.Date.Date == new DateTime(1, 1, 1).Date)
                    {
                        string msg;
                        if (Langue.IsAnglais()) msg = "You must select a date";
                        else msg = "Vous devez sélectionner une date";

                        MessageBox.Show(msg, "Attention");
                        return;
                    }
                }
            }

            // The busy cursor is set only after every validation has passed. It is reset to
            // Default at the very end of the method.
            Cursor = Cursors.AppStarting;

            // When only one bound of the client range is filled in, it is copied into the other so
            // the range covers exactly one client. For example, From "C100" with To blank becomes
            // From "C100", To "C100". These boxes feed the statement, aging and retention queries.
            if (!string.IsNullOrWhiteSpace(txtClientDe.Text) && string.IsNullOrWhiteSpace(txtClientA.Text)) txtClientA.Text = txtClientDe.Text;
            else if (string.IsNullOrWhiteSpace(txtClientDe.Text) && !string.IsNullOrWhiteSpace(txtClientA.Text)) txtClientDe.Text = txtClientA.Text;

            Rapports.ReportHeader head = new Rapports.ReportHeader();

            // Company details come from InfoCompagnie and appear on every report header. The
            // second address line is built as "City (Province) PostalCode", using the province's
            // NomAn property.
            Entites.Parametre.InfoCompagnie infoCompagnie = new Entites.Parametre.InfoCompagnie(pooling: true);
            Entites.ProjetContracteur projet = null;
            head.Company = infoCompagnie.Nom;
            head.CompanyAddress1 = infoCompagnie.Adresse;
            head.CompanyAddress2 = string.Format("{0} ({1}) {2}", infoCompagnie.Ville, infoCompagnie.GetProvince().NomAn, infoCompagnie.CodePostal);
            head.CompanyPhone = infoCompagnie.GetTelephonePrincipal();

            // FromDate starts as the single-date picker's value. The period-based cases overwrite
            // it with dtpDu, and the service-call case resets it to null.
            head.FromDate = dtpDate.Date;
            head.IdSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
            head.Branch = cmbSuccursale.Text;
            // Sorting defaults to customer number. For the customer list, its own name radio is
            // checked first. If that radio is off, the chain still falls through to the shared
            // sort radios, so those can apply to the customer list too.
            Client.RapportClient.TriePar trierPar = Client.RapportClient.TriePar.numero;
            if (rapport == Client.RapportClient.Rapports.listeDesClients && rdnTrierNomClientListe.Checked) trierPar = Client.RapportClient.TriePar.nom;
            else if (rdnTrierNomClient.Checked) trierPar = Client.RapportClient.TriePar.nom;
            else if (rdnTrierCleTri.Checked) trierPar = Client.RapportClient.TriePar.cleTri;
            else if (rdnTrierNumVendeur.Checked) trierPar = Client.RapportClient.TriePar.numeroVendeur;
            else if (rdnTrierParBanniere.Checked) trierPar = Client.RapportClient.TriePar.banniere;

            // Set only by the customer list and invoice list cases, when the salesperson text
            // matches a user. Otherwise it stays null and the data call applies no salesperson
            // filter.
            int? vendeur_id = null;
            

            // Stays null if the selected report matches no case, in which case nothing is created
            // or shown at the end.
            DevExpress.XtraReports.UI.XtraReport report = null;
            switch (rapport)
            {
                case Client.RapportClient.Rapports.etatDeCompte:
                    // The project box stores the selected project id in its Tag. A null Tag means
                    // no project filter, and every data call then receives 0 as the project id.
                    if (txtProjet.Tag != null)
                    {
                        projet = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(Convert.ToInt32(txtProjet.Tag));
                        if (projet != null) head.ProjectName = Methodes.ToLowerFirstLetterCapitalize(projet.Nom);
                    }
                    
                    // The client bounds are trimmed here, after the copy above, so a one-sided
                    // range arrives as a single-client range.
                    List<Client.RapportClient> lstEtatDeCompte = Entites.Singleton.GetInstance.GetDatabase.GetRapportClient.GetEtatDeCompte(dtpDate.Date.Date, txtClientDe.Text.Trim(), txtClientA.Text.Trim(), trierPar, Convert.ToInt32(cmbSuccursale.SelectedValue), chkGrouperParProjet.Checked, projet == null ? 0 : projet.Id);

                    // Runs before the zero-balance pruning below, so that pruning works on the
                    // list as this call leaves it.
                    if (chkNePasImpCompteCrediteur.Checked) NePasImprimerCompteCrediteur(lstEtatDeCompte);
                    head.Title = Client.RapportClient.RapportsToString(Client.RapportClient.Rapports.etatDeCompte).ToUpper();

                    // When the range names exactly one client, that client's rows are kept even if
                    // its balance is zero. The branch is left empty on purpose, as its comment
                    // says.
                    if (!string.IsNullOrWhiteSpace(txtClientDe.Text.Trim()) && !string.IsNullOrWhiteSpace(txtClientA.Text.Trim()) && txtClientDe.Text.Trim() == txtClientA.Text.Trim())
                    {
                        // Ne pas exclure les comptes qui balancent à zéro pour un seul client
                    }
                    else
                    {
                        // For a multi-client range, rows are grouped by client, and any client
                        // whose Montant minus Paye totals exactly zero loses all its rows. For
                        // example, invoices of 500 against payments of 500 give 0, so that client
                        // is dropped.
                        foreach (var element in lstEtatDeCompte.GroupBy(c => c.IdClient))
                        {
                            if (element.ToList().Sum(c => c.Montant - c.Paye) == 0) lstEtatDeCompte.RemoveAll(c => c.IdClient == element.Key);
                        }
                    }

                    MethodesComptabilite.HandleZeroResult(lstEtatDeCompte, txtClientDe.Text, txtClientA.Text);
                    // The cycle spinner's decimal value is truncated to an int and passed to the
                    // report along with the header and rows.
                    report = new RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraEtatDeCompte(head, lstEtatDeCompte, Convert.ToInt32(numCycle.Value));
                    // Exactly one grouping band is removed. Without project grouping the project
                    // group goes; with it, the transaction-type group goes instead.
                    if (!chkGrouperParProjet.Checked) ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraEtatDeCompte)report).RemoveGroupProjet();
                    else ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraEtatDeCompte)report).RemoveGroupTypeTransaction();
                    break;
                case Client.RapportClient.Rapports.ageDesComptes:
                    // Defaults to all items, and the status line stays unset. Only the
                    // invoice-only or deposit-only radios narrow the inclusion and write a
                    // bilingual status line.
                    Client.RapportClient.InclusionAgeDesComptes inclusion = Client.RapportClient.InclusionAgeDesComptes.tous;
                    if (rdnSeulementFacturesAgesDesComptes.Checked)
                    {
                        inclusion = Client.RapportClient.InclusionAgeDesComptes.seulementFacture;
                        if (Langue.IsAnglais()) head.Statut = "Only invoices";
                        else head.Statut = "Seulement les factures";
                    }
                    else if (rdnSeulementDepotAgeDesComptes.Checked)
                    {
                        inclusion = Client.RapportClient.InclusionAgeDesComptes.seulementDepot;
                        if (Langue.IsAnglais()) head.Statut = "Only deposits";
                        else head.Statut = "Seulement les dépôts";
                    }

                    if (txtProjet.Tag != null)
                    {
                        projet = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(Convert.ToInt32(txtProjet.Tag));
                        if (projet != null)
                        {
                            head.ProjectName = Methodes.ToLowerFirstLetterCapitalize(projet.Nom);

                            // The project line is added under the status line with a newline only
                            // when a status already exists, so a lone project line has no leading
                            // blank line.
                            if (!string.IsNullOrWhiteSpace(head.Statut)) head.Statut += System.Environment.NewLine;
                            head.Statut += Langue.IsAnglais() ? projet.Nom + " project" : "Projet " + projet.Nom;
                        }
                    }

                    List<Client.RapportClient> lstAgeDesComptes = Entites.Singleton.GetInstance.GetDatabase.GetRapportClient.GetAgeDesComptes(dtpDate.Date.Date, txtClientDe.Text.Trim(), txtClientA.Text.Trim(), inclusion, trierPar, Convert.ToInt32(cmbSuccursale.SelectedValue), chkGrouperParProjet.Checked, projet == null ? 0 : projet.Id);
                    // The credit-account suppression is skipped when only deposits are requested,
                    // even if its checkbox is ticked.
                    if (inclusion != Client.RapportClient.InclusionAgeDesComptes.seulementDepot && chkNePasImpCompteCrediteur.Checked) NePasImprimerCompteCrediteur(lstAgeDesComptes);
                    head.Title = Client.RapportClient.RapportsToString(Client.RapportClient.Rapports.ageDesComptes).ToUpper();
                    RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes.Donnees d;
                    // The report's data kind follows the deposit radio alone. Both "all" and
                    // "invoices only" map to the invoice layout.
                    if (rdnSeulementDepotAgeDesComptes.Checked) d = RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes.Donnees.depot;
                    else d = RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes.Donnees.facture;
                    // The boolean argument is true exactly when sorting by salesperson. The
                    // project id is 0 when no project was resolved.
                    report = new RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes(head, lstAgeDesComptes, Convert.ToInt32(numCycle.Value), this.MdiParent, trierPar, trierPar == Client.RapportClient.TriePar.numeroVendeur, d, projet == null ? 0 : projet.Id);
                    // When the rows span zero or one distinct receivable, the per-receivable
                    // footer is removed. With two or more receivables it stays.
                    if (lstAgeDesComptes.GroupBy(c => c.IdRecevable).Count() <= 1)
                    {
                        ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes)report).RemoveReceivableFooter();
                    }

                    // Band trimming: without salesperson sorting, both the salesperson group band
                    // and its footer are removed. With salesperson sorting, the page-break
                    // checkbox either adds a page break per salesperson group or only drops the
                    // footer.
                    if (trierPar != Client.RapportClient.TriePar.numeroVendeur)
                    {
                        ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes)report).RemoveSalespersonGroupBand();
                        ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes)report).RemoveSalespersonFooter();
                    }
                    else if (trierPar == Client.RapportClient.TriePar.numeroVendeur && chkSautPageVendeur.Checked) ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes)report).PageBreakSalespersonGroup();
                    else if (trierPar == Client.RapportClient.TriePar.numeroVendeur && !chkSautPageVendeur.Checked) ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes)report).RemoveSalespersonFooter();

                    // The project header stays only when grouping by project is checked.
                    if (!chkGrouperParProjet.Checked) ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes)report).RemoveProjectHeader();
                    
                    break;
                case Client.RapportClient.Rapports.releveClient:
                    // The statement header shows the period bounds. In "as of" mode the end picker
                    // is still copied here, although only the start date is validated.
                    head.FromDate = dtpDu.Date;
                    head.ToDate = dtpAu.Date;
                    head.Title = Client.RapportClient.RapportsToString(Client.RapportClient.Rapports.releveClient).ToUpper();

                    // The statement uses its own project box. The project name is appended to the
                    // Branch line with a newline, not to Reference or Statut as the other reports
                    // do.
                    if (txtProjetFactPmtRelever.Tag != null)
                    {
                        projet = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(Convert.ToInt32(txtProjetFactPmtRelever.Tag));
                        if (projet != null)
                        {
                            head.ProjectName = Methodes.ToLowerFirstLetterCapitalize(projet.Nom);

                            if (!string.IsNullOrWhiteSpace(head.Branch)) head.Branch += System.Environment.NewLine;
                            head.Branch += Langue.IsAnglais() ? head.ProjectName + " project" : "Projet " + head.ProjectName;
                        }
                    }

                    List<Client.RapportClient> lstReleveClient;
                    // The statement has four data paths: detailed or grouped by transaction, each
                    // in period or "as of" mode. Only the detailed period path gets computed
                    // opening-balance rows.
                    if (!chkGroupeParTransaction.Checked)
                    {
                        if (rdnGenererPourUnePeriode.Checked)
                        {
                            // The statement reads its own client range boxes, not the aging range
                            // that was normalized earlier.
                            lstReleveClient = Entites.Singleton.GetInstance.GetDatabase.GetRapportClient.GetReleveClient(dtpDu.Date, dtpAu.Date, txtClientDeReleve.Text.Trim(), txtClientAReleve.Text.Trim(), Convert.ToInt32(cmbSuccursale.SelectedValue), projet == null ? 0 : projet.Id);

                            // One group per client. Each group gets a synthetic opening-balance
                            // row inserted before its first transaction.
                            var clients = lstReleveClient.GroupBy(r => r.IdClient);
                            foreach (var client in clients)
                            {
                                // The client's first row supplies the name, address, currency,
                                // language and receivable fields copied onto the opening-balance
                                // row.
                                Client.RapportClient clientSingle = client.ToList().First();

                                // The opening balance is the aging report for this single client
                                // as of the day before the period starts. It includes all items,
                                // is sorted by number, and is not grouped by project.
                                List<Client.RapportClient> avant = Entites.Singleton.GetInstance.GetDatabase.GetRapportClient.GetAgeDesComptes(dtpDu.Date.AddDays(-1), clientSingle.NumeroClient, clientSingle.NumeroClient, Client.RapportClient.InclusionAgeDesComptes.tous, Client.RapportClient.TriePar.numero, Convert.ToInt32(cmbSuccursale.SelectedValue), false);
                                // Deposit rows are flipped so their amount counts as paid and
                                // their billed amount becomes zero before the balances are summed.
                                avant.FindAll(c => c.TypeTransaction == Client.RapportClient.Type.depot).ForEach(c => { c.Paye = c.Montant; c.Montant = 0; });
                                // The carried-forward amount is the sum of the Solde values of
                                // those aging rows after the deposit flip.
                                decimal reporter = avant.Sum(c => c.Solde);

                                Client.RapportClient r = new Client.RapportClient();
                                r.AdresseClient1 = clientSingle.AdresseClient1;
                                r.AdresseClient2 = clientSingle.AdresseClient2;
                                // The opening row is dated one day before the period start, so it
                                // sorts ahead of every transaction in the period.
                                r.Date = dtpDu.Date.AddDays(-1);
                                r.Devise = clientSingle.Devise;
                                r.IdClient = clientSingle.IdClient;
                                r.IdDevise = clientSingle.IdDevise;
                                r.IdRecevable = clientSingle.IdRecevable;
                                r.LangueClient = clientSingle.LangueClient;
                                r.Montant = reporter;
                                r.NomClient = clientSingle.NomClient;
                                r.NumeroClient = clientSingle.NumeroClient;
                                r.Recevable = clientSingle.Recevable;
                                r.TypeTransaction = Client.RapportClient.Type.soldePrecedent;

                                // Find returns the client's first row in the list, and the opening
                                // row is inserted at that position, just ahead of it.
                                int index = lstReleveClient.IndexOf(lstReleveClient.Find(c => c.IdClient == clientSingle.IdClient));
                                lstReleveClient.Insert(index, r);
                            }
                        }
                        else
                        {
                            lstReleveClient = Entites.Singleton.GetInstance.GetDatabase.GetRapportClient.GetReleveClientEnDateDu(dtpDu.Date, txtClientDeReleve.Text.Trim(), txtClientAReleve.Text.Trim(), Convert.ToInt32(cmbSuccursale.SelectedValue), projet == null ? 0 : projet.Id);
                            // In "as of" mode, rows of the transaction type have their paid amount
                            // cleared before printing, and the header is flagged so the report
                            // knows it covers a single date.
                            lstReleveClient.FindAll(r => r.TypeTransaction == Client.RapportClient.Type.transaction).ForEach(r => r.Paye = 0);
                            head.GenererEnDateDu = true;
                        }
                    }
                    else
                    {
                        if (rdnGenererPourUnePeriode.Checked) lstReleveClient = Entites.Singleton.GetInstance.GetDatabase.GetRapportClient.GetReleveClientParTransaction(dtpDu.Date, dtpAu.Date, txtClientDeReleve.Text.Trim(), txtClientAReleve.Text.Trim(), Convert.ToInt32(cmbSuccursale.SelectedValue), projet == null ? 0 : projet.Id);
                        else
                        {
                            lstReleveClient = Entites.Singleton.GetInstance.GetDatabase.GetRapportClient.GetReleveClientParTransactionEnDateDu(dtpDu.Date, txtClientDeReleve.Text.Trim(), txtClientAReleve.Text.Trim(), Convert.ToInt32(cmbSuccursale.SelectedValue), projet == null ? 0 : projet.Id);
                            lstReleveClient.FindAll(r => r.TypeTransaction == Client.RapportClient.Type.transaction).ForEach(r => r.Paye = 0);
                            head.GenererEnDateDu = true;
                        }
                    }

                    // The third argument tells the statement report whether rows are grouped by
                    // transaction.
                    report = new RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraReleveClient(head, lstReleveClient, chkGroupeParTransaction.Checked);

                    // Band trimming by option. With month grouping, the month group stays and the
                    // year footer is removed. Without it, the month group is removed. If year
                    // grouping is also off, the year group is removed too, leaving neither.
                    if (!chkGrouperParMois.Checked) ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraReleveClient)report).RemoveGroupMois();
                    else ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraReleveClient)report).RemoveFooterAnnee();

                    if (!chkGrouperParMois.Checked && !chkGrouperParAnnee.Checked) ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraReleveClient)report).RemoveGroupAnnee();

                    break;
                case Client.RapportClient.Rapports.listeDesClients:
                    head.Title = Client.RapportClient.RapportsToString(Client.RapportClient.Rapports.listeDesClients).ToUpper();
                    // Reference is reset and then built one line at a time. Each new piece is
                    // prefixed with a newline only when something is already there, so the first
                    // line never starts blank.
                    head.Reference = string.Empty;
                    if (!string.IsNullOrWhiteSpace(txtClientDeListe.Text) && !string.IsNullOrWhiteSpace(txtClientAListe.Text))
                    {
                        if (Langue.IsAnglais()) head.Reference = string.Format("Customer from {0} to {1}", txtClientDeListe.Text.Trim(), txtClientAListe.Text.Trim());
                        else head.Reference = string.Format("Client de {0} à {1}", txtClientDeListe.Text.Trim(), txtClientAListe.Text.Trim());
                    }
                    
                    // Null means no active-status filter, which happens when both boxes or neither
                    // are checked. True or false is set only when exactly one box is checked, and
                    // a matching header line is added.
                    bool? actif = null;
                    if (chkActifListe.Checked && !chkInactifListe.Checked)
                    {
                        actif = true;
                        if (!string.IsNullOrWhiteSpace(head.Reference)) head.Reference += Environment.NewLine;
                        head.Reference += Langue.IsAnglais() ? "Only active" : "Seulement actif";
                    }
                    else if (!chkActifListe.Checked && chkInactifListe.Checked)
                    {
                        actif = false;
                        if (!string.IsNullOrWhiteSpace(head.Reference)) head.Reference += Environment.NewLine;
                        head.Reference += Langue.IsAnglais() ? "Only inactive" : "Seulement inactif";
                    }

                    if (!string.IsNullOrWhiteSpace(txtVendeurListe.Text))
                    {
                        // The salesperson text is resolved to a user. If nothing matches,
                        // vendeur_id stays null and no salesperson line is written.
                        Entites.Usager vendeur = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeurListe.Text.Trim());
                        if (vendeur != null)
                        {
                            vendeur_id = vendeur.Id;

                            if (!string.IsNullOrWhiteSpace(head.Reference)) head.Reference += Environment.NewLine;
                            // The salesperson line is added only when the text matches a user.
                            head.Reference += Langue.IsAnglais() ? string.Format("{0} (salesperson)", vendeur.NomComplet()) : string.Format("{0} (vendeur)", vendeur.NomComplet());
                        }
                    }

                    // A selected value of zero or less counts as no sale-type filter. A positive
                    // id adds the combo's text as a header line.
                    if (Convert.ToInt32(cmbTypeVente.SelectedValue) > 0)
                    {
                        if (!string.IsNullOrWhiteSpace(head.Reference)) head.Reference += Environment.NewLine;
                        head.Reference += Langue.IsAnglais() ? string.Format("{0} (sales type)", cmbTypeVente.Text) : string.Format("{0} (type de vente)", cmbTypeVente.Text);
                    }

                    if (Convert.ToInt32(cmbBanniere.SelectedValue) > 0)
                    {
                        if (!string.IsNullOrWhiteSpace(head.Reference)) head.Reference += Environment.NewLine;
                        head.Reference += cmbBanniere.Text;
                    }

                    // Without the contact-email option, the report lists customer headers. With
                    // it, the report lists contacts. Both calls take the same filters and sort.
                    if (!chkInclureContactCourriel.Checked)
                    {
                        List<Client> lstClientEnTete = Entites.Singleton.GetInstance.GetDatabase.GetRapportClient.GetLstClients(txtClientDeListe.Text.Trim(), txtClientAListe.Text.Trim(), actif, vendeur_id, Convert.ToInt32(cmbTypeDeClient.SelectedValue), Convert.ToInt32(cmbTypeVente.SelectedValue), Convert.ToInt32(cmbBanniere.SelectedValue), trierPar);

                        report = new RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraListeClients(head, lstClientEnTete, trierPar);
                    }
                    else
                    {
                        List<Client> lstContact = Entites.Singleton.GetInstance.GetDatabase.GetRapportClient.GetLstContacts(txtClientDeListe.Text.Trim(), txtClientAListe.Text.Trim(), actif, vendeur_id, Convert.ToInt32(cmbTypeDeClient.SelectedValue), Convert.ToInt32(cmbTypeVente.SelectedValue), Convert.ToInt32(cmbBanniere.SelectedValue), trierPar);

                        report = new RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraListeContacts(head, lstContact, trierPar);
                    }

                    break;
                case Client.RapportClient.Rapports.listeDesFactures:
                    head.FromDate = dtpDu.Date;
                    head.ToDate = dtpAu.Date;
                    head.Title = Client.RapportClient.RapportsToString(Client.RapportClient.Rapports.listeDesFactures).ToUpper();
                    head.Reference = string.Empty;
                    // Both client bounds must be filled in for the range line to appear. One-sided
                    // ranges are passed to the data call without a header line.
                    if (!string.IsNullOrWhiteSpace(txtClientDeReleve.Text) && !string.IsNullOrWhiteSpace(txtClientAReleve.Text))
                    {
                        if (Langue.IsAnglais()) head.Reference = string.Format("Customer from {0} to {1}", txtClientDeReleve.Text.Trim(), txtClientAReleve.Text.Trim());
                        else head.Reference = string.Format("Client de {0} à {1}", txtClientDeReleve.Text.Trim(), txtClientAReleve.Text.Trim());
                    }

                    // The invoices-only or credits-only line appears only when exactly one of the
                    // two boxes is checked.
                    if (chkFactures.Checked && !chkCredits.Checked)
                    {
                        if (!string.IsNullOrWhiteSpace(head.Reference)) head.Reference += Environment.NewLine;
                        head.Reference += Langue.IsAnglais() ? "Only invoices" : "Seulement factures";
                    }
                    else if (!chkFactures.Checked && chkCredits.Checked)
                    {
                        if (!string.IsNullOrWhiteSpace(head.Reference)) head.Reference += Environment.NewLine;
                        head.Reference += Langue.IsAnglais() ? "Only credits" : "Seulement crédits";
                    }

                    if (!string.IsNullOrWhiteSpace(txtVendeurReleve.Text))
                    {
                        Entites.Usager vendeur = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeurReleve.Text.Trim());
                        if (vendeur != null)
                        {
                            vendeur_id = vendeur.Id;

                            if (!string.IsNullOrWhiteSpace(head.Reference)) head.Reference += Environment.NewLine;
                            head.Reference += Langue.IsAnglais() ? string.Format("{0} (salesperson)", vendeur.NomComplet()) : string.Format("{0} (vendeur)", vendeur.NomComplet());
                        }
                    }

                    // The branch name is always appended to Reference, after the range, type and
                    // salesperson lines and before any project line.
                    if (!string.IsNullOrWhiteSpace(head.Reference)) head.Reference += Environment.NewLine;
                    head.Reference += cmbSuccursale.Text;

                    if (txtProjetFactPmtRelever.Tag != null)
                    {
                        projet = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(Convert.ToInt32(txtProjetFactPmtRelever.Tag));
                        if (projet != null)
                        {
                            head.ProjectName = Methodes.ToLowerFirstLetterCapitalize(projet.Nom);

                            if (!string.IsNullOrWhiteSpace(head.Reference)) head.Reference += System.Environment.NewLine;
                            head.Reference += Langue.IsAnglais() ? projet.Nom + " project" : "Projet " + projet.Nom;
                        }
                    }

                    List<Client.TransfertClient.Inscription> lstFactures;
                    // Period mode passes the exclude-paid option. The "as of" call takes no such
                    // argument and flags the header as an as-of report instead.
                    if (rdnGenererPourUnePeriode.Checked) lstFactures = Entites.Singleton.GetInstance.GetDatabase.GetRapportClient.GetLstFactures(dtpDu.Date, dtpAu.Date, txtClientDeReleve.Text.Trim(), txtClientAReleve.Text.Trim(), chkFactures.Checked, chkCredits.Checked, vendeur_id, chkExclureFacturesPayees.Checked, Convert.ToInt32(cmbSuccursale.SelectedValue), chkExclureFacturesTaxees.Checked, projet == null ? 0 : projet.Id, chkExclureInscriptions.Checked, chkSeulementInscriptions.Checked);
                    else
                    {
                        lstFactures = Entites.Singleton.GetInstance.GetDatabase.GetRapportClient.GetLstFacturesEnDateDu(dtpDu.Date, txtClientDeReleve.Text.Trim(), txtClientAReleve.Text.Trim(), chkFactures.Checked, chkCredits.Checked, vendeur_id, Convert.ToInt32(cmbSuccursale.SelectedValue), chkExclureFacturesTaxees.Checked, projet == null ? 0 : projet.Id, chkExclureInscriptions.Checked, chkSeulementInscriptions.Checked);
                        head.GenererEnDateDu = true;
                    }

                    report = new RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraListeFacture(head, lstFactures, false);
                    // The tax grouping band is removed unless grouping by province is checked.
                    if (!chkGrouperParProvince.Checked) ((RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraListeFacture)report).RemoveTaxGrouping();
                    break;
                case Client.RapportClient.Rapports.listeDesPaiements:
                    head.FromDate = dtpDu.Date;
                    head.ToDate = dtpAu.Date;
                    head.Title = Client.RapportClient.RapportsToString(Client.RapportClient.Rapports.listeDesPaiements).ToUpper();
                    head.Reference = string.Empty;
                    if (!string.IsNullOrWhiteSpace(txtClientDeReleve.Text) && !string.IsNullOrWhiteSpace(txtClientAReleve.Text))
                    {
                        if (Langue.IsAnglais()) head.Reference = string.Format("Customer from {0} to {1}", txtClientDeReleve.Text.Trim(), txtClientAReleve.Text.Trim());
                        else head.Reference = string.Format("Client de {0} à {1}", txtClientDeReleve.Text.Trim(), txtClientAReleve.Text.Trim());
                    }

                    // A line listing the checked payment kinds is built only when at least one
                    // kind is checked.
                    if (chkDepot.Checked || chkPaiement.Checked || chkRemboursement.Checked || chkEchantillon.Checked || chkPmtAnnule.Checked)
                    {
                        if (!string.IsNullOrWhiteSpace(head.Reference)) head.Reference += System.Environment.NewLine;

                        // Kinds are always listed in a fixed order: deposit, payment, refund,
                        // cancelled, then sample. The first one found is written bare, and each
                        // later one is prefixed with ", ". For example, with payment and sample
                        // checked the line reads "<payment>, Sample" (or "Échantillon" in French).
                        string detailModePmt = string.Empty;
                        if (chkDepot.Checked) detailModePmt = Entites.Transaction.Paiement.TypeToString(Entites.Transaction.Paiement.Type.depot);
                        if (chkPaiement.Checked && string.IsNullOrWhiteSpace(detailModePmt)) detailModePmt += Entites.Transaction.Paiement.TypeToString(Entites.Transaction.Paiement.Type.paiement);
                        else if (chkPaiement.Checked && !string.IsNullOrWhiteSpace(detailModePmt)) detailModePmt += string.Format(", {0}", Entites.Transaction.Paiement.TypeToString(Entites.Transaction.Paiement.Type.paiement));
                        if (chkRemboursement.Checked && string.IsNullOrWhiteSpace(detailModePmt)) detailModePmt += Entites.Transaction.Paiement.TypeToString(Entites.Transaction.Paiement.Type.remboursement);
                        else if (chkRemboursement.Checked && !string.IsNullOrWhiteSpace(detailModePmt)) detailModePmt += string.Format(", {0}", Entites.Transaction.Paiement.TypeToString(Entites.Transaction.Paiement.Type.remboursement));
                        if (chkPmtAnnule.Checked && string.IsNullOrWhiteSpace(detailModePmt)) detailModePmt += Entites.Transaction.Paiement.TypeToString(Entites.Transaction.Paiement.Type.annule);
                        else if (chkPmtAnnule.Checked && !string.IsNullOrWhiteSpace(detailModePmt)) detailModePmt += string.Format(", {0}", Entites.Transaction.Paiement.TypeToString(Entites.Transaction.Paiement.Type.annule));

                        if (chkEchantillon.Checked && string.IsNullOrWhiteSpace(detailModePmt)) detailModePmt += Langue.IsAnglais() ? "Sample" : "Échantillon";
                        else if (chkEchantillon.Checked && !string.IsNullOrWhiteSpace(detailModePmt)) detailModePmt += string.Format(", {0}", Langue.IsAnglais() ? "Sample" : "Échantillon");

                        head.Reference += detailModePmt;
                    }

                    int? idModePmt = null;
                    // The payment-mode combo counts as a filter only when its value is positive.
                    // Otherwise idModePmt stays null and all modes are included.
                    if (Convert.ToInt32(cmbModePaiement.SelectedValue) > 0) idModePmt = Convert.ToInt32(cmbModePaiement.SelectedValue);
                    if (idModePmt.HasValue)
                    {
                        // The selected item is cast to ModePaiement only to read its name for the
                        // "Only …" line.
                        ModePaiement modePmt = (ModePaiement)cmbModePaiement.SelectedItem;

                        if (!string.IsNullOrWhiteSpace(head.Reference)) head.Reference += Environment.NewLine;
                        head.Reference += Langue.IsAnglais() ? string.Format("Only {0}", modePmt.Nom) : string.Format("Seulement {0}", modePmt.Nom);
                    }

                    if (!string.IsNullOrWhiteSpace(head.Reference)) head.Reference += Environment.NewLine;
                    head.Reference += cmbSuccursale.Text;

                    if (txtProjetFactPmtRelever.Tag != null)
                    {
                        projet = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(Convert.ToInt32(txtProjetFactPmtRelever.Tag));
                        if (projet != null)
                        {
                            head.ProjectName = Methodes.ToLowerFirstLetterCapitalize(projet.Nom);

                            if (!string.IsNullOrWhiteSpace(head.Reference)) head.Reference += System.Environment.NewLine;
                            head.Reference += Langue.IsAnglais() ? projet.Nom + " project" : "Projet " + projet.Nom;
                        }
                    }

                    // The payment list always passes both period pickers, the payment-kind
                    // checkboxes and the optional mode id. There is no separate "as of" call.
                    List<Client.TransfertClient.Paiement> lstPaiements = Entites.Singleton.GetInstance.GetDatabase.GetRapportClient.GetLstPaiements(dtpDu.Date, dtpAu.Date, txtClientDeReleve.Text.Trim(), txtClientAReleve.Text.Trim(), idModePmt, chkDepot.Checked, chkPaiement.Checked, chkRemboursement.Checked, chkPmtAnnule.Checked, chkEchantillon.Checked, Convert.ToInt32(cmbSuccursale.SelectedValue), projet == null ? 0 : projet.Id);

                    report = new RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraListePaiement(head, lstPaiements);
                    ((RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraListePaiement)report).RemoveGroupByDate();
                    break;
                case Client.RapportClient.Rapports.appelsService:

                    // If an end date is entered and it is before the start, the end picker is
                    // moved up to the start date. For example, start on the 10th and end on the
                    // 5th becomes start and end both on the 10th.
                    if (!string.IsNullOrWhiteSpace(dteDateAu.txtDate.Text) && dteDateDu.Date > dteDateAu.Date) dteDateAu.Date = dteDateDu.Date;
                    Cursor = Cursors.AppStarting;

                    // Each status radio is tested in turn and the last checked one wins. The
                    // default is open. "All" leaves the status filter string empty further down.
                    ImpRapport.StatutAppelService statut = ImpRapport.StatutAppelService.Ouvert;
                    if (radOuvert.Checked)
                    { statut = ImpRapport.StatutAppelService.Ouvert; }
                    if (radFerme.Checked)
                    { statut = ImpRapport.StatutAppelService.Ferme; }
                    if (radEnAttente.Checked)
                    { statut = ImpRapport.StatutAppelService.EnAttente; }
                    if (radTous.Checked)
                    { statut = ImpRapport.StatutAppelService.Tous; }

                    int fournisseurService = 0;
                    Fournisseur fournisseurUn = null;
                    // The service provider is looked up by the typed number. Only its internal id
                    // goes into the query, and the found record later supplies the header's
                    // display name.
                    if (!string.IsNullOrWhiteSpace(txtFournisseurService.Text))
                    {
                        fournisseurUn = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseurService.Text);
                        if (fournisseurUn != null) fournisseurService = fournisseurUn.IdFournisseur;
                    }

                    int typeEntite = 0;
                    // The call type filter applies only when the combo's item text is not empty.
                    // The item is then cast to TypeEntite for its id, and 0 means no filter.
                    if (cbTypeAppel.SelectedItem.ToString() != "") typeEntite = ((Entites.TypeEntite)cbTypeAppel.SelectedItem).Id;

                    // Year 1 marks an absent date bound. Only a non-blank picker replaces it, and
                    // the date clauses below are added only for a real value.
                    DateTime du = new DateTime(1, 1, 1);
                    DateTime au = new DateTime(1, 1, 1);
                    if (!string.IsNullOrWhiteSpace(dteDateDu.txtDate.Text)) du = dteDateDu.Date;
                    if (!string.IsNullOrWhiteSpace(dteDateAu.txtDate.Text)) au = dteDateAu.Date;

                    int idSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);

                    if (txtProjetAS.Tag != null)
                    {
                        projet = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(Convert.ToInt32(txtProjetAS.Tag));
                        if (projet != null) head.ProjectName = Methodes.ToLowerFirstLetterCapitalize(projet.Nom);
                    }

                    List<Rapports.AppelService.AppelService> liste = new List<Rapports.AppelService.AppelService>();

                    // Column aliases match the AppelService property names so Dapper can map each
                    // row. The Client column uses the name alone when type_client is 1, otherwise
                    // first and last name, then appends the delivery name and address lines after
                    // " / ".
                    string requete = "SELECT ap.numero Numero, ap.dateouverture DateOuverture, concat(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ' / ', ap.livraisonnom, ' ', ap.livraisonadresse1, ' ', ap.livraisonadresse2, ' ', ap.livraisonadresse3) Client, ifnull(fs.nom_affichage, '') FournisseurService, ifnull(f.nom, '') Fournisseur, ap.description Commentaire, ap.statut Statut FROM appelservice as ap join client_s as c on c.numero = ap.client ";
                    

                    // The transactions join is added only for a branch or project filter. Its
                    // conditions go in the join's ON clause, so calls with no matching transaction
                    // drop out of the result.
                    if (idSuccursale > 0 || projet != null)
                    {
                        requete += "join transactions as t on t.reference = ap.reference ";
                        if (idSuccursale > 0) requete += "and t.idsuccursale = @idSucc ";
                        if (projet != null) requete += "and t.idprojet_contracteur = @idProj ";
                    }

                    // Left joins keep calls that have no service provider or supplier, and ifnull
                    // turns those names into empty strings. The "ap.Id > 0" condition gives each
                    // optional filter a WHERE clause to append to with " and ...".
                    requete += "left join fournisseur_s as fs on fs.idfournisseur = ap.fournisseurservice left join fournisseur_s as f on f.numero = ap.fournisseur where ap.Id > 0";

                    string ordre = " order by ap.numero;";

                    string strDates = "";
                    string strfournisseurService = "";
                    string strEtat = "";
                    string strClient = "";
                    string strTypeEntite = "";
                    string strfournisseur = string.Empty;

                    // Provider and call-type ids are integers appended directly to the SQL. The
                    // client, supplier and date values go through named parameters.
                    if (fournisseurService > 0)
                    {
                        strfournisseurService = " and ap.fournisseurService = " + fournisseurService;
                    }

                    if (!string.IsNullOrWhiteSpace(txtClient.Text))
                    {
                        strClient = " and ap.client like @client";
                    }

                    if (typeEntite != 0)
                    {
                        strTypeEntite = " and ap.typeAppel = " + typeEntite;
                    }

                    if (!string.IsNullOrWhiteSpace(txtFournisseur.Text)) strfournisseur = " and ap.fournisseur = @fournisseur";

                    // Only the date part of the opening timestamp is compared, so both bounds
                    // include their whole day.
                    if (du != new DateTime(1, 1, 1)) strDates = " and date(ap.dateOuverture) >= date(@du)";
                    if (au != new DateTime(1, 1, 1)) strDates += " and date(ap.dateOuverture) <= date(@au)";

                    // Status codes in the query: open is 0, pending is 1 and closed is 2. "All"
                    // matches none of these tests and adds no condition.
                    if (statut == ImpRapport.StatutAppelService.Ouvert)
                    {
                        strEtat = " and (ap.statut = 0)";
                    }
                    if (statut == ImpRapport.StatutAppelService.EnAttente)
                    {
                        strEtat = " and (ap.statut = 1)";
                    }
                    if (statut == ImpRapport.StatutAppelService.Ferme)
                    {
                        strEtat = " and (ap.statut = 2)";
                    }

                    // Filters are appended in a fixed order after the base query, and the ORDER BY
                    // clause always comes last.
                    requete = requete + strClient + strTypeEntite + strfournisseurService + strfournisseur + strEtat + strDates + ordre;

                    head.Title = Client.RapportClient.RapportsToString(Client.RapportClient.Rapports.appelsService).ToUpper();
                    head.FromDate = null;
                    if (!string.IsNullOrWhiteSpace(dteDateDu.txtDate.Text) && dteDateDu.Date.Date != new DateTime(1, 1, 1).Date) head.FromDate = dteDateDu.Date;
                    if (!string.IsNullOrWhiteSpace(dteDateAu.txtDate.Text) && dteDateAu.Date.Date != new DateTime(1, 1, 1).Date) head.ToDate = dteDateAu.Date;
                    if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                    {
                        Fournisseur f = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
                        if (f != null) head.Supplier = f.Nom;
                    }
                    
                    
                    // The status line is written for open, closed or pending. "All" leaves it
                    // unset.
                    if (radOuvert.Checked) head.Statut = Langue.IsAnglais() ? "Open" : "Ouvert";
                    else if (radFerme.Checked) head.Statut = Langue.IsAnglais() ? "Closed" : "Fermé";                    
                    else if (radEnAttente.Checked) head.Statut = Langue.IsAnglais() ? "Pending" : "En attente";                    

                    if (!string.IsNullOrWhiteSpace(txtClient.Text))
                    {
                        Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
                        // The customer name on the header is the company name for companies,
                        // otherwise first name plus last name.
                        if (client != null) head.Customer = client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
                    }

                    if (typeEntite > 0)
                    {
                        Entites.TypeEntite t = Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetEntiteParId(typeEntite);
                        if (t != null) head.Installation = Langue.IsAnglais() ? t.DescriptionAn : t.DescriptionFr;
                    }
                    
                    if (fournisseurUn != null) head.ServiceProvider = fournisseurUn.NomAffichage;
                    // This writes the raw project name over the capitalized form set when the
                    // project was resolved above.
                    if (projet != null) head.ProjectName = projet.Nom;
                    
                    // The connection is opened from a pooled connection string and disposed when
                    // the using block ends.
                    using (IDbConnection cnn = new MySqlConnector.MySqlConnection(Util.GetConnectionString(pooling: true)))
                    {
                        var p = new DynamicParameters();
                        // Each parameter is added under the same test that put its placeholder
                        // into the query, which keeps the SQL and its parameter set in step.
                        // Changing either test means changing the other to match.
                        if (!string.IsNullOrWhiteSpace(dteDateDu.txtDate.Text) && dteDateDu.Date.Date != new DateTime(1, 1, 1).Date) p.Add("@du", dteDateDu.Date, System.Data.DbType.Date, System.Data.ParameterDirection.Input);
                        if (!string.IsNullOrWhiteSpace(dteDateAu.txtDate.Text) && dteDateAu.Date.Date != new DateTime(1, 1, 1).Date) p.Add("@au", dteDateAu.Date, System.Data.DbType.Date, System.Data.ParameterDirection.Input);
                        if (idSuccursale > 0) p.Add("@idSucc", idSuccursale, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);
                        if (projet != null) p.Add("@idProj", projet.Id, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);
                        if (!string.IsNullOrWhiteSpace(txtClient.Text)) p.Add("@client", txtClient.Text.Trim(), System.Data.DbType.String, System.Data.ParameterDirection.Input);
                        if (!string.IsNullOrWhiteSpace(txtFournisseur.Text)) p.Add("@fournisseur", txtFournisseur.Text.Trim(), System.Data.DbType.String, System.Data.ParameterDirection.Input);
                        if (cnn.State == ConnectionState.Closed) cnn.Open();
                        // The cast to List works because Dapper's default buffered Query returns
                        // its results as a List.
                        liste = (List<Rapports.AppelService.AppelService>)cnn.Query<Rapports.AppelService.AppelService>(requete, p);
                    }
                    report = new Rapports.AppelService.XtraAppelService(head, liste);
                    
                    break;
                // The contractual holdback report uses the main project box, the single date and
                // the aging client range. It reuses the aging report class with the retention data
                // kind.
                case Client.RapportClient.Rapports.retenueContractuelle:
                    if (txtProjet.Tag != null)
                    {
                        projet = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(Convert.ToInt32(txtProjet.Tag));
                        if (projet != null)
                        {
                            head.ProjectName = Methodes.ToLowerFirstLetterCapitalize(projet.Nom);

                            if (!string.IsNullOrWhiteSpace(head.Statut)) head.Statut += System.Environment.NewLine;
                            head.Statut += Langue.IsAnglais() ? projet.Nom + " project" : "Projet " + projet.Nom;
                        }
                    }

                    List<Client.RapportClient> lstRetenue = Entites.Singleton.GetInstance.GetDatabase.GetRapportClient.GetRetenueContractuelle(dtpDate.Date.Date, txtClientDe.Text.Trim(), txtClientA.Text.Trim(), trierPar, Convert.ToInt32(cmbSuccursale.SelectedValue), chkGrouperParProjet.Checked, projet == null ? 0 : projet.Id);
                    head.Title = Client.RapportClient.RapportsToString(Client.RapportClient.Rapports.retenueContractuelle).ToUpper();
                    report = new RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes(head, lstRetenue, Convert.ToInt32(numCycle.Value), this.MdiParent, trierPar, trierPar == Client.RapportClient.TriePar.numeroVendeur, RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes.Donnees.retenue, projet == null ? 0 : projet.Id);
                    // The same band trimming as the aging report: the receivable footer goes when
                    // there is at most one receivable, the salesperson bands follow the sort and
                    // page-break options, and the project header stays only with project grouping.
                    if (lstRetenue.GroupBy(c => c.IdRecevable).Count() <= 1)
                    {
                        ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes)report).RemoveReceivableFooter();
                    }
                    if (trierPar != Client.RapportClient.TriePar.numeroVendeur)
                    {
                        ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes)report).RemoveSalespersonGroupBand();
                        ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes)report).RemoveSalespersonFooter();
                    }
                    else if (trierPar == Client.RapportClient.TriePar.numeroVendeur && chkSautPageVendeur.Checked) ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes)report).PageBreakSalespersonGroup();
                    else if (trierPar == Client.RapportClient.TriePar.numeroVendeur && !chkSautPageVendeur.Checked) ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes)report).RemoveSalespersonFooter();

                    if (!chkGrouperParProjet.Checked) ((RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAgeDesComptes)report).RemoveProjectHeader();
                    break;
            }

            // CreateDocument builds the pages before the report goes to a new print form. That
            // form is shown modelessly, so this handler returns right away.
            if (report != null)
            {
                report.CreateDocument();
                frmPrint fp = new frmPrint(report);
                fp.Show();
            }

            // The cursor is restored only when the method reaches its end normally.
            Cursor = Cursors.Default;
        }

        #endregion
    }
}
