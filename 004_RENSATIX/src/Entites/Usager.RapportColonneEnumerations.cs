/*
 * Names the columns and search criteria used by reports and screens as enums nested in
 * Usager.RapportColonne, and turns each value into a French or English heading by reading
 * RENSATIX.Langue.IsAnglais() on every call. For the profitability report, a second method gives
 * each column a relative width weight. For the inventory report, ApplySummary says which columns
 * carry a total line and GetSummary computes that total by summing a list of
 * frmRechercheInv3Impression.IMP rows, so the two switches must name the same columns. Nothing is
 * stored between calls; every result depends only on the argument and the current language.
 * Usager.Redirection also gets private fields for two user ids, a date range and a status.
 */
using Microsoft.IdentityModel.Tokens;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Policy;
using System.ServiceModel.Configuration;
using System.Windows.Forms;
using static RENSATIX.Entites.Usager;
using static RENSATIX.Entites.Usager.RapportColonne;


namespace RENSATIX.Entites
{
    public partial class Usager
    {
        // ***************************** Sous Classes ********************************** \\

        #region public enum Champ
        public partial class RapportColonne
        {
            /// <summary>
            /// The members have no explicit values, so they are numbered 0 to 7 in the order they
            /// are declared. Inserting a member in the middle shifts the number of every member
            /// after it. ListeInventaire below avoids this by fixing its numbers explicitly.
            /// </summary>
            public enum RechercheInventaire
            {
                /// <summary>
                /// categorie is 0, so default(RechercheInventaire) and an uninitialised field of
                /// this type both read as categorie.
                /// </summary>
                categorie,
                prix,
                /// <summary>
                /// Its heading spells out the unit of measure in full. ListeInventaire keeps the
                /// unit code and the unit name as two separate columns.
                /// </summary>
                um,
                collection,
                style,
                couleur,
                dimension,
                emplacement,
            }

            /// <summary>
            /// Returns the search-criterion heading in the current language. Langue.IsAnglais() is
            /// read on every call, so a language change shows up the next time headings are built.
            /// Nothing is cached.
            /// </summary>
            public static string RechercheInventaireToString(RechercheInventaire type)
            {
                // Each case returns at once, so the order of the cases does not matter. The
                // language is checked only inside the chosen case, which lets the cases with one
                // shared word skip the check.
                switch (type)
                {
                    case RechercheInventaire.categorie: return RENSATIX.Langue.IsAnglais() ? "Category" : "Catégorie";
                    // The same word in both languages, so there is no language check.
                    case RechercheInventaire.collection: return "Collection";
                    case RechercheInventaire.couleur: return RENSATIX.Langue.IsAnglais() ? "Color" : "Couleur";
                    case RechercheInventaire.dimension: return "Dimension";
                    case RechercheInventaire.emplacement: return RENSATIX.Langue.IsAnglais() ? "Showroom location" : "Emplacement sur le plancher";
                    // This criterion is headed as the retail price. The cost and price columns of
                    // ListeInventaire (coutUnitaire, prixUnitaire, prix1 to prix3, pdsf) each have
                    // their own headings and are not tied to this value.
                    case RechercheInventaire.prix: return RENSATIX.Langue.IsAnglais() ? "Retail price" : "Prix de détail";
                    case RechercheInventaire.style: return "Style";
                    case RechercheInventaire.um: return RENSATIX.Langue.IsAnglais() ? "Unit of measure" : "Unité de mesure";
                    // A value outside the enum gives an empty heading rather than an exception.
                    default: return String.Empty;
                }
            }

