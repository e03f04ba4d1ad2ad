namespace RENSATIX.Strings.en_CA {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ParametreEtiquette {
        
        /// <summary>
        /// One manager per class, created lazily on first use and never released.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// When null, the thread's CurrentUICulture picks the language.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ParametreEtiquette() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // This check is not synchronized. A concurrent first call can create a second
                // manager, and one of the two references is simply dropped.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // This name ties the class to its embedded .resources file. Both must move
                    // together when the namespace or class name changes.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.ParametreEtiquette", typeof(ParametreEtiquette).Assembly);
                    resourceMan = temp;
                }
                // Every property goes through here, so the first string read pays the construction
                // cost.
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
                // Null means no override is in force.
                return resourceCulture;
            }
            set {
                // The assignment is global to this class and is not per thread. It overrides
                // CurrentUICulture for all later lookups until reset to null.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aff.
        ///seulement le code barres..
        /// </summary>
        internal static string AffSeulementCode {
            get {
                // The stored text can contain a line break, so the label hosting it must allow
                // multiple lines.
                return ResourceManager.GetString("AffSeulementCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A&apos;perçu.
        /// </summary>
        internal static string Aprecu {
            get {
                // The text can carry an ampersand. A Windows Forms control that uses mnemonics
                // treats it as an access-key marker instead of showing it.
                return ResourceManager.GetString("Aprecu", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Code barre.
        /// </summary>
        internal static string CodeBarre {
            get {
                return ResourceManager.GetString("CodeBarre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création étiquette.
        /// </summary>
        internal static string CreationEti {
            get {
                return ResourceManager.GetString("CreationEti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date réception coupe.
        /// </summary>
        internal static string DateReception {
            get {
                return ResourceManager.GetString("DateReception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description française.
        /// </summary>
        internal static string Descrip {
            get {
                return ResourceManager.GetString("Descrip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description anglaise.
        /// </summary>
        internal static string DescripAn {
            get {
                return ResourceManager.GetString("DescripAn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dimensions.
        /// </summary>
        internal static string Dimensions {
            get {
                return ResourceManager.GetString("Dimensions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrer.
        /// </summary>
        internal static string Enregistrer {
            get {
                // Each class keeps its own copy of common words such as this one. Updating one
                // screen's text leaves the others unchanged.
                return ResourceManager.GetString("Enregistrer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Étiquette.
        /// </summary>
        internal static string Etiquette {
            get {
                return ResourceManager.GetString("Etiquette", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Fournisseur.
        /// </summary>
        internal static string Fournisseur {
            get {
                return ResourceManager.GetString("Fournisseur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Imprimante par défaut.
        /// </summary>
        internal static string ImprimanteDefaut {
            get {
                return ResourceManager.GetString("ImprimanteDefaut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Imprimer.
        /// </summary>
        internal static string Imprimer {
            get {
                return ResourceManager.GetString("Imprimer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Largeur (en cm).
        /// </summary>
        internal static string Largeur {
            get {
                // The unit is part of the text itself. The value this field accepts must agree
                // with the unit the text shows.
                return ResourceManager.GetString("Largeur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste des modèles selon le type de produit, la catégorie du modèle.
        /// </summary>
        internal static string ListeModele {
            get {
                return ResourceManager.GetString("ListeModele", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Longueur (en cm).
        /// </summary>
        internal static string Longueur {
            get {
                return ResourceManager.GetString("Longueur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lot du fournisseur.
        /// </summary>
        internal static string LotTeinture {
            get {
                // The key name and the property name must stay the same as the resx entry. Here
                // they differ in meaning from the displayed text, but the lookup only uses the
                // literal.
                return ResourceManager.GetString("LotTeinture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Marque Privée.
        /// </summary>
        internal static string MarquePrivee {
            get {
                return ResourceManager.GetString("MarquePrivee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Marque privée anglaise.
        /// </summary>
        internal static string MarquePriveeAn {
            get {
                return ResourceManager.GetString("MarquePriveeAn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modèle dispo selon le type de produit, la catégorie du modèle.
        /// </summary>
        internal static string ModeleDispo {
            get {
                return ResourceManager.GetString("ModeleDispo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom modèle.
        /// </summary>
        internal static string NomModele {
            get {
                return ResourceManager.GetString("NomModele", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prod.
        /// </summary>
        internal static string NumProd {
            get {
                return ResourceManager.GetString("NumProd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stock.
        /// </summary>
        internal static string NumStock {
            get {
                return ResourceManager.GetString("NumStock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Priorité.
        /// </summary>
        internal static string Priorite {
            get {
                return ResourceManager.GetString("Priorite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prix au détail.
        /// </summary>
        internal static string PrixDetail {
            get {
                return ResourceManager.GetString("PrixDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Propriété.
        /// </summary>
        internal static string Propriete {
            get {
                return ResourceManager.GetString("Propriete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Propriété à afficher.
        /// </summary>
        internal static string ProprieteAAFF {
            get {
                // A missing key gives null, not an exception, so an absent translation shows up as
                // an empty caption.
                return ResourceManager.GetString("ProprieteAAFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Qté début.
        /// </summary>
        internal static string QuantiteDebut {
            get {
                return ResourceManager.GetString("QuantiteDebut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Qté en main.
        /// </summary>
        internal static string QuantiteEnMain {
            get {
                return ResourceManager.GetString("QuantiteEnMain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unité mesure.
        /// </summary>
        internal static string UniteMesure {
            get {
                return ResourceManager.GetString("UniteMesure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vider l&apos;écran.
        /// </summary>
        internal static string ViderEcran {
            get {
                return ResourceManager.GetString("ViderEcran", resourceCulture);
            }
        }
    }
}
