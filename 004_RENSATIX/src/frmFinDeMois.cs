/*
 * Runs the month-end transfer of sales and payments to AcombaX as a chain of steps. Each step is
 * started by a button and recorded by ticking a read-only check box: bar invoicing, verify invoice
 * dates, print the invoice list and the sales journal, transfer invoices, print the payment
 * journal, transfer payments, then unbar invoicing. Before its action, most steps pass the
 * previous step's box to etapePrecedente, which only shows a red warning and never blocks. Invoice
 * steps use the dtpFacture cutoff and payment steps use dtpDatePaiements, and both take the branch
 * from cmbSuccursale, where index 0 means all branches. Printed lists come from SQL text run
 * through Dapper, while transfers go through MisesAJour with the AcombaX setups cached by
 * valeursParDefautAcomba and write any logged text to a file under params/MAJ.
 */
using Qios.DevSuite.Components;
using WELMEVEX.Acomba.PocoContext;
using Dapper;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Impression.Comptabilite;
using RENSATIX.Rapports;
using Paiement = RENSATIX.Comptabilite.Client.TransfertClient.Paiement;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;

namespace RENSATIX
{
    /// <summary>
    /// MISE A JOUR DES FACTURES
    /// MISE A JOUR DES PAIEMENTS
    /// </summary>
    public partial class frmFinDeMois : QRibbonForm
    {
        /// <summary>
        /// AcombaX setup records cached by valeursParDefautAcomba. Once read, they stay for the
        /// life of the form and are handed to MisesAJour for every invoice and payment transferred
        /// from it.
        /// </summary>
        private ActivitySetup activitySetup;
        private InventorySetup inventorySetup;
        /// <summary>
        /// Read with FirstOrDefault, so it can stay null when AcombaX has no such row.
        /// </summary>
        private ARSetup arsetup;
        public frmFinDeMois()
        {
            // Must run first: the combo boxes, date pickers and buttons filled or changed below
            // are created there.
            InitializeComponent();


            // Both language lists have thirteen items: the twelve months in calendar order at
            // indexes 0 to 11, then a whole-year entry at index 12, which btnVerifier_Click clamps
            // back to 11.
            if (Langue.IsAnglais())
            {
                cbxMois.Items.Add("January");
                cbxMois.Items.Add("February");
                cbxMois.Items.Add("March");
                cbxMois.Items.Add("April");
                cbxMois.Items.Add("May");
                cbxMois.Items.Add("June");
                cbxMois.Items.Add("July");
                cbxMois.Items.Add("August");
                cbxMois.Items.Add("September");
                cbxMois.Items.Add("October");
                cbxMois.Items.Add("November");
                cbxMois.Items.Add("December");
                cbxMois.Items.Add("Yearly");
            }
            else
            {
                cbxMois.Items.Add("Janvier");
                cbxMois.Items.Add("Février");
                cbxMois.Items.Add("Mars");
                cbxMois.Items.Add("Avril");
                cbxMois.Items.Add("Mai");
                cbxMois.Items.Add("Juin");
                cbxMois.Items.Add("Juillet");
                cbxMois.Items.Add("Août");
                cbxMois.Items.Add("Septembre");
                cbxMois.Items.Add("Octobre");
                cbxMois.Items.Add("Novembre");
                cbxMois.Items.Add("Décembre");
                cbxMois.Items.Add("Annuel");
            }

            // Preselects the current month through the zero-based index, so in March Month is 3
            // and index 2 is chosen. The yearly entry is never preselected.
            cbxMois.SelectedIndex = DateTime.Today.Month-1;
            // Fills the branch list and selects its all-branches entry at index 0, which every
            // query builder tests with SelectedIndex > 0.
            chargerSuccursale();
            // Both cutoff dates start at today, replacing the fixed date set in
            // InitializeComponent.
            dtpDatePaiements.Date = DateTime.Now;
            dtpFacture.Date = DateTime.Now;
            #region boutons des auth
            // Only these five list and update buttons depend on the user's permissions; blocking,
            // unblocking and date verification stay enabled for everyone.
            btnjournalVentes.Enabled = Auth.Usager.Permissions.JournalVentes;
            btnListeFacture.Enabled = Auth.Usager.Permissions.ListeFacture;
            btnListesPaiements.Enabled = Auth.Usager.Permissions.Paiements;
            btnMAJFactures.Enabled = Auth.Usager.Permissions.MAJVentes;
            btnMAJPaiements.Enabled = Auth.Usager.Permissions.MAJPaiement;
            #endregion
        }

        #region routines
        /// <summary>
        /// Tells whether the step before the current one was done by reading its read-only check
        /// box. It clears lblMessage first, so a warning from an earlier click never lingers, then
        /// shows the localized previous-step text in red when the box is unticked. It only warns:
        /// every caller goes on with its own step whatever the result.
        /// </summary>
        private void etapePrecedente(CheckBox cetteCase)
        {
            var EtapePrecedente = cetteCase.Checked;
            lblMessage.Text = "";
            if (!EtapePrecedente)
            {
                lblMessage.Text = Langue.GetChaine("EtapePrecedente");
            }
        }


