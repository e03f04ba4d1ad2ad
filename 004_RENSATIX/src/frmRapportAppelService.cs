/*
 * Collects the filters for a service-call report: status, an opening-date range, a service
 * provider, a customer, a supplier and a call type. Each search button opens a dialog, writes the
 * chosen number into its text box and then calls that box's Validating handler directly, which
 * looks the number up and shows the name in the label beside it. btnOK_Click looks the same
 * records up again by number and builds a MySQL query by appending one clause per filter. It fills
 * a report header with readable filter values, runs the query through Dapper and shows the
 * resulting XtraAppelService document in a frmPrint window.
 */
using Dapper;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Rapports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MySqlConnector;
using RENSATIX.Comptabilite;
using System.Data;
using System.Linq;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmRapportAppelService : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        public RENSATIX.Comptabilite.Client clientSelectionne;

        public frmRapportAppelService()
        {
            // InitializeComponent must run first, because every later step reads or changes the
            // designer's controls.
            InitializeComponent();

            EvenementControle Evenement = new EvenementControle(this);

            Evenement.ActiverEntree(new Control[]
                {
                    txtFournisseurService,
                    txtClient,
                    dteDateAu.txtDate,
                    dteDateDu.txtDate,
                    cbTypeAppel,
                    txtFournisseur
                });

            // The blank first entry is the "no call type" choice; btnOK_Click reads an empty
            // string as no filter and casts any other item to TypeEntite.
            cbTypeAppel.Items.Add("");
            cbTypeAppel.Items.AddRange(Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.AppelService,null,null,true).ToArray());
            cbTypeAppel.Text = "";

            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Clearing the date text matters because btnOK_Click decides whether a date bound applies
        /// from whether the text box is blank, not from the Date value.
        /// </summary>
        private void Chargement()
        {
            dteDateAu.txtDate.ResetText();
            dteDateDu.txtDate.ResetText();
        }

        /// <summary>
        /// Only the English case changes captions; otherwise the texts set in the designer stay as
        /// they are.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Service calls report";

                label1.Text = "From";
                label2.Text = "To";
                label9.Text = "Service provider";
                label3.Text = "Customer";
                label5.Text = "Supplier";
                label4.Text = "Service type";
                gbFormat.Text = "Status";
                btnAnnuler.Text = "Cancel";
            }
        }

        /// <summary>
        /// Only the first provider in LstFournSelectionne is used. Handlers called with null
        /// arguments work because the Validating handlers in this form never read sender or e.
        /// </summary>
        private void btnRechercheFournisseurService_Click(object sender, EventArgs e)
        {
            frmRechercheFournService2 frmRechercheFourn = new frmRechercheFournService2(false, dteDateDu.Date, false, frmRechercheFournService2.AppelerPar.autre);
            frmRechercheFourn.ShowDialog();

            if (frmRechercheFourn.LstFournSelectionne != null)
            {
                if (frmRechercheFourn.LstFournSelectionne.Count > 0)
                {
                    Comptabilite.Fournisseur FournSelectionne = frmRechercheFourn.LstFournSelectionne[0];

                    if (FournSelectionne != null)
                    {
                        txtFournisseurService.Text = FournSelectionne.Numero;
                        txtFournisseurService_Validating(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// The label is cleared first, so a blank or unknown number leaves it empty. An unknown
        /// number stays in the text box; btnOK_Click then finds no provider, IdFournisseur stays 0,
        /// and no provider filter is applied. NomAffichage is shown unless it is blank or
        /// whitespace, in which case Nom is used.
        /// </summary>
        private void txtFournisseurService_Validating(object sender, CancelEventArgs e)
        {
            lblNomFournisseurService.Text = "";

            if (txtFournisseurService.Text != "")
            {
                Fournisseur FournisseurTrouve = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseurService.Text.Trim());
                if (FournisseurTrouve != null)
                {
                    lblNomFournisseurService.Text = !string.IsNullOrWhiteSpace(FournisseurTrouve.NomAffichage) ? FournisseurTrouve.NomAffichage : FournisseurTrouve.Nom;
                }
            }
        }

        private void btnRechercheClient_Click(object sender, EventArgs e)
        {
            var frmRechercheClient = new frmRechercheClient(false, true);
            frmRechercheClient.ShowDialog();
            if (frmRechercheClient.ClientSelectionne != null)
            {
                txtClient.Text = frmRechercheClient.ClientSelectionne.Numero;
                txtClient_Validating(null, null);
            }
        }

        /// <summary>
        /// An unknown number clears both the box and the label, so a client filter only reaches the
        /// query for a number that was found. For non-company clients a null Prenom concatenates as
        /// an empty string, so " Nom" trims to "Nom".
        /// </summary>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            var Client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text);
            if (Client != null)
            {
                if (Client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie)
                {
                    lblClient.Text = Client.Nom.Trim();
                }
                else
                {
                    lblClient.Text = (Client.Prenom + " " + Client.Nom).Trim();
                }
            }
            else
            {
                txtClient.Text = "";
                lblClient.Text = "";
            }
        }

        /// <summary>
        /// If an end date is entered and the start is later, the end is moved to the start, so the
        /// range becomes that single day.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(dteDateAu.txtDate.Text) && dteDateDu.Date > dteDateAu.Date)
            {
                dteDateAu.Date = dteDateDu.Date;
            }

            // Ouvert is the fallback; the radios share gbFormat, so at most one of the checks
            // below is true.
            ImpRapport.StatutAppelService Statut = ImpRapport.StatutAppelService.Ouvert;
            if (radOuvert.Checked) { Statut = ImpRapport.StatutAppelService.Ouvert; }
            if (radFerme.Checked) { Statut = ImpRapport.StatutAppelService.Ferme; }
            if (radEnAttente.Checked) { Statut = ImpRapport.StatutAppelService.EnAttente; }
            if (radTous.Checked) { Statut = ImpRapport.StatutAppelService.Tous; }

            // 0 means no provider filter; FournisseurService is kept so the header can show the
            // provider's name.
            int IdFournisseur = 0;
            Fournisseur FournisseurService = null;
            if (!string.IsNullOrWhiteSpace(txtFournisseurService.Text))
            {
                FournisseurService = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseurService.Text);
                if(FournisseurService != null)
                    IdFournisseur = FournisseurService.IdFournisseur;
            }

            int IdTypeAppel = 0;
            if (cbTypeAppel.SelectedItem.ToString() != "")
                IdTypeAppel = ((TypeEntite)cbTypeAppel.SelectedItem).Id;

            // DateTime(1, 1, 1) is DateTime.MinValue and acts as the "no bound" marker whenever
            // the date box text is blank.
            DateTime Du = new DateTime(1, 1, 1);
            DateTime Au = new DateTime(1, 1, 1);
            if (!string.IsNullOrWhiteSpace(dteDateDu.txtDate.Text)) Du = dteDateDu.Date;
            if (!string.IsNullOrWhiteSpace(dteDateAu.txtDate.Text)) Au = dteDateAu.Date;
            // AppStarting stays in place while the query runs and the document is built, and is
            // reset after CreateDocument.
            Cursor = Cursors.AppStarting;
            List<Rapports.AppelService.AppelService> Lst = new List<Rapports.AppelService.AppelService>();
            // The Client column is the customer name (type_client 1 gives nom only, others give
            // prenom and nom), then " / " and the delivery name and address lines. The inner join
            // on client_s drops calls whose client number has no match. The left joins keep calls
            // without providers, and ifnull turns their names into ''. Dapper maps columns to
            // properties by name, so the aliases must match AppelService. "ap.Id > 0" lets every
            // filter begin with " and".
            string sql = @"SELECT 
                            ap.numero Numero, 
                            ap.dateouverture DateOuverture, 
                            concat(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ' / ', ap.livraisonnom, ' ', ap.livraisonadresse1, ' ', ap.livraisonadresse2, ' ', ap.livraisonadresse3) Client, 
                            ifnull(fs.nom_affichage, '') FournisseurService,
                            ifnull(f.nom, '') Fournisseur,
                            ap.description Commentaire, 
                            ap.statut Statut
                            FROM appelService as ap 
                            join client_s as c on c.numero = ap.client 
                            left join fournisseur_s as fs on fs.idfournisseur = ap.fournisseurservice 
                            left join fournisseur_s as f on f.numero = ap.fournisseur
                            where ap.Id > 0";
            // Each clause stays empty unless its filter is set; they are joined in a fixed order,
            // with ORDER BY last.
            string ClauseOrderBy = " order by ap.numero;";
            string ClauseTriDateDA = "";
            string ClauseTriFourn = "";
            string ClauseTriStatut = "";
            string ClauseTriClient = "";
            string ClauseTriInstallation = "";
            string ClauseTriFournisseur = string.Empty;

            // Numeric ids are inlined as text, while the customer and supplier numbers typed by
            // the user go through parameters.
            if (IdFournisseur > 0)
            {
                ClauseTriFourn = " and ap.fournisseurService = " + IdFournisseur.ToString();
            }

            if (!string.IsNullOrWhiteSpace(txtClient.Text))
            {
                // No % is added to the value, so LIKE acts as an exact match unless the number
                // itself contains % or _.
                ClauseTriClient = " and ap.client like @client";
            }

            if (IdTypeAppel != 0)
            {
                ClauseTriInstallation = " and ap.typeAppel = " + IdTypeAppel.ToString();
            }

            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                ClauseTriFournisseur = " and ap.fournisseur = @fournisseur";

            // Both sides are compared with date(), so the time of day is ignored and both bounds
            // are inclusive.
            if (Du != new DateTime(1, 1, 1))
                ClauseTriDateDA = $" and date(ap.dateOuverture) >= date(@du)";
            if (Au != new DateTime(1, 1, 1))
                ClauseTriDateDA += $" and date(ap.dateOuverture) <= date(@au)";
            // Status codes are 0 open, 1 pending and 2 closed; Tous adds no status clause.
            if (Statut == ImpRapport.StatutAppelService.Ouvert)
            {
                ClauseTriStatut = " and (ap.statut = 0)";
            }

            if (Statut == ImpRapport.StatutAppelService.EnAttente)
            {
                ClauseTriStatut = " and (ap.statut = 1)";
            }

            if (Statut == ImpRapport.StatutAppelService.Ferme)
            {
                ClauseTriStatut = " and (ap.statut = 2)";
            }

            sql = sql + ClauseTriClient + ClauseTriInstallation + ClauseTriFourn + ClauseTriFournisseur + ClauseTriStatut + ClauseTriDateDA + ClauseOrderBy;

            // FromDate and ToDate are set under the same tests that add @du and @au below. Tous
            // leaves Statut unset.
            InfoCompagnie Compagnie = new InfoCompagnie(null, null, true);
            ReportHeader rptHeader = new ReportHeader();
            rptHeader.Company = Compagnie.Nom;
            if (!string.IsNullOrWhiteSpace(dteDateDu.txtDate.Text) && dteDateDu.Date.Date != new DateTime(1, 1, 1).Date)
                rptHeader.FromDate = dteDateDu.Date;
            if (!string.IsNullOrWhiteSpace(dteDateAu.txtDate.Text) && dteDateAu.Date.Date != new DateTime(1, 1, 1).Date)
                rptHeader.ToDate = dteDateAu.Date;
            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
            {
                Fournisseur Frn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
                if (Frn != null)
                    rptHeader.Supplier = Frn.Nom;
            }

            if (radOuvert.Checked)
                rptHeader.Statut = Langue.IsAnglais() ? "In progress" : "En cours";
            else if (radFerme.Checked)
                rptHeader.Statut = Langue.IsAnglais() ? "Closed" : "Fermé";
            else if (radEnAttente.Checked)
                rptHeader.Statut = Langue.IsAnglais() ? "Pending" : "En attente";

            if (!string.IsNullOrWhiteSpace(txtClient.Text))
            {
                // The customer name follows the rule used in txtClient_Validating, without
                // trimming.
                Client Cli = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
                if(Cli != null)
                    rptHeader.Customer = Cli.TypeDeClient == Client.TypeClient.compagnie ? Cli.Nom : Cli.Prenom + " " + Cli.Nom;
            }

            if (IdTypeAppel > 0)
            {
                TypeEntite TpServ = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetEntiteParId(IdTypeAppel);
                if (TpServ != null)
                    rptHeader.Installation = Langue.IsAnglais() ? TpServ.DescriptionAn : TpServ.DescriptionFr;
            }

            if (FournisseurService != null) rptHeader.ServiceProvider = !string.IsNullOrWhiteSpace(FournisseurService.NomAffichage) ? FournisseurService.NomAffichage : FournisseurService.Nom;
            if (Langue.IsAnglais())
                rptHeader.Title = "SERVICE CALL REPORT";
            else
                rptHeader.Title = "RAPPORT DES APPELS DE SERVICE";

            // Each @name referenced in sql must be added to param under the same condition as its
            // clause; otherwise the command fails.
            using (IDbConnection DbConnection = new MySqlConnection(Util.GetConnectionString()))
            {
                DynamicParameters param = new DynamicParameters();
                if (!string.IsNullOrWhiteSpace(dteDateDu.txtDate.Text) && dteDateDu.Date.Date != new DateTime(1, 1, 1).Date)
                    param.Add("@du", dteDateDu.Date, DbType.Date, ParameterDirection.Input);
                if (!string.IsNullOrWhiteSpace(dteDateAu.txtDate.Text) && dteDateAu.Date.Date != new DateTime(1, 1, 1).Date)
                    param.Add("@au", dteDateAu.Date, DbType.Date, ParameterDirection.Input);
                if (!string.IsNullOrWhiteSpace(txtClient.Text))
                    param.Add("@client", txtClient.Text.Trim(), DbType.String, ParameterDirection.Input);
                if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                    param.Add("@fournisseur", txtFournisseur.Text.Trim(), DbType.String, ParameterDirection.Input);

                if (DbConnection.State == ConnectionState.Closed)
                    DbConnection.Open();
                // With buffered set to true, Dapper reads every row before returning, and the cast
                // relies on that buffered result being a List.
                Lst = (List<Rapports.AppelService.AppelService>)DbConnection.Query<Rapports.AppelService.AppelService>(sql, param, null, true, null, CommandType.Text);
            }

            Rapports.AppelService.XtraAppelService xtraAppelService = new Rapports.AppelService.XtraAppelService(rptHeader, Lst);
            xtraAppelService.CreateDocument();
            Cursor = Cursors.Default;

            // Show is modeless, so this form stays open for another run with other filters.
            frmPrint Frm = new frmPrint(xtraAppelService);
            Frm.Show();
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// A blank box clears the label without a lookup. An unknown number keeps its text, clears
        /// the label, and refocuses and selects the text for retyping. e.Cancel is not set, so
        /// focus can still leave, and btnOK_Click still filters on the typed number.
        /// </summary>
        private void txtFournisseur_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
            {
                lblFournisseur.ResetText();
                return;
            }
            RENSATIX.Comptabilite.Fournisseur Fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
            if (Fournisseur != null)
                lblFournisseur.Text = Fournisseur.Nom;
            else
            {
                lblFournisseur.ResetText();
                txtFournisseur.Focus();
                txtFournisseur.SelectAll();
            }
        }

        /// <summary>
        /// The supplier box and label change only when a supplier was chosen in the dialog.
        /// </summary>
        private void btnRechercherFourn_Click(object sender, EventArgs e)
        {
            RENSATIX.Comptabilite.frmRechercheFournisseur frm = new Comptabilite.frmRechercheFournisseur(false, false, false, false);
            frm.ShowDialog();
            if (frm.FournisseurSelectionne != null)
            {
                txtFournisseur.Text = frm.FournisseurSelectionne.Numero;
                txtFournisseur_Validating(null, null);
            }
        }
    }
}
