/*
 * Holds one service-call record for a report: its number, opening date, client, suppliers, comment
 * and an integer status. StatutToString turns that status into a label in English or French,
 * picked by Langue.IsAnglais().
 */
using System;
using System.Data.SqlClient;

namespace RENSATIX.Rapports.AppelService
{
    public class AppelService
    {
        public int Numero { get; set; }
        public DateTime DateOuverture { set; get; }
        public string Client { set; get; }
        public string FournisseurService { set; get; }
        public string Fournisseur { set; get; }

        public string Commentaire { set; get; }

        /// <summary>
        /// Only 0, 1 and 2 have labels; any other value reads as an empty string.
        /// </summary>
        public int Statut { set; get; }

        public string StatutToString
        {
            get
            {
                // The language is checked again on every read, since nothing is cached.
                switch (Statut)
                {
                    case 0: //Ouvert
                        if (Langue.IsAnglais()) { return "Open"; }
                        else { return "Ouvert"; }
                    case 1: //en attente
                        if (Langue.IsAnglais()) { return "Pending"; }
                        else { return "En attente"; }
                    case 2: //Fermé
                        if (Langue.IsAnglais()) { return "Closed"; }
                        else { return "Fermé"; }
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
