/*
 * Data holders for notifications and for return records, with no behaviour beyond their
 * constructors. A Notification keeps only the id given to its constructor, and callers fill in
 * every other property afterwards: sender and target ids, target group, read and processed state
 * with their dates, and transaction links. The three nested enums hold the codes for group,
 * notification kind and transaction type. Nested Retour classes describe a return, the user or
 * group rows attached to it, its product lines and the per-location quantities of each product.
 * Their constructors treat an id of 0, for the unit id any value at or below 0, and blank strings
 * as absent and store null.
 */
using System;

namespace Interfaces.Entites
{
    /// <summary>
    /// The constructor sets only IdNotification, so every other property keeps its default until
    /// assigned: ids are 0, dates are DateTime.MinValue, strings are null, typeNotification reads
    /// commandePlacee and typeTransaction reads aucun, because both enums name 0.
    /// </summary>
    public class Notification
    {
        public int IdNotification { get; set; }

        public DateTime Date { get; set; }

        public int DeUsager { get; set; }

        public int AUsager { get; set; }

        /// <summary>
        /// GroupNotification starts at 1, so an unassigned AGroupeUsager holds 0, which matches no
        /// named group.
        /// </summary>
        public GroupNotification AGroupeUsager { get; set; }

        public int Lu { get; set; }

        public bool Traite { get; set; }

        public string numReference { get; set; }
        public string commentaireGlobal { get; set; }

        /// <summary>
        /// DateLu, DateTraite, datePrevue and DateRequise are not nullable, so an unset date reads
        /// as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DateLu { get; set; }

        public DateTime DateTraite { get; set; }

        public int LuPar { get; set; }

        public int TraitePar { get; set; }

        public string Commentaire { get; set; }

        public TypeNotification typeNotification { get; set; }

        public TypeTransaction typeTransaction { get; set; }

        public int idLigneTransaction { get; set; }

        public DateTime datePrevue { get; set; }

        public DateTime DateRequise { get; set; }

        public int idSuccCible { get; set; }

        public int IdTransacPrincipale { get; set; }

        public int IdSuccursale { get; set; }

        public float ValeurModifie { get; set; }

        public bool ModificationFaite { get; set; }

        public int IdTransactionRetour { get; set; }

        public int IdActivite { get; set; }

        public Notification(int idNotif) 
        {
            IdNotification = idNotif;
        }

        /// <summary>
        /// Every value is pinned explicitly, so reordering members does not change their numbers,
        /// and a new member needs its own number.
        /// </summary>
        public enum GroupNotification
        {
            commande = 1,
            inventaire = 2,
            appelService = 3,
            retourMarchandise = 4,
            responsableFacturation = 5,
            responsableSuiviLivraison = 6,
            responsableEntrepot = 7,
            responsableRamasseChezFournisseur = 8,
            commandeEnLigne = 9,
            comptePayPal = 10,
            commandeClient = 11,
            cleActivation = 12,
        }
        /// <summary>
        /// Value 1 is not named, so casting a stored 1 gives a valid but unnamed TypeNotification,
        /// and a switch over this enum falls to its default branch for it.
        /// </summary>
        public enum TypeNotification
        {            
            commandePlacee = 0,            
            commandeAnnulee = 2,
            perso = 3,
            aLivrer = 4,
            livre = 5,
            recu = 6,
            prixInferieur = 7,
            changementQte = 8,
            retourMarchandise = 9,
            backOrder = 10,
            horaireModifier = 11,
            aTransferer = 12,
            enTransfert = 13,
            transfertAnnule = 14,
            transfere = 15,
            appelService = 16,
            groupeRetourMarchandise = 17,
            avisera = 18,
            receptionPartielle = 19,
            commandeUrgente = 20,
            nonExpedie = 21,
            expedie = 22,
            suiviLivraison = 23,
            livraisonReporte = 24,
            dossierPretAFacturer = 25,
            livraisonModifier = 26,
            qteModifieApresCommande = 27,
            rammaseChezFourn = 28,
            livraisonAnnule = 29,
            retourRelocalise = 30,
            coutModifie = 31,
            commandeConfirmeParVendeur = 32,
            commandeReserveChezFournAnnule = 33,
            produitARetourner = 34,
            ruptureDeStock = 35,
            produitDisponibleEnCommandeDirecte = 36,
            RetourSansCrediter = 37,
            paiementEnLigneMiseAJour = 38,
            solvaria = 39,
            activite = 40,
            nonlivreparlelivreur = 41,
            nouvellelivraison = 42,
            manqueQuantiteTransaction = 43,
            manqueQuantiteLivraison = 44,
            inventaireCamion = 45,
            commandeConfirmeParFournisseur = 46,
            ajoutsProduitsApresConfirmation = 47,
            demandeCleActivation = 48,
            produitEnLigneAApprouver = 49,
            produitEnLigneApprouver = 50,
            produitEnLigneRejeter = 51,
        }
        /// <summary>
        /// Value 4 is not named, so (TypeTransaction)4 is accepted by a cast but matches no member.
        /// </summary>
        public enum TypeTransaction
        {
            aucun = 0,
            soumission = 1,
            bonDeVente = 2,
            facture = 3,
            factureAnnulee = 5,
            factureNonTransferee = 6,
        }
        /// <summary>
        /// Only IdRetour has a setter; the other properties are get-only auto-properties with no
        /// constructor argument, so they can be assigned only inside this constructor.
        /// </summary>
        public class Retour
        {
            public int IdRetour { get; set; }

