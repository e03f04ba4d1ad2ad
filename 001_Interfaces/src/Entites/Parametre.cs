/*
 * Application settings, held as one flat Parametre record plus nested records grouped by area:
 * accounting with per-user options, a banner profile, supplier store options, online store, CRM
 * with per-user options, company details with phones, and point of sale. Most nested classes take
 * the id of their parent parameter row in the constructor, and Comptabilite.Usager and CRM.Usager
 * add a user id. None of these classes holds logic: constructors only store ids, and all other
 * members are filled in by whoever builds the object, so until then each holds its type's default.
 * Most enums here are numbered implicitly from 0, so the first member is the default, and
 * declaration order fixes each member's integer value.
 */
using System;

namespace Interfaces.Entites
{
    public class Parametre
    {
        public int Numero { get; set; }

        public string SocieteAcomba { get; set; }

        public string SloganPublicitaire { get; set; }

        public int NoTransaction { get; set; }

        public int NoBonLivraison { get; set; }

        public int NoAppelService { get; set; }

        public int NoBonCommande { get; set; }

        public int NoBonRequisition { get; set; }

        public int NoStock { get; set; }

        public int NoFacture { get; set; }

        public int CopieFacture { get; set; }

        public string NoClientAcomba { get; set; }

        public int NoGroupeTaxeDefaut { get; set; }

        public string NoTermePaiementDefaut { get; set; }

        public bool DateRequiseObligatoire { get; set; }

        public bool ImprimerNoFacture { get; set; }

        public double DefautProfit { get; set; }

        public bool Arrondir99 { get; set; }

        public string RepertoireListeDePrix { get; set; }

        public string RepertoireRapports { get; set; }

        public string RepertoirePiecesJointes { get; set; }

        public string RepertoireMiseAJourPrix { get; set; }

        public string RepertoireNuage { get; set; }

        public string RepertoireCourriel { get; set; }

        public string RepertoireTraitementTexte { get; set; }

        public string RepertoireLecteurDeTexte { get; set; }

        public string NomImprimante { get; set; }

        public string RepertoireTableur { get; set; }

        public bool ImprimerPrixEtiquette { get; set; }

        public string NumeroTPS { get; set; }

        public string NumeroTVQ { get; set; }

        public string LicenceRBQ { get; set; }

        public string CompteAchat { get; set; }

        public string EscompteSurAchat { get; set; }

        public string CompteBancaire { get; set; }

        public string ComptePayable { get; set; }

        public string CompteTransport { get; set; }

        public string EscompteVente { get; set; }

        public string DepensePose { get; set; }

        public string EscomptePose { get; set; }

        public string CompteEchantillon { get; set; }

        public int DernierMoisParDefault { get; set; }

        public bool AfficherStockSansQte { get; set; }

        public bool AfficherStockInactifs { get; set; }

        public string NEQ { get; set; }

        public bool FactureBloquee { get; set; }

        public int IdSuccursaleCommande { get; set; }

        public string CatProduitAcombaDefault { get; set; }

        public string Version { get; set; }

        public string IP { get; set; }

        public string MatForfaitaireCompte { get; set; }

        public string InsForfaitaireCompte { get; set; }

        public string NoCompteARC { get; set; }

        public int Port { get; set; }

        public int SuccursaleCommandeAFacturer { get; set; }

        public bool EffacerCodeProduit { get; set; }

        public bool UmObligatoire { get; set; }

        public bool LocRetourBloque { get; set; }

        public bool ImpNomSociete { get; set; }

        public bool FournObligatoire { get; set; }

        public bool StatutExpedieLorsqueDossierFacture { get; set; }

        public bool NotificationFacturation { get; set; }

        public bool NotifierVendeurFacturation { get; set; }

        public bool NotificationLivraison { get; set; }

        public bool NotifierVendeurLivraison { get; set; }

        public bool DesactiverSuiviLivraison { get; set; }

        public bool NePasAffMinDansBO { get; set; }

        public bool Distributeur { get; set; }

        public bool IgnorerTempsReserve { get; set; }

