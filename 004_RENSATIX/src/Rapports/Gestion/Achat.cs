/*
 * Holds one purchase row for reports: the invoice date with separate year, month and week fields,
 * the supplier, category and product with French and English labels, and the cost, purchased
 * quantity, unit of measure and amounts. Every property is a plain stored value except Categorie
 * and Produit, which are read-only and pick a label from the stored French and English pair on
 * each read. Nothing here derives Annee, Mois or Semaine from DateFacture, so whoever fills the
 * object must keep them consistent.
 */
using System;

namespace RENSATIX.Rapports.Gestion
{

    public class Achat
    {
        public DateTime DateFacture
        {
            get;
            set;
        }

        public int Annee
        {
            get;
            set;
        }

        public int Mois
        {
            get;
            set;
        }

        public int Semaine
        {
            get;
            set;
        }

        public int FournisseurID
        {
            get;
            set;
        }

        public string Fournisseur
        {
            get;
            set;
        }

        public int CategorieID
        {
            get;
            set;
        }

        public string CategorieFr
        {
            get;
            set;
        }

        public string CategorieAn
        {
            get;
            set;
        }

        /// <summary>
        /// Has no setter, so the category label can only change through CategorieFr or CategorieAn.
        /// </summary>
        public string Categorie
        {
            get
            {
                // Langue.IsAnglais() is evaluated on every read and nothing is cached, so
                // switching language between two reads of the same object returns different
                // labels.
                return Langue.IsAnglais() ? this.CategorieAn : this.CategorieFr;
            }
        }

        public int ProduitID
        {
            get;
            set;
        }

        public string NumeroProduit
        {
            get;
            set;
        }

        public string ProduitFr
        {
            get;
            set;
        }

        public string ProduitAn
        {
            get;
            set;
        }

        /// <summary>
        /// Read-only like Categorie, so the product label is set only through ProduitFr or
        /// ProduitAn.
        /// </summary>
        public string Produit
        {
            get
            {
                return Langue.IsAnglais() ? this.ProduitAn : this.ProduitFr;
            }
        }

        public decimal Provision
        {
            get;
            set;
        }

        public int? AucunGrouping
        {
            get;
            set;
        }

        public decimal Cout
        {
            get;
            set;
        }

        public int Counter
        {
            get;
            set;
        }

        public decimal QteAchete
        {
            get;
            set;
        }

        public int UniteMesureID
        {
            get;
            set;
        }

        public string UniteMesure
        {
            get;
            set;
        }

        public decimal Comptabilise
        {
            get;
            set;
        }

    }
}
