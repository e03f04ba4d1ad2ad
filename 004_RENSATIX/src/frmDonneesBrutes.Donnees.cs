using WELMEVEX;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.Windows.Forms;
using static RENSATIX.frmDonneesBrutes.Donnees;

namespace RENSATIX
{
    public partial class frmDonneesBrutes : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Describes one raw-data type that staff can browse: which type is selected and which
        /// filters the screen applies to it. The constructor picks the filters once, so assigning
        /// DonneesEnCours later does not refresh FiltreUtilise, and both must be set together to
        /// stay consistent.
        /// </summary>
        public partial class Donnees
        {
            public Donnees(EnumDonnees donnees)
            {
                DonneesEnCours = donnees;

                // Every EnumDonnees value has a case here, so the default branch is reached only
                // by a value added to the enum without a case. That leaves FiltreUtilise null
                // rather than empty, and callers that loop over it would then fail. Add a case for
                // each new data type.
                switch (donnees)
                {
                    case EnumDonnees.appeldeservice:
                        // The order of filters in each array is kept exactly as listed and varies
                        // between types. Filters are compared by value, not position, so only code
                        // that relies on that order would see a reordering.
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.usager,
                            Filtre.client,
                            Filtre.periode,
                            Filtre.fournisseur
                        };
                        break;

                    case EnumDonnees.balancecaisse:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.succursale,
                            Filtre.usager,
                            Filtre.periode,
                        };
                        break;

                    case EnumDonnees.client:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.client
                        };
                        break;

