/*
 * Names the installation time choices, with Aucun as the zero value.
 */
using RENSATIX;

namespace RENSATIX.Entites
{
    public enum InstallationTemps
    {
        AvantMidi = 1,
        ApresMidi = 2,
        DansLaJournee = 4,
        JourneeComplete = 3,
        Aucun = 0
    }


}
