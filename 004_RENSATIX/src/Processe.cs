/*
 * Sends local records to Acomba through Data.acombax and prints stock labels. Each constructor
 * fills only the fields that one group of methods reads, so an instance is built for one kind of
 * job: printing, a sales rep, a customer or a supplier. Each Acomba method takes the shared lock
 * on Entites.Singleton.GetInstance.LockThread. It then reads the existing Acomba record by its
 * number, or creates a new one when none is found, and copies the local values onto it. Linked
 * records such as tax groups, payment terms and regions are resolved by number or name, and the
 * record is saved through the AR or AP service. Errors are reported to the user in a MessageBox
 * and are not rethrown, so callers cannot tell whether the save happened.
 */
using System;

using System.Linq;

using System.Windows.Forms;

namespace RENSATIX
{
    /// <summary>
    /// Fields not set by the chosen constructor stay null. Calling a method whose inputs came from
    /// another constructor therefore works on null values. For example, EnregistrerVendeur on an
    /// instance built from a Client sends a null sales rep number.
    /// </summary>
    class Processe
    {
        /// <summary>
        /// Printer argument passed to both label paths. Only the two printing constructors set it.
        /// </summary>
        private string imprimante;
        /// <summary>
        /// Label definition read only by Imprimer. It stays null when the instance is built with an
        /// Etiquettes.ModeleEtiquette.
        /// </summary>
        private Entites.EtiquetteStock eti;
        private Entites.Stock stock;
        private Entites.LocalisationStock locStck;

        /// <summary>
        /// Label definition read only by ImprimerNouvelleEtiquette. It is null when the
        /// Entites.EtiquetteStock constructor is used.
        /// </summary>
        private Etiquettes.ModeleEtiquette newetiquette; //nouvelle version des étiquettes

        /// <summary>
        /// Local customer for EnregistrerClientDansAcomba and SupprimerTelClient. Its Numero is the
        /// key used to find the Acomba customer, and its IdClient is the key for local phones and
        /// notes.
        /// </summary>
        private Comptabilite.Client clientSql;
        /// <summary>
        /// Local supplier for EnregistrerFournisseurDansAcomba and SupprimerTelFourn. Numero finds
        /// the Acomba supplier, and IdFournisseur finds the local phones.
        /// </summary>
        private Comptabilite.Fournisseur fournSql;