        /// <summary>
        /// Charger les valeurs par défaut de ACOMBA (requête couteuse)
        /// </summary>
        private void valeursParDefautAcomba()
        {
            // Each setup is read from AcombaX only while its field is still null, so these costly
            // reads happen once, on the first transfer. First() throws when AcombaX returns no
            // ActivitySetup or InventorySetup row; DefaultActivity and DefaultLocation are
            // included in the reads.
            var qp = new WELMEVEX.QueryParameters<ActivitySetup>();
            qp.AddInclude(x => x.DefaultActivity);
            if(this.activitySetup == null) this.activitySetup = Data.acombax.Read(qp).First();
            var qp2 = new WELMEVEX.QueryParameters<InventorySetup>();
            qp2.AddInclude(x => x.DefaultLocation);
            if(this.inventorySetup == null) this.inventorySetup = Data.acombax.Read(qp2).First();
            // FirstOrDefault leaves arsetup null when no row exists, and in that case the read is
            // tried again on the next call.
            if(this.arsetup == null) this.arsetup = Data.acombax.Read(new WELMEVEX.QueryParameters<ARSetup>()).FirstOrDefault();

        }
        private void chargerSuccursale()
        {
            if (Langue.IsAnglais())
            {
                // Index 0 is the all-branches entry; real branch names follow from index 1, in the
                // order GetListeNomSuccursale returns them.
                cmbSuccursale.Items.Add("Every branches");
            }
            else
            {
                cmbSuccursale.Items.Add("Toutes les succursales");
            }
            List<string> lstNomSuccursale = Singleton.GetInstance.GetDatabase.GetSuccursale.GetListeNomSuccursale();
            foreach (string nom in lstNomSuccursale)
            {
                cmbSuccursale.Items.Add(nom);
            }
            // Selecting index 0 makes every report and transfer start on all branches.
            cmbSuccursale.SelectedIndex = 0;
        }

        private void ChargerTraductions()
        {
            // Called from the Load handler, after the constructor, so these resource texts replace
            // the ones InitializeComponent set.
            this.Text = Strings.en_CA.FinDeMois.Titre;
            this.lblSuccursales.Text = Strings.en_CA.FinDeMois.Succursales;
            this.btnBloquer.Text = Strings.en_CA.FinDeMois.BloquerFacturation;
            this.btnVerifier.Text = Strings.en_CA.FinDeMois.VerifDatesFacture;
            this.lblMois.Text = Strings.en_CA.FinDeMois.Mois;
            this.chkTransactions.Text = Strings.en_CA.FinDeMois.MiseAJourTransactions;
            this.lblToutesFacturesSaisies.Text = Strings.en_CA.FinDeMois.TouteFacturesSaisies;
            this.lblEtLesFactures.Text = Strings.en_CA.FinDeMois.EtLesFacturesInferieures;
            this.btnListeFacture.Text = Strings.en_CA.FinDeMois.ListeFactures;
            this.btnjournalVentes.Text = Strings.en_CA.FinDeMois.JournalVentes;
            this.btnMAJFactures.Text = Strings.en_CA.FinDeMois.MiseAJourFactures;
            this.chkPaiements.Text = Strings.en_CA.FinDeMois.MiseAJourPaiements;
            this.lblTousLesPaiements.Text = Strings.en_CA.FinDeMois.TousPaiementsSaisis;
            this.lblEtLesPaiements.Text = Strings.en_CA.FinDeMois.EtLesPaiementsInferieurs;
            this.btnListesPaiements.Text = Strings.en_CA.FinDeMois.ListePaiements;
            this.btnMAJPaiements.Text = Strings.en_CA.FinDeMois.MiseAJourPaiements;
            this.btnDebloquer.Text = Strings.en_CA.FinDeMois.DebloquerFacture;
            this.btnEvaluationInventaire.Text = Strings.en_CA.FinDeMois.RapportEvaluation;
            this.qitmQuitter.Title = Strings.en_CA.FinDeMois.Fermer;

            // The sort and paging captions have no resource entry here, so the English texts are
            // set literally; in French the texts from InitializeComponent stay.
            if (Langue.IsAnglais())
            {
                chkAffJourParPage.Text = "Show one day per page";
                groupBox1.Text = "Sorted by";
                groupBox2.Text = "Sorted by";
                rdnOrderByRefInvoice.Text = "Reference";
                rdnOrderByRefPayment.Text = "Reference";
                rdnOrderByDateInvoice.Text = "Invoice date, customer name";
                rdnOrderByDatePayment.Text = "Payment date, customer name";
            }
        }

        private string GetQueryListeFacture()
        {
            string queryFinMois;

            //liste factures
            queryFinMois = "select f.numero NoFacture, f.date DateFacture, t.idsuccursale IdSuccursale, t.reference Reference, "
                + "if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, "
                + "ifnull(concat(u.prenom, ' ', u.nom), '???') NomVendeur, f.sous_total SousTotal, f.taxe1 Taxe1, f.taxe2 Taxe2 "
                + "from transactions_facture as f join transactions as t on t.idtransactions = f.idtransaction ";
            // The branch test is appended to the inner join's ON clause, so it filters rows just
            // as a WHERE would. It is added only when a real branch is selected; the caller must
            // then also bind @idSucc, which it does only for a positive branch id.
            if (cmbSuccursale.SelectedIndex > 0)
                queryFinMois += "and t.idsuccursale = @idSucc ";
            queryFinMois += "join client_s as c on c.idclient = t.idclient "
                + "left join usager as u on u.id = t.idusager_vendeur where f.numero_acomba is null "
                + "and date(f.date) <= date(@date) and (ifnull((select count(dtl.idtransactions_detail) "
                + "from transactions_detail as dtl where dtl.idfacture = f.idtransactions_facture),0) "
                + "> 0 or ifnull((select count(forf.idtransactions_forfaitaire) from transactions_forfaitaire as forf "
                + "where forf.idtransactions_facture = f.idtransactions_facture),0) > 0) ";
            #region ORDRE DE TRI FACTURE
            // The two radio buttons share groupBox1 and reference is checked by default, so one of
            // the two order clauses is appended.
            if (rdnOrderByRefInvoice.Checked)
            {
                queryFinMois += "order by t.reference, f.numero;";
            }
            else if(rdnOrderByDateInvoice.Checked)
            {
                queryFinMois += "order by f.date, NomClient;";
            }
            #endregion
            return queryFinMois;
        }

