// Membres de GetDatabase.Crm appelés par les écrans CRM : liste des fichiers de courriels (paramètres CRM) et note du prochain rendez-vous d'une activité.
using RENSATIX.CRM;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Crm
        {
            public List<ParametreCrm.FichierPST> GetLstFichiersPST()
            {
                using (Connexion cn = new Connexion(true))
                {
                    var commande = cn.MySqlCommande;
                    // Left join: a file stored without a user (idusager 0) is listed too, with no user name.
                    commande.CommandText = "select p.*,u.NomUsager from parametres_crm_fichier_thunderbird " +
                                            " as p left join usager as u on u.Id = p.idusager order by nom_fichier;";
                    commande.Connection.Open();
                    var reader = commande.ExecuteReader();

                    List<ParametreCrm.FichierPST> lstpsts = new List<ParametreCrm.FichierPST>();
                    while (reader.Read())
                    {
                        ParametreCrm.FichierPST pst = new ParametreCrm.FichierPST(reader.GetInt32(0), reader.GetString(1),
                                                                                    reader.GetString(2), reader.GetInt32(4));
                        pst.NomUsager = reader.IsDBNull(5) ? string.Empty : reader.GetString(5);
                        lstpsts.Add(pst);
                    }
                    commande.Connection.Close();

                    return lstpsts;
                }
            }

            /// <summary>
            /// Note du prochain rendez-vous ouvert (statut 0, aujourd'hui ou plus tard) de l'activité, même choix que
            /// GetClient.getProchainDatePourRDV; null s'il n'y en a pas.
            /// </summary>
            public Comptabilite.Client.Note getNoteProchainRendezvous(int idactivite, string database = null, string address = null, bool pooling = true)
            {
                object idNote;
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idactivite;
                    cmd.CommandText = "SELECT n.idclient_note FROM client_s_note as n join client_s_note_rendezvous as r on r.idnote_rendezvous = n.idclient_note where n.idactivite = @id and r.statut = 0 and r.date_rv >= curdate() order by date_RV limit 1;";
                    cmd.Connection.Open();
                    idNote = cmd.ExecuteScalar();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
                return idNote == null ? null : Singleton.GetInstance.GetDatabase.GetClient.GetNoteParIdNote(Convert.ToInt32(idNote), database, address, pooling);
            }
        }
    }
}
