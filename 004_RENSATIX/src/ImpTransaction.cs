using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class ImpTransaction : PrintDocument
    {
#if false // déjà déclaré dans ImpTransaction.BalanceCaisseBordereau.cs
        /// <summary>
        /// Permet de savoir pour quoi on appel la classe d'impression des transactions.
        /// </summary>
        public enum AppelePar
        {
            /// <summary>
            /// Pour une impression de bon de commande d'achat.
            /// </summary>
            bonDeCommande,
            /// <summary>
            /// Pour une impression de réception de commande d'achat.
            /// </summary>
            reception,
            /// <summary>
            /// Pour une impression de réception de transfert.
            /// </summary>
            receptionTransfert,
            /// <summary>
            /// Pour une impression de bon de livraison de vente.
            /// </summary>
            livraison,
            /// <summary>
            /// Pour une impression de bon de vente.
            /// </summary>
            bonDeVente,
            /// <summary>
            /// Pour une impression de soumission.
            /// </summary>
            soumission,
            /// <summary>
            /// Pour une impression de facture de vente.
            /// </summary>
            facture,
            /// <summary>
            /// Pour une impression de vente cueillette.
            /// </summary>
            Ceuillette,
            /// <summary>
            /// Pour une impression d'ajustement à une facture.
            /// </summary>
            ajustementFacture,
            /// <summary>
            /// ajustement facture périodique
            /// </summary>
            periodeAjustFacture,
            /// <summary>
            /// balance caisse bordereau
            /// </summary>
            balanceCaisseBordereau,
            /// <summary>
            /// Impression des mesures de la transaction.
            /// </summary>
            mesure,
            /// <summary>
            /// Commande au poseur.
            /// </summary>
            commandePoseur
        }
#endif

        #region variables
        AppelePar appelePar;

        private string numero;
        private string reference;
        private string NoFacture = "";
        private DateTime dateFacture;
        /// <summary>
        /// On renseigne l'objet commande seulement si l'on imprime une commande.
        /// </summary>
        public CommandeFournisseur commande;
        /// <summary>
        /// On renseigne l'objet transfert seulement si l'on imprime un transfert.
        /// </summary>
        public Transfert transfert;

        //VARIABLES PRIVÉES
        private Fournisseur fournisseur;
        private string noCommande = "";
        private int page = 0;
        /// <summary>
        /// Line index shared by the detail routines across pages through ref parameters, so it must
        /// not be reset between pages.
        /// </summary>
        private int compteur = 0;
        private int compteurPaiement = 0;
        private string noFournisseur;
        private int groupeEnCours = 0;
        /// <summary>
        /// Ceuillette is set only by ImprimerBonVente; it decides whether the invoice header shows
        /// location columns instead of price columns.
        /// </summary>
        private bool Details, Quantites, Ceuillette, simpleInterLigne, seulementGroupes, afficherDtlForfaitaire;
        decimal dblTotalGroupe = 0;
        bool cueilletteImpremee = false;
        private bool inclureNote;
        /// <summary>
        /// Sert à conaître la livraison quand on imprime un message de livraison.
        /// </summary>
        public Entites.Livraisons livraison;
        /// <summary>
        /// La transaction que l'on imprime.
        /// </summary>
        public Entites.Transaction transaction;
        private Transaction TransactionClient;
        private decimal exchRate;
        /// <summary>
        /// Liste des paiements fournisseurs
        /// </summary>
        public List<DetailPaiementFournisseur> LstDtlPaiements;
        /// <summary>
        /// Liste des détails de location pour les transactions que l'on imprime.
        /// </summary>
        public List<LivLoc> lstLivLoc;
        private Entites.Balance balance;
        private bool deviseEtrangere;
        private int idSuccursale;
        /// <summary>
        /// Les mesures de la transaction.
        /// </summary>
        public MesuresSurface MesureSurface;
        /// <summary>
        /// Liste des détails des mesures.
        /// </summary>
        public List<MesuresSurface.Detail> LstDtlMesure;
        /// <summary>
        /// Commande de la transaction au poseur.
        /// </summary>
        public CommandePoseur CommandePoseur;
        /// <summary>
        /// Liste des détails de la commande au poseur.
        /// </summary>
        public List<CommandePoseur.Detail> LstDtlCommandePoseur;
        private bool toutesLesSuccursales = false;
        private Devise devise;
        private Parametre.Langue langue;
        /// <summary>
        /// Indiquer si on veut afficher le prix unitaire et le sous-total quand on imprime.
        /// </summary>
        public bool ImprimerPrix;
        #endregion variables

        /// <summary>
        /// Préparer l'impression d'une transaction.
        /// </summary>
        /// <param name="appelePar">Le type de document à imprimer.</param>
        /// <param name="numero">Le numéro de la transaction.</param>
        /// <param name="reference">La référence de la transaction.</param>
        /// <param name="printerSettings">Les paramètres de l'imprimante.</param>
        public ImpTransaction(AppelePar appelePar, string numero, string reference, PrinterSettings printerSettings)
        {
            this.appelePar = appelePar;
            this.numero = numero;
            this.reference = reference;
            this.PrinterSettings = printerSettings;
        }

        public ImpTransaction(AppelePar appelePar, string numero, string reference, PrinterSettings printerSettings, string noFourn)
        {
            this.appelePar = appelePar;
            this.numero = numero;
            this.reference = reference;
            this.PrinterSettings = printerSettings;
            this.noFournisseur = noFourn;
        }

        public ImpTransaction(AppelePar appelePar, PrinterSettings printerSettings)
        {
            this.appelePar = appelePar;
            this.PrinterSettings = printerSettings;
        }

        /// <summary>
        /// Imprimer un bon de commande.
        /// </summary>
        /// <param name="comm">L'objet commande.</param>
        /// <param name="print">Si on lance l'impression immédiatement.</param>
        /// <param name="inclureNote">Si on inclut la note de la commande.</param>
        public void ImprimerCommande(CommandeFournisseur comm, bool print, bool inclureNote)
        {
            this.commande = comm;
            // The supplier language decides the language of the purchase order; an unknown
            // supplier number makes fou null and this line throws.
            Fournisseur fou = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(comm.Fournisseur);
            this.langue = fou.Langue;

            // A branch set in the parameters to invoice orders takes precedence, and the order's
            // own branch is used only when that parameter is 0.
            this.idSuccursale = Singleton.GetInstance.Parametre.SuccursaleCommandeAFacturer;
            if (this.idSuccursale == 0)
                this.idSuccursale = comm.IdSuccursale;

            this.inclureNote = inclureNote;

            Parametre.Comptabilite parametre = new Parametre.Comptabilite(null, null);
            deviseEtrangere = false;

            if (comm.IdDevise != parametre.IdDeviseDefaut)
            {
                this.deviseEtrangere = true;
                this.devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(comm.IdDevise);
            }

            // The rate is read only for a foreign currency, where ExchangeRate must have a value
            // or .Value throws; in the default currency the rate stays 0.
            this.exchRate = this.deviseEtrangere ? comm.ExchangeRate.Value : 0;

            // When print is false, only the fields are prepared, so the caller can start printing
            // later, for example from a preview.
            if (print)
                this.Print();
        }

        /// <summary>
        /// Imprimer un transfert.
        /// </summary>
        /// <param name="transfert">L'objet transfert.</param>
        public void ImprimerTransfert(Transfert transfert)
        {
            this.transfert = transfert;
            this.Print();
        }

        /// <summary>
        /// Imprimer un bon de livraison.
        /// </summary>
        public void ImprimerLivraison(Livraisons livraison, Transaction transaction, List<LivLoc> lstLivLoc)
        {
            this.livraison = livraison;
            this.transaction = transaction;
            this.lstLivLoc = lstLivLoc;

            this.idSuccursale = this.transaction.IdSuccursale;

            this.Print();
        }

        /// <summary>
        /// Imprimer la facture.
        /// </summary>
        public void ImprimerFacture(bool Details, bool quantites, Transaction transaction, Transaction transactionClient, string NoFacture, DateTime dateTransaction, bool simpleInterligne, bool seulementGroupes, bool affDtlForfaitaire)
        {
            this.Details = Details;
            this.Quantites = quantites;
            this.seulementGroupes = seulementGroupes;
            this.transaction = transaction;
            this.TransactionClient = transactionClient;
            // The branch comes from TransactionClient, not from transaction, so transactionClient
            // must never be null here even though transaction may be.
            this.idSuccursale = this.TransactionClient.IdSuccursale;
            this.simpleInterLigne = simpleInterligne;
            this.afficherDtlForfaitaire = affDtlForfaitaire;
            // The printed number is taken from transaction when one is given and from
            // transactionClient otherwise, so callers may pass a null transaction.
            if (transaction != null)
            {
                this.numero = transaction.Reference.ToString();
            }
            else
            {
                this.numero = transactionClient.Reference.ToString();
            }
            this.dateFacture = dateTransaction;
            this.NoFacture = NoFacture;
            this.Print();
        }

        /// <summary>
        /// Imprimer le bon de vente.
        /// </summary>
        public void ImprimerBonVente(bool Details, bool quantites, bool ceuillette, Transaction transaction, Transaction transactionClient, string NoFacture, DateTime dateTransaction, bool simpleInterligne, bool seulementGroupes, bool affDtlForfaitaire)
        {
            this.Details = Details;
            this.Quantites = quantites;
            this.Ceuillette = ceuillette;
            this.transaction = transaction;
            this.TransactionClient = transactionClient;
            this.idSuccursale = this.TransactionClient.IdSuccursale;
            this.simpleInterLigne = simpleInterligne;
            this.seulementGroupes = seulementGroupes;
            this.NoFacture = NoFacture;
            this.afficherDtlForfaitaire = affDtlForfaitaire;
            this.dateFacture = dateTransaction;
            this.Print();
        }

        public void ImprimerBalanceCaisseBordereau(Entites.Balance balance, bool toutesLesSuccursales)
        {
            this.balance = balance;
            this.toutesLesSuccursales = toutesLesSuccursales;
            // When all branches are included, idSuccursale keeps its earlier value (0 on a new
            // instance) rather than taking the branch from the balance.
            if (!this.toutesLesSuccursales)
                this.idSuccursale = this.balance.NumeroSuccursale;

            this.Print();
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            // The page counter grows on every OnPrintPage call and is never reset in this class,
            // so a second Print on the same instance continues the numbering.
            page++;

            // Measurements use the landscape header; every other document type uses the portrait
            // header.
            if (appelePar != AppelePar.mesure)
                this.Entete(e);
            else
                this.EnteteLandscape(e);

            // The cash balance slip is the only document printed without the page footer.
            if (appelePar != AppelePar.balanceCaisseBordereau)
                this.PiedDePage(e);

            switch (appelePar)
            {
                case AppelePar.bonDeCommande:
                    this.EnteteCommande(e, this.commande.Fournisseur);
                    List<DetailCommande> lstDtlComm = Singleton.GetInstance.GetDatabase.GetCommande.GetDtlCommPourImpression(this.commande.Id);
                    // compteur is passed by reference so the line position survives between pages
                    // and printing resumes where the previous page stopped.
                    this.LstDetailCommande(e, lstDtlComm, ref compteur);
                    break;
                case AppelePar.reception:
                    this.EnteteCommande(e, this.commande.Fournisseur);
                    this.LstDetailReception(e, DetailCommande.GetDetailCommandeParCommande(this.commande.Id), ref compteur);
                    break;
                case AppelePar.receptionTransfert:
                    this.EnteteReceptionTransfert(e);
                    this.LstDetailReceptionTransfert(e, Singleton.GetInstance.GetDatabase.GetTransfert.GetLstDtlTransfertParIdTransfert(this.transfert.IdTransfert), ref compteur);
                    break;
                case AppelePar.livraison:
                // Delivery and pickup share one header and one line layout.
                case AppelePar.Ceuillette:
                    this.EnteteLivraison(e);
                    this.LstDetailLivraison(e);
                    break;
                case AppelePar.soumission:
                case AppelePar.bonDeVente:
                // Quotes, sales slips and invoices share one header and one detail routine; the
                // differences depend on the flags set by ImprimerFacture or ImprimerBonVente.
                case AppelePar.facture:
                    this.EnteteFacture(e);
                    this.detailFacture(e);
                    break;
                // Invoice adjustments, periodic adjustments and cash balance slips draw no
                // separate header section here.
                case AppelePar.ajustementFacture:
                    this.DetailCorrectionFacture(e);
                    break;
                case AppelePar.periodeAjustFacture:
                    this.PeriodeDetailCorrecFacture(e);
                    break;
                case AppelePar.balanceCaisseBordereau:
                    this.DetailBalanceCaisseBordereau(e);
                    break;
                case AppelePar.mesure:
                    this.EnteteMesure(e);
                    this.LstDetailMesure(e);
                    break;
                case AppelePar.commandePoseur:
                    this.EnteteCommandePoseur(e);
                    this.LstDetailCommandePoseur(e);
                    break;
            }          
        }

        /// <summary>
        /// Imprimer l'entête d'une facture, d'un bon de vente ou d'une soumission.
        /// </summary>
        private void EnteteFacture(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font police = new Font("Segoe UI", 9f);
            Font policeTexte = new Font("Segoe UI", 8f);
            Font policeTitre = new Font("Segoe UI", 8f, FontStyle.Bold);
            Font policeNote = new Font("Segoe UI", 8f, FontStyle.Bold | FontStyle.Underline);
            SolidBrush pinceau = new SolidBrush(Color.Black);
            Pen crayon = new Pen(Color.Black);
            StringFormat formatDroite = new StringFormat(StringFormatFlags.DirectionRightToLeft);

            Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(TransactionClient.IdClient, null, null, true);
            List<Client.Telephone> lstTelephones = Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(client.IdClient);
            // The array is sized to the full list, but a phone type not handled below leaves its
            // entry null, and a null entry draws as an empty line.
            string[] telephones = new string[lstTelephones.Count];
            bool formatTel = false;
            int largeur;

            for (int i = 0; i < lstTelephones.Count; i++)
            {
                switch (lstTelephones[i].TypeTelephone)
                {
                    case Parametre.TypeTelephone.fax:
                        telephones[i] = "Télécopieur/Fax : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref formatTel);
                        break;
                    case Parametre.TypeTelephone.cellulaire:
                        telephones[i] = "Cellulaire/Mobile : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref formatTel);
                        break;
                    case Parametre.TypeTelephone.telephone:
                        telephones[i] = "Téléphone/Phone : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref formatTel);
                        break;
                    case Parametre.TypeTelephone.pagette:
                        telephones[i] = "Pagette/Pager : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref formatTel);
                        break;
                }
            }

            // The project line is printed only when the parameter asks for it and the transaction
            // has a contractor project id greater than 0; a project that is not found is skipped.
            if (Singleton.GetInstance.Parametre.ImpTransfererProjet && TransactionClient.IdProjetContracteur.HasValue && TransactionClient.IdProjetContracteur.Value > 0)
            {
                ProjetContracteur projet = Singleton.GetInstance.GetDatabase.GetProjet.GetProjet(TransactionClient.IdProjetContracteur.Value);
                if (projet != null)
                {
                    g.DrawString(string.Format("{0} : {1}", Langue.IsAnglais() ? "Project" : "Projet", projet.Num + " " + projet.Nom), policeTexte, pinceau, new Rectangle(35, 125, ev.PageBounds.Width, police.Height));
                }
            }

            // Client
            g.DrawString("VENDU À/SOLD TO : ", policeTexte, pinceau, new Rectangle(35, 155, 340, police.Height));
            // Each address line is placed one text height lower than the previous one, starting at
            // y 155, so with a text height near 12 the name sits near 167 and the address near
            // 179.
            g.DrawString(client.Prenom + " " + client.Nom, policeTexte, pinceau, new Rectangle(50, Convert.ToInt32(155f + policeTexte.GetHeight() * 1f), 365, Convert.ToInt32(policeTexte.GetHeight() * 1f)));
            g.DrawString(client.Adresse, policeTexte, pinceau, new Rectangle(50, Convert.ToInt32(155f + policeTexte.GetHeight() * 2f), 365, Convert.ToInt32(policeTexte.GetHeight() * 2f)));
            g.DrawString(client.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(client.IdProvince) + "), " + client.CodePostal, policeTexte, pinceau, new Rectangle(50, Convert.ToInt32(155f + policeTexte.GetHeight() * 3f), 365, Convert.ToInt32(policeTexte.GetHeight() * 3f)));

            // At most three phone lines are drawn (indexes 0 to 2), each on the next text line
            // below the address block.
            for (int i = 0; i < telephones.Length && i <= 2; i++)
            {
                g.DrawString(telephones[i], policeTexte, pinceau, new Rectangle(50, Convert.ToInt32(155f + policeTexte.GetHeight() * (i + 4)), 340, policeTexte.Height));
            }

            // Expédition
            g.DrawString("EXPEDIÉ À/SHIPPED TO :", policeTexte, pinceau, new Rectangle(425, 155, 340, policeTexte.Height));
            g.DrawString(TransactionClient.ExpedieA1, policeTexte, pinceau, new Rectangle(440, Convert.ToInt32(155f + policeTexte.GetHeight()), 340, policeTexte.Height));
            g.DrawString(TransactionClient.ExpedieA2, policeTexte, pinceau, new Rectangle(440, Convert.ToInt32(155f + policeTexte.GetHeight() * 2f), 340, policeTexte.Height));
            g.DrawString(TransactionClient.ExpedieA3, policeTexte, pinceau, new Rectangle(440, Convert.ToInt32(155f + policeTexte.GetHeight() * 3f), 340, policeTexte.Height));
            g.DrawString(TransactionClient.ExpedieA4, policeTexte, pinceau, new Rectangle(440, Convert.ToInt32(155f + policeTexte.GetHeight() * 4f), 340, policeTexte.Height));

            // The tax note for the invoice number is right-aligned in a box that runs from x 220
            // to 55 units before the right edge of the page.
            g.DrawString(TaxeFacture.GetNote(NoFacture), policeNote, pinceau, new Rectangle(220, 110, ev.PageBounds.Width - 55 - 220, policeNote.Height * 2), formatDroite);

            // haut puts the first header row one 9-point line above y 270; the rows below are
            // placed by multiples of the 8-point text height.
            float haut = 270f - police.GetHeight();

            g.DrawString("No du client/Customer Number", policeTitre, pinceau, new Rectangle(30, Convert.ToInt32(haut), 240, policeTitre.Height));
            g.DrawString(client.Numero, policeTexte, pinceau, new Rectangle(30, Convert.ToInt32(haut + police.GetHeight()), 240, policeTexte.Height));

            g.DrawString("Vendeur/Sales Person", policeTitre, pinceau, new Rectangle(280, Convert.ToInt32(haut), 240, policeTitre.Height));
            // An id of 0 means no salesperson, so the heading is printed with nothing under it.
            if (TransactionClient.IdUsagerVendeur != 0)
            {
                Usager vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(TransactionClient.IdUsagerVendeur, null, null, true);
                if (vendeur != null)
                    g.DrawString(vendeur.NomComplet(), policeTexte, pinceau, new Rectangle(280, Convert.ToInt32(haut + policeTexte.GetHeight()), 240, policeTexte.Height));
            }

            g.DrawString("Notre TPS et TVQ/Our GST and QST", policeTitre, pinceau, new Rectangle(520, Convert.ToInt32(haut), 240, policeTitre.Height));
            g.DrawString(Singleton.GetInstance.Parametre.NumeroTPS + " " + Singleton.GetInstance.Parametre.NumeroTVQ, policeTexte, pinceau, new Rectangle(520, Convert.ToInt32(haut + policeTexte.GetHeight()), 240, policeTexte.Height));

            g.DrawString("No de commande/Order No.", policeTitre, pinceau, new Rectangle(30, (int)(haut + policeTitre.GetHeight() * 2f), 240, policeTitre.Height));
            g.DrawString(TransactionClient.CommandeClient, policeTexte, pinceau, new Rectangle(30, (int)(haut + policeTexte.GetHeight() * 3f), 240, policeTexte.Height));

            g.DrawString("Expédié par/Picked By", policeTitre, pinceau, new Rectangle(280, (int)(haut + policeTitre.GetHeight() * 2f), 240, policeTitre.Height));
            g.DrawString(TransactionClient.ExpediePar, policeTexte, pinceau, new Rectangle(280, (int)(haut + policeTexte.GetHeight() * 3f), 240, policeTexte.Height));

            g.DrawString("Licence R.B.Q.", policeTitre, pinceau, new Rectangle(520, (int)(haut + policeTitre.GetHeight() * 2f), 240, policeTitre.Height));
            g.DrawString(Singleton.GetInstance.Parametre.LicenceRBQ, policeTexte, pinceau, new Rectangle(520, (int)(haut + policeTexte.GetHeight() * 3f), 240, policeTexte.Height));

            g.DrawString("Date requise/Required Date", policeTitre, pinceau, new Rectangle(30, (int)(haut + policeTitre.GetHeight() * 4f), 240, policeTitre.Height));
            // DateRequise is converted before the check, and an unset value comes out as
            // DateTime(1,1,1), so the required date is printed only when a real date was entered.
            if (Convert.ToDateTime(TransactionClient.DateRequise) != new DateTime(1, 1, 1))
            {
                g.DrawString(Convert.ToDateTime(TransactionClient.DateRequise).ToLongDateString(), policeTexte, pinceau, new Rectangle(30, (int)(haut + policeTexte.GetHeight() * 5f), 240, policeTexte.Height));
            }

            g.DrawString("Notre référence/Reference No.", policeTitre, pinceau, new Rectangle(280, (int)(haut + policeTitre.GetHeight() * 4f), 240, policeTitre.Height));
            g.DrawString(TransactionClient.Reference.ToString(), policeTexte, pinceau, new Rectangle(280, (int)(haut + policeTexte.GetHeight() * 5f), 240, policeTexte.Height));

            g.DrawString("Conditions/Terms", policeTitre, pinceau, new Rectangle(520, (int)(haut + policeTitre.GetHeight() * 4f), 240, policeTitre.Height));
            TermePaiement terme;
            // The customer's own payment term is used first, and the default term number from the
            // parameters only when the customer has none.
            if (client.IdTermePaiement.HasValue)
                terme = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParId(client.IdTermePaiement.Value);
            else
                terme = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParNumero(Singleton.GetInstance.Parametre.NoTermePaiementDefaut);
            // If no term is found, the Terms heading stays without a value.
            if (terme != null)
                g.DrawString(terme.Description, policeTexte, pinceau, new Rectangle(520, (int)(haut + policeTexte.GetHeight() * 5f), 240, policeTexte.Height));

            // The separator line sits six title heights below haut, under the three rows of header
            // fields.
            g.DrawLine(crayon, 21, (int)(haut + policeTitre.GetHeight() * 6f), 799, (int)(haut + policeTitre.GetHeight() * 6f));

            // Titres des colonnes
            float hautColonnes = 275f - police.GetHeight();
            // The column headings start 5 units lower than haut, under the separator, on two
            // lines: French on ligne1 and English on ligne2.
            int ligne1 = (int)(hautColonnes + policeTexte.GetHeight() * 6f);
            int ligne2 = (int)(hautColonnes + policeTexte.Height + policeTexte.GetHeight() * 6f);

            g.DrawString("CODE", policeTexte, pinceau, new Rectangle(20, ligne1, 110, policeTexte.Height));
            // This second CODE is offset by the 9-point height rather than the 8-point one, so it
            // may not line up exactly with ligne2.
            g.DrawString("CODE", policeTexte, pinceau, new Rectangle(20, (int)(hautColonnes + police.Height + policeTexte.GetHeight() * 6f), 110, policeTexte.Height));
            g.DrawString("DESCRIPTION", policeTexte, pinceau, new Rectangle(115, ligne1, 250, policeTexte.Height));
            g.DrawString("DESCRIPTION", policeTexte, pinceau, new Rectangle(115, ligne2, 250, policeTexte.Height));

            // Each quantity heading is right-aligned by hand: its measured width is subtracted
            // from the column's right edge (480, 552, 625).
            largeur = largeurTexte("COMMANDÉ", policeTexte, ev.Graphics);
            g.DrawString("COMMANDÉ", policeTexte, pinceau, new Rectangle(480 - largeur, ligne1, 75, policeTexte.Height));
            largeur = largeurTexte("ORDERED", policeTexte, ev.Graphics);
            g.DrawString("ORDERED", policeTexte, pinceau, new Rectangle(480 - largeur, ligne2, 70, policeTexte.Height));

            largeur = largeurTexte("LIVRÉ", policeTexte, ev.Graphics);
            g.DrawString("LIVRÉ", policeTexte, pinceau, new Rectangle(552 - largeur, ligne1, 63, policeTexte.Height));
            largeur = largeurTexte("DELIVERED", policeTexte, ev.Graphics);
            g.DrawString("DELIVERED", policeTexte, pinceau, new Rectangle(552 - largeur, ligne2, 70, policeTexte.Height));

            largeur = largeurTexte("À SUIVRE", policeTexte, ev.Graphics);
            g.DrawString("À SUIVRE", policeTexte, pinceau, new Rectangle(625 - largeur, ligne1, 63, policeTexte.Height));
            largeur = largeurTexte("TO FOLLOW", policeTexte, ev.Graphics);
            g.DrawString("TO FOLLOW", policeTexte, pinceau, new Rectangle(625 - largeur, ligne2, 70, policeTexte.Height));

            // Pickup slips replace the discount, unit price and total columns with the unit and a
            // location column, so prices are not shown.
            if (Ceuillette)
            {
                g.DrawString("UM", policeTexte, pinceau, new Rectangle(620, ligne1, 40, policeTexte.Height));
                g.DrawString("MU", policeTexte, pinceau, new Rectangle(620, ligne2, 40, policeTexte.Height));
                g.DrawString("LOCALISATION", policeTexte, pinceau, new Rectangle(660, ligne1, 160, policeTexte.Height));
                g.DrawString("LOCATION", policeTexte, pinceau, new Rectangle(660, ligne2, 160, policeTexte.Height));
            }
            else
            {
                g.DrawString("UM", policeTexte, pinceau, new Rectangle(690, ligne1, 40, policeTexte.Height));
                g.DrawString("MU", policeTexte, pinceau, new Rectangle(690, ligne2, 40, policeTexte.Height));
                g.DrawString("ESC", policeTexte, pinceau, new Rectangle(720, ligne1, 40, policeTexte.Height));
                g.DrawString("DIS", policeTexte, pinceau, new Rectangle(720, ligne2, 40, policeTexte.Height));

                largeur = largeurTexte("PRIX UNITÉ", policeTexte, ev.Graphics);
                // With the DirectionRightToLeft format the text is laid out from the right side of
                // the box.
                g.DrawString("PRIX UNITÉ", policeTexte, pinceau, new Rectangle(675 - largeur, ligne1, 80, policeTexte.Height), formatDroite);
                largeur = largeurTexte("UNIT PRICE", policeTexte, ev.Graphics);
                g.DrawString("UNIT PRICE", policeTexte, pinceau, new Rectangle(675 - largeur, ligne2, 80, policeTexte.Height), formatDroite);

                g.DrawString("TOTAL", policeTexte, pinceau, new Rectangle(730, ligne1, 68, policeTexte.Height), formatDroite);
                g.DrawString("TOTAL", policeTexte, pinceau, new Rectangle(730, ligne2, 68, policeTexte.Height), formatDroite);
            }
        }
    }
}