        /// <summary>
        /// Set only by the three-string constructor and read only by EnregistrerVendeur.
        /// numeroVendeur is the Acomba sales rep number used for lookup.
        /// </summary>
        private string numeroVendeur, prenomVendeur, nomVendeur;
        /// <summary>
        /// Inputs for the Imprimer path.
        /// </summary>
        public Processe(string imprimante, Entites.EtiquetteStock eti, Entites.Stock stck, Entites.LocalisationStock locStck)
        {
            this.imprimante = imprimante;
            this.eti = eti;
            this.stock = stck;
            this.locStck = locStck;
        }
        /// <summary>
        /// Inputs for the ImprimerNouvelleEtiquette path. This overload differs from the one above
        /// only in the type of the second parameter, so passing a null literal there is ambiguous
        /// and will not compile without a cast.
        /// </summary>
        public Processe(string imprimante, Etiquettes.ModeleEtiquette etiquette, Entites.Stock stck, Entites.LocalisationStock locStck)
        {
            this.imprimante = imprimante;
            this.newetiquette = etiquette;
            this.stock = stck;
            this.locStck = locStck;
        }
        /// <summary>
        /// Inputs for EnregistrerClientDansAcomba and SupprimerTelClient.
        /// </summary>
        public Processe(Comptabilite.Client client)
        {
            this.clientSql = client;
        }
        /// <summary>
        /// Inputs for EnregistrerVendeur: the rep number used as the lookup key, then the first
        /// name and last name.
        /// </summary>
        public Processe(string numVendeur, string prenomVendeur, string nomVendeur)
        {
            this.numeroVendeur = numVendeur;
            this.prenomVendeur = prenomVendeur;
            this.nomVendeur = nomVendeur;
        }
        /// <summary>
        /// Inputs for EnregistrerFournisseurDansAcomba and SupprimerTelFourn.
        /// </summary>
        public Processe(Comptabilite.Fournisseur fourn)
        {
            fournSql = fourn;
        }
        /// <summary>
        /// Imprimer Étiquette
        /// </summary>
        public void Imprimer()
        {
            //ancienne version
            Entites.Etiquette.PrintDocument(stock, locStck, imprimante, eti);
        }
        /// <summary>
        /// Prints with the ModeleEtiquette label. Unlike Imprimer, the static call takes the label
        /// before the printer.
        /// </summary>
        public void ImprimerNouvelleEtiquette()
        {
            Etiquettes.ModeleEtiquette.ImprimerEtiquette(stock, locStck, newetiquette,  imprimante);
        }
        /// <summary>
        /// Ajoute un nouveau vendeur dans Acomba
        /// </summary>
        public void EnregistrerVendeur()
        {
            // Every Acomba method in this class locks the same singleton object. None of them can
            // overlap another on threads that share that instance, and other code locking the same
            // object is excluded as well.
            lock (Entites.Singleton.GetInstance.LockThread)
            {
                try
                {
                    // Includes Contact so that an existing rep arrives with its contact loaded,
                    // and its names can be updated in place.
                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.SalesRep> queryParam = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.SalesRep>();
                    queryParam.AddInclude(x => x.Contact);
                    queryParam.AddWhere(x => x.Number.Equals(numeroVendeur));
                    // Stays null when First finds no match or Read fails, because the empty catch
                    // swallows that exception. The null then selects the creation branch.
                    WELMEVEX.Acomba.PocoContext.SalesRep salesRep=null;
                    try
                    {
                        salesRep = Data.acombax.Read(queryParam).First();
                    }
                    catch { }
                    //si n'existe pas
                    if (salesRep == null)
                    {
                        // Creates a new rep. Number, both names, the individual flag and the sort
                        // key are all filled.
                        salesRep = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.SalesRep>();
                        salesRep.Number = this.numeroVendeur;
                        salesRep.Contact = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Contact>();
                        salesRep.Contact.FirstNameCareOf = this.prenomVendeur;
                        salesRep.Contact.Name = this.nomVendeur;
                        salesRep.Contact.IsIndividual = true;
                        // Adding a char to a string concatenates it. For example, first name "X"
                        // and last name "Y" give the sort key "X Y".
                        salesRep.SortKey = this.prenomVendeur + ' ' + this.nomVendeur;
                    }
                    else
                    {
                        //si contact non existant
                        if (salesRep.Contact == null)
                            salesRep.Contact = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Contact>();
                        // For an existing rep, only the two name fields are overwritten. The
                        // stored SortKey and IsIndividual are kept.
                        salesRep.Contact.FirstNameCareOf = this.prenomVendeur;
                        salesRep.Contact.Name = this.nomVendeur;
                    }
                    try
                    {
                        // An authentication failure or a service fault is shown and the method
                        // returns. Any other exception reaches the outer catch, which also shows
                        // it.
                        Data.acombax.ARService.SaveSalesRep(salesRep);
                    }
                    catch (Microsoft.IdentityModel.SecurityTokenService.FailedAuthenticationException error)
                    {
                        MessageBox.Show(error.Message);
                        return;
                    }
                    catch (System.ServiceModel.FaultException fault)
                    {
                        MessageBox.Show(fault.Message);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Catches everything thrown inside the lock, including failures of the lookups
                    // that are not wrapped, and only displays the message.
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Ajoute un client dans Acomba
        /// </summary>
        public void EnregistrerClientDansAcomba()
        {
            lock (Entites.Singleton.GetInstance.LockThread)
            {
                try
                {
                    // Null until the lookup succeeds. Null leads to a new customer being created
                    // with the local number.
                    WELMEVEX.Acomba.PocoContext.Customer customer = null;
                    // The includes load each related record that is overwritten below: contact,
                    // phones, addresses, emails, links and notes. Collections can then be edited
                    // in place instead of being recreated.
                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer> queryParam = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>();
                    queryParam.AddInclude(x => x.Contact);
                    queryParam.AddInclude(x => x.Contact.Phones);
                    queryParam.AddInclude(x => x.Contact.Addresses);
                    queryParam.AddInclude(x => x.Contact.Emails);
                    queryParam.AddInclude(x => x.CreditLine);
                    queryParam.AddInclude(x => x.TaxGroup);
                    queryParam.AddInclude(x => x.BillToCustomer);
                    queryParam.AddInclude(x => x.SalesRep);
                    queryParam.AddInclude(x => x.ARPaymentTerm);
                    queryParam.AddInclude(x => x.NoteSet); //ajout des notes
                    queryParam.AddInclude(x => x.NoteSet.Notes);
                    // Matches on the local customer number, which must equal the Acomba customer
                    // Number.
                    queryParam.AddWhere(x => x.Number == clientSql.Numero);
                    try
                    {
                        customer = Data.acombax.Read(queryParam).First();
                    }
                    catch { }
                    // No match, or a failed read, creates a new customer. Only Number is set here,
                    // and the rest is filled by the common code below.
                    if (customer == null)
                    {
                        customer = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Customer>();
                        customer.Number = clientSql.Numero;
                    }
                    //si contact non existant
                    if (customer.Contact == null)
                        customer.Contact = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Contact>();
                    // These values are copied every time, for new and existing customers alike.
                    customer.SortKey = clientSql.CleTri;
                    customer.Contact.Name = clientSql.Nom;
                    customer.IsActive = clientSql.Actif;
                    //verifie si particulier ou entreprise
                    if (clientSql.TypeDeClient == Comptabilite.Client.TypeClient.compagnie)//entreprise
                    {
                        customer.Contact.IsIndividual = false;
                        customer.Contact.FirstNameCareOf = clientSql.Prenom;
                    }
                    else//particulier
                    {
                        customer.Contact.IsIndividual = true;
                        customer.Contact.FirstNameCareOf = clientSql.Prenom;
                    }
                    #region VENDEUR du client
                    // Chain used to find the rep: local IdVendeur, then the local Usager, then its
                    // NoVendeur, then the Acomba SalesRep with that number. The result is null if
                    // the id is null, the user is not found or no rep matches.
                    WELMEVEX.Acomba.PocoContext.SalesRep salesRep = null;
                    if (clientSql.IdVendeur != null)
                    {
                        Entites.Usager user = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId((int)clientSql.IdVendeur);
                        if (user != null)
                        {
                            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.SalesRep> queryParam1 = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.SalesRep>();
                            queryParam1.AddWhere(x => x.Number == user.NoVendeur);
                            try
                            {
                                salesRep = Data.acombax.Read(queryParam1).First();
                            }
                            catch { }
                        }
                    }
                    // Assigned even when null, so a customer whose local rep is missing or
                    // unmatched loses any rep link it had in Acomba.
                    customer.SalesRep = salesRep;
                    #endregion
                    // The bill-to customer is found the same way: local IdFacturerA, then the
                    // local Client, then its Numero, then the Acomba Customer. Any missing step
                    // leaves the value null.
                    WELMEVEX.Acomba.PocoContext.Customer billToCust = null;
                    if (clientSql.IdFacturerA != null)
                    {
                        Comptabilite.Client facturerA = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId((int)clientSql.IdFacturerA);
                        if (facturerA != null)
                        {
                            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer> queryParam1 = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>();
                            queryParam1.AddWhere(x => x.Number == facturerA.Numero);
                            try
                            {
                                billToCust = Data.acombax.Read(queryParam1).First();
                            }
                            catch { }
                        }
                    }
                    // Null clears an existing bill-to link.
                    customer.BillToCustomer = billToCust;
                    #region Taxe
                    // Local tax group id, then its Numero, then the Acomba TaxGroup with that
                    // number. The result is null when there is no id or the read fails.
                    WELMEVEX.Acomba.PocoContext.TaxGroup taxGroup = null;//Acomba
                    if (clientSql.IdTaxeGroupe != null)
                    {
                        Comptabilite.Taxe.Groupe taxeSql = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId((int)clientSql.IdTaxeGroupe);
                        WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.TaxGroup> queryTaxGrp = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.TaxGroup>();
                        queryTaxGrp.AddWhere(x => x.Number == taxeSql.Numero);
                        try
                        {
                            taxGroup = Data.acombax.Read(queryTaxGrp).First();
                        }
                        catch { }
                    }
                    // Null clears an existing tax group.
                    customer.TaxGroup = taxGroup;
                    #endregion
                    #region Modalite
                    // Local payment term id, then its Numero, then the Acomba ARPaymentTerm. It
                    // stays null when there is no id, the term is not found or the read fails.
                    WELMEVEX.Acomba.PocoContext.ARPaymentTerm terme = null;
                    if (clientSql.IdTermePaiement != null)
                    {
                        Comptabilite.TermePaiement modaliteSql = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParId((int)clientSql.IdTermePaiement);
                        if (modaliteSql != null)
                        {
                            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ARPaymentTerm> queryTerm = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ARPaymentTerm>();
                            queryTerm.AddWhere(x => x.Number == modaliteSql.Numero);
                            try
                            {
                                terme = Data.acombax.Read(queryTerm).First();
                            }
                            catch { }
                        }
                    }
                    // Null clears an existing payment term.
                    customer.ARPaymentTerm = terme;
                    #endregion
                    // Only anglais maps to "EN-CA". Every other language value, French or not,
                    // becomes "FR-CA".
                    if (clientSql.LangueDuClient == Entites.Parametre.Langue.anglais)
                    {
                        customer.Contact.LanguageId = "EN-CA";
                    }
                    else
                        customer.Contact.LanguageId = "FR-CA";


                    //Adresse
                    Comptabilite.Province prov = Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(clientSql.IdProvince);
                    // Matches the Acomba region whose first or second name column equals the
                    // province's English name. First is not wrapped here, so if nothing matches
                    // the outer catch shows the error and the customer is not saved.
                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Region> regionQueryParam = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Region>();
                    regionQueryParam.AddWhere(x => x.Name_0 == prov.NomAn || x.Name_1 == prov.NomAn);
                    WELMEVEX.Acomba.PocoContext.Region region = Data.acombax.Read(regionQueryParam).First();

                    // The country is matched on its ISO code. As with the region, a missing match
                    // aborts the whole save through the outer catch.
                    Comptabilite.Pays pays = Entites.Singleton.GetInstance.GetDatabase.GetPays.GetPaysParId(clientSql.IdPays);
                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Country> countryQueryParam = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Country>();
                    countryQueryParam.AddWhere(x => x.ISOCode == pays.IsoCode);
                    WELMEVEX.Acomba.PocoContext.Country country = Data.acombax.Read(countryQueryParam).First();
                    // A customer loaded without addresses, or a new one, gets an empty collection
                    // so that Count and Add work below.
                    if (customer.Contact.Addresses == null)
                        customer.Contact.Addresses = new WELMEVEX.Core.Poco.TrackableCollection<WELMEVEX.Acomba.PocoContext.Address>();
                    // Only the first address is overwritten. Any further addresses stored in
                    // Acomba are left unchanged.
                    if (customer.Contact.Addresses.Count > 0)
                    {
                        customer.Contact.Addresses[0].StreetAddress = clientSql.Adresse;
                        customer.Contact.Addresses[0].City = clientSql.Ville;
                        customer.Contact.Addresses[0].ZipCode = clientSql.CodePostal;
                        customer.Contact.Addresses[0].Region = region;
                        customer.Contact.Addresses[0].Country = country;
                        // Both the update branch and the add branch write the type
                        // "AddressType.Other".
                        customer.Contact.Addresses[0].TypeId = "AddressType.Other";
                    }
                    else
                    {
                        // Builds the address as a new entity when the contact has none yet.
                        WELMEVEX.Acomba.PocoContext.Address addr = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Address>();
                        addr.StreetAddress = clientSql.Adresse;
                        addr.City = clientSql.Ville;
                        addr.ZipCode = clientSql.CodePostal;
                        addr.Region = region;
                        addr.Country = country;
                        addr.TypeId = "AddressType.Other";
                        customer.Contact.Addresses.Add(addr);
                    }
                    //site web
                    customer.Contact.WebSite = clientSql.SiteWeb;



                    //courriel
                    if (!String.IsNullOrWhiteSpace(clientSql.Courriel))
                    {
                        // A non-blank email replaces the address of the first stored email. If
                        // there is none, a new primary email is added.
                        if (customer.Contact.Emails == null)
                            customer.Contact.Emails = new WELMEVEX.Core.Poco.TrackableCollection<WELMEVEX.Acomba.PocoContext.Email>();
                        // An existing first email keeps its stored TypeId, and only its Address
                        // changes. Other emails remain.
                        if (customer.Contact.Emails.Count > 0)
                            customer.Contact.Emails[0].Address = clientSql.Courriel;
                        else
                        {
                            WELMEVEX.Acomba.PocoContext.Email email = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Email>();
                            email.TypeId = "EmailType.Primary";
                            email.Address = clientSql.Courriel;
                            customer.Contact.Emails.Add(email);
                        }
                    }
                    else //si pas de courriel on vide la liste
                    {
                        // Null, empty or whitespace-only Courriel removes every stored email.
                        if (customer.Contact.Emails != null && customer.Contact.Emails.Count>0)
                            customer.Contact.Emails.Clear();
                    }



                    //telephones
                    if (customer.Contact.Phones == null)
                        customer.Contact.Phones = new WELMEVEX.Core.Poco.TrackableCollection<WELMEVEX.Acomba.PocoContext.Phone>();
                    // Phones are replaced as a whole. After the Clear, the Acomba list holds
                    // exactly the local phones read just below.
                    customer.Contact.Phones.Clear();
                    foreach (Comptabilite.Client.Telephone tel in Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(clientSql.IdClient))
                    {
                        WELMEVEX.Acomba.PocoContext.Phone phone = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Phone>();
                        // Maps the four local phone types to Acomba type ids. Any other value
                        // leaves TypeId unassigned by this code.
                        switch (tel.TypeTelephone)
                        {
                            case Entites.Parametre.TypeTelephone.cellulaire:
                                phone.TypeId = "PhoneType.Mobile";
                                break;
                            case Entites.Parametre.TypeTelephone.fax:
                                phone.TypeId = "PhoneType.Fax";
                                break;
                            case Entites.Parametre.TypeTelephone.pagette:
                                phone.TypeId = "PhoneType.Pager";
                                break;
                            case Entites.Parametre.TypeTelephone.telephone:
                                phone.TypeId = "PhoneType.Phone";
                                break;
                        }
                        // Number and extension are copied as stored locally, with no formatting.
                        phone.Number = tel.Numero;
                        phone.Extension = tel.Poste;
                        customer.Contact.Phones.Add(phone);
                    }

                    /*NOTES*/
                    if (customer.NoteSet == null)
                        customer.NoteSet = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.NoteSet>();
                    // Notes are rebuilt from the local list on each save, so notes added only in
                    // Acomba are removed.
                    customer.NoteSet.Notes.Clear();
                    foreach (Comptabilite.Client.Note note in Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstNoteParIdClient(clientSql.IdClient))
                    {
                        // Attachment notes are not sent. Every other note type is copied.
                        if (note.TypeDeNote == Comptabilite.Client.Note.Type.pieceJointe)
                            continue;
                        WELMEVEX.Acomba.PocoContext.Note n = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Note>();
                        n.Date = note.Date;
                        n.Title = note.Titre;
                        n.Value = note.Corps;
                        // The flag is only ever set to true here. When AfficherFacturation is
                        // false, the value from GetNew is kept.
                        if (note.AfficherFacturation)
                            n.IsDisplayedWhileInvoicing = true;
                        customer.NoteSet.Notes.Add(n);
                    }
                    try
                    {
                        // Saves the customer and every edit above in one call. Errors are handled
                        // as in EnregistrerVendeur.
                        Data.acombax.ARService.SaveCustomer(customer);
                    }
                    catch (Microsoft.IdentityModel.SecurityTokenService.FailedAuthenticationException error)
                    {
                        MessageBox.Show(error.Message);
                        return;
                    }
                    catch (System.ServiceModel.FaultException fault)
                    {
                        MessageBox.Show(fault.Message);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any earlier failure, including an unmatched region or country, ends here
                    // with a message and nothing saved.
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Sends the local supplier to Acomba the same way customers are sent. It sets the tax
        /// numbers, pay-to supplier, tax group, payment term, first address, email and phones, and
        /// saves through the AP service.
        /// </summary>
        public void EnregistrerFournisseurDansAcomba()
        {
            lock (Entites.Singleton.GetInstance.LockThread)
            {
                try
                {
                    WELMEVEX.Acomba.PocoContext.Supplier fournisseur = null;
                    // The includes load the contact, its collections and the three linked records,
                    // so they can be replaced or edited in place.
                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Supplier> queryParam = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Supplier>();
                    queryParam.AddInclude(x => x.Contact);
                    queryParam.AddInclude(x => x.Contact.Phones);
                    queryParam.AddInclude(x => x.Contact.Addresses);
                    queryParam.AddInclude(x => x.Contact.Emails);
                    queryParam.AddInclude(x => x.TaxGroup);
                    queryParam.AddInclude(x => x.PaidToSupplier);
                    queryParam.AddInclude(x => x.APPaymentTerm);
                    queryParam.AddWhere(x => x.Number == fournSql.Numero);
                    try
                    {
                        fournisseur = Data.acombax.Read(queryParam).First();
                    }
                    catch { }
                    // A missing supplier, or a failed read, creates a new one with only the local
                    // number set.
                    if (fournisseur == null)
                    {
                        fournisseur = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Supplier>();
                        fournisseur.Number = fournSql.Numero;
                    }
                    if (fournisseur.Contact == null)
                        fournisseur.Contact = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Contact>();
                    fournisseur.SortKey = fournSql.CleTri;
                    fournisseur.Contact.Name = fournSql.Nom;
                    fournisseur.IsActive = fournSql.Actif;
                    // Copies the two local tax registration numbers into GST and PST.
                    fournisseur.GST = fournSql.NumeroTPS;
                    fournisseur.PST = fournSql.NumeroTVQ;
                    // The second argument of GetFournisseurParId is passed as false.
                    Comptabilite.Fournisseur payerA = null;
                    if (fournSql.IdPayeA != null)
                        payerA = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId((int)fournSql.IdPayeA, false);
                    // If the local pay-to supplier exists, the link is set to the Acomba supplier
                    // with that number. If no Acomba supplier matches, the link becomes null.
                    // Without a local pay-to supplier, the link is cleared.
                    if (payerA != null)
                    {
                        WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Supplier> queryPayerA = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Supplier>();
                        queryPayerA.AddWhere(x => x.Number == payerA.Numero);
                        WELMEVEX.Acomba.PocoContext.Supplier fourn = null;
                        try
                        {
                            fourn = Data.acombax.Read(queryPayerA).First();
                        }
                        catch { }
                        fournisseur.PaidToSupplier = fourn;
                    }
                    else
                        fournisseur.PaidToSupplier = null;
                    // Unlike the customer path, the tax group comes from Entites.GroupTaxes and is
                    // matched on its Abreviation, not on a Numero.
                    Entites.GroupTaxes taxeSql = null;
                    if (fournSql.IdTaxeGroupe != null)
                        taxeSql = Entites.GroupTaxes.GetGrTaxParId((int)fournSql.IdTaxeGroupe);
                    // A missing local tax group clears the Acomba link. A local group with no
                    // Acomba match also leaves the link null.
                    if (taxeSql != null)
                    {
                        WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.TaxGroup> queryTax = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.TaxGroup>();
                        queryTax.AddWhere(x => x.Number == taxeSql.Abreviation);
                        WELMEVEX.Acomba.PocoContext.TaxGroup tax = null;
                        try
                        {
                            tax = Data.acombax.Read(queryTax).First();
                        }
                        catch { }
                        fournisseur.TaxGroup = tax;
                    }
                    else
                        fournisseur.TaxGroup = null;
                    // The payment term comes from Entites.ModalitePaiement, and its Modalite value
                    // must equal the Acomba APPaymentTerm Number.
                    Entites.ModalitePaiement modaliteSql = null;
                    if (fournSql.IdTermePaiement != null)
                        modaliteSql = Entites.ModalitePaiement.GetModaliteParId((int)fournSql.IdTermePaiement);
                    if (modaliteSql != null)
                    {
                        WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.APPaymentTerm> queryModalite = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.APPaymentTerm>();
                        queryModalite.AddWhere(x => x.Number == modaliteSql.Modalite);
                        WELMEVEX.Acomba.PocoContext.APPaymentTerm modalite = null;
                        try
                        {
                            modalite = Data.acombax.Read(queryModalite).First();
                        }
                        catch { }
                        fournisseur.APPaymentTerm = modalite;
                    }
                    else
                        fournisseur.APPaymentTerm = null;
                    //Adresse
                    Comptabilite.Province prov = Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(fournSql.IdProvince);
                    // The region and country are resolved the same way as for customers. A missing
                    // match throws past these unwrapped First calls, so the supplier is not saved.
                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Region> regionQueryParam = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Region>();
                    regionQueryParam.AddWhere(x => x.Name_0 == prov.NomAn || x.Name_1 == prov.NomAn);
                    WELMEVEX.Acomba.PocoContext.Region region = Data.acombax.Read(regionQueryParam).First();
                    Comptabilite.Pays pays = Entites.Singleton.GetInstance.GetDatabase.GetPays.GetPaysParId(fournSql.IdPays);
                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Country> countryQueryParam = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Country>();
                    countryQueryParam.AddWhere(x => x.ISOCode == pays.IsoCode);
                    WELMEVEX.Acomba.PocoContext.Country country = Data.acombax.Read(countryQueryParam).First();
                    if (fournisseur.Contact == null)
                        fournisseur.Contact = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Contact>();
                    if (fournisseur.Contact.Addresses == null)
                        fournisseur.Contact.Addresses = new WELMEVEX.Core.Poco.TrackableCollection<WELMEVEX.Acomba.PocoContext.Address>();
                    // Only the first address is rewritten, with type "AddressType.Other". Any
                    // other stored addresses are kept.
                    if (fournisseur.Contact.Addresses.Count > 0)
                    {
                        fournisseur.Contact.Addresses[0].StreetAddress = fournSql.Adresse;
                        fournisseur.Contact.Addresses[0].City = fournSql.Ville;
                        fournisseur.Contact.Addresses[0].ZipCode = fournSql.CodePostal;
                        fournisseur.Contact.Addresses[0].Region = region;
                        fournisseur.Contact.Addresses[0].Country = country;
                        fournisseur.Contact.Addresses[0].TypeId = "AddressType.Other";
                    }
                    else
                    {
                        WELMEVEX.Acomba.PocoContext.Address addr = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Address>();
                        addr.StreetAddress = fournSql.Adresse;
                        addr.City = fournSql.Ville;
                        addr.ZipCode = fournSql.CodePostal;
                        addr.Region = region;
                        addr.Country = country;
                        addr.TypeId = "AddressType.Other";
                        fournisseur.Contact.Addresses.Add(addr);
                    }
                    //site web
                    fournisseur.Contact.WebSite = fournSql.SiteWeb;
                    //courriel
                    if (!String.IsNullOrWhiteSpace(fournSql.Courriel))
                    {
                        // Email rules are the same as for customers. A non-blank value replaces
                        // the first email's address or adds a primary email, and a blank value
                        // clears the list.
                        if (fournisseur.Contact.Emails == null)
                            fournisseur.Contact.Emails = new WELMEVEX.Core.Poco.TrackableCollection<WELMEVEX.Acomba.PocoContext.Email>();
                        if (fournisseur.Contact.Emails.Count > 0)
                            fournisseur.Contact.Emails[0].Address = fournSql.Courriel;
                        else
                        {
                            WELMEVEX.Acomba.PocoContext.Email email = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Email>();
                            email.TypeId = "EmailType.Primary";
                            email.Address = fournSql.Courriel;
                            fournisseur.Contact.Emails.Add(email);
                        }
                    }
                    else //si pas de courriel on vide la liste
                    {
                        if (fournisseur.Contact.Emails != null && fournisseur.Contact.Emails.Count > 0)
                            fournisseur.Contact.Emails.Clear();
                    }
                    //telephones
                    if (fournisseur.Contact.Phones == null)
                        fournisseur.Contact.Phones = new WELMEVEX.Core.Poco.TrackableCollection<WELMEVEX.Acomba.PocoContext.Phone>();
                    // Phones are fully replaced by the local list for IdFournisseur.
                    fournisseur.Contact.Phones.Clear();
                    foreach (Comptabilite.Fournisseur.Telephone tel in Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstTelephonesParFournisseur(fournSql.IdFournisseur))
                    {
                        WELMEVEX.Acomba.PocoContext.Phone phone = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Phone>();
                        // Uses the same four-way type mapping as the customer path. Any other type
                        // leaves TypeId unassigned here.
                        switch (tel.TypeTelephone)
                        {
                            case Entites.Parametre.TypeTelephone.cellulaire:
                                phone.TypeId = "PhoneType.Mobile";
                                break;
                            case Entites.Parametre.TypeTelephone.fax:
                                phone.TypeId = "PhoneType.Fax";
                                break;
                            case Entites.Parametre.TypeTelephone.pagette:
                                phone.TypeId = "PhoneType.Pager";
                                break;
                            case Entites.Parametre.TypeTelephone.telephone:
                                phone.TypeId = "PhoneType.Phone";
                                break;
                        }
                        phone.Number = tel.Numero;
                        phone.Extension = tel.Poste;
                        fournisseur.Contact.Phones.Add(phone);
                    }
                    try
                    {
                        // Suppliers are saved through APService, while customers and reps use
                        // ARService.
                        Data.acombax.APService.SaveSupplier(fournisseur);
                    }
                    catch (Microsoft.IdentityModel.SecurityTokenService.FailedAuthenticationException error)
                    {
                        MessageBox.Show(error.Message);
                        return;
                    }
                    catch (System.ServiceModel.FaultException fault)
                    {
                        MessageBox.Show(fault.Message);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Shows any unhandled failure. The caller gets no exception.
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Supprimer les telephones dans Acomba d'un client
        /// </summary>
        public void SupprimerTelClient()
        {
            // Despite the method's name, this resynchronizes the Acomba phones with the local
            // list. Acomba ends up with the local phones, or none if the local list is empty.
            lock (Entites.Singleton.GetInstance.LockThread) //Utilisable une seule fois à la fois.
            {
                try
                {
                    // Loads only Contact and Phones, which are the only parts this method changes.
                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer> queryParam = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>();
                    queryParam.AddInclude(x => x.Contact);
                    queryParam.AddInclude(x => x.Contact.Phones);
                    queryParam.AddWhere(x => x.Number.Equals(clientSql.Numero));
                    WELMEVEX.Acomba.PocoContext.Customer customer = null;
                    try
                    {
                        customer = Data.acombax.Read(queryParam).First();
                    }
                    catch  { }
                    // If no customer with this number exists in Acomba, nothing is created and
                    // nothing is saved.
                    if (customer != null)
                    {
                        //supprimer les telephones
                        customer.Contact.Phones.Clear();
                        //on remet les telephones à jour
                        foreach (Comptabilite.Client.Telephone tel in Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(clientSql.IdClient))
                        {
                            // Each local phone becomes a new Acomba phone, using the same type
                            // mapping as EnregistrerClientDansAcomba.
                            WELMEVEX.Acomba.PocoContext.Phone phone = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Phone>();
                            switch (tel.TypeTelephone)
                            {
                                case Entites.Parametre.TypeTelephone.cellulaire:
                                    phone.TypeId = "PhoneType.Mobile";
                                    break;
                                case Entites.Parametre.TypeTelephone.fax:
                                    phone.TypeId = "PhoneType.Fax";
                                    break;
                                case Entites.Parametre.TypeTelephone.pagette:
                                    phone.TypeId = "PhoneType.Pager";
                                    break;
                                case Entites.Parametre.TypeTelephone.telephone:
                                    phone.TypeId = "PhoneType.Phone";
                                    break;
                            }
                            phone.Number = tel.Numero;
                            phone.Extension = tel.Poste;
                            customer.Contact.Phones.Add(phone);
                        }
                        try
                        {
                            // Saves the customer with the rebuilt phone list. Errors are only
                            // displayed.
                            Data.acombax.ARService.SaveCustomer(customer);
                        }
                        catch (Microsoft.IdentityModel.SecurityTokenService.FailedAuthenticationException error)
                        {
                            MessageBox.Show(error.Message);
                            return;
                        }
                        catch (System.ServiceModel.FaultException fault)
                        {
                            MessageBox.Show(fault.Message);
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Shows any other failure, for example a customer loaded without a contact.
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Supprimer les telephones dans Acomba d'un fournisseur
        /// </summary>
        public void SupprimerTelFourn()
        {
            // Supplier counterpart of SupprimerTelClient. It replaces the Acomba phones of the
            // supplier with number fournSql.Numero by the local phones for fournSql.IdFournisseur.
            lock (Entites.Singleton.GetInstance.LockThread)
            {
                try
                {
                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Supplier> queryParam = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Supplier>();
                    queryParam.AddInclude(x => x.Contact);
                    queryParam.AddInclude(x => x.Contact.Phones);
                    queryParam.AddWhere(x => x.Number.Equals(fournSql.Numero));
                    WELMEVEX.Acomba.PocoContext.Supplier supplier = null;
                    try
                    {
                        supplier = Data.acombax.Read(queryParam).First();
                    }
                    catch { }
                    // A supplier not found in Acomba is left alone, and no new record is made.
                    if (supplier != null)
                    {
                        //supprimer les telephones
                        supplier.Contact.Phones.Clear();
                        //on remet les telephones à jour
                        foreach (Comptabilite.Fournisseur.Telephone tel in Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstTelephonesParFournisseur(fournSql.IdFournisseur))
                        {
                            // Uses the same type mapping as the other phone loops. Unlisted types
                            // leave TypeId unassigned by this code.
                            WELMEVEX.Acomba.PocoContext.Phone phone = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Phone>();
                            switch (tel.TypeTelephone)
                            {
                                case Entites.Parametre.TypeTelephone.cellulaire:
                                    phone.TypeId = "PhoneType.Mobile";
                                    break;
                                case Entites.Parametre.TypeTelephone.fax:
                                    phone.TypeId = "PhoneType.Fax";
                                    break;
                                case Entites.Parametre.TypeTelephone.pagette:
                                    phone.TypeId = "PhoneType.Pager";
                                    break;
                                case Entites.Parametre.TypeTelephone.telephone:
                                    phone.TypeId = "PhoneType.Phone";
                                    break;
                            }
                            phone.Number = tel.Numero;
                            phone.Extension = tel.Poste;
                            supplier.Contact.Phones.Add(phone);
                        }
                        try
                        {
                            // Saved through the AP service. Authentication and service faults are
                            // shown before returning.
                            Data.acombax.APService.SaveSupplier(supplier);
                        }
                        catch (Microsoft.IdentityModel.SecurityTokenService.FailedAuthenticationException error)
                        {
                            MessageBox.Show(error.Message);
                            return;
                        }
                        catch (System.ServiceModel.FaultException fault)
                        {
                            MessageBox.Show(fault.Message);
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any other exception is shown and swallowed.
                    MessageBox.Show(ex.Message);
                }
            }
        }

    }
}
