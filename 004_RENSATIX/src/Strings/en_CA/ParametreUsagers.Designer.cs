#pragma warning disable 1591

namespace RENSATIX.Strings.en_CA {
    using System;
    using System.Reflection;
    

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ParametreUsagers {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ParametreUsagers() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.ParametreUsagers", typeof(ParametreUsagers).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accès aux vues générales des statistiques. Ces rapports incluent tous les succursales..
        /// </summary>
        internal static string AccesGeneraux {
            get {
                return ResourceManager.GetString("AccesGeneraux", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Achats.
        /// </summary>
        internal static string Achats {
            get {
                return ResourceManager.GetString("Achats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Actif.
        /// </summary>
        internal static string Actif {
            get {
                return ResourceManager.GetString("Actif", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Afficher dans la liste des usagers actifs.
        /// </summary>
        internal static string AffUsagerActif {
            get {
                return ResourceManager.GetString("AffUsagerActif", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter.
        /// </summary>
        internal static string Ajouter {
            get {
                return ResourceManager.GetString("Ajouter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Item Supplémentaire.
        /// </summary>
        internal static string AjouterVendeur {
            get {
                return ResourceManager.GetString("AjouterVendeur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajustement inv.
        /// </summary>
        internal static string Ajustement {
            get {
                return ResourceManager.GetString("Ajustement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajust. Annuel.
        /// </summary>
        internal static string AjustementAnnuel {
            get {
                return ResourceManager.GetString("AjustementAnnuel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Anglais.
        /// </summary>
        internal static string Anglais {
            get {
                return ResourceManager.GetString("Anglais", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        internal static string Annuler {
            get {
                return ResourceManager.GetString("Annuler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler facture.
        /// </summary>
        internal static string AnnulerFacture {
            get {
                return ResourceManager.GetString("AnnulerFacture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler un versement d&apos;une facture.
        /// </summary>
        internal static string AnnulerPaiementTrans {
            get {
                return ResourceManager.GetString("AnnulerPaiementTrans", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Droit d&apos;annuler une soumission apporté.
        /// </summary>
        internal static string AnnulerSoumissionBV {
            get {
                return ResourceManager.GetString("AnnulerSoumissionBV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion des appels de service.
        /// </summary>
        internal static string AppelService {
            get {
                return ResourceManager.GetString("AppelService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appliquer.
        /// </summary>
        internal static string Appliquer {
            get {
                return ResourceManager.GetString("Appliquer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Au.
        /// </summary>
        internal static string Au {
            get {
                return ResourceManager.GetString("Au", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune.
        /// </summary>
        internal static string Aucune {
            get {
                return ResourceManager.GetString("Aucune", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Autorisé à vendre les produits commandés.
        /// </summary>
        internal static string AutoriseVendreProduit {
            get {
                return ResourceManager.GetString("AutoriseVendreProduit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Balance.
        /// </summary>
        internal static string Balance {
            get {
                return ResourceManager.GetString("Balance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bon de commande.
        /// </summary>
        internal static string BonCommande {
            get {
                return ResourceManager.GetString("BonCommande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bon de livraison.
        /// </summary>
        internal static string BonLivraison {
            get {
                return ResourceManager.GetString("BonLivraison", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réservation.
        /// </summary>
        internal static string BonReqDeduire {
            get {
                return ResourceManager.GetString("BonReqDeduire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bon de soumission.
        /// </summary>
        internal static string BonRequisition {
            get {
                return ResourceManager.GetString("BonRequisition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bureau de commande.
        /// </summary>
        internal static string BureauCommande {
            get {
                return ResourceManager.GetString("BureauCommande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Catégorie.
        /// </summary>
        internal static string Categorie {
            get {
                return ResourceManager.GetString("Categorie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cat.prod.
        /// </summary>
        internal static string CatProd {
            get {
                return ResourceManager.GetString("CatProd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce fourn.
        /// </summary>
        internal static string CeFourn {
            get {
                return ResourceManager.GetString("CeFourn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Droit de changer le statut d&apos;une soumission.
        /// </summary>
        internal static string ChangementStatut {
            get {
                return ResourceManager.GetString("ChangementStatut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vendeur différent au montant des transactions.
        /// </summary>
        internal static string ChangerVendeurApresFacture {
            get {
                return ResourceManager.GetString("ChangerVendeurApresFacture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Client.
        /// </summary>
        internal static string Client {
            get {
                return ResourceManager.GetString("Client", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaires.
        /// </summary>
        internal static string Commentaire {
            get {
                return ResourceManager.GetString("Commentaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comptabilité.
        /// </summary>
        internal static string Comptabilite {
            get {
                return ResourceManager.GetString("Comptabilite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liaison fournisseurs.
        /// </summary>
        internal static string Consultation {
            get {
                return ResourceManager.GetString("Consultation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Consultation seulement.
        /// </summary>
        internal static string ConsultationSeulement {
            get {
                return ResourceManager.GetString("ConsultationSeulement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contrôle des prix de ventes.
        /// </summary>
        internal static string ControlePrixVente {
            get {
                return ResourceManager.GetString("ControlePrixVente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coordonnées.
        /// </summary>
        internal static string Coordonnees {
            get {
                return ResourceManager.GetString("Coordonnees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reçu coupon caisse par défaut.
        /// </summary>
        internal static string CouponCaisseDefaut {
            get {
                return ResourceManager.GetString("CouponCaisseDefaut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Courriel.
        /// </summary>
        internal static string Courriel {
            get {
                return ResourceManager.GetString("Courriel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création code.
        /// </summary>
        internal static string CreationCode {
            get {
                return ResourceManager.GetString("CreationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création étiquette.
        /// </summary>
        internal static string CreationEtiquette {
            get {
                return ResourceManager.GetString("CreationEtiquette", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Créer/modifier une équipe.
        /// </summary>
        internal static string CreerModifierEquipe {
            get {
                return ResourceManager.GetString("CreerModifierEquipe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Du.
        /// </summary>
        internal static string Du {
            get {
                return ResourceManager.GetString("Du", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echantillons.
        /// </summary>
        internal static string Echantillons {
            get {
                return ResourceManager.GetString("Echantillons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Effectuer un paiement partiel.
        /// </summary>
        internal static string EffectuerPaiement {
            get {
                return ResourceManager.GetString("EffectuerPaiement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Faire un remboursement client.
        /// </summary>
        internal static string EffectuerRemboursement {
            get {
                return ResourceManager.GetString("EffectuerRemboursement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enlever.
        /// </summary>
        internal static string Enlever {
            get {
                return ResourceManager.GetString("Enlever", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrer.
        /// </summary>
        internal static string Enregistrer {
            get {
                return ResourceManager.GetString("Enregistrer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Entrée des données.
        /// </summary>
        internal static string EntreeDonnees {
            get {
                return ResourceManager.GetString("EntreeDonnees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Equipe.
        /// </summary>
        internal static string Equipe {
            get {
                return ResourceManager.GetString("Equipe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Escompte maximal.
        /// </summary>
        internal static string EscompteMaximal {
            get {
                return ResourceManager.GetString("EscompteMaximal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Membre de l&apos;équipe.
        /// </summary>
        internal static string EstMembre {
            get {
                return ResourceManager.GetString("EstMembre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modèle.
        /// </summary>
        internal static string EstModele {
            get {
                return ResourceManager.GetString("EstModele", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Est au Bureau.
        /// </summary>
        internal static string EstUsagerAcomba {
            get {
                return ResourceManager.GetString("EstUsagerAcomba", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Est au Comptoir.
        /// </summary>
        internal static string EstUsagerComptoir {
            get {
                return ResourceManager.GetString("EstUsagerComptoir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exception sur la catégorie pricipale.
        /// </summary>
        internal static string ExceptionCat {
            get {
                return ResourceManager.GetString("ExceptionCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Facture directe.
        /// </summary>
        internal static string FactureDirecte {
            get {
                return ResourceManager.GetString("FactureDirecte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer.
        /// </summary>
        internal static string Fermer {
            get {
                return ResourceManager.GetString("Fermer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fiche client.
        /// </summary>
        internal static string FicheClient {
            get {
                return ResourceManager.GetString("FicheClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fournisseur.
        /// </summary>
        internal static string Fournisseur {
            get {
                return ResourceManager.GetString("Fournisseur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fournisseurs.
        /// </summary>
        internal static string Fournisseurs {
            get {
                return ResourceManager.GetString("Fournisseurs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Français.
        /// </summary>
        internal static string Francais {
            get {
                return ResourceManager.GetString("Francais", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à FS.
        /// </summary>
        internal static string FS {
            get {
                return ResourceManager.GetString("FS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Général.
        /// </summary>
        internal static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion.
        /// </summary>
        internal static string Gestion {
            get {
                return ResourceManager.GetString("Gestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion entrepôt.
        /// </summary>
        internal static string GestionEntrepot {
            get {
                return ResourceManager.GetString("GestionEntrepot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion loc.orig.
        /// </summary>
        internal static string GestionLoc {
            get {
                return ResourceManager.GetString("GestionLoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupe notif soum.
        /// </summary>
        internal static string GroupeNotif {
            get {
                return ResourceManager.GetString("GroupeNotif", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Historique.
        /// </summary>
        internal static string Historique {
            get {
                return ResourceManager.GetString("Historique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Imp.défaut coupon caisse.
        /// </summary>
        internal static string ImpDefautCouponCaisse {
            get {
                return ResourceManager.GetString("ImpDefautCouponCaisse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importation Iv.initiale.
        /// </summary>
        internal static string ImportationInv {
            get {
                return ResourceManager.GetString("ImportationInv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importation produits.
        /// </summary>
        internal static string ImportationProduit {
            get {
                return ResourceManager.GetString("ImportationProduit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importation Acomba X.
        /// </summary>
        internal static string ImporterAcombax {
            get {
                return ResourceManager.GetString("ImporterAcombax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Installation.
        /// </summary>
        internal static string Installation {
            get {
                return ResourceManager.GetString("Installation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inventaire.
        /// </summary>
        internal static string Inventaire {
            get {
                return ResourceManager.GetString("Inventaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal des ventes.
        /// </summary>
        internal static string JournalVentes {
            get {
                return ResourceManager.GetString("JournalVentes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Langue.
        /// </summary>
        internal static string Langue {
            get {
                return ResourceManager.GetString("Langue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste.
        /// </summary>
        internal static string Liste {
            get {
                return ResourceManager.GetString("Liste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste annuelle.
        /// </summary>
        internal static string ListeAnnuelle {
            get {
                return ResourceManager.GetString("ListeAnnuelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste factures.
        /// </summary>
        internal static string ListeFactures {
            get {
                return ResourceManager.GetString("ListeFactures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste paiements.
        /// </summary>
        internal static string ListePaiements {
            get {
                return ResourceManager.GetString("ListePaiements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste prix.
        /// </summary>
        internal static string ListePrix {
            get {
                return ResourceManager.GetString("ListePrix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste Transactions.
        /// </summary>
        internal static string ListeTransac {
            get {
                return ResourceManager.GetString("ListeTransac", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Membre équipe.
        /// </summary>
        internal static string MembreEquipe {
            get {
                return ResourceManager.GetString("MembreEquipe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Menu par défaut.
        /// </summary>
        internal static string MenuParDefaut {
            get {
                return ResourceManager.GetString("MenuParDefaut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour.
        /// </summary>
        internal static string MiseAJour {
            get {
                return ResourceManager.GetString("MiseAJour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour factures.
        /// </summary>
        internal static string MiseAJourFactures {
            get {
                return ResourceManager.GetString("MiseAJourFactures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modèle appliqué.
        /// </summary>
        internal static string ModeleApplique {
            get {
                return ResourceManager.GetString("ModeleApplique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier bon livraison avant impression.
        /// </summary>
        internal static string ModifierBonLivImp {
            get {
                return ResourceManager.GetString("ModifierBonLivImp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier le coût transport prof. sur soumissions.
        /// </summary>
        internal static string ModifierCoutTransportProf {
            get {
                return ResourceManager.GetString("ModifierCoutTransportProf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier et détruire les notes.
        /// </summary>
        internal static string ModifierDetruireNote {
            get {
                return ResourceManager.GetString("ModifierDetruireNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modif.qté. créée après commande.
        /// </summary>
        internal static string ModifierQteApresCommande {
            get {
                return ResourceManager.GetString("ModifierQteApresCommande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modif.permises sur rapports consultés.
        /// </summary>
        internal static string ModifPermises {
            get {
                return ResourceManager.GetString("ModifPermises", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot de passe.
        /// </summary>
        internal static string MotPasse {
            get {
                return ResourceManager.GetString("MotPasse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cochez cette box pour accéder au groupes de diffusion pour recevoir les notifications lorsqu&apos;une soumission est faite.
        ///
        ///À noter que vous pouvez vérifier le statut du dossier en tout temps en vous connectant par GarreRo en Français ou en Anglais..
        /// </summary>
        internal static string MsgGroupeNotif {
            get {
                return ResourceManager.GetString("MsgGroupeNotif", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cochez cette box si c&apos;est un usagers directement au bureau..
        /// </summary>
        internal static string MsgUsagerAcomba {
            get {
                return ResourceManager.GetString("MsgUsagerAcomba", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom.
        /// </summary>
        internal static string Nom {
            get {
                return ResourceManager.GetString("Nom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom d&apos;utilisateur.
        /// </summary>
        internal static string NomUtilisateur {
            get {
                return ResourceManager.GetString("NomUtilisateur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvel usager.
        /// </summary>
        internal static string NouvelUsager {
            get {
                return ResourceManager.GetString("NouvelUsager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No. vendeur.
        /// </summary>
        internal static string NoVendeur {
            get {
                return ResourceManager.GetString("NoVendeur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No. vendeur Acomba X.
        /// </summary>
        internal static string NumeroVendeurAcombaX {
            get {
                return ResourceManager.GetString("NumeroVendeurAcombaX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Outils.
        /// </summary>
        internal static string Outils {
            get {
                return ResourceManager.GetString("Outils", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres.
        /// </summary>
        internal static string Parametres {
            get {
                return ResourceManager.GetString("Parametres", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Part %.
        /// </summary>
        internal static string PartPourcent {
            get {
                return ResourceManager.GetString("PartPourcent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Payables.
        /// </summary>
        internal static string Payables {
            get {
                return ResourceManager.GetString("Payables", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Permissions.
        /// </summary>
        internal static string Permissions {
            get {
                return ResourceManager.GetString("Permissions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Permis de changer de succursale en démarrant.
        /// </summary>
        internal static string PeutChangerSucc {
            get {
                return ResourceManager.GetString("PeutChangerSucc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour la période.
        /// </summary>
        internal static string PourPeriode {
            get {
                return ResourceManager.GetString("PourPeriode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prénom.
        /// </summary>
        internal static string Prenom {
            get {
                return ResourceManager.GetString("Prenom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prise Inv.initiale.
        /// </summary>
        internal static string PriseInv {
            get {
                return ResourceManager.GetString("PriseInv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Produits commandés.
        /// </summary>
        internal static string ProduitsComm {
            get {
                return ResourceManager.GetString("ProduitsComm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Profitabilité.
        /// </summary>
        internal static string Profitabilite {
            get {
                return ResourceManager.GetString("Profitabilite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prov.transport.
        /// </summary>
        internal static string ProvTransport {
            get {
                return ResourceManager.GetString("ProvTransport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Qte minimale.
        /// </summary>
        internal static string QteMinimale {
            get {
                return ResourceManager.GetString("QteMinimale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rabais clients.
        /// </summary>
        internal static string RabaisClients {
            get {
                return ResourceManager.GetString("RabaisClients", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rapports.
        /// </summary>
        internal static string Rapports {
            get {
                return ResourceManager.GetString("Rapports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réactiver la soumission.
        /// </summary>
        internal static string ReactiverBV {
            get {
                return ResourceManager.GetString("ReactiverBV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réception.
        /// </summary>
        internal static string Reception {
            get {
                return ResourceManager.GetString("Reception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changer les redirections pour la réception des notifications de soumission..
        /// </summary>
        internal static string RedirectionNotif {
            get {
                return ResourceManager.GetString("RedirectionNotif", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Roulement inv.
        /// </summary>
        internal static string RoulementInv {
            get {
                return ResourceManager.GetString("RoulementInv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Seulement les transactions de cet usager.
        /// </summary>
        internal static string SeulementTransactions {
            get {
                return ResourceManager.GetString("SeulementTransactions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Solde client.
        /// </summary>
        internal static string SoldeClient {
            get {
                return ResourceManager.GetString("SoldeClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Statistique.
        /// </summary>
        internal static string Statistique {
            get {
                return ResourceManager.GetString("Statistique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Succursale.
        /// </summary>
        internal static string Succursale {
            get {
                return ResourceManager.GetString("Succursale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sur profit.
        /// </summary>
        internal static string SurProfit {
            get {
                return ResourceManager.GetString("SurProfit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sur vente.
        /// </summary>
        internal static string SurVente {
            get {
                return ResourceManager.GetString("SurVente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Système.
        /// </summary>
        internal static string Systeme {
            get {
                return ResourceManager.GetString("Systeme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Table données.
        /// </summary>
        internal static string TableDonnees {
            get {
                return ResourceManager.GetString("TableDonnees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taux.
        /// </summary>
        internal static string Taux {
            get {
                return ResourceManager.GetString("Taux", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taux Commission.
        /// </summary>
        internal static string TauxCommission {
            get {
                return ResourceManager.GetString("TauxCommission", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taux en %.
        /// </summary>
        internal static string TauxPourcen {
            get {
                return ResourceManager.GetString("TauxPourcen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à % Total Participation.
        /// </summary>
        internal static string TotalParticipation {
            get {
                return ResourceManager.GetString("TotalParticipation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toujours.
        /// </summary>
        internal static string Toujours {
            get {
                return ResourceManager.GetString("Toujours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous fourn.
        /// </summary>
        internal static string TousFourn {
            get {
                return ResourceManager.GetString("TousFourn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transactions.
        /// </summary>
        internal static string Transactions {
            get {
                return ResourceManager.GetString("Transactions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transactions par client.
        /// </summary>
        internal static string TransactionsClient {
            get {
                return ResourceManager.GetString("TransactionsClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transférer inter-succ.
        /// </summary>
        internal static string TransfertInterSucc {
            get {
                return ResourceManager.GetString("TransfertInterSucc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transferts inter-succ.
        /// </summary>
        internal static string TransfertsInterSucc {
            get {
                return ResourceManager.GetString("TransfertsInterSucc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Usager.
        /// </summary>
        internal static string Usager {
            get {
                return ResourceManager.GetString("Usager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à \n&lt;p&gt;Lorsqu&apos;un usager est membre de une ou plusieurs équipes de vendeurs, il peut choisir un autre usager lorsqu&apos;il saisi une soumission &lt;span style=&quot;color:red&quot;&gt;seulement&lt;/span&gt; si l&apos;autre usager est dans une équipe parmis ses équipes.&lt;/p&gt;\n.
        /// </summary>
        internal static string UsagerEquipe {
            get {
                return ResourceManager.GetString("UsagerEquipe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Usager.
        ///
        ///Redirections.
        /// </summary>
        internal static string UsagerRedirections {
            get {
                return ResourceManager.GetString("UsagerRedirections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Usagers.
        /// </summary>
        internal static string Usagers {
            get {
                return ResourceManager.GetString("Usagers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utiliser l&apos;interface table données.
        /// </summary>
        internal static string UtiliserInterfaceTbl {
            get {
                return ResourceManager.GetString("UtiliserInterfaceTbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vendeur.
        /// </summary>
        internal static string Vendeur {
            get {
                return ResourceManager.GetString("Vendeur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vendeur limité par la part 2.
        /// </summary>
        internal static string VendeurLimite {
            get {
                return ResourceManager.GetString("VendeurLimite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vendeur standard.
        /// </summary>
        internal static string VendeurStandard {
            get {
                return ResourceManager.GetString("VendeurStandard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Peut vendre sous la QTE minimale standard..
        /// </summary>
        internal static string VendreProduitSousMinimum {
            get {
                return ResourceManager.GetString("VendreProduitSousMinimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ventes.
        /// </summary>
        internal static string Ventes {
            get {
                return ResourceManager.GetString("Ventes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vérification inv.
        /// </summary>
        internal static string VerifInv {
            get {
                return ResourceManager.GetString("VerifInv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voir le coût des produits.
        /// </summary>
        internal static string VoirCoutProduit {
            get {
                return ResourceManager.GetString("VoirCoutProduit", resourceCulture);
            }
        }
    }
}