            /// <summary>Ce nom est dans les fichiers Layout du rapport</summary>
            public enum ListeInventaire
            {
                /// <summary>
                /// Every member has an explicit number from 0 to 82 with no gaps, 83 in all, so
                /// reordering the lines does not renumber anything; a new member would take 83. The
                /// member names are the text that Enum.ToString() produces, so renaming one changes
                /// that text. ListeInventaireToString, ApplySummary and GetSummary all switch on
                /// these members, so each of them must be checked when a member is added or
                /// renamed.
                /// </summary>
                numeroProduit=0,
                numeroProduitFournisseur=1,
                numeroStock=2,
                /// <summary>
                /// The fr and an pairs (descriptionfr/descriptionan, marquePriveefr/marquePriveean)
                /// are separate columns, one for each language, each with its own heading. They are
                /// not a single column whose content changes with the language.
                /// </summary>
                descriptionfr=3,
                descriptionan = 4,
                marquePriveefr=5,
                marquePriveean=6,
                /// <summary>
                /// codeUM and UM are two columns, the unit code and the unit name, with the
                /// headings "Unit of Measure Code" and "Unit of Measure". codeCategorie/categorie
                /// and numeroFournisseur/fournisseur are split the same way.
                /// </summary>
                codeUM=7,
                UM=8,
                codeCategorie=9,
                categorie=10,
                numeroFournisseur=11,
                fournisseur=12,
                url=13,
                /// <summary>
                /// Its heading reads UPC in English and CUP in French, each followed by the bar
                /// code wording.
                /// </summary>
                cup=14,
                couleur=15,
                collection=16,
                style=17,
                longueur=18,
                largeur=19,
                emballage=20,
                nbreUniteParEmballage=21,
                totalParEmballage=22,
                nbreBoiteParPalette=23,
                controleQuantiteVendue=24,
                seVendEnUnLot=25,
                prixGeler=26,
                lotTeinture=27,
                etiquette=28,
                derniereCommande=29,
                derniereReception=30,
                priseInventaire=31,
                seVendEnLigne=32,
                actif=33,
                /// <summary>
                /// The cost columns come in unit/total pairs: coutUnitaire/coutTotal,
                /// coutMoyen/coutMoyenTotal and coutPlusProvision/coutPlusProvisionTotal. Only the
                /// total of each pair is listed in ApplySummary and summed in GetSummary.
                /// </summary>
                coutUnitaire=34,
                coutTotal=35,
                coutMoyen=36,
                coutMoyenTotal=37,
                provisionTransportUnitaire=38,
                coutPlusProvision=39,
                coutPlusProvisionTotal=40,
                surchargeAchat=41,
                /// <summary>
                /// prixUnitaire and prixTotal follow the same unit/total pattern. Only prixTotal
                /// gets a total line. prixUnitaireLiquidation is a separate per-unit column and is
                /// not summed.
                /// </summary>
                prixUnitaire=42,
                prixUnitaireLiquidation=43,
                prixTotal=44,
                profitPotentiel=45,
                /// <summary>
                /// prix1 to prix3 are three separate price columns, headed "Price 1" to "Price 3"
                /// or "Prix 1" to "Prix 3".
                /// </summary>
                prix1=46,
                prix2=47,
                prix3=48,
                coutPromotion=49,
                prixPromotion=50,
                debutPromotion=51,
                finPromotion=52,
                finPromotionCoutant=53,
                localisation=54,
                /// <summary>
                /// All six qte columns, from qteEnMain here through qteVendue, are listed in
                /// ApplySummary as columns with a total line.
                /// </summary>
                qteEnMain=55,
                qteEnReserve=56,
                qteEnCommande=57,
                qteDisponible=58,
                qteNonExpedie=59,
                qteVendue=60,
                retire=61,
                discontinue=62,
                dateeffective=63,
                produitSolvaria=64,
                epaisseur=65,
                poids=66,
                /// <summary>
                /// poids_um and facteur_multiple_procede keep underscores in their names. Because
                /// the names are the layout text, they must be used exactly as written.
                /// </summary>
                poids_um=67,
                emplacementPlancher=68,
                typeVente=69,
                paysOrigine=70,
                fabricant=71,
                importateur=72,
                /// <summary>
                /// pdsf and codehs keep abbreviated names. Their headings give the matching
                /// abbreviation in each language: MSRP/PDSF and HS Code/Code SH.
                /// </summary>
                pdsf=73,
                codehs=74,
                couvrance=75,
                facteur_multiple_procede=76,
                essence=77,
                grade=78,
                modele=79,
                surface=80,
                attache=81,
                etat=82,
            }

