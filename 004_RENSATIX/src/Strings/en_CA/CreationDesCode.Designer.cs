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
    internal class CreationDesCode {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CreationDesCode() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.CreationDesCode", typeof(CreationDesCode).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Automatique.
        /// </summary>
        internal static string Automatique {
            get {
                return ResourceManager.GetString("Automatique", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Lorsque le champ fourni et scanné contient en préfixe la valeur du champ détecté et que le champ manuel est vide.
        /// </summary>
        internal static string ChampsObligatoire {
            get {
                return ResourceManager.GetString("ChampsObligatoire", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lorsque le champ fourni et scanné contient en préfixe la valeur du champ détecté.
        /// </summary>
        internal static string ChampsPrecede {
            get {
                return ResourceManager.GetString("ChampsPrecede", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Création de code.
        /// </summary>
        internal static string CreationCode {
            get {
                return ResourceManager.GetString("CreationCode", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Description.
        /// </summary>
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Enregistrer.
        /// </summary>
        internal static string Enregistrer {
            get {
                return ResourceManager.GetString("Enregistrer", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Fournisseur.
        /// </summary>
        internal static string Fournisseur {
            get {
                return ResourceManager.GetString("Fournisseur", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion de quantité minimum.
        /// </summary>
        internal static string GestionQteMinimum {
            get {
                return ResourceManager.GetString("GestionQteMinimum", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Imp. m&apos;étiquette.
        /// </summary>
        internal static string ImpEtiquette {
            get {
                return ResourceManager.GetString("ImpEtiquette", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Imprimante d&apos;étiquette.
        /// </summary>
        internal static string Imprimante {
            get {
                return ResourceManager.GetString("Imprimante", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Longueur.
        /// </summary>
        internal static string Longueur {
            get {
                return ResourceManager.GetString("Longueur", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Manuelle.
        /// </summary>
        internal static string Manuelle {
            get {
                return ResourceManager.GetString("Manuelle", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Marge de Profit (%).
        /// </summary>
        internal static string MargeProfit {
            get {
                return ResourceManager.GetString("MargeProfit", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Minimum.
        /// </summary>
        internal static string Minimum {
            get {
                return ResourceManager.GetString("Minimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modèle.
        /// </summary>
        internal static string Modele {
            get {
                return ResourceManager.GetString("Modele", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à pc².
        /// </summary>
        internal static string PiedCarre {
            get {
                return ResourceManager.GetString("PiedCarre", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à &quot;&quot;.
        /// </summary>
        internal static string Pouce {
            get {
                return ResourceManager.GetString("Pouce", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Vend à la boîte.
        /// </summary>
        internal static string VendBoite {
            get {
                return ResourceManager.GetString("VendBoite", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Vider l&apos;écran.
        /// </summary>
        internal static string ViderEcran {
            get {
                return ResourceManager.GetString("ViderEcran", resourceCulture);
            }
        }
    }
}
