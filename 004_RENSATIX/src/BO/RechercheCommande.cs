/*
 * Holds one result of an order search, with supplier, product, branch, dates and ordered and
 * received quantities. It has no methods, so any code filling it sets the members directly.
 */
using RENSATIX.Entites;
using System;
using System.Windows.Forms;

namespace RENSATIX.BO
{
    public class RechercheCommande
    {
        //Variables pour l'affichage lors de la recherche d'une commande
        public int IdCommande;
        public int Succ;
        public int Ligne;
        public int Stock;
        public string NoCommande;
        public string Fournisseur;
        public string RefFourn;
        public string Usager;
        public string Produit;
        public string Description;
        public string DescriptionProduitFr;
        public string DescriptionProduitAn;
        public string Succursale;
        /// <summary>
        /// These dates are non-nullable DateTime, so one left unset reads as DateTime.MinValue
        /// (0001-01-01) rather than null.
        /// </summary>
        public DateTime Date;
        public DateTime DatePrevue;
        public DateTime DateReception;
        /// <summary>
        /// Quantities are decimal, so fractional amounts are kept exactly.
        /// </summary>
        public decimal QteComm;
        public decimal QteRecu;
        public bool ReceptionFinale;

        #region >>>>>>>>>>>>>>>>>>>>.. ATTRIBUTES
        /// <summary>
        /// Unlike the public fields above, these members are auto-properties, which property-based
        /// binding such as WinForms data binding can read. Several hold as strings values that the
        /// fields above keep as typed values.
        /// </summary>
        public string IdCommandeMobile { get; set; }
        public string NoCommandeMobile { get; set; }
        public string DatePrevuMobile { get; set; }
        public string DateCreationMobile { get; set; }
        public string QteCommandeMobile { get; set; }
        public string QteRecuMobile { get; set; }
        public string NomUsagerMobile { get; set; }
        public bool ReceptionFinaleMobile { get; set; }
        public string RefFournMobile { get; set; }
        public string NoFournisseurMobile { get; set; }
        public string NomFournisseurMobile { get; set; }
        public string DescriptionProduitMobile { get; set; }
        public string CodeProduitStockMobile { get; set; }
        public string NomSuccursaleMobile { get; set; }
        public int IdSuccursaleMobile { get; set; }
        public int IdLigneCommandeMobile { get; set; }
        public int IdProduitMobile { get; set; }
        public int IdStockMobile { get; set; }
        public int NumeroStockMobile { get; set; }
        public int ControleQuantiteMobile { get; set; }
        public int CalculQuantiteCategorieMobile { get; set; }
        public decimal ContenantTotalMobile { get; set; }
        public decimal NbreUniteMobile { get; set; }
        public decimal MultipleDeMobile { get; set; }
        public string UniteMesureMobile { get; set; }
        public bool TallyDisponibleMobile { get; set; }
        public bool StockTallyEnregistreMobile { get; set; }
        public int IdReceptionMobile { get; set; }
        public int IdReceptionLocMobile { get; set; }
        public int IdLocalisationReceptionMobile { get; set; }
        public decimal QteReceptionMobile { get; set; }
        public string LotTeintureReceptionMobile { get; set; }
        public DateTime DateReceptionMobile { get; set; }
        /// <summary>
        /// Unit-of-measure kind from Entites.Mesure. As an enum it reads as the value 0 when unset.
        /// </summary>
        public Entites.Mesure.TypeUniteMesure TypeMesure { get; set; }

        public int TypeLigneMobile { get; set; }

        public string NomLocalisation { get; set; }
        #endregion
    }
}
