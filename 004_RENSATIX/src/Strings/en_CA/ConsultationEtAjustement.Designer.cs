namespace RENSATIX.Strings.en_CA {
    using System;
    
    
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ConsultationEtAjustement {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ConsultationEtAjustement() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.ConsultationEtAjustement", typeof(ConsultationEtAjustement).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Actif.
        /// </summary>
        internal static string Actif {
            get {
                return ResourceManager.GetString("Actif", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Au début.
        /// </summary>
        internal static string AuDebut {
            get {
                return ResourceManager.GetString("AuDebut", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bon de co.
        /// </summary>
        internal static string BonCommande {
            get {
                return ResourceManager.GetString("BonCommande", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Code produit.
        /// </summary>
        internal static string CodeProd {
            get {
                return ResourceManager.GetString("CodeProd", resourceCulture);
            }
        }
                
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commande.
        /// </summary>
        internal static string Commande {
            get {
                return ResourceManager.GetString("Commande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commande non reçu.
        /// </summary>
        internal static string CommandeNonRecu {
            get {
                return ResourceManager.GetString("CommandeNonRecu", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contenant.
        /// </summary>
        internal static string Contenant {
            get {
                return ResourceManager.GetString("Contenant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur.
        /// </summary>
        internal static string Couleur {
            get {
                return ResourceManager.GetString("Couleur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coût.
        /// </summary>
        internal static string Cout {
            get {
                return ResourceManager.GetString("Cout", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coût actuel.
        /// </summary>
        internal static string CoutActuel {
            get {
                return ResourceManager.GetString("CoutActuel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coût catalogue.
        /// </summary>
        internal static string CoutCatalogue {
            get {
                return ResourceManager.GetString("CoutCatalogue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coût moyen.
        /// </summary>
        internal static string CoutMoyen {
            get {
                return ResourceManager.GetString("CoutMoyen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coût total.
        /// </summary>
        internal static string CoutTotal {
            get {
                return ResourceManager.GetString("CoutTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coût.
        /// </summary>
        internal static string CoutUnitaire {
            get {
                return ResourceManager.GetString("CoutUnitaire", resourceCulture);
            }
        }
         
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CUP.
        /// </summary>
        internal static string CUP {
            get {
                return ResourceManager.GetString("CUP", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réception.
        /// </summary>
        internal static string DateReception {
            get {
                return ResourceManager.GetString("DateReception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description.
        /// </summary>
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description anglaise.
        /// </summary>
        internal static string DescriptionAn {
            get {
                return ResourceManager.GetString("DescriptionAn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Disponible.
        /// </summary>
        internal static string Disponible {
            get {
                return ResourceManager.GetString("Disponible", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Au.
        /// </summary>
        internal static string Du {
            get {
                return ResourceManager.GetString("Du", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En comm.
        /// </summary>
        internal static string EnComm {
            get {
                return ResourceManager.GetString("EnComm", resourceCulture);
            }
        }
                
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En main.
        /// </summary>
        internal static string EnMain {
            get {
                return ResourceManager.GetString("EnMain", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche la chaîne localisée Enregistrer.
        /// </summary>
        internal static string Enregistrer {
            get {
                return ResourceManager.GetString("Enregistrer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En réserve.
        /// </summary>
        internal static string EnReserve {
            get {
                return ResourceManager.GetString("EnReserve", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Étiquette.
        /// </summary>
        internal static string Etiquette {
            get {
                return ResourceManager.GetString("Etiquette", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Étiquettes.
        /// </summary>
        internal static string Etiquettes {
            get {
                return ResourceManager.GetString("Etiquettes", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Fermer.
        /// </summary>
        internal static string Fermer {
            get {
                return ResourceManager.GetString("Fermer", resourceCulture);
            }
        }
             
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fiche d&apos;inventaire.
        /// </summary>
        internal static string FicheInv {
            get {
                return ResourceManager.GetString("FicheInv", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fiche d&apos;inv. ajustement.
        /// </summary>
        internal static string FicheInvAjustement {
            get {
                return ResourceManager.GetString("FicheInvAjustement", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Ignorer les produits sans stock.
        /// </summary>
        internal static string IgnorerStockQteZero {
            get {
                return ResourceManager.GetString("IgnorerStockQteZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Largeur.
        /// </summary>
        internal static string Largeur {
            get {
                return ResourceManager.GetString("Largeur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Localisation.
        /// </summary>
        internal static string Localisation {
            get {
                return ResourceManager.GetString("Localisation", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Longueur.
        /// </summary>
        internal static string Longueur {
            get {
                return ResourceManager.GetString("Longueur", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lot de teinture.
        /// </summary>
        internal static string LotTeinture {
            get {
                return ResourceManager.GetString("LotTeinture", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code produit utilisé.
        /// </summary>
        internal static string MarquePrive {
            get {
                return ResourceManager.GetString("MarquePrive", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Marque privée anglais.
        /// </summary>
        internal static string MarquePriveAn {
            get {
                return ResourceManager.GetString("MarquePriveAn", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Minimum.
        /// </summary>
        internal static string Minimum {
            get {
                return ResourceManager.GetString("Minimum", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nb unités.
        /// </summary>
        internal static string NbreUnite {
            get {
                return ResourceManager.GetString("NbreUnite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No de stock.
        /// </summary>
        internal static string NoStock {
            get {
                return ResourceManager.GetString("NoStock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Pièce jointe.
        /// </summary>
        internal static string PieceJointe {
            get {
                return ResourceManager.GetString("PieceJointe", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Pièces jointes.
        /// </summary>
        internal static string PiecesJointes {
            get {
                return ResourceManager.GetString("PiecesJointes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à pc².
        /// </summary>
        internal static string PiedCarre {
            get {
                return ResourceManager.GetString("PiedCarre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prise d&apos;inventaire.
        /// </summary>
        internal static string PriseInv {
            get {
                return ResourceManager.GetString("PriseInv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prix 1.
        /// </summary>
        internal static string Prix1 {
            get {
                return ResourceManager.GetString("Prix1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prix 2.
        /// </summary>
        internal static string Prix2 {
            get {
                return ResourceManager.GetString("Prix2", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prix 3.
        /// </summary>
        internal static string Prix3 {
            get {
                return ResourceManager.GetString("Prix3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à [_Prix détail].
        /// </summary>
        internal static string PrixDetail {
            get {
                return ResourceManager.GetString("PrixDetail", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prix entente.
        /// </summary>
        internal static string PrixEntente {
            get {
                return ResourceManager.GetString("PrixEntente", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prix entente + taux remise.
        /// </summary>
        internal static string PrixEntentePromotion {
            get {
                return ResourceManager.GetString("PrixEntentePromotion", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prix total.
        /// </summary>
        internal static string PrixTotal {
            get {
                return ResourceManager.GetString("PrixTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prix vente.
        /// </summary>
        internal static string PrixVente {
            get {
                return ResourceManager.GetString("PrixVente", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Promotion.
        /// </summary>
        internal static string ProduitPromotion {
            get {
                return ResourceManager.GetString("ProduitPromotion", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Profit a prévoir.
        /// </summary>
        internal static string ProfitAPrevoir {
            get {
                return ResourceManager.GetString("ProfitAPrevoir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prov. transport.
        /// </summary>
        internal static string ProvTransport {
            get {
                return ResourceManager.GetString("ProvTransport", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quantité en main.
        /// </summary>
        internal static string QteEnMain {
            get {
                return ResourceManager.GetString("QteEnMain", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quantité minimum.
        /// </summary>
        internal static string QteMinimum {
            get {
                return ResourceManager.GetString("QteMinimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quantité recommander.
        /// </summary>
        internal static string QteRecommander {
            get {
                return ResourceManager.GetString("QteRecommander", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Qté totale.
        /// </summary>
        internal static string QteTotalInv {
            get {
                return ResourceManager.GetString("QteTotalInv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quantités.
        /// </summary>
        internal static string Quantites {
            get {
                return ResourceManager.GetString("Quantites", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à &amp;Recherche.
        /// </summary>
        internal static string Recherche {
            get {
                return ResourceManager.GetString("Recherche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réservé.
        /// </summary>
        internal static string Reserve {
            get {
                return ResourceManager.GetString("Reserve", resourceCulture);
            }
        }
                
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Roulement d&apos;inventaire.
        /// </summary>
        internal static string RoulementInv {
            get {
                return ResourceManager.GetString("RoulementInv", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stock.
        /// </summary>
        internal static string Stock {
            get {
                return ResourceManager.GetString("Stock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Style.
        /// </summary>
        internal static string Style {
            get {
                return ResourceManager.GetString("Style", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Titre.
        /// </summary>
        internal static string Titre {
            get {
                return ResourceManager.GetString("Titre", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Transférer.
        /// </summary>
        internal static string Transferer {
            get {
                return ResourceManager.GetString("Transferer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type.
        /// </summary>
        internal static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unité de mesure.
        /// </summary>
        internal static string UniteMesure {
            get {
                return ResourceManager.GetString("UniteMesure", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeur totale.
        /// </summary>
        internal static string ValeurTotalInv {
            get {
                return ResourceManager.GetString("ValeurTotalInv", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vend à la boîte.
        /// </summary>
        internal static string VendALaBoite {
            get {
                return ResourceManager.GetString("VendALaBoite", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à [_Vider l&apos;écran].
        /// </summary>
        internal static string ViderEcran {
            get {
                return ResourceManager.GetString("ViderEcran", resourceCulture);
            }
        }
    }
}
