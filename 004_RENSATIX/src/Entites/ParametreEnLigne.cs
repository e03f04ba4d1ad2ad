using Dapper;
using ShopifySync;
using ShopifySync.Poco;
using System;
using System.Data.Common;

namespace RENSATIX.Entites
{
    public partial class Parametre
    {
        #region ParametreEnLigne
        /// <summary>
        /// Online-store settings: defaults applied to imported documents, API credentials for up to
        /// two stores, synchronisation choices and which customer emails to send.
        /// </summary>
        public partial class ParametreEnLigne
        {

            #region Enums
#if false // déjà déclaré dans Parametre.ParametreEnLigneEtCourriel.cs
            /// <summary>
            /// The declaration order gives the stored values, from inactif = 0 to tout_minuscule =
            /// 3, so members must not be reordered.
            /// </summary>
            public enum MiseEnForme
            {
                /// <summary>
                /// Aucune mise en forme.
                /// </summary>
                inactif,
                /// <summary>
                /// La première lettre de chaque mot en majuscule.
                /// </summary>
                premiereLettre,
                /// <summary>
                /// Tout le texte en majuscule.
                /// </summary>
                ToutMajuscule,
                /// <summary>
                /// Tout le texte en minuscule.
                /// </summary>
                tout_minuscule
            }

            /// <summary>
            /// INDIQUE QUE COMMENT SYNRHONISER LE SKU VERS SHOPIFY
            /// </summary>
            public enum SyncSkuShopify
            {
                /// <summary>
                /// RIEN SYNCHRONISER
                /// </summary>
                Aucun,
                /// <summary>
                /// SYNCHRONISER LE SKU ATTACHÉ AU CODE COULEUR SÉLECTIONNÉ
                /// </summary>
                SurCodeCouleur,
                /// <summary>
                /// SYNCHRONISER LE SKU AUTOMATIQUEMENT
                /// </summary>
                SurSkuAutomatique,
                /// <summary>
                /// SYNCHRONISER LE SKU SELON L'ORDRE D'ENTRÉE 
                /// </summary>
                SurOrdre
            }
#endif
            #endregion

            #region Enum Langue
#if false // déjà déclaré dans Parametre.ParametreEnLigneEtCourriel.cs
            /// <summary>
            /// Type de Langue
            /// </summary>
            public enum Langue
            {
                /// <summary>
                /// This is separate from Parametre.Langue and is used only for the language of each
                /// online store. Francais is 0 and Anglais is 1.
                /// </summary>
                Francais,
                Anglais
            }
#endif
            #endregion

            #region Propriétés

            /// <summary>
            /// Id_Paramètre en ligne.
            /// </summary>
            public int IdParametre { get; }

            /// <summary>
            /// Id_Vendeur par défaut sur les documents.
            /// </summary>
            public int? IdVendeurDefaut { get; set; }

            /// <summary>
            /// Id_Frais de livraison par défaut sur les documents.
            /// </summary>
            public int IdFraisLivraison { get; set; }

            /// <summary>
            /// Id_Type vente par défaut sur les documents.
            /// </summary>
            public int? IdTypeVenteDefaut { get; set; }

            /// <summary>
            /// Id_ModePaiement par défaut sur les documents.
            /// </summary>
            public int IdModePaiement { get; set; }

            /// <summary>
            /// Url en ligne.
            /// </summary>
            public string Url { get; set; }

            /// <summary>
            /// Usager e-Commerce.
            /// </summary>
            public string Usager { get; set; }

            /// <summary>
            /// Mot de passe e-Commerce.
            /// </summary>
            public string MotDePasse { get; set; }

            /// <summary>
            /// Password pour les appels API.
            /// </summary>
            public string APIPassword { get; set; }

            /// <summary>
            /// POUR CHOIXIR LE TYPE DE TAGS
            /// </summary>
            public ShopifySync.Poco.Parametre.TypeTags TypeTags { get; set; }

            /// <summary>
            /// Syncrhoniser les images de différentes couleurs.
            /// </summary>
            public bool MultiImageVariant { get; set; }

            /// <summary>
            /// Caractéristiques en ligne.
            /// </summary>
            public bool CaracteristiqueActif { get; set; }

