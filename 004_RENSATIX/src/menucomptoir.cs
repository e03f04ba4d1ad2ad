/*
 * Runs the counter's main ribbon window and its transaction search. On construction it sets label
 * texts for the active language, shows a splash, puts the company name in the title, creates the
 * embedded transaction list on pnlTransaction, and loads the default months filter and the last
 * reference. Afficher turns the search panel's fields into one parameterised MySQL query and reads
 * up to 250 rows into Transaction objects. It drops rows from divisions the counter user lacks,
 * then either opens a single reference match after a PIN check or fills the list. The two reset
 * methods clear the search fields, the held client, or both.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX
{
	public partial class menucomptoir : QRibbonForm
	{
		private IContainer components;

		/// <summary>
		/// List window created in Chargement on pnlTransaction as an MDI child of this form.
		/// Afficher fills it through ConstruireTableau, or hides it when a single reference match
		/// opens a transaction. ReinitialiserRecherche empties its rows.
		/// </summary>
		private frmLstTransacMenuPrin frmLstTransac;

		/// <summary>
		/// Current client; both reset methods set it back to null, and ReinitialiserRecherche also
		/// clears vendeurEnCours.
		/// </summary>
		private RENSATIX.Comptabilite.Client clientEnCours;

		private RENSATIX.Entites.Usager vendeurEnCours;

		private int dernierMois;

		/// <summary>
		/// Set to true only around the programmatic assignments of nudDernierMois.Value in
		/// Chargement and ReinitialiserRecherche, and set back to false right after each one.
		/// </summary>
		private bool chargementInitial;

		private string reference;

		private Qios.DevSuite.Components.Ribbon.QRibbonCaption qcMenu;

		private Syncfusion.Windows.Forms.Tools.SplashControl splashControl1;

		private QRibbonApplicationButton qabBouton;

		private QRibbonMenuWindow qMenuApp;

		private QCompositeMenuItem qmiNouveautes;

		private QCompositeMenuItem qmiAPropos;

		private QCompositeSeparator qCompositeSeparator7;

		private QCompositeMenuItem qmiFermerTout;

		private QCompositeMenuItem qmiQuitter;

		private QCompositeMenuItem qListeFenetre;

		private QCompositeMenuItem qCompositeMenuItem1;

		private QCompositeMenuItem qCompositeMenuItem2;

		private QRibbonLaunchBarHost qRibbonLaunchBarHost1;

		private QCompositeGroup qCompositeGroup1;

		private QCompositeGroup qCompositeGroup2;

		private QCompositeItemInputBox qitmClient;

		private QCompositeButton qitmRechercherClient;

		private QCompositeText qCompositeText1;

		private QCompositeSeparator qCompositeSeparator1;

		private QCompositeMenuItem qitmTransactions;

		private QCompositeMenuItem qitmFactureDirect;

		private QCompositeSeparator qCompositeSeparator2;

		private QCompositeMenuItem qitmSolde;

		private QCompositeMenuItem qitmEchantillon;

		private QCompositeMenuItem qitmFicheClient;

		private QCompositeSeparator qCompositeSeparator3;

		private QCompositeMenuItem qitmHoraireDuJour;

		private QCompositeMenuItem qitmHoraireHebdomadaire;

		private QCompositeSeparator qCompositeSeparator4;

		private QCompositeMenuItem qitmRecherche;

		private QCompositeSeparator qCompositeSeparator5;

		private QCompositeMenuItem qitmPrix;

		private QCompositeMenuItem qitmProvisionTransport;

		private QCompositeSeparator qCompositeSeparator6;

		private Qios.DevSuite.Components.Ribbon.QRibbonItem qitmListeTransferts;

		/// <summary>
		/// Search panel. Afficher does nothing while it is hidden, and it is hidden when a single
		/// reference match opens the transaction form.
		/// </summary>
		public Panel pnlTransaction;

		private NumericUpDown nudDernierMois;

		private Label lblDerniereRef;

		private Label label7;

		private Label label6;

		private Label label4;

		private Qios.DevSuite.Components.QToolBar qToolBar1;

		private Qios.DevSuite.Components.QToolItem mnuNouvelleSoum;

		private QToolItem mnuNouveauBv;

		private QToolItem mnuNouevelleFacture;

		private Button btnQuitterTransacPanel;

		private Label label5;

		private QToolBar qToolBar2;

		private Qios.DevSuite.Components.QToolItem mnuSelectionner;

		private Qios.DevSuite.Components.QToolItem mnuReinitialiser;

		private Qios.DevSuite.Components.QToolItem mnuAfficherTransactions;

		private Label lblNomClient;

		private TextBox txtNoRef;

		private Label label3;

		private PictureBox btnRechercheClient;

		private Label label2;

		public TextBox txtNumeroClient;

		private Panel groupBox1;

		private RadioButton radNonTransfere;

		private RadioButton rbTous;

		private RadioButton rbFacture;

		private RadioButton rbBonVente;

		private RadioButton rbSoumission;

		private Label lblNomVendeur;

		private Button btnModifier;

		private TextBox txtVendeur;

		private PictureBox btnRechercherVendeur;

		private Label label1;

		private Label lblCompteAchat;

		private Label label8;

		private TextBox txtLivreA;

		private Qios.DevSuite.Components.Ribbon.QRibbonItem qitmLivraisonNonSorti;

		private QCompositeSeparator qCompositeSeparator8;

		private Qios.DevSuite.Components.QGlobalColorSchemeManager qGlobalColorSchemeManager1;

		private QCompositeMenuItem qitmReception;

		private QCompositeMenuItem qitmRetourMarchandises;

		private QCompositeMenuItem qitmGestionLocalisation;

		private QCompositeMenuItem qitmParametre;

		private Qios.DevSuite.Components.QToolBarHost qToolBarHost1;

		private QRibbonApplicationButton qRibbonApplicationButton1;

		private QRibbonMenuWindow qRibbonMenuWindow1;

		private QCompositeMenuItem qCompositeMenuItem3;

		private QCompositeMenuItem qCompositeMenuItem4;

		private QCompositeSeparator qCompositeSeparator9;

		private QCompositeMenuItem qCompositeMenuItem5;

		private QCompositeMenuItem qCompositeMenuItem6;

		public PictureBox btnNotification;

		private QCompositeMenuItem qmiManuel;

		private QCompositeMenuItem qmiFAQ;

		private QCompositeMenuItem qmiLicenceActives;

		private QCompositeMenuItem qmiEntenteServiceRensatix;

		private QCompositeMenuItem qmiApplications;

		private QCompositeSeparator qCompositeSeparator10;

		private QRibbonItem qitmPaiementsClients;

		private QCompositeMenuItem qitmTableauActivites;

		public PictureBox btnProduitACommander;

		private RENSATIX.Flickering.CustomPanel pnlButtons;

		private QCompositeMenuItem qitmHoraireWeb;

		public menucomptoir()
		{
			this.InitializeComponent();
			// Translations run before Chargement because Chargement appends the last reference to
			// lblDerniereRef.Text. In English, ChargerTraductions replaces that text, so the
			// reverse order would lose the appended number.
			this.ChargerTraductions();
			this.Chargement();
		}

		private void Chargement()
		{
			this.splashControl1.ShowSplash(true);
			// When present, the company name goes upper-cased into the title: a name of Abc gives
			// "RENSATIX - ABC". A null name leaves the designer title.
			RENSATIX.Entites.Parametre.InfoCompagnie infoCompagnie = new RENSATIX.Entites.Parametre.InfoCompagnie(null, null, true);
			if (infoCompagnie.Nom != null)
			{
				base.Text = string.Concat("RENSATIX - ", infoCompagnie.Nom.ToUpper());
			}
			this.frmLstTransac = new frmLstTransacMenuPrin(this.pnlTransaction)
			{
				MdiParent = this
			};
			EvenementControle evenementControle = new EvenementControle(this);
			evenementControle.ActiverEntree(new Control[] { this.txtNumeroClient, this.txtVendeur, this.nudDernierMois, this.txtNoRef, (Control)this.rbBonVente, (Control)this.rbFacture, (Control)this.rbSoumission, (Control)this.rbTous, (Control)this.radNonTransfere, this.txtLivreA });
			this.dernierMois = RENSATIX.Entites.Parametre.GetDernierMoisParDefault();
			this.chargementInitial = true;
			this.nudDernierMois.Value = this.dernierMois;
			this.chargementInitial = false;
			Label etiquetteReference = this.lblDerniereRef;
			// Appends the latest reference from the billing database to the label's current text,
			// giving for example "Last reference : 10452" in English.
			etiquetteReference.Text = string.Concat(etiquetteReference.Text, " : ", RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDerniereReference().ToString());
		}

		public void Afficher()
		{
			// The whole search is skipped while the search panel is hidden.
			if (this.pnlTransaction.Visible)
			  {
			    this.Cursor = Cursors.AppStarting;
			    // The division list stays null unless billing is per division. The row filter
			    // below tests FacturationParDivision first, so it never searches the null list.
			    List<RENSATIX.Entites.Usager.Division> lstDivisionsParUsager = null;
			    RENSATIX.Entites.Parametre parametre = new RENSATIX.Entites.Parametre(null, null, true);
			    if (parametre.FacturationParDivision)
			    {
			      lstDivisionsParUsager = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.UsagerComptoir.Id, null, null, true);
			    }
			    using (Connexion connexion = new Connexion(true))
			    {
			      MySqlCommand mySqlCommande = connexion.MySqlCommande;
			      // noReference stays 0 when the reference text is not a valid Int32 (format or overflow).
			      // The search then runs as a non-reference search instead of failing.
			      int noReference = 0;
			      if (!string.IsNullOrWhiteSpace(this.txtNoRef.Text))
			      {
			        try
			        {
			          noReference = Convert.ToInt32(this.txtNoRef.Text.Trim());
			        }
			        catch (FormatException)
			        {
			        }
			        catch (OverflowException)
			        {
			        }
			      }
			      // Each parameter is added only when its field is filled. The SQL fragments that
			      // use @client or @vendeur are appended under the same non-empty tests, so no
			      // fragment names a parameter that was not added.
			      if (!string.IsNullOrWhiteSpace(this.txtNumeroClient.Text))
			      {
			        mySqlCommande.Parameters.Add("@client", MySqlDbType.String).Value = this.txtNumeroClient.Text.Trim();
			      }
			      if (!string.IsNullOrWhiteSpace(this.txtVendeur.Text))
			      {
			        mySqlCommande.Parameters.Add("@vendeur", MySqlDbType.String).Value = this.txtVendeur.Text.Trim();
			      }
			      // A negative reference such as -5 parses but fails this test, so it behaves like
			      // an empty reference. @noFact carries the same number as text, to compare
			      // against the string invoice columns.
			      if (noReference > 0)
			      {
			        mySqlCommande.Parameters.Add("@ref", MySqlDbType.Int32).Value = noReference;
			        mySqlCommande.Parameters.Add("@noFact", MySqlDbType.String).Value = noReference.ToString();
			      }
			      // Only the checked radio button adds its type codes. The rbFacture choice
			      // matches two codes, 3 and 4. rbTous and radNonTransfere add none, so no type
			      // filter applies.
			      if (this.rbSoumission.Checked)
			      {
			        mySqlCommande.Parameters.Add("@soum", MySqlDbType.Int16).Value = 1;
			      }
				  else if (this.rbBonVente.Checked)
				  {
					mySqlCommande.Parameters.Add("@bv", MySqlDbType.Int16).Value = 2;
				  }
			      else if (this.rbFacture.Checked)
			      {
			        mySqlCommande.Parameters.Add("@fact", MySqlDbType.Int16).Value = 3;
			        mySqlCommande.Parameters.Add("@directe", MySqlDbType.Int16).Value = 4;
			      }
			      // With a client given and outside the non-transferred mode, the query starts
			      // with that client's service calls whose statut is not 2. Each is left-joined to
			      // a transaction with the same reference, then joined with union all to the
			      // transaction search. These rows carry Type 0, a null GL flag and a null
			      // division.
			      if (!this.radNonTransfere.Checked && !string.IsNullOrWhiteSpace(this.txtNumeroClient.Text))
			      {
			            connexion.MySqlCommande.CommandText = @"select 
														ifnull(t.idtransactions, ap.id), 
														ifnull(t.reference, ap.numero) Reference, 
														ifnull(t.date_transaction, ap.dateouverture) DateTransac, 
														f.numero, 
														f.date, 
														if (c.type_client = 1, 
                                                        ifnull(c.nom, ''),concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), 
														concat(ifnull(u.prenom, ''), ' ', ifnull(u.nom, '')), 
														(select sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) from transactions_detail as dtl where dtl.idtransaction = t.idtransactions), 
														ifnull(t.type_transaction, 6), 
														concat(ifnull(expedie_a1, ''), ' ', ifnull(expedie_a2, ''), ' ', ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')), 
														ifnull(t.idtaxe_groupe, rec.idgroupe_taxe_defaut), f.numero_acomba, 
														0 Type , 
														null, 
														null, 
														t.date_requise DateRequise, t.avisera, t.commande_client  ";
              // Here the taxable subtotal counts only lines whose product has non_taxable = 0, or
              // lines with no product. The client row comes from c.numero = @client, that is, from
              // the search field.
              connexion.MySqlCommande.CommandText += ", (select sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit where dtl.idtransaction = t.idtransactions and if(p.id is not null, p.non_taxable = 0,1=1)), c.idclient from appelservice as ap left join transactions as t on t.reference = ap.reference /*left join transactions_detail as dtl on dtl.idtransaction = t.idtransactions*/ join client_s as c on c.numero = @client join recevable as rec on rec.idrecevable = c.idrecevable left join usager as u on u.id = t.idusager_vendeur left join transactions_facture as f on f.idtransactions_facture = (select max(ff.idtransactions_facture) from transactions_facture as ff where ff.idtransaction = t.idtransactions) where ap.client = @client and ap.statut <> 2 group by Reference union all ";
            }
			// Column 7 sums quantity times discounted unit price, each rounded to two decimals.
			// Quantity 2, price 10.00 and escompte 0.15 give 10.00 - 1.50 = 8.50 per unit and
			// 17.00 for the line. Column 12 is 1 here, against 0 for service calls. Column 13 is
			// inscrit_au_gl of one inscription_client row for the invoice, or 0.
			connexion.MySqlCommande.CommandText += "select t.idtransactions, t.reference Reference, t.date_transaction DateTransac, f.numero, f.date, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))), t.type_transaction, concat(ifnull(expedie_a1, ''), ' ', ifnull(expedie_a2, ''), ' ', ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')), if (t.idtaxe_groupe > 0, t.idtaxe_groupe, rec.idgroupe_taxe_defaut), f.numero_acomba, 1 Type , ifnull((select ins.inscrit_au_gl from inscription_client as ins where ins.idfacture = f.idtransactions_facture limit 1), 0), t.iddivision, t.date_requise DateRequise, t.avisera, t.commande_client ";
				// Column 18 applies the same line total only to taxable or product-less lines, so
				// a line whose product has non_taxable = 1 adds 0 to it.
				connexion.MySqlCommande.CommandText += ", sum((if((p.id is not null and p.non_taxable = 0) or p.id is null,cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)),0))), t.idclient from transactions as t join recevable as rec on rec.idrecevable = t.idrecevable left join transactions_detail as dtl on dtl.idtransaction = t.idtransactions left join produit as p on p.id = dtl.idproduit join client_s as c on c.idclient = t.idclient ";
				// The client and seller filters are attached to their join conditions and skipped
				// for reference searches and for the non-transferred mode. A reference search
				// therefore finds a transaction whatever the client or seller fields hold.
				if (noReference <= 0 && !this.radNonTransfere.Checked && !string.IsNullOrWhiteSpace(this.txtNumeroClient.Text))
				{
					connexion.MySqlCommande.CommandText += "and c.numero = @client ";
				}
				connexion.MySqlCommande.CommandText += "join usager as u on u.id = t.idusager_vendeur ";
				if (noReference <= 0 && !this.radNonTransfere.Checked && !string.IsNullOrWhiteSpace(this.txtVendeur.Text))
				{
					connexion.MySqlCommande.CommandText += "and (u.nomusager = @vendeur or u.novendeur = @vendeur) ";
				}
				// The non-transferred mode inner-joins the latest invoice (highest
				// idtransactions_facture), so transactions without an invoice drop out. With
				// acomba accounting it keeps invoices with a null numero_acomba. Otherwise it
				// keeps invoices that have an inscription_client row with inscrit_au_gl = 0.
				if (this.radNonTransfere.Checked)
				{
					if (parametre.GestionDeLaComptabilite == RENSATIX.Entites.Parametre.GestionComptabilite.acomba)
					{
						connexion.MySqlCommande.CommandText += "join transactions_facture as f on f.idtransactions_facture = (select max(ff.idtransactions_facture) from transactions_facture as ff where ff.idtransaction = t.idtransactions) and f.numero_acomba is null where 1 = 1 ";
					}
					else
					{
						connexion.MySqlCommande.CommandText += "join transactions_facture as f on f.idtransactions_facture = (select max(ff.idtransactions_facture) from transactions_facture as ff where ff.idtransaction = t.idtransactions) join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 0 where 1 = 1 ";
					}
				}
				else
				{
					// Other modes left-join the latest invoice, so transactions without one still
					// appear with null invoice columns. "where 1 = 1" lets every later filter
					// start with "and".
					connexion.MySqlCommande.CommandText += "left join transactions_facture as f on f.idtransactions_facture = (select max(ff.idtransactions_facture) from transactions_facture as ff where ff.idtransaction = t.idtransactions) ";
					connexion.MySqlCommande.CommandText += "where 1 = 1 ";
				}
				// @ref and @noFact are added above only when noReference > 0. A reference search therefore
				// ignores dates, type and delivery filters. It matches the transaction reference,
				// the latest invoice number or the transaction's invoice field.
				if (noReference > 0)
				{
					connexion.MySqlCommande.CommandText += "and (t.reference = @ref or f.numero = @noFact or t.facture = @noFact) ";
				}
				else if (!this.radNonTransfere.Checked)
				{
					// A row is kept when either the transaction date or the latest invoice date
					// falls on or after the cutoff, compared by day only. With dernierMois at 3,
					// the cutoff is the same calendar day three months before now. A zero in the
					// control turns the date filter off.
					if (this.nudDernierMois.Value > decimal.Zero)
					{
						mySqlCommande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now.AddMonths(Convert.ToInt32(this.dernierMois * -1));
						connexion.MySqlCommande.CommandText += "and (date(t.date_transaction) >= date(@date) or date(f.date) >= date(@date)) ";
					}
					if (this.rbSoumission.Checked)
					{
						connexion.MySqlCommande.CommandText += "and t.type_transaction = @soum ";
					}
					else if (this.rbBonVente.Checked)
					{
						connexion.MySqlCommande.CommandText += "and t.type_transaction = @bv ";
					}
					else if (this.rbFacture.Checked)
					{
						connexion.MySqlCommande.CommandText += "and (t.type_transaction = @fact or t.type_transaction = @directe) ";
					}
					// Apostrophes become spaces before the text is split on spaces, so "l'Est
					// Nord" yields l, Est and Nord. Each word becomes @livreA0, @livreA1 and so
					// on, holding %word%. A row matches when all words appear in the joined
					// ship-to lines, or all appear in commande_client.
					if (!string.IsNullOrWhiteSpace(this.txtLivreA.Text))
					{
						connexion.MySqlCommande.CommandText += "and ((1=1 ";
						string texteLivreA = this.txtLivreA.Text.Trim();
						if (texteLivreA.Contains(@"'"))
							texteLivreA = texteLivreA.Replace('\'', ' ');
						string[] motsLivreA = texteLivreA.Trim().Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
						for (int i = 0; i < motsLivreA.Length; i++)
						{
							mySqlCommande.Parameters.Add(string.Concat("@livreA", i.ToString()), MySqlDbType.String).Value = string.Concat("%", motsLivreA[i], "%");
							connexion.MySqlCommande.CommandText = string.Concat(connexion.MySqlCommande.CommandText, "and concat(ifnull(expedie_a1, ''), ' ', ifnull(expedie_a2, ''), ' ', ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')) like @livreA", i.ToString(), " ");
						}
						// The second group reuses the same @livreA parameters, so each alternative
						// needs every word, not just one of them.
						connexion.MySqlCommande.CommandText += ") or (1=1 ";
						for (int i = 0; i < motsLivreA.Length; i++)
						{
							connexion.MySqlCommande.CommandText = string.Concat(connexion.MySqlCommande.CommandText, "and t.commande_client like @livreA", i.ToString(), " ");
						}
						connexion.MySqlCommande.CommandText += ")) ";
					}
					
				}
				// Grouping by transaction collapses the detail join into one row per transaction.
				// The order by and limit follow the last select without parentheses, so they apply
				// to the whole union. Service calls (Type 0) come first, then newest dates and
				// highest references, capped at 250 rows.
				connexion.MySqlCommande.CommandText += "group by t.idtransactions order by Type asc, DateTransac desc, Reference desc limit 250;";
				// The connection opens only after the command text and every parameter are in
				// place.
				mySqlCommande.Connection.Open();
				MySqlDataReader mySqlDataReader = mySqlCommande.ExecuteReader();

				List<RENSATIX.Entites.Transaction> transactions = new List<RENSATIX.Entites.Transaction>();
			    while (mySqlDataReader.Read())
			    {
			      // Column 14 is t.iddivision. The service-call select returns null there.
			      int? idDivisionLigne = null;
			      if (!mySqlDataReader.IsDBNull(14))
			      {
			        idDivisionLigne = new int?(mySqlDataReader.GetInt32(14));
			      }

			      {
			        // With billing per division, a row whose division is set but absent from the
			        // counter user's list is skipped. Rows with a null division, including every
			        // service-call row, pass this test.
			        if (parametre.FacturationParDivision && idDivisionLigne.HasValue && !lstDivisionsParUsager.Exists((RENSATIX.Entites.Usager.Division d) => {
			          int idDivision = d.IdDivision;
			          int? idDivisionCherchee = idDivisionLigne;
			          return (idDivision != idDivisionCherchee.GetValueOrDefault() ? false : idDivisionCherchee.HasValue);
			        }))
			        {
			        }
			        else
			        {
			          string noFacture = null;
			          if (!mySqlDataReader.IsDBNull(3))
			          {
			            noFacture = mySqlDataReader.GetString(3);
			          }
			          DateTime? dateFacture = null;
			          if (!mySqlDataReader.IsDBNull(4))
			          {
			            dateFacture = new DateTime?(mySqlDataReader.GetDateTime(4));
			          }
			          decimal? sousTotal = null;
			          if (!mySqlDataReader.IsDBNull(7))
			          {
			            sousTotal = new decimal?(mySqlDataReader.GetDecimal(7));
			          }
			          string livreA = null;
			          if (!mySqlDataReader.IsDBNull(9))
			          {
			            livreA = mySqlDataReader.GetString(9);
			          }
			          string noAcomba = null;
			          if (!mySqlDataReader.IsDBNull(11))
			          {
			            noAcomba = mySqlDataReader.GetString(11);
			          }
			          bool inscritGL = false;
			          if (!mySqlDataReader.IsDBNull(13))
			          {
			            // The GL flag is read as a 16-bit integer, and any non-zero value becomes
			            // true.
			            inscritGL = Convert.ToBoolean(mySqlDataReader.GetInt16(13));
			          }
			          // Column 8 falls back to 6 for service calls with no transaction. Columns 0,
			          // 1, 2, 5, 6, 10, 12 and 19 are read without null checks, so the query
			          // must never return null there.
			          RENSATIX.Entites.Transaction transaction = new RENSATIX.Entites.Transaction(mySqlDataReader.GetInt32(0), mySqlDataReader.GetInt32(1), mySqlDataReader.GetDateTime(2), noFacture, dateFacture, mySqlDataReader.GetString(5), mySqlDataReader.GetString(6), sousTotal, (RENSATIX.Entites.Transaction.TypeDeTransaction)mySqlDataReader.GetInt16(8), livreA, mySqlDataReader.GetInt32(10), noAcomba, (RENSATIX.Entites.Transaction.TypeRecherche)mySqlDataReader.GetInt16(12), inscritGL, idDivisionLigne)
			          {
			            DateRequise = (!mySqlDataReader.IsDBNull(15) ? new DateTime?(mySqlDataReader.GetDateTime(15)) : null),
			            Avisera = !mySqlDataReader.IsDBNull(16) && Convert.ToBoolean(mySqlDataReader.GetInt16(16))
			          };
			          if (!mySqlDataReader.IsDBNull(17))
			          {
			            transaction.CommandeClient = mySqlDataReader.GetString(17);
			          }
			          if (!mySqlDataReader.IsDBNull(18))
			          {
			             transaction.SousTotalTaxable = new decimal?(mySqlDataReader.GetDecimal(18));
			          }

			          transaction.IdClient = mySqlDataReader.GetInt32(19);
			          transactions.Add(transaction);
			        }
			      }
			    }
			    mySqlDataReader.Dispose();
			    // A reference search with exactly one hit opens that transaction directly. Zero or
			    // several hits, and every other kind of search, fill the list instead.
			    if (noReference > 0 && transactions.Count == 1)
			    {
			      // The connection is closed and the parameters cleared before the modal PIN
			      // dialog, so the connection is not open while the dialog waits.
			      mySqlCommande.Connection.Close();
			      mySqlCommande.Parameters.Clear();
			      frmSaisirNip frmSaisirNip = new frmSaisirNip("");
			      frmSaisirNip.ShowDialog();
			      // Closing the PIN dialog without a user stops here and leaves the list form
			      // untouched.
			      if (frmSaisirNip.UsagerSelectionne == null)
			      {
			        return;
			      }
			      // The PIN's user needs either the Facturation or the FactureDirecte permission;
			      // one of the two is enough.
			      if (!frmSaisirNip.UsagerSelectionne.Permissions.Facturation && !frmSaisirNip.UsagerSelectionne.Permissions.FactureDirecte)
			      {
			        string message;
			        if (!Langue.IsAnglais())
			        {
			          message = "Accès refusé";
			        }
			        else
			        {
			          message = "Access denied";
			        }
			        MessageBox.Show(message, "Attention");
			        return;
			      }
			      // This user is stored in Auth.Usager, which is set separately from
			      // Auth.UsagerComptoir, the user behind the division list. The search panel and
			      // list are then hidden, and the transaction opens as an MDI child.
			      Auth.Usager = frmSaisirNip.UsagerSelectionne;
			      this.pnlTransaction.Visible = false;
			      this.frmLstTransac.Hide();
			      frmTransaction2 frmTransaction2 = new frmTransaction2(transactions[0].IdTransaction)
			      {
			        MdiParent = this
			      };
			      frmTransaction2.Show();
			    }
			    else
			    {
			      // Client exemptions are read through the same command while its connection is
			      // still open, before it is closed. They are passed with the rows to
			      // ConstruireTableau.
			      List<RENSATIX.Comptabilite.Client.Exemption> lstExemption = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLstExemption(mySqlCommande);
			      mySqlCommande.Connection.Close();
			      mySqlCommande.Parameters.Clear();
			      this.frmLstTransac.ConstruireTableau(transactions, lstExemption);
			      this.frmLstTransac.Show();
			      this.frmLstTransac.BringToFront();
			    }
			  
				this.Cursor = Cursors.Default;
			  }
			}
		}

		/// <summary>
		/// Returns the search to its starting state: text fields and name labels empty, months back
		/// to the default, rbBonVente checked and the list emptied. The default comes from
		/// Singleton.GetInstance.Parametre rather than from GetDernierMoisParDefault as in
		/// Chargement.
		/// </summary>
		public void ReinitialiserRecherche()
		{
			this.qitmClient.InputBox.ResetText();
			this.txtNumeroClient.ResetText();
			this.lblNomClient.ResetText();
			this.lblNomVendeur.ResetText();
			this.txtVendeur.ResetText();
			this.txtNoRef.ResetText();
			this.txtLivreA.ResetText();
			this.chargementInitial = true;
			this.nudDernierMois.Value = RENSATIX.Entites.Singleton.GetInstance.Parametre.DernierMoisParDefault;
			this.dernierMois = RENSATIX.Entites.Singleton.GetInstance.Parametre.DernierMoisParDefault;
			this.chargementInitial = false;
			this.clientEnCours = null;
			this.vendeurEnCours = null;
			this.rbBonVente.Checked = true;
			this.reference = "0";
			this.frmLstTransac.ClearRows();
		}

		/// <summary>
		/// Labels first get their text from RENSATIX.Strings.en_CA.Menu, whatever the language.
		/// When Langue.IsAnglais() is true, literal English texts then replace more labels and menu
		/// titles, and rbFacture moves to (249, 5).
		/// </summary>
		private void ChargerTraductions()
		{
			this.label7.Text = RENSATIX.Strings.en_CA.Menu.AppelService;
			this.label4.Text = RENSATIX.Strings.en_CA.Menu.FactureTransfere;
			this.label6.Text = RENSATIX.Strings.en_CA.Menu.EntierementPaye;
			this.label3.Text = RENSATIX.Strings.en_CA.Menu.ReferenceNo;
			this.label1.Text = RENSATIX.Strings.en_CA.Menu.Vendeur;
			this.lblCompteAchat.Text = RENSATIX.Strings.en_CA.Menu.Client;
			this.label5.Text = RENSATIX.Strings.en_CA.Menu.DerniersMois;
			this.label2.Text = RENSATIX.Strings.en_CA.Menu.AfficherLes;
			this.qitmGestionLocalisation.Title = RENSATIX.Strings.en_CA.Menu.GestionLocalisations;
			if (Langue.IsAnglais())
			{
				this.label8.Text = "Del. to / Cust. Order";
				this.rbBonVente.Text = "Purch. agreement";
				this.rbFacture.Location = new Point(249, 5);
				this.lblDerniereRef.Text = "Last reference";
				((QCompositeMenuItem)this.qitmLivraisonNonSorti).Title = "Shipping dashboard";
				this.qitmRetourMarchandises.Title = "Return of merchandise to warehouse";
				this.qitmReception.Title = "Reception";
				this.qitmRecherche.Title = "Consultation of inventory";
				this.qitmParametre.Title = "System settings";
				this.qmiManuel.Title = "Support && Training";
				this.qmiLicenceActives.Title = "Active licenses";
				this.qmiEntenteServiceRensatix.Title = "Service Agreement";
				((QCompositeMenuItem)this.qitmPaiementsClients).Title = "Payments";
				((QCompositeMenuItem)this.qitmListeTransferts).Title = "Transfer dashboard";
				this.qitmTableauActivites.Title = "Activities dashboard";
				this.qitmHoraireWeb.Title = "Web schedule";
			}
		}



		/// <summary>
		/// Clears only the client input, the client name label and the held client. The seller, the
		/// reference, the filters and the listed rows stay as they are.
		/// </summary>
		public void ReinitialiserClient()
		{
			this.qitmClient.InputBox.ResetText();
			this.txtNumeroClient.ResetText();
			this.lblNomClient.ResetText();
			this.clientEnCours = null;
		}
	}
}
