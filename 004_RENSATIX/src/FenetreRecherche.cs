/*
 * Defines search window sizes and special search kinds; neither enum names zero.
 */
using System.Windows.Forms;

namespace RENSATIX
{
    public enum FenetreRecherche
    {
        Petite = 1,
        Moyenne = 2,
        Grande = 3
    }

    public enum RechercheSpeciale
    {
        DisponibiliteFournisseurService = 1,
    }
}
