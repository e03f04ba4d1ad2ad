/*
 * Groups the value structs used for totals, inventory quantities and per-line availability with a
 * large set of lazily built helper objects and a nested Facturation class that loads transactions
 * from MySQL. Each Get property checks its private backing field and, when that field is null,
 * constructs the helper and stores it. Later reads on the same GetDatabase instance therefore
 * return that same object. The helper objects are shared state for the lifetime of the GetDatabase
 * object. Facturation.GetLstTransactions opens its own connection per call and maps every row of
 * the transactions table into a Transaction by column position.
 */
using ClosedXML.Excel;
using Dapper;
using static ShopifySync.Synchronisation;
using System;
using System.IO.Compression;
using System.Text;
using MySqlConnector;
using System.Collections.Generic;
using System.Linq;
using CsvHelper.Configuration;
using CsvHelper;
using System.Data;
using System.Dynamic;
using System.Windows.Forms;
using System.Xml.XPath;
using RENSATIX.Entites;

namespace RENSATIX.Entites
{
	public partial class GetDatabase
	{
		/// <summary>
		/// Holds a subtotal, two tax amounts and their labels.
		/// </summary>
		public struct StructTotaux
		{
			public decimal soustotal;
			public decimal taxe1;
			public decimal taxe2;
			public decimal totalTaxe;
			public string libelleTaxe1;
			public string libelleTaxe2;
			/// <summary>
			/// Adds the subtotal and both taxes with no rounding, so 100 + 5 + 9.975 gives 114.975.
			/// totalTaxe is not part of this sum.
			/// </summary>
			public decimal GetTotal => soustotal + taxe1 + taxe2;

			public StructTotaux(decimal st, decimal tax1, decimal tax2, string lblTax1, string lblTax2)
			{
				soustotal = st;
				taxe1 = tax1;
				taxe2 = tax2;
				libelleTaxe1 = lblTax1;
				libelleTaxe2 = lblTax2;
				// The constructor sets totalTaxe to zero, and nothing else in this struct changes
				// it. A caller that needs it must assign it after construction.
				totalTaxe = default(decimal);
			}
		}

		/// <summary>
		/// Per-stock inventory snapshot. The two available figures are computed once in the
		/// constructor from the quantities passed in, so later changes to enmain, reserve or
		/// encommande do not update them.
		/// </summary>
		public struct StructInventaire
		{
			public int idstock;
			public int numerostock;
			public decimal enmain;
			public decimal reserve;
			public decimal encommande;
			public decimal disponible;
			public decimal disponibleIncluantCommande;
			public decimal reserveexcluantcommande;
			public string lotteinture;
			public string Localisation;
			public decimal reserveCommande;
			/// <summary>
			/// localisation defaults to an empty string when omitted. calculQteDisp selects which
			/// formula fills disponible, while disponibleIncluantCommande always uses the formula
			/// that includes ordered stock.
			/// </summary>
			public StructInventaire(int idStck, int num, string lotTeinture, decimal enMain, decimal res, decimal enComm,decimal resExcluantCommande, Parametre.CalculQuantiteDisponible calculQteDisp, string localisation = "")
			{
				idstock = idStck;
				numerostock = num;
				lotteinture = lotTeinture;
				enmain = enMain;
				reserve = res;
				encommande = enComm;
				// reserveCommande is not a constructor parameter, so it starts at zero until a
				// caller assigns it.
				reserveCommande = default;
				reserveexcluantcommande = resExcluantCommande;
				// Rounds to 4 decimals with midpoint away from zero, so 1.23455 becomes 1.2346 and
				// -1.23455 becomes -1.2346. Example: enmain 10, reserve 4, encommande 3 gives 9.
				disponibleIncluantCommande = Math.Round(enmain - reserve + encommande, 4, MidpointRounding.AwayFromZero);

				this.Localisation = localisation;
				// In exclureEnCommande mode, disponible ignores reserve and encommande and
				// subtracts only reserveexcluantcommande. With enmain 10 and resExcluantCommande
				// 2, it gives 8. Any other mode makes disponible equal to
				// disponibleIncluantCommande, 9 in the example above.
				if (calculQteDisp == Parametre.CalculQuantiteDisponible.exclureEnCommande)
					disponible = Math.Round(enmain - reserveexcluantcommande, 4, MidpointRounding.AwayFromZero);
				else
					disponible = Math.Round(enmain - reserve + encommande, 4, MidpointRounding.AwayFromZero);
			}
		}

