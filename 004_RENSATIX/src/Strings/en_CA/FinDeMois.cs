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
    internal class FinDeMois {
        
        /// <summary>
        /// Created lazily and reused for all month-end labels.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Left null, lookups use the current thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FinDeMois() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // This lazy creation is not thread-synchronized. A duplicate instance under a race
                // is harmless.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // This must match the embedded "FinDeMois" resource. A mismatch throws
                    // MissingManifestResourceException on first use.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.FinDeMois", typeof(FinDeMois).Assembly);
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
            // Process-wide. A change here applies to all later month-end lookups on any thread.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bloquer Facturation.
        /// </summary>
        internal static string BloquerFacturation {
            get {
                return ResourceManager.GetString("BloquerFacturation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Débloquer Facture.
        /// </summary>
        internal static string DebloquerFacture {
            get {
                return ResourceManager.GetString("DebloquerFacture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à et les factures inférieures.
        /// </summary>
        internal static string EtLesFacturesInferieures {
            get {
                // This text is a sentence fragment meant to follow other text, so its wording
                // depends on the label placed before it.
                return ResourceManager.GetString("EtLesFacturesInferieures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à et les paiements inférieurs.
        /// </summary>
        internal static string EtLesPaiementsInferieurs {
            get {
                return ResourceManager.GetString("EtLesPaiementsInferieurs", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Journal des ventes.
        /// </summary>
        internal static string JournalVentes {
            get {
                return ResourceManager.GetString("JournalVentes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste Factures.
        /// </summary>
        internal static string ListeFactures {
            get {
                return ResourceManager.GetString("ListeFactures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste des paiements.
        /// </summary>
        internal static string ListePaiements {
            get {
                return ResourceManager.GetString("ListePaiements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour suiv. jusqu&apos;au.
        /// </summary>
        internal static string MiseAJourFactures {
            get {
                // The label ends in "until", so it is expected to sit before a date control.
                return ResourceManager.GetString("MiseAJourFactures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour suiv. pmt jusqu&apos;au.
        /// </summary>
        internal static string MiseAJourPaiements {
            get {
                return ResourceManager.GetString("MiseAJourPaiements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour suiv. trans. jusqu&apos;au.
        /// </summary>
        internal static string MiseAJourTransactions {
            get {
                return ResourceManager.GetString("MiseAJourTransactions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mois.
        /// </summary>
        internal static string Mois {
            get {
                return ResourceManager.GetString("Mois", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rapport d&apos;évaluation des clients.
        /// </summary>
        internal static string RapportEvaluation {
            get {
                return ResourceManager.GetString("RapportEvaluation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Succursales.
        /// </summary>
        internal static string Succursales {
            get {
                return ResourceManager.GetString("Succursales", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fin de mois.
        /// </summary>
        internal static string Titre {
            get {
                // The key is the generic "Titre". It is separate from the same key in other
                // classes because each class reads its own resource file.
                return ResourceManager.GetString("Titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous paiements saisis.
        /// </summary>
        internal static string TousPaiementsSaisis {
            get {
                return ResourceManager.GetString("TousPaiementsSaisis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toutes les factures saisies.
        /// </summary>
        internal static string TouteFacturesSaisies {
            get {
                return ResourceManager.GetString("TouteFacturesSaisies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vérif. suiv. des prix jusqu&apos;au.
        /// </summary>
        internal static string VerifDatesFacture {
            get {
                return ResourceManager.GetString("VerifDatesFacture", resourceCulture);
            }
        }
    }
}
