/*
 * Builds report lists of client control records. Each method runs one SELECT on surf_client,
 * inner-joined to client_s on idclient and sorted by client name, then turns each row into a
 * record through BuildControlePourQueryRapport. Every method uses the caller's MySqlCommand: it
 * sets CommandText, binds parameters for some filters, reads all rows and disposes the reader
 * before returning. Methods that add parameters clear them afterwards, so the same command can run
 * the next query. Apart from the licence-kind lists, every filter also keeps only clients holding
 * at least one licence of any of the five kinds.
 */
using MySqlConnector;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.Entites
{
    public partial
    class GetDatabase2
    {
        public partial class ControleRensatix
        {
            #region Liste type de client
            /// <summary>
            /// Lists clients whose type_commerce equals 3 and who hold at least one licence.
            /// ExecuteReader is called directly on the command, so the caller must pass a command
            /// whose connection is already open.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsSousTraitant(MySqlCommand commande)
            {
                // The filter value is bound as a parameter instead of being written into the SQL
                // text. The parameter is removed after the read, so a later call that adds "@type"
                // to the same command finds no leftover parameter with that name.
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 3;
                // The inner join drops surf_client rows whose idclient has no match in client_s.
                // The licence condition keeps a row when any one counter is positive. For example,
                // proprietaire 0, complete 0, lite 2, nomade 0, soustraitant 0 is kept because 2 >
                // 0, while a row with all five counters at 0 is excluded.
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.type_commerce = @type and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                // While this reader is open it holds the connection, and no other command can run
                // on that connection until the reader is disposed.
                MySqlDataReader res = commande.ExecuteReader();
                // A new list is built on every call, so a query that matches no rows returns an
                // empty list rather than null.
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                // The reader is disposed before the parameters are cleared and the method returns,
                // which frees the connection for the caller's next query on the same command.
                res.Dispose();
                commande.Parameters.Clear();
                return liste;
            }
            /// <summary>
            /// Same pattern as GetListeClientsSousTraitant, but this filter compares type_client
            /// with 6 instead of testing type_commerce, so the two lists check different columns.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsPOS(MySqlCommand commande)
            {
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 6;
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.type_client = @type and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                commande.Parameters.Clear();
                return liste;
            }
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsParRegroupement(MySqlCommand commande, Comptabilite.Client.ControleRensatix.Regroupement regroupement)
            {
                // The cast to int yields the enum's underlying value, which is then sent through a
                // parameter declared as a 16-bit integer. The column must store those same
                // integers for rows to match.
                commande.Parameters.Add("@reg", MySqlDbType.Int16).Value = (int)regroupement;
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.regroupement = @reg and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                commande.Parameters.Clear();
                return liste;
            }
            /// <summary>
            /// Filters on terminal_paiement using the integer value of the TerminalPaiement.Type
            /// member. It applies the same licence condition and name ordering as the other
            /// client-type lists.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsParTerminalPaiement(MySqlCommand commande, TerminalPaiement.Type terminal)
            {
                commande.Parameters.Add("@term", MySqlDbType.Int16).Value = (int)terminal;
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.terminal_paiement = @term and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                commande.Parameters.Clear();
                return liste;
            }
            #endregion

            #region Liste type de licence
            /// <summary>
            /// The licence-kind lists test only their own counter and skip the five-way licence
            /// condition. For example, a client with licences_proprietaire = 1 and every other
            /// counter at 0 appears here but not in GetListeClientsComplete.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsProprietaire(MySqlCommand commande)
            {
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.licences_proprietaire > 0 order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                commande.Parameters.Clear();
                return liste;
            }
            /// <summary>
            /// Keeps every client with licences_complete &gt; 0, whatever the other counters hold.
            /// A client with several kinds of licence therefore appears in several of these lists.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsComplete(MySqlCommand commande)
            {
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.licences_complete > 0 order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                commande.Parameters.Clear();
                return liste;
            }
            /// <summary>
            /// Keeps clients whose licences_lite counter is positive, ordered by client name. A
            /// lite count of 0 excludes the client even if it holds other licence kinds.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsLite(MySqlCommand commande)
            {
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.licences_lite > 0 order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                commande.Parameters.Clear();
                return liste;
            }
            /// <summary>
            /// Keeps clients whose licences_nomade counter is positive. The other four counters
            /// play no part in the result.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsNomade(MySqlCommand commande)
            {
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.licences_nomade > 0 order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                commande.Parameters.Clear();
                return liste;
            }
            /// <summary>
            /// Selects on the licences_soustraitant counter. GetListeClientsSousTraitant instead
            /// selects on type_commerce, so a client can appear in one of these lists without
            /// appearing in the other.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsLicSousTraitant(MySqlCommand commande)
            {
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.licences_soustraitant > 0 order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                commande.Parameters.Clear();
                return liste;
            }
            #endregion

            #region Liste avec accès au fonctionnalités
            /// <summary>
            /// The feature lists bind no parameters and never call Parameters.Clear. Any parameters
            /// the caller left on the command stay there after the call. This list keeps clients
            /// with crm = 1 and at least one licence.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsAvecCRM(MySqlCommand commande)
            {
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.crm = 1 and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                return liste;
            }
            /// <summary>
            /// Complements GetListeClientsAvecCRM only for rows whose crm is 0 or 1. A row storing
            /// any other value is in neither list.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsSansCRM(MySqlCommand commande)
            {
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.crm = 0 and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                return liste;
            }
            /// <summary>
            /// Keeps licence-holding clients whose inventaire_camion flag equals 1. It is paired
            /// with GetListeClientsSansInventaireCamion, which tests for 0.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsAvecInventaireCamion(MySqlCommand commande)
            {
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.inventaire_camion = 1 and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                return liste;
            }
            /// <summary>
            /// Keeps licence-holding clients with inventaire_camion = 0. Together with the previous
            /// method, this splits only the rows whose flag is 0 or 1.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsSansInventaireCamion(MySqlCommand commande)
            {
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.inventaire_camion = 0 and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                return liste;
            }
            /// <summary>
            /// Tests pos &gt; 0, so any positive value counts. GetListeClientsSansPOS tests pos =
            /// 0, so a negative stored value would fall in neither list.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsAvecPOS(MySqlCommand commande)
            {
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.pos > 0 and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                return liste;
            }
            /// <summary>
            /// Keeps licence-holding clients whose pos column is exactly 0.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsSansPOS(MySqlCommand commande)
            {
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.pos = 0 and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                return liste;
            }
            /// <summary>
            /// Keeps licence-holding clients with easypost &gt; 0. As with pos, the matching list
            /// below tests = 0, so the two lists together cover only zero and positive values.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsAvecEasypost(MySqlCommand commande)
            {
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.easypost > 0 and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                return liste;
            }
            /// <summary>
            /// Keeps licence-holding clients whose easypost column is exactly 0.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsSansEasypost(MySqlCommand commande)
            {
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.easypost = 0 and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                return liste;
            }
            /// <summary>
            /// Keeps licence-holding clients whose acces_catalogue_fournisseur flag is 1.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsAvecAccesCatalogue(MySqlCommand commande)
            {
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.acces_catalogue_fournisseur = 1 and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                return liste;
            }
            /// <summary>
            /// Keeps licence-holding clients whose acces_catalogue_fournisseur flag is 0. Any other
            /// stored value is absent from both catalogue-access lists.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsSansAccesCatalogue(MySqlCommand commande)
            {
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.acces_catalogue_fournisseur = 0 and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                return liste;
            }
            /// <summary>
            /// Keeps licence-holding clients with fourni_catalogue_fournisseur = 1, except those
            /// whose type_client equals the bound value 1.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsAvecDistributionCatalogue(MySqlCommand commande)
            {
                // The value 1 is compared with type_client through <>, so rows with type_client =
                // 1 are excluded. This parameter is cleared after the read like the others.
                commande.Parameters.Add("@reg", DbType.Int16).Value = 1;
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.fourni_catalogue_fournisseur = 1 and dev.type_client <> @reg and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                commande.Parameters.Clear();
                return liste;
            }
            /// <summary>
            /// Keeps clients not supplying a catalogue (fourni_catalogue_fournisseur = 0) whose
            /// type_commerce is 1 or 2. For example, a row with type_commerce 2, flag 0 and lite 1
            /// is kept, while type_commerce 3 is excluded whatever its flag. This is not the
            /// complement of GetListeClientsAvecDistributionCatalogue, which filters on type_client
            /// instead.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsSansDistributionCatalogue(MySqlCommand commande)
            {
                // Both parameters are added to the command here, and the single Parameters.Clear
                // call after the read removes both.
                commande.Parameters.Add("@dis", MySqlDbType.Int16).Value = 1;
                commande.Parameters.Add("@disDetail", MySqlDbType.Int16).Value = 2;
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.fourni_catalogue_fournisseur = 0 and (dev.type_commerce = @dis or dev.type_commerce = @disDetail) and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                commande.Parameters.Clear();
                return liste;
            }
            #endregion

            #region Liste client synchro Shopify standard
            /// <summary>
            /// Tests only synchro_shopify_standard = 1, so a client synchronised only through
            /// multi-channel or grouping does not appear here.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsAvecShopify(MySqlCommand commande)
            {
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.synchro_shopify_standard = 1 and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                return liste;
            }
            /// <summary>
            /// Requires all three Shopify sync flags to be 0, so this list is not the complement of
            /// GetListeClientsAvecShopify. For example, a client with standard = 0 and multi_canaux
            /// = 1 appears in neither list.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsSansShopify(MySqlCommand commande)
            {
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.synchro_shopify_standard = 0 and dev.synchro_shopify_multi_canaux = 0 and dev.synchro_shopify_regroupement = 0 and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                return liste;
            }
            /// <summary>
            /// Keeps licence-holding clients whose synchro_shopify_multi_canaux flag is 1, whatever
            /// their standard sync flag holds.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsAvecShopifyMultiChannel(MySqlCommand commande)
            {
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.synchro_shopify_multi_canaux = 1 and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                return liste;
            }
            /// <summary>
            /// Keeps licence-holding clients with synchro_shopify_centraliser_bureau_chef = 1. No
            /// other Shopify flag is checked.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsAvecShopifyCentraliserBureauChef(MySqlCommand commande)
            {
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.synchro_shopify_centraliser_bureau_chef = 1 and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                return liste;
            }
            /// <summary>
            /// A row qualifies in either of two ways. The first is standard sync plus a positive
            /// additional-branch count. The second is the centralised additional-branch flag. For
            /// example, standard 1 with count 2 is kept, standard 0 with count 2 and centraliser 0
            /// is dropped, and centraliser 1 alone is kept.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsAvecShopifySuccursaleAdditionelle(MySqlCommand commande)
            {
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where ((dev.synchro_shopify_standard = 1 and dev.shopify_standard_succursale_additionnelle > 0) or dev.synchro_shopify_centraliser_succ_additionnelle = 1) and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                return liste;
            }
            #endregion

            #region Liste clients synchro Shopify regroupement
            /// <summary>
            /// Requires both est_bureau_chef_regroupement = 1 and synchro_shopify_regroupement = 1.
            /// Branches in a grouping, or head offices without grouping sync, are left out.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsAvecShopifyBureauChef(MySqlCommand commande)
            {
                commande.CommandText = "SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.est_bureau_chef_regroupement = 1 and dev.synchro_shopify_regroupement = 1 and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader res = commande.ExecuteReader();
                List<Comptabilite.Client.ControleRensatix> liste = new List<Comptabilite.Client.ControleRensatix>();
                while (res.Read()) liste.Add(BuildControlePourQueryRapport(res));
                res.Dispose();
                return liste;
            }
            #endregion
        }
    }
}