            /// <summary>
            /// Filtre en ligne.
            /// </summary>
            public bool FiltreActif { get; set; }
            
            /// <summary>
            /// POUR LA NOUVELLE URL BOUTIQUE EN LIGNE
            /// </summary>
            public string UrlBoutique2 { get; set; }


            /// <summary>
            /// PASSWORD POUR LES APPELS API POUR LA SECONDE BOUTIQUE EN LIGNE
            /// </summary>
            public string APIPasswordBoutique2 { get; set; }


            /// <summary>
            /// INDIQUE LA LANGUE DE LA PREMIÈRE BOUTIQUE EN LIGNE
            /// </summary>
            public Langue LangueBoutique1 { get; set; }

            /// <summary>
            /// INDIQUE LA LANGUE DE LA SECONDE BOUTIQUE EN LIGNE
            /// </summary>
            public Langue LangueBoutique2 { get; set; }

            /// <summary>
            /// INDIQUE SI ON VEUT ENVOYER LES COURRIELS PAR LA BOUTIQUE EN LIGNE
            /// </summary>
            public bool EnvoyerCourrielParBoutiqueEnLigne { get; set; } 


            #region Paramètres Courriels

            /// <summary>
            /// Envoyer un courriel sur la livraison locale planifiée.
            /// </summary>
            public bool CourrielLivraisonLocalePlanifiee { get; set; }

            /// <summary>
            /// Envoyer un courriel sur la livraison locale expédiée.
            /// </summary>
            public bool CourrielLivraisonLocaleExpediee { get; set; }

            /// <summary>
            /// Envoyer un courriel sur la livraison locale livrée.
            /// </summary>
            public bool CourrielLivraisonLocaleLivree { get; set; }

            /// <summary>
            /// Envoyer un courriel sur la livraison externe remise au transporteur.
            /// </summary>
            public bool CourrielLivraisonExterneRamassee { get; set; }

            /// <summary>
            /// Envoyer un courriel sur la livraison externe expédiée.
            /// </summary>
            public bool CourrielLivraisonExterneExpediee { get; set; }

            /// <summary>
            /// Envoyer un courriel sur la livraison externe livrée.
            /// </summary>
            public bool CourrielLivraisonExterneLivree { get; set; }

            /// <summary>
            /// Envoyer un courriel sur la cueillette prête .
            /// </summary>
            public bool CourrielCueillettePrete { get; set; }

            /// <summary>
            /// Envoyer un courriel lors de la cueillette récupérée.
            /// </summary>
            public bool CourrielCeuilletteRamasse { get; set; }

            #endregion

            /// <summary>
            /// Id_Compte pour les Achats à recevoir.
            /// </summary>
            public int? IdCompteGLARecevoir { get; set; }

            /// <summary>
            /// Mise en forme des descriptions.
            /// </summary>
            public ParametreEnLigne.MiseEnForme MiseEnFormeDescription { get; set; }

            /// <summary>
            /// Exclure l'unité de vente des descriptions en ligne.
            /// </summary>
            public bool ExclureUniteVenteDescription { get; set; }

            /// <summary>
            /// Id_Escompte sur ventes.
            /// </summary>
            public int IdEscompteSurVente { get; set; }

            /// <summary>
            /// Adresse courriel de la boutique en ligne pour le regroupement.
            /// </summary>
            public string CourrielRegroupement { get; set; }

            /// <summary>
            /// Mot de passe de l'adresse courriel de la boutique en ligne pour le regroupement.
            /// </summary>
            public string PasswordCourrielRegroupement { get; set; }

            /// <summary>
            /// COMMENT EFFECTUER LA SYNCHRONISATION DU SKU
            /// </summary>
            public SyncSkuShopify SyncSkuVersShopify { get; set; }

            /// <summary>
            /// Boutique secondaire.
            /// </summary>
            public VentesEnLigne TypeSyncBoutique2 { get; set; }

            /// <summary>
            /// INDIQUE SI ON DOIT SYNCHRONISER SEULEMENT L'INVENTAIRE
            /// </summary>
            public bool SynchroniserSeulementInventaire { get; set; }

            #endregion
        }
        #endregion
    }
}
