/*
 * Describes an application user together with nested data holders for that user's permissions,
 * divisions, report column choices, redirection, order categories, working folders and an
 * agreement acceptance date. None of these types contains logic. Each constructor takes only the
 * identifiers and leaves everything else at its type default. The nested holders are tied back to
 * a user through their IdUsager field (IdUsagerARediriger in Redirection), not through object
 * references. Most enums rely on implicit values, so their declaration order decides the numbers
 * that get stored or compared.
 */
using System;

namespace Interfaces.Entites
{
    /// <summary>
    /// The constructor sets only Id. Every other property keeps its type default until assigned:
    /// strings are null, numbers 0, booleans false, and each enum property holds the member valued
    /// 0. For example, MenuParDefaut starts as ventes, VisibiliteUsager as Regroupement and Licence
    /// as complete.
    /// </summary>
    public class Usager
    {
        public int Id { get; set; }
        public string NomUsager { get; set; }
        public int IdSuccursale { get; set; }
        public string Nom { get; set; }
        public string Prenom { get; set; }
        public bool Actif { get; set; }
        public bool Modele { get; set; }
        public string NoVendeur { get; set; }
        public DefaultMenu MenuParDefaut { get; set; }
        public double TauxCommission { get; set; }
        public string Commentaire { get; set; }
        public string Courriel { get; set; }
        public string MotDePasse { get; set; }
        public bool EstEquipe { get; set; }
        public bool CommissionAppliqueA { get; set; }
        public int Langue { get; set; }
        public bool UsagerAcomba { get; set; }
        public bool UsagerComptoir { get; set; }
        public int IdModele { get; set; }
        public bool CouponCaisse { get; set; }
        public string ImprimanteCouponCaisse { get; set; }
        public int IdFournisseurService { get; set; }
        public string ImprimanteEtiquetteExpedition { get; set; }
        public string ImprimanteRecuDefault { get; set; }
        public int NbreInstance { get; set; }
        public string MotDePasseCourriel { get; set; }
        public PlatformeCourriel PlatformeCourrielUsager { get; set; }
        public string NIP { get; set; }
        public Visibilite VisibiliteUsager { get; set; }
        public License Licence { get; set; }
        public Usager(int id)
        {
            Id = id;
        }
        /// <summary>
        /// Values are implicit and follow declaration order, which matches the trailing comments 0
        /// to 7. Inserting a member before parametres would move it from 7 to 8, so any stored
        /// number would then map to a different menu.
        /// </summary>
        public enum DefaultMenu
        {
            ventes,//0  
            crm,//1
            inventaire,//2
            entrepot,//3
            client,//4
            fournisseur,//5
            comptabilite,//6
            parametres//7
        }

        /// <summary>
        /// Values start at 0 in declaration order: Regroupement is 0 and SiegeSocial is 1. An
        /// unassigned VisibiliteUsager is therefore Regroupement.
        /// </summary>
        public enum Visibilite
        {
            Regroupement,
            SiegeSocial
        }

        /// <summary>
        /// Values are implicit: complete 0, lite 1, nomade 2. This is why a new Usager's Licence
        /// reads complete until it is set.
        /// </summary>
        public enum License
        {
            complete,
            lite,
            nomade
        }

        /// <summary>
        /// Values are implicit from 0, so na (0) is what PlatformeCourrielUsager holds until it is
        /// assigned.
        /// </summary>
        public enum PlatformeCourriel
        {
            na,
            outlook,
            thunderbird,
            eMClient
        }

