/*
 * Collects the reception date, shipping mode, carrier, "avisera" flag, comments and, for some
 * supplier types, a delivery address before an order is synchronised with a supplier. The
 * constructor fills the controls from the order lines, from the order itself and from database
 * records: the client of the matching billing transaction, the branch, or a stored shipping
 * address, depending on typeadresse. Google's geocoding service can complete city, postal code,
 * country and province from address lines. Confirm validates the inputs, copies them into the
 * public fields and closes; Cancel sets DateSelectionne to null and closes. The caller therefore
 * reads the public fields after the form closes, and a null DateSelectionne means nothing was
 * confirmed.
 */
using Qios.DevSuite.Components;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

using static RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class frmConfirmerSynchronisationCommande : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Declaration

        /// <summary>
        /// retourner la date sélectionné par l'utilisateur.
        /// </summary>
        public DateTime? DateSelectionne = null;

        /// <summary>
        /// retourner la methode de livraison sélectionné par l'utilisateur.
        /// </summary>
        public MethodeLivraison ModeLivraison;

        /// <summary>
        /// retourner le transporteur sélectionné par l'utilisateur.
        /// </summary>
        public string Transporteur;

        /// <summary>
        /// retourner true si la commande est en avisera.
        /// </summary>
        public bool Avisera;

        /// <summary>
        /// retourner l'adresse de livraison de la commande.
        /// </summary>
        public ShippingInfo InfoLivraison;

        /// <summary>
        /// retourner un commentaire saisi par l'utilisateur.
        /// </summary>
        public string Commentaire;

        /// <summary>
        /// Commentaire entrée dans la commande
        /// </summary>
        public string CommentaireDeLaCommande;

        /// <summary>
        /// Set once in the constructor. It decides which panels are shown, which fields Confirm
        /// requires and whether InfoLivraison is built.
        /// </summary>
        private FournisseurType TypeFournisseur;


        #endregion
        /// <summary>
        /// typeadresse selects the address source: -1 is the client of the billing transaction, 0
        /// is the order's branch, and any other value is the id of a stored shipping address.
        /// idtransactionfournisseur is only compared with zero to pick the layout.
        /// </summary>
        public frmConfirmerSynchronisationCommande(List<DetailCommande> details,FournisseurType type,
            RENSATIX.Entites.CommandeFournisseur commandeEnCours, int typeadresse, int idtransactionfournisseur)
        {
            // This order matters. Chargement binds the combo data sources and sets the date to
            // today, so the selections and date assigned further down override those defaults.
            // Setting SelectedValue before a combo is bound would select nothing.
            InitializeComponent();
            ChargerTraduction();
            Chargement();

            TypeFournisseur = type;

            // Takes the earliest planned delivery date among lines that are not instructions, are
            // not deleted and have a positive quantity. Min on an empty sequence throws
            // InvalidOperationException, so at least one such line is required.
            DateTime det = details.FindAll(d => d.TypeDeLigne != DetailCommande.TypeLigne.instruction && d.TypeDeLigne != DetailCommande.TypeLigne.supprime &&
            d.qteCommande > 0).Min(d => d.dateLivraisonPrevue);

            // Confirm rejects any date that is not after today, so an earliest date of today or
            // earlier is replaced by tomorrow. For example, lines planned for yesterday give
            // tomorrow's date.
            if (det.Date <= DateTime.Now.Date)
            {
                det = DateTime.Now.Date.AddDays(1);
            }

            dtpDateReception.Date = det;

            // Converts the order's shipping mode into a list id, as Int16 to match the short ID
            // column. Any other mode keeps the first row, which is delivery. Selecting
            // carrier_pickup raises SelectedIndexChanged, and that handler shows the carrier
            // panel.
            if (commandeEnCours.ModeExpedition == CommandeFournisseur.ModeDExpedition.livraisonclient ||
                commandeEnCours.ModeExpedition == CommandeFournisseur.ModeDExpedition.livraisonsuccursale)
                cmbMethodeLivraison.SelectedValue = Convert.ToInt16(MethodeLivraison.delivery);
            else if (commandeEnCours.ModeExpedition == CommandeFournisseur.ModeDExpedition.cueilletteentrepot)
                cmbMethodeLivraison.SelectedValue = Convert.ToInt16(MethodeLivraison.pickup);
            else if (commandeEnCours.ModeExpedition == CommandeFournisseur.ModeDExpedition.livraisonHodTransporteur)
                cmbMethodeLivraison.SelectedValue = Convert.ToInt16(MethodeLivraison.carrier_pickup);

            // Checked only when every line is of the avisera type. A single line of another type
            // leaves the box unchecked.
            if (details.Count(d => d.TypeDeCommande == DetailCommande.Type.avisera) == details.Count)
            {
                chkEnAvisera.Checked = true;
            }
            // The synchronisation comment starts with the order comment in upper case. The
            // shipping comment, when present, follows after a blank line.
            txtComment.Text = commandeEnCours.Commentaire.ToUpper();

            if (!string.IsNullOrWhiteSpace(commandeEnCours.CommentaireExpedition))
            {
                txtComment.Text += Environment.NewLine + Environment.NewLine + commandeEnCours.CommentaireExpedition.ToUpper();
            };

            // Only prosol, the Lumen suppliers and fenvevio use the delivery address panel. For
            // every other supplier it is hidden and the form is shrunk: 296 pixels high without a
            // supplier transaction, or 404 pixels with one, in which case the adjustment-reason
            // panel replaces the synchronisation comment panel.
            if (TypeFournisseur != FournisseurType.prosol && !Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurLumen(TypeFournisseur)
                && (TypeFournisseur != FournisseurType.fenvevio))
            {
                pnlInfoLivraison.Visible = false;
                if (idtransactionfournisseur == 0)
                    this.Size = new System.Drawing.Size(this.Width, 296);
                else
                {
                    this.Size = new System.Drawing.Size(this.Width, 404);
                    pnlCommentaire.Visible = true;
                    pnlCommentaireSynchro.Visible = false;
                }
            }

            // Confirm requires a phone number only for FournisseurType.prosol, so for Lumen
            // suppliers the red star beside the phone is hidden. The avisera box is also locked in
            // its initial state.
            if (Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurLumen(TypeFournisseur))
            {
                label18.Visible = false;
                chkEnAvisera.Enabled = false;
            }

            if (TypeFournisseur == FournisseurType.prosol || Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurLumen(TypeFournisseur) ||
                TypeFournisseur == FournisseurType.fenvevio)
            {
                // A single connection is opened for every lookup in this block. It is closed and
                // disposed at the end of the block.
                Connexion connexion = new Connexion(true);
                connexion.MySqlCommande.Connection.Open();

                string telPrincipal = string.Empty;

                // Uses the address of the billing transaction whose reference equals the order's
                // ReferenceRensatix. If no transaction matches, the address fields stay empty.
                if (typeadresse == -1)
                {
                    Transaction trans = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParRef(connexion.MySqlCommande, commandeEnCours.ReferenceRensatix);
                    if (trans != null)
                    {
                        Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(connexion.MySqlCommande, trans.IdClient);
                        if (!string.IsNullOrWhiteSpace(trans.ExpedieA1) || !string.IsNullOrWhiteSpace(trans.ExpedieA2))
                        {
                            // The country is set before the province because changing the country
                            // rebinds the province list, which would drop a province chosen
                            // earlier. The geocoding call that follows can then override country,
                            // province, city, postal code and street.
                            cmbPays.SelectedValue = client.IdPays;
                            cmbProvince.SelectedValue = client.IdProvince;
                            PopulateAdressFromGoogleApi(trans.ExpedieA1, trans.ExpedieA2, string.Empty, true);
                        }
                        else
                        {
                            txtAdresseLivraison.Text = client.Adresse;
                            txtVille.Text = client.Ville;
                            cmbPays.SelectedValue = client.IdPays;
                            cmbProvince.SelectedValue = client.IdProvince;
                            txtCodePostal.Text = client.CodePostal;
                        }

                        // Picks the client phone in this order of preference: a "telephone" entry,
                        // then a "cellulaire" entry, then the first entry in the list. A client
                        // with no phones leaves telPrincipal empty.
                        List<Comptabilite.Client.Telephone> LstTel = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLstTelephonesParClient(connexion.MySqlCommande, client.IdClient);
                        if (LstTel.Count > 0)
                        {
                            Comptabilite.Client.Telephone tel = LstTel.Find(t => t.TypeTelephone == Parametre.TypeTelephone.telephone);
                            if (tel == null) tel = LstTel.Find(t => t.TypeTelephone == Parametre.TypeTelephone.cellulaire);
                            if (tel == null) tel = LstTel.First();

                            telPrincipal = tel.Numero;
                        }
                    }
                }
                else if (typeadresse == 0)
                {
                    // Branch address: the fields come from the branch whose numero equals the
                    // order's IdSuccursale. The phone falls back to the company's main number when
                    // the branch has none.
                    Entites.Parametre.InfoCompagnie infoComp = new Entites.Parametre.InfoCompagnie(connexion.MySqlCommande);


                    Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == commandeEnCours.IdSuccursale);

                    txtAdresseLivraison.Text = succ.adresse;
                    txtVille.Text = succ.Ville;
                    cmbPays.SelectedValue = succ.IdPays;
                    cmbProvince.SelectedValue = succ.IdProvince;
                    txtCodePostal.Text = succ.CodePostal;
                    telPrincipal = succ.GetTelephonePrincipal2(connexion.MySqlCommande);
                    if (string.IsNullOrWhiteSpace(telPrincipal))
                        telPrincipal = infoComp.GetTelephonePrincipal();
                }
                else
                {
                    //population des champs a partir de la table Adresse de livraison
                    Parametre.AdresseLivraison adrLivraison = Entites.Singleton.GetInstance.GetDatabase2.GetAdresseLivraison.GetAdrLivraison(connexion.MySqlCommande, typeadresse);

                    if (adrLivraison != null)
                    {
                        PopulateAdressFromGoogleApi(adrLivraison.AdresseLivraison1, adrLivraison.AdresseLivraison2, adrLivraison.AdresseLivraison3, true);
                    }
                    
                    Entites.Parametre.InfoCompagnie infoComp = new Entites.Parametre.InfoCompagnie(connexion.MySqlCommande);
                    Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == commandeEnCours.IdSuccursale);
                    // The phone here still comes from the order's branch, or from the company
                    // number when the branch has none, not from the stored address.
                    telPrincipal = succ.GetTelephonePrincipal2(connexion.MySqlCommande);

                    if (string.IsNullOrWhiteSpace(telPrincipal))
                        telPrincipal = infoComp.GetTelephonePrincipal();
                }
                if (!string.IsNullOrWhiteSpace(telPrincipal))
                {
                    bool bValide = false;
                    // formatTelephone also reports through bValide whether the number is valid.
                    // The flag is not checked, so the formatted text is shown in either case.
                    txtTelephone.Text = Methodes.formatTelephone(telPrincipal, ref bValide);
                }

                // Independently of typeadresse, the order's own three shipping-address lines, if
                // the order has a record, fill the read-only boxes at the top of the address
                // panel.
                CommandeFournisseur.AdresseLivraison adresseLivraisonCommande = Entites.Singleton.GetInstance.GetDatabase2.GetCommande
                        .GetAdresseLivraison(connexion.MySqlCommande, commandeEnCours.Id);

                if (adresseLivraisonCommande != null)
                {
                    txtAdresse1.Text = adresseLivraisonCommande.AdresseLivraison1;
                    txtAdresse2.Text = adresseLivraisonCommande.AdresseLivraison2;
                    txtAdresse3.Text = adresseLivraisonCommande.AdresseLivraison3;
                }

                connexion.MySqlCommande.Connection.Close();
                connexion.Dispose();

            }

            // Runs after the shipping mode was preselected from the order, so the fenvevio option
            // list replaces the generic one and its default option, if any, takes over the
            // selection.
            if (TypeFournisseur == FournisseurType.fenvevio)
            {
                // Passes the UI language so that option names come back in that language.
                ChargerOptionLivraisonFenvevio(Langue.IsAnglais());
            }
        }

        /// <summary>
        /// Fonction qui affiche les textes en mode traduction.
        /// </summary>
        private void ChargerTraduction()
        {
            // Only English replaces texts. The French captions come from the designer, so nothing
            // changes in French.
            if (Langue.IsAnglais())
            {
                this.Text = "Order synchronization";
                qitmAnnuler.Title = "Cancel";
                qitmConfirmer.Title = "Confirm and synchronize";

                label3.Text = "Reception expected on";
                label1.Text = "Shipping mode";
                label2.Text = "Carrier";
                chkEnAvisera.Text = "Will advise";
                label6.Text = "Shipping address";
                label8.Text = "Address";
                label15.Text = "City";
                label14.Text = "Country";
                label13.Text = "Province / State";
                label12.Text = "Zip code";
                label16.Text = "Phone number";
                label19.Text = "Please provide a comment for the changes made on this order";
                lblCommentaire.Text = "Comment";


            }
        }

        private void Chargement()
        {
            // Passes the form's editable controls, including the date picker's inner text box, to
            // EvenementControle.ActiverEntree.
            EvenementControle eventcontrol = new EvenementControle(this);
            eventcontrol.ActiverEntree(new Control[] { dtpDateReception.txtDate,
                cmbMethodeLivraison,cmbTransporteur,chkEnAvisera,txtAdresseLivraison,txtVille,cmbPays,cmbProvince,txtCodePostal,txtTelephone,
            txtCommentaire, txtComment});

            // Clears the picker's text, then sets today's date as a default. The constructor
            // replaces it with the computed reception date.
            dtpDateReception.txtDate.ResetText();
            dtpDateReception.Date = DateTime.Now.Date;

            // The ID column is typed short, which is why the other methods compare SelectedValue
            // through Convert.ToInt16. Enum.GetValues returns members in value order, so the rows
            // are delivery, pickup and carrier_pickup, and delivery is selected after binding.
            DataTable MethodeLivraison = new DataTable();
            MethodeLivraison.Columns.Add("ID", typeof(short));
            MethodeLivraison.Columns.Add("Description");

            foreach (MethodeLivraison methode in Enum.GetValues(typeof(MethodeLivraison)).Cast<MethodeLivraison>())
            {
                MethodeLivraison.Rows.Add((int)methode, MethodeLivraisonToString(methode));
            }
            this.cmbMethodeLivraison.DisplayMember = "Description";
            this.cmbMethodeLivraison.ValueMember = "ID";
            this.cmbMethodeLivraison.DataSource = MethodeLivraison;


            // Loads the suppliers of the transporteur type. An empty entry with id 0 is put first
            // so that "no carrier" can be selected; Confirm and the shipping-mode handler both
            // treat id 0 as no carrier.
            List<Comptabilite.Fournisseur> lstFournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur
                .GetLstFournisseurParType(Comptabilite.Fournisseur.Type.transporteur, true);

            Comptabilite.Fournisseur emptyFournisseur = new Comptabilite.Fournisseur(0, string.Empty);
            lstFournisseur.Insert(0, emptyFournisseur);

            this.cmbTransporteur.ValueMember = "IdFournisseur";
            this.cmbTransporteur.DisplayMember = "Nom";
            this.cmbTransporteur.DataSource = lstFournisseur;

            List<Comptabilite.Pays> lstpays = Entites.Singleton.GetInstance.GetDatabase.GetPays.GetLstPays();

            // Shows and autocompletes country names in the UI language. The selected value is
            // always IdPays.
            this.cmbPays.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            this.cmbPays.ValueMember = "IdPays";
            this.cmbPays.DataSource = lstpays;

            AutoCompleteStringCollection source = new AutoCompleteStringCollection();
            source.AddRange(Langue.IsAnglais() ? lstpays.Select(p => p.NomAn).ToArray() : lstpays.Select(p => p.NomFr).ToArray());
            cmbPays.AutoCompleteCustomSource = source;

            // Confirm paints an empty required box with Util.GetCouleurTextbox. These handlers
            // restore the normal background as soon as the text changes.
            txtAdresseLivraison.TextChanged += new EventHandler(TextChangedEvent);
            txtVille.TextChanged += new EventHandler(TextChangedEvent);
            txtCodePostal.TextChanged += new EventHandler(TextChangedEvent);
            txtTelephone.TextChanged += new EventHandler(TextChangedEvent);

        }

        /// <summary>
        /// Produces the label shown in the shipping-mode list. A value outside the three members
        /// gives an empty string.
        /// </summary>
        private string MethodeLivraisonToString(MethodeLivraison methode)
        {
            switch (methode)
            {
                case MethodeLivraison.delivery:
                    return Langue.IsAnglais() ? "DELIVERY" : "LIVRAISON";
                case MethodeLivraison.pickup:
                    return Langue.IsAnglais() ? "PICKUP" : "CUEILLETTE";
                case MethodeLivraison.carrier_pickup:
                    return Langue.IsAnglais() ? "CARRIER PICKUP" : "CUEILLETTE PAR LE TRANSPORTEUR";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Replaces the generic shipping-mode list with the options returned for the fenvevio
        /// supplier. With a null response, no options or any exception, the generic list and its
        /// current selection stay as they are.
        /// </summary>
        private void ChargerOptionLivraisonFenvevio(bool isEnglish)
        {
            try
            {
                CatalogueProduit.FenvevioShippingOptionsResponse response = CatalogueProduit.GetFenvevioShippingOptions(Util.DatabaseLoggedOn, isEnglish);

                if (response == null || response.allowed_options == null || response.allowed_options.Count == 0)
                    return;

                DataTable dt = new DataTable();
                dt.Columns.Add("ID", typeof(int));
                dt.Columns.Add("Description");

                int defaultId = -1;

                foreach (CatalogueProduit.FenvevioShippingOption option in response.allowed_options)
                {
                    // Option code 1 maps to pickup, 0 to delivery and any other code to
                    // carrier_pickup. Two unknown codes therefore both produce a row with id 2.
                    MethodeLivraison methode =
                        option.option == 1 ? MethodeLivraison.pickup :
                        option.option == 0 ? MethodeLivraison.delivery :
                        MethodeLivraison.carrier_pickup;

                    // Uses the option name in upper case when the service gives one, otherwise the
                    // standard label for the mapped mode.
                    string displayText = !string.IsNullOrWhiteSpace(option.name) ? option.name.ToUpper() : MethodeLivraisonToString(methode);

                    dt.Rows.Add((int)methode, displayText);

                    // When several options are flagged default, the last one wins. -1 means none
                    // was flagged.
                    if (option.is_default)
                        defaultId = (int)methode;
                }

                // Binding the new table selects its first row and raises SelectedIndexChanged, so
                // the carrier panel follows the new selection. Example: options 0 (default) and 2
                // give the rows delivery and carrier pickup, with delivery selected.
                cmbMethodeLivraison.DataSource = dt;

                if (defaultId >= 0)
                    cmbMethodeLivraison.SelectedValue = defaultId;
            }
            catch
            {
            }
        }


        /// <summary>
        /// fonction qui remet la couleur par défaut du textbox lorsque son contenu est modifié.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            (sender as Control).BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// fonction qui populte les adress a partir du service Google Api.
        /// </summary>
        /// <param name="adr1">ligne adresse 1</param>
        /// <param name="adr2">ligne adresse 2</param>
        /// <param name="adr3">ligne adresse 3</param>
        /// <param name="ecraserAdresseLivraison">Ecraser l'adresse de livraison</param>
        private void PopulateAdressFromGoogleApi(string adr1, string adr2, string adr3, bool ecraserAdresseLivraison = true)
        {
            // Joins the non-empty lines with commas. For example, "12 RUE A", "" and "QC" give "12
            // RUE A,QC"; an empty first line with a second line gives a query that starts with a
            // comma. The query text is escaped before being put in the URL.
            HttpClient client = new HttpClient();

            string adresse = string.Empty;
            if (!string.IsNullOrEmpty(adr1)) adresse += adr1;
            if (!string.IsNullOrEmpty(adr2)) adresse += "," + adr2;
            if (!string.IsNullOrEmpty(adr3)) adresse += "," + adr3;

            client.BaseAddress = new Uri("https://maps.google.com/maps/api/geocode/json?address=" + Uri.EscapeDataString(adresse) + "&key=YOUR_GOOGLE_API_KEY");

            // Add an Accept header for JSON format.
            client.DefaultRequestHeaders.Accept.Add(
               new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

            HttpResponseMessage response;
            // Waits synchronously for the reply. A network failure surfaces from Result as
            // AggregateException, and the method returns without touching any field, as it does
            // for a non-success status.
            try { response = client.GetAsync(client.BaseAddress).Result; }
            catch (AggregateException) { return; }
            if (response.IsSuccessStatusCode)
            {
                Rootobject res;
                try { res = response.Content.ReadAsAsync<Rootobject>().Result; }
                catch (AggregateException) { return; }

                // Only the first geocoding result is used, and only when the status text is "OK"
                // and at least one result came back.
                if (res != null && res.status == "OK" && res.results != null && res.results.Length > 0)
                {
                    string street_number = string.Empty;
                    Result result = res.results[0];
                    foreach (var item in result.address_components)
                    {
                        // Each address component is classified by its first type only; unknown
                        // types are ignored. Number and route are joined into the street, so "123"
                        // followed by "MAIN ST" gives "123 MAIN ST".
                        var type = item.types[0];
                        switch (type)
                        {
                            case "street_number":
                                street_number += item.long_name;
                                break;
                            case "route":
                                street_number += (" " + item.long_name);
                                break;
                            case "postal_code":
                                txtCodePostal.Text = item.long_name;
                                break;
                            case "locality":
                                txtVille.Text = item.long_name;
                                break;
                            case "administrative_area_level_1":
                                string province = item.short_name;
                                // Looks up the province by its short ISO code and sets its country
                                // before the province, so that the rebinding caused by the country
                                // change does not drop the province. An unknown code leaves both
                                // combos unchanged.
                                Comptabilite.Province myprovince = Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParIsoCode(province, null, null);
                                if (myprovince != null)
                                {
                                    cmbPays.SelectedValue = myprovince.IdPays;
                                    cmbProvince.SelectedValue = myprovince.IdProvince;
                                }
                                break;
                            case "country":
                                string pays = item.short_name;
                                Comptabilite.Pays mypays = Entites.Singleton.GetInstance.GetDatabase.GetPays.GetPaysParIsoCode(pays, null, null);
                                // The country component sets the country by ISO code. When it
                                // resolves to the country already selected, the index does not
                                // change, so the province list and its selection are kept.
                                if (mypays != null) cmbPays.SelectedValue = mypays.IdPays;
                                break;
                        }
                    }
                    // The street replaces the address box only when ecraserAdresseLivraison is
                    // true. The Validating handler passes false, which keeps the line the user
                    // typed while the other fields are still filled.
                    if (!string.IsNullOrWhiteSpace(street_number) & ecraserAdresseLivraison) txtAdresseLivraison.Text = street_number;
                }
            }
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // A null DateSelectionne is how the caller can tell that the form was cancelled.
            DateSelectionne = null;

            this.Close();
        }

        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The checks run in order and stop at the first failure, which shows a message and
            // keeps the form open without setting any public field.
            if (string.IsNullOrWhiteSpace(dtpDateReception.txtDate.Text))
            {
                string _message = "La date prévue de réception est obligatire";
                if (Langue.IsAnglais()) _message = "The expected reception date is mandatory";
                MessageBox.Show(_message, "Attention");
            }
            else if (dtpDateReception.Date.Date <= DateTime.Now.Date)
            {
                string _message = "La date prévue de réception doit être supérieure à la date du jour";
                if (Langue.IsAnglais()) _message = "The expected reception date must be greater than today's date";
                MessageBox.Show(_message, "Attention");
            }
            else if (Convert.ToInt16(cmbMethodeLivraison.SelectedValue) == Convert.ToInt16(MethodeLivraison.carrier_pickup) &&
                Convert.ToInt16(cmbTransporteur.SelectedValue) == 0)
            {
                string _message = "Vous devez sélectionnez un transporteur";
                if (Langue.IsAnglais()) _message = "You must select a carrier";
                MessageBox.Show(_message, "Attention");
                cmbTransporteur.DroppedDown = true;
            }
            else
            {
                // For prosol and Lumen suppliers, the address, city and postal code are required
                // in that order; the phone is also required, but only for prosol. The first empty
                // box is coloured and focused, and the method returns.
                if (TypeFournisseur == FournisseurType.prosol || Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurLumen(TypeFournisseur))
                {
                    if (string.IsNullOrWhiteSpace(txtAdresseLivraison.Text))
                    {
                        txtAdresseLivraison.BackColor = Util.GetCouleurTextbox;
                        txtAdresseLivraison.Focus();
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(txtVille.Text))
                    {
                        txtVille.BackColor = Util.GetCouleurTextbox;
                        txtVille.Focus();
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(txtCodePostal.Text))
                    {
                        txtCodePostal.BackColor = Util.GetCouleurTextbox;
                        txtCodePostal.Focus();
                        return;
                    }
                    if (TypeFournisseur == FournisseurType.prosol)
                    {
                        if (string.IsNullOrWhiteSpace(txtTelephone.Text))
                        {
                            txtTelephone.BackColor = Util.GetCouleurTextbox;
                            txtTelephone.Focus();
                            return;
                        }
                    }
                }
                else if (TypeFournisseur == FournisseurType.fenvevio)
                {
                    // For fenvevio the address is optional, but once an address is entered, city, a
                    // province with an id above zero and a postal code become required.
                    if (!string.IsNullOrWhiteSpace(txtAdresseLivraison.Text))
                    {
                        if (string.IsNullOrWhiteSpace(txtVille.Text))
                        {
                            txtVille.BackColor = Util.GetCouleurTextbox;
                            txtVille.Focus();
                            return;
                        }
                        // The province combo has no highlight. A missing selection, or an id of 0
                        // or below, only moves the focus there.
                        if (cmbProvince.SelectedValue == null || Convert.ToInt32(cmbProvince.SelectedValue) <= 0)
                        {
                            cmbProvince.Focus();
                            return;
                        }
                        if (string.IsNullOrWhiteSpace(txtCodePostal.Text))
                        {
                            txtCodePostal.BackColor = Util.GetCouleurTextbox;
                            txtCodePostal.Focus();
                            return;
                        }
                    }

                }

                // These are reached only when every check passed, so the public fields are either
                // all set or all left unchanged.
                ModeLivraison = (MethodeLivraison)Convert.ToInt16(cmbMethodeLivraison.SelectedValue);
                DateSelectionne = dtpDateReception.Date;
                Avisera = chkEnAvisera.Checked;

                // The carrier name is copied only for a carrier above 0. Otherwise Transporteur
                // keeps its earlier value, null on a new form.
                if (Convert.ToInt16(cmbTransporteur.SelectedValue) > 0) Transporteur = cmbTransporteur.Text;

                // Both comment boxes are read whichever panel is visible, so the hidden one
                // normally gives an empty string.
                Commentaire = txtCommentaire.Text.ToUpper();
                CommentaireDeLaCommande = txtComment.Text.ToUpper();

                // prosol and Lumen always get a ShippingInfo. fenvevio gets one only for a mode
                // other than pickup and a non-empty address; otherwise InfoLivraison stays null.
                // Adresse2, NomCompagnie and Email are never set here.
                if (TypeFournisseur == FournisseurType.prosol || Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurLumen(TypeFournisseur))
                {
                    InfoLivraison = new ShippingInfo();
                    InfoLivraison.Adresse = txtAdresseLivraison.Text.Trim();
                    InfoLivraison.Ville = txtVille.Text.Trim();
                    // Convert.ToInt32 on a null SelectedValue gives 0, so a missing country or
                    // province is stored as 0.
                    InfoLivraison.IdPays = Convert.ToInt32(cmbPays.SelectedValue);
                    InfoLivraison.IdProvince = Convert.ToInt32(cmbProvince.SelectedValue);
                    InfoLivraison.CodePostal = txtCodePostal.Text.Trim();
                    InfoLivraison.Telephone = txtTelephone.Text.Trim();
                }
                else if (TypeFournisseur == FournisseurType.fenvevio && ModeLivraison != MethodeLivraison.pickup
                    && !string.IsNullOrWhiteSpace(txtAdresseLivraison.Text))
                {
                    InfoLivraison = new ShippingInfo();
                    InfoLivraison.Adresse = txtAdresseLivraison.Text.Trim();
                    InfoLivraison.Ville = txtVille.Text.Trim();
                    InfoLivraison.IdPays = Convert.ToInt32(cmbPays.SelectedValue);
                    InfoLivraison.IdProvince = Convert.ToInt32(cmbProvince.SelectedValue);
                    InfoLivraison.CodePostal = txtCodePostal.Text.Trim();
                    InfoLivraison.Telephone = txtTelephone.Text.Trim();
                }

                this.Close();
            }
        }

        private void btnAjouterTransporteur_Click(object sender, EventArgs e)
        {
            // When the current user lacks the FicheFournisseur permission, another user must
            // identify through frmSaisirNip. That second user's permission then decides, and
            // closing the PIN form without a user stops here.
            Entites.Permission.Comptabilite p = Entites.Singleton.GetInstance.GetDatabase.GetPermission.GetPermissionComptable(Auth.Usager.Id);

            if (!p.FicheFournisseur)
            {
                string _message = "Veuillez demander à une personne ayant accès à la fiche fournisseur de vous autoriser";
                if (Langue.IsAnglais()) _message = "Please ask someone with access to the supplier record to authorize you";
                frmSaisirNip frmSaisirNip = new frmSaisirNip(_message);
                frmSaisirNip.ShowDialog();
                if (frmSaisirNip.UsagerSelectionne == null) return;

                p = Entites.Singleton.GetInstance.GetDatabase.GetPermission.GetPermissionComptable(frmSaisirNip.UsagerSelectionne.Id);

                if (!p.FicheFournisseur)
                {
                    if (Langue.IsAnglais()) _message = "You do not have the required rights to access the supplier record"; else _message = "Vous ne possédez pas les permissions requises pour accéder à la fiche fournisseur";
                    MessageBox.Show(_message, "Attention");
                    return;
                }
            }

            // Opens the supplier record. When no supplier comes back, the carrier list is left as
            // it was.
            Comptabilite.frmFournisseur frm = new Comptabilite.frmFournisseur(true, true);

            frm.ShowDialog();

            if (frm.FournisseurSelectionner == null) return;

            // Reloads the carriers with the same id 0 entry at the top, so a newly created carrier
            // appears in the list.
            List<Comptabilite.Fournisseur> lstFournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur
                 .GetLstFournisseurParType(Comptabilite.Fournisseur.Type.transporteur, true);

            Comptabilite.Fournisseur emptyFournisseur = new Comptabilite.Fournisseur(0, string.Empty);
            lstFournisseur.Insert(0, emptyFournisseur);

            this.cmbTransporteur.ValueMember = "IdFournisseur";
            this.cmbTransporteur.DisplayMember = "Nom";
            this.cmbTransporteur.DataSource = lstFournisseur;

            // The returned supplier is selected only if it is among the transporteur suppliers.
            // Otherwise the list is dropped down for a manual choice.
            if (lstFournisseur.Find(f => f.IdFournisseur == frm.FournisseurSelectionner.IdFournisseur) != null)
                cmbTransporteur.SelectedValue = frm.FournisseurSelectionner.IdFournisseur;
            else cmbTransporteur.DroppedDown = true;
        }

        private void cmbMethodeLivraison_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Carrier pickup shows the carrier panel and opens its list. Any other mode hides the
            // panel and resets the carrier to the id 0 entry, so Confirm does not fill
            // Transporteur.
            if (Convert.ToInt16(cmbMethodeLivraison.SelectedValue) == Convert.ToInt16(MethodeLivraison.carrier_pickup))
            {
                customPanel1.Visible = true;
                cmbTransporteur.DroppedDown = true;
            }
            else
            {
                customPanel1.Visible = false;
                cmbTransporteur.SelectedValue = 0;
            }
        }

        private void frmConfirmerSynchronisationCommande_Shown(object sender, EventArgs e)
        {
            // Puts the focus on the shipping mode once the form is on screen.
            cmbMethodeLivraison.Focus();
        }

        private void cmbPays_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 while the list is being bound or cleared; there is then no
            // country to load provinces for.
            if (cmbPays.SelectedIndex <= -1) return;
            //populations des provinces selon le pays        
            List<Comptabilite.Province> lstProvince = Entites.Singleton.GetInstance.GetDatabase.GetProvince
                .GetLstProvincesParPays(Convert.ToInt32(cmbPays.SelectedValue));

            this.cmbProvince.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            this.cmbProvince.ValueMember = "IdProvince";
            // Rebinding replaces the province selection, which is why the other methods set the
            // country before the province.
            this.cmbProvince.DataSource = lstProvince;

            AutoCompleteStringCollection source = new AutoCompleteStringCollection();
            source.AddRange(Langue.IsAnglais() ? lstProvince.Select(p => p.NomAn).ToArray() : lstProvince.Select(p => p.NomFr).ToArray());
            cmbProvince.AutoCompleteCustomSource = source;

        }

        private void txtAdresseLivraison_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Modified is true only after user edits; setting Text in code clears it. Addresses
            // filled by the constructor therefore start no lookup, while a typed address completes
            // city, postal code, country and province.
            if (txtAdresseLivraison.Modified && !string.IsNullOrWhiteSpace(txtAdresseLivraison.Text))
                PopulateAdressFromGoogleApi(txtAdresseLivraison.Text.Trim(), string.Empty, string.Empty, false);
        }

        /// <summary>
        /// Carries the delivery address back to the caller. This form fills Adresse, Ville, IdPays,
        /// IdProvince, CodePostal and Telephone.
        /// </summary>
        public class ShippingInfo
        {
            public string Adresse { set; get; }
            public string Adresse2 { set; get; }
            public string NomCompagnie { set; get; }
            public string Ville { set; get; }
            public int IdPays { set; get; }
            public int IdProvince { set; get; }

            public string CodePostal { set; get; }
            public string Telephone { set; get; }
            public string Email { set; get; }
        }

        /// <summary>
        /// The integer values are the ids stored in the shipping-mode list and match the fenvevio
        /// option codes 0 and 1.
        /// </summary>
        public enum MethodeLivraison
        {
            delivery = 0,
            pickup = 1,
            carrier_pickup = 2
        }

        #region Google Coordinates
        public partial class Rootobject
        {
            /// <summary>
            /// These classes use the geocoding reply's JSON names, such as lower case and
            /// underscores, so deserialisation matches them by name. The form reads only status and
            /// results.
            /// </summary>
            public Result[] results { get; set; }
            public string status { get; set; }
        }

        public partial class Result
        {
            /// <summary>
            /// Only address_components is read. The other properties are deserialised and left
            /// unused.
            /// </summary>
            public Address_Components[] address_components { get; set; }
            public string formatted_address { get; set; }
            public Geometry geometry { get; set; }
            public bool partial_match { get; set; }
            public string place_id { get; set; }
            public string[] types { get; set; }
        }

        public partial class Geometry
        {
            public Bounds bounds { get; set; }
            public Location location { get; set; }
            public string location_type { get; set; }
            public Viewport viewport { get; set; }
        }

        public partial class Bounds
        {
            public Northeast northeast { get; set; }
            public Southwest southwest { get; set; }
        }

        public partial class Northeast
        {
            public float lat { get; set; }
            public float lng { get; set; }
        }

        public partial class Southwest
        {
            public float lat { get; set; }
            public float lng { get; set; }
        }

        public partial class Location
        {
            public float lat { get; set; }
            public float lng { get; set; }
        }

        public partial class Viewport
        {
            public Northeast1 northeast { get; set; }
            public Southwest1 southwest { get; set; }
        }

        public partial class Northeast1
        {
            public float lat { get; set; }
            public float lng { get; set; }
        }

        public partial class Southwest1
        {
            public float lat { get; set; }
            public float lng { get; set; }
        }

        public partial class Address_Components
        {
            /// <summary>
            /// long_name fills the street, city and postal code. short_name carries the ISO codes
            /// used for the country and province lookups. Only the first entry of types is used for
            /// classification.
            /// </summary>
            public string long_name { get; set; }
            public string short_name { get; set; }
            public string[] types { get; set; }
        }
        #endregion
    }
}