		/// <summary>
		/// Four quantities grouped under the names enmain, encommande, entransfert and aucune. The
		/// constructor copies them as given, with no rounding or checks.
		/// </summary>
		public struct StructPriorite
		{
			public decimal enmain;
			public decimal encommande;
			public decimal entransfert;
			public decimal aucune;
			public StructPriorite(decimal enMain, decimal enComm, decimal enTrans, decimal aucune)
			{
				enmain = enMain;
				encommande = enComm;
				entransfert = enTrans;
				this.aucune = aucune;
			}
		}

		/// <summary>
		/// Pairs an order line id with a quantity. The constructor stores both values unchanged.
		/// </summary>
		public struct StructDisponibleParCommande
		{
			public int IdLigneCommande;
			public decimal Quantite;

			public StructDisponibleParCommande(int idLigneComm, decimal qte)
			{
				IdLigneCommande = idLigneComm;
				Quantite = qte;
			}
		}

		/// <summary>
		/// Pairs a transfer line id with a quantity, in the same shape as
		/// StructDisponibleParCommande.
		/// </summary>
		public struct StructDisponibleParTransfert
		{
			public int IdLigneTransfert;
			public decimal Quantite;

			public StructDisponibleParTransfert(int idLigneTransfert, decimal qte)
			{
				IdLigneTransfert = idLigneTransfert;
				Quantite = qte;
			}
		}

		/// <summary>
		/// Pairs a transaction line id with a shipped price and a flat-rate invoice amount, stored
		/// as given, so the two amounts can be compared per line.
		/// </summary>
		public struct StructExpVsFactureForfaitaire
		{
			public int IdLigneTransaction;
			public decimal PrixExpedie;
			public decimal FactureForfaitaire;

			public StructExpVsFactureForfaitaire(int idLigneTransac, decimal prixExp, decimal factForfaitaire)
			{
				IdLigneTransaction = idLigneTransac;
				PrixExpedie = prixExp;
				FactureForfaitaire = factForfaitaire;
			}
		}

		/// <summary>
		/// One unshipped quantity with the branch, location, stock and product ids it belongs to.
		/// Localisation carries the location text alongside IdLocalisation.
		/// </summary>
		public struct StructLivraisonNonExpedie
		{
			public int IdSuccursale;
			public int IdLocalisation;
			public string Localisation;
			public decimal QteNonExpedie;
			public int IdStock;
			public int IdProduit;

			public StructLivraisonNonExpedie(int idSucc, int idLoc, string loc, decimal qte, int idstock, int idProduit)
			{
				IdSuccursale = idSucc;
				IdLocalisation = idLoc;
				Localisation = loc;
				QteNonExpedie = qte;
				IdStock = idstock;
				this.IdProduit = idProduit;
			}
		}

