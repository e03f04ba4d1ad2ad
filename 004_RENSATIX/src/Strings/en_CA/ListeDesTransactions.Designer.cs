namespace RENSATIX.Strings.en_CA {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ListeDesTransactions {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.ListeDesTransactions", typeof(ListeDesTransactions).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Au {
            get { return ResourceManager.GetString("Au", resourceCulture); }
        }

        internal static string BonVente {
            get { return ResourceManager.GetString("BonVente", resourceCulture); }
        }

        internal static string Client {
            get { return ResourceManager.GetString("Client", resourceCulture); }
        }

        internal static string DateTransac {
            get { return ResourceManager.GetString("DateTransac", resourceCulture); }
        }

        internal static string Du {
            get { return ResourceManager.GetString("Du", resourceCulture); }
        }

        internal static string Facture {
            get { return ResourceManager.GetString("Facture", resourceCulture); }
        }

        internal static string FactureNonTrans {
            get { return ResourceManager.GetString("FactureNonTrans", resourceCulture); }
        }

        internal static string Fermer {
            get { return ResourceManager.GetString("Fermer", resourceCulture); }
        }

        internal static string ImprimerListe {
            get { return ResourceManager.GetString("ImprimerListe", resourceCulture); }
        }

        internal static string ImprimerTransac {
            get { return ResourceManager.GetString("ImprimerTransac", resourceCulture); }
        }

        internal static string InlcureBVFacture {
            get { return ResourceManager.GetString("InlcureBVFacture", resourceCulture); }
        }

        internal static string ListeTransaction {
            get { return ResourceManager.GetString("ListeTransaction", resourceCulture); }
        }

        internal static string Rechercher {
            get { return ResourceManager.GetString("Rechercher", resourceCulture); }
        }

        internal static string Ref {
            get { return ResourceManager.GetString("Ref", resourceCulture); }
        }

        internal static string Soumission {
            get { return ResourceManager.GetString("Soumission", resourceCulture); }
        }

        internal static string Total {
            get { return ResourceManager.GetString("Total", resourceCulture); }
        }

        internal static string ToutesTransac {
            get { return ResourceManager.GetString("ToutesTransac", resourceCulture); }
        }

        internal static string Type {
            get { return ResourceManager.GetString("Type", resourceCulture); }
        }

        internal static string Vendeur {
            get { return ResourceManager.GetString("Vendeur", resourceCulture); }
        }

        internal static string ViderEcran {
            get { return ResourceManager.GetString("ViderEcran", resourceCulture); }
        }
    }
}