        /// <summary>
        /// Groups one user's rights. It carries its own IdPermission and the owning user's
        /// IdUsager, and both stay settable after construction. Every bool starts false, so a
        /// freshly built instance grants nothing until individual flags are turned on.
        /// </summary>
        public class Permission
        {
            public int IdPermission { get; set; }
            public int IdUsager { get; set; }
            public bool Client { get; set; }
            public bool Installation { get; set; }
            public bool Parametres { get; set; }
            public bool Inventaire { get; set; }
            public bool Outils { get; set; }
            public bool Rapports { get; set; }
            public bool ComptabiliteGeneral { get; set; }
            public bool ChangementSuccursale { get; set; }
            public bool Facturation { get; set; }
            public bool FactureBonDeCommande { get; set; }
            public bool FactureBonDeLivraison { get; set; }
            public bool Profitabilite { get; set; }
            public bool Paiement { get; set; }
            public bool Echantillons { get; set; }
            public bool AppelDeService { get; set; }
            public bool ListeDesTransactions { get; set; }
            public bool AnnulerFacture { get; set; }
            public bool AnnulerPaiement { get; set; }
            public bool ModifierQteFactureApresCommande { get; set; }
            /// <summary>
            /// This right has three levels instead of a bool. Because limite is the member valued
            /// 0, a new Permission starts at limite.
            /// </summary>
            public VendreProduitSousMarge VendreProduitSousLaMarge { get; set; }
            public bool RetrograderTransaction { get; set; }
            public bool HoraireModifier { get; set; }
            public bool HoraireTousUsagers { get; set; }
            public bool HoraireChangementStatut { get; set; }
            public bool Systeme { get; set; }
            public bool Usagers { get; set; }
            public bool CategoriesProduits { get; set; }
            public bool ProvisionTransport { get; set; }
            public bool RabaisClients { get; set; }
            public bool TablesDeDonnees { get; set; }
            public bool Remboursement { get; set; }
            public bool RoulementInventaire { get; set; }
            public bool VerificationInventaire { get; set; }
            public bool Reception { get; set; }
            public bool ProduitsEnCommande { get; set; }
            public bool TransfertsIntersuccursales { get; set; }
            public bool ImportationInventaire { get; set; }
            public bool ListeAnnuelle { get; set; }
            public bool AjustementAnnuel { get; set; }
            public bool CommandeDirecte { get; set; }
            public bool QuantitesMinimales { get; set; }
            public bool VoirCoutProduits { get; set; }
            public bool BonRequisition { get; set; }
            public bool DeduireQteRequisition { get; set; }
            public bool AnalyseCout { get; set; }
            public bool JournalPaiement { get; set; }
            public bool HistoriqueTransaction { get; set; }          
            public bool FicheClient { get; set; }
            public bool Fournisseur { get; set; }
            public bool FournDeService { get; set; }
            public bool Consultation { get; set; }
            public bool Ajustement { get; set; }
            public bool CreationCodes { get; set; }
            public bool EntreeDesDonnees { get; set; }
            public bool GestionEtiquettes { get; set; }
            public bool Localisations { get; set; }
            public bool ImportationAcombaX { get; set; }
            public bool RInventaire { get; set; }
            public bool RAchats { get; set; }
            public bool RHistorique { get; set; }
            public bool RVentes { get; set; }
            public bool RStatistique { get; set; }
            public bool RGestion { get; set; }
            public bool FactureDirecte { get; set; }
            public bool Ajouter { get; set; }
            public bool Enlever { get; set; }
            public bool Payables { get; set; }
            public bool PayableFourn { get; set; }
            public bool PayableFournS { get; set; }
            public bool PayableMAJ { get; set; }
            public bool TransactionClient { get; set; }
            public bool ListeFacture { get; set; }
            public bool JournalVentes { get; set; }
            public bool MAJVentes { get; set; }
            public bool Paiements { get; set; }
            public bool ListePaiements { get; set; }
            public bool MAJPaiement { get; set; }
            public bool Balance { get; set; }
            public bool ModLivraisonImprimee { get; set; }
            public bool ListePrix { get; set; }
            public bool ClientProvisionTransport { get; set; }
            public bool SeulementSesTransactions { get; set; }
            public bool ImportationDeProduit { get; set; }
            public bool GestionEntrepot { get; set; }
            public bool ChangerVendeurApresFacture { get; set; }
            public bool ModifierCoutTransportBV { get; set; }
            public bool EnleverNotes { get; set; }
            public bool SoldeClient { get; set; }
            /// <summary>
            /// This member is a numeric limit, not a flag. It is a float that starts at 0 until
            /// assigned.
            /// </summary>
            public float EscMaximal { get; set; }
            public bool ModifAssignations { get; set; }
            public bool GestionProjet { get; set; }
            public bool Maj { get; set; }
            public bool DetruireLigneDetail { get; set; }
            public bool ModifierCoutFactureTransfere { get; set; }
            public bool ModifierQteFactureDirecte { get; set; }
            public bool IgnorerReserve { get; set; }
            public bool PriseInventaire { get; set; }
            public bool AuthoriserMargeCredit { get; set; }
            public bool AuthoriserCrediterInstallationPaye { get; set; }
            public bool ForcerAssignationBloque { get; set; }
            public bool FeuilleRoute { get; set; }
            public bool PermissionSpecialeProfitabilite { get; set; }
            public bool RetourMarchandise { get; set; }
            public bool CrediterFactureDirecte { get; set; }
            public bool ModifierCoutantSoumission { get; set; }
            public bool Administrator { get; set; }
            public bool CrmTableauBord { get; set; }
            public bool ConfirmerBudget { get; set; }
            /// <summary>
            /// This member holds a user identifier, not a flag. It stays 0 until set, and nothing
            /// here checks that it refers to an existing user.
            /// </summary>
            public int IdUsagerResponsableSuivis { get; set; }
            public bool NotifUpdateRegroupement { get; set; }
            public bool ModifUpdateListePrix { get; set; }
            public bool PeutModifierSuivis{ get; set; }
            public bool BonRetourClient { get; set; }
            public Permission(int idPermission, int idUsager)
            {
                IdPermission = idPermission;
                IdUsager = idUsager;
            }