            /// <summary>
            /// Returns the inventory report heading for a column in the current language. It covers
            /// every ListeInventaire member. A member added without a case here gets an empty
            /// heading.
            /// </summary>
            public static string ListeInventaireToString(ListeInventaire type)
            {
                // Each of the 83 members has exactly one case. IsAnglais() is evaluated once per
                // call, inside the chosen case. For collection, style, url, grade and surface both
                // branches return the same text, so their result does not change with the language
                // even though the check still runs.
                switch (type)
                {
                    case ListeInventaire.actif: return RENSATIX.Langue.IsAnglais() ? "Active" : "Actif";
                    case ListeInventaire.categorie: return RENSATIX.Langue.IsAnglais() ? "Category" : "Catégorie";
                    case ListeInventaire.codeCategorie: return RENSATIX.Langue.IsAnglais() ? "Category Code" : "Code catégorie";
                    case ListeInventaire.codeUM: return RENSATIX.Langue.IsAnglais() ? "Unit of Measure Code" : "Code unité de mesure";
                    case ListeInventaire.collection: return RENSATIX.Langue.IsAnglais() ? "Collection" : "Collection";
                    case ListeInventaire.controleQuantiteVendue: return RENSATIX.Langue.IsAnglais() ? "Control of the Quantity Sold" : "Contrôle de la quantité vendue";
                    case ListeInventaire.couleur: return RENSATIX.Langue.IsAnglais() ? "Color" : "Couleur";
                    case ListeInventaire.coutMoyen: return RENSATIX.Langue.IsAnglais() ? "Average Cost" : "Coût moyen";
                    case ListeInventaire.coutMoyenTotal: return RENSATIX.Langue.IsAnglais() ? "Total Average Cost" : "Coût moyen total";
                    case ListeInventaire.coutPromotion: return RENSATIX.Langue.IsAnglais() ? "Promotion Cost" : "Coût promotion";
                    case ListeInventaire.coutTotal: return RENSATIX.Langue.IsAnglais() ? "Total Cost" : "Coût total";
                    case ListeInventaire.coutUnitaire: return RENSATIX.Langue.IsAnglais() ? "Unit Cost" : "Coût unitaire";
                    case ListeInventaire.cup: return RENSATIX.Langue.IsAnglais() ? "UPC / Bar code " : "CUP / Code barre";
                    case ListeInventaire.debutPromotion: return RENSATIX.Langue.IsAnglais() ? "Promotion Start" : "Début promotion";
                    case ListeInventaire.derniereCommande: return RENSATIX.Langue.IsAnglais() ? "Last Order" : "Dernière commande";
                    case ListeInventaire.derniereReception: return RENSATIX.Langue.IsAnglais() ? "Last Reception" : "Dernière réception";
                    case ListeInventaire.descriptionan: return RENSATIX.Langue.IsAnglais() ? "Product English Description" : "Description anglaise produit";
                    case ListeInventaire.descriptionfr: return RENSATIX.Langue.IsAnglais() ? "Product French Description" : "Description française produit";
                    case ListeInventaire.emballage: return RENSATIX.Langue.IsAnglais() ? "Packaging" : "Emballage";
                    case ListeInventaire.etiquette: return RENSATIX.Langue.IsAnglais() ? "Label" : "Étiquette";
                    case ListeInventaire.finPromotion: return RENSATIX.Langue.IsAnglais() ? "Promotion End" : "Fin promotion";
                    case ListeInventaire.finPromotionCoutant: return RENSATIX.Langue.IsAnglais() ? "Cost Promotion End" : "Fin promotion coûtant";
                    case ListeInventaire.fournisseur: return RENSATIX.Langue.IsAnglais() ? "Supplier" : "Fournisseur";
                    case ListeInventaire.largeur: return RENSATIX.Langue.IsAnglais() ? "Width" : "Largeur";
                    case ListeInventaire.localisation: return RENSATIX.Langue.IsAnglais() ? "Location" : "Localisation";
                    case ListeInventaire.longueur: return RENSATIX.Langue.IsAnglais() ? "Length" : "Longueur";
                    case ListeInventaire.lotTeinture: return RENSATIX.Langue.IsAnglais() ? "Dye Lot" : "Lot de teinture";
                    case ListeInventaire.marquePriveean: return RENSATIX.Langue.IsAnglais() ? "English Private Brand" : "Marque privée anglaise";
                    case ListeInventaire.marquePriveefr: return RENSATIX.Langue.IsAnglais() ? "French Private Brand" : "Marque privée française";
                    case ListeInventaire.nbreBoiteParPalette: return RENSATIX.Langue.IsAnglais() ? "Number of box / pallet" : "Nbre de boîte / palette";
                    case ListeInventaire.nbreUniteParEmballage: return RENSATIX.Langue.IsAnglais() ? "Number of Units / Packaging" : "Nbre d'unité / emballage";
                    case ListeInventaire.numeroFournisseur: return RENSATIX.Langue.IsAnglais() ? "Supplier Number" : "Numéro fournisseur";
                    // numeroProduit, numeroProduitFournisseur and numeroStock are three different
                    // identifier columns, each with its own heading.
                    case ListeInventaire.numeroProduit: return RENSATIX.Langue.IsAnglais() ? "Product Number" : "Numéro produit";
                    // The heading names this column after an accounting product, even though the
                    // member is named numeroProduitFournisseur. The heading text is what users
                    // see.
                    case ListeInventaire.numeroProduitFournisseur: return RENSATIX.Langue.IsAnglais() ? "Acomba Product Number" : "Numéro produit Acomba";
                    case ListeInventaire.numeroStock: return RENSATIX.Langue.IsAnglais() ? "Stock Number" : "Numéro stock";
                    case ListeInventaire.priseInventaire: return RENSATIX.Langue.IsAnglais() ? "Last Inventory Audit" : "Dernière prise inventaire";
                    case ListeInventaire.prix1: return RENSATIX.Langue.IsAnglais() ? "Price 1" : "Prix 1";
                    case ListeInventaire.prix2: return RENSATIX.Langue.IsAnglais() ? "Price 2" : "Prix 2";
                    case ListeInventaire.prix3: return RENSATIX.Langue.IsAnglais() ? "Price 3" : "Prix 3";
                    case ListeInventaire.prixGeler: return RENSATIX.Langue.IsAnglais() ? "Locked Price" : "Prix gelé";
                    case ListeInventaire.prixPromotion: return RENSATIX.Langue.IsAnglais() ? "Promotion Price" : "Prix promotion";
                    case ListeInventaire.prixTotal: return RENSATIX.Langue.IsAnglais() ? "Total Price" : "Prix total";
                    case ListeInventaire.prixUnitaire: return RENSATIX.Langue.IsAnglais() ? "Unit Price" : "Prix unitaire";
                    case ListeInventaire.prixUnitaireLiquidation: return RENSATIX.Langue.IsAnglais() ? "Liquidation Unit Price" : "Prix unitaire liquidation";
                    case ListeInventaire.profitPotentiel: return RENSATIX.Langue.IsAnglais() ? "Potential Profit" : "Profit potentiel";
                    case ListeInventaire.provisionTransportUnitaire: return RENSATIX.Langue.IsAnglais() ? "Unit Transport Provision" : "Provision transport unitaire";
                    case ListeInventaire.qteDisponible: return RENSATIX.Langue.IsAnglais() ? "Available Quantity" : "Quantité disponible";
                    case ListeInventaire.qteEnCommande: return RENSATIX.Langue.IsAnglais() ? "On Order Quantity" : "Quantité en commande";
                    case ListeInventaire.qteEnMain: return RENSATIX.Langue.IsAnglais() ? "On Hand Quantity" : "Quantité en main";
                    case ListeInventaire.qteEnReserve: return RENSATIX.Langue.IsAnglais() ? "Reserved Quantity" : "Quantité en réserve";
                    case ListeInventaire.qteNonExpedie: return RENSATIX.Langue.IsAnglais() ? "Not Shipped Quantity" : "Quantité non expédiée";
                    case ListeInventaire.seVendEnLigne: return RENSATIX.Langue.IsAnglais() ? "Sold Online" : "Se vend en ligne";
                    case ListeInventaire.seVendEnUnLot: return RENSATIX.Langue.IsAnglais() ? "Sold in one lot" : "Se vend en un lot";
                    case ListeInventaire.style: return RENSATIX.Langue.IsAnglais() ? "Style" : "Style";
                    case ListeInventaire.surchargeAchat: return RENSATIX.Langue.IsAnglais() ? "Surcharge on Purchase" : "Surcharge à l'achat";
                    case ListeInventaire.totalParEmballage: return RENSATIX.Langue.IsAnglais() ? "Total / Packaging" : "Total / Emballage";
                    case ListeInventaire.UM: return RENSATIX.Langue.IsAnglais() ? "Unit of Measure" : "Unité de mesure";
                    case ListeInventaire.url: return RENSATIX.Langue.IsAnglais() ? "URL" : "URL";
                    // retire and discontinue are flag columns kept apart from actif, and each has
                    // its own heading.
                    case ListeInventaire.retire: return RENSATIX.Langue.IsAnglais() ? "Widthdrawn" : "Retiré";
                    case ListeInventaire.discontinue: return RENSATIX.Langue.IsAnglais() ? "Discontinued" : "Discontinué";
                    // dateeffective is written all in lower case, unlike most members, and must be
                    // used as written.
                    case ListeInventaire.dateeffective: return RENSATIX.Langue.IsAnglais() ? "Effective date" : "Date effective";
                    case ListeInventaire.produitSolvaria: return RENSATIX.Langue.IsAnglais() ? "Product updated by the banner" : "Produit mis à jour par la bannière ";
                    case ListeInventaire.coutPlusProvision: return RENSATIX.Langue.IsAnglais() ? "Unit Cost + Provision" : "Coût + Provision unitaire";
                    case ListeInventaire.coutPlusProvisionTotal: return RENSATIX.Langue.IsAnglais() ? "Total Cost + Provision" : "Coût + Povision total";
                    case ListeInventaire.epaisseur: return RENSATIX.Langue.IsAnglais() ? "Thickness" : "Épaisseur";
                    case ListeInventaire.poids: return RENSATIX.Langue.IsAnglais() ? "Weight" : "Poids";
                    case ListeInventaire.poids_um: return RENSATIX.Langue.IsAnglais() ? "Unit of measure of weight" : "Unité mesure du poids";
                    case ListeInventaire.qteVendue: return RENSATIX.Langue.IsAnglais() ? "Sold Quantity" : "Quantité vendue";
                    // Uses the same text as RechercheInventaire.emplacement, so the search screen
                    // and the list report name this field the same way.
                    case ListeInventaire.emplacementPlancher: return RENSATIX.Langue.IsAnglais() ? "Showroom location" : "Emplacement sur le plancher";
                    case ListeInventaire.typeVente: return RENSATIX.Langue.IsAnglais() ? "Type of sale" : "Type de vente";
                    case ListeInventaire.paysOrigine: return RENSATIX.Langue.IsAnglais() ? "Country of origin" : "Pays d'origine";
                    case ListeInventaire.fabricant: return RENSATIX.Langue.IsAnglais() ? "Manufacturer" : "Fabricant";
                    case ListeInventaire.importateur: return RENSATIX.Langue.IsAnglais() ? "Manufacturer agent or importer" : "Importateur ou agent";
                    case ListeInventaire.pdsf: return RENSATIX.Langue.IsAnglais() ? "MSRP" : "PDSF";
                    case ListeInventaire.codehs: return RENSATIX.Langue.IsAnglais() ? "HS Code" : "Code SH";
                    case ListeInventaire.couvrance: return RENSATIX.Langue.IsAnglais() ? "Coverage" : "Couvrance";
                    case ListeInventaire.facteur_multiple_procede: return RENSATIX.Langue.IsAnglais() ? "Process factor" : "Facteur procédé";
                    case ListeInventaire.essence: return RENSATIX.Langue.IsAnglais() ? "Species" : "Essence";
                    case ListeInventaire.grade: return RENSATIX.Langue.IsAnglais() ? "Grade" : "Grade";
                    case ListeInventaire.modele: return RENSATIX.Langue.IsAnglais() ? "Model" : "Modèle";
                    case ListeInventaire.surface: return RENSATIX.Langue.IsAnglais() ? "Surface" : "Surface";
                    case ListeInventaire.attache: return RENSATIX.Langue.IsAnglais() ? "Fastener" : "Attache";
                    case ListeInventaire.etat: return RENSATIX.Langue.IsAnglais() ? "State" : "État";
                    // An unknown value gives an empty heading instead of throwing.
                    default: return String.Empty;
                }
            }