        /// <summary>
        /// Builds the payment journal SQL as a UNION ALL of two sources with the same column
        /// aliases: invoice payment details (TypePaiement 0) and sample payments (TypePaiement 1,
        /// IdDetailPmt 0, empty Facture).
        /// </summary>
        private string GetQueryJournalPaiement()
        {
            string queryPaiements;
            //journal des paiements
            queryPaiements = "SELECT ifnull(f.numero, '') Facture, t.reference Reference, t.date_transaction DateRef, "
                + "c.numero Client, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', "
                + "ifnull(c.nom, '')))) NomClient, dtl.montant Montant, ifnull(dtl.escompte, 0) Escompte, e.date DatePaye, e.idmode_paiement IdModePaiement, "
                + "concat(u.prenom, ' ', u.nom) Usager, e.idsuccursale IdSuccursale, 0 TypePaiement, dtl.idtransactions_paiement_detail IdDetailPmt "
                + "FROM transactions_paiement_detail as dtl join transactions_paiement as e on e.idpaiement = dtl.idpaiement and e.annule is null "
                + "and date(e.date) <= date(@date) left join transactions_facture as f on f.idtransactions_facture = dtl.idfacture join transactions as t on t.idtransactions = dtl.idtransaction "
                + "join client_s as c on c.idclient = t.idclient join usager as u on u.id = e.idusager where dtl.numero_acomba is null ";
            // Filters the first half on the payment header's branch, not on the transaction's.
            // That half takes only untransferred details (numero_acomba null) of non-cancelled
            // payments dated on or before @date, and its left join keeps details not tied to an
            // invoice, which show an empty Facture.
            if (cmbSuccursale.SelectedIndex > 0)
                queryPaiements += "and e.idsuccursale = @idSucc ";
            // Sample payments use their own flag, transfere = 0, instead of an Acomba number, and
            // their Reference is the sample id.
            queryPaiements += "union all select '' Facture, p.idechantillons Reference, date DateRef, c.numero Client, if (c.type_client = 1, trim(ifnull(c.nom, '')), "
                + "trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, p.montant Montant, 0 Escompte, p.date DatePaye, p.idmode_paiement IdModePaiement, "
                + "concat(u.prenom, ' ', u.nom) Usager, p.idsuccursale IdSuccursale, 1 TypePaiement, 0 IdDetailPmt from echantillons_paiement as p join echantillons as e on e.idechantillons = "
                + "p.idechantillons join client_s as c on c.idclient = e.idclient join usager as u on u.id = p.idusager where p. transfere = 0 and date(p.date) <= date(@date) ";
            // The second half gets its own branch test, so both halves of the union follow the
            // chosen branch.
            if (cmbSuccursale.SelectedIndex > 0)
                queryPaiements += "and p.idsuccursale = @idSucc ";
            #region ORDRE DE TRI PAIEMENT
            // The ORDER BY uses the column aliases and so sorts the whole union. When one day per
            // page is asked and sorting is by reference, the date comes first so each day's rows
            // stay together for the report's date grouping; sorting by date keeps them together
            // already.
            if (rdnOrderByRefPayment.Checked && chkAffJourParPage.Checked)
            {
                 queryPaiements += "order by DatePaye, Reference, Facture;";
            }
            else if(rdnOrderByRefPayment.Checked && !chkAffJourParPage.Checked)
            {
                 queryPaiements += "order by Reference, Facture;";
            }
            else if(rdnOrderByDatePayment.Checked)
            {
                queryPaiements += "order by DatePaye, NomClient";
            }
            #endregion
            return queryPaiements;
        }

        private string GetQueryJournalVente()
        {
            string query;
            // Vendant is quantity times the unit price net of discount, rounded to cents twice:
            // qty 3, prix 10.00 and escompte 0.15 give 10.00 - 1.50 = 8.50, then 3 × 8.50 = 25.50.
            // Coutant is quantity times cost plus transport provision: qty 3, cout 4.00 and
            // provision 0.50 give 13.50. Missing values count as zero.
            query = "select ifnull(c.idcategories, 0) IdCategorie, ifnull(c.code, '') CodeCategorie, f.numero NoFacture, "
                + "ifnull(p.numero, '') Produit, ifnull(stck.numero, 0) Stock, t.idsuccursale IdSuccursale, ifnull(gl.vente, '') GLVente, "
                + "cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10,2)) Vendant, "
                + "ifnull(gl.achat, '') GLAchat, cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) "
                + "as decimal(10,2)) Coutant, "
                + "ifnull(c.descriptionfr, '') DescriptionFrCategorie, ifnull(c.descriptionan, '') DescriptionAnCategorie "
                + "from transactions_facture as f join transactions as t on t.idtransactions = f.idtransaction ";
            if (cmbSuccursale.SelectedIndex > 0)
                query += "and t.idsuccursale = @idSucc ";
            // Only detail lines that have a cost or a price are kept. Product, stock, category and
            // ledger are left-joined, so a line with no mapped category still appears with empty
            // codes and IdCategorie 0.
            query += "join transactions_detail as dtl "
                + "on dtl.idfacture = f.idtransactions_facture and (dtl.cout is not null or dtl.prix is not null) left join "
                + "produit as p on p.id = dtl.idproduit left join stock as stck on stck.id = dtl.idstock left join categories as c on "
                + "c.idcategories = p.categorieproduit left join grandlivre as gl on gl.groupeacomba = c.categorie_acomba where f.numero_acomba is null "
                + "and date(f.date) <= date(@date) "
                + "union all select 0 IdCategorie, '' CodeCategorie, f.numero NoFacture, tf.description Produit, 0 Stock, t.idsuccursale IdSuccursale, if (tf.type = 0, glMat.vente, glIns.vente) GLVente, tf.prix "
                + "Vendant, "
                + "if (tf.type = 0, glMat.achat, glIns.achat) GLAchat, tf.cout Coutant, '' DescriptionFrCategorie, '' "
                + "DescriptionAnCategorie from transactions_facture as f "
                + "join transactions as t on t.idtransactions = f.idtransaction ";
            if (cmbSuccursale.SelectedIndex > 0)
                query += "and t.idsuccursale = @idSucc ";
            // Flat-rate lines whose cost and price are both zero are skipped. Type 0 takes the
            // material accounts and any other type takes the installation accounts, both found
            // through the groups stored in parametre row numero 1. These are inner joins, so every
            // flat-rate row drops out when either group has no grandlivre match.
            query += "join transactions_forfaitaire as tf on tf.idtransactions_facture = f.idtransactions_facture and (tf.cout <> 0 or tf.prix <> 0) join grandlivre as glMat on glMat.groupeacomba = (select p.mat_forfaitaire_compte from parametre as p where numero = 1) "
                + "join grandlivre as glIns on glIns.groupeacomba = (select p.ins_forfaitaire_compte from parametre as p where numero = 1) "
                + "where f.numero_acomba is null and date(f.date) <= date(@date) "
                + "order by ifnull(CodeCategorie, ''), NoFacture;";
            return query;
        }
        #endregion
        #region événements

