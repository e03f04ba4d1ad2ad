#pragma warning disable 1591

namespace RENSATIX.Strings.en_CA {
    using System;
    
    
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class transaction {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal transaction() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.transaction", typeof(transaction).Assembly);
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
        
        internal static string AjouterGroupe {
            get {
                return ResourceManager.GetString("AjouterGroupe", resourceCulture);
            }
        }
        
        internal static string AjusterMorceau {
            get {
                return ResourceManager.GetString("AjusterMorceau", resourceCulture);
            }
        }
        
        internal static string Annuler {
            get {
                return ResourceManager.GetString("Annuler", resourceCulture);
            }
        }
        
        internal static string AnnulerPaiement {
            get {
                return ResourceManager.GetString("AnnulerPaiement", resourceCulture);
            }
        }
        
        internal static string AnnulerTransac {
            get {
                return ResourceManager.GetString("AnnulerTransac", resourceCulture);
            }
        }
        
        internal static string APayerApresEsc {
            get {
                return ResourceManager.GetString("APayerApresEsc", resourceCulture);
            }
        }
        
        internal static string AppliquerTermePaiement {
            get {
                return ResourceManager.GetString("AppliquerTermePaiement", resourceCulture);
            }
        }
        
        internal static string ARemettre {
            get {
                return ResourceManager.GetString("ARemettre", resourceCulture);
            }
        }
        
        internal static string AService {
            get {
                return ResourceManager.GetString("AService", resourceCulture);
            }
        }
        
        internal static string ChangerPrix {
            get {
                return ResourceManager.GetString("ChangerPrix", resourceCulture);
            }
        }
        
        internal static string Client {
            get {
                return ResourceManager.GetString("Client", resourceCulture);
            }
        }
        
        internal static string Comm {
            get {
                return ResourceManager.GetString("Comm", resourceCulture);
            }
        }
        
        internal static string CommandeClient {
            get {
                return ResourceManager.GetString("CommandeClient", resourceCulture);
            }
        }
        
        internal static string Commander {
            get {
                return ResourceManager.GetString("Commander", resourceCulture);
            }
        }
        
        internal static string Commentaire {
            get {
                return ResourceManager.GetString("Commentaire", resourceCulture);
            }
        }
        
        internal static string Contenant {
            get {
                return ResourceManager.GetString("Contenant", resourceCulture);
            }
        }
        
        internal static string CopierSoum {
            get {
                return ResourceManager.GetString("CopierSoum", resourceCulture);
            }
        }
        
        internal static string Courriel {
            get {
                return ResourceManager.GetString("Courriel", resourceCulture);
            }
        }
        
        internal static string Cout {
            get {
                return ResourceManager.GetString("Cout", resourceCulture);
            }
        }
        
        internal static string CoutOri {
            get {
                return ResourceManager.GetString("CoutOri", resourceCulture);
            }
        }
        
        internal static string Credit {
            get {
                return ResourceManager.GetString("Credit", resourceCulture);
            }
        }
        
        internal static string CreerModifier {
            get {
                return ResourceManager.GetString("CreerModifier", resourceCulture);
            }
        }
        
        internal static string CreerSoum {
            get {
                return ResourceManager.GetString("CreerSoum", resourceCulture);
            }
        }
        
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        internal static string DateFacture {
            get {
                return ResourceManager.GetString("DateFacture", resourceCulture);
            }
        }
        
        internal static string DateLiv {
            get {
                return ResourceManager.GetString("DateLiv", resourceCulture);
            }
        }
        
        internal static string DatePrev {
            get {
                return ResourceManager.GetString("DatePrev", resourceCulture);
            }
        }
        
        internal static string DateReq {
            get {
                return ResourceManager.GetString("DateReq", resourceCulture);
            }
        }
        
        internal static string DateTransfert {
            get {
                return ResourceManager.GetString("DateTransfert", resourceCulture);
            }
        }
        
        internal static string Deplacer {
            get {
                return ResourceManager.GetString("Deplacer", resourceCulture);
            }
        }
        
        internal static string DeplacerLigne {
            get {
                return ResourceManager.GetString("DeplacerLigne", resourceCulture);
            }
        }
        
        internal static string Depot {
            get {
                return ResourceManager.GetString("Depot", resourceCulture);
            }
        }
        
        internal static string DerniereRef {
            get {
                return ResourceManager.GetString("DerniereRef", resourceCulture);
            }
        }
        
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        internal static string Detail {
            get {
                return ResourceManager.GetString("Detail", resourceCulture);
            }
        }
        
        internal static string Disp {
            get {
                return ResourceManager.GetString("Disp", resourceCulture);
            }
        }
        
        internal static string DiviserLigne {
            get {
                return ResourceManager.GetString("DiviserLigne", resourceCulture);
            }
        }
        
        internal static string Encaisser {
            get {
                return ResourceManager.GetString("Encaisser", resourceCulture);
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
        
        internal static string Entete {
            get {
                return ResourceManager.GetString("Entete", resourceCulture);
            }
        }
        
        internal static string EquipeVente {
            get {
                return ResourceManager.GetString("EquipeVente", resourceCulture);
            }
        }
        
        internal static string Esc {
            get {
                return ResourceManager.GetString("Esc", resourceCulture);
            }
        }
        
        internal static string Escompte {
            get {
                return ResourceManager.GetString("Escompte", resourceCulture);
            }
        }
        
        internal static string ExemptionTPS {
            get {
                return ResourceManager.GetString("ExemptionTPS", resourceCulture);
            }
        }
        
        internal static string ExemptionTVP {
            get {
                return ResourceManager.GetString("ExemptionTVP", resourceCulture);
            }
        }
        
        internal static string ExpediePar {
            get {
                return ResourceManager.GetString("ExpediePar", resourceCulture);
            }
        }
        
        internal static string Facture {
            get {
                return ResourceManager.GetString("Facture", resourceCulture);
            }
        }
        
        internal static string Facturation {
            get {
                return ResourceManager.GetString("Facturation", resourceCulture);
            }
        }
        
        internal static string Facturer {
            get {
                return ResourceManager.GetString("Facturer", resourceCulture);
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
        
        internal static string Groupe {
            get {
                return ResourceManager.GetString("Groupe", resourceCulture);
            }
        }
        
        internal static string Imprimer {
            get {
                return ResourceManager.GetString("Imprimer", resourceCulture);
            }
        }
        
        internal static string InclureIns {
            get {
                return ResourceManager.GetString("InclureIns", resourceCulture);
            }
        }
        
        internal static string Installation {
            get {
                return ResourceManager.GetString("Installation", resourceCulture);
            }
        }
        
        internal static string Inventaire {
            get {
                return ResourceManager.GetString("Inventaire", resourceCulture);
            }
        }
        
        internal static string L {
            get {
                return ResourceManager.GetString("L", resourceCulture);
            }
        }
        
        internal static string Largeur {
            get {
                return ResourceManager.GetString("Largeur", resourceCulture);
            }
        }
        
        internal static string LigneVide {
            get {
                return ResourceManager.GetString("LigneVide", resourceCulture);
            }
        }
        
        internal static string ListeAssignation {
            get {
                return ResourceManager.GetString("ListeAssignation", resourceCulture);
            }
        }
        
        internal static string ListePrix {
            get {
                return ResourceManager.GetString("ListePrix", resourceCulture);
            }
        }
        
        internal static string LivreA {
            get {
                return ResourceManager.GetString("LivreA", resourceCulture);
            }
        }
        
        internal static string Livrer {
            get {
                return ResourceManager.GetString("Livrer", resourceCulture);
            }
        }
        
        internal static string Localisation {
            get {
                return ResourceManager.GetString("Localisation", resourceCulture);
            }
        }
        
        internal static string Longueur {
            get {
                return ResourceManager.GetString("Longueur", resourceCulture);
            }
        }
        
        internal static string LotTeinture {
            get {
                return ResourceManager.GetString("LotTeinture", resourceCulture);
            }
        }
        
        internal static string MargeProfit {
            get {
                return ResourceManager.GetString("MargeProfit", resourceCulture);
            }
        }
        
        internal static string Materiaux {
            get {
                return ResourceManager.GetString("Materiaux", resourceCulture);
            }
        }
        
        internal static string MaximiserGrille {
            get {
                return ResourceManager.GetString("MaximiserGrille", resourceCulture);
            }
        }
        
        internal static string Mesurer {
            get {
                return ResourceManager.GetString("Mesurer", resourceCulture);
            }
        }
        
        internal static string MinimiserGrille {
            get {
                return ResourceManager.GetString("MinimiserGrille", resourceCulture);
            }
        }
        
        internal static string Mod {
            get {
                return ResourceManager.GetString("Mod", resourceCulture);
            }
        }
        
        internal static string ModalitePaie {
            get {
                return ResourceManager.GetString("ModalitePaie", resourceCulture);
            }
        }
        
        internal static string ModePaiement {
            get {
                return ResourceManager.GetString("ModePaiement", resourceCulture);
            }
        }
        
        internal static string ModePmt {
            get {
                return ResourceManager.GetString("ModePmt", resourceCulture);
            }
        }
        
        internal static string ModifiePar {
            get {
                return ResourceManager.GetString("ModifiePar", resourceCulture);
            }
        }
        
        internal static string Modifier {
            get {
                return ResourceManager.GetString("Modifier", resourceCulture);
            }
        }
        
        internal static string ModifierGroupe {
            get {
                return ResourceManager.GetString("ModifierGroupe", resourceCulture);
            }
        }
        
        internal static string ModifierTexte {
            get {
                return ResourceManager.GetString("ModifierTexte", resourceCulture);
            }
        }
        
        internal static string Montant {
            get {
                return ResourceManager.GetString("Montant", resourceCulture);
            }
        }
        
        internal static string MorceauBoite {
            get {
                return ResourceManager.GetString("MorceauBoite", resourceCulture);
            }
        }
        
        internal static string NbrUnites {
            get {
                return ResourceManager.GetString("NbrUnites", resourceCulture);
            }
        }
        
        internal static string NoComm {
            get {
                return ResourceManager.GetString("NoComm", resourceCulture);
            }
        }
        
        internal static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        internal static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }
        
        internal static string NouvelleAss {
            get {
                return ResourceManager.GetString("NouvelleAss", resourceCulture);
            }
        }
        
        internal static string Numero {
            get {
                return ResourceManager.GetString("Numero", resourceCulture);
            }
        }
        
        internal static string OperationSpeciale {
            get {
                return ResourceManager.GetString("OperationSpeciale", resourceCulture);
            }
        }
        
        internal static string Original {
            get {
                return ResourceManager.GetString("Original", resourceCulture);
            }
        }
        
        internal static string PaiementTotal {
            get {
                return ResourceManager.GetString("PaiementTotal", resourceCulture);
            }
        }
        
        internal static string PasInclureIns {
            get {
                return ResourceManager.GetString("PasInclureIns", resourceCulture);
            }
        }
        
        internal static string Paye {
            get {
                return ResourceManager.GetString("Paye", resourceCulture);
            }
        }
        
        internal static string PieceJointe {
            get {
                return ResourceManager.GetString("PieceJointe", resourceCulture);
            }
        }
        
        internal static string Pieces {
            get {
                return ResourceManager.GetString("Pieces", resourceCulture);
            }
        }
        
        internal static string PiedCarre {
            get {
                return ResourceManager.GetString("PiedCarre", resourceCulture);
            }
        }
        
        internal static string Poste {
            get {
                return ResourceManager.GetString("Poste", resourceCulture);
            }
        }
        
        internal static string Prix {
            get {
                return ResourceManager.GetString("Prix", resourceCulture);
            }
        }
        
        internal static string PrixMod {
            get {
                return ResourceManager.GetString("PrixMod", resourceCulture);
            }
        }
        
        internal static string PrixOri {
            get {
                return ResourceManager.GetString("PrixOri", resourceCulture);
            }
        }
        
        internal static string PrixUnite {
            get {
                return ResourceManager.GetString("PrixUnite", resourceCulture);
            }
        }
        
        internal static string Produit {
            get {
                return ResourceManager.GetString("Produit", resourceCulture);
            }
        }
        
        internal static string Profit {
            get {
                return ResourceManager.GetString("Profit", resourceCulture);
            }
        }
        
        internal static string Profitabilite {
            get {
                return ResourceManager.GetString("Profitabilite", resourceCulture);
            }
        }
        
        internal static string ProfitBrut {
            get {
                return ResourceManager.GetString("ProfitBrut", resourceCulture);
            }
        }
        
        internal static string Projet {
            get {
                return ResourceManager.GetString("Projet", resourceCulture);
            }
        }
        
        internal static string QteDispo {
            get {
                return ResourceManager.GetString("QteDispo", resourceCulture);
            }
        }
        
        internal static string QteExp {
            get {
                return ResourceManager.GetString("QteExp", resourceCulture);
            }
        }
        
        internal static string QteRes {
            get {
                return ResourceManager.GetString("QteRes", resourceCulture);
            }
        }
        
        internal static string QteVendue {
            get {
                return ResourceManager.GetString("QteVendue", resourceCulture);
            }
        }
        
        internal static string Quantite {
            get {
                return ResourceManager.GetString("Quantite", resourceCulture);
            }
        }
        
        internal static string Rafraichir {
            get {
                return ResourceManager.GetString("Rafraichir", resourceCulture);
            }
        }
        
        internal static string RafraichirGrille {
            get {
                return ResourceManager.GetString("RafraichirGrille", resourceCulture);
            }
        }
        
        internal static string Rappel {
            get {
                return ResourceManager.GetString("Rappel", resourceCulture);
            }
        }
        
        internal static string RecalculerTaxes {
            get {
                return ResourceManager.GetString("RecalculerTaxes", resourceCulture);
            }
        }
        
        internal static string Recherche {
            get {
                return ResourceManager.GetString("Recherche", resourceCulture);
            }
        }
        
        internal static string Reference {
            get {
                return ResourceManager.GetString("Reference", resourceCulture);
            }
        }
        
        internal static string Res {
            get {
                return ResourceManager.GetString("Res", resourceCulture);
            }
        }
        
        internal static string RetenueContrac {
            get {
                return ResourceManager.GetString("RetenueContrac", resourceCulture);
            }
        }
        
        internal static string RetourMarchandise {
            get {
                return ResourceManager.GetString("RetourMarchandise", resourceCulture);
            }
        }
        
        internal static string RetrograderBv {
            get {
                return ResourceManager.GetString("RetrograderBv", resourceCulture);
            }
        }
        
        internal static string S {
            get {
                return ResourceManager.GetString("S", resourceCulture);
            }
        }
        
        internal static string Solde {
            get {
                return ResourceManager.GetString("Solde", resourceCulture);
            }
        }
        
        internal static string Soumission {
            get {
                return ResourceManager.GetString("Soumission", resourceCulture);
            }
        }
        
        internal static string SoumissionBv {
            get {
                return ResourceManager.GetString("SoumissionBv", resourceCulture);
            }
        }
        
        internal static string SoumMultiple {
            get {
                return ResourceManager.GetString("SoumMultiple", resourceCulture);
            }
        }
        
        internal static string SousTotal {
            get {
                return ResourceManager.GetString("SousTotal", resourceCulture);
            }
        }
        
        internal static string Statut {
            get {
                return ResourceManager.GetString("Statut", resourceCulture);
            }
        }
        
        internal static string Stock {
            get {
                return ResourceManager.GetString("Stock", resourceCulture);
            }
        }
        
        internal static string SuccSelec {
            get {
                return ResourceManager.GetString("SuccSelec", resourceCulture);
            }
        }
        
        internal static string Succursale {
            get {
                return ResourceManager.GetString("Succursale", resourceCulture);
            }
        }
        
        internal static string Tel {
            get {
                return ResourceManager.GetString("Tel", resourceCulture);
            }
        }
        
        internal static string Titre {
            get {
                return ResourceManager.GetString("Titre", resourceCulture);
            }
        }
        
        internal static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        internal static string TotalAPayer {
            get {
                return ResourceManager.GetString("TotalAPayer", resourceCulture);
            }
        }
        
        internal static string TotalCout {
            get {
                return ResourceManager.GetString("TotalCout", resourceCulture);
            }
        }
        
        internal static string TotalMod {
            get {
                return ResourceManager.GetString("TotalMod", resourceCulture);
            }
        }
        
        internal static string TotalOri {
            get {
                return ResourceManager.GetString("TotalOri", resourceCulture);
            }
        }
        
        internal static string TPS {
            get {
                return ResourceManager.GetString("TPS", resourceCulture);
            }
        }
        
        internal static string TransactionTitre {
            get {
                return ResourceManager.GetString("TransactionTitre", resourceCulture);
            }
        }
        
        internal static string Transfert {
            get {
                return ResourceManager.GetString("Transfert", resourceCulture);
            }
        }
        
        internal static string Transport {
            get {
                return ResourceManager.GetString("Transport", resourceCulture);
            }
        }
        
        internal static string TVP {
            get {
                return ResourceManager.GetString("TVP", resourceCulture);
            }
        }
        
        internal static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        internal static string TypeVente {
            get {
                return ResourceManager.GetString("TypeVente", resourceCulture);
            }
        }
        
        internal static string UM {
            get {
                return ResourceManager.GetString("UM", resourceCulture);
            }
        }
        
        internal static string VendBoite {
            get {
                return ResourceManager.GetString("VendBoite", resourceCulture);
            }
        }
        
        internal static string Vendeur {
            get {
                return ResourceManager.GetString("Vendeur", resourceCulture);
            }
        }
        
        internal static string Vider {
            get {
                return ResourceManager.GetString("Vider", resourceCulture);
            }
        }
        
        internal static string ViderEcran {
            get {
                return ResourceManager.GetString("ViderEcran", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