            /// <summary>
            /// The columns of the profitability report. The widths for these come from
            /// GetProportionLargeurColumnProfitabilite, and the headings from
            /// ProfitabiliteToString.
            /// </summary>
            public enum Profitabilite
            {
                /// <summary>
                /// The members take implicit values 0 to 19 in the order declared, 20 in all, so
                /// ligne is 0 and is the default value. Apart from ligne and description, the other
                /// 18 are numeric columns that share the 0.2 width weight in
                /// GetProportionLargeurColumnProfitabilite.
                /// </summary>
                ligne,
                description,
                quantite,
                coutUnitaire,
                provision,
                coutTotal,
                /// <summary>
                /// The three labour columns installationOctroye, installationOctroyeEngage and
                /// installationOctroyePaye are headed granted, engaged and paid labour. Only the
                /// first sits among the price columns; the other two come last in the enum.
                /// </summary>
                installationOctroye,
                prixDeVente,
                escompte,
                /// <summary>
                /// Each Modifie column has an original counterpart with its own heading:
                /// prixDeVente/prixDeVenteModifie, prixTotalActuel/prixTotalModifie and
                /// majorationOriginale/majorationModifie.
                /// </summary>
                prixDeVenteModifie,
                prixTotalActuel,
                profit,
                prixTotalModifie,
                majorationOriginale,
                majorationModifie,
                profitBrute,
                /// <summary>
                /// coutBudgetSoumission and variationCoutBudget are headed budget cost and budget
                /// cost variation. Both take the same numeric width as the other amount columns.
                /// </summary>
                coutBudgetSoumission,
                variationCoutBudget,
                installationOctroyeEngage,
                installationOctroyePaye,
            }