        public bool GrouperProduitIdentiqueBC { get; set; }

        public bool TypeVenteObligatoire { get; set; }

        /// <summary>
        /// These enum-typed settings use implicit numbering from 0, so an unset Parametre reads the
        /// first member of each: automatique here, bonDeVente for
        /// TypeDeTransactionDefaultAffichage, nePasImprimerFourn for ImpressionFournisseurSurBL,
        /// and the first member of GestionComptabilite and PlatformeCourriel.
        /// </summary>
        public ImpressionEtiquette ImpressionEtiquetteReception { get; set; }

        public TypeTransactionDefautAffichage TypeDeTransactionDefaultAffichage { get; set; }

        public ImpressionFournisseurBL ImpressionFournisseurSurBL { get; set; }

        public bool ImpTransfererProjet { get; set; }

        public GestionComptabilite GestionDeLaComptabilite { get; set; }

        public PlatformeCourriel PlatformeDesCourriels { get; set; }

        public bool AfficherClientCommandeFS { get; set; }

        public bool FacturationParDivision { get; set; }

        public bool IdentificationUsagerLivraison { get; set; }

        public bool ImprimerMarquePrivee { get; set; }

        public bool MarchandDrataRa { get; set; }

        public string OutletDrataRa { get; set; }

        public string NumeroOSR { get; set; }

        public int IdUsagerOSR { get; set; }

        public int IdProduitAjustementEnsembleProduit { get; set; }

        public int IdProduitAjustementRetourMarchandise { get; set; }

        public bool AfficherCodeRetourTransaction { get; set; }

        public bool AfficherCouleurCategorieHoraire { get; set; }

        public bool ListePrixModeRepertoire { get; set; }

        public bool GrouperProduitsBL { get; set; }
        /// <summary>
        /// GestionVentesEnLigne defaults to na, CalculDeLaQuantiteDisponible to inclureEnCommande,
        /// GestionCout to prendreLeCoutMoyen and VerificationDuCredit to nouveauBV, each being
        /// member 0 of its enum.
        /// </summary>
        public VentesEnLigne GestionVentesEnLigne { get; set; }
        public int IdClientRensatix { get; set; }
        public int IdProduitFraisTransport { get; set; }
        public CalculQuantiteDisponible CalculDeLaQuantiteDisponible { get; set; }
        public bool CommandeClientObligatoire { get; set; }
        public bool UsagerDoitValiderPrixDetail { get; set; }
        public int NoBonRetourClient { get; set; }
        public GestionDuCout GestionCout { get; set; }
        public VerificationCredit VerificationDuCredit { get; set; }
        public bool CalculCreditInclureBV { get; set; }
        public bool NePasImprimerCoutEtTotauxBonCommande { get; set; }
        public bool ImpressionTransacDoubleInterligne { get; set; }
        public int NbreJoursEnvoiRappelTaches { get; set; }
        public int NbreJoursEnvoiRappelObservation { get; set; }
        public bool ObligerPreparationAvantExpedition { get; set; }
        public bool BloquerImpressionEnvoiFactureDirecte { get; set; }
        /// <summary>
        /// This is the only nullable setting on the flat record, so null stays distinct from a 0
        /// percentage.
        /// </summary>
        public decimal? PourcentageDepotMinimalFabricationExpedition { get; set; }
        public int IdProduitSurchargeAchat { get; set; }

        /// <summary>
        /// Neither constructor sets anything beyond Numero; the parameterless one leaves Numero at
        /// 0, so code that needs a keyed row uses Parametre(int).
        /// </summary>
        public Parametre() {
        }
        public Parametre(int num) 
        {
            Numero = num;
        }

