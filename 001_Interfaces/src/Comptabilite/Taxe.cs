/*
 * Defines one tax: rate, collected and paid GL account ids, currency, a file number, and flags for
 * inclusion in the TPS and TVQ declarations.
 */
namespace Interfaces.Comptabilite
{
    public partial class Taxe
    {
        public int IdTaxe { get; set; }
        public string Numero { get; set; }
        public string Description { get; set; }
        public string Abreviation { get; set; }
        public string NumeroTaxeEntreprise { get; set; }
        public decimal Taux { get; set; }
        public int IdComptePercue { get; set; }
        public int IdComptePaye { get; set; }
        public int IdDevise { get; set; }
        public bool InclureDeclarationTPS { get; set; }
        public bool InclureDeclarationTVQ { get; set; }
        public string NumeroDossier { get; set; }

        /// <summary>
        /// Leaves Taux and every id at 0, both flags false and the strings null.
        /// </summary>
        public Taxe()
        {
        }

        public Taxe(int idTaxe, string num)
        {
            IdTaxe = idTaxe;
            Numero = num;
        }
        /// <summary>
        /// Declared after the constructors but still an ordinary settable property that starts at
        /// 0.
        /// </summary>
        public int Ordre { get; set; }

    }
}
