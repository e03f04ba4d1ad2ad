// Noms des champs modifiés d'une fiche produit, comparés par leur nom (ToString) à la liste Produit.ChangementALaFiche dans frmInventaireUpdate.
namespace RENSATIX.Solvaria_Regroupement
{
    public enum ChangementProduit { Cout, Prix, DescriptionFR, DescriptionAN, DescriptionAcombaFR, DescriptionAcombaAN, MarqueFR, MarqueAN, UniteMesure, CodeSolvaria, Code, Longueur, Largeur, Epaisseur, MesurePoids, Poids, PDSF, NonTaxable, Couleur, Style, Collection, NbrUnite, ContenantTotal, Categorie, Fournisseur, IdUniteAchat, ControleQuantite, CUP, BoiteParPalette, HorsProgramme, ConceptF }
}
