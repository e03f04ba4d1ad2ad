/*
 * Reads and writes MySQL rows for samples (echantillons), images and supplier transport
 * agreements, grouped as nested classes of the partial GetDatabase class. Each method follows one
 * pattern: it creates a Connexion in a using block, takes its MySqlCommand, binds any typed
 * parameters, sets the SQL text, opens the connection, executes, and closes the connection. Most
 * queries use select * and read columns by ordinal position, so the mappings depend on the tables'
 * column order, and adding or reordering a column shifts every index after it. Single-row lookups
 * return null, or 0 for the id and total lookups, when nothing matches; list methods return an
 * empty list. The image lookups by entity or by image id pass succursale image bytes through
 * Methodes.DeCompressByteArray, while the combination lookup does not.
 */
using MySqlConnector;
using System.Data;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Echantillon

        {
            /// <summary>
            /// Loads every row of echantillons_paiement with no filter and maps each row to a
            /// Paiement by column position; the constructor takes columns 0 to 12 in table order,
            /// so its argument order must follow the table's column order.
            /// </summary>
            public List<Echantillons.Paiement> GetLstEchantillonsPaiement()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.CommandText = "select * from echantillons_paiement;";
                    // The connection is opened explicitly; if ExecuteReader or a Get call throws,
                    // the Close further down is skipped and cleanup rests on the using block
                    // disposing the Connexion.
                    command.Connection.Open();
                    var reader = command.ExecuteReader();

                    List<Echantillons.Paiement> lstPaiement = new List<Echantillons.Paiement>();

                    while (reader.Read())
                    {
                        // Columns 6, 11 and 12 are read as 16-bit integers and turned into
                        // booleans with Convert.ToBoolean, so any nonzero value gives true and 0
                        // gives false; columns 0 to 12 are read without null checks and must hold
                        // values.
                        Echantillons.Paiement paiement = new Echantillons.Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2),
                            reader.GetInt32(3), reader.GetDecimal(4),reader.GetInt32(5), Convert.ToBoolean(reader.GetInt16(6)), reader.GetString(7),
                            reader.GetInt32(8), reader.GetInt32(9),reader.GetInt32(10),Convert.ToBoolean(reader.GetInt16(11)),Convert.ToBoolean(reader.GetInt16(12)));

                        // Only columns 13 and 14 may be NULL; when they are, the terminal fields
                        // keep whatever value the Paiement constructor left them.
                        if (!reader.IsDBNull(13)) paiement.IdTerminalPaiement = reader.GetInt32(13);
                        if (!reader.IsDBNull(14)) paiement.RefIdTerminalPaiement = reader.GetString(14);

                        lstPaiement.Add(paiement);
                    }

                    command.Connection.Close();

                    return lstPaiement;
                }
            }

            /// <summary>
            /// Fetches one sample by its idechantillons value, forwarding database, address and
            /// pooling to the Connexion; returns null when no row matches, and reads only the first
            /// row otherwise.
            /// </summary>
            public Echantillons GetEchantillonParId(int id, string database = null, string address = null, bool pooling = true)
            {
                using(Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = id;
                    command.CommandText = "select * from echantillons where idechantillons = @idEchan;";
                    command.Connection.Open();

                    var reader = command.ExecuteReader();

                    Echantillons echantillon = null;

                    if (reader.Read())
                    {
                        // The constructor receives columns 0, 3, 2 and 9 in that order rather than
                        // table order; columns 1 and 4 to 8 are assigned one by one below, with
                        // column 8 read as a 16-bit integer where nonzero means true.
                        echantillon = new Echantillons(reader.GetInt32(0), reader.GetInt32(3), reader.GetDateTime(2), reader.GetInt32(9));
                        echantillon.IdClient = reader.GetInt32(1);
                        echantillon.Pieces = reader.GetString(4);
                        echantillon.Depot = reader.GetDecimal(5);
                        echantillon.ModePaiement = reader.GetInt32(6);
                        echantillon.MtnRemis = reader.GetInt32(7);
                        echantillon.Appele = Convert.ToBoolean(reader.GetInt16(8));
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return echantillon;
                }
            }

            /// <summary>
            /// Adds up the absolute amounts of the first settlement detail lines (ordre = 1) across
            /// all payments of one sample, following payment to settlement to detail through the
            /// two joins.
            /// </summary>
            public decimal GetTotalRembourser(int idEchantillon)
            {
                using(Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchantillon;
                    // abs makes negative and positive amounts count the same, so details of -20
                    // and 15 give 35; only detail rows with ordre = 1 take part in the join, so
                    // the other lines of a settlement are ignored.
                    command.CommandText = "select sum(abs(dtl.montant)) from echantillons_paiement as pmt " +
                        "join echantillons_reglement as r on r.idechantillons_paiement = pmt.idechantillons_paiement " +
                        "join echantillons_reglement_detail as dtl on dtl.idechantillons_reglement = r.idechantillons_reglement and ordre = 1 " +
                        "where pmt.idechantillons = @idEchan;";
                    command.Connection.Open();
                    var reader = command.ExecuteReader();

                    decimal result = 0;

                    // SUM over zero joined rows returns one NULL row rather than no row, so the
                    // IsDBNull check keeps result at 0 for a sample with no payments or no
                    // matching detail line.
                    if (reader.Read() && !reader.IsDBNull(0)) result = reader.GetDecimal(0);

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return result;
                }
            }
        }

        /// <summary>
        /// Image data access: loaders that turn rows of the image table into RENSATIX.Entites.Image
        /// objects, a lookup in the Shopify stock mapping table, and a delete that removes an image
        /// together with its link rows.
        /// </summary>
        public class Image
        {
            public Image() { }

            /// <summary>
            /// Returns all images attached to one entity id of a given entity kind, sorted by
            /// ascending ordre; an empty list comes back when none exist.
            /// </summary>
            public List<RENSATIX.Entites.Image> GetLstImageEnLigne(int idEntite, RENSATIX.Entites.Image.Entite type, string database = null, string address = null)
            {
                using(Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idEntite", MySqlDbType.Int32).Value = idEntite;
                    // The enum is cast to int and bound as an Int16 parameter, so the entite
                    // column is compared with the enum's underlying number.
                    command.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;

                    command.CommandText = "select * from image where identite = @idEntite and entite = @type order by ordre;";
                    // The timeout is raised to 240 seconds for this query, which returns the blob
                    // column of every matching row.
                    command.CommandTimeout = 240;
                    command.Connection.Open();

                    var reader = command.ExecuteReader();

                    List<RENSATIX.Entites.Image> lstImages = new List<RENSATIX.Entites.Image>();

                    while (reader.Read())
                    {
                        string url = null;

                        // Column 6 is nullable and feeds the constructor's url argument; columns
                        // 0, 1, 4, 8 and 10 are read without null checks, with 4 and 10 cast from
                        // 16-bit integers to the Entite and TypeImage enums.
                        if (!reader.IsDBNull(6)) url = reader.GetString(6);

                        RENSATIX.Entites.Image image = new RENSATIX.Entites.Image(reader.GetInt32(0), reader.GetInt32(1), (RENSATIX.Entites.Image.Entite)reader.GetInt16(4),
                            url, reader.GetInt16(8), (RENSATIX.Entites.Image.TypeImage)reader.GetInt16(10));

                        // The blob in column 2 is taken through GetValue and a byte[] cast; column
                        // 9, when not NULL, is written to URL after construction and so replaces
                        // whatever value the constructor left there.
                        if (!reader.IsDBNull(2)) image.ByteImage = (byte[])reader.GetValue(2);
                        if (!reader.IsDBNull(3)) image.MimeType = reader.GetString(3);
                        if (!reader.IsDBNull(9)) image.URL = reader.GetString(9);

                        // For the succursale kind the stored bytes go through
                        // Methodes.DeCompressByteArray before the image is returned, other kinds
                        // keep the bytes as read; testing the requested type is enough because the
                        // WHERE clause makes every row's entite equal to it.
                        if (type == RENSATIX.Entites.Image.Entite.succursale) image.ByteImage = Methodes.DeCompressByteArray(image.ByteImage);

                        lstImages.Add(image);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return lstImages;
                }
            }

            /// <summary>
            /// Returns the images linked to one exact combination of three sub-option ids through
            /// produit_sous_option_combinaison_image, sorted by the link's ordre rather than the
            /// image's own ordre.
            /// </summary>
            public List<RENSATIX.Entites.Image> GetLstImageEnLigneParCombinaison(int idSousOption01, int idSousOption02, int idSousOption03, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = idSousOption01;
                    command.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = idSousOption02;
                    command.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = idSousOption03;

                    // cmb.ordre is appended after img.*, so the image columns keep the same
                    // ordinals as in the plain image queries and the mapping below is identical;
                    // unlike the other image loaders, this one never calls DeCompressByteArray,
                    // whatever the entity kind.
                    command.CommandText = "select img.*, cmb.ordre from produit_sous_option_combinaison_image as cmb join image as img on img.idimage = cmb.idimage " +
                        "where cmb.idsous_option_01 = @idOpt01 and cmb.idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03 order by cmb.ordre;";
                    command.CommandTimeout = 240;
                    command.Connection.Open();

                    var reader = command.ExecuteReader();

                    List<RENSATIX.Entites.Image> lstImages = new List<RENSATIX.Entites.Image>();

                    while (reader.Read())
                    {
                        string url = null;

                        if (!reader.IsDBNull(6)) url = reader.GetString(6);

                        RENSATIX.Entites.Image image = new RENSATIX.Entites.Image(reader.GetInt32(0), reader.GetInt32(1), (RENSATIX.Entites.Image.Entite)reader.GetInt16(4),
                            url, reader.GetInt16(8), (RENSATIX.Entites.Image.TypeImage)reader.GetInt16(10));

                        if (!reader.IsDBNull(2)) image.ByteImage = (byte[])reader.GetValue(2);
                        if (!reader.IsDBNull(3)) image.MimeType = reader.GetString(3);
                        if (!reader.IsDBNull(9)) image.URL = reader.GetString(9);

                        lstImages.Add(image);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return lstImages;
                }
            }

            /// <summary>
            /// Returns one image for an entity id and kind, or null when none exists; with several
            /// matching rows only the first one the database returns is used, since the query sets
            /// no order.
            /// </summary>
            public RENSATIX.Entites.Image GetImageParIdEntiteEtType(int idEntite, RENSATIX.Entites.Image.Entite type, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idEntite", MySqlDbType.Int32).Value = idEntite;
                    command.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;

                    command.CommandText = "select * from image where identite = @idEntite and entite = @type;";
                    command.Connection.Open();

                    var reader = command.ExecuteReader();

                    RENSATIX.Entites.Image image = null;

                    if (reader.Read())
                    {
                        string url = null;

                        if (!reader.IsDBNull(6)) url = reader.GetString(6);

                        image = new RENSATIX.Entites.Image(reader.GetInt32(0), reader.GetInt32(1), (RENSATIX.Entites.Image.Entite)reader.GetInt16(4),
                            url, reader.GetInt16(8), (RENSATIX.Entites.Image.TypeImage)reader.GetInt16(10));

                        if (!reader.IsDBNull(2)) image.ByteImage = (byte[])reader.GetValue(2);
                        if (!reader.IsDBNull(3)) image.MimeType = reader.GetString(3);
                        if (!reader.IsDBNull(9)) image.URL = reader.GetString(9);

                        if (type == RENSATIX.Entites.Image.Entite.succursale) image.ByteImage = Methodes.DeCompressByteArray(image.ByteImage);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return image;
                }
            }

            /// <summary>
            /// Looks an image up by its idimage value and returns null when no such row exists.
            /// </summary>
            public RENSATIX.Entites.Image GetImageParIdImage(int idImage, string database = null, string address = null)
            {
                using(Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = idImage;

                    command.CommandText = "select * from image where idimage = @id;";
                    command.Connection.Open();

                    var reader = command.ExecuteReader();

                    RENSATIX.Entites.Image image = null;

                    if (reader.Read())
                    {
                        string url = null;
                        if (!reader.IsDBNull(6)) url = reader.GetString(6);

                        image = new RENSATIX.Entites.Image(reader.GetInt32(0), reader.GetInt32(1), (RENSATIX.Entites.Image.Entite)reader.GetInt16(4),
                            url, reader.GetInt16(8), (RENSATIX.Entites.Image.TypeImage)reader.GetInt16(10));

                        if (!reader.IsDBNull(2)) image.ByteImage = (byte[])reader.GetValue(2);
                        if (!reader.IsDBNull(3)) image.MimeType = reader.GetString(3);
                        if (!reader.IsDBNull(9)) image.URL = reader.GetString(9);

                        // With no type argument available here, the decision to decompress comes
                        // from the TypeEntite of the loaded image itself.
                        if (image.TypeEntite == RENSATIX.Entites.Image.Entite.succursale) image.ByteImage = Methodes.DeCompressByteArray(image.ByteImage);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return image;
                }
            }

            /// <summary>
            /// Maps a stock id and a Shopify id to an image id through image_shopifyid_stock,
            /// binding the long shopifyID as Int64; returns 0 when no mapping row exists, so
            /// callers must treat 0 as not found.
            /// </summary>
            public int GetIdImageParStockEtShopifyID(int idstock, long shopifyID)
            {
                using(Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.Parameters.Add("@idstock", MySqlDbType.Int32).Value = idstock;
                    command.Parameters.Add("@shopifyID", MySqlDbType.Int64).Value = shopifyID;

                    command.CommandText = "select idimage from image_shopifyid_stock where shopify_id = @shopifyID and idstock = @idstock;";
                    command.Connection.Open();

                    var reader = command.ExecuteReader();

                    int result = 0;

                    if(reader.Read())
                    {
                        result = reader.GetInt32(0);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Deletes an image and its rows in the two link tables with a single command; an id
            /// that does not exist simply affects no rows.
            /// </summary>
            public void SupprimerImage(int idImg, string database = null, string address = null)
            {
                using(Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idImg", MySqlDbType.Int32).Value = idImg;

                    //Delete de l'image
                    command.CommandText = "delete from image where idimage = @idImg;" +
                        "delete from image_shopifyid_stock where idimage = @idImg;" +
                        "delete from produit_sous_option_combinaison_image where idimage = @idImg;";
                    // The three DELETE statements are sent as one batch and all reuse the single
                    // @idImg parameter: the image row first, then its Shopify stock links, then
                    // its sub-option combination links.
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
        }

        public partial class ProvisionTransport
        {
            public ProvisionTransport() { }

            /// <summary>
            /// Lists active suppliers of type 0 for display, each flagged by whether it has an
            /// agreement row or at least one agreement detail row; the optional filter narrows the
            /// list by supplier number or name.
            /// </summary>
            public List<frmProvisionTransport.FournEntente> GetLstFournisseurPourAffichage(string filtre)
            {
                using(Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;
                    // The filter parameter is bound only when the text is not blank, and the
                    // matching AND clause is appended under the same test, so both must change
                    // together; a filter of ab becomes %ab% and matches any number or name
                    // containing ab.
                    if (!string.IsNullOrWhiteSpace(filtre))
                        command.Parameters.Add("@filtre", MySqlDbType.String).Value = $"%{ filtre}%";

                    // Each left join yields NULL when the supplier has no row there, so ifnull
                    // turns it into 0 and, with positive ids, the sum is nonzero when either join
                    // found a row: supplier 12 with an agreement but no details gives 12 + 0 = 12,
                    // while one with neither gives 0.
                    command.CommandText = "select f.idfournisseur, f.numero, f.nom, ifnull(e.idfournisseur,0) + ifnull(dtl.idfournisseur,0) from fournisseur_s as f " +
                        "left join entente_fournisseur as e on e.idfournisseur = f.idfournisseur " +
                        "left join entente_fournisseur_detail as dtl on dtl.idfournisseur = f.idfournisseur " +
                        "where f.type_fournisseur = @type and f.actif = 1 ";

                    if (!string.IsNullOrWhiteSpace(filtre))
                        command.CommandText += " AND (f.numero like @filtre OR f.nom like @filtre) ";

                    // Several detail rows produce several joined rows per supplier; grouping by
                    // f.idfournisseur collapses them to one line per supplier, sorted by name.
                    command.CommandText += " group by f.idfournisseur order by f.nom;";

                    command.Connection.Open();
                    var reader = command.ExecuteReader();
                    List<frmProvisionTransport.FournEntente> fournisseurEntente = new List<frmProvisionTransport.FournEntente>();

                    while(reader.Read())
                    {
                        frmProvisionTransport.FournEntente fournEntente = new frmProvisionTransport.FournEntente();
                        fournEntente.IdFournisseur = reader.GetInt32(0);
                        fournEntente.NumeroFournisseur = reader.GetString(1);
                        fournEntente.NomFournisseur = reader.GetString(2);
                        // Convert.ToBoolean on the summed ids turns any nonzero value into true
                        // and 0 into false.
                        fournEntente.ContientEntente = Convert.ToBoolean(reader.GetInt32(3));

                        fournisseurEntente.Add(fournEntente);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return fournisseurEntente;
                }
            }

            /// <summary>
            /// Returns the agreement row of one supplier, or null when it has none; only the first
            /// row is read.
            /// </summary>
            public Entente GetEntenteParFourn(int idFourn)
            {
                using(Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;

                    command.CommandText = "select * from entente_fournisseur where idfournisseur = @idFourn;";

                    command.Connection.Open();
                    var reader = command.ExecuteReader();

                    Entente entente = null;

                    if(reader.Read())
                    {
                        entente = new Entente(reader.GetInt32(0));
                        // Columns 1 to 4 are read without null checks and must hold values; column
                        // 4 is a 16-bit flag where nonzero means true, and the purchase surcharge
                        // and its date in columns 5 and 6 stay unset when NULL.
                        entente.DateEntente = reader.GetDateTime(1);
                        entente.DetailEntente = reader.GetString(2);
                        entente.JourLivraison = reader.GetString(3);
                        entente.AfficherProvision = Convert.ToBoolean(reader.GetInt16(4));
                        if (!reader.IsDBNull(5)) entente.SurchargeAchat = reader.GetDecimal(5);
                        if (!reader.IsDBNull(6)) entente.DateSurcharge = reader.GetDateTime(6);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return entente;
                }
            }

            /// <summary>
            /// Tells whether a supplier has an agreement row, a detail row, or both; UNION ALL
            /// keeps duplicates, which does not matter because only HasRows is checked and no row
            /// is ever read.
            /// </summary>
            public bool ContientEntenteOuProvision(int idFourn)
            {
                using(Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;

                    command.CommandText = "select e.idfournisseur from entente_fournisseur as e where e.idfournisseur = @idFourn " +
                        "union all select dtl.idfournisseur from entente_fournisseur_detail as dtl where dtl.idfournisseur = @idFourn;";

                    command.Connection.Open();
                    var reader = command.ExecuteReader();

                    bool result = reader.HasRows;

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Loads every agreement row with the same column mapping as GetEntenteParFourn, so a
            /// change to one mapping has to be made in the other.
            /// </summary>
            public List<Entente> GetLstEntente()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.CommandText = "select * from entente_fournisseur;";
                    command.Connection.Open();

                    var reader = command.ExecuteReader();

                    List<Entente> lstEntente = new List<Entente>();

                    while(reader.Read())
                    {
                        Entente entente = new Entente(reader.GetInt32(0));
                        entente.DateEntente = reader.GetDateTime(1);
                        entente.DetailEntente = reader.GetString(2);
                        entente.JourLivraison = reader.GetString(3);
                        entente.AfficherProvision = Convert.ToBoolean(reader.GetInt16(4));
                        if (!reader.IsDBNull(5)) entente.SurchargeAchat = reader.GetDecimal(5);
                        if (!reader.IsDBNull(6)) entente.DateSurcharge = reader.GetDateTime(6);

                        lstEntente.Add(entente);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return lstEntente;
                }
            }

            /// <summary>
            /// Returns the agreement detail for one supplier and category pair, or null when there
            /// is none; database, address and pooling are forwarded to the Connexion.
            /// </summary>
            public Entente.Detail GetDetail(int idFourn, int idCat, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                    command.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;

                    command.CommandText = "select * from entente_fournisseur_detail where idFournisseur = @idFourn and idcategorie = @idCat;";

                    command.Connection.Open();
                    var reader = command.ExecuteReader();

                    Entente.Detail detail = null;

                    if(reader.Read())
                    {
                        detail = new Entente.Detail(reader.GetInt32(0), reader.GetInt32(1));
                        // Columns 2 and 3 are read as single-precision floats and columns 4 to 7
                        // are required; only the purchase surcharge in column 8 may be NULL, while
                        // the constructor takes columns 0 and 1.
                        detail.ProvisionUnitaire = reader.GetFloat(2);
                        detail.ProvisionFixe = reader.GetFloat(3);
                        detail.IdFrequence = reader.GetInt32(4);
                        detail.Date = reader.GetDateTime(5);
                        detail.Surcharge = reader.GetDecimal(6);
                        detail.DateSurcharge = reader.GetDateTime(7);
                        if (!reader.IsDBNull(8)) detail.SurchargeAchat = reader.GetDecimal(8);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return detail;
                }
            }

            /// <summary>
            /// Returns every detail row of one supplier across all categories, with the same
            /// mapping as GetDetail; the two mappings must stay identical.
            /// </summary>
            public List<Entente.Detail> GetLstDetailParFourn(int idFourn)
            {
                using(Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;

                    command.CommandText = "select * from entente_fournisseur_detail where idfournisseur = @idFourn;";

                    command.Connection.Open();
                    var reader = command.ExecuteReader();

                    List<Entente.Detail> lstDetail = new List<Entente.Detail>();

                    while(reader.Read())
                    {
                        Entente.Detail detail = new Entente.Detail(reader.GetInt32(0), reader.GetInt32(1));
                        detail.ProvisionUnitaire = reader.GetFloat(2);
                        detail.ProvisionFixe = reader.GetFloat(3);
                        detail.IdFrequence = reader.GetInt32(4);
                        detail.Date = reader.GetDateTime(5);
                        detail.Surcharge = reader.GetDecimal(6);
                        detail.DateSurcharge = reader.GetDateTime(7);
                        if (!reader.IsDBNull(8)) detail.SurchargeAchat = reader.GetDecimal(8);

                        lstDetail.Add(detail);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return lstDetail;
                }
            }

            /// <summary>
            /// Fetches one history entry by its key and returns null when absent; mapping the row
            /// is left to the GetDetailHistorique overload that takes the reader, which
            /// GetLstDetailHistorique shares.
            /// </summary>
            public Entente.DetailHistorique GetDetailHistorique(int idHistorique)
            {
                using(Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = idHistorique;

                    command.CommandText = "select * from entente_fournisseur_detail_historique where identente_fournisseur_detail_historique = @id;";

                    command.Connection.Open();
                    var reader = command.ExecuteReader();

                    Entente.DetailHistorique details = null;

                    if(reader.Read())
                        details = GetDetailHistorique(reader);

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return details;
                }
            }

            public List<Entente.DetailHistorique> GetLstDetailHistorique(int idFourn, int idCat)
            {
                using(Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                    command.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;

                    // Newest first: rows are sorted by date_debut descending, and rows with the
                    // same date_debut come out with the higher history id first, so ids 7 and 5 on
                    // one day give 7, then 5.
                    command.CommandText = "select * from entente_fournisseur_detail_historique where idfournisseur = @idFourn and idcategorie = @idCat order by date_debut desc, identente_fournisseur_detail_historique desc;";

                    command.Connection.Open();

                    var reader = command.ExecuteReader();
                    List<Entente.DetailHistorique> lstDetailH = new List<Entente.DetailHistorique>();

                    while(reader.Read())
                        lstDetailH.Add(GetDetailHistorique(reader));

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return lstDetailH;
                }
            }
        }
    }
}