		/// <summary>
		/// Backing fields for the Get properties below. Each stays null until its property is first
		/// read, and is then reused on every later read.
		/// </summary>
		private Facturation facturation;
		private Categorie categorie;
		private Produit produit;
		private Stock stock;
		private TaxeAcombaX taxeAcombaX;
		private Inventaire inventaire;
		private Priorite priorite;
		private ProduitACommander produitACommander;
		private Reception reception;
		private Occurence occurence;
		private Livraison livraison;
		private Localisation localisation;
		private LocalisationStock localisationStock;
		private Retour retour;
		private Cueillette cueillette;
		private TransfertAcombaX transfertAcombaX;
		private Forfaitaire forfaitaire;
		private RapportCommande rapportCommande;
		private PaiementClient paiementClient;
		private Rappel rappel;
		private AppelService appelService;
		private ControleInstallation controleInstallation;
		private Transfert transfert;
		private InstallationDetaille installationDetaille;
		private Projet projet;
		private SoumissionMultiple soumissionMultiple;
		private AdresseLivraison adresseLivraison;
		private Commande commande;
		private Notification notification;
		private PrioriteOriginale prioriteOriginale;
		private PayableFournisseur payableFournisseur;
		private Equipe equipe;
		private CompteGL compteGL;
		private ModePaiement modePaiement;
		private Taxe taxe;
		private TermePaiement termePaiement;
		private Exercice exercice;
		private Devise devise;
		private Recevable recevable;
		private Client client;
		private Pays pays;
		private Province province;
		private Credit credit;
		private Succursale succursale;
		private EcritureComptable ecritureComptable;
		private InscriptionClient inscriptionClient;
		private TransfertClient transfertClient;
		private Echantillon echantillon;
		private Image image;
		private RapportClient rapportClient;
		private Payable payable;
		private Fournisseur fournisseur;
		private ProvisionTransport provisionTransport;
		private FactureFournisseur factureFournisseur;
		private CommandePoseur commandePoseur;
		private Requisition bonDeRetour;
		private RequisitionsFournisseur bonretourFournisseur;
		private InstitutionFinanciere institutionFinanciere;
		private PaiementFournisseur paiementFournisseur;
		private TransfertFournisseur transfertFournisseur;
		private ConciliationBancaire conciliationBancaire;
		private Template template;
		private RapportComptabilite rapportComptabilite;
		private RapportFournisseur rapportFournisseur;
		private EcartCaisse ecartCaisse;
		private SolvaRia solvaRia;
		private UniteVente uniteVente;
		private AgendaBloquer agendaBloquer;
		private Permission permission;
		private Usager usager;
		private ModeleRapport modeleRapport;
		private TypeEntite typeEntite;
		private Crm crm;
		private ControleRensatix controleRensatix;
		private EventMysql eventMySql;
		private Horaire horaire;
		private Routage routage;
		private UniteAchat uniteachat;
		private ParametreMobile parametre;
		private MesuresSurface mesuresurface;
		private TauxHoraire tauxHoraire;
		private Etiquette etiquette;
		private ListePrix listePrix;
		private ShopifyAPI shopifyAPI;
		private EnsembleProduit ensembleproduit;
		private InventaireCamion inventaireCamion;
		private POS pos;
		private NotePj notePj;
		private Division division;
		private Shift shift;
		private RetenueContractuelle retenueContractuelle;