            /// <summary>
            /// Returns the profitability column heading in the current language. Values outside the
            /// enum give an empty string.
            /// </summary>
            public static string ProfitabiliteToString(Profitabilite col)
            {
                // Every one of the 20 members has a case. The empty-string default is reached only
                // by an integer cast outside 0 to 19, for example (Profitabilite)20.
                switch (col)
                {
                    case Profitabilite.coutBudgetSoumission: return RENSATIX.Langue.IsAnglais() ? "Budget cost quotation" : "Coût budget soumission";
                    case Profitabilite.coutTotal: return RENSATIX.Langue.IsAnglais() ? "Total cost" : "Coût total";
                    case Profitabilite.coutUnitaire: return RENSATIX.Langue.IsAnglais() ? "Unit cost" : "Coût unitaire";
                    // Description, like Profit further down, is the same word in both languages.
                    // The language check still runs but does not change the result.
                    case Profitabilite.description: return RENSATIX.Langue.IsAnglais() ? "Description" : "Description";
                    case Profitabilite.escompte: return RENSATIX.Langue.IsAnglais() ? "Discount" : "Escompte";
                    case Profitabilite.installationOctroye: return RENSATIX.Langue.IsAnglais() ? "Granted labor" : "Main d'oeuvre octroyée";
                    case Profitabilite.installationOctroyeEngage: return RENSATIX.Langue.IsAnglais() ? "Engaged labor" : "Main d'oeuvre engagée";
                    case Profitabilite.installationOctroyePaye: return RENSATIX.Langue.IsAnglais() ? "Paid labor" : "Main d'oeuvre payée";
                    case Profitabilite.ligne: return RENSATIX.Langue.IsAnglais() ? "Line" : "Ligne";
                    case Profitabilite.majorationModifie: return RENSATIX.Langue.IsAnglais() ? "Edited markup" : "Majoration modifiée";
                    case Profitabilite.majorationOriginale: return RENSATIX.Langue.IsAnglais() ? "Original markup" : "Majoration originale";
                    case Profitabilite.prixDeVente: return RENSATIX.Langue.IsAnglais() ? "Selling price" : "Prix de vente";
                    case Profitabilite.prixDeVenteModifie: return RENSATIX.Langue.IsAnglais() ? "Edited selling price" : "Prix de vente modifié";
                    case Profitabilite.prixTotalActuel: return RENSATIX.Langue.IsAnglais() ? "Actual total price" : "Prix total actuel";
                    case Profitabilite.prixTotalModifie: return RENSATIX.Langue.IsAnglais() ? "Edited total price" : "Prix total modifié";
                    // The heading says the amount is per unit, which separates it from the cost
                    // totals.
                    case Profitabilite.provision: return RENSATIX.Langue.IsAnglais() ? "Provisioned unit transport" : "Transport provisionné unitaire";
                    case Profitabilite.quantite: return RENSATIX.Langue.IsAnglais() ? "Quantity" : "Quantité";
                    case Profitabilite.variationCoutBudget: return RENSATIX.Langue.IsAnglais() ? "Budget cost variation" : "Variation coût budget";
                    case Profitabilite.profit: return RENSATIX.Langue.IsAnglais() ? "Profit" : "Profit";
                    case Profitabilite.profitBrute: return RENSATIX.Langue.IsAnglais() ? "Gross profit" : "Profit brut";
                    default: return String.Empty;
                }
            }


