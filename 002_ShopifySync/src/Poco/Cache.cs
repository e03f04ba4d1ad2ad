/*
 * Holds the state of one synchronisation run and is marked serializable so it can be serialized as
 * a whole. It keeps two progress indices, the chosen option, the shop being synchronised, the
 * CategoriesFiltrer list and FournisseurFiltrer, plus a static file name string and a helper that
 * turns an option into a French or English label. The indices start at 0. The reference properties
 * stay null until set, so readers must handle a null CategoriesFiltrer or FournisseurFiltrer.
 */
using System.Collections.Generic;

namespace ShopifySync.Poco
{
    [System.Serializable]
    public class Cache
    {
        public static string CACHE_FILE_NAME = "surf-shopify.cache";

        public int IndexEnCoursCategorie { get; set; } = 0;
        public int IndexEnCoursProduit { get; set; } = 0;
        /// <summary>
        /// If never set, this is Options.categories, the enum's zero value, and not an empty
        /// choice.
        /// </summary>
        public Cache.Options OptionDeLaSynchro { get; set; }
        public Synchronisation.Boutique boutiqueEnCours { get; set; }
        public List<int> CategoriesFiltrer { get; set; }
        public string FournisseurFiltrer { get; set; }

        /// <summary>
        /// Members take implicit values 0 to 7 in declaration order, so reordering them changes
        /// what a stored integer means.
        /// </summary>
        public enum Options
        {
            categories,
            categoriesProduits,
            nouveauxProduits,
            prixPromotions,
            tags,
            inventaire,
            produitsMarchands,
            nouveauxProduitsMarchands,
        }

        /// <summary>
        /// Picks a French label when isAnglais is false and an English one when it is true.
        /// produitsMarchands and nouveauxProduitsMarchands have no case, so they fall to the
        /// default and return an empty string. For example, OptionsToString(Options.tags, true)
        /// gives "Synchronization of tags".
        /// </summary>
        public static string OptionsToString(Cache.Options option, bool isAnglais)
        {
            string libelle;
            switch (option)
            {
                case Cache.Options.categories:
                    libelle = !isAnglais ? "Synchronisation des catégories seulement" : "Category synchronization only";
                    break;
                case Cache.Options.categoriesProduits:
                    libelle = !isAnglais ? "Synchronisation des catégories et des produits" : "Synchronization of categories and products";
                    break;
                case Cache.Options.nouveauxProduits:
                    libelle = !isAnglais ? "Synchronisation des nouveaux produits seulement" : "Synchronization of new products only";
                    break;
                case Cache.Options.prixPromotions:
                    libelle = !isAnglais ? "Synchronisation des prix et promotions" : "Synchronization of prices and promotions";
                    break;
                case Cache.Options.tags:
                    libelle = !isAnglais ? "Synchronisation des tags" : "Synchronization of tags";
                    break;
                case Cache.Options.inventaire:
                    libelle = !isAnglais ? "Synchronisation de l'inventaire" : "Synchronization of inventory";
                    break;
                default:
                    libelle = string.Empty;
                    break;
            }
            return libelle;
        }
    }
}
