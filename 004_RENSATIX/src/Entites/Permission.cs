/*
 * Holds one user's access flags and moves them to and from the permission table of a MySQL
 * database. An instance is filled through a constructor or its setters. Enregistrer then asks
 * IsExisteParId whether the user already has a row and calls Modifier (UPDATE) or Nouveau
 * (INSERT). GetPermissionPourUsager reads the row back by column position into the id-bearing
 * constructor, or returns an all-default object when there is none. These database methods share
 * one static ConnexionMySQL: each sets its command text, adds parameters, runs the command and
 * clears the parameters. The nested Comptabilite class writes a separate permission_comptabilite
 * row through its own connection.
 */
namespace RENSATIX.Entites
{
    using System;

    using MySqlConnector;
    using System.Data;
    using static RENSATIX.Entites.Permission;

    /// <summary>
    /// Instances are plain data until saved. No setter or constructor checks that flags agree with
    /// each other, so any combination is stored exactly as given. The only values that are not
    /// booleans are EscMaximal (float), IdUsagerResponsableSuivis and the two ids (int), and
    /// VendreProduitSousLaMarge (three-valued enum).
    /// </summary>
    public class Permission
    {
        /// <summary>
        /// Row id of the stored permission. It is assigned in one place only, the id-bearing
        /// constructor, and Id exposes it without a setter. Objects built with the empty or the
        /// shorter constructor therefore keep 0 here, and Nouveau does not copy the database's new
        /// id back.
        /// </summary>
        private int id;
        private bool client;
        private bool installation;
        private bool parametres;
        private bool inventaire;
        private bool outils;
        private bool rapports;
        private bool changementSuccursale;
        private bool facturation;
        private bool factureBonDeCommande;
        private bool factureBonDeLivraison;
        private bool profitabilite;
        private bool paiement;
        private bool echantillons;
        private bool appelDeService;
        private bool listeDesTransactions;
        private bool annulerFacture;
        private bool annulerPaiement;
        private bool modifierQteFactureApresCommande;
        /// <summary>
        /// The one permission that is not a yes/no flag. A field of enum type starts at the member
        /// whose value is 0, so a new Permission() carries limite until something sets it.
        /// </summary>
        private VendreProduitSousMarge vendreProduitSousMarge;
        private bool retrograderTransaction;
        private bool horaireModifier;
        private bool horaireTousUsagers;
        private bool horaireChangementStatut;
        private bool systeme;
        private bool usagers;
        private bool categoriesProduits;
        private bool provisionTransport;
        private bool rabaisClients;
        private bool tablesDeDonnees;
        /// <summary>
        /// Constructors write this field directly rather than through Remboursement, and both SQL
        /// methods send the field itself. Because the property has no logic, either path gives the
        /// same stored value, the lower-case remboursement column.
        /// </summary>
        private bool remboursement;
        private bool roulementInventaire;
        private bool verificationInventaire;
        private bool reception;
        private bool produitsEnCommande;
        private bool transfertsIntersuccursales;
        private bool importationInventaire;
        private bool listeAnnuelle;
        private bool ajustementAnnuel;
        private bool commandeDirecte;
        private bool quantitesMinimales;
        private bool voirCoutProduits;
        private bool bonRequisition;
        private bool deduireQteRequisition;
        private bool analyseCout;
        private bool journalPaiement;
        private bool historiqueTransaction;
        private bool ficheClient;
        private bool fournisseur;
        private bool fournDeService;
        private bool consultation;
        private bool ajustement;
        private bool creationCodes;
        private bool entreeDesDonnees;
        private bool gestionEtiquettes;
        private bool localisations;
        private bool importationAcombaX;
        private bool rInventaire;
        private bool rAchats;
        private bool rHistorique;
        private bool rVentes;
        private bool rStatistique;
        private bool rGestion;
        private bool factureDirecte;
        private bool ajouter;
        private bool enlever;
        private bool payables;
        private bool payableFourn;
        private bool payableFournS;
        private bool payableMAJ;
        private bool transactionClient;
        private bool listeFacture;
        private bool journalVentes;
        /// <summary>
        /// Exposed as MAJVentes. The two names differ only in letter case, which C# treats as
        /// distinct identifiers, so the field and the property coexist.
        /// </summary>
        private bool MAJventes;
        private bool paiements;
        private bool listePaiements;
        private bool MAJpaiement;
        private bool balance;
        private bool modLivraisonImprimee;
        /// <summary>
        /// Constructors assign this field directly from their listePrix argument, with this.
        /// telling field and parameter apart. Modifier stores it in liste_prix.
        /// </summary>
        private bool listePrix;
        /// <summary>
        /// Filled from the constructor argument clientProvTrans and stored in client_prov_trans. It
        /// is separate from provisionTransport, which has its own ProvisionTransport column.
        /// </summary>
        private bool clientProvisionTransport;
        private bool seulementSesTransactions;
        private bool importationProduit;
        private bool gestionEntrepot;
        /// <summary>
        /// The user the row belongs to. Modifier filters its UPDATE on this field and not on an
        /// argument, so it must be set first, through IdUsager or the id-bearing constructor.
        /// Otherwise the WHERE clause looks for user 0, the default of an int field.
        /// </summary>
        private int idUsager;


        /// <summary>
        /// The properties from here down mostly follow one pattern: a getter and setter over the
        /// matching private field. Setting a value changes only this object. Nothing reaches the
        /// database until Nouveau or Modifier runs, and both send every value at once.
        /// </summary>
        public bool Client { get => client; set => client = value; }
        public bool Installation { get => installation; set => installation = value; }
        public bool Parametres { get => parametres; set => parametres = value; }
        public bool Inventaire { get => inventaire; set => inventaire = value; }
        public bool Outils { get => outils; set => outils = value; }
        public bool Rapports { get => rapports; set => rapports = value; }
        public bool ComptabiliteGeneral { get; set; }
        public bool ChangementSuccursale { get => changementSuccursale; set => changementSuccursale = value; }
        public bool Facturation { get => facturation; set => facturation = value; }
        public bool FactureBonDeCommande { get => factureBonDeCommande; set => factureBonDeCommande = value; }
        public bool FactureBonDeLivraison { get => factureBonDeLivraison; set => factureBonDeLivraison = value; }
        public bool Profitabilite { get => profitabilite; set => profitabilite = value; }
        public bool Paiement { get => paiement; set => paiement = value; }
        public bool Echantillons { get => echantillons; set => echantillons = value; }
        public bool AppelDeService { get => appelDeService; set => appelDeService = value; }
        public bool ListeDesTransactions { get => listeDesTransactions; set => listeDesTransactions = value; }
        public bool AnnulerFacture { get => annulerFacture; set => annulerFacture = value; }
        public bool AnnulerPaiement { get => annulerPaiement; set => annulerPaiement = value; }
        public bool ModifierQteFactureApresCommande { get => modifierQteFactureApresCommande; set => modifierQteFactureApresCommande = value; }
        /// <summary>
        /// Saved as the enum's integer: limite, standard and illimite go out as 0, 1 and 2.
        /// GetPermissionPourUsager reads column 21 as a 16-bit integer and casts it back, so a
        /// stored 2 loads as illimite. Reordering the enum members would change what already-stored
        /// numbers mean.
        /// </summary>
        public VendreProduitSousMarge VendreProduitSousLaMarge { get => vendreProduitSousMarge; set => vendreProduitSousMarge = value; }
        public bool RetrograderTransaction { get => retrograderTransaction; set => retrograderTransaction = value; }
        public bool HoraireModifier { get => horaireModifier; set => horaireModifier = value; }
        public bool HoraireTousUsagers { get => horaireTousUsagers; set => horaireTousUsagers = value; }
        public bool HoraireChangementStatut { get => horaireChangementStatut; set => horaireChangementStatut = value; }
        public bool Systeme { get => systeme; set => systeme = value; }
        public bool Usagers { get => usagers; set => usagers = value; }
        public bool CategoriesProduits { get => categoriesProduits; set => categoriesProduits = value; }
        public bool ProvisionTransport { get => provisionTransport; set => provisionTransport = value; }
        public bool RabaisClients { get => rabaisClients; set => rabaisClients = value; }
        public bool TablesDeDonnees { get => tablesDeDonnees; set => tablesDeDonnees = value; }
        public bool Remboursement { get => remboursement; set => remboursement = value; }
        public bool RoulementInventaire { get => roulementInventaire; set => roulementInventaire = value; }
        public bool VerificationInventaire { get => verificationInventaire; set => verificationInventaire = value; }

        /// <summary>
        /// Written in the long form, but it behaves like the one-line properties around it: a plain
        /// get and set over reception, with no extra logic.
        /// </summary>
        public bool Reception
        {
            get
            {
                return reception;
            }

            set
            {
                reception = value;
            }
        }

        public bool ProduitsEnCommande { get => produitsEnCommande; set => produitsEnCommande = value; }
        public bool TransfertsIntersuccursales { get => transfertsIntersuccursales; set => transfertsIntersuccursales = value; }
        public bool ImportationInventaire { get => importationInventaire; set => importationInventaire = value; }
        public bool ListeAnnuelle { get => listeAnnuelle; set => listeAnnuelle = value; }
        public bool AjustementAnnuel { get => ajustementAnnuel; set => ajustementAnnuel = value; }
        public bool CommandeDirecte { get => commandeDirecte; set => commandeDirecte = value; }
        public bool QuantitesMinimales { get => quantitesMinimales; set => quantitesMinimales = value; }
        public bool VoirCoutProduits { get => voirCoutProduits; set => voirCoutProduits = value; }
        public bool BonRequisition { get => bonRequisition; set => bonRequisition = value; }
        public bool DeduireQteRequisition { get => deduireQteRequisition; set => deduireQteRequisition = value; }
        public bool AnalyseCout { get => analyseCout; set => analyseCout = value; }
        public bool JournalPaiement { get => journalPaiement; set => journalPaiement = value; }
        public bool HistoriqueTransaction { get => historiqueTransaction; set => historiqueTransaction = value; }
        public bool FicheClient { get => ficheClient; set => ficheClient = value; }
        /// <summary>
        /// Long-form accessor over fournisseur with no logic. It is stored in the Fournisseur
        /// column and loaded from column 50.
        /// </summary>
        public bool Fournisseur
        {
            get
            {
                return fournisseur;
            }

            set
            {
                fournisseur = value;
            }
        }
        public bool FournDeService { get => fournDeService; set => fournDeService = value; }
        public bool Consultation { get => consultation; set => consultation = value; }
        public bool Ajustement { get => ajustement; set => ajustement = value; }
        public bool CreationCodes { get => creationCodes; set => creationCodes = value; }
        public bool EntreeDesDonnees { get => entreeDesDonnees; set => entreeDesDonnees = value; }
        public bool GestionEtiquettes { get => gestionEtiquettes; set => gestionEtiquettes = value; }
        public bool Localisations { get => localisations; set => localisations = value; }
        public bool ImportationAcombaX { get => importationAcombaX; set => importationAcombaX = value; }
        public bool RInventaire { get => rInventaire; set => rInventaire = value; }
        public bool RAchats { get => rAchats; set => rAchats = value; }
        public bool RHistorique { get => rHistorique; set => rHistorique = value; }
        public bool RVentes { get => rVentes; set => rVentes = value; }
        public bool RStatistique { get => rStatistique; set => rStatistique = value; }
        public bool RGestion { get => rGestion; set => rGestion = value; }
        public bool FactureDirecte { get => factureDirecte; set => factureDirecte = value; }
        public bool Ajouter { get => ajouter; set => ajouter = value; }
        public bool Enlever { get => enlever; set => enlever = value; }
        public bool Payables { get => payables; set => payables = value; }
        public bool PayableFourn { get => payableFourn; set => payableFourn = value; }
        public bool PayableFournS { get => payableFournS; set => payableFournS = value; }
        public bool PayableMAJ { get => payableMAJ; set => payableMAJ = value; }
        public bool TransactionClient { get => transactionClient; set => transactionClient = value; }
        public bool ListeFacture { get => listeFacture; set => listeFacture = value; }
        public bool JournalVentes { get => journalVentes; set => journalVentes = value; }
        public bool MAJVentes { get => MAJventes; set => MAJventes = value; }
        public bool Paiements { get => paiements; set => paiements = value; }
        public bool ListePaiements { get => listePaiements; set => listePaiements = value; }
        public bool MAJPaiement { get => MAJpaiement; set => MAJpaiement = value; }
        public bool Balance { get => balance; set => balance = value; }
        public bool ModLivraisonImprimee { get => modLivraisonImprimee; set => modLivraisonImprimee = value; }
        public bool ListePrix { get => listePrix; set => listePrix = value; }
        public bool ClientProvisionTransport { get => clientProvisionTransport; set => clientProvisionTransport = value; }
        public bool SeulementSesTransactions { get => seulementSesTransactions; set => seulementSesTransactions = value; }
        /// <summary>
        /// Public name for importationProduit. Constructors bypass it and write the field, which
        /// gives the same result because the accessor has no logic.
        /// </summary>
        public bool ImportationDeProduit { get => importationProduit; set => importationProduit = value; }
        public bool GestionEntrepot { get => gestionEntrepot; set => gestionEntrepot = value; }
        /// <summary>
        /// Auto-properties from here on have no named backing field. The constructors and SQL
        /// methods reach them only by property name, so renaming one means renaming the constructor
        /// assignment and the Parameters.Add value too.
        /// </summary>
        public bool ChangerVendeurApresFacture { get; set; }
        public bool ModifierCoutTransportBV { get; set; }

