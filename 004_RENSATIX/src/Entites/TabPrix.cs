// Tablette de prix par défaut lue à l'importation des paramètres (Importation.DisponibilitesMouvementsEtSociete) : 1 à 9, puis A, B, C pour 10 à 12.
namespace RENSATIX.Entites
{
    public enum TabPrix { p1 = 1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12 }
}