        #region gestion etape precedente
        /// <summary>
        /// Ticks the payment section's summary box once both the payment list and the payment
        /// transfer are done. It only ever sets that box, never clears it.
        /// </summary>
        private void chkMAJPaiement_CheckedChanged(object sender, EventArgs e)
        {
            if (chkListePaiement.Checked && chkMAJPaiement.Checked)
            {
                chkPaiements.Checked = true;
            }
        }
        /// <summary>
        /// Ticks the invoice section's summary box once the invoice list, the sales journal and the
        /// invoice transfer are all done. This handler is attached to the transfer's box, the last
        /// of the three.
        /// </summary>
        private void chkMAJFactures_CheckedChanged(object sender, EventArgs e)
        {
            if (chkListeFactures.Checked && chkJournalVentes.Checked && chkMAJFactures.Checked)
            {
                chkTransactions.Checked = true;
            }
        }
        #endregion

        /// <summary>
        /// Closing from the toolbar is refused while billing is barred; only btnDebloquer_Click
        /// clears that box.
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (chkFactureBloquee.Checked == false)
            {
                Close();
            }
            else
            {
                Util.ShowMessageAvertissement(Langue.GetChaine("majFactureBarree"));
            }
        }

        private void btnBloquer_Click(object sender, EventArgs e)
        {
            // Bars invoicing in the stored parameters first, then mirrors the state in the two
            // read-only boxes, which are always set opposite to each other here.
            Parametre.BarrerFacturation(true);
            chkFactureBloquee.Checked = true;
            chkFactureDebloquee.Checked = false;
        }