        /// <summary>
        /// Compagnie.Langue uses this enum, where francais is 0. EnLigne declares its own Langue
        /// with bilingue first, so francais is 1 there, and an int cast between the two changes the
        /// language.
        /// </summary>
        public enum Langue
        {
            francais,
            anglais
        }
        /// <summary>
        /// Implicit numbering starting at 0, so a default instance means rensatix.
        /// </summary>
        public enum GestionComptabilite
        {
            rensatix,
            acomba,
            rensatixEtacomba
        }
        public enum Pays
        {
            canada,
            etatsUnis,
            chine
        }
        /// <summary>
        /// Members are numbered in declaration order, so quebec is 7; inserting a member before it
        /// would move quebec to 8 and shift every later value.
        /// </summary>
        public enum Province
        {
            alberta,
            colombieBritannique,
            ileDuPrinceEdouard,
            manitoba,
            nouveauBrunswick,
            nouvelleEcosse,
            ontario,
            quebec,
            saskatchewan,
            terreNeuveEtLabrador,
            nunavut,
            territoiresDuNordOuest,
            yukon
        }
        public enum TypeTelephone
        {
            telephone,
            cellulaire,
            fax,
            pagette
        }
        /// <summary>
        /// aucun is 0, so an unset TypeContact reads as aucun.
        /// </summary>
        public enum TypeContact
        {
            aucun,
            ventes,
            comptabilite,
            marketing,
            achats,
            proprietaire,
            depotDirect,
            retourMarchandise,
            représentant,
            chargeProjet,
            coordonnateurProjet,
            contremaitreProjet,
            itexterne,
            confirmationCommande,
            expedition,
            controleur
        }
        public enum ImpressionEtiquette
        {
            automatique,
            manuelle
        }
        public enum ImpressionFournisseurBL
        {
            nePasImprimerFourn,
            imprimerAbbreviation,
            imprimerColonne
        }
        public enum PlatformeCourriel
        {
            outlook,
            thunderbird,
            eMClient,
            usager
        }
        public enum VentesEnLigne
        {
            na,
            parLeMarchand,
            parLeRegroupement
        }

        public enum CalculQuantiteDisponible
        {
            inclureEnCommande,
            exclureEnCommande
        }

        public enum GestionDuCout
        {
            prendreLeCoutMoyen,
            prendreLeDernierCoutPayer,
            demanderAChaqueFois
        }

        public enum VerificationCredit
        {
            nouveauBV,
            nouveauBonDePreparation,
            nouveauBVetBonDePreparation
        }

        /// <summary>
        /// The ordering differs from Notification.TypeTransaction: here facture is 2, while 2 there
        /// is bonDeVente, so an int cast between the two enums changes meaning.
        /// </summary>
        public enum TypeTransactionDefautAffichage
        {
            bonDeVente,
            soumission,
            facture,
            touteTransactions,
            factNonTransfere,
        }

        /// <summary>
        /// Only IdParametre is fixed by the constructor and read-only; every other accounting
        /// setting is assigned later.
        /// </summary>
        public class Comptabilite
        {
            public int IdParametre { get; }

            public int IdDeviseDefaut { get; set; }

            public int IdRecevableDefaut { get; set; }

            /// <summary>
            /// Defaults to transfere, member 0 of ImpactAuGL.
            /// </summary>
            public ImpactAuGL ImpactGL { get; set; }

            public int IdCompteGLDescriptionFacture { get; set; }

            public int IdCompteGLMatForfaitaire { get; set; }

            public int IdCompteGLInsForfaitaire { get; set; }

            public bool BloquerCompteControle { get; set; }

            public int IdPayableDefaut { get; set; }

            public decimal EcartCoutCorrige { get; set; }

            public int IdChequeEcritureDefaut { get; set; }

            public bool GenererDeclarationTPS { get; set; }

            public bool GenererDeclarationTVQ { get; set; }

            public decimal EcartCaisse { get; set; }

            public int IdCompteBNR { get; set; }

            public bool BloquerTransfertMauvaisePeriode { get; set;  }

            public bool PrendreTermePmtPourCreditFournisseur { get; set; }

            public Comptabilite(int idParam) {
                IdParametre = idParam;
            }

            public enum ImpactAuGL
            {
                transfere,
                immediat
            }

            /// <summary>
            /// Keyed by the accounting-parameter id and the user id passed to the constructor, and
            /// both are read-only.
            /// </summary>
            public class Usager
            {
                public int IdParametreComptabilite { get; }

