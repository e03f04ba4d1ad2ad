using RENSATIX;
namespace RENSATIX.Curseur
{
    /// <summary>
    /// Contract for a task run under a delayed busy indicator; Finish may never be called, so
    /// implementers must not depend on it.
    /// </summary>
    public interface IDelayedCallbackHandler
    {
        /// <summary>
        /// Appelé pour démarrer la tâche
        /// </summary>
        void Start();

        /// <summary>
        /// À être appelé quand la tâche est terminée
        /// Peut ne pas être appelé du tout
        /// </summary>
        void Finish();
    }

}