        /// <summary>
        /// Read-only outside the class. The only way to get a non-zero Id is to build the object
        /// with the id-bearing constructor, which GetPermissionPourUsager does from column 0.
        /// </summary>
        public int Id
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Settable, unlike Id. Setting it tells Modifier which row to overwrite, because the
        /// UPDATE's WHERE clause uses this value.
        /// </summary>
        public int IdUsager { get => idUsager; set => idUsager = value; }
        public bool EnleverNotes { get; set; }
        /// <summary>
        /// Stored in the lower-case soldeclient column by Modifier and loaded from column 84.
        /// </summary>
        public bool SoldeClient { get; set; }
        public int IdUsagerResponsableSuivis { get; set; }
        public bool NotifUpdateRegroupement { get; set; }
        public bool ModifUpdateListePrix { get; set; }
        public bool PeutModifierSuivis { get; set; }
        /// <summary>
        /// Stored in bon_retour_client and loaded from column 114.
        /// </summary>
        public bool BonRetourClient { get; set; }
        public bool FicheEmploye { get; set; }
        public bool ProjetSeulementSiParticipant { get; set; }
        public bool ProjetCreationModification { get; set; }
        public bool ProjetDocumentContractuel { get; set; }
        public bool ProjetTransaction { get; set; }
        public bool ProjetNotesPieceJointe { get; set; }
        public bool ProjetAvancementTravaux { get; set; }
        public bool ProjetObservation { get; set; }
        /// <summary>
        /// Stored in projet_creer_observation, but its placeholder and constructor argument use the
        /// name projetCreationObservation.
        /// </summary>
        public bool ProjetCreerObservation { get; set; }
        public bool ProjetSeulementSesObservations { get; set; }
        public bool ProjetInfoProjet { get; set; }
        public bool FeuilleDeTemps { get; set; }
        /// <summary>
        /// The four FeuilleDeTemps shift flags are loaded from columns 136 to 139, in this order,
        /// and stored in the feuille_de_temps_* columns with matching underscored placeholders.
        /// </summary>
        public bool FeuilleDeTempsSeulementSesShifts { get; set; }
        public bool FeuilleDeTempsGererShifts { get; set; }
        public bool FeuilleDeTempsApprouverShifts { get; set; }
        public bool FeuilleDeTempsOctroyerShiftsTransactions { get; set; }
        /// <summary>
        /// Stored in the punch column. It is loaded from column 127, while PunchSeulementHoraire is
        /// at 128 and PunchObligatoireRefProjet is at 133 rather than next to it.
        /// </summary>
        public bool Punch { get; set; }
        public bool PunchSeulementHoraire { get; set; }
        public bool PunchObligatoireRefProjet { get; set; }
        public bool ProjetAnalyse { get; set; }
        public bool ProjetSousTraitant { get; set; }
        public bool ProjetTache { get; set; }
        public bool ProjetSeulementSesTaches { get; set; }
        public bool PosteFabrication { get; set; }
        public bool CreationProcedesFabrication { get; set; }
        public bool TableauFabrication { get; set; }
        /// <summary>
        /// Stored in modifier_bonvente_importe_logiciel_estimation and loaded from column 141.
        /// </summary>
        public bool ModifierBonVenteImporteLogicielEstimation { get; set; }

        /// <summary>
        /// One static connection wrapper shared by every Permission object and the static methods.
        /// Each call rewrites CommandText and refills Parameters on the same command, so two calls
        /// must not run at the same time. A call that throws before ViderParametres leaves its
        /// parameters on the command for the next caller.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// A public field rather than a property, and a float rather than a flag. It is sent as
        /// MySqlDbType.Float to esc_maximal and read back from column 88 with GetFloat. An empty
        /// Permission has 0.
        /// </summary>
        public float EscMaximal;

        /// <summary>
        /// These public fields are read and written by name in the constructors and SQL, exactly
        /// like the properties. Being fields, they are not returned by reflection calls that list
        /// properties, such as Type.GetProperties.
        /// </summary>
        public bool ModifAssignations;
        public bool GestionProjet;
        public bool Maj;
        public bool DetruireLigneDetail;
        public bool ModifierCoutFactureTransfere;
        public bool ModifierQteFactureDirecte;
        public bool IgnorerReserve;
        public bool PriseInventaire;
        public bool AuthoriserMargeCredit;
        public bool AuthoriserCrediterInstallationPaye;
        public bool ForcerAssignationBloque;
        public bool FeuilleRoute;
        public bool PermissionSpecialeProfitabilite;
        public bool RetourMarchandise;
        public bool CrediterFactureDirecte;
        public bool ModifierCoutantSoumission;
        public bool Administrator;
        public bool CrmTableauBord;
        /// <summary>
        /// Stored in confirmer_budget and loaded from column 110, which sits right after the
        /// integer IdUsagerResponsableSuivis at 109.
        /// </summary>
        public bool ConfirmerBudget;

        /// <summary>
        /// The one value GetPermissionPourUsager looks up by column name
        /// (mfa_configuration_allowed) instead of by position. Its value is found even if that
        /// column moves, unlike its neighbours.
        /// </summary>
        public bool MfaConfigurationAllowed { get; set; }

        public bool NePeutPasFacturer { get; set; }

        /// <summary>
        /// Yields a permission with every flag false, EscMaximal 0, IdUsagerResponsableSuivis 0,
        /// VendreProduitSousLaMarge limite, and Id and IdUsager 0. GetPermissionPourUsager returns
        /// this shape when the user has no row, so callers get an object with nothing granted
        /// instead of null.
        /// </summary>
        public Permission()
        {
        }

        /// <summary>
        /// Takes the permission values without id or idUsager, so the result has Id 0 and IdUsager
        /// 0 until IdUsager is set. Arguments are positional and do not follow the field order:
        /// HoraireChangementStatut comes first. Several arguments carry the same names as the
        /// properties, so a call with swapped booleans compiles without complaint.
        /// </summary>
        public Permission(bool horaireChangementStatut,
            bool client,
            bool installation,
            bool parametres,
            bool inventaire,
            bool outils,
            bool rapports,
            bool changementSuccursale,
            bool facturation,
            bool factureBonDeCommande,
            bool factureBonDeLivraison,
            bool profitabilite,
            bool paiement,
            bool echantillons,
            bool appelDeService,
            bool listeDesTransactions,
            bool annulerFacture,
            bool annulerPaiement,
            bool modifierQteFactureApresCommande,
            VendreProduitSousMarge vendreProduitSousMarge,
            bool horaireModifier,
            bool horaireTousUsagers,
            bool systeme,
            bool usagers,
            bool categoriesProduits,
            bool rabaisClients,
            bool tablesDeDonnees,
            bool remboursement,
            bool roulementInventaire,
            bool verificationInventaire,
            bool reception,
            bool produitsEnCommande,
            bool transfertsIntersuccursales,
            bool importationInventaire,
            bool listeAnnuelle,
            bool ajustementAnnuel,
            bool commandeDirecte,
            bool quantitesMinimales,
            bool voirCoutProduits,
            bool bonRequisition,
            bool deduireQteRequisition,
            bool analyseCout,
            bool provisionTransport,
            bool journalPaiement,
            bool retrograderTransaction,
            bool Comptabilite,
            bool FicheClient,
            bool Fournisseur,
            bool FournDeService,
            bool GestionEtiquettes,
            bool Localisations,
            bool GrandLivre,
            bool Consultation,
            bool Ajustement,
            bool CreationCodes,
            bool EntreeDesDonnees,
            bool RInventaire,
            bool RAchats,
            bool RHistorique,
            bool RVentes,
            bool RStatistique,
            bool RGestion,
            bool Facture,
            bool Ajouter,
            bool Enlever,
            bool Payables,
            bool PayableFourn,
            bool PayableFournS,
            bool PayableMAJ,
            bool TransactionClient,
            bool ListeFacture,
            bool JournalVentes,
            bool MAJVentes,
            bool Paiements,
            bool ListePaiements,
            bool MAJPaiement,
            bool Balance,
            bool ChangerVendeurApresFacture,
            bool ModifierCoutTransportBV,
            bool enleverNotes,
            bool modLivImp,
            bool soldeClient,
            bool listePrix,
            bool clientProvTrans,
            bool seulementSesTransac,
            float escMaximal,
            bool importProduit,
            bool entrepot,
            bool modifAss,
            bool gestionProjet,
            bool maj,
            bool detruireDtl,
            bool modCout,
            bool modQteFactDirecte,
            bool ignorerRes,
            bool priseInv,
            bool authoriserMargeCredit,
            bool authoriserCrediterInstPaye,
            bool forcerAssBloque,
            bool feuilleRoute,
            bool permissionSpecialeProfitabilite,
            bool retourMarchandise,
            bool crediterFactDirecte,
            bool modCoutSoum,
            bool admin,
            bool crmTableauBord,
            int responsablesuivis,
            bool confirmerBudget,
            bool notifRegroupementUpdate,
            bool modifupdateListePrix,
            bool peutmodifiersuivi,
            bool bonretourclient,
            bool ficheemploye,
            bool projetSeulementParticipant,
            bool projetCreationModification,
            bool projetDocumentContractuel,
            bool projetTransaction,
            bool projetNotePJ,
            bool projetAvancementTravaux,
            bool projetObservation,
            bool projetCreationObservation,
            bool projetSeulementSesObservations,
            bool projetInfoProjet,
            bool feuilledetemps,
            bool punch,
            bool punchseulementhoraire,
            bool projetAnalyse,
            bool projetSousTraitant,
            bool projetTache,
            bool projetSeulementSesTaches,
            bool punchobligatoirerefprojet,
            bool postefabrication,
            bool creationprocedefabrication,
            bool feuilledetempsseulementsesshifts,
            bool feuilledetempsgerershifts,
            bool feuilledetempsapprouvershifts,
            bool feuilledetempsoctroyershiftstransactions,
            bool fabrication,
            bool modifierBonVenteImporteLogicielEstimation,
            bool mfaConfigurationAllowed,
            bool nePeutPasFacturer
            )
        {
            // Most assignments go through the properties. A few write private fields directly,
            // such as remboursement, importationAcombaX, factureDirecte and listePrix. Since those
            // properties have no logic, both paths store the same value.
            this.HoraireChangementStatut = horaireChangementStatut;
            this.Client = client;
            this.Installation = installation;
            this.Parametres = parametres;
            this.Inventaire = inventaire;
            this.Outils = outils;
            this.Rapports = rapports;
            this.ChangementSuccursale = changementSuccursale;
            this.Facturation = facturation;
            this.FactureBonDeCommande = factureBonDeCommande;
            this.FactureBonDeLivraison = factureBonDeLivraison;
            this.Profitabilite = profitabilite;
            this.Paiement = paiement;
            this.Echantillons = echantillons;
            this.AppelDeService = appelDeService;
            this.ListeDesTransactions = listeDesTransactions;
            this.AnnulerFacture = annulerFacture;
            this.AnnulerPaiement = annulerPaiement;
            this.ModifierQteFactureApresCommande = modifierQteFactureApresCommande;
            this.VendreProduitSousLaMarge = vendreProduitSousMarge;
            this.HoraireModifier = horaireModifier;
            this.HoraireTousUsagers = horaireTousUsagers;
            this.Systeme = systeme;
            this.Usagers = usagers;
            this.CategoriesProduits = categoriesProduits;
            this.RabaisClients = rabaisClients;
            this.TablesDeDonnees = tablesDeDonnees;
            // The parameter has the same name as the field, so this. selects the field and the
            // bare name selects the argument.
            this.remboursement = remboursement;
            this.RoulementInventaire = roulementInventaire;
            this.VerificationInventaire = verificationInventaire;
            this.Reception = reception;
            this.ProduitsEnCommande = produitsEnCommande;
            this.TransfertsIntersuccursales = transfertsIntersuccursales;
            this.ImportationInventaire = importationInventaire;
            this.ListeAnnuelle = listeAnnuelle;
            this.AjustementAnnuel = ajustementAnnuel;
            this.CommandeDirecte = commandeDirecte;
            this.QuantitesMinimales = quantitesMinimales;
            this.VoirCoutProduits = voirCoutProduits;
            this.BonRequisition = bonRequisition;
            // The parameter FournDeService hides the property of the same name inside this
            // constructor. this.FournDeService is the property and the bare FournDeService is the
            // argument. The same applies to every capitalised argument below.
            this.FournDeService = FournDeService;
            this.Fournisseur = Fournisseur;
            this.DeduireQteRequisition = deduireQteRequisition;
            this.AnalyseCout = analyseCout;
            this.ProvisionTransport = provisionTransport;
            this.JournalPaiement = journalPaiement;
            this.HistoriqueTransaction = historiqueTransaction;
            this.RetrograderTransaction = retrograderTransaction;
            // Inside this constructor the bool parameter Comptabilite hides the nested class of
            // that name. The right-hand side is the argument, which ends up in
            // ComptabiliteGeneral.
            this.ComptabiliteGeneral = Comptabilite;
            this.FicheClient = FicheClient;
            this.GestionEtiquettes = GestionEtiquettes;
            this.Localisations = Localisations;
            // The GrandLivre argument is stored in importationAcombaX. Both SQL methods send that
            // field back as @GrandLivre, so the round trip is consistent.
            this.importationAcombaX = GrandLivre;
            this.Consultation = Consultation;
            this.Ajustement = Ajustement;
            this.CreationCodes = CreationCodes;
            this.EntreeDesDonnees = EntreeDesDonnees;
            this.RInventaire = RInventaire;
            this.RAchats = RAchats;
            this.RHistorique = RHistorique;
            this.RStatistique = RStatistique;
            this.RVentes = RVentes;
            this.RGestion = RGestion;
            // The Facture argument lands in factureDirecte, which both SQL methods send as
            // @Facture.
            this.factureDirecte = Facture;
            this.Ajouter = Ajouter;
            this.Enlever = Enlever;
            this.Payables = Payables;
            this.PayableFourn = PayableFourn;
            this.PayableFournS = PayableFournS;
            this.PayableMAJ = PayableMAJ;
            this.TransactionClient = TransactionClient;
            this.ListeFacture = ListeFacture;
            this.JournalVentes = JournalVentes;
            this.MAJVentes = MAJVentes;
            this.Paiements = Paiements;
            this.ListePaiements = ListePaiements;
            this.MAJPaiement = MAJPaiement;
            this.Balance = Balance;
            this.ChangerVendeurApresFacture = ChangerVendeurApresFacture;
            this.ModifierCoutTransportBV = ModifierCoutTransportBV;
            this.EnleverNotes = enleverNotes;
            this.modLivraisonImprimee = modLivImp;
            this.SoldeClient = soldeClient;
            this.listePrix = listePrix;
            this.clientProvisionTransport = clientProvTrans;
            this.seulementSesTransactions = seulementSesTransac;
            // The only float argument; it keeps EscMaximal in the same units it was given.
            this.EscMaximal = escMaximal;
            this.importationProduit = importProduit;
            this.gestionEntrepot = entrepot;
            this.ModifAssignations = modifAss;
            this.GestionProjet = gestionProjet;
            this.Maj = maj;
            this.DetruireLigneDetail = detruireDtl;
            this.ModifierCoutFactureTransfere = modCout;
            this.ModifierQteFactureDirecte = modQteFactDirecte;
            this.IgnorerReserve = ignorerRes;
            this.PriseInventaire = priseInv;
            this.AuthoriserMargeCredit = authoriserMargeCredit;
            this.AuthoriserCrediterInstallationPaye = authoriserCrediterInstPaye;
            this.ForcerAssignationBloque = forcerAssBloque;
            this.FeuilleRoute = feuilleRoute;
            this.PermissionSpecialeProfitabilite = permissionSpecialeProfitabilite;
            this.RetourMarchandise = retourMarchandise;
            this.CrediterFactureDirecte = crediterFactDirecte;
            this.ModifierCoutantSoumission = modCoutSoum;
            this.Administrator = admin;
            this.CrmTableauBord = crmTableauBord;
            // The only int argument in this constructor; it goes to IdUsagerResponsableSuivis, not
            // to IdUsager.
            this.IdUsagerResponsableSuivis = responsablesuivis;
            this.ConfirmerBudget = confirmerBudget;
            this.NotifUpdateRegroupement = notifRegroupementUpdate;
            this.ModifUpdateListePrix = modifupdateListePrix;
            this.PeutModifierSuivis = peutmodifiersuivi;
            this.BonRetourClient = bonretourclient;
            this.FicheEmploye = ficheemploye;
            this.ProjetSeulementSiParticipant = projetSeulementParticipant;
            this.ProjetCreationModification = projetCreationModification;
            this.ProjetDocumentContractuel = projetDocumentContractuel;
            this.ProjetTransaction = projetTransaction;
            this.ProjetNotesPieceJointe = projetNotePJ;
            this.ProjetAvancementTravaux = projetAvancementTravaux;
            this.ProjetObservation = projetObservation;
            this.ProjetCreerObservation = projetCreationObservation;
            this.ProjetSeulementSesObservations = projetSeulementSesObservations;
            this.ProjetInfoProjet = projetInfoProjet;
            this.FeuilleDeTemps = feuilledetemps;
            this.Punch = punch;
            this.PunchSeulementHoraire = punchseulementhoraire;
            this.ProjetAnalyse = projetAnalyse;
            this.ProjetSousTraitant = projetSousTraitant;
            this.ProjetTache = projetTache;
            this.ProjetSeulementSesTaches = projetSeulementSesTaches;
            this.PunchObligatoireRefProjet = punchobligatoirerefprojet;
            this.PosteFabrication = postefabrication;
            this.CreationProcedesFabrication = creationprocedefabrication;
            this.FeuilleDeTempsSeulementSesShifts = feuilledetempsseulementsesshifts;
            this.FeuilleDeTempsGererShifts = feuilledetempsgerershifts;
            this.FeuilleDeTempsApprouverShifts = feuilledetempsapprouvershifts;
            this.FeuilleDeTempsOctroyerShiftsTransactions = feuilledetempsoctroyershiftstransactions;
            this.TableauFabrication = fabrication;
            this.ModifierBonVenteImporteLogicielEstimation = modifierBonVenteImporteLogicielEstimation;
            // Comes from an argument like the others here. Only the loading code treats this
            // column differently, by reading it by name.
            this.MfaConfigurationAllowed = mfaConfigurationAllowed;
            this.NePeutPasFacturer = nePeutPasFacturer;
        }