        private void btnDebloquer_Click(object sender, EventArgs e)
        {
            #region etape precedente
            // The warning depends on the payment section's summary box, but unblocking goes ahead
            // whatever its state.
            var etapePrecedente = chkPaiements.Checked;
            lblMessage.Text = "";
            if (!etapePrecedente)
            {
                lblMessage.Text = Langue.GetChaine("EtapePrecedente");
            }
            #endregion
            Parametre.BarrerFacturation(false);
            chkFactureDebloquee.Checked = true;
            chkFactureBloquee.Checked = false;
        }
        /// <summary>
        /// Impression de la liste des factures
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnListeFacture_Click(object sender, EventArgs e)
        {
            //validation de la date
            if (string.IsNullOrWhiteSpace(dtpFacture.txtDate.Text)
                || dtpFacture.Date.Date == new DateTime(1, 1, 1).Date)
            {
                // Reached when the invoice cutoff text is blank or the picker holds DateTime's
                // minimum date (year 1), which counts as no date chosen.
                string message;
                if (Langue.IsAnglais())
                    message = "Please select a valid date";
                else
                    message = "Veuillez sélectionner une date valide";
                MessageBox.Show(message, "Attention");
                dtpDatePaiements.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpDatePaiements.txtDate.Focus();
                return;
            }
            // The condition reduces to this: the default product category, the installation
            // flat-rate account or the material flat-rate account is blank. For example, with only
            // the material account blank, the last test alone is true and the message shows.
            if (!(!string.IsNullOrWhiteSpace(Singleton.GetInstance.Parametre.CatProduitAcombaDefault) &&
                !string.IsNullOrWhiteSpace(Singleton.GetInstance.Parametre.InsForfaitaireCompte)) ||
                string.IsNullOrWhiteSpace(Singleton.GetInstance.Parametre.MatForfaitaireCompte))
            {
                //Vérifications des paramètres:
                string message, titre;
                if (Langue.IsAnglais())
                {
                    message = "You must assign an AcombaX product category for the descriptions in invoices and an AcombaX product category for materials and installations of a flat rate bill. To do this, go to the system settings - tab \"Invoice\".\n\nSettings : \"AcombaX product category for descriptions in invoices\"\n\t\"AcombaX product category for the materials in the flat rate billing\"\n\t\"AcombaX product category for the installations in the flat rate billing\".\n\n***After you have saved these settings, you must restart your Rensatix***";
                    titre = "AcombaX product category missing";
                }
                else
                {
                    message = "Vous devez attribuer une catégorie AcombaX pour les descriptions dans les factures et une catégorie AcombaX pour les matériaux et les installations d'une facture forfaitaire. Pour ce faire, allez dans les paramètres système - onglet « Facture ».\n\nParamètres :\n\t« Catégorie de produit AcombaX pour les descriptions dans les factures »\n\t« Catégorie de produit AcombaX pour les matériaux dans la facturation forfaitaire »\n\t« Catégorie de produit AcombaX pour les installations dans la facturation forfaitaire ».\n\n***Après avoir enregistré ces paramètres, vous devez redémarrer votre Rensatix***";
                    titre = "Catégorie de produit AcombaX manquante";
                }
                MessageBox.Show(
                    message
                        , titre);
                // Stops the handler, so no report is built until all three settings are filled.
                return;

            }
            #region verif étape precedente
            // Warns when the date verification step has not been done; the list is produced
            // anyway.
            this.etapePrecedente(chkVericationDates);
            #endregion
            int idSucc;
            // The third argument keeps the Canadian tax off the report, as the existing note says;
            // only the company name is used below.
            var infoCompagnie = new Parametre.InfoCompagnie(null, null, true); //ne met pas la taxe canadienne au rapport

            /* REMPLISSAGE DES VARIABLES NECESSAIRE AUX RAPPORTS */
            idSucc = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((String)cmbSuccursale.SelectedItem);
            ReportHeader ReportHeader = new ReportHeader();
            ReportHeader.Company = infoCompagnie.Nom;
            // The header shows the combo's text, so it reads as the all-branches entry when index
            // 0 is selected.
            ReportHeader.Branch = cmbSuccursale.Text;
            ReportHeader.FromDate = dtpFacture.Date;
            if (Langue.IsAnglais())
                ReportHeader.Title = "LIST OF INVOICES";
            else
                ReportHeader.Title = "LISTE DES FACTURES";
            #region query avec dapper
            List<Entites.Transaction.TransfertAcombaX> data;
            // Each click opens its own connection, which the using block disposes once ToList has
            // read all rows.
            using (IDbConnection cnn = new MySqlConnection(Util.GetConnectionString()))
            {
                var parameters = new DynamicParameters();
                // Only the date part is bound, typed as a date, and the SQL compares date(f.date)
                // with it, so invoices from any hour of the cutoff day are included.
                parameters.Add("@date", dtpFacture.Date.Date, DbType.Date);
                // @idSucc is bound only for a positive id, while the query text adds its branch
                // test whenever the combo index is above 0, so a named branch must resolve to a
                // positive id.
                if (idSucc > 0)
                    parameters.Add("@idSucc", idSucc);
                if (cnn.State == ConnectionState.Closed)
                    cnn.Open();
                data = cnn.Query<Entites.Transaction.TransfertAcombaX>(
                    GetQueryListeFacture()
                    , param: parameters, commandType: CommandType.Text).ToList();
            }
            #endregion
            // The report document is generated before the preview opens. The preview is modeless,
            // so the step box is ticked right away rather than after printing.
            XtraListeFacture report = new XtraListeFacture(ReportHeader, data);
            report.CreateDocument();
            frmPrint frmPrint = new frmPrint(report);
            frmPrint.Show();
            //impression de liste des factures fatto
            chkListeFactures.Checked = true;
        }
        private void btnjournalVentes_Click(object sender, EventArgs e)
        {
            //validation de la date
            if (string.IsNullOrWhiteSpace(dtpFacture.txtDate.Text)
                || dtpFacture.Date.Date == new DateTime(1, 1, 1).Date)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Please select a valid date";
                else
                    message = "Veuillez sélectionner une date valide";
                MessageBox.Show(message, "Attention");
                dtpDatePaiements.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpDatePaiements.txtDate.Focus();
                return;
            }
            if (!(!string.IsNullOrWhiteSpace(Singleton.GetInstance.Parametre.CatProduitAcombaDefault) &&
                !string.IsNullOrWhiteSpace(Singleton.GetInstance.Parametre.InsForfaitaireCompte)) ||
                string.IsNullOrWhiteSpace(Singleton.GetInstance.Parametre.MatForfaitaireCompte))
            {
                //Vérifications des paramètres:
                string message, titre;
                if (Langue.IsAnglais())
                {
                    message = "You must assign an AcombaX product category for the descriptions in invoices and an AcombaX product category for materials and installations of a flat rate bill. To do this, go to the system settings - tab \"Invoice\".\n\nSettings : \"AcombaX product category for descriptions in invoices\"\n\t\"AcombaX product category for the materials in the flat rate billing\"\n\t\"AcombaX product category for the installations in the flat rate billing\".\n\n***After you have saved these settings, you must restart your Rensatix***";
                    titre = "AcombaX product category missing";
                }
                else
                {
                    message = "Vous devez attribuer une catégorie AcombaX pour les descriptions dans les factures et une catégorie AcombaX pour les matériaux et les installations d'une facture forfaitaire. Pour ce faire, allez dans les paramètres système - onglet « Facture ».\n\nParamètres :\n\t« Catégorie de produit AcombaX pour les descriptions dans les factures »\n\t« Catégorie de produit AcombaX pour les matériaux dans la facturation forfaitaire »\n\t« Catégorie de produit AcombaX pour les installations dans la facturation forfaitaire ».\n\n***Après avoir enregistré ces paramètres, vous devez redémarrer votre Rensatix***";
                    titre = "Catégorie de produit AcombaX manquante";
                }
                MessageBox.Show(
                    message
                        , titre);
                return;

            }
            #region verif étape precedente
            // The sales journal expects the invoice list to have been shown; this only warns.
            this.etapePrecedente(chkListeFactures);
            #endregion
            int idSucc;
            var infoCompagnie = new Parametre.InfoCompagnie(null, null, true); //ne met pas la taxe canadienne au rapport