            /// <summary>
            /// The columns of the transaction list report. Their headings come from
            /// ListeDesTransactionsToString.
            /// </summary>
            public enum ListeDesTransactions
            {
                /// <summary>
                /// The members take implicit values 0 to 11 in the order declared, so reference is
                /// 0 and is the default value. Moving a member changes its number.
                /// </summary>
                reference,
                client,
                dateTransac,
                dateRequise,
                sousTotal,
                totalPayer,
                vendeur,
                expedierACommentaire,
                typeTransac,
                courriel,
                numeroClient,
                telephone,
            }
            /// <summary>
            /// Returns the transaction list heading in the current language. Values outside the
            /// enum give an empty string.
            /// </summary>
            public static string ListeDesTransactionsToString(ListeDesTransactions type)
            {
                // All 12 members have a case. The cases are in a different order from the enum,
                // which has no effect because each one returns at once.
                switch (type)
                {
                    case ListeDesTransactions.client: return RENSATIX.Langue.IsAnglais() ? "Customer" : "Client";
                    case ListeDesTransactions.dateRequise: return RENSATIX.Langue.IsAnglais() ? "Required date" : "Date requise";
                    case ListeDesTransactions.dateTransac: return RENSATIX.Langue.IsAnglais() ? "Transaction date" : "Date transaction";
                    // expedierACommentaire is a single column whose heading names two things:
                    // where the order was delivered, and a comment.
                    case ListeDesTransactions.expedierACommentaire: return RENSATIX.Langue.IsAnglais() ? "Delivered to / Comment" : "Expédié à / Commentaire";
                    case ListeDesTransactions.reference: return RENSATIX.Langue.IsAnglais() ? "Reference" : "Référence";
                    case ListeDesTransactions.sousTotal: return RENSATIX.Langue.IsAnglais() ? "Subtotal" : "Sous-total";
                    case ListeDesTransactions.totalPayer: return RENSATIX.Langue.IsAnglais() ? "Total paid" : "Total payé";
                    case ListeDesTransactions.typeTransac: return RENSATIX.Langue.IsAnglais() ? "Transaction type" : "Type transaction";
                    case ListeDesTransactions.vendeur: return RENSATIX.Langue.IsAnglais() ? "Salesperson" : "Vendeur";
                    case ListeDesTransactions.courriel: return RENSATIX.Langue.IsAnglais() ? "Email" : "Courriel";
                    case ListeDesTransactions.numeroClient: return RENSATIX.Langue.IsAnglais() ? "Customer number" : "Numéro client";
                    case ListeDesTransactions.telephone: return RENSATIX.Langue.IsAnglais() ? "Phone" : "Téléphone";
                    default: return String.Empty;
                }
            }
            /// <summary>
            /// No heading method for these values appears in this file.
            /// </summary>
            public enum ListeFactureClient
            {
                /// <summary>
                /// The members take implicit values 0 to 4, with type as 0. reference, client and
                /// vendeur share names with ListeDesTransactions, but the numbers differ: reference
                /// is 1 here and 0 there. A value of one enum cannot stand for the other without a
                /// cast that keeps the number and not the name.
                /// </summary>
                type,
                reference,
                client,
                vendeur,
                commandeClient,
            }

