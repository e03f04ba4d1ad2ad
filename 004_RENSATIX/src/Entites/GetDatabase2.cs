/*
 * Gives one GetDatabase2 object a set of helper objects, each exposed through a Get property that
 * builds its instance on first access and returns that same instance afterwards. The nested
 * Facturation helper loads a single Transaction row from the transactions table by its id or by
 * its reference number, using a MySqlCommand the caller supplies. Both loaders put a parameter and
 * the command text on that command and run a reader. They map the row's columns by position into a
 * Transaction, then close the reader and clear the parameters so the caller can reuse the command.
 * The caller owns the command and its connection: neither loader opens, closes or disposes them.
 */
using WELMEVEX;
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.Configuration.Attributes;
using ClosedXML.Excel;
using Dapper;
using DevExpress.Spreadsheet;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.UI;
using Excel = Microsoft.Office.Interop.Excel;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.IdentityModel.Tokens;
using MimeKit;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json;
using Svg;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Interfaces;
using ShopifySync;
using iText.Kernel.Pdf;
using DevExpress.Pdf.Xmp;
using iText.Kernel.Pdf.Xobject;
using static ShopifySync.Synchronisation;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using ClosedXML.Excel;
using DevExpress.Xpo;
using System.Linq;
using System.Dynamic;
using System.Windows.Forms;
using System.Data.Entity.Core.Objects;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        #region Variables locales
       /// <summary>
       /// Each field starts null and backs the property beside it. The first get creates the helper
       /// with its parameterless constructor and stores it, and every later get on the same
       /// GetDatabase2 returns that stored object. Any state kept inside a helper is therefore
       /// shared by all code that reaches it through this GetDatabase2. No code here sets a field
       /// back to null, so a helper lives as long as its GetDatabase2.
       /// </summary>
       Facturation facturation;                    public Facturation GetFacturation                       { get { if (facturation == null) facturation = new Facturation(); return facturation; } }
       Exercice exercice;                                  public Exercice GetExercice                                 { get { if (exercice == null) exercice = new Exercice(); return exercice; } }
       TermePaiement termePaiement;                  public TermePaiement GetTermePaiement             { get { if (termePaiement == null) termePaiement = new TermePaiement(); return termePaiement; } }
       Taxe taxe;                                                        public Taxe GetTaxe                                         { get { if (taxe == null) taxe = new Taxe(); return taxe; } }
       Recevable recevable;                                       public Recevable GetRecevable                         { get { if (recevable == null) recevable = new Recevable(); return recevable; } }
       Province province;                                           public Province GetProvince                             { get { if (province == null) province = new Province(); return province; } }
       Client client;                                                      public Client GetClient                                     { get { if (client == null) client = new Client(); return client; } }
       Usager usager;                                                  public Usager GetUsager                                     { get { if (usager == null) usager = new Usager(); return usager; } }
       Permission permission;                                     public Permission GetPermission                       { get { if (permission == null) permission = new Permission(); return permission; } }
       PaiementClient paiementClient;                       public PaiementClient GetPaiementClient           { get { if (paiementClient == null) paiementClient = new PaiementClient(); return paiementClient; } }
       RapportClient rapportClient;                           public RapportClient GetRapportClient             { get { if (rapportClient == null) rapportClient = new RapportClient(); return rapportClient; } }
       Forfaitaire forfaitaire;                                   public Forfaitaire GetForfaitaire                     { get { if (forfaitaire == null) forfaitaire = new Forfaitaire(); return forfaitaire; } }
       EnsembleProduit ensembleProduit;                 public EnsembleProduit GetEnsembleProduit         { get { if (ensembleProduit == null) ensembleProduit = new EnsembleProduit(); return ensembleProduit; } }
       InventaireCamion inventaireCamion;             public InventaireCamion GetInventaireCamion       { get { if (inventaireCamion == null) inventaireCamion = new InventaireCamion(); return inventaireCamion; } }
       RapportCommande rapportCommande;               public RapportCommande GetRapportCommande         { get { if (rapportCommande == null) rapportCommande = new RapportCommande(); return rapportCommande; } }
       InscriptionClient inscriptionClient;             public InscriptionClient GetInscriptionClient     { get { if (inscriptionClient == null) inscriptionClient = new InscriptionClient(); return inscriptionClient; } }
       CommandeFournisseur commandeFournisseur;     public CommandeFournisseur GetCommandeFournisseur { get { if (commandeFournisseur == null) commandeFournisseur = new CommandeFournisseur(); return commandeFournisseur; } }
       AdresseLivraison adresseLivraison;                public AdresseLivraison GetAdresseLivraison         { get { if (adresseLivraison == null) adresseLivraison = new AdresseLivraison(); return adresseLivraison; } }
       Fournisseur fournisseur;                                  public Fournisseur GetFournisseur                      { get { if (fournisseur == null) fournisseur = new Fournisseur(); return fournisseur; } }
       ProvisionTransport provisionTransport;          public ProvisionTransport GetProvisionTransport     { get { if (provisionTransport == null) provisionTransport = new ProvisionTransport(); return provisionTransport; } }
       Payable payable;                                            public Payable GetPayable                               { get { if (payable == null) payable = new Payable(); return payable; } }
       Produit produit;                                            public Produit GetProduit                               { get { if (produit == null) produit = new Produit(); return produit; } }
       Stock stock;                                                    public Stock GetStock                                   { get { if (stock == null) stock = new Stock(); return stock; } }
       Inventaire inventaire;                                       public Inventaire GetInventaire                     { get { if (inventaire == null) inventaire = new Inventaire(); return inventaire; } }
       CompteGL compteGL;                                        public CompteGL GetCompteGL                         { get { if (compteGL == null) compteGL = new CompteGL(); return compteGL; } }
       Localisation localisation;                                   public Localisation GetLocalisation                 { get { if (localisation == null) localisation = new Localisation(); return localisation; } }
       LocalisationStock localisationStock;                public LocalisationStock GetLocalisationStock     { get { if (localisationStock == null) localisationStock = new LocalisationStock(); return localisationStock; } }
       Notification notification;                                  public Notification GetNotification                 { get { if (notification == null) notification = new Notification(); return notification; } }
       Cueillette cueillette;                                        public Cueillette GetCueillette                     { get { if (cueillette == null) cueillette = new Cueillette(); return cueillette; } }
       Priorite priorite;                                              public Priorite GetPriorite                             { get { if (priorite == null) priorite = new Priorite(); return priorite; } }
       InstallationDetaille installationDetaille;         public InstallationDetaille GetInstallationDetaille { get { if (installationDetaille == null) installationDetaille = new InstallationDetaille(); return installationDetaille; } }
       UniteVente uniteVente;                                   public UniteVente GetUniteVente                     { get { if (uniteVente == null) uniteVente = new UniteVente(); return uniteVente; } }
       Crm crm;                                                           public Crm GetCrm                                       { get { if (crm == null) crm = new Crm(); return crm; } }
       SolvaRia solvaria;                                            public SolvaRia GetSolvaRia                         { get { if (solvaria == null) solvaria = new SolvaRia(); return solvaria; } }
       Categorie categorie;                                       public Categorie GetCategorie                       { get { if (categorie == null) categorie = new Categorie(); return categorie; } }
       /// <summary>
       /// The Image built here cannot be System.Drawing.Image, which is abstract and has no public
       /// constructor, so the name resolves to another type in scope.
       /// </summary>
       Image image;                                                    public Image GetImage                                   { get { if (image == null) image = new Image(); return image; } }
       TypeEntite typeEntite;                                       public TypeEntite GetTypeEntite                     { get { if (typeEntite == null) typeEntite = new TypeEntite(); return typeEntite; } }
       Pays pays;                                                        public Pays GetPays                                     { get { if (pays == null) pays = new Pays(); return pays; } }
       Credit credit;                                                    public Credit GetCredit                                 { get { if (credit == null) credit = new Credit(); return credit; } }
       EntentePrixClient ententePrixClient;             public EntentePrixClient GetEntentePrixClient       { get { if (ententePrixClient == null) ententePrixClient = new EntentePrixClient(); return ententePrixClient; } }
       Devise devise;                                               public Devise GetDevise                                 { get { if (devise == null) devise = new Devise(); return devise; } }
       FacturationEDI facturationEDI;                        public FacturationEDI GetFacturationEDI             { get { if (facturationEDI == null) facturationEDI= new FacturationEDI(); return facturationEDI; } }
       ModePaiement modePaiement;                            public ModePaiement GetModePaiement                 { get { if (modePaiement == null) modePaiement = new ModePaiement(); return modePaiement; } }
       Template template;                                            public Template GetTemplate                             { get { if (template == null) template = new Template(); return template; } }
       Succursale succursale;                                      public Succursale GetSuccursale                         { get { if (succursale == null) succursale = new Succursale(); return succursale; } }
       Projet projet;                                                   public Projet GetProjet                                 { get { if (projet == null) projet = new Projet(); return projet; } }
       Commande commande;                                     public Commande GetCommande                         { get { if (commande == null) commande = new Commande(); return commande; } }
       ProduitACommander produitACommander;          public ProduitACommander GetProduitACommander       { get { if (produitACommander == null) produitACommander = new ProduitACommander(); return produitACommander; } }
       Transfert transfert;                                           public Transfert GetTransfert                         { get { if (transfert == null) transfert = new Transfert(); return transfert; } }
       Livraison livraison;                                           public Livraison GetLivraison                         { get { if (livraison == null) livraison = new Livraison(); return livraison; } }
       ShopifyAPI shopifyAPI;                                     public ShopifyAPI GetShopifyAPI                     { get { if (shopifyAPI == null) shopifyAPI = new ShopifyAPI(); return shopifyAPI; } }
       Occurence occurence;                                     public Occurence GetOccurence                       { get { if (occurence == null) occurence = new Occurence(); return occurence; } }
       Horaire horaire;                                                 public Horaire GetHoraire                               { get { if (horaire == null) horaire = new Horaire(); return horaire; } }
       FactureFournisseur factureFournisseur;          public FactureFournisseur GetFactureFournisseur     { get { if (factureFournisseur == null) factureFournisseur = new FactureFournisseur(); return factureFournisseur; } }
       PaiementFournisseur paiementFournisseur;       public PaiementFournisseur GetPaiementFournisseur   {  get {  if (paiementFournisseur == null) paiementFournisseur = new PaiementFournisseur();  return paiementFournisseur;  } }
       EcritureComptable ecritureComptable;                public EcritureComptable GetEcritureComptable       {  get {  if (ecritureComptable == null) ecritureComptable = new EcritureComptable();  return ecritureComptable;  } }
       NotePj notePj;                                                     public NotePj GetNotePj                                   { get { if (notePj == null) notePj = new NotePj(); return notePj; } }
       Retour retour;                                                     public Retour GetRetour                                   { get { if (retour == null) retour = new Retour(); return retour; } }
       ControleInstallation controleInstallation;         public ControleInstallation GetControleInstallation { get { if (controleInstallation == null) controleInstallation = new ControleInstallation(); return controleInstallation; } }
       UniteAchat uniteachat;                                        public UniteAchat GetUniteAchat                       { get { if (uniteachat == null) uniteachat = new UniteAchat(); return uniteachat; } }
       CommandePoseur commandePoseur;                   public CommandePoseur GetCommandePoseur             { get { if (commandePoseur == null) commandePoseur = new CommandePoseur(); return commandePoseur; } }
       /// <summary>
       /// The property is named GetPrioriteOriginal, while its type and field end in Originale, so
       /// callers must use the property name exactly as written.
       /// </summary>
       PrioriteOriginale prioriteOriginale;                public PrioriteOriginale GetPrioriteOriginal    {  get {  if (prioriteOriginale == null) prioriteOriginale = new PrioriteOriginale();  return prioriteOriginale;  } }
       //bonDeRetour                               
       Requisition bonDeRetour;                                public Requisition GetRequisition     {  get {  if (bonDeRetour == null) bonDeRetour = new Requisition();  return bonDeRetour;  } }
       // bonRetourFournisseur                      
       RequisitionsFournisseur bonretourFournisseur;           public RequisitionsFournisseur GetRequisitionFournisseur   {  get {  if (bonretourFournisseur == null) bonretourFournisseur = new RequisitionsFournisseur();  return bonretourFournisseur;  } }
       /// <summary>
       /// The two getters just above store into fields named bonDeRetour and bonretourFournisseur,
       /// not names matching their Requisition types, so a search for those helpers by field name
       /// must use these names.
       /// </summary>
       Routage routage;                                           public Routage GetRoutage                             {  get {  if (routage == null) routage = new Routage();  return routage;  } }
       Division division;                                       public Division GetDivision                         {  get {  if (division == null) division = new Division();  return division;  } }
       AgendaBloquer agendaBloquer;                    public AgendaBloquer GetAgendaBloquer             {  get {  if (agendaBloquer == null) agendaBloquer = new AgendaBloquer();  return agendaBloquer;  } }
       Reception reception;                                      public Reception GetReception                        {  get {  if (reception == null) reception = new Reception();  return reception;  } }
       ControleRensatix controleRensatix;         public ControleRensatix GetControleRensatix   {  get {  if (controleRensatix == null) controleRensatix = new ControleRensatix();  return controleRensatix;  } }
       Echantillon echantillon;                               public Echantillon GetEchantillon         {  get {  if (echantillon == null) echantillon = new Echantillon();  return echantillon;  } }
       Equipe equipe;                                               public Equipe GetEquipe                     {  get {  if (equipe == null) equipe = new Equipe();  return equipe;  } }
       AppelService appelService;                             public AppelService GetAppelService       {  get {  if (appelService == null) appelService = new AppelService();  return appelService;  } }
       /// <summary>
       /// POS and the four helpers after it use the same lazy get, with the field and its property
       /// written on separate lines.
       /// </summary>
       POS pos;
       public POS GetPOS { get { if (pos == null) pos = new POS(); return pos; } }
       RetenueContractuelle retenueContractuelle;
       public RetenueContractuelle GetRetenueContractuelle { get { if (retenueContractuelle == null) retenueContractuelle = new RetenueContractuelle(); return retenueContractuelle; } }
       EcartCaisse ecartCaisse;
       public EcartCaisse GetEcartCaisse { get { if (ecartCaisse == null) ecartCaisse = new EcartCaisse(); return ecartCaisse; } }
       Fabrication fabrication;
       public Fabrication GetFabrication { get { if (fabrication == null) fabrication = new Fabrication(); return fabrication; } }
       MultiTransaction multiTransaction;
       public MultiTransaction GetMultiTransaction { get { if (multiTransaction == null) multiTransaction = new MultiTransaction(); return multiTransaction; } }
       RapportComptabilite rapportComptabilite;    public RapportComptabilite GetRapportComptabilite {  get {  if (rapportComptabilite == null) rapportComptabilite = new RapportComptabilite();  return rapportComptabilite;  } }
        #endregion



        #region Facturation
        public partial class Facturation
        {
            /// <summary>
            /// Facturation holds no fields, so a Facturation obtained from GetFacturation carries
            /// no state between calls. Each method works only through the command it is given.
            /// </summary>
            public Facturation() { }

            /// <summary>
            /// Looks up one transaction by its idtransactions value and returns it, or returns null
            /// when no row matches. ExecuteReader is called on the command directly, so the command
            /// needs an open connection with no other reader still open on it. Its CommandText is
            /// overwritten, so anything the caller set there is lost.
            /// </summary>
            public Transaction GetTransactionParId(MySqlCommand commande, int idTransac)
            {
                // The id goes in as a typed parameter, not as text inside the SQL. The Add expects
                // no @idTransac to be left on the command from an earlier call; the Clear at the
                // end of each loader takes care of that.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // select * makes every ordinal below depend on the column order of the
                // transactions table. Adding, removing or reordering a column shifts which value
                // lands in which property.
                commande.CommandText = "select * from transactions where idtransactions = @idTransac;";
                // execute la lecture de donnees...
                MySqlDataReader data = commande.ExecuteReader();
                // Starts as null so that an id with no matching row comes back as null, which
                // callers have to test for.
                Transaction trans = null;
                // Because this is a loop, each extra matching row would build a new Transaction
                // that replaces the previous one, so only the last row read is returned.
                while (data.Read())
                {
                    // The constructor takes columns 0 to 3, 5, 6 and 7 with no null check. Column
                    // 4 is skipped here and set below only when present. Column 6 is read as a
                    // 16-bit integer and cast to TypeDeTransaction with no range check, so a
                    // stored 9 becomes enum value 9 even if no member has that value.
                    trans = new Transaction(data.GetInt32(0), data.GetInt32(1), data.GetInt32(2), data.GetInt32(3),
                        data.GetInt32(5), (Transaction.TypeDeTransaction)data.GetInt16(6), data.GetDateTime(7));

                    // When a guarded column is NULL, its line is skipped and the property keeps
                    // whatever the Transaction constructor gave it, so a NULL column and an unset
                    // value look the same to callers.
                    if (!data.IsDBNull(4)) trans.IdTypeVente = data.GetInt32(4);
                    if (!data.IsDBNull(8)) trans.DateRequise = data.GetDateTime(8);
                    if (!data.IsDBNull(9)) trans.StrFacture = data.GetString(9);
                    if (!data.IsDBNull(10)) trans.ExpedieA1 = data.GetString(10);
                    if (!data.IsDBNull(11)) trans.ExpedieA2 = data.GetString(11);
                    if (!data.IsDBNull(12)) trans.ExpedieA3 = data.GetString(12);
                    if (!data.IsDBNull(13)) trans.ExpedieA4 = data.GetString(13);
                    if (!data.IsDBNull(14)) trans.ExpediePar = data.GetString(14);
                    if (!data.IsDBNull(15)) trans.CommandeClient = data.GetString(15);
                    // Columns 16, 17 and 18 (and 26 below) hold small integers that
                    // Convert.ToBoolean turns into booleans. It maps 0 to false and any other
                    // value to true, so a stored 2 reads as true.
                    if (!data.IsDBNull(16)) trans.CueilletteImprime = Convert.ToBoolean(data.GetInt16(16));
                    if (!data.IsDBNull(17)) trans.TransportGere = Convert.ToBoolean(data.GetInt16(17));
                    if (!data.IsDBNull(18)) trans.ProfitSurTransport = Convert.ToBoolean(data.GetInt16(18));
                    if (!data.IsDBNull(19)) trans.IdProjetContracteur = data.GetInt32(19);
                    if (!data.IsDBNull(20)) trans.NbrePorte = data.GetInt32(20);
                    // Column 21 is read as a 64-bit integer, unlike the other id columns, so its
                    // property must hold a long.
                    if (!data.IsDBNull(21)) trans.IdCommandeEnLigne = data.GetInt64(21);
                    // Columns 22 and 24 have no IsDBNull guard, so every transaction row is
                    // expected to hold a value there. A NULL would make the read fail rather than
                    // be skipped.
                    trans.IdRecevable = data.GetInt32(22);
                    if (!data.IsDBNull(23)) trans.IdTermePaiement = data.GetInt32(23);
                    trans.IdTaxeGroupe = data.GetInt32(24);
                    if (!data.IsDBNull(25)) trans.IdDivision = data.GetInt32(25);
                    if (!data.IsDBNull(26)) trans.Avisera = Convert.ToBoolean(data.GetInt16(26));
                    if (!data.IsDBNull(27)) trans.NumeroAutorisationTelnoTor = data.GetString(27);
                    // Column 28 is also unguarded, and its 16-bit value is cast to Boutique with
                    // no range check. Column 29 is read with GetBoolean, not through
                    // Convert.ToBoolean as columns 16 to 18 are.
                    trans.BoutiqueDeLaCommandeEnLigne = (Boutique)data.GetInt16(28);
                    trans.CommandeConfirme = data.GetBoolean(29);
                    if (!data.IsDBNull(30)) trans.IdUsagerNotifRedirection = data.GetInt32(30);
                    if (!data.IsDBNull(31)) trans.IdReferenceClient = data.GetInt32(31);
                    // Column 32 is never read, so its value never reaches the Transaction. Column
                    // 34 is read directly as a boolean.
                    if (!data.IsDBNull(33)) trans.IdEntiteImporte = data.GetInt32(33);
                    if (!data.IsDBNull(34)) trans.DoitSePoinconnerDansLaZoneGPS = data.GetBoolean(34);
                }
                // The reader must be closed before the command's connection can run another
                // command. Both this Close and the Clear below run only if the loop finishes
                // without an exception.
                data.Close();
                // Removing @idTransac lets the same command be passed to this loader or the other
                // one next. Without this, the next Add of the same name would put a second
                // parameter on the command.
                commande.Parameters.Clear();
                return trans;
            }

            /// <summary>
            /// Uses the same mapping as GetTransactionParId, but finds the row by its reference
            /// column instead of its id. Returns null when no row has that reference.
            /// </summary>
            public Transaction GetTransactionParRef(MySqlCommand commande, int reference)
            {
                // The two loaders can take turns on one command only because each one clears its
                // own parameter, here @ref, before returning.
                commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                commande.CommandText = "select * from transactions where reference = @ref;";
                // execute la lecture de donnees...
                MySqlDataReader data = commande.ExecuteReader();
                Transaction trans = null;
                // Because this is an if and not a loop, only the first row the reader returns is
                // mapped and any others are ignored. The query has no ORDER BY, so if several rows
                // share a reference, the server decides which one comes first.
                if (data.Read())
                {
                    // Column positions and null handling repeat the id loader exactly. Any change
                    // to the table layout or to one property's mapping has to be made in both
                    // methods, or the two will build different Transactions from the same row.
                    trans = new Transaction(data.GetInt32(0), data.GetInt32(1), data.GetInt32(2), data.GetInt32(3),
                        data.GetInt32(5), (Transaction.TypeDeTransaction)data.GetInt16(6), data.GetDateTime(7));

                    if (!data.IsDBNull(4)) trans.IdTypeVente = data.GetInt32(4);
                    if (!data.IsDBNull(8)) trans.DateRequise = data.GetDateTime(8);
                    if (!data.IsDBNull(9)) trans.StrFacture = data.GetString(9);
                    if (!data.IsDBNull(10)) trans.ExpedieA1 = data.GetString(10);
                    if (!data.IsDBNull(11)) trans.ExpedieA2 = data.GetString(11);
                    if (!data.IsDBNull(12)) trans.ExpedieA3 = data.GetString(12);
                    if (!data.IsDBNull(13)) trans.ExpedieA4 = data.GetString(13);
                    if (!data.IsDBNull(14)) trans.ExpediePar = data.GetString(14);
                    if (!data.IsDBNull(15)) trans.CommandeClient = data.GetString(15);
                    if (!data.IsDBNull(16)) trans.CueilletteImprime = Convert.ToBoolean(data.GetInt16(16));
                    if (!data.IsDBNull(17)) trans.TransportGere = Convert.ToBoolean(data.GetInt16(17));
                    if (!data.IsDBNull(18)) trans.ProfitSurTransport = Convert.ToBoolean(data.GetInt16(18));
                    if (!data.IsDBNull(19)) trans.IdProjetContracteur = data.GetInt32(19);
                    if (!data.IsDBNull(20)) trans.NbrePorte = data.GetInt32(20);
                    if (!data.IsDBNull(21)) trans.IdCommandeEnLigne = data.GetInt64(21);
                    // As in the id loader, columns 22 and 24 are read without a guard, so a NULL
                    // in either one stops the mapping.
                    trans.IdRecevable = data.GetInt32(22);
                    if (!data.IsDBNull(23)) trans.IdTermePaiement = data.GetInt32(23);
                    trans.IdTaxeGroupe = data.GetInt32(24);
                    if (!data.IsDBNull(25)) trans.IdDivision = data.GetInt32(25);
                    if (!data.IsDBNull(26)) trans.Avisera = Convert.ToBoolean(data.GetInt16(26));
                    if (!data.IsDBNull(27)) trans.NumeroAutorisationTelnoTor = data.GetString(27);
                    // Column 28 is read the same way as in GetTransactionParId.
                    trans.BoutiqueDeLaCommandeEnLigne = (Boutique)data.GetInt16(28);
                    trans.CommandeConfirme = data.GetBoolean(29);
                    if (!data.IsDBNull(30)) trans.IdUsagerNotifRedirection = data.GetInt32(30);
                    if (!data.IsDBNull(31)) trans.IdReferenceClient = data.GetInt32(31);
                    if (!data.IsDBNull(33)) trans.IdEntiteImporte = data.GetInt32(33);
                    if (!data.IsDBNull(34)) trans.DoitSePoinconnerDansLaZoneGPS = data.GetBoolean(34);

                }
                // The reader is closed even when no row matched, so the caller's command is free
                // for its next query whether trans comes back filled or null.
                data.Close();
                commande.Parameters.Clear();
                return trans;
            }




          
        }
        #endregion      
        
    }
}