                    case EnumDonnees.commande:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.succursale,
                            Filtre.usager,
                            Filtre.fournisseur,
                            Filtre.periode,
                            Filtre.categorie,
                            Filtre.produit
                        };
                        break;

                    case EnumDonnees.commandefs:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.periode
                        };
                        break;
                    // Samples and sample deposits share one filter set. Any change here applies to
                    // both types.
                    case EnumDonnees.echantillon:
                    case EnumDonnees.depotechantillon:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.client, 
                            Filtre.succursale,
                            Filtre.usager,
                            Filtre.periode
                        };
                        break;
                    case EnumDonnees.equipe:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.usager,
                        };
                        break;
                    case EnumDonnees.facture:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.succursale,
                            Filtre.client,
                            Filtre.usager,
                            Filtre.typevente,
                            Filtre.categorie,
                            Filtre.produit,
                            Filtre.periode
                        };
                        break;

                    case EnumDonnees.fournisseur:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.fournisseur
                        };
                        break;

                    // Service providers take no filter at all. The array is empty rather than
                    // null, so callers can loop over it without a null check.
                    case EnumDonnees.fournisseurservice:
                        FiltreUtilise = new Filtre[]
                        {
                        };
                        break;

                    case EnumDonnees.horaire:
                        FiltreUtilise = new Filtre[]
                         {
                                Filtre.succursale,
                                Filtre.usager,
                                Filtre.client,
                                Filtre.periode,
                         };
                        break;

                    case EnumDonnees.inventaire:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.succursale,
                            Filtre.fournisseur,
                            Filtre.produit,
                            Filtre.categorie,                            
                        };
                        break;

                    case EnumDonnees.livraison:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.periode,
                            Filtre.usager,
                            Filtre.client,
                            Filtre.succursale,
                            Filtre.produit,
                            Filtre.categorie,
                        };
                        break;

                    case EnumDonnees.localisation:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.succursale,
                        };
                        break;

                    case EnumDonnees.mesure:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.produit,
                            Filtre.categorie
                        };
                        break;

                    case EnumDonnees.minmax:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.categorie,
                            Filtre.fournisseur,
                            Filtre.produit,
                            Filtre.succursale
                        };
                        break;

                    case EnumDonnees.paiement:
                        FiltreUtilise = new Filtre[]
                        {
                                Filtre.client,
                                Filtre.succursale,
                                Filtre.usager,
                                Filtre.periode,
                        };
                        break;

                    case EnumDonnees.payablefournisseur:
                        FiltreUtilise = new Filtre[]
                         {
                                Filtre.fournisseur,
                                Filtre.periode,
                                Filtre.produit,
                                Filtre.categorie,
                         };
                        break;

                    case EnumDonnees.payablefs:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.periode
                        };
                        break;

                    case EnumDonnees.produit:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.categorie,
                            Filtre.produit,
                            Filtre.fournisseur
                        };
                        break;

                    case EnumDonnees.provisiontransport:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.fournisseur,
                        };
                        break;

                    case EnumDonnees.rabaisclient:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.client
                        };
                        break;

                    case EnumDonnees.receptionCommande:
                        FiltreUtilise = new Filtre[]
                        {
                                Filtre.fournisseur,
                                Filtre.produit,
                                Filtre.succursale,
                                Filtre.categorie,
                                Filtre.periode
                        };
                        break;

                    case EnumDonnees.receptiontransfert:
                        FiltreUtilise = new Filtre[]
                        {
                                Filtre.produit,
                                Filtre.categorie,
                                Filtre.succursale,
                                Filtre.periode,
                        };
                        break;

                    case EnumDonnees.requisition:
                        FiltreUtilise = new Filtre[]
                        {
                                Filtre.usager,
                                Filtre.periode,
                                Filtre.fournisseur,
                                Filtre.produit,
                                Filtre.categorie
                        };
                        break;

                    case EnumDonnees.routage:
                        FiltreUtilise = new Filtre[]
                        {
                                Filtre.periode,
                        };
                        break;
                    case EnumDonnees.transaction:
                        FiltreUtilise = new Filtre[]
                        {
                                Filtre.succursale,
                                Filtre.typevente,
                                Filtre.usager,
                                Filtre.periode,
                                Filtre.client,
                                Filtre.categorie,
                                Filtre.produit
                        };
                        break;

                    case EnumDonnees.transfert:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.succursale,
                            Filtre.usager,
                            Filtre.periode,
                            Filtre.produit,
                            Filtre.categorie
                        };
                        break;

                    case EnumDonnees.usager:
                        FiltreUtilise = new Filtre[]
                        {
                            Filtre.usager,
                        };
                        break;

                    default:
                        break;
                }
            }

            /// <summary>
            /// Filters a data type can offer. A type lists only the filters that suit its data. For
            /// example, an invoice offers seven filters, while a supplier offers only the supplier
            /// filter.
            /// </summary>
            public enum Filtre
            {
                categorie,
                client,
                fournisseur,
                periode,
                produit,
                succursale,
                typevente,
                usager
            }

            /// <summary>
            /// Data types that can be browsed. Each value needs a case in the constructor and one
            /// in DonneesToString. A value missing from the constructor gets a null FiltreUtilise,
            /// and one missing from DonneesToString gets an empty label.
            /// </summary>
            public enum EnumDonnees
            {
                client,
                commande,
                facture,
                paiement,
                produit,
                receptionCommande,
                transaction,
                fournisseur,
                fournisseurservice,
                usager,
                localisation,
                appeldeservice,
                balancecaisse,
                livraison,
                minmax,
                inventaire,
                payablefournisseur,
                payablefs,
                commandefs,
                transfert,
                receptiontransfert,
                routage,
                echantillon,
                depotechantillon,
                requisition,
                mesure,
                equipe,
                rabaisclient,
                provisiontransport,
                horaire,
            }

#if false // déjà déclaré dans frmDonneesBrutes.InitializeComponent.cs
            /// <summary>
            /// Assigning this after construction changes the label from DonneesToString but leaves
            /// FiltreUtilise as the constructor set it.
            /// </summary>
            public EnumDonnees DonneesEnCours { get; set; }
            /// <summary>
            /// Null only when the constructor received a value with no case. Otherwise it always
            /// holds an array, which is empty for service providers.
            /// </summary>
            public Filtre[] FiltreUtilise { get; set; }
