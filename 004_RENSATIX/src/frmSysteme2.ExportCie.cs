// Exportation de l'historique de la compagnie (bouton btnExporterHistoriqueCie), écrite d'après ses appelants.
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmSysteme2
    {
        // Préparation sur le fil de travail : montre la barre de progression.
        private void Task_ExporterCiePayable()
        {
            if (!IsHandleCreated) return;
            BeginInvoke((MethodInvoker)delegate ()
            {
                pgbExporterCie.Value = 0;
                pgbExporterCie.Visible = true;
            });
        }

        // Suite hors du fil de l'interface : exporte dans le dossier choisi, puis baisse l'indicateur d'exportation.
        private void finAsyncExportCiePayable(Task tch, string path)
        {
            Exception erreur = tch.Exception;
            try
            {
                if (erreur == null) ExporterComptable(path);
            }
            catch (Exception ex) { erreur = ex; }
            lock (token) exporting_inprogress = false;

            if (!IsHandleCreated) return;
            BeginInvoke((MethodInvoker)delegate ()
            {
                pgbExporterCie.Visible = false;
                if (erreur != null)
                    MessageBox.Show(erreur.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(Langue.IsAnglais() ? "The history was exported to " + path : "L'historique a été exporté dans " + path, "Information");
            });
        }
    }
}
