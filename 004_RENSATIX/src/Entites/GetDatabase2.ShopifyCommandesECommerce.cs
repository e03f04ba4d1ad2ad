// Membre de GetDatabase2.ShopifyAPI appelé par frmPaiementsShopify : les commandes e-commerce du regroupement, sur la commande (connexion ouverte) de l'appelant.
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class ShopifyAPI
        {
            /// <summary>
            /// Returns every row of the table with no filter. CommandText is overwritten, and the
            /// connection must already be open because ExecuteReader runs directly.
            /// </summary>
            public List<Comptabilite.Client.Regroupement.CommandeECommerce> GetLstCommandeECommerce(MySqlCommand commande)
            {
                // Columns are read by position, so the table's column order matters: 0 is the id,
                // 1 the merchant, 2 and 3 the flags, and 5 the delivery date. Column 4 is not
                // read.
                commande.CommandText = "select * from client_s_regroupement_commande_ecomm;";
                var lst = new List<Comptabilite.Client.Regroupement.CommandeECommerce>();
                using (MySqlDataReader reader = commande.ExecuteReader())
                    while (reader.Read())
                    {
                        var c = new Comptabilite.Client.Regroupement.CommandeECommerce();
                        c.ShopifyId = reader.GetInt64(0);
                        c.IdMarchand = reader.GetInt32(1);
                        // Flags are stored as small integers. Convert.ToBoolean gives true for any
                        // nonzero value, so 2 reads the same as 1.
                        c.MarchandNotifie = Convert.ToBoolean(reader.GetInt16(2));
                        c.BonVenteGenere = Convert.ToBoolean(reader.GetInt16(3));
                        // A NULL delivery date leaves DateLivraison at its default instead of
                        // making GetDateTime throw.
                        if (!reader.IsDBNull(5)) c.DateLivraison = reader.GetDateTime(5);
                        lst.Add(c);
                    }
                return lst;
            }
        }
    }
}