#endif

            /// <summary>
            /// Returns the label for the current type, in English when Langue.IsAnglais() is true
            /// and in French otherwise. The language is checked on every call, so the label follows
            /// the current language setting rather than the one in effect when the object was
            /// built. A value with no case returns an empty string.
            /// </summary>
            public string DonneesToString()
            {
                switch (DonneesEnCours)
                {
                    case EnumDonnees.client:
                        return Langue.IsAnglais() ? "Customer" : "Client";
                    case EnumDonnees.commande:
                        return Langue.IsAnglais() ? "Purchase order" : "Commande";
                    case EnumDonnees.facture:
                        return Langue.IsAnglais() ? "Invoice" : "Facture";
                    case EnumDonnees.paiement:
                        return Langue.IsAnglais() ? "Customer payment" : "Paiement client";
                    case EnumDonnees.produit:
                        return Langue.IsAnglais() ? "Product" : "Produit";
                    case EnumDonnees.receptionCommande:
                        return Langue.IsAnglais() ? "Purchase order reception" : "Réception de la commande";
                    case EnumDonnees.transaction:
                        // This label is the same in both languages.
                        return Langue.IsAnglais() ? "Transaction" : "Transaction";
                    case EnumDonnees.fournisseur:
                        return Langue.IsAnglais() ? "Supplier" : "Fournisseur";
                    case EnumDonnees.fournisseurservice:
                        return Langue.IsAnglais() ? "Service provider" : "Fournisseur de service";
                    case EnumDonnees.usager:
                        return Langue.IsAnglais() ? "User" : "Usager";
                    case EnumDonnees.localisation:
                        return Langue.IsAnglais() ? "Location" : "Localisation";
                    case EnumDonnees.appeldeservice:
                        return Langue.IsAnglais() ? "Service call" : "Appel de service";
                    case EnumDonnees.balancecaisse:
                        return Langue.IsAnglais() ? "Cash balance" : "Balance de caisse";
                    case EnumDonnees.livraison:
                        return Langue.IsAnglais() ? "Delivery" : "Livraison";
                    case EnumDonnees.minmax:
                        return Langue.IsAnglais() ? "Minimum and Maximum" : "Minimum et Maximum";
                    case EnumDonnees.inventaire:
                        return Langue.IsAnglais() ? "Inventory" : "Inventaire";
                    case EnumDonnees.payablefournisseur:
                        // Both payable types refer to supplier invoices. This label covers
                        // merchandise purchases, and payablefs covers service providers.
                        return Langue.IsAnglais() ? "Invoice purchase of merchandise" : "Facture achat de marchandise";
                    case EnumDonnees.payablefs:
                        return Langue.IsAnglais() ? "Service provider invoice" : "Facture fournisseur de service";
                    case EnumDonnees.commandefs:
                        return Langue.IsAnglais() ? "Service provider workorder" : "Commande fournisseur de service";
                    case EnumDonnees.transfert:
                        return Langue.IsAnglais() ? "Transfer" : "Transfert";
                    case EnumDonnees.receptiontransfert:
                        return Langue.IsAnglais() ? "Transfer reception" : "Réception des transferts";
                    case EnumDonnees.routage:
                        return Langue.IsAnglais() ? "Routing sheet" : "Feuille de route";
                    case EnumDonnees.echantillon:
                        return Langue.IsAnglais() ? "Sample" : "Échantillon";
                    case EnumDonnees.depotechantillon:
                        return Langue.IsAnglais() ? "Sample deposit" : "Dépôt échantillon";
                    case EnumDonnees.requisition:
                        // The enum value is named requisition, but the label shown to users reads
                        // as a merchandise return.
                        return Langue.IsAnglais() ? "Merchandise return" : "Retour de marchandise";
                    case EnumDonnees.mesure:
                        return Langue.IsAnglais() ? "Measure" : "Mesure";
                    case EnumDonnees.equipe:
                        return Langue.IsAnglais() ? "Team" : "Équipe";
                    case EnumDonnees.rabaisclient:
                        return Langue.IsAnglais() ? "Customer discount" : "Rabais client";
                    case EnumDonnees.provisiontransport:
                        return Langue.IsAnglais() ? "Provision of transport" : "Provision de transport";
                    case EnumDonnees.horaire:
                        return Langue.IsAnglais() ? "Schedule" : "Horaire";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
