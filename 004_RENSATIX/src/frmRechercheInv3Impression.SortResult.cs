/*
 * Reorders the list of IMP rows built for the inventory print, using the column and direction held
 * in sortedResult. SortResult switches on sortedResult.Column and uses the matching IMP property
 * as the single sort key. It hands the caller a newly built list through the ref parameter rather
 * than rearranging the existing one. The categorie, emballage and UM columns choose between an
 * English and a French property at sort time by calling Langue.IsAnglais(). A column with no case
 * here leaves the list exactly as it arrived.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRechercheInv3Impression : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Sorts by one key only, with no secondary key. Enumerable.OrderBy and OrderByDescending
        /// are stable, so rows with equal values keep the relative order they had on entry. The
        /// sorted result is a new List&lt;IMP&gt; assigned back to imps, and any other variable
        /// still holding the old list keeps the old order. An empty list comes back as a new empty
        /// list. When a case matches, a null list makes OrderBy throw ArgumentNullException, and a
        /// null element makes the key selector throw NullReferenceException.
        /// </summary>
        private void SortResult(ref List<IMP> imps)
        {
            // Reads both Column and SortOrder from sortedResult, so both must be set before this
            // call. The switch has no default branch, so a column with no case below returns
            // without touching imps. A column added to the report therefore needs its own case
            // here, or sorting on it will do nothing. Every case has the same shape: test the
            // direction, build the ordered copy, then break.
            switch (sortedResult.Column)
            {
                // For a boolean column such as Actif, ascending puts false before true and
                // descending puts true first. The same applies to the other flag columns below,
                // including Retire, Discontinue, SeVendEnLigne, SeVendEnUnLot and
                // EstProduitSolvaria.
                case Entites.Usager.RapportColonne.ListeInventaire.actif:
                    // Only SortOrder.Ascending takes the first branch, and any other value,
                    // Descending or None alike, sorts descending. A worked example of stability:
                    // rows A(true), B(false), C(true) in that order sort ascending to B, A, C and
                    // descending to A, C, B, because tied rows never swap.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.Actif).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.Actif).ToList();
                    // Each case ends in break because C# does not allow control to fall through
                    // into the next case label once a section contains statements.
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.categorie:
                    // The language test sits inside the key selector, so the key follows the
                    // interface language in effect while the sort runs. Worked example: rows with
                    // CategorieAn/CategorieFr of Tools/Outils and Paint/Peinture sort ascending as
                    // Paint, Tools in English but as Outils, Peinture in French, so the two rows
                    // swap places.
                    if (sortedResult.SortOrder == SortOrder.Ascending)
                        imps = imps.OrderBy(p => Langue.IsAnglais() ? p.CategorieAn : p.CategorieFr).ToList();
                    else
                        imps = imps.OrderByDescending(p => Langue.IsAnglais() ? p.CategorieAn : p.CategorieFr).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.codeCategorie:
                    // Sorts by the category code itself, with no language switch, so its order is
                    // the same for every language and can differ from the order of the categorie
                    // column.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.CodeCategorie).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.CodeCategorie).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.codeUM:
                    // Sorts by the unit code whatever the language, unlike the UM case further
                    // down, which sorts by the English or French unit text.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.CodeUM).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.CodeUM).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.collection:
                    // Text keys such as Collection go through Comparer<string>.Default, which
                    // compares using the current culture rather than character codes. Under French
                    // or English rules "école" sorts beside "ecole" and before "zone", whereas an
                    // ordinal comparison would put it after "zone".
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.Collection).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.Collection).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.controleQuantiteVendue:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.ControleQuantiteVendue).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.ControleQuantiteVendue).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.couleur:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.Couleur).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.Couleur).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.coutMoyen:
                    // Sorts by the CoutMoyen value stored on each row, and nothing is recomputed
                    // here. The order therefore reflects whatever each row held when the list was
                    // built.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.CoutMoyen).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.CoutMoyen).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.coutMoyenTotal:
                    // CoutMoyenTotal is its own property with its own case, so rows with the same
                    // average cost can still land far apart here.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.CoutMoyenTotal).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.CoutMoyenTotal).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.coutPromotion:
                    // For a key that is a reference type or Nullable<T>, the default comparer
                    // treats null as smaller than any value. Rows without a value therefore come
                    // first in ascending order and last in descending order, and this holds for
                    // every such case in the switch.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.CoutPromotion).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.CoutPromotion).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.coutTotal:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.CoutTotal).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.CoutTotal).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.coutUnitaire:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.CoutUnitaire).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.CoutUnitaire).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.cup:
                    // The cup column sorts by the CUP property.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.CUP).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.CUP).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.debutPromotion:
                    // When the key is a DateTime, ascending lists the earliest date first and
                    // descending the most recent. This also applies to FinPromotion,
                    // DerniereCommande, DerniereReception and the other date columns below.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.DebutPromotion).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.DebutPromotion).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.derniereCommande:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.DerniereCommande).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.DerniereCommande).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.derniereReception:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.DerniereReception).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.DerniereReception).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.descriptionan:
                    // Always sorts by the English description, whatever the interface language.
                    // Unlike categorie, the language is chosen by which column the user picked,
                    // descriptionan or descriptionfr.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.DescriptionAn).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.DescriptionAn).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.descriptionfr:
                    // Counterpart of descriptionan: sorts by DescriptionFr for every interface
                    // language, so this column gives every user the same order.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.DescriptionFr).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.DescriptionFr).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.emballage:
                    // Uses the same language switch as the categorie case: English reads
                    // EmballageAn and anything else reads EmballageFr. Changing the interface
                    // language between two sorts can therefore reorder the rows even when the
                    // column and direction stay the same.
                    if (sortedResult.SortOrder == SortOrder.Ascending)
                        imps = imps.OrderBy(p => Langue.IsAnglais() ? p.EmballageAn : p.EmballageFr).ToList();
                    else
                        imps = imps.OrderByDescending(p => Langue.IsAnglais() ? p.EmballageAn : p.EmballageFr).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.etiquette:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.Etiquette).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.Etiquette).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.finPromotion:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.FinPromotion).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.FinPromotion).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.finPromotionCoutant:
                    // Sorts on FinPromotionCoutant, a property separate from FinPromotion, so each
                    // of the two columns keeps its own order.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.FinPromotionCoutant).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.FinPromotionCoutant).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.fournisseur:
                    // Ties are common on a supplier column, and rows from the same supplier keep
                    // the order they had before this sort. If the caller passes back a list
                    // already sorted by product number, sorting it by supplier groups the
                    // suppliers and keeps product numbers in order inside each group.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.Fournisseur).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.Fournisseur).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.largeur:
                    // Width sorts on Largeur alone, and rows with equal width are not separated by
                    // length or thickness.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.Largeur).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.Largeur).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.localisation:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.Localisation).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.Localisation).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.longueur:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.Longueur).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.Longueur).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.lotTeinture:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.LotTeinture).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.LotTeinture).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.marquePriveean:
                    // Like the two description columns, the private label is split into an English
                    // and a French column, each sorting on its own property with no language test.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.MarquePriveeAn).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.MarquePriveeAn).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.marquePriveefr:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.MarquePriveeFr).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.MarquePriveeFr).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.nbreBoiteParPalette:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.NbreBoiteParPalette).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.NbreBoiteParPalette).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.nbreUniteParEmballage:
                    // NbreUniteParEmballage and TotalParEmballage each sort on their own stored
                    // value, and neither is derived from the other here.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.NbreUniteParEmballage).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.NbreUniteParEmballage).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.numeroFournisseur:
                    // If this number is held as text, it is compared character by character. "10"
                    // then sorts before "9" in ascending order because "1" comes before "9".
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.NumeroFournisseur).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.NumeroFournisseur).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.numeroProduit:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.NumeroProduit).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.NumeroProduit).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.numeroProduitFournisseur:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.NumeroProduitFournisseur).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.NumeroProduitFournisseur).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.numeroStock:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.NumeroStock).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.NumeroStock).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.priseInventaire:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.PriseInventaire).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.PriseInventaire).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.prix1:
                    // Prix1, Prix2 and Prix3 are three separate cases, each keyed on its own
                    // property. An empty value at one price level never falls back to another
                    // level.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.Prix1).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.Prix1).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.prix2:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.Prix2).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.Prix2).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.prix3:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.Prix3).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.Prix3).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.prixGeler:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.PrixGeler).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.PrixGeler).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.prixPromotion:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.PrixPromotion).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.PrixPromotion).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.prixTotal:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.PrixTotal).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.PrixTotal).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.prixUnitaire:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.PrixUnitaire).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.PrixUnitaire).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.prixUnitaireLiquidation:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.PrixUnitaireLiquidation).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.PrixUnitaireLiquidation).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.profitPotentiel:
                    // For a numeric key, descending lists the largest value first, and any
                    // negative value comes after every zero or positive one.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.ProfitPotentiel).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.ProfitPotentiel).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.provisionTransportUnitaire:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.ProvisionTransportUnitaire).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.ProvisionTransportUnitaire).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.qteEnCommande:
                    // Each quantity column below (on order, available, on hand, reserved, not
                    // shipped, sold) sorts on one stored quantity, and none is derived from the
                    // others at sort time.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.QteEnCommande).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.QteEnCommande).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.qteDisponible:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.QteDisponible).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.QteDisponible).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.qteEnMain:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.QteEnMain).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.QteEnMain).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.qteEnReserve:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.QteEnReserve).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.QteEnReserve).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.qteNonExpedie:
                    // The qteNonExpedie column sorts by the QteNonExpedier property.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.QteNonExpedier).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.QteNonExpedier).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.qteVendue:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.QteVendue).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.QteVendue).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.seVendEnLigne:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.SeVendEnLigne).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.SeVendEnLigne).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.seVendEnUnLot:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.SeVendEnUnLot).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.SeVendEnUnLot).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.style:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.Style).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.Style).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.surchargeAchat:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.SurchargeAchat).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.SurchargeAchat).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.totalParEmballage:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.TotalParEmballage).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.TotalParEmballage).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.UM:
                    // Uses the same language switch as categorie and emballage: English reads UMAn
                    // and anything else reads UMFr. Worked example: units Foot/Pied and
                    // Metre/Mètre sort as Foot, Metre in English but as Mètre, Pied in French, so
                    // the rows swap.
                    if (sortedResult.SortOrder == SortOrder.Ascending)
                        imps = imps.OrderBy(p => Langue.IsAnglais() ? p.UMAn : p.UMFr).ToList();
                    else
                        imps = imps.OrderByDescending(p => Langue.IsAnglais() ? p.UMAn : p.UMFr).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.url:
                    // URL is compared as plain text with the scheme included, so the leading
                    // characters of each address drive the order.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.URL).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.URL).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.retire:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.Retire).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.Retire).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.discontinue:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.Discontinue).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.Discontinue).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.dateeffective:
                    // The dateeffective column sorts by the DateRetrait property.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.DateRetrait).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.DateRetrait).ToList();
                    break;
                // The produitSolvaria column sorts by the EstProduitSolvaria property.
                case Entites.Usager.RapportColonne.ListeInventaire.produitSolvaria:
                    if (sortedResult.SortOrder == SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.EstProduitSolvaria).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.EstProduitSolvaria).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.coutPlusProvision:
                    // CoutPlusProvision and CoutPlusProvisionTotal are read as stored, and no
                    // provision is added to a cost at sort time.
                    if (sortedResult.SortOrder == SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.CoutPlusProvision).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.CoutPlusProvision).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.coutPlusProvisionTotal:
                    if (sortedResult.SortOrder == SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.CoutPlusProvisionTotal).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.CoutPlusProvisionTotal).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.epaisseur:
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.Epaisseur).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.Epaisseur).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.poids:
                    // Poids sorts on the raw number alone, without looking at UM_Poids. If rows
                    // use different weight units, a value of 2 in one unit sorts below 500 in
                    // another even when it is heavier.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.Poids).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.Poids).ToList();
                    break;
                case Entites.Usager.RapportColonne.ListeInventaire.poids_um:
                    // The poids_um column sorts by the UM_Poids property, grouping rows by weight
                    // unit. Because the sort is stable, sorting by Poids first and then by
                    // poids_um keeps weights in order within each unit.
                    if (sortedResult.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        imps = imps.OrderBy(p => p.UM_Poids).ToList();
                    else
                        imps = imps.OrderByDescending(p => p.UM_Poids).ToList();
                    // After this last case the method returns with imps holding the sorted copy,
                    // or with the list unchanged if no case matched.
                    break;
            }
        }
    }
}
