// Numéros des statuts d'installation (typeentite type 7) lus par PDF/ImpTransac.RetourMarchandise.cs; valeurs tirées des autres lecteurs (VmLivraisonNonSorti, VmHoraireDuJour).
namespace RENSATIX.Entites
{
    public enum Statut_Installation { LivraisonsExpediees = 4, LivraisonsAnnulees = 5, LivraisonsPartiellementExpediees = 7, CommandePartiellementPreparee = 8, CommandeComplete = 9 }
}