		/// <summary>
		/// Builds the Facturation on first access and returns the cached instance after that. Every
		/// property below follows the same check-create-return steps for its own field.
		/// </summary>
		public Facturation GetFacturation
		{
			get
			{
				if (facturation == null)
					facturation = new Facturation();

				return facturation;
			}
		}
		public Categorie GetCategorie
		{
			get
			{
				if (categorie == null)
					categorie = new Categorie();

				return categorie;
			}
		}
		public Produit GetProduit
		{
			get
			{
				if (produit == null)
					produit = new Produit();

				return produit;
			}
		}
		public Stock GetStock
		{
			get
			{
				if (stock == null)
					stock = new Stock();

				return stock;
			}
		}
		public TaxeAcombaX GetTaxeAcombaX
		{
			get
			{
				if (taxeAcombaX == null)
					taxeAcombaX = new TaxeAcombaX();

				return taxeAcombaX;
			}
		}
		public Inventaire GetInventaire
		{
			get
			{
				if (inventaire == null)
					inventaire = new Inventaire();

				return inventaire;
			}
		}
		public Priorite GetPriorite
		{
			get
			{
				if (priorite == null)
					priorite = new Priorite();

				return priorite;
			}
		}
		public ProduitACommander GetProduitACommander
		{
			get
			{
				if (produitACommander == null)
					produitACommander = new ProduitACommander();

				return produitACommander;
			}
		}
		public Reception GetReception
		{
			get
			{
				if (reception == null)
					reception = new Reception();

				return reception;
			}
		}
		public Occurence GetOccurence
		{
			get
			{
				if (occurence == null)
					occurence = new Occurence();

				return occurence;
			}
		}
		public Livraison GetLivraison
		{
			get
			{
				if (livraison == null)
					livraison = new Livraison();

				return livraison;
			}
		}
		public Localisation GetLocalisation
		{
			get
			{
				if (localisation == null)
					localisation = new Localisation();

				return localisation;
			}
		}
		public LocalisationStock GetLocalisationStock
		{
			get
			{
				if (localisationStock == null)
					localisationStock = new LocalisationStock();

				return localisationStock;
			}
		}
		public Retour GetRetour
		{
			get
			{
				if (retour == null)
					retour = new Retour();

				return retour;
			}
		}
		public Cueillette GetCueillette
		{
			get
			{
				if (cueillette == null)
					cueillette = new Cueillette();

				return cueillette;
			}
		}
		public TransfertAcombaX GetTransfertAcombaX
		{
			get
			{
				if (transfertAcombaX == null)
					transfertAcombaX = new TransfertAcombaX();

				return transfertAcombaX;
			}
		}
		public Forfaitaire GetForfaitaire
		{
			get
			{
				if (forfaitaire == null)
					forfaitaire = new Forfaitaire();

				return forfaitaire;
			}
		}
		public RapportCommande GetRapportCommande
		{
			get
			{
				if (rapportCommande == null)
					rapportCommande = new RapportCommande();

				return rapportCommande;
			}
		}
		public PaiementClient GetPaiementClient
		{
			get
			{
				if (paiementClient == null)
					paiementClient = new PaiementClient();

				return paiementClient;
			}
		}
		public Rappel GetRappel
		{
			get
			{
				if (rappel == null)
					rappel = new Rappel();

				return rappel;
			}
		}
		public AppelService GetAppelService
		{
			get
			{
				if (appelService == null)
					appelService = new AppelService();

				return appelService;
			}
		}
		public ControleInstallation GetControleInstallation
		{
			get
			{
				if (controleInstallation == null)
					controleInstallation = new ControleInstallation();

				return controleInstallation;
			}
		}
		public Transfert GetTransfert
		{
			get
			{
				if (transfert == null)
					transfert = new Transfert();

				return transfert;
			}
		}
		public InstallationDetaille GetInstallationDetaille
		{
			get
			{
				if (installationDetaille == null)
					installationDetaille = new InstallationDetaille();

				return installationDetaille;
			}
		}
		public Projet GetProjet
		{
			get
			{
				if (projet == null)
					projet = new Projet();

				return projet;
			}
		}
		public SoumissionMultiple GetSoumissionMultiple
		{
			get
			{
				if (soumissionMultiple == null)
					soumissionMultiple = new SoumissionMultiple();

				return soumissionMultiple;
			}
		}
		public AdresseLivraison GetAdresseLivraison
		{
			get
			{
				if (adresseLivraison == null)
					adresseLivraison = new AdresseLivraison();

				return adresseLivraison;
			}
		}
		public Commande GetCommande
		{
			get
			{
				if (commande == null)
					commande = new Commande();

				return commande;
			}
		}
		public Notification GetNotification
		{
			get
			{
				if (notification == null)
					notification = new Notification();

				return notification;
			}
		}
		/// <summary>
		/// The property name ends in GetPrioriteOriginal while the type and field are
		/// PrioriteOriginale. Callers must use the property name exactly as written here.
		/// </summary>
		public PrioriteOriginale GetPrioriteOriginal
		{
			get
			{
				if (prioriteOriginale == null)
					prioriteOriginale = new PrioriteOriginale();

				return prioriteOriginale;
			}
		}
		public PayableFournisseur GetPayableFournisseur
		{
			get
			{
				if (payableFournisseur == null)
					payableFournisseur = new PayableFournisseur();

				return payableFournisseur;
			}
		}
		public Equipe GetEquipe
		{
			get
			{
				if (equipe == null)
					equipe = new Equipe();

				return equipe;
			}
		}