            /// <summary>
            /// Values are implicit: limite 0, standard 1, illimite 2. Adding a member anywhere but
            /// the end would renumber the later ones.
            /// </summary>
            public enum VendreProduitSousMarge
            {
                limite,
                standard,
                illimite
            }

        }

        /// <summary>
        /// Links a user to a division. Both identifiers are get-only, so they are fixed by the
        /// constructor. Only Nom can change afterwards, and it stays null until assigned.
        /// </summary>
        public class Division
        {
            public int IdUsager { get; }
            public int IdDivision { get; }
            public string Nom { get; set; }
            public Division(int idUsager, int idDivision)
            {
                IdUsager = idUsager;
                IdDivision = idDivision;
            }
        }

        /// <summary>
        /// Holds one user's column visibility choices for three report layouts, grouped by prefix:
        /// ListeFactureClient, ListeInv and Profitabilite. Get-only auto-properties can be assigned
        /// only inside a constructor, and this constructor assigns only IdUsager.
        /// </summary>
        public class RapportColonne
        {
            public int IdUsager { get; }
            public bool ListeFactureClientType { get; }
            public bool ListeFactureClientReference { get; }
            public bool ListeFactureClientClient { get; }
            public bool ListeFactureClientVendeur { get; }
            public bool ListeFactureClientCommandeClient { get; }
            public bool ListeInvNumeroProduit { get; }
            public bool ListeInvNumeroProduitFournisseur { get; }
            public bool ListeInvNumeroStock { get; }
            public bool ListeInvDescriptionFr { get; }
            public bool ListeInvDescriptionAn { get; }
            public bool ListeInvMarquePriveeFr { get; }
            public bool ListeInvMarquePriveeAn { get; }
            public bool ListeInvCodeUM { get; }
            public bool ListeInvUM { get; }
            public bool ListeInvCodeCategorie { get; }
            public bool ListeInvCategorie { get; }
            public bool ListeInvNumeroFournisseur { get; }
            public bool ListeInvFournisseur { get; }
            public bool ListeInvURL { get; }
            public bool ListeInvCUP { get; }
            public bool ListeInvCouleur { get; }
            public bool ListeInvCollection { get; }
            public bool ListeInvStyle { get; }
            public bool ListeInvLongueur { get; }
            public bool ListeInvLargeur { get; }
            public bool ListeInvEmballage { get; }
            public bool ListeInvNbreUniteParEmballage { get; }
            public bool ListeInvTotalParEmballage { get; }
            public bool ListeInvNbreBoiteParPalette { get; }
            public bool ListeInvControleQuantiteVendue { get; }
            public bool ListeInvSeVendEnUnLot { get; }
            public bool ListeInvPrixGeler { get; }
            public bool ListeInvLotTeinture { get; }
            public bool ListeInvEtiquette { get; }
            public bool ListeInvDerniereCommande { get; }
            public bool ListeInvDerniereReception { get; }
            public bool ListeInvPriseInventaire { get; }
            public bool ListeInvSeVendEnLigne { get; }
            public bool ListeInvActif { get; }
            public bool ListeInvCoutUnitaire { get; }
            public bool ListeInvCoutTotal { get; }
            public bool ListeInvCoutMoyen { get; }
            public bool ListeInvCoutMoyenTotal { get; }
            public bool ListeInvProvisionTransportUnitaire { get; }
            public bool ListeInvCoutPlusProvision { get; }
            public bool ListeInvCoutPlusProvisionTotal { get; }
            public bool ListeInvSurchargeAchat { get; }
            public bool ListeInvPrixUnitaire { get; }
            public bool ListeInvPrixUnitaireLiquidation { get; }
            public bool ListeInvPrixTotal { get; }
            public bool ListeInvProfitPotentiel { get; }
            public bool ListeInvPrix1 { get; }
            public bool ListeInvPrix2 { get; }
            public bool ListeInvPrix3 { get; }
            public bool ListeInvCoutPromotion { get; }
            public bool ListeInvPrixPromotion { get; }
            public bool ListeInvDebutPromotion { get; }
            public bool ListeInvFinPromotion { get; }
            public bool ListeInvFinPromotionCoutant { get; }
            public bool ListeInvLocalisation { get; }
            public bool ListeInvQteEnMain { get; }
            public bool ListeInvQteEnReserve { get; }
            public bool ListeInvQteEnCommande { get; }
            public bool ListeInvQteDisponible { get; }
            public bool ListeInvQteNonExpedie { get; }
            public bool ProfitabiliteLigne { get; }
            public bool ProfitabiliteDescription { get; }
            public bool ProfitabiliteQuantite { get; }
            public bool ProfitabiliteCoutUnitaire { get; }
            public bool ProfitabiliteProvision { get; }
            public bool ProfitabiliteCoutTotal { get; }
            public bool ProfitabiliteInstallationOctroye { get; }
            public bool ProfitabilitePrixVente { get; }
            public bool ProfitabiliteEscompte { get; }
            public bool ProfitabilitePrixVenteModifie { get; }
            public bool ProfitabiliteMajorationOriginale { get; }
            public bool ProfitabiliteMajorationModifie { get; }
            public bool ProfitabilitePrixTotalActuel { get; }
            public bool ProfitabilitePrixTotalModifie { get; }
            public bool ProfitabiliteCoutBudgetSoumission { get; }
            public bool ProfitabiliteVariationCoutBudget { get; }
            public bool ProfitabiliteProfit { get; }
            public bool ProfitabiliteProfitBrute { get; }
            public bool ListeInvRetire { get; }
            public bool ListeInvDiscontinue { get; }
            public bool ListeInvProduitSolvaria { get; }
            /// <summary>
            /// Unlike the get-only flags above, these three have setters, so callers can switch
            /// them on after construction.
            /// </summary>
            public bool ListeInvEpaisseur { get; set; }
            public bool ListeInvPoids { get; set; }
            public bool ListeInvPoidsUm { get; set; }