            /// <summary>
            /// Gives a column's width as a relative weight, not as a fixed size. With every
            /// Profitabilite column shown, the weights add up to 18 × 0.2 + 0.7 + 0.1 = 4.4.
            /// Description then gets 0.7 / 4.4, about 16% of the width, which is 3.5 times a
            /// numeric column. Ligne gets half a numeric column.
            /// </summary>
            public static decimal GetProportionLargeurColumnProfitabilite(Profitabilite col)
            {
                // Weights are decimals read as shares, so dropping columns enlarges the rest. For
                // example, with only ligne, description, quantite and prixDeVente shown, the sum
                // is 0.1 + 0.7 + 0.2 + 0.2 = 1.2. Description then takes 0.7 / 1.2, about 58%,
                // each numeric column about 17%, and ligne about 8%.
                switch (col)
                {
                    // The 18 numeric members share one return by falling through the stacked case
                    // labels. Adding a member to this list has the same result as leaving it to
                    // the default.
                    case Profitabilite.quantite:
                    case Profitabilite.coutUnitaire:
                    case Profitabilite.provision:
                    case Profitabilite.coutTotal:
                    case Profitabilite.installationOctroye:
                    case Profitabilite.prixDeVente:
                    case Profitabilite.escompte:
                    case Profitabilite.prixDeVenteModifie:
                    case Profitabilite.prixTotalActuel:
                    case Profitabilite.profit:
                    case Profitabilite.prixTotalModifie:
                    case Profitabilite.majorationOriginale:
                    case Profitabilite.majorationModifie:
                    case Profitabilite.profitBrute:
                    case Profitabilite.coutBudgetSoumission:
                    case Profitabilite.variationCoutBudget:
                    case Profitabilite.installationOctroyeEngage:
                    case Profitabilite.installationOctroyePaye:

                        // All amount, quantity and percentage columns share one width, so their
                        // figures line up at the same size.
                        return 0.2M;
                    case Profitabilite.description:
                        // The M suffix makes these decimal literals, so sums of weights such as 18
                        // × 0.2M = 3.6 are exact, with no binary rounding.
                        return 0.7M;
                    case Profitabilite.ligne:
                        return 0.1M;
                    // A column added to Profitabilite without a case here still gets the
                    // numeric-column weight.
                    default:return 0.2M;
                }
            }

