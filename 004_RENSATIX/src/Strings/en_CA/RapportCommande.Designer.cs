namespace RENSATIX.Strings.en_CA {
    /// <summary>
    ///     Classe de ressource fortement typée, destinée, entre autres, à  la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RapportCommande {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RapportCommande() {
        }
        
        /// <summary>
        ///     Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.RapportCommande", typeof(RapportCommande).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///     Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///     les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        
        internal static string AComm {
            get {
                return ResourceManager.GetString("AComm", resourceCulture);
            }
        }
        
        internal static string AffFourn {
            get {
                return ResourceManager.GetString("AffFourn", resourceCulture);
            }
        }
        
        internal static string AffToutesCommandes {
            get {
                return ResourceManager.GetString("AffToutesCommandes", resourceCulture);
            }
        }
        
        internal static string ARecevoir {
            get {
                return ResourceManager.GetString("ARecevoir", resourceCulture);
            }
        }
        
        internal static string Au {
            get {
                return ResourceManager.GetString("Au", resourceCulture);
            }
        }
        
        internal static string Categorie {
            get {
                return ResourceManager.GetString("Categorie", resourceCulture);
            }
        }
        
        internal static string ChargerRapport {
            get {
                return ResourceManager.GetString("ChargerRapport", resourceCulture);
            }
        }
        
        internal static string Client {
            get {
                return ResourceManager.GetString("Client", resourceCulture);
            }
        }
        
        internal static string Commande {
            get {
                return ResourceManager.GetString("Commande", resourceCulture);
            }
        }
        
        internal static string CommandeParticipePasse {
            get {
                return ResourceManager.GetString("CommandeParticipePasse", resourceCulture);
            }
        }
        
        internal static string Commander {
            get {
                return ResourceManager.GetString("Commander", resourceCulture);
            }
        }
        
        internal static string CommandesNonConfirmes {
            get {
                return ResourceManager.GetString("CommandesNonConfirmes", resourceCulture);
            }
        }
        
        internal static string Commentaire {
            get {
                return ResourceManager.GetString("Commentaire", resourceCulture);
            }
        }
        
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        internal static string DateCommande {
            get {
                return ResourceManager.GetString("DateCommande", resourceCulture);
            }
        }
        
        internal static string DatePrevue {
            get {
                return ResourceManager.GetString("DatePrevue", resourceCulture);
            }
        }
        
        internal static string DateRequise {
            get {
                return ResourceManager.GetString("DateRequise", resourceCulture);
            }
        }
        
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        internal static string Disponible {
            get {
                return ResourceManager.GetString("Disponible", resourceCulture);
            }
        }
        
        internal static string Du {
            get {
                return ResourceManager.GetString("Du", resourceCulture);
            }
        }
        
        internal static string EnComm {
            get {
                return ResourceManager.GetString("EnComm", resourceCulture);
            }
        }
        
        internal static string EnMain {
            get {
                return ResourceManager.GetString("EnMain", resourceCulture);
            }
        }
        
        internal static string Enregistrer {
            get {
                return ResourceManager.GetString("Enregistrer", resourceCulture);
            }
        }
        
        internal static string Exportation {
            get {
                return ResourceManager.GetString("Exportation", resourceCulture);
            }
        }
        
        internal static string Fermer {
            get {
                return ResourceManager.GetString("Fermer", resourceCulture);
            }
        }
        
        internal static string Fournisseur {
            get {
                return ResourceManager.GetString("Fournisseur", resourceCulture);
            }
        }
        
        internal static string FS {
            get {
                return ResourceManager.GetString("FS", resourceCulture);
            }
        }
        
        internal static string Importer {
            get {
                return ResourceManager.GetString("Importer", resourceCulture);
            }
        }
        
        internal static string Imprimer {
            get {
                return ResourceManager.GetString("Imprimer", resourceCulture);
            }
        }
        
        internal static string L {
            get {
                return ResourceManager.GetString("L", resourceCulture);
            }
        }
        
        internal static string Ligne {
            get {
                return ResourceManager.GetString("Ligne", resourceCulture);
            }
        }
        
        internal static string ListeComplete {
            get {
                return ResourceManager.GetString("ListeComplete", resourceCulture);
            }
        }
        
        internal static string Minimum {
            get {
                return ResourceManager.GetString("Minimum", resourceCulture);
            }
        }
        
        internal static string NoCommande {
            get {
                return ResourceManager.GetString("NoCommande", resourceCulture);
            }
        }
        
        internal static string Numero {
            get {
                return ResourceManager.GetString("Numero", resourceCulture);
            }
        }
        
        internal static string Produit {
            get {
                return ResourceManager.GetString("Produit", resourceCulture);
            }
        }
        
        internal static string ProduitEnCommandes {
            get {
                return ResourceManager.GetString("ProduitEnCommandes", resourceCulture);
            }
        }
        
        internal static string ProduitSelectionner {
            get {
                return ResourceManager.GetString("ProduitSelectionner", resourceCulture);
            }
        }
        
        internal static string ProduitsExportes {
            get {
                return ResourceManager.GetString("ProduitsExportes", resourceCulture);
            }
        }
        
        internal static string ProduitStock {
            get {
                return ResourceManager.GetString("ProduitStock", resourceCulture);
            }
        }
        
        internal static string QteMinimales {
            get {
                return ResourceManager.GetString("QteMinimales", resourceCulture);
            }
        }
        
        internal static string Quantite {
            get {
                return ResourceManager.GetString("Quantite", resourceCulture);
            }
        }
        
        internal static string RapportBo {
            get {
                return ResourceManager.GetString("RapportBo", resourceCulture);
            }
        }
        
        internal static string Rapports {
            get {
                return ResourceManager.GetString("Rapports", resourceCulture);
            }
        }
        
        internal static string ReceptionPrevue {
            get {
                return ResourceManager.GetString("ReceptionPrevue", resourceCulture);
            }
        }
        
        internal static string Rechercher {
            get {
                return ResourceManager.GetString("Rechercher", resourceCulture);
            }
        }
        
        internal static string RecPrevue {
            get {
                return ResourceManager.GetString("RecPrevue", resourceCulture);
            }
        }
        
        internal static string Recu {
            get {
                return ResourceManager.GetString("Recu", resourceCulture);
            }
        }
        
        internal static string Recue {
            get {
                return ResourceManager.GetString("Recue", resourceCulture);
            }
        }
        
        internal static string Reference {
            get {
                return ResourceManager.GetString("Reference", resourceCulture);
            }
        }
        
        internal static string RefFourn {
            get {
                return ResourceManager.GetString("RefFourn", resourceCulture);
            }
        }
        
        internal static string Reserve {
            get {
                return ResourceManager.GetString("Reserve", resourceCulture);
            }
        }
        
        internal static string Selectionner {
            get {
                return ResourceManager.GetString("Selectionner", resourceCulture);
            }
        }
        
        internal static string SelonDispo {
            get {
                return ResourceManager.GetString("SelonDispo", resourceCulture);
            }
        }
        
        internal static string SelonEnMain {
            get {
                return ResourceManager.GetString("SelonEnMain", resourceCulture);
            }
        }
        
        internal static string Statut {
            get {
                return ResourceManager.GetString("Statut", resourceCulture);
            }
        }
        
        internal static string Succursale {
            get {
                return ResourceManager.GetString("Succursale", resourceCulture);
            }
        }
        
        internal static string SuccursaleLivrer {
            get {
                return ResourceManager.GetString("SuccursaleLivrer", resourceCulture);
            }
        }
        
        internal static string Succursales {
            get {
                return ResourceManager.GetString("Succursales", resourceCulture);
            }
        }
        
        internal static string UM {
            get {
                return ResourceManager.GetString("UM", resourceCulture);
            }
        }
        
        internal static string Usager {
            get {
                return ResourceManager.GetString("Usager", resourceCulture);
            }
        }
        
        internal static string Vendeur {
            get {
                return ResourceManager.GetString("Vendeur", resourceCulture);
            }
        }
    }
}