            /* REMPLISSAGE DES VARIABLES NECESSAIRE AUX RAPPORTS */
            idSucc = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((String)cmbSuccursale.SelectedItem);
            ReportHeader ReportHeader = new ReportHeader();
            ReportHeader.Company = infoCompagnie.Nom;
            ReportHeader.Branch = cmbSuccursale.Text;
            ReportHeader.FromDate = dtpFacture.Date;
            if (Langue.IsAnglais())
                ReportHeader.Title = "SALES JOURNAL";
            else
                ReportHeader.Title = "JOURNAL DES VENTES";
            #region query avec dapper
            List<Entites.Transaction.TransfertAcombaX> data;
            using (IDbConnection cnn = new MySqlConnection(Util.GetConnectionString()))
            {
                var parameters = new DynamicParameters();
                parameters.Add("@date", dtpFacture.Date.Date, DbType.Date);
                if (idSucc > 0)
                    parameters.Add("@idSucc", idSucc);
                if (cnn.State == ConnectionState.Closed)
                    cnn.Open();
                // Same pattern as the invoice list, but with the sales journal SQL; the rows map
                // onto the same TransfertAcombaX type.
                data = cnn.Query<Entites.Transaction.TransfertAcombaX>(
                    GetQueryJournalVente()
                    , param: parameters, commandType: CommandType.Text).ToList();
            }
            #endregion
            // The step box below is ticked as soon as the journal preview is shown.
            XtraJournalVente report = new XtraJournalVente(ReportHeader, data);
            report.CreateDocument();
            frmPrint frmPrint = new frmPrint(report);
            frmPrint.Show();
            //s'active si le journal des ventes s'affiche
            chkJournalVentes.Checked = true;
        }
        private void btnMAJFactures_Click(object sender, EventArgs e)
        {
            // The AcombaX setups are loaded before any validation, so the first click pays for
            // those reads even when it then stops on a bad date or on missing settings.
            this.valeursParDefautAcomba();

            #region validations
            //validation de la date
            if (string.IsNullOrWhiteSpace(dtpFacture.txtDate.Text)
                || dtpFacture.Date.Date == new DateTime(1, 1, 1).Date)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Please select a valid date";
                else
                    message = "Veuillez sélectionner une date valide";
                MessageBox.Show(message, "Attention");
                dtpDatePaiements.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpDatePaiements.txtDate.Focus();
                return;
            }
            if (! (!string.IsNullOrWhiteSpace(Singleton.GetInstance.Parametre.CatProduitAcombaDefault) &&
                !string.IsNullOrWhiteSpace(Singleton.GetInstance.Parametre.InsForfaitaireCompte) ) ||
                string.IsNullOrWhiteSpace(Singleton.GetInstance.Parametre.MatForfaitaireCompte))
            {
                //Vérifications des paramètres:
                string message, titre;
                if (Langue.IsAnglais())
                {
                    message = "You must assign an AcombaX product category for the descriptions in invoices and an AcombaX product category for materials and installations of a flat rate bill. To do this, go to the system settings - tab \"Invoice\".\n\nSettings : \"AcombaX product category for descriptions in invoices\"\n\t\"AcombaX product category for the materials in the flat rate billing\"\n\t\"AcombaX product category for the installations in the flat rate billing\".\n\n***After you have saved these settings, you must restart your Rensatix***";
                    titre = "AcombaX product category missing";
                }
                else
                {
                    message = "Vous devez attribuer une catégorie AcombaX pour les descriptions dans les factures et une catégorie AcombaX pour les matériaux et les installations d'une facture forfaitaire. Pour ce faire, allez dans les paramètres système - onglet « Facture ».\n\nParamètres :\n\t« Catégorie de produit AcombaX pour les descriptions dans les factures »\n\t« Catégorie de produit AcombaX pour les matériaux dans la facturation forfaitaire »\n\t« Catégorie de produit AcombaX pour les installations dans la facturation forfaitaire ».\n\n***Après avoir enregistré ces paramètres, vous devez redémarrer votre Rensatix***";
                    titre = "Catégorie de produit AcombaX manquante";
                }
                MessageBox.Show(
                    message
                        , titre);
                return;
            }
            #endregion
            #region verif etape precedente
            // Warns when the sales journal has not been shown; the transfer still follows after
            // confirmation.
            this.etapePrecedente(chkJournalVentes);
            #endregion
            #region confirmation
            string message2;
            if (Langue.IsAnglais())
                message2 = "Would you like to update invoices?";
            else
                message2 = "Désirez-vous faire la mise à jour des factures?";
            // Answering No returns with nothing transferred; only Yes continues.
            if (MessageBox.Show(message2,
                "Attention",
                MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }
            #endregion
            #region verif/creation repertoire
            // Makes sure the log folder exists before a log file may be written into it below.
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "/params/MAJ"))
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "/params/MAJ");
            #endregion
            var log = new StringBuilder();

            int idSucc;
            idSucc = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((String)cmbSuccursale.SelectedItem);
            List<Entites.Transaction.TransfertAcombaX> data;
            // The invoices to transfer come from GetLstFacturesPourTransfert with the cutoff date
            // and branch id, not from the SQL used for the printed list; idSucc is passed whatever
            // its value.
            data = Singleton.GetInstance.GetDatabase.GetTransfertAcombaX.GetLstFacturesPourTransfert(dtpFacture.Date.Date, idSucc);
            /* maj rapport à la fin du data */
            var infoMaj = new List<ImpRapport.MAJRapport>();

            // With no invoice to transfer, no report or log appears, but the step box is still
            // ticked at the end.
            if (data.Count > 0)
            {
                this.Cursor = Cursors.AppStarting;
                for (int i = 0; i < data.Count; i++) { 
                    // Each invoice goes through MisesAJour.facturer with the cached setups; it
                    // adds to infoMaj, which feeds the summary report, and to the shared log.
                    MisesAJour.facturer(data[i], infoMaj, activitySetup, inventorySetup, log);
                }

                this.Cursor = Cursors.Default;
                /* Impression du rapport */
                var frm = new frmImpressionDialog(frmImpressionDialog.quelRapport.MAJVentes, Langue.GetChaine("majVentes"), infoMaj, dtpFacture.Date);
                frm.succSelectionnee = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((String)cmbSuccursale.SelectedItem);
                // Shown modally, so the log file is written only after the summary dialog closes.
                frm.ShowDialog();

                // A log file is made only when something was logged. Its name has an Invoice or
                // Facture prefix by language plus a timestamp, and Process.Start opens it with the
                // shell's default program for .txt files.
                if (!string.IsNullOrWhiteSpace(log.ToString()))
                {
                    string chemin;
                    if (Langue.IsAnglais())
                        chemin = AppDomain.CurrentDomain.BaseDirectory + "params\\MAJ\\Invoice" + DateTime.Now.ToString("yyyyMMdd-hhmmss") + ".txt";
                    else
                        chemin = AppDomain.CurrentDomain.BaseDirectory + "params\\MAJ\\Facture" + DateTime.Now.ToString("yyyyMMdd-hhmmss") + ".txt";
                    File.WriteAllText(chemin, log.ToString());
                    System.Diagnostics.Process.Start(chemin);
                }
            }
            //s'active si mise a jour des factures a été faites
            chkMAJFactures.Checked = true;
        }
        private void btnListesPaiements_Click(object sender, EventArgs e)
        {
            #region etape precedente
            // Warns when the invoice section is not complete; the payment list is produced anyway.
            // The warning is set before date validation, so it stays shown if the date is then
            // refused.
            this.etapePrecedente(chkTransactions);
            #endregion
            //validation de la date
            if (string.IsNullOrWhiteSpace(dtpDatePaiements.txtDate.Text)
                || dtpDatePaiements.Date.Date == new DateTime(1, 1, 1).Date)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Please select a valid date";
                else
                    message = "Veuillez sélectionner une date valide";

                MessageBox.Show(message, "Attention");
                // Colours and focuses the picker's textbox; dtpDatePaiements_DateValide puts back
                // the window colour once a valid date is entered.
                dtpDatePaiements.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpDatePaiements.txtDate.Focus();
                return;
            }
            int idSucc;
            var infoCompagnie = new Parametre.InfoCompagnie(null, null, true); //ne met pas la taxe canadienne au rapport

            /* REMPLISSAGE DES VARIABLES NECESSAIRE AUX RAPPORTS */
            idSucc = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((String)cmbSuccursale.SelectedItem);
            ReportHeader ReportHeader = new ReportHeader();
            ReportHeader.Company = infoCompagnie.Nom;
            ReportHeader.Branch = cmbSuccursale.Text;
            ReportHeader.FromDate = dtpDatePaiements.Date; ;
            // Unlike the invoice reports, the payment header also carries the branch id.
            ReportHeader.IdSuccursale = idSucc;
            if (Langue.IsAnglais())
                ReportHeader.Title = "PAYMENT JOURNAL";
            else
                ReportHeader.Title = "JOURNAL DES PAIEMENTS";
            #region query avec dapper

            List<Paiement> data;
            using (IDbConnection cnn = new MySqlConnection(Util.GetConnectionString()))
            {
                var parameters = new DynamicParameters();
                parameters.Add("@date", dtpDatePaiements.Date.Date, DbType.Date);
                if (idSucc > 0)
                    parameters.Add("@idSucc", idSucc);
                if (cnn.State == ConnectionState.Closed)
                    cnn.Open();
                // Rows map onto the aliased Paiement type, where TypePaiement tells invoice
                // payments (0) from sample payments (1).
                data = cnn.Query<Paiement>(
                    GetQueryJournalPaiement()
                    , param: parameters, commandType: CommandType.Text).ToList();
            }
            #endregion
            XtraJournalPaiement report = new XtraJournalPaiement(ReportHeader, data);
            // Date grouping is turned off unless one day per page is asked. This matches the
            // query's order, which puts the date first only in that case or when sorting by date.
            if (!chkAffJourParPage.Checked)
                report.DisableGroupByDate();
            report.CreateDocument();
            frmPrint frmPrint = new frmPrint(report);
            frmPrint.Show();
            // Ticked once the preview is shown, which can also tick chkPaiements through
            // chkMAJPaiement_CheckedChanged only after a later error-free transfer.
            chkListePaiement.Checked = true;
        }
        private void btnMAJPaiements_Click(object sender, EventArgs e)
        {
            // As for invoices, the setups are loaded before validation; of the three, only
            // activitySetup is passed to the payment transfer.
            this.valeursParDefautAcomba();

            //validation de la date
            if (string.IsNullOrWhiteSpace(dtpDatePaiements.txtDate.Text)
                || dtpDatePaiements.Date.Date == new DateTime(1, 1, 1).Date)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Please select a valid date";
                else
                    message = "Veuillez sélectionner une date valide";
                MessageBox.Show(message, "Attention");
                dtpDatePaiements.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpDatePaiements.txtDate.Focus();
                return;
            }

            #region confirmation message
            string message2;
            if (Langue.IsAnglais())
                message2 = "Would you like to update payments?";
            else
                message2 = "Désirez-vous faire la mise à jour des paiements?";
            if (MessageBox.Show(message2,
                "Attention",
                MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }
            #endregion

            #region etape precedente
            // Here the previous-step warning comes after the confirmation, and it does not stop
            // the transfer.
            this.etapePrecedente(chkListePaiement);
            #endregion

            // Payments are read by cutoff date for all branches, then narrowed in memory when a
            // positive branch id is found; with all branches selected, the list stays whole.
            List<Entites.Transaction.Paiement> listePaiements = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstPaiementPourMAJ(dtpDatePaiements.Date);
            int idSucc = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmbSuccursale.SelectedItem);

            if (idSucc > 0)
            {
                listePaiements = listePaiements.Where(succ => succ.IdSuccursale == idSucc).ToList();
            }

            // These three values persist across the loop: a payment whose mode id is not in
            // LstModesPaiement reuses the previous payment's mode, and the first such payment uses
            // these initial values.
            string tempTypePaie = "PaymentModeType.Cash";
            string ModePaiement = "";
            string ModePaiementEn = string.Empty;
            int numuerreurs = 0;
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "/params/MAJ"))
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "/params/MAJ");
            var log = new StringBuilder();
            // Repaints the form so the closed confirmation box is cleared before the loop keeps
            // the UI thread busy.
            this.Refresh();
            Util.SetCurseurOn();
            for (var i = 0; i < listePaiements.Count; i++)
            {
                var temp = Singleton.GetInstance.LstModesPaiement.Find(m => m.IdModePaiement == listePaiements[i].IdModePaiement);
                if (temp != null)
                {
                    tempTypePaie = temp.Type;
                    ModePaiement = temp.DescriptionFr;
                    ModePaiementEn = temp.DescriptionAn;
                }

                // MisesAJour.paiement returns false for a payment it could not transfer. Each such
                // payment counts one error, and the loop carries on with the rest.
                var smth = MisesAJour.paiement(listePaiements[i], ModePaiement, tempTypePaie, activitySetup, ModePaiementEn, log);
                if (!smth)
                    numuerreurs++;
            }
            // Runs once, after every payment was tried, whatever the error count.
            Singleton.GetInstance.GetDatabase.GetPaiementClient.UpdateNonTraite();
            if (!string.IsNullOrWhiteSpace(log.ToString()))
            {
                string chemin;
                if (Langue.IsAnglais())
                    chemin = AppDomain.CurrentDomain.BaseDirectory + "params\\MAJ\\Payment" + DateTime.Now.ToString("yyyyMMdd-hhmmss") + ".txt";
                else
                    chemin = AppDomain.CurrentDomain.BaseDirectory + "params\\MAJ\\Paiement" + DateTime.Now.ToString("yyyyMMdd-hhmmss") + ".txt";
                File.WriteAllText(chemin, log.ToString());
                System.Diagnostics.Process.Start(chemin);
            }
            string messageFin;
            messageFin = Langue.GetChaine("majTerminee");
            // The end message adds the count and the plural text for two or more errors, the
            // singular text for exactly one, and nothing for zero. With 3 errors it reads the done
            // text, a new line, then "3" followed directly by the plural string.
            if (numuerreurs > 1)
            {
                messageFin = messageFin + Environment.NewLine + numuerreurs.ToString() + Langue.GetChaine("majErreurs");
            }

            if (numuerreurs == 1)
            {
                messageFin = messageFin + Environment.NewLine + Langue.GetChaine("majErreur");
            }

            MessageBox.Show(messageFin);
            Util.SetCurseurOff();
            // The step box is ticked only when every payment succeeded, so the payment section can
            // be marked complete only after an error-free run.
            if (numuerreurs == 0)
            {
                chkMAJPaiement.Checked = true;

            }

        }

        /// <summary>
        /// Verification date factures
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVerifier_Click(object sender, EventArgs e)
        {
            #region étape précédente
            // Warns when billing has not been barred; verification goes ahead anyway.
            this.etapePrecedente(chkFactureBloquee);
            #endregion
            // Index 12, the yearly entry, is clamped to 11, so the verification form always gets a
            // month index from 0 to 11: choosing the yearly entry opens it as for December.
            var moisChoisi = cbxMois.SelectedIndex;
            //mois debute a 0
            if( moisChoisi > 11)
            {
                moisChoisi = 11; // si annuel > 11, on place donc à 11
			}
            int idSucc;
            idSucc = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((String)cmbSuccursale.SelectedItem);
            // Shown modally, so the box is ticked only after the verification form closes,
            // whatever was done in it.
            var frm = new frmVerificationDatefactures(moisChoisi,idSucc);
            frm.ShowDialog();
            chkVericationDates.Checked = true;
        }



        private void btnEvaluation_Click(object sender, EventArgs e)
        {
            // Reachable only if the evaluation button is made visible, since InitializeComponent
            // hides it.
            var frm = new frmEvaluationInventaire();
            frm.ShowDialog();
        }

        private void dtpDatePaiements_DateValide(object sender, EventArgs e)
        {
            // Removes the highlight that the date validations put on this textbox once the picker
            // reports a valid date.
            dtpDatePaiements.txtDate.BackColor = SystemColors.Window;
        }

        private void frmFinDeMois_Load(object sender, EventArgs e)
        {
            // The texts are replaced here rather than in the constructor, once every control has
            // been built.
            ChargerTraductions();
        }
        #endregion

    }
}
