namespace RENSATIX.Strings.en_CA {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Reception {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.Reception", typeof(Reception).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ARecevoir {
            get { return ResourceManager.GetString("ARecevoir", resourceCulture); }
        }

        internal static string AnnulerQte {
            get { return ResourceManager.GetString("AnnulerQte", resourceCulture); }
        }

        internal static string BonCommande {
            get { return ResourceManager.GetString("BonCommande", resourceCulture); }
        }

        internal static string Code {
            get { return ResourceManager.GetString("Code", resourceCulture); }
        }

        internal static string Commentaire {
            get { return ResourceManager.GetString("Commentaire", resourceCulture); }
        }

        internal static string Cout {
            get { return ResourceManager.GetString("Cout", resourceCulture); }
        }

        internal static string Date {
            get { return ResourceManager.GetString("Date", resourceCulture); }
        }

        internal static string Description {
            get { return ResourceManager.GetString("Description", resourceCulture); }
        }

        internal static string Etiquette {
            get { return ResourceManager.GetString("Etiquette", resourceCulture); }
        }

        internal static string Fournisseur {
            get { return ResourceManager.GetString("Fournisseur", resourceCulture); }
        }

        internal static string InfoProduit {
            get { return ResourceManager.GetString("InfoProduit", resourceCulture); }
        }

        internal static string Inventaire {
            get { return ResourceManager.GetString("Inventaire", resourceCulture); }
        }

        internal static string Largeur {
            get { return ResourceManager.GetString("Largeur", resourceCulture); }
        }

        internal static string LieuCommande {
            get { return ResourceManager.GetString("LieuCommande", resourceCulture); }
        }

        internal static string Ligne {
            get { return ResourceManager.GetString("Ligne", resourceCulture); }
        }

        internal static string Localisation {
            get { return ResourceManager.GetString("Localisation", resourceCulture); }
        }

        internal static string Longueur {
            get { return ResourceManager.GetString("Longueur", resourceCulture); }
        }

        internal static string LotTeinture {
            get { return ResourceManager.GetString("LotTeinture", resourceCulture); }
        }

        internal static string NbreUnite {
            get { return ResourceManager.GetString("NbreUnite", resourceCulture); }
        }

        internal static string NoStock {
            get { return ResourceManager.GetString("NoStock", resourceCulture); }
        }

        internal static string NoTransfert {
            get { return ResourceManager.GetString("NoTransfert", resourceCulture); }
        }

        internal static string Prepose {
            get { return ResourceManager.GetString("Prepose", resourceCulture); }
        }

        internal static string PrixSugg {
            get { return ResourceManager.GetString("PrixSugg", resourceCulture); }
        }

        internal static string ProduitStock {
            get { return ResourceManager.GetString("ProduitStock", resourceCulture); }
        }

        internal static string ProvTransport {
            get { return ResourceManager.GetString("ProvTransport", resourceCulture); }
        }

        internal static string QteComm {
            get { return ResourceManager.GetString("QteComm", resourceCulture); }
        }

        internal static string QtePlace {
            get { return ResourceManager.GetString("QtePlace", resourceCulture); }
        }

        internal static string QtePlacer {
            get { return ResourceManager.GetString("QtePlacer", resourceCulture); }
        }

        internal static string QteRecue {
            get { return ResourceManager.GetString("QteRecue", resourceCulture); }
        }

        internal static string ReceptionFinale {
            get { return ResourceManager.GetString("ReceptionFinale", resourceCulture); }
        }

        internal static string ReceptionMarchandise {
            get { return ResourceManager.GetString("ReceptionMarchandise", resourceCulture); }
        }

        internal static string Reference {
            get { return ResourceManager.GetString("Reference", resourceCulture); }
        }

        internal static string SuccursaleRecu {
            get { return ResourceManager.GetString("SuccursaleRecu", resourceCulture); }
        }

        internal static string TotalRecu {
            get { return ResourceManager.GetString("TotalRecu", resourceCulture); }
        }

        internal static string UniteMesure {
            get { return ResourceManager.GetString("UniteMesure", resourceCulture); }
        }

        internal static string Usager {
            get { return ResourceManager.GetString("Usager", resourceCulture); }
        }

        internal static string Vendeur {
            get { return ResourceManager.GetString("Vendeur", resourceCulture); }
        }
    }
}
