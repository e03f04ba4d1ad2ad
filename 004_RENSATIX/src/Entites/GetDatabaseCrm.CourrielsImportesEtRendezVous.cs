// Membres de GetDatabase.Crm appelés par menu (courriels déjà importés), l'horaire et l'info d'assignation (rendez-vous CRM d'une occurrence).
using RENSATIX.CRM;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Crm
        {
            // Paires (courriel de l'envoyeur, date de soumission) des courriels déjà enregistrés : l'importation s'en sert pour ne pas enregistrer un courriel deux fois.
            public List<VmHistoriqueCourriel.Compare> GetLstMessageID()
            {
                using (Connexion cn = new Connexion(true))
                {
                    var commande = cn.MySqlCommande;
                    commande.CommandText = "select email_envoyeur, datesoumission from courriels where datesoumission is not null;";
                    commande.Connection.Open();
                    var reader = commande.ExecuteReader();
                    List<VmHistoriqueCourriel.Compare> lst = new List<VmHistoriqueCourriel.Compare>();
                    while (reader.Read())
                        lst.Add(new VmHistoriqueCourriel.Compare(reader.IsDBNull(0) ? string.Empty : reader.GetString(0), reader.GetDateTime(1)));
                    commande.Connection.Close();
                    return lst;
                }
            }

            // Participants du rendez-vous (séparés par ", "), un espace s'il n'y en a pas.
            public string getParticipant(int idnote)
            {
                using (Connexion cn = new Connexion(true))
                {
                    cn.MySqlCommande.Connection.Open();
                    return Singleton.GetInstance.GetDatabase2.GetCrm.getParticipant(cn.MySqlCommande, idnote);
                }
            }

            // Rendez-vous CRM lié à une occurrence de l'horaire (null s'il n'y en a pas).
            public Comptabilite.Client.Note.RendezVousNote GetRendezVousParOccurenceID(int idoccurence) => Singleton.GetInstance.GetDatabase.GetClient.GetRendezVousParOccurence(idoccurence);

            public bool OccurenceEstUnRv(int idoccurence) => GetRendezVousParOccurenceID(idoccurence) != null;
        }
    }
}
