/*
 * Reads and writes the application settings stored in the MySQL tables parametre,
 * parametre_comptabilite and adresse_livraison, and turns several enumerations into French or
 * English display text. The static methods of Parametre share one ConnexionMySQL and its command:
 * each sets CommandText, opens the connection, reads the first row and closes it again. The nested
 * AdresseLivraison and Comptabilite classes open their own Connexion per operation inside a using
 * block, bind typed parameters, run the command, then close and clear. Text lookups choose their
 * language from RENSATIX.Langue.IsAnglais() unless a caller passes the language, and several
 * lookups have a reverse that accepts either language.
 */
using MySqlConnector;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RENSATIX.Entites
{
    public partial class Parametre
    {
        /// <summary>
        /// Shared by every static query in this class, so each call replaces the CommandText left
        /// by the previous one; the methods run their steps one after another on this single
        /// command.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Returns the derniermoispardefault column of settings row 1, read as a 16-bit value and
        /// widened to int; gives 0 when the row is absent.
        /// </summary>
        public static int GetDernierMoisParDefault()
        {
            connexion.Commande.CommandText = "select derniermoispardefault from parametre where numero = 1;";

            connexion.Ouvrir();

            MySqlDataReader read = connexion.ExecuteReader();

            int valeur = 0;

            // Only the first row is used; numero = 1 selects at most the single settings row.
            if (read.Read())
                valeur = read.GetInt16(0);

            connexion.Fermer();

            return valeur;
        }

        /// <summary>
        /// Reads FactureBloquee from the first row of parametre; a stored 1 means invoicing is
        /// blocked, and any other number counts as not blocked.
        /// </summary>
        public static bool FactureEstBloquee()
        {
            connexion.Commande.CommandText = "select FactureBloquee from parametre;";

            connexion.Ouvrir();

            MySqlDataReader reader = connexion.ExecuteReader();
            reader.Read();

            // Only the exact value 1 blocks: 0 gives false, and so does 2.
            bool factureBloquee = reader.GetInt16(0) == 1;

            if (factureBloquee)
            {
                // The connection is closed before the warning box appears, so it is not held open
                // while the modal message waits for the user.
                connexion.Fermer();

                // When blocked, the user is warned here and the caller only receives true, so
                // callers need not show their own message.
                Util.ShowMessageAvertissement("Une mise à jour est présentement en cours." + Environment.NewLine +
                                              "La facturation est temporairement bloquée.");
                return true;
            }
            else
            {
                connexion.Fermer();
                return false;
            }
        }

        /// <summary>
        /// Returns debutAnnee of settings row 1; unlike GetDernierMoisParDefault the fallback when
        /// no row is read is 1, not 0.
        /// </summary>
        public static int GetDebutAnnee()
        {
            connexion.Commande.CommandText = "select debutAnnee from parametre where numero = 1;";

            connexion.Ouvrir();

            MySqlDataReader read = connexion.ExecuteReader();

            int valeur = 1;

            if (read.Read())
                valeur = read.GetInt16(0);

            connexion.Fermer();

            return valeur;
        }

        /// <summary>
        /// Writes the invoicing block flag on row 1: Convert.ToInt32 stores true as 1 and false as
        /// 0, which is exactly what FactureEstBloquee tests for.
        /// </summary>
        public static void BarrerFacturation(bool barre)
        {
            connexion.Commande.CommandText = "UPDATE parametre SET FactureBloquee = @barre  WHERE Numero=1";

            connexion.Commande.Parameters.Add("@barre", MySqlDbType.Int32);
            connexion.Commande.Parameters["@barre"].Value = Convert.ToInt32(barre);

            connexion.ExecuteNonQuery();
        }

        #region Autres méthodes

        /// <summary>
        /// Gives the two country names in the current language, Canada first; each name maps back
        /// to its Pays value through GetPaysParNom.
        /// </summary>
        public static string[] GetLstNomPays()
        {
            if (RENSATIX.Langue.IsAnglais())
                return new string[]
                    { "Canada", "United States" };
            else
                return new string[]
                    { "Canada", "États-Unis" };
        }

        /// <summary>
        /// Maps a Pays value to its two-letter ISO 3166 country code, for example Pays.chine to
        /// "CN"; a value with no case yields an empty string.
        /// </summary>
        public static string GetCodeParPays(Pays pays)
        {
            switch (pays)
            {
                case Pays.canada:
                    return "CA";
                case Pays.etatsUnis:
                    return "US";
                case Pays.chine:
                    return "CN";
            }

            return string.Empty;
        }

        /// <summary>
        /// Display name of a country in the current language; "Canada" is the same in both
        /// languages, and an unmatched value yields an empty string.
        /// </summary>
        public static string GetNomPays(Pays pays)
        {
            switch (pays)
            {
                case Pays.canada:
                    return "Canada";
                case Pays.etatsUnis:
                    if (RENSATIX.Langue.IsAnglais())
                        return "United States";
                    else
                        return "États-Unis";
                case Pays.chine:
                    if (RENSATIX.Langue.IsAnglais())
                        return "China";
                    else
                        return "Chine";
            }

            return string.Empty;
        }

        /// <summary>
        /// Reverse of GetNomPays and GetLstNomPays, accepting the English or French name whatever
        /// the current language; any other text, including null, falls back to Pays.canada rather
        /// than failing.
        /// </summary>
        public static Pays GetPaysParNom(string pays)
        {
            switch (pays)
            {
                case "Canada":
                    return Pays.canada;
                case "United States":
                case "États-Unis":
                    return Pays.etatsUnis;
                case "China":
                case "Chine":
                    return Pays.chine;
            }

            return Pays.canada;
        }

        /// <summary>
        /// Reads notification_facturation of row 1 and converts it with Convert.ToBoolean, so any
        /// nonzero value is true; a missing row gives false.
        /// </summary>
        public static bool IsGroupeNotifFacturationActiver()
        {
            connexion.Commande.CommandText = "select notification_facturation from parametre where numero = 1;";

            MySqlDataReader read = connexion.ExecuteReader();
            bool valeur = false;

            if (read.Read())
                valeur = Convert.ToBoolean(read.GetInt16(0));

            connexion.Fermer();

            return valeur;
        }

        /// <summary>
        /// Same pattern as IsGroupeNotifFacturationActiver for the notification_livraison column:
        /// nonzero is true, no row is false.
        /// </summary>
        public static bool IsGroupeNotifLivraisonActiver()
        {
            connexion.Commande.CommandText = "select notification_livraison from parametre where numero = 1;";

            MySqlDataReader read = connexion.ExecuteReader();
            bool valeur = false;

            if (read.Read())
                valeur = Convert.ToBoolean(read.GetInt16(0));

            connexion.Fermer();

            return valeur;
        }

        /// <summary>
        /// Sets notification_facturation of row 1 to 1; no method here sets it back to 0.
        /// </summary>
        public static void ActiverNotifFacturation()
        {
            connexion.Commande.CommandText = "update parametre set notification_facturation = 1 where numero = 1;";

            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Sets notification_livraison of row 1 to 1, the value IsGroupeNotifLivraisonActiver reads
        /// as true.
        /// </summary>
        public static void ActiverNotifLivraison()
        {
            connexion.Commande.CommandText = "update parametre set notification_livraison = 1 where numero = 1;";

            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Name of a language as shown in the interface language, for example Langue.francais gives
        /// "French" in English and "Français" in French; an unmatched value gives an empty string.
        /// </summary>
        public static string LangueToString(Langue langue)
        {
            switch (langue)
            {
                case Langue.anglais:
                    if (RENSATIX.Langue.IsAnglais())
                        return "English";
                    else
                        return "Anglais";
                case Langue.francais:
                    if (RENSATIX.Langue.IsAnglais())
                        return "French";
                    else
                        return "Français";

            }

            return string.Empty;
        }

        /// <summary>
        /// Display text for a phone type; when isAnglais is null the current interface language
        /// decides, otherwise the caller's choice wins, which lets text be produced in a language
        /// other than the current one.
        /// </summary>
        public static string TypeTelephoneToString(TypeTelephone type, bool? isAnglais = null)
        {
            if (isAnglais == null)
                isAnglais = RENSATIX.Langue.IsAnglais();

            switch (type)
            {
                case TypeTelephone.cellulaire:
                    if ((bool)isAnglais)
                        return "Mobile";
                    else
                        return "Cellulaire";
                // "Fax" is identical in both languages, so no language test is needed.
                case TypeTelephone.fax:
                    return "Fax";
                case TypeTelephone.pagette:
                    if ((bool)isAnglais)
                        return "Pager";
                    else
                        return "Pagette";
                case TypeTelephone.telephone:
                    if ((bool)isAnglais)
                        return "Phone";
                    else
                        return "Téléphone";
            }

            return string.Empty;
        }

        /// <summary>
        /// Display text for a contact type in the chosen or current language;
        /// GetTypeContactParString maps every text produced here back to the same value, in either
        /// language.
        /// </summary>
        public static string TypeDeContactToString(TypeContact type, bool? isAnglais = null)
        {
            if (isAnglais == null)
                isAnglais = RENSATIX.Langue.IsAnglais();

            switch (type)
            {
                case TypeContact.aucun:
                    if ((bool)isAnglais)
                        return "None";
                    else
                        return "Aucun";
                case TypeContact.comptabilite:
                    if ((bool)isAnglais)
                        return "Accounting";
                    else
                        return "Comptabilité";
                // "Marketing" is spelled the same in both languages.
                case TypeContact.marketing:
                    return "Marketing";
                case TypeContact.ventes:
                    if ((bool)isAnglais)
                        return "Sales";
                    else
                        return "Ventes";
                case TypeContact.achats:
                    if ((bool)isAnglais)
                        return "Purchases";
                    else
                        return "Achats";
                case TypeContact.proprietaire:
                    if ((bool)isAnglais)
                        return "Owner";
                    else
                        return "Propriétaire";
                case TypeContact.depotDirect:
                    if ((bool)isAnglais)
                        return "Direct deposit";
                    else
                        return "Dépôt direct";
                case TypeContact.retourMarchandise:
                    if ((bool)isAnglais)
                        return "Merchandise return";
                    else
                        return "Retour de marchandise";
                case TypeContact.représentant:
                    if ((bool)isAnglais)
                        return "Representative";
                    else
                        return "Représentant";
                case TypeContact.chargeProjet:
                    if ((bool)isAnglais)
                        return "Project Manager";
                    else
                        return "Chargé de projet";
                case TypeContact.coordonnateurProjet:
                    if ((bool)isAnglais)
                        return "Project coordinator";
                    else
                        return "Coordonnateur de projet";
                case TypeContact.contremaitreProjet:
                    if ((bool)isAnglais)
                        return "Foreman";
                    else
                        return "Contremaître";
                case TypeContact.itexterne:
                    if ((bool)isAnglais)
                        return "External IT";
                    else
                        return "TI externe";
                case TypeContact.confirmationCommande:
                    if ((bool)isAnglais)
                        return "Order Confirmation";
                    else
                        return "Confirmation de commande";
                case TypeContact.expedition:
                    if ((bool)isAnglais)
                        return "Dispatch";
                    else
                        return "Expédition";
                case TypeContact.controleur:
                    if ((bool)isAnglais)
                        return "Controller";
                    else
                        return "Contrôleur";
                case TypeContact.commandeEnLigne:
                    if ((bool)isAnglais)
                        return "Online Order";
                    else
                        return "Commande en ligne";
            }

            return string.Empty;
        }

        /// <summary>
        /// Reverse of TypeDeContactToString, accepting English or French text regardless of the
        /// current language, and matching exactly with case counting.
        /// </summary>
        public static TypeContact GetTypeContactParString(string type)
        {
            switch (type)
            {
                case "Accounting":
                case "Comptabilité":
                    return TypeContact.comptabilite;
                case "Marketing":
                    return TypeContact.marketing;
                case "Sales":
                case "Ventes":
                    return TypeContact.ventes;
                case "Purchases":
                case "Achats":
                    return TypeContact.achats;
                case "Owner":
                case "Propriétaire":
                    return TypeContact.proprietaire;
                case "Direct deposit":
                case "Dépôt direct":
                    return TypeContact.depotDirect;
                case "Merchandise return":
                case "Retour de marchandise":
                    return TypeContact.retourMarchandise;
                case "Representative":
                case "Représentant":
                    return TypeContact.représentant;
                case "Project Manager":
                case "Chargé de projet":
                    return TypeContact.chargeProjet;
                case "Project coordinator":
                case "Coordonnateur de projet":
                    return TypeContact.coordonnateurProjet;
                case "Foreman":
                case "Contremaître":
                    return TypeContact.contremaitreProjet;
                case "External IT":
                case "TI externe":
                    return TypeContact.itexterne;
                case "Confirmation de commande":
                case "Order Confirmation":
                    return TypeContact.confirmationCommande;
                case "Expédition":
                case "Dispatch":
                    return TypeContact.expedition;
                case "Contrôleur":
                case "Controller":
                    return TypeContact.controleur;
                case "Commande en ligne":
                case "Online Order":
                    return TypeContact.commandeEnLigne;
                // "None", "Aucun", null and any unknown or differently cased text all map to
                // aucun, so a round trip of TypeContact.aucun still gives aucun.
                default:
                    return TypeContact.aucun;
            }
        }

        /// <summary>
        /// Example: true in French gives "Actif", false in English gives "Inactive".
        /// </summary>
        public static string ActifToString(bool actif)
        {
            if (actif)
                return RENSATIX.Langue.IsAnglais() ? "Active" : "Actif";
            else
                return RENSATIX.Langue.IsAnglais() ? "Inactive" : "Inactif";
        }

        /// <summary>
        /// Display name of an e-mail platform; thunderbird returns the THUNDERBIRD_EXE_NAME
        /// constant of Parametre, and only the integrated Outlook label depends on the interface
        /// language.
        /// </summary>
        public static string PlateformeCourrielToString(PlatformeCourriel plateforme)
        {
            switch (plateforme)
            {
                case PlatformeCourriel.eMClient:
                    return "eM Client";
                case PlatformeCourriel.outlook365:
                    return "Outlook Office 365";
                case PlatformeCourriel.thunderbird:
                    return Parametre.THUNDERBIRD_EXE_NAME;
                case PlatformeCourriel.outlookIntegrer:
                    return RENSATIX.Langue.IsAnglais() ? "Integrated Outlook (Windows 10 - 11)" : "Outlook intégré (Windows 10 - 11)";
            }

            return string.Empty;
        }
        #endregion

        #region Adresse livraison

        /// <summary>
        /// One row of adresse_livraison: an identifier, three address lines and a default flag that
        /// Insert and Update store as 1 or NULL.
        /// </summary>
        public class AdresseLivraison
        {
            /// <summary>
            /// Read-only after construction; Insert does not change it, so after an insert the
            /// object keeps the identifier passed to the constructor.
            /// </summary>
            public int IdAdresseLivraison
            {
                get;
            }

            public string AdresseLivraison1
            {
                get;
                set;
            }

            public string AdresseLivraison2
            {
                get;
                set;
            }

            public string AdresseLivraison3
            {
                get;
                set;
            }

            /// <summary>
            /// Nullable: null and false are both treated as not default when saved, since Insert
            /// and Update turn false into null.
            /// </summary>
            public bool? Default
            {
                get;
                set;
            }

            /// <summary>
            /// Instancier un objet adresse de livraison.
            /// </summary>
            /// <param name="idAdrLiv">Identifiant de l'adresse de livraison.</param>
            /// <param name="adrLiv">Adresse de livraison.</param>
            /// <param name="adrLiv2">Suite de l'adresse de livraison.</param>
            /// <param name="adrLiv3">Ville, province, code postal de l'adresse de livraison.</param>
            /// <param name="defaut">Indique si l'adresse est l'adresse par défaut.</param>
            public AdresseLivraison(int idAdrLiv, string adrLiv, string adrLiv2, string adrLiv3, bool? defaut)
            {
                IdAdresseLivraison = idAdrLiv;
                AdresseLivraison1 = adrLiv;
                AdresseLivraison2 = adrLiv2;
                AdresseLivraison3 = adrLiv3;
                Default = defaut;
            }

            /// <summary>
            /// Insérer en base de données une nouvelle adresse de livraison.
            /// </summary>
            public void Insert()
            {
                // Valider valeurs null.
                if (string.IsNullOrWhiteSpace(AdresseLivraison1))
                    AdresseLivraison1 = null;

                // Blank or whitespace-only lines are stored as NULL instead of empty text; for
                // example "   " becomes null, and the property itself is changed on this object.
                if (string.IsNullOrWhiteSpace(AdresseLivraison2))
                    AdresseLivraison2 = null;

                if (string.IsNullOrWhiteSpace(AdresseLivraison3))
                    AdresseLivraison3 = null;

                // Collapses false to null so the column only ever receives 1 or NULL from this
                // class; true is bound through the Int16 parameter.
                if (Default == false)
                    Default = null;

                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@adr1", MySqlDbType.String).Value = AdresseLivraison1;
                    commande.Parameters.Add("@adr2", MySqlDbType.String).Value = AdresseLivraison2;
                    commande.Parameters.Add("@adr3", MySqlDbType.String).Value = AdresseLivraison3;
                    commande.Parameters.Add("@def", MySqlDbType.Int16).Value = Default;
                    // Values are positional, so the adresse_livraison columns must be in the order
                    // key, adresse, adresse2, adresse3, default; null in the first place leaves
                    // the key to the database.
                    commande.CommandText = "insert into adresse_livraison values(null, @adr1, @adr2, @adr3, @def);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    // Parameters are cleared once the command has run.
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Mettre à jour l'adresse de livraison.
            /// </summary>
            public void Update()
            {

                // Valider valeurs null.
                if (string.IsNullOrWhiteSpace(AdresseLivraison1))
                    AdresseLivraison1 = null;

                // Same normalization as Insert, so an edit that empties a line writes NULL rather
                // than an empty string.
                if (string.IsNullOrWhiteSpace(AdresseLivraison2))
                    AdresseLivraison2 = null;

                if (string.IsNullOrWhiteSpace(AdresseLivraison3))
                    AdresseLivraison3 = null;

                if (Default == false)
                    Default = null;

                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdAdresseLivraison;
                    commande.Parameters.Add("@adr1", MySqlDbType.String).Value = AdresseLivraison1;
                    commande.Parameters.Add("@adr2", MySqlDbType.String).Value = AdresseLivraison2;
                    commande.Parameters.Add("@adr3", MySqlDbType.String).Value = AdresseLivraison3;
                    commande.Parameters.Add("@def", MySqlDbType.Int16).Value = Default;
                    // default is a reserved word in MySQL, hence the backquotes; only the row
                    // whose key equals IdAdresseLivraison is changed.
                    commande.CommandText = "update adresse_livraison set adresse = @adr1, adresse2 = @adr2, adresse3 = @adr3, `default` = @def where idadresse_livraison = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }
        #endregion

        #region Groupe Parametre Comptabilite

        public partial class Comptabilite
        {
            /// <summary>
            /// Key of the accounting settings row; both constructors read row 1, and Update and the
            /// partial updates target this value.
            /// </summary>
            public int IdParametre
            {
                get;
            }

            public int IdDeviseDefaut
            {
                get;
                set;
            }

            public int IdRecevableDefaut
            {
                get;
                set;
            }

            /// <summary>
            /// Read-only after construction; it changes only by loading a new Comptabilite, yet
            /// Update still writes it back as impact_gl.
            /// </summary>
            public ImpactAuGL ImpactGL
            {
                get;
            }

            public int IdCompteGLDescriptionFacture
            {
                get;
                set;
            }

            public int IdCompteGLMatForfaitaire
            {
                get;
                set;
            }

            public int IdCompteGLInsForfaitaire
            {
                get;
                set;
            }

            public bool BloquerCompteControle
            {
                get;
                set;
            }

            public int IdPayableDefaut
            {
                get;
                set;
            }

            /// <summary>
            /// Read-only: UpdateEcartCoutCorrige writes the database but not this property, so a
            /// fresh Comptabilite is needed to see the new value.
            /// </summary>
            public decimal EcartCoutCorrige
            {
                get;
            }

            public int IdChequeEcritureDefaut
            {
                get;
                set;
            }

            public bool GenererDeclarationTPS
            {
                get;
                set;
            }

            public bool GenererDeclarationTVQ
            {
                get;
                set;
            }

            public decimal EcartCaisse
            {
                get;
                set;
            }

            public int IdCompteBNR
            {
                get;
                set;
            }

            public bool BloquerTransfertMauvaisePeriode
            {
                get;
                set;
            }

            public bool PrendreTermePmtPourCreditFournisseur
            {
                get;
                set;
            }

            /// <summary>
            /// Loads the accounting settings row 1 through a new connection, optionally aimed at
            /// another database and address; when no row is found every property keeps its default,
            /// 0 for numbers and false for flags.
            /// </summary>
            public Comptabilite(string database=null, string address=null)
            {
                using (Connexion connexion = new Connexion(database,address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.CommandText = "select * from parametre_comptabilite where idparametre_comptabilite = 1;";

                    commande.Connection.Open();
                    MySqlDataReader read = commande.ExecuteReader();

                    // Columns are read by position, so the property mapping depends on the column
                    // order of parametre_comptabilite: 0 key, 1 currency, 2 receivable, 3 GL
                    // impact and so on up to 16.
                    if (read.Read())
                    {
                        IdParametre = read.GetInt32(0);
                        IdDeviseDefaut = read.GetInt32(1);
                        IdRecevableDefaut = read.GetInt32(2);
                        // The 16-bit value is cast straight to ImpactAuGL, so a stored 2 becomes
                        // whichever member has value 2.
                        ImpactGL = (ImpactAuGL)read.GetInt16(3);
                        IdCompteGLDescriptionFacture = read.GetInt32(4);
                        IdCompteGLMatForfaitaire = read.GetInt32(5);
                        IdCompteGLInsForfaitaire = read.GetInt32(6);
                        // Flags are stored as small integers; Convert.ToBoolean makes any nonzero
                        // value true.
                        BloquerCompteControle = Convert.ToBoolean(read.GetInt16(7));
                        IdPayableDefaut = read.GetInt32(8);
                        EcartCoutCorrige = read.GetDecimal(9);
                        IdChequeEcritureDefaut = read.GetInt32(10);
                        GenererDeclarationTPS = Convert.ToBoolean(read.GetInt16(11));
                        GenererDeclarationTVQ = Convert.ToBoolean(read.GetInt16(12));
                        EcartCaisse = read.GetDecimal(13);
                        IdCompteBNR = read.GetInt32(14);
                        BloquerTransfertMauvaisePeriode = Convert.ToBoolean(read.GetInt16(15));
                        PrendreTermePmtPourCreditFournisseur = Convert.ToBoolean(read.GetInt16(16));
                    }

                    commande.Connection.Close();
                }
            }

            /// <summary>
            /// Same load as the other constructor but on a command supplied by the caller, whose
            /// connection must already be open because nothing here opens or closes it; the
            /// caller's CommandText is overwritten.
            /// </summary>
            public Comptabilite(MySqlCommand commande, string database = null, string address = null)
            {
                commande.CommandText = "select * from parametre_comptabilite where idparametre_comptabilite = 1;";

                MySqlDataReader read = commande.ExecuteReader();

                if (read.Read())
                {
                    IdParametre = read.GetInt32(0);
                    IdDeviseDefaut = read.GetInt32(1);
                    IdRecevableDefaut = read.GetInt32(2);
                    ImpactGL = (ImpactAuGL)read.GetInt16(3);
                    IdCompteGLDescriptionFacture = read.GetInt32(4);
                    IdCompteGLMatForfaitaire = read.GetInt32(5);
                    IdCompteGLInsForfaitaire = read.GetInt32(6);
                    BloquerCompteControle = Convert.ToBoolean(read.GetInt16(7));
                    IdPayableDefaut = read.GetInt32(8);
                    EcartCoutCorrige = read.GetDecimal(9);
                    IdChequeEcritureDefaut = read.GetInt32(10);
                    GenererDeclarationTPS = Convert.ToBoolean(read.GetInt16(11));
                    GenererDeclarationTVQ = Convert.ToBoolean(read.GetInt16(12));
                    EcartCaisse = read.GetDecimal(13);
                    IdCompteBNR = read.GetInt32(14);
                    BloquerTransfertMauvaisePeriode = Convert.ToBoolean(read.GetInt16(15));
                    PrendreTermePmtPourCreditFournisseur = Convert.ToBoolean(read.GetInt16(16));
                }

                // Disposing the reader frees the caller's connection for its next command, since a
                // MySQL connection serves one open reader at a time.
                read.Dispose();
            }

            /// <summary>
            /// Creates accounting settings row 1 with positional values, so the value list must
            /// follow the table's column order exactly.
            /// </summary>
            public void Insert()
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    // The key is always 1, the row both constructors read.
                    commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                    commande.Parameters.Add("@idDevise", MySqlDbType.Int32).Value = IdDeviseDefaut;
                    commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevableDefaut;
                    commande.Parameters.Add("@impactGL", MySqlDbType.Int16).Value = (int)ImpactGL;
                    commande.Parameters.Add("@idCompteGLDescripFact", MySqlDbType.Int32).Value = IdCompteGLDescriptionFacture;
                    commande.Parameters.Add("@idCompteGLMatForfaitaire", MySqlDbType.Int32).Value = IdCompteGLMatForfaitaire;
                    commande.Parameters.Add("@idCompteGLInsForfaitaire", MySqlDbType.Int32).Value = IdCompteGLInsForfaitaire;
                    // Stored as 1 whatever BloquerCompteControle holds; the same applies to
                    // bloquerTransfertMauvaisePeriode below.
                    commande.Parameters.Add("@bloquerCompteCtrl", MySqlDbType.Int16).Value = Convert.ToInt16(true);
                    commande.Parameters.Add("@idPay", MySqlDbType.Int32).Value = IdPayableDefaut;
                    commande.Parameters.Add("@idChequeEcritureDefaut", MySqlDbType.Int32).Value = IdChequeEcritureDefaut;
                    commande.Parameters.Add("@declarationTPS", MySqlDbType.Int16).Value = Convert.ToInt16(GenererDeclarationTPS);
                    commande.Parameters.Add("@declarationTVQ", MySqlDbType.Int16).Value = Convert.ToInt16(GenererDeclarationTVQ);
                    commande.Parameters.Add("@idCompteBNR", MySqlDbType.Int32).Value = IdCompteBNR;
                    commande.Parameters.Add("@bloquerTransfertMauvaisePeriode", MySqlDbType.Int16).Value = Convert.ToInt16(true);
                    commande.Parameters.Add("@termePmtCreditFourn", MySqlDbType.Int16).Value = Convert.ToInt16(PrendreTermePmtPourCreditFournisseur);
                    // The two literal 0 values fill the columns read back as EcartCoutCorrige
                    // (position 9) and EcartCaisse (position 13), so a new row starts with both at
                    // zero.
                    commande.CommandText = "insert into parametre_comptabilite values(@idParam, @idDevise, @idRec, @impactGL, @idCompteGLDescripFact, " +
                        "@idCompteGLMatForfaitaire, @idCompteGLInsForfaitaire, @bloquerCompteCtrl, @idPay, 0, @idChequeEcritureDefaut, @declarationTPS, @declarationTVQ, " +
                        "0, @idCompteBNR, @bloquerTransfertMauvaisePeriode, @termePmtCreditFourn);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes the editable settings back to the row IdParametre; ecart_cout_corrige, the
            /// two declaration flags and the column read into EcartCaisse are not written here, so
            /// changes to those properties are not saved by this method.
            /// </summary>
            public void Update()
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = IdParametre;
                    commande.Parameters.Add("@idDevDefaut", MySqlDbType.Int32).Value = IdDeviseDefaut;
                    commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevableDefaut;
                    // The enum is cast to int and bound as Int16, mirroring the GetInt16 read in
                    // the constructors.
                    commande.Parameters.Add("@impactGL", MySqlDbType.Int16).Value = (int)ImpactGL;
                    commande.Parameters.Add("@idCompteGLDescripFact", MySqlDbType.Int32).Value = IdCompteGLDescriptionFacture;
                    commande.Parameters.Add("@idCompteGLMatForfaitaire", MySqlDbType.Int32).Value = IdCompteGLMatForfaitaire;
                    commande.Parameters.Add("@idCompteGLInsForfaitaire", MySqlDbType.Int32).Value = IdCompteGLInsForfaitaire;
                    commande.Parameters.Add("@bloquerCompteCtrl", MySqlDbType.Int16).Value = Convert.ToInt16(BloquerCompteControle);
                    commande.Parameters.Add("@idPay", MySqlDbType.Int32).Value = IdPayableDefaut;
                    commande.Parameters.Add("@idChequeEcritureDefaut", MySqlDbType.Int32).Value = IdChequeEcritureDefaut;
                    commande.Parameters.Add("@idCompteBNR", MySqlDbType.Int32).Value = IdCompteBNR;
                    commande.Parameters.Add("@bloquerTransfertMauvaisePeriode", MySqlDbType.Int16).Value = Convert.ToInt16(BloquerTransfertMauvaisePeriode);
                    commande.Parameters.Add("@termePmtCreditFourn", MySqlDbType.Int16).Value = Convert.ToInt16(PrendreTermePmtPourCreditFournisseur);
                    commande.CommandText = "update parametre_comptabilite set iddevise_defaut = @idDevDefaut, idrecevable_defaut = @idRec, impact_gl = @impactGL, " +
                        "idcompte_gl_description_facture = @idCompteGLDescripFact, idcompte_gl_mat_forfaitaire = @idCompteGLMatForfaitaire, " +
                        "idcompte_gl_ins_forfaitaire = @idCompteGLInsForfaitaire, bloquer_ecriture_compte_controle = @bloquerCompteCtrl, " +
                        "idpayable_defaut = @idPay, idcheque_ecriture_defaut = @idChequeEcritureDefaut, idcompte_bnr = @idCompteBNR, " +
                        "bloquer_transfert_mauvaise_periode = @bloquerTransfertMauvaisePeriode, prendre_termepmt_credit_fournisseur = @termePmtCreditFourn " +
                        "where idparametre_comptabilite = @idParam;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Changes only ecart_cout_corrige on row IdParametre; the EcartCoutCorrige property of
            /// this object keeps its old value.
            /// </summary>
            public void UpdateEcartCoutCorrige(decimal ecart)
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametre;
                    commande.Parameters.Add("@ecart", MySqlDbType.Decimal).Value = ecart;
                    commande.CommandText = "update parametre_comptabilite set ecart_cout_corrige = @ecart where idparametre_comptabilite = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Saves the GST and QST declaration flags as 1 or 0 on row IdParametre, for example
            /// (true, false) writes 1 and 0; GenererDeclarationTPS and GenererDeclarationTVQ on
            /// this object are not updated.
            /// </summary>
            public void UpdateDeclarationTaxe(bool tps, bool tvq)
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametre;
                    commande.Parameters.Add("@tps", MySqlDbType.Int16).Value = Convert.ToInt16(tps);
                    commande.Parameters.Add("@tvq", MySqlDbType.Int16).Value = Convert.ToInt16(tvq);
                    commande.CommandText = "update parametre_comptabilite set generer_declaration_tps = @tps, generer_declaration_tvq = @tvq where idparametre_comptabilite = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }
        #endregion
    }
}
