/*
 * Stores one client's remote-access details, licence counts, feature flags and subscription
 * settings in the client control table, and turns the stored enum codes back into display labels.
 * Insert and Update first replace blank text, non-positive counts and minimum dates with null.
 * They then bind 34 named parameters on the command borrowed from a Connexion and run one
 * statement between an explicit open and close. Insert adds a row, Update rewrites every column of
 * the row matching IdClient, and UpdateStorageParClientCloud changes only the storage figure. The
 * static label helpers map each enum value to text and give an empty string for any value they
 * don't name, while a nested attachment type adds and removes file blobs in a separate table by
 * its own id.
 */
using WELMEVEX;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraPrinting.Native;
using MySqlConnector;
using System;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        #region Classes
        /// <summary>
        /// Classe représentant l'onglet de gauche tout en haut "Information Pour Support"
        /// </summary>
        public partial class ControleRensatixArchive
        {
            #region Enum
            /// <summary>
            /// Written to the regroupement column as its integer position (see the cast in Insert
            /// and Update), so reordering or inserting members changes what rows already stored
            /// mean; new members belong at the end.
            /// </summary>
            public enum Regroupement
            {
                nonApplicable, // 0
                solvaria, // 1
                selnotra, // 2
                solvariaMembreAcheteur, // 3
                teldeRia, // 4
                selnotraMembreAffilier // 5
            }

            /// <summary>
            /// Stored through the env parameter as its integer position, so the member order has to
            /// stay as numbered.
            /// </summary>
            public enum Environnement
            {
                developpement, // 0
                testing, // 1
                production // 2
            }

            /// <summary>
            /// Stored through the platforme parameter as 0 or 1, so the member order has to stay as
            /// numbered.
            /// </summary>
            public enum Platform
            {
                x86, // 0
                x64 // 1
            }

            public enum Rapports
            {
                clientsActifs, // 0
                nePaiePlusFraisService // 1
            }


            /// <summary>
            /// Type de client
            /// </summary>
            public enum TypeDeClient
            {
                detaillant, // 0
                distributeur, // 1
                detaillantEtDistributeur // 2
            }

            /// <summary>
            /// Each member's label comes from TypeDeClient2ToString, which has one case per member,
            /// so a new member needs a new case there or it shows as an empty string.
            /// </summary>
            public enum TypeDeClient2
            {
                /// <summary>
                /// Client qui loue une licence à Solvaria
                /// </summary>
                proprietaireDeLicenceNonCloud, // 0
                /// <summary>
                /// Fournisseur qui loue une copie de Rensatix pour sa comptabilité 
                /// </summary>
                locateurNonCloud, // 1
                rensatixCloud, // 2
                /// <summary>
                /// A plus d'une base attribué et son accès en lecture est pour simplement récuperer ses références produits afin de pouvoir les mettre dans son catalogue de détaillant
                /// </summary>
                fournisseur //3
            }

            #endregion


            #region Méthodes
            /// <summary>
            /// Insère une instance de ControleRensatixArchive
            /// </summary>
            public void Insert()
            {
                // Blank or whitespace-only text, counts of zero or less, and dates whose day
                // equals DateTime.MinValue are replaced with null before binding, so those fields
                // go to the command as null rather than as "", 0 or the minimum date. The
                // replacement is made on this object itself, so after Insert returns the caller
                // sees null in those properties.
                if(string.IsNullOrWhiteSpace(AdresseIPRDP))
                    AdresseIPRDP = null;
                if(string.IsNullOrWhiteSpace(UsernameRDP))
                    UsernameRDP = null;
                if (string.IsNullOrWhiteSpace(PasswordRDP))
                    PasswordRDP = null;
                if (string.IsNullOrWhiteSpace(NomVPN))
                    NomVPN = null;
                if (string.IsNullOrWhiteSpace(AdresseIPVPN))
                    AdresseIPVPN = null;
                if (string.IsNullOrWhiteSpace(UsernameVPN))
                    UsernameVPN = null;
                if (string.IsNullOrWhiteSpace(PasswordVPN))
                    PasswordVPN = null;
                if (string.IsNullOrWhiteSpace(NumeroAnyDesk))
                    NumeroAnyDesk = null;
                if (string.IsNullOrWhiteSpace(PasswordAnyDesk))
                    PasswordAnyDesk = null;
                if (string.IsNullOrWhiteSpace(InstructionsConnexion))
                    InstructionsConnexion = null;
                // A null count compares false with <= 0 and stays null; for example
                // LicencesRensatix = -1 becomes null, 0 becomes null and 5 is sent as 5.
                if (LicencesRensatix <= 0)
                    LicencesRensatix = null;
                if (LicencesMobile <= 0)
                    LicencesMobile = null;
                // If DemoInstalle is null, ?.Date yields null, the comparison is false and nothing
                // changes; a value on the minimum date, at any time of day, becomes null because
                // only the date parts are compared.
                if (DemoInstalle?.Date == DateTime.MinValue.Date)
                    DemoInstalle = null;
                if (CompagnieInstalle?.Date == DateTime.MinValue.Date)
                    CompagnieInstalle = null;
                if (LancementOfficiel?.Date == DateTime.MinValue.Date)
                    LancementOfficiel = null;
                if (LicenceDatabaseCloud <= 0)
                    LicenceDatabaseCloud = null;
                if (HebergementComplet <= 0)
                    HebergementComplet = null;
                if (HebergementWeb <= 0)
                    HebergementWeb = null;
                if (Storage <= 0)
                    Storage = null;
                // The row always goes to the connection Connexion builds with getActualClientDB
                // set, unlike Update, which lets the caller pick the database and address.
                using (Connexion connex = new Connexion(getActualClientDB: true))
                {
                    // The command object belongs to connex; parameters are added to it here and
                    // cleared at the end, so every call starts and ends with an empty parameter
                    // list on the normal path.
                    MySqlCommand insertCommand = connex.MySqlCommande;
                    insertCommand.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
                    insertCommand.Parameters.Add("@adresseIPRDP", MySqlDbType.String).Value = this.AdresseIPRDP;
                    insertCommand.Parameters.Add("@usernameRDP", MySqlDbType.String).Value = this.UsernameRDP;
                    insertCommand.Parameters.Add("@passwordRDP", MySqlDbType.String).Value = this.PasswordRDP;
                    insertCommand.Parameters.Add("@nomVPN", MySqlDbType.String).Value = this.NomVPN;
                    insertCommand.Parameters.Add("@adresseIPVPN", MySqlDbType.String).Value = this.AdresseIPVPN;
                    insertCommand.Parameters.Add("@usernameVPN", MySqlDbType.String).Value = this.UsernameVPN;
                    insertCommand.Parameters.Add("@passwordVPN", MySqlDbType.String).Value = this.PasswordVPN;
                    insertCommand.Parameters.Add("@numAnyDesk", MySqlDbType.String).Value = this.NumeroAnyDesk;
                    insertCommand.Parameters.Add("@passwordAnyDesk", MySqlDbType.String).Value = this.PasswordAnyDesk;
                    insertCommand.Parameters.Add("@instructionsConnexion", MySqlDbType.String).Value = this.InstructionsConnexion;
                    insertCommand.Parameters.Add("@licences_surf", MySqlDbType.Int32).Value = this.LicencesRensatix;
                    insertCommand.Parameters.Add("@licences_mobile", MySqlDbType.Int32).Value = this.LicencesMobile;
                    // Each feature flag is passed through Convert.ToInt16, so a bool true is sent
                    // as 1 and false as 0.
                    insertCommand.Parameters.Add("@ne_paie_plus", MySqlDbType.Int16).Value = Convert.ToInt16(this.NePaiePlus);
                    insertCommand.Parameters.Add("@gestion_surf", MySqlDbType.Int16).Value = Convert.ToInt16(this.GestionRensatix);
                    insertCommand.Parameters.Add("@crm", MySqlDbType.Int16).Value = Convert.ToInt16(this.CRM);
                    insertCommand.Parameters.Add("@boutique_en_ligne", MySqlDbType.Int16).Value = Convert.ToInt16(this.BoutiqueEnLigne);
                    insertCommand.Parameters.Add("@comptabilite", MySqlDbType.Int16).Value = Convert.ToInt16(this.Comptabilite);
                    insertCommand.Parameters.Add("@mobile", MySqlDbType.Int16).Value = Convert.ToInt16(this.ApplicationMobile);
                    // Enum values are cast to int and sent as their position, for example
                    // Regroupement.teldeRia is sent as 4 and Environnement.production as 2.
                    insertCommand.Parameters.Add("@regroupement", MySqlDbType.Int16).Value = (int)this.RegroupementClient;
                    insertCommand.Parameters.Add("@env", MySqlDbType.Int16).Value = (int)this.EnvironnementClient;
                    insertCommand.Parameters.Add("@platforme", MySqlDbType.Int16).Value = (int)this.PlatformClient;
                    insertCommand.Parameters.Add("@demo", MySqlDbType.Date).Value = this.DemoInstalle;
                    insertCommand.Parameters.Add("@cmp", MySqlDbType.Date).Value = this.CompagnieInstalle;
                    insertCommand.Parameters.Add("@lancement", MySqlDbType.Date).Value = this.LancementOfficiel;
                    insertCommand.Parameters.Add("@ensProduit", MySqlDbType.Int16).Value = Convert.ToInt16(this.EnsembleProduit);
                    insertCommand.Parameters.Add("@dbCloud",MySqlDbType.Int32).Value = this.LicenceDatabaseCloud;
                    insertCommand.Parameters.Add("@hebergementComplet",MySqlDbType.Int32).Value= this.HebergementComplet;
                    insertCommand.Parameters.Add("@hebergementWeb", MySqlDbType.Int32).Value =this.HebergementWeb;
                    insertCommand.Parameters.Add("@storage", MySqlDbType.Int32).Value = this.Storage;
                    insertCommand.Parameters.Add("@crmAbonnement", MySqlDbType.Int16).Value=Convert.ToInt16(this.CRMAbonnement);
                    insertCommand.Parameters.Add("@typeClient", MySqlDbType.Int16).Value = (int)this.TypeClient;
                    insertCommand.Parameters.Add("@cataloguefournisseur_detaillant", MySqlDbType.Int16).Value = Convert.ToInt16(this.CatalogueFournisseurDetaillant);
                    insertCommand.Parameters.Add("@cataloguefournisseur_dritributeur", MySqlDbType.Int16).Value = Convert.ToInt16(this.CatalogueFournisseurDistributeur);


                    // The insert lists no column names, so the 34 values must stay in the table's
                    // column order; adding, removing or moving a column in
                    // client_s_controle_rensatix breaks this statement until the list is changed to
                    // match.
                    insertCommand.CommandText = "insert into client_s_controle_rensatix values(@idClient, @adresseIPRDP, @usernameRDP, @passwordRDP, @nomVPN, @adresseIPVPN, @usernameVPN, @passwordVPN, @numAnyDesk, @passwordAnyDesk, @instructionsConnexion, @licences_surf, @licences_mobile, @ne_paie_plus, @gestion_surf, @crm, @boutique_en_ligne, @comptabilite, @mobile, @regroupement, @env, @platforme, @demo, @cmp, @lancement,@ensProduit,@dbCloud,@hebergementComplet,@hebergementWeb,@storage,@crmAbonnement,@typeClient,@cataloguefournisseur_detaillant,@cataloguefournisseur_dritributeur);";
                    // The connection is opened only for this one statement. If ExecuteNonQuery
                    // throws, the Close and Parameters.Clear lines are skipped and only the
                    // disposal of connex at the end of the using block runs.
                    insertCommand.Connection.Open();
                    // The affected-row count returned here is ignored, so the method reports no
                    // result to the caller.
                    insertCommand.ExecuteNonQuery();
                    insertCommand.Connection.Close();
                    insertCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Met à jour une instance de ControleRensatixArchive
            /// </summary>
            /// <param name="database"></param>
            /// <param name="address"></param>
            public void Update(string database = null, string address = null)
            {
                // Same nulling rules as Insert, applied before binding so both methods write
                // identical values for the same object state.
                if (string.IsNullOrWhiteSpace(AdresseIPRDP))
                    AdresseIPRDP = null;
                if (string.IsNullOrWhiteSpace(UsernameRDP))
                    UsernameRDP = null;
                if (string.IsNullOrWhiteSpace(PasswordRDP))
                    PasswordRDP = null;
                if (string.IsNullOrWhiteSpace(NomVPN))
                    NomVPN = null;
                if (string.IsNullOrWhiteSpace(AdresseIPVPN))
                    AdresseIPVPN = null;
                if (string.IsNullOrWhiteSpace(UsernameVPN))
                    UsernameVPN = null;
                if (string.IsNullOrWhiteSpace(PasswordVPN))
                    PasswordVPN = null;
                if (string.IsNullOrWhiteSpace(NumeroAnyDesk))
                    NumeroAnyDesk = null;
                if (string.IsNullOrWhiteSpace(PasswordAnyDesk))
                    PasswordAnyDesk = null;
                if (string.IsNullOrWhiteSpace(InstructionsConnexion))
                    InstructionsConnexion = null;
                if (LicencesRensatix <= 0)
                    LicencesRensatix = null;
                if (LicencesMobile <= 0)
                    LicencesMobile = null;
                if (DemoInstalle?.Date == DateTime.MinValue.Date)
                    DemoInstalle = null;
                if (CompagnieInstalle?.Date == DateTime.MinValue.Date)
                    CompagnieInstalle = null;
                if (LancementOfficiel?.Date == DateTime.MinValue.Date)
                    LancementOfficiel = null;
                if (LicenceDatabaseCloud <= 0)
                    LicenceDatabaseCloud = null;
                if (HebergementComplet <= 0)
                    HebergementComplet = null;
                if (HebergementWeb <= 0)
                    HebergementWeb = null;
                if (Storage <= 0)
                    Storage = null;
                // database and address are passed straight to Connexion together with fixed
                // arguments, so Update can write to another database than Insert does; when both
                // are left out, nulls are what Connexion receives.
                using (Connexion connex = new Connexion(database, address, true, 0, null, null))
                {
                    MySqlCommand updateCommand = connex.MySqlCommande;
                    // @idClient appears only in the where clause, so Update can never change a
                    // row's client id, only the other columns of that row.
                    updateCommand.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
                    updateCommand.Parameters.Add("@adresseIPRDP", MySqlDbType.String).Value = this.AdresseIPRDP;
                    updateCommand.Parameters.Add("@usernameRDP", MySqlDbType.String).Value = this.UsernameRDP;
                    updateCommand.Parameters.Add("@passwordRDP", MySqlDbType.String).Value = this.PasswordRDP;
                    updateCommand.Parameters.Add("@nomVPN", MySqlDbType.String).Value = this.NomVPN;
                    updateCommand.Parameters.Add("@adresseIPVPN", MySqlDbType.String).Value = this.AdresseIPVPN;
                    updateCommand.Parameters.Add("@usernameVPN", MySqlDbType.String).Value = this.UsernameVPN;
                    updateCommand.Parameters.Add("@passwordVPN", MySqlDbType.String).Value = this.PasswordVPN;
                    updateCommand.Parameters.Add("@numAnyDesk", MySqlDbType.String).Value = this.NumeroAnyDesk;
                    updateCommand.Parameters.Add("@passwordAnyDesk", MySqlDbType.String).Value = this.PasswordAnyDesk;
                    updateCommand.Parameters.Add("@instructionsConnexion", MySqlDbType.String).Value = this.InstructionsConnexion;
                    updateCommand.Parameters.Add("@licences_surf", MySqlDbType.Int32).Value = this.LicencesRensatix;
                    updateCommand.Parameters.Add("@licences_mobile", MySqlDbType.Int32).Value = this.LicencesMobile;
                    updateCommand.Parameters.Add("@ne_paie_plus", MySqlDbType.Int16).Value = Convert.ToInt16(this.NePaiePlus);
                    updateCommand.Parameters.Add("@gestion_surf", MySqlDbType.Int16).Value = Convert.ToInt16(this.GestionRensatix);
                    updateCommand.Parameters.Add("@crm", MySqlDbType.Int16).Value = Convert.ToInt16(this.CRM);
                    updateCommand.Parameters.Add("@boutique_en_ligne", MySqlDbType.Int16).Value = Convert.ToInt16(this.BoutiqueEnLigne);
                    updateCommand.Parameters.Add("@comptabilite", MySqlDbType.Int16).Value = Convert.ToInt16(this.Comptabilite);
                    updateCommand.Parameters.Add("@mobile", MySqlDbType.Int16).Value = Convert.ToInt16(this.ApplicationMobile);
                    updateCommand.Parameters.Add("@regroupement", MySqlDbType.Int16).Value = (int)this.RegroupementClient;
                    updateCommand.Parameters.Add("@env", MySqlDbType.Int16).Value = (int)this.EnvironnementClient;
                    updateCommand.Parameters.Add("@platforme", MySqlDbType.Int16).Value = (int)this.PlatformClient;
                    updateCommand.Parameters.Add("@demo", MySqlDbType.Date).Value = this.DemoInstalle;
                    updateCommand.Parameters.Add("@cmp", MySqlDbType.Date).Value = this.CompagnieInstalle;
                    updateCommand.Parameters.Add("@lancement", MySqlDbType.Date).Value = this.LancementOfficiel;
                    updateCommand.Parameters.Add("@ensProduit", MySqlDbType.Int16).Value = Convert.ToInt16(this.EnsembleProduit);
                    updateCommand.Parameters.Add("@dbCloud", MySqlDbType.Int32).Value = this.LicenceDatabaseCloud;
                    updateCommand.Parameters.Add("@hebergementComplet", MySqlDbType.Int32).Value = this.HebergementComplet;
                    updateCommand.Parameters.Add("@hebergementWeb", MySqlDbType.Int32).Value = this.HebergementWeb;
                    updateCommand.Parameters.Add("@storage", MySqlDbType.Int32).Value = this.Storage;
                    updateCommand.Parameters.Add("@crmAbonnement", MySqlDbType.Int16).Value = Convert.ToInt16(this.CRMAbonnement);
                    updateCommand.Parameters.Add("@typeClient", MySqlDbType.Int16).Value = (int)this.TypeClient;
                    updateCommand.Parameters.Add("@cataloguefournisseur_detaillant", MySqlDbType.Int16).Value = Convert.ToInt16(this.CatalogueFournisseurDetaillant);
                    updateCommand.Parameters.Add("@cataloguefournisseur_dritributeur", MySqlDbType.Int16).Value = Convert.ToInt16(this.CatalogueFournisseurDistributeur);

                    // Every column is set from the object, so a property left unset or blank
                    // overwrites what is stored. Columns are named here, so parameter order
                    // doesn't matter as it does in Insert. If no row has this idclient, zero rows
                    // change and no error is raised; nothing is inserted in its place.
                    updateCommand.CommandText = "update client_s_controle_rensatix set adresse_ip_rdp = @adresseIPRDP, username_rdp = @usernameRDP, password_rdp = @passwordRDP, nom_vpn = @nomVPN, adresse_ip_vpn = @adresseIPVPN, username_vpn = @usernameVPN, password_vpn = @passwordVPN, numero_anydesk = @numAnyDesk, password_anydesk = @passwordAnyDesk, instructions_connexion = @instructionsConnexion, licences_rensatix = @licences_surf, licences_mobile = @licences_mobile, ne_paie_plus = @ne_paie_plus, gestion_rensatix = @gestion_surf, crm = @crm, boutique_en_ligne = @boutique_en_ligne, comptabilite = @comptabilite, application_mobile = @mobile, regroupement = @regroupement, environnement = @env, platforme = @platforme, demo_installe = @demo, compagnie_installe = @cmp, lancement_officiel = @lancement, ensemble_produit = @ensProduit, licence_database_cloud = @dbCloud, hebergement_complet = @hebergementComplet, hebergement_web = @hebergementWeb, storage_gb = @storage, crm_abonnement = @crmAbonnement, type_client = @typeClient, catalogue_fournisseur_detaillant = @cataloguefournisseur_detaillant, catalogue_fournisseur_distributeur = @cataloguefournisseur_dritributeur where idclient = @idClient;";
                    updateCommand.Connection.Open();
                    updateCommand.ExecuteNonQuery();
                    updateCommand.Connection.Close();
                    updateCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes only storage_gb for the row whose idclient equals the argument, not
            /// this.IdClient, so the same object can set its Storage value on another client's row;
            /// Storage of zero or less is first turned into null, as in Insert.
            /// </summary>
            public void UpdateStorageParClientCloud(int idclient)
            {
                if (Storage <= 0)
                    Storage = null;
                using (Connexion connex = new Connexion(getActualClientDB: true))
                {
                    MySqlCommand updateCommand = connex.MySqlCommande;
                    updateCommand.Parameters.Add("@storage", MySqlDbType.Int32).Value = this.Storage;
                    // The row is chosen by the idclient argument; the object's own IdClient plays
                    // no part in this statement.
                    updateCommand.Parameters.Add("@idclientcloud", MySqlDbType.Int32).Value = idclient;

                    // If no row matches, no row changes and no error follows; ExecuteNonQuery's
                    // count is not checked.
                    updateCommand.CommandText = "update client_s_controle_rensatix set storage_gb = @storage where idclient = @idclientcloud;";
                    updateCommand.Connection.Open();
                    updateCommand.ExecuteNonQuery();
                    updateCommand.Connection.Close();
                    updateCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Turns a stored group code into its display label; a cast from an integer outside 0
            /// to 5, such as (Regroupement)9, reaches the default branch and gives an empty string.
            /// </summary>
            public static string RegroupementToString(Regroupement regroupement)
            {
                switch (regroupement)
                {
                    // The cases are listed out of declaration order, which has no effect since
                    // each one returns directly.
                    case Regroupement.solvariaMembreAcheteur:
                        return "Solvaria affiliés";
                    case Regroupement.selnotra:
                        return "Déco Surfaces";
                    case Regroupement.solvaria:
                        return "Solvaria";
                    case Regroupement.nonApplicable:
                        return "Non Applicable";
                    case Regroupement.teldeRia:
                        return "TeldeRia";
                    case Regroupement.selnotraMembreAffilier:
                        return "Déco Surfaces affiliés";
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Maps each environment to a fixed French label with no language switch; an undefined
            /// value such as (Environnement)7 gives an empty string.
            /// </summary>
            public static string EnvironnementToString(Environnement env)
            {
                switch (env)
                {
                    case Environnement.developpement:
                        return "Développement";
                    case Environnement.production:
                        return "Production";
                    case Environnement.testing:
                        return "Test";
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// There is no default branch, so any value other than x86 or x64 falls out of the
            /// switch to the final return and gives an empty string, the same result the other
            /// helpers get from their default.
            /// </summary>
            public static string PlatformToString(Platform platform)
            {
                switch (platform)
                {
                    case Platform.x86:
                        return "x86 (32 bit)";
                    case Platform.x64:
                        return "x64 (64 bit)";
                }
                return string.Empty;
            }

            /// <summary>
            /// Labels here are French only, unlike TypeDeClient2ToString, which changes with the
            /// language; an undefined value gives an empty string.
            /// </summary>
            public static string TypeClientToString(TypeDeClient type)
            {
                switch (type)
                {
                    case TypeDeClient.detaillant:
                        return "Détaillant";
                    case TypeDeClient.distributeur:
                        return "Distributeur";
                    case TypeDeClient.detaillantEtDistributeur:
                        return "Détaillant & Distributeur";
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// The label follows the current language for every type except rensatixCloud, whose
            /// label is the same in both languages.
            /// </summary>
            public static string TypeDeClient2ToString(TypeDeClient2 type)
            {
                switch (type)
                {
                    case TypeDeClient2.fournisseur:
                        return Langue.IsAnglais() ? "Supplier" : "Fournisseur";
                    case TypeDeClient2.locateurNonCloud:
                        return Langue.IsAnglais() ? "Non Cloud Tenant" : "Locateur non cloud";
                    case TypeDeClient2.proprietaireDeLicenceNonCloud:
                        return Langue.IsAnglais() ? "Non Cloud License Owner" : "Propriétaire de licence non cloud";
                    case TypeDeClient2.rensatixCloud:
                        return "Rensatix Cloud";
                    // Reached only for values outside the four declared members, for example
                    // (TypeDeClient2)4.
                    default:
                        return string.Empty;
                }
            }
            #endregion

            #region Classes

            /// <summary>
            /// Holds one attachment row; every property is read-only and set only by the
            /// constructor, so a change means building a new instance.
            /// </summary>
            public class PieceJointe
            {
                public int IdPJ { get; }
                public int IdClient { get; }
                public string Nom { get; }
                public byte[] PieceJointe_Blob { get; }
                public string Extension { get; }

                /// <summary>
                /// The byte array is stored by reference as passed, so changing the caller's array
                /// afterwards changes what Insert sends.
                /// </summary>
                public PieceJointe(int idPj, int idClient, string nom, byte[] pj_blob, string extension)
                {
                    this.IdPJ = idPj;
                    this.IdClient = idClient;
                    this.Nom = nom;
                    this.PieceJointe_Blob = pj_blob;
                    this.Extension = extension;
                }

                /// <summary>
                /// Adds the attachment as a new row in the attachment table through the
                /// getActualClientDB connection; IdPJ is not sent and stays as it was when the
                /// object was built.
                /// </summary>
                public void Insert()
                {

                    using (Connexion connex = new Connexion(getActualClientDB: true))
                    {
                        MySqlCommand insertCommand = connex.MySqlCommande;
                        insertCommand.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
                        insertCommand.Parameters.Add("@nom", MySqlDbType.String).Value = this.Nom;
                        // The content is bound as LongBlob with no size check here, so the whole
                        // array is sent in one command.
                        insertCommand.Parameters.Add("@pj", MySqlDbType.LongBlob).Value = this.PieceJointe_Blob;
                        insertCommand.Parameters.Add("@ext", MySqlDbType.String).Value = this.Extension;

                        // No column names are listed, so the five values must stay in the
                        // attachment table's column order; the first column receives null instead
                        // of IdPJ.
                        insertCommand.CommandText = "insert into client_s_controle_rensatix_pj values(null, @idClient, @nom, @pj, @ext);";
                        insertCommand.Connection.Open();
                        insertCommand.ExecuteNonQuery();
                        insertCommand.Connection.Close();
                        insertCommand.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Removes the row whose idpj equals this object's IdPJ, so it has to be called on
                /// an instance built with the stored row's id; an unknown id deletes nothing and
                /// raises no error.
                /// </summary>
                public void Delete()
                {
                    using (Connexion connex = new Connexion(getActualClientDB: true))
                    {
                        MySqlCommand deleteCommand = connex.MySqlCommande;
                        deleteCommand.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdPJ;

                        deleteCommand.CommandText = "delete from client_s_controle_rensatix_pj where idpj = @id;";
                        // As in Insert, if the delete throws, Close and Parameters.Clear are
                        // skipped and only the disposal of connex runs.
                        deleteCommand.Connection.Open();
                        deleteCommand.ExecuteNonQuery();
                        deleteCommand.Connection.Close();
                        deleteCommand.Parameters.Clear();
                    }
                }
            }

            #endregion
        }


        #endregion
        public partial class EntenteTransport
        {
            #region Propriétés
            /// <summary>
            /// Clé primaire de l'entente de transport
            /// </summary>
            public int IdEntente { get; set; }
            /// <summary>
            /// Clé étrangère du client
            /// </summary>
            public int IdClient { get; }
            /// <summary>
            /// Clé étrangère du fournisseur (client)
            /// </summary>
            public int? IdFournisseur { get; set; }
            /// <summary>
            /// Clé étrangère de la frequence de commande
            /// </summary>
            public int? IdFrequence { get; set; }
            /// <summary>
            /// Mode de paiement
            /// </summary>
            public ModeDePaiement? ModePaiement { get; set; }
            /// <summary>
            /// Montant de la charge de transport (pour le frais de livraison)
            /// </summary>
            public decimal? ChargeTransport { get; set; }
            /// <summary>
            /// O/N pour recupérer au lieu de livrer
            /// </summary>
            public bool Cueillette { get; set; }
            /// <summary>
            /// Est la défaut pour un fournisseur donné
            /// </summary>
            public bool Defaut { get; set; }

            #endregion

            /// <summary>
            /// Constructeur
            /// </summary>
            /// <param name="idEntente"></param>
            /// <param name="idClient"></param>
            public EntenteTransport(int idEntente, int idClient) { this.IdEntente = idEntente; this.IdClient = idClient; }
        }
    }
}
