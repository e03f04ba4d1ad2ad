/*
 * Holds one delivery line's data for printing as plain settable properties, plus two read-only
 * text properties whose output depends on TypeDeLivraison: Commentaire picks which description,
 * piece and note text to show, and QteAffichage hides the quantity for manufacturing-procedure
 * lines.
 */
#region Using


using RENSATIX.Entites;
using static RENSATIX.Entites.Produit;

#endregion

namespace RENSATIX.Impression.Client
{
    #region Livraison

    public class Livraison
    {
        #region Énumération

        /// <summary>
        /// The explicit values fix each type's number, and normal being zero makes it the value of
        /// an unset TypeDeLivraison.
        /// </summary>
        public enum TypeLivraison
        {
            normal = 0,
            installationDetaille = 1,
            controleDesInstallations = 2,
            procedeFabrication = 3
        }

        #endregion

        #region Constructeur

        public Livraison()
        {
        }

        #endregion

        #region Propriété

        public int IdLigneTransaction { get; set; }

        public string Ligne { get; set; }

        public string Produit { get; set; }

        public string Stock { get; set; }

        public string Description { get; set; }

        public string Description2 { get; set; }

        public string Localisation { get; set; }

        public decimal Quantite { get; set; }

        public string UM { get; set; }

        public string Fournisseur { get; set; }

        public string Lot { get; set; }

        public string Piece { get; set; }

        public string Note { get; set; }

        public string Commentaire
        {
            get
            {
                // Procedure lines show only Description, with no piece or note.
                if (TypeDeLivraison == TypeLivraison.procedeFabrication)
                    return Description;

                // Any other non-normal type prefixes the second description, e.g. Description2
                // "A", Piece "P1", Note "N" gives "[A] P1\nN"; null parts format as empty text.
                if (TypeDeLivraison != TypeLivraison.normal)
                    return string.Format("[{0}] {1}\n{2}", Description2, Piece, Note);

                // Normal lines give "P1\nN" for the same values.
                return string.Format("{0}\n{1}", Piece, Note);
            }
        }

        public int IdCategorie { get; set; }

        public ControleDeLaQuantite BoitePleine { get; set; }

        public decimal NbreUnite { get; set; }

        public decimal PiedCarreTotal { get; set; }

        public decimal Largeur { get; set; }

        public int Count { get; set; }

        // Champs propriétaires

        public int IdLocalisation { get; set; }

        public int IdSuccursale { get; set; }

        /// <summary>
        /// Read by Commentaire and QteAffichage to choose their output.
        /// </summary>
        public TypeLivraison TypeDeLivraison { get; set; }

        public int IdStock { get; set; }

        public string QteAffichage
        {
            get
            {
                // Procedure lines print a blank quantity; every other type formats Quantite
                // through Methodes.DecimalToString.
                if (TypeDeLivraison == TypeLivraison.procedeFabrication)
                    return string.Empty;

                return Methodes.DecimalToString(Quantite);
            }
        }

        public string CodeHS { get; set; }

        public int IdLigneTransactionProcede { get; set; }

        #endregion
    }

    #endregion
}
