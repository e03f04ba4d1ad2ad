/*
 * Holds two plain view-model types. VmEvent carries a MySQL event's name and status text, derives
 * Actif from that text, and can enable the event on the server by running an ALTER EVENT statement
 * through a Connexion. Export is a read-only record of transaction, invoice and entry ids, a
 * number, a date, a module and an entry type, all fixed in its constructor.
 */
using MySqlConnector;
using System;
using System.Data.Common;

namespace RENSATIX
{
    #region ViewModel
    public class VmEvent
    {
        public string Name { get; set; }
        public string StatutDescription { get; set; }
        public bool Actif { get; set; }
        public bool Installe { get; set; }
        public VmEvent(string name, string status)
        {
            Name = name;
            StatutDescription = status;

            // Status is compared case-insensitively, so "enabled" also sets Actif; any other text
            // leaves Actif false, and a null status throws here.
            if (status.ToUpper() == "ENABLED")
            {
                Actif = true;
            }
            else if (status.ToUpper() == "DISABLED")
            {
                Actif = false;
            }

            // Set regardless of status.
            Installe = true;

        }
        public void EnableStatut()
        {
            using (Connexion maconnexion = new Connexion(true))
            {

                MySqlCommand cmd = maconnexion.MySqlCommande;
                // Backticks inside Name are doubled so the identifier stays quoted, e.g. a`b
                // becomes `a``b`.
                cmd.CommandText = "ALTER EVENT `" + (Name ?? string.Empty).Replace("`", "``") + "` ENABLE";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                // Actif is not updated after enabling.
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }
    }

    public partial class Export
    {
        public enum Module
        {
            recevable,
            payable,
            comptabilite
        }

        public enum Type
        {
            bonDeVente,
            factureCredit,
            Inscription,
            ecriture
        }

        public int IdTransaction { get; }
        public int IdFacture { get; }
        public int IdInscription { get; }
        public string Numero { get; }
        public DateTime Date { get; }
        public Module ModuleRensatix { get; }
        public Type TypeInscription { get; }

        public Export(int idTransac, int idFact, int idIns, string num,
            DateTime date, Module module, Type type)
        {
            IdTransaction = idTransac;
            IdFacture = idFact;
            IdInscription = idIns;
            Numero = num;
            Date = date;
            ModuleRensatix = module;
            TypeInscription = type;
        }

    }

    #endregion
}
