/*
 * Searches quotations, purchase agreements and invoices in the MySQL database using the filters on
 * the form, and shows them in a virtual-mode grid with a total, sorting, per-row selection and
 * printing. The search handler turns the controls into plain values and passes them to
 * GetLstTransactions. In those values a DateTime of 1/1/1 means no date bound, 0 means no seller
 * or branch, and -1 means every customer type. GetLstTransactions builds one SQL statement per
 * selection kind and maps each result row into a VmListeTransactions. The resulting list, kept in
 * lstAffTransaction, is the grid's only data: rows are created empty by count, CellValueNeeded
 * reads each cell from the list by row index, and CellValuePushed writes the checkbox back into
 * it. Sorting reorders that list and recreates the rows, and both print actions read it directly,
 * so a search has to run before they have anything to work on.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Comptabilite.XtraRapportClient.Transfert;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Rapports;
using RENSATIX.Strings;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Entites.Parametre;
using static RENSATIX.Entites.Usager;
using static RENSATIX.Methodes;
using static RENSATIX.VirtualMode.VmListeTransactions;
using Division = RENSATIX.Entites.Usager.Division;
using en_CA = RENSATIX.Strings.en_CA;

namespace RENSATIX
{
    public partial class frmListeTransaction2 : QRibbonForm
    {
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmFermer;
        private QToolItem qitmViderEcran;
        private QToolItem qitmImprimerListe;
        private CustomDataGridView dgvTransactions;
        private DataGridViewTextBoxColumn ColReference;
        private DataGridViewTextBoxColumn ColDateRequise;
        private DataGridViewTextBoxColumn ColFacture;
        private DataGridViewTextBoxColumn ColDate;
        private DataGridViewTextBoxColumn ColClient;
        private DataGridViewTextBoxColumn ColVendeur;
        private DataGridViewTextBoxColumn ColTotal;
        private DataGridViewTextBoxColumn ColTotalPayer;
        private DataGridViewTextBoxColumn ColTypeTransac;
        private DataGridViewTextBoxColumn ColLivraison;
        private Label label1;
        private TextBox txtVendeur;
        private Button btnRechercherVendeur;
        private Button btnRechercherClient;
        private TextBox txtClient;
        private Label label2;
        private Label label3;
        private ControlesRensatix.ChoixDate dtpDu;
        private ControlesRensatix.ChoixDate dtpAu;
        private Label label4;
        private RadioButton rdnSoumission;
        private RadioButton rdnBonVente;
        private CheckBox chkInclureProgressiveForfaitaire;
        private RadioButton rdnFacture;
        private RadioButton rdnFactureNonTrans;
        private RadioButton rdnTous;
        private QToolItem qitmImprimerSelection;
        private QToolItem qitmRechercher;
        private Label lblTotal;
        private Label lblVendeur;
        private Label lblClient;
        private CheckBox chkAvecIns;
        private CheckBox chkInclureVenteEquipe;
        private CheckBox chkAffecterParticipation;
        private QToolBar qToolBar2;
        private QToolItem qitmPmtNonTransfere;
        /// <summary>
        /// Backing store of the virtual-mode grid: row i of dgvTransactions shows element i. It is
        /// null until the first search and is replaced by a new list on each search or sort. The
        /// clear-screen action empties it rather than nulling it. Handlers that can run before any
        /// search test it for null first.
        /// </summary>
        private List<VmListeTransactions> lstAffTransaction;
        private ImageList imgColumnHeader;
        private DataGridViewCheckBoxColumn ColSelectionner;
        private Label label5;
        private ComboBox cmbSuccursale;
        private Label label6;
        private ComboBox cmbTypeClient;

        /// <summary>
        /// InitializeComponent must run first because Traduction and Chargement both touch the
        /// controls it creates. Traduction then overwrites titles and headers, and Chargement fills
        /// the two combo boxes and blanks the date fields last.
        /// </summary>
        public frmListeTransaction2()
        {
            InitializeComponent();
            Traduction();

            Chargement();
        }

        /// <summary>
        /// Exécute les actions au chargement du formulaire
        /// </summary>
        private void Chargement()
        {
            EvenementControle evnt = new EvenementControle(this);

            // Active la gestion de la touche <Enter> sur la liste des contrôles
            evnt.ActiverEntree(this.txtVendeur, this.txtClient, this.dtpAu.txtDate, this.dtpDu.txtDate);

            // On s'assure que les filtres de dates sont vides
            this.dtpDu.Date = DateTime.Now;
            // Setting Date and then clearing only the inner text box is what makes the date
            // filters start empty. The search and print handlers treat a picker as unset whenever
            // its txtDate text is blank, whatever Date still holds.
            this.dtpAu.Date = DateTime.Now;
            this.dtpAu.txtDate.ResetText();
            this.dtpDu.txtDate.ResetText();

            // Ajout des succursales
            List<Succursale> lstSuccursales = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales(true);
            // Branch number 0 is put first so the combo can express every branch. The search reads
            // SelectedValue and adds the branch condition only when it is above 0, so this entry
            // turns the filter off.
            lstSuccursales.Insert(0, new Succursale(0, Langue.IsAnglais() ? "All branches" : "Toutes les succursales"));
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "NomAffichage";
            // Entries whose EstEntrepot is true are removed from what the combo shows.
            // SelectedValue 0 then selects the leading all-branches entry as the default.
            cmbSuccursale.DataSource = lstSuccursales.FindAll(s => s.EstEntrepot == false);
            cmbSuccursale.SelectedValue = 0;

            // Ajout des types de clients
            DataTable dt = new DataTable();
            // Both columns are added without a type, so the DataTable stores them as strings.
            // SelectedValue therefore comes back as text such as "-1", and the search converts it
            // with Convert.ToInt32 before comparing.
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");

            //Ajout par défaut pour tous les types de clients
            dt.Rows.Add(-1, Langue.IsAnglais() ? "All" : "Tous");
            // The -1 row comes first and stands for all customer types. GetLstTransactions adds
            // the customer-type condition only when the value is above -1, so only enum members
            // with a value of 0 or more can actually filter.
            foreach (TypeClient typeClient in (TypeClient[])Enum.GetValues(typeof(TypeClient)))
            {
                // Each TypeClient member becomes a row whose ID is its integer value; that is the
                // number the SQL compares with cli.type_client.
                dt.Rows.Add((int)typeClient, TypeClientToString(typeClient));
            }

            cmbTypeClient.ValueMember = "ID";
            cmbTypeClient.DisplayMember = "Description";
            cmbTypeClient.DataSource = dt;

            // In the lite point-of-sale mode only the invoice-based choices stay usable. Disabling
            // the first two radio buttons and checking Facture also unchecks Bon de vente. Through
            // rdnBonVente_CheckedChanged, that clears and disables the progressive/flat-billing
            // box.
            if(Entites.Singleton.GetInstance.GetClientLitePOS )
            {
                rdnSoumission.Enabled = false;
                rdnBonVente.Enabled = false;
                rdnFacture.Checked = true;
            }
        }

        /// <summary>
        /// Traduit les contrôles de la page
        /// </summary>
        private void Traduction()
        {
            // Tool item titles and column headers are taken from the ListeDesTransactions string
            // resources. Texts with no entry there are set in the English-only block at the end,
            // and otherwise keep their French designer values.
            qitmFermer.Title = en_CA.ListeDesTransactions.Fermer;
            qitmImprimerListe.Title = en_CA.ListeDesTransactions.ImprimerListe;
            qitmImprimerSelection.Title = en_CA.ListeDesTransactions.ImprimerTransac;
            qitmRechercher.Title = en_CA.ListeDesTransactions.Rechercher;
            qitmViderEcran.Title = en_CA.ListeDesTransactions.ViderEcran;

            label1.Text = en_CA.ListeDesTransactions.Vendeur;
            label2.Text = en_CA.ListeDesTransactions.Client;
            label3.Text = en_CA.ListeDesTransactions.Du;
            label4.Text = en_CA.ListeDesTransactions.Au;

            rdnSoumission.Text = en_CA.ListeDesTransactions.Soumission;
            rdnBonVente.Text = en_CA.ListeDesTransactions.BonVente;
            chkInclureProgressiveForfaitaire.Text = en_CA.ListeDesTransactions.InlcureBVFacture;
            rdnFacture.Text = en_CA.ListeDesTransactions.Facture;
            rdnFactureNonTrans.Text = en_CA.ListeDesTransactions.FactureNonTrans;
            rdnTous.Text = en_CA.ListeDesTransactions.ToutesTransac;

            // Columns are looked up by Name here and in the grid handlers' switch statements, so
            // renaming a column requires changing every one of those strings.
            dgvTransactions.Columns["ColReference"].HeaderText = en_CA.ListeDesTransactions.Ref;
            dgvTransactions.Columns["ColFacture"].HeaderText = en_CA.ListeDesTransactions.Facture;
            dgvTransactions.Columns["ColDate"].HeaderText = en_CA.ListeDesTransactions.DateTransac;
            dgvTransactions.Columns["ColClient"].HeaderText = en_CA.ListeDesTransactions.Client;
            dgvTransactions.Columns["ColVendeur"].HeaderText = en_CA.ListeDesTransactions.Vendeur;
            dgvTransactions.Columns["ColTotal"].HeaderText = en_CA.ListeDesTransactions.Total;
            dgvTransactions.Columns["ColTypeTransac"].HeaderText = en_CA.ListeDesTransactions.Type;

            if (Langue.IsAnglais())
            {
                this.Text = "List of transactions";
                this.chkAvecIns.Text = "With the installation";
                this.dgvTransactions.Columns["ColDateRequise"].HeaderText = "Required date";
                this.chkInclureVenteEquipe.Text = "Include his teams' sales";
                this.chkAffecterParticipation.Text = "Apply his teams' participation to the total sales";
                this.qitmPmtNonTransfere.Title = "Payments not transferred";
                this.ColTotalPayer.HeaderText = "Total paid";
                this.ColLivraison.HeaderText = "Delivered to / Comment";
                this.label5.Text = "Branch";
                this.label6.Text = "Customer type";
            }
        }

        /// <summary>
        /// Recherche selon les options et filtres choisis par l'utilisateur
        /// </summary>
        /// <param name="idVendeur"></param>
        /// <param name="noClient"></param>
        /// <param name="du"></param>
        /// <param name="au"></param>
        /// <param name="selection"></param>
        /// <param name="avecIns"></param>
        /// <param name="inclureVenteEquipe"></param>
        /// <returns></returns>
        private List<VmListeTransactions> GetLstTransactions(int idVendeur, string noClient, DateTime du, DateTime au,
            VmListeTransactions.Selection selection, bool avecIns, bool inclureVenteEquipe, int idSuccursale, int typeClient)
        {
            // Opens its own connection and command for the whole search. Parameters are added
            // first, then the SQL text is assembled piece by piece, each optional condition
            // guarded by the same test that added its parameter. The returned list is new on every
            // call and is empty, not null, when nothing matches.
            using (Connexion conn = new Connexion(true))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                // The connection is opened here and closed just before returning. The Parametre
                // read and the division lookup below run on this same command, before its text is
                // replaced by the search query.
                cmd.Connection.Open();

                // Si l'usager est assigné à une division, filtres
                List<Division> lstDivision = null;
                // Division filtering is decided once per search. When FacturationParDivision is
                // off, lstDivision stays null, and the per-row division test after the query stops
                // at its first condition, so the null list is never read.
                Parametre param = new Parametre(cmd, null, null, true);
                if (param.FacturationParDivision)
                    lstDivision = Singleton.GetInstance.GetDatabase2.GetUsager.GetLstDivisionsParUsager(cmd, Auth.Usager.Id);

                ////////////////////////
                // CRITÈRES DE RECHERCHE
                if (du.Date != new DateTime(1, 1, 1).Date)
                    cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                // new DateTime(1, 1, 1) is the no-bound value the search handler passes. Only real
                // bounds get a parameter, and the matching date condition is added to the SQL
                // under the same test. Both are sent as MySQL DATE, so the time of day is dropped.
                if (au.Date != new DateTime(1, 1, 1).Date)
                    cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;
                // Branch 0 is the all-branches combo entry, so only a positive id restricts the
                // search to t.idsuccursale.
                if (idSuccursale>0)
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

                // !!!Spécifie un vendeur
                // Le champ texte vendeur n'a pas été sélection et ne contient pas de texte
                // et je suis limité aux vente des autre usagers seulement
                if (idVendeur > 0)
                    cmd.Parameters.Add("@vendeur", MySqlDbType.Int32).Value = idVendeur;
                else if (Auth.Usager.Permissions.SeulementSesTransactions)
                {
                    // A user limited to their own transactions who typed no seller is searched as
                    // the seller. Assigning idVendeur too matters, because every SQL branch below
                    // adds the seller condition only when idVendeur is above 0. The user is
                    // reloaded by Auth.Usager.Id through the database singleton.
                    Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(Auth.Usager.Id, null, null, true);
                    cmd.Parameters.Add("@vendeur", MySqlDbType.Int32).Value = usager.Id;
                    idVendeur = usager.Id;
                }

                // Applique les filtres sur le client si choisi.
                if (!string.IsNullOrWhiteSpace(noClient))
                {
                    // The typed client number is resolved to the internal IdClient, which is what
                    // the queries compare with t.idclient.
                    Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(noClient);
                    if (client != null)
                        cmd.Parameters.Add("@client", MySqlDbType.Int32).Value = client.IdClient;
                }

                // Filtre du type du client
                if (typeClient > -1)
                    cmd.Parameters.Add("@typeClient", MySqlDbType.Int16).Value = typeClient;

                // Recherche selon le type de transaction et des options sélectionner par l'utilisateur
                switch (selection)
                {
                    // All three statement shapes return the same 16 columns in the same order.
                    // They are: id, reference, invoice number, date, client name, seller name,
                    // type, ship-to text, subtotal, required date, participation, division, paid,
                    // email, client number and phone list. The reader loop reads them by position,
                    // so every SELECT list must keep that order.
                    case Selection.soumission:
                    case Selection.bonDeVente:
                    case Selection.bvInclure:
                        {
                            // Soumission queries type_transaction 1, and both bon de vente
                            // selections query 2. bvInclure differs from bonDeVente only by the
                            // invoice UNION appended further down.
                            if (selection == Selection.soumission)
                                cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = 1;

                            else if (selection == Selection.bonDeVente || selection == Selection.bvInclure)
                                cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = 2;

                            // Transaction rows have no invoice number, so column 2 is an empty
                            // string. The client name is nom alone when type_client is 1,
                            // otherwise prenom and nom. The subtotal sums quantity times
                            // discounted unit price, cast to two decimals, over detail lines not
                            // yet invoiced. It then subtracts the vendant_facture amounts already
                            // billed through detail_forfaitaire on this transaction's lines.
                            // Example: 3 at 10.00 with escompte 0.15 gives 10.00 - 1.50 = 8.50,
                            // then 25.50.
                            cmd.CommandText = "select t.idtransactions, t.reference Reference, '', " +
                                "t.date_transaction ResDate, " +
                                "if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, ''))), " +
                                "concat(u.prenom, ' ', u.nom), t.type_transaction, " +
                                "concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2,''), ' ', ifnull(t.expedie_a3,''), ' ', ifnull(t.expedie_a4,'')), " +
                                "ifnull(sum(cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))), 0) - " +
                                "ifnull((select sum(forfai.vendant_facture) from transactions_detail " +
                                "dtl2 join detail_forfaitaire as forfai on forfai.idlignetransaction = dtl2.idtransactions_detail ";
                            // With installations excluded, the flat-billing subquery gets its own
                            // product and category joins on dtl2. Billed amounts on lines whose
                            // category has aucune_incidence = 1 are then not subtracted either.
                            // Lines with no category still count.
                            if (!avecIns)
                                cmd.CommandText += "left join produit as p on p.id = dtl2.idproduit left join categories as c on c.idcategories = p.categorieproduit ";
                            cmd.CommandText += "where dtl2.idtransaction = t.idtransactions ";
                            if (!avecIns)
                                cmd.CommandText += "and (c.idcategories is null or c.aucune_incidence <> 1) ";
                            // Participation falls back to 1 when no equipes row matches, so
                            // applying it leaves the subtotal unchanged. The paid amount adds
                            // montant and escompte of payment detail lines that meet three tests:
                            // they belong to this transaction, are attached to no invoice, and
                            // their payment has annule null or 0. The client's phone numbers come
                            // back in one string separated by ';'.
                            cmd.CommandText += "), 0), t.date_requise, ifnull(eq.participation, 1), t.iddivision, " +
                                "ifnull((select sum(dtl_p.montant + ifnull(dtl_p.escompte, 0)) from transactions_paiement_detail as dtl_p " +
                                "join transactions_paiement as p on p.idpaiement = dtl_p.idpaiement and (p.annule is null or p.annule = 0) " +
                                "where dtl_p.idtransaction = t.idtransactions and dtl_p.idfacture is null),0) Paye, " +
                                "ifnull(cli.courriel, ''), cli.numero, " +
                                "ifnull((select group_concat(t.numero separator ';') from client_s_telephone as t where t.idclient = cli.idclient),'') " +
                                "from transactions as t left join transactions_detail as dtl on dtl.idtransaction = t.idtransactions and (dtl.idfacture is null or dtl.idfacture = 0) " +
                                "join usager as u on u.id = t.idusager_vendeur " +
                                "join client_s as cli on cli.idclient = t.idclient ";
                            // The customer-type test sits in the inner join on client_s, so
                            // transactions whose client has another type produce no row, exactly
                            // as a WHERE test would.
                            if (typeClient > -1)
                                cmd.CommandText += "and cli.type_client = @typeClient ";
                            // A left join, so transactions with no matching equipes row for
                            // @vendeur are kept, with participation 1.
                            cmd.CommandText += "left join equipes as eq on eq.id = t.idusager_vendeur and eq.idvendeur = @vendeur ";
                            // The product and category joins on the detail lines exist only to
                            // support the aucune_incidence exclusion in the WHERE clause. With
                            // installations included, they are left out entirely.
                            if (!avecIns)
                                cmd.CommandText += "left join produit as p on p.id = dtl.idproduit left join categories as c on c.idcategories = p.categorieproduit ";

                            // The base WHERE condition keeps one transaction type, so every later
                            // condition can be appended with 'and'.
                            cmd.CommandText += "where t.type_transaction = @type ";
                            // Both bounds are inclusive on the calendar day: date() strips the
                            // time, so a transaction at 17:30 on the Au day still matches.
                            if (du.Date != new DateTime(1, 1, 1).Date)
                                cmd.CommandText += "and date(t.date_transaction) >= date(@du) ";
                            if (au.Date != new DateTime(1, 1, 1).Date)
                                cmd.CommandText += "and date(t.date_transaction) <= date(@au) ";

                            // Without team sales, only the seller's own transactions match. With
                            // team sales, the seller and every Id returned by
                            // Equipe.getListeEquipesParVendeur are OR-ed inside one parenthesized
                            // group. That way the client, category and branch conditions that
                            // follow still apply to all of them.
                            if (idVendeur > 0 && !inclureVenteEquipe)
                                cmd.CommandText += "and t.idusager_vendeur = @vendeur ";
                            else if (idVendeur > 0 & inclureVenteEquipe)
                            {
                                cmd.CommandText += "and (t.idusager_vendeur = @vendeur ";
                                foreach (Equipe item in Equipe.getListeEquipesParVendeur(idVendeur))
                                    cmd.CommandText += "or t.idusager_vendeur = " + item.Id + " ";
                                cmd.CommandText += ") ";
                            }

                            // This condition depends only on the client text being non-blank; the
                            // value comes from @client set above.
                            if (!string.IsNullOrWhiteSpace(noClient))
                                cmd.CommandText += "and t.idclient = @client ";

                            // This WHERE test turns the left-joined categories into a filter: a
                            // detail row survives when it has no category or when its category's
                            // aucune_incidence is not 1. A transaction whose every line is flagged
                            // loses all its rows and disappears from the list.
                            if (!avecIns)
                                cmd.CommandText += "and (c.idcategories is null or c.aucune_incidence <> 1) ";

                            if (idSuccursale > 0)
                                cmd.CommandText += "and t.idsuccursale = @idSucc ";
                            // One row per transaction; the grouping collapses the detail rows that
                            // the SUM adds up.
                            cmd.CommandText += "group by t.idtransactions ";

                            // Appends one row per invoice of type-2 transactions. Invoice rows
                            // carry f.numero and the invoice date. Their subtotal adds the
                            // flat-billing prices stored on the invoice in
                            // transactions_forfaitaire to the invoiced detail lines, instead of
                            // subtracting. Only payments attached to that invoice count as paid.
                            if (selection == Selection.bvInclure)
                            {
                                cmd.CommandText += "union all select t.idtransactions, t.reference Reference, f.numero, " +
                                "f.date ResDate, " +
                                "if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, ''))), " +
                                "concat(u.prenom, ' ', u.nom), t.type_transaction, " +
                                "concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2,''), ' ', ifnull(t.expedie_a3,''), ' ', ifnull(t.expedie_a4,'')), " +
                                "ifnull(sum(cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))), 0) + " +
                                "ifnull((select sum(forfai.prix) from transactions_forfaitaire as forfai where forfai.idtransactions_facture = f.idtransactions_facture ";
                                // With installations excluded, only transactions_forfaitaire
                                // entries of type 0 are added to the invoice subtotal.
                                if (!avecIns)
                                    cmd.CommandText += "and forfai.type = 0 ";
                                cmd.CommandText += "), 0), t.date_requise, ifnull(eq.participation, 1), t.iddivision, " +
                                    "ifnull((select sum(dtl_p.montant + ifnull(dtl_p.escompte, 0)) from transactions_paiement_detail as dtl_p " +
                                    "join transactions_paiement as p on p.idpaiement = dtl_p.idpaiement and (p.annule is null or p.annule = 0) " +
                                    "where dtl_p.idtransaction = t.idtransactions and dtl_p.idfacture = f.idtransactions_facture),0) Paye, " +
                                    "ifnull(cli.courriel, ''), cli.numero, " +
                                    "ifnull((select group_concat(t.numero separator ';') from client_s_telephone as t where t.idclient = cli.idclient),'') " +
                                    "from transactions_facture as f join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction = @type ";
                                // For invoice rows the seller and client filters sit in the inner
                                // join to transactions, which drops non-matching invoices just as
                                // WHERE tests would.
                                if (idVendeur > 0 && !inclureVenteEquipe)
                                    cmd.CommandText += "and t.idusager_vendeur = @vendeur ";
                                else if (idVendeur > 0 & inclureVenteEquipe)
                                {
                                    cmd.CommandText += "and (t.idusager_vendeur = @vendeur ";
                                    foreach (Equipe item in Equipe.getListeEquipesParVendeur(idVendeur))
                                        cmd.CommandText += "or t.idusager_vendeur = " + item.Id + " ";
                                    cmd.CommandText += ") ";
                                }

                                if (!string.IsNullOrWhiteSpace(noClient))
                                    cmd.CommandText += "and t.idclient = @client ";
                                // Detail lines are matched to the invoice through idfacture, not
                                // to the transaction, so each invoice sums only its own lines.
                                cmd.CommandText += "left join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture " +
                                    "join usager as u on u.id = t.idusager_vendeur " +
                                    "join client_s as cli on cli.idclient = t.idclient ";
                                if (typeClient > -1)
                                    cmd.CommandText += "and cli.type_client = @typeClient ";
                                // Invoice rows take their participation factor from
                                // equipe_repartition by invoice number, not from equipes; a
                                // missing row still gives 1.
                                cmd.CommandText += "left join equipe_repartition as eq on eq.nofacture = f.numero and eq.idvendeur = @vendeur ";
                                if (!avecIns)
                                    cmd.CommandText += "left join produit as p on p.id = dtl.idproduit left join categories as c on c.idcategories = p.categorieproduit ";
                                // 'where 1 = 1' lets every following condition start with 'and',
                                // whether or not any of them is added.
                                cmd.CommandText += "where 1 = 1 ";
                                // The invoice half filters on the invoice date f.date, while the
                                // transaction half filters on date_transaction.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    cmd.CommandText += "and date(f.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    cmd.CommandText += "and date(f.date) <= date(@au) ";
                                if (!avecIns)
                                    cmd.CommandText += "and (c.idcategories is null or c.aucune_incidence <> 1) ";
                                if (idSuccursale > 0)
                                    cmd.CommandText += "and t.idsuccursale = @idSucc ";
                                // One row per invoice, collapsing its detail lines.
                                cmd.CommandText += "group by f.idtransactions_facture ";
                            }
                            // This ORDER BY closes the whole statement. With the UNION it sorts
                            // transaction and invoice rows together by the ResDate alias, newest
                            // first, then by descending reference.
                            cmd.CommandText += "order by ResDate desc, Reference desc;";
                        }
                        break;
                    // Both invoice selections read transactions_facture directly, giving one row
                    // per invoice of any transaction whose type is not 5.
                    case Selection.facture:
                    case Selection.factureNonTrans:
                        // Same column layout as the transaction query, with f.numero and f.date in
                        // the invoice-number and date columns. The subtotal adds the invoice's
                        // flat-billing prices to its detail lines.
                        cmd.CommandText = "select t.idtransactions, t.reference, f.numero, f.date, " +
                                "if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, ''))), " +
                                "concat(u.prenom, ' ', u.nom), t.type_transaction, " +
                                "concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2,''), ' ', ifnull(t.expedie_a3,''), ' ', ifnull(t.expedie_a4,'')), " +
                                "ifnull(sum(cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))), 0) + " +
                                "ifnull((select sum(forfai.prix) from transactions_forfaitaire as forfai where forfai.idtransactions_facture = f.idtransactions_facture ";
                        if (!avecIns)
                            cmd.CommandText += "and forfai.type = 0 ";
                        // Paid here counts every non-cancelled payment detail attached to the
                        // invoice, whichever transaction it names.
                        cmd.CommandText += "), 0), t.date_requise, ifnull(eq.participation, 1), t.iddivision, " +
                            "ifnull((select sum(dtl_p.montant + ifnull(dtl_p.escompte, 0)) from transactions_paiement_detail as dtl_p " +
                            "join transactions_paiement as p on p.idpaiement = dtl_p.idpaiement and (p.annule is null or p.annule = 0) " +
                            "where dtl_p.idfacture = f.idtransactions_facture),0) Paye, " +
                            "ifnull(cli.courriel,''), cli.numero, " +
                            "ifnull((select group_concat(t.numero separator ';') from client_s_telephone as t where t.idclient = cli.idclient),'') " +
                                "from transactions_facture as f " +
                                "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";

                        if (idVendeur > 0 && !inclureVenteEquipe)
                            cmd.CommandText += "and t.idusager_vendeur = @vendeur ";
                        else if (idVendeur > 0 & inclureVenteEquipe)
                        {
                            cmd.CommandText += "and (t.idusager_vendeur = @vendeur ";
                            foreach (Equipe item in Equipe.getListeEquipesParVendeur(idVendeur))
                                cmd.CommandText += "or t.idusager_vendeur = " + item.Id + " ";
                            cmd.CommandText += ") ";
                        }

                        if (!string.IsNullOrWhiteSpace(noClient))
                            cmd.CommandText += "and t.idclient = @client ";

                        // Filtre les transac. non transf. au GL
                        if (selection == Selection.factureNonTrans)
                            cmd.CommandText += "join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 0 ";
                        // The non-transferred selection adds the inscription_client inner join
                        // first. It keeps only invoices that have a row with inscrit_au_gl = 0,
                        // and the detail join continues from there.
                        cmd.CommandText += "left join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture " +
                                        "join usager as u on u.id = t.idusager_vendeur " +
                                        "join client_s as cli on cli.idclient = t.idclient ";

                        // As in the transaction query, the customer-type test in the client join
                        // drops other client types.
                        if (typeClient > -1)
                            cmd.CommandText += "and cli.type_client = @typeClient ";

                        // Participation comes from equipe_repartition for this invoice number and
                        // @vendeur, or 1 when there is none.
                        cmd.CommandText += "left join equipe_repartition as eq on eq.nofacture = f.numero and eq.idvendeur = @vendeur ";
                        if (!avecIns)
                            cmd.CommandText += "left join produit as p on p.id = dtl.idproduit left join categories as c on c.idcategories = p.categorieproduit ";

                        // 'where 1 = 1' lets the optional date, category and branch conditions all
                        // begin with 'and'.
                        cmd.CommandText += "where 1 = 1 ";
                        if (du.Date != new DateTime(1, 1, 1).Date)
                            cmd.CommandText += "and date(f.date) >= date(@du) ";
                        if (au.Date != new DateTime(1, 1, 1).Date)
                            cmd.CommandText += "and date(f.date) <= date(@au) ";

                        if (!avecIns)
                            cmd.CommandText += "and (c.idcategories is null or c.aucune_incidence <> 1) ";

                        if (idSuccursale > 0)
                            cmd.CommandText += "and t.idsuccursale = @idSucc ";
                        // Newest invoices first; within one day, higher references first.
                        cmd.CommandText += "group by f.idtransactions_facture order by f.date desc, t.reference desc;";
                        break;
                    case Selection.tous:
                        // Union of two halves: uninvoiced parts of transactions, then every
                        // invoice, each filtered on its own date. Here transactions_detail is an
                        // inner join. A transaction with no uninvoiced detail line therefore gives
                        // no transaction row, though its invoices still appear through the second
                        // half.
                        cmd.CommandText = "select t.idtransactions, t.reference Reference, '', t.date_transaction ResDate, " +
                                "if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, ''))), " +
                                "concat(u.prenom, ' ', u.nom), t.type_transaction, " +
                                "concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2,''), ' ', ifnull(t.expedie_a3,''), ' ', ifnull(t.expedie_a4,'')), " +
                                "ifnull(sum(cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))), 0) - " +
                                "ifnull((select sum(forfai.vendant_facture) from transactions_detail " +
                                "dtl2 join detail_forfaitaire as forfai on forfai.idlignetransaction = dtl2.idtransactions_detail ";
                        if (!avecIns)
                            cmd.CommandText += "left join produit as p on p.id = dtl2.idproduit left join categories as c on c.idcategories = p.categorieproduit ";
                        cmd.CommandText += "where dtl2.idtransaction = t.idtransactions ";
                        if (!avecIns)
                            cmd.CommandText += "and (c.idcategories is null or c.aucune_incidence <> 1) ";
                        cmd.CommandText += "), 0), t.date_requise, ifnull(eq.participation, 1), t.iddivision, " +
                            "ifnull((select sum(dtl_p.montant + ifnull(dtl_p.escompte, 0)) from transactions_paiement_detail as dtl_p " +
                            "join transactions_paiement as p on p.idpaiement = dtl_p.idpaiement and (p.annule is null or p.annule = 0) " +
                            "where dtl_p.idtransaction = t.idtransactions and dtl_p.idfacture is null),0) Paye, ifnull(cli.courriel, ''), cli.numero, " +
                            "ifnull((select group_concat(t.numero separator ';') from client_s_telephone as t where t.idclient = cli.idclient),'') " +
                                "from transactions as t join transactions_detail as dtl on dtl.idtransaction = t.idtransactions and (dtl.idfacture is null or dtl.idfacture = 0) " +
                                "join usager as u on u.id = t.idusager_vendeur " +
                                "join client_s as cli on cli.idclient = t.idclient ";
                        if (typeClient > -1)
                            cmd.CommandText += "and cli.type_client = @typeClient ";
                        // Left join, so sellers without a matching equipes row keep participation
                        // 1.
                        cmd.CommandText += "left join equipes as eq on eq.id = t.idusager_vendeur and eq.idvendeur = @vendeur ";
                        if (!avecIns)
                            cmd.CommandText += "left join produit as p on p.id = dtl.idproduit left join categories as c on c.idcategories = p.categorieproduit ";

                        // The transaction half leaves out types 5, 3 and 4; the invoice half below
                        // leaves out only type 5.
                        cmd.CommandText += "where t.type_transaction <> 5 and t.type_transaction <> 3 and t.type_transaction <> 4 ";
                        if (du.Date != new DateTime(1, 1, 1).Date)
                            cmd.CommandText += "and date(t.date_transaction) >= date(@du) ";
                        if (au.Date != new DateTime(1, 1, 1).Date)
                            cmd.CommandText += "and date(t.date_transaction) <= date(@au) ";

                        if (idVendeur > 0 && !inclureVenteEquipe)
                            cmd.CommandText += "and t.idusager_vendeur = @vendeur ";
                        else if (idVendeur > 0 & inclureVenteEquipe)
                        {
                            cmd.CommandText += "and (t.idusager_vendeur = @vendeur ";
                            foreach (Equipe item in Equipe.getListeEquipesParVendeur(idVendeur))
                                cmd.CommandText += "or t.idusager_vendeur = " + item.Id + " ";
                            cmd.CommandText += ") ";
                        }
                        if (!string.IsNullOrWhiteSpace(noClient))
                            cmd.CommandText += "and t.idclient = @client ";
                        if (!avecIns)
                            cmd.CommandText += "and (c.idcategories is null or c.aucune_incidence <> 1) ";
                        if (idSuccursale > 0)
                            cmd.CommandText += "and t.idsuccursale = @idSucc ";
                        // 'group by' ends the transaction half before 'union all' starts the
                        // invoice half, whose 16 columns line up with the first.
                        cmd.CommandText += "group by t.idtransactions union all select t.idtransactions, t.reference Reference, f.numero, " +
                                "f.date ResDate, " +
                                "if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, ''))), " +
                                "concat(u.prenom, ' ', u.nom), t.type_transaction, " +
                                "concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2,''), ' ', ifnull(t.expedie_a3,''), ' ', ifnull(t.expedie_a4,'')), " +
                                "ifnull(sum(cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))), 0) + " +
                                "ifnull((select sum(forfai.prix) from transactions_forfaitaire as forfai where forfai.idtransactions_facture = f.idtransactions_facture ";
                        if (!avecIns)
                            cmd.CommandText += "and forfai.type = 0 ";
                        cmd.CommandText += "), 0), t.date_requise, ifnull(eq.participation, 1), t.iddivision, " +
                            "ifnull((select sum(dtl_p.montant + ifnull(dtl_p.escompte, 0)) from transactions_paiement_detail as dtl_p " +
                            "join transactions_paiement as p on p.idpaiement = dtl_p.idpaiement and (p.annule is null or p.annule = 0) " +
                            "where dtl_p.idfacture = f.idtransactions_facture),0) Paye, ifnull(cli.courriel, ''), cli.numero, " +
                            "ifnull((select group_concat(t.numero separator ';') from client_s_telephone as t where t.idclient = cli.idclient),'') " +
                                "from transactions_facture as f " +
                                "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
                        // Same seller or team grouping as the first half, placed in the join to
                        // transactions.
                        if (idVendeur > 0 && !inclureVenteEquipe)
                            cmd.CommandText += "and t.idusager_vendeur = @vendeur ";
                        else if (idVendeur > 0 & inclureVenteEquipe)
                        {
                            cmd.CommandText += "and (t.idusager_vendeur = @vendeur ";
                            foreach (Equipe item in Equipe.getListeEquipesParVendeur(idVendeur))
                                cmd.CommandText += "or t.idusager_vendeur = " + item.Id + " ";
                            cmd.CommandText += ") ";
                        }

                        if (!string.IsNullOrWhiteSpace(noClient))
                            cmd.CommandText += "and t.idclient = @client ";
                        cmd.CommandText += "left join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture " +
                            "join usager as u on u.id = t.idusager_vendeur " +
                            "join client_s as cli on cli.idclient = t.idclient ";
                        if (typeClient > -1)
                            cmd.CommandText += "and cli.type_client = @typeClient ";
                        // Invoice rows get their participation from equipe_repartition, as in the
                        // invoice-only query.
                        cmd.CommandText += "left join equipe_repartition as eq on eq.nofacture = f.numero and eq.idvendeur = @vendeur ";
                        if (!avecIns)
                            cmd.CommandText += "left join produit as p on p.id = dtl.idproduit left join categories as c on c.idcategories = p.categorieproduit ";
                        cmd.CommandText += "where 1 = 1 ";
                        if (du.Date != new DateTime(1, 1, 1).Date)
                            cmd.CommandText += "and date(f.date) >= date(@du) ";
                        if (au.Date != new DateTime(1, 1, 1).Date)
                            cmd.CommandText += "and date(f.date) <= date(@au) ";
                        if (!avecIns)
                            cmd.CommandText += "and (c.idcategories is null or c.aucune_incidence <> 1) ";
                        if (idSuccursale > 0)
                            cmd.CommandText += "and t.idsuccursale = @idSucc ";
                        // The final ORDER BY uses the aliases of the first half, so both halves
                        // are merged by date, newest first, then by reference.
                        cmd.CommandText += "group by f.idtransactions_facture order by ResDate desc, Reference desc;";
                        break;
                }

                // Columns are read by position in the shared 16-column layout, so this mapping and
                // all the SELECT lists must change together.
                MySqlDataReader dataReader = cmd.ExecuteReader();
                List<VmListeTransactions> lstTransactions = new List<VmListeTransactions>();
                while (dataReader.Read())
                {
                    // iddivision (column 11) may be null; a row with no division is never removed
                    // by the division rule.
                    int? idDivision = null;
                    if (!dataReader.IsDBNull(11))
                        idDivision = dataReader.GetInt32(11);

                    //  S'il y a des divisions et que la transaction n'est pas attitrée pour l'une des divisions de l'usager
                    if (param.FacturationParDivision && idDivision.HasValue && !lstDivision.Exists(d => d.IdDivision == idDivision))
                        continue;
                    else // isole le zone transaction (entre toutes les transactions) qui satisfont les filtres
                    {
                        // A row is skipped only when three things hold: division billing is on,
                        // the row has a division, and that division is not among the user's. Every
                        // other row is kept.
                        VmListeTransactions vmTransaction = new VmListeTransactions();
                        vmTransaction.IdTransaction = dataReader.GetInt32(0);
                        // Reference is read as Int32, and the invoice number as a string.
                        // Transaction rows get the empty string selected for column 2.
                        vmTransaction.Reference = dataReader.GetInt32(1);
                        vmTransaction.Facture = dataReader.GetString(2);
                        vmTransaction.Date = dataReader.GetDateTime(3);
                        // Client, seller and ship-to texts go through the same capitalization
                        // helper before being stored for display and sorting.
                        vmTransaction.Client = Methodes.ToLowerFirstLetterCapitalize(dataReader.GetString(4));
                        vmTransaction.Vendeur = Methodes.ToLowerFirstLetterCapitalize(dataReader.GetString(5));
                        // type_transaction is read as Int16 and cast straight to
                        // TypeDeTransaction, so the enum's values must equal the stored codes.
                        vmTransaction.Type = (Entites.Transaction.TypeDeTransaction)dataReader.GetInt16(6);
                        vmTransaction.Livraison = Methodes.ToLowerFirstLetterCapitalize(dataReader.GetString(7));
                        // The subtotal and participation arrive as decimals from the SQL;
                        // participation is already 1 when no team row matched.
                        vmTransaction.SousTotal = dataReader.GetDecimal(8);
                        if (!dataReader.IsDBNull(9))
                            vmTransaction.DateRequise = dataReader.GetDateTime(9);
                        vmTransaction.Participation = dataReader.GetDecimal(10);
                        // Column 11 (division) was consumed above, so paid is column 12, followed
                        // by email, client number and the phone list.
                        vmTransaction.Paye = dataReader.GetDecimal(12);
                        vmTransaction.Courriel = dataReader.GetString(13);
                        vmTransaction.NumeroClient = dataReader.GetString(14);
                        string telephone = dataReader.GetString(15);
                        if (!string.IsNullOrWhiteSpace(telephone))
                        {
                            // The ';'-joined list is split, and only the first three numbers are
                            // formatted and kept. With two numbers, Telephone03 stays unset; with
                            // five, the last two are dropped.
                            var tels = telephone.Split(';');
                            for (int i = 0; i < tels.Length; i++)
                            {
                                if (i == 0)
                                    vmTransaction.Telephone01 = Methodes.formatTelephone(tels[0]);
                                else if (i == 1)
                                    vmTransaction.Telephone02 = Methodes.formatTelephone(tels[1]);
                                else if (i == 2)
                                    vmTransaction.Telephone03 = Methodes.formatTelephone(tels[2]);
                                else break;
                            }
                        }
                        lstTransactions.Add(vmTransaction);
                    }
                }

                // The connection is closed and the parameters cleared before the list is returned;
                // the using block then disposes the Connexion.
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return lstTransactions;
            }
        }


        #region FONCTIONS DES CONTROLES

        /// <summary>
        /// Action de fermeture de la fenêtre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Active le forfaitaire en même temps que le bon de vente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdnBonVente_CheckedChanged(object sender, EventArgs e)
        {
            // Runs when Bon de vente is checked or unchecked. The include box only means something
            // for bon de vente, so leaving that button unchecks it as well as disabling it. Coming
            // back re-enables it, still unchecked.
            if (rdnBonVente.Checked)
                chkInclureProgressiveForfaitaire.Enabled = true;
            else
            {
                chkInclureProgressiveForfaitaire.Checked = false;
                chkInclureProgressiveForfaitaire.Enabled = false;
            }
        }

        /// <summary>
        /// Affiche la liste des transactions selon les critères choisis par l'utilisateur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmRechercher_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The AppStarting cursor stays during the query. Each exit below, including the
            // permission refusal, puts it back to Default.
            this.Cursor = Cursors.AppStarting;

            // 1/1/1 is the no-bound value understood by GetLstTransactions; 0 for idVendeur means
            // no seller typed.
            DateTime du = new DateTime(1, 1, 1);
            DateTime au = new DateTime(1, 1, 1);
            int idVendeur = 0;
            string noClient = txtClient.Text.Trim();

            // Applique les filtres de dates (s'ils sont présents)
            if (!string.IsNullOrWhiteSpace(dtpDu.txtDate.Text) && dtpDu.Date.Date != new DateTime(1, 1, 1).Date)
                du = dtpDu.Date;
            // A date counts only when the picker text is non-blank and its Date is not 1/1/1.
            // Chargement and the clear-screen action blank the text, which turns that bound off.
            if (!string.IsNullOrWhiteSpace(dtpAu.txtDate.Text) && dtpAu.Date.Date != new DateTime(1, 1, 1).Date)
                au = dtpAu.Date;

            // Applique les filtres sur le vendeur si choisi.
            if (!string.IsNullOrWhiteSpace(txtVendeur.Text))
            {
                // The seller is resolved from the trimmed text. If nothing is found, idVendeur
                // stays 0 and the query runs without a typed seller, or on the current user when
                // that user is restricted.
                Usager vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeur.Text.Trim());
                if (vendeur != null)
                {
                    // Same rule as txtVendeur_Validating, checked again on the current text. A
                    // restricted user may only name a seller with their own NoVendeur, or one for
                    // which Equipe.Existe(seller, user) is true. On refusal the seller fields and
                    // both team options are reset, and no search runs.
                    if (Auth.Usager.Permissions.SeulementSesTransactions && (Auth.Usager.NoVendeur != vendeur.NoVendeur && !Equipe.Existe(vendeur.Id, Auth.Usager.Id)))
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "You can not view the other sellers";
                        else
                            message = "Vous ne pouvez pas consulter les autres vendeurs";
                        MessageBox.Show(message, "Attention");

                        this.txtVendeur.ResetText();
                        this.lblVendeur.ResetText();
                        this.chkInclureVenteEquipe.Checked = false;
                        this.chkInclureVenteEquipe.Visible = false;
                        this.chkAffecterParticipation.Checked = false;
                        this.chkAffecterParticipation.Visible = false;
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    // Only an accepted seller reaches this line; its Id becomes @vendeur and, with
                    // team sales on, the key for the team lookup.
                    idVendeur = vendeur.Id;
                }
            }

            // Notifie le type de transaction selon le related button sélectionner
            VmListeTransactions.Selection selection = VmListeTransactions.Selection.bonDeVente;
            // The radio buttons are tested in order. Bon de vente splits on the include box into
            // bonDeVente or bvInclure. If no button is checked, the default bonDeVente stays.
            if (rdnSoumission.Checked)
                selection = VmListeTransactions.Selection.soumission;
            else if (rdnBonVente.Checked && !chkInclureProgressiveForfaitaire.Checked)
                selection = VmListeTransactions.Selection.bonDeVente;
            else if (rdnBonVente.Checked && chkInclureProgressiveForfaitaire.Checked)
                selection = VmListeTransactions.Selection.bvInclure;
            else if (rdnFacture.Checked)
                selection = VmListeTransactions.Selection.facture;
            else if (rdnFactureNonTrans.Checked)
                selection = VmListeTransactions.Selection.factureNonTrans;
            else if (rdnTous.Checked)
                selection = VmListeTransactions.Selection.tous;

            // Recherche selon les options et les filtres cumulés (doit être > 0)
            lstAffTransaction = GetLstTransactions(idVendeur, noClient, du, au, selection,
                this.chkAvecIns.Checked, this.chkInclureVenteEquipe.Checked, Convert.ToInt32(this.cmbSuccursale.SelectedValue), Convert.ToInt32(cmbTypeClient.SelectedValue));

            // In virtual mode the grid holds no data. Old rows are cleared, then one empty row per
            // list element is created, and CellValueNeeded fills them. Rows.Add(int) rejects a
            // count of 0, hence the test. ClearSelection leaves no cell preselected.
            dgvTransactions.Rows.Clear();
            if (lstAffTransaction.Count > 0)
                this.dgvTransactions.Rows.Add(lstAffTransaction.Count);
            this.dgvTransactions.ClearSelection();

            // Calcule du total
            if (chkAffecterParticipation.Checked && lstAffTransaction != null)
                lblTotal.Text = lstAffTransaction.Sum(dtl => Math.Round((dtl.SousTotal * dtl.Participation), 2, MidpointRounding.AwayFromZero)).ToString("C");
            else if (!chkAffecterParticipation.Checked && lstAffTransaction != null)
                lblTotal.Text = lstAffTransaction.Sum(dtl => dtl.SousTotal).ToString("C");

            // The label above shows the sum of the subtotals. When participation is applied, it is
            // the sum of each subtotal times its factor, rounded to cents away from zero: 100.25 ×
            // 0.5 = 50.125 gives 50.13. It is formatted as currency.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Alimentation de la grille
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvTransactions_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Called for every cell the grid shows. The row index is the list index, valid because
            // each repopulation creates exactly lstAffTransaction.Count rows. Columns are matched
            // by Name, not by position.
            if (e.RowIndex > -1 && e.RowIndex < lstAffTransaction.Count)
            {
                switch (dgvTransactions.Columns[e.ColumnIndex].Name)
                {
                    case "ColReference":
                        e.Value = lstAffTransaction[e.RowIndex].Reference;
                        break;
                    case "ColDateRequise":
                        // When there is no required date, e.Value is left unset and the cell shows
                        // empty.
                        if (lstAffTransaction[e.RowIndex].DateRequise.HasValue)
                            e.Value = lstAffTransaction[e.RowIndex].DateRequise.Value.ToShortDateString();
                        break;
                    case "ColFacture":
                        e.Value = lstAffTransaction[e.RowIndex].Facture;
                        break;
                    case "ColDate":
                        e.Value = lstAffTransaction[e.RowIndex].Date.ToShortDateString();
                        break;
                    case "ColClient":
                        e.Value = lstAffTransaction[e.RowIndex].Client;
                        break;
                    case "ColVendeur":
                        e.Value = lstAffTransaction[e.RowIndex].Vendeur;
                        break;
                    case "ColTotal":
                        // Each row uses the same cent rounding as the total label, so the shown
                        // amounts add up to that label. The participation box's handler refreshes
                        // the grid so these cells are requested again.
                        if (this.chkAffecterParticipation.Checked)
                            e.Value = Math.Round((lstAffTransaction[e.RowIndex].SousTotal * lstAffTransaction[e.RowIndex].Participation), 2, MidpointRounding.AwayFromZero).ToString("C");
                        else
                            e.Value = lstAffTransaction[e.RowIndex].SousTotal.ToString("C");
                        break;
                    case "ColTotalPayer":
                        // Paid is shown as is; participation never applies to it.
                        e.Value = lstAffTransaction[e.RowIndex].Paye.ToString("C");
                        break;
                    case "ColTypeTransac":
                        // The type code is turned into display text by the facturation helper.
                        // This text is what appears, while sorting uses the list element's own
                        // property.
                        e.Value = Singleton.GetInstance.GetDatabase.GetFacturation.TypeTransactionToString(lstAffTransaction[e.RowIndex].Type);
                        break;
                    case "ColLivraison":
                        e.Value = lstAffTransaction[e.RowIndex].Livraison;
                        break;
                    case "ColSelectionner":
                        // The checkbox shows the Selectionner flag kept on the list element, so
                        // the checked state follows the element through sorts.
                        e.Value = lstAffTransaction[e.RowIndex].Selectionner;
                        break;
                }
            }
        }

        /// <summary>
        /// Affiche la transaction sélectionnée lors du clique sur la ligne dans la grille
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvTransactions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the reference column, styled as an underlined link, opens a transaction. The
            // new form gets the same MDI parent and is shown non-modally, so several can be open
            // at once.
            if (e.RowIndex > -1 && e.RowIndex < lstAffTransaction.Count)
            {
                if (dgvTransactions.Columns[e.ColumnIndex].Name == "ColReference")
                {
                    frmTransaction2 frm = new frmTransaction2(lstAffTransaction[e.RowIndex].IdTransaction);
                    frm.MdiParent = MdiParent;
                    frm.Show();
                }
            }
        }

        /// <summary>
        /// Action du trie sur les en-têtes colonnes de la grille
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvTransactions_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (lstAffTransaction == null) return;  //...il ne s'est rien passé

            // Only left clicks on columns whose SortMode is not NotSortable act, and the column at
            // index 9 is excluded by position. A click sorts ascending unless the header already
            // shows ascending, in which case it sorts descending, so repeated clicks alternate.
            if (e.Button == MouseButtons.Left && e.ColumnIndex != 9 && dgvTransactions.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool isAscending = false;
                if (dgvTransactions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    isAscending = true;
                    dgvTransactions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvTransactions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                //...Enlève l'affichage de toutes les autres colonnes
                foreach (DataGridViewColumn item in dgvTransactions.Columns)
                {
                    // Clearing the glyph on every other column keeps a single sort arrow, and the
                    // next click on another column starts ascending.
                    if (item.Index == e.ColumnIndex)
                        continue;
                    item.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                //...Analyse de la colonne sélectionnée et applique le tri dans la liste
                switch (dgvTransactions.Columns[e.ColumnIndex].Name)
                {
                    // Each case replaces lstAffTransaction with a sorted copy. OrderBy is stable,
                    // so rows with equal keys keep their previous order.
                    case "ColReference":
                        if (isAscending)
                            lstAffTransaction = lstAffTransaction.OrderBy(r => r.Reference).ToList();
                        else
                            lstAffTransaction = lstAffTransaction.OrderByDescending(r => r.Reference).ToList();
                        break;
                    case "ColDateRequise":
                        // DateRequise is nullable; rows without a required date come first
                        // ascending and last descending.
                        if (isAscending)
                            lstAffTransaction = lstAffTransaction.OrderBy(r => r.DateRequise).ToList();
                        else
                            lstAffTransaction = lstAffTransaction.OrderByDescending(r => r.DateRequise).ToList();
                        break;
                    case "ColFacture":
                        if (isAscending)
                            lstAffTransaction = lstAffTransaction.OrderBy(r => r.Facture).ToList();
                        else
                            lstAffTransaction = lstAffTransaction.OrderByDescending(r => r.Facture).ToList();
                        break;
                    case "ColDate":
                        if (isAscending)
                            lstAffTransaction = lstAffTransaction.OrderBy(r => r.Date).ToList();
                        else
                            lstAffTransaction = lstAffTransaction.OrderByDescending(r => r.Date).ToList();
                        break;
                    case "ColClient":
                        if (isAscending)
                            lstAffTransaction = lstAffTransaction.OrderBy(r => r.Client).ToList();
                        else
                            lstAffTransaction = lstAffTransaction.OrderByDescending(r => r.Client).ToList();
                        break;
                    case "ColVendeur":
                        if (isAscending)
                            lstAffTransaction = lstAffTransaction.OrderBy(r => r.Vendeur).ToList();
                        else
                            lstAffTransaction = lstAffTransaction.OrderByDescending(r => r.Vendeur).ToList();
                        break;
                    case "ColTotal":
                        if (isAscending)
                            lstAffTransaction = lstAffTransaction.OrderBy(r => r.SousTotal).ToList();
                        else
                            lstAffTransaction = lstAffTransaction.OrderByDescending(r => r.SousTotal).ToList();
                        break;
                    case "ColTotalPayer":
                        if (isAscending)
                            lstAffTransaction = lstAffTransaction.OrderBy(r => r.Paye).ToList();
                        else
                            lstAffTransaction = lstAffTransaction.OrderByDescending(r => r.Paye).ToList();
                        break;
                    case "ColTypeTransac":
                        if (isAscending)
                            lstAffTransaction = lstAffTransaction.OrderBy(r => r.Transaction).ToList();
                        else
                            lstAffTransaction = lstAffTransaction.OrderByDescending(r => r.Transaction).ToList();
                        break;
                    case "ColLivraison":
                        if (isAscending)
                            lstAffTransaction = lstAffTransaction.OrderBy(r => r.Livraison).ToList();
                        else
                            lstAffTransaction = lstAffTransaction.OrderByDescending(r => r.Livraison).ToList();
                        break;
                }

                //...Repeuple la grille selon le nouvel ordre de la liste
                dgvTransactions.Rows.Clear();
                // The grid is rebuilt with the same count, so every cell is requested again from
                // the reordered list. Checkbox states move with their rows because they live on
                // the elements.
                if (lstAffTransaction.Count > 0)
                    dgvTransactions.Rows.Add(lstAffTransaction.Count);
                dgvTransactions.ClearSelection();
            }
        }

        /// <summary>
        /// Validation du vendeur lorsque le focus quitte le champ texte
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtVendeur_Validating(object sender, CancelEventArgs e)
        {
            // Also called with null arguments from btnRechercherVendeur_Click, which is fine
            // because sender and e are never read. Blank text clears the name and unchecks both
            // team options before hiding them, so a hidden option can no longer affect the search
            // or the total.
            if (string.IsNullOrWhiteSpace(txtVendeur.Text))
            {
                lblVendeur.ResetText();
                this.chkInclureVenteEquipe.Checked = false;
                this.chkInclureVenteEquipe.Visible = false;
                this.chkAffecterParticipation.Checked = false;
                this.chkAffecterParticipation.Visible = false;
            }
            else
            {
                // A found seller's text is replaced by its NoVendeur, whatever identifier was
                // typed, and the name is shown. Both team options become visible without changing
                // their checked state.
                Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeur.Text.Trim());
                if (usager != null)
                {
                    // A restricted user may only pick themself or a seller related to them through
                    // Equipe.Existe; otherwise the fields and team options are reset.
                    if (Auth.Usager.Permissions.SeulementSesTransactions && (Auth.Usager.NoVendeur != usager.NoVendeur && !Equipe.Existe(usager.Id, Auth.Usager.Id)))
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "You can not view the other sellers";
                        else
                            message = "Vous ne pouvez pas consulter les autres vendeurs";
                        MessageBox.Show(message, "Attention");

                        this.txtVendeur.ResetText();
                        this.lblVendeur.ResetText();
                        this.chkInclureVenteEquipe.Checked = false;
                        this.chkInclureVenteEquipe.Visible = false;
                        this.chkAffecterParticipation.Checked = false;
                        this.chkAffecterParticipation.Visible = false;
                    }
                    else
                    {
                        txtVendeur.Text = usager.NoVendeur;
                        lblVendeur.Text = usager.Prenom + " " + usager.Nom;
                        this.chkInclureVenteEquipe.Visible = true;
                        this.chkAffecterParticipation.Visible = true;
                    }
                }
                else
                {
                    // An unknown seller empties both the text and the name, and hides and unchecks
                    // the team options.
                    txtVendeur.ResetText();
                    lblVendeur.ResetText();
                    this.chkInclureVenteEquipe.Checked = false;
                    this.chkInclureVenteEquipe.Visible = false;
                    this.chkAffecterParticipation.Checked = false;
                    this.chkAffecterParticipation.Visible = false;
                }
            }
        }

        /// <summary>
        /// Appel de la fenêtre de recherche de vendeur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRechercherVendeur_Click(object sender, EventArgs e)
        {
            // Modal search. When a user is chosen, their NoVendeur is put in the box and the
            // validating logic is run directly, because setting Text does not raise Validating.
            frmRechercheUsagers frm = new frmRechercheUsagers(true);
            frm.ShowDialog();
            if (frm.usagerSelectionne != null)
            {
                txtVendeur.Text = frm.usagerSelectionne.NoVendeur;
                txtVendeur_Validating(null, null);
            }
        }

        /// <summary>
        /// Validation du client lorsque le focus quitte le champ texte
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtClient.Text))
                lblClient.ResetText();
            else
            {
                // The client is looked up by number only to show its name; the search resolves it
                // again from the text.
                Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
                if (client != null)
                {
                    // Company clients show the name alone; others show first and last name.
                    if (client.TypeDeClient == Client.TypeClient.compagnie)
                        lblClient.Text = client.Nom;
                    else
                        lblClient.Text = (client.Prenom + " " + client.Nom);
                }
                else
                {
                    // An unknown number empties both the text and the label, so the next search
                    // has no client filter.
                    lblClient.ResetText();
                    txtClient.ResetText();
                }
            }
        }

        /// <summary>
        /// Appel de la fenêtre de recherche de client
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Same pattern as the seller search: the chosen client's number is written into the
            // box, then validated by hand to fill the name label.
            frmRechercheClient frm = new frmRechercheClient(false, true);
            frm.ShowDialog();
            if (frm.ClientSelectionne != null)
            {
                txtClient.Text = frm.ClientSelectionne.Numero;
                txtClient_Validating(null, null);
            }
        }

        /// <summary>
        /// Vide l'écran
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // lstAffTransaction becomes an empty list rather than null, so printing reports an
            // empty table and header clicks rebuild no rows. The branch, customer-type and
            // installation choices keep their values.
            dgvTransactions.Rows.Clear();
            lstAffTransaction = new List<VmListeTransactions>();
            txtVendeur.ResetText();
            lblVendeur.ResetText();
            txtClient.ResetText();
            lblClient.ResetText();
            lblTotal.ResetText();
            chkInclureProgressiveForfaitaire.Checked = false;
            // Resets to the same default radio button as Chargement, Facture in lite point-of-sale
            // mode and Bon de vente otherwise.
            if (Entites.Singleton.GetInstance.GetClientLitePOS)
                rdnFacture.Checked = true;
            else
                rdnBonVente.Checked = true;
            dtpAu.txtDate.ResetText();
            dtpDu.txtDate.ResetText();
            chkInclureVenteEquipe.Checked = false;
            chkInclureVenteEquipe.Visible = false;
            this.chkAffecterParticipation.Checked = false;
            this.chkAffecterParticipation.Visible = false;
        }

        /// <summary>
        /// Affecte la colonne de sélection en valeur. Cela permet d'obtenir le statut checked de la cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvTransactions_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Every column except ColSelectionner is ReadOnly, so a pushed value is the checkbox
            // state. It is stored on the list element at that row, and the selection printing
            // reads it from there.
            lstAffTransaction[e.RowIndex].Selectionner = (bool)e.Value;
        }

        /// <summary>
        /// Impression de la liste des transactions affichées
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmImprimerListe_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Prints what the list currently holds, in its current sort order; no query is run
            // again.
            if (lstAffTransaction != null && lstAffTransaction.Count > 0)
            {

                // Entête du rapport
                InfoCompagnie infoCompagnie = new InfoCompagnie();
                ReportHeader rptHeader = new ReportHeader();
                rptHeader.Company = infoCompagnie.Nom;

                // The report's dates follow the same rule as the search: a blank picker text or a
                // 1/1/1 date leaves the bound out.
                if (!string.IsNullOrWhiteSpace(this.dtpDu.txtDate.Text) && dtpDu.Date.Date != new DateTime(1, 1, 1).Date)
                    rptHeader.FromDate = dtpDu.Date;
                if (!string.IsNullOrWhiteSpace(this.dtpAu.txtDate.Text) && dtpAu.Date.Date != new DateTime(1, 1, 1).Date)
                    rptHeader.ToDate = this.dtpAu.Date;

                if (Langue.IsAnglais())
                    rptHeader.Title = "LIST OF TRANSACTIONS";
                else rptHeader.Title = "LISTE DES TRANSACTIONS";

                // The filter text describes the radio button that is checked now, which may differ
                // from the one used for the last search.
                if (rdnSoumission.Checked)
                    rptHeader.Filtre = Langue.IsAnglais() ? "Quotation only" : "Soumission seulement";
                else if (rdnBonVente.Checked)
                {
                    rptHeader.Filtre = Langue.IsAnglais() ? "Purchase agreement only" : "Bon de vente seulement";
                    if (chkInclureProgressiveForfaitaire.Checked)
                        rptHeader.Filtre += " (" + (Langue.IsAnglais() ? "includes flat and progressive billing" : "inclut la facturation forfaitaire et progressive") + ")";
                }
                else if (rdnFacture.Checked)
                    rptHeader.Filtre = Langue.IsAnglais() ? "Invoice only" : "Facture seulement";
                else if (rdnFactureNonTrans.Checked)
                    rptHeader.Filtre = Langue.IsAnglais() ? "Invoice not accounted only" : "Facture non comptabilisée seulement";
                else if (rdnTous.Checked)
                    rptHeader.Filtre = Langue.IsAnglais() ? "All transactions" : "Toutes les transactions";

                // Applique les filtres sur le client si choisi.
                if (!string.IsNullOrWhiteSpace(txtClient.Text))
                {
                    // Client and seller are resolved again from the current text boxes to write
                    // their names into the filter text.
                    Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
                    if (client != null)
                        rptHeader.Filtre += Environment.NewLine + (Langue.IsAnglais() ? "Customer : " : "Client : ") + Methodes.ToLowerFirstLetterCapitalize(client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom);
                }

                // Applique les filtres sur le vendeur si choisi.
                if (!string.IsNullOrWhiteSpace(txtVendeur.Text))
                {
                    Usager vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeur.Text.Trim());
                    if (vendeur != null)
                        rptHeader.Filtre += Environment.NewLine + (Langue.IsAnglais() ? "User : " : "Usager : ") + Methodes.ToLowerFirstLetterCapitalize(vendeur.Prenom + " " + vendeur.Nom);
                }

                if (this.chkAvecIns.Checked)
                    rptHeader.Filtre += Environment.NewLine + (Langue.IsAnglais() ? "Include installations" : "Avec les installations");

                if (this.chkInclureVenteEquipe.Checked)
                    rptHeader.Filtre += Environment.NewLine + (Langue.IsAnglais() ? "Includes Sales from Vendor Teams" : "Inclut les ventes des équipes du vendeur");

                // Starts at soumission. Bon de vente with the include box is still passed as
                // bonDeVente, so only the filter text mentions progressive and flat billing.
                VmListeTransactions.Selection selection = VmListeTransactions.Selection.soumission;
                if (rdnBonVente.Checked)
                    selection = VmListeTransactions.Selection.bonDeVente;
                else if (rdnFacture.Checked)
                    selection = VmListeTransactions.Selection.facture;
                else if (rdnFactureNonTrans.Checked)
                    selection = VmListeTransactions.Selection.factureNonTrans;
                else if (rdnTous.Checked)
                    selection = VmListeTransactions.Selection.tous;

                // The list and header go to a modal print form.
                frmRechercheInv3Impression frm = new frmRechercheInv3Impression(selection, lstAffTransaction, rptHeader);
                frm.ShowDialog();
            }
            else
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Your table is empty. Please search for the desired transactions before printing.";
                else
                    message = "Votre tableau est vide. Veuillez rechercher les transactions désirées avant d'imprimer.";
                MessageBox.Show(message, "Attention");
            }
        }

        /// <summary>
        /// Imprime la sélection des transactions cochées pour ré-impression.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmImprimerSelection_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // A checkbox clicked just before printing is still in edit. Ending the edit pushes it
            // through CellValuePushed, so the count below sees it.
            if (dgvTransactions.IsCurrentCellDirty)
                dgvTransactions.EndEdit();

            // Nothing is printed unless at least one element has Selectionner set; a null list
            // gets the same message.
            if (lstAffTransaction == null || lstAffTransaction.Count(t => t.Selectionner) <= 0)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "You must select at least one transaction to print";
                else
                    message = "Vous devez sélectionner au moins une transaction à imprimer";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                // Only the checked elements are passed to the transaction printing form, which is
                // shown modally.
                frmImpTransaction frm = new frmImpTransaction(null, 0, true, false, lstAffTransaction
                    .FindAll(dtl => dtl.Selectionner));
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Affiche les données sur le total
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAffecterParticipation_CheckedChanged(object sender, EventArgs e)
        {
            // Forcer le refresh sur la colonne du montant
            dgvTransactions.Refresh();

            // Calcule du total
            if (this.chkAffecterParticipation.Checked && lstAffTransaction != null)
                lblTotal.Text = lstAffTransaction.Sum(dtl => Math.Round((dtl.SousTotal * dtl.Participation), 2, MidpointRounding.AwayFromZero)).ToString("C");
            else if (!this.chkAffecterParticipation.Checked && lstAffTransaction != null)
                lblTotal.Text = lstAffTransaction.Sum(dtl => dtl.SousTotal).ToString("C");
        }

        /// <summary>
        /// Appel de la fenêtre d'impression de tous les paiements non transférés
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmPmtNonTransfere_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // This report ignores every search filter: it lists all payments the rapport client
            // service returns as not transferred.
            this.Cursor = Cursors.AppStarting;

            Parametre.InfoCompagnie infoCompagnie = new Parametre.InfoCompagnie();
            ReportHeader rptHeader = new ReportHeader();
            rptHeader.Company = infoCompagnie.Nom;
            rptHeader.CompanyAddress1 = infoCompagnie.Adresse;
            // The second address line is built as city, English province name in parentheses, then
            // postal code.
            rptHeader.CompanyAddress2 = string.Format("{0} ({1}) {2}", infoCompagnie.Ville, infoCompagnie.GetProvince().NomAn,
                infoCompagnie.CodePostal);
            rptHeader.CompanyPhone = infoCompagnie.GetTelephonePrincipal();
            rptHeader.Title = RapportClient.RapportsToString(RapportClient.Rapports.listeDesPaiements).ToUpper();
            rptHeader.Reference = Langue.IsAnglais() ? "Payments not transferred to general ledger" : "Paiements non transférés au grand livre";
            List<TransfertClient.Paiement> lstPmt = Singleton.GetInstance.GetDatabase.GetRapportClient.GetLstPaiementsNonTransferes();
            xtraListePaiement xtraList = new xtraListePaiement(rptHeader, lstPmt);
            // Date grouping is removed before the document is generated, and the report is shown
            // non-modally.
            xtraList.RemoveGroupByDate();
            xtraList.CreateDocument();

            frmPrint frm = new frmPrint(xtraList);
            frm.Show();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Appel de la méthode de gestion de l'affichage des headers de la grille
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvTransactions_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only the header cell of the selection column is custom-painted; all other cells keep
            // default painting.
            if (e.RowIndex == -1 && dgvTransactions.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);
                Point pt = e.CellBounds.Location;  // sets pt to the top left point of columns rectangle

                // Centers the image horizontally: with the 30-pixel column and a 16-pixel image,
                // (30 - 16) / 2 gives 7.
                int offsetx = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2; // sets horizontal offset to center bitmap
                pt.X += offsetx;
                // Vertically, the image goes at half the header height minus a fixed 7 pixels.
                pt.Y += (dgvTransactions.Columns["ColSelectionner"].HeaderCell.Size.Height / 2) - 7; //sets vertical offset to center bitmap
                imgColumnHeader.Draw(e.Graphics, pt, 0); //Draws the image to the screen

                //Stops the cell from redrawing the background over the image
                e.Handled = true;
            }
        }

        /// <summary>
        /// Action lors du double clique sur le header de la colonne de sélection
        /// Inversera la valeur des check box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvTransactions_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Acts only on a left double click, and only on the selection column's header.
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (dgvTransactions.Columns[e.ColumnIndex].Name == "ColSelectionner")
                {
                    if (lstAffTransaction != null && lstAffTransaction.Count > 0)
                    {
                        // The new state is the opposite of the first row whose selection cell is a
                        // checkbox cell. Every such row then gets that state, so a mixed column
                        // becomes uniform. Example: first row checked and the rest mixed gives all
                        // unchecked.
                        bool checkedAll = false;
                        foreach (VmListeTransactions line in lstAffTransaction)
                        {
                            if (dgvTransactions.Rows[lstAffTransaction.IndexOf(line)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                            {
                                checkedAll = !line.Selectionner;
                                break;
                            }
                        }
                        foreach (VmListeTransactions line in lstAffTransaction)
                        {
                            if (dgvTransactions.Rows[lstAffTransaction.IndexOf(line)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                                line.Selectionner = checkedAll;
                        }
                        // Refresh makes the grid request every cell again, so the checkboxes show
                        // the flags just set on the list.
                        dgvTransactions.Refresh();
                    }
                }
            }
        }

        #endregion
    }
}
