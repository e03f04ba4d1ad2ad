/*
 * Turns a recorded product change into bilingual display text, and declares three plain data
 * holders. A change arrives as a TypeChangement code, the previous value held as a string, and the
 * current Produit. The four static methods of ProduitSolvariaChangement switch on the code, parse
 * the string as that type requires (Int16 flags, Int32 ids, supplier numbers) and read the
 * matching current field from the product. Every label is chosen on each call through
 * Langue.IsAnglais(). The category, unit, supplier and purchase-unit cases look up a name through
 * Singleton.GetInstance.GetDatabase or UAchat. ProduitMobile, GestionProduitLoc and
 * InventaireRecherche hold no logic; their values are whatever the caller assigns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RENSATIX.Entites
{
    public partial class Produit
    {
        public partial class ProduitSolvariaChangement
        {
            /// <summary>
            /// Each member has an explicit number, and the methods below switch on the enum value.
            /// A code cast from any integer outside 0 to 33 reaches their default branch and comes
            /// out as an empty string. Renumbering a member changes which label an existing number
            /// yields.
            /// </summary>
            public enum TypeChangement
            {
                /// <summary>
                /// A new product has no old or new value: AncienneValeurToString and
                /// NouvelleValeurToString both return empty strings for it, and
                /// ChangementEffectueToString returns the label alone.
                /// </summary>
                NouveauProduit = 0,
                CodeProduit = 1,
                /// <summary>
                /// For this type the previous value is a number string: 1 reads as withdrawn, 2 as
                /// discontinued, and anything else as NA. That includes a null string, which
                /// Convert.ToInt16 turns into 0. A non-numeric string throws FormatException.
                /// </summary>
                RetireDiscontinue = 2,
                DescriptionFr = 3,
                DescriptionAn = 4,
                Categorie = 5,
                UniteMesure = 6,
                Longueur = 7,
                Largeur = 8,
                CodeSolvaria = 9,
                Couleur = 10,
                Style = 11,
                NbrUnite = 12,
                ContenantTotal = 13,
                Fournisseur = 14,
                CoutUnitaire = 15,
                PrixDetail = 16,
                /// <summary>
                /// The previous value for this type is a purchase-unit id resolved through
                /// UAchat.GetUMesureParId. ChangementEffectueToString has no case for it and
                /// returns an empty string, as it also does for the two private-brand types, the
                /// two Acomba description types, Collection and ControleQteVendue.
                /// </summary>
                UniteAchat = 17,
                MarquePriveeFr = 18,
                MarquePriveeAn = 19,
                DescriptionAcombaFr = 20,
                DescriptionAcombaAn = 21,
                Collection = 22,
                ControleQteVendue = 23,
                Cup = 24,
                BoiteParPalette = 25,
                /// <summary>
                /// This flag, ConceptF and NonTaxable keep their previous value as an integer
                /// string. Convert.ToInt16 then Convert.ToBoolean makes 0 read NO and any other
                /// number, such as 1 or -1, read YES. A string like "True" fails the Int16 parse
                /// and throws.
                /// </summary>
                HorsProgramme = 26,
                ConceptF = 27,
                /// <summary>
                /// For Poids, Epaisseur, Multiplede and PDSF the new value is a nullable printed
                /// with GetValueOrDefault, so a product with no value shows 0 and can't be told
                /// apart from a real zero. UmPoids instead shows an empty string when null. The
                /// previous value is printed as stored.
                /// </summary>
                Poids = 28,
                UmPoids = 29,
                Epaisseur = 30,
                NonTaxable = 31,
                Multiplede = 32,
                PDSF = 33
            }
            /// <summary>
            /// Retourne la description du champ English/French
            /// pour la modification effectué
            /// </summary>
            public static string ChangementEffectueToString(TypeChangement type, string lastValue, Produit p )
            {
                // Builds one line of the form "- label: old ---> new", taking the old part from
                // lastValue (or a lookup on it) and the new part from p. Example, in French, for
                // type Longueur with lastValue "12" and p.Longueur 14: the result is "- Longueur:
                // 12 ---> 14". Types without a case here come back as an empty string, so code
                // joining these lines gets blank entries for them.
                switch (type)
                {
                    case TypeChangement.NouveauProduit:
                        return Langue.IsAnglais() ? "- New product" : "- Nouveau produit";

                    case TypeChangement.CodeProduit:
                        // The new code always comes from p.numero here, whereas
                        // NouvelleValeurToString can show NumeroProduitModifie when its
                        // modificationcode flag is set.
                        return (Langue.IsAnglais() ? "- Product code: " : "- Code de produit: ") + lastValue + " ---> " + p.numero;

                    case TypeChangement.RetireDiscontinue:
                        String actuel = string.Empty;
                        // The current status checks RetireActuel before DiscontinueActuel, so a
                        // product with both flags set reads as withdrawn; with neither set it
                        // reads NA.
                        if (p.RetireActuel)
                            actuel = Langue.IsAnglais() ? "WIDTHDRAWN" : "RETIRÉ";
                        else if (p.DiscontinueActuel)
                            actuel = Langue.IsAnglais() ? "DISCONTINUED" : "DISCONTINUÉ";
                        else
                            actuel = "NA";
                        String actuelDansBase = string.Empty;
                        // Worked through: lastValue "2" with p.RetireActuel true gives, in French,
                        // "- Status de retrait: DISCONTINUÉ ---> RETIRÉ". lastValue "0" with both
                        // product flags false gives "NA ---> NA".
                        if (Convert.ToInt16(lastValue) == 2)
                            actuelDansBase = Langue.IsAnglais() ? "DISCONTINUED" : "DISCONTINUÉ";
                        else if (Convert.ToInt16(lastValue) == 1)
                            actuelDansBase = Langue.IsAnglais() ? "WIDTHDRAWN" : "RETIRÉ";
                        else
                            actuelDansBase = "NA";

                        return (Langue.IsAnglais() ? "- Widthdrawal status: " : "- Status de retrait: ") + actuelDansBase + " ---> " + actuel;

                    case TypeChangement.DescriptionFr:
                        return (Langue.IsAnglais() ? "- French description: " : "- Description Française: ") + lastValue + " ---> " + p.descriptionFr;

                    case TypeChangement.DescriptionAn:
                        return (Langue.IsAnglais() ? "- English description: " : "- Description anglaise: ") + lastValue + " ---> " + p.descriptionAn;

                    case TypeChangement.Categorie:
                        // lastValue is trimmed and parsed as a category id. A null value throws
                        // NullReferenceException and non-digits throw FormatException. An id with
                        // no category yields an empty old part rather than an error.
                        Categories cat = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(Convert.ToInt32(lastValue.Trim()));
                        String catString = (cat == null ? string.Empty : (Langue.IsAnglais() ? cat.DescriptionAn : cat.DescriptionFr));
                        return (Langue.IsAnglais() ? "- Category: " : "- Catégorie: ") + catString + " ---> " + p.CategorieDescriptionFrUpdate;

                    case TypeChangement.UniteMesure:
                        // Loads the whole unit list and finds the unit whose Id matches lastValue.
                        // The parse sits inside the predicate, so it runs once for each unit
                        // checked and is never attempted when the list is empty; in that case, or
                        // when no unit matches, the old part is empty.
                        Mesure mes = Singleton.GetInstance.GetDatabase.GetUniteVente.GetLstUniteVente(null, null, true).Find(m => m.Id == Convert.ToInt32(lastValue.Trim()));
                        return (Langue.IsAnglais() ? "- Unit of measure: " : "- Unité de mesure: ") + (mes == null ? string.Empty : Langue.IsAnglais() ? mes.CodeAn : mes.Code) + " ---> " + p.UniteMesureCode;

                    case TypeChangement.Longueur:
                        return (Langue.IsAnglais() ? "- Length: " : "- Longueur: ") + lastValue + " ---> " + p.Longueur.ToString();

                    case TypeChangement.Largeur:
                        return (Langue.IsAnglais() ? "- Width: " : "- Largeur: ") + lastValue + " ---> " + p.Largeur.ToString();

                    case TypeChangement.CodeSolvaria:
                        return (Langue.IsAnglais() ? "- Supplier code: " : "- Code fournisseur: ") + lastValue + " ---> " + p.CodeSolvaria;

                    case TypeChangement.Couleur:
                        return (Langue.IsAnglais() ? "- Colour: " : "- Couleur: ") + lastValue + " ---> " + p.Couleur;

                    case TypeChangement.Style:
                        return (Langue.IsAnglais() ? "- Style: " : "- Style: ") + lastValue + " ---> " + p.Style;

                    case TypeChangement.NbrUnite:
                        return (Langue.IsAnglais() ? "- # of units: " : "- Nbr d'unités: ") + lastValue + " ---> " + p.NbrUnite.ToString();

                    case TypeChangement.ContenantTotal:
                        return (Langue.IsAnglais() ? "- PC total: " : "- PC total: ") + lastValue + " ---> " + p.ContenantTotal.ToString();

                    case TypeChangement.Fournisseur:
                        // Suppliers are looked up by number with lastValue exactly as given,
                        // without parsing or trimming. An unknown number leaves the old part
                        // empty, while the new part still shows p.Fournisseur.
                        Comptabilite.Fournisseur fou = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(lastValue);
                        return (Langue.IsAnglais() ? "- Supplier: " : "- Fournisseur: ") + (fou == null ? string.Empty : fou.Nom) + " ---> " + p.Fournisseur;

                    case TypeChangement.CoutUnitaire:
                        return (Langue.IsAnglais() ? "- Unit cost: " : "- Coût unitaire: ") + lastValue + " ---> " + p.CoutUpdate.ToString();

                    case TypeChangement.PrixDetail:
                        return (Langue.IsAnglais() ? "- Retail price: " : "- Prix détail: ") + lastValue + " ---> " + p.PrixUpdate.ToString();

                    case TypeChangement.Cup:
                        return (Langue.IsAnglais() ? "- UPC: " : "- CUP: ") + lastValue + " ---> " + p.CUP;

                    case TypeChangement.BoiteParPalette:
                        return (Langue.IsAnglais() ? "- Box(es) / pallet: " : "- Boîte(s) / pallette: ") + lastValue + " ---> " + p.BoiteParPalette.ToString();

                    case TypeChangement.HorsProgramme:
                        // The line is built in one branch per language so that YES/NO or OUI/NON
                        // match the label's language on both sides of the arrow.
                        if(Langue.IsAnglais())
                            return "- Out of program: " + (Convert.ToBoolean(Convert.ToInt16(lastValue)) ? "YES" : "NO") + " ---> " + (p.HorsProgramme ? "YES" : "NO");
                        return "- Hors programme: " + (Convert.ToBoolean(Convert.ToInt16(lastValue)) ? "OUI" : "NON") + " ---> " + (p.HorsProgramme ? "OUI" : "NON");

                    case TypeChangement.ConceptF:
                        if (Langue.IsAnglais())
                            return "- Concept F: " + (Convert.ToBoolean(Convert.ToInt16(lastValue)) ? "YES" : "NO") + " ---> " + (p.ConceptF ? "YES" : "NO");
                        return "- Concept F: " + (Convert.ToBoolean(Convert.ToInt16(lastValue)) ? "OUI" : "NON") + " ---> " + (p.ConceptF ? "OUI" : "NON");

                    case TypeChangement.NonTaxable:
                        if (Langue.IsAnglais())
                            return "- Tax free: " + (Convert.ToBoolean(Convert.ToInt16(lastValue)) ? "YES" : "NO") + " ---> " + (p.EstNonTaxable ? "YES" : "NO");
                        return "- Non taxable: " + (Convert.ToBoolean(Convert.ToInt16(lastValue)) ? "OUI" : "NON") + " ---> " + (p.EstNonTaxable ? "OUI" : "NON");

                    case TypeChangement.Poids:
                        return (Langue.IsAnglais() ? "- Weight: " : "- Poids: ") + lastValue + " ---> " + p.Poid.GetValueOrDefault().ToString(); 

                    case TypeChangement.Epaisseur:
                        return (Langue.IsAnglais() ? "- Thickness: " : "- Épaisseur: ") + lastValue + " ---> " + p.Epaisseur.GetValueOrDefault().ToString(); 

                    case TypeChangement.Multiplede:
                        return (Langue.IsAnglais() ? "- Qty (multiple of): " : "- Qté (multiple de): ") + lastValue + " ---> " + p.EnMultipleDe.GetValueOrDefault().ToString(); 

                    case TypeChangement.UmPoids:
                        return (Langue.IsAnglais() ? "- Unit of measure (weight): " : "- Unité de mesure (poids): ") + lastValue + " ---> " + (p.UniteMesurePoid == null ? string.Empty : p.UniteMesurePoid.Value.ToString());

                    case TypeChangement.PDSF:
                        return (Langue.IsAnglais() ? "- MSRP: " : "- PDSF: ") + lastValue + " ---> " + p.PDSF.GetValueOrDefault().ToString(); 

                    // Reached by UniteAchat, MarquePriveeFr, MarquePriveeAn, DescriptionAcombaFr,
                    // DescriptionAcombaAn, Collection and ControleQteVendue, as well as by numbers
                    // outside the enum.
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Retourne le nom de la colonne en français ou anglais
            /// </summary>
            public static string TypeChangementToString(TypeChangement type, string lastValue, Produit p)
            {
                // Returns only the field label, without the leading dash or colon. It has a case
                // for every declared member, so the default branch serves only integers outside
                // the enum. Some wordings differ from ChangementEffectueToString: NbrUnite reads
                // "Packaging units" here but "# of units" there.
                switch (type)
                {
                    case TypeChangement.NouveauProduit:
                        return Langue.IsAnglais() ? "New product" : "Nouveau produit";

                    case TypeChangement.CodeProduit:
                        return Langue.IsAnglais() ? "Product code" : "Code de produit";

                    case TypeChangement.RetireDiscontinue:
                        return Langue.IsAnglais() ? "Widthdrawal status" : "Status de retrait";

                    case TypeChangement.DescriptionFr:
                        return Langue.IsAnglais() ? "French description" : "Description Française";

                    case TypeChangement.DescriptionAn:
                        return Langue.IsAnglais() ? "English description" : "Description anglaise";

                    case TypeChangement.Categorie:
                        return Langue.IsAnglais() ? "Category" : "Catégorie";

                    case TypeChangement.UniteMesure:
                        return Langue.IsAnglais() ? "Unit of measure" : "Unité de mesure";

                    case TypeChangement.Longueur:
                        return Langue.IsAnglais() ? "Length" : "Longueur";

                    case TypeChangement.Largeur:
                        return Langue.IsAnglais() ? "Width" : "Largeur";

                    case TypeChangement.CodeSolvaria:
                        return Langue.IsAnglais() ? "Supplier code" : "Code fournisseur";

                    case TypeChangement.Couleur:
                        return Langue.IsAnglais() ? "Colour" : "Couleur";

                    case TypeChangement.Style:
                        return Langue.IsAnglais() ? "Style" : "Style";

                    case TypeChangement.NbrUnite:
                        return Langue.IsAnglais() ? "Packaging units" : "Unités emballage";

                    case TypeChangement.ContenantTotal:
                        return Langue.IsAnglais() ? "Total PC" : "PC total";

                    case TypeChangement.Fournisseur:
                        return Langue.IsAnglais() ? "Supplier" : "Fournisseur";

                    case TypeChangement.CoutUnitaire:
                        return Langue.IsAnglais() ? "Unit cost" : "Coût unitaire";

                    case TypeChangement.PrixDetail:
                        return Langue.IsAnglais() ? "Retail price" : "Prix détail";

                    case TypeChangement.UniteAchat:
                        return Langue.IsAnglais() ? "Package type" : "Type d'emballage";

                    case TypeChangement.MarquePriveeFr:
                        return Langue.IsAnglais() ? "Private brand french" : "Marque privée français";
                    case TypeChangement.MarquePriveeAn:
                        return Langue.IsAnglais() ? "Private brand english" : "Marque privée anglais";

                    case TypeChangement.DescriptionAcombaFr:
                        return Langue.IsAnglais() ? "French Acomba description" : "Description Française Acomba";
                    case TypeChangement.DescriptionAcombaAn:
                        return Langue.IsAnglais() ? "English Acomba description" : "Description anglaise Acomba";
                    case TypeChangement.Collection:
                        // Collection and Concept F are returned without a language check because
                        // the label is the same in both languages.
                        return "Collection";
                    case TypeChangement.ControleQteVendue:
                        return Langue.IsAnglais() ? "Control of the quantity sold" : "Controle de la quantité vendue";

                    case TypeChangement.Cup:
                        return Langue.IsAnglais() ? "UPC / Bar code" : "CUP / Code barre";

                    case TypeChangement.BoiteParPalette:
                        return Langue.IsAnglais() ? "Number of box(es) / pallet" : "Nombre de boîte(s) / palette";

                    case TypeChangement.HorsProgramme:
                        return Langue.IsAnglais() ? "Out of program" : "Hors programme";

                    case TypeChangement.ConceptF:
                        return "Concept F";

                    case TypeChangement.NonTaxable:
                        return Langue.IsAnglais() ? "Tax free" : "Non taxable";

                    case TypeChangement.Epaisseur:
                        return Langue.IsAnglais() ? "Thickness" : "Épaisseur";

                    case TypeChangement.Poids:
                        return Langue.IsAnglais() ? "Weight" : "Poids";

                    case TypeChangement.Multiplede:
                        return Langue.IsAnglais() ? "Qty (multiple of)" : "Qté (multiple de)";

                    case TypeChangement.UmPoids:
                        return Langue.IsAnglais() ? "Unit of measure (weight)" : "Unité mesure (poids)";

                    case TypeChangement.PDSF:
                        return Langue.IsAnglais() ? "MSRP" : "PDSF";

                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Retourne l'ancienne valeur en français ou en anglais
            /// </summary>
            public static string AncienneValeurToString(TypeChangement type, string lastValue, Produit p)
            {
                // Gives the previous value alone, formatted for display. Text fields return
                // lastValue unchanged, while coded fields are parsed and turned into a name or
                // YES/NO. NouveauProduit gives an empty string. Every declared type has a case
                // here.
                switch (type)
                {
                    case TypeChangement.NouveauProduit:
                        return string.Empty;

                    case TypeChangement.CodeProduit:
                        return lastValue;

                    case TypeChangement.RetireDiscontinue:
                        String retire = string.Empty;
                        // Same mapping as in ChangementEffectueToString: 1 is withdrawn, 2 is
                        // discontinued, anything else is NA. The two copies must change together
                        // for the combined line and this column to agree.
                        if (Convert.ToInt16(lastValue) == 2)
                            retire = Langue.IsAnglais() ? "DISCONTINUED" : "DISCONTINUÉ";
                        else if (Convert.ToInt16(lastValue) == 1)
                            retire = Langue.IsAnglais() ? "WIDTHDRAWN" : "RETIRÉ";
                        else
                            retire = "NA";
                        return retire;

                    case TypeChangement.DescriptionFr:
                        return lastValue;

                    case TypeChangement.DescriptionAn:
                        return lastValue;

                    case TypeChangement.Categorie:
                        // Same lookup as the combined line. The name follows the interface
                        // language, and a missing category gives an empty string.
                        Categories cat = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(Convert.ToInt32(lastValue.Trim()));
                        return (cat == null ? string.Empty : (Langue.IsAnglais() ? cat.DescriptionAn : cat.DescriptionFr));

                    case TypeChangement.UniteMesure:
                        Mesure mes = Singleton.GetInstance.GetDatabase.GetUniteVente.GetLstUniteVente(null, null, true).Find(m => m.Id == Convert.ToInt32(lastValue.Trim()));
                        return (mes == null ? string.Empty : Langue.IsAnglais() ? mes.CodeAn : mes.Code);

                    case TypeChangement.Longueur:
                        return lastValue;

                    case TypeChangement.Largeur:
                        return lastValue;

                    case TypeChangement.CodeSolvaria:
                        return lastValue;

                    case TypeChangement.Couleur:
                        return lastValue;

                    case TypeChangement.Style:
                        return lastValue;

                    case TypeChangement.NbrUnite:
                        return lastValue;

                    case TypeChangement.ContenantTotal:
                        return lastValue;

                    case TypeChangement.Fournisseur:
                        Comptabilite.Fournisseur fou = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(lastValue);
                        return (fou == null ? string.Empty : fou.Nom);

                    case TypeChangement.CoutUnitaire:
                        return lastValue;

                    case TypeChangement.PrixDetail:
                        return lastValue;

                    case TypeChangement.UniteAchat:
                        // Unlike the category and unit cases, the id is parsed without Trim.
                        // Convert.ToInt32 on a string still accepts surrounding whitespace, and a
                        // null lastValue converts to 0 before the lookup.
                        UAchat uAchat = UAchat.GetUMesureParId(Convert.ToInt32(lastValue));
                        return (uAchat == null ? string.Empty : Langue.IsAnglais() ? uAchat.descriptionAn : uAchat.descriptionFr);

                    case TypeChangement.MarquePriveeFr:
                        return lastValue;

                    case TypeChangement.MarquePriveeAn:
                        return lastValue;

                    case TypeChangement.DescriptionAcombaFr:
                        return lastValue;

                    case TypeChangement.DescriptionAcombaAn:
                        return lastValue;

                    case TypeChangement.Collection:
                        return lastValue;

                    case TypeChangement.ControleQteVendue:
                        // The stored number is cast straight to ControleDeLaQuantite and handed to
                        // ControleDeLaQuantiteVendueToString. A number with no matching member
                        // still casts without error.
                        return ControleDeLaQuantiteVendueToString((ControleDeLaQuantite)Convert.ToInt16(lastValue));

                    case TypeChangement.Cup:
                        return lastValue;

                    case TypeChangement.BoiteParPalette:
                        return lastValue;

                    case TypeChangement.HorsProgramme:
                    case TypeChangement.ConceptF:
                        // HorsProgramme and ConceptF share this body: any nonzero number reads
                        // YES, while 0 or a null string reads NO.
                        if (Convert.ToBoolean(Convert.ToInt16(lastValue)))
                            return Langue.IsAnglais() ? "YES" : "OUI";
                        return Langue.IsAnglais() ? "NO" : "NON";
                    case TypeChangement.NonTaxable:
                        if (Convert.ToBoolean(Convert.ToInt16(lastValue)))
                            return Langue.IsAnglais() ? "YES" : "OUI";
                        return Langue.IsAnglais() ? "NO" : "NON";

                    case TypeChangement.Poids:
                    case TypeChangement.UmPoids:
                    case TypeChangement.Epaisseur:
                    case TypeChangement.Multiplede:
                    case TypeChangement.PDSF:
                        // These five types return the stored text as it is. The new-value side
                        // prints the product's nullable with GetValueOrDefault, or for UmPoids the
                        // ToString of its value, so the two columns may differ in format for equal
                        // values.
                        return lastValue;

                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Retourne la nouvelle valeur en français ou anglais
            /// </summary>
            public static string NouvelleValeurToString(TypeChangement type, string lastValue, Produit p, bool modificationcode = false)
            {
                // Reads the current value from p for the same type codes, converting numbers with
                // Convert.ToString or ToString. String fields are returned as they are, so a null
                // field on the product comes back as null rather than as an empty string.
                switch (type)
                {
                    case TypeChangement.NouveauProduit:
                        return string.Empty;

                    case TypeChangement.CodeProduit:
                        // With modificationcode true the value is NumeroProduitModifie, otherwise
                        // numero. The parameter defaults to false, so callers that omit it get
                        // numero.
                        return modificationcode ? p.NumeroProduitModifie : p.numero;

                    case TypeChangement.RetireDiscontinue:
                        String retire = string.Empty;
                        // Checks RetireActuel first, matching ChangementEffectueToString, so a
                        // product with both flags set reads as withdrawn.
                        if (p.RetireActuel)
                            retire = Langue.IsAnglais() ? "WIDTHDRAWN" : "RETIRÉ";
                        else if (p.DiscontinueActuel)
                            retire = Langue.IsAnglais() ? "DISCONTINUED" : "DISCONTINUÉ";
                        else
                            retire = "NA";
                        return retire;

                    case TypeChangement.DescriptionFr:
                        return p.descriptionFr;

                    case TypeChangement.DescriptionAn:
                        return p.descriptionAn;

                    case TypeChangement.Categorie:
                        // Returns the product's stored description directly, with no database
                        // lookup, while the old-value side resolves a category id into a name.
                        return p.CategorieDescriptionFrUpdate;

                    case TypeChangement.UniteMesure:
                        return p.UniteMesureCode;

                    case TypeChangement.Longueur:
                        return Convert.ToString(p.Longueur);

                    case TypeChangement.Largeur:
                        return Convert.ToString(p.Largeur);

                    case TypeChangement.CodeSolvaria:
                        return p.CodeSolvaria;

                    case TypeChangement.Couleur:
                        return p.Couleur;

                    case TypeChangement.Style:
                        return p.Style;

                    case TypeChangement.NbrUnite:
                        return Convert.ToString(p.NbrUnite);

                    case TypeChangement.ContenantTotal:
                        return Convert.ToString(p.ContenantTotal);

                    case TypeChangement.Fournisseur:
                        return p.Fournisseur;

                    case TypeChangement.CoutUnitaire:
                        return Convert.ToString(p.CoutUpdate);

                    case TypeChangement.PrixDetail:
                        return Convert.ToString(p.PrixUpdate);

                    case TypeChangement.UniteAchat:
                        // The product's purchase-unit id goes through the same UAchat lookup as
                        // the old value, so both columns show a description in the interface
                        // language, or an empty string when the id is unknown.
                        UAchat uAchat = UAchat.GetUMesureParId(Convert.ToInt32(p.IdUniteAchat));
                        return (uAchat == null ? string.Empty : Langue.IsAnglais() ? uAchat.descriptionAn : uAchat.descriptionFr);

                    case TypeChangement.MarquePriveeFr:
                        return p.marquePriveeFr;

                    case TypeChangement.MarquePriveeAn:
                        return p.marquePriveeAn;

                    case TypeChangement.DescriptionAcombaFr:
                        return p.DescriptionFrAcomba;

                    case TypeChangement.DescriptionAcombaAn:
                        return p.DescriptionAnAcomba;

                    case TypeChangement.Collection:
                        return p.Collection;
                    case TypeChangement.ControleQteVendue:
                        // Uses the product's ready-made ControleQteVendueString, while the old
                        // side converts the stored number through
                        // ControleDeLaQuantiteVendueToString.
                        return p.ControleQteVendueString;
                    case TypeChangement.Cup:
                        return p.CUP;

                    case TypeChangement.BoiteParPalette:
                        return Convert.ToString(p.BoiteParPalette);

                    case TypeChangement.HorsProgramme:
                        if (p.HorsProgramme)
                            return Langue.IsAnglais() ? "YES" : "OUI";
                        return Langue.IsAnglais() ? "NO" : "NON";

                    case TypeChangement.ConceptF:
                        if (p.ConceptF)
                            return Langue.IsAnglais() ? "YES" : "OUI";
                        return Langue.IsAnglais() ? "NO" : "NON";

                    case TypeChangement.NonTaxable:
                        if (p.EstNonTaxable)
                            return Langue.IsAnglais() ? "YES" : "OUI";
                        return Langue.IsAnglais() ? "NO" : "NON";

                    case TypeChangement.Poids:                                            
                        return p.Poid.GetValueOrDefault().ToString();  

                    case TypeChangement.Epaisseur:                                            
                        return p.Epaisseur.GetValueOrDefault().ToString();

                    case TypeChangement.UmPoids:
                        // A null weight unit gives an empty string; otherwise the text is the
                        // ToString of its value, unlike the numeric nullables, which fall back to
                        // 0.
                        return (p.UniteMesurePoid == null ? string.Empty : p.UniteMesurePoid.Value.ToString());

                    case TypeChangement.Multiplede:
                        return p.EnMultipleDe.GetValueOrDefault().ToString(); 

                    case TypeChangement.PDSF:
                        return p.PDSF.GetValueOrDefault().ToString(); 

                    default:
                        return string.Empty;
                }
            }
        }
        /// <summary>
        /// A flat set of product, price, promotion and stock values with public setters and no
        /// behaviour. Nothing here links related values, so CoutTotal, PrixTotal and ProfitAPrevoir
        /// hold only what the code filling the object writes.
        /// </summary>
        public class ProduitMobile
        {
            public string NumeroStock { get; set; }

            public string CodeProduit { get; set; }

            public string Description { get; set; }

            public string DescriptionFr { get; set; }

            public string DescriptionAn { get; set; }

            public string Categorie { get; set; }

            public string UniteMesure { get; set; }

            public decimal PrixDetail { get; set; }

            public decimal PrixLiquidation { get; set; }

            public decimal PrixPromotion { get; set; }

            public decimal CoutPromotion { get; set; }

            /// <summary>
            /// AuPromotion and DuPromotion are non-nullable, so an object whose promotion dates are
            /// never set carries DateTime.MinValue in both.
            /// </summary>
            public DateTime AuPromotion { get; set; }

            public DateTime DuPromotion { get; set; }

            public string Fournisseur { get; set; }

            public bool SeVendEnLot { get; set; }

            public decimal CoutUnitaire { get; set; }

            public decimal CoutMoyen { get; set; }

            public decimal ProvisionTransport { get; set; }

            public decimal CoutTotal { get; set; }

            public decimal PrixTotal { get; set; }

            public decimal ProfitAPrevoir { get; set; }

            public string Couleur { get; set; }

            public string Collection { get; set; }

            public string Style { get; set; }

            public decimal Longueur { get; set; }

            public decimal Largeur { get; set; }

            public decimal NbreUnite { get; set; }

            public int IdUniteAchat { get; set; }

            public decimal PcTotal { get; set; }

            public decimal NbrBoiteParPalette { get; set; }

            public string LotTeinture { get; set; }

            public string Etiquette { get; set; }

            public bool Actif { get; set; }

            public bool EnPromotion { get; set; }

            /// <summary>
            /// Typed with the same Produit.ControleDeLaQuantite enum that AncienneValeurToString
            /// casts stored numbers to.
            /// </summary>
            public Produit.ControleDeLaQuantite ControleQte { get; set; }

            public string CUP { get; set; }
            /// <summary>
            /// DateExpiration and DateExpirationString are separate properties, and setting one
            /// does not update the other.
            /// </summary>
            public DateTime DateExpiration { get; set; }

            public string DateExpirationString { get; set; }

            public string LblLot { get; set; }
            public decimal Epaisseur { get; set; }

            public decimal Poids { get; set; }

            /// <summary>
            /// UmPoids is nullable while Poids and Epaisseur are plain decimals, so only the unit
            /// can mark "no value"; an absent weight or thickness is 0.
            /// </summary>
            public Produit.MesurePoid? UmPoids { get; set; }

            public decimal EnMultipleDe { get; set; }

        }
        /// <summary>
        /// Holds one stock entry of a product together with its quantities, prices and display
        /// strings. All members are plain storage, and the description strings are not derived from
        /// the numbers they describe.
        /// </summary>
        public class GestionProduitLoc
        {
            /// <summary>
            /// Id d'entré dans la table produit stock
            /// IdStock
            /// </summary>
            public int IdStock { get; set; }
            /// <summary>
            /// Numero du produit stock ou il y a des quantités réservées
            /// NumeroStock
            /// </summary>
            public string NumeroStock { get; set; }
            /// <summary>
            /// Prix détail du produit
            /// PrixDetail
            /// </summary>
            public decimal PrixDetail { get; set; }
            /// <summary>
            /// Numero de la succursale du produit en addition de réservation Add/Sous
            /// IdSuccursaleStock
            /// </summary>
            public int IdSuccursaleStock { get; set; }


            /********* Information du produit ********/
            public int IdProduit { get; set; }
            /// <summary>
            /// Code du produit
            /// CodeProduit
            /// </summary>
            public string CodeProduit { get; set; }
            /// <summary>
            /// Description du produit
            /// DescriptionProduit
            /// </summary>
            public string DescriptionProduit { get; set; }
            /// <summary>
            /// IdUniteMesure holds the id and CodeUniteMesure holds the text code; nothing in this
            /// class keeps the two consistent.
            /// </summary>
            public int IdUniteMesure { get; set; }
            /// <summary>
            /// Code unité de mesure
            /// CodeUniteMesure
            /// </summary>
            public string CodeUniteMesure { get; set; }
            public int IdCategorieProduit { get; set; }
            /// <summary>
            /// Uses the ModeReservation enum declared in Categories and is stored per entry, next
            /// to IdCategorieProduit.
            /// </summary>
            public Categories.ModeReservation ModeReservation { get; set; }
            /// <summary>
            /// EnMain and Disponible are decimals, so fractional quantities fit. Their text forms
            /// live separately in EnMainDescription and DisponibleDescription.
            /// </summary>
            public decimal EnMain { get; set; }
            public decimal Disponible { get; set; }
            public string Cup { get; set; }
            public string ProduitStockCode { get; set; }
            public string AffichageEntete { get; set; }

            /// <summary>
            /// Peut on ajouter ou sousTotalise un produit en main = true
            /// </summary>
            public bool PeutDeplacer { get; set; }
            /// <summary>
            /// Description de la quantité en main
            /// EnMainDescription
            /// </summary>
            public string EnMainDescription { get; set; }
            /// <summary>
            /// Description de la quatité disponible
            /// DisponibleDescription
            /// </summary>
            public string DisponibleDescription { get; set; }
            /// <summary>
            /// Prix de liquidation du produit
            /// PrixLiquidation
            /// </summary>
            public decimal PrixLiquidation { get; set; }
            /// <summary>
            /// Prix de promotion du produit
            /// PrixPromotion
            /// </summary>
            public decimal PrixPromotion { get; set; }
            /// <summary>
            /// Escompte promotion
            /// </summary>
            public decimal EscomptePromotion { get; set; }
            /// <summary>
            /// Description prix de liquidation prix promotion
            /// LiquidPromoDescription
            /// </summary>
            public string LiquidPromoDescription { get; set; }
            /// <summary>
            /// Quantité non expediée vers la succursale
            /// QteNonExpedie
            /// </summary>
            public decimal QteNonExpedie { get; set; }
            /// <summary>
            /// Description quatité non expedie
            /// QteNonExpedieDescription
            /// </summary>
            public string QteNonExpedieDescription { get; set; }
            /// <summary>
            /// PromotionDu and PromotionAu are public fields, not properties like the rest, so code
            /// that lists this class's properties does not see them. Left unset, they hold
            /// DateTime.MinValue.
            /// </summary>
            public DateTime PromotionDu;
            public DateTime PromotionAu;
        }
        public partial class InventaireRecherche
        {
            /// <summary>
            /// Id d'entré dans la table produit stock
            /// IdStock
            /// </summary>
            public int IdStock { get; set; }
            /// <summary>
            /// Numero du produit stock ou il y a des quantités réservées
            /// NumeroStock
            /// </summary>
            public string NumeroStock { get; set; }
            /// <summary>
            /// Prix détail du produit
            /// PrixDetail
            /// </summary>
            public decimal PrixDetail { get; set; }
            /// <summary>
            /// Numero de la succursale du produit en addition de réservation Add/Sous
            /// IdSuccursaleStock
            /// </summary>
            public int IdSuccursaleStock { get; set; }


            /********* Information du produit ********/
            public int IdProduit { get; set; }
            /// <summary>
            /// Code du produit
            /// CodeProduit
            /// </summary>
            public string CodeProduit { get; set; }
            /// <summary>
            /// Description du produit
            /// DescriptionProduit
            /// </summary>
            public string DescriptionProduit { get; set; }
            public int IdUniteMesure { get; set; }
            /// <summary>
            /// Code unité de mesure
            /// CodeUniteMesure
            /// </summary>
            public string CodeUniteMesure { get; set; }
            public int IdCategorieProduit { get; set; }
            public Categories.ModeReservation ModeReservation { get; set; }
            public decimal EnMain { get; set; }
            public decimal Disponible { get; set; }
            public string Cup { get; set; }
            public string ProduitStockCode { get; set; }
            public string AffichageEntete { get; set; }

            /// <summary>
            /// Peut on ajouter ou sousTotalise un produit en main = true
            /// </summary>
            public bool PeutDeplacer { get; set; }
            /// <summary>
            /// Description de la quantité en main
            /// EnMainDescription
            /// </summary>
            public string EnMainDescription { get; set; }
            /// <summary>
            /// Description de la quatité disponible
            /// DisponibleDescription
            /// </summary>
            public string DisponibleDescription { get; set; }

            /// <summary>
            /// InventaireRecherche repeats most of GestionProduitLoc's members without sharing a
            /// base type. It drops the price, discount and unshipped-quantity members and adds this
            /// branch number, so copying between the two must be done member by member.
            /// </summary>
            public int NumeroSuccursale { get; set; }
            /// <summary>
            /// Unlike in GestionProduitLoc, these promotion fields start at today's local date with
            /// the time at midnight, evaluated when each instance is created.
            /// </summary>
            public DateTime PromotionDu = DateTime.Now.Date;
            public DateTime PromotionAu = DateTime.Now.Date;
        }

    }
}
