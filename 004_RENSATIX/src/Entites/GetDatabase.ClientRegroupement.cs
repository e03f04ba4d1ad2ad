/*
 * Reads and updates the MySQL tables behind client groupings, their branches, delivery zones,
 * online orders and supplier sync exclusions, as part of the nested GetDatabase.Client class.
 * Every method follows the same pattern: it opens its own Connexion in a using block, takes its
 * MySqlCommande, binds parameters, opens the connection, runs one statement and closes the
 * connection again. Methods share no state with each other, so they can be called in any order.
 * Rows are mapped by column position, so most readers depend on the exact column order of tables
 * read with select *. Single-row lookups return null when nothing matches, and list readers return
 * an empty list.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Client
        {
            /// <summary>
            /// Marks as done the open system notes tied to one transaction. The join keeps only
            /// notes whose activity carries this transaction id and is of the transaction activity
            /// type. The where clause then keeps notes still at statut 0 whose system value is not
            /// the user marker, so notes written by users are left alone. Matching notes get statut
            /// 1 and statut_note set to the complete code. A second call finds no statut 0 rows and
            /// changes nothing. The affected row count is discarded.
            /// </summary>
            public void CompleterNotesSystemeSurTransactionAnnule(int idtransaction, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int16).Value = idtransaction;
                    // The enum members are cast to int, so the SQL compares their numeric codes.
                    // Renumbering these enums changes which rows the update touches.
                    cmd.Parameters.Add("@noteUsager", MySqlConnector.MySqlDbType.Int16).Value = (int)RENSATIX.Comptabilite.Client.Note.NoteSysteme.usager;
                    cmd.Parameters.Add("@statutComplete", MySqlConnector.MySqlDbType.Int16).Value = (int)RENSATIX.Comptabilite.Client.Activite.Status.complete;
                    cmd.Parameters.Add("@typeAct", MySqlConnector.MySqlDbType.Int16).Value = (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction;

                    cmd.CommandText = "update client_s_note as n join client_s_activite as a on n.idactivite = a.idactivite and a.idtransaction = @idTransac and a.type_activite = @typeAct set n.statut = 1, n.statut_note = @statutComplete where n.statut = 0 and n.system != @noteUsager;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();

                    cmd.Connection.Close();
                    // Clearing the parameters leaves the command with no bindings once the call
                    // ends.
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns the grouping row of one client, or null when the client has none. Only the
            /// first row the reader yields is used.
            /// </summary>
            public RENSATIX.Comptabilite.Client.Regroupement GetMarchandRegroupementParIdClient(int idclient, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.String).Value = idclient;

                    cmd.CommandText = "select * from client_s_regroupement where idclient = @id;";
                    cmd.Connection.Open();

                    var rowReader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.Client.Regroupement marchandRegroupement = null;

                    if (rowReader.Read())
                    {
                        // Columns 0 to 2 are read without null checks, so they must be non-null.
                        // The smallint in column 1 is cast directly to TypeDetaillant, and C#
                        // accepts the cast even when the number matches no defined member.
                        marchandRegroupement = new RENSATIX.Comptabilite.Client.Regroupement(rowReader.GetInt32(0), (RENSATIX.Comptabilite.Client.Regroupement.TypeDetaillant)rowReader.GetInt16(1), rowReader.GetString(2));
                        // Columns 3 and 4 are optional, and a null leaves the property at whatever
                        // the constructor gave it.
                        if (!rowReader.IsDBNull(3)) marchandRegroupement.UrlHandle = rowReader.GetString(3);
                        if (!rowReader.IsDBNull(4)) marchandRegroupement.NomSurShopify = rowReader.GetString(4);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return marchandRegroupement;
                }
            }

            /// <summary>
            /// Looks up one branch by the pair of branch id and client id, and returns null when
            /// the pair has no row. It uses the Connexion(true) constructor rather than the
            /// database and address overload.
            /// </summary>
            public RENSATIX.Comptabilite.Client.Regroupement.Succursale GetRegroupementSuccursale(int idSucc, int idClient)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;

                    cmd.CommandText = "select * from client_s_regroupement_succursale where idsuccursale = @idSucc and idclient = @idClient;";
                    cmd.Connection.Open();
                    var rowReader = cmd.ExecuteReader();

                    RENSATIX.Comptabilite.Client.Regroupement.Succursale regroup = null;

                    if (rowReader.Read())
                    {
                        regroup = new RENSATIX.Comptabilite.Client.Regroupement.Succursale(rowReader.GetInt32(0), rowReader.GetInt32(1));
                        // Columns 2 to 8 are read with GetString and no null check, so a NULL in
                        // any of them makes the read throw instead of returning a partial branch.
                        regroup.Nom = rowReader.GetString(2);
                        regroup.Adresse = rowReader.GetString(3);
                        regroup.Ville = rowReader.GetString(4);
                        regroup.Pays = rowReader.GetString(5);
                        regroup.Province = rowReader.GetString(6);
                        regroup.CodePostal = rowReader.GetString(7);
                        regroup.Telephone = rowReader.GetString(8);
                        // The two flags are stored as smallint. Convert.ToBoolean turns 0 into
                        // false and any other value into true, so 1 and 2 both give true.
                        regroup.DesactiverCueillette = Convert.ToBoolean(rowReader.GetInt16(9));
                        regroup.DesactiverLivraison = Convert.ToBoolean(rowReader.GetInt16(10));
                        // Latitude and longitude may be NULL in the table, in which case the
                        // properties keep their defaults.
                        if (!rowReader.IsDBNull(11)) regroup.Latitude = rowReader.GetDecimal(11);
                        if (!rowReader.IsDBNull(12)) regroup.Longitude = rowReader.GetDecimal(12);
                        regroup.Version = rowReader.GetInt32(13);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return regroup;
                }
            }
            /// <summary>
            /// Loads every branch of every client, with no filter. The mapping of columns 0 to 13
            /// is the same as in GetRegroupementSuccursale and
            /// GetLstRegroupementSuccursaleJoinClientSRegroupement, so a change to the table's
            /// column order must be applied to all three. An empty table gives an empty list.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.Regroupement.Succursale> GetLstRegroupementSuccursale(string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    var cmd = cnn.MySqlCommande;

                    cmd.CommandText = "select * from client_s_regroupement_succursale;";
                    cmd.Connection.Open();
                    var rowReader = cmd.ExecuteReader();

                    List<RENSATIX.Comptabilite.Client.Regroupement.Succursale> lstRegroupement = new();

                    while (rowReader.Read())
                    {
                        RENSATIX.Comptabilite.Client.Regroupement.Succursale regroup = new(rowReader.GetInt32(0), rowReader.GetInt32(1));
                        regroup.Nom = rowReader.GetString(2);
                        regroup.Adresse = rowReader.GetString(3);
                        regroup.Ville = rowReader.GetString(4);
                        regroup.Pays = rowReader.GetString(5);
                        regroup.Province = rowReader.GetString(6);
                        regroup.CodePostal = rowReader.GetString(7);
                        regroup.Telephone = rowReader.GetString(8);
                        regroup.DesactiverCueillette = Convert.ToBoolean(rowReader.GetInt16(9));
                        regroup.DesactiverLivraison = Convert.ToBoolean(rowReader.GetInt16(10));
                        if (!rowReader.IsDBNull(11)) regroup.Latitude = rowReader.GetDecimal(11);
                        if (!rowReader.IsDBNull(12)) regroup.Longitude = rowReader.GetDecimal(12);
                        regroup.Version = rowReader.GetInt32(13);

                        lstRegroupement.Add(regroup);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstRegroupement;
                }
            }
            /// <summary>
            /// Same branch mapping as GetLstRegroupementSuccursale, with the grouping's name added
            /// from client_s_regroupement. Because this is an inner join on idclient, a branch
            /// whose client has no grouping row is left out. A client with several grouping rows
            /// would yield one entry per row.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.Regroupement.Succursale> GetLstRegroupementSuccursaleJoinClientSRegroupement()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;

                    // The s.* columns come first and nom_sur_shopify is appended after them, which
                    // is why the columns from 0 to 13 line up with the other branch readers.
                    cmd.CommandText = "select s.*, r.nom_sur_shopify from client_s_regroupement_succursale as s join client_s_regroupement as r on r.idclient = s.idclient;";
                    cmd.Connection.Open();
                    var rowReader = cmd.ExecuteReader();

                    List<RENSATIX.Comptabilite.Client.Regroupement.Succursale> lstRegroupement = new();

                    while (rowReader.Read())
                    {
                        RENSATIX.Comptabilite.Client.Regroupement.Succursale regroup = new(rowReader.GetInt32(0), rowReader.GetInt32(1));
                        regroup.Nom = rowReader.GetString(2);
                        regroup.Adresse = rowReader.GetString(3);
                        regroup.Ville = rowReader.GetString(4);
                        regroup.Pays = rowReader.GetString(5);
                        regroup.Province = rowReader.GetString(6);
                        regroup.CodePostal = rowReader.GetString(7);
                        regroup.Telephone = rowReader.GetString(8);
                        regroup.DesactiverCueillette = Convert.ToBoolean(rowReader.GetInt16(9));
                        regroup.DesactiverLivraison = Convert.ToBoolean(rowReader.GetInt16(10));
                        if (!rowReader.IsDBNull(11)) regroup.Latitude = rowReader.GetDecimal(11);
                        if (!rowReader.IsDBNull(12)) regroup.Longitude = rowReader.GetDecimal(12);
                        regroup.Version = rowReader.GetInt32(13);
                        // Index 16 counts past the 14 succursale columns (0 to 13) selected by
                        // s.*, so it depends on the exact column count of
                        // client_s_regroupement_succursale; adding a column to that table shifts
                        // nom_sur_shopify and breaks this read. A null nom_sur_shopify leaves it unset.
                        if (!rowReader.IsDBNull(16)) regroup.NomSurShopify = rowReader.GetString(16);


                        lstRegroupement.Add(regroup);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstRegroupement;
                }
            }

            /// <summary>
            /// Builds one Fournisseur per row from the first two integer columns only, and ignores
            /// any other columns. The query takes no parameters.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.Regroupement.Fournisseur> GetLstRegroupementFournisseur()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;

                    cmd.CommandText = "select * from client_s_regroupement_fournisseur;";
                    cmd.Connection.Open();
                    var rowReader = cmd.ExecuteReader();

                    List<RENSATIX.Comptabilite.Client.Regroupement.Fournisseur> lstRegroupement = new();

                    while (rowReader.Read())
                    {
                        RENSATIX.Comptabilite.Client.Regroupement.Fournisseur regroup = new(rowReader.GetInt32(0), rowReader.GetInt32(1));

                        lstRegroupement.Add(regroup);
                    }

                    cmd.Connection.Close();

                    return lstRegroupement;
                }
            }
            /// <summary>
            /// Lists the delivery zones of one branch of one client. The list is empty when the
            /// branch has no zones.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.Regroupement.Succursale.ZoneLivraison> GetLstZoneLivraison(int idSucc, int idClient)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;

                    cmd.CommandText = "select * from client_s_regroupement_zone_livraison where idsuccursale = @idSucc and idclient = @idClient;";
                    cmd.Connection.Open();
                    var rowReader = cmd.ExecuteReader();

                    List<RENSATIX.Comptabilite.Client.Regroupement.Succursale.ZoneLivraison> lstRegroupement = new();

                    while (rowReader.Read())
                    {
                        // The first three columns are all passed to the constructor, so they must
                        // be non-null integers.
                        RENSATIX.Comptabilite.Client.Regroupement.Succursale.ZoneLivraison zone = new(rowReader.GetInt32(0), rowReader.GetInt32(1), rowReader.GetInt32(2));
                        zone.Nom = rowReader.GetString(3);
                        zone.Rayon = rowReader.GetInt32(4);
                        // Each of the three tiers has an optional minimum price and delivery fee.
                        // A NULL leaves that property at its default, so a zone can define only
                        // the first tier.
                        if (!rowReader.IsDBNull(5)) zone.PrixMinimum = rowReader.GetDecimal(5);
                        if (!rowReader.IsDBNull(6)) zone.FraisLivraison = rowReader.GetDecimal(6);
                        if (!rowReader.IsDBNull(7)) zone.InformationSupplementaire = rowReader.GetString(7);
                        // Version sits between the first tier and tiers 02 and 03 in the table, so
                        // it is read at ordinal 8 and not after all the tiers.
                        zone.Version = rowReader.GetInt32(8);
                        if (!rowReader.IsDBNull(9)) zone.PrixMinimum02 = rowReader.GetDecimal(9);
                        if (!rowReader.IsDBNull(10)) zone.FraisLivraison02 = rowReader.GetDecimal(10);
                        if (!rowReader.IsDBNull(11)) zone.PrixMinimum03 = rowReader.GetDecimal(11);
                        if (!rowReader.IsDBNull(12)) zone.FraisLivraison03 = rowReader.GetDecimal(12);

                        lstRegroupement.Add(zone);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstRegroupement;
                }
            }
            /// <summary>
            /// Reads only the zones stored with both idsuccursale and idclient equal to zero, which
            /// keeps them apart from branch-specific zones. It gives the same rows as
            /// GetLstZoneLivraison(0, 0) and maps them the same way.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.Regroupement.Succursale.ZoneLivraison> GetLstZoneLivraisonDuRegroupement()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;

                    cmd.CommandText = "select * from client_s_regroupement_zone_livraison where idsuccursale = 0 and idclient = 0;";
                    cmd.Connection.Open();
                    var rowReader = cmd.ExecuteReader();

                    List<RENSATIX.Comptabilite.Client.Regroupement.Succursale.ZoneLivraison> lstRegroupement = new();

                    while (rowReader.Read())
                    {
                        RENSATIX.Comptabilite.Client.Regroupement.Succursale.ZoneLivraison zone = new(rowReader.GetInt32(0), rowReader.GetInt32(1), rowReader.GetInt32(2));
                        zone.Nom = rowReader.GetString(3);
                        zone.Rayon = rowReader.GetInt32(4);
                        if (!rowReader.IsDBNull(5)) zone.PrixMinimum = rowReader.GetDecimal(5);
                        if (!rowReader.IsDBNull(6)) zone.FraisLivraison = rowReader.GetDecimal(6);
                        if (!rowReader.IsDBNull(7)) zone.InformationSupplementaire = rowReader.GetString(7);
                        zone.Version = rowReader.GetInt32(8);
                        if (!rowReader.IsDBNull(9)) zone.PrixMinimum02 = rowReader.GetDecimal(9);
                        if (!rowReader.IsDBNull(10)) zone.FraisLivraison02 = rowReader.GetDecimal(10);
                        if (!rowReader.IsDBNull(11)) zone.PrixMinimum03 = rowReader.GetDecimal(11);
                        if (!rowReader.IsDBNull(12)) zone.FraisLivraison03 = rowReader.GetDecimal(12);

                        lstRegroupement.Add(zone);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstRegroupement;
                }
            }
            /// <summary>
            /// Fetches one zone by its own id and returns null when none exists. Its column mapping
            /// matches the two zone list readers.
            /// </summary>
            public RENSATIX.Comptabilite.Client.Regroupement.Succursale.ZoneLivraison GetZoneLivraison(int idZone)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idZone;

                    cmd.CommandText = "select * from client_s_regroupement_zone_livraison where idzone_livraison = @id;";
                    cmd.Connection.Open();
                    var rowReader = cmd.ExecuteReader();

                    RENSATIX.Comptabilite.Client.Regroupement.Succursale.ZoneLivraison zone = null;

                    if (rowReader.Read())
                    {
                        zone = new(rowReader.GetInt32(0), rowReader.GetInt32(1), rowReader.GetInt32(2));
                        zone.Nom = rowReader.GetString(3);
                        zone.Rayon = rowReader.GetInt32(4);
                        if (!rowReader.IsDBNull(5)) zone.PrixMinimum = rowReader.GetDecimal(5);
                        if (!rowReader.IsDBNull(6)) zone.FraisLivraison = rowReader.GetDecimal(6);
                        if (!rowReader.IsDBNull(7)) zone.InformationSupplementaire = rowReader.GetString(7);
                        zone.Version = rowReader.GetInt32(8);
                        if (!rowReader.IsDBNull(9)) zone.PrixMinimum02 = rowReader.GetDecimal(9);
                        if (!rowReader.IsDBNull(10)) zone.FraisLivraison02 = rowReader.GetDecimal(10);
                        if (!rowReader.IsDBNull(11)) zone.PrixMinimum03 = rowReader.GetDecimal(11);
                        if (!rowReader.IsDBNull(12)) zone.FraisLivraison03 = rowReader.GetDecimal(12);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return zone;
                }
            }

            /// <summary>
            /// Computes the next zone id as the highest stored id plus one. An empty table leaves
            /// id at 0, so the result is 1. If the highest id is 41, the result is 42.
            /// </summary>
            public int GetProchainIdZoneLivraison()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;

                    // Sorting in descending order with limit 1 returns only the largest
                    // idzone_livraison.
                    cmd.CommandText = "select idzone_livraison from client_s_regroupement_zone_livraison order by idzone_livraison desc limit 1;";
                    cmd.Connection.Open();
                    var rowReader = cmd.ExecuteReader();

                    int id = 0;

                    if (rowReader.Read())
                    {
                        id = rowReader.GetInt16(0);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    id++;

                    return id;
                }
            }

            /// <summary>
            /// Returns true when another zone of the same branch and client already uses this
            /// radius. Leaving out the row with idZone lets an edited zone keep its own radius
            /// without matching itself. For a zone not yet saved, an id absent from the table, such
            /// as the result of GetProchainIdZoneLivraison, excludes nothing.
            /// </summary>
            public bool ZoneLivraisonRayonExist(int idZone, int idSucc, int idClient, int rayon)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idZone;
                    cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;
                    cmd.Parameters.Add("@rayon", MySqlConnector.MySqlDbType.Int32).Value = rayon;

                    cmd.CommandText = "select idzone_livraison from client_s_regroupement_zone_livraison where idzone_livraison <> @id and idsuccursale = @idSucc and idclient = @idClient and rayon = @rayon;";
                    cmd.Connection.Open();
                    var rowReader = cmd.ExecuteReader();

                    // HasRows answers the question without reading any row, so only whether a
                    // match exists matters and not how many.
                    bool exist = rowReader.HasRows;

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return exist;
                }
            }

            /// <summary>
            /// Looks up a stored online order by its external order id, a 64-bit value. It returns
            /// null when no row matches.
            /// </summary>
            public RENSATIX.Comptabilite.Client.Regroupement.CommandeECommerce GetCommandeECommerce(long shopifyid)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int64).Value = shopifyid;

                    cmd.CommandText = "select * from client_s_regroupement_commande_ecomm where shopify_order_id = @id;";
                    cmd.Connection.Open();
                    var rowReader = cmd.ExecuteReader();

                    RENSATIX.Comptabilite.Client.Regroupement.CommandeECommerce commande = null;

                    if (rowReader.Read())
                    {
                        commande = new RENSATIX.Comptabilite.Client.Regroupement.CommandeECommerce();

                        commande.ShopifyId = rowReader.GetInt64(0);
                        commande.IdMarchand = rowReader.GetInt32(1);
                        // Both status flags are stored as smallint, and any non-zero value reads
                        // as true.
                        commande.MarchandNotifie = Convert.ToBoolean(rowReader.GetInt16(2));
                        commande.BonVenteGenere = Convert.ToBoolean(rowReader.GetInt16(3));
                        // The delivery date is optional, and a NULL leaves DateLivraison unset.
                        if (!rowReader.IsDBNull(4)) commande.DateLivraison = rowReader.GetDateTime(4);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return commande;
                }
            }

            /// <summary>
            /// Returns one entry for every active purchase-type supplier, each showing whether this
            /// client has an exclusion row for it. The left join keeps suppliers that have no
            /// exclusion row.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.FournisseurNonSynchronise> GetLstFournisseurNonSynchroniseParClient(int idclient, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    var cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idclient;
                    // Restricts the results to suppliers of the purchase type.
                    cmd.Parameters.Add("@typeAchat", MySqlConnector.MySqlDbType.Int16).Value = RENSATIX.Comptabilite.Fournisseur.Type.achat;

                    // ifnull turns a missing exclusion row into 0 in column 4, so the exclusion
                    // flag reads false for suppliers this client has not excluded.
                    cmd.CommandText = "select f.idfournisseur, f.numero, f.nom, cfns.idclient, ifnull(cfns.exclu_par_siege_social,0) from fournisseur_s as f left join client_s_fournisseur_non_synchronise as cfns on cfns.idfournisseur = f.idfournisseur and cfns.idclient = @idClient where f.actif = 1 and f.type_fournisseur = @typeAchat;";
                    cmd.Connection.Open();
                    var rowReader = cmd.ExecuteReader();

                    List<RENSATIX.Comptabilite.Client.FournisseurNonSynchronise> lstNePasSynchroniser = new();

                    while (rowReader.Read())
                    {
                        // The client id comes from the parameter and not from column 3. Column 3
                        // is NULL for every supplier without an exclusion row, and GetInt32 would
                        // fail on it.
                        RENSATIX.Comptabilite.Client.FournisseurNonSynchronise ctsp = new(idclient, rowReader.GetInt32(0), Convert.ToBoolean(rowReader.GetInt16(4)));
                        ctsp.NumeroFournisseur = rowReader.GetString(1);
                        ctsp.NomFournisseur = rowReader.GetString(2);
                        // A non-null column 3 means an exclusion row exists for this client, so
                        // the supplier is marked not to be synchronized. Otherwise the flag stays
                        // as the constructor set it.
                        if (!rowReader.IsDBNull(3)) ctsp.NePasSynchroniser = true;
                        // This is copied only after the flag is settled, so
                        // NePasSynchroniserDefault holds the state as loaded from the database.
                        ctsp.NePasSynchroniserDefault = ctsp.NePasSynchroniser;
                        lstNePasSynchroniser.Add(ctsp);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstNePasSynchroniser;
                }
            }

            /// <summary>
            /// Lists every exclusion row for every client, one entry for each supplier and client
            /// pair. Because this is an inner join with no actif filter, inactive suppliers appear
            /// here, while suppliers with no exclusion row do not.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.FournisseurNonSynchronise> GetLstFournisseurNonSynchronise(string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    var cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@typeAchat", MySqlConnector.MySqlDbType.Int16).Value = RENSATIX.Comptabilite.Fournisseur.Type.achat;

                    cmd.CommandText = "select f.idfournisseur, f.numero, f.nom, cfns.idclient, ifnull(cfns.exclu_par_siege_social,0) from fournisseur_s as f join client_s_fournisseur_non_synchronise as cfns on cfns.idfournisseur = f.idfournisseur where f.type_fournisseur = @typeAchat;";
                    cmd.Connection.Open();
                    var rowReader = cmd.ExecuteReader();

                    List<RENSATIX.Comptabilite.Client.FournisseurNonSynchronise> lstNePasSynchroniser = new();

                    while (rowReader.Read())
                    {
                        // Here the client id is read from column 3, since each row belongs to
                        // whichever client owns the exclusion.
                        RENSATIX.Comptabilite.Client.FournisseurNonSynchronise ctsp = new(rowReader.GetInt32(3), rowReader.GetInt32(0), Convert.ToBoolean(rowReader.GetInt16(4)));
                        ctsp.NumeroFournisseur = rowReader.GetString(1);
                        ctsp.NomFournisseur = rowReader.GetString(2);
                        // Column 3 was already read with GetInt32, which would have thrown on
                        // NULL, so this check always sets the flag to true here.
                        if (!rowReader.IsDBNull(3)) ctsp.NePasSynchroniser = true;
                        ctsp.NePasSynchroniserDefault = ctsp.NePasSynchroniser;
                        lstNePasSynchroniser.Add(ctsp);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstNePasSynchroniser;
                }
            }
        }
    }
}