		public CompteGL GetCompteGL
		{
			get
			{
				if (compteGL == null)
					compteGL = new CompteGL();

				return compteGL;
			}
		}
		public ModePaiement GetModePaiement
		{
			get
			{
				if (modePaiement == null)
					modePaiement = new ModePaiement();

				return modePaiement;
			}
		}
		public Taxe GetTaxe
		{
			get
			{
				if (taxe == null)
					taxe = new Taxe();

				return taxe;
			}
		}
		public TermePaiement GetTermePaiement
		{
			get
			{
				if (termePaiement == null)
					termePaiement = new TermePaiement();

				return termePaiement;
			}
		}
		public Exercice GetExercice
		{
			get
			{
				if (exercice == null)
					exercice = new Exercice();

				return exercice;
			}
		}

		public Devise GetDevise
		{
			get
			{
				if (devise == null)
					devise = new Devise();

				return devise;
			}
		}

		public Recevable GetRecevable
		{
			get
			{
				if (recevable == null)
					recevable = new Recevable();

				return recevable;
			}
		}

		public Client GetClient
		{
			get
			{
				if (client == null)
					client = new Client();

				return client;
			}
		}

		public Pays GetPays
		{
			get
			{
				if (pays == null)
					pays = new Pays();

				return pays;
			}
		}

		public Province GetProvince
		{
			get
			{
				if (province == null)
					province = new Province();

				return province;
			}
		}

		public Credit GetCredit
		{
			get
			{
				if (credit == null)
					credit = new Credit();

				return credit;
			}
		}

		public Succursale GetSuccursale
		{
			get
			{
				if (succursale == null)
					succursale = new Succursale();

				return succursale;
			}
		}

		public EcritureComptable GetEcritureComptable
		{
			get
			{
				if (ecritureComptable == null)
					ecritureComptable = new EcritureComptable();

				return ecritureComptable;
			}
		}

		public InscriptionClient GetInscriptionClient
		{
			get
			{
				if (inscriptionClient == null)
					inscriptionClient = new InscriptionClient();

				return inscriptionClient;
			}
		}

		public TransfertClient GetTransfertClient
		{
			get
			{
				if (transfertClient == null)
					transfertClient = new TransfertClient();

				return transfertClient;
			}
		}

		public Echantillon GetEchantillon
		{
			get
			{
				if (echantillon == null)
					echantillon = new Echantillon();

				return echantillon;
			}
		}

		public Image GetImage
		{
			get
			{
				if (image == null)
					image = new Image();

				return image;
			}
		}
		public RapportClient GetRapportClient
		{
			get
			{
				if (rapportClient == null)
					rapportClient = new RapportClient();

				return rapportClient;
			}
		}
		public Payable GetPayable
		{
			get
			{
				if (payable == null)
					payable = new Payable();

				return payable;
			}
		}

		public Fournisseur GetFournisseur
		{
			get
			{
				if (fournisseur == null)
					fournisseur = new Fournisseur();

				return fournisseur;
			}
		}

		public ProvisionTransport GetProvisionTransport
		{
			get
			{
				if (provisionTransport == null)
					provisionTransport = new ProvisionTransport();

				return provisionTransport;
			}
		}

		public FactureFournisseur GetFactureFournisseur
		{
			get
			{
				if (factureFournisseur == null)
					factureFournisseur = new FactureFournisseur();

				return factureFournisseur;
			}
		}

		public CommandePoseur GetCommandePoseur
		{
			get
			{
				if (commandePoseur == null)
					commandePoseur = new CommandePoseur();

				return commandePoseur;
			}
		}

		/// <summary>
		/// Backed by the field bonDeRetour, so code that looks for a requisition field by name will
		/// find it stored there.
		/// </summary>
		public Requisition GetRequisition
		{
			get
			{
				if (bonDeRetour == null)
					bonDeRetour = new Requisition();

				return bonDeRetour;
			}
		}

		/// <summary>
		/// Backed by the field bonretourFournisseur and returns a RequisitionsFournisseur, despite
		/// the singular property name.
		/// </summary>
		public RequisitionsFournisseur GetRequisitionFournisseur
		{
			get
			{
				if (bonretourFournisseur == null)
					bonretourFournisseur = new RequisitionsFournisseur();

				return bonretourFournisseur;
			}
		}

