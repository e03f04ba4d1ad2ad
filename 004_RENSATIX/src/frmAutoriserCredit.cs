/*
 * Shows a customer's credit situation and gates a transaction behind an authorization. During
 * construction the form loads its translations, fills the list of users allowed to authorize, and
 * runs CalculDuCredit. That method totals unbilled sales orders, sorts the customer's invoices
 * into 30-day age buckets, flags invoices that are late against their payment terms, and derives
 * the available credit from the credit limit. If the customer has unlimited credit, is within the
 * limit and has nothing late, the form marks itself authorized and closes; otherwise a user
 * authorizes with a 4-digit PIN or with a user name and password. Callers read the public Action
 * and AutorisePar fields after the form closes, and the constructor that takes a MySqlCommand runs
 * its loading queries on that command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using MySqlConnector;
using RENSATIX.Comptabilite;

namespace RENSATIX
{

    public class frmAutoriserCredit : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {

        #region Enum

        /// <summary>
        /// Result the caller reads after closing; annule is 0, the default value of Action, so any
        /// close that is not an authorization reports a cancel.
        /// </summary>
        public enum ActionPosee
        {
            annule = 0,
            autorise = 1
        }
        /// <summary>
        /// Selects which panel takes credentials: nip uses pnlNIP, while mdp uses pnlMDP with the
        /// user combo and password box.
        /// </summary>
        public enum ModeIdentification
        {
            nip = 0,
            mdp = 1
        }

        #endregion

        #region Variables

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnAutoriser;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbUtilisateur;
        private System.Windows.Forms.Label label8;
        private Button btnAnnuler;
        private Label lblSoldeAcomba;
        private Label lblSoldeRensatix;
        private Label lblSoldeReel;
        private Label lblMarge;
        private Label lblMtnDispo;
        private Label label1;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label lblSolde;
        private Label lblCourant;
        private Label lbl30Jours;
        private Label lbl60Jours;
        private Label lbl90Jours;
        private Qios.DevSuite.Components.QButton btnConsulterEtatDeCompte;
        private Label lblDepassementLimite;
        private Label lblPaiementEnRetard;
        private Label label15;
        private RENSATIX.Flickering.CustomPanel pnlMDP;
        private Label label16;
        private Label label17;
        private Label lblDernierPaiement;
        private Label label18;
        private Label lblTermePaiement;
        private RENSATIX.Flickering.CustomPanel pnlNIP;
        private TextBox txtNIP;
        private Label label14;
        private Qios.DevSuite.Components.QButton btnToggleModeIdentification;
        private Qios.DevSuite.Components.QButton btnModifierCredit;
        private Label lblTotalEnCours;
        private Label label20;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set to autorise only by the auto-authorization in the load methods or by a successful
        /// PIN or password check; every other way of closing leaves annule.
        /// </summary>
        public ActionPosee Action;
        /// <summary>
        /// Id of the authorizing user; it stays 0 when the form authorizes itself because the
        /// customer has unlimited credit.
        /// </summary>
        public int AutorisePar;

        private Comptabilite.Client client;
        /// <summary>
        /// Set to nip at load to match the designer, where pnlNIP is visible and pnlMDP hidden; the
        /// toggle button flips it, and btnAutoriser_Click branches on it.
        /// </summary>
        private ModeIdentification modeIdentificationEnCours;
        /// <summary>
        /// Amount of the transaction being authorized; it is shown on its own line and added to the
        /// real balance in CalculDuCredit.
        /// </summary>
        private decimal totalEnCours;
        /// <summary>
        /// Sum of the balances of invoices judged late; CalculDuCredit adds to it, forces it to 0
        /// when the net invoice balance is not positive, and the load methods read it to block
        /// auto-authorization.
        /// </summary>
        private decimal pmt_enretard;
        /// <summary>
        /// Credit limit minus real balance; a negative value means the limit is exceeded and also
        /// blocks auto-authorization.
        /// </summary>
        private decimal dispo;
        /// <summary>
        /// When true, CalculDuCredit subtracts totalEnCours from the sales-order balance before
        /// that balance is used.
        /// </summary>
        private bool totalEnCoursADeduireDuSoldeBV;
        /// <summary>
        /// Used only when sales orders are excluded from the credit calculation, to fetch the
        /// deposits already applied to this transaction.
        /// </summary>
        private int idTransactionEnCours;

        #endregion

        #region Constructeur

        /// <summary>
        /// Loads through the default database access; labelTotalEnCours, when given, replaces the
        /// caption of the current-total line.
        /// </summary>
        public frmAutoriserCredit(Comptabilite.Client client, int idTransactionEnCours, decimal totalEnCours, string labelTotalEnCours = null, bool totalEnCoursADeduireDuSoldeBV = true)
        {
            InitializeComponent();

            // Both panels are placed at the same point, so toggling their visibility swaps one for
            // the other in place.
            this.pnlNIP.Location = new System.Drawing.Point(428, 303); this.pnlMDP.Location = new System.Drawing.Point(428, 303);

            this.client = client;
            this.idTransactionEnCours = idTransactionEnCours;
            this.totalEnCours = totalEnCours;
            this.totalEnCoursADeduireDuSoldeBV = totalEnCoursADeduireDuSoldeBV;
            // Translation runs before loading because CalculDuCredit may overwrite label4 with its
            // own bilingual text; the caption override comes last, so a caller's label wins over
            // both.
            this.ChargerTraduction();
            this.Chargement();

            if (!string.IsNullOrWhiteSpace(labelTotalEnCours))
                this.label20.Text = labelTotalEnCours;
        }
        /// <summary>
        /// Same sequence as the other constructor, but the command is handed to Chargement2 and
        /// every loading query goes through it; this code neither opens nor closes its connection.
        /// </summary>
        public frmAutoriserCredit(MySqlCommand commande, Comptabilite.Client client, int idTransactionEnCours, decimal totalEnCours, string labelTotalEnCours = null, bool totalEnCoursADeduireDuSoldeBV = true)
        {
            InitializeComponent();

            this.pnlNIP.Location = new System.Drawing.Point(428, 303); this.pnlMDP.Location = new System.Drawing.Point(428, 303);

            this.client = client;
            this.idTransactionEnCours = idTransactionEnCours;
            this.totalEnCours = totalEnCours;
            this.totalEnCoursADeduireDuSoldeBV = totalEnCoursADeduireDuSoldeBV;
            this.ChargerTraduction();
            this.Chargement2(commande);

            if (!string.IsNullOrWhiteSpace(labelTotalEnCours))
                this.label20.Text = labelTotalEnCours;
        }

        /// <summary>
        /// Only the English texts are set here; the French texts come from InitializeComponent, so
        /// in French this method changes nothing.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Credit authorization";
                this.label2.Text = "Total invoices and credits due";
                this.label3.Text = "Total of purchase agreements";
                this.label4.Text = "Balance excluding purchase agreements";
                this.label6.Text = "Credit line";
                this.label8.Text = "Username";
                this.label7.Text = "Password";
                this.btnAnnuler.Text = "Cancel";
                this.btnAutoriser.Text = "Authorize";
                this.label18.Text = "Customer payment term";
                this.label1.Text = "Aging accounts";
                this.btnConsulterEtatDeCompte.Text = "Consult account statement";
                this.label9.Text = "Balance";
                this.label10.Text = "Current";
                this.label11.Text = "30 days +";
                this.label12.Text = "60 days +";
                this.label13.Text = "90 days +";
                this.lblDepassementLimite.Text = "* Exceeding the credit limit";
                this.lblPaiementEnRetard.Text = "* Late payment";
                this.label17.Text = "Last payment";
                this.label5.Text = "Amount available according on the balance";
                this.btnModifierCredit.Text = "Change credit limit";
                
                this.label15.Text = "PIN authorization required";
                this.label14.Text = "Please enter your PIN";

                this.label20.Text = "Current total";

                this.btnToggleModeIdentification.Text = "Log in with your username and password";
            }
        }

        /// <summary>
        /// Fills the form and computes credit, then either closes as authorized or restores the
        /// cursor and waits for credentials.
        /// </summary>
        private void Chargement()
        {
            this.Cursor = Cursors.AppStarting;

            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { this.txtPassword, this.cmbUtilisateur });

            this.modeIdentificationEnCours = ModeIdentification.nip;
            // A company is shown by its name alone, and a person by first name plus last name.
            if (client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie)
                this.lblClient.Text = client.Nom;
            else
                this.lblClient.Text = client.Prenom + " " + client.Nom;

            this.cmbUtilisateur.ValueMember = "Id";
            this.cmbUtilisateur.DisplayMember = "NomUsager";
            // Only users holding the authoriser_margecredit permission are listed; Id is the value
            // and NomUsager the text.
            this.cmbUtilisateur.DataSource = Singleton.GetInstance.GetDatabase.GetUsager.GetLstUsagerParPermission("authoriser_margecredit");
            // No user is preselected, so password mode needs an explicit choice;
            // btnAutoriser_Click returns silently while SelectedValue is null.
            this.cmbUtilisateur.SelectedIndex = -1;

            // This must run before the check below because it is what sets dispo and pmt_enretard.
            this.CalculDuCredit();

            Credit credit = Singleton.GetInstance.LstCredits.Find(cr => cr.IdCredit == client.IdCredit);
            // Example: unlimited credit, a limit of 5000 and a real balance of 4800 give dispo
            // 200; with nothing late the form closes as authorized and AutorisePar stays 0. When
            // no credit record matches, the user must always authorize by hand.
            if (credit != null && credit.TypeDeCredit == Credit.Type.illimite && this.dispo >= 0 && this.pmt_enretard <= 0)
            {
                this.Action = ActionPosee.autorise;
                this.Close();
            }
            else
                this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Same as Chargement but through the command; here the cursor is restored before the
        /// auto-authorization check instead of only when the form stays open.
        /// </summary>
        private void Chargement2(MySqlCommand commande)
        {
            this.Cursor = Cursors.AppStarting;

            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { this.txtPassword, this.cmbUtilisateur });

            this.modeIdentificationEnCours = ModeIdentification.nip;
            if (client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie)
                this.lblClient.Text = client.Nom;
            else
                this.lblClient.Text = client.Prenom + " " + client.Nom;

            this.cmbUtilisateur.ValueMember = "Id";
            this.cmbUtilisateur.DisplayMember = "NomUsager";
            this.cmbUtilisateur.DataSource = Singleton.GetInstance.GetDatabase2.GetUsager.GetLstUsagerParPermission(commande, "authoriser_margecredit");
            this.cmbUtilisateur.SelectedIndex = -1;

            this.CalculDuCredit(commande);

            this.Cursor = Cursors.Default;

            Credit credit = Singleton.GetInstance.LstCredits.Find(cr => cr.IdCredit == client.IdCredit);
            if (credit != null && credit.TypeDeCredit == Credit.Type.illimite && this.dispo >= 0 && this.pmt_enretard <= 0)
            {
                this.Action = ActionPosee.autorise;
                this.Close();
            }
        }

        /// <summary>
        /// Computes and displays the credit situation in four stages: the sales-order balance, the
        /// invoice aging, the late-payment detection, and finally the real balance and available
        /// credit. It writes its results to labels and to the dispo and pmt_enretard fields.
        /// </summary>
        private void CalculDuCredit()
        {
            GetDatabase.StructTotaux totaux;
            decimal soldeBonDeVente = 0;
            decimal soldeReel = 0;
            decimal soldeConsiderer = 0;
            TermePaiement termeClient = null;
            // A customer without a payment term, or whose term is not in the cached list, gets an
            // empty term label.
            if (client.IdTermePaiement.HasValue)
                termeClient = Singleton.GetInstance.LstTermesPaiement.Find(t => t.IdTermePaiement == client.IdTermePaiement.Value);
            if (termeClient != null)
                lblTermePaiement.Text = termeClient.Description;
            else
                lblTermePaiement.ResetText();

            Entites.Transaction.Paiement dernierPaiement = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetDernierPaiement(client.IdClient);
            if (dernierPaiement != null)
                lblDernierPaiement.Text = dernierPaiement.Date.ToLongDateString();
            else
                lblDernierPaiement.ResetText();

            #region Bon de vente

            //Obtenir les bon de ventes non facturés
            List<Entites.Transaction> bons = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstBonsDeVenteParClient(client.IdClient);
            // Each unbilled sales order adds its subtotal plus both taxes.
            foreach (Entites.Transaction bv in bons)
            {
                totaux = Singleton.GetInstance.GetDatabase.GetFacturation.GetTotauxNonFacture(bv.IdTransaction);
                soldeBonDeVente += totaux.soustotal + totaux.taxe1 + totaux.taxe2;
            }

            List<Comptabilite.Client.RapportClient> lstDepots = Singleton.GetInstance.GetDatabase.GetRapportClient.GetAgeDesComptes(DateTime.Now, client.Numero, client.Numero, Comptabilite.Client.RapportClient.InclusionAgeDesComptes.seulementDepot, Comptabilite.Client.RapportClient.TriePar.nom);
            // Deposits come from the aging report with the deposit-only inclusion and reduce the
            // sales-order balance by their Montant.
            soldeBonDeVente -= lstDepots.Sum(c => c.Montant);
            // When sales orders are included, soldeReel later adds totalEnCours back, so with this
            // flag set the current total nets to zero there. Example: orders 1000, deposits 200,
            // current 300 gives 500 here, and 500 + 300 = 800 of order exposure.
            if (this.totalEnCoursADeduireDuSoldeBV)
                soldeBonDeVente -= this.totalEnCours;

            lblSoldeRensatix.Text = soldeBonDeVente.ToString("C");

            #endregion

            #region Facture

            // The invoice-only aging report; the client number is passed as both bounds so only
            // this customer is returned.
            List<Comptabilite.Client.RapportClient> lst = Singleton.GetInstance.GetDatabase.GetRapportClient.GetAgeDesComptes(DateTime.Now, client.Numero, client.Numero, Comptabilite.Client.RapportClient.InclusionAgeDesComptes.seulementFacture, Comptabilite.Client.RapportClient.TriePar.nom);

            int delaiCycle = 30;
            // The boundaries are 30, 60 and 90 days before now. An invoice dated 45 days ago is at
            // least 60 days old and less than 30 days old in terms of the boundaries, so it lands
            // in the 30-days bucket; one dated 95 days ago lands in the 90-days bucket.
            DateTime dateCourant = DateTime.Now.AddDays(-delaiCycle);
            DateTime dateCycle1 = dateCourant.AddDays(-delaiCycle);
            DateTime dateCycle2 = dateCycle1.AddDays(-delaiCycle);

            //Courant
            decimal cpt_Courant = lst.FindAll(r => r.Date.Date >= dateCourant.Date).Sum(r => r.Solde);
            //30 jours
            decimal cpt_30Jours = lst.FindAll(r => r.Date.Date >= dateCycle1.Date && r.Date.Date < dateCourant.Date).Sum(r => r.Solde);
            //60 jours
            decimal cpt_60Jours = lst.FindAll(r => r.Date.Date >= dateCycle2.Date && r.Date.Date < dateCycle1.Date).Sum(r => r.Solde);
            //90 jours ou plus
            decimal cpt_90Jours = lst.FindAll(r => r.Date.Date < dateCycle2.Date).Sum(r => r.Solde);

            // The four date ranges do not overlap and cover every date, so each invoice is counted
            // once and the total equals the sum of the report's balances.
            lblSolde.Text = (cpt_Courant + cpt_30Jours + cpt_60Jours + cpt_90Jours).ToString("C");
            lblCourant.Text = cpt_Courant.ToString("C");
            lbl30Jours.Text = cpt_30Jours.ToString("C");
            lbl60Jours.Text = cpt_60Jours.ToString("C");
            lbl90Jours.Text = cpt_90Jours.ToString("C");

            foreach(Comptabilite.Client.RapportClient fact in lst)
            {
                // An invoice whose term id is 0 is never treated as late.
                if(fact.IdTermePaiement != 0)
                {
                    TermePaiement tp = Singleton.GetInstance.LstTermesPaiement.Find(t => t.IdTermePaiement == fact.IdTermePaiement);
                    // For payable-on-delivery terms the whole remaining balance counts as late,
                    // whatever the invoice's age.
                    if(tp.TypeTerme == TermePaiement.TypeDeTerme.payableSurLivraison)
                    {
                        this.pmt_enretard += fact.Solde;
                    }
                    else
                    {
                        int nbJourRequis = 0;
                        // Convert.ToInt32 rounds the elapsed days to the nearest whole number, so
                        // 10.6 days counts as 11.
                        int nbNbJourEcoulee = Convert.ToInt32((DateTime.Now - fact.Date).TotalDays);

                        switch (tp.TypeTerme)
                        {
                            // The due delay is PaiementDu days after the invoice date, or 0 when
                            // PaiementDu is missing.
                            case TermePaiement.TypeDeTerme.payableSelonDateFacture:
                                nbJourRequis = tp.PaiementDu.HasValue ? tp.PaiementDu.Value : 0;
                                break;
                            // Days left in the invoice's month plus each following month in full.
                            // Example: an invoice on the 20th of a 31-day month with one following
                            // month of 30 days gives 11 + 30 = 41 days.
                            case TermePaiement.TypeDeTerme.payableFinDuMois:
                                nbJourRequis = DateTime.DaysInMonth(fact.Date.Year, fact.Date.Month) - fact.Date.Day;
                                for (int i = 0; i < (tp.NbreMoisSuivant.HasValue ? tp.NbreMoisSuivant.Value : 0); i++)
                                {
                                    DateTime dt = fact.Date.AddMonths(i + 1);
                                    nbJourRequis += DateTime.DaysInMonth(dt.Year, dt.Month);
                                }
                                break;
                            // Days left in the month, then full months except the last, where only
                            // PaiementDu days are added. Example: an invoice on the 10th of a
                            // 30-day month, with 2 following months (the first of 31 days) and
                            // PaiementDu 15, gives 20 + 31 + 15 = 66. With 0 following months only
                            // the 20 remaining days count.
                            case TermePaiement.TypeDeTerme.payableSelonDateFixe:
                                nbJourRequis = DateTime.DaysInMonth(fact.Date.Year, fact.Date.Month) - fact.Date.Day;
                                for (int i = 0; i < (tp.NbreMoisSuivant.HasValue ? tp.NbreMoisSuivant.Value : 0); i++)
                                {
                                    DateTime dt = fact.Date.AddMonths(i + 1);
                                    if (i + 1 < (tp.NbreMoisSuivant.HasValue ? tp.NbreMoisSuivant.Value : 0))
                                        nbJourRequis += DateTime.DaysInMonth(dt.Year, dt.Month);
                                    else
                                        nbJourRequis += tp.PaiementDu.HasValue ? tp.PaiementDu.Value : 0;
                                }
                                break;
                        }

                        // Balance tolerated before an invoice counts as late. Example: Montant
                        // 1000 with Retenue 0.1 gives 100, so a balance of 80 is never late.
                        decimal montantAccepte = fact.Montant * fact.Retenue;
                        // Grace days are added after the switch, so they apply to every term type,
                        // including types the switch does not handle, which start at 0 required
                        // days.
                        if (tp.VerificationPmtEnRetard.HasValue) nbJourRequis += tp.VerificationPmtEnRetard.Value;

                        // Both conditions are needed: the due delay plus grace must have passed,
                        // and the remaining balance must exceed the tolerance.
                        if (nbNbJourEcoulee > nbJourRequis && fact.Solde > montantAccepte)
                            this.pmt_enretard += fact.Solde;
                    }
                }
            }

            #endregion
            
            // Net invoice balance; negative balances such as credits offset positive ones.
            soldeConsiderer = lst.Sum(c => c.Solde);

            // When credits cover all invoices, nothing is flagged late, even if individual
            // invoices met the late rules.
            if (soldeConsiderer <= 0)
                pmt_enretard = 0;

            lblTotalEnCours.Text = this.totalEnCours.ToString("C");
            lblSoldeAcomba.Text = soldeConsiderer.ToString("C");

            // This setting decides whether unbilled sales orders count toward the real balance.
            Parametre p = new Parametre(null, null, true);
            if (p.CalculCreditInclureBV)
            {
                // Example: orders net 500, invoices 2000 and current total 300 give a real balance
                // of 2800.
                soldeReel = soldeBonDeVente + soldeConsiderer + this.totalEnCours;
                label4.Text = Langue.IsAnglais() ? "Balance including purchase agreements" : "Solde incluant les bons de vente";
            }
            else
            {
                // Without sales orders, deposits and their discounts already applied to this
                // transaction reduce the balance; 2000 + 300 − 250 of deposits gives 2050.
                List<Entites.Transaction.Paiement.Detail> depots = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDepotParTransac(idTransactionEnCours, null, null);
                soldeReel = soldeConsiderer + this.totalEnCours - (depots.Sum(d => d.Montant + (d.Escompte.HasValue ? d.Escompte.Value : 0)));
            }
            lblSoldeReel.Text = soldeReel.ToString("C");

            // A missing credit limit is treated as 0, so any positive real balance puts the
            // customer over the limit.
            lblMarge.Text = Convert.ToDecimal(client.LimiteCredit.HasValue ? client.LimiteCredit.Value : 0).ToString("C");
            dispo = Convert.ToDecimal(client.LimiteCredit.HasValue ? client.LimiteCredit.Value : 0) - soldeReel;
            lblMtnDispo.Text = dispo.ToString("C");


            // This only shows the late-payment label; nothing here hides it again.
            if (pmt_enretard > 0)
                lblPaiementEnRetard.Visible = true;

            if (dispo < 0)
            {
                lblDepassementLimite.Visible = true;
                lblMtnDispo.ForeColor = System.Drawing.Color.DarkRed;
            }
            else
                lblMtnDispo.ForeColor = System.Drawing.Color.Green;
        }
        /// <summary>
        /// Same computation on the caller's command; it differs by skipping the deposit query when
        /// there is no transaction id and by hiding the over-limit label when within the limit, so
        /// recomputing after a limit change updates that label.
        /// </summary>
        private void CalculDuCredit(MySqlCommand commande)
        {
            GetDatabase.StructTotaux totaux;
            decimal soldeBonDeVente = 0;
            decimal soldeReel = 0;
            decimal soldeConsiderer = 0;
            TermePaiement termeClient = null;
            if (client.IdTermePaiement.HasValue)
                termeClient = Singleton.GetInstance.LstTermesPaiement.Find(t => t.IdTermePaiement == client.IdTermePaiement.Value);
            if (termeClient != null)
                lblTermePaiement.Text = termeClient.Description;
            else
                lblTermePaiement.ResetText();

            Entites.Transaction.Paiement dernierPaiement = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDernierPaiement(commande, client.IdClient);
            if (dernierPaiement != null)
                lblDernierPaiement.Text = dernierPaiement.Date.ToLongDateString();
            else
                lblDernierPaiement.ResetText();

            #region Bon de vente

            //Obtenir les bon de ventes non facturés
            List<Entites.Transaction> bons = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstBonsDeVenteParClient(commande, client.IdClient);
            foreach (Entites.Transaction bv in bons)
            {
                totaux = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotauxNonFacture(commande, bv.IdTransaction);
                soldeBonDeVente += totaux.soustotal + totaux.taxe1 + totaux.taxe2;
            }

            List<Comptabilite.Client.RapportClient> lstDepots = Singleton.GetInstance.GetDatabase2.GetRapportClient.GetAgeDesComptes(commande, DateTime.Now, client.Numero, client.Numero, Comptabilite.Client.RapportClient.InclusionAgeDesComptes.seulementDepot, Comptabilite.Client.RapportClient.TriePar.nom);
            soldeBonDeVente -= lstDepots.Sum(c => c.Montant);
            if (this.totalEnCoursADeduireDuSoldeBV)
                soldeBonDeVente -= this.totalEnCours;

            lblSoldeRensatix.Text = soldeBonDeVente.ToString("C");

            #endregion

            #region Facture

            List<Comptabilite.Client.RapportClient> lst = Singleton.GetInstance.GetDatabase2.GetRapportClient.GetAgeDesComptes(commande, DateTime.Now, client.Numero, client.Numero, Comptabilite.Client.RapportClient.InclusionAgeDesComptes.seulementFacture, Comptabilite.Client.RapportClient.TriePar.nom);

            int delaiCycle = 30;
            DateTime dateCourant = DateTime.Now.AddDays(-delaiCycle);
            DateTime dateCycle1 = dateCourant.AddDays(-delaiCycle);
            DateTime dateCycle2 = dateCycle1.AddDays(-delaiCycle);

            //Courant
            decimal cpt_Courant = lst.FindAll(r => r.Date.Date >= dateCourant.Date).Sum(r => r.Solde);
            //30 jours
            decimal cpt_30Jours = lst.FindAll(r => r.Date.Date >= dateCycle1.Date && r.Date.Date < dateCourant.Date).Sum(r => r.Solde);
            //60 jours
            decimal cpt_60Jours = lst.FindAll(r => r.Date.Date >= dateCycle2.Date && r.Date.Date < dateCycle1.Date).Sum(r => r.Solde);
            //90 jours ou plus
            decimal cpt_90Jours = lst.FindAll(r => r.Date.Date < dateCycle2.Date).Sum(r => r.Solde);

            lblSolde.Text = (cpt_Courant + cpt_30Jours + cpt_60Jours + cpt_90Jours).ToString("C");
            lblCourant.Text = cpt_Courant.ToString("C");
            lbl30Jours.Text = cpt_30Jours.ToString("C");
            lbl60Jours.Text = cpt_60Jours.ToString("C");
            lbl90Jours.Text = cpt_90Jours.ToString("C");

            foreach (Comptabilite.Client.RapportClient fact in lst)
            {
                if (fact.IdTermePaiement != 0)
                {
                    TermePaiement tp = Singleton.GetInstance.LstTermesPaiement.Find(t => t.IdTermePaiement == fact.IdTermePaiement);
                    if (tp.TypeTerme == TermePaiement.TypeDeTerme.payableSurLivraison)
                    {
                        this.pmt_enretard += fact.Solde;
                    }
                    else
                    {
                        int nbJourRequis = 0;
                        int nbNbJourEcoulee = Convert.ToInt32((DateTime.Now - fact.Date).TotalDays);

                        switch (tp.TypeTerme)
                        {
                            case TermePaiement.TypeDeTerme.payableSelonDateFacture:
                                nbJourRequis = tp.PaiementDu.HasValue ? tp.PaiementDu.Value : 0;
                                break;
                            case TermePaiement.TypeDeTerme.payableFinDuMois:
                                nbJourRequis = DateTime.DaysInMonth(fact.Date.Year, fact.Date.Month) - fact.Date.Day;
                                for (int i = 0; i < (tp.NbreMoisSuivant.HasValue ? tp.NbreMoisSuivant.Value : 0); i++)
                                {
                                    DateTime dt = fact.Date.AddMonths(i + 1);
                                    nbJourRequis += DateTime.DaysInMonth(dt.Year, dt.Month);
                                }
                                break;
                            case TermePaiement.TypeDeTerme.payableSelonDateFixe:
                                nbJourRequis = DateTime.DaysInMonth(fact.Date.Year, fact.Date.Month) - fact.Date.Day;
                                for (int i = 0; i < (tp.NbreMoisSuivant.HasValue ? tp.NbreMoisSuivant.Value : 0); i++)
                                {
                                    DateTime dt = fact.Date.AddMonths(i + 1);
                                    if (i + 1 < (tp.NbreMoisSuivant.HasValue ? tp.NbreMoisSuivant.Value : 0))
                                        nbJourRequis += DateTime.DaysInMonth(dt.Year, dt.Month);
                                    else
                                        nbJourRequis += tp.PaiementDu.HasValue ? tp.PaiementDu.Value : 0;
                                }
                                break;
                        }

                        decimal montantAccepte = fact.Montant * fact.Retenue;
                        if (tp.VerificationPmtEnRetard.HasValue) nbJourRequis += tp.VerificationPmtEnRetard.Value;

                        if (nbNbJourEcoulee > nbJourRequis && fact.Solde > montantAccepte)
                            this.pmt_enretard += fact.Solde;
                    }
                }
            }

            #endregion

            soldeConsiderer = lst.Sum(c => c.Solde);

            if (soldeConsiderer <= 0)
                pmt_enretard = 0;

            lblTotalEnCours.Text = this.totalEnCours.ToString("C");
            lblSoldeAcomba.Text = soldeConsiderer.ToString("C");

            Parametre p = new Parametre(commande, null, null, true);
            if (p.CalculCreditInclureBV)
            {
                soldeReel = soldeBonDeVente + soldeConsiderer + this.totalEnCours;
                label4.Text = Langue.IsAnglais() ? "Balance including purchase agreements" : "Solde incluant les bons de vente";
            }
            else
            {
                // An id of 0 or less yields an empty list, so nothing is subtracted.
                List<Entites.Transaction.Paiement.Detail> depots = idTransactionEnCours > 0 ? Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDepotParTransac(commande, idTransactionEnCours) : new List<Entites.Transaction.Paiement.Detail>();
                soldeReel = soldeConsiderer + this.totalEnCours - (depots.Sum(d => d.Montant + (d.Escompte.HasValue ? d.Escompte.Value : 0)));
            }
            lblSoldeReel.Text = soldeReel.ToString("C");

            lblMarge.Text = Convert.ToDecimal(client.LimiteCredit.HasValue ? client.LimiteCredit.Value : 0).ToString("C");
            dispo = Convert.ToDecimal(client.LimiteCredit.HasValue ? client.LimiteCredit.Value : 0) - soldeReel;
            lblMtnDispo.Text = dispo.ToString("C");


            if (pmt_enretard > 0)
                lblPaiementEnRetard.Visible = true;

            if (dispo < 0)
            {
                lblDepassementLimite.Visible = true;
                lblMtnDispo.ForeColor = System.Drawing.Color.DarkRed;
            }
            else
            {
                // A recompute after the credit limit is raised must clear a warning that an
                // earlier run showed.
                lblDepassementLimite.Visible = false;
                lblMtnDispo.ForeColor = System.Drawing.Color.Green;
            }
        }

        /// <summary>
        /// Checks a PIN: empty input only highlights the box, an unknown PIN or a user without the
        /// permission shows a message, and a valid PIN records the user and closes as authorized.
        /// </summary>
        private void ValiderNIP(string nip)
        {
            if(string.IsNullOrWhiteSpace(nip))
            {
                txtNIP.BackColor = Util.GetCouleurTextbox;
                txtNIP.Focus();
                return;
            }
            else
            {
                // A result of 0 is taken to mean no user has this PIN.
                int idUsager = Singleton.GetInstance.GetDatabase.GetUsager.GetIdUsagerParNip(nip);
                if(idUsager == 0)
                {
                    string message;
                    if (Langue.IsAnglais()) message = "The PIN entered does not exist"; else message = "Le NIP saisi n'existe pas";
                    txtNIP.BackColor = Util.GetCouleurTextbox;
                    txtNIP.Focus();
                    txtNIP.SelectAll();
                    MessageBox.Show(message, "Attention");
                }
                else if(!frmAutorisation.AutoriserUnUsager("authoriser_margecredit", idUsager))
                {
                    string message;
                    // The text is kept and selected, so the user can type over it with another
                    // PIN.
                    if (Langue.IsAnglais()) message = "The user identified by this PIN does not have permission to authorize a credit limit"; else message = "L'usager identifié par ce NIP n'a pas la permission d'autoriser une limite de crédit";
                    MessageBox.Show(message, "Attention");
                    txtNIP.Focus();
                    txtNIP.SelectAll();
                    return;
                }
                else
                {
                    // The id found from the PIN becomes the authorizer before the form closes.
                    this.AutorisePar = idUsager;
                    this.Action = ActionPosee.autorise;
                    this.Close();
                }
            }
        }

        #endregion

        #region Évenements

        /// <summary>
        /// Closing here leaves Action at annule.
        /// </summary>
        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Password mode checks the selected user's credentials; PIN mode validates the PIN box,
        /// which typing four digits also does on its own.
        /// </summary>
        private void btnAutoriser_Click(object sender, EventArgs e)
        {
            if(modeIdentificationEnCours == ModeIdentification.mdp)
            {
                // Without a selected user or a password, the click does nothing and no message is
                // shown.
                if (this.cmbUtilisateur.SelectedValue == null || string.IsNullOrWhiteSpace(this.txtPassword.Text))
                    return;

                Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(Convert.ToInt32(this.cmbUtilisateur.SelectedValue));
                string email = usager.Courriel;
                // For the user named supervisor (in any case), the literal supervisor is passed as
                // the login instead of the email address.
                if (usager.NomUsager.ToLower() == "supervisor") email = "supervisor";

                UserSql.RootUsager user = UserSql.LoginCredential(email, this.txtPassword.Text.Trim());
                // The login counts as failed on a null result or one with an empty user name.
                if (user == null || string.IsNullOrWhiteSpace(user.NomUsager))
                {
                    string message;
                    if (Langue.IsAnglais()) message = "The password is wrong"; else message = "Mot de passe erroné";
                    MessageBox.Show(message, "Erreur");
                }
                else
                {
                    // The authorizer is the user chosen in the combo, not one read from the login
                    // result.
                    this.AutorisePar = Convert.ToInt32(this.cmbUtilisateur.SelectedValue);
                    this.Action = ActionPosee.autorise;
                    this.Close();
                }
            }
            else
            {
                this.ValiderNIP(this.txtNIP.Text.Trim());
            }
        }

        /// <summary>
        /// Builds a statement-of-account report for this customer with a header from the company
        /// settings and shows it in a modal print form.
        /// </summary>
        private void btnConsulterEtatDeCompte_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting; 
            Parametre.InfoCompagnie infoCompagnie = new Parametre.InfoCompagnie(null, null, true);
            Rapports.ReportHeader entete = new RENSATIX.Rapports.ReportHeader();
            entete.Title = Comptabilite.Client.RapportClient.RapportsToString(Comptabilite.Client.RapportClient.Rapports.etatDeCompte).ToUpper();
            entete.Company = infoCompagnie.Nom;
            entete.CompanyAddress1 = infoCompagnie.Adresse;
            entete.CompanyAddress2 = string.Format("{0} ({1}) {2}", infoCompagnie.Ville, infoCompagnie.GetProvince().NomAn, infoCompagnie.CodePostal);
            entete.CompanyPhone = infoCompagnie.GetTelephonePrincipal();
            entete.FromDate = DateTime.Now;
            // The client number is passed as both bounds so the statement covers only this
            // customer, sorted by number.
            List<Comptabilite.Client.RapportClient> etatCompte = Singleton.GetInstance.GetDatabase.GetRapportClient.GetEtatDeCompte(DateTime.Now, client.Numero, client.Numero, Comptabilite.Client.RapportClient.TriePar.numero);
            DevExpress.XtraReports.UI.XtraReport XtraJourCaisse = new Comptabilite.XtraRapportClient.Rapport.XtraEtatDeCompte(entete, etatCompte, 30);
            ((Comptabilite.XtraRapportClient.Rapport.XtraEtatDeCompte)XtraJourCaisse).RemoveGroupProjet();
            // The document is generated before the print form receives the report.
            XtraJourCaisse.CreateDocument();
            frmPrint frmPrint = new frmPrint(XtraJourCaisse);
            this.Cursor = Cursors.Default;

            frmPrint.ShowDialog();
        }
        /// <summary>
        /// Lets a user with the Comptabilite permission edit the customer, then reloads the
        /// customer and recomputes the credit on the form.
        /// </summary>
        private void btnModifierCredit_Click(object sender, EventArgs e)
        {
            // Without that permission the method returns at once and nothing is recomputed.
            if (!frmAutorisation.Autoriser("Comptabilite")) return;

            frmClient frmClient = new frmClient(frmClient.Module.client, client.Numero, frmClient.ActionApresEnregistrement.fermer);
            frmClient.AutoriserOngletFacturation();
            // The dialog is modal, so the reload below runs only after the customer form has
            // closed.
            frmClient.ShowDialog();

            this.Cursor = Cursors.AppStarting;
            using (Connexion cnx = new Connexion(true))
            {
                // The connection is opened here before both queries and closed after them.
                cnx.MySqlCommande.Connection.Open();
                // The customer is fetched again so a changed credit limit and payment term are
                // used in the recompute.
                client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(cnx.MySqlCommande, client.IdClient);
                CalculDuCredit(cnx.MySqlCommande);
                cnx.MySqlCommande.Connection.Close();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Swaps the visible panel, the toggle text and the heading, and updates the mode that
        /// btnAutoriser_Click uses.
        /// </summary>
        private void btnToggleModeIdentification_Click(object sender, EventArgs e)
        {
            //Basculer le mode d'identification
            if(modeIdentificationEnCours == ModeIdentification.nip)
            {
                pnlNIP.Visible = false;
                pnlMDP.Visible = true;
                btnToggleModeIdentification.Text = Langue.IsAnglais() ? "Identify yourself with your PIN" : "S'identifier avec son NIP";
                label15.Text = Langue.IsAnglais() ? "Password authorization required" : "Autorisation avec mot de passe requise";
                modeIdentificationEnCours = ModeIdentification.mdp;
            }
            else
            {
                pnlNIP.Visible = true;
                pnlMDP.Visible = false;
                btnToggleModeIdentification.Text = Langue.IsAnglais() ? "Log in with your username and password" : "S'identifier avec son utilisateur et mot de passe";
                label15.Text = Langue.IsAnglais() ? "PIN authorization required" : "Autorisation avec NIP requise";
                modeIdentificationEnCours = ModeIdentification.nip;
            }
        }

        /// <summary>
        /// Only digits and control keys such as Backspace are accepted in the PIN box.
        /// </summary>
        private void txtNIP_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Each edit clears the error highlight, and the PIN is validated as soon as it has four
        /// characters.
        /// </summary>
        private void txtNIP_TextChanged(object sender, EventArgs e)
        {
            txtNIP.BackColor = System.Drawing.SystemColors.Window;
            string nip = txtNIP.Text.Trim();
            // MaxLength is 4, so the fourth digit triggers validation without a click; shorter
            // input waits for the Authorize button.
            if (nip.Length == 4)
                ValiderNIP(nip);
        }

        #endregion

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Nettoyage des ressources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose, before the base
            // form frees its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAutoriserCredit));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lblClient = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnAutoriser = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.lblSoldeAcomba = new System.Windows.Forms.Label();
            this.lblSoldeRensatix = new System.Windows.Forms.Label();
            this.lblSoldeReel = new System.Windows.Forms.Label();
            this.lblMarge = new System.Windows.Forms.Label();
            this.lblMtnDispo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblSolde = new System.Windows.Forms.Label();
            this.lblCourant = new System.Windows.Forms.Label();
            this.lbl30Jours = new System.Windows.Forms.Label();
            this.lbl60Jours = new System.Windows.Forms.Label();
            this.lbl90Jours = new System.Windows.Forms.Label();
            this.btnConsulterEtatDeCompte = new Qios.DevSuite.Components.QButton();
            this.lblDepassementLimite = new System.Windows.Forms.Label();
            this.lblPaiementEnRetard = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblDernierPaiement = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lblTermePaiement = new System.Windows.Forms.Label();
            this.btnModifierCredit = new Qios.DevSuite.Components.QButton();
            this.btnToggleModeIdentification = new Qios.DevSuite.Components.QButton();
            this.lblTotalEnCours = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.pnlNIP = new RENSATIX.Flickering.CustomPanel();
            this.txtNIP = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.pnlMDP = new RENSATIX.Flickering.CustomPanel();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbUtilisateur = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.pnlNIP.SuspendLayout();
            this.pnlMDP.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(683, 28);
            this.qRibbonCaption1.TabIndex = 17;
            this.qRibbonCaption1.Text = "Autorisation de crédit";
            // 
            // lblClient
            // 
            this.lblClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClient.Location = new System.Drawing.Point(11, 51);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(360, 39);
            this.lblClient.TabIndex = 18;
            this.lblClient.Text = "Nom client";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 321);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(178, 15);
            this.label2.TabIndex = 19;
            this.label2.Text = "Total des factures et crédits dûs";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 345);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(136, 15);
            this.label3.TabIndex = 20;
            this.label3.Text = "Total des bons de vente";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 384);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(186, 15);
            this.label4.TabIndex = 21;
            this.label4.Text = "Solde excluant les bons de vente";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 449);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(191, 15);
            this.label5.TabIndex = 23;
            this.label5.Text = "Montant disponible selon le solde";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 424);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(93, 15);
            this.label6.TabIndex = 22;
            this.label6.Text = "Marge de crédit";
            // 
            // btnAutoriser
            // 
            this.btnAutoriser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAutoriser.FlatAppearance.BorderSize = 0;
            this.btnAutoriser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAutoriser.Image = ((System.Drawing.Image)(resources.GetObject("btnAutoriser.Image")));
            this.btnAutoriser.Location = new System.Drawing.Point(561, 430);
            this.btnAutoriser.Name = "btnAutoriser";
            this.btnAutoriser.Size = new System.Drawing.Size(110, 41);
            this.btnAutoriser.TabIndex = 2;
            this.btnAutoriser.Text = "Autoriser";
            this.btnAutoriser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAutoriser.UseVisualStyleBackColor = true;
            this.btnAutoriser.Click += new System.EventHandler(this.btnAutoriser_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAnnuler.FlatAppearance.BorderSize = 0;
            this.btnAnnuler.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAnnuler.Image = ((System.Drawing.Image)(resources.GetObject("btnAnnuler.Image")));
            this.btnAnnuler.Location = new System.Drawing.Point(445, 430);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(110, 41);
            this.btnAnnuler.TabIndex = 3;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAnnuler.UseVisualStyleBackColor = true;
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // lblSoldeAcomba
            // 
            this.lblSoldeAcomba.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoldeAcomba.Location = new System.Drawing.Point(240, 320);
            this.lblSoldeAcomba.Name = "lblSoldeAcomba";
            this.lblSoldeAcomba.Size = new System.Drawing.Size(133, 15);
            this.lblSoldeAcomba.TabIndex = 29;
            this.lblSoldeAcomba.Text = "300 152.35 $";
            this.lblSoldeAcomba.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSoldeRensatix
            // 
            this.lblSoldeRensatix.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoldeRensatix.Location = new System.Drawing.Point(240, 345);
            this.lblSoldeRensatix.Name = "lblSoldeRensatix";
            this.lblSoldeRensatix.Size = new System.Drawing.Size(133, 15);
            this.lblSoldeRensatix.TabIndex = 30;
            this.lblSoldeRensatix.Text = "300 152.35 $";
            this.lblSoldeRensatix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSoldeReel
            // 
            this.lblSoldeReel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoldeReel.Location = new System.Drawing.Point(240, 384);
            this.lblSoldeReel.Name = "lblSoldeReel";
            this.lblSoldeReel.Size = new System.Drawing.Size(133, 15);
            this.lblSoldeReel.TabIndex = 31;
            this.lblSoldeReel.Text = "300 152.35 $";
            this.lblSoldeReel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMarge
            // 
            this.lblMarge.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMarge.Location = new System.Drawing.Point(240, 424);
            this.lblMarge.Name = "lblMarge";
            this.lblMarge.Size = new System.Drawing.Size(133, 15);
            this.lblMarge.TabIndex = 32;
            this.lblMarge.Text = "300 152.35 $";
            this.lblMarge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMtnDispo
            // 
            this.lblMtnDispo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMtnDispo.Location = new System.Drawing.Point(261, 449);
            this.lblMtnDispo.Name = "lblMtnDispo";
            this.lblMtnDispo.Size = new System.Drawing.Size(110, 15);
            this.lblMtnDispo.TabIndex = 33;
            this.lblMtnDispo.Text = "300 152.35 $";
            this.lblMtnDispo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 109);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 15);
            this.label1.TabIndex = 34;
            this.label1.Text = "Âge des comptes";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(260, 109);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(44, 15);
            this.label9.TabIndex = 35;
            this.label9.Text = "Solde";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(335, 109);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(57, 15);
            this.label10.TabIndex = 36;
            this.label10.Text = "Courant";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(415, 109);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(71, 15);
            this.label11.TabIndex = 37;
            this.label11.Text = "30 jours +";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(510, 109);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(71, 15);
            this.label12.TabIndex = 38;
            this.label12.Text = "60 jours +";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(600, 109);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(71, 15);
            this.label13.TabIndex = 39;
            this.label13.Text = "90 jours +";
            // 
            // lblSolde
            // 
            this.lblSolde.Location = new System.Drawing.Point(224, 133);
            this.lblSolde.Name = "lblSolde";
            this.lblSolde.Size = new System.Drawing.Size(80, 13);
            this.lblSolde.TabIndex = 40;
            this.lblSolde.Text = "label14";
            this.lblSolde.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCourant
            // 
            this.lblCourant.Location = new System.Drawing.Point(312, 133);
            this.lblCourant.Name = "lblCourant";
            this.lblCourant.Size = new System.Drawing.Size(80, 13);
            this.lblCourant.TabIndex = 41;
            this.lblCourant.Text = "label14";
            this.lblCourant.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl30Jours
            // 
            this.lbl30Jours.Location = new System.Drawing.Point(406, 133);
            this.lbl30Jours.Name = "lbl30Jours";
            this.lbl30Jours.Size = new System.Drawing.Size(80, 13);
            this.lbl30Jours.TabIndex = 42;
            this.lbl30Jours.Text = "label15";
            this.lbl30Jours.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl60Jours
            // 
            this.lbl60Jours.Location = new System.Drawing.Point(501, 133);
            this.lbl60Jours.Name = "lbl60Jours";
            this.lbl60Jours.Size = new System.Drawing.Size(80, 13);
            this.lbl60Jours.TabIndex = 43;
            this.lbl60Jours.Text = "label15";
            this.lbl60Jours.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl90Jours
            // 
            this.lbl90Jours.Location = new System.Drawing.Point(591, 133);
            this.lbl90Jours.Name = "lbl90Jours";
            this.lbl90Jours.Size = new System.Drawing.Size(80, 13);
            this.lbl90Jours.TabIndex = 44;
            this.lbl90Jours.Text = "label15";
            this.lbl90Jours.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnConsulterEtatDeCompte
            // 
            this.btnConsulterEtatDeCompte.Image = null;
            this.btnConsulterEtatDeCompte.Location = new System.Drawing.Point(12, 130);
            this.btnConsulterEtatDeCompte.Name = "btnConsulterEtatDeCompte";
            this.btnConsulterEtatDeCompte.Size = new System.Drawing.Size(160, 23);
            this.btnConsulterEtatDeCompte.TabIndex = 45;
            this.btnConsulterEtatDeCompte.Text = "Consulter l\'état de compte";
            this.btnConsulterEtatDeCompte.Click += new System.EventHandler(this.btnConsulterEtatDeCompte_Click);
            // 
            // lblDepassementLimite
            // 
            this.lblDepassementLimite.AutoSize = true;
            this.lblDepassementLimite.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDepassementLimite.ForeColor = System.Drawing.Color.DarkRed;
            this.lblDepassementLimite.Location = new System.Drawing.Point(12, 191);
            this.lblDepassementLimite.Name = "lblDepassementLimite";
            this.lblDepassementLimite.Size = new System.Drawing.Size(270, 17);
            this.lblDepassementLimite.TabIndex = 46;
            this.lblDepassementLimite.Text = "* Dépassement de la limite de crédit";
            this.lblDepassementLimite.Visible = false;
            // 
            // lblPaiementEnRetard
            // 
            this.lblPaiementEnRetard.AutoSize = true;
            this.lblPaiementEnRetard.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPaiementEnRetard.ForeColor = System.Drawing.Color.DarkRed;
            this.lblPaiementEnRetard.Location = new System.Drawing.Point(12, 216);
            this.lblPaiementEnRetard.Name = "lblPaiementEnRetard";
            this.lblPaiementEnRetard.Size = new System.Drawing.Size(158, 17);
            this.lblPaiementEnRetard.TabIndex = 47;
            this.lblPaiementEnRetard.Text = "* Paiement en retard";
            this.lblPaiementEnRetard.Visible = false;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(406, 262);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(223, 35);
            this.label15.TabIndex = 48;
            this.label15.Text = "Autorisation avec NIP requise";
            // 
            // label16
            // 
            this.label16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label16.Location = new System.Drawing.Point(390, 273);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(2, 200);
            this.label16.TabIndex = 49;
            this.label16.Text = "label16";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 264);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(103, 15);
            this.label17.TabIndex = 50;
            this.label17.Text = "Dernier paiement";
            // 
            // lblDernierPaiement
            // 
            this.lblDernierPaiement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDernierPaiement.Location = new System.Drawing.Point(240, 264);
            this.lblDernierPaiement.Name = "lblDernierPaiement";
            this.lblDernierPaiement.Size = new System.Drawing.Size(133, 15);
            this.lblDernierPaiement.TabIndex = 51;
            this.lblDernierPaiement.Text = "300 152.35 $";
            this.lblDernierPaiement.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(507, 51);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(164, 15);
            this.label18.TabIndex = 52;
            this.label18.Text = "Terme de paiement du client";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTermePaiement
            // 
            this.lblTermePaiement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTermePaiement.Location = new System.Drawing.Point(377, 66);
            this.lblTermePaiement.Name = "lblTermePaiement";
            this.lblTermePaiement.Size = new System.Drawing.Size(294, 15);
            this.lblTermePaiement.TabIndex = 53;
            this.lblTermePaiement.Text = "Terme de paiement du client";
            this.lblTermePaiement.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnModifierCredit
            // 
            this.btnModifierCredit.Image = null;
            this.btnModifierCredit.Location = new System.Drawing.Point(12, 482);
            this.btnModifierCredit.Name = "btnModifierCredit";
            this.btnModifierCredit.Size = new System.Drawing.Size(160, 23);
            this.btnModifierCredit.TabIndex = 56;
            this.btnModifierCredit.Text = "Modifier la limite de crédit";
            this.btnModifierCredit.Click += new System.EventHandler(this.btnModifierCredit_Click);
            // 
            // btnToggleModeIdentification
            // 
            this.btnToggleModeIdentification.FontScope = Qios.DevSuite.Components.QFontScope.Local;
            this.btnToggleModeIdentification.Image = null;
            this.btnToggleModeIdentification.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnToggleModeIdentification.Location = new System.Drawing.Point(431, 359);
            this.btnToggleModeIdentification.Name = "btnToggleModeIdentification";
            this.btnToggleModeIdentification.Size = new System.Drawing.Size(220, 23);
            this.btnToggleModeIdentification.TabIndex = 285;
            this.btnToggleModeIdentification.Text = "S\'identifier avec son utilisateur et mot de passe";
            this.btnToggleModeIdentification.Click += new System.EventHandler(this.btnToggleModeIdentification_Click);
            // 
            // lblTotalEnCours
            // 
            this.lblTotalEnCours.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalEnCours.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTotalEnCours.Location = new System.Drawing.Point(240, 296);
            this.lblTotalEnCours.Name = "lblTotalEnCours";
            this.lblTotalEnCours.Size = new System.Drawing.Size(133, 15);
            this.lblTotalEnCours.TabIndex = 287;
            this.lblTotalEnCours.Text = "300 152.35 $";
            this.lblTotalEnCours.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(12, 297);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(84, 15);
            this.label20.TabIndex = 286;
            this.label20.Text = "Total en cours";
            // 
            // pnlNIP
            // 
            this.pnlNIP.Controls.Add(this.txtNIP);
            this.pnlNIP.Controls.Add(this.label14);
            this.pnlNIP.Location = new System.Drawing.Point(428, 295);
            this.pnlNIP.Name = "pnlNIP";
            this.pnlNIP.Size = new System.Drawing.Size(243, 54);
            this.pnlNIP.TabIndex = 55;
            // 
            // txtNIP
            // 
            this.txtNIP.Location = new System.Drawing.Point(140, 12);
            this.txtNIP.MaxLength = 4;
            this.txtNIP.Name = "txtNIP";
            this.txtNIP.PasswordChar = '*';
            this.txtNIP.Size = new System.Drawing.Size(80, 21);
            this.txtNIP.TabIndex = 283;
            this.txtNIP.TextChanged += new System.EventHandler(this.txtNIP_TextChanged);
            this.txtNIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNIP_KeyPress);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(0, 15);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(134, 15);
            this.label14.TabIndex = 284;
            this.label14.Text = "Veuillez saisir votre NIP";
            // 
            // pnlMDP
            // 
            this.pnlMDP.Controls.Add(this.txtPassword);
            this.pnlMDP.Controls.Add(this.label8);
            this.pnlMDP.Controls.Add(this.cmbUtilisateur);
            this.pnlMDP.Controls.Add(this.label7);
            this.pnlMDP.Location = new System.Drawing.Point(289, 161);
            this.pnlMDP.Name = "pnlMDP";
            this.pnlMDP.Size = new System.Drawing.Size(239, 73);
            this.pnlMDP.TabIndex = 54;
            this.pnlMDP.Visible = false;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(87, 42);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(121, 21);
            this.txtPassword.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(0, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 15);
            this.label8.TabIndex = 27;
            this.label8.Text = "Utilisateur";
            // 
            // cmbUtilisateur
            // 
            this.cmbUtilisateur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUtilisateur.FormattingEnabled = true;
            this.cmbUtilisateur.Location = new System.Drawing.Point(87, 13);
            this.cmbUtilisateur.Name = "cmbUtilisateur";
            this.cmbUtilisateur.Size = new System.Drawing.Size(121, 23);
            this.cmbUtilisateur.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(0, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 15);
            this.label7.TabIndex = 28;
            this.label7.Text = "Mot de passe";
            // 
            // frmAutoriserCredit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 513);
            this.Controls.Add(this.lblTotalEnCours);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.btnToggleModeIdentification);
            this.Controls.Add(this.btnModifierCredit);
            this.Controls.Add(this.pnlNIP);
            this.Controls.Add(this.pnlMDP);
            this.Controls.Add(this.lblTermePaiement);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.lblDernierPaiement);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.lblPaiementEnRetard);
            this.Controls.Add(this.lblDepassementLimite);
            this.Controls.Add(this.btnConsulterEtatDeCompte);
            this.Controls.Add(this.lbl90Jours);
            this.Controls.Add(this.lbl60Jours);
            this.Controls.Add(this.lbl30Jours);
            this.Controls.Add(this.lblCourant);
            this.Controls.Add(this.lblSolde);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblMtnDispo);
            this.Controls.Add(this.lblMarge);
            this.Controls.Add(this.lblSoldeReel);
            this.Controls.Add(this.lblSoldeRensatix);
            this.Controls.Add(this.lblSoldeAcomba);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnAutoriser);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAutoriserCredit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Autorisation de crédit";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.pnlNIP.ResumeLayout(false);
            this.pnlNIP.PerformLayout();
            this.pnlMDP.ResumeLayout(false);
            this.pnlMDP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
