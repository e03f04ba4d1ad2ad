/*
 * Reads client-related rows from MySQL and turns each into a Comptabilite.Client object: contacts,
 * shipping addresses, divisions, merchant groupings, e-commerce orders, payments, refunds,
 * branches, supplier catalogue settings and referral agreements. Every method receives a
 * MySqlCommand from the caller, which must already be tied to an open connection. Each one binds
 * its parameters where it has any, sets the SQL text, runs a data reader and maps columns by
 * ordinal position, so the column order behind each select * matters. Single-record methods read
 * only the first row and return null when nothing matches, while list methods return an empty list
 * instead. After reading, the reader is disposed so the connection can run its next command, and
 * most methods also clear the command's parameters so the same command can serve the next call.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Client
        {
            /// <summary>
            /// Get list Contacts Client par departement
            /// </summary>
            public List<Comptabilite.Client.Contact> GetLstContactsParClientEtDepartement(MySqlCommand commande, int idClient, Parametre.TypeContact departement)
            {
                // Other methods bind the same parameter names on the same command, which is why
                // the collection is cleared again before this method returns.
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                // The enum is sent as its underlying number. For example, a TypeContact whose
                // value is 2 binds @depart = 2 and matches rows whose type column holds 2.
                commande.Parameters.Add("@depart", MySqlDbType.Int16).Value = (int)departement;
                // Because of select *, the mapping below depends on the table's column order:
                // columns 0 and 1 are read as integers, 2 as a required string, 3 to 5 as optional
                // strings and 6 as the contact type.
                commande.CommandText = "select * from client_s_contact where idclient = @idClient and type = @depart;";

                // A MySQL connection allows only one open reader at a time, so this reader has to
                // be disposed before the command or its connection runs anything else.
                MySqlDataReader readers = commande.ExecuteReader();
                List<Comptabilite.Client.Contact> liste = new List<Comptabilite.Client.Contact>();

                while (readers.Read())
                {
                    // Name, mobile number and comment may be NULL. Each is tested first because
                    // GetString throws on a NULL value; when it is NULL, the local stays null and
                    // is passed to the constructor as null.
                    string nomcontact = null;
                    if(!readers.IsDBNull(3))
                        nomcontact = readers.GetString(3);

                    string cellulaire = null;
                    if (!readers.IsDBNull(4))
                        cellulaire = readers.GetString(4);

                    string commentaire = null;
                    if (!readers.IsDBNull(5))
                        commentaire = readers.GetString(5);

                    // Columns 0 to 2 and 6 are read without a NULL check, so a NULL in any of them
                    // makes the getter throw, and no list is returned. The small integer in column
                    // 6 is cast straight back to TypeContact.
                    Comptabilite.Client.Contact c = new Comptabilite.Client.Contact(readers.GetInt32(0), readers.GetInt32(1), readers.GetString(2), nomcontact, cellulaire, commentaire, (Parametre.TypeContact)readers.GetInt16(6));
                    liste.Add(c);
                }
                // The list is complete once Read returns false. Disposing the reader here, before
                // clearing the parameters, frees the connection for the caller's next command.
                readers.Dispose();
                commande.Parameters.Clear();
                return liste;
            }

            /// <summary>
            /// Get Adresse Expedition par defaut
            /// </summary>
            public Comptabilite.Client.AdresseExpedition GetAdresseExpeditionParDefaut(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                // The inner join drops any address whose idprovince has no row in province_s, so
                // that address is reported as absent (null). p.nom_an comes after exp.*, so it
                // sits at ordinal 8 only while client_s_adresse_expedition has exactly eight
                // columns.
                commande.CommandText = "select exp.*, p.nom_an from client_s_adresse_expedition as exp join province_s as p on p.idprovince = exp.idprovince where exp.idclient = @idClient and exp.defaut_dans_bondevente = 1;";

                MySqlDataReader readers = commande.ExecuteReader();
                Comptabilite.Client.AdresseExpedition a = null;

                // Only the first matching row is used. If several of the client's addresses carry
                // the default flag, which one comes back depends on the order MySQL returns them
                // in, since the query has no ORDER BY.
                if (readers.Read())
                {
                    a = new Comptabilite.Client.AdresseExpedition(readers.GetInt32(0), readers.GetInt32(1));
                    a.Adresse = readers.GetString(2);
                    a.Ville = readers.GetString(3);
                    a.CodePostal = readers.GetString(4);
                    a.IdPays = readers.GetInt32(5);
                    a.IdProvince = readers.GetInt32(6);
                    // The flag is stored as a small integer. Convert.ToBoolean turns 0 into false
                    // and any other value, such as 1 or 2, into true.
                    a.DefautDansBV = Convert.ToBoolean(readers.GetInt16(7));
                    a.Province = readers.GetString(8);
                }
                readers.Dispose();
                commande.Parameters.Clear();
                return a;
            }

            /// <summary>
            /// Get Adresse expedition par Id
            /// </summary>
            /// <param name="idAdresse">Id adresse</param>
            public Comptabilite.Client.AdresseExpedition GetAdresseExpeditionParId(MySqlCommand commande, int idAdresse)
            {
                commande.Parameters.Add("@idAdr", MySqlDbType.Int32).Value = idAdresse;
                // Uses the same join and column layout as the default-address query but filters on
                // the address's own id. The default flag is not part of the filter, so the address
                // is returned whether or not it is the default.
                commande.CommandText = "select exp.*, p.nom_an from client_s_adresse_expedition as exp join province_s as p on p.idprovince = exp.idprovince where exp.idadresse = @idAdr;";

                MySqlDataReader readers = commande.ExecuteReader();
                Comptabilite.Client.AdresseExpedition a = null;

                // Returns null both when the id does not exist and when the address's province is
                // missing from province_s.
                if (readers.Read())
                {
                    a = new Comptabilite.Client.AdresseExpedition(readers.GetInt32(0), readers.GetInt32(1));
                    a.Adresse = readers.GetString(2);
                    a.Ville = readers.GetString(3);
                    a.CodePostal = readers.GetString(4);
                    a.IdPays = readers.GetInt32(5);
                    a.IdProvince = readers.GetInt32(6);
                    a.DefautDansBV = Convert.ToBoolean(readers.GetInt16(7));
                    a.Province = readers.GetString(8);
                }
                readers.Dispose();
                commande.Parameters.Clear();
                return a;
            }

            /// <summary>
            /// Get liste des divisions par client
            /// </summary>

            public List<Comptabilite.Client.Division> GetLstDivisionsParClient(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                // Here the columns are listed explicitly, so the ordinals below stay stable when
                // the tables gain columns. iddivision is joined to typeentite.id to fetch the two
                // description columns; a division with no matching typeentite row is left out of
                // the list.
                commande.CommandText = "select d.idclient, d.iddivision, ty.descriptionfr, ty.descriptionan from client_s_division as d join typeentite as ty on ty.id = d.iddivision where d.idclient = @idClient;";

                MySqlDataReader readers = commande.ExecuteReader();
                List<Comptabilite.Client.Division> lst = new List<Comptabilite.Client.Division>();

                while (readers.Read())
                {
                    // The constructor takes the client id and then the division id, matching the
                    // order of the select list.
                    Comptabilite.Client.Division d = new Comptabilite.Client.Division(readers.GetInt32(0), readers.GetInt32(1));
                    d.DescriptionFr = readers.GetString(2);
                    d.DescriptionAn = readers.GetString(3);

                    lst.Add(d);
                }
                readers.Dispose();
                commande.Parameters.Clear();
                return lst;
            }

            /// <summary>
            /// Get marchand regroupement par Id Client
            /// </summary>
            /// <param name="idclient"> id du client</param>
            public Comptabilite.Client.Regroupement GetMarchandRegroupementParIdClient(MySqlCommand commande, int idclient)
            {
                commande.Parameters.Add("@id", MySqlDbType.String).Value = idclient;
                // Only the first returned row is read, so a client is treated as having at most
                // one grouping record.
                commande.CommandText = "select * from client_s_regroupement where idclient = @id;";

                MySqlDataReader readers = commande.ExecuteReader();
                Comptabilite.Client.Regroupement c = null;

                if (readers.Read())
                {
                    // Column 0 is a required integer, and column 1 is a small integer cast to
                    // TypeDetaillant. Column 2 is a required string. Columns 3 and 4 are optional
                    // and leave UrlHandle and NomSurShopify unset when NULL.
                    c = new Comptabilite.Client.Regroupement(readers.GetInt32(0), (Comptabilite.Client.Regroupement.TypeDetaillant)readers.GetInt16(1), readers.GetString(2));
                    if (!readers.IsDBNull(3))
                        c.UrlHandle = readers.GetString(3);
                    if (!readers.IsDBNull(4))
                        c.NomSurShopify = readers.GetString(4);
                }
                readers.Dispose();
                commande.Parameters.Clear();
                return c;
            }

            /// <summary>
            /// Get Commande e-comm
            /// </summary>
            public Comptabilite.Client.Regroupement.CommandeECommerce GetCommandeECommerce(MySqlCommand commande, long shopifyid)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int64).Value = shopifyid;
                // The key is the Shopify order id, a 64-bit value, so it is bound as Int64 and
                // read back from column 0 with GetInt64.
                commande.CommandText = "select * from client_s_regroupement_commande_ecomm where shopify_order_id = @id;";

                MySqlDataReader readers = commande.ExecuteReader();

                Comptabilite.Client.Regroupement.CommandeECommerce c = null;
                if (readers.Read())
                {
                    c = new Comptabilite.Client.Regroupement.CommandeECommerce();
                    // Column 4 is not read by this mapping; only columns 0 to 3 and 5 reach the
                    // object.
                    c.ShopifyId = readers.GetInt64(0);
                    c.IdMarchand = readers.GetInt32(1);
                    // Both flags are small integers converted to bool, so 0 gives false and any
                    // other value gives true.
                    c.MarchandNotifie = Convert.ToBoolean(readers.GetInt16(2));
                    c.BonVenteGenere = Convert.ToBoolean(readers.GetInt16(3));
                    // A NULL delivery date is skipped, so DateLivraison keeps whatever value the
                    // new object starts with.
                    if (!readers.IsDBNull(5))
                        c.DateLivraison = readers.GetDateTime(5);
                }
                readers.Dispose();
                commande.Parameters.Clear();
                return c;
            }

            /// <summary>
            /// Get marchand fournisseur par Id marchand
            /// </summary>
            public Comptabilite.Client.Regroupement.Fournisseur GetMarchandFournisseurParIdMarchand(MySqlCommand commande, int idMarchand)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idMarchand;
                // The merchant id is compared with the idclient column. Only the first supplier
                // row for that client is returned, or null when there is none.
                commande.CommandText = "select * from client_s_regroupement_fournisseur where idclient = @id;";

                MySqlDataReader readers = commande.ExecuteReader();
                Comptabilite.Client.Regroupement.Fournisseur f = null;

                if (readers.Read())
                    f = new Comptabilite.Client.Regroupement.Fournisseur(readers.GetInt32(0), readers.GetInt32(1));
                readers.Dispose();
                commande.Parameters.Clear();
                return f;
            }

            /// <summary>
            /// Get marchand regroupement succursale par Id marchand
            /// </summary>
            /// <param name="idMarchand">id du marchand, provient du client_s_regroupement.idclient</param>
            public Comptabilite.Client.Regroupement.Succursale GetRegroupementSuccursaleParMarchand(MySqlCommand commande, int idMarchand)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idMarchand;
                // Columns 0 to 13 are mapped by position. A NULL in any column other than 11 and
                // 12 makes its getter throw, and only the first branch of the merchant is
                // returned.
                commande.CommandText = "select * from client_s_regroupement_succursale where idclient = @id;";

                MySqlDataReader readers = commande.ExecuteReader();
                Comptabilite.Client.Regroupement.Succursale s = null;

                if (readers.Read())
                {
                    s = new Comptabilite.Client.Regroupement.Succursale(readers.GetInt32(0), readers.GetInt32(1));
                    s.Nom = readers.GetString(2);
                    s.Adresse = readers.GetString(3);
                    s.Ville = readers.GetString(4);
                    s.Pays = readers.GetString(5);
                    s.Province = readers.GetString(6);
                    s.CodePostal = readers.GetString(7);
                    s.Telephone = readers.GetString(8);
                    // The pickup and delivery switches are small integers, so 0 gives false and
                    // any other value gives true.
                    s.DesactiverCueillette = Convert.ToBoolean(readers.GetInt16(9));
                    s.DesactiverLivraison = Convert.ToBoolean(readers.GetInt16(10));
                    // Latitude and longitude are the only optional columns. When they are NULL,
                    // the coordinates stay unset.
                    if (!readers.IsDBNull(11))
                        s.Latitude = readers.GetDecimal(11);
                    if (!readers.IsDBNull(12))
                        s.Longitude = readers.GetDecimal(12);
                    // Version is copied from column 13 as an integer; nothing here compares it or
                    // changes it.
                    s.Version = readers.GetInt32(13);
                }
                readers.Dispose();
                commande.Parameters.Clear();
                return s;
            }

            /// <summary>
            /// Get remboursement marchand
            /// </summary>
            public Comptabilite.Client.Regroupement.CommandeECommerce.RemboursementMarchand GetRemboursementMarchandParIdPaiementShopify(MySqlCommand commande, string shopifyPaymentId)
            {
                // The Shopify payment id is a string key, so it is bound as a string, unlike the
                // 64-bit order id used by the order lookups.
                commande.Parameters.Add("@id", MySqlDbType.String).Value = shopifyPaymentId;
                commande.CommandText = "select * from client_s_regroupement_commande_ecomm_remboursement_marchand where shopify_payment_id = @id;";

                MySqlDataReader readers = commande.ExecuteReader();
                Comptabilite.Client.Regroupement.CommandeECommerce.RemboursementMarchand r = null;

                if (readers.Read())
                {
                    // Column 0 (a string) and column 1 (a 64-bit integer) are required constructor
                    // arguments. The supplier invoice and supplier payment ids in columns 2 and 3
                    // may be NULL, and then they stay unset.
                    r = new Comptabilite.Client.Regroupement.CommandeECommerce.RemboursementMarchand(readers.GetString(0), readers.GetInt64(1));
                    if (!readers.IsDBNull(2))
                        r.IdFactureFournisseur = readers.GetInt32(2);
                    if (!readers.IsDBNull(3))
                        r.IdPaiementFournisseur = readers.GetInt32(3);
                }
                readers.Dispose();
                commande.Parameters.Clear();
                return r;
            }

            /// <summary>
            /// Get list regroupement remboursement marchand
            /// </summary>
            public List<Comptabilite.Client.Regroupement.CommandeECommerce.RemboursementMarchand> GetLstRegroupementRemboursementMarchand(MySqlCommand commande)
            {
                // Reads the whole table with no filter, so the list holds every stored refund and
                // is empty when the table is.
                commande.CommandText = "select * from client_s_regroupement_commande_ecomm_remboursement_marchand;";

                MySqlDataReader readers = commande.ExecuteReader();
                List<Comptabilite.Client.Regroupement.CommandeECommerce.RemboursementMarchand> liste = new List<Comptabilite.Client.Regroupement.CommandeECommerce.RemboursementMarchand>();

                while (readers.Read())
                {
                    // Each row is mapped exactly as in the single lookup by payment id above.
                    Comptabilite.Client.Regroupement.CommandeECommerce.RemboursementMarchand r = new Comptabilite.Client.Regroupement.CommandeECommerce.RemboursementMarchand(readers.GetString(0), readers.GetInt64(1));
                    if (!readers.IsDBNull(2))
                        r.IdFactureFournisseur = readers.GetInt32(2);
                    if (!readers.IsDBNull(3))
                        r.IdPaiementFournisseur = readers.GetInt32(3);
                    liste.Add(r);
                }
                // No parameters were added, but clearing still removes any that an earlier caller
                // left on the command.
                readers.Dispose();
                commande.Parameters.Clear();
                return liste;
            }

            /// <summary>
            /// Get list regroupement paiement en magasin
            /// </summary>
            public List<Comptabilite.Client.Regroupement.CommandeECommerce.PaiementEnMagasin> GetLstRegroupementPaiementEnMagasin(MySqlCommand commande)
            {
                // Only rows with paiement_en_magasin = 1 are returned; the per-order variant below
                // has no such filter.
                commande.CommandText = "select * from client_s_regroupement_commande_ecomm_paiement where paiement_en_magasin = 1;";

                MySqlDataReader readers = commande.ExecuteReader();
                List<Comptabilite.Client.Regroupement.CommandeECommerce.PaiementEnMagasin> liste = new List<Comptabilite.Client.Regroupement.CommandeECommerce.PaiementEnMagasin>();

                while (readers.Read())
                {
                    // Column 0 is the required integer id. Payment id, date, amount and mode in
                    // columns 1 to 4 are optional and skipped when NULL. Column 5 (the flag, 0 or
                    // any other value) and column 6 (the order id) are read without a NULL check.
                    Comptabilite.Client.Regroupement.CommandeECommerce.PaiementEnMagasin p = new Comptabilite.Client.Regroupement.CommandeECommerce.PaiementEnMagasin(readers.GetInt32(0));
                    if (!readers.IsDBNull(1))
                        p.ShopifyPaymentId = readers.GetString(1);
                    if (!readers.IsDBNull(2))
                        p.Date = readers.GetDateTime(2);
                    if (!readers.IsDBNull(3))
                        p.Montant = readers.GetDecimal(3);
                    if (!readers.IsDBNull(4))
                        p.ModePaiement = readers.GetString(4);
                    p.PmtEnMagasin = Convert.ToBoolean(readers.GetInt16(5));
                    p.ShopifyOrderId = readers.GetInt64(6);
                    liste.Add(p);
                }
                readers.Dispose();
                return liste;
            }

            public List<Comptabilite.Client.Regroupement.CommandeECommerce.PaiementEnMagasin> GetLstRegroupementPaiementEnMagasinParCommande(MySqlCommand commande, long shopifyOrderId)
            {
                // This overload takes a System.Data DbType rather than a MySqlDbType, which is
                // what the System.Data import is used for. Int64 matches the 64-bit Shopify order
                // id.
                commande.Parameters.Add("@id", DbType.Int64).Value = shopifyOrderId;
                // Returns every payment row of the order, whether paid in store or not. Each row
                // is mapped exactly like the in-store list above.
                commande.CommandText = "select * from client_s_regroupement_commande_ecomm_paiement where shopify_order_id = @id;";

                MySqlDataReader readers = commande.ExecuteReader();
                List<Comptabilite.Client.Regroupement.CommandeECommerce.PaiementEnMagasin> liste = new List<Comptabilite.Client.Regroupement.CommandeECommerce.PaiementEnMagasin>();

                while (readers.Read())
                {
                    Comptabilite.Client.Regroupement.CommandeECommerce.PaiementEnMagasin p = new Comptabilite.Client.Regroupement.CommandeECommerce.PaiementEnMagasin(readers.GetInt32(0));
                    if (!readers.IsDBNull(1))
                        p.ShopifyPaymentId = readers.GetString(1);
                    if (!readers.IsDBNull(2))
                        p.Date = readers.GetDateTime(2);
                    if (!readers.IsDBNull(3))
                        p.Montant = readers.GetDecimal(3);
                    if (!readers.IsDBNull(4))
                        p.ModePaiement = readers.GetString(4);
                    p.PmtEnMagasin = Convert.ToBoolean(readers.GetInt16(5));
                    p.ShopifyOrderId = readers.GetInt64(6);
                    liste.Add(p);
                }
                readers.Dispose();
                commande.Parameters.Clear();
                return liste;
            }

            /// <summary>
            /// Get list regroupement succursale Join ClientSRegoupement
            /// </summary>
            public List<Comptabilite.Client.Regroupement.Succursale> GetLstRegroupementSuccursaleJoinClientSRegroupement(MySqlCommand commande)
            {
                // The inner join keeps only branches whose idclient has a row in
                // client_s_regroupement. The added nom_sur_shopify is read at ordinal 16, which
                // relies on client_s_regroupement_succursale having 16 columns; ordinals 14 and 15
                // are not read.
                commande.CommandText = "select s.*, r.nom_sur_shopify from client_s_regroupement_succursale as s join client_s_regroupement as r on r.idclient = s.idclient;";

                MySqlDataReader readers = commande.ExecuteReader();
                List<Comptabilite.Client.Regroupement.Succursale> liste = new List<Comptabilite.Client.Regroupement.Succursale>();

                while (readers.Read())
                {
                    // Columns 0 to 13 follow the same layout as the single branch lookup by
                    // merchant.
                    Comptabilite.Client.Regroupement.Succursale s = new Comptabilite.Client.Regroupement.Succursale(readers.GetInt32(0), readers.GetInt32(1));
                    s.Nom = readers.GetString(2);
                    s.Adresse = readers.GetString(3);
                    s.Ville = readers.GetString(4);
                    s.Pays = readers.GetString(5);
                    s.Province = readers.GetString(6);
                    s.CodePostal = readers.GetString(7);
                    s.Telephone = readers.GetString(8);
                    s.DesactiverCueillette = Convert.ToBoolean(readers.GetInt16(9));
                    s.DesactiverLivraison = Convert.ToBoolean(readers.GetInt16(10));
                    if (!readers.IsDBNull(11))
                        s.Latitude = readers.GetDecimal(11);
                    if (!readers.IsDBNull(12))
                        s.Longitude = readers.GetDecimal(12);
                    s.Version = readers.GetInt32(13);
                    // NomSurShopify is left unset when the merchant has no Shopify name in
                    // client_s_regroupement.
                    if (!readers.IsDBNull(16))
                        s.NomSurShopify = readers.GetString(16);
                    liste.Add(s);
                }
                readers.Dispose();
                commande.Parameters.Clear();
                return liste;
            }

            /// <summary>
            /// Get list regroupement succursale
            /// </summary>
            public List<Comptabilite.Client.Regroupement.Succursale> GetLstRegroupementSuccursale(MySqlCommand commande)
            {
                // Uses the same column mapping as the joined list but without the Shopify name.
                // Every branch is returned, whether or not its merchant has a grouping row.
                commande.CommandText = "select * from client_s_regroupement_succursale;";

                MySqlDataReader readers = commande.ExecuteReader();
                List<Comptabilite.Client.Regroupement.Succursale> liste = new List<Comptabilite.Client.Regroupement.Succursale>();

                while (readers.Read())
                {
                    Comptabilite.Client.Regroupement.Succursale s = new Comptabilite.Client.Regroupement.Succursale(readers.GetInt32(0), readers.GetInt32(1));
                    s.Nom = readers.GetString(2);
                    s.Adresse = readers.GetString(3);
                    s.Ville = readers.GetString(4);
                    s.Pays = readers.GetString(5);
                    s.Province = readers.GetString(6);
                    s.CodePostal = readers.GetString(7);
                    s.Telephone = readers.GetString(8);
                    s.DesactiverCueillette = Convert.ToBoolean(readers.GetInt16(9));
                    s.DesactiverLivraison = Convert.ToBoolean(readers.GetInt16(10));
                    if (!readers.IsDBNull(11))
                        s.Latitude = readers.GetDecimal(11);
                    if (!readers.IsDBNull(12))
                        s.Longitude = readers.GetDecimal(12);
                    s.Version = readers.GetInt32(13);
                    liste.Add(s);
                }
                readers.Dispose();
                commande.Parameters.Clear();
                return liste;
            }

            /// <summary>
            /// Get list regroupement fournisseur
            /// </summary>
            public List<Comptabilite.Client.Regroupement.Fournisseur> GetLstRegroupementFournisseur(MySqlCommand commande)
            {
                // Returns every supplier link in the table, each built from its first two integer
                // columns, or an empty list when the table is empty.
                commande.CommandText = "select * from client_s_regroupement_fournisseur;";

                MySqlDataReader readers = commande.ExecuteReader();
                List<Comptabilite.Client.Regroupement.Fournisseur> liste = new List<Comptabilite.Client.Regroupement.Fournisseur>();

                while (readers.Read())
                    liste.Add(new Comptabilite.Client.Regroupement.Fournisseur(readers.GetInt32(0), readers.GetInt32(1)));

                readers.Dispose();

                return liste;
            }

            /// <summary>
            /// Get Configuration du catalogue fournisseur
            /// </summary>
            public Comptabilite.Client.CatalogueFournisseur GetConfigurationCatalogueFournisseurParCle(MySqlCommand commande, string cleactivation)
            {
                // Only the first row carrying this activation key is used, and null means no
                // catalogue has that key.
                commande.Parameters.Add("@cleactivation", MySqlDbType.String).Value = cleactivation;
                commande.CommandText = "select * from client_s_catalogue_fournisseur where cle_activation = @cleactivation;";

                MySqlDataReader readers = commande.ExecuteReader();
                Comptabilite.Client.CatalogueFournisseur c = null;

                if (readers.Read())
                {
                    // Column 2 is read directly with GetBoolean rather than through
                    // Convert.ToBoolean, and columns 0 and 1 are required.
                    c = new Comptabilite.Client.CatalogueFournisseur(readers.GetInt32(0), readers.GetString(1), readers.GetBoolean(2));
                }
                readers.Dispose();
                commande.Parameters.Clear();
                return c;
            }

            /// <summary>
            /// Get list categorie indisponible par id client
            /// </summary>
            public List<Comptabilite.Client.CatalogueFournisseur.CategorieIndisponible> GetLstCategorieIndisponibleParClient(MySqlCommand commande, int idclient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idclient;
                // Returns every unavailable-category row of the client, or an empty list when
                // there are none. Each entry is built from the first two integer columns.
                commande.CommandText = "select * from client_s_catalogue_fournisseur_categorie_indisponible where idclient = @idClient;";

                MySqlDataReader readers = commande.ExecuteReader();
                List<Comptabilite.Client.CatalogueFournisseur.CategorieIndisponible> liste = new List<Comptabilite.Client.CatalogueFournisseur.CategorieIndisponible>();

                while (readers.Read())
                    liste.Add(new Comptabilite.Client.CatalogueFournisseur.CategorieIndisponible(readers.GetInt32(0), readers.GetInt32(1)));
                readers.Dispose();
                commande.Parameters.Clear();
                return liste;
            }

            /// <summary>
            /// Get Ententen de referencement par id client
            /// </summary>
            public Comptabilite.Client.EntenteReferencement GetEntenteReferencement(MySqlCommand commande, int idclient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idclient;
                // Only the first agreement row of the client is read, and null is returned when
                // the client has none.
                commande.CommandText = "select * from client_s_entente_referencement where idclient = @idClient;";

                MySqlDataReader readers = commande.ExecuteReader();
                Comptabilite.Client.EntenteReferencement e = null;

                if (readers.Read())
                {
                    // The end date is passed as null because GetDateTime throws on NULL. It is
                    // filled in below only when column 2 holds a value; otherwise DateFin keeps
                    // what the constructor made of the null argument. Columns 1, 3, 4 and 5 are
                    // required.
                    e = new Comptabilite.Client.EntenteReferencement(readers.GetInt32(0), readers.GetDateTime(1), null, readers.GetBoolean(3), readers.GetDecimal(4), readers.GetDecimal(5));
                    if (!readers.IsDBNull(2))
                        e.DateFin = readers.GetDateTime(2);
                }
                readers.Dispose();
                commande.Parameters.Clear();
                return e;
            }
        }
    }
}