		public InstitutionFinanciere GetInstitutionFinanciere
		{
			get
			{
				if (institutionFinanciere == null)
					institutionFinanciere = new InstitutionFinanciere();

				return institutionFinanciere;
			}
		}

		public PaiementFournisseur GetPaiementFournisseur
		{
			get
			{
				if (paiementFournisseur == null)
					paiementFournisseur = new PaiementFournisseur();

				return paiementFournisseur;
			}
		}

		public TransfertFournisseur GetTransfertFournisseur
		{
			get
			{
				if (transfertFournisseur == null)
					transfertFournisseur = new TransfertFournisseur();

				return transfertFournisseur;
			}
		}

		public ConciliationBancaire GetConciliationBancaire
		{
			get
			{
				if (conciliationBancaire == null)
					conciliationBancaire = new ConciliationBancaire();

				return conciliationBancaire;
			}
		}

		public Template GetTemplate
		{
			get
			{
				if (template == null)
					template = new Template();

				return template;
			}
		}

		public RapportComptabilite GetRapportComptabilite
		{
			get
			{
				if (rapportComptabilite == null)
					rapportComptabilite = new RapportComptabilite();

				return rapportComptabilite;
			}
		}

		public RapportFournisseur GetRapportFournisseur
		{
			get
			{
				if (rapportFournisseur == null)
					rapportFournisseur = new RapportFournisseur();

				return rapportFournisseur;
			}
		}

		public EcartCaisse GetEcartCaisse
		{
			get
			{
				if (ecartCaisse == null)
					ecartCaisse = new EcartCaisse();

				return ecartCaisse;
			}
		}

		public SolvaRia GetSolvaRia
		{
			get
			{
				if (solvaRia == null)
					solvaRia = new SolvaRia();

				return solvaRia;
			}
		}

		public UniteVente GetUniteVente
		{
			get
			{
				if (uniteVente == null)
					uniteVente = new UniteVente();

				return uniteVente;
			}
		}

		public AgendaBloquer GetAgendaBloquer
		{
			get
			{
				if (agendaBloquer == null)
					agendaBloquer = new AgendaBloquer();

				return agendaBloquer;
			}
		}

		public Permission GetPermission
		{
			get
			{
				if (permission == null)
					permission = new Permission();

				return permission;
			}
		}

		public Usager GetUsager
		{
			get
			{
				if (usager == null)
					usager = new Usager();

				return usager;
			}
		}

		public ModeleRapport GetModeleRapport
		{
			get
			{
				if (modeleRapport == null)
					modeleRapport = new ModeleRapport();

				return modeleRapport;
			}
		}

		public TypeEntite GetTypeEntite
		{
			get
			{
				if (typeEntite == null)
					typeEntite = new TypeEntite();

				return typeEntite;
			}
		}

		public Crm GetCrm
		{
			get
			{
				if (crm == null)
					crm = new Crm();

				return crm;
			}
		}

		public ControleRensatix GetControleRensatix
		{
			get
			{
				if (controleRensatix == null)
					controleRensatix = new ControleRensatix();

				return controleRensatix;
			}
		}
		public EventMysql GetEventMysql
		{
			get
			{
				if (eventMySql == null)
					eventMySql = new EventMysql();

				return eventMySql;
			}
		}

		public Horaire GetHoraire
		{
			get
			{
				if (horaire == null)
					horaire = new Horaire();

				return horaire;
			}
		}

