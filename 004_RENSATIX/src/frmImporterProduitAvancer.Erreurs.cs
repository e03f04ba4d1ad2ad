/*
 * Describes row-level errors found while importing products from an Excel sheet and prepares the
 * form's progress display for the import. The nested Erreurs class records where a problem sits
 * (Excel row and column, the offending cell value, the product code and name) and which kind of
 * problem it is. ErreurToString turns that kind into an English or French message, depending on
 * Langue.IsAnglais(), for display on screen. AfficherProgressionImportation works only on the
 * form's own controls and shares no state with Erreurs.
 */
using DevExpress.Spreadsheet;
using DevExpress.Spreadsheet.Functions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmImporterProduitAvancer : QRibbonForm
    {
        #region Erreurs
        /// <summary>
        /// Plain data holder for one validation failure. Every field is public and set once by the
        /// constructor, so callers can read or overwrite them directly.
        /// </summary>
        public class Erreurs
        {
            /// <summary>
            /// Each member here has its own message case in ErreurToString. A member added without
            /// a matching case gets an empty message from the default branch.
            /// </summary>
            public enum TypeErreur
            {
                codeProduitManquant,
                nomProduitManquant,
                umManquant,
                umInvalide,
                categorieManquant,
                categorieInvalide,
                souscategorieInvalide,
                templateShopifyInvalide,
                masterIntrouvable,
                produitIntrouvable,
                urlDocumentManquant,
                produitComplementaireManquant,
                produitComplementaireIntrouvable,
                produitComplementaireNonVendueEnLigne,
                /// <summary>
                /// This is the only error kind whose message uses the MaximumCaracteres limit.
                /// Every other kind ignores that value.
                /// </summary>
                maximumCaracteresExceder,
                optionManquant,
                sousOptionManquant,
                sousOptionEnTrop
            }

            /// <summary>
            /// Définit la ligne dans laquelle ce produit a été trouvé
            /// </summary>
            public int LigneExcel;
            /// <summary>
            /// Si TypeErreur = MaximumCaracteresExceder, définit le nombre maximum de caractères
            /// </summary>
            public int MaximumCaracteres;
            /// <summary>
            /// Définit la colonne Excel dans laquelle l'erreur a été trouvée
            /// </summary>
            public string ColonneExcelEnErreur;
            /// <summary>
            /// Définit la valeur de la cellule
            /// </summary>
            public string ValeurErroner;
            /// <summary>
            /// Définit le code produit
            /// </summary>
            public string CodeProduit;
            /// <summary>
            /// Définit le nom de produit
            /// </summary>
            public string NomProduit;
            /// <summary>
            /// Va contenir la nature de l erreur
            /// </summary>
            public TypeErreur Erreur;

            /// <summary>
            /// Copies every argument straight into the fields, with no checks. maxCaracteres
            /// defaults to 0 and matters only when erreur is maximumCaracteresExceder, so other
            /// callers can leave it out.
            /// </summary>
            public Erreurs(int ligneExcel, string codeProduit, string nomProduit, string colonneExcelEnErreur, string valeurErroner, TypeErreur erreur, int maxCaracteres = 0)
            {
                LigneExcel = ligneExcel;
                CodeProduit = codeProduit;
                NomProduit = nomProduit;
                ColonneExcelEnErreur = colonneExcelEnErreur;
                ValeurErroner = valeurErroner;
                MaximumCaracteres = maxCaracteres;

                Erreur = erreur;
            }

            /// <summary>
            /// Transforme le type d'erreur en string afin de l'afficher sur un écran
            /// </summary>
            public static string ErreurToString(TypeErreur err, int max_caracteres)
            {
                // Each case returns at once. The language test is repeated in every case, so a
                // message follows the language setting at the moment of the call, not when the
                // error was created.
                switch (err)
                {
                    case TypeErreur.codeProduitManquant:
                        return (Langue.IsAnglais() ? $"Missing product code" : $"Code produit manquant");

                    case TypeErreur.nomProduitManquant:
                        return (Langue.IsAnglais() ? $"Missing product name" : $"Nom de produit manquant");

                    case TypeErreur.umManquant:
                        return (Langue.IsAnglais() ? $"Missing sales unit" : $"Unité de vente manquant");

                    case TypeErreur.umInvalide:
                        return (Langue.IsAnglais() ? $"Invalid sales unit" : $"Unité de vente invalide");

                    case TypeErreur.categorieManquant:
                        return (Langue.IsAnglais() ? $"Missing product category" : $"Catégorie de produit manquante");

                    case TypeErreur.categorieInvalide:
                        return (Langue.IsAnglais() ? $"Invalid product category" : $"Catégorie de produit invalide");

                    case TypeErreur.souscategorieInvalide:
                        return (Langue.IsAnglais() ? $"Invalid subcategory" : $"Sous-catégorie invalide");

                    case TypeErreur.templateShopifyInvalide:
                        return (Langue.IsAnglais() ? $"Invalid Shopify template" : $"Template Shopify invalide");

                    case TypeErreur.masterIntrouvable:
                        return (Langue.IsAnglais() ? $"Non-existent master" : $"Master inexistant");

                    case TypeErreur.produitIntrouvable:
                        return (Langue.IsAnglais() ? $"Non-existent product" : $"Produit inexistant");

                    case TypeErreur.urlDocumentManquant:
                        return (Langue.IsAnglais() ? $"Missing document URL" : $"URL du document manquant");

                    case TypeErreur.produitComplementaireManquant:
                        return (Langue.IsAnglais() ? $"Missing related product" : $"Produit complémentaire manquant");

                    case TypeErreur.produitComplementaireIntrouvable:
                        return (Langue.IsAnglais() ? $"Non-existent related product" : $"Produit complémentaire inexistant");

                    case TypeErreur.produitComplementaireNonVendueEnLigne:
                        return (Langue.IsAnglais() ? $"Related product not sold online" : $"Produit complémentaire non vendu en ligne");

                    case TypeErreur.maximumCaracteresExceder:
                        // The parentheses make the language choice first, and the limit suffix is
                        // then added in either language. For example, with max_caracteres = 50 in
                        // English, the result is "Number of characters exceeds the maximum (Max :
                        // 50)".
                        return ((Langue.IsAnglais() ? $"Number of characters exceeds the maximum": $"Nombre de caractères supérieur au maximum") + $" (Max : {max_caracteres.ToString()})");

                    case TypeErreur.optionManquant:
                        return (Langue.IsAnglais() ? $"You must enter at least one sale option" : $"Vous devez saisir au minimum une option à la vente");

                    case TypeErreur.sousOptionManquant:
                        return (Langue.IsAnglais() ? $"You must enter a sub-option on the sale to respect the Master's options" : $"Vous devez saisir une sous option à la vente pour respecter les options du Master");

                    case TypeErreur.sousOptionEnTrop:
                        return (Langue.IsAnglais() ? $"You must remove this sub-option to comply with the Master's options" : $"Vous devez retirer cette sous option pour respecter les options du Master");

                    // Reached by any TypeErreur value without a case, such as an integer cast to
                    // the enum. The caller then receives an empty string rather than an exception.
                    default:
                        return string.Empty;
                }
            }
        }
        #endregion

        #region ValidationExcel
        /// <summary>
        /// Switches the form into its importing state. It restores the pointer, sets the status
        /// text in the current language and reveals the progress bar and its label. It does not set
        /// any progress value.
        /// </summary>
        private void AfficherProgressionImportation()
        {
            // Puts back the normal pointer on the form itself. The progress bar and label shown
            // below then become the sign of ongoing work.
            this.Cursor = Cursors.Default;

            //Va permettre de définir la progress bar et le label
            lblEtatProgress.Text = (Langue.IsAnglais() ? "Importing the Excel file" : "Importation du fichier excel");

            // Both controls are made visible here. Their text and visibility are not reset in this
            // method, so they stay shown until other code hides them.
            progressBar1.Visible = true;
            lblEtatProgress.Visible = true;
        }
        #endregion
    }
}
