/*
 * Maps each product characteristic in GetEnum to its display label in French or English.
 */
namespace ShopifySync.Poco
{
    public class Caracteristique
        {
            /// <summary>
            /// Implicit values run 0 to 6 in declaration order, so inserting a member shifts every
            /// member after it.
            /// </summary>
            public enum GetEnum
            {
                style,
                couleur,
                longueur,
                largeur,
                lotTeinture,
    
                nbreUnite,
                contenantTotal
            }
    
            /// <summary>
            /// Only a locale exactly equal to "en" selects English; any other value, including null
            /// or "EN", yields French. style gives "Style" in both languages. For example,
            /// (couleur, "en") returns "Color" and (couleur, "fr") returns "Couleur". A value
            /// outside the enum returns an empty string.
            /// </summary>
            public static string CaracteristiqueToString(Caracteristique.GetEnum caracteristique,string locale)
            {
                switch (caracteristique)
                {
                    case Caracteristique.GetEnum.style:
                        return "Style";
                    case Caracteristique.GetEnum.couleur:
                        return locale=="en"?"Color":"Couleur";
                    case Caracteristique.GetEnum.longueur:
                        return locale=="en"?"Length":"Longueur";
                    case Caracteristique.GetEnum.largeur:
                        return locale=="en"?"width":"Largeur";
                    case Caracteristique.GetEnum.lotTeinture:
                        return locale=="en"?"Dye lot":"Lot de teinture";
                    case Caracteristique.GetEnum.nbreUnite:
                        return locale=="en"?"Packaging":"Emballage";
                    case Caracteristique.GetEnum.contenantTotal:
                        return locale=="en"?"Total per package":"Total par emballage";
    
                    default:
                        return string.Empty;
                }
            }
        }
}
