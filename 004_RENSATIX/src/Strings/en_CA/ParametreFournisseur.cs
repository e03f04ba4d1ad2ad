namespace RENSATIX.Strings.en_CA {
    using System;
    
    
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
    internal class ParametreFournisseur {
        
        /// <summary>
        /// Shared by all properties of this class and created on first use.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null until assigned. While null, lookups use the current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ParametreFournisseur() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Two threads reaching this point together may both construct a manager. Both read
                // the same embedded data, and only one reference is kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The embedded resource must exist under exactly this name in the assembly
                    // that holds this type. Otherwise the first GetString throws
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.ParametreFournisseur", typeof(ParametreFournisseur).Assembly);
                    resourceMan = temp;
                }
                // The same cached instance is returned on every later call.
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
                // A null return means no override is set.
                return resourceCulture;
            }
            set {
                // This static override affects every reader of this class on all threads.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Actif.
        /// </summary>
        internal static string Actif {
            get {
                // The key must match the resx entry, and matching is case-sensitive by default. If
                // no culture in the fallback chain has it, the result is null.
                return ResourceManager.GetString("Actif", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse.
        /// </summary>
        internal static string Adresse {
            get {
                return ResourceManager.GetString("Adresse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Catégories.
        /// </summary>
        internal static string Categorie {
            get {
                return ResourceManager.GetString("Categorie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cellulaire.
        /// </summary>
        internal static string Cellulaire {
            get {
                return ResourceManager.GetString("Cellulaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Clé de tri.
        /// </summary>
        internal static string CleTri {
            get {
                return ResourceManager.GetString("CleTri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code postal.
        /// </summary>
        internal static string CodePostal {
            get {
                return ResourceManager.GetString("CodePostal", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Compte achat.
        /// </summary>
        internal static string CompteAchat {
            get {
                return ResourceManager.GetString("CompteAchat", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Cout net.
        /// </summary>
        internal static string CoutNet {
            get {
                return ResourceManager.GetString("CoutNet", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Enregistrer.
        /// </summary>
        internal static string Enregistrer {
            get {
                return ResourceManager.GetString("Enregistrer", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Fournisseurs.
        /// </summary>
        internal static string Fournisseurs {
            get {
                return ResourceManager.GetString("Fournisseurs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupe taxes.
        /// </summary>
        internal static string GroupeTaxes {
            get {
                return ResourceManager.GetString("GroupeTaxes", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Modalité.
        /// </summary>
        internal static string Modalite {
            get {
                return ResourceManager.GetString("Modalite", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Numéro.
        /// </summary>
        internal static string Numero {
            get {
                return ResourceManager.GetString("Numero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pagette.
        /// </summary>
        internal static string Pagette {
            get {
                return ResourceManager.GetString("Pagette", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètre d
        ///importation.
        /// </summary>
        internal static string ParametresImportation {
            get {
                // The stored text can include a line break, so the caption can span two lines.
                return ResourceManager.GetString("ParametresImportation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Payer à.
        /// </summary>
        internal static string PayerA {
            get {
                return ResourceManager.GetString("PayerA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pays.
        /// </summary>
        internal static string Pays {
            get {
                return ResourceManager.GetString("Pays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pers ress.
        /// </summary>
        internal static string PersRess {
            get {
                return ResourceManager.GetString("PersRess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Poste.
        /// </summary>
        internal static string Poste {
            get {
                return ResourceManager.GetString("Poste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Province.
        /// </summary>
        internal static string Province {
            get {
                return ResourceManager.GetString("Province", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Site Web.
        /// </summary>
        internal static string SiteWeb {
            get {
                return ResourceManager.GetString("SiteWeb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tél#1.
        /// </summary>
        internal static string Tel {
            get {
                // The '#' is literal text and is not a format placeholder. Nothing substitutes
                // into it.
                return ResourceManager.GetString("Tel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Télécopieur.
        /// </summary>
        internal static string Telecopieur {
            get {
                return ResourceManager.GetString("Telecopieur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Téléphones.
        /// </summary>
        internal static string Tels {
            get {
                return ResourceManager.GetString("Tels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type.
        /// </summary>
        internal static string Type {
            get {
                // Reads this class's own "Type" entry. Same-named keys in the other classes are
                // separate entries.
                return ResourceManager.GetString("Type", resourceCulture);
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
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ville.
        /// </summary>
        internal static string Ville {
            get {
                return ResourceManager.GetString("Ville", resourceCulture);
            }
        }
    }
}