                public int IdUsager { get; }

                /// <summary>
                /// All members besides the ids have no constructor argument and are set after
                /// construction; until then they hold their defaults.
                /// </summary>
                public TransfereSelon TransfereSelon_c { get; set; }

                public EcritureGenere EcritureGenere_c { get; set; }

                /// <summary>
                /// The _c and _f members form two parallel sets of the same three enum types, each
                /// defaulting to member 0: dateInscription, sommaire and na.
                /// </summary>
                public TransfereSelon TransfereSelon_f { get; set; }

                public EcritureGenere EcritureGenere_f { get; set; }

                public TransfererSeulement TransfererSeulement_c { get; set; }

                public int IdModeleBilan { get; set; }

                public int IdModeleEtatDesResultats { get; set; }

                public TransfererSeulement TransfererSeulement_f { get; set; }

                public string EmplacementFichierDepotDirect { get; set; }

                public int IdSuccursaleTransfertClient { get; set; }

                public bool PaiementGrouperParJour_transfertClient { get; set; }

                public bool RechercheEcritureComptablePeriodeOuverte { get; set; }

                public bool CourrielPersonnelAvisPaiement { get; set; }

                public bool CourrielPersonnelEtatCompte { get; set; }

                public bool CourrielPersonnelEntentePrixClient { get; set; }

                public int IdSuccursaleTransfertFournisseur { get; set; }

                public Usager(int idParamCompta, int idUser) {
                    IdParametreComptabilite = idParamCompta;
                    IdUsager = idUser;
                }

                public enum TransfereSelon
                {
                    dateInscription,
                    periode
                }

                public enum EcritureGenere
                {
                    sommaire,
                    detaille
                }

                public enum TransfererSeulement
                {
                    na,
                    seulementFactures,
                    seulementPaiements
                }
            }
        }

        /// <summary>
        /// Keyed by its own IdBanniere rather than by a parameter id; Activer and
        /// InclureFactureDirecte start false until assigned.
        /// </summary>
        public class Banniere
        {
            public int IdBanniere { get; }

            /// <summary>
            /// Defaults to norme810; FormatPersonnaliserUtiliser has a single member, so it holds
            /// that member whether or not personnalise is chosen.
            /// </summary>
            public Format FormatUtiliser { get; set; }

            public FormatPersonnaliser FormatPersonnaliserUtiliser { get; set; }

            public string SenderID { get; set; }

            public string ReceiverID { get; set; }

            public string URL { get; set; }

            public string Repertoire { get; set; }

            public int Port { get; set; }

            public string Username { get; set; }

            public string Password { get; set; }

            public bool InclureFactureDirecte { get; set; }

            public bool Activer { get; set; }

            public Banniere(int idBanniere) {
                IdBanniere = idBanniere;
            }

            public enum Format
            {
                norme810,
                personnalise
            }

            public enum FormatPersonnaliser
            {
                decosurfaces
            }
        }

        /// <summary>
        /// An immutable pair of an Option and IdFournisseur, both taken from the constructor;
        /// unlike most nested classes, it carries no parameter id.
        /// </summary>
        public class StoreFournisseur
        {
            public Option OptionStore { get; }

            public int IdFournisseur { get; }

            public StoreFournisseur(Option optionStore, int idFourn) {
                OptionStore = optionStore;
                IdFournisseur = idFourn;
            }

            /// <summary>
            /// Values are explicit, and 1 through 7 are unnamed, so a cast from 3 gives an unnamed
            /// Option; a new member needs its own number.
            /// </summary>
            public enum Option
            {
                altex = 0,
                hunterdouglas = 8,
                solr = 9,
                general = 10,
                shadeomatic = 11,
                maxxmar = 12,
                transiplast = 13,
                laverticalerie = 14
            }
        }

        /// <summary>
        /// Keyed by IdParametre; the URL, API password and language come in two sets, one
        /// unsuffixed and one ending in Boutique2.
        /// </summary>
        public class EnLigne
        {
            public int IdParametre { get; }