        /// <summary>
        /// Used by GetPermissionPourUsager, which passes the row's columns in index order: id at 0,
        /// idUsager at 1, HoraireChangementStatut at 2, and so on up to nePeutPasFacturer at 143.
        /// Adding a column to permission means adding a parameter at the matching slot here and a
        /// matching reader call there.
        /// </summary>
        public Permission(
            int id,
            int idUsager,
            bool horaireChangementStatut,
            bool client,
            bool installation,
            bool parametres,
            bool inventaire,
            bool outils,
            bool rapports,
            bool changementSuccursale,
            bool facturation,
            bool factureBonDeCommande,
            bool factureBonDeLivraison,
            bool profitabilite,
            bool paiement,
            bool echantillons,
            bool appelDeService,
            bool listeDesTransactions,
            bool annulerFacture,
            bool annulerPaiement,
            bool modifierQteFactureApresCommande,
            VendreProduitSousMarge vendreProduitSousMarge,
            bool horaireModifier,
            bool horaireTousUsagers,
            bool systeme,
            bool usagers,
            bool categoriesProduits,
            bool rabaisClients,
            bool tablesDeDonnees,
            bool remboursement,
            bool roulementInventaire,
            bool verificationInventaire,
            bool reception,
            bool produitsEnCommande,
            bool transfertsIntersuccursales,
            bool importationInventaire,
            bool listeAnnuelle,
            bool ajustementAnnuel,
            bool commandeDirecte,
            bool quantitesMinimales,
            bool voirCoutProduits,
            bool bonRequisition,
            bool deduireQteRequisition,
            bool analyseCout,
            bool provisionTransport,
            bool journalPaiement,
            bool historiqueTransaction,
            bool retrograderTransaction,
            bool Comptabilite,
            bool FicheClient,
            bool Fournisseur,
            bool FournDeService,
            bool GestionEtiquettes,
            bool Localisations,
            bool GrandLivre,
            bool Consultation,
            bool Ajustement,
            bool CreationCodes,
            bool EntreeDesDonnees,
            bool RInventaire,
            bool RAchats,
            bool RHistorique,
            bool RVentes,
            bool RStatistique,
            bool RGestion,
            bool Facture,
            bool Ajouter,
            bool Enlever,
            bool Payables,
            bool PayableFourn,
            bool PayableFournS,
            bool PayableMAJ,
            bool TransactionClient,
            bool ListeFacture,
            bool JournalVentes,
            bool MAJVentes,
            bool Paiements,
            bool ListePaiements,
            bool MAJPaiement,
            bool Balance,
            bool ChangerVendeurApresFacture,
            bool ModifierCoutTransportBV,
            bool enleverNotes,
            bool modLivImp,
            bool soldeClient,
            bool listePrix,
            bool clientProvTrans,
            bool seulementSesTransac,
            float escMax,
            bool importProduit,
            bool entrepot,
            bool modifAss,
            bool gestionProjet,
            bool maj,
            bool detruireDtl,
            bool modCout,
            bool modQteFactDirecte,
            bool ignorerRes,
            bool priseInv,
            bool authoriserMargeCredit,
            bool authoriserCrediterInsPaye,
            bool forcerAssBloquer,
            bool feuilleRoute,
            bool permissionSpecialeProfitabilite,
            bool retourMarchandise,
            bool crediterFactDirecte,
            bool modCoutSoum,
            bool admin,
            bool crmTableauBord,
            int responsablesuivis,
            bool confirmerBudget,
            bool notifRegroupementUpdate,
            bool modifupdateListePrix,
            bool peutmodifiersuivi,
            bool bonretourclient,
            bool ficheemploye,
            bool projetSeulementParticipant,
            bool projetCreationModification,
            bool projetDocumentContractuel,
            bool projetTransaction,
            bool projetNotePJ,
            bool projetAvancementTravaux,
            bool projetObservation,
            bool projetCreationObservation,
            bool projetSeulementSesObservations,
            bool projetInfoProjet,
            bool feuilledetemps,
            bool punch,
            bool punchseulementhoraire,
            bool projetAnalyse,
            bool projetSousTraitant,
            bool projetTache,
            bool projetSeulementSesTaches,
            bool punchobligatoirerefprojet,
            bool postefabrication,
            bool creationprocedefabrication,
            bool feuilledetempsseulementsesshifts,
            bool feuilledetempsgerershifts,
            bool feuilledetempsapprouvershifts,
            bool feuilledetempsoctroyershiftstransactions,
            bool fabrication,
            bool modifierBonVenteImporteLogicielEstimation,
            bool mfaConfigurationAllowed,
            bool nePeutPasFacturer
            )
        {
            // The only assignment to id in the class. Id can therefore only become non-zero
            // through this constructor.
            this.id = id;
            // Sets the user on the object, so Modifier can be called right after loading without
            // setting IdUsager again.
            this.idUsager = idUsager;
            this.HoraireChangementStatut = horaireChangementStatut;
            this.Client = client;
            this.Installation = installation;
            this.Parametres = parametres;
            this.Inventaire = inventaire;
            this.Outils = outils;
            this.Rapports = rapports;
            this.ChangementSuccursale = changementSuccursale;
            this.Facturation = facturation;
            this.FactureBonDeCommande = factureBonDeCommande;
            this.FactureBonDeLivraison = factureBonDeLivraison;
            this.Profitabilite = profitabilite;
            this.Paiement = paiement;
            this.Echantillons = echantillons;
            this.AppelDeService = appelDeService;
            this.ListeDesTransactions = listeDesTransactions;
            this.AnnulerFacture = annulerFacture;
            this.AnnulerPaiement = annulerPaiement;
            this.ModifierQteFactureApresCommande = modifierQteFactureApresCommande;
            this.VendreProduitSousLaMarge = vendreProduitSousMarge;
            this.HoraireModifier = horaireModifier;
            this.HoraireTousUsagers = horaireTousUsagers;
            this.Systeme = systeme;
            this.Usagers = usagers;
            this.CategoriesProduits = categoriesProduits;
            this.RabaisClients = rabaisClients;
            this.TablesDeDonnees = tablesDeDonnees;
            // Written as a field with this., as in the shorter constructor, because parameter and
            // field share the name remboursement.
            this.remboursement = remboursement;
            this.RoulementInventaire = roulementInventaire;
            this.VerificationInventaire = verificationInventaire;
            this.Reception = reception;
            this.ProduitsEnCommande = produitsEnCommande;
            this.TransfertsIntersuccursales = transfertsIntersuccursales;
            this.ImportationInventaire = importationInventaire;
            this.ListeAnnuelle = listeAnnuelle;
            this.AjustementAnnuel = ajustementAnnuel;
            this.CommandeDirecte = commandeDirecte;
            this.QuantitesMinimales = quantitesMinimales;
            this.VoirCoutProduits = voirCoutProduits;
            this.BonRequisition = bonRequisition;
            // Capitalised arguments such as FournDeService and Fournisseur hide the same-named
            // properties here. this. picks the property and the bare name the argument.
            this.FournDeService = FournDeService;
            this.Fournisseur = Fournisseur;
            this.DeduireQteRequisition = deduireQteRequisition;
            this.AnalyseCout = analyseCout;
            this.ProvisionTransport = provisionTransport;
            this.JournalPaiement = journalPaiement;
            // Receives column 46 when called from GetPermissionPourUsager.
            this.HistoriqueTransaction = historiqueTransaction;
            this.RetrograderTransaction = retrograderTransaction;
            // The bool parameter named Comptabilite hides the nested class name inside this
            // constructor. Its value goes to ComptabiliteGeneral.
            this.ComptabiliteGeneral = Comptabilite;
            this.FicheClient = FicheClient;
            this.GestionEtiquettes = GestionEtiquettes;
            this.Localisations = Localisations;
            // Column 54 (GrandLivre) arrives here and is kept in importationAcombaX.
            this.importationAcombaX = GrandLivre;
            this.Consultation = Consultation;
            this.Ajustement = Ajustement;
            this.CreationCodes = CreationCodes;
            this.EntreeDesDonnees = EntreeDesDonnees;
            this.RInventaire = RInventaire;
            this.RAchats = RAchats;
            this.RHistorique = RHistorique;
            this.RStatistique = RStatistique;
            this.RVentes = RVentes;
            this.RGestion = RGestion;
            // Column 65 (Facture) arrives here and is kept in factureDirecte.
            this.factureDirecte = Facture;
            this.Ajouter = Ajouter;
            this.Enlever = Enlever;
            this.Payables = Payables;
            this.PayableFourn = PayableFourn;
            this.PayableFournS = PayableFournS;
            this.PayableMAJ = PayableMAJ;
            this.TransactionClient = TransactionClient;
            this.ListeFacture = ListeFacture;
            this.JournalVentes = JournalVentes;
            this.MAJVentes = MAJVentes;
            this.Paiements = Paiements;
            this.ListePaiements = ListePaiements;
            this.MAJPaiement = MAJPaiement;
            this.Balance = Balance;
            this.ChangerVendeurApresFacture = ChangerVendeurApresFacture;
            this.ModifierCoutTransportBV = ModifierCoutTransportBV;
            this.EnleverNotes = enleverNotes;
            this.modLivraisonImprimee = modLivImp;
            this.SoldeClient = soldeClient;
            this.listePrix = listePrix;
            this.clientProvisionTransport = clientProvTrans;
            this.seulementSesTransactions = seulementSesTransac;
            // Named escMax here and escMaximal in the shorter constructor. Both fill the same
            // public field.
            this.EscMaximal = escMax;
            this.importationProduit = importProduit;
            this.gestionEntrepot = entrepot;
            this.ModifAssignations = modifAss;
            this.GestionProjet = gestionProjet;
            this.Maj = maj;
            this.DetruireLigneDetail = detruireDtl;
            this.ModifierCoutFactureTransfere = modCout;
            this.ModifierQteFactureDirecte = modQteFactDirecte;
            this.IgnorerReserve = ignorerRes;
            this.PriseInventaire = priseInv;
            this.AuthoriserMargeCredit = authoriserMargeCredit;
            this.AuthoriserCrediterInstallationPaye = authoriserCrediterInsPaye;
            this.ForcerAssignationBloque = forcerAssBloquer;
            this.FeuilleRoute = feuilleRoute;
            this.PermissionSpecialeProfitabilite = permissionSpecialeProfitabilite;
            this.RetourMarchandise = retourMarchandise;
            this.CrediterFactureDirecte = crediterFactDirecte;
            this.ModifierCoutantSoumission = modCoutSoum;
            this.Administrator = admin;
            this.CrmTableauBord = crmTableauBord;
            // Column 109, read with GetInt32, arrives here as the only integer among the
            // permission values.
            this.IdUsagerResponsableSuivis = responsablesuivis;
            this.ConfirmerBudget = confirmerBudget;
            this.NotifUpdateRegroupement = notifRegroupementUpdate;
            this.ModifUpdateListePrix = modifupdateListePrix;
            this.PeutModifierSuivis = peutmodifiersuivi;
            this.BonRetourClient = bonretourclient;
            this.FicheEmploye = ficheemploye;
            this.ProjetSeulementSiParticipant = projetSeulementParticipant;
            this.ProjetCreationModification = projetCreationModification;
            this.ProjetDocumentContractuel = projetDocumentContractuel;
            this.ProjetTransaction = projetTransaction;
            this.ProjetNotesPieceJointe = projetNotePJ;
            this.ProjetAvancementTravaux = projetAvancementTravaux;
            this.ProjetObservation = projetObservation;
            this.ProjetCreerObservation = projetCreationObservation;
            this.ProjetSeulementSesObservations = projetSeulementSesObservations;
            this.ProjetInfoProjet = projetInfoProjet;
            this.FeuilleDeTemps = feuilledetemps;
            this.Punch = punch;
            this.PunchSeulementHoraire = punchseulementhoraire;
            this.ProjetAnalyse = projetAnalyse;
            this.ProjetSousTraitant = projetSousTraitant;
            this.ProjetTache = projetTache;
            this.ProjetSeulementSesTaches = projetSeulementSesTaches;
            this.PunchObligatoireRefProjet = punchobligatoirerefprojet;
            this.PosteFabrication = postefabrication;
            this.CreationProcedesFabrication = creationprocedefabrication;
            this.FeuilleDeTempsSeulementSesShifts = feuilledetempsseulementsesshifts;
            this.FeuilleDeTempsGererShifts = feuilledetempsgerershifts;
            this.FeuilleDeTempsApprouverShifts= feuilledetempsapprouvershifts;
            this.FeuilleDeTempsOctroyerShiftsTransactions = feuilledetempsoctroyershiftstransactions;
            this.TableauFabrication = fabrication;
            this.ModifierBonVenteImporteLogicielEstimation = modifierBonVenteImporteLogicielEstimation;
            // Receives the value GetPermissionPourUsager looked up by the column name
            // mfa_configuration_allowed.
            this.MfaConfigurationAllowed = mfaConfigurationAllowed;
            // Receives column 143, stored by Modifier in facturation_bloquer.
            this.NePeutPasFacturer = nePeutPasFacturer;

        }