		public Routage GetRoutage
		{
			get
			{
				if (routage == null)
					routage = new Routage();

				return routage;
			}
		}
		public UniteAchat GetUniteAchat
		{
			get
			{
				if (uniteachat == null)
					uniteachat = new UniteAchat();

				return uniteachat;
			}
		}
		/// <summary>
		/// Returns a ParametreMobile held in the field parametre. This is distinct from the
		/// Parametre type whose CalculQuantiteDisponible enum StructInventaire uses.
		/// </summary>
		public ParametreMobile GetParametre
		{
			get
			{
				if (parametre == null)
					parametre = new ParametreMobile();

				return parametre;
			}
		}
		public MesuresSurface GetMesuresSurface
		{
			get
			{
				if (mesuresurface == null)
					mesuresurface = new MesuresSurface();

				return mesuresurface;
			}
		}
		public TauxHoraire GetTauxHoraire
		{
			get
			{
				if (tauxHoraire == null)
					tauxHoraire = new TauxHoraire();

				return tauxHoraire;
			}
		}
		public Etiquette GetEtiquette
		{
			get
			{
				if (etiquette == null)
					etiquette = new Etiquette();

				return etiquette;
			}
		}
		public EnsembleProduit GetEnsembleProduit
		{
			get
			{
				if (ensembleproduit == null)
					ensembleproduit = new EnsembleProduit();

				return ensembleproduit;
			}
		}

		public ListePrix GetListePrix
		{
			get
			{
				if (listePrix == null)
					listePrix = new ListePrix();

				return listePrix;
			}
		}

		/// <summary>
		/// Builds the ShopifyAPI helper on first read, in the same way as the other properties, so
		/// it is created only when something asks for it.
		/// </summary>
		public ShopifyAPI GetShopifyAPI
		{
			get
			{
				if (shopifyAPI == null)
					shopifyAPI = new ShopifyAPI();

				return shopifyAPI;
			}
		}

		public InventaireCamion GetInventaireCamion
		{
			get
			{
				if (inventaireCamion == null)
					inventaireCamion = new InventaireCamion();

				return inventaireCamion;
			}
		}

		public POS GetPOS
		{
			get
			{
				if (pos == null)
					pos = new POS();

				return pos;
			}
		}
		public NotePj GetNotePj
		{
			get
			{
				if (notePj == null)
					notePj = new NotePj();

				return notePj;
			}
		}

		public Division GetDivision
		{
			get
			{
				if (division == null)
					division = new Division();

				return division;
			}
		}
		public Shift GetShift
		{
			get
			{
				if (shift == null)
					shift = new Shift();

				return shift;
			}
		}
		/// <summary>
		/// Last of the lazily created helpers; it follows the same null check and cache as
		/// GetFacturation.
		/// </summary>
		public RetenueContractuelle GetRetenueContractuelle
		{
			get
			{
				if (retenueContractuelle == null)
					retenueContractuelle = new RetenueContractuelle();

				return retenueContractuelle;
			}
		}

