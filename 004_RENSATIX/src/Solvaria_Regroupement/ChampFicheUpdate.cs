// Champs d'une fiche produit modifiés par une mise à jour du regroupement, attendus par frmHistoriqueUpdate sous Interfaces.Euler_EdiPalo : leurs numéros sont ceux des types de changement Solvaria (Produit.ProduitSolvariaChangement.TypeChangement), que ChangementALaFiche liste.
using T = RENSATIX.Entites.Produit.ProduitSolvariaChangement.TypeChangement;

namespace Interfaces.Euler_EdiPalo
{
    public enum ChampFicheUpdate
    {
        DescriptionFr = (int)T.DescriptionFr, DescriptionAn = (int)T.DescriptionAn, Categorie = (int)T.Categorie, UniteMesure = (int)T.UniteMesure,
        Longueur = (int)T.Longueur, Largeur = (int)T.Largeur, CodeSolvaria = (int)T.CodeSolvaria, Couleur = (int)T.Couleur, Style = (int)T.Style, NbrUnite = (int)T.NbrUnite,
        ContenatTotal = (int)T.ContenantTotal, NumeroFournisseur = (int)T.Fournisseur, Cout = (int)T.CoutUnitaire, Prix = (int)T.PrixDetail, IdUniteAchat = (int)T.UniteAchat,
        Collection = (int)T.Collection, ControleQuantite = (int)T.ControleQteVendue, Cup = (int)T.Cup, BoiteParPalette = (int)T.BoiteParPalette, HorsProgramme = (int)T.HorsProgramme,
        ConceptF = T.ConceptF, Poids = T.Poids, UMPoids = T.UmPoids, Epaisseur = T.Epaisseur, NonTaxable = T.NonTaxable, EnMultipleDe = T.Multiplede, PDSF = T.PDSF
    }
}