        /// <summary>
        /// Answers whether any permission row exists for the user, using HasRows without reading
        /// values. Two matching rows still give true. Enregistrer relies on it to choose between
        /// UPDATE and INSERT.
        /// </summary>
        public static bool IsExisteParId(int idUsager)
        {
            // The user id is bound as a parameter rather than pasted into the text, so any int
            // value yields a valid statement.
            connexion.Commande.CommandText = "SELECT IdUsager FROM permission WHERE IdUsager=@idUsager";
            connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;

            MySqlDataReader dataReader = connexion.ExecuteReader();
            // The answer is copied to a local before Fermer runs, so it does not depend on the
            // reader after the connection work ends.
            bool resultat = dataReader.HasRows;

            connexion.Fermer();
            // Clearing the parameters is what lets the next method on the shared connexion add
            // @idUsager again without finding the previous one still attached.
            connexion.ViderParametres();

            return resultat;
        }

        /// <summary>
        /// Chooses between Modifier and Nouveau with one existence query for the given user. The
        /// check and the INSERT use the argument, while Modifier filters on this object's IdUsager.
        /// Set IdUsager to the same value before calling, so that the row that was found is the row
        /// that gets updated.
        /// </summary>
        public void Enregistrer(int idUsager)
        {
            if (IsExisteParId(idUsager))
                Modifier();
            else
                Nouveau(idUsager);
        }

