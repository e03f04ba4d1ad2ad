/*
 * Builds a requisition search list from MySQL and turns each row's status into display text in
 * English or French. GetLstVmRequisitionPourRecherche picks one of two queries, optionally filters
 * out status 2, and maps each row to a VmRequisition through the constructor; StatutToString then
 * reads the stored Statut.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENSATIX.Entites;


namespace RENSATIX.VirtualMode
{
    public class VmRequisition
    {
        //Attribut
        public string Numero;
        public string Fournisseur;
        public string NoClient;
        public string NomClient;
        public string Reference;
        public string Description;
        public string RMA;
        public Requisitions.Statut Statut;


        //Ctor
        public VmRequisition(string num, string fourn, string noClient, string nomClient, string reference, string descrip, Requisitions.Statut statut, string rma)
        {
            this.Numero = num;
            this.Fournisseur = fourn;

            this.NoClient = noClient;
            this.NomClient = nomClient;
            this.Reference = reference;

            this.Description = descrip;
            this.Statut = statut;

            this.RMA = rma;
        }

        /// <summary>
        /// Shared by every call to GetLstVmRequisitionPourRecherche, and each call overwrites its
        /// command text.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        public static List<VmRequisition> GetLstVmRequisitionPourRecherche(bool affRequisitionFerme, bool estRetourClient)
        {
            // For customer returns the supplier column is a literal empty string instead of f.nom.
            // The supplier join stays, so requisitions with no matching supplier are still
            // dropped. The left join on transaction with coalesce gives an empty customer number,
            // name and reference when no transaction is linked.
            if (estRetourClient) connexion.Commande.CommandText = "select r.numero, '', coalesce(t.noclient, ''), coalesce(t.nomclient, ''), coalesce(convert(t.reference using latin1), ''), r.description, r.statut,r.no_retour from requisitions as r join fournisseur as f on f.idfournisseur = r.idfournisseur left join transaction as t on t.id = r.idtransaction";
            else connexion.Commande.CommandText = "select r.numero, f.nom, coalesce(t.noclient, ''), coalesce(t.nomclient, ''), coalesce(convert(t.reference using latin1), ''), r.description, r.statut,r.no_retour from requisitions as r join fournisseur as f on f.idfournisseur = r.idfournisseur left join transaction as t on t.id = r.idtransaction";

            // When affRequisitionFerme is false, rows with statut 2 are excluded; otherwise the
            // query only gets its terminator.
            if (!affRequisitionFerme) connexion.Commande.CommandText += " where r.statut <> 2;";
            else connexion.Commande.CommandText += ";";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<VmRequisition> items = new List<VmRequisition>();
            while (reader.Read())
            {
                // Column 6 is read as a 16-bit integer and cast to Requisitions.Statut, and column
                // 7, no_retour, is stored as RMA; a status outside the four named members later
                // yields an empty label.
                items.Add(new VmRequisition(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), (Requisitions.Statut)reader.GetInt16(6), reader.GetString(7)));
            }
            connexion.Fermer();
            return items;
        }

        /// <summary>
        /// Chooses the language with Langue.IsAnglais and returns the label for enTransit, ferme,
        /// ouvert or encours; any other value gives string.Empty.
        /// </summary>
        public string StatutToString()
        {
            if (Langue.IsAnglais())
            {
                switch (Statut)
                {
                    case Requisitions.Statut.enTransit:
                        return "In transit";
                    case Requisitions.Statut.ferme:
                        return "Close";
                    case Requisitions.Statut.ouvert:
                        return "Open";
                    case Requisitions.Statut.encours:
                        return "In progress";
                    default:
                        return string.Empty;
                }
            }
            else
            {
                switch (Statut)
                {
                    case Requisitions.Statut.enTransit:
                        return "En transit";
                    case Requisitions.Statut.ferme:
                        return "Fermer";
                    case Requisitions.Statut.ouvert:
                        return "Ouvert";
                    case Requisitions.Statut.encours:
                        return "En cours";
                    default:
                        return string.Empty;
                }
            }
        }

    }
}
