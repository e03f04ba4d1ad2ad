/*
 * Holds one inventory search result for an item at a branch: identifiers, French and English
 * product and category descriptions, supplier, private brand, dye lot, dimensions and quantities.
 * All values come in through the constructor and are exposed read-only, except Mesure, which also
 * has a setter. The class only stores data and does no database access itself.
 */
using MySqlConnector;
using System;
using System.Data.OleDb;
using System.Windows.Forms;

// ******* BUT ****
// Object que rassemble plusieurs information sur le in d'un item.
namespace RENSATIX.Entites
{
    /// <summary>
    /// Visible only inside this assembly. The caller builds it from query results and then only
    /// reads it.
    /// </summary>
    internal class RechercheInv
    {
        #region membre prive
        /// <summary>
        /// Branch number the quantities below refer to.
        /// </summary>
        private int succursale;
        private int idProduit;
        private int idStock;
        private int numStock;
        private string descFrProduit;
        private string descAnProduit;
        private string descFrCat;
        private string descAnCat;
        private string codeProduit;
        private string cup;
        private string style;
        private string couleur;
        private string fournisseur;
        private string marquePriveeFr;
        private string marquePriveeAn;
        private string lotTeinture;
        private string mesure;

        /// <summary>
        /// Quantity on hand, reserved quantity and ordered quantity, kept as doubles.
        /// </summary>
        private double qteEnMain;
        private double reserve;
        private double commande;

        /// <summary>
        /// Stored in the field longeur and exposed through the Longueur property.
        /// </summary>
        private double longeur;
        private double largeur;
        
        private bool actif;
        #endregion

        #region Accesseur
        public int Succursale
        {
            get
            {
                return succursale;
            }
        }

        public int IdProduit
        {
            get
            {
                return idProduit;
            }
        }

        public int IdStock
        {
            get
            {
                return idStock;
            }
        }

        public int NumStock
        {
            get
            {
                return numStock;
            }
        }

        public string LotTeinture
        {
            get
            {
                return lotTeinture;
            }
        }

        public string MarquePriveeFr
        {
            get
            {
                return marquePriveeFr;
            }
        }

        public string MarquePriveeAn
        {
            get
            {
                return marquePriveeAn;
            }
        }

        public string DescFrProduit
        {
            get
            {
                return descFrProduit;
            }
        }

        public string DescAnProduit
        {
            get
            {
                return descAnProduit;
            }
        }

        public string DescFrCat
        {
            get
            {
                return descFrCat;
            }
        }

        public string DescAnCat
        {
            get
            {
                return descAnCat;
            }
        }

        public string CodeProduit
        {
            get
            {
                return codeProduit;
            }
        }

        public string Style
        {
            get
            {
                return style;
            }
        }

        public string Couleur
        {
            get
            {
                return couleur;
            }
        }

        public string Cup
        {
            get
            {
                return cup;
            }
        }

        public string Fournisseur
        {
            get
            {
                return fournisseur;
            }
        }

        public double Longueur
        {
            get
            {
                return longeur;
            }
        }

        public double Largeur
        {
            get
            {
                return largeur;
            }
        }

        public double QteEnMain
        {
            get
            {
                return qteEnMain;
            }
        }

        public double Reserve
        {
            get
            {
                return reserve;
            }
        }
        public double Commande
        {
            get
            {
                return commande;
            }
        }
        public bool Actif
        {
            get
            {
                return actif;
            }
        }

        /// <summary>
        /// The only property with a setter, so unit of measure can be changed after construction.
        /// </summary>
        public string Mesure { get => mesure; set => mesure = value; }
        #endregion

        #region Constructeur
        /// <summary>
        /// Parameter order differs from field order. res, comm and enMain go to reserve, commande
        /// and qteEnMain in that order, so callers must pass reserved, ordered, then on-hand
        /// quantity.
        /// </summary>
        public RechercheInv(int succursale, int idStock, int numStock, int idProduit, string codeProduit, string descFrProduit,
            string descAnProduit, string descFrCat, string descAnCat, bool actif, string cup, string style, string couleur, 
            string fournisseur, string marquePriveeFr, string marquePriveeAn, string lotTeinture, double longueur, double largeur,
            double res, double comm, double enMain, string mesure)
        {
            this.succursale = succursale;
            this.idStock = idStock;
            this.numStock = numStock;
            this.idProduit = idProduit;
            this.codeProduit = codeProduit;
            this.descFrProduit = descFrProduit;
            this.descAnProduit = descAnProduit;
            this.descFrCat = descFrCat;
            this.descAnCat = descAnCat;
            this.actif = actif;
            this.cup = cup;
            this.style = style;
            this.couleur = couleur;
            this.fournisseur = fournisseur;
            this.marquePriveeFr = marquePriveeFr;
            this.marquePriveeAn = marquePriveeAn;
            this.lotTeinture = lotTeinture;
            // Parameter longueur is stored in the field longeur.
            this.longeur = longueur;
            this.largeur = largeur;
            this.reserve = res;
            this.commande = comm;
            this.qteEnMain = enMain;
            // Assigned through the property rather than the field. Both set the same value.
            this.Mesure = mesure;
        }
        #endregion
    }
}
