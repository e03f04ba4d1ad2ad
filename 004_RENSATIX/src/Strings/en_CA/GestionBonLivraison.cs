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
    internal class GestionBonLivraison {
        
        /// <summary>
        /// Built lazily and shared by all the delivery-slip labels.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// When null, the calling thread's CurrentUICulture picks the resources.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GestionBonLivraison() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Unsynchronized lazy creation. Concurrent first calls may construct duplicates,
                // and the last one is kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // This must match the embedded "GestionBonLivraison" resource, or lookups
                    // throw on first use.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.GestionBonLivraison", typeof(GestionBonLivraison).Assembly);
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
            // Static. Setting it changes the culture of every delivery-slip label across the
            // application.
            set {
                resourceCulture = value;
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
        ///   Recherche une chaîne localisée semblable à Date Livraison.
        /// </summary>
        internal static string DateLivraison {
            get {
                return ResourceManager.GetString("DateLivraison", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Imprimer.
        /// </summary>
        internal static string Imprimer {
            get {
                return ResourceManager.GetString("Imprimer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Instruction Spéciale.
        /// </summary>
        internal static string InstructionSpeciale {
            get {
                return ResourceManager.GetString("InstructionSpeciale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lier Horaire.
        /// </summary>
        internal static string LierHoraire {
            get {
                return ResourceManager.GetString("LierHoraire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Livraison.
        /// </summary>
        internal static string Livraison {
            get {
                return ResourceManager.GetString("Livraison", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Livré à.
        /// </summary>
        internal static string LivreA {
            get {
                return ResourceManager.GetString("LivreA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mode Livraison.
        /// </summary>
        internal static string ModeLivraison {
            get {
                return ResourceManager.GetString("ModeLivraison", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No. Mcx.
        /// </summary>
        internal static string NbreMcx {
            get {
                return ResourceManager.GetString("NbreMcx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Note.
        /// </summary>
        internal static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Préparé.
        /// </summary>
        internal static string Prepare {
            get {
                return ResourceManager.GetString("Prepare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Référence.
        /// </summary>
        internal static string Reference {
            get {
                return ResourceManager.GetString("Reference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Regroupe.
        /// </summary>
        internal static string Regroupe {
            get {
                return ResourceManager.GetString("Regroupe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Temps Prévu.
        /// </summary>
        internal static string TempsReserve {
            get {
                // The key "TempsReserve" is read as is. Its stored text reads "Temps Prévu", so
                // renaming the entry to match that text would break this lookup.
                return ResourceManager.GetString("TempsReserve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion des bons de livraison.
        /// </summary>
        internal static string Titre {
            get {
                return ResourceManager.GetString("Titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Véhicule.
        /// </summary>
        internal static string VehiculeUtilise {
            get {
                // The key is "VehiculeUtilise" even though the text is shorter. The key, not the
                // text, must match the .resx entry.
                return ResourceManager.GetString("VehiculeUtilise", resourceCulture);
            }
        }
    }
}