            /// <summary>
            /// Says whether an inventory report column gets a total line under it. It should stay
            /// in step with GetSummary, since GetSummary is what supplies the value shown. A column
            /// listed here but not handled there comes out as 0.
            /// </summary>
            public static bool ApplySummary(ListeInventaire type)
            {
                // The switch has no default. Any member not listed leaves the switch and reaches
                // the return false below, and so does an integer cast outside the enum.
                switch(type)
                {
                    // Money totals: the three cost totals, the price total and potential profit.
                    // Per-unit columns such as coutUnitaire, coutMoyen or prixUnitaire are not
                    // listed, so they get no total line.
                    case ListeInventaire.coutTotal:
                    case ListeInventaire.coutMoyenTotal:
                    case ListeInventaire.coutPlusProvisionTotal:
                    case ListeInventaire.prixTotal:
                    case ListeInventaire.profitPotentiel:
                    // Quantity columns: all six qte members of ListeInventaire.
                    case ListeInventaire.qteEnMain:
                    case ListeInventaire.qteEnReserve:
                    case ListeInventaire.qteEnCommande:
                    case ListeInventaire.qteDisponible:
                    case ListeInventaire.qteNonExpedie:
                    case ListeInventaire.qteVendue:
                        return true; 
                }
                // Reached by the other 72 of the 83 members.
                return false;
            }

            /// <summary>
            /// Adds up one inventory column over the rows being printed, for the total shown under
            /// that column. Only the total, quantity and profit columns listed here are summed; any
            /// other column returns 0. An empty list also gives 0, because Sum over no items is 0.
            /// idSuccursale is not read here, so the total always covers every row passed in,
            /// whatever branch is given.
            /// </summary>
            public static decimal GetSummary(List<frmRechercheInv3Impression.IMP> lst,ListeInventaire type, int? idSuccursale)
            {    
                // Each summing case runs Enumerable.Sum over lst once. A null lst throws
                // ArgumentNullException in those cases, while the default case returns 0 without
                // reading lst. For example, three rows with QteEnMain of 5, 3 and 0 give 8 for
                // qteEnMain.
                switch (type)
                {
                    // Each case sums the matching property of IMP. The enum member and the
                    // property must name the same figure, or the total will not match its column.
                    case ListeInventaire.coutMoyenTotal: return lst.Sum(s => s.CoutMoyenTotal);
                    // Each total column sums its own total property, such as
                    // CoutPlusProvisionTotal. The matching per-unit values are never multiplied
                    // here.
                    case ListeInventaire.coutPlusProvisionTotal: return lst.Sum(s => s.CoutPlusProvisionTotal);
                    case ListeInventaire.coutTotal: return lst.Sum(s => s.CoutTotal);
                    case ListeInventaire.prixTotal: return lst.Sum(s => s.PrixTotal);
                    case ListeInventaire.profitPotentiel: return lst.Sum(s => s.ProfitPotentiel);
                    case ListeInventaire.qteDisponible: return lst.Sum(s => s.QteDisponible);
                    case ListeInventaire.qteEnCommande: return lst.Sum(s => s.QteEnCommande);
                    case ListeInventaire.qteEnMain: return lst.Sum(s => s.QteEnMain);
                    case ListeInventaire.qteEnReserve: return lst.Sum(s => s.QteEnReserve);
                    // The property spelling differs from the enum member (QteNonExpedier against
                    // qteNonExpedie). Keep this pairing if either one is renamed.
                    case ListeInventaire.qteNonExpedie: return lst.Sum(s => s.QteNonExpedier);
                    // This also covers qteVendue: ApplySummary marks it for a total, but the value
                    // shown will be 0 because it has no case here.
                    default: return 0;
                }
            }

        }
        public partial class Redirection
        {
            /// <summary>
            /// Read-only from outside. The id can be changed only inside Redirection.
            /// </summary>
            public int IdUsagerARediriger => idUsagerARediriger;

            /// <summary>
            /// This field backs IdUsagerARediriger. As an int field it holds 0 until Redirection
            /// assigns it.
            /// </summary>
            private int idUsagerARediriger;
            /// <summary>
            /// A second user id, stored as its own field next to idUsagerARediriger. Like that
            /// field, it holds 0 until assigned.
            /// </summary>
            private int idUsagerDesRedirections;
            /// <summary>
            /// du and au hold the start and end of the redirection period.
            /// </summary>
            private DateTime du;
            /// <summary>
            /// du and au are DateTime fields, so both hold DateTime.MinValue until they are
            /// assigned.
            /// </summary>
            private DateTime au;
            /// <summary>
            /// The state of the redirection, using Redirection's own Statut type.
            /// </summary>
            private Redirection.Statut statut;
        }

        #endregion
    }
}
