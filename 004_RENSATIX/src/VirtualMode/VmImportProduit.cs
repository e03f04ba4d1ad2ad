/*
 * Holds one product row read from a spreadsheet import: its product fields, the status to give it
 * and the problem found for it. It turns that status and problem into display text in English or
 * French, following Langue.IsAnglais. Both constructors set Conversion to 1. The full constructor
 * fills every other field except PrendreUmInv, which keeps its default of false unless set later.
 */
using RENSATIX.Entites;

namespace RENSATIX.VirtualMode
{
    class VmImportProduit
    {
        /// <summary>
        /// aucun means no problem. doublons is the first member, so a row made by the parameterless
        /// constructor has ProblemeDetecte equal to doublons until it is set.
        /// </summary>
        public enum Probleme
        {
            doublons,
            descriptionVide,
            categorieInvalide,
            umInvalide,
            coutEtPrixAZero,
            aucun,
            doublonsExcel
        }

        /// <summary>
        /// inactif has the value 0, so a row made by the parameterless constructor has
        /// StatutDuProduit equal to inactif.
        /// </summary>
        public enum Statut
        {
            inactif, // Attention tres important de ne pas revoir cela dans SurData ou creation 2
            actif,
            aucun
        }

        /// <summary>
        /// The spreadsheet row this entry came from, kept as an untyped object; nothing in this
        /// class reads it.
        /// </summary>
        public object LigneExcel;
        public string CodeProduit;
        public string Description;
        public string DescriptionAn;
        public string Categorie;
        public string UM;
        public double Cout;
        public double Prix;
        public Statut StatutDuProduit;
        public Probleme ProblemeDetecte;
        /// <summary>
        /// Filled from the qteParBoite constructor argument.
        /// </summary>
        public float NbreUnite;
        /// <summary>
        /// Starts at 1 in both constructors; no constructor argument sets it.
        /// </summary>
        public float Conversion;
        public int IdProduit;
        public bool PrendreUmInv;

        public VmImportProduit(object lExc, string codeProd, string descrip, string descripAn, string cat, string um, Statut statut, Probleme probleme, double cout, double prix, float qteParBoite, int idProd)
        {
            LigneExcel = lExc;
            CodeProduit = codeProd;
            Description = descrip;
            DescriptionAn = descripAn;
            Categorie = cat;
            UM = um;
            StatutDuProduit = statut;
            ProblemeDetecte = probleme;
            Cout = cout;
            Prix = prix;
            NbreUnite = qteParBoite;
            IdProduit = idProd;
            Conversion = 1;
        }

        public VmImportProduit()
        {
            Conversion = 1;
        }

        /// <summary>
        /// Returns the status label in the current language, and aucun gives an empty string. The
        /// default branch is reached only by a value outside the enum, and it falls back to the
        /// active label.
        /// </summary>
        public string StatutToString()
        {
            switch (StatutDuProduit)
            {
                case Statut.actif:
                    if (Langue.IsAnglais())
                        return "Active";
                    else
                        return "Actif";
                case Statut.inactif:
                    if (Langue.IsAnglais())
                        return "Inactive";
                    else
                        return "Inactif";
                case Statut.aucun:
                    return string.Empty;
                default:
                    if (Langue.IsAnglais())
                        return "Active";
                    else
                        return "Actif";
            }
        }

        /// <summary>
        /// Returns the problem label in the current language. aucun and doublonsExcel both give an
        /// empty string, so a duplicate found inside the spreadsheet shows no text here. The
        /// None/Aucun default is reached only by a value outside the enum.
        /// </summary>
        public string ProblemeToString()
        {
            switch (ProblemeDetecte)
            {
                case Probleme.doublons:
                    if (Langue.IsAnglais())
                        return "Duplicate";
                    else
                        return "Doublon";
                case Probleme.descriptionVide:
                    if (Langue.IsAnglais())
                        return "Missing description";
                    else
                        return "Description manquante";
                case Probleme.categorieInvalide:
                    if (Langue.IsAnglais())
                        return "Invalid category";
                    else
                        return "Catégorie invalide";
                case Probleme.umInvalide:
                    if (Langue.IsAnglais())
                        return "Unit of measure invalid";
                    else
                        return "Unité de mesure invalide";
                case Probleme.coutEtPrixAZero:
                    if (Langue.IsAnglais())
                        return "Cost and price to zero";
                    else
                        return "Coût et prix à zéro";
                case Probleme.aucun:
                case Probleme.doublonsExcel:
                    return string.Empty;
                default:
                    if (Langue.IsAnglais())
                        return "None";
                    else
                        return "Aucun";
            }
        }
    }
}