            /// <summary>
            /// Nullable ids such as IdVendeurDefaut, IdTypeVenteDefaut and IdCompteGLARecevoir
            /// start as null, while plain int ids such as IdFraisLivraison start at 0.
            /// </summary>
            public int? IdVendeurDefaut { get; set; }

            public int IdFraisLivraison { get; set; }

            public int? IdTypeVenteDefaut { get; set; }

            public int IdModePaiement { get; set; }

            public string Url { get; set; }

            public string Usager { get; set; }

            public string MotDePasse { get; set; }

            public string APIPassword { get; set; }

            public TypeTags TypeDeTags { get; set; }

            public bool MultiImageVariant { get; set; }

            public bool CaracteristiqueActif { get; set; }

            public bool FiltreActif { get; set; }

            public string UrlBoutique2 { get; set; }

            public string APIPasswordBoutique2 { get; set; }

            /// <summary>
            /// Inside this class, Langue binds to the nested EnLigne.Langue, which hides
            /// Parametre.Langue, so both store languages default to bilingue (0).
            /// </summary>
            public Langue LangueBoutique1 { get; set; }

            public Langue LangueBoutique2 { get; set; }

            public bool EnvoyerCourrielParBoutiqueEnLigne { get; set; }

            public bool CourrielLivraisonLocalePlanifiee { get; set; }

            public bool CourrielLivraisonLocaleExpediee { get; set; }

            public bool CourrielLivraisonLocaleLivree { get; set; }

            public bool CourrielLivraisonExterneRamassee { get; set; }

            public bool CourrielLivraisonExterneExpediee { get; set; }

            public bool CourrielLivraisonExterneLivree { get; set; }

            public bool CourrielCueillettePrete { get; set; }

            public bool CourrielCeuilletteRamasse { get; set; }

            public bool ExclureUniteVenteDescription { get; set; }

            public int? IdCompteGLARecevoir { get; set; }

            public bool MiseEnFormeSolvaria { get; set; }

            public int IdEscompteSurVente { get; set; }

            public string CourrielRegroupement { get; set; }

            public string PasswordCourrielRegroupement { get; set; }

            public EnLigne(int idParam) {
                IdParametre = idParam;
            }

            public enum TypeTags
            {
                tagsimple,
                taggroupe
            }

            public enum Langue
            {
                bilingue,
                francais,
                anglais
            }
        }

        /// <summary>
        /// IdParametre has a public setter here, unlike Comptabilite and EnLigne, so it can change
        /// after construction.
        /// </summary>
        public class CRM
        {
            public int IdParametre { get; set; }

            public int NbrJoursDateRappelSoumission { get; set; }

            public int Idusager_Representant { get; set; }

            public int NbrJoursDateEchantillon { get; set; }

            public int NbrJoursDateRappelAppelService { get; set; }

            public int NbrJoursAffOuvertReq { get; set; }

            public int NbrJoursAffEnCoursReq { get; set; }

            public int NbrJoursAffEnTransitReq { get; set; }

            /// <summary>
            /// This type is written with its full namespace path because, inside Parametre, the
            /// plain name Comptabilite would bind to the nested Comptabilite class.
            /// </summary>
            public Interfaces.Comptabilite.Client.Activite.Status StatutSoumission { get; set; }

            public int NbrJoursEnvoyerNotif { get; set; }

            public int IdUsager_responsableSuivis { get; set; }

            public int NbrJoursDateRappelBV { get; set; }

            public Interfaces.Comptabilite.Client.Activite.Status StatutBV { get; set; }

            public int NbrJoursReporterTransactionConsultation { get; set; }

            public int Idusager_RepresentantRequisitions { get; set; }

            public int Idusager_ResponsableASE { get; set; }

            public int NbrJoursAvantDateRequise { get; set; }

            public int NbrJoursEnvoyerNotifASE { get; set; }

            public string DisqueDurPstFile { get; set; }

            public Interval IntervalTachePlanifiePstFile { get; set; }

            /// <summary>
            /// Nullable, so a row with no stored value reads null rather than DateTime.MinValue.
            /// </summary>
            public DateTime? DernierRefreshPSTFile { get; set; }

