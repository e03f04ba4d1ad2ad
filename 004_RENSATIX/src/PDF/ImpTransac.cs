/*
 * Builds Letter-size Syncfusion PDF documents for supplier orders, service calls, surface
 * measurements, installer orders, deliveries, work orders, requisitions, inventory counts and
 * gaps, transfers, unshipped deliveries, route sheets, installation checks, approved works and
 * warehouse returns. Each public Imprimer method creates a PdfDocument with margins of 5,
 * switching report-style layouts to landscape, and stores its input in instance fields. It then
 * runs the same page loop: clear hasMorePage, increment the page counter, add a page, and call the
 * header, footer and detail drawers for that kind of document. Most drawers receive only the page,
 * so they read their data from the shared fields, which must therefore be set before the loop
 * starts. A further page is added only when a drawer sets hasMorePage back to true during a pass.
 */
using RENSATIX.Entites;
using Syncfusion.Pdf;
using System;
using System.Collections.Generic;
using RENSATIX.VirtualMode;
using static RENSATIX.Entites.Transaction;

using RENSATIX.Comptabilite;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX.PDF
{

    partial class ImpTransac
    {
        /// <summary>
        /// Page-loop flag. Every Imprimer method sets it to true to enter its loop and clears it at
        /// the start of each pass, so another page is added only if something called during the
        /// pass sets it to true again.
        /// </summary>
        bool hasMorePage = false;
        bool imprimerPrix = false;
        /// <summary>
        /// Kind of document this instance prints, fixed by the constructor.
        /// </summary>
        AppelePar appelePar;
        /// <summary>
        /// Running count of added pages, incremented once per pass of every page loop. Nothing in
        /// these methods resets it, so a second Imprimer call on the same instance continues
        /// counting from the previous total.
        /// </summary>
        int page = 0;
        int compteur;
        /// <summary>
        /// Branch id of the document being printed: the supplier order's branch, the delivery
        /// transaction's branch, or the branch passed to ImprimerLivraisonNonExpedie.
        /// </summary>
        int idSuccursale = 0;
        int compteurPaiement = 0;
        int idPoseur = 0;
        int idProduit = 0;
        /// <summary>
        /// Copied from the supplier order's ReferenceRensatix before the page loop.
        /// </summary>
        int referenceBonDeVente = 0;

        /// <summary>
        /// Number read by the drawers: the order, measurement, installer-order or transfer number,
        /// or, for deliveries and work orders, the delivery number or the transaction reference.
        /// </summary>
        string numero = string.Empty;



        Decimal totalGroupe = 0;
        /// <summary>
        /// Exchange rate of a supplier order in foreign currency; it is forced to 0 when the order
        /// uses the default currency.
        /// </summary>
        decimal exchRate = 0;
        int groupeEnCours = 0;
        int idRequisition = 0;
        DateTime dateCommande;
        /// <summary>
        /// Whether notes are included, copied from the argument of the supplier-order methods.
        /// </summary>
        bool inclureNote = false;
        /// <summary>
        /// True when the supplier order's currency id differs from the default currency id in the
        /// accounting settings; exchRate and devise are only meaningful when it is true.
        /// </summary>
        bool deviseEtrangere = false;
        /// <summary>
        /// Id of the service call being printed, stored by ImprimerAppelService before its page
        /// loop.
        /// </summary>
        int idAppelService;
        int year;
        int mois;
        int semaine;

        // Mesures 
        MesuresSurface mesureSurface = new MesuresSurface();
        /// <summary>
        /// Detail lines of the measurement being printed, set by ImprimerMesure and
        /// ImprimerMesurePourCourriel.
        /// </summary>
        List<MesuresSurface.Detail> lstDtlMesure;
        CommandePoseur commandePoseur = new CommandePoseur();
        List<CommandePoseur.Detail> lstDtlCommandePoseur;
        List<AppelService> lstAppelService;
        List<Requisitions> lstRequisitions;
        Livraisons livraison = new Livraisons();
        /// <summary>
        /// Transaction shared by several prints: loaded from the database for measurements, passed
        /// in for deliveries, work orders, installation checks, approved works and detailed
        /// installations.
        /// </summary>
        Entites.Transaction transaction = new Entites.Transaction();
        /// <summary>
        /// Starts as an empty list, so until a delivery or work-order print replaces it, a reader
        /// sees no lines rather than null.
        /// </summary>
        List<ImpTransaction.LivLoc> lstLivLoc = new List<ImpTransaction.LivLoc>();
        List<frmRapportInventaire.PriseInventaire> lstPriseInventaire = new List<frmRapportInventaire.PriseInventaire>();
        List<frmRapportInventaire.EcartInventaire> lstEcartInventaire = new List<frmRapportInventaire.EcartInventaire>();

        Transfert transfert = new Transfert();
        List<Transfert.Detail> lstDtlTransfert = new List<Transfert.Detail>();
        List<LivraisonNonExpedie> lstLivNonExp = new List<LivraisonNonExpedie>();

        /// <summary>
        /// Has no initializer, so it stays null until ImprimerFeuilleDeRoute assigns it together
        /// with lstDtlRoutage.
        /// </summary>
        Routage routage;
        List<VmHoraireDuJour> lstDtlRoutage;

        List<ControleIns.Detail> lstControleIns;
        List<ControleIns.Approuve> lstTravauxApprouve;
        List<InstallationDetaille> lstInstallationsDetailles;
        /// <summary>
        /// Replaced on each supplier-order print by a lookup on the order's supplier number.
        /// </summary>
        Fournisseur fournisseur = new Fournisseur();
        /// <summary>
        /// Only replaced when an order is in foreign currency. For a default-currency order it
        /// keeps its previous value, which is an empty Devise on a fresh instance.
        /// </summary>
        Devise devise = new Devise();

        public enum AppelePar { BonDeCommande, bonDeTravail, livraison, transfert, ceuillette, BonDeVente, Facture, soumission, mesure, commandePoseur, appelService, requisition, rapportAS, rapportRequisition, feuilleDeRoute, retourMarchandiseAEntrepot }

        #region Constructeur - Destructeur
        /// <summary>
        /// Stores only the kind of document. All other state is filled in by whichever Imprimer
        /// method is called afterwards.
        /// </summary>
        public ImpTransac(AppelePar appelePar)
        {
            this.appelePar = appelePar;
        }
        #endregion

        #region Bon de commande fournisseur

        /// <summary>
        /// Prints a supplier purchase order. It resolves the supplier, the billing branch and the
        /// currency, then draws the header, footer, order header and order lines on each page.
        /// </summary>
        public PdfDocument ImprimerCommande(CommandeFournisseur commande, List<DetailCommande> lstDtlComm, bool inclureNote)
        {
            // Bon de commande pour le fournisseur

            numero = commande.NoCommande;
            // Date, reference, notes flag and branch go into fields because the drawers called in
            // the loop read them from there.
            dateCommande = commande.Date;
            referenceBonDeVente = commande.ReferenceRensatix;
            this.inclureNote = inclureNote;
            idSuccursale = commande.IdSuccursale;

            //Obtenir le fournisseur
            fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(commande.Fournisseur, null, null, 0, null, null);

            // The billing branch from the settings takes precedence; 0 means none is set, so the
            // order's own branch is used. Example: with a setting of 0 and order branch 3, the
            // header uses 3; with a setting of 5, it uses 5 whatever the order's branch.
            int idSucc = Singleton.GetInstance.Parametre.SuccursaleCommandeAFacturer;
            if (idSucc == 0) idSucc = commande.IdSuccursale;


            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            // Page settings are applied before any page is added, so every page of the document
            // gets Letter size and margins of 5.
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;

            // Verifier si devise etrangere
            Parametre.Comptabilite pc = new Parametre.Comptabilite(null, null);
            // Reset before the test so that a previous foreign-currency order printed by the same
            // instance cannot leave it true.
            deviseEtrangere = false;
            // Any currency id other than the default one from the accounting settings counts as
            // foreign, and that currency is then loaded into devise.
            if (commande.IdDevise != pc.IdDeviseDefaut)
            {
                deviseEtrangere = true;
                //obtenir la devise etrangere
                devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(commande.IdDevise, null, null);
            }


            // ExchangeRate.Value throws when the nullable rate has no value, so a foreign-currency
            // order must carry a rate. Default-currency orders always get 0.
            if (deviseEtrangere == true) exchRate = commande.ExchangeRate.Value; else exchRate = 0;

            // Set to true so the loop body runs at least once.
            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                // The this. prefix is required because the PdfPage local declared just below is
                // also named page.
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();

                // Entête
                Entete(page, commande.ReferenceFournisseur, null, idSucc);

                // Pied de page
                PiedDePage(page);


                // Entête de commande
                EnteteCommande(page, commande);

                // Détail de la commande
                DetailCommande(page, lstDtlComm, commande);
            }

            // Return the document.
            return document;

        }

        /// <summary>
        /// Prints the supplier purchase order through the same steps as ImprimerCommande, with the
        /// same billing-branch fallback, currency test and drawing order.
        /// </summary>
        public PdfDocument ImprimerCommandePourPdf(CommandeFournisseur commande, List<DetailCommande> lstDtlComm, bool inclureNote)
        {
            // Bon de commande pour le fournisseur, version PDF

            numero = commande.NoCommande;
            dateCommande = commande.Date;
            referenceBonDeVente = commande.ReferenceRensatix;
            this.inclureNote = inclureNote;
            idSuccursale = commande.IdSuccursale;

            // Fournisseur de la commande
            fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(commande.Fournisseur, null, null, 0, null, null);

            // Succursale à facturer, sinon celle de la commande
            int succursaleFacturee = Singleton.GetInstance.Parametre.SuccursaleCommandeAFacturer;
            // A setting of 0 falls back to the order's branch, as in ImprimerCommande.
            if (succursaleFacturee == 0) succursaleFacturee = commande.IdSuccursale;


            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;

            // Devise de la commande différente de la devise par défaut?
            Parametre.Comptabilite parametresCompta = new Parametre.Comptabilite(null, null);
            deviseEtrangere = false;
            if (commande.IdDevise != parametresCompta.IdDeviseDefaut)
            {
                deviseEtrangere = true;
                devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(commande.IdDevise, null, null);
            }


            // Same rule as in ImprimerCommande: the nullable rate must have a value for a
            // foreign-currency order, and the rate is 0 otherwise.
            exchRate = deviseEtrangere ? commande.ExchangeRate.Value : 0;

            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage pageCommande = document.Pages.Add();

                // Entête
                Entete(pageCommande, commande.ReferenceFournisseur, null, succursaleFacturee);

                // Pied de page
                PiedDePage(pageCommande);

                // Entête de commande
                EnteteCommande(pageCommande, commande);

                // Détail de la commande
                DetailCommande(pageCommande, lstDtlComm, commande);
            }

            // Return the document.
            return document;

        }
        #endregion


        #region Appel de service
        /// <summary>
        /// Prints one service call. It loads the call by id once, then draws the call header, its
        /// details and the footer on each page.
        /// </summary>
        public PdfDocument ImprimerAppelService(int id)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;

            // Stored in a field before the loop so the drawers can read the id.
            idAppelService = id;

            hasMorePage = true;

            // Lire l'appel de service
            AppelService appel = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(id, null, null, true);
            // limit and count are declared outside the loop and passed by ref, so the values
            // DetailAppelService2 leaves in them carry into the next page's call instead of
            // restarting at 0.
            int limit = 0;
            int count = 0;
            while (hasMorePage)
            {
                this.page++;
                hasMorePage = false;
                PdfPage page = document.Pages.Add();

                // Entête
                EnteteAppelService(page, appel);
                // The loaded call is passed directly, and the footer is drawn after the details on
                // every page.
                DetailAppelService2(page, appel, ref limit, ref count);
                Pied(page);
            }

            // Return the document.
            return document;
        }

        #endregion

        #region pdf des surfaces
        /// <summary>
        /// Prints a surface measurement in landscape. It keeps the measurement and its lines in
        /// fields and loads the related transaction, then draws two headers and the detail list on
        /// each page.
        /// </summary>
        public PdfDocument ImprimerMesure(MesuresSurface mesure, List<MesuresSurface.Detail> lstDtlMesure)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;
            // Orientation is set before pages are added, so every page of the document comes out
            // landscape.
            document.PageSettings.Orientation = PdfPageOrientation.Landscape;

            mesureSurface = mesure;
            this.lstDtlMesure = lstDtlMesure;
            numero = mesure.Numero;
            // The transaction is looked up through the measurement's IdTransaction, so mesure must
            // not be null. The result replaces any transaction left from an earlier print.
            transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(mesureSurface.IdTransaction, null, null, true);

            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();


                // Entête
                EnteteLandscape(page);
                // Entête
                EnteteMesure(page);

                // Detail
                LstDetailMesure(page);
            }

            // Return the document.
            return document;
        }
        #endregion
        #region commande poseur
        /// <summary>
        /// Prints an installer order. The order, its lines and the price flag go into fields, then
        /// the header, customer block, footer and lines are drawn on each page.
        /// </summary>
        public PdfDocument ImprimerCommandePoseur(CommandePoseur commande, List<CommandePoseur.Detail> lstDtlCommandePoseur, bool imprimerPrix)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;

            // Kept in a field because LstDetailCommandePoseur receives only the page.
            this.imprimerPrix = imprimerPrix;
            commandePoseur = commande;
            this.lstDtlCommandePoseur = lstDtlCommandePoseur;
            numero = commande.Numero;
            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();

                // The header gets an empty reference, null and branch 0, unlike supplier orders,
                // which pass the supplier's reference and the billing branch.
                Entete(page, string.Empty, null, 0);

                // Détail du client
                EnteteCommandePoseur(page);

                // Pied de page
                PiedDePage(page);

                // Detail
                LstDetailCommandePoseur(page);
            }

            // Return the document.
            return document;
        }


        /// <summary>
        /// Builds the installer order through the same steps and drawing order as
        /// ImprimerCommandePoseur.
        /// </summary>
        public PdfDocument ImprimerCommandePoseurPourCourriel(CommandePoseur commande, List<CommandePoseur.Detail> lstDtlCommandePoseur, bool imprimerPrix)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;

            this.imprimerPrix = imprimerPrix;
            commandePoseur = commande;
            this.lstDtlCommandePoseur = lstDtlCommandePoseur;
            numero = commande.Numero;
            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();
                Entete(page, string.Empty, null, 0);

                // Détail du client
                EnteteCommandePoseur(page);

                // Pied de page
                PiedDePage(page);

                // Detail
                LstDetailCommandePoseur(page);
            }

            // Return the document.
            return document;
        }


        /// <summary>
        /// Builds the landscape measurement document through the same steps as ImprimerMesure,
        /// including reloading the transaction by the measurement's IdTransaction.
        /// </summary>
        public PdfDocument ImprimerMesurePourCourriel(MesuresSurface mesure, List<MesuresSurface.Detail> lstDtlMesure)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;
            document.PageSettings.Orientation = PdfPageOrientation.Landscape;


            mesureSurface = mesure;
            this.lstDtlMesure = lstDtlMesure;
            numero = mesure.Numero;
            transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(mesureSurface.IdTransaction, null, null, true);

            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();


                // Entête
                EnteteLandscape(page);
                // Entête
                EnteteMesure(page);

                // Detail
                LstDetailMesure(page);
            }

            // Return the document.
            return document;
        }
        #endregion commande poseur
        #region Rapport Appel de service
        /// <summary>
        /// Landscape service-call report. The list goes into a field for the detail drawer, while
        /// the period and filter values go straight to the header so they appear on every page.
        /// </summary>
        public PdfDocument ImprimerRapportAppelService(List<AppelService> lst, DateTime du, DateTime au, string client, string fs, string fournisseur, ImpRapport.StatutAppelService statut, object typeAppel)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;
            document.PageSettings.Orientation = PdfPageOrientation.Landscape;

            // The list is not copied, so changes made to it by the caller before printing are
            // reflected in the report.
            lstAppelService = lst;
            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();

                // Entête
                EnteteRapportAppelService(page, du, au, client, fs, fournisseur, statut, typeAppel);

                // Detail
                LstDetailRapportAppelService(page);

                // Pied de page
                NewPiedDePage(page);
            }

            // Return the document.
            return document;
        }
        #endregion

        #region Rapport requisition

        /// <summary>
        /// Landscape requisition report. The list is stored for the detail drawer, and the period,
        /// supplier and status are passed to the header on every page.
        /// </summary>
        public PdfDocument ImprimerRapportRequisition(List<Requisitions> lst, DateTime du, DateTime au, string fournisseur, ImpRapport.StatutRequisition statut)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;
            document.PageSettings.Orientation = PdfPageOrientation.Landscape;

            lstRequisitions = lst;

            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();

                // Entête
                EnteteRapportRequisition(page, du, au, fournisseur, statut);

                // Detail
                LstDetailRapportRequisition(page);

                // Pied de page
                NewPiedDePage(page);
            }

            // Return the document.
            return document;
        }
        #endregion

        #region livraison
        /// <summary>
        /// Imprimer le bon de livraison
        /// </summary>
        /// <param name="livraison">La livraison</param>
        /// <param name="transaction">La transaction</param>
        /// <param name="lstLivLoc">Les lignes à livrer</param>
        /// <returns></returns>
        public PdfDocument ImprimerLivraison(Livraisons livraison, Entites.Transaction transaction, List<ImpTransaction.LivLoc> lstLivLoc)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;


            this.livraison = livraison;
            this.transaction = transaction;
            this.lstLivLoc = lstLivLoc;

            // transaction must not be null, because its branch is read unconditionally. livraison
            // may be null.
            idSuccursale = transaction.IdSuccursale;

            // With a delivery, its number is printed; without one, the transaction reference is
            // converted to text, so a reference of 1042 prints as "1042".
            if (livraison != null) numero = livraison.Numero; else numero = transaction.Reference.ToString();
            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();
                // The header uses the delivery transaction's branch stored just above.
                Entete(page, string.Empty, null, idSuccursale);

                PiedDePage(page);

                // Entête de vente
                EnteteLivraison(page);

                // Detail
                LstDetailLivraison(page);
            }

            // Return the document.
            return document;
        }


        #endregion


        #region Requisitions fournisseur

        /// <summary>
        /// Prints a supplier requisition from its id alone. Only idRequisition is stored before the
        /// loop, and the header, footer, details and requisition footer are drawn in that order on
        /// each page.
        /// </summary>
        public PdfDocument ImprimerRequisition(int idReq)
        {

            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;
            idRequisition = idReq;


            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();

                // Entête de réquisition
                EnteteRequisition(page);

                // Pied de page
                PiedDePage(page);

                // Detail de la réquisition
                DetailRequisition(page);
                // The requisition footer is drawn after the details on every page, separately from
                // the general PiedDePage drawn earlier.
                PiedRequisition(page);
            }

            // Return the document.
            return document;

        }


        /// <summary>
        /// Builds the requisition through the same steps and drawing order as ImprimerRequisition.
        /// </summary>
        public PdfDocument ImprimerRequisitionPourCourriel(int idReq)
        {

            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;
            idRequisition = idReq;


            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();

                // Entête de réquisition
                EnteteRequisition(page);

                // Pied de page
                PiedDePage(page);

                // Detail de la réquisition
                DetailRequisition(page);
                PiedRequisition(page);
            }

            // Return the document.
            return document;

        }
        #endregion Fin Requisitions fournisseur

        #region Prise d'inventaire


        /// <summary>
        /// Landscape inventory-count report. The rows go into a field, and the start date is passed
        /// to the header, followed by the footer and the rows.
        /// </summary>
        public PdfDocument ImprimerPriseInventaire(List<frmRapportInventaire.PriseInventaire> lst, DateTime debut)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;
            document.PageSettings.Orientation = PdfPageOrientation.Landscape;

            lstPriseInventaire = lst;

            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();

                // Entête
                EntetePriseInventaire(page, debut);

                // Pied de page
                NewPiedDePage(page);

                // Detail
                LstDetailPriseInventaire(page);
            }

            // Return the document.
            return document;
        }
        #endregion


        #region Ecart d'inventaire


        /// <summary>
        /// Landscape inventory-gap report built like the inventory count: rows in a field, start
        /// date to the header, then the footer and the rows.
        /// </summary>
        public PdfDocument ImprimerEcartInventaire(List<frmRapportInventaire.EcartInventaire> lst, DateTime debut)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;
            document.PageSettings.Orientation = PdfPageOrientation.Landscape;

            lstEcartInventaire = lst;

            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();

                // Entête
                EnteteEcartInventaire(page, debut);

                // Pied de page
                NewPiedDePage(page);

                // Detail
                LstDetailEcartInventaire(page);
            }

            // Return the document.
            return document;
        }
        #endregion


        #region transfert
        /// <summary>
        /// Prints a stock transfer. The transfer and its lines go into fields, then the header,
        /// transfer header, footer and lines are drawn on each page.
        /// </summary>
        public PdfDocument ImprimerTransfert(Transfert transfert, List<Transfert.Detail> lstDtlTrans)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;

            this.transfert = transfert;
            lstDtlTransfert = lstDtlTrans;
            // Reads the transfer's number, so the transfer passed in must not be null.
            numero = this.transfert.Numero;
            hasMorePage = true;

            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();
                // The header branch comes from Auth.IdSuccursale, not from the transfer.
                NewEntete(page, Auth.IdSuccursale);

                // Entête de transfert
                EnteteTransfert(page);
                
                 // The footer is drawn before the detail lines on each page.
                 NewPiedDePage(page);
                // Detail
                LstDtlTransfert(page);
            }

            // Return the document.
            return document;
        }
        #endregion

        #region livraison non expédiee
        /// <summary>
        /// Landscape list of unshipped deliveries. Only its own header and detail drawers are
        /// called, with no general header or footer.
        /// </summary>
        public PdfDocument ImprimerLivraisonNonExpedie(List<LivraisonNonExpedie> lstLivNonExp, int idSucc)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;

            // Ouvrir le document en mode paysage 
            document.PageSettings.Orientation = PdfPageOrientation.Landscape;

            this.lstLivNonExp = lstLivNonExp;
            // The branch passed in is stored for the drawers, replacing any branch left from an
            // earlier print.
            this.idSuccursale = idSucc;

            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();

                // Entête des livraisons non expédiées
                EnteteLivraisonNonExpedie(page);

                // Detail
                DetailLivraisonNonExpedie(page);
            }

            // Return the document.
            return document;
        }
        #endregion

        #region Feuille de route
        /// <summary>
        /// Landscape route sheet. The routing and its day-schedule lines are stored for the route
        /// header and detail drawers.
        /// </summary>
        public PdfDocument ImprimerFeuilleDeRoute(Routage routage, List<VmHoraireDuJour> lstDtlRoutages)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
          
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Orientation = PdfPageOrientation.Landscape;
            document.PageSettings.Margins.All = 5;

            this.routage = routage;
            this.lstDtlRoutage = lstDtlRoutages;

            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();

                // Entête de la feuille de route
                EnteteFeuilleDeRoute(page);

                // Detail
                DetailRoutage(page);
            }

            // Return the document.
            return document;
        }
        #endregion

        #region Contrôle installation
        /// <summary>
        /// Installation check, with portrait set explicitly. The transaction and check lines go
        /// into fields before the header and details are drawn.
        /// </summary>
        public PdfDocument ImprimerControleInstallation(Entites.Transaction transac, List<ControleIns.Detail> lstDetails)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Orientation = PdfPageOrientation.Portrait;
            document.PageSettings.Margins.All = 5;

            transaction = transac;
            lstControleIns = lstDetails;

            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();

                // Entête de controle d'installation
                EnteteControleInstallation(page);

                // Detail
                DetailControleInstallation(page);
            }

            // Return the document.
            return document;
        }
        #endregion

        #region Travaux approuves
        /// <summary>
        /// Landscape approved-works report. The transaction and rows are stored, while the folder,
        /// product, filter, approval date and period strings go directly to the header on every
        /// page.
        /// </summary>
        public PdfDocument ImprimerTravauxApprouves(Entites.Transaction transac, List<ControleIns.Approuve> lstApprouves, string insDossier, string produit, string fs, string dateAppro, string periode)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Orientation = PdfPageOrientation.Landscape;
            document.PageSettings.Margins.All = 5;

            transaction = transac;
            lstTravauxApprouve = lstApprouves;

            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();

                // En tête de travaux approuves
                EnteteTravauxApprouves(page, insDossier, produit, fs, dateAppro, periode);

                // Detail
                DetailTravauxApprouves(page);
            }

            // Return the document.
            return document;
        }
        #endregion

        #region Bon de travail seulement
        /// <summary>
        /// Builds a work order from the same inputs, fields and drawers as ImprimerLivraison.
        /// transaction must be non-null, and the number falls back to the transaction reference
        /// when livraison is null.
        /// </summary>
        public PdfDocument ImprimerBonDeTravail(Livraisons livraison, Entites.Transaction transaction, List<ImpTransaction.LivLoc> lstLivLoc)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;

            this.livraison = livraison;
            this.transaction = transaction;
            this.lstLivLoc = lstLivLoc;
            idSuccursale = transaction.IdSuccursale;
            if (livraison != null) numero = livraison.Numero; else numero = transaction.Reference.ToString();
            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();
                Entete(page, string.Empty, null, idSuccursale);

                // Pied de page
                PiedDePage(page);

                // Entête de vente
                EnteteLivraison(page);

                // Detail
                LstDetailLivraison(page);
            }

            // Return the document.
            return document;
        }
        #endregion

        


        #region Rapport de retour de marchandise a l'entrepot
        /// <summary>
        /// Warehouse return report. No field is set; the only drawer called receives the return
        /// directly, so everything on the page comes from that argument.
        /// </summary>
        public PdfDocument ImprimerRetourMarchandiseAEntrepot(frmNotificationRetour.StRetourMarchandiseAEntrepot retour)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Margins.All = 5;

            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();


                // Entête
                EnteteRetourMarchandiseAEntrepot(page, retour);
            }

            // Return the document.
            return document;
        }
        #endregion rapport de retour de marchandise a l'entrepot


        #region Installations détaillées
        /// <summary>
        /// Detailed installations in portrait. The transaction and detail rows go into fields
        /// before the header and detail drawers run on each page.
        /// </summary>
        public PdfDocument ImprimerInstallationsDetaillees(Entites.Transaction transac, List<InstallationDetaille> lstDetails)
        {
            // Create a new PDF document.
            PdfDocument document = new PdfDocument();
            document.PageSettings.Size = PdfPageSize.Letter;
            document.PageSettings.Orientation = PdfPageOrientation.Portrait;
            document.PageSettings.Margins.All = 5;

            transaction = transac;
            lstInstallationsDetailles = lstDetails;

            hasMorePage = true;
            while (hasMorePage)
            {
                hasMorePage = false;
                this.page++;

                // Add a page.
                PdfPage page = document.Pages.Add();

                // Entête des installations détaillées
                EnteteInstallationsDetaillees(page);

                // Detail
                DetailInstallationsDetaillees(page);
            }

            // Return the document.
            return document;
        }
        #endregion
    }
}
