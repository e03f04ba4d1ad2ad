using System;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Parametre
    {
        #region Attributs

        public const string OUTLOOK_EXE_NAME = "OUTLOOK";
        public const string THUNDERBIRD_EXE_NAME = "Thunderbird";
        public const string EMCLIENT_EXE_NAME = "MailClient";

        // Constante utilisé pour identifier la ligne des paramètres dans la base de données
        public const int NUMERO_PARAMETRE = 1;

        public string Version;
        public string IP;
        public string MatForfaitaireCompte;
        public string InsForfaitaireCompte;
        public int Port;
        public int SuccursaleCommandeAFacturer;
        private int numero;
        private string societeAcomba;
        private string sloganPublicitaire;
        private int noTransaction;
        private int noBonLivraison;
        private int noAppelService;
        private int noBonCommande;
        private int noBonRequisition;
        private int noStock;
        private int noFacture;
        private int copieFacture;
        private string noClientAcomba;
        private int noGroupeTaxeDefaut;
        private string noTermePaiementDefaut;
        /// <summary>
        /// This initial value is kept when no settings row is found. A missing row leaves
        /// DefautProfit at 1, while every other numeric setting stays 0, strings stay null and
        /// flags stay false.
        /// </summary>
        private double defautProfit = 1;
        private bool dateRequiseObligatoire;
        private bool imprimerNoFacture;
        private bool arrondir99;
        private string repertoireListeDePrix;
        private string repertoireRapports;
        private string repertoirePiecesJointes;
        private string repertoireMiseAJourPrix;
        private string repertoireNuage;
        private string repertoireCourriel;
        private string repertoireTraitementTexte;
        private string repertoireLecteurDeTexte;
        private string nomImprimante;
        private string repertoireTableur;
        private bool imprimerPrixEtiquette;
        private string numeroTPS;
        private string numeroTVQ;
        private string licenceRBQ;
        private string compteAchat;
        private string escompteSurAchat;
        private string compteBancaire;
        private string comptePayable;
        private string compteTransport;
        private string escompteVente;
        private string depensePose;
        private string escomptePose;
        private string compteEchantillon;
        private int dernierMoisParDefault;
        private bool afficherStockSansQte;
        private bool afficherStockInactifs;
        private int idSuccursaleCommande;
        private string catProduitAcombaDefault;

        #endregion

        #region Accesseurs

        public int Numero
        {
            set { this.numero = value; }
            get { return this.numero; }
        }

        public string SocieteAcomba
        {
            set { this.societeAcomba = value; }
            get { return this.societeAcomba; }
        }

        public string SloganPublicitaire
        {
            set { this.sloganPublicitaire = value; }
            get { return this.sloganPublicitaire; }
        }

        public int NoTransaction
        {
            set { this.noTransaction = value; }
            get { return this.noTransaction; }
        }

        public int NoBonLivraison
        {
            set { this.noBonLivraison = value; }
            get { return this.noBonLivraison; }
        }

        public int NoAppelService
        {
            set { this.noAppelService = value; }
            get { return this.noAppelService; }
        }

        public int NoBonCommande
        {
            set { this.noBonCommande = value; }
            get { return this.noBonCommande; }
        }

        public int NoBonRequisition
        {
            set { this.noBonRequisition = value; }
            get { return this.noBonRequisition; }
        }

        public int NoStock
        {
            set { this.noStock = value; }
            get { return this.noStock; }
        }

        public int NoFacture
        {
            set { this.noFacture = value; }
            get { return this.noFacture; }
        }

        public int CopieFacture
        {
            set { this.copieFacture = value; }
            get { return this.copieFacture; }
        }

        public string NoClientAcomba
        {
            set { this.noClientAcomba = value; }
            get { return this.noClientAcomba; }
        }

        public int NoGroupeTaxeDefaut
        {
            set { this.noGroupeTaxeDefaut = value; }
            get { return this.noGroupeTaxeDefaut; }
        }

        public string NoTermePaiementDefaut
        {
            set { this.noTermePaiementDefaut = value; }
            get { return this.noTermePaiementDefaut; }
        }

        public bool DateRequiseObligatoire
        {
            set { this.dateRequiseObligatoire = value; }
            get { return this.dateRequiseObligatoire; }
        }

        public bool ImprimerNoFacture
        {
            set { this.imprimerNoFacture = value; }
            get { return this.imprimerNoFacture; }
        }

        public double DefautProfit
        {
            set { this.defautProfit = value; }
            get { return this.defautProfit; }
        }

        public bool Arrondir99
        {
            set { this.arrondir99 = value; }
            get { return this.arrondir99; }
        }

        public string RepertoireListeDePrix
        {
            set { this.repertoireListeDePrix = value; }
            get { return this.repertoireListeDePrix; }
        }

        public string RepertoireRapports
        {
            set { this.repertoireRapports = value; }
            get { return this.repertoireRapports; }
        }

        public string RepertoirePiecesJointes
        {
            set { this.repertoirePiecesJointes = value; }
            get { return this.repertoirePiecesJointes; }
        }

        public string RepertoireMiseAJourPrix
        {
            set { this.repertoireMiseAJourPrix = value; }
            get { return this.repertoireMiseAJourPrix; }
        }

        public string RepertoireNuage
        {
            set { this.repertoireNuage = value; }
            get { return this.repertoireNuage; }
        }

        public string RepertoireCourriel
        {
            set { this.repertoireCourriel = value; }
            get { return this.repertoireCourriel; }
        }

        public string RepertoireTraitementTexte
        {
            set { this.repertoireTraitementTexte = value; }
            get { return this.repertoireTraitementTexte; }
        }

        public string RepertoireLecteurDeTexte
        {
            set { this.repertoireLecteurDeTexte = value; }
            get { return this.repertoireLecteurDeTexte; }
        }

        public string NomImprimante
        {
            set { this.nomImprimante = value; }
            get { return this.nomImprimante; }
        }

        public string RepertoireTableur
        {
            set { this.repertoireTableur = value; }
            get { return this.repertoireTableur; }
        }

        public bool ImprimerPrixEtiquette
        {
            set { this.imprimerPrixEtiquette = value; }
            get { return this.imprimerPrixEtiquette; }
        }

        public string NumeroTPS
        {
            set { this.numeroTPS = value; }
            get { return this.numeroTPS; }
        }

        public string NumeroTVQ
        {
            set { this.numeroTVQ = value; }
            get { return this.numeroTVQ; }
        }

        public string LicenceRBQ
        {
            set { this.licenceRBQ = value; }
            get { return this.licenceRBQ; }
        }

        public string CompteAchat
        {
            set { this.compteAchat = value; }
            get { return this.compteAchat; }
        }

        public string EscompteSurAchat
        {
            set { this.escompteSurAchat = value; }
            get { return this.escompteSurAchat; }
        }

        public string CompteBancaire
        {
            set { this.compteBancaire = value; }
            get { return this.compteBancaire; }
        }

        public string ComptePayable
        {
            set { this.comptePayable = value; }
            get { return this.comptePayable; }
        }

        public string CompteTransport
        {
            set { this.compteTransport = value; }
            get { return this.compteTransport; }
        }

        public string EscompteVente
        {
            set { this.escompteVente = value; }
            get { return this.escompteVente; }
        }

        public string DepensePose
        {
            set { depensePose = value; }
            get { return depensePose; }
        }

        public string EscomptePose
        {
            set { escomptePose = value; }
            get { return escomptePose; }
        }

        public string CompteEchantillon
        {
            set { compteEchantillon = value; }
            get { return compteEchantillon; }
        }


        public int DernierMoisParDefault
        {
            set { dernierMoisParDefault = value; }
            get { return dernierMoisParDefault; }
        }

        public bool AfficherStockSansQte
        {
            set { afficherStockSansQte = value; }
            get { return afficherStockSansQte; }
        }

        public bool AfficherStockInactifs
        {
            set { afficherStockInactifs = value; }
            get { return afficherStockInactifs; }
        }

        public string NEQ { set; get; }

        public bool FactureBloquee { set; get; }

        public int IdSuccursaleCommande
        {
            set { idSuccursaleCommande = value; }
            get { return idSuccursaleCommande; }
        }

        /// <summary>
        /// Permet d'indiquer le numéro de catégorie pour les articles créés dans le module des commandes fournisseurs
        /// Le regroupement configuré dans RENSATIX doit être votre page des produits depuis Acomba
        /// </summary>
        public string CatProduitAcombaDefault
        {
            get { return catProduitAcombaDefault; }
            set { catProduitAcombaDefault = value; }
        }
        public bool EffacerCodeProduit;

        /// <summary>
        /// Spécifie si l'unité de mesure est obligatoire dans une transaction
        /// </summary>
        public bool UmObligatoire;

        /// <summary>
        /// Empêche les locataires de retourner un appareil.
        /// </summary>
        public bool LocRetourBloque;

        /// <summary>
        /// Spécifie si l'entreprise passe le nom de société dans la facture
        /// </summary>
        public bool ImpNomSociete;

        /// <summary>
        /// Spécifie si le fournisseur est obligatoire
        /// </summary>
        public bool FournObligatoire;

        /// <summary>
        /// Spécifie la valeur du pourcentage d'avance des fabrications obligatoire pour passer un bon de commande au statut expédié. Utilisation pour le niveau configuration des fabrications
        /// </summary>
        public decimal? PourcentageDepotMinimalFabricationExpedition { get; set; }

        /// <summary>
        /// Spécifie si le statut expédié devient automatiquement expédié lors de la facturation du dossier
        /// </summary>
        public bool StatutExpedieLorsqueDossierFacture;

        /// <summary>
        /// Permet de notifier le client par courriel lorsque le bon de commande vérifié (statut facturé) en fonction de la cie associé au client (si gestion des courriels via le client ou responsable du dossier)
        /// </summary>
        public bool NotificationFacturation;

        /// <summary>
        /// Permet d'envoyer un courriel au vendeur lorsque le bon de commande est vérifié (statut facturé) 
        /// </summary>
        public bool NotifierVendeurFacturation;

        /// <summary>
        /// Permet de notifier le client par courriel lorsque son bon de commande passe au statut expédié, en fonction de la cie associé au client (si gestion des courriels via le client ou responsable du dossier)
        /// </summary>
        public bool NotificationLivraison;

        /// <summary>
        /// Permet d'envoyer un courriel au vendeur lorsque le bon de commande passe au statut expédié
        /// </summary>
        public bool NotifierVendeurLivraison;

        /// <summary>
        /// Permet d'ajouter le suivi livraison - en cours, livraison terminée, en attente (inventaire disponible en rupture de stock)
        /// </summary>
        public bool DesactiverSuiviLivraison;

        /// <summary>
        /// N°Compte Acomba du compte ARC
        /// </summary>
        public string NoCompteARC;

        /// <summary>
        /// ne pas afficher les résultats à zéro dans l'onglet de préparation si bouton coché pour afficher tout
        /// </summary>
        public bool NePasAffMinDansBO;

        /// <summary>
        /// permet de gérer les quantités dans le statut expédié et non pas dans la début 
        /// </summary>
        public bool Distributeur;

        /// <summary>
        /// active les modifications au temps réservé affiché dans les grilles de commandes
        /// </summary>
        public bool IgnorerTempsReserve;

        /// <summary>
        /// regrouper les produits identiques sur le bon de commande
        /// </summary>
        public bool GrouperProduitIdentiqueBC;

        /// <summary>
        /// Les réseaux des installateurs exigent les mêmes informations que les autres principaux fabricants. 
        /// Nous avons donc ajouté un paramètre obligeant le type de vente dans la dernière fenêtre avant de valider la création du bon de commande 
        /// </summary>
        public bool TypeVenteObligatoire;

        /// <summary>
        /// Empêche l'impression et envoi des factures par courriel 
        /// </summary>
        public bool BloquerImpressionEnvoiFactureDirecte;

        public Parametre.ImpressionEtiquette ImpressionEtiquetteReception;

        public Parametre.TypeTransactionDefautAffichage TypeDeTransactionDefaultAffichage;

        public Parametre.ImpressionFournisseurBL ImpressionFournisseurSurBL;

        public bool ImpTransfererProjet;

        public Parametre.GestionComptabilite GestionDeLaComptabilite;

        public Parametre.PlatformeCourriel PlatformeDesCourriels;

        public bool AfficherClientCommandeFS;

        public bool FacturationParDivision;

        public bool IdentificationUsagerLivraison { get; set; }

        public bool ImprimerMarquePrivee { get; set; }

        public bool MarchandDrataRa { get; set; }
        
        public String OutletDrataRa { get; set; }

        public string NumeroOSR { get; set; }

        public int IdUsagerOSR { get; set; }

        /// <summary>
        /// Produit a utiliser pour la ligne d'ajustement des ensemble dans les mutations de stock.
        /// </summary>
        public int IdProduitAjustementEnsembleProduit { get; set; }

        /// <summary>
        /// Produit a utiliser pour la ligne d'ajustement lors du retour transaction.
        /// </summary>
        public int IdProduitAjustementRetourMarchandise { get; set; }

        /// <summary>
        /// Parametre permettant de save l'etat "A afficher Oui/Non" lors de la fermeture du formulaire Param Gestion
        /// </summary>
        public bool AfficherCodeRetourTransaction { get; set; }

        /// <summary>
        /// Afficher la couleur des tache et etat des reservations selon les
        /// paramettres de la categorie de tache ou état de réservation
        /// </summary>
        public bool AfficherCouleurCategorieHoraire { get; set; }

        /// <summary>
        /// Facturation selon liste de prix existantes dans un répertoire
        /// </summary>
        public bool ListePrixModeRepertoire { get; set; }

        /// <summary>
        /// Réarrangement de l'ordre des produits lors de l'impression des bon de livraison
        /// </summary>
        public bool GrouperProduitsBL { get; set; }

        /// <summary>
        /// Affichage du menu commandes en ligne
        /// </summary>
        public Parametre.VentesEnLigne EnLigne { get; set; }

        /// <summary>
        /// No client RENSATIX (pour la protection)
        /// </summary>
        public int IdClientRensatix { get; set; }

        /// <summary>
        /// Produit associé aux frais de transport pour le regroupement des produits selon le fournisseur
        /// </summary>
        public int IdProduitFraisTransport { get; set; }

        /// <summary>
        /// Configuration détermine le calcul de la quantité disponible affichée dans les fenêtres de saisie de produits
        /// </summary>
        public Parametre.CalculQuantiteDisponible CalculDeLaQuantiteDisponible { get; set; }

        /// <summary>
        /// Paramètres obligeant l'utilisation d'un numéro de commande client
        /// </summary>
        public bool CommandeClientObligatoire { get; set; }

        /// <summary>
        /// permet à l'utilisateur de valider le prix détail souhaité
        /// </summary>
        public bool UsagerDoitValiderPrixDetail { get; set; }

        public int NoBonRetourClient { get; set; }

        /// <summary>
        /// Liste des gestions de couts pour la protection de la marge brute des ventes
        /// </summary>
        public Parametre.GestionDuCout GestionCout { get; set; }

        /// <summary>
        /// permet de vérifier l'état du crédit d'un client lors de la saisie d'un bon de commande
        /// </summary>
        public Parametre.VerificationCredit VerificationDuCredit { get; set; }

        /// <summary>
        /// détermine si on inclut les bons de commandes déjà transformés en factures dans le calcul du crédit du client en cours d'affaire
        /// </summary>
        public bool CalculCreditInclureBV { get; set; }

        /// <summary>
        /// Permet de ne pas afficher les couts et totaux dans l'impression bon d'achat de la gestion des commandes fournisseurs
        /// </summary>
        public bool NePasImprimerCoutEtTotauxBonCommande { get; set; }

        /// <summary>
        /// Impression des bon de transaction en mode de double interligne pour 
        /// accomoder le papier pré-imprimé pour le rapport rapide des transactions.
        /// Cette impression normalement serait remplacé par des produits gérés dans un PC central
        /// </summary>
        public bool ImpressionTransacDoubleInterligne { get; set; }

        /// <summary>
        /// Parametre contenant le nombre de jour avant d'envoyer un rappel par courriel pour les taches terminées
        /// </summary>
        public int NbreJoursEnvoiRappelTaches { get; set; }

        /// <summary>
        /// Parametre contenant le nombre de jour avant d'envoyer un rappel par courriel pour les observations
        /// </summary>
        public int NbreJoursEnvoiRappelObservation { get; set; }

        /// <summary>
        /// Paramètre qui force la préparation du bon de commande avant de pouvoir passé du statut soumis à expédié.
        /// </summary>
        public bool ObligerPreparationAvantExpedition { get; set; }

        /// <summary>
        /// Produit correspondant à la surcharge transport pour la fenêtre de commande d'achat 
        /// </summary>
        public int IdProduitSurchargeAchat { get; set; }

        /// <summary>
        /// MFA Configuration (global app settings)
        /// </summary>
        public bool MfaTotpEnabled { get; set; }
        public bool MfaEmailEnabled { get; set; }
        public bool MfaSmsEnabled { get; set; }

        /// <summary>
        /// "Trust My Device" feature
        /// When enabled, allows users to bypass MFA after logging in with 2FA for a configurable number of days
        /// </summary>
        public bool TrustMyDeviceEnabled { get; set; }
        public int TrustMyDeviceDelayDays { get; set; }
        public int TrustMyDeviceResetDays { get; set; }

        /// <summary>
        /// Paramètre contenant l'intervalle selon lequel il faut arondir les heures de début et fin de quart pour le temps parfait
        /// </summary>
        public ShiftRoundInterval ShiftRoundingInterval { get; private set; }

        /// <summary>
        /// Paramètre qui identifie la méthode à employer pour l'arrondi du temps travaillé des fiches de temps parfait
        /// </summary>
        public ShiftRoundMethod ShiftRoundingMethod { get; private set; }

        /// <summary>
        /// Produit utilisé pour la ligne Materiaux diverses dans la facturation des tâches fabrications.
        /// </summary>
        public int IdProduitMateriauxDivers { get; set; }

        /// <summary>
        /// Produit utilisé pour les lignes d'ajustement de depense generees depuis les fiches de temps parfait.
        /// </summary>
        public int IdProduitAjustementDepense { get; set; }

        /// <summary>
        /// Maps the stored code to an interval: 0=5, 1=10, 2=15, 3=30, 4=60 minutes. Any other code
        /// throws. This table and GetShiftRoundIntervalDatabaseValue must stay exact inverses, or a
        /// value saved and read back changes meaning.
        /// </summary>
        private static ShiftRoundInterval GetShiftRoundInterval(byte databaseValue)
        {
            switch (databaseValue)
            {
                case 0:
                    return ShiftRoundInterval.Minutes5;
                case 1:
                    return ShiftRoundInterval.Minutes10;
                case 2:
                    return ShiftRoundInterval.Minutes15;
                case 3:
                    return ShiftRoundInterval.Minutes30;
                case 4:
                    return ShiftRoundInterval.Minutes60;
                default:
                    throw new ArgumentOutOfRangeException(nameof(databaseValue), databaseValue, "Invalid shift_round_interval database value.");
            }
        }

        /// <summary>
        /// Reverse of GetShiftRoundInterval. A new ShiftRoundInterval member needs a code added in
        /// both methods, or saving it throws.
        /// </summary>
        private static byte GetShiftRoundIntervalDatabaseValue(ShiftRoundInterval interval)
        {
            switch (interval)
            {
                case ShiftRoundInterval.Minutes5:
                    return 0;
                case ShiftRoundInterval.Minutes10:
                    return 1;
                case ShiftRoundInterval.Minutes15:
                    return 2;
                case ShiftRoundInterval.Minutes30:
                    return 3;
                case ShiftRoundInterval.Minutes60:
                    return 4;
                default:
                    throw new ArgumentOutOfRangeException(nameof(interval), interval, "Invalid shift rounding interval.");
            }
        }
        /// <summary>
        /// Maps the stored code to a method: 0=Nearest, 1=Floor, 2=Ceiling, 3=None. Any other code
        /// throws. It must stay the exact inverse of GetShiftRoundMethodDatabaseValue.
        /// </summary>
        private static ShiftRoundMethod GetShiftRoundMethod(byte databaseValue)
        {
            switch (databaseValue)
            {
                case 0:
                    return ShiftRoundMethod.Nearest;
                case 1:
                    return ShiftRoundMethod.Floor;
                case 2:
                    return ShiftRoundMethod.Ceiling;
                case 3:
                    return ShiftRoundMethod.None;
                default:
                    throw new ArgumentOutOfRangeException(nameof(databaseValue), databaseValue, "Invalid shift_round_method database value.");
            }
        }

        /// <summary>
        /// Reverse of GetShiftRoundMethod. A new ShiftRoundMethod member needs a code added in both
        /// methods.
        /// </summary>
        private static byte GetShiftRoundMethodDatabaseValue(ShiftRoundMethod method)
        {
            switch (method)
            {
                case ShiftRoundMethod.Nearest:
                    return 0;
                case ShiftRoundMethod.Floor:
                    return 1;
                case ShiftRoundMethod.Ceiling:
                    return 2;
                case ShiftRoundMethod.None:
                    return 3;
                default:
                    throw new ArgumentOutOfRangeException(nameof(method), method, "Invalid shift rounding method.");
            }
        }

        /// <summary>
        /// The reader must be positioned on a row. The shift rounding properties are set only here.
        /// </summary>
        private void LoadShiftRounding(MySqlDataReader reader)
        {
            // Convert.ToByte throws if the stored value is NULL or lies outside 0 to 255. Any byte
            // without a mapping below throws ArgumentOutOfRangeException, so a bad value aborts
            // the whole settings load.
            ShiftRoundingInterval = GetShiftRoundInterval(Convert.ToByte(reader.GetValue(reader.GetOrdinal("shift_round_interval"))));
            ShiftRoundingMethod = GetShiftRoundMethod(Convert.ToByte(reader.GetValue(reader.GetOrdinal("shift_round_method"))));
        }

        #region Paramètre en ligne
        private ParametreEnLigne pEnLigne;
        public ParametreEnLigne GetParamEnLigne
        {
            get
            {
                // Created on first access and then reused, so every caller of this instance shares
                // the same ParametreEnLigne object.
                if (pEnLigne == null) pEnLigne = new ParametreEnLigne();
                return pEnLigne;
            }
        }
        #endregion

        #endregion

        #region Méthodes
        /// <summary>
        /// Opens its own connection, reads the single settings row and releases the connection when
        /// the using block ends. The arguments are passed to Connexion unchanged. Every new
        /// Parametre means one database round trip.
        /// </summary>
        public Parametre(string database = null, string address = null, bool pooling = true, bool allerchercherCaveVin = false)
        {
            using (var connexion = new Connexion(database, address, pooling))
            {
                MySqlCommand command = connexion.MySqlCommande;

                // Définir le filtre de la ligne des paramètres (#id)
                command.Parameters.Add("@idParam", MySqlDbType.Int32).Value = NUMERO_PARAMETRE;

                command.CommandText = "SELECT * FROM parametre where numero = @idParam;";

                // Allocation des ressources
                command.Connection.Open();

                // Exécution de la requête
                MySqlDataReader reader = command.ExecuteReader();

                // Every column below is read by position from "SELECT *", so the physical column
                // order of the parametre table must match these indexes exactly. Adding, removing
                // or reordering a column in the table shifts every later read onto the wrong
                // column. Whether that throws or silently loads the wrong value depends on the
                // column types.
                if (reader.Read())
                {
                    // GetString and the other typed getters throw on a NULL column. Apart from 107
                    // and 112 to 114, every column here must hold a non-NULL value.
                    SocieteAcomba = reader.GetString(1);
                    SloganPublicitaire = reader.GetString(2);
                    NoTransaction = reader.GetInt32(3);
                    NoBonLivraison = reader.GetInt32(4);
                    NoAppelService = reader.GetInt32(5);
                    NoBonCommande = reader.GetInt32(6);
                    NoBonRequisition = reader.GetInt32(7);
                    NoStock = reader.GetInt32(8);
                    CopieFacture = reader.GetInt32(9);
                    NoClientAcomba = reader.GetString(10);
                    NoGroupeTaxeDefaut = reader.GetInt32(11);
                    NoTermePaiementDefaut = reader.GetString(12);
                    // Flags are stored as small integers: any non-zero value reads as true and 0
                    // as false. The columns read with GetBoolean instead rely on the provider's
                    // own boolean conversion.
                    DateRequiseObligatoire = Convert.ToBoolean(reader.GetInt16(13));
                    ImprimerNoFacture = Convert.ToBoolean(reader.GetInt16(14));
                    Arrondir99 = Convert.ToBoolean(reader.GetInt16(15));
                    RepertoireListeDePrix = reader.GetString(16);
                    RepertoireRapports = reader.GetString(17);
                    RepertoirePiecesJointes = reader.GetString(18);
                    RepertoireMiseAJourPrix = reader.GetString(19);
                    RepertoireNuage = reader.GetString(20);
                    RepertoireCourriel = reader.GetString(21);
                    RepertoireLecteurDeTexte = reader.GetString(22);
                    NomImprimante = reader.GetString(23);
                    ImprimerPrixEtiquette = Convert.ToBoolean(reader.GetInt16(24));
                    RepertoireTraitementTexte = reader.GetString(25);
                    RepertoireTableur = reader.GetString(26);
                    NoFacture = reader.GetInt32(27);
                    DefautProfit = reader.GetDouble(28);
                    NumeroTPS = reader.GetString(29);
                    NumeroTVQ = reader.GetString(30);
                    LicenceRBQ = reader.GetString(31);
                    // These lines assign the backing fields directly, which has the same effect as
                    // going through the simple accessors.
                    compteAchat = reader.GetString(32);
                    dernierMoisParDefault = reader.GetInt16(33);
                    escompteSurAchat = reader.GetString(34);
                    AfficherStockSansQte = reader.GetBoolean(35);
                    AfficherStockInactifs = reader.GetBoolean(36);
                    NEQ = reader.GetString(37);
                    FactureBloquee = Convert.ToBoolean(reader.GetInt16(38));
                    idSuccursaleCommande = reader.GetInt32(39);
                    compteBancaire = reader.GetString(40);
                    comptePayable = reader.GetString(41);
                    compteTransport = reader.GetString(42);
                    escompteVente = reader.GetString(43);
                    depensePose = reader.GetString(44);
                    escomptePose = reader.GetString(45);
                    compteEchantillon = reader.GetString(46);
                    catProduitAcombaDefault = reader.GetString(47);
                    Version = reader.GetString(48);
                    IP = reader.GetString(49);
                    Port = reader.GetInt32(50);
                    EffacerCodeProduit = Convert.ToBoolean(reader.GetInt16(51));
                    UmObligatoire = Convert.ToBoolean(reader.GetInt16(52));
                    LocRetourBloque = Convert.ToBoolean(reader.GetInt16(53));
                    ImpNomSociete = Convert.ToBoolean(reader.GetInt16(54));
                    FournObligatoire = Convert.ToBoolean(reader.GetInt16(55));
                    MatForfaitaireCompte = reader.GetString(56);
                    InsForfaitaireCompte = reader.GetString(57);
                    // The enum casts do not check the range. A stored number with no matching
                    // member is kept as an undefined enum value instead of failing, so code
                    // switching on these enums sees an unnamed value.
                    ImpressionEtiquetteReception = (ImpressionEtiquette)reader.GetInt16(58);
                    StatutExpedieLorsqueDossierFacture = Convert.ToBoolean(reader.GetInt16(59));
                    NotificationFacturation = Convert.ToBoolean(reader.GetInt16(60));
                    NotifierVendeurFacturation = Convert.ToBoolean(reader.GetInt16(61));
                    NotificationLivraison = Convert.ToBoolean(reader.GetInt16(62));
                    NotifierVendeurLivraison = Convert.ToBoolean(reader.GetInt16(63));
                    DesactiverSuiviLivraison = Convert.ToBoolean(reader.GetInt16(64));
                    NoCompteARC = reader.GetString(65);
                    NePasAffMinDansBO = Convert.ToBoolean(reader.GetInt16(66));
                    TypeVenteObligatoire = Convert.ToBoolean(reader.GetInt16(67));
                    SuccursaleCommandeAFacturer = reader.GetInt32(68);
                    Distributeur = Convert.ToBoolean(reader.GetInt16(69));
                    IgnorerTempsReserve = Convert.ToBoolean(reader.GetInt16(70));
                    ImpressionFournisseurSurBL = (ImpressionFournisseurBL)reader.GetInt16(71);
                    GrouperProduitIdentiqueBC = Convert.ToBoolean(reader.GetInt16(72));
                    TypeDeTransactionDefaultAffichage = (TypeTransactionDefautAffichage)reader.GetInt16(73);
                    ImpTransfererProjet = Convert.ToBoolean(reader.GetInt16(74));
                    EnLigne = (VentesEnLigne)reader.GetInt16(75);
                    GestionDeLaComptabilite = (GestionComptabilite)reader.GetInt16(76);
                    PlatformeDesCourriels = (PlatformeCourriel)reader.GetInt16(77);
                    AfficherClientCommandeFS = Convert.ToBoolean(reader.GetInt16(78));
                    FacturationParDivision = Convert.ToBoolean(reader.GetInt16(79));
                    IdentificationUsagerLivraison = Convert.ToBoolean(reader.GetInt16(80));
                    ImprimerMarquePrivee = Convert.ToBoolean(reader.GetInt16(81));
                    MarchandDrataRa = Convert.ToBoolean(reader.GetInt16(82));
                    OutletDrataRa = reader.GetString(83);
                    NumeroOSR = reader.GetString(84);
                    IdUsagerOSR = reader.GetInt32(85);
                    IdProduitAjustementEnsembleProduit = reader.GetInt32(86);
                    IdProduitAjustementRetourMarchandise = reader.GetInt32(87);
                    AfficherCodeRetourTransaction = reader.GetBoolean(88);
                    AfficherCouleurCategorieHoraire = reader.GetBoolean(89);
                    ListePrixModeRepertoire = reader.GetBoolean(90);
                    GrouperProduitsBL = reader.GetBoolean(91);
                    IdClientRensatix = reader.GetInt32(92);
                    IdProduitFraisTransport = reader.GetInt32(93);
                    CalculDeLaQuantiteDisponible = (CalculQuantiteDisponible)reader.GetInt16(94);
                    CommandeClientObligatoire = Convert.ToBoolean(reader.GetInt16(95));
                    UsagerDoitValiderPrixDetail = Convert.ToBoolean(reader.GetInt16(96));
                    NoBonRetourClient = reader.GetInt32(97);
                    GestionCout = (GestionDuCout)reader.GetInt16(98);
                    VerificationDuCredit = (VerificationCredit)reader.GetInt16(99);
                    CalculCreditInclureBV = Convert.ToBoolean(reader.GetInt16(100));
                    NePasImprimerCoutEtTotauxBonCommande = Convert.ToBoolean(reader.GetInt16(101));
                    ImpressionTransacDoubleInterligne = Convert.ToBoolean(reader.GetInt16(102));
                    // The counts are stored as 16-bit values and widened to int, so a value
                    // outside the Int16 range cannot come from this column type.
                    NbreJoursEnvoiRappelTaches = reader.GetInt16(103);
                    NbreJoursEnvoiRappelObservation = reader.GetInt16(104);
                    ObligerPreparationAvantExpedition = reader.GetBoolean(105);
                    BloquerImpressionEnvoiFactureDirecte = Convert.ToBoolean(reader.GetInt16(106));
                    // Column 107 is the only nullable value in the main block. NULL is kept as
                    // null rather than 0, so "no minimum" stays distinct from a minimum of 0
                    // percent.
                    PourcentageDepotMinimalFabricationExpedition = reader.IsDBNull(107) ? (decimal?)null : reader.GetDecimal(107);
                    IdProduitSurchargeAchat = reader.GetInt32(108);
                    MfaTotpEnabled = reader.GetBoolean(109);
                    MfaEmailEnabled = reader.GetBoolean(110);
                    MfaSmsEnabled = reader.GetBoolean(111);
                    // Columns 112 to 114 are read only if the result set is wide enough and the
                    // value is not NULL. A database without these columns, or with NULLs in them,
                    // loads as trust-device off, 0 delay days and 0 reset days instead of
                    // throwing.
                    TrustMyDeviceEnabled = reader.FieldCount > 112 && !reader.IsDBNull(112) && reader.GetBoolean(112);
                    TrustMyDeviceDelayDays = reader.FieldCount > 113 && !reader.IsDBNull(113) ? reader.GetInt32(113) : 0;
                    TrustMyDeviceResetDays = reader.FieldCount > 114 && !reader.IsDBNull(114) ? reader.GetInt32(114) : 0;
                    // Shift rounding is read by column name ("shift_round_interval",
                    // "shift_round_method") rather than by index. The positional reads resume at
                    // 117, so those two columns are expected to sit at ordinals 115 and 116.
                    LoadShiftRounding(reader);
                    // Columns 117 and 118 are read without a FieldCount or IsDBNull guard. A table
                    // with fewer than 119 columns, or a NULL here, makes the constructor throw.
                    IdProduitMateriauxDivers = reader.GetInt32(117);
                    IdProduitAjustementDepense = reader.GetInt32(118);
                }

                // The command's parameters are cleared after the read, so @idParam does not remain
                // attached to the command afterwards.
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }
        #endregion
    }
}