            public int DateCourriel { get; set; }

            public int IdClientMagasinBC { get; set; }

            public CRM(int id) {
                IdParametre = id;
            }

            /// <summary>
            /// Members are numbered 0 to 6 in order, so min_60 is 3 and hr_24 is 6; the names carry
            /// the duration, not the numbers, and the default is min_15.
            /// </summary>
            public enum Interval
            {
                min_15,
                min_30,
                min_45,
                min_60,
                min_120,
                min_180,
                hr_24,
            }

            /// <summary>
            /// Per-user CRM setting keyed by the parameter id and user id from the constructor;
            /// SortList starts false.
            /// </summary>
            public class Usager
            {
                public int IdParametre { get; }

                public int IdUsager { get; }

                public bool SortList { get; set; }

                public Usager(int idParam, int idUsager) {
                    IdParametre = idParam;
                    IdUsager = idUsager;
                }
            }
        }

        public class Compagnie
        {
            public int IdParametre { get; set; }

            public string Nom { get; set; }

            public string NomAbrege { get; set; }

            public string Adresse { get; set; }

            public string Ville { get; set; }

            /// <summary>
            /// Country and province are stored as int ids rather than as the Pays and Province
            /// enums, so nothing here ties IdProvince 7 to quebec.
            /// </summary>
            public int IdPays { get; set; }

            public int IdProvince { get; set; }

            public string CodePostal { get; set; }

            public string Courriel { get; set; }

            public string SiteWeb { get; set; }

            /// <summary>
            /// Binds to Parametre.Langue, because Compagnie declares no Langue enum of its own; the
            /// default is francais (0).
            /// </summary>
            public Langue Langue { get; set; }

            public string RepertoireSolvaRia { get; set; }

            public string RepertoireFichierCTRL { get; set; }

            public string BoutiqueEnLigneConnectionString { get; set; }

            /// <summary>
            /// Nullable, so null means no value has been set.
            /// </summary>
            public DateTime? TrialEnd { get; set; }

            public int IdMarchandRegroupement { get; set; }

            public Compagnie(int idParam) {
                IdParametre = idParam;
            }

            /// <summary>
            /// All five values come from the constructor and stay settable; Poste is stored as
            /// given, including null or empty.
            /// </summary>
            public class Telephone
            {
                public int IdTelephone { get; set; }

                public int IdParametre { get; set; }

                public string Numero { get; set; }

                public string Poste { get; set; }

                public TypeTelephone TypeTelephone { get; set; }

                public Telephone(int idTel, int idParam, string num, string poste, TypeTelephone type) {
                    IdTelephone = idTel;
                    IdParametre = idParam;
                    Numero = num;
                    Poste = poste;
                    TypeTelephone = type;
                }
            }
        }

        public class POS
        {
            public int IdParametre { get; set; }

            public int IdClientDefaut { get; set; }

            public int LocalisationAjustement { get; set; }

            public GestionStock StockGestion { get; set; }

            public int IdProduitEscompte { get; set; }

            /// <summary>
            /// Each image byte array pairs with the MIME type string after it: ImageInterfaceClient
            /// with MimeType, and ImageInterfaceClientProduits with MimeTypeProduits.
            /// </summary>
            public byte[] ImageInterfaceClient { get; set; }

            public string MimeType { get; set; }

            public byte[] ImageInterfaceClientProduits { get; set; }

            public string MimeTypeProduits { get; set; }

            public bool ControlerChoixLocalisation { get; set; }

            /// <summary>
            /// Nullable, so it starts as null, while the other ids, such as IdClientDefaut and
            /// IdProduitEscompte, start at 0.
            /// </summary>
            public int? IdTypeVenteDefaut { get; set; }

            public int IdProduitEscompteNonTaxable { get; set; }

            public POS(int idParam) {
                IdParametre = idParam;
            }

            /// <summary>
            /// A single member numbered 0, so an unset StockGestion holds lottracking.
            /// </summary>
            public enum GestionStock
            {
                lottracking,
            }
        }
    }
}