            /// <summary>
            /// This constructor assigns IdUsager alone, which is why it is the only value set
            /// through it.
            /// </summary>
            public RapportColonne(int idUsager)
            {
                IdUsager = idUsager;
            }
            /// <summary>
            /// Members mirror the five ListeFactureClient properties in the same order, with values
            /// type 0 through commandeClient 4.
            /// </summary>
            public enum ListeFactureClient
            {
                type,
                reference,
                client,
                vendeur,
                commandeClient

            }
            /// <summary>
            /// Values follow this declaration order, not the order of the Profitabilite properties
            /// above. Here prixTotalActuel is 10, profit 11 and prixTotalModifie 12, whereas the
            /// properties list PrixTotalModifie before Profit. Any code that maps the two by
            /// position has to follow these numbers.
            /// </summary>
            public enum Profitabilite
            {
                ligne,
                description,
                quantite,
                coutUnitaire,
                provision,
                coutTotal,
                installationOctroye,
                prixDeVente,
                escompte,
                prixDeVenteModifie,
                prixTotalActuel,
                profit,
                prixTotalModifie,
                majorationOriginale,
                majorationModifie,
                profitBrute,
                coutBudgetSoumission,
                variationCoutBudget
            }

            /// <summary>
            /// Values run in declaration order from numeroProduit 0 to poids_um 66. For example,
            /// dateeffective is 62, produitSolvaria 63 and epaisseur 64. Adding a member anywhere
            /// but the end would shift every later value.
            /// </summary>
            public enum ListeInventaire
            {
                numeroProduit,
                numeroProduitFournisseur,
                numeroStock,
                descriptionfr,
                descriptionan,
                marquePriveefr,
                marquePriveean,
                codeUM,
                UM,
                codeCategorie,
                categorie,
                numeroFournisseur,
                fournisseur,
                url,
                cup,
                couleur,
                collection,
                style,
                longueur,
                largeur,
                emballage,
                nbreUniteParEmballage,
                totalParEmballage,
                nbreBoiteParPalette,
                controleQuantiteVendue,
                seVendEnUnLot,
                prixGeler,
                lotTeinture,
                etiquette,
                derniereCommande,
                derniereReception,
                priseInventaire,
                seVendEnLigne,
                actif,
                coutUnitaire,
                coutTotal,
                coutMoyen,
                coutMoyenTotal,
                provisionTransportUnitaire,
                coutPlusProvision,
                coutPlusProvisionTotal,
                surchargeAchat,
                prixUnitaire,
                prixUnitaireLiquidation,
                prixTotal,
                profitPotentiel,
                prix1,
                prix2,
                prix3,
                coutPromotion,
                prixPromotion,
                debutPromotion,
                finPromotion,
                finPromotionCoutant,
                localisation,
                qteEnMain,
                qteEnReserve,
                qteEnCommande,
                qteDisponible,
                qteNonExpedie,
                retire,
                discontinue,
                dateeffective,
                produitSolvaria,
                epaisseur,
                poids,
                poids_um
            }
        }

