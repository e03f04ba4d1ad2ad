using System.Windows.Forms;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Classe partielle - Toutes les méthodes de récupération BD sont dans les fichiers GetDatabase.*.cs
    /// </summary>
    public partial class GetDatabase
    {
    }
}
