/*
 * Models a sales transaction and the records tied to it in memory: its lines, invoices, flat-rate
 * items, transport, payments with their ledger lines, priorities, change requests, daily activity
 * entries, returns and vehicle inventory. These records hold no references to one another and are
 * linked only by integer ids such as IdTransaction, IdLigneTransaction, IdFacture and IdPaiement,
 * so callers do the joining. Most constructors set only the identifying ids and leave every other
 * member at its default until assigned. Two places hold real logic. Detail.StatutToString turns a
 * line status into an English or French label, reading some labels from a caller-supplied list.
 * Paiement.GL.SetMontant stores a signed amount that GetMontant reads back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Interfaces.Comptabilite;
using static Interfaces.Entites.EnsembleProduit.Detail;

namespace Interfaces.Entites
{
    /// <summary>
    /// Header of a transaction. The constructor sets only IdTransaction and Reference. Nullable
    /// members start null, bools false and ints 0. TypeTransaction starts at 0, which names no
    /// TypeDeTransaction member.
    /// </summary>
    public class Transaction
    {
        public int IdTransaction { get; set; }
        public int Reference { get; set; }
        public int IdSuccursale { get; set; }
        public int IdUsagerVendeur { get; set; }
        public int? IdTypeVente { get; set; }
        public int IdClient { get; set; }
        public TypeDeTransaction TypeTransaction { get; set; }
        public DateTime DateTransaction { get; set; }
        public DateTime? DateRequise { get; set; }
        public string StrFacture { get; set; }
        public string ExpedieA1 { get; set; }
        public string ExpedieA2 { get; set; }
        public string ExpedieA3 { get; set; }
        public string ExpedieA4 { get; set; }
        public string ExpediePar { get; set; }
        public string CommandeClient { get; set; }
        public bool? CueilletteImprime { get; set; }
        public bool? TransportGere { get; set; }
        public bool? ProfitSurTransport { get; set; }
        public int? IdProjetContracteur { get; set; }
        public int? NbrePorte { get; set; }
        public long? IdCommandeEnLigne { get; set; }
        public int IdRecevable { get; set; }
        public int? IdTermePaiement { get; set; }
        public int IdTaxeGroupe { get; set; }
        public int? IdDivision { get; set; }
        public bool Avisera { get; set; }
        public string NumeroAutorisationDecoSurfaces { get; set; }
        /// <summary>
        /// This enum is not nullable, so a transaction never given a shop reads as
        /// boutiquePrincipal, value 0, even when IdCommandeEnLigne is null.
        /// </summary>
        public BoutiqueShopify BoutiqueDeLaCommandeEnLigne { get; set; }
        public bool CommandeConfirme { get; set; }
        public int? IdUsagerNotifRedirection { get; set; }
        public int? IdReferenceClient { get; set; }
        public int? IdBanniere { get; set; }
        public int? IdEntiteImporte { get; set; }
        public bool DoitSePoinconnerDansLaZoneGPS { get; set; }

        public Transaction(int idTransac, int reference)
        {
            IdTransaction = idTransac;
            Reference = reference;
        }

        /// <summary>
        /// Numbering starts at 1. An unassigned TypeTransaction therefore holds 0, which matches
        /// none of these names, and a switch over this enum falls to its default branch for it.
        /// </summary>
        public enum TypeDeTransaction
        {
            soumission = 1,
            bonDeVente = 2,
            facture = 3,
            factureDirecte = 4,
            annule = 5,
            appelservice = 6,
            nonapplicable = 7
        }

        /// <summary>
        /// One line of a transaction, tied to its header by IdTransaction and placed by Ligne. The
        /// constructor sets only those two ids. Properties sit above the dashed separator and plain
        /// public fields below it.
        /// </summary>
        public class Detail
        {
            public int IdLigneTransaction { get; set; }
            public int IdTransaction { get; set; }
            public int? IdFacture { get; set; }
            public int? IdProduit { get; set; }
            public int? IdStock { get; set; }
            public int? IdFournisseur { get; set; }
            public int? IdUniteMesure { get; set; }
            public int? IdGroupe { get; set; }
            public int Ligne { get; set; }
            public decimal? QteVendue { get; set; }
            public decimal? QteExpedie { get; set; }
            public decimal? Cout { get; set; }
            public decimal? Prix { get; set; }
            public decimal? Escompte { get; set; }
            public string Description { get; set; }
            public string Piece { get; set; }
            public string Note { get; set; }
            public decimal? ProvisionTransport { get; set; }
            public string CommentaireProfitabilite { get; set; }
            public bool CoutGeler { get; set; }
            public decimal? Budget { get; set; }
            public int? IdTransactionEnsemble { get; set; }
            public decimal? PrixRegulier { get; set; }
            /// <summary>
            /// Null when no order status is set. StatutCommande begins at 1, so it has no zero
            /// member meaning "none" and the nullable wrapper plays that role.
            /// </summary>
            public StatutCommande? StatutDeLaCommande { get; set; }
            public DateTime? DateExpedition { get; set; }
            public long? ShopifyID { get; set; }
            public bool RetenueContractuelle { get; set; }
            public bool EstUneDepense { get; set; }
            public decimal? SurchargeAchat { get; set; }

            // -----------------
            public int Ordre;
            /// <summary>
            /// The constructor sets none of these fields. Ints and non-nullable decimals start at 0
            /// and bools at false. Strings, nullable decimals and both lists start at null,
            /// Categorie at its type's default, and TypeLigne at titreGroupe (0) rather than
            /// detail.
            /// </summary>
            public int IdPJ;
            public string ProduitStock;
            public string UM;
            public string AutorisePar;
            public string MarquePriveeAn;
            public string MarquePriveeFr;
            public bool InstallationDetaille;
            public bool ReserveAilleurs;
            public bool IgnorerLaReserve;
            public bool ResetStock;
            public bool ReserveIgnorer;
            public bool Mesurer;
            public bool ExisteDansProjetMateriaux;
            public bool ExisteDansProjetInstallation;
            public decimal QteNonLivre;
            public decimal PrixModifiable;
            public decimal PrixVente;
            public decimal QteEnCours;
            public decimal QteEnInventaire;
            public decimal Total;
            public decimal? QteReserve;
            public decimal? PayeCommandeFS;
            public decimal? QteLivrerRestante;
            public Categorie Categorie;
            public TypeDeLigne TypeLigne;
            /// <summary>
            /// The full namespace path is needed because, inside Transaction, the bare name
            /// EnsembleProduit resolves to the nested Transaction.EnsembleProduit class, which
            /// declares no Detail type.
            /// </summary>
            public Interfaces.Entites.EnsembleProduit.Detail.TypeAction? ActionAPoser;
            /// <summary>
            /// Both lists stay null until a caller assigns them, so calling Add on a freshly
            /// constructed Detail throws NullReferenceException.
            /// </summary>
            public List<Structs.SelectionLocalisation> lstLocSelectionne;
            public List<Statut> StatutEnCours;
            // -----------------

            public Detail(int idLigneTransac, int idTransac)
            {
                IdLigneTransaction = idLigneTransac;
                IdTransaction = idTransac;
            }

            /// <summary>
            /// Maps one line status to a display label: English when isAnglais is true, French
            /// otherwise. Most cases return fixed text. Seven installation-stage statuses instead
            /// find an entry of statusInstallation by Numero and use its DescriptionAn or
            /// DescriptionFr. The list is read only in those seven cases, so other statuses work
            /// with any list, even null. Statuses without a case (enfabrication,
            /// enAttenteApprobationFabrication, or any integer cast to Statut that names no member)
            /// return an empty string, as does aucuneIncidenceEnInventaire.
            /// </summary>
            public static string StatutToString(Statut statut, bool isAnglais, List<TypeEntite> statusInstallation)
            {
                switch (statut)
                {
                    // aCommander and qteConfirme share one label, so the text alone cannot tell
                    // them apart. The same holds for blPEmis and blPEmisIns below.
                    case Statut.aCommander:
                    case Statut.qteConfirme:
                        return isAnglais ? "To order" : "À commander";
                    case Statut.aTransferer:
                        return isAnglais ? "To transfer" : "À transférer";
                    case Statut.aucuneIncidenceEnInventaire:
                        return string.Empty;
                    case Statut.blEmis:
                        // The Numero read for each status is: blEmis 2, pretAPartir 3, expedie 4,
                        // Pexpedie 7, pPretAPartir 8, complete 9, pComplete 10. The description is
                        // lower-cased with the current culture, then its first character is
                        // upper-cased, so "SHIPPED ITEMS" becomes "Shipped items". The list must
                        // hold an entry with this Numero whose chosen description is non-empty,
                        // because the code indexes its first character.
                        var elemInsBL = statusInstallation.Find(s => s.Numero == 2);
                        var libelleBL = isAnglais ? elemInsBL.DescriptionAn : elemInsBL.DescriptionFr;
                        libelleBL = libelleBL.ToLower();
                        return char.ToUpper(libelleBL[0]) + libelleBL.Substring(1);
                    case Statut.blPEmis:
                    case Statut.blPEmisIns:
                        return isAnglais ? "D.S. p. issued" : "B.L. P. émis";
                    case Statut.commande:
                        return isAnglais ? "Ordered" : "Commandé";
                    case Statut.crediter:
                        return isAnglais ? "Credited" : "Crédité";
                    case Statut.enAttente:
                        return isAnglais ? "Pending" : "En attente";
                    case Statut.expedie:
                        var elemInsExpedie = statusInstallation.Find(s => s.Numero == 4);
                        var libelleExpedie = isAnglais ? elemInsExpedie.DescriptionAn : elemInsExpedie.DescriptionFr;
                        libelleExpedie = libelleExpedie.ToLower();
                        return char.ToUpper(libelleExpedie[0]) + libelleExpedie.Substring(1);
                    case Statut.facture:
                        return isAnglais ? "Billed" : "Facturé";
                    case Statut.Pexpedie:
                        var elemInsPExpedie = statusInstallation.Find(s => s.Numero == 7);
                        var libellePExpedie = isAnglais ? elemInsPExpedie.DescriptionAn : elemInsPExpedie.DescriptionFr;
                        libellePExpedie = libellePExpedie.ToLower();
                        return char.ToUpper(libellePExpedie[0]) + libellePExpedie.Substring(1);
                    case Statut.pRecu:
                        return isAnglais ? "Order p. received" : "Commande p. reçue";
                    case Statut.Preserve:
                        return isAnglais ? "Partial res." : "Rés. partielle";
                    case Statut.recu:
                        return isAnglais ? "Order received" : "Commande reçue";
                    case Statut.reserveEnComm:
                        return isAnglais ? "Res. on order" : "Rés. en commande";
                    case Statut.reserveEnInv:
                        return isAnglais ? "Res. on inventory" : "Rés. en inventaire";
                    case Statut.reserveEnTrans:
                        return isAnglais ? "Res. on transfer" : "Rés. en transfert";
                    case Statut.retourne:
                        return isAnglais ? "Returned" : "Retourné";
                    case Statut.transfertEnCours:
                        return isAnglais ? "Transfer in progress" : "Transfert en cours";
                    case Statut.transfertPRecu:
                        return isAnglais ? "Transfer p. received" : "Transfert p. reçu";
                    case Statut.transfertRecu:
                        return isAnglais ? "Transfer received" : "Transfert reçu";
                    case Statut.reserveChezFournisseur:
                        return isAnglais ? "Reserved at supplier's place" : "Réservé chez le fournisseur";
                    case Statut.aReserveChezFournisseur:
                        return isAnglais ? "To reserve at supplier's place" : "À Réserver chez le fournisseur";
                    case Statut.avisera:
                        return isAnglais ? "Will advise" : "Avisera";
                    // The only fixed label here that is the same in both languages; isAnglais is
                    // ignored for this status.
                    case Statut.backorder:
                        return "Backorder";
                    case Statut.enInventaire:
                        return isAnglais ? "In inventory" : "En inventaire";
                    case Statut.enCommande:
                        return isAnglais ? "On order" : "En commande";
                    case Statut.pEnInventaire:
                        return isAnglais ? "Partially in inventory" : "Partiellement en inventaire";
                    case Statut.pEnCommande:
                        return isAnglais ? "Partially on order" : "Partiellement en commande";
                    case Statut.enRupture:
                        return isAnglais ? "Out of stock" : "En rupture de stock";
                    case Statut.insGereParControle:
                        return isAnglais ? "Managed by the control" : "Gérée par le contrôle";
                    case Statut.installationDetaille:
                        return isAnglais ? "Detailed installation" : "Installation détaillée";
                    case Statut.pComplete:
                        // pComplete reads entry 10 and complete reads entry 9, the reverse of
                        // their order in Statut. Copying a neighbour's Numero by analogy would
                        // therefore pick the wrong label.
                        var elemInsPComplete = statusInstallation.Find(s => s.Numero == 10);
                        var libellePComplete = isAnglais ? elemInsPComplete.DescriptionAn : elemInsPComplete.DescriptionFr;
                        libellePComplete = libellePComplete.ToLower();
                        return char.ToUpper(libellePComplete[0]) + libellePComplete.Substring(1);
                    case Statut.complete:
                        var elemInsComplete = statusInstallation.Find(s => s.Numero == 9);
                        var libelleComplete = isAnglais ? elemInsComplete.DescriptionAn : elemInsComplete.DescriptionFr;
                        libelleComplete = libelleComplete.ToLower();
                        return char.ToUpper(libelleComplete[0]) + libelleComplete.Substring(1);
                    case Statut.pPretAPartir:
                        var elemInsPPretAPartir = statusInstallation.Find(s => s.Numero == 8);
                        var libellePPretAPartir = isAnglais ? elemInsPPretAPartir.DescriptionAn : elemInsPPretAPartir.DescriptionFr;
                        libellePPretAPartir = libellePPretAPartir.ToLower();
                        return char.ToUpper(libellePPretAPartir[0]) + libellePPretAPartir.Substring(1);
                    case Statut.pretAPartir:
                        var elemInsPretAPartir = statusInstallation.Find(s => s.Numero == 3);
                        var libellePretAPartir = isAnglais ? elemInsPretAPartir.DescriptionAn : elemInsPretAPartir.DescriptionFr;
                        libellePretAPartir = libellePretAPartir.ToLower();
                        return char.ToUpper(libellePretAPartir[0]) + libellePretAPartir.Substring(1);
                    case Statut.commandeAnnule:
                        return isAnglais ? "Cancelled purchase order" : "Commande annulée";
                    case Statut.demandeModifCommande:
                        return isAnglais ? "Pending Edit" : "Modif. En attente";
                    case Statut.demandeAnnulerCommande:
                        return isAnglais ? "Cancellation Pending" : "Annulation en attente";
                    case Statut.reserveUlterieure:
                        return isAnglais ? "To reserve" : "À réserver";
                    // Reached for any status with no case above. The caller gets an empty string
                    // rather than an exception, so an unlabelled status shows blank.
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Values are explicit and not contiguous: 8 names no member, so a stored or cast 8 is
            /// an unnamed Statut. Because each number is fixed, reordering or inserting members
            /// does not shift existing values, but reusing a number would make two names equal.
            /// </summary>
            public enum Statut
            {
                enAttente = 0,
                aTransferer = 1,
                aCommander = 2,
                commande = 3,
                recu = 4,
                /// <summary>
                /// Commande partiellement reçue.
                /// </summary>
                pRecu = 5,
                blEmis = 6,
                /// <summary>
                /// B.L.partiel émis.
                /// </summary>
                blPEmis = 7,
                reserveEnInv = 9,
                /// <summary>
                /// Partiellement réservé.
                /// </summary>
                Preserve = 10,
                retourne = 11,
                facture = 12,
                crediter = 13,
                transfertEnCours = 14,
                transfertRecu = 15,
                expedie = 16,
                /// <summary>
                /// Partiellement expédié.
                /// </summary>
                Pexpedie = 17,
                aucuneIncidenceEnInventaire = 18,
                /// <summary>
                /// Transfert partiellement reçu.
                /// </summary>
                transfertPRecu = 19,
                reserveEnComm = 20,
                reserveEnTrans = 21,
                reserveChezFournisseur = 22,
                aReserveChezFournisseur = 23,
                qteConfirme = 24,
                avisera = 25,
                backorder = 26,
                enInventaire = 27,
                enCommande = 28,
                pEnInventaire = 29,
                pEnCommande = 30,
                enRupture = 31,
                insGereParControle = 32,
                blPEmisIns = 33,
                installationDetaille = 34,
                pComplete = 35,
                complete = 36,
                pPretAPartir = 37,
                pretAPartir = 38,
                commandeAnnule = 39,
                demandeModifCommande = 40,
                demandeAnnulerCommande = 41,
                reserveUlterieure = 42,
                enfabrication = 43,
                enAttenteApprobationFabrication = 44,
            }

            /// <summary>
            /// Kind of a line. An unassigned Detail.TypeLigne field holds 0, which is titreGroupe,
            /// not detail, so callers building detail lines must set it.
            /// </summary>
            public enum TypeDeLigne
            {
                titreGroupe = 0,
                ensemble = 1,
                noteensemble = 2,
                detail = 3,
                note = 4,
                finensemble = 5,
                totalGroupe = 6,
                forfaitaire = 7,
                extra = 8,
                installationDetaille = 9,
            }

            public enum StatutCommande
            {
                avisera = 1,
                backorder = 2,
            }

            /// <summary>
            /// Read-only pair set once by the constructor. The get-only properties cannot change
            /// afterwards, so a different line or succursale needs a new instance.
            /// </summary>
            public class IgnorerReserve
            {
                public int IdLigneTransaction { get; }
                public int IdSuccursale { get; }

                public IgnorerReserve(int idLigneTransac, int idSucc)
                {
                    IdLigneTransaction = idLigneTransac;
                    IdSuccursale = idSucc;
                }
            }

            /// <summary>
            /// Nested in Detail, so inside Detail the name CommandeClient refers to this class,
            /// while on Transaction the same name is a string property. The constructor takes all
            /// nineteen values by position. Five of its parameters are bools and five are strings,
            /// so two swapped arguments of the same type still compile.
            /// </summary>
            public class CommandeClient
            {
                public int IdLigneTransaction { get; set; }
                public int IdDetailCommandeClient { get; set; }
                public decimal QteACommander { get; set; }
                public bool Avisera { get; set; }
                public DateTime DateRequise { get; set; }
                public bool DemandeAjustement { get; set; }
                public int? IdUsagerClient { get; set; }
                public string NomUsagerClient { get; set; }
                public string Courriel { get; set; }
                public string ModeLivraison { get; set; }
                public DateTime? DateDemandeAjustement { get; set; }
                public bool DemandeAnnulation { get; set; }
                public string CommentaireDetaillant { get; set; }
                public bool AjustementApprouve { get; set; }
                public bool AnnulationApprouve { get; set; }
                public int? IdUsagerApprouve { get; set; }
                public DateTime? DateApprouve { get; set; }
                public int IdTransaction { get; set; }
                public string UniteMesure { get; set; }

                public CommandeClient(int idlignetransac, int iddetailcommande, decimal qtecommande, bool avisera, DateTime daterequise, bool demandeajustement, int? idusager, string nomuser, string courriel, string modelivraison, DateTime? dateAjustement, bool demandeannulation, string commentaire, bool ajustementapprouve, bool annulationapprouve, int? idusagerapprouve, DateTime? dateapprouve, int idtransaction, string unitedemesure)
                {
                    IdLigneTransaction = idlignetransac;
                    IdDetailCommandeClient = iddetailcommande;
                    QteACommander = qtecommande;
                    Avisera = avisera;
                    DateRequise = daterequise;
                    DemandeAjustement = demandeajustement;
                    IdUsagerClient = idusager;
                    NomUsagerClient = nomuser;
                    Courriel = courriel;
                    ModeLivraison = modelivraison;
                    DateDemandeAjustement = dateAjustement;
                    DemandeAnnulation = demandeannulation;
                    CommentaireDetaillant = commentaire;
                    AjustementApprouve = ajustementapprouve;
                    AnnulationApprouve = annulationapprouve;
                    IdUsagerApprouve = idusagerapprouve;
                    DateApprouve = dateapprouve;
                    IdTransaction = idtransaction;
                    UniteMesure = unitedemesure;
                }
            }

            /// <summary>
            /// Ties a transaction line to a supplier product id and that supplier's product code.
            /// All three values come from the constructor and can be reassigned later.
            /// </summary>
            public class Fournisseur
            {
                public int IdLigneTransaction { get; set; }
                public int IdProduitFournisseur { get; set; }
                public string CodeProduit { get; set; }

                public Fournisseur(int idlignetransaction, int idproduit, string codeproduit)
                {
                    IdLigneTransaction = idlignetransaction;
                    IdProduitFournisseur = idproduit;
                    CodeProduit = codeproduit;
                }
            }

            /// <summary>
            /// Has no explicit constructor, so every member starts at 0 or null. File carries raw
            /// bytes; MimeType and FileName describe them. Detail refers to an instance of this
            /// class through its IdPJ field.
            /// </summary>
            public class PJ
            {
                public int IdPJ { get; set; }
                public int IdLigneTransaction { get; set; }
                public string FileName { get; set; }
                public byte[] File { get; set; }
                public string MimeType { get; set; }
                public string Numero { get; set; }
            }
        }

        /// <summary>
        /// Links an initial transaction to an extra one through the two id properties. The
        /// parameterless constructor leaves both ids at 0. Neither constructor sets the fields
        /// below the separator, which stay at their defaults until filled; TypeTransac starts at 0,
        /// which names no TypeDeTransaction member.
        /// </summary>
        public class Extra
        {
            public int IdTransactionInitial { get; set; }
            public int IdTransactionExtra { get; set; }

            // -----------------
            public int IdTransaction;
            public int Reference;
            public int IdGrTaxe;
            public DateTime DateTransac;
            public DateTime DateFacture;
            public string Facture;
            public string Client;
            public string Vendeur;
            public decimal Total;
            public TypeDeTransaction TypeTransac;
            // -----------------

            public Extra()
            {

            }

            public Extra(int idTransacIni, int idTransacExtra)
            {
                IdTransactionInitial = idTransacIni;
                IdTransactionExtra = idTransacExtra;
            }
        }

        /// <summary>
        /// Invoice header. IdTransaction and Numero are get-only and fixed by the constructor,
        /// while the amounts, taxes, labels and type remain settable.
        /// </summary>
        public class Facture
        {
            public int IdFacture { get; set; }
            public int IdTransaction { get; }
            public string Numero { get; }
            public string NumeroAcomba { get; set; }
            public DateTime Date { get; set; }
            public decimal SousTotal { get; set; }
            public decimal Taxe1 { get; set; }
            public decimal Taxe2 { get; set; }
            public string LibelleTaxe1 { get; set; }
            public string LibelleTaxe2 { get; set; }
            public string Note { get; set; }
            /// <summary>
            /// Defaults to globale (0) when not assigned.
            /// </summary>
            public TypeDeFacture Type { get; set; }
            public bool? Renverse { get; set; }
            public decimal? RetenueContractuelle { get; set; }
            public int IdMultiTransaction { get; }

            public Facture(int idFact, int idTransac, string num)
            {
                IdFacture = idFact;
                IdTransaction = idTransac;
                Numero = num;
            }

            public enum TypeDeFacture
            {
                globale = 0,
                progressive = 1,
                forfaitaire = 2,
            }

            /// <summary>
            /// Up to four address lines for one invoice. Only IdFacture is set by the constructor;
            /// the four lines stay null until assigned.
            /// </summary>
            public class Adresse
            {
                public int IdFacture { get; set; }
                public string Adresse1 { get; set; }
                public string Adresse2 { get; set; }
                public string Adresse3 { get; set; }
                public string Adresse4 { get; set; }

                public Adresse(int idFact)
                {
                    IdFacture = idFact;
                }
            }
        }

        /// <summary>
        /// Flat-rate amount keyed by IdDetail and IdFacture, both fixed at construction. The nested
        /// enum is named Type, so inside this class Type means that enum and System.Type would need
        /// its full name.
        /// </summary>
        public class Forfaitaire
        {
            public int IdDetail { get; }
            public int IdFacture { get; }
            public string Description { get; set; }
            public string Note { get; set; }
            public decimal Cout { get; set; }
            public decimal Prix { get; set; }
            /// <summary>
            /// Defaults to materiaux (0) when not assigned.
            /// </summary>
            public Type TypeForfaitaire { get; set; }

            public Forfaitaire(int idDtl, int idFact)
            {
                IdDetail = idDtl;
                IdFacture = idFact;
            }

            public enum Type
            {
                materiaux = 0,
                installation = 1,
            }
        }

        /// <summary>
        /// The two ids are fixed by the constructor. The nullable members stay null until set, so a
        /// null Charge is distinct from a charge of zero.
        /// </summary>
        public class Transport
        {
            public int IdTransport { get; }
            public int IdTransaction { get; }
            public int? IdFournisseur { get; set; }
            public int? IdFrequence { get; set; }
            public Client.EntenteTransport.ModeDePaiement? ModePaiement { get; set; }
            public decimal? Charge { get; set; }
            public bool Cueillette { get; set; }

            public Transport(int idTransport, int idTransac)
            {
                IdTransport = idTransport;
                IdTransaction = idTransac;
            }
        }

        /// <summary>
        /// A payment. Only IdClient is get-only; IdPaiement is set by the constructor but can be
        /// reassigned. As in Forfaitaire, the nested enum named Type hides System.Type inside this
        /// class.
        /// </summary>
        public class Paiement
        {
            public int IdPaiement { get; set; }
            public int Numero { get; set; }
            public int IdClient { get; }
            public int IdRecevable { get; set; }
            public int IdModePaiement { get; set; }
            public int IdSuccursale { get; set; }
            public bool? Annule { get; set; }
            public DateTime Date { get; set; }
            public decimal Montant { get; set; }
            public decimal? Escompte { get; set; }
            public int? IdCheque { get; set; }
            public int IdUsager { get; set; }
            /// <summary>
            /// Reads as depot (0) until assigned.
            /// </summary>
            public Type TypeDePaiement { get; set; }
            public int IdPeriode { get; set; }
            public string Description { get; set; }
            public decimal? ExchangeRate { get; set; }
            public bool ImpactAuGL { get; set; }
            public bool InscritAuGL { get; set; }
            public bool ShopifyPayment { get; set; }
            public bool Renverser { get; set; }
            public int? NumeroCheque { get; set; }

            // -----------------
            public int IdTransaction;
            /// <summary>
            /// The constructor does not set these fields, so they hold 0 or null until filled.
            /// Unlike the properties above, several of them carry text such as NumeroFacture,
            /// Usager and Client.
            /// </summary>
            public int IdDetailPmt;
            public int? IdFacture;
            public decimal? UsedAmount;
            public string NumeroAcomba;
            public string ModePaiementFr;
            public string ModePaiementAn;
            public string NumeroFacture;
            public string Usager;
            public string NumeroClient;
            public string Reference;
            public string Client;
            // -----------------

            public Paiement(int idPmt, int idClient)
            {
                IdPaiement = idPmt;
                IdClient = idClient;
            }

            public enum Type
            {
                depot = 0,
                paiement = 1,
                remboursement = 2,
                annule = 3,
                ecartCaisse = 4,
            }

            /// <summary>
            /// One part of a payment, keyed by IdDetail and IdPaiement, both fixed at construction.
            /// IdTransaction, IdFacture and IdInscriptionClient say where Montant applies and stay
            /// null when not set.
            /// </summary>
            public class Detail
            {
                public int IdDetail { get; }
                public int IdPaiement { get; }
                public int? IdTransaction { get; set; }
                public int? IdFacture { get; set; }
                public int? IdInscriptionClient { get; set; }
                public decimal Montant { get; set; }
                public decimal? Escompte { get; set; }
                public string NumeroAcomba { get; set; }
                public decimal? UsedAmount { get; set; }

                public Detail(int idDtl, int idPaiement)
                {
                    IdDetail = idDtl;
                    IdPaiement = idPaiement;
                }
            }

            /// <summary>
            /// A general-ledger line of a payment. Its amount lives in the private montant field,
            /// which can be written only through SetMontant and read only through GetMontant. It is
            /// 0 until SetMontant runs.
            /// </summary>
            public class GL
            {
                private decimal montant;

                public int IdGL { get; }
                public int IdPaiement { get; }
                public int IdPaiementDetail { get; set; }
                public int IdCompte { get; set; }
                public int Ordre { get; set; }
                /// <summary>
                /// SetMontant does not write this property; the side passed to SetMontant only
                /// picks the sign. This property must be set separately and can disagree with that
                /// argument.
                /// </summary>
                public EcritureComptable.Detail.DebitCredit EcritureDebitCredit { get; set; }
                public bool CompteControle { get; set; }

                public GL(int idGl, int idPmt)
                {
                    IdGL = idGl;
                    IdPaiement = idPmt;
                }

                /// <summary>
                /// Stores mtn with a sign chosen by side and account category. On a debit, actif
                /// and depenses keep the absolute value, and any other category gets minus the
                /// absolute value. On a credit, capitaux, passif and revenus keep the absolute
                /// value, and others get minus it. For example, a debit of 100 to passif stores
                /// -100, a debit of -50 to actif stores 50, and a credit of 100 to depenses stores
                /// -100. Zero stays zero. A side that is neither debit nor credit leaves montant
                /// unchanged.
                /// </summary>
                public void SetMontant(decimal mtn, EcritureComptable.Detail.DebitCredit debitcredit, CompteGL.Categorie categorie)
                {
                    // There are no braces, so each else binds to the nearest unmatched if, which
                    // gives the nesting described above. Adding a second statement under any
                    // branch needs braces, or the pairing of if and else shifts.
                    if (debitcredit == EcritureComptable.Detail.DebitCredit.debit)
                        if (categorie == CompteGL.Categorie.actif || categorie == CompteGL.Categorie.depenses)
                            montant = Math.Abs(mtn);
                        else
                            if (mtn > 0)
                            montant = mtn * -1;
                        else
                            montant = mtn;
                    else
                        if (debitcredit == EcritureComptable.Detail.DebitCredit.credit)
                        if (categorie == CompteGL.Categorie.capitaux || categorie == CompteGL.Categorie.passif || categorie == CompteGL.Categorie.revenus)
                            montant = Math.Abs(mtn);
                        else
                        if (mtn > 0)
                            montant = mtn * -1;
                        else
                            montant = mtn;
                }

                /// <summary>
                /// With pos true it returns the magnitude, otherwise the signed value. After
                /// SetMontant stored -100, GetMontant(true) is 100 and GetMontant(false) is -100.
                /// </summary>
                public decimal GetMontant(bool pos) => pos ? Math.Abs(montant) : montant;
            }

            /// <summary>
            /// Keyed by IdPaiementDetruit and IdTransaction, both fixed by the constructor. Only
            /// IdFacture can be set afterwards.
            /// </summary>
            public class Detruit
            {
                public int IdPaiementDetruit { get; }
                public int IdTransaction { get; }
                public int? IdFacture { get; set; }
                public decimal Montant { get; }
                public bool Traite { get; }

                public Detruit(int idPmtDetruit, int idTransac)
                {
                    IdPaiementDetruit = idPmtDetruit;
                    IdTransaction = idTransac;
                }
            }
        }

        /// <summary>
        /// Keyed by IdPriorite and a transaction line. IdLigneTransaction is fixed at construction,
        /// while IdPriorite, Ordre, Date and Quantite remain settable.
        /// </summary>
        public class Priorite
        {
            public int IdPriorite { get; set; }
            public int IdLigneTransaction { get; }
            public int? IdLigneCommande { get; set; }
            public int? IdLigneTransfert { get; set; }
            public int IdSuccursale { get; set; }
            public DateTime Date { get; set; }
            public int Ordre { get; set; }
            public decimal Quantite { get; set; }
            /// <summary>
            /// Reads as inventaire (0) until assigned, not aucun, so a new Priorite must be set
            /// explicitly to mean none.
            /// </summary>
            public ReserveSur QteReserveSur { get; set; }

            // -----------------
            public string Vendeur;
            /// <summary>
            /// The constructor does not set these fields. They stay null, 0 or DateTime.MinValue
            /// until filled.
            /// </summary>
            public string Succursale;
            public string Commande;
            public string UM;
            public string Transfert;
            public int Reference;
            public int Ligne;
            public DateTime DateRequise;
            public decimal QteRestantALivrer;
            // -----------------

            public Priorite(int idPriorite, int idLigneTransac)
            {
                IdPriorite = idPriorite;
                IdLigneTransaction = idLigneTransac;
            }

            public enum ReserveSur
            {
                inventaire = 0,
                commande = 1,
                transfert = 2,
                aucun = 3
            }
        }

        /// <summary>
        /// A change request on a transaction. Its kind is held in DemandeDeModification, which
        /// reads na (0) until assigned, and its lines are the nested Detail records sharing
        /// IdDemande.
        /// </summary>
        public class DemandeCommande
        {
            public int IdDemande { get; set; }
            public DateTime Date { get; set; }
            public DateTime DateRequise { get; set; }
            public string Commentaire { get; set; }
            public int IdTransaction { get; set; }
            public DemandeModification DemandeDeModification { get; set; }

            public DemandeCommande(int idDemande)
            {
                IdDemande = idDemande;
            }

            public enum DemandeModification
            {
                na = 0,
                ajouterQuantite = 1,
                enleverQuantite = 2,
                changementProduit = 3,
                annulerCommande = 4
            }

            public class Detail
            {
                public int IdDemande { get; set; }
                public int IdLigneTransaction { get; set; }
                public decimal Quantite { get; set; }
                public string Instruction { get; set; }
                public bool Traite { get; set; }
                /// <summary>
                /// Qualified as Transaction.Detail because, inside this nested class, the bare name
                /// Detail resolves to DemandeCommande.Detail itself.
                /// </summary>
                public Transaction.Detail.Statut Statut { get; set; }
                public int? IdProduitChangement { get; set; }
                public string DescriptionProduitChangement { get; set; }

                public Detail(int idDemande, int idLigneTransac)
                {
                    IdDemande = idDemande;
                    IdLigneTransaction = idLigneTransac;
                }
            }
        }

        /// <summary>
        /// One daily activity entry for a transaction, with cost, price, the action taken and its
        /// group. Action and GroupeActionPosee are independent properties, and nothing here keeps
        /// them consistent, so callers set both. Unassigned, they read nouveauDetail and nouveau,
        /// both 0.
        /// </summary>
        public class DuJour
        {
            public int idTransactionDuJour { get; set; }
            public int IdTransaction { get; set; }
            public DateTime Date { get; set; }
            public decimal Cout { get; set; }
            public decimal Prix { get; set; }
            public TypeDeTransaction TypeTransaction { get; set; }
            public ActionPosee Action { get; set; }
            public int IdSuccursale { get; set; }
            public Groupe GroupeActionPosee { get; set; }

            public DuJour(int idDuJour, int idTransaction)
            {
                idTransactionDuJour = idDuJour;
                IdTransaction = idTransaction;
            }

            public enum ActionPosee
            {
                nouveauDetail = 0,
                modificationPrix = 1,
                modificationQte = 2,
                detailSupprime = 3,
                retourMarchandise = 4,
                annulerRetourMarchandise = 5,
                soumissionABV = 6,
                retrograderSoumission = 7,
                factureRenverser = 8,
                modificationCout = 9,
                annulerTransaction = 10
            }

            public enum Groupe
            {
                nouveau = 0,
                modification = 1,
                retourMarchandise = 2,
                retrograderAnnulerRenverser = 3,
                facturer = 4,
            }

            public enum Sommaire
            {
                sommaireDeLaFacturation = 0,
                sommaireDesActivites = 1,
            }
        }

        /// <summary>
        /// The constructor takes all fourteen values by position. The modification and approval ids
        /// and dates are the only nullable members; the creation data is always required.
        /// </summary>
        public class CommandeClientRecu
        {
            public int IdTransaction { get; set; }
            public int IdCommandeClient { get; set; }
            public string NumeroCommandeClient { get; set; }
            public string Compagnie { get; set; }
            public string Courriel { get; set; }
            public int IdUsagerClient { get; set; }
            public string NomUsagerClient { get; set; }
            public DateTime DateCreation { get; set; }
            public int? IdUsagerModification { get; set; }
            public string NomUsagerModification { get; set; }
            public string CourrielUsagerModification { get; set; }
            public DateTime? DateUsagerModification { get; set; }
            public int? IdUsagerApprobation { get; set; }
            public DateTime? DateApprobation { get; set; }

            public CommandeClientRecu(int idtransac, int idcommclient, string numcommclient, string compagnie, string courriel, int idusager, string nomusager, DateTime datecreation, int? idusagermodif, string nomusagermodif, string courrielusagermodif, DateTime? dateusagermodif, int? idusagerapprobation, DateTime? dateapprobation)
            {
                IdTransaction = idtransac;
                IdCommandeClient = idcommclient;
                NumeroCommandeClient = numcommclient;
                Compagnie = compagnie;
                Courriel = courriel;
                IdUsagerClient = idusager;
                NomUsagerClient = nomusager;
                DateCreation = datecreation;
                IdUsagerModification = idusagermodif;
                NomUsagerModification = nomusagermodif;
                CourrielUsagerModification = courrielusagermodif;
                DateUsagerModification = dateusagermodif;
                IdUsagerApprobation = idusagerapprobation;
                DateApprobation = dateapprobation;
            }
        }

        /// <summary>
        /// Cost and selling totals of a transaction at a given Date, split into materials and
        /// installation, plus a materials pair under the SansProv names. The constructor fixes the
        /// transaction and date and leaves every total at 0.
        /// </summary>
        public class Profitabilite
        {
            public int IdTransaction { get; set; }
            public DateTime Date { get; set; }
            public decimal CoutantMateriaux { get; set; }
            public decimal VendantMateriaux { get; set; }
            public decimal CoutantInstallation { get; set; }
            public decimal VendantInstallation { get; set; }
            public decimal CoutantSansProvMateriaux { get; set; }
            public decimal VendantSansProvMateriaux { get; set; }

            public Profitabilite(int idTransac, DateTime date)
            {
                IdTransaction = idTransac;
                Date = date;
            }
        }

        /// <summary>
        /// Field-only record whose single constructor is empty. Each field starts at 0, false or
        /// null until assigned, and TypeLigne starts at titreGroupe.
        /// </summary>
        public class ProfitabiliteDetail
        {
            public int IdLigneTransaction;
            public int IdProduit;
            public int IdStock;
            public int IdGroupe;
            public int IdFacture;
            public int IdCategorie;
            public int IdInstallationDetaille;
            public int? Ligne;
            public string Description;
            public string UM;
            public decimal QteVendue;
            public decimal Cout;
            public decimal Provision;
            public decimal Escompte;
            public decimal Prix;
            public decimal PrixModifiable;
            public decimal CoutantFacture;
            public decimal VendantFacture;
            public decimal PrixDetailStock;
            public decimal MtnPayeFourn;
            public decimal? Budget;
            public decimal? Octroye;
            /// <summary>
            /// Resolves to Transaction.Detail.TypeDeLigne, the same line kinds used by Detail.
            /// </summary>
            public Detail.TypeDeLigne TypeLigne;
            public bool Modifie;
            public bool Selectionner;
            public bool EnsembleGele;
            public bool CoutGeler;
            public int? IdTransactionEnsemble;
            public string LigneEnsemble;

            public ProfitabiliteDetail()
            {

            }
        }

        /// <summary>
        /// The constructor sets every member, storing its prixdetail argument in Prix. Prix stays
        /// nullable, so a null price passes straight through.
        /// </summary>
        public class EnsembleProduit
        {
            public int IdTransactionEnsemble { get; set; }
            public int IdTransaction { get; set; }
            public int IdEnsemble { get; set; }
            public decimal Quantite { get; set; }
            public string Description { get; set; }
            public string Note { get; set; }
            public string Piece { get; set; }
            public decimal? Prix { get; set; }

            public EnsembleProduit(int idtransactionensemble, int idtransaction, int idensemble, decimal quantite, string description, string note, string piece, decimal? prixdetail)
            {
                IdTransactionEnsemble = idtransactionensemble;
                IdTransaction = idtransaction;
                IdEnsemble = idensemble;
                Quantite = quantite;
                Description = description;
                Note = note;
                Piece = piece;
                Prix = prixdetail;
            }
        }

        /// <summary>
        /// Quantity tied to one transaction line and one location. Both ids are fixed at
        /// construction; only Quantite can change.
        /// </summary>
        public class Cueillette
        {
            public int IdLigneTransaction { get; }
            public int IdLocalisation { get; }
            public decimal Quantite { get; set; }

            public Cueillette(int idLigneTransac, int idLoc)
            {
                IdLigneTransaction = idLigneTransac;
                IdLocalisation = idLoc;
            }
        }

        /// <summary>
        /// TypeDeLigne is a public field, while its neighbours are properties, and it defaults to
        /// detail (0). The names are swapped relative to Transaction.Detail, where TypeDeLigne is
        /// the enum and TypeLigne the field.
        /// </summary>
        public class InstallationDetaille
        {
            public int IdInsDetaille { get; set; }
            public int IdLigneTransaction { get; set; }
            public int? IdProduit { get; set; }
            public int? IdUniteMesure { get; set; }
            public int Ordre { get; set; }
            public string Description { get; set; }
            public decimal Quantite { get; set; }
            public decimal Cout { get; set; }
            public decimal? Prix { get; set; }
            public string Note { get; set; }
            public string Piece { get; set; }
            public TypeLigne TypeDeLigne;
            public bool CoutGeler { get; set; }
            public decimal? Budget { get; set; }

            public InstallationDetaille(int idInsDtl, int idLigneTransac, int ordre)
            {
                IdInsDetaille = idInsDtl;
                IdLigneTransaction = idLigneTransac;
                Ordre = ordre;
            }

            public enum TypeLigne
            {
                detail = 0,
                livraison = 1,
            }
        }

        /// <summary>
        /// Links an original and a final transaction to a user and a vehicle through its id
        /// properties. Every value comes from the constructor.
        /// </summary>
        public class InventaireCamion
        {
            public int IdTransactionInvCamion { get; set; }
            public int IdTransactionOriginale { get; set; }
            public int IdTransactionFinale { get; set; }
            public int IdUsager { get; set; }
            public int IdVehicule { get; set; }

            public InventaireCamion(int idtransacinvcamion, int idtransacoriginale, int idtransacfinale, int idusager, int idvehicule)
            {
                IdTransactionInvCamion = idtransacinvcamion;
                IdTransactionOriginale = idtransacoriginale;
                IdTransactionFinale = idtransacfinale;
                IdUsager = idusager;
                IdVehicule = idvehicule;
            }

            /// <summary>
            /// One stock quantity at a location within an InventaireCamion, linked by
            /// IdTransactionInvCamion. The parameterless constructor leaves every member at 0 or
            /// false.
            /// </summary>
            public class Detail
            {
                public int IdDetail { get; set; }
                public int IdTransactionInvCamion { get; set; }
                public int IdStock { get; set; }
                public decimal Quantite { get; set; }
                public int IdLocalisation { get; set; }
                public int IdLigneTransaction { get; set; } // Pour la savoir de quel bon de commande provient le produit.
                public bool TraiteParVendeur { get; set; } // Le vendeur balaye les produits d'un magasinier au complet sans tout cochez en traité. La colonne TraiteParVendeur est nécessaire pour savoir ceux qu'il raporte au magasinier.

                public Detail()
                {

                }

                public Detail(int iddetail, int idtransacinvcamion, int idstock, decimal qte, int idloc, int idlignetransac, bool traiteparvendeur)
                {
                    IdDetail = iddetail;
                    IdTransactionInvCamion = idtransacinvcamion;
                    IdStock = idstock;
                    Quantite = qte;
                    IdLocalisation = idloc;
                    IdLigneTransaction = idlignetransac;
                    TraiteParVendeur = traiteparvendeur;
                }
            }
        }

        /// <summary>
        /// Field-only record. Statut here is a plain int, not the Transaction.Detail.Statut enum,
        /// and both dates default to DateTime.MinValue.
        /// </summary>
        public class VmAppelService
        {
            public string Numero;
            public string TypeFr;
            public string TypeAn;
            public string Description;
            public string Representant;
            public string FournisseurService;
            public string Reference;
            public int Statut;
            public DateTime Date;
            public DateTime DateSuivi;
        }

        /// <summary>
        /// Links two transaction lines, IdLigneTransactionLivrer and IdLigneTransactionRetourner,
        /// with a quantity, price, type, date, user and succursale, all get-only and set once. Only
        /// Commentaire and IdNotificationRetourProduit can change later. The constructor's
        /// parameter order (quantity, price, type, date, user, succursale) differs from the
        /// property order, so check positions when calling it.
        /// </summary>
        public class Retour
        {
            public int IdRetour { get; }
            public int IdLigneTransactionLivrer { get; }
            public int IdLigneTransactionRetourner { get; }
            public int IdUsager { get; }
            public int IdSuccursale { get; }
            public decimal Quantite { get; }
            public decimal Prix { get; }
            public DateTime Date { get; }
            public Type TypeDeRetour { get; }
            public string Commentaire { get; set; }
            public int? IdNotificationRetourProduit { get; set; }

            public Retour(int idRetour, int idLigneLivrer, int idLigneRetourner, decimal qte, decimal prix, Type type, DateTime date, int idUsager, int idSucc)
            {
                IdRetour = idRetour;
                IdLigneTransactionLivrer = idLigneLivrer;
                IdLigneTransactionRetourner = idLigneRetourner;
                Quantite = qte;
                Prix = prix;
                TypeDeRetour = type;
                Date = date;
                IdUsager = idUsager;
                IdSuccursale = idSucc;
            }

            /// <summary>
            /// As in Forfaitaire and Paiement, this nested Type hides System.Type inside the class.
            /// </summary>
            public enum Type
            {
                quantite = 0,
                forfaitaire = 1
            }
        }

        /// <summary>
        /// Numbered from 0, so the first member doubles as the value of an unassigned
        /// BoutiqueDeLaCommandeEnLigne.
        /// </summary>
        public enum BoutiqueShopify
        {
            boutiquePrincipal = 0,
            deuxiemeBoutique = 1,
        }
    }
}