        /// <summary>
        /// Holds one user's redirection. The user being redirected is fixed by the constructor,
        /// while the target user, the Du to Au period and the status stay settable. Until assigned,
        /// Du and Au hold DateTime.MinValue, the target is 0 and the status is aucune.
        /// </summary>
        public class Redirection
        {
            public int IdUsagerARediriger { get; }
            public int IdUsagerDesRedirections { get; set; }
            public DateTime Du { get; set; }

            public DateTime Au { get; set; }

            public Statut StatutDeRedirection { get; set; }

            /// <summary>
            /// Only IdUsagerARediriger is set here. It is get-only, so it cannot change after
            /// construction.
            /// </summary>
            public Redirection(int idUserARediriger)
            {
                IdUsagerARediriger = idUserARediriger;                
            }

            /// <summary>
            /// Values are implicit: aucune 0, pourUnePeriode 1, toujours 2. A new Redirection
            /// therefore starts as aucune.
            /// </summary>
            public enum Statut
            {
                aucune,
                pourUnePeriode,
                toujours
            }

        }

        /// <summary>
        /// Pairs a user with one category. Both identifiers are get-only, so an instance cannot be
        /// repointed after construction, and each pairing needs its own instance.
        /// </summary>
        public class CategoriesDeCommande
        {
            public int IdUsager { get; }
            public int IdCategorie { get; }
            public CategoriesDeCommande(int idUsager, int idCategorie)
            {
                IdUsager = idUsager;
                IdCategorie = idCategorie;
            }
        }

        /// <summary>
        /// Holds a user's five working folder paths. The constructor takes them in a fixed order,
        /// and the last parameter, piecesjointesnotes, fills RepertoirePiecesJointes. Every
        /// property stays settable afterwards.
        /// </summary>
        public class Environnement
        {
            public int IdUsager { get; set; }
            public string RepertoireCourriel { get; set; }
            public string RepertoireNuage { get; set; }
            public string RepertoireTraitementTexte { get; set; }
            public string RepertoireTableur { get; set; }
            public string RepertoirePiecesJointes { get; set; }
            /// <summary>
            /// Values are stored exactly as passed. A null or empty path is kept without any check.
            /// </summary>
            public Environnement(int idusager, string courriel, string nuage, string traitementtexte, string tableur, string piecesjointesnotes)
            {
                IdUsager = idusager;
                RepertoireCourriel = courriel;
                RepertoireNuage = nuage;
                RepertoireTraitementTexte = traitementtexte;
                RepertoireTableur = tableur;
                RepertoirePiecesJointes = piecesjointesnotes;
            }
        }

        /// <summary>
        /// Records when a user accepted an agreement. Both values stay settable after construction.
        /// </summary>
        public class EntenteServiceRensatix
        {
            public int IdUsager { get; set; }
            public DateTime DateAccepter { get; set; }
            /// <summary>
            /// The date is stored as passed, with no conversion, so its DateTimeKind is whatever
            /// the caller supplied.
            /// </summary>
            public EntenteServiceRensatix (int idUser, DateTime dateAccepter)
            {
                IdUsager = idUser;
                DateAccepter = dateAccepter;
            }
        }
    }
}
