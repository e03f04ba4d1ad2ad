// Champs d'une fiche produit modifiés par une mise à jour du regroupement, attendus par frmHistoriqueUpdate sous Interfaces.Euler_EdiPalo : leurs numéros sont ceux des types de changement Solvaria (Produit.ProduitSolvariaChangement.TypeChangement), que ChangementALaFiche liste.
using T = RENSATIX.Entites.Produit.ProduitSolvariaChangement.TypeChangement;

namespace Interfaces.Euler_EdiPalo
{
    public enum ChampFicheUpdate
    {
        DescriptionFr = T.DescriptionFr, DescriptionAn = T.DescriptionAn, Categorie = T.Categorie, UniteMesure = T.UniteMesure,
        Longueur = T.Longueur, Largeur = T.Largeur, CodeSolvaria = T.CodeSolvaria, Couleur = T.Couleur, Style = T.Style, NbrUnite = T.NbrUnite,
        ContenatTotal = T.ContenantTotal, NumeroFournisseur = T.Fournisseur, Cout = T.CoutUnitaire, Prix = T.PrixDetail, IdUniteAchat = T.UniteAchat,
        Collection = T.Collection, ControleQuantite = T.ControleQteVendue, Cup = T.Cup, BoiteParPalette = T.BoiteParPalette, HorsProgramme = T.HorsProgramme,
        ConceptF = T.ConceptF, Poids = T.Poids, UMPoids = T.UmPoids, Epaisseur = T.Epaisseur, NonTaxable = T.NonTaxable, EnMultipleDe = T.Multiplede, PDSF = T.PDSF
    }
}
