/*
 * Bundles the settings, lookup lists and user-interaction callbacks that order processing needs,
 * so that logic can receive them as one object. FromSingleton fills a context from the application
 * singleton and wires the callbacks to WinForms message boxes and to the priority dialog.
 * ConfirmerQuestion routes yes/no questions through those callbacks and throws when none of them
 * is set. EffetsDifferes is a nested scope that collects actions to run later and exposes itself
 * through an async-local Current.
 */
using RENSATIX.BO;
using System;

namespace RENSATIX.Entites
{
    public class CommandeContext
    {
        public GetDatabase2 Database { get; set; }

        public System.Collections.Generic.List<RENSATIX.Entites.Categories> LstCategories { get; set; }
        public System.Collections.Generic.List<RENSATIX.Entites.Mesure> LstMesures { get; set; }
        public System.Collections.Generic.List<RENSATIX.Entites.TypeEntite> LstStatutIns { get; set; }
        public bool CrmActif { get; set; }
        public bool ModuleCatalogueDistribueActif { get; set; }
        public bool ModuleDistributeurActif { get; set; }
        public int IdUsager { get; set; }
        public bool IsAnglais { get; set; }
        public string MysqlDB { get; set; }
        public string MysqlAddress { get; set; }

        public Entites.Parametre Param { get; set; }
        // Chaque décision de confirmation passe par un delegate fourni par l'appelant.

        public Func<string, string, bool> ConfirmerChangementQteBV { get; set; }
        /// <summary>
        /// Generic confirmation hook taking key, message and caption; when it is set it answers
        /// every question, including the quantity-change one.
        /// </summary>
        public Func<string, string, string, bool> Confirmer { get; set; }
        public int LigneConfirmation { get; set; }

        /// <summary>
        /// Resolution order: Confirmer first, then the dedicated callback only for the key
        /// changementQteBV. Otherwise it throws an exception carrying the key and caption, so a
        /// caller without a UI can tell which answer was needed.
        /// </summary>
        public bool ConfirmerQuestion(string key, string message, string caption)
        {
            if (Confirmer != null)
                return Confirmer(key, message, caption);

            if (key == "changementQteBV" && ConfirmerChangementQteBV != null)
                return ConfirmerChangementQteBV(message, caption);

            throw new ConfirmationCommandeRequiseException(key, message, caption);
        }

        /// <summary>
        /// Thrown by ConfirmerQuestion when no callback can answer; Message holds the question
        /// text.
        /// </summary>
        public sealed class ConfirmationCommandeRequiseException : Exception
        {
            public string Key { get; private set; }
            public string Caption { get; private set; }

            public ConfirmationCommandeRequiseException(string key, string message, string caption)
                : base(message)
            {
                Key = key;
                Caption = caption;
            }
        }

        /// <summary>
        /// Called with a list of BV, a quantity and an order detail; FromSingleton opens
        /// frmQtePriorisable modally with them.
        /// </summary>
        public System.Action<System.Collections.Generic.List<RENSATIX.BO.BV>, decimal, RENSATIX.Entites.DetailCommande> GererPriorisation { get; set; }

        /// <summary>
        /// Every value is read at call time, so later changes to the singleton, user or language do
        /// not reach a context that is already built.
        /// </summary>
        public static CommandeContext FromSingleton()
        {
            return new CommandeContext
            {
                Param = RENSATIX.Entites.Singleton.GetInstance.Parametre,
                LstStatutIns = RENSATIX.Entites.Singleton.GetInstance.LstStatutInstallation,
                Database = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2,
                LstCategories = RENSATIX.Entites.Singleton.GetInstance.LstCategories2,
                LstMesures = RENSATIX.Entites.Singleton.GetInstance.LstMesures,
                CrmActif = RENSATIX.Entites.Singleton.GetInstance.GetCrmActif,
                ModuleCatalogueDistribueActif = RENSATIX.Entites.Singleton.GetInstance.GetModuleCatalogueDistribueActif,
                ModuleDistributeurActif = RENSATIX.Entites.Singleton.GetInstance.GetModuleDistributeurActif,
                IdUsager = RENSATIX.Auth.Usager.Id,
                IsAnglais = RENSATIX.Langue.IsAnglais(),
                MysqlDB = RENSATIX.Util.DatabaseLoggedOn,
                MysqlAddress = RENSATIX.Util.IPMobile,
                ConfirmerChangementQteBV = (msg, caption) =>
                    System.Windows.Forms.MessageBox.Show(msg, caption, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes,
                Confirmer = (key, msg, caption) =>
                    System.Windows.Forms.MessageBox.Show(msg, caption, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes,
                GererPriorisation = (lstBV, qte, dc) =>
                {
                    var dlg = new RENSATIX.frmQtePriorisable(lstBV, qte, dc);
                    dlg.ShowDialog();
                },
            };
        }

        /// <summary>
        /// Collects deferred actions for the current async flow. Creating one makes it Current, and
        /// Publier or Dispose restores the scope that was current before, so scopes nest.
        /// </summary>
        public sealed class EffetsDifferes : System.IDisposable
        {
            private readonly EffetsDifferes previous;
            public static EffetsDifferes Current { get { return ambient.Value; } }

            public string Database { get; private set; }
            public string Address { get; private set; }

            // Actions rejouées dans l'ordre à la publication.
            private readonly System.Collections.Generic.List<System.Action> actions = new System.Collections.Generic.List<System.Action>();
            private readonly System.Collections.Generic.HashSet<string> keys = new System.Collections.Generic.HashSet<string>();

            public EffetsDifferes(string database, string address)
            {
                // The outer scope is saved before this one becomes ambient so that Publier or
                // Dispose can restore it.
                previous = ambient.Value;
                Database = database;
                Address = address;
                ambient.Value = this;
            }

            // key : dédoublonne les actions equivalentes.
            public void Ajouter(System.Action action, string key = null)
            {
                // A null key always adds the action; a repeated key is ignored, so only the first
                // action registered under a given key runs.
                if (key == null || keys.Add(key))
                    actions.Add(action);
            }

            // Rejoue les actions dans l'ordre d'enregistrement. Erreur avalée.
            public void Publier()
            {
                // The previous scope is restored before the actions run, so an action that reads
                // Current sees the outer scope, not this one.
                ambient.Value = previous;
                foreach (var action in actions)
                {
                    try { action(); }
                    catch (System.Exception) { }
                }
                // Only the actions are cleared and the keys stay, so after publishing, Ajouter
                // with a key already used is still ignored.
                actions.Clear();
            }

            /// <summary>
            /// Disposing without Publier discards the pending actions; after Publier, it only
            /// restores the previous scope again.
            /// </summary>
            public void Dispose()
            {
                ambient.Value = previous;
                actions.Clear();
                keys.Clear();
            }

            /// <summary>
            /// AsyncLocal gives each async flow its own Current; a value set in a child flow does
            /// not change the parent's.
            /// </summary>
            private static readonly System.Threading.AsyncLocal<EffetsDifferes> ambient = new System.Threading.AsyncLocal<EffetsDifferes>();
        }
    }
}