        /// <summary>
        /// Uses VALUES without a column list, so the placeholder order must match the table's
        /// column order exactly. That is the same order GetPermissionPourUsager reads by position.
        /// The first value is null, so the row's id is not taken from Id, and Id is not updated
        /// afterwards. Nouveau uses the idUsager argument, not the field.
        /// </summary>
        public void Nouveau(int idUsager)
        {
            // Placeholders are bound by name, so the order of the Parameters.Add calls below does
            // not matter; only the order inside VALUES does. Every placeholder needs a matching
            // Add call. Some names, such as @TransactionsClient, @ignorer or @credit, differ from
            // the properties they carry.
            connexion.Commande.CommandText = "INSERT INTO permission VALUES (null, @idUsager, @horaireChangementStatut, @client, @installation, @parametres, @inventaire, @outils, @rapports, @changementSuccursale, @facturation, @factureBonDeCommande, @factureBonDeLivraison, @profitabilite, @paiement, @echantillons, @appelDeService, @listeDesTransactions, @annulerFacture, @annulerPaiement, @modifierQteFactureApresCommande, @vendreProduitSousMarge, @horaireModifier, @horaireTousUsagers, @systeme, @usagers, @categoriesProduits, @rabaisClients, @tablesDeDonnees, @remboursement, @roulementInventaire, @verificationInventaire, @reception, @produitsEnCommande, @transfertsIntersuccursales, @importationInventaire, @listeAnnuelle, @ajustementAnnuel, @commandeDirecte, @quantitesMinimales, @voirCoutProduits, @bonRequisition, @deduireQteRequisition, @analyseCout, @provisionTransport, @journalPaiement, @historiqueTransaction, @retrograderTransaction, @Comptabilite, @FicheClient, @Fournisseur, @FournDeService, @GestionEtiquettes, @Localisations, @GrandLivre, @Consultation, @Ajustement, @CreationCodes, @EntreeDesDonnees, @RInventaire, @RAchats, @RHistorique, @RVentes, @RStatistique, @RGestion, @Facture, @Ajouter, @Enlever, @Payables, @PayableFourn, @PayableFournS, @PayableMAJ, @TransactionsClient, @ListeFacture, @JournalVentes, @MAJVentes, @Paiements, @ListePaiements, @MAJPaiement, @Balance, @ChangerVendeurApresFacture, @ModifierCoutTransportBV, @enleverNotes,@modLivImp,@soldeClient,@listePrix,@clientProvTrans,@seulementSesTransac, @escMax, @importProd, @entrepot, @modifAss, @projet, @maj, @detruireDtl, @modCout, @modQteFactDirecte, @ignorer, @priseInv, @credit, @creditInsPaye, @forcerAssBloque, @feuilleRoute, @permissionSpecialeProfitabilite, @retourMar, @crediterFactDirecte, @modCoutSoum, @admin,@crmTableauBord,@responsable_suivis,@confirmerBudget,@notifupdate,@modifUpdateListePrix,@modifier_suivi_client,@bon_retour_client,@ficheemploye,@projetSeulementParticipant,@projetCreationModification,@projetDocumentContractuel,@projetTransaction,@projetNotePJ,@projetAvancementTravaux,@projetObservation,@projetCreationObservation,@projetSeulementSesObservations, @projetInfoProjet,@feuilledetemps,@punch,@punch_seulement_horaire,@projet_analyse,@projet_soustraitant, @projet_tache, @projet_seulement_sestaches,@punch_obligatoire_ref_projet,@poste_fabrication,@creation_procede_fabrication,@feuille_de_temps_seulement_ses_shifts,@feuille_de_temps_gerer_shifts,@feuille_de_temps_approuver_shifts,@feuille_de_temps_octroyer_shifts_transactions,@fabrication, @modifier_bonvente_importe_logiciel_estimation, @mfa_configuration_allowed, @ne_peut_pas_facturer); ";

            // The user id comes from the argument. The object's idUsager field is neither read nor
            // changed by this insert.
            connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
            connexion.Commande.Parameters.Add("@horaireChangementStatut", MySqlDbType.Bit).Value = HoraireChangementStatut;
            connexion.Commande.Parameters.Add("@client", MySqlDbType.Bit).Value = Client;
            connexion.Commande.Parameters.Add("@installation", MySqlDbType.Bit).Value = Installation;
            connexion.Commande.Parameters.Add("@parametres", MySqlDbType.Bit).Value = Parametres;
            connexion.Commande.Parameters.Add("@inventaire", MySqlDbType.Bit).Value = Inventaire;
            connexion.Commande.Parameters.Add("@outils", MySqlDbType.Bit).Value = Outils;
            connexion.Commande.Parameters.Add("@rapports", MySqlDbType.Bit).Value = Rapports;
            connexion.Commande.Parameters.Add("@changementSuccursale", MySqlDbType.Bit).Value = ChangementSuccursale;
            connexion.Commande.Parameters.Add("@facturation", MySqlDbType.Bit).Value = Facturation;
            connexion.Commande.Parameters.Add("@factureBonDeCommande", MySqlDbType.Bit).Value = FactureBonDeCommande;
            connexion.Commande.Parameters.Add("@factureBonDeLivraison", MySqlDbType.Bit).Value = FactureBonDeLivraison;
            connexion.Commande.Parameters.Add("@profitabilite", MySqlDbType.Bit).Value = Profitabilite;
            connexion.Commande.Parameters.Add("@paiement", MySqlDbType.Bit).Value = Paiement;
            connexion.Commande.Parameters.Add("@echantillons", MySqlDbType.Bit).Value = Echantillons;
            connexion.Commande.Parameters.Add("@appelDeService", MySqlDbType.Bit).Value = AppelDeService;
            connexion.Commande.Parameters.Add("@listeDesTransactions", MySqlDbType.Bit).Value = ListeDesTransactions;
            connexion.Commande.Parameters.Add("@annulerFacture", MySqlDbType.Bit).Value = AnnulerFacture;
            connexion.Commande.Parameters.Add("@annulerPaiement", MySqlDbType.Bit).Value = AnnulerPaiement;
            connexion.Commande.Parameters.Add("@modifierQteFactureApresCommande", MySqlDbType.Bit).Value = ModifierQteFactureApresCommande;
            // The enum is sent as its integer value. For example, standard goes out as 1 and
            // illimite as 2, which matches the GetInt16 read and cast on load.
            connexion.Commande.Parameters.Add("@vendreProduitSousMarge", MySqlDbType.Bit).Value = (int)VendreProduitSousLaMarge;
            connexion.Commande.Parameters.Add("@horaireModifier", MySqlDbType.Bit).Value = HoraireModifier;
            connexion.Commande.Parameters.Add("@horaireTousUsagers", MySqlDbType.Bit).Value = HoraireTousUsagers;
            connexion.Commande.Parameters.Add("@systeme", MySqlDbType.Bit).Value = Systeme;
            connexion.Commande.Parameters.Add("@usagers", MySqlDbType.Bit).Value = Usagers;
            connexion.Commande.Parameters.Add("@categoriesProduits", MySqlDbType.Bit).Value = CategoriesProduits;
            connexion.Commande.Parameters.Add("@rabaisClients", MySqlDbType.Bit).Value = RabaisClients;
            connexion.Commande.Parameters.Add("@tablesDeDonnees", MySqlDbType.Bit).Value = TablesDeDonnees;
            // Sends the private field directly, which holds the same value the Remboursement
            // property would return.
            connexion.Commande.Parameters.Add("@remboursement", MySqlDbType.Bit).Value = remboursement;
            connexion.Commande.Parameters.Add("@roulementInventaire", MySqlDbType.Bit).Value = RoulementInventaire;
            connexion.Commande.Parameters.Add("@verificationInventaire", MySqlDbType.Bit).Value = VerificationInventaire;
            connexion.Commande.Parameters.Add("@reception", MySqlDbType.Bit).Value = Reception;
            connexion.Commande.Parameters.Add("@produitsEnCommande", MySqlDbType.Bit).Value = ProduitsEnCommande;
            connexion.Commande.Parameters.Add("@transfertsIntersuccursales", MySqlDbType.Bit).Value = TransfertsIntersuccursales;
            connexion.Commande.Parameters.Add("@importationInventaire", MySqlDbType.Bit).Value = ImportationInventaire;
            connexion.Commande.Parameters.Add("@listeAnnuelle", MySqlDbType.Bit).Value = ListeAnnuelle;
            connexion.Commande.Parameters.Add("@ajustementAnnuel", MySqlDbType.Bit).Value = AjustementAnnuel;
            connexion.Commande.Parameters.Add("@commandeDirecte", MySqlDbType.Bit).Value = CommandeDirecte;
            connexion.Commande.Parameters.Add("@quantitesMinimales", MySqlDbType.Bit).Value = QuantitesMinimales;
            connexion.Commande.Parameters.Add("@voirCoutProduits", MySqlDbType.Bit).Value = VoirCoutProduits;
            connexion.Commande.Parameters.Add("@bonRequisition", MySqlDbType.Bit).Value = BonRequisition;
            connexion.Commande.Parameters.Add("@deduireQteRequisition", MySqlDbType.Bit).Value = DeduireQteRequisition;
            connexion.Commande.Parameters.Add("@analyseCout", MySqlDbType.Bit).Value = AnalyseCout;
            connexion.Commande.Parameters.Add("@provisionTransport", MySqlDbType.Bit).Value = ProvisionTransport;
            connexion.Commande.Parameters.Add("@journalPaiement", MySqlDbType.Bit).Value = JournalPaiement;
            connexion.Commande.Parameters.Add("@historiqueTransaction", MySqlDbType.Bit).Value = HistoriqueTransaction;
            connexion.Commande.Parameters.Add("@retrograderTransaction", MySqlDbType.Bit).Value = RetrograderTransaction;

            // The Comptabilite column of permission is fed from ComptabiliteGeneral, the flag on
            // this object, not from the nested Comptabilite class.
            connexion.Commande.Parameters.Add("@Comptabilite", MySqlDbType.Bit).Value = ComptabiliteGeneral;
            connexion.Commande.Parameters.Add("@FicheClient", MySqlDbType.Bit).Value = FicheClient;
            connexion.Commande.Parameters.Add("@Fournisseur", MySqlDbType.Bit).Value = Fournisseur;
            connexion.Commande.Parameters.Add("@FournDeService", MySqlDbType.Bit).Value = FournDeService;
            connexion.Commande.Parameters.Add("@GestionEtiquettes", MySqlDbType.Bit).Value = GestionEtiquettes;
            connexion.Commande.Parameters.Add("@Localisations", MySqlDbType.Bit).Value = Localisations;
            // The GrandLivre column receives importationAcombaX, the field every constructor fills
            // from its GrandLivre argument.
            connexion.Commande.Parameters.Add("@GrandLivre", MySqlDbType.Bit).Value = importationAcombaX;
            connexion.Commande.Parameters.Add("@Consultation", MySqlDbType.Bit).Value = Consultation;
            connexion.Commande.Parameters.Add("@Ajustement", MySqlDbType.Bit).Value = Ajustement;
            connexion.Commande.Parameters.Add("@CreationCodes", MySqlDbType.Bit).Value = CreationCodes;
            connexion.Commande.Parameters.Add("@EntreeDesDonnees", MySqlDbType.Bit).Value = EntreeDesDonnees;
            connexion.Commande.Parameters.Add("@RInventaire", MySqlDbType.Bit).Value = RInventaire;
            connexion.Commande.Parameters.Add("@RAchats", MySqlDbType.Bit).Value = RAchats;
            connexion.Commande.Parameters.Add("@RHistorique", MySqlDbType.Bit).Value = RHistorique;
            connexion.Commande.Parameters.Add("@RVentes", MySqlDbType.Bit).Value = RVentes;
            connexion.Commande.Parameters.Add("@RStatistique", MySqlDbType.Bit).Value = RStatistique;
            connexion.Commande.Parameters.Add("@RGestion", MySqlDbType.Bit).Value = RGestion;
            // The Facture column receives factureDirecte.
            connexion.Commande.Parameters.Add("@Facture", MySqlDbType.Bit).Value = factureDirecte;
            connexion.Commande.Parameters.Add("@Ajouter", MySqlDbType.Bit).Value = Ajouter;
            connexion.Commande.Parameters.Add("@Enlever", MySqlDbType.Bit).Value = Enlever;
            connexion.Commande.Parameters.Add("@Payables", MySqlDbType.Bit).Value = Payables;
            connexion.Commande.Parameters.Add("@PayableFourn", MySqlDbType.Bit).Value = PayableFourn;
            connexion.Commande.Parameters.Add("@PayableFournS", MySqlDbType.Bit).Value = PayableFournS;
            connexion.Commande.Parameters.Add("@PayableMAJ", MySqlDbType.Bit).Value = PayableMAJ;
            // The placeholder and column are plural while the property is singular.
            connexion.Commande.Parameters.Add("@TransactionsClient", MySqlDbType.Bit).Value = TransactionClient;
            connexion.Commande.Parameters.Add("@ListeFacture", MySqlDbType.Bit).Value = ListeFacture;
            connexion.Commande.Parameters.Add("@JournalVentes", MySqlDbType.Bit).Value = JournalVentes;
            connexion.Commande.Parameters.Add("@MAJVentes", MySqlDbType.Bit).Value = MAJVentes;
            connexion.Commande.Parameters.Add("@Paiements", MySqlDbType.Bit).Value = Paiements;
            connexion.Commande.Parameters.Add("@ListePaiements", MySqlDbType.Bit).Value = ListePaiements;
            connexion.Commande.Parameters.Add("@MAJPaiement", MySqlDbType.Bit).Value = MAJPaiement;
            connexion.Commande.Parameters.Add("@Balance", MySqlDbType.Bit).Value = Balance;
            connexion.Commande.Parameters.Add("@ChangerVendeurApresFacture", MySqlDbType.Bit).Value = ChangerVendeurApresFacture;
            connexion.Commande.Parameters.Add("@ModifierCoutTransportBV", MySqlDbType.Bit).Value = ModifierCoutTransportBV;
            connexion.Commande.Parameters.Add("@enleverNotes", MySqlDbType.Bit).Value = EnleverNotes;
            connexion.Commande.Parameters.Add("@modLivImp", MySqlDbType.Bit).Value = modLivraisonImprimee;
            connexion.Commande.Parameters.Add("@soldeClient", MySqlDbType.Bit).Value = SoldeClient;
            connexion.Commande.Parameters.Add("@listePrix", MySqlDbType.Bit).Value = listePrix;
            connexion.Commande.Parameters.Add("@clientProvTrans", MySqlDbType.Bit).Value = clientProvisionTransport;
            connexion.Commande.Parameters.Add("@seulementSesTransac", MySqlDbType.Bit).Value = seulementSesTransactions;
            // The one Float parameter. The value is sent as the float held in EscMaximal.
            connexion.Commande.Parameters.Add("@escMax", MySqlDbType.Float).Value = EscMaximal;
            connexion.Commande.Parameters.Add("@importProd", MySqlDbType.Bit).Value = importationProduit;
            connexion.Commande.Parameters.Add("@entrepot", MySqlDbType.Bit).Value = gestionEntrepot;
            connexion.Commande.Parameters.Add("@modifAss", MySqlDbType.Bit).Value = ModifAssignations;
            connexion.Commande.Parameters.Add("@projet", MySqlDbType.Bit).Value = GestionProjet;
            connexion.Commande.Parameters.Add("@maj", MySqlDbType.Bit).Value = Maj;
            connexion.Commande.Parameters.Add("@detruireDtl", MySqlDbType.Bit).Value = DetruireLigneDetail;
            connexion.Commande.Parameters.Add("@modCout", MySqlDbType.Bit).Value = ModifierCoutFactureTransfere;
            connexion.Commande.Parameters.Add("@modQteFactDirecte", MySqlDbType.Bit).Value = ModifierQteFactureDirecte;
            connexion.Commande.Parameters.Add("@ignorer", MySqlDbType.Bit).Value = IgnorerReserve;
            connexion.Commande.Parameters.Add("@priseInv", MySqlDbType.Bit).Value = PriseInventaire;
            connexion.Commande.Parameters.Add("@credit", MySqlDbType.Bit).Value = AuthoriserMargeCredit;
            connexion.Commande.Parameters.Add("@creditInsPaye", MySqlDbType.Bit).Value = AuthoriserCrediterInstallationPaye;
            connexion.Commande.Parameters.Add("@forcerAssBloque", MySqlDbType.Bit).Value = ForcerAssignationBloque;
            connexion.Commande.Parameters.Add("@feuilleRoute", MySqlDbType.Bit).Value = FeuilleRoute;
            connexion.Commande.Parameters.Add("@permissionSpecialeProfitabilite", MySqlDbType.Bit).Value = PermissionSpecialeProfitabilite;
            connexion.Commande.Parameters.Add("@retourMar", MySqlDbType.Bit).Value = RetourMarchandise;
            connexion.Commande.Parameters.Add("@crediterFactDirecte", MySqlDbType.Bit).Value = CrediterFactureDirecte;
            connexion.Commande.Parameters.Add("@modCoutSoum", MySqlDbType.Bit).Value = ModifierCoutantSoumission;
            connexion.Commande.Parameters.Add("@admin", MySqlDbType.Bit).Value = Administrator;
            connexion.Commande.Parameters.Add("@crmTableauBord", MySqlDbType.Bit).Value = CrmTableauBord;
            // Sent as Int32 because it is a user id. An empty object sends 0 here.
            connexion.Commande.Parameters.Add("@responsable_suivis", MySqlDbType.Int32).Value = IdUsagerResponsableSuivis;
            connexion.Commande.Parameters.Add("@confirmerBudget", MySqlDbType.Bit).Value = ConfirmerBudget;
            connexion.Commande.Parameters.Add("@notifupdate", MySqlDbType.Bit).Value = NotifUpdateRegroupement;
            connexion.Commande.Parameters.Add("@modifUpdateListePrix", MySqlDbType.Bit).Value = ModifUpdateListePrix;
            connexion.Commande.Parameters.Add("@modifier_suivi_client", MySqlDbType.Bit).Value = PeutModifierSuivis;
            connexion.Commande.Parameters.Add("@bon_retour_client", MySqlDbType.Bit).Value = BonRetourClient;
            connexion.Commande.Parameters.Add("@ficheemploye", MySqlDbType.Bit).Value = FicheEmploye;
            connexion.Commande.Parameters.Add("@projetSeulementParticipant", MySqlDbType.Bit).Value = ProjetSeulementSiParticipant;
            connexion.Commande.Parameters.Add("@projetCreationModification", MySqlDbType.Bit).Value = ProjetCreationModification;
            connexion.Commande.Parameters.Add("@projetDocumentContractuel", MySqlDbType.Bit).Value = ProjetDocumentContractuel;
            connexion.Commande.Parameters.Add("@projetTransaction", MySqlDbType.Bit).Value = ProjetTransaction;
            connexion.Commande.Parameters.Add("@projetNotePJ", MySqlDbType.Bit).Value = ProjetNotesPieceJointe;
            connexion.Commande.Parameters.Add("@projetAvancementTravaux", MySqlDbType.Bit).Value = ProjetAvancementTravaux;
            connexion.Commande.Parameters.Add("@projetObservation", MySqlDbType.Bit).Value = ProjetObservation;
            connexion.Commande.Parameters.Add("@projetCreationObservation", MySqlDbType.Bit).Value = ProjetCreerObservation;
            connexion.Commande.Parameters.Add("@projetSeulementSesObservations", MySqlDbType.Bit).Value = ProjetSeulementSesObservations;
            connexion.Commande.Parameters.Add("@projetInfoProjet", MySqlDbType.Bit).Value = ProjetInfoProjet;
            connexion.Commande.Parameters.Add("@feuilledetemps", MySqlDbType.Bit).Value = FeuilleDeTemps;
            connexion.Commande.Parameters.Add("@punch", MySqlDbType.Bit).Value = Punch;
            connexion.Commande.Parameters.Add("@punch_seulement_horaire", MySqlDbType.Bit).Value = PunchSeulementHoraire;
            connexion.Commande.Parameters.Add("@projet_analyse", MySqlDbType.Bit).Value = ProjetAnalyse;
            connexion.Commande.Parameters.Add("@projet_soustraitant", MySqlDbType.Bit).Value = ProjetSousTraitant;
            connexion.Commande.Parameters.Add("@projet_tache", MySqlDbType.Bit).Value = ProjetTache;
            connexion.Commande.Parameters.Add("@projet_seulement_sestaches", MySqlDbType.Bit).Value = ProjetSeulementSesTaches;
            connexion.Commande.Parameters.Add("@punch_obligatoire_ref_projet", MySqlDbType.Bit).Value = PunchObligatoireRefProjet;
            connexion.Commande.Parameters.Add("@poste_fabrication", MySqlDbType.Bit).Value = PosteFabrication;
            connexion.Commande.Parameters.Add("@creation_procede_fabrication", MySqlDbType.Bit).Value = CreationProcedesFabrication;
            connexion.Commande.Parameters.Add("@feuille_de_temps_seulement_ses_shifts", MySqlDbType.Bit).Value = FeuilleDeTempsSeulementSesShifts;
            connexion.Commande.Parameters.Add("@feuille_de_temps_gerer_shifts", MySqlDbType.Bit).Value = FeuilleDeTempsGererShifts;
            connexion.Commande.Parameters.Add("@feuille_de_temps_approuver_shifts", MySqlDbType.Bit).Value = FeuilleDeTempsApprouverShifts;
            connexion.Commande.Parameters.Add("@feuille_de_temps_octroyer_shifts_transactions", MySqlDbType.Bit).Value = FeuilleDeTempsOctroyerShiftsTransactions;
            // The placeholder is @fabrication, and the value is TableauFabrication.
            connexion.Commande.Parameters.Add("@fabrication", MySqlDbType.Bit).Value = TableauFabrication;
            connexion.Commande.Parameters.Add("@modifier_bonvente_importe_logiciel_estimation", MySqlDbType.Bit).Value = ModifierBonVenteImporteLogicielEstimation;
            connexion.Commande.Parameters.Add("@mfa_configuration_allowed", MySqlDbType.Bit).Value = MfaConfigurationAllowed;
            // The last placeholder in VALUES, so the last column of the table.
            connexion.Commande.Parameters.Add("@ne_peut_pas_facturer", MySqlDbType.Bit).Value = NePeutPasFacturer;

            // Parameters are cleared after execution so the shared command starts empty for the
            // next method that uses connexion.
            connexion.ExecuteNonQuery();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Overwrites every column of the user's row with this object's values. A Permission loaded
        /// with GetPermissionPourUsager, changed and saved keeps its other values. A Permission
        /// built from scratch resets everything it did not set to false or 0. The row is chosen by
        /// the idUsager field. If no row matches, the UPDATE changes nothing.
        /// </summary>
        public void Modifier()
        {
            // SET uses the real column names, some camel case and some snake case, such as
            // soldeclient, liste_prix and facturation_bloquer. The placeholder names must match
            // the Add calls below. The row id is not in the SET list, so it keeps its value.
            connexion.Commande.CommandText = "UPDATE permission SET HoraireChangementStatut=@horaireChangementStatut, Client=@client, Installation=@installation, Parametres=@parametres, Inventaire=@inventaire, Outils=@outils, Rapports=@rapports, ChangementSuccursale=@changementSuccursale, Facturation=@facturation, FactureBonDeCommande=@factureBonDeCommande, FactureBonDeLivraison=@factureBonDeLivraison, Profitabilite=@profitabilite, Paiement=@paiement, Echantillons=@echantillons, AppelDeService=@appelDeService, ListeDesTransactions=@listeDesTransactions, AnnulerFacture=@annulerFacture, AnnulerPaiement=@annulerPaiement, ModifierQteFactureApresCommande=@modifierQteFactureApresCommande, VendreProduitSousMarge=@vendreProduitSousMarge, HoraireModifier=@horaireModifier, HoraireTousUsagers=@horaireTousUsagers, Systeme=@systeme, Usagers=@usagers, CategoriesProduits=@categoriesProduits, RabaisClients=@rabaisClients, TablesDeDonnees=@tablesDeDonnees, remboursement=@remboursement, RoulementInventaire=@roulementInventaire, VerificationInventaire=@verificationInventaire, Reception=@reception, ProduitsEnCommande=@produitsEnCommande, TransfertsIntersuccursales=@transfertsIntersuccursales, ImportationInventaire=@importationInventaire, ListeAnnuelle=@listeAnnuelle, AjustementAnnuel=@ajustementAnnuel, CommandeDirecte=@commandeDirecte, QuantitesMinimales=@quantitesMinimales, VoirCoutProduits=@voirCoutProduits, BonRequisition=@bonRequisition, DeduireQteRequisition=@deduireQteRequisition, AnalyseCout=@analyseCout, ProvisionTransport=@provisionTransport, JournalPaiement=@journalPaiement,HistoriqueTransaction=@historiqueTransaction, RetrograderTransaction=@retrograderTransaction, Comptabilite=@Comptabilite,FicheClient=@FicheClient,Fournisseur=@Fournisseur,FournDeService=@FournDeService,GestionEtiquettes=@GestionEtiquettes,Localisations=@Localisations,GrandLivre=@GrandLivre,Consultation=@Consultation,Ajustement=@Ajustement,CreationCodes=@CreationCodes,EntreeDesDonnees=@EntreeDesDonnees,RInventaire=@RInventaire,RAchats=@RAchats,RHistorique=@RHistorique,RVentes=@RVentes,RStatistique=@RStatistique,RGestion=@RGestion,Facture=@Facture,Ajouter=@Ajouter,Enlever=@Enlever,Payables=@Payables,PayableFourn=@PayableFourn,PayableFournS=@PayableFournS,PayableMAJ=@PayableMAJ,TransactionsClient=@TransactionsClient,ListeFacture=@ListeFacture,JournalVentes=@JournalVentes,MAJVentes=@MAJVentes,Paiements=@Paiements,ListePaiements=@ListePaiements,MAJPaiements=@MAJPaiement,Balance=@Balance,ChangerVendeurApresFacture=@ChangerVendeurApresFacture,ModifierCoutTransportBV=@ModifierCoutTransportBV, enleverNotes=@enleverNotes, modLivraisonImprimee = @modLivImp, soldeclient = @soldeClient, liste_prix = @listePrix, client_prov_trans = @clientProvTrans, seulement_ses_transactions = @seulementSesTransac, esc_maximal = @escMax, importation_produit = @importProd, gestion_entrepot = @entrepot, modif_assignations = @modifAss, gestion_projet = @projet, maj = @maj, detruire_detail_transaction = @detruireDtl, modifier_cout = @modCout, mod_qte_fact_directe = @modQteFactDirecte, ignorer_reserve = @ignorer, prise_inventaire = @priseInv, authoriser_margecredit = @credit, authoriser_credit_ins_paye = @creditInsPaye, forcer_assignation_bloque = @forcerAssBloque, feuille_route = @feuilleRoute, permission_speciale_profitabilite = @permissionSpecialeProfitabilite, retour_marchandise = @retourMar, crediter_facture_directe = @crediterFactDirecte, modifier_coutant_soumission = @modCoutSoum, administrator = @admin, crm_tableau_bord = @crmTableauBord,idusager_responsable_suivis = @responsable_suivis, confirmer_budget = @confirmerBudget,notif_update_regroupement = @notifupdate,modif_update_liste_prix = @modifUpdateListePrix,modifier_suivi_client = @modifier_suivi_client,bon_retour_client = @bon_retour_client,fiche_employe = @ficheemploye,projet_seulement_participant = @projetSeulementParticipant,projet_creation_modification = @projetCreationModification,projet_document_contractuel = @projetDocumentContractuel,projet_transactions = @projetTransaction,projet_notes_piecejointe = @projetNotePJ,projet_avancement_travaux = @projetAvancementTravaux,projet_observation = @projetObservation,projet_creer_observation = @projetCreationObservation,projet_seulement_ses_observations = @projetSeulementSesObservations, projet_info_projet = @projetInfoProjet, feuille_de_temps = @feuilledetemps, punch = @punch, punch_seulement_horaire = @punch_seulement_horaire, projet_analyse = @projet_analyse, projet_soustraitant = @projet_soustraitant,projet_tache = @projet_tache, projet_seulement_ses_taches = @projet_seulement_sestaches, punch_obligatoire_ref_projet = @punch_obligatoire_ref_projet,poste_fabrication = @poste_fabrication, creation_procede_fabrication = @creation_procede_fabrication,feuille_de_temps_seulement_ses_shifts = @feuille_de_temps_seulement_ses_shifts, feuille_de_temps_gerer_shifts = @feuille_de_temps_gerer_shifts, feuille_de_temps_approuver_shifts = @feuille_de_temps_approuver_shifts, feuille_de_temps_octroyer_shifts_transactions = @feuille_de_temps_octroyer_shifts_transactions,fabrication = @fabrication, modifier_bonvente_importe_logiciel_estimation = @modifier_bonvente_importe_logiciel_estimation, mfa_configuration_allowed = @mfa_configuration_allowed,facturation_bloquer = @ne_peut_pas_facturer WHERE idUsager=@idUsager;";

            // Bound from the idUsager field. This is the value the WHERE clause compares against,
            // so IdUsager must be set before calling.
            connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
            connexion.Commande.Parameters.Add("@horaireChangementStatut", MySqlDbType.Bit).Value = HoraireChangementStatut;
            connexion.Commande.Parameters.Add("@client", MySqlDbType.Bit).Value = Client;
            connexion.Commande.Parameters.Add("@installation", MySqlDbType.Bit).Value = Installation;
            connexion.Commande.Parameters.Add("@parametres", MySqlDbType.Bit).Value = Parametres;
            connexion.Commande.Parameters.Add("@inventaire", MySqlDbType.Bit).Value = Inventaire;
            connexion.Commande.Parameters.Add("@outils", MySqlDbType.Bit).Value = Outils;
            connexion.Commande.Parameters.Add("@rapports", MySqlDbType.Bit).Value = Rapports;
            connexion.Commande.Parameters.Add("@changementSuccursale", MySqlDbType.Bit).Value = ChangementSuccursale;
            connexion.Commande.Parameters.Add("@facturation", MySqlDbType.Bit).Value = Facturation;
            connexion.Commande.Parameters.Add("@factureBonDeCommande", MySqlDbType.Bit).Value = FactureBonDeCommande;
            connexion.Commande.Parameters.Add("@factureBonDeLivraison", MySqlDbType.Bit).Value = FactureBonDeLivraison;
            connexion.Commande.Parameters.Add("@profitabilite", MySqlDbType.Bit).Value = Profitabilite;
            connexion.Commande.Parameters.Add("@paiement", MySqlDbType.Bit).Value = Paiement;
            connexion.Commande.Parameters.Add("@echantillons", MySqlDbType.Bit).Value = Echantillons;
            connexion.Commande.Parameters.Add("@appelDeService", MySqlDbType.Bit).Value = AppelDeService;
            connexion.Commande.Parameters.Add("@listeDesTransactions", MySqlDbType.Bit).Value = ListeDesTransactions;
            connexion.Commande.Parameters.Add("@annulerFacture", MySqlDbType.Bit).Value = AnnulerFacture;
            connexion.Commande.Parameters.Add("@annulerPaiement", MySqlDbType.Bit).Value = AnnulerPaiement;
            connexion.Commande.Parameters.Add("@modifierQteFactureApresCommande", MySqlDbType.Bit).Value = ModifierQteFactureApresCommande;
            // Same integer encoding as in Nouveau: limite 0, standard 1, illimite 2.
            connexion.Commande.Parameters.Add("@vendreProduitSousMarge", MySqlDbType.Bit).Value = (int)VendreProduitSousLaMarge;
            connexion.Commande.Parameters.Add("@horaireModifier", MySqlDbType.Bit).Value = HoraireModifier;
            connexion.Commande.Parameters.Add("@horaireTousUsagers", MySqlDbType.Bit).Value = HoraireTousUsagers;
            connexion.Commande.Parameters.Add("@systeme", MySqlDbType.Bit).Value = Systeme;
            connexion.Commande.Parameters.Add("@usagers", MySqlDbType.Bit).Value = Usagers;
            connexion.Commande.Parameters.Add("@categoriesProduits", MySqlDbType.Bit).Value = CategoriesProduits;
            connexion.Commande.Parameters.Add("@rabaisClients", MySqlDbType.Bit).Value = RabaisClients;
            connexion.Commande.Parameters.Add("@tablesDeDonnees", MySqlDbType.Bit).Value = TablesDeDonnees;
            // Like Nouveau, this sends the private field, which is what the constructors fill.
            connexion.Commande.Parameters.Add("@remboursement", MySqlDbType.Bit).Value = remboursement;
            connexion.Commande.Parameters.Add("@roulementInventaire", MySqlDbType.Bit).Value = RoulementInventaire;
            connexion.Commande.Parameters.Add("@verificationInventaire", MySqlDbType.Bit).Value = VerificationInventaire;
            connexion.Commande.Parameters.Add("@reception", MySqlDbType.Bit).Value = Reception;
            connexion.Commande.Parameters.Add("@produitsEnCommande", MySqlDbType.Bit).Value = ProduitsEnCommande;
            connexion.Commande.Parameters.Add("@transfertsIntersuccursales", MySqlDbType.Bit).Value = TransfertsIntersuccursales;
            connexion.Commande.Parameters.Add("@importationInventaire", MySqlDbType.Bit).Value = ImportationInventaire;
            connexion.Commande.Parameters.Add("@listeAnnuelle", MySqlDbType.Bit).Value = ListeAnnuelle;
            connexion.Commande.Parameters.Add("@ajustementAnnuel", MySqlDbType.Bit).Value = AjustementAnnuel;
            connexion.Commande.Parameters.Add("@commandeDirecte", MySqlDbType.Bit).Value = CommandeDirecte;
            connexion.Commande.Parameters.Add("@quantitesMinimales", MySqlDbType.Bit).Value = QuantitesMinimales;
            connexion.Commande.Parameters.Add("@voirCoutProduits", MySqlDbType.Bit).Value = VoirCoutProduits;
            connexion.Commande.Parameters.Add("@bonRequisition", MySqlDbType.Bit).Value = BonRequisition;
            connexion.Commande.Parameters.Add("@deduireQteRequisition", MySqlDbType.Bit).Value = DeduireQteRequisition;
            connexion.Commande.Parameters.Add("@analyseCout", MySqlDbType.Bit).Value = AnalyseCout;
            connexion.Commande.Parameters.Add("@provisionTransport", MySqlDbType.Bit).Value = ProvisionTransport;
            connexion.Commande.Parameters.Add("@journalPaiement", MySqlDbType.Bit).Value = JournalPaiement;
            connexion.Commande.Parameters.Add("@historiqueTransaction", MySqlDbType.Bit).Value = HistoriqueTransaction;
            connexion.Commande.Parameters.Add("@retrograderTransaction", MySqlDbType.Bit).Value = RetrograderTransaction;

            // ComptabiliteGeneral feeds the Comptabilite column here as well.
            connexion.Commande.Parameters.Add("@Comptabilite", MySqlDbType.Bit).Value = ComptabiliteGeneral;
            connexion.Commande.Parameters.Add("@FicheClient", MySqlDbType.Bit).Value = FicheClient;
            connexion.Commande.Parameters.Add("@Fournisseur", MySqlDbType.Bit).Value = Fournisseur;
            connexion.Commande.Parameters.Add("@FournDeService", MySqlDbType.Bit).Value = FournDeService;
            connexion.Commande.Parameters.Add("@GestionEtiquettes", MySqlDbType.Bit).Value = GestionEtiquettes;
            connexion.Commande.Parameters.Add("@Localisations", MySqlDbType.Bit).Value = Localisations;
            // GrandLivre again receives importationAcombaX, so an update keeps the same mapping
            // the insert used.
            connexion.Commande.Parameters.Add("@GrandLivre", MySqlDbType.Bit).Value = importationAcombaX;
            connexion.Commande.Parameters.Add("@Consultation", MySqlDbType.Bit).Value = Consultation;
            connexion.Commande.Parameters.Add("@Ajustement", MySqlDbType.Bit).Value = Ajustement;
            connexion.Commande.Parameters.Add("@CreationCodes", MySqlDbType.Bit).Value = CreationCodes;
            connexion.Commande.Parameters.Add("@EntreeDesDonnees", MySqlDbType.Bit).Value = EntreeDesDonnees;
            connexion.Commande.Parameters.Add("@RInventaire", MySqlDbType.Bit).Value = RInventaire;
            connexion.Commande.Parameters.Add("@RAchats", MySqlDbType.Bit).Value = RAchats;
            connexion.Commande.Parameters.Add("@RHistorique", MySqlDbType.Bit).Value = RHistorique;
            connexion.Commande.Parameters.Add("@RVentes", MySqlDbType.Bit).Value = RVentes;
            connexion.Commande.Parameters.Add("@RStatistique", MySqlDbType.Bit).Value = RStatistique;
            connexion.Commande.Parameters.Add("@RGestion", MySqlDbType.Bit).Value = RGestion;
            // Facture again receives factureDirecte.
            connexion.Commande.Parameters.Add("@Facture", MySqlDbType.Bit).Value = factureDirecte;
            connexion.Commande.Parameters.Add("@Ajouter", MySqlDbType.Bit).Value = Ajouter;
            connexion.Commande.Parameters.Add("@Enlever", MySqlDbType.Bit).Value = Enlever;
            connexion.Commande.Parameters.Add("@Payables", MySqlDbType.Bit).Value = Payables;
            connexion.Commande.Parameters.Add("@PayableFourn", MySqlDbType.Bit).Value = PayableFourn;
            connexion.Commande.Parameters.Add("@PayableFournS", MySqlDbType.Bit).Value = PayableFournS;
            connexion.Commande.Parameters.Add("@PayableMAJ", MySqlDbType.Bit).Value = PayableMAJ;
            // The column TransactionsClient receives the singular-named property.
            connexion.Commande.Parameters.Add("@TransactionsClient", MySqlDbType.Bit).Value = TransactionClient;
            connexion.Commande.Parameters.Add("@ListeFacture", MySqlDbType.Bit).Value = ListeFacture;
            connexion.Commande.Parameters.Add("@JournalVentes", MySqlDbType.Bit).Value = JournalVentes;
            connexion.Commande.Parameters.Add("@MAJVentes", MySqlDbType.Bit).Value = MAJVentes;
            connexion.Commande.Parameters.Add("@Paiements", MySqlDbType.Bit).Value = Paiements;
            connexion.Commande.Parameters.Add("@ListePaiements", MySqlDbType.Bit).Value = ListePaiements;
            // This placeholder is written into the MAJPaiements column, whose name ends in s.
            connexion.Commande.Parameters.Add("@MAJPaiement", MySqlDbType.Bit).Value = MAJPaiement;
            connexion.Commande.Parameters.Add("@Balance", MySqlDbType.Bit).Value = Balance;
            connexion.Commande.Parameters.Add("@ChangerVendeurApresFacture", MySqlDbType.Bit).Value = ChangerVendeurApresFacture;
            connexion.Commande.Parameters.Add("@ModifierCoutTransportBV", MySqlDbType.Bit).Value = ModifierCoutTransportBV;
            connexion.Commande.Parameters.Add("@enleverNotes", MySqlDbType.Bit).Value = EnleverNotes;


            // The values from here on go to snake_case columns, so the SET clause above, not the
            // placeholder names, shows which column each one reaches.
            connexion.Commande.Parameters.Add("@modLivImp", MySqlDbType.Bit).Value = modLivraisonImprimee;
            connexion.Commande.Parameters.Add("@soldeClient", MySqlDbType.Bit).Value = SoldeClient;
            connexion.Commande.Parameters.Add("@listePrix", MySqlDbType.Bit).Value = listePrix;
            connexion.Commande.Parameters.Add("@clientProvTrans", MySqlDbType.Bit).Value = clientProvisionTransport;
            connexion.Commande.Parameters.Add("@seulementSesTransac", MySqlDbType.Bit).Value = seulementSesTransactions;
            // Written to esc_maximal as a float.
            connexion.Commande.Parameters.Add("@escMax", MySqlDbType.Float).Value = EscMaximal;
            connexion.Commande.Parameters.Add("@importProd", MySqlDbType.Bit).Value = importationProduit;
            connexion.Commande.Parameters.Add("@entrepot", MySqlDbType.Bit).Value = gestionEntrepot;
            connexion.Commande.Parameters.Add("@modifAss", MySqlDbType.Bit).Value = ModifAssignations;
            // Written to gestion_projet.
            connexion.Commande.Parameters.Add("@projet", MySqlDbType.Bit).Value = GestionProjet;
            connexion.Commande.Parameters.Add("@maj", MySqlDbType.Bit).Value = Maj;
            connexion.Commande.Parameters.Add("@detruireDtl", MySqlDbType.Bit).Value = DetruireLigneDetail;
            connexion.Commande.Parameters.Add("@modCout", MySqlDbType.Bit).Value = ModifierCoutFactureTransfere;
            connexion.Commande.Parameters.Add("@modQteFactDirecte", MySqlDbType.Bit).Value = ModifierQteFactureDirecte;
            connexion.Commande.Parameters.Add("@ignorer", MySqlDbType.Bit).Value = IgnorerReserve;
            connexion.Commande.Parameters.Add("@priseInv", MySqlDbType.Bit).Value = PriseInventaire;
            connexion.Commande.Parameters.Add("@credit", MySqlDbType.Bit).Value = AuthoriserMargeCredit;
            connexion.Commande.Parameters.Add("@creditInsPaye", MySqlDbType.Bit).Value = AuthoriserCrediterInstallationPaye;
            connexion.Commande.Parameters.Add("@forcerAssBloque", MySqlDbType.Bit).Value = ForcerAssignationBloque;
            connexion.Commande.Parameters.Add("@feuilleRoute", MySqlDbType.Bit).Value = FeuilleRoute;
            connexion.Commande.Parameters.Add("@permissionSpecialeProfitabilite", MySqlDbType.Bit).Value = PermissionSpecialeProfitabilite;
            connexion.Commande.Parameters.Add("@retourMar", MySqlDbType.Bit).Value = RetourMarchandise;
            connexion.Commande.Parameters.Add("@crediterFactDirecte", MySqlDbType.Bit).Value = CrediterFactureDirecte;
            connexion.Commande.Parameters.Add("@modCoutSoum", MySqlDbType.Bit).Value = ModifierCoutantSoumission;
            connexion.Commande.Parameters.Add("@admin", MySqlDbType.Bit).Value = Administrator;
            connexion.Commande.Parameters.Add("@crmTableauBord", MySqlDbType.Bit).Value = CrmTableauBord;
            // Written as Int32 to idusager_responsable_suivis.
            connexion.Commande.Parameters.Add("@responsable_suivis", MySqlDbType.Int32).Value = IdUsagerResponsableSuivis;
            connexion.Commande.Parameters.Add("@confirmerBudget", MySqlDbType.Bit).Value = ConfirmerBudget;
            connexion.Commande.Parameters.Add("@notifupdate", MySqlDbType.Bit).Value = NotifUpdateRegroupement;
            connexion.Commande.Parameters.Add("@modifUpdateListePrix", MySqlDbType.Bit).Value = ModifUpdateListePrix;
            connexion.Commande.Parameters.Add("@modifier_suivi_client", MySqlDbType.Bit).Value = PeutModifierSuivis;
            connexion.Commande.Parameters.Add("@bon_retour_client", MySqlDbType.Bit).Value = BonRetourClient;
            connexion.Commande.Parameters.Add("@ficheemploye", MySqlDbType.Bit).Value = FicheEmploye;
            connexion.Commande.Parameters.Add("@projetSeulementParticipant", MySqlDbType.Bit).Value = ProjetSeulementSiParticipant;
            connexion.Commande.Parameters.Add("@projetCreationModification", MySqlDbType.Bit).Value = ProjetCreationModification;
            connexion.Commande.Parameters.Add("@projetDocumentContractuel", MySqlDbType.Bit).Value = ProjetDocumentContractuel;
            connexion.Commande.Parameters.Add("@projetTransaction", MySqlDbType.Bit).Value = ProjetTransaction;
            connexion.Commande.Parameters.Add("@projetNotePJ", MySqlDbType.Bit).Value = ProjetNotesPieceJointe;
            connexion.Commande.Parameters.Add("@projetAvancementTravaux", MySqlDbType.Bit).Value = ProjetAvancementTravaux;
            connexion.Commande.Parameters.Add("@projetObservation", MySqlDbType.Bit).Value = ProjetObservation;
            connexion.Commande.Parameters.Add("@projetCreationObservation", MySqlDbType.Bit).Value = ProjetCreerObservation;
            connexion.Commande.Parameters.Add("@projetSeulementSesObservations", MySqlDbType.Bit).Value = ProjetSeulementSesObservations;
            connexion.Commande.Parameters.Add("@projetInfoProjet", MySqlDbType.Bit).Value = ProjetInfoProjet;
            connexion.Commande.Parameters.Add("@feuilledetemps", MySqlDbType.Bit).Value = FeuilleDeTemps;
            connexion.Commande.Parameters.Add("@punch", MySqlDbType.Bit).Value = Punch;
            connexion.Commande.Parameters.Add("@punch_seulement_horaire", MySqlDbType.Bit).Value = PunchSeulementHoraire;
            connexion.Commande.Parameters.Add("@projet_analyse", MySqlDbType.Bit).Value = ProjetAnalyse;
            connexion.Commande.Parameters.Add("@projet_soustraitant", MySqlDbType.Bit).Value = ProjetSousTraitant;
            connexion.Commande.Parameters.Add("@projet_tache", MySqlDbType.Bit).Value = ProjetTache;
            connexion.Commande.Parameters.Add("@projet_seulement_sestaches", MySqlDbType.Bit).Value = ProjetSeulementSesTaches;
            connexion.Commande.Parameters.Add("@punch_obligatoire_ref_projet", MySqlDbType.Bit).Value = PunchObligatoireRefProjet;
            connexion.Commande.Parameters.Add("@poste_fabrication", MySqlDbType.Bit).Value = PosteFabrication;
            connexion.Commande.Parameters.Add("@creation_procede_fabrication", MySqlDbType.Bit).Value = CreationProcedesFabrication;
            connexion.Commande.Parameters.Add("@feuille_de_temps_seulement_ses_shifts", MySqlDbType.Bit).Value = FeuilleDeTempsSeulementSesShifts;
            connexion.Commande.Parameters.Add("@feuille_de_temps_gerer_shifts", MySqlDbType.Bit).Value = FeuilleDeTempsGererShifts;
            connexion.Commande.Parameters.Add("@feuille_de_temps_approuver_shifts", MySqlDbType.Bit).Value = FeuilleDeTempsApprouverShifts;
            connexion.Commande.Parameters.Add("@feuille_de_temps_octroyer_shifts_transactions", MySqlDbType.Bit).Value = FeuilleDeTempsOctroyerShiftsTransactions;
            // Written to the column fabrication.
            connexion.Commande.Parameters.Add("@fabrication", MySqlDbType.Bit).Value = TableauFabrication;
            connexion.Commande.Parameters.Add("@modifier_bonvente_importe_logiciel_estimation", MySqlDbType.Bit).Value = ModifierBonVenteImporteLogicielEstimation;
            connexion.Commande.Parameters.Add("@mfa_configuration_allowed", MySqlDbType.Bit).Value = MfaConfigurationAllowed;
            // Written to facturation_bloquer, the last assignment of the SET clause.
            connexion.Commande.Parameters.Add("@ne_peut_pas_facturer", MySqlDbType.Bit).Value = NePeutPasFacturer;

            // After the statement runs, the parameters are cleared so the shared command is empty
            // for the next caller.
            connexion.ExecuteNonQuery();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Loads the user's permissions and never returns null. With no row it returns new
        /// Permission(), where every flag is false, EscMaximal is 0, VendreProduitSousLaMarge is
        /// limite and Id is 0. If several rows match, only the first one the reader returns is
        /// used.
        /// </summary>
        public static Permission GetPermissionPourUsager(int idUsager)
        {
            // SELECT * returns columns in table order. The positional Get calls below depend on
            // that order, the same order Nouveau's VALUES list assumes.
            connexion.Commande.CommandText = "SELECT * FROM permission WHERE IdUsager=@idUsager";
            connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;

            // The reader comes from the shared connexion. It is used only inside this method, and
            // Fermer runs once the values are copied out.
            MySqlDataReader dataReader = connexion.ExecuteReader();

            Permission permission = null;
            // HasRows is checked before Read, so a user without a row skips construction and
            // leaves permission null.
            if (dataReader.HasRows)
            {
                dataReader.Read();
                // Each column is read by index and type: 0, 1 and 109 as Int32, 21 as Int16 cast
                // to the enum, 88 as float, 142 by name, the rest as booleans. For example, a
                // stored 2 at column 21 loads as illimite. A NULL in any column read here makes
                // the matching Get call throw instead of returning false.
                permission = new Permission(dataReader.GetInt32(0), // id
                    dataReader.GetInt32(1), // idUsager
                    dataReader.GetBoolean(2), // HoraireChangementStatut
                    dataReader.GetBoolean(3), // Client
                    dataReader.GetBoolean(4), // Installation
                    dataReader.GetBoolean(5), // Parametres
                    dataReader.GetBoolean(6), // Inventaire
                    dataReader.GetBoolean(7), // Outils
                    dataReader.GetBoolean(8), // Rapports
                    dataReader.GetBoolean(9), // ChangementSuccursale
                    dataReader.GetBoolean(10), // Facturation
                    dataReader.GetBoolean(11), // FactureBonDeCommande
                    dataReader.GetBoolean(12), // FactureBonDeLivraison
                    dataReader.GetBoolean(13), // Profitabilite
                    dataReader.GetBoolean(14), // Paiement
                    dataReader.GetBoolean(15), // Echantillons
                    dataReader.GetBoolean(16), // appelDeService
                    dataReader.GetBoolean(17), // listeDesTransactions
                    dataReader.GetBoolean(18), // annulerFacture
                    dataReader.GetBoolean(19), // annulerPaiement
                    dataReader.GetBoolean(20), // modifierQteFactureApresCommande
                    (VendreProduitSousMarge)dataReader.GetInt16(21), // vendreProduitSousMarge
                    dataReader.GetBoolean(22), // horaireModifier
                    dataReader.GetBoolean(23), // horaireTousUsagers
                    dataReader.GetBoolean(24), // systeme
                    dataReader.GetBoolean(25), // usagers
                    dataReader.GetBoolean(26), // categoriesProduits
                    dataReader.GetBoolean(27), // rabaisClients
                    dataReader.GetBoolean(28), // tablesDeDonnees
                    dataReader.GetBoolean(29), // remboursement
                    dataReader.GetBoolean(30), // roulementInventaire
                    dataReader.GetBoolean(31), // verificationInventaire
                    dataReader.GetBoolean(32), // reception
                    dataReader.GetBoolean(33), // produitsEnCommande
                    dataReader.GetBoolean(34), // transfertsIntersuccursales
                    dataReader.GetBoolean(35), // importationInventaire
                    dataReader.GetBoolean(36), // listeAnnuelle
                    dataReader.GetBoolean(37), // ajustementAnnuel
                    dataReader.GetBoolean(38), // commandeDirecte
                    dataReader.GetBoolean(39), // quantitesMinimales
                    dataReader.GetBoolean(40), // voirCoutProduits
                    dataReader.GetBoolean(41), // bonRequisition
                    dataReader.GetBoolean(42), // deduireQteRequisition
                    dataReader.GetBoolean(43), // analyseCout
                    dataReader.GetBoolean(44), // provisionTransport
                    dataReader.GetBoolean(45), // journalPaiement
                    dataReader.GetBoolean(46), // historiqueTransaction
                    dataReader.GetBoolean(47), // retrograderTransaction
                    dataReader.GetBoolean(48), // Comptabilite
                    dataReader.GetBoolean(49), // FicheClient
                    dataReader.GetBoolean(50), // Fournisseur
                    dataReader.GetBoolean(51), // FournDeService
                    dataReader.GetBoolean(52), // GestionEtiquettes
                    dataReader.GetBoolean(53), // Localisations
                    dataReader.GetBoolean(54), // GrandLivre
                    dataReader.GetBoolean(55), // Consultation
                    dataReader.GetBoolean(56), // Ajustement
                    dataReader.GetBoolean(57), // CreationCodes
                    dataReader.GetBoolean(58), // EntreeDesDonnees
                    dataReader.GetBoolean(59), // RInventaire
                    dataReader.GetBoolean(60), // RAchats
                    dataReader.GetBoolean(61), // RHistorique
                    dataReader.GetBoolean(62), // RVentes
                    dataReader.GetBoolean(63), // RStatistique
                    dataReader.GetBoolean(64), // RGestion
                    dataReader.GetBoolean(65), // Facture
                    dataReader.GetBoolean(66), // Ajouter
                    dataReader.GetBoolean(67), // Enlever
                    dataReader.GetBoolean(68), // Payables
                    dataReader.GetBoolean(69), // PayableFourn
                    dataReader.GetBoolean(70), // PayableFournS
                    dataReader.GetBoolean(71), // PayableMAJ
                    dataReader.GetBoolean(72), // TransactionsClient
                    dataReader.GetBoolean(73), // ListeFacture
                    dataReader.GetBoolean(74), // JournalVentes
                    dataReader.GetBoolean(75), // MAJVentes
                    dataReader.GetBoolean(76), // Paiements
                    dataReader.GetBoolean(77), // ListePaiements
                    dataReader.GetBoolean(78), // MAJPaiement
                    dataReader.GetBoolean(79), // Balance
                    dataReader.GetBoolean(80), // ChangerVendeurApresFacture
                    dataReader.GetBoolean(81), // ModifierCoutTransportBV
                    dataReader.GetBoolean(82), // enleverNotes
                    dataReader.GetBoolean(83), // modLivImp
                    dataReader.GetBoolean(84), // soldeClient
                    dataReader.GetBoolean(85), // listePrix
                    dataReader.GetBoolean(86), // clientProvTrans
                    dataReader.GetBoolean(87), // seulementSesTransac
                    dataReader.GetFloat(88), // escMax
                    dataReader.GetBoolean(89), // importProd
                    dataReader.GetBoolean(90), // entrepot
                    dataReader.GetBoolean(91), // modifAss
                    dataReader.GetBoolean(92), // projet
                    dataReader.GetBoolean(93), // maj
                    dataReader.GetBoolean(94), // detruireDtl
                    dataReader.GetBoolean(95), // modCout
                    dataReader.GetBoolean(96), // modQteFactDirecte
                    dataReader.GetBoolean(97), // ignorer
                    dataReader.GetBoolean(98), // priseInv
                    dataReader.GetBoolean(99), // credit
                    dataReader.GetBoolean(100), // creditInsPaye
                    dataReader.GetBoolean(101), // forcerAssBloque
                    dataReader.GetBoolean(102), // feuilleRoute
                    dataReader.GetBoolean(103), // permissionSpecialeProfitabilite
                    dataReader.GetBoolean(104), // retourMar
                    dataReader.GetBoolean(105), // crediterFactDirecte
                    dataReader.GetBoolean(106), // modCoutSoum
                    dataReader.GetBoolean(107), // admin
                    dataReader.GetBoolean(108), // crmTableauBord
                    dataReader.GetInt32(109), // responsablesuivis
                    dataReader.GetBoolean(110), // confirmerBudget
                    dataReader.GetBoolean(111), // notifRegroupementUpdate
                    dataReader.GetBoolean(112), // modifupdateListePrix
                    dataReader.GetBoolean(113), // peutmodifiersuivi
                    dataReader.GetBoolean(114), // bonretourclient
                    dataReader.GetBoolean(115), // ficheemploye,
                    dataReader.GetBoolean(116), // projetSeulementParticipant,
                    dataReader.GetBoolean(117), // projetCreationModification,
                    dataReader.GetBoolean(118), // projetDocumentContractuel,
                    dataReader.GetBoolean(119), // projetTransaction,
                    dataReader.GetBoolean(120), // projetNotePJ,
                    dataReader.GetBoolean(121), // projetAvancementTravaux,
                    dataReader.GetBoolean(122), // projetObservation,
                    dataReader.GetBoolean(123), // projetCreationObservation,
                    dataReader.GetBoolean(124), // projetSeulementSesObservations,
                    dataReader.GetBoolean(125), // projetInfoProjet,
                    dataReader.GetBoolean(126), // feuilledetemps,
                    dataReader.GetBoolean(127), // punch,
                    dataReader.GetBoolean(128), // punchseulementhoraire,
                    dataReader.GetBoolean(129), // projetAnalyse,
                    dataReader.GetBoolean(130), // projetSousTraitant,
                    dataReader.GetBoolean(131), // projetTache,
                    dataReader.GetBoolean(132), // projetSeulementSesTaches,
                    dataReader.GetBoolean(133), // punchobligatoirerefprojet,
                    dataReader.GetBoolean(134), // postefabrication,
                    dataReader.GetBoolean(135), // creationprocedefabrication,
                    dataReader.GetBoolean(136), // feuilledetempsseulementsesshifts,
                    dataReader.GetBoolean(137), // feuilledetempsgerershifts,
                    dataReader.GetBoolean(138), // feuilledetempsapprouvershifts,
                    dataReader.GetBoolean(139), // feuilledetempsoctroyershiftstransactions,
                    dataReader.GetBoolean(140), // fabrication
                    dataReader.GetBoolean(141), // modifierBonVenteImporteLogicielEstimation
                    dataReader.GetBoolean(dataReader.GetOrdinal("mfa_configuration_allowed")),
                    dataReader.GetBoolean(143) //ne_peut_pas_facturer
                    );
            }

            // Runs after the object is built, because the values have already been copied out of
            // the reader.
            connexion.Fermer();
            connexion.ViderParametres();

            // Turns "no row for this user" into an object with nothing granted, so callers can
            // read flags without a null check.
            if (permission == null)
                return new Permission();

            return permission;
        }

        /// <summary>
        /// The numbers behind the members come from declaration order: limite 0, standard 1,
        /// illimite 2. These are the values stored in the VendreProduitSousMarge column and cast
        /// back on load.
        /// </summary>
        public enum VendreProduitSousMarge
        {
            /// <summary>
            /// Value 0, and so the default of any unset VendreProduitSousMarge, including the one
            /// in an empty Permission.
            /// </summary>
            limite,
            standard,
            /// <summary>
            /// Value 2, the highest one the cast on load maps to a named member.
            /// </summary>
            illimite
        }

        /// <summary>
        /// A separate set of accounting flags for one user, saved to permission_comptabilite rather
        /// than permission. Unlike the outer class, each call opens its own Connexion inside a
        /// using block instead of the shared static connexion. No existence check is offered, so
        /// the caller picks Insert or Update.
        /// </summary>
        public class Comptabilite
        {
            /// <summary>
            /// Get-only and set by the constructor, so an instance always targets the same user.
            /// Update's WHERE clause and Insert's first value both use it.
            /// </summary>
            public int IdUsager { get; }
            public bool InscriptionsClient { get; set; }
            public bool PaiementsClient { get; set; }
            public bool EcartsCaisse { get; set; }
            public bool RapportsClient { get; set; }
            public bool BalanceCaisse { get; set; }
            public bool TransfertGLClient { get; set; }
            public bool FicheFournisseur { get; set; }
            public bool InscriptionsFournisseur { get; set; }
            public bool PaiementsFournisseur { get; set; }
            public bool AutoriserPmtAttente { get; set; }
            public bool DepotsDirectChequesLot { get; set; }
            public bool GestionInstallation { get; set; }
            public bool RapportsFournisseur { get; set; }
            public bool TransfertGLFournisseur { get; set; }
            /// <summary>
            /// Separate from the outer class's ComptabiliteGeneral. This one is stored in
            /// comptabilite_general of permission_comptabilite.
            /// </summary>
            public bool ComptabiliteGeneral { get; set; }
            public bool RapportsFinanciers { get; set; }
            public bool RetenueContractuelle { get; set; }
            public bool FacturationMultiTransaction { get; set; }

            /// <summary>
            /// Sets only the user id. Every flag starts false, so Insert called right after
            /// construction writes a row with nothing granted.
            /// </summary>
            public Comptabilite(int idUser) => IdUsager = idUser;

            /// <summary>
            /// Inserts one row with VALUES and no column list, so the placeholder order (user id
            /// first, then the eighteen flags in declaration order) must match the table's column
            /// order.
            /// </summary>
            public void Insert()
            {
                // The using block disposes cnn when it ends, including when a call inside throws.
                using (Connexion cnn = new Connexion(true))
                {
                    // The command belongs to this Connexion instance, so the parameters added
                    // below cannot collide with the outer class's shared connexion.
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // The flags are bound with MySqlDbType.Int32 while their values are C# bools,
                    // and each placeholder is matched by name.
                    cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                    cmd.Parameters.Add("@InscriptionsClient", MySqlDbType.Int32).Value = InscriptionsClient;
                    cmd.Parameters.Add("@PaiementsClient", MySqlDbType.Int32).Value = PaiementsClient;
                    cmd.Parameters.Add("@EcartsCaisse", MySqlDbType.Int32).Value = EcartsCaisse;
                    cmd.Parameters.Add("@RapportsClient", MySqlDbType.Int32).Value = RapportsClient;
                    cmd.Parameters.Add("@BalanceCaisse", MySqlDbType.Int32).Value = BalanceCaisse;
                    cmd.Parameters.Add("@TransfertGLClient", MySqlDbType.Int32).Value = TransfertGLClient;
                    cmd.Parameters.Add("@FicheFournisseur", MySqlDbType.Int32).Value = FicheFournisseur;
                    cmd.Parameters.Add("@InscriptionsFournisseur", MySqlDbType.Int32).Value = InscriptionsFournisseur;
                    cmd.Parameters.Add("@PaiementsFournisseur", MySqlDbType.Int32).Value = PaiementsFournisseur;
                    cmd.Parameters.Add("@AutoriserPmtAttente", MySqlDbType.Int32).Value = AutoriserPmtAttente;
                    cmd.Parameters.Add("@DepotsDirectChequesLot", MySqlDbType.Int32).Value = DepotsDirectChequesLot;
                    cmd.Parameters.Add("@GestionInstallation", MySqlDbType.Int32).Value = GestionInstallation;
                    cmd.Parameters.Add("@RapportsFournisseur", MySqlDbType.Int32).Value = RapportsFournisseur;
                    cmd.Parameters.Add("@TransfertGLFournisseur", MySqlDbType.Int32).Value = TransfertGLFournisseur;
                    cmd.Parameters.Add("@ComptabiliteGeneral", MySqlDbType.Int32).Value = ComptabiliteGeneral;
                    cmd.Parameters.Add("@RapportsFinanciers", MySqlDbType.Int32).Value = RapportsFinanciers;
                    cmd.Parameters.Add("@retenue", MySqlDbType.Int32).Value = RetenueContractuelle;
                    cmd.Parameters.Add("@multi", MySqlDbType.Int32).Value = FacturationMultiTransaction;

                    // CommandText is assigned after the parameters. This works because parameters
                    // are bound by name only when the command executes.
                    cmd.CommandText
                        = "insert into permission_comptabilite values" +
                          "(@idUser, @InscriptionsClient, @PaiementsClient, @EcartsCaisse, @RapportsClient, @BalanceCaisse, @TransfertGLClient, @FicheFournisseur, @InscriptionsFournisseur, @PaiementsFournisseur, @AutoriserPmtAttente, @DepotsDirectChequesLot, @GestionInstallation, @RapportsFournisseur, @TransfertGLFournisseur, @ComptabiliteGeneral, @RapportsFinanciers, @retenue, @multi);";
                    // The connection is opened right before the single statement and closed right
                    // after it succeeds.
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    // Leaves the command without parameters before cnn is disposed.
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Overwrites all eighteen accounting flags of the user's permission_comptabilite row
            /// from this object. If no row has that idusager, the UPDATE changes nothing, so Insert
            /// has to have run for the user first.
            /// </summary>
            public void Update()
            {
                // Same pattern as Insert: a fresh Connexion per call, disposed at the end of the
                // block.
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // @idUser is used only in the WHERE clause here, so the user id itself is
                    // never rewritten.
                    cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                    cmd.Parameters.Add("@InscriptionsClient", MySqlDbType.Int32).Value = InscriptionsClient;
                    cmd.Parameters.Add("@PaiementsClient", MySqlDbType.Int32).Value = PaiementsClient;
                    cmd.Parameters.Add("@EcartsCaisse", MySqlDbType.Int32).Value = EcartsCaisse;
                    cmd.Parameters.Add("@RapportsClient", MySqlDbType.Int32).Value = RapportsClient;
                    cmd.Parameters.Add("@BalanceCaisse", MySqlDbType.Int32).Value = BalanceCaisse;
                    cmd.Parameters.Add("@TransfertGLClient", MySqlDbType.Int32).Value = TransfertGLClient;
                    cmd.Parameters.Add("@FicheFournisseur", MySqlDbType.Int32).Value = FicheFournisseur;
                    cmd.Parameters.Add("@InscriptionsFournisseur", MySqlDbType.Int32).Value = InscriptionsFournisseur;
                    cmd.Parameters.Add("@PaiementsFournisseur", MySqlDbType.Int32).Value = PaiementsFournisseur;
                    cmd.Parameters.Add("@AutoriserPmtAttente", MySqlDbType.Int32).Value = AutoriserPmtAttente;
                    cmd.Parameters.Add("@DepotsDirectChequesLot", MySqlDbType.Int32).Value = DepotsDirectChequesLot;
                    cmd.Parameters.Add("@GestionInstallation", MySqlDbType.Int32).Value = GestionInstallation;
                    cmd.Parameters.Add("@RapportsFournisseur", MySqlDbType.Int32).Value = RapportsFournisseur;
                    cmd.Parameters.Add("@TransfertGLFournisseur", MySqlDbType.Int32).Value = TransfertGLFournisseur;
                    cmd.Parameters.Add("@ComptabiliteGeneral", MySqlDbType.Int32).Value = ComptabiliteGeneral;
                    cmd.Parameters.Add("@RapportsFinanciers", MySqlDbType.Int32).Value = RapportsFinanciers;
                    cmd.Parameters.Add("@retenue", MySqlDbType.Int32).Value = RetenueContractuelle;
                    cmd.Parameters.Add("@multi", MySqlDbType.Int32).Value = FacturationMultiTransaction;

                    // The SET clause names snake_case columns, such as
                    // depots_direct_et_cheques_lot and gestion_installations, that differ from the
                    // property names. Placeholders stay matched to the Add calls above.
                    cmd.CommandText
                        = "update permission_comptabilite set " +
                          "inscriptions_client = @InscriptionsClient, paiements_client = @PaiementsClient, ecarts_caisse = @EcartsCaisse, rapports_client = @RapportsClient, balance_caisse = @BalanceCaisse, transfert_gl_client = @TransfertGLClient, fiche_fournisseur = @FicheFournisseur, inscriptions_fournisseur = @InscriptionsFournisseur, paiements_fournisseur = @PaiementsFournisseur, autoriser_pmt_attente = @AutoriserPmtAttente, depots_direct_et_cheques_lot = @DepotsDirectChequesLot, gestion_installations = @GestionInstallation, rapports_fournisseur = @RapportsFournisseur, transfert_gl_fournisseur = @TransfertGLFournisseur, comptabilite_general = @ComptabiliteGeneral, rapports_financiers = @RapportsFinanciers, retenue_contractuelle = @retenue, facturation_multitransaction = @multi where idusager = @idUser;";
                    // Opens only for this statement. The parameters are cleared after the
                    // connection is closed.
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }
    }
}
