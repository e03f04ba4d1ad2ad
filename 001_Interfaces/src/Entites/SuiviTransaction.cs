/*
 * Models one tracking entry for a transaction. The abstract base records the transaction, its type
 * and reference, client, seller, user, branch, date, comment and the ActionPosee taken. The two
 * nested classes derive from it: Entete adds invoice totals and Detail adds per-line quantities,
 * prices and status. Only those two can be instantiated, written SuiviTransaction.Entete or
 * SuiviTransaction.Detail. Neither declares a constructor, so every value is set through
 * properties after creation.
 */
using System;

namespace Interfaces.Entites
{
    /// <summary>
    /// No constructor is declared, so the derived classes use the implicit one. Every base property
    /// starts at its default: 0 for ids, null for Commentaire and DateTime.MinValue for Date.
    /// </summary>
    public abstract class SuiviTransaction
    {

        public int IdSuivi { get; set; }

        public int IdTransaction

        {

            get; set;

        }

 

        /// <summary>
        /// The type is the TypeDeTransaction enum declared in Transaction, so an unset value is
        /// that enum's zero value.
        /// </summary>
        public Transaction.TypeDeTransaction TypeTransaction

        {

            get; set;

        }

 

        public int Reference

        {

            get; set;

        }

 

        public int IdClient

        {

            get; set;

        }

 

        public int IdVendeur

        {

            get; set;

        }

 

        public int IdUsager

        {

            get; set;

        }

 

        public ActionPosee Action

        {

            get; set;

        }

 

        public int IdSuccursale

        {

            get; set;

        }

 

        public DateTime Date

        {

            get; set;

        }

 

        public string Commentaire

        {

            get; set;

        }
        #region Enum

        /// <summary>
        /// Each member has an explicit number, so reordering members changes no value. A new action
        /// needs an unused number, 61 or above, to leave existing numbers intact.
        /// </summary>
        public enum ActionPosee

            {

                /// <summary>
                /// Because nouvelleLigne is value 0, it is also what Action holds when never
                /// assigned.
                /// </summary>
                nouvelleLigne = 0,

                ligneDetruite = 1,

                changementProduit = 2,

                changementStock = 3,

                changementQte = 4,

                changementCout = 5,

                changementFraisTransport = 6,

                changementPrix = 7,

                changementEscompte = 8,

                ligneDivisee = 9,

                retourMarchandise = 10,

                aCommander = 11,

                commanderNonConfirme = 12,

                commanderConfirme = 13,

                commandeRecu = 14,

                aTransferer = 15,

                transfertEnCours = 16,

                transfertRecu = 17,

                livraison = 18,

                livraisonDetruite = 19,

                facture = 20,

                changementClient = 21,

                changementVendeur = 22,

                nouvelleTransaction = 23,

                changementDateTransac = 24,

                changementDateFacture = 25,

                changementSuccursale = 26,

                ajouterAHoraire = 27,

                changementStatut = 28,

                paiementEffectue = 29,

                paiementAnnule = 30,

                paiementTransfere = 31,

                factureTransfere = 32,

                appelService = 33,

                requisition = 34,

                soumissionABv = 35,

                retrograderFacture = 36,

                annulerTransaction = 37,

                factureImprimee = 38,

                copierSoumission = 39,

                soumissionMultiple = 40,

                payablePaye = 41,

                ligneDeplacee = 42,

                ligneMesuree = 43,

                venteDirecte = 44,

                dateReceptionPrevueChangee = 45,

                copierBv = 46,

                paiementModifie = 47,

                sousTotalModifie = 48,

                changementDateRequise = 49,

                commandeDetruite = 50,

                receptionDetruite = 51,

                transfertDetruit = 52,

                retourMarchandiseAnnule = 53,

                autorisePar = 54,

                retrograderEnSoumission = 55,

                courrielEnvoye = 56,

                prioriteModifie = 57, 
                
                factureRenverse = 58,

                requisitionClient = 59,

                demandeModifCommandeEnCours = 60

            }

        #endregion
        #region ClasseEnfant
        /// <summary>
        /// Facture is a string, and SousTotal, Paiement and TotalPaye are independent decimals with
        /// no computed relation between them.
        /// </summary>
        public class Entete : SuiviTransaction

            {
                public string Facture

                {

                    get; set;

                }

                public decimal SousTotal

                {

                    get; set;

                }

 

                public decimal Paiement

                {

                    get; set;

                }

                public decimal TotalPaye

                {

                    get; set;

                }

            }
        /// <summary>
        /// Ligne and IdLigneTransaction are separate ints, and Statut is a plain string rather than
        /// an enum, so any text is accepted.
        /// </summary>
        public class Detail : SuiviTransaction

            {

                public int Ligne

                {

                    get; set;

                }

 

                public int IdStock

                {

                    get; set;

                }

 

                public int IdUm

                {

                    get; set;

                }

 

                public string Description

                {

                    get; set;

                }

 

                /// <summary>
                /// QteComm, QteExp and QteRes are independent values, and nothing here keeps
                /// shipped or reserved quantities within the ordered quantity.
                /// </summary>
                public decimal QteComm

                {

                    get; set;

                }

 

                public decimal QteExp

                {

                    get; set;

                }

 

                public decimal QteRes

                {

                    get; set;

                }

 

                public decimal Cout

                {

                    get; set;

                }

 

                public decimal PrixUnitaire

                {

                    get; set;

                }
                public decimal Escompte

                {

                    get; set;

                }


                public decimal ValeurModifie

                {

                    get; set;

                }
                public int IdLigneTransaction

                {

                    get; set;

                }

               

                public int IdProduit

                {

                    get; set;

                }

                public string Statut

                {

                    get; set;

                }
            }
        #endregion
    }
}