            public int DeUsager { get; }

            public int? IdTransaction { get; }

            public int? IdClient { get; }

            public string Client { get; }

            public string Livraison { get; }

            public string AdresseLivraison { get; }

            public string Detail { get; }

            public DateTime Date { get; }

            public int? IdFournisseurService { get; }

            public int idSuccursale { get; }

            public int? IdRequisitionFournisseur { get; }

            public Retour(int idRetour) {

                IdRetour = idRetour;

                // A nullable id that holds 0 is replaced by null, so 0 and absent read the same;
                // for example, IdTransaction 0 becomes null while 12 stays 12.
                if (IdTransaction.HasValue)
                    if (IdTransaction.Value == 0)
                        IdTransaction = null;

                if (IdClient.HasValue)
                    if (IdClient.Value == 0)
                        IdClient = null;

                // Empty or whitespace-only text such as "  " is replaced by null, so each text
                // field has a single form for having no text.
                if (string.IsNullOrWhiteSpace(Client))
                    Client = null;

                if (string.IsNullOrWhiteSpace(Livraison))
                    Livraison = null;

                if (string.IsNullOrWhiteSpace(AdresseLivraison))
                    AdresseLivraison = null;

                if (string.IsNullOrWhiteSpace(Detail))
                    Detail = null;

                if (IdFournisseurService.HasValue)
                    if (IdFournisseurService.Value == 0)
                        IdFournisseurService = null;

                if (IdRequisitionFournisseur.HasValue)
                    if (IdRequisitionFournisseur.Value == 0)
                        IdRequisitionFournisseur = null;
            }

            /// <summary>
            /// Links a return to a target user or group, together with its read and processed
            /// flags; every value comes from the constructor and is read-only afterwards.
            /// </summary>
            public class Usager
            {
                public int IdRetourUsager { get; }
                public int IdRetour { get; }
                public int? AUsager { get; }
                public GroupNotification? GroupeNotification { get; }
                public bool Lu { get; }
                public bool Traite { get; }

                public Usager(int idRetourUser, int idRetour, int? aUser, GroupNotification? grNotif, 
                    bool lu, bool traite) {

                    IdRetourUsager = idRetourUser;
                    IdRetour = idRetour;
                    AUsager = aUser;
                    GroupeNotification = grNotif;
                    Lu = lu;
                    Traite = traite;

                    // An aUser of 0 is stored as null, so passing 0 or null gives the same
                    // AUsager; aUser 7 stays 7.
                    if (AUsager.HasValue)
                        if (AUsager.Value == 0)
                            AUsager = null;
                }
            }

            /// <summary>
            /// IdProduit and IdRetour come from the constructor, and only IdProduit can be
            /// reassigned later; the remaining members are get-only with no constructor argument.
            /// </summary>
            public class Produit
            {
                public int IdProduit { get; set; }

                public int IdRetour { get; }

                public string StrProduit { get; }

                public decimal Quantite { get; }

                public int? IdUniteMesure { get; }

                public int? IdLivraison { get; }

                public int? IdLigneTransaction { get; }

                public bool Traite { get; }

                public Produit(int idProd, int idRetour) {

                    IdProduit = idProd;
                    IdRetour = idRetour;

                    // Unlike the other ids, the unit id is cleared for any value at or below 0, so
                    // -1 becomes null as well as 0.
                    if (IdUniteMesure.HasValue)
                        if (IdUniteMesure.Value <= 0)
                            IdUniteMesure = null;

                    if (IdLivraison.HasValue)
                        if (IdLivraison.Value == 0)
                            IdLivraison = null;

                    if (IdLigneTransaction.HasValue)
                        if (IdLigneTransaction.Value == 0)
                            IdLigneTransaction = null;
                }

                /// <summary>
                /// Ties a quantity to a stock location for one returned product row; all three
                /// values come from the constructor and stay settable.
                /// </summary>
                public class Localisation
                {
                    public int IdNotificationRetourProduit { get; set; }

                    public int IdLocStock { get; set; }

                    public decimal Quantite { get; set; }

                    public Localisation(int idNotifRetourProduit, int idLocStock, decimal qte) {
                        IdNotificationRetourProduit = idNotifRetourProduit;
                        IdLocStock = idLocStock;
                        Quantite = qte;
                    }
                }
            }
        }
    }
}
