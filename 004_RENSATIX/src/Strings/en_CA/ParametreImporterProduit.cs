namespace RENSATIX.Strings.en_CA {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ParametreImporterProduit {
        
        /// <summary>
        /// Shared manager for this class, built lazily.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null means lookups follow CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ParametreImporterProduit() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The lazy initialization is not synchronized. A race only produces a redundant
                // manager.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The embedded resource must carry this exact base name, or the first lookup
                    // throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.ParametreImporterProduit", typeof(ParametreImporterProduit).Assembly);
                    resourceMan = temp;
                }
                // Returns the cached instance on every call after the first.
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
                // A null return means no override.
                return resourceCulture;
            }
            set {
                // This static override applies to every thread and every property here.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Analyse du contenu Exel.
        /// </summary>
        internal static string AnalyseContenuExcel {
            get {
                // Only the key literal matters for the lookup. The property name and displayed
                // text can differ from it freely.
                return ResourceManager.GetString("AnalyseContenuExcel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Associer.
        /// </summary>
        internal static string Associer {
            get {
                return ResourceManager.GetString("Associer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Associer les catégories du fichier.
        /// </summary>
        internal static string AssocierCategoriesFichier {
            get {
                return ResourceManager.GetString("AssocierCategoriesFichier", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Code.
        /// </summary>
        internal static string Code {
            get {
                return ResourceManager.GetString("Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Est pour conversion.
        /// </summary>
        internal static string Conversion {
            get {
                return ResourceManager.GetString("Conversion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cout.
        /// </summary>
        internal static string Cout {
            get {
                return ResourceManager.GetString("Cout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cout net.
        /// </summary>
        internal static string CoutNet {
            get {
                return ResourceManager.GetString("CoutNet", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Détail net.
        /// </summary>
        internal static string DetailNet {
            get {
                return ResourceManager.GetString("DetailNet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreurs détectées.
        /// </summary>
        internal static string ErreursDetectees {
            get {
                return ResourceManager.GetString("ErreursDetectees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Esc cout.
        /// </summary>
        internal static string EscCout {
            get {
                return ResourceManager.GetString("EscCout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Esc. par défaut.
        /// </summary>
        internal static string EscompteParDefaut {
            get {
                return ResourceManager.GetString("EscompteParDefaut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Esc suppl. cout.
        /// </summary>
        internal static string EscSuppCout {
            get {
                return ResourceManager.GetString("EscSuppCout", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Fichier en cours d&apos;importation.
        /// </summary>
        internal static string FichierEnCours {
            get {
                return ResourceManager.GetString("FichierEnCours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Forcer la catégorie du fichier.
        /// </summary>
        internal static string ForcerCategorie {
            get {
                return ResourceManager.GetString("ForcerCategorie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Forcer l&apos;unité de mesure du fichier.
        /// </summary>
        internal static string ForcerUniteMesure {
            get {
                return ResourceManager.GetString("ForcerUniteMesure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gabarit Excel.
        /// </summary>
        internal static string GabaritExcel {
            get {
                return ResourceManager.GetString("GabaritExcel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importer les produits dont le code existe déjà.
        /// </summary>
        internal static string ImporterDoublons {
            get {
                // A missing translation returns null, so the control bound to this text shows an
                // empty caption instead of failing.
                return ResourceManager.GetString("ImporterDoublons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importer des produits.
        /// </summary>
        internal static string ImporterProduitTitre {
            get {
                return ResourceManager.GetString("ImporterProduitTitre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impression des étiquettes.
        /// </summary>
        internal static string ImpressionEtiquettes {
            get {
                return ResourceManager.GetString("ImpressionEtiquettes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Imprimante.
        /// </summary>
        internal static string Imprimante {
            get {
                return ResourceManager.GetString("Imprimante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Traitement du fichier Excel.
        /// </summary>
        internal static string LExcel {
            get {
                return ResourceManager.GetString("LExcel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Marge supplémentaire par défaut.
        /// </summary>
        internal static string MargeSuppParDefaut {
            get {
                return ResourceManager.GetString("MargeSuppParDefaut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Marge suppl. prix.
        /// </summary>
        internal static string MargeSuppPrix {
            get {
                return ResourceManager.GetString("MargeSuppPrix", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Nbre d&apos;unité/contenant.
        /// </summary>
        internal static string NbreUniteContenant {
            get {
                return ResourceManager.GetString("NbreUniteContenant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non.
        /// </summary>
        internal static string Non {
            get {
                // These are display words only. Code that compares cell values against them would
                // depend on the active language.
                return ResourceManager.GetString("Non", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Oui.
        /// </summary>
        internal static string Oui {
            get {
                return ResourceManager.GetString("Oui", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour ce fournisseur.
        /// </summary>
        internal static string PourFournisseur {
            get {
                return ResourceManager.GetString("PourFournisseur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prendre les catégories du fichier.
        /// </summary>
        internal static string PrendreCategoriesFichier {
            get {
                return ResourceManager.GetString("PrendreCategoriesFichier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prendre l&apos;unité de mesure de l&apos;inventaire.
        /// </summary>
        internal static string PrendreUMInventaire {
            get {
                return ResourceManager.GetString("PrendreUMInventaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prendre les unités de mesure du fichier.
        /// </summary>
        internal static string PrendreUnitesMesure {
            get {
                return ResourceManager.GetString("PrendreUnitesMesure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prix.
        /// </summary>
        internal static string Prix {
            get {
                return ResourceManager.GetString("Prix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Récupération du fichier Excel.
        /// </summary>
        internal static string RecuperationFichier {
            get {
                return ResourceManager.GetString("RecuperationFichier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Statut.
        /// </summary>
        internal static string Statut {
            get {
                return ResourceManager.GetString("Statut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à UM.
        /// </summary>
        internal static string UM {
            get {
                return ResourceManager.GetString("UM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à UM par défaut.
        /// </summary>
        internal static string UMParDefaut {
            get {
                return ResourceManager.GetString("UMParDefaut", resourceCulture);
            }
        }
    }
}
