/*
 * Holds the inputs and the working state for printing many kinds of reports as a PrintDocument.
 * Each constructor overload matches one report family: it stores the Rapport type, the printer
 * settings and that report's data or filters in fields, and leaves every other field at its
 * default. Several overloads also switch the default page to landscape, some always and some only
 * for certain Rapport values or formats. Fields named as counters, totals and flags start at zero,
 * false or true before any page is drawn. Only the constructor that takes a given list fills that
 * list, so the others leave it null.
 */
using ClosedXML.Excel;
using MoreLinq;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
    {
    public partial class ImpRapport : PrintDocument
        {
        /// <summary>
        /// Counter fields start at zero with the document, so each new ImpRapport begins its count
        /// from zero.
        /// </summary>
        int compteur = 0;
        /// <summary>
        /// Unlike the other counters, this starts at -1 rather than 0.
        /// </summary>
        int idVendeur = -1;
        int reference = 0;
        int compteur2 = 0;
        int compteur3 = 0;
        int idProduit;
        int idStock;
        int idSucc;
        string codeCategorie = "";
        string fournisseur = "";
        string noFac = "";
        Rapport type;
        Horaire typeHoraire;
        string selonEnMainOuDispo;
        string succursale;
        RENSATIX.Comptabilite.Fournisseur ceFournisseur;
        string strFournisseur = "";
        int intFournisseurService = 0;
        string strClient = "";
        int intTypeAppel = 0;
        /// <summary>
        /// Public so the page counter can be read or reset outside the class; it starts at zero.
        /// </summary>
        public int page = 0;
        int periodeEnCours = 0;
        int idCatEnCours;
        /// <summary>
        /// Decimal and double accumulators all start at zero; no constructor below writes to them,
        /// so a new instance always begins with empty sums.
        /// </summary>
        decimal totalSousTotal = 0;
        decimal totalTPS = 0;
        decimal totalTVP = 0;
        decimal totalTotal = 0;
        double totalAchat = 0;
        double totalVente = 0;
        double totalAchatPrecedent = 0;
        double totalVentePrecedent = 0;
        decimal grandTotalAchat = 0;
        decimal grandTotalVente = 0;
        decimal totalMontant = 0;
        decimal totalEscompte = 0;
        decimal totalCout = 0;
        double totalVenteCat = 0;
        double totalAchatCat = 0;
        double totalAchatCatPrecedent = 0;
        double totalVenteCatPrecedent = 0;
        double totalAchatSansPose = 0;
        double totalVenteSansPose = 0;
        double totalVenteSeulementPose = 0;
        double totalAchatSeulementPose = 0;
        double totalAchatSansPosePrecedent = 0;
        double totalVenteSansPosePrecedent = 0;
        double totalVenteSeulementPosePrecedent = 0;
        double totalAchatSeulementPosePrecedent = 0;
        decimal totalJournalVente = 0;
        decimal totalJournalAchat = 0;
        /// <summary>
        /// Set only by the two building-report constructors, which sum NbrTransac over their lists;
        /// the other overloads leave it zero.
        /// </summary>
        double nbrTransac = 0;
        /// <summary>
        /// Set only by the comparative building-report constructor, from the previous-period list.
        /// </summary>
        double nbrTransacPrecedente = 0;
        decimal totalTotalAnterieure = 0;
        RENSATIX.Entites.Balance balance;
        int leCentre = 0;
        int largeur = 0;
        List<RENSATIX.Entites.CommandeFournisseur> lstCommandes;
        List<RENSATIX.Entites.QteMinimale> lstQteMinimale;
        List<RENSATIX.Entites.DetailPaiementPoseur> lstDtlPaiement;
        List<RENSATIX.Entites.HoraireJour> lstHoraire;
        /// <summary>
        /// Public, starts at zero like page.
        /// </summary>
        public int basDePage = 0;
        int idTransac = 0;
        int idLigneTransac = 0;
        int rangeCommission = 0;
        /// <summary>
        /// Fixed 20 by 3 grid of strings, created with every instance; all its cells start null.
        /// </summary>
        string[,] lesPaiements = new string[20, 3];
        string suiteDescription = "";
        SortieDImpression sortie;
        FormatDeRapport formatRapport;
        /// <summary>
        /// Each list field below is filled by the constructor that takes that list type and stays
        /// null for every other overload.
        /// </summary>
        List<Vente> lstVentes;
        List<Vente> lstVentesPrecedentes;
        List<Batiment> lstBatiments;
        List<Batiment> lstBatimentsPrecedents;
        /// <summary>
        /// Copy of lstBatimentsPrecedents built only by the comparative building-report
        /// constructor.
        /// </summary>
        List<Batiment> lstBatimentPrecedentsMirroir;
        List<ImpProduit> lstProduits;
        List<ImpProduit> lstProduitsPrecedents;
        /// <summary>
        /// Copy of lstProduitsPrecedents built only by the comparative product-report constructor.
        /// </summary>
        List<ImpProduit> lstProduitsPrecedentsMirroir;
        List<Commissions> lstCommissions;
        List<Commissions> lstCommissionsManquantes;
        List<VenteDuJour> lstVenteDuJour;
        List<VenteDuJour> lstDetailVenteDuJour;
        List<StatutBv> lstStatuts;
        List<StatutBv> lstDistinctStatuts;
        List<RENSATIX.Entites.MouvementInv> lstMouvement;
        List<VmBackorder> lstBO;
        List<RENSATIX.BO.EnCommande> lstEnCommandes;
        List<RENSATIX.Entites.Transaction.Detail> lstReserves;
        List<RENSATIX.Entites.HistoriqueFacture> lstHistoriqueFactures;
        List<RENSATIX.Entites.Transaction.ProduitACommander> lstACommander;
        List<RENSATIX.Entites.Transaction.ProduitATransferer.Detail> lstATransferer;
        List<VmListeTransactions> lstTransac;
        List<frmRapportInventaire.Inventaire> lstInventaire;
        List<RENSATIX.Entites.Transaction.Paiement> lstPaiements;
        string texteAImprimer;
        Criteres criteres;
        bool isSommaire;
        bool unVendeurParPage = false;
        bool changement = false;
        /// <summary>
        /// debut and dernierePage both start true, while premiereLigne and changement start false.
        /// </summary>
        bool debut = true;
        public bool dernierePage = true;
        bool premiereLigne = false;
        bool isGrouperParFourn = false;
        bool unJourParPage = false;
        StatutRequisition statutRequisition;
        StatutAppelService statutAppelService;
        int invLocation = 0;
        bool ExclureCoutants = false;
        bool ToutesSuccursales = false;
        List<VmEchantillons> lstEchantillons;
        List<frmRapportInventaire.Evaluation> lstEvaluation;
        RENSATIX.Entites.InstallationAssignation.Type typeAssignation;
        /// <summary>
        /// No constructor here sets these public fields, so they are null or empty until assigned
        /// from outside the constructors.
        /// </summary>
        public List<RENSATIX.Entites.SuiviTransaction.Entete> LstSuiviTransac;
        public List<RENSATIX.Entites.SuiviTransaction.Detail> LstSuiviTransacDtl;
        public string Reference;
        public string categorieEnCours;
        int idFournisseur = 0;
        int idCategorie = 0;
        bool isComparatif = false;
        /// <summary>
        /// Created empty with the instance so it is never null, even for overloads that do not take
        /// product ids; the journal-by-product constructor replaces it with a de-duplicated copy.
        /// </summary>
        List<int> lstIdProduits = new List<int>();
        bool isProvisionTransport = false;
        decimal totalComptabilise = 0;
        decimal totalComptabiliseAnterieure = 0;
        public List<VmLivraisonNonSorti> LstLivraisonNonSorti;
        /// <summary>
        /// Set only by the encaissements constructor.
        /// </summary>
        List<int> lstIdLigneTransac;

        public string ValeurRecherche;
        public Recherche RecherchePar;
        /// <summary>
        /// Created only by the MAJRapport constructor, with one zeroed pair per distinct non-null
        /// CompteGL; null for every other overload.
        /// </summary>
        Dictionary<string, decimal[]> lstCompteEtTotal;

        /// <summary>
        /// The percentage accumulators start at zero and the flag starts false.
        /// </summary>
        bool totalDejaCalcule = false;
        decimal pctGlobalTotalActuelle = 0;
        decimal pctGlobalTotalAnterieure = 0;
        /// <summary>
        /// dateDHoraire and dateFHoraire hold the period for the schedule, sales, product,
        /// commission and daily-sales overloads, while dateDebut and dateFin hold it for the
        /// requisition, service-call and journal-by-product overloads.
        /// </summary>
        DateTime dateDHoraire;
        DateTime dateFHoraire;
        DateTime dateDebut;
        DateTime dateFin;
        /// <summary>
        /// Public, set only by the MAJRapport constructor from its date argument.
        /// </summary>
        public DateTime DatePaiement;
        DateTime dateEnCours;
        DateTime DateEvaluation;

        List<RENSATIX.Entites.DetailEvaluationInventaire> ListeDetailsEvaluation;
        RENSATIX.Entites.EvaluationInventaire EvaluationInventaire;

        RapportEvaluationInventaire rapportEvaluationInventaire;

        public frmImpressionDialog.Afficher Afficher;

        /// <summary>
        /// Filled by the object-array evaluation constructor, while the next field is filled by the
        /// per-category sorted-list overload.
        /// </summary>
        object[] evaluationInv;
        SortedList<string, object[]> evaluationInvParCategorie;

        Direction direction;
        /// <summary>
        /// Set only by the MAJRapport constructor, which also derives lstCompteEtTotal from it.
        /// </summary>
        List<MAJRapport> CeRapport;

        /// <summary>
        /// Leaves PrinterSettings at the PrintDocument default; only livraisonNonSorti switches to
        /// landscape, and every other type keeps the default orientation.
        /// </summary>
        public ImpRapport(Rapport type)
            {
            this.type = type;
            if (type == Rapport.livraisonNonSorti) this.DefaultPageSettings.Landscape = true;
            }

        /// <summary>
        /// Liste des bons de transfert non sorti
        /// </summary>
        /// <param name="ps">Printer Setting</param>
        /// <param name="type">Type de rapport</param>
        public ImpRapport(PrinterSettings ps, Rapport type)
            {
            // Unlike the previous overload, this one takes printer settings and turns on landscape
            // for three report types instead of one.
            this.PrinterSettings = ps;
            this.type = type;
            if (type == Rapport.suiviTransaction || type == Rapport.suiviTransactionDetail || type == Rapport.livraisonNonSorti)
                this.DefaultPageSettings.Landscape = true;
            }
        /// <summary>
        /// Turns on landscape for every Rapport passed in, not just one type, with the invoice
        /// history as the data.
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, List<RENSATIX.Entites.HistoriqueFacture> lst)
            {
            this.type = type;
            this.lstHistoriqueFactures = lst;
            this.PrinterSettings = ps;
            this.DefaultPageSettings.Landscape = true;
            }


        /// <summary>
        /// Does not change orientation, so the sample list prints with the default page settings.
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, List<RENSATIX.VirtualMode.VmEchantillons> lst)
            {
            this.type = type;
            this.lstEchantillons = lst;
            this.PrinterSettings = ps;

            }

        /// <summary>
        /// Stores free text with its Direction and always prints landscape.
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, string ceTexte, Direction direction)
            {
            this.type = type;
            this.texteAImprimer = ceTexte;
            this.direction = direction;
            this.PrinterSettings = ps;
            this.DefaultPageSettings.Landscape = true;
            }
        /// <summary>
        /// Liste des produit à commander
        /// </summary>
        /// <param name="ps">Printer Setting</param>
        /// <param name="type">Type de rapport</param>
        /// <param name="lst">liste des produit à commander</param>
        public ImpRapport(PrinterSettings ps, Rapport type, List<RENSATIX.Entites.Transaction.ProduitACommander> lst)
            {
            this.type = type;
            this.lstACommander = lst;
            this.PrinterSettings = ps;
            this.DefaultPageSettings.Landscape = true;
            }

        /// <summary>
        /// Rapport de produit à transferer
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, List<RENSATIX.Entites.Transaction.ProduitATransferer.Detail> lst)
            {
            this.type = type;
            this.lstATransferer = lst;
            this.PrinterSettings = ps;
            this.DefaultPageSettings.Landscape = true;
            }

        /// <summary>
        /// Liste des quantites minimales par fournisseur
        /// </summary>
        /// <param name="ps">Printer Setting</param>
        /// <param name="type">Type de rapport</param>
        /// <param name="succursale">Succursale selectionné</param>
        public ImpRapport(PrinterSettings ps, Rapport type, RENSATIX.Comptabilite.Fournisseur supplier, string selonEnMainOuDispo, string succursale, List<RENSATIX.Entites.QteMinimale> lstQteMin)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.ceFournisseur = supplier;
            this.selonEnMainOuDispo = selonEnMainOuDispo;
            this.succursale = succursale;
            this.lstQteMinimale = lstQteMin;
            }
        /// <summary>
        /// Liste les factures 
        /// </summary>
        /// <param name="ps">Printer Setting</param>
        /// <param name="type">Type de rapport</param>

        public ImpRapport(PrinterSettings ps, Rapport type, SortieDImpression sortie, FormatDeRapport formatRapport, int laSuccursale)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.sortie = sortie;
            this.formatRapport = formatRapport;
            this.idSucc = laSuccursale;
            if (this.type == Rapport.listeFactures) this.DefaultPageSettings.Landscape = true;
            }

        /// <summary>
        /// idSucc is not set here, so it keeps its default of zero; the branch is kept as a string
        /// and the evaluation date in DateEvaluation.
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, ImpRapport.SortieDImpression sortie, ImpRapport.RapportEvaluationInventaire rapportEvaluationInventaire, DateTime DateEvaluationInv, string succursale)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.sortie = sortie;
            this.DateEvaluation = DateEvaluationInv;
            this.succursale = succursale;
            this.rapportEvaluationInventaire = rapportEvaluationInventaire;
            }

        /// <summary>
        /// Landscape only for journalVentes and listeEncaissements; other types stay in the default
        /// orientation.
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, SortieDImpression sortie, int laSuccursale)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.sortie = sortie;
            this.idSucc = laSuccursale;
            if (type == Rapport.journalVentes || type == Rapport.listeEncaissements)
                {
                this.DefaultPageSettings.Landscape = true;
                }
            }
        /// <summary>
        /// Builds lstCompteEtTotal from CeRapport, which must not be null. DistinctBy keeps the
        /// first row for each CompteGL, so Dictionary.Add never sees a duplicate key. For CompteGL
        /// values "A", "B", "A" and null, the result has keys "A" and "B", each mapped to a fresh
        /// decimal[2] holding {0, 0}.
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, SortieDImpression sortie, List<MAJRapport> ceRapport, int laSuccursale, DateTime date)
            {
            PrinterSettings = ps;
            this.DatePaiement = date;
            this.type = type;
            this.sortie = sortie;
            this.idSucc = laSuccursale;
            CeRapport = ceRapport;
            lstCompteEtTotal = new Dictionary<string, decimal[]>();
            foreach (var item in CeRapport.DistinctBy(r => r.CompteGL))
                {
                // A null account has no usable dictionary key, so rows without a CompteGL get no
                // entry.
                if (item.CompteGL == null) continue;
                else lstCompteEtTotal.Add(item.CompteGL, new decimal[2]);
                }
            
            }
        /// <summary>
        /// Rapport des heures
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, SortieDImpression sortie, Horaire typeHoraire, List<RENSATIX.Entites.HoraireJour> liste, DateTime dated, DateTime datef, int idFS = 0, RENSATIX.Entites.InstallationAssignation.Type typeAss = RENSATIX.Entites.InstallationAssignation.Type.installation)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.sortie = sortie;
            this.lstHoraire = liste;
            this.typeHoraire = typeHoraire;
            this.dateDHoraire = dated;
            this.dateFHoraire = datef;
            this.intFournisseurService = idFS;
            this.typeAssignation = typeAss;
            // When the start and end are the same DateTime, the report type switches to
            // Horaire.Date whatever typeHoraire was passed. The comparison includes the time of
            // day, so the same day with two different times keeps the caller's type.
            if (dated == datef)
                {
                this.typeHoraire = Horaire.Date;
                }
            }
        /// <summary>
        /// Rapport vendeur Perso
        /// </summary>                   
        /// <param name="type">Type de rapport</param>
        /// <param name="du">Date début</param>
        /// <param name="au">Date fin</param>
        public ImpRapport(PrinterSettings ps, Rapport type, DateTime du, DateTime au, List<Vente> lstVentes, Criteres criteres, bool isSommaire, bool unVendeurParPage)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.dateDHoraire = du;
            this.dateFHoraire = au;
            this.lstVentes = lstVentes;
            this.criteres = criteres;
            this.isSommaire = isSommaire;
            this.unVendeurParPage = unVendeurParPage;

            }
        /// <summary>
        /// Rapport vendeur Perso Comparatif
        /// </summary>                    
        /// <param name="type">Type de rapport</param>
        /// <param name="du">Date début</param>
        /// <param name="au">Date fin</param>
        public ImpRapport(PrinterSettings ps, Rapport type, DateTime du, DateTime au, List<Vente> lstVentes, Criteres criteres, bool isSommaire, bool unVendeurParPage, List<Vente> lstVentesPrecedentes)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.dateDHoraire = du;
            this.dateFHoraire = au;
            this.lstVentes = lstVentes;
            this.criteres = criteres;
            this.isSommaire = isSommaire;
            this.unVendeurParPage = unVendeurParPage;
            this.lstVentesPrecedentes = lstVentesPrecedentes;
            this.DefaultPageSettings.Landscape = true;
            }
        /// <summary>
        /// Rapport vente par poseurs
        /// </summary>                    
        /// <param name="type">Type de rapport</param>
        /// <param name="du">Date début</param>
        /// <param name="au">Date fin</param>
        public ImpRapport(PrinterSettings ps, Rapport type, DateTime du, DateTime au, List<Batiment> lstVentes, Criteres criteres, bool isSommaire, bool unVendeurParPage)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.dateDHoraire = du;
            this.dateFHoraire = au;
            this.lstBatiments = lstVentes;
            this.criteres = criteres;
            this.isSommaire = isSommaire;
            this.unVendeurParPage = unVendeurParPage;
            this.nbrTransac = Convert.ToDouble(lstBatiments.Sum(b => b.NbrTransac));
            }
        /// <summary>
        /// Rapport par produit
        /// </summary>
        /// <param name="type">Type de rapport</param>
        /// <param name="du">Date début</param>
        /// <param name="au">Date fin</param>
        public ImpRapport(PrinterSettings ps, Rapport type, DateTime du, DateTime au, List<ImpProduit> lstProduits, bool isSommaire, bool isGrouperParFourn)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.dateDHoraire = du;
            this.dateFHoraire = au;
            this.lstProduits = lstProduits;
            this.isSommaire = isSommaire;
            criteres = Criteres.tous;
            this.isGrouperParFourn = isGrouperParFourn;
            }
        /// <summary>
        /// Rapport des ventes par produit
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, DateTime du, DateTime au, List<ImpProduit> lstProduits, bool isSommaire, bool isGrouperParFourn, List<ImpProduit> lstProduitsPrecedents)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.dateDHoraire = du;
            this.dateFHoraire = au;
            this.lstProduits = lstProduits;
            this.isSommaire = isSommaire;
            criteres = Criteres.tous;
            this.isGrouperParFourn = isGrouperParFourn;
            this.lstProduitsPrecedents = lstProduitsPrecedents;
            // The copy is a separate list with the same items in the same order, so adding to or
            // removing from one list leaves the other unchanged. foreach throws if
            // lstProduitsPrecedents is null.
            lstProduitsPrecedentsMirroir = new List<ImpProduit>();
            foreach (var b in this.lstProduitsPrecedents)
                {
                lstProduitsPrecedentsMirroir.Add(b);
                }
            this.DefaultPageSettings.Landscape = true;
            }

        /// <summary>
        /// Rapport vente par poseurs avec comparatif
        /// </summary>
        /// <param name="type">Type de rapport</param>
        /// <param name="du">Date début</param>
        /// <param name="au">Date fin</param>
        public ImpRapport(PrinterSettings ps, Rapport type, DateTime du, DateTime au, List<Batiment> lstVentes, Criteres criteres, bool isSommaire, bool unVendeurParPage, List<Batiment> lstBatimentsPrecedents)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.dateDHoraire = du;
            this.dateFHoraire = au;
            this.lstBatiments = lstVentes;
            this.criteres = criteres;
            this.isSommaire = isSommaire;
            this.unVendeurParPage = unVendeurParPage;
            this.lstBatimentsPrecedents = lstBatimentsPrecedents;
            this.DefaultPageSettings.Landscape = true;
            this.nbrTransac = lstBatiments.Sum(b => b.NbrTransac);
            this.nbrTransacPrecedente = this.lstBatimentsPrecedents.Sum(b => b.NbrTransac);
            // Same copying rule as the product overload: a separate list holding the same
            // buildings in the same order.
            lstBatimentPrecedentsMirroir = new List<Batiment>();
            foreach (var b in this.lstBatimentsPrecedents)
                {
                lstBatimentPrecedentsMirroir.Add(b);
                }
            }
        /// <summary>
        /// Rapport des encaissements
        /// </summary>
        /// <param name="type">Type de rapport</param>
        /// <param name="lstDtlTransac">Liste des montant</param>
        public ImpRapport(PrinterSettings ps, Rapport type, SortieDImpression sortie, List<RENSATIX.Entites.DetailPaiementPoseur> lstDtlTransac, List<int> lstIdLigneTransac)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.sortie = sortie;
            this.lstDtlPaiement = lstDtlTransac;
            this.lstIdLigneTransac = lstIdLigneTransac;
            }
        /// <summary>
        /// Rapport des commissions
        /// </summary>
        /// <param name="type">Type de rapport</param>
        /// <param name="lstCommissions">Liste des vendeurs et les commissions</param>
        /// <param name="du">Date début</param>
        /// <param name="au">Date fin</param>
        /// <param name="criteres">Type de critère (Vendeur, Succursale ou Tous)</param>
        public ImpRapport(PrinterSettings ps, Rapport type, List<Commissions> lstCommissions, DateTime du, DateTime au, Criteres criteres, FormatDeRapport format, int idSucc)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.dateDHoraire = du;
            this.dateFHoraire = au;
            this.lstCommissions = lstCommissions;
            this.criteres = criteres;
            this.formatRapport = format;
            this.idSucc = idSucc;
            if (format == FormatDeRapport.Detaille)
                this.DefaultPageSettings.Landscape = true;
            }

        /// <summary>
        /// Rapport par statut
        /// </summary>
        /// <param name="type">Type de rapport</param>
        /// <param name="lstStatut">Liste des statuts</param>
        public ImpRapport(PrinterSettings ps, Rapport type, List<StatutBv> lstStatut)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.lstStatuts = lstStatut;
            this.DefaultPageSettings.Landscape = true;
            }

        /// <summary>
        /// Rapport vente du jour
        /// </summary>
        /// <param name="type">Type de rapport</param>
        /// <param name="lstVentes">liste des ventes du jour</param>
        /// <param name="du">Date du début</param>
        /// <param name="au">Date de fin</param>
        public ImpRapport(PrinterSettings ps, Rapport type, List<VenteDuJour> lstVentes, DateTime du, DateTime au, List<VenteDuJour> lstDetail)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.dateDHoraire = du;
            this.dateFHoraire = au;
            this.lstVenteDuJour = lstVentes;
            this.lstDetailVenteDuJour = lstDetail;
            }
        /// <summary>
        /// Rapport d'inventaire
        /// </summary>
        /// <param name="type">Type de rapport</param>
        public ImpRapport(PrinterSettings ps, Rapport type, List<RENSATIX.Entites.MouvementInv> lst, int idProduit, int idStock)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.lstMouvement = lst;
            this.idProduit = idProduit;
            this.idStock = idStock;
            }
        /// <summary>
        /// Also stores the Afficher option from the print dialog, and always prints landscape.
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, List<VmBackorder> lst, frmImpressionDialog.Afficher aff)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.lstBO = lst;
            this.Afficher = aff;
            this.DefaultPageSettings.Landscape = true;
            }

        /// <summary>
        /// Always landscape, with the on-order list as the only data.
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, List<RENSATIX.BO.EnCommande> lst)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.lstEnCommandes = lst;
            this.DefaultPageSettings.Landscape = true;
            }

        /// <summary>
        /// Always landscape, with the supplier orders as the only data.
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, List<RENSATIX.Entites.CommandeFournisseur> lst)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.lstCommandes = lst;
            this.DefaultPageSettings.Landscape = true;
            }

        /// <summary>
        /// Rapport des reserves
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, int idProduit, List<RENSATIX.Entites.Transaction.Detail> lst, int idStock)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.lstReserves = lst;
            this.idProduit = idProduit;
            this.idStock = idStock;
            }

        /// <summary>
        /// Only stores the transaction list, with no dates and no orientation change.
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, List<VmListeTransactions> lst)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.lstTransac = lst;
            }
        /// <summary>
        /// Liste des requis
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, StatutRequisition statut, string leFournisseur, DateTime du, DateTime au)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.dateDebut = du;
            this.dateFin = au;
            this.strFournisseur = leFournisseur;
            this.statutRequisition = statut;
            }

        /// <summary>
        /// Liste des appel service
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, StatutAppelService statut, int leFournisseurService, string leClient, int typeAppel, DateTime du, DateTime au, string fourn)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.dateDebut = du;
            this.dateFin = au;
            this.intFournisseurService = leFournisseurService;
            this.statutAppelService = statut;
            this.strClient = leClient;
            this.intTypeAppel = typeAppel;
            this.fournisseur = fourn;
            }

        /// <summary>
        /// Balance d'une journee
        /// </summary>
        public ImpRapport(PrinterSettings ps, RENSATIX.Entites.Balance balance)
            {
            this.PrinterSettings = ps;
            this.balance = balance;
            this.type = Rapport.balanceCaisse;
            }

        /// <summary>
        /// Takes the evaluation as a plain object array together with its format and branch id.
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, Object[] obj, FormatDeRapport format, int idSucc)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.formatRapport = format;
            this.evaluationInv = obj;
            this.idSucc = idSucc;
            }

        /// <summary>
        /// Same as the object-array overload, but with one entry per category key in a SortedList.
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, SortedList<string, Object[]> lst, FormatDeRapport format, int idSucc)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.formatRapport = format;
            this.evaluationInvParCategorie = lst;
            this.idSucc = idSucc;
            }

        /// <summary>
        /// Always landscape; the two flags are stored as given, next to the inventory list.
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, List<frmRapportInventaire.Inventaire> lst, bool exclureCoutants, bool toutesSuccursales)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.lstInventaire = lst;
            this.ExclureCoutants = exclureCoutants;
            this.ToutesSuccursales = toutesSuccursales;
            this.DefaultPageSettings.Landscape = true;
            }

        /// <summary>
        /// Landscape only for the Detaille format, like the commission overload.
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, List<frmRapportInventaire.Evaluation> lst, FormatDeRapport format, int idSucc)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.formatRapport = format;
            this.lstEvaluation = lst;
            this.idSucc = idSucc;
            if (this.formatRapport == FormatDeRapport.Detaille) this.DefaultPageSettings.Landscape = true;
            }

        /// <summary>
        /// Always landscape; unJourParPage is stored as given.
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, List<RENSATIX.Entites.Transaction.Paiement> lstPaiements, bool unJourParPage, int idSucc)
            {
            this.type = type;
            this.lstPaiements = lstPaiements;
            this.unJourParPage = unJourParPage;
            this.idSucc = idSucc;
            this.PrinterSettings = ps;
            this.DefaultPageSettings.Landscape = true;
            }

        /// <summary>
        /// Journal de Vente detaillé par produit ou journal de vente detaillé par produit avec comparatif
        /// </summary>
        public ImpRapport(PrinterSettings ps, Rapport type, FormatDeRapport formatRapport, DateTime du, DateTime au, int idSuccursale, int idFournisseur, int idCategorie, List<int> lstIdProduits, bool isComparatif, bool isProvisionTransport)
            {
            this.PrinterSettings = ps;
            this.type = type;
            this.formatRapport = formatRapport;
            this.dateDebut = du;
            this.dateFin = au;
            this.idFournisseur = idFournisseur;
            this.idCategorie = idCategorie;
            this.idSucc = idSuccursale;
            // Duplicate product ids are dropped, so [4, 7, 4] becomes two ids, 4 and 7. This
            // replaces the empty list the field was created with. lstIdProduits must not be null,
            // or Distinct throws.
            this.lstIdProduits = lstIdProduits.Distinct().ToList();
            this.isComparatif = isComparatif;
            this.isProvisionTransport = isProvisionTransport;
            // Landscape when the format is Detaille or the report is comparative; a summary that
            // is not comparative keeps the default orientation.
            if (this.formatRapport == FormatDeRapport.Detaille || this.isComparatif) this.DefaultPageSettings.Landscape = true;
            }

        /// <summary>
        /// Sets nothing, so type keeps the zero value of Rapport and all lists except the
        /// pre-created ones stay null.
        /// </summary>
        public ImpRapport()
            {

            }
        }
    }
