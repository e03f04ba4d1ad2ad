/*
 * Desktop overload that opens its own connection and passes the command to the full overload. It
 * fills in the signed-in user's id, the interface language, the user's branch and the cached
 * installation statuses. The connection is disposed when the delegated call returns.
 */
using System;
using RENSATIX.Entites;

namespace RENSATIX
{
    public static partial class Methodes
    {
        // Reporte l'occurence pour l'usager connecté, sur sa propre connexion (version de bureau de la variante à commande).
        public static InstallationOccurence ReporterOccurenceLivraison(InstallationOccurence occurence, InstallationAssignation assignation, DateTime datereport,
            bool envoienotificationreporte, int idlivraison = 0, int idnouvelleassignation = 0, SuiviHoraire.Provenance prov = SuiviHoraire.Provenance.horaire)
        {
            using (Connexion cnn = new Connexion(true))
            {
                cnn.MySqlCommande.Connection.Open();
                return ReporterOccurenceLivraison(cnn.MySqlCommande, occurence, assignation, datereport, envoienotificationreporte, Auth.Usager.Id, Langue.IsAnglais(),
                    Auth.IdSuccursale, Singleton.GetInstance.LstStatutInstallation, idlivraison, idnouvelleassignation, prov);
            }
        }
    }
}
