/*
 * Copies reference data and customers from the Acomba company file into the application's MySQL
 * database, one category at a time, as chosen by the form's checkboxes. The import button logs
 * into Acomba and then runs each selected category in a fixed order. Each category reads its
 * Acomba records, looks up the matching local row by a natural key (number, abbreviation or name),
 * and inserts it when no match exists or updates it otherwise. Client import uses the form's
 * single shared MySqlCommand and its helper queries rather than entity methods, so the connection
 * is opened once around the whole client loop. Each import drives the same progress bar by setting
 * its Maximum to the record count and its Value to the running index.
 */
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using Class_Data = RENSATIX.Data;
using Rensatix = RENSATIX.Entites;
using CIC = RENSATIX.Strings.en_CA.ParametreImportationAcomba;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
	/// <summary>
	/// Description résumée de frmAcomba.
	/// </summary>
	public partial class frmAcomba : QRibbonForm
	{

		#region Champs

		/// <summary>
		/// One connection and one command are shared by every helper in the Utile region. Each
		/// helper overwrites CommandText and some parameter values before it runs, so a helper's
		/// result depends only on the values it sets itself. Values left over from an earlier call
		/// stay in place until they are overwritten.
		/// </summary>
		private MySqlConnection connection;
		private MySqlCommand commande;

		private QRibbonCaption qRibbonCaption1;
		private QToolBar qToolBar1;
		private QToolItem qitmQuitter;
		private Label autoLabel1;
		private QButton btnImporter;
		private ProgressBar progImportation;
		private CheckBox chkGroupesDeTaxes;
		private CheckBox chkModalitesDePaiement;
		private CheckBox chkFournisseurs;
		private CheckBox chkClients;
		private CheckBox chkImportationModePaiement;
		private CheckBox chkInfoSociete;
		private Label lblImportation;
		private CheckBox chkCategorieProduit;
		private CheckBox chkComptes;
		private System.ComponentModel.IContainer components = null;

		#endregion

		/// <summary>
		/// Builds the form, then prepares the shared command. The connection is only created here;
		/// importerClients and ImporterExemptionTaxes open and close it around their loops.
		/// </summary>
		public frmAcomba()
		{
			// Requis pour la prise en charge du Concepteur Windows Forms
			this.InitializeComponent();

			// Prépare la répétition d'importation.
			connection = new MySqlConnection(Util.GetConnectionString());
			commande = new MySqlCommand();
			commande.Connection = connection;

			// Every named parameter used by the helpers is registered once, with its type, so the
			// helpers only have to assign .Value. A helper that refers to a name not in this list
			// fails when it indexes Parameters.
			commande.Parameters.Add("@idClient", MySqlDbType.Int32);
			commande.Parameters.Add("@numeroClient", MySqlDbType.VarChar);
			commande.Parameters.Add("@nom", MySqlDbType.VarChar);
			commande.Parameters.Add("@prenom", MySqlDbType.VarChar);
			commande.Parameters.Add("@adresse", MySqlDbType.VarChar);
			commande.Parameters.Add("@courriel", MySqlDbType.VarChar);
			commande.Parameters.Add("@actif", MySqlDbType.Int16);
			commande.Parameters.Add("@codepostal", MySqlDbType.VarChar);
			commande.Parameters.Add("@idGrTax", MySqlDbType.Int32);
			commande.Parameters.Add("@idModalite", MySqlDbType.Int32);
			commande.Parameters.Add("@ville", MySqlDbType.VarChar);
			commande.Parameters.Add("@province", MySqlDbType.Int32);
			commande.Parameters.Add("@typeVente", MySqlDbType.Int32);
			commande.Parameters.Add("@idCredit", MySqlDbType.Int32);
			commande.Parameters.Add("@limitCredit", MySqlDbType.Decimal);
			commande.Parameters.Add("@cle_tri", MySqlDbType.VarChar);
			commande.Parameters.Add("@pays", MySqlDbType.Int32);
			commande.Parameters.Add("@site_web", MySqlDbType.VarChar);
			commande.Parameters.Add("@vendeur", MySqlDbType.Int32);
			commande.Parameters.Add("@facturerA", MySqlDbType.Int32);
			commande.Parameters.Add("@type", MySqlDbType.Int16);
			commande.Parameters.Add("@abrTax", MySqlDbType.VarChar);
			commande.Parameters.Add("@abrModalite", MySqlDbType.VarChar);
			commande.Parameters.Add("@persModalite", MySqlDbType.Int16);
			commande.Parameters.Add("@typeCredit", MySqlDbType.VarChar);
			commande.Parameters.Add("@idtel", MySqlDbType.Int32);
			commande.Parameters.Add("@type_tel_acomba", MySqlDbType.VarChar);
			commande.Parameters.Add("@numero_tel", MySqlDbType.VarChar);
			commande.Parameters.Add("@poste_tel", MySqlDbType.VarChar);
			commande.Parameters.Add("@type_tel", MySqlDbType.Int16);

			commande.Parameters.Add("@identite", MySqlDbType.Int32);
			commande.Parameters.Add("@langue", MySqlDbType.Int16);
			commande.Parameters.Add("@idRec", MySqlDbType.Int32);
			commande.Parameters.Add("@impFact", MySqlDbType.Int16);

		}

		/// <summary>
		/// Closes the form when the toolbar item is activated.
		/// </summary>
		private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			this.Close();
		}

		#region Importations

		/// <summary>
		/// Importe les listes d'objets selon les boolean associé.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnImporter_Click(object sender, EventArgs e)
		{
			Boolean vrai = false;
			this.Cursor = Cursors.AppStarting;

			// The developer key and login must be set before any import runs, because every import
			// reads through Class_Data.acombax. The company opened is the one stored in
			// Parametre.SocieteAcomba.
			Class_Data.acombax.DevKey = "VOTRE-CLE-DEVELOPPEUR";
			Class_Data.acombax.Login("supervisor", "VOTRE-MOT-DE-PASSE", new Rensatix.Parametre().SocieteAcomba);
			this.progImportation.Visible = true;

			// The blocks run in this order whatever the order of the checkboxes. Tax groups,
			// payment terms and accounts are written before clients, so clients imported in the
			// same run can resolve those ids through the helper lookups.
			if (this.chkCategorieProduit.Checked)
			{
				this.lblImportation.Text = "Catégories de produits...";
				// The import runs on the UI thread, so Refresh forces the label to repaint before
				// the long call blocks message processing.
				this.Refresh();
				vrai = ImporterCategorieProduit();
			}

            if (this.chkGroupesDeTaxes.Checked)
			{
				this.lblImportation.Text = "Groupes de taxes...";
				this.Refresh();
				vrai = importerGroupesDeTaxes();
			}

			if (this.chkModalitesDePaiement.Checked)
			{
				this.lblImportation.Text = "Modalités de paiement...";
				this.Refresh();
				vrai = importerModalitesDePaiement();
			}

			if (this.chkImportationModePaiement.Checked)
			{
				this.lblImportation.Text = "Modes de paiement...";
				this.Refresh();
				vrai = importerModePaiement();
			}

			if (this.chkComptes.Checked)
			{
				this.lblImportation.Text = "Comptes...";
				this.Refresh();
				vrai = ImporterComptes();
			}

            if (this.chkClients.Checked)
			{
				this.lblImportation.Text = "Clients...";
				this.Refresh();
				vrai = importerClients();
			}

			if (this.chkFournisseurs.Checked)
			{
				this.lblImportation.Text = "Fournisseurs...";
				this.Refresh();

				vrai = importerFournisseurs();
			}

            if (this.chkInfoSociete.Checked)
			{
				this.lblImportation.Text = "Info Société...";
				this.Refresh();
				vrai = ImporterInfoSociete();
			}

			// Restores the cursor and hides the bar once every selected import has returned,
			// whether each one reported true or false.
			this.Cursor = Cursors.Default;
			this.progImportation.Visible = false;
			this.lblImportation.Text = "Terminé";
		}

		/// <summary>
		/// Upserts Acomba tax groups by abbreviation, then upserts each group's lines and the
		/// standalone taxes they reference, and finally asks the user to order the taxes of every
		/// group. It returns false only when Acomba has no tax groups.
		/// </summary>
		private Boolean importerGroupesDeTaxes()
		{
			QueryParameters<TaxGroup> Qp = new QueryParameters<TaxGroup>();
			Qp.AddInclude(x => x.TaxGroupLines);
			// On charge les groupes de taxes d'Acomba.
			List<TaxGroup> ltaxgroup = Class_Data.acombax.Read<TaxGroup>(Qp).ToList();
			// With no groups, the method returns before touching the progress bar.
			if (ltaxgroup.Count == 0) return false;

			// Rapidité est importante.
			int longueur = ltaxgroup.Count;
			// Step is the count divided by 100 in integer arithmetic. For example, 250 groups give
			// a step of 2, and fewer than 100 give 0.
			int pourcentage = longueur / 100;
			int avant = 0;

			// Il y a quelques modification à apporter à la bar de progression
			this.progImportation.Maximum = longueur;
			this.progImportation.Step = pourcentage;
			// The designer sets Minimum to 1, so 1 is the lowest valid Value. During the loop,
			// Value then follows avant from 1 up to the count.
			this.progImportation.Value = 1;

			this.lblImportation.Text = "Groupes de taxes...";

			// On parcourt le tableau de section MySql
			foreach (TaxGroup taxGroup in ltaxgroup)
			{
				avant++;
				// The Acomba group Number is used as the local abbreviation. A missing group
				// starts as id 0, and that id decides between insert and update below.
				Rensatix.GroupTaxes groupeTaxe = Rensatix.GroupTaxes.GetGrTaxParAbreviation(taxGroup.Number);
				if (groupeTaxe == null) groupeTaxe = new Rensatix.GroupTaxes(0);

				groupeTaxe.Abreviation = taxGroup.Number;
				// French description first, then English, then empty, so Description is never
				// null.
				groupeTaxe.Description = taxGroup.Description_0 ?? taxGroup.Description_1 ?? string.Empty;

				// After Insert, AttribuerIdApresCreation gives the group its new id. The lines
				// below need that id, both for lookup and as the foreign key of new lines; without
				// it, new lines would be created under id 0.
				if (groupeTaxe.IdGroupTaxes == 0)
				{
					groupeTaxe.Insert();
					groupeTaxe.AttribuerIdApresCreation();
				}
				else groupeTaxe.Update();

				//
				// Taxes
				//
				groupeTaxe.LstTaxes = new List<Rensatix.GroupTaxes.GroupeTaxeTaxe>();
				List<TaxGroupLine> ltaxg = new List<TaxGroupLine>();
				// The includes load the whole navigation chain that the loop reads:
				// TaxCalculation.TaxRate.Tax and both control accounts with their Account.
				QueryParameters<TaxGroupLine> qp = new QueryParameters<TaxGroupLine>();
				qp.AddInclude(x => x.ClaimableControlAccount);
				qp.AddInclude(x => x.ClaimableControlAccount.Account);
				qp.AddInclude(x => x.CollectedControlAccount);
				qp.AddInclude(x => x.CollectedControlAccount.Account);
				qp.AddInclude(x => x.TaxCalculation);
				qp.AddInclude(x => x.TaxCalculation.TaxRate);
				qp.AddInclude(x => x.TaxCalculation.TaxRate.Tax);
				// Only the lines of the current Acomba group are read, so each group triggers one
				// Acomba query.
				qp.AddWhere(x => x.TaxGroupId == taxGroup.Id);
				ltaxg = Class_Data.acombax.Read<TaxGroupLine>(qp).ToList();

				for (int i = 0; i < ltaxg.Count; i++)
				{
					// A line is matched by tax number within this group. The same tax number in
					// another group is a separate row.
					Rensatix.GroupTaxes.GroupeTaxeTaxe groupeTaxeTaxe = Rensatix.GroupTaxes.GroupeTaxeTaxe.GetTaxeParNumEtIdGroupTaxe(ltaxg[i].TaxCalculation.TaxRate.Tax.Number, groupeTaxe.IdGroupTaxes);
					if (groupeTaxeTaxe == null)
						groupeTaxeTaxe = new Rensatix.GroupTaxes.GroupeTaxeTaxe(0, groupeTaxe.IdGroupTaxes, ltaxg[i].TaxCalculation.TaxRate.Tax.Number);

					groupeTaxeTaxe.Description = ltaxg[i].TaxCalculation.TaxRate.Tax.Description_0;
					groupeTaxeTaxe.EstTaxable = ltaxg[i].TaxCalculation.IsTaxable;
					// Acomba stores the rate as a percentage. Dividing by 100 and rounding to 5
					// decimals turns 9.975 into 0.09975.
					groupeTaxeTaxe.TaxeRate = (Double)Math.Round(Convert.ToDecimal(ltaxg[i].TaxCalculation.TaxRate.Rate) / 100, 5);
					// Vente receives the collected (sales) control account number, and Achat
					// receives the claimable (purchase) one.
					groupeTaxeTaxe.Vente = ltaxg[i].CollectedControlAccount.Account.Number;
					groupeTaxeTaxe.Achat = ltaxg[i].ClaimableControlAccount.Account.Number;

					if (groupeTaxeTaxe.Description == null) groupeTaxeTaxe.Description = string.Empty;

					if (groupeTaxeTaxe.IdGroupTaxesDetail == 0)
					{
						groupeTaxeTaxe.Insert();
						groupeTaxeTaxe.AttribuerIdApresCreation();
					}
					else groupeTaxeTaxe.Update();

					groupeTaxe.LstTaxes.Add(groupeTaxeTaxe);

					// The standalone Taxe is keyed on the tax number alone, so it is shared by
					// every group that uses the tax. Each time the tax is seen again, its
					// description, abbreviation and rate are overwritten with the latest values
					// read.
					Rensatix.GroupTaxes.Taxe taxe = Rensatix.GroupTaxes.Taxe.GetTaxeParNumero(ltaxg[i].TaxCalculation.TaxRate.Tax.Number);
					if (taxe == null)
					{
						taxe = new Rensatix.GroupTaxes.Taxe(0, ltaxg[i].TaxCalculation.TaxRate.Tax.Number, ltaxg[i].TaxCalculation.TaxRate.Tax.Description_0,
							ltaxg[i].TaxCalculation.TaxRate.Tax.Abbreviation_0, Math.Round(Convert.ToDecimal(ltaxg[i].TaxCalculation.TaxRate.Rate) / 100, 5));
						taxe.Insert();
					}
					else
					{
						taxe.Description = ltaxg[i].TaxCalculation.TaxRate.Tax.Description_0;
						taxe.Abreviation = ltaxg[i].TaxCalculation.TaxRate.Tax.Abbreviation_0;
						taxe.TaxRate = Math.Round(Convert.ToDecimal(ltaxg[i].TaxCalculation.TaxRate.Rate) / 100, 5);
						taxe.Update();

					}
				}

				//
				// Importation terminé.
				//
				this.progImportation.Value = avant;
			}
			// After all groups are written, one modal dialog opens for each group returned by
			// GetLstGroupesTaxes. Each dialog blocks until it is closed, so this step runs once
			// per group, including groups that were not part of this import.
			foreach (var grTax in Rensatix.GroupTaxes.GetLstGroupesTaxes())
			{
				frmDeterminerOrdreTaxe frm = new frmDeterminerOrdreTaxe(grTax);
				frm.ShowDialog();
			}
			return true;

		}

        /// <summary>
        /// Upserts supplier payment terms (AP) and customer payment terms (AR) into one local
        /// table, using the person type to tell them apart. It returns false only when both lists
        /// are empty.
        /// </summary>
        private Boolean importerModalitesDePaiement()
        {
            QueryParameters<WELMEVEX.Acomba.PocoContext.APPaymentTerm> QpA = new QueryParameters<WELMEVEX.Acomba.PocoContext.APPaymentTerm>();
            QpA.AddInclude(x => x.PaymentTermsParam);
            List<WELMEVEX.Acomba.PocoContext.APPaymentTerm> lMPAcomba = Class_Data.acombax.Read<WELMEVEX.Acomba.PocoContext.APPaymentTerm>(QpA).ToList();
            QueryParameters<WELMEVEX.Acomba.PocoContext.ARPaymentTerm> QpR = new QueryParameters<WELMEVEX.Acomba.PocoContext.ARPaymentTerm>();
            QpR.AddInclude(x => x.PaymentTermsParam);
            List<WELMEVEX.Acomba.PocoContext.ARPaymentTerm> lMRAcomba = Class_Data.acombax.Read<ARPaymentTerm>(QpR).ToList();
            // Both loops advance the same avant counter, so Maximum is the combined count. For
            // example, 3 AP terms and 5 AR terms give a Maximum of 8.
            int longueur = lMPAcomba.Count + lMRAcomba.Count;

            if (longueur == 0) return false;

            // Rapidité est importante.
            int pourcentage = longueur / 100;
            int avant = 0;

            // Il y a quelques modification à apporter à la bar de progression
            this.progImportation.Maximum = longueur;
            this.progImportation.Step = pourcentage;
            this.progImportation.Value = 1;

            foreach (WELMEVEX.Acomba.PocoContext.APPaymentTerm mp in lMPAcomba)
            {
                avant++;

                // A term is matched by number and by person type, so the same number can exist
                // once for suppliers and once for clients without collision.
                Rensatix.ModalitePaiement modalitePaiement = Rensatix.ModalitePaiement.GetModaliteParNum(mp.Number,Rensatix.ModalitePaiement.Personne.fournisseur);
                if (modalitePaiement == null) modalitePaiement = new Rensatix.ModalitePaiement(0);

                modalitePaiement.Description = mp.Description_0 ?? mp.Description_1 ?? string.Empty;
                // The cast to float happens before the division, so the division is in floating
                // point. A discount of 2 becomes 0.02.
                modalitePaiement.Escompte = (float)mp.PaymentTermsParam.Discount /100;
                // Optional Acomba values that are missing become 0 rather than null in the local
                // row.
                modalitePaiement.FinMoisDateEscompte = mp.PaymentTermsParam.EndOfMonthDateDiscount != null ? mp.PaymentTermsParam.EndOfMonthDateDiscount.Value : 0F;
                modalitePaiement.Modalite = mp.Number;
                modalitePaiement.MoisSuivantDateEscompte = mp.PaymentTermsParam.NextMonthDateDiscount != null ? mp.PaymentTermsParam.NextMonthDateDiscount.Value : 0F;
                modalitePaiement.NbrJourEscompte = mp.PaymentTermsParam.NumberOfDaysDiscount != null ? mp.PaymentTermsParam.NumberOfDaysDiscount.Value : 0F;
                modalitePaiement.Type = mp.PaymentTermsParam.Type;
                modalitePaiement.TypeDePersonne = Rensatix.ModalitePaiement.Personne.fournisseur;

                if (modalitePaiement.IdModalitePaiement == 0) modalitePaiement.Insert();
                else modalitePaiement.Update();

                // 
                // Terminé
                //
                this.progImportation.Value = avant;
            }
            // Second pass: customer terms. The progress continues from where the supplier pass
            // stopped.
            foreach (WELMEVEX.Acomba.PocoContext.ARPaymentTerm mr in lMRAcomba)
            {
                avant++;

                Rensatix.ModalitePaiement modalitePaiement = Rensatix.ModalitePaiement.GetModaliteParNum(mr.Number, Rensatix.ModalitePaiement.Personne.client);
                if (modalitePaiement == null) modalitePaiement = new Rensatix.ModalitePaiement(0);

                // Unlike the supplier pass, there is no fallback to Description_1 here; a missing
                // French description becomes empty.
                modalitePaiement.Description = mr.Description_0 ?? string.Empty;
                modalitePaiement.Escompte = (float)mr.PaymentTermsParam.Discount / 100;
                modalitePaiement.FinMoisDateEscompte = mr.PaymentTermsParam.EndOfMonthDateDiscount != null ? mr.PaymentTermsParam.EndOfMonthDateDiscount.Value : 0F;
                modalitePaiement.Modalite = mr.Number;
                modalitePaiement.MoisSuivantDateEscompte = mr.PaymentTermsParam.NextMonthDateDiscount != null ? mr.PaymentTermsParam.NextMonthDateDiscount.Value : 0F;
                modalitePaiement.NbrJourEscompte = mr.PaymentTermsParam.NumberOfDaysDiscount != null ? mr.PaymentTermsParam.NumberOfDaysDiscount.Value : 0F;
                modalitePaiement.Type = mr.PaymentTermsParam.Type;
                modalitePaiement.TypeDePersonne = Rensatix.ModalitePaiement.Personne.client;

                if (modalitePaiement.IdModalitePaiement == 0) modalitePaiement.Insert();
                else modalitePaiement.Update();

                // 
                // Terminé
                //
                this.progImportation.Value = avant;
            }

            return true;
        }

        /// <summary>
        /// Upserts each Acomba customer into client_s through the shared command, then adds its
        /// notes, phones, contacts and tax exemptions. Notes, contacts and exemptions are only
        /// inserted when they do not already exist.
        /// </summary>
        private Boolean importerClients()
        {
            //
            // Tous les entités
            //
            List<Comptabilite.Province> lstProv = Rensatix.Singleton.GetInstance.GetDatabase.GetProvince.GetLstProvinces();
            // The reference lists and defaults are loaded once before the loop, so each customer
            // is resolved in memory instead of by a query.
            List<Comptabilite.Pays> lstPays = Rensatix.Singleton.GetInstance.GetDatabase.GetPays.GetLstPays();
            Comptabilite.Pays paysCanada = Rensatix.Singleton.GetInstance.GetDatabase.GetPays.GetPaysParIsoCode("CA");
            Comptabilite.Province provinceQc = Rensatix.Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParNom("Quebec", paysCanada.IdPays);
            List<Comptabilite.Taxe> lstTaxe = Rensatix.Singleton.GetInstance.GetDatabase.GetTaxe.GetLstTaxe();

            //
            // Exemption de taxes
            //
            QueryParameters<WELMEVEX.Acomba.PocoContext.Tax> qpTaxe = new QueryParameters<WELMEVEX.Acomba.PocoContext.Tax>();
            // All Acomba taxes are loaded so that each exemption's TaxId can be turned into a tax
            // number at the end of the loop.
            List<WELMEVEX.Acomba.PocoContext.Tax> lstTaxeAcomba = Class_Data.acombax.Read<WELMEVEX.Acomba.PocoContext.Tax>(qpTaxe).ToList();

            //
            // Clients acomba
            //
            List<WELMEVEX.Acomba.PocoContext.Customer> lCustomerAcomba = GetClientsToutAcomba();

            int longueur = lCustomerAcomba.Count;
            int pourcentage = longueur / 100;
            int avant = 0;

            // Il y a quelques modification à apporter à la bar de progression
            this.progImportation.Maximum = longueur;
            this.progImportation.Step = pourcentage;
            this.progImportation.Value = 1;

            // The connection must be open before the loop, because every helper call below
            // executes on it. It is closed only after the last customer.
            commande.Connection.Open();
            foreach (WELMEVEX.Acomba.PocoContext.Customer ceClient in lCustomerAcomba)
            {
                avant++;

                //
                // Insertion Client individuel
                //
                Int32 idClient = GetClientParNumero(ceClient.Number);

                // An idClient of 0 means no local row has this customer number, which makes the
                // customer an insert at the save step.
                Comptabilite.Client client = new Comptabilite.Client(idClient, ceClient.Number);
                client.Nom = ceClient.Contact.Name ?? "";
                // The first name is taken only when Acomba has one. Otherwise it is set to empty a
                // few lines below.
                if (ceClient.Contact.FirstNameCareOf != null) client.Prenom = ceClient.Contact.FirstNameCareOf;
                client.CleTri = ceClient.SortKey;

                if (client.Prenom == null) client.Prenom = string.Empty;
                client.Adresse = string.Empty;
                client.Courriel = string.Empty;
                client.CodePostal = string.Empty;
                client.Ville = string.Empty;
                client.Actif = ceClient.IsActive;
                if (ceClient.Contact.IsIndividual) client.TypeDeClient = Comptabilite.Client.TypeClient.particulier;
                else client.TypeDeClient = Comptabilite.Client.TypeClient.compagnie;

                // Only the first address is used. Without any address, the street, postal code and
                // city stay empty, and the province and country keep whatever values the Client
                // constructor gave them.
                if (ceClient.Contact.Addresses != null)
                {
                    if (ceClient.Contact.Addresses.Count > 0)
                    {
                        client.Adresse = ceClient.Contact.Addresses[0].StreetAddress;
                        client.CodePostal = ceClient.Contact.Addresses[0].ZipCode;
                        client.Ville = ceClient.Contact.Addresses[0].City;
                        // When a region is present, it is matched against the English province
                        // name using either Acomba name. An unmatched region leaves IdProvince
                        // unchanged. When the address has no region at all, Quebec is used.
                        if (ceClient.Contact.Addresses[0].Region != null)
                        {
                            Comptabilite.Province province = lstProv.Find(p => p.NomAn == ceClient.Contact.Addresses[0].Region.Name_0
                                || p.NomAn == ceClient.Contact.Addresses[0].Region.Name_1);
                            if (province != null) client.IdProvince = province.IdProvince;
                        }
                        else client.IdProvince = provinceQc.IdProvince;

                        // The country is matched by ISO code. An unmatched code leaves IdPays
                        // unchanged, and a missing country falls back to Canada.
                        if (ceClient.Contact.Addresses[0].Country != null)
                        {
                            Comptabilite.Pays pays = lstPays.Find(p => p.IsoCode == ceClient.Contact.Addresses[0].Country.ISOCode);
                            if (pays != null) client.IdPays = pays.IdPays;
                        }
                        else client.IdPays = paysCanada.IdPays;
                    }
                }

                // The address values copied from Acomba may be null, so they are normalized to
                // empty before saving.
                if (client.Adresse == null) client.Adresse = string.Empty;
                if (client.CodePostal == null) client.CodePostal = string.Empty;
                if (client.Ville == null) client.Ville = string.Empty;

                if (client.CleTri == null) client.CleTri = string.Empty;

                // The sales rep is mapped to a local user by salesperson number. When no user
                // matches, IdVendeur is left untouched.
                if (ceClient.SalesRep != null)
                {
                    Rensatix.Usager vendeur = Rensatix.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParNumeroVendeur(ceClient.SalesRep.Number);
                    if (vendeur != null) client.IdVendeur = vendeur.Id;
                }

                if (ceClient.Contact.Emails != null)
                {
                    if (ceClient.Contact.Emails.Count > 0)
                    {
                        client.Courriel = ceClient.Contact.Emails[0].Address;
                    }
                }

                client.SiteWeb = ceClient.Contact.WebSite;


                if (client.SiteWeb == null) client.SiteWeb = string.Empty;
                // The tax group is resolved by abbreviation through the shared command. An
                // abbreviation with no local match yields 0, not null.
                if (ceClient.TaxGroup != null) client.IdTaxeGroupe = GetIdGroupTaxParAbreviation(ceClient.TaxGroup.Number);
                else client.IdTaxeGroupe = null;
                if (ceClient.ARPaymentTerm != null) client.IdTermePaiement = GetIdModaliteParNo(ceClient.ARPaymentTerm.Number, Rensatix.ModalitePaiement.Personne.client);
                else client.IdTermePaiement = null;

                // Without a credit line, the credit row of type 030_UNLIMITED is used and
                // LimiteCredit keeps its constructor value.
                if (ceClient.CreditLine != null)
                {
                    client.IdCredit = GetIdCreditParType(ceClient.CreditLine.Type);
                    client.LimiteCredit = ceClient.CreditLine.Limit;
                }
                else client.IdCredit = GetIdCreditParType("030_UNLIMITED");

                // The bill-to customer must already have a local row to resolve; otherwise its id
                // comes back as 0.
                if (ceClient.BillToCustomer != null) client.IdFacturerA = GetIdClientParNum(ceClient.BillToCustomer.Number);
                else client.IdFacturerA = null;

                //
                // Langue du client
                //
                if (ceClient.Contact.LanguageId == "EN-CA") client.LangueDuClient = Rensatix.Parametre.Langue.anglais;
                else client.LangueDuClient = Rensatix.Parametre.Langue.francais;

                // Insert writes the generated id back into client.IdClient. Notes, phones,
                // contacts and exemptions below depend on that id for a new customer.
                if (client.IdClient == 0) InsertClient(client);
                else UpdateClient(client);

                //
                // Notes Clients
                //
                if (ceClient.NoteSet != null && ceClient.NoteSet.Notes != null)
                {
                    // A note without a date gets the current time. Exist prevents inserting the
                    // same note twice across reruns.
                    foreach (WELMEVEX.Acomba.PocoContext.Note note in ceClient.NoteSet.Notes)
                    {
                        DateTime dateNote = DateTime.Now;
                        if (note.Date != null) dateNote = note.Date.Value;
                        Comptabilite.Client.Note noteSGest = new Comptabilite.Client.Note(0, client.IdClient,
                            0, note.Title, note.Value, dateNote, Comptabilite.Client.Note.Type.note, note.IsDisplayedWhileInvoicing);

                        if (!noteSGest.Exist())
                        {
                            noteSGest.Insert();
                        }
                    }
                }

                //
                // Telephone
                //
                if (ceClient.Contact.Phones != null)
                {
                    // TypeIds other than fax, mobile and pager fall back to an ordinary telephone.
                    foreach (WELMEVEX.Acomba.PocoContext.Phone tel in ceClient.Contact.Phones)
                    {
                        Rensatix.Parametre.TypeTelephone type = Rensatix.Parametre.TypeTelephone.telephone;
                        switch (tel.TypeId)
                        {
                            case "PhoneType.Fax":
                                type = Rensatix.Parametre.TypeTelephone.fax;
                                break;

                            case "PhoneType.Mobile":
                                type = Rensatix.Parametre.TypeTelephone.cellulaire;
                                break;

                            case "PhoneType.Pager":
                                type = Rensatix.Parametre.TypeTelephone.pagette;
                                break;
                        }
                        // An existing phone is found by number and client id only; its type is not
                        // part of the match, so a changed type updates the existing row.
                        int idTel = GetTelParNumEtIdEntiteEtType(tel.Number, client.IdClient);
                        Comptabilite.Client.Telephone telephone = new Comptabilite.Client.Telephone(idTel, client.IdClient,
                            tel.Number, tel.Extension, type);

                        if (telephone.IdTelephone == 0) InsertTel(telephone);
                        else UpdateTel(telephone);

                    }
                }

                // Contacts
                if (ceClient.Contact.TargetRelationships != null && ceClient.Contact.TargetRelationships.Count > 0)
                {
                    // Each relationship's source contact is read from Acomba with a separate query
                    // per relationship.
                    foreach (Relationship relationship in ceClient.Contact.TargetRelationships)
                    {
                        QueryParameters<Contact> qp = new QueryParameters<Contact>();
                        qp.AddWhere(c => c.Id == relationship.SourceContactId);

                        Contact contact = null;

                        // First throws when no contact matches. The exception is swallowed,
                        // leaving contact null, so that relationship is skipped.
                        try
                        { contact = Class_Data.acombax.Read<Contact>(qp).First(); }
                        catch (Exception) { }

                        if (contact == null) continue;

                        string courriel = string.Empty;
                        if (contact.Emails.Count > 0) courriel = contact.Emails.First().Address;

                        // Relationship types other than owner, purchaser and sales representative
                        // map to aucun.
                        Rensatix.Parametre.TypeContact type = Rensatix.Parametre.TypeContact.aucun;
                        switch (relationship.TypeId)
                        {
                            case "RelationshipType.Owner":
                                type = Rensatix.Parametre.TypeContact.proprietaire;
                                break;

                            case "RelationshipType.Purchaser":
                                type = Rensatix.Parametre.TypeContact.achats;
                                break;

                            case "RelationshipType.SalesRepresentative":
                                type = Rensatix.Parametre.TypeContact.ventes;
                                break;
                        }

                        Comptabilite.Client.Contact contactSGest = new Comptabilite.Client.Contact(0, client.IdClient, contact.Name,
                            contact.DefaultPhoneNumber, contact.DefaultPhoneExtension, courriel, type);
                        // Contacts are inserted only when not already present, so reruns do not
                        // duplicate them.
                        if (!contactSGest.Exist())
                        {
                            contactSGest.Insert();
                        }
                    }
                }

                // Exemption de taxes
                foreach (TaxExemption taxExemption in ceClient.TaxExemptions)
                {
                    // An Acomba exemption names a tax by id. That tax's number can match several
                    // local taxes, and each match gets its own exemption row, skipped when it
                    // already exists.
                    Tax tax_acomba = lstTaxeAcomba.Find(t => t.Id == taxExemption.TaxId);
                    List<Comptabilite.Taxe> lTaxeRensatix = lstTaxe.FindAll(t => t.Numero == tax_acomba.Number);
                    foreach (Comptabilite.Taxe taxe in lTaxeRensatix)
                    {
                        Comptabilite.Client.Exemption exemption = new Comptabilite.Client.Exemption(taxe.IdTaxe, client.IdClient, taxExemption.ExemptionNumber);
                        if (!exemption.Exist()) exemption.Insert();
                    }
                }

                // 
                // Terminé
                //
                this.progImportation.Value = avant;
            }
            // Closes the shared connection opened before the loop.
            commande.Connection.Close();


            return true;
        }

		/// <summary>
		/// Upserts Acomba payment modes, matched locally by their French and English names. It
		/// returns true even when Acomba has none.
		/// </summary>
		private Boolean importerModePaiement()
		{
            //
			// Mode de paiement Acomba.
            //
            QueryParameters<PaymentMode> Qp = new QueryParameters<PaymentMode>();
			
            List<PaymentMode> lMPAcomba = Class_Data.acombax.Read<PaymentMode>(Qp).ToList();

			int longueur = lMPAcomba.Count;
			int pourcentage = longueur / 100;
			int avant = 0;

			// Il y a quelques modification à apporter à la bar de progression
			this.progImportation.Maximum = longueur;
			this.progImportation.Step = pourcentage;
			this.progImportation.Value = 1;

			foreach (PaymentMode mp in lMPAcomba)
			{
				avant++;
				// Because matching is by name, renaming a mode in Acomba creates a new local row
				// instead of updating the old one.
				Rensatix.ModePaiement modePaiement = Rensatix.ModePaiement.GetModeDePaiementParDescrip(mp.Name_0, mp.Name_1);
				if (modePaiement == null) modePaiement = new Rensatix.ModePaiement(0);
				
                modePaiement.Type = mp.TypeId;
				modePaiement.DescriptionFr = mp.Name_0;
				if(modePaiement.DescriptionFr == null) modePaiement.DescriptionFr= string.Empty;
				modePaiement.DescriptionAn = mp.Name_1;
				// A whitespace-only English name is stored as empty, not just a null one.
				if(string.IsNullOrWhiteSpace(modePaiement.DescriptionAn)) modePaiement.DescriptionAn = string.Empty;
				
                // Existing modes are saved through Modifier rather than Update.
                if(modePaiement.IdModePaiement == 0) modePaiement.Insert();
				else modePaiement.Modifier();

                // 
                // Terminé
                //
                this.progImportation.Value = avant;
			}

			return true;
		}

		private Boolean ImporterInfoSociete()
		{
			return false;

		}

		/// <summary>
		/// Upserts the Acomba chart of accounts, matched by account number. It returns true even
		/// when the list is empty.
		/// </summary>
		private Boolean ImporterComptes()
		{
			QueryParameters<Account> Qp = new QueryParameters<Account>();

			List<Account> lstAccount = Class_Data.acombax.Read<Account>(Qp).ToList();

			int longueur = lstAccount.Count;
			int pourcentage = longueur / 100;
			int avant = 0;

			// Il y a quelques modification à apporter à la bar de progression
			this.progImportation.Maximum = longueur;
			this.progImportation.Step = pourcentage;
			this.progImportation.Value = 1;

			foreach (Account compte in lstAccount)
			{
				avant++;

				// A new account starts with id 0 and its number, so the id check below selects
				// Insert.
				Rensatix.Compte compteRensatix = Rensatix.Compte.GetCompteParNumero(compte.Number);
				if (compteRensatix == null) compteRensatix = new Rensatix.Compte(0, compte.Number);

				compteRensatix.Categorie = compte.Category;
				// French description first, then English, then empty.
				compteRensatix.Description = compte.Description_0 ?? compte.Description_1 ?? string.Empty;
				compteRensatix.Type = compte.Type;

				if (compteRensatix.Id == 0) compteRensatix.Insert();
				else compteRensatix.Update();

				// 
				// Terminé
				//
				this.progImportation.Value = avant;
			}

			return true;
		}

		/// <summary>
		/// Adds missing tax exemptions for every Acomba customer without rewriting the client rows.
		/// Unlike importerClients, it passes the shared command into the GetDatabase2 taxes and
		/// into Exemption.Exist and Insert, so the connection opened here is the one they use.
		/// </summary>
		private void ImporterExemptionTaxes()
		{
			commande.Connection.Open();

			//
			// Taxes acomba
			//
			QueryParameters<Tax> qpTaxe = new QueryParameters<Tax>();
			List<Tax> lstTaxeAcomba = Class_Data.acombax.Read<Tax>(qpTaxe).ToList();

			//
			// Toutes les taxes de rensatix
			//
			List<Comptabilite.Taxe> lstTaxe = Rensatix.Singleton.GetInstance.GetDatabase2.GetTaxe.GetLstTaxe(commande);

			//
			// Tous les clients
			//
			List<Customer> lCustomerAcomba = GetClientsToutAcomba();

			int longueur = lCustomerAcomba.Count;
			int pourcentage = longueur / 100;
			int avant = 0;

			// Il y a quelques modification à apporter à la bar de progression
			this.progImportation.Maximum = longueur;
			this.progImportation.Step = pourcentage;
			this.progImportation.Value = 1;

			foreach (Customer ceClient in lCustomerAcomba)
			{
				avant++;
				// Progress is updated before the skip below, so customers without exemptions still
				// advance the bar.
				this.progImportation.Value = avant;

				// Customers without exemptions cost no MySQL lookup.
				if (ceClient.TaxExemptions.Count <= 0) continue;

				// The local id comes from the customer number. A customer with no local row yields
				// 0, and the exemptions are then written with client id 0.
				Int32 idClient = GetClientParNumero(ceClient.Number);

				Comptabilite.Client client = new Comptabilite.Client(idClient, ceClient.Number);

				// Exemption de taxes
				foreach (TaxExemption taxExemption in ceClient.TaxExemptions)
				{
					Tax tax_acomba = lstTaxeAcomba.Find(t => t.Id == taxExemption.TaxId);
					List<Comptabilite.Taxe> lTaxeRensatix = lstTaxe.FindAll(t => t.Numero == tax_acomba.Number);
					foreach (Comptabilite.Taxe taxe in lTaxeRensatix)
					{
						Comptabilite.Client.Exemption exemption = new Comptabilite.Client.Exemption(taxe.IdTaxe, client.IdClient, taxExemption.ExemptionNumber);
						if (!exemption.Exist(commande)) exemption.Insert(commande);
					}
				}

				commande.Parameters.Add("@numeroClient", MySqlDbType.VarChar);
			}
			commande.Connection.Close();
		}

		/// <summary>
		/// Reads one Acomba customer by number together with its credit line. First throws when the
		/// number matches no customer.
		/// </summary>
		private CreditLine GetCreditLineParClient(String noClient)
		{

			QueryParameters<Customer> qp = new QueryParameters<Customer>();
			qp.AddInclude(x => x.CreditLine);

			qp.AddWhere(x => x.Number == noClient);
			Customer cust = Class_Data.acombax.Read<Customer>(qp).First();

			return cust.CreditLine;
		}

        #endregion
        #region Utile

        /// <summary>
        /// Returns the local idclient for a customer number, or 0 when no row matches.
        /// ExecuteScalar yields null for an empty result, which keeps the default of 0.
        /// </summary>
        private Int32 GetClientParNumero(String num)
		{
			//Client rensatix ?
			commande.CommandText = "SELECT idclient FROM client_s WHERE Numero = @numeroClient;";
			commande.Parameters["@numeroClient"].Value = num;
			Int32 idClient = 0;

			// On verifie si le client existe dans rensatix.
			object res = commande.ExecuteScalar();
			if (res != null) idClient = (Int32)res;

			return idClient;
		}

        //
        // Groupe de taxes
        //
		private Int32 GetIdGroupTaxParAbreviation(String abr)
		{
			// Returns the local tax group id for an abbreviation, or 0 when none matches. The
			// comparison uses LIKE.
			commande.Parameters["@abrTax"].Value = abr;
			commande.CommandText = "select idgroupetaxes from groupetaxes where abreviation like @abrTax;";
			Int32 result = 0;

			object res = commande.ExecuteScalar();
			if (res != null) result = (Int32)res;

			return result;

		}

        //
        // Modalité de paiements
        //
		private Int32 GetIdModaliteParNo(String no, Rensatix.ModalitePaiement.Personne pers)
		{
			// The person type is passed as its integer value, so supplier and client terms with
			// the same number resolve separately. With limit 1, only the first matching row is
			// returned.
			commande.Parameters["@abrModalite"].Value = no;
			commande.Parameters["@persModalite"].Value = (Int32)pers;
			commande.CommandText = "select idmodalitepaiement from modalitepaiement where modalite like @abrModalite and personne = @persModalite limit 1;";
			Int32 result = 0;

			object res = commande.ExecuteScalar();
			if (res != null) result = (Int32)res;
			return result;
		}

        //
        // Credit line
        //
		private Int32 GetIdCreditParType(String type)
		{
			// Returns the credit id for a credit type, or 0 when none matches.
			commande.Parameters["@typeCredit"].Value = type;
			commande.CommandText = "select idcredit from credit where type = @typeCredit;";
			Int32 result = 0;

			object res = commande.ExecuteScalar();
			if (res != null) result = (Int32)res;
			return result;
		}

        /// <summary>
        /// Returns the local id for a customer number, or 0 when there is no match. Any execution
        /// error is swallowed and also yields 0.
        /// </summary>
        private Int32 GetIdClientParNum(String numero)
		{
			// This reuses @facturerA, which InsertClient and UpdateClient also set. Those methods
			// assign it again before executing, so the value left here does not carry into them.
			commande.Parameters["@facturerA"].Value = numero;
			commande.CommandText = "select idclient from client_s where numero like @facturerA;";
			Int32 result = 0;

			try
			{
				object res = commande.ExecuteScalar();
				if (res != null) result = (Int32)res;
			}
			catch (Exception)
			{
			}

			return result;
		}

        /// <summary>
        /// Inserts one client_s row from the mapped client and stores the generated id in
        /// client.IdClient for the later note, phone, contact and exemption inserts. It requires
        /// the shared connection to be open.
        /// </summary>
        private void InsertClient(Comptabilite.Client client)
        {
            Rensatix.Parametre GDparam = new Rensatix.Parametre();
            // The stored flag is the inverse of Parametre.ImprimerNoFacture: a true setting writes
            // 0, and a false setting writes 1.
            bool ImprimerNoFacture; //variable renommée pour éviter la confusion avec ImprimerNoFacture qui vient lors de la lecture de Rensatix.
            if (GDparam.ImprimerNoFacture)
                ImprimerNoFacture = false;
            else
                ImprimerNoFacture = true;

            commande.Parameters["@idClient"].Value = client.IdClient;
            commande.Parameters["@numeroClient"].Value = client.Numero;
            commande.Parameters["@cle_tri"].Value = client.CleTri;
            commande.Parameters["@nom"].Value = client.Nom;
            commande.Parameters["@prenom"].Value = client.Prenom;
            commande.Parameters["@adresse"].Value = client.Adresse;
            commande.Parameters["@ville"].Value = client.Ville;
            commande.Parameters["@codepostal"].Value = client.CodePostal;
            commande.Parameters["@pays"].Value = client.IdPays;
            commande.Parameters["@province"].Value = client.IdProvince;
            commande.Parameters["@idGrTax"].Value = client.IdTaxeGroupe;
            commande.Parameters["@idModalite"].Value = client.IdTermePaiement;
            commande.Parameters["@idRec"].Value = client.IdRecevable;
            commande.Parameters["@typeVente"].Value = client.IdTypeVente;
            commande.Parameters["@type"].Value = (int)client.TypeDeClient;
            commande.Parameters["@idCredit"].Value = client.IdCredit;
            commande.Parameters["@limitCredit"].Value = client.LimiteCredit;
            commande.Parameters["@courriel"].Value = client.Courriel;
            commande.Parameters["@site_web"].Value = client.SiteWeb;
            commande.Parameters["@vendeur"].Value = client.IdVendeur;
            commande.Parameters["@facturerA"].Value = client.IdFacturerA;
            commande.Parameters["@langue"].Value = (int)client.LangueDuClient;
            commande.Parameters["@actif"].Value = Convert.ToInt16(client.Actif);
            commande.Parameters["@impFact"].Value = Convert.ToInt16(ImprimerNoFacture);

            // VALUES is positional with no column list, so the order must match the client_s
            // columns exactly. NULL lets the table generate the id, and the literal zeros, nulls,
            // empty string and curdate() fill the columns this import does not map.
            commande.CommandText = "INSERT INTO client_s " +
                "VALUES(NULL,@numeroClient,@cle_tri,@nom,@prenom,@adresse,@ville,@codepostal,@pays,@province,@idGrTax,@idModalite,@idRec," +
                "@typeVente,@type,@idCredit,@limitCredit,@courriel,@site_web,@vendeur, @facturerA,0,0,@langue,@actif,0, null, null, @impFact, curdate(), 0, '', null,0,null,null,0);";
            commande.ExecuteNonQuery();

            // LastInsertedId is the id generated by the INSERT just executed on this command.
            client.IdClient = Convert.ToInt32(commande.LastInsertedId);
        }

        private void UpdateClient(Comptabilite.Client client)
        {
            commande.Parameters["@idClient"].Value = client.IdClient;
            // @numeroClient is assigned but the statement does not use it, so the customer number
            // of an existing row is never changed here.
            commande.Parameters["@numeroClient"].Value = client.Numero;
            commande.Parameters["@cle_tri"].Value = client.CleTri;
            commande.Parameters["@nom"].Value = client.Nom;
            commande.Parameters["@prenom"].Value = client.Prenom;
            commande.Parameters["@adresse"].Value = client.Adresse;
            commande.Parameters["@ville"].Value = client.Ville;
            commande.Parameters["@codepostal"].Value = client.CodePostal;
            commande.Parameters["@pays"].Value = client.IdPays;
            commande.Parameters["@province"].Value = client.IdProvince;
            commande.Parameters["@idGrTax"].Value = client.IdTaxeGroupe;
            commande.Parameters["@idModalite"].Value = client.IdTermePaiement;
            commande.Parameters["@idRec"].Value = client.IdRecevable;
            commande.Parameters["@typeVente"].Value = client.IdTypeVente;
            commande.Parameters["@type"].Value = (int)client.TypeDeClient;
            commande.Parameters["@idCredit"].Value = client.IdCredit;
            commande.Parameters["@limitCredit"].Value = client.LimiteCredit;
            commande.Parameters["@courriel"].Value = client.Courriel;
            commande.Parameters["@site_web"].Value = client.SiteWeb;
            commande.Parameters["@vendeur"].Value = client.IdVendeur;
            commande.Parameters["@facturerA"].Value = client.IdFacturerA;
            commande.Parameters["@langue"].Value = (int)client.LangueDuClient;
            commande.Parameters["@actif"].Value = Convert.ToInt16(client.Actif);

            // The invoice-printing flag and the columns filled with literals on insert are not
            // part of this update, so their stored values are kept.
            commande.CommandText = "update client_s set cle_tri = @cle_tri, nom = @nom, prenom = @prenom, " +
                "adresse = @adresse, ville = @ville, code_postal = @codepostal, " +
                "idpays = @pays, idprovince = @province, idtaxe_groupe = @idGrTax, " +
                "idterme_paiement = @idModalite, idrecevable = @idRec, type_vente = @typeVente, " +
                "type_client = @type, idcredit = @idCredit, limite_credit = @limitCredit, " +
                "courriel = @courriel, site_web = @site_web, idvendeur = @vendeur, idfacturer_a = @facturerA, " +
                "langue = @langue, actif = @actif where idclient = @idClient;";

            commande.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the local phone id for a number on a given client, or 0 when there is none. The
        /// phone type is not part of the match.
        /// </summary>
        private Int32 GetTelParNumEtIdEntiteEtType(String num, Int32 idClient)
        {
            commande.Parameters["@numero_tel"].Value = num;
            commande.Parameters["@identite"].Value = idClient;

            commande.CommandText = "select idclient_telephone from client_s_telephone where numero = @numero_tel and idclient = @identite;";

            Int32 result = 0;

            object res = commande.ExecuteScalar();
            if (res != null) result = (Int32)res;

            return result;
        }

        /// <summary>
        /// Inserts a phone row positionally with a generated id. A null number is stored as empty.
        /// </summary>
        private void InsertTel(Comptabilite.Client.Telephone tel)
        {
            commande.Parameters["@identite"].Value = tel.IdClient;
            commande.Parameters["@numero_tel"].Value = tel.Numero == null ? string.Empty : tel.Numero;
            commande.Parameters["@poste_tel"].Value = tel.Poste;
            commande.Parameters["@type_tel"].Value = (int)tel.TypeTelephone;

            commande.CommandText = "insert into client_s_telephone values(null, @identite, @numero_tel, @poste_tel, @type_tel);";
            commande.ExecuteNonQuery();
        }

        /// <summary>
        /// Updates a phone row's number, extension and type, selected by its id.
        /// </summary>
        private void UpdateTel(Comptabilite.Client.Telephone tel)
        {
            commande.Parameters["@idTel"].Value = tel.IdTelephone;
            commande.Parameters["@numero_tel"].Value = tel.Numero;
            commande.Parameters["@poste_tel"].Value = tel.Poste;
            commande.Parameters["@type_tel"].Value = (int)tel.TypeTelephone;

            commande.CommandText = "update client_s_telephone set numero = @numero_tel, poste = @poste_tel, type = @type_tel where idclient_telephone = @idTel;";

            commande.ExecuteNonQuery();
        }

        #endregion

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer components container when the form is disposed explicitly.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The only behavior wired here is the Quitter toolbar item and the
		/// Importer button click, and the Importer button is also the form's accept button.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAcomba));
			this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
			this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
			this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
			this.autoLabel1 = new System.Windows.Forms.Label();
			this.btnImporter = new Qios.DevSuite.Components.QButton();
			this.progImportation = new System.Windows.Forms.ProgressBar();
			this.chkGroupesDeTaxes = new System.Windows.Forms.CheckBox();
			this.chkModalitesDePaiement = new System.Windows.Forms.CheckBox();
			this.chkFournisseurs = new System.Windows.Forms.CheckBox();
			this.chkClients = new System.Windows.Forms.CheckBox();
			this.chkImportationModePaiement = new System.Windows.Forms.CheckBox();
			this.chkInfoSociete = new System.Windows.Forms.CheckBox();
			this.lblImportation = new System.Windows.Forms.Label();
			this.chkCategorieProduit = new System.Windows.Forms.CheckBox();
			this.chkComptes = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
			this.SuspendLayout();
			// 
			// qRibbonCaption1
			// 
			this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
			this.qRibbonCaption1.Name = "qRibbonCaption1";
			this.qRibbonCaption1.Size = new System.Drawing.Size(464, 28);
			this.qRibbonCaption1.TabIndex = 33;
			this.qRibbonCaption1.Text = "AcombaX -> Rensatix";
			// 
			// qToolBar1
			// 
			this.qToolBar1.Configuration.CanClose = false;
			this.qToolBar1.Configuration.CanCustomize = false;
			this.qToolBar1.Configuration.CanMove = false;
			this.qToolBar1.Location = new System.Drawing.Point(0, 28);
			this.qToolBar1.Name = "qToolBar1";
			this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
			this.qToolBar1.RequestedPosition = 2;
			this.qToolBar1.RowIndex = 0;
			this.qToolBar1.Size = new System.Drawing.Size(89, 30);
			this.qToolBar1.TabIndex = 34;
			this.qToolBar1.TabStop = false;
			this.qToolBar1.Text = "Outils";
			this.qToolBar1.ToolBarIndex = 0;
			this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
			this.qitmQuitter});
			// 
			// qitmQuitter
			// 
			this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
			this.qitmQuitter.Title = CIC.Quitter;
			this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
			// 
			// autoLabel1
			// 
			this.autoLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.autoLabel1.Location = new System.Drawing.Point(12, 70);
			this.autoLabel1.Name = "autoLabel1";
			this.autoLabel1.Size = new System.Drawing.Size(440, 55);
			this.autoLabel1.TabIndex = 38;
			this.autoLabel1.Text = "Cliquez sur le boutton IMPORTER pour mettre à jour la base de données sufagest selon les données d'AcombaX, pour les éléments sélectionnés.";
			this.autoLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnImporter
			// 
			this.btnImporter.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
			this.btnImporter.Image = null;
			this.btnImporter.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnImporter.Location = new System.Drawing.Point(164, 305);
			this.btnImporter.Name = "btnImporter";
			this.btnImporter.Size = new System.Drawing.Size(137, 43);
			this.btnImporter.TabIndex = 39;
			this.btnImporter.Text = "Importer";
			this.btnImporter.Click += new System.EventHandler(this.btnImporter_Click);
			// 
			// progImportation
			// 
			this.progImportation.Location = new System.Drawing.Point(95, 34);
			this.progImportation.Minimum = 1;
			this.progImportation.Name = "progImportation";
			this.progImportation.Size = new System.Drawing.Size(357, 23);
			this.progImportation.TabIndex = 40;
			this.progImportation.Value = 1;
			this.progImportation.Visible = false;
			// 
			// chkGroupesDeTaxes
			// 
			this.chkGroupesDeTaxes.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkGroupesDeTaxes.Location = new System.Drawing.Point(65, 172);
			this.chkGroupesDeTaxes.Name = "chkGroupesDeTaxes";
			this.chkGroupesDeTaxes.Size = new System.Drawing.Size(150, 21);
			this.chkGroupesDeTaxes.TabIndex = 41;
			this.chkGroupesDeTaxes.TabStop = false;
			this.chkGroupesDeTaxes.Text = CIC.GroupesDeTaxes;
			// 
			// chkModalitesDePaiement
			// 
			this.chkModalitesDePaiement.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkModalitesDePaiement.Location = new System.Drawing.Point(65, 199);
			this.chkModalitesDePaiement.Name = "chkModalitesDePaiement";
			this.chkModalitesDePaiement.Size = new System.Drawing.Size(189, 21);
			this.chkModalitesDePaiement.TabIndex = 42;
			this.chkModalitesDePaiement.TabStop = false;
			this.chkModalitesDePaiement.Text = CIC.Modalités;
			// 
			// chkFournisseurs
			// 
			this.chkFournisseurs.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkFournisseurs.Location = new System.Drawing.Point(260, 226);
			this.chkFournisseurs.Name = "chkFournisseurs";
			this.chkFournisseurs.Size = new System.Drawing.Size(150, 21);
			this.chkFournisseurs.TabIndex = 43;
			this.chkFournisseurs.TabStop = false;
			this.chkFournisseurs.Text = CIC.Fournisseurs;
			// 
			// chkClients
			// 
			this.chkClients.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkClients.Location = new System.Drawing.Point(260, 199);
			this.chkClients.Name = "chkClients";
			this.chkClients.Size = new System.Drawing.Size(150, 21);
			this.chkClients.TabIndex = 44;
			this.chkClients.TabStop = false;
			this.chkClients.Text = CIC.Clients;
			// 
			// chkImportationModePaiement
			// 
			this.chkImportationModePaiement.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkImportationModePaiement.Location = new System.Drawing.Point(65, 226);
			this.chkImportationModePaiement.Name = "chkImportationModePaiement";
			this.chkImportationModePaiement.Size = new System.Drawing.Size(173, 21);
			this.chkImportationModePaiement.TabIndex = 45;
			this.chkImportationModePaiement.TabStop = false;
			this.chkImportationModePaiement.Text = CIC.ModesDePaiement;
			// 
			// chkInfoSociete
			// 
			this.chkInfoSociete.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkInfoSociete.Location = new System.Drawing.Point(260, 172);
			this.chkInfoSociete.Name = "chkInfoSociete";
			this.chkInfoSociete.Size = new System.Drawing.Size(150, 21);
			this.chkInfoSociete.TabIndex = 46;
			this.chkInfoSociete.TabStop = false;
			this.chkInfoSociete.Text = CIC.InfoSociété;
			this.chkInfoSociete.Visible = false;
			// 
			// lblImportation
			// 
			this.lblImportation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblImportation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblImportation.Location = new System.Drawing.Point(0, 277);
			this.lblImportation.Name = "lblImportation";
			this.lblImportation.Size = new System.Drawing.Size(464, 19);
			this.lblImportation.TabIndex = 47;
			this.lblImportation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// chkCategorieProduit
			// 
			this.chkCategorieProduit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkCategorieProduit.Location = new System.Drawing.Point(65, 145);
			this.chkCategorieProduit.Name = "chkCategorieProduit";
			this.chkCategorieProduit.Size = new System.Drawing.Size(189, 21);
			this.chkCategorieProduit.TabIndex = 48;
			this.chkCategorieProduit.TabStop = false;
			this.chkCategorieProduit.Text = CIC.Catégories;
			// 
			// chkComptes
			// 
			this.chkComptes.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkComptes.Location = new System.Drawing.Point(260, 145);
			this.chkComptes.Name = "chkComptes";
			this.chkComptes.Size = new System.Drawing.Size(150, 21);
			this.chkComptes.TabIndex = 49;
			this.chkComptes.TabStop = false;
			this.chkComptes.Text = CIC.Comptes;
			// 
			// frmAcomba
			// 
			this.AcceptButton = this.btnImporter;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(464, 354);
			this.Controls.Add(this.chkComptes);
			this.Controls.Add(this.chkCategorieProduit);
			this.Controls.Add(this.lblImportation);
			this.Controls.Add(this.chkInfoSociete);
			this.Controls.Add(this.chkImportationModePaiement);
			this.Controls.Add(this.chkClients);
			this.Controls.Add(this.chkFournisseurs);
			this.Controls.Add(this.chkModalitesDePaiement);
			this.Controls.Add(this.chkGroupesDeTaxes);
			this.Controls.Add(this.progImportation);
			this.Controls.Add(this.btnImporter);
			this.Controls.Add(this.autoLabel1);
			this.Controls.Add(this.qToolBar1);
			this.Controls.Add(this.qRibbonCaption1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmAcomba";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "AcombaX -> Rensatix";
			((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
    }
}
