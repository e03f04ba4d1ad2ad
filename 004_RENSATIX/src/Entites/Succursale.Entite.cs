/*
 * Maps one branch row of the succursale table to an object and writes it back through
 * parameterized MySQL commands. Nested classes handle the rows that hang off a branch: phones,
 * responsible users, per-user default printers, masked inventory categories, default location
 * settings and served warehouses. Most methods open their own Connexion, bind properties as
 * parameters, run one statement batch, then close the connection and clear the parameters. The
 * methods that take a MySqlCommand run on the caller's connection instead, and leave opening and
 * closing to the caller. The branch key numero is set by Ajouter from the generated id, and
 * Modifier, Delete, the partial updates and EstUtilise all select by it.
 */
using MySqlConnector;
using System.Collections.Generic;
using System.Linq;
using System;
using RENSATIX.Comptabilite;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Most properties mirror succursale columns, but Ajouter and Modifier do not bind all of them.
    /// The delivery defaults are written by UpdateParamLivEnCours, and some values come only from
    /// the constructors.
    /// </summary>
    public class Succursale
    {
        /// <summary>
        /// Branch key. After Ajouter it holds the id the insert produced, and Modifier, Delete,
        /// UpdateParamLivEnCours, UpdateLogoCompagnie, EstUtilise and GetTelephonePrincipal all use
        /// it to find rows.
        /// </summary>
        public int numero { get; set; }
        public string nom { get; set; }
        public string adresse { get; set; }
        public string telephone { get; set; }
        /// <summary>
        /// Stored through Convert.ToInt16, so true is written as 1 and false as 0. StatutToString
        /// turns a value of this kind into display text.
        /// </summary>
        public bool statut { get; set; }
        public string impCeuillette { get; set; }
        public string impLivraison { get; set; }
        public string folio { get; set; }
        public string numIdCaisse { get; set; }
        public string nomMembre { get; set; }
        public string nomCaisseMembre { get; set; }
        public string LogoPrincipal { get; set; }
        public string LogoSecondaire { get; set; }
        public string ImprimanteDefautEtiquette { get; set; }
        public int ModeleDefaut { get; set; }
        public string SiteWeb { get; set; }
        public string ImprimanteDefautRecu { get; set; }
        /// <summary>
        /// NbreJourSuivantDefault, NbreDernierMoisDefault, JourSuivantActiverDefault and
        /// NePasAfficherInstallationTableauDeBord are written to the database only by
        /// UpdateParamLivEnCours, never by Ajouter or Modifier.
        /// </summary>
        public int NbreJourSuivantDefault { get; set; }
        public int NbreDernierMoisDefault { get; set; }
        public bool JourSuivantActiverDefault { get; set; }
        public bool NePasAfficherInstallationTableauDeBord { get; set; }
        /// <summary>
        /// Computed on every read from nom through Methodes.ToLowerFirstLetterCapitalize. It has no
        /// setter and no column of its own, so changing nom is the only way to change it.
        /// </summary>
        public string NomAffichage { get { return Methodes.ToLowerFirstLetterCapitalize(nom); } }
        public string Ville { get; set; }
        public int IdPays { get; set; }
        public int IdProvince { get; set; }
        public string CodePostal { get; set; }
        /// <summary>
        /// Written as the enum's integer value into the langue column.
        /// </summary>
        public Parametre.Langue Langue { get; set; }
        public bool ECueilletteNA { get; set; }
        /// <summary>
        /// Raw image bytes, written as a LONGBLOB. Ajouter, Modifier and UpdateLogoCompagnie turn a
        /// zero-length array into null first, so the column gets NULL rather than an empty blob.
        /// </summary>
        public byte[] LogoCompagnie { get; set; }
        public bool EstEntrepot { get; set; }
        /// <summary>
        /// Nullable, and no command in this class reads or writes it.
        /// </summary>
        public long? IdShopifyLocation { get; set; }

        /// <summary>
        /// Leaves every property at its default, for callers that assign fields one by one before
        /// calling a write method.
        /// </summary>
        public Succursale() { }

        /// <summary>
        /// Sets only the key and name. Calling Ajouter or Modifier on such an object writes null,
        /// empty or zero values for every other bound column.
        /// </summary>
        public Succursale(int numero, string nom)
        {
            this.numero = numero;
            this.nom = nom;
        }

        /// <summary>
        /// Copies each argument onto its property. Argument order differs from property order:
        /// jourSuivantActiver comes between nbreJourSuivant and nbreDernierMois. IdShopifyLocation
        /// is not set here.
        /// </summary>
        public Succursale(int numero, string nom, string adresse, string telephone, bool statut,
            string impCueil, string impLiv, string folio, string numIdCaisse, string nomMembre,
            string nomCaisseMembre, string logoPrincipal, string logoSecondaire, string imprimanteDefautEtiquette,
            int modeleDefaut, string siteWeb, string impRecu, int nbreJourSuivant, bool jourSuivantActiver, int nbreDernierMois, bool nePasAffInsTableauBord, string ville, 
            int idPays,int idProv, string codePos, Parametre.Langue langue, bool eCueilletteNA, byte[] logoCompagnie, bool estEntrepot)
        {
            this.numero = numero;
            this.nom = nom;
            this.adresse = adresse;
            this.telephone = telephone;
            this.statut = statut;
            impCeuillette = impCueil;
            impLivraison = impLiv;
            this.folio = folio;
            this.numIdCaisse = numIdCaisse;
            this.nomMembre = nomMembre;
            this.nomCaisseMembre = nomCaisseMembre;
            LogoPrincipal = logoPrincipal;
            LogoSecondaire = logoSecondaire;
            ImprimanteDefautEtiquette = imprimanteDefautEtiquette;
            ModeleDefaut = modeleDefaut;
            SiteWeb = siteWeb;
            ImprimanteDefautRecu = impRecu;
            NbreJourSuivantDefault = nbreJourSuivant;
            JourSuivantActiverDefault = jourSuivantActiver;
            NbreDernierMoisDefault = nbreDernierMois;
            NePasAfficherInstallationTableauDeBord = nePasAffInsTableauBord;
            Ville = ville;
            IdPays = idPays;
            IdProvince = idProv;
            CodePostal = codePos;
            Langue = langue;
            ECueilletteNA = eCueilletteNA;
            LogoCompagnie = logoCompagnie;
            EstEntrepot = estEntrepot;
        }

        /// <summary>
        /// Inserts this branch as a new succursale row, then replaces numero with the id MySQL
        /// reports for the insert. The INSERT has no column list, so the values must follow the
        /// table's column order. The constants and nulls fill positions this method does not bind,
        /// so the four delivery-default properties and IdShopifyLocation are ignored here.
        /// </summary>
        public void Ajouter()
        {
            // A null receipt printer or main logo becomes an empty string, so those two columns
            // never get NULL from here. The other strings are bound as they are, nulls included.
            if (ImprimanteDefautRecu == null) ImprimanteDefautRecu = string.Empty;
            if (LogoPrincipal == null) LogoPrincipal = string.Empty;
            if (LogoCompagnie != null && LogoCompagnie.Length == 0) LogoCompagnie = null;
            // The using block disposes the Connexion even when ExecuteNonQuery throws. In that
            // case the explicit Close and Parameters.Clear below are skipped.
            using (Connexion con = new Connexion(true))
            {
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                cmd.Parameters.Add("@adresse", MySqlDbType.String).Value = adresse;
                cmd.Parameters.Add("@telephone", MySqlDbType.String).Value = telephone;
                // Booleans are bound as Int16, so true goes in as 1 and false as 0. Statut,
                // ECueilletteNA and EstEntrepot all follow this rule.
                cmd.Parameters.Add("@statut", MySqlDbType.Int16).Value = Convert.ToInt16(statut);
                cmd.Parameters.Add("@numero", MySqlDbType.Int16).Value = numero;
                cmd.Parameters.Add("@impCueil", MySqlDbType.String).Value = impCeuillette;
                cmd.Parameters.Add("@impLiv", MySqlDbType.String).Value = impLivraison;
                cmd.Parameters.Add("@folio", MySqlDbType.String).Value = folio;
                cmd.Parameters.Add("@numIdCaisse", MySqlDbType.String).Value = numIdCaisse;
                cmd.Parameters.Add("@nomMembre", MySqlDbType.String).Value = nomMembre;
                cmd.Parameters.Add("@nomCaisseMembre", MySqlDbType.String).Value = nomCaisseMembre;
                cmd.Parameters.Add("@logoPrincipal", MySqlDbType.String).Value = LogoPrincipal;
                cmd.Parameters.Add("@logoSecondaire", MySqlDbType.String).Value = LogoSecondaire;
                cmd.Parameters.Add("@imprimanteDefautEtiquette", MySqlDbType.String).Value = ImprimanteDefautEtiquette;
                cmd.Parameters.Add("@modeleDefaut", MySqlDbType.Int32).Value = ModeleDefaut;
                cmd.Parameters.Add("@web", MySqlDbType.String).Value = SiteWeb;
                cmd.Parameters.Add("@impRecu", MySqlDbType.String).Value = ImprimanteDefautRecu;
                cmd.Parameters.Add("@ville", MySqlDbType.String).Value = Ville;
                cmd.Parameters.Add("@idPays", MySqlDbType.Int32).Value = IdPays;
                cmd.Parameters.Add("@idProv", MySqlDbType.Int32).Value = IdProvince;
                cmd.Parameters.Add("@zipCode", MySqlDbType.String).Value = CodePostal;
                // The enum is cast to int so the column receives its numeric value rather than its
                // name.
                cmd.Parameters.Add("@langue", MySqlDbType.Int16).Value = (int)Langue;
                cmd.Parameters.Add("@eCueilletteNA", MySqlDbType.Int16).Value = Convert.ToInt16(ECueilletteNA);
                cmd.Parameters.Add("@logoCompagnie", MySqlDbType.LongBlob).Value = LogoCompagnie;
                cmd.Parameters.Add("@estEntrepot", MySqlDbType.Int16).Value = Convert.ToInt16(EstEntrepot);

                // Because the list is positional, adding, removing or reordering a column in
                // succursale shifts every later value. This string must change whenever the
                // table's column layout does.
                cmd.CommandText = "INSERT INTO succursale " +
                    "VALUES (@numero, @nom, @adresse, @telephone, @statut, @impCueil, @impLiv, @folio, " +
                    "@numIdCaisse, @nomMembre, @nomCaisseMembre, @logoPrincipal, @logoSecondaire, @imprimanteDefautEtiquette, @modeleDefaut, @web, @impRecu, 1, 0, 1, 0, @ville, @idPays, @idProv, @zipCode, @langue, @eCueilletteNA,@logoCompagnie,null,null,@estEntrepot,null,null);";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                // LastInsertedId is a long, and Convert.ToInt32 throws OverflowException if it
                // exceeds the int range. The value bound as @numero is overwritten here, so
                // callers read the new key from numero after the call.
                numero = Convert.ToInt32(cmd.LastInsertedId);
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Rewrites the row whose Numero equals numero with the current property values. numero
        /// itself is never changed. If no row has that key, the statement affects nothing and its
        /// row count is discarded, so no error reaches the caller. Like Ajouter, it leaves out the
        /// four delivery defaults and IdShopifyLocation.
        /// </summary>
        public void Modifier()
        {
            // Same normalization as Ajouter, so a null receipt printer, a null main logo and an
            // empty company logo are stored the same way whether the row was inserted or updated.
            if (ImprimanteDefautRecu == null) ImprimanteDefautRecu = string.Empty;
            if (LogoPrincipal == null) LogoPrincipal = string.Empty;
            if (LogoCompagnie != null && LogoCompagnie.Length == 0) LogoCompagnie = null;
            using (Connexion con = new Connexion(true))
            {
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@numero", MySqlDbType.Int32).Value = numero;
                cmd.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                cmd.Parameters.Add("@adresse", MySqlDbType.String).Value = adresse;
                cmd.Parameters.Add("@telephone", MySqlDbType.String).Value = telephone;
                cmd.Parameters.Add("@statut", MySqlDbType.Int16).Value = Convert.ToInt16(statut);
                cmd.Parameters.Add("@impCueil", MySqlDbType.String).Value = impCeuillette;
                cmd.Parameters.Add("@impLiv", MySqlDbType.String).Value = impLivraison;
                cmd.Parameters.Add("@folio", MySqlDbType.String).Value = folio;
                cmd.Parameters.Add("@numIdCaisse", MySqlDbType.String).Value = numIdCaisse;
                cmd.Parameters.Add("@nomMembre", MySqlDbType.String).Value = nomMembre;
                cmd.Parameters.Add("@nomCaisseMembre", MySqlDbType.String).Value = nomCaisseMembre;
                cmd.Parameters.Add("@logoPrincipal", MySqlDbType.String).Value = LogoPrincipal;
                cmd.Parameters.Add("@logoSecondaire", MySqlDbType.String).Value = LogoSecondaire;
                cmd.Parameters.Add("@imprimanteDefautEtiquette", MySqlDbType.String).Value = ImprimanteDefautEtiquette;
                cmd.Parameters.Add("@modeleDefaut", MySqlDbType.Int32).Value = ModeleDefaut;
                cmd.Parameters.Add("@web", MySqlDbType.String).Value = SiteWeb;
                cmd.Parameters.Add("@impRecu", MySqlDbType.String).Value = ImprimanteDefautRecu;
                cmd.Parameters.Add("@ville", MySqlDbType.String).Value = Ville;
                cmd.Parameters.Add("@idPays", MySqlDbType.Int32).Value = IdPays;
                cmd.Parameters.Add("@idProv", MySqlDbType.Int32).Value = IdProvince;
                cmd.Parameters.Add("@zipCode", MySqlDbType.String).Value = CodePostal;
                cmd.Parameters.Add("@langue", MySqlDbType.Int16).Value = (int)Langue;
                cmd.Parameters.Add("@eCueilletteNA", MySqlDbType.Int16).Value = Convert.ToInt16(ECueilletteNA);
                cmd.Parameters.Add("@logoCompagnie", MySqlDbType.LongBlob).Value = LogoCompagnie;
                cmd.Parameters.Add("@estEntrepot", MySqlDbType.Int16).Value = Convert.ToInt16(EstEntrepot);

                // Columns are named explicitly here, unlike the positional INSERT, so the SET
                // order does not matter. Several column names differ from the property names:
                // SiteWeb goes to site_web, ImprimanteDefautRecu to imprimante_recu, CodePostal to
                // code_postal, ECueilletteNA to e_cueillette_na and LogoCompagnie to
                // logo_compagnie.
                cmd.CommandText = "UPDATE succursale SET Nom=@nom, Adresse=@adresse, Telephone=@telephone, Statut=@statut, impceuillette = @impCueil, " +
                    "implivraison = @impLiv, Folio = @folio, NumIdCaisse = @numIdCaisse, NomMembre = @nomMembre, NomCaisseMembre = @nomCaisseMembre, LogoPrincipal = @logoPrincipal, LogoSecondaire = @logoSecondaire, ImprimanteEtiquetteDefaut = @imprimanteDefautEtiquette, ModeleDefaut = @modeleDefaut, site_web = @web, imprimante_recu = @impRecu, ville = @ville, idpays = @idPays, idprovince = @idProv, code_postal = @zipCode, langue = @langue, e_cueillette_na = @eCueilletteNA,logo_compagnie = @logoCompagnie,est_entrepot = @estEntrepot WHERE Numero=@numero";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Removes the branch row and, in the same command, its rows in eight other tables keyed by
        /// the branch id. It does not check whether the branch is still referenced; EstUtilise is
        /// the separate check for that.
        /// </summary>
        public void Delete()
        {
            using (Connexion con = new Connexion(true))
            {
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = numero;
                // The image table is filtered by entity type as well as id. Images whose identite
                // equals this branch number but belong to another entity type are left untouched.
                cmd.Parameters.Add("@typeentite", MySqlDbType.Int16).Value = (int)Image.Entite.succursale;
                // Nine semicolon-separated statements are sent through one ExecuteNonQuery, all
                // bound to the same @id. Some tables match the branch on idsuccursale, while
                // succursale_responsable uses numerosuccursale.
                cmd.CommandText = "delete from succursale where numero = @id; delete from succursale_telephone where idsuccursale = @id; delete from succursale_produit where idsuccursale = @id; delete from localisation where idsuccursale = @id; delete from succursale_responsable where numerosuccursale = @id; delete from succursale_imprimante_defaut where idsuccursale = @id;delete from image where identite = @id and entite = @typeentite;delete from succursale_inventaire_masque where idsuccursale = @id;delete from succursale_parametre where idsuccursale = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes only the four delivery and dashboard default columns of this branch, leaving
        /// every other column as it is. These are the values Ajouter and Modifier do not take from
        /// properties.
        /// </summary>
        public void UpdateParamLivEnCours()
        {
            using (Connexion con = new Connexion(true))
            {
                MySqlCommand cmd = con.MySqlCommande;

                // Property-to-column pairing: NbreDernierMoisDefault goes to dernier_mois_default
                // and NbreJourSuivantDefault to jour_suivant_default. JourSuivantActiverDefault
                // goes to jour_suivant_activer_default and NePasAfficherInstallationTableauDeBord
                // to pas_aff_ins_expedition.
                cmd.Parameters.Add("@nbreDernierMois", MySqlDbType.Int16).Value = NbreDernierMoisDefault;
                cmd.Parameters.Add("@nbreJoursSuivant", MySqlDbType.Int16).Value = NbreJourSuivantDefault;
                cmd.Parameters.Add("@jourSuivantActif", MySqlDbType.Int16).Value = Convert.ToInt16(JourSuivantActiverDefault);
                cmd.Parameters.Add("@nePasAffIns", MySqlDbType.Int16).Value = Convert.ToInt16(NePasAfficherInstallationTableauDeBord);
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = numero;

                cmd.CommandText = "update succursale set jour_suivant_default = @nbreJoursSuivant, jour_suivant_activer_default = @jourSuivantActif, dernier_mois_default = @nbreDernierMois, pas_aff_ins_expedition = @nePasAffIns where numero = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Updates logo_compagnie alone, so the logo can change without resending the other columns
        /// that Modifier would overwrite.
        /// </summary>
        public void UpdateLogoCompagnie()
        {
            // An empty array is stored as NULL, the same rule Ajouter and Modifier apply.
            if (LogoCompagnie != null && LogoCompagnie.Length == 0) LogoCompagnie = null;
            using (Connexion con = new Connexion(true))
            {
                MySqlCommand cmd = con.MySqlCommande;

                cmd.CommandText = "UPDATE succursale SET logo_compagnie = @logoCompagnie WHERE Numero=@numero";
                cmd.Parameters.Add("@numero", MySqlDbType.Int32).Value = numero;
                cmd.Parameters.Add("@logoCompagnie", MySqlDbType.LongBlob).Value = LogoCompagnie;
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Returns true when any of the fourteen SELECTs joined by UNION ALL yields a row tied to
        /// numero. A false result means none of those tables refer to the branch under the
        /// conditions written in the query.
        /// </summary>
        public bool EstUtilise()
        {
            using (Connexion con = new Connexion(true))
            {
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = numero;
                // In MySQL, a LIMIT after the last SELECT of an unparenthesized union applies to
                // the whole union, so at most one row comes back. A livraisons_localisation row
                // counts when its stock location belongs to a localisation of this branch. A
                // localisation counts only if one of its localisationstock rows has quantite other
                // than 0, so a localisation whose stock rows are all 0 does not mark the branch as
                // used. transfert is checked only on idsuccursale_depart, while transfert_detail
                // is checked on both departure and destination.
                cmd.CommandText = "select id from commande where idsuccursale = @id union all select idlignecommande from detail_commande where idsuccursale = @id union all select idecart from ecart_priseinventaire where idsuccursale = @id union all select idechantillons from echantillons where succursale = @id union all select idechantillons from echantillons_paiement where idsuccursale = @id union all select idlivraison from livraison_traite where idsuccursale = @id union all select ll.idlivraison from livraisons_localisation as ll join localisationstock as locStck on locStck.id = ll.idlocalisation_stock join localisation as loc on loc.id = locStck.idlocalisation and loc.idsuccursale = @id union all select loc.id from localisation as loc join localisationstock as locStck on locStck.idlocalisation = loc.id and locStck.quantite <> 0 where loc.idsuccursale = @id union all select IdSuccursale from succursale_produit where idsuccursale = @id union all select idtransactions from transactions where idsuccursale = @id union all select idsuccursale from transactions_priorite where idsuccursale = @id union all select idtransfert from transfert where idsuccursale_depart = @id union all select idtransfert from transfert_detail where idsuccursale_depart = @id or idsuccursale_destination = @id union all select idlivraisons from livraisons where idsuccursale = @id limit 1;";
                cmd.Connection.Open();
                MySqlDataReader dr = cmd.ExecuteReader();
                // Only the presence of a row matters, so the reader is never advanced. HasRows is
                // read before the connection is closed.
                bool returnValue = dr.HasRows;
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return returnValue;
            }
        }

        /// <summary>
        /// Loads every phone row of this branch through GetDatabase, passing the optional database
        /// and address along. Returns the Numero of the first row whose type is
        /// TypeTelephone.telephone, in the order the list comes back. With rows of types X,
        /// telephone (A) and telephone (B), the result is A. Returns an empty string, not null,
        /// when the list is null, empty or has no row of that type.
        /// </summary>
        public string GetTelephonePrincipal(string database = null, string address = null)
        {
            GetDatabase database1 = new GetDatabase();
            List<Telephone> lstTelephones = database1.GetSuccursale.GetLstTelephonesParSuccursale(numero, database, address);
            string numTelephonePrincipal = string.Empty;
            
            // The Count guard keeps First from throwing InvalidOperationException when no row
            // matches. The list is walked twice, once for Count and once for First.
            if (lstTelephones != null && lstTelephones.Count(t => t.TypeTelephone == Parametre.TypeTelephone.telephone) > 0) 
                numTelephonePrincipal = lstTelephones.First(t => t.TypeTelephone == Parametre.TypeTelephone.telephone).Numero;

            return numTelephonePrincipal;
        }

        /// <summary>
        /// Same selection as GetTelephonePrincipal, but it reads through GetDatabase2 on the
        /// caller's command instead of opening a new Connexion.
        /// </summary>
        public string GetTelephonePrincipal2(MySqlCommand commande)
        {
            GetDatabase2 database = new GetDatabase2();
            List<Telephone> lstTelephones = database.GetSuccursale.GetLstTelephonesParSuccursale(commande, numero);
            string numTelephonePrincipal = string.Empty;

            if (lstTelephones != null && lstTelephones.Count(t => t.TypeTelephone == Parametre.TypeTelephone.telephone) > 0)
                numTelephonePrincipal = lstTelephones.First(t => t.TypeTelephone == Parametre.TypeTelephone.telephone).Numero;

            return numTelephonePrincipal;
        }

        /// <summary>
        /// Loads the province by IdProvince and builds one line as adresse, Ville, province NomAn
        /// in parentheses, then CodePostal. For A, B, C and D the result is "A, B (C) D". A null
        /// adresse, Ville or CodePostal prints as nothing and leaves the separators, giving ", B
        /// (C) D" when adresse is null. If the lookup returns null, reading NomAn throws
        /// NullReferenceException.
        /// </summary>
        public string GetAdresse(string database = null, string address = null)
        {
            GetDatabase database1 = new GetDatabase();
            Comptabilite.Province prov = database1.GetProvince.GetProvinceParId(IdProvince, database, address);
            return string.Format("{0}, {1} ({2}) {3}", adresse, Ville, prov.NomAn, CodePostal);
        }

        /// <summary>
        /// Same format and null behaviour as GetAdresse, with the province read through the
        /// caller's command.
        /// </summary>
        public string GetAdresse2(MySqlCommand commande)
        {
            GetDatabase2 database = new GetDatabase2();
            Comptabilite.Province prov = database.GetProvince.GetProvinceParId(commande, IdProvince);
            return string.Format("{0}, {1} ({2}) {3}", adresse, Ville, prov.NomAn, CodePostal);
        }

        /// <summary>
        /// Static, so the language comes from RENSATIX.Langue.IsAnglais() and not from any branch's
        /// Langue property.
        /// </summary>
        public static string StatutToString(bool statut)
        {
            // The nested conditional checks statut first, then the language. false gives Inactive
            // in English or Inactif otherwise; true gives Active or Actif.
            return !statut ? RENSATIX.Langue.IsAnglais() ? "Inactive" : "Inactif" : RENSATIX.Langue.IsAnglais() ? "Active" : "Actif";
        }
        
        /// <summary>
        /// One row of succursale_telephone: a number, an optional extension and a type for branch
        /// IdSuccursale, identified by IdTelephone.
        /// </summary>
        public class Telephone
        {
            public int IdTelephone { get; set; }
            public int IdSuccursale { get; set; }
            public string Numero { get; set; }
            public string Poste { get; set; }
            public Parametre.TypeTelephone TypeTelephone { get; set; }

            public Telephone(int idTel, int idSucc, string num, string poste, Parametre.TypeTelephone type)
            {
                IdTelephone = idTel;
                IdSuccursale = idSucc;
                Numero = num;
                Poste = poste;
                TypeTelephone = type;
            }

            /// <summary>
            /// Inserts a new row with null in the first column, then stores LastInsertedId in
            /// IdTelephone. After this, Update and Delete can target the row just created.
            /// </summary>
            public void Insert()
            {
                // A blank or whitespace-only extension is stored as NULL rather than as spaces or
                // an empty string. Update applies the same rule.
                if (string.IsNullOrWhiteSpace(Poste)) Poste = null;
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                    cmd.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeTelephone;
                    // Positional insert, so the four bound values must match the order of the
                    // columns that follow the first one.
                    cmd.CommandText = "insert into succursale_telephone values(null, @idSucc, @num, @poste, @type);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    // LastInsertedId was captured when the statement ran, so reading it after
                    // Close and Parameters.Clear still gives the new id.
                    IdTelephone = Convert.ToInt32(cmd.LastInsertedId);
                }
            }

            /// <summary>
            /// Rewrites the number, extension and type of the row matched by IdTelephone.
            /// IdSuccursale is not bound, so this cannot move a phone to another branch.
            /// </summary>
            public void Update()
            {
                if (string.IsNullOrWhiteSpace(Poste)) Poste = null;
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idTel", MySqlDbType.Int32).Value = IdTelephone;
                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                    cmd.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeTelephone;
                    cmd.CommandText = "update succursale_telephone set numero = @num, poste = @poste, type = @type where idsuccursale_telephone = @idTel;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Deletes only the row with this IdTelephone. An id that matches no row removes
            /// nothing.
            /// </summary>
            public void Delete()
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idTel", MySqlDbType.Int32).Value = IdTelephone;
                    cmd.CommandText = "delete from succursale_telephone where idsuccursale_telephone = @idTel;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Link between a branch and a user in succursale_responsable. The two ids are read-only
        /// after construction, and every method here matches on that pair. Usager and Courriel are
        /// held in memory only and are never written by these methods.
        /// </summary>
        public class Responsable
        {
            public int IdSuccursale { get; }
            public int IdUsager { get; }
            public string Usager;
            public string Courriel;

            public Responsable(int idSucc, int idUser)
            {
                IdSuccursale = idSucc;
                IdUsager = idUser;
            }

            public Responsable(int idSucc, int idUser, string user, string courriel)
            {
                IdSuccursale = idSucc;
                IdUsager = idUser;
                Usager = user;
                Courriel = courriel;
            }

            /// <summary>
            /// Inserts the pair positionally. ExistParSuccursale can tell beforehand whether the
            /// pair is already present.
            /// </summary>
            public void Insert()
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                    cmd.CommandText = "insert into succursale_responsable values(@idSucc, @idUser);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            public void Delete()
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                    // In this table the columns are numerosuccursale and numerousager, not
                    // idsuccursale and idusager as in the other branch link tables.
                    cmd.CommandText = "delete from succursale_responsable where numerosuccursale = @idSucc and numerousager = @idUser;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Despite the name, it checks the exact pair of IdSuccursale and IdUsager, not just
            /// whether the branch has any responsible user. It returns true only when that row
            /// exists.
            /// </summary>
            public bool ExistParSuccursale()
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                    cmd.CommandText = "select numerosuccursale from succursale_responsable where numerosuccursale = @idSucc and numerousager = @idUser;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    bool returnValue = dr.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return returnValue;
                }
            }
        }

        /// <summary>
        /// Default printer names for one user at one branch, stored in succursale_imprimante_defaut
        /// and matched on both ids.
        /// </summary>
        public class ImprimanteDefaut
        {
            public int IdSuccursale { get; set; }
            public int IdUsager { get; set; }
            public string ImprimanteCueillette { get; set; }
            public string ImprimanteLivraison { get; set; }
            public string ImprimanteRecu { get; set; }
            public string ImprimanteEtiquette { get; set; }

            public ImprimanteDefaut(int idsucc, int iduser)
            {
                IdSuccursale = idsucc;
                IdUsager = iduser;
            }

            public ImprimanteDefaut(int idsucc, int iduser, string impcueillette, string implivraison, string imprecu, string impetiquette)
            {
                IdSuccursale = idsucc;
                IdUsager = iduser;
                ImprimanteCueillette = impcueillette;
                ImprimanteLivraison = implivraison;
                ImprimanteRecu = imprecu;
                ImprimanteEtiquette = impetiquette;
            }

            /// <summary>
            /// The database and address arguments are passed unchanged to the Connexion
            /// constructor, which decides where the write goes.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                // Each blank printer name becomes null, so an unset printer is stored as NULL.
                // Succursale.Ajouter does the opposite, storing an empty string for a null receipt
                // printer.
                if (string.IsNullOrWhiteSpace(ImprimanteCueillette)) ImprimanteCueillette = null;
                if (string.IsNullOrWhiteSpace(ImprimanteLivraison)) ImprimanteLivraison = null;
                if (string.IsNullOrWhiteSpace(ImprimanteRecu)) ImprimanteRecu = null;
                if (string.IsNullOrWhiteSpace(ImprimanteEtiquette)) ImprimanteEtiquette = null;
                using (Connexion con = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                    cmd.Parameters.Add("@impcueillette", MySqlDbType.String).Value = ImprimanteCueillette;
                    cmd.Parameters.Add("@implivraison", MySqlDbType.String).Value = ImprimanteLivraison;
                    cmd.Parameters.Add("@imprecu", MySqlDbType.String).Value = ImprimanteRecu;
                    cmd.Parameters.Add("@impetiquette", MySqlDbType.String).Value = ImprimanteEtiquette;
                    cmd.CommandText = "insert into succursale_imprimante_defaut values(@idSucc, @idUser,@impcueillette,@implivraison,@imprecu,@impetiquette);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Matches the row on both ids. If that pair has no row yet, nothing changes and no
            /// error is raised, so a new pair needs Insert first.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                if (string.IsNullOrWhiteSpace(ImprimanteCueillette)) ImprimanteCueillette = null;
                if (string.IsNullOrWhiteSpace(ImprimanteLivraison)) ImprimanteLivraison = null;
                if (string.IsNullOrWhiteSpace(ImprimanteRecu)) ImprimanteRecu = null;
                if (string.IsNullOrWhiteSpace(ImprimanteEtiquette)) ImprimanteEtiquette = null;
                using (Connexion con = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                    cmd.Parameters.Add("@impcueillette", MySqlDbType.String).Value = ImprimanteCueillette;
                    cmd.Parameters.Add("@implivraison", MySqlDbType.String).Value = ImprimanteLivraison;
                    cmd.Parameters.Add("@imprecu", MySqlDbType.String).Value = ImprimanteRecu;
                    cmd.Parameters.Add("@impetiquette", MySqlDbType.String).Value = ImprimanteEtiquette;
                    // Column names differ from the property names: ImprimanteCueillette goes to
                    // imprimante_cueillette, and likewise for livraison, recu and etiquette.
                    cmd.CommandText = "update succursale_imprimante_defaut set imprimante_cueillette = @impcueillette,imprimante_livraison = @implivraison,imprimante_recu = @imprecu,imprimante_etiquette = @impetiquette where idsuccursale = @idSucc and idusager = @idUser;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Link between a branch and a category in succursale_inventaire_masque. The instance
        /// Insert and the static Delete and Existe run on a command the caller supplies and
        /// manages. The instance Delete opens its own Connexion.
        /// </summary>
        public class SucursaleInventaireMasque
        {
            public int IdSuccursale { get; set; }
            public int IdCategorie { get; set; }

            public SucursaleInventaireMasque(int idsucc, int idcat)
            {
                IdSuccursale = idsucc;
                IdCategorie = idcat;
            }

            /// <summary>
            /// Executes directly on commande without opening or closing it, so its connection must
            /// already be open. Parameters are cleared afterwards so the same command can carry the
            /// caller's next statement without duplicate parameter names.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                commande.CommandText = "insert into succursale_inventaire_masque values(@idSucc, @idCat);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Opens its own connection through the optional database and address, removing only
            /// the row that matches both ids.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    cmd.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                    cmd.CommandText = "delete from succursale_inventaire_masque where idsuccursale = @idSucc and idcategorie = @idCat";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Static form of Delete that removes a link by ids on a command the caller already
            /// holds, without building an instance. It also clears the parameters for reuse.
            /// </summary>
            public static void Delete(MySqlCommand commande, int idsuccursale, int idcategorie)
            {
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idsuccursale;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idcategorie;
                commande.CommandText = "delete from succursale_inventaire_masque where idsuccursale = @idSucc and idcategorie = @idCat;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// True when the branch and category pair is already present. It uses the same
            /// caller-managed command pattern as Insert.
            /// </summary>
            public static bool Existe(MySqlCommand commande, int idsuccursale, int idcategorie)
            {
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idsuccursale;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idcategorie;
                commande.CommandText = "select idsuccursale from succursale_inventaire_masque where idsuccursale = @idSucc and idcategorie = @idCat;";
                MySqlDataReader dr = commande.ExecuteReader();
                bool returnValue = dr.HasRows;
                // The reader is disposed before clearing and returning, because a connection
                // allows only one open data reader. Leaving it open would make the caller's next
                // command on this connection fail.
                dr.Dispose();
                commande.Parameters.Clear();
                return returnValue;
            }
        }

        /// <summary>
        /// Per-branch default location settings in succursale_parametre: three integer values
        /// matched on IdSuccursale alone.
        /// </summary>
        public class ParametreDefaut
        {
            public int IdSuccursale { get; set; }
            public int EmplacementLivraisonDefaut { get; set; }
            public int EmplacementInstallationDefaut { get; set; }
            public int EmplacementCueilletteDefaut { get; set; }

            public ParametreDefaut(int idSucc, int emplacementLivraison, int emplacementInstallation, int emplacementCeuillette)
            {
                IdSuccursale = idSucc;
                EmplacementLivraisonDefaut = emplacementLivraison;
                EmplacementInstallationDefaut = emplacementInstallation;
                EmplacementCueilletteDefaut = emplacementCeuillette;
            }

            /// <summary>
            /// Positional insert of the branch id and the three defaults in column order. Update
            /// changes them once the row exists.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    cmd.Parameters.Add("@livraisonDefaut", MySqlDbType.Int32).Value = EmplacementLivraisonDefaut;
                    cmd.Parameters.Add("@intallationDefaut", MySqlDbType.Int16).Value = EmplacementInstallationDefaut;
                    cmd.Parameters.Add("@cueilletteDefaut", MySqlDbType.Int16).Value = EmplacementCueilletteDefaut;
                    cmd.CommandText = "insert into succursale_parametre values(@idSucc, @livraisonDefaut,@intallationDefaut,@cueilletteDefaut);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Rewrites the three defaults of the row with this IdSuccursale, and changes nothing
            /// when no such row exists. EmplacementLivraisonDefaut maps to
            /// succursale_livraison_defaut, EmplacementInstallationDefaut to
            /// succursale_installation_defaut and EmplacementCueilletteDefaut to
            /// succursale_cueillette_defaut.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    cmd.Parameters.Add("@livraisonDefaut", MySqlDbType.Int32).Value = EmplacementLivraisonDefaut;
                    cmd.Parameters.Add("@intallationDefaut", MySqlDbType.Int16).Value = EmplacementInstallationDefaut;
                    cmd.Parameters.Add("@cueilletteDefaut", MySqlDbType.Int16).Value = EmplacementCueilletteDefaut;
                    cmd.CommandText = "update succursale_parametre set succursale_livraison_defaut = @livraisonDefaut, succursale_installation_defaut = @intallationDefaut,succursale_cueillette_defaut = @cueilletteDefaut where idsuccursale = @idSucc;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Link in succursale_entrepot_desservi between branch IdSuccursale and branch
        /// IdEntrepotDesservi. Nom, EstEntrepot, Selectionner and SelectionnerOriginale are
        /// in-memory fields that Insert and Delete never write.
        /// </summary>
        public class EntrepotDesservi
        {
            public int IdSuccursale { get; set; }
            public int IdEntrepotDesservi { get; set; }
            public string Nom;
            public bool EstEntrepot;
            public bool Selectionner;
            public bool SelectionnerOriginale;

            public EntrepotDesservi(int idsuccursale, int identrepotdesservi)
            {
                IdSuccursale = idsuccursale;
                IdEntrepotDesservi = identrepotdesservi;
            }

            /// <summary>
            /// Adds the pair positionally. Succursale.Delete does not touch this table, so these
            /// links are removed only through Delete here.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    cmd.Parameters.Add("@idSuccEntrepotDesservi", MySqlDbType.Int32).Value = IdEntrepotDesservi;
                    cmd.CommandText = "insert into succursale_entrepot_desservi values(@idSucc, @idSuccEntrepotDesservi);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Removes the single link matching both ids, on a connection chosen by the optional
            /// database and address.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    cmd.Parameters.Add("@idSuccEntrepotDesservi", MySqlDbType.Int32).Value = IdEntrepotDesservi;
                    cmd.CommandText = "delete from succursale_entrepot_desservi where idsuccursale = @idSucc and idsuccursale_entrepot_desservi =  @idSuccEntrepotDesservi;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }
    }
}
