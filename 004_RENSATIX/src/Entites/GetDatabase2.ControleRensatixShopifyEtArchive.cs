/*
 * Reads client-control report lists, server instances, companies, archived client-control records,
 * attachments, the latest payment and per-location reception totals from MySQL through a
 * MySqlCommand supplied by the caller. Each method overwrites the command's CommandText, adds any
 * parameters it needs, executes a reader, maps rows into domain objects, then disposes the reader
 * and, in most methods, clears the parameters so the same command can be reused by the next call.
 * The client lists join pelvinia.surf_client to rensatixinc.client_s, and each hands every row to
 * BuildControlePourQueryRapport, so the selected columns (dev.* plus c.nom) must stay what that
 * builder expects. Most of those lists keep only clients holding at least one licence of any of
 * five kinds and sort by client name. Callers must not have another reader open on the command's
 * connection when calling any method here.
 */
using DocumentFormat.OpenXml.Drawing.Charts;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Win32;
using MySqlConnector;
using Org.BouncyCastle.Utilities;
using RENSATIX;
using Svg;
using Syncfusion.Drawing;
using Syncfusion.XlsIO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IdentityModel.Metadata;
using System.Linq;
using System.Web;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {

        public partial class ControleRensatix
        {
            /// <summary>
            /// Lists member clients (not head offices) whose own grouping Shopify sync flag is 1
            /// and who hold at least one licence, ordered by client name.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.ControleRensatix> GetListeClientsAvecShopifyMarchand(MySqlCommand commande)
            {
                List<RENSATIX.Comptabilite.Client.ControleRensatix> dtl = new List<RENSATIX.Comptabilite.Client.ControleRensatix>();


                // The licence clause keeps a client if any single count is above zero; for
                // example, licences_lite = 2 with the other four at 0 is kept, while a client with
                // all five at 0 is dropped.
                commande.CommandText = "SELECT dev.*, c.nom " +
                                       "FROM pelvinia.surf_client as dev " +
                                       "join rensatixinc.client_s as c on c.idclient = dev.idclient " +
                                       "where dev.est_bureau_chef_regroupement = 0 " +
                                       "and dev.synchro_shopify_regroupement = 1 " +
                                       "and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) " +
                                       "order by c.nom;";


                // The reader occupies the command's connection until it is disposed, so no other
                // command can run on that connection while the loop is reading.
                MySqlDataReader dr = commande.ExecuteReader();

                while (dr.Read())
                {
                    // BuildControlePourQueryRapport maps the row the reader currently points at;
                    // only Read advances the reader, so each call sees exactly one row.
                    dtl.Add(BuildControlePourQueryRapport(dr));
                }

                // Disposing the reader before returning frees the connection for the caller's next
                // command on it.
                dr.Dispose();

                return dtl;
            }

            /// <summary>
            /// Lists member clients that do not sync with Shopify themselves but whose grouping's
            /// head office does, which is the complement that GetListeClientsAvecShopifyMarchand
            /// leaves out.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.ControleRensatix> GetListeClientsSansShopifyMarchand(MySqlCommand commande)
            {
                List<RENSATIX.Comptabilite.Client.ControleRensatix> dtl = new List<RENSATIX.Comptabilite.Client.ControleRensatix>();


                // The scalar subquery finds the head-office row (est_bureau_chef_regroupement = 1)
                // with the same regroupement as the member. If that row's flag is 1 the member is
                // kept; if no head office exists, the subquery gives null, null = 1 is not true,
                // and the member is excluded.
                commande.CommandText = "SELECT dev.*, c.nom " +
                                       "FROM pelvinia.surf_client as dev " +
                                       "join rensatixinc.client_s as c on c.idclient = dev.idclient " +
                                       "where dev.est_bureau_chef_regroupement = 0 " +
                                       "and dev.synchro_shopify_regroupement = 0 " +
                                       "and (select bc.synchro_shopify_regroupement from pelvinia.surf_client as bc where bc.est_bureau_chef_regroupement = 1 and bc.regroupement = dev.regroupement) = 1 " +
                                       "and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) " +
                                       "order by c.nom;";


                MySqlDataReader dr = commande.ExecuteReader();

                while (dr.Read())
                {
                    dtl.Add(BuildControlePourQueryRapport(dr));
                }

                dr.Dispose();

                return dtl;
            }

            public List<RENSATIX.Comptabilite.Client.ControleRensatix> GetListeClientsAvecStorageSupplementaire(MySqlCommand commande)
            {
                List<RENSATIX.Comptabilite.Client.ControleRensatix> dtl = new List<RENSATIX.Comptabilite.Client.ControleRensatix>();

                // @default is cleared after the read so that the next method adding a parameter of
                // the same name does not find a leftover one on the shared command.
                commande.Parameters.Add("@default", MySqlDbType.Int32).Value = 30;

                // Worked example: a cloud_storage_max_size of 50 gives 50 - 30 = 20 > 0, so the
                // client is listed; a size of exactly 30 gives 0 and belongs to the Sans list
                // instead.
                commande.CommandText = "SELECT dev.*, c.nom " +
                                       "FROM pelvinia.surf_client as dev " +
                                       "join rensatixinc.client_s as c on c.idclient = dev.idclient " +
                                       "where dev.cloud_storage_max_size - @default > 0 " +
                                       "and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) " +
                                       "order by c.nom;";


                MySqlDataReader dr = commande.ExecuteReader();

                while (dr.Read())
                {
                    dtl.Add(BuildControlePourQueryRapport(dr));
                }

                dr.Dispose();
                // Parameters are cleared only after the reader has been disposed and the rows have
                // been mapped.
                commande.Parameters.Clear();
                return dtl;
            }

            /// <summary>
            /// The &lt;= 0 test is the exact complement of the Avec query for non-null sizes, so
            /// together the two lists split the licensed clients; a null cloud_storage_max_size
            /// makes both comparisons null, so such a client appears in neither list.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.ControleRensatix> GetListeClientsSansStorageSupplementaire(MySqlCommand commande)
            {
                List<RENSATIX.Comptabilite.Client.ControleRensatix> dtl = new List<RENSATIX.Comptabilite.Client.ControleRensatix>();

                commande.Parameters.Add("@default", MySqlDbType.Int32).Value = 30;

                commande.CommandText = "SELECT dev.*, c.nom " +
                                       "FROM pelvinia.surf_client as dev " +
                                       "join rensatixinc.client_s as c on c.idclient = dev.idclient " +
                                       "where dev.cloud_storage_max_size - @default <= 0 " +
                                       "and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) " +
                                       "order by c.nom;";


                MySqlDataReader dr = commande.ExecuteReader();

                while (dr.Read())
                {
                    dtl.Add(BuildControlePourQueryRapport(dr));
                }

                dr.Dispose();
                commande.Parameters.Clear();
                return dtl;
            }

            public List<RENSATIX.Comptabilite.Client.ControleRensatix> GetListeClientsAvecPartageCatalogue(MySqlCommand commande)
            {
                List<RENSATIX.Comptabilite.Client.ControleRensatix> dtl = new List<RENSATIX.Comptabilite.Client.ControleRensatix>();

                // @reg is typed with DbType.Int16 rather than MySqlDbType, and its value is fixed
                // at 1, so only clients of type_client 1 are considered.
                commande.Parameters.Add("@reg", DbType.Int16).Value = 1;

                commande.CommandText = "SELECT dev.*, c.nom " +
                                       "FROM pelvinia.surf_client as dev " +
                                       "join rensatixinc.client_s as c on c.idclient = dev.idclient " +
                                       "where dev.fourni_catalogue_fournisseur = 1 " +
                                       "and dev.type_client = @reg " +
                                       "and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) " +
                                       "order by c.nom;";


                MySqlDataReader dr = commande.ExecuteReader();

                while (dr.Read())
                {
                    dtl.Add(BuildControlePourQueryRapport(dr));
                }

                dr.Dispose();
                commande.Parameters.Clear();
                return dtl;
            }

            /// <summary>
            /// Mirror of GetListeClientsAvecPartageCatalogue with the catalogue flag at 0; both
            /// lists restrict to type_client 1, so clients of any other type appear in neither.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.ControleRensatix> GetListeClientsSansPartageCatalogue(MySqlCommand commande)
            {
                List<RENSATIX.Comptabilite.Client.ControleRensatix> dtl = new List<RENSATIX.Comptabilite.Client.ControleRensatix>();

                commande.Parameters.Add("@reg", DbType.Int16).Value = 1;

                commande.CommandText = "SELECT dev.*, c.nom " +
                                       "FROM pelvinia.surf_client as dev " +
                                       "join rensatixinc.client_s as c on c.idclient = dev.idclient " +
                                       "where dev.fourni_catalogue_fournisseur = 0 " +
                                       "and dev.type_client = @reg " +
                                       "and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) " +
                                       "order by c.nom;";


                MySqlDataReader dr = commande.ExecuteReader();

                while (dr.Read())
                {
                    dtl.Add(BuildControlePourQueryRapport(dr));
                }

                dr.Dispose();
                commande.Parameters.Clear();
                return dtl;
            }

            /// <summary>
            /// Lists licensed clients with paiement_mensuel = 1.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.ControleRensatix> GetListeClientsPmtMensuel(MySqlCommand commande)
            {
                List<RENSATIX.Comptabilite.Client.ControleRensatix> dtl = new List<RENSATIX.Comptabilite.Client.ControleRensatix>();

                commande.CommandText = "SELECT dev.*, c.nom " +
                                       "FROM pelvinia.surf_client as dev " +
                                       "join rensatixinc.client_s as c on c.idclient = dev.idclient " +
                                       "where dev.paiement_mensuel = 1 " +
                                       "and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) " +
                                       "order by c.nom;";


                MySqlDataReader dr = commande.ExecuteReader();

                while (dr.Read())
                {
                    dtl.Add(BuildControlePourQueryRapport(dr));
                }

                dr.Dispose();
                // No parameter is added in this method, so this clear also removes anything the
                // caller had left on the command.
                commande.Parameters.Clear();
                return dtl;
            }

            public List<RENSATIX.Comptabilite.Client.ControleRensatix> GetListeClientsSynchroBanniere(MySqlCommand commande)
            {
                List<RENSATIX.Comptabilite.Client.ControleRensatix> dtl = new List<RENSATIX.Comptabilite.Client.ControleRensatix>();
                // The excluded id is passed as a parameter and cleared at the end like the other
                // parameters.
                commande.Parameters.Add("@solvaria", MySqlDbType.Int32).Value = 175;

                commande.CommandText = "SELECT dev.*, c.nom " +
                                       "FROM pelvinia.surf_client as dev " +
                                       "join rensatixinc.client_s as c on c.idclient = dev.idclient " +
                                       "where dev.idclient <> @solvaria and est_bureau_chef_regroupement = 1 " +
                                       "and facturer_au_bf_synchro_produits_regroupement = 1 " +
                                       "and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) " +
                                       "order by c.nom;";


                MySqlDataReader dr = commande.ExecuteReader();

                while (dr.Read())
                {
                    dtl.Add(BuildControlePourQueryRapport(dr));
                }

                dr.Dispose();
                commande.Parameters.Clear();
                return dtl;
            }

            /// <summary>
            /// Lists licensed clients whose launch is still ahead: go_live is unset or falls on a
            /// date after today.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.ControleRensatix> GetLancementAVenir(MySqlCommand commande)
            {
                List<RENSATIX.Comptabilite.Client.ControleRensatix> dtl = new List<RENSATIX.Comptabilite.Client.ControleRensatix>();


                // date() drops the time part, so a go_live later today is not greater than
                // curdate() and is excluded. In the ordering, isnull(go_live) is 0 for dated rows
                // and 1 for null ones; for example, rows dated next month and next week, plus one
                // undated row, come out as next week, next month, then the undated one, with ties
                // sorted by name.
                commande.CommandText = "SELECT dev.*, c.nom " +
                                       "FROM pelvinia.surf_client as dev " +
                                       "join rensatixinc.client_s as c on c.idclient = dev.idclient " +
                                       "where(dev.go_live is null or date(dev.go_live) > curdate()) " +
                                       "and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) " +
                                       "order by isnull(dev.go_live), dev.go_live, c.nom;";


                MySqlDataReader dr = commande.ExecuteReader();

                while (dr.Read())
                {
                    dtl.Add(BuildControlePourQueryRapport(dr));
                }

                dr.Dispose();
                return dtl;
            }

            /// <summary>
            /// Lists every client that has a go_live value. There is no licence filter here, so
            /// clients with no licences at all are also returned.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.ControleRensatix> GetListeClientsHistoriqueGoLive(MySqlCommand commande)
            {
                List<RENSATIX.Comptabilite.Client.ControleRensatix> dtl = new List<RENSATIX.Comptabilite.Client.ControleRensatix>();

                commande.CommandText = "SELECT dev.*, c.nom " +
                                       "FROM pelvinia.surf_client as dev " +
                                       "join rensatixinc.client_s as c on c.idclient = dev.idclient " +
                                       "where dev.go_live is not null " +
                                       "order by c.nom;";


                MySqlDataReader dr = commande.ExecuteReader();

                while (dr.Read())
                {
                    dtl.Add(BuildControlePourQueryRapport(dr));
                }

                dr.Dispose();
                return dtl;
            }

            /// <summary>
            /// Returns all server instances ordered by name, each built from id, nom and
            /// adresse_public.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.ControleRensatix.Instance> GetLstInstances(MySqlCommand commande)
            {
                commande.CommandText = "SELECT id ,nom, adresse_public from pelvinia.surf_instance order by nom;";
                MySqlDataReader dr = commande.ExecuteReader();

                List<RENSATIX.Comptabilite.Client.ControleRensatix.Instance> lst = new List<RENSATIX.Comptabilite.Client.ControleRensatix.Instance>();

                while (dr.Read())
                {
                    // Columns are read by position, so the order of the explicit select list must
                    // stay in step with the Instance constructor's arguments.
                    RENSATIX.Comptabilite.Client.ControleRensatix.Instance ist = new Comptabilite.Client.ControleRensatix.Instance(dr.GetInt32(0), dr.GetString(1), dr.GetString(2));
                    lst.Add(ist);
                }

                dr.Dispose();

                return lst;
            }


            /// <summary>
            /// Returns the companies of one client ordered by db.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.ControleRensatix.Compagnie> GetLstCompagnieParClient(MySqlCommand commande, int idclient)
            {
                commande.Parameters.Add("@idclient", MySqlDbType.Int32).Value = idclient;
                commande.CommandText = "SELECT * from pelvinia.surf_compagnie where idclient = @idclient order by db;";
                MySqlDataReader dr = commande.ExecuteReader();

                List<RENSATIX.Comptabilite.Client.ControleRensatix.Compagnie> lst = new List<RENSATIX.Comptabilite.Client.ControleRensatix.Compagnie>();

                while (dr.Read())
                {
                    // SELECT * is read by ordinal, so surf_compagnie's physical column order must
                    // match this constructor: an int, two strings, then three booleans.
                    RENSATIX.Comptabilite.Client.ControleRensatix.Compagnie compagnie = new Comptabilite.Client.ControleRensatix.Compagnie(dr.GetInt32(0), dr.GetString(1), dr.GetString(2),
                                                                                                       dr.GetBoolean(3), dr.GetBoolean(4), dr.GetBoolean(5));
                    lst.Add(compagnie);
                }

                dr.Dispose();
                commande.Parameters.Clear();
                return lst;
            }

            /// <summary>
            /// Reports whether any surf_compagnie row matches the given company name or database
            /// name. Both parameters are always added, even when the SQL does not reference them.
            /// </summary>
            public bool CompagnieExisteParNomOuBaseDonnee(MySqlCommand commande, string nomcompagnie, string basedonnee)
            {
                commande.Parameters.Add("@nomcompagnie", MySqlDbType.String).Value = nomcompagnie;
                commande.Parameters.Add("@basedonnee", MySqlDbType.String).Value = basedonnee;
                commande.CommandText = "SELECT * from pelvinia.surf_compagnie where 1 = 1 ";

                // With both values given, a row matching either one is enough. For example, nom
                // "A" with db "x", checked against an existing row with db "x" and another name,
                // returns true. With only one value given, only that column is tested. With
                // neither, the query keeps just "where 1 = 1", so any row in the table makes the
                // result true, and an empty table gives false.
                if (!string.IsNullOrWhiteSpace(basedonnee) && !string.IsNullOrWhiteSpace(nomcompagnie))
                    commande.CommandText += " and (db = @basedonnee or nom_compagnie = @nomcompagnie) ";
                else if (!string.IsNullOrWhiteSpace(nomcompagnie))
                    commande.CommandText += " and nom_compagnie = @nomcompagnie ";
                else if (!string.IsNullOrWhiteSpace(basedonnee))
                    commande.CommandText += " and db = @basedonnee ";



                MySqlDataReader dr = commande.ExecuteReader();

                bool retour = false;

                // Only the first row is read; a single match is enough to return true.
                if (dr.Read())
                {
                    retour = true;
                }

                dr.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Groups the reads for a client's archived control record, its attachments and its
            /// most recent payment. Each method uses the same reader, dispose and clear pattern as
            /// the methods above.
            /// </summary>
            public class Archive
            {
                public Archive() { }

                /// <summary>
                /// Returns null when client_s_controle_rensatix has no row for idClient; otherwise
                /// returns an object filled from the first row.
                /// </summary>
                public RENSATIX.Comptabilite.Client.ControleRensatixArchive GetControleRensatix(MySqlCommand commande, int idClient)
                {
                    commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    commande.CommandText = "select * from client_s_controle_rensatix where idclient = @idClient;";
                    MySqlDataReader dr = commande.ExecuteReader();

                    RENSATIX.Comptabilite.Client.ControleRensatixArchive ControleRensatix = null;
                    if (dr.Read())
                    {
                        // All columns are read by ordinal from SELECT *, so the table's column
                        // order must match the indexes used below.
                        ControleRensatix = new RENSATIX.Comptabilite.Client.ControleRensatixArchive(dr.GetInt32(0));

                        // Nullable text, count and date columns are guarded with IsDBNull; when a
                        // column is null its property is left at whatever the
                        // ControleRensatixArchive constructor set.
                        if (!dr.IsDBNull(1)) ControleRensatix.AdresseIPRDP = dr.GetString(1);
                        if (!dr.IsDBNull(2)) ControleRensatix.UsernameRDP = dr.GetString(2);
                        if (!dr.IsDBNull(3)) ControleRensatix.PasswordRDP = dr.GetString(3);

                        if (!dr.IsDBNull(4)) ControleRensatix.NomVPN = dr.GetString(4);
                        if (!dr.IsDBNull(5)) ControleRensatix.AdresseIPVPN = dr.GetString(5);
                        if (!dr.IsDBNull(6)) ControleRensatix.UsernameVPN = dr.GetString(6);
                        if (!dr.IsDBNull(7)) ControleRensatix.PasswordVPN = dr.GetString(7);

                        if (!dr.IsDBNull(8)) ControleRensatix.NumeroAnyDesk = dr.GetString(8);
                        if (!dr.IsDBNull(9)) ControleRensatix.PasswordAnyDesk = dr.GetString(9);
                        if (!dr.IsDBNull(10)) ControleRensatix.InstructionsConnexion = dr.GetString(10);

                        if (!dr.IsDBNull(11)) ControleRensatix.LicencesRensatix = dr.GetInt16(11);
                        if (!dr.IsDBNull(12)) ControleRensatix.LicencesMobile = dr.GetInt16(12);
                        // Columns 13 to 21 are read with no null check. The flags are stored as
                        // small integers and Convert.ToBoolean maps 0 to false and any other value
                        // to true.
                        ControleRensatix.NePaiePlus = Convert.ToBoolean(dr.GetInt16(13));
                        ControleRensatix.GestionRensatix = Convert.ToBoolean(dr.GetInt16(14));
                        ControleRensatix.CRM = Convert.ToBoolean(dr.GetInt16(15));
                        ControleRensatix.BoutiqueEnLigne = Convert.ToBoolean(dr.GetInt16(16));
                        ControleRensatix.Comptabilite = Convert.ToBoolean(dr.GetInt16(17));
                        ControleRensatix.ApplicationMobile = Convert.ToBoolean(dr.GetInt16(18));
                        // The enum casts accept any short value, including values the enum does
                        // not name, without error.
                        ControleRensatix.RegroupementClient = (RENSATIX.Comptabilite.Client.ControleRensatixArchive.Regroupement)dr.GetInt16(19);
                        ControleRensatix.EnvironnementClient = (RENSATIX.Comptabilite.Client.ControleRensatixArchive.Environnement)dr.GetInt16(20);
                        ControleRensatix.PlatformClient = (RENSATIX.Comptabilite.Client.ControleRensatixArchive.Platform)dr.GetInt16(21);

                        if (!dr.IsDBNull(22)) ControleRensatix.DemoInstalle = dr.GetDateTime(22);
                        if (!dr.IsDBNull(23)) ControleRensatix.CompagnieInstalle = dr.GetDateTime(23);
                        if (!dr.IsDBNull(24)) ControleRensatix.LancementOfficiel = dr.GetDateTime(24);

                        // Column 25 is another non-null flag read the same way as columns 13 to
                        // 18.
                        ControleRensatix.EnsembleProduit = Convert.ToBoolean(dr.GetInt16(25));

                        // Columns 26 to 29 are nullable integers read with GetInt32, unlike the
                        // GetInt16 licence counts above.
                        if (!dr.IsDBNull(26)) ControleRensatix.LicenceDatabaseCloud = dr.GetInt32(26);
                        if (!dr.IsDBNull(27)) ControleRensatix.HebergementComplet = dr.GetInt32(27);
                        if (!dr.IsDBNull(28)) ControleRensatix.HebergementWeb = dr.GetInt32(28);
                        if (!dr.IsDBNull(29)) ControleRensatix.Storage = dr.GetInt32(29);
                        ControleRensatix.CRMAbonnement = Convert.ToBoolean(dr.GetInt16(30));
                        // Columns 30 to 33 continue the pattern: a flag, a TypeDeClient enum cast,
                        // then two flags.
                        ControleRensatix.TypeClient = (RENSATIX.Comptabilite.Client.ControleRensatixArchive.TypeDeClient)dr.GetInt16(31);
                        ControleRensatix.CatalogueFournisseurDetaillant = Convert.ToBoolean(dr.GetInt16(32));
                        ControleRensatix.CatalogueFournisseurDistributeur = Convert.ToBoolean(dr.GetInt16(33));


                    }

                    dr.Dispose();
                    commande.Parameters.Clear();

                    return ControleRensatix;
                }

                /// <summary>
                /// Returns every attachment row for the client, in whatever order the database
                /// yields them.
                /// </summary>
                public List<RENSATIX.Comptabilite.Client.ControleRensatixArchive.PieceJointe> GetLstPiecesJointe(MySqlCommand commande, int idClient)
                {
                    commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    commande.CommandText = "select * from client_s_controle_rensatix_pj where idclient = @idClient;";
                    MySqlDataReader dr = commande.ExecuteReader();

                    List<RENSATIX.Comptabilite.Client.ControleRensatixArchive.PieceJointe> lst = new List<RENSATIX.Comptabilite.Client.ControleRensatixArchive.PieceJointe>();

                    while (dr.Read())
                    {

                        // Column 3 is read with GetValue and cast to byte[], so it must hold
                        // binary data; the other four columns are passed to the constructor by
                        // position.
                        lst.Add(new RENSATIX.Comptabilite.Client.ControleRensatixArchive.PieceJointe(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), (byte[])dr.GetValue(3), dr.GetString(4)));
                    }

                    dr.Dispose();
                    commande.Parameters.Clear();

                    return lst;
                }

                /// <summary>
                /// Returns the most recent payment for the client that is not cancelled, or null
                /// when there is none.
                /// </summary>
                public Transaction.Paiement GetDernierPaiement(MySqlCommand commande, int idClient)
                {
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idClient;
                    // A null annule and an annule of 0 both count as not cancelled; ordering by
                    // date descending with limit 1 keeps only the latest payment.
                    commande.CommandText = "select * from transactions_paiement as pmt where pmt.idclient = @id and (pmt.annule is null or pmt.annule = 0) order by pmt.date desc limit 1;";

                    MySqlDataReader dr = commande.ExecuteReader();

                    Transaction.Paiement p = null;

                    if (dr.Read())
                    {
                        // The constructor takes columns 0, 2, 3, 5, 6, 16 and 17; every other
                        // column is assigned to a property after construction.
                        int Id = dr.GetInt32(0);
                        int Seq = dr.GetInt32(2);
                        int IdModePmt = dr.GetInt32(3);
                        int IdDetail = dr.GetInt32(5);
                        bool? OrigI;
                        OrigI = null;
                        // Column 6 may be null, in which case OrigI stays null instead of becoming
                        // false.
                        if (!dr.IsDBNull(6))
                            OrigI = Convert.ToBoolean(dr.GetInt16(6));

                        // Columns 16 and 17 are small-integer flags converted with
                        // Convert.ToBoolean, so any nonzero value reads as true.
                        bool Frn = Convert.ToBoolean(dr.GetInt16(16));
                        bool BFC = Convert.ToBoolean(dr.GetInt16(17));

                        p = new Transaction.Paiement(Id, Seq, IdModePmt, IdDetail, OrigI, Frn, BFC);

                        p.Numero = dr.GetInt32(1);

                        p.IdModePaiement = dr.GetInt32(4);
                        p.Date = dr.GetDateTime(7);
                        p.Montant = dr.GetDecimal(8);
                        // Escompte, IdCheque, Description and ExchangeRate are optional and keep
                        // their defaults when the column is null.
                        if (!dr.IsDBNull(9)) p.Escompte = dr.GetDecimal(9);
                        if (!dr.IsDBNull(10)) p.IdCheque = dr.GetInt32(10);
                        p.IdUsager = dr.GetInt32(11);
                        // Column 12 is cast straight to Paiement.Type, so stored values map onto
                        // that enum's underlying numbers.
                        p.TypeDePaiement = (Transaction.Paiement.Type)dr.GetInt16(12);
                        p.IdPeriode = dr.GetInt32(13);
                        if (!dr.IsDBNull(14))
                            p.Description = dr.GetString(14);

                        if (!dr.IsDBNull(15))
                            p.ExchangeRate = dr.GetDecimal(15);
                    }

                    dr.Dispose();
                    commande.Parameters.Clear();

                    return p;
                }
            }

        }

        public partial class Reception
        {
            public Reception() { }

            /// <summary>
            /// Totals the received quantity per storage location across all receptions of one order
            /// line, giving one ReceptionLoc per idlocalisation.
            /// </summary>
            public List<ReceptionLoc> GetLstDtlReceptioncParIdLigneCommande(MySqlCommand commande, int idLigneComm)
            {
                commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneComm;
                // Sums are cast to decimal(12,4) so GetDecimal can read them. For example, two
                // receptions of 3 and 2 units at the same location give a single row with Quantite
                // 5.
                commande.CommandText = "select dtl.idreception_loc, dtl.idreception, dtl.idlocalisation, cast(sum(dtl.quantite) as decimal(12,4)), dtl.transfere from reception as r " +
                                       "join reception_loc as dtl on dtl.idreception = r.idreception where r.idLigne = @idLigneComm group by dtl.idlocalisation;";
                MySqlDataReader dr = commande.ExecuteReader();

                List<ReceptionLoc> lst = new List<ReceptionLoc>();

                while (dr.Read())
                {
                    ReceptionLoc dtl = new ReceptionLoc(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2));
                    dtl.Quantite = dr.GetDecimal(3);
                    // transfere is stored as a small integer; any nonzero value becomes true.
                    dtl.Transfere = Convert.ToBoolean(dr.GetInt16(4));
                    lst.Add(dtl);
                }

                dr.Dispose();
                commande.Parameters.Clear();

                return lst;
            }

            /// <summary>
            /// Same per-location totals as GetLstDtlReceptioncParIdLigneCommande, but reached from
            /// a transaction line: detail_commande rows whose sequence_bv equals idLigneTransac
            /// lead to their receptions.
            /// </summary>
            public List<ReceptionLoc> GetLstReceptionLocPourLivraisonParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                // When several order lines share the same sequence_bv, their receptions are pooled
                // before the per-location sum, so one location yields one row across all of them.
                commande.CommandText = "select dtl.idreception_loc, dtl.idreception, dtl.idlocalisation, cast(sum(dtl.quantite) as decimal(12,4)), dtl.transfere from detail_commande as c " +
                                       "join reception as r on r.idligne = c.idlignecommande " +
                                       "join reception_loc as dtl on dtl.idreception = r.idreception where c.sequence_bv = @idLigneTransac " +
                                       "group by dtl.idlocalisation;";

                MySqlDataReader dr = commande.ExecuteReader();

                List<ReceptionLoc> lst = new List<ReceptionLoc>();

                while (dr.Read())
                {
                    ReceptionLoc dtl = new ReceptionLoc(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2));
                    dtl.Quantite = dr.GetDecimal(3);
                    dtl.Transfere = Convert.ToBoolean(dr.GetInt16(4));
                    lst.Add(dtl);
                }

                dr.Dispose();
                commande.Parameters.Clear();

                return lst;
            }
        }

    }
}
