/*
 * Reads a label template by name from the modele_etiquette table and checks whether the online
 * store has unfulfilled orders. The Etiquette lookup opens a connection, runs a parameterized
 * query and maps the first matching row to a ModeleEtiquette. ShopifyAPI lazily creates a Solvaria
 * instance. IsPendingOrder builds a synchronisation object from the online settings and queries
 * the main store and then, if configured, a second store. In grouping mode it counts only the
 * orders that belong to the grouping merchant.
 */
using MySqlConnector;
using RENSATIX.Etiquettes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Etiquette
        {
            /// <summary>
            /// Returns null when no row has this name, and only the first matching row is used.
            /// Because the query is select *, the column indexes 0 to 7 below depend on the table's
            /// column order.
            /// </summary>
            public ModeleEtiquette GetModeleEtiquetteParNom(string nommodele, string database = null, string address = null, int port = 0, string user = null, string pwd = null)
            {
                using (Connexion con = new Connexion(database, address, true, port, user, pwd))
                {
                    var cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@nom", MySqlConnector.MySqlDbType.String).Value = nommodele;
                    cmd.CommandText = "select * from modele_etiquette where nommodele = @nom;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    ModeleEtiquette etiquetteTmp = null;
                    if (reader.Read())
                    {
                        // Column 5 is read as a 16-bit integer and cast to the Dimension enum.
                        // Column 6 is taken as raw bytes.
                        etiquetteTmp = new ModeleEtiquette(
                            reader.GetInt32(0),
                            reader.GetString(1),
                            reader.GetDecimal(2),
                            reader.GetDecimal(3),
                            reader.GetString(4),
                            (ModeleEtiquette.Dimension)reader.GetInt16(5),
                            (byte[])reader.GetValue(6),
                            reader.GetBoolean(7));

                    }
                    // Parameters are cleared after the read so the command object no longer
                    // carries @nom.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return etiquetteTmp;
                }
            }

        }
        public partial class ShopifyAPI
        {
            /// <summary>
            /// Stays null until GetSolvaria is first read, which then keeps one instance for this
            /// ShopifyAPI.
            /// </summary>
            Solvaria solvaria;
            public ShopifyAPI()
            {
            }
            public Solvaria GetSolvaria
            {
                get
                {
                    if (solvaria == null) solvaria = new Solvaria();
                    return solvaria;
                }
            }

            /// <summary>
            /// Returns true as soon as either store yields at least one kept unfulfilled order. The
            /// HTTP calls block on .Result. The pooling flag only affects the connection string
            /// used to read the online settings.
            /// </summary>
            public bool IsPendingOrder(bool pooling = true)
            {
                var sync = new ShopifySync.Synchronisation(Util.GetConnectionString(null, pooling, null), null, null, null, Util.IdClientRensatix);
                var parametre = sync.GetParametreEnLigne();
                bool retour = false;
                using (var client = sync.BuildHttpClient(parametre, ShopifySync.Synchronisation.Boutique.principale))
                {
                    HttpResponseMessage response = client.GetAsync("orders.json?fulfillment_status=unfulfilled").Result;
                    ShopifySync.Synchronisation.Rootobject ro = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;

                    var listPoco = ro.orders.ToList();
                    // In grouping mode, the unfiltered list is replaced by the orders whose first
                    // shipping line code belongs to the grouping merchant. The first character of
                    // the code is dropped and the text before the first dash must equal
                    // IdMarchandRegroupement. For example, "X12-5" becomes "12-5", which gives 12.
                    if (Singleton.GetInstance.Parametre.EnLigne == Parametre.VentesEnLigne.parLeRegroupement)
                    {
                        var infoCompagnieRegroup = new Parametre.InfoCompagnie(null, null, true);
                        listPoco = new List<ShopifySync.Poco.Order>();
                        foreach (var item in ro.orders)
                        {
                            // Orders with no shipping line or with a code that is not numeric are
                            // skipped silently rather than failing the whole check.
                            try
                            {
                                var tableau = item.shipping_lines[0].code.Substring(1).Split('-');
                                if (Convert.ToInt32(tableau[0]) == infoCompagnieRegroup.IdMarchandRegroupement)
                                    listPoco.Add(item);
                            }
                            catch (Exception) { }
                        }
                    }
                    if (listPoco.Count > 0) retour = true;

                }
                // The second store is checked only when its URL is non-blank. It can only turn the
                // result to true, never back to false.
                if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2))
                {
                    using (var client = sync.BuildHttpClient(parametre, ShopifySync.Synchronisation.Boutique.seconde))
                    {
                        HttpResponseMessage response = client.GetAsync("orders.json?fulfillment_status=unfulfilled").Result;
                        ShopifySync.Synchronisation.Rootobject ro = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;

                        var listPoco = ro.orders.ToList();
                        if (Singleton.GetInstance.Parametre.EnLigne == Parametre.VentesEnLigne.parLeRegroupement)
                        {
                            var infoCompagnieRegroup = new Parametre.InfoCompagnie(null, null, true);
                            listPoco = new List<ShopifySync.Poco.Order>();
                            foreach (var item in ro.orders)
                            {
                                try
                                {
                                    var tableau = item.shipping_lines[0].code.Substring(1).Split('-');
                                    if (Convert.ToInt32(tableau[0]) == infoCompagnieRegroup.IdMarchandRegroupement)
                                        listPoco.Add(item);
                                }
                                catch (Exception) { }
                            }
                        }
                        if (listPoco.Count > 0) retour = true;
                    }
                }
                return retour;
            }
        }
    }

}