        public partial class Facturation
        {
            /// <summary>
            /// Takes no arguments and keeps no state. Each call to GetLstTransactions opens its own
            /// connection.
            /// </summary>
            public Facturation()
            {
            }
            /// <summary>
            /// Returns every row of transactions as a list, or an empty list when the table has no
            /// rows. Fields come from column ordinals rather than names, so the mapping depends on
            /// the table's column order. Inserting or reordering a column shifts every read after
            /// it and can cause cast errors or wrong values.
            /// </summary>
            public List<Transaction>GetLstTransactions()
            {
                using (Connexion myConnection = new Connexion(true))
                {
                    // The command comes from the Connexion created by the using statement above.
                    // Its connection must be opened before ExecuteReader runs.
                    MySqlCommand cmd = myConnection.MySqlCommande;
                    cmd.CommandText = "select * from transactions;";

                    // Opened explicitly here because the command is only configured above.
                    // ExecuteReader on an unopened connection would fail.
                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();

                    List<Transaction> lstTransactions = new List<Transaction>();

                    while (dr.Read())
                    {
                        // Columns 0 to 3, 5, 6 and 7 go into the constructor without null checks,
                        // so a NULL in any of them throws. Column 6 is read as a 16-bit integer
                        // and cast to TypeDeTransaction.
                        Transaction myTransaction = new Transaction(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetInt32(5), (Transaction.TypeDeTransaction)dr.GetInt16(6), dr.GetDateTime(7));

                        // Column 4 sits between the constructor columns but is nullable, so it is
                        // set only when present and otherwise keeps the Transaction's default.
                        if (!dr.IsDBNull(4)) myTransaction.IdTypeVente = dr.GetInt32(4);
                        if (!dr.IsDBNull(8)) myTransaction.DateRequise = dr.GetDateTime(8);
                        if (!dr.IsDBNull(9)) myTransaction.StrFacture = dr.GetString(9);
                        if (!dr.IsDBNull(10)) myTransaction.ExpedieA1 = dr.GetString(10);
                        if (!dr.IsDBNull(11)) myTransaction.ExpedieA2 = dr.GetString(11);
                        if (!dr.IsDBNull(12)) myTransaction.ExpedieA3 = dr.GetString(12);
                        if (!dr.IsDBNull(13)) myTransaction.ExpedieA4 = dr.GetString(13);
                        if (!dr.IsDBNull(14)) myTransaction.ExpediePar = dr.GetString(14);
                        if (!dr.IsDBNull(15)) myTransaction.CommandeClient = dr.GetString(15);
                        // These flag columns are read as 16-bit integers and converted with
                        // Convert.ToBoolean, so 0 becomes false and any non-zero value becomes
                        // true.
                        if (!dr.IsDBNull(16)) myTransaction.CueilletteImprime = Convert.ToBoolean(dr.GetInt16(16));
                        if (!dr.IsDBNull(17)) myTransaction.TransportGere = Convert.ToBoolean(dr.GetInt16(17));
                        if (!dr.IsDBNull(18)) myTransaction.ProfitSurTransport = Convert.ToBoolean(dr.GetInt16(18));
                        if (!dr.IsDBNull(19)) myTransaction.IdProjetContracteur = dr.GetInt32(19);
                        if (!dr.IsDBNull(20)) myTransaction.NbrePorte = dr.GetInt32(20);
                        // Column 21 is read as a 64-bit value. Reading it with GetInt32 would not
                        // match the Int64 property it fills.
                        if (!dr.IsDBNull(21)) myTransaction.IdCommandeEnLigne = dr.GetInt64(21);
                        // Columns 22 and 24 are read without a null check, so every row must have
                        // values there or GetInt32 throws and the whole call fails.
                        myTransaction.IdRecevable = dr.GetInt32(22);
                        if (!dr.IsDBNull(23)) myTransaction.IdTermePaiement = dr.GetInt32(23);
                        myTransaction.IdTaxeGroupe = dr.GetInt32(24);
                        if (!dr.IsDBNull(25)) myTransaction.IdDivision = dr.GetInt32(25);
                        if (!dr.IsDBNull(26)) myTransaction.Avisera = Convert.ToBoolean(dr.GetInt16(26));
                        if (!dr.IsDBNull(27)) myTransaction.NumeroAutorisationTelnoTor = dr.GetString(27);
                        // Column 28 is read as a 16-bit integer and cast to Boutique, and column
                        // 29 is read directly as a boolean. Neither is null-checked, so both must
                        // always hold a value.
                        myTransaction.BoutiqueDeLaCommandeEnLigne = (Boutique)dr.GetInt16(28);
                        myTransaction.CommandeConfirme = dr.GetBoolean(29);
                        if (!dr.IsDBNull(30)) myTransaction.IdUsagerNotifRedirection = dr.GetInt32(30);
                        if (!dr.IsDBNull(31)) myTransaction.IdReferenceClient = dr.GetInt32(31);
                        // Column 32 is not read at all; the mapping jumps from 31 to 33.
                        if (!dr.IsDBNull(33)) myTransaction.IdEntiteImporte = dr.GetInt32(33);
                        if (!dr.IsDBNull(34)) myTransaction.DoitSePoinconnerDansLaZoneGPS = dr.GetBoolean(34);

                        lstTransactions.Add(myTransaction);
                    }

                    // Closes the connection once every row has been read, before the list is
                    // returned from inside the using block.
                    cmd.Connection.Close();

                    // Returned only after the reader loop has finished, so the caller receives the
                    // complete list.
                    return lstTransactions;
                }
            }
        }
	}
}
