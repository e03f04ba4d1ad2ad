/*
 * Reads and writes the database rows of a product option combination, keyed by its three
 * sub-option ids (IdSousOption01, 02, 03), in the combination table and its image and
 * characteristic tables. Methods that build their own Connexion open the connection, run one
 * command, close it and clear the parameters. Overloads that take a MySqlCommand run on the
 * caller's command and leave opening, closing and any transaction to the caller. Two read methods
 * instead look up the master product's online stock settings through IdProduitMaitre. The nested
 * Caracteristique class handles single characteristic rows under the same three-id key plus its
 * own IdCaracteristique.
 */
using MySqlConnector;
using System;

namespace RENSATIX.Entites
{
    public partial class Produit
    {
        public partial class Option
        {
            public partial class Combinaison
            {
                #region method

                /// <summary>
                /// Rewrites one of the three key columns in both the image and the characteristic
                /// tables, so that those rows follow a combination whose sub-option changed. Only
                /// ordre 1, 2 or 3 selects a statement. Example: combination (5, 8, 0), ordre = 2,
                /// idNouveauSo = 12; the rows keyed (5, 8, 0) in both tables become (5, 12, 0). The
                /// produit_sous_option_combinaison row itself is not changed here.
                /// </summary>
                public void UpdateCombinaisonPKImageEtCaracteristique(int idNouveauSo, int ordre) // ordre choisir le option ou la combi doit etre mis a jour, exemple ordre = 1, idSo01 de la combi va etre mis a jour avec idNouveauSo
                {
                    // Each call gets its own Connexion, and the using block disposes it once the
                    // update finishes.
                    using (Connexion connexion = new Connexion(true))
                    {
                        MySqlCommand sql = connexion.MySqlCommande;
                        // The WHERE clause matches on the combination's current ids, so these
                        // properties must still hold the old values when the method is called.
                        sql.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                        sql.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                        sql.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                        sql.Parameters.Add("@idNewOpt", MySqlDbType.Int32).Value = idNouveauSo;
                        // Both UPDATE statements go in one command text and run in a single
                        // ExecuteNonQuery round trip.
                        if (ordre == 1)
                        {
                            sql.CommandText = "update produit_sous_option_combinaison_image set idsous_option_01 = @idNewOpt where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;" +
                                "update produit_sous_option_combinaison_caracteristique set idsous_option_01 = @idNewOpt where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;";
                        }
                        else if (ordre == 2)
                        {
                            sql.CommandText = "update produit_sous_option_combinaison_image set idsous_option_02 = @idNewOpt where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;" +
                                "update produit_sous_option_combinaison_caracteristique set idsous_option_02 = @idNewOpt where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;";
                        }
                        else if (ordre == 3)
                        {
                            sql.CommandText = "update produit_sous_option_combinaison_image set idsous_option_03 = @idNewOpt where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;" +
                                "update produit_sous_option_combinaison_caracteristique set idsous_option_03 = @idNewOpt where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;";
                        }
                        // Open and Close wrap the single execution, so no connection stays open
                        // between calls.
                        sql.Connection.Open();
                        sql.ExecuteNonQuery();
                        sql.Connection.Close();
                        // Clearing the parameters leaves the command empty, so adding the same
                        // parameter names to it again does not collide.
                        sql.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Same column rewrite as the overload above, but it runs on the caller's command.
                /// The connection must already be open, and it is not closed here, so several
                /// updates can share one connection or transaction.
                /// </summary>
                public void UpdateCombinaisonPKImageEtCaracteristique(MySqlCommand commande, int idNouveauSo, int ordre) // ordre choisir le option ou la combi doit etre mis a jour, exemple ordre = 1, idSo01 de la combi va etre mis a jour avec idNouveauSo
                {
                    commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                    commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                    commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                    commande.Parameters.Add("@idNewOpt", MySqlDbType.Int32).Value = idNouveauSo;
                    // ordre chooses the column to rewrite exactly as in the self-connecting
                    // overload: 1, 2 and 3 map to idsous_option_01, 02 and 03.
                    if (ordre == 1)
                    {
                        commande.CommandText = "update produit_sous_option_combinaison_image set idsous_option_01 = @idNewOpt where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;" +
                            "update produit_sous_option_combinaison_caracteristique set idsous_option_01 = @idNewOpt where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;";
                    }
                    else if (ordre == 2)
                    {
                        commande.CommandText = "update produit_sous_option_combinaison_image set idsous_option_02 = @idNewOpt where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;" +
                            "update produit_sous_option_combinaison_caracteristique set idsous_option_02 = @idNewOpt where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;";
                    }
                    else if (ordre == 3)
                    {
                        commande.CommandText = "update produit_sous_option_combinaison_image set idsous_option_03 = @idNewOpt where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;" +
                            "update produit_sous_option_combinaison_caracteristique set idsous_option_03 = @idNewOpt where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;";
                    }
                    // If this call throws, the Clear below is not reached, and the four parameters
                    // stay on the caller's command.
                    commande.ExecuteNonQuery();
                    // The parameters are removed so that the caller can bind the same names again
                    // for its next statement on this command.
                    commande.Parameters.Clear();
                }

                ///<summary>
                ///Update idproduit_maitre; idproduit, prixcomparer and poid at 0 or less become null
                /// </summary>
                public void UpdateProduitMaitre()
                {
                    // Values of 0 or less are turned into null on this object. A property that is
                    // already null stays null, because a lifted null <= 0 comparison is false.
                    // These three properties are not sent in the UPDATE below, so the change only
                    // affects the in-memory object.
                    if (IdProduit <= 0)
                        IdProduit = null;
                    if (PrixComparer <= 0)
                        PrixComparer = null;
                    if (Poid <= 0)
                        Poid = null;
                    // Only the idproduit_maitre column of the combination row is written; the
                    // combination is found by its three sub-option ids.
                    using (Connexion connexion = new Connexion(true))
                    {
                        MySqlCommand sql = connexion.MySqlCommande;
                        sql.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                        sql.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                        sql.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                        // IdProduitMaitre is bound as it stands and is not normalised the way the
                        // three properties above are.
                        sql.Parameters.Add("@idprod_maitre", MySqlDbType.Int32).Value = IdProduitMaitre;

                        sql.CommandText = "update produit_sous_option_combinaison set idproduit_maitre = @idprod_maitre where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;";

                        sql.Connection.Open();
                        sql.ExecuteNonQuery();
                        sql.Connection.Close();
                        sql.Parameters.Clear();
                    }
                }


                /// <summary>
                /// Check if value exist
                /// </summary>
                /// <param name="idImage"></param>
                /// <returns></returns>
                public bool ImageExist(int idImage)
                {
                    // Checks for one specific image linked to this combination.
                    using (Connexion connexion = new Connexion(true))
                    {
                        MySqlCommand sql = connexion.MySqlCommande;
                        sql.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                        sql.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                        sql.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                        sql.Parameters.Add("@idImg", MySqlDbType.Int32).Value = idImage;
                        // The query matches all four columns, so it finds only the exact link
                        // between this combination and this image.
                        sql.CommandText = "select * from produit_sous_option_combinaison_image where idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03 and idimage = @idImg;";
                        sql.Connection.Open();
                        MySqlDataReader data = sql.ExecuteReader();
                        // HasRows is true as soon as one matching row exists, so duplicates do not
                        // change the result.
                        bool existe = data.HasRows;
                        sql.Connection.Close();
                        sql.Parameters.Clear();
                        return existe;
                    }
                }

                /// <summary>
                /// Unlike the overload above, this checks whether the combination has any image at
                /// all. Its WHERE clause uses only the three sub-option ids.
                /// </summary>
                public bool ImageExist()
                {
                    using (Connexion connexion = new Connexion(true))
                    {
                        MySqlCommand sql = connexion.MySqlCommande;
                        sql.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                        sql.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                        sql.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                        sql.CommandText = "select * from produit_sous_option_combinaison_image where idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03;";
                        sql.Connection.Open();
                        MySqlDataReader data = sql.ExecuteReader();
                        bool existe = data.HasRows;
                        sql.Connection.Close();
                        sql.Parameters.Clear();
                        return existe;
                    }
                }

                /// <summary>
                /// Insert new value in produit_sous_option_combinaison_image
                /// </summary>
                /// <param name="idImage"></param>
                /// <param name="ordre"></param>
                public void InsertImage(int idImage, int ordre)
                {
                    // Links an image to this combination, with ordre as its display position.
                    using (Connexion connexion = new Connexion(true))
                    {
                        MySqlCommand sql = connexion.MySqlCommande;
                        sql.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                        sql.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                        sql.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                        sql.Parameters.Add("@idImg", MySqlDbType.Int32).Value = idImage;
                        sql.Parameters.Add("@ordre", MySqlDbType.Int16).Value = ordre;
                        // The VALUES list is positional: the three sub-option ids, then idimage,
                        // then ordre. It depends on the table's column order, so adding or
                        // reordering columns changes what this inserts.
                        sql.CommandText = "insert into produit_sous_option_combinaison_image values(@idOpt01,@idOpt02,@idOpt03,@idImg,@ordre);";
                        sql.Connection.Open();
                        sql.ExecuteNonQuery();
                        sql.Connection.Close();
                        sql.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Update idimage, where values
                /// </summary>
                /// <param name="idImage"></param>
                public void UpdateImage(int idImage)
                {
                    // Sets idimage on every image row of this combination, because the WHERE
                    // clause has no image filter. Example: if the combination has images 3 and 7
                    // and idImage is 9, both rows become 9.
                    using (Connexion connexion = new Connexion(true))
                    {
                        MySqlCommand sql = connexion.MySqlCommande;
                        sql.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                        sql.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                        sql.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                        sql.Parameters.Add("@idImg", MySqlDbType.Int32).Value = idImage;
                        // The ordre column is left untouched, so each row keeps its position after
                        // the image id changes.
                        sql.CommandText = "update produit_sous_option_combinaison_image set idimage = @idImg where idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03;";
                        sql.Connection.Open();
                        sql.ExecuteNonQuery();
                        sql.Connection.Close();
                        sql.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Delete the image from produit_sous_option_combinaison_image
                /// </summary>
                /// <param name="idImage"></param>
                public void DeleteImage(int idImage)
                {
                    // Removes only the link between this combination and idImage; other images of
                    // the same combination remain.
                    using (Connexion connexion = new Connexion(true))
                    {
                        MySqlCommand sql = connexion.MySqlCommande;
                        sql.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                        sql.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                        sql.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                        sql.Parameters.Add("@idImg", MySqlDbType.Int32).Value = idImage;
                        // All four key columns are matched, so a different image id or a different
                        // combination is never deleted by this statement.
                        sql.CommandText = "delete from produit_sous_option_combinaison_image where idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03 and idimage = @idImg;";
                        sql.Connection.Open();
                        sql.ExecuteNonQuery();
                        sql.Connection.Close();
                        sql.Parameters.Clear();
                    }
                }


                /// <summary>
                /// Clears the desactiver flag (sets it to 0) on the combination row found by the
                /// three sub-option ids.
                /// </summary>
                public void ReactiverCombinaison()
                {
                    using (Connexion connexion = new Connexion(true))
                    {
                        MySqlCommand sql = connexion.MySqlCommande;
                        sql.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                        sql.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                        sql.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                        sql.CommandText = "update produit_sous_option_combinaison set desactiver = 0 where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;";
                        sql.Connection.Open();
                        sql.ExecuteNonQuery();
                        sql.Connection.Close();
                        sql.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Sets the desactiver flag to 1. The row is kept, so ReactiverCombinaison can
                /// restore it later.
                /// </summary>
                public void DesactiverCombinaison()
                {
                    using (Connexion connexion = new Connexion(true))
                    {
                        MySqlCommand sql = connexion.MySqlCommande;
                        sql.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                        sql.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                        sql.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                        sql.CommandText = "update produit_sous_option_combinaison set desactiver = 1 where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;";
                        sql.Connection.Open();
                        sql.ExecuteNonQuery();
                        sql.Connection.Close();
                        sql.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Retourne une boolean valeur si le produit maitre a le retarder les synchro de producteur
                /// </summary>
                public bool RetarderLaSynchroProduitMaitre()
                {
                    // Reads the retarder_synchro setting of the master product's online stock
                    // entry. It returns false when no stock row with en_ligne = 1 exists for
                    // IdProduitMaitre.
                    using (Connexion connexion = new Connexion(true))
                    {
                        MySqlCommand sql = connexion.MySqlCommande;
                        sql.Parameters.Add("@idproduitMaitre", MySqlDbType.Int32).Value = IdProduitMaitre;
                        // The join goes from stock to stock_en_ligne through idstock = stock.id,
                        // and it keeps only stock rows of the master product that are marked
                        // online.
                        sql.CommandText = "select param.retarder_synchro from stock as stck join stock_en_ligne as param on param.idstock = stck.id where stck.idproduit = @idProduitMaitre and stck.en_ligne = 1;";
                        sql.Connection.Open();
                        MySqlDataReader data = sql.ExecuteReader();
                        bool retarder = false;
                        // Only the first row returned is read. The small integer becomes a bool: 0
                        // gives false, and any other value gives true.
                        if (data.Read())
                            retarder = Convert.ToBoolean(data.GetInt16(0));
                        sql.Connection.Close();
                        sql.Parameters.Clear();
                        return retarder;
                    }
                }
                /// <summary>
                /// Retourne une DateTime? valeur si le produit maitre a une date_en_vigueur_en_ligne
                /// </summary>
                public DateTime? GetDateEnVigueurEnLigneProduitMaitre()
                {
                    // Reads date_en_vigueur_en_ligne through the same stock join as
                    // RetarderLaSynchroProduitMaitre.
                    using (Connexion connexion = new Connexion(true))
                    {
                        MySqlCommand sql = connexion.MySqlCommande;
                        sql.Parameters.Add("@idproduitMaitre", MySqlDbType.Int32).Value = IdProduitMaitre;
                        sql.CommandText = "select param.date_en_vigueur_en_ligne from stock as stck join stock_en_ligne as param on param.idstock = stck.id where stck.idproduit = @idProduitMaitre and stck.en_ligne = 1;";
                        sql.Connection.Open();
                        MySqlDataReader data = sql.ExecuteReader();
                        DateTime? dateEnVigueur = null;
                        // The result stays null in two cases: no online stock row exists, or the
                        // column is NULL in the first row. Otherwise that row's date is returned.
                        if (data.Read() && !data.IsDBNull(0))
                            dateEnVigueur = data.GetDateTime(0);
                        sql.Connection.Close();
                        sql.Parameters.Clear();
                        return dateEnVigueur;
                    }
                }


                /// <summary>
                /// Removes placeholder combinations whose three sub-option ids are all 0. It is
                /// static because it works from a master product id and needs no combination
                /// instance.
                /// </summary>
                public static void DeleteCombinaisonAZero(int idproduitmaitre)
                {
                    using (Connexion connexion = new Connexion(true))
                    {
                        MySqlCommand sql = connexion.MySqlCommande;
                        sql.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = idproduitmaitre;
                        // Any text the fresh command already holds is kept at the front. The image
                        // and characteristic deletes have no product filter, so they remove the
                        // all-zero rows of every product. Only the last delete is limited to
                        // idproduitmaitre. The dependent rows are removed before the combination
                        // row in the same batch.
                        sql.CommandText = $"{sql.CommandText}" +
                        $"delete from produit_sous_option_combinaison_caracteristique where idsous_option_01 = 0 and idsous_option_02 = 0 and idsous_option_03 = 0; " +
                        $"delete from produit_sous_option_combinaison_image where idsous_option_01 = 0 and idsous_option_02 = 0 and idsous_option_03 = 0;" +
                        $"delete from produit_sous_option_combinaison where idproduit_maitre = @idproduit and idsous_option_01 = 0 and idsous_option_02 = 0 and idsous_option_03 = 0;";

                        sql.Connection.Open();
                        sql.ExecuteNonQuery();
                        sql.Connection.Close();
                        sql.Parameters.Clear();
                    }
                }
                #endregion method


                public partial class Caracteristique
                {
                    /// <summary>
                    /// The three sub-option ids and IdCaracteristique are set only in the
                    /// constructor. Together they form the key that every query of this class
                    /// matches on.
                    /// </summary>
                    public int IdSousOption01 { get; }
                    public int IdSousOption02 { get; }
                    public int IdSousOption03 { get; }
                    public int IdCaracteristique { get; }
                    public string NomFr { get; set; }
                    public string NomAn { get; set; }
                    public int Ordre { get; set; }
                    /// <summary>
                    /// The names and Ordre are not set here. They must be assigned before Insert,
                    /// or NomFr, NomAn and Ordre are sent as they stand (null, null, 0).
                    /// </summary>
                    public Caracteristique(int idSousOption01, int idSousOption02, int idSousOption03, int idCaracteristique)
                    {
                        this.IdSousOption01 = idSousOption01;
                        this.IdSousOption02 = idSousOption02;
                        this.IdSousOption03 = idSousOption03;

                        this.IdCaracteristique = idCaracteristique;
                    }

                    public string CaracteristiqueFrToString { get; set; }
                    public string CaracteristiqueAnToString { get; set; }

                    /// <summary>
                    /// Check if value exist in produit_sous_option_combinaison_caracteristique
                    /// </summary>
                    /// <param name="commande"></param>
                    /// <returns></returns>
                    public bool Exist(MySqlCommand commande)
                    {
                        // Runs on the caller's command, which must already have an open
                        // connection. The connection is not closed here.
                        commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                        commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                        commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                        commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristique;
                        commande.CommandText = "select * from produit_sous_option_combinaison_caracteristique where idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03 and idcaracteristique = @idCarac;";
                        // The reader is disposed before returning because the connection cannot
                        // run another command while a reader is open on it. This lets the caller
                        // reuse the command right away.
                        MySqlDataReader data = commande.ExecuteReader();
                        bool existe = data.HasRows;
                        data.Dispose();
                        commande.Parameters.Clear();
                        return existe;
                    }

                    /// <summary>
                    /// Insert new value in produit_sous_option_combinaison_caracteristique
                    /// </summary>
                    public void Insert()
                    {
                        // Opens its own connection. Use the overload that takes a command when the
                        // insert must join an open transaction.
                        using (Connexion connexion = new Connexion(true))
                        {
                            MySqlCommand sql = connexion.MySqlCommande;
                            sql.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                            sql.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                            sql.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                            sql.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristique;
                            sql.Parameters.Add("@nomFr", MySqlDbType.VarChar).Value = NomFr;
                            sql.Parameters.Add("@nomAn", MySqlDbType.VarChar).Value = NomAn;
                            sql.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                            // Positional VALUES list in this order: three sub-option ids,
                            // idcaracteristique, nom_fr, nom_an, ordre. It relies on the table's
                            // column order.
                            sql.CommandText = "insert into produit_sous_option_combinaison_caracteristique values(@idOpt01, @idOpt02, @idOpt03, @idCarac, @nomFr, @nomAn, @ordre);";
                            sql.Connection.Open();
                            sql.ExecuteNonQuery();
                            sql.Connection.Close();
                            sql.Parameters.Clear();
                        }
                    }
                    /// <summary>
                    /// Insert new value in produit_sous_option_combinaison_caracteristique
                    /// <para>Eviter de fermer la connexion d'un transaction</para>
                    /// </summary>
                    /// <param name="commande"></param>
                    public void Insert(MySqlCommand commande)
                    {
                        // Binds the same seven values as Insert() but runs on the caller's
                        // command. The command's connection must already be open.
                        commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                        commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                        commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                        commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristique;
                        commande.Parameters.Add("@nomFr", MySqlDbType.VarChar).Value = NomFr;
                        commande.Parameters.Add("@nomAn", MySqlDbType.VarChar).Value = NomAn;
                        commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                        // The SQL text is identical to the self-connecting Insert, so a change to
                        // the column list must be made in both places.
                        commande.CommandText = "insert into produit_sous_option_combinaison_caracteristique values(@idOpt01, @idOpt02, @idOpt03, @idCarac, @nomFr, @nomAn, @ordre);";
                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }
                    /// <summary>
                    /// Update the attribut
                    /// </summary>
                    public void Update()
                    {
                        // Writes only the two names. The ordre column is left alone and is changed
                        // through UpdateOrdre.
                        using (Connexion connexion = new Connexion(true))
                        {
                            MySqlCommand sql = connexion.MySqlCommande;
                            sql.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                            sql.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                            sql.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                            sql.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristique;
                            sql.Parameters.Add("@nomFr", MySqlDbType.VarChar).Value = NomFr;
                            sql.Parameters.Add("@nomAn", MySqlDbType.VarChar).Value = NomAn;
                            // The row is found by all four key columns; if no row matches, the
                            // statement changes nothing and no error is raised.
                            sql.CommandText = "update produit_sous_option_combinaison_caracteristique set nom_fr = @nomFr, nom_an = @nomAn where idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03 and idcaracteristique = @idCarac;";
                            sql.Connection.Open();
                            sql.ExecuteNonQuery();
                            sql.Connection.Close();
                            sql.Parameters.Clear();
                        }
                    }
                    /// <summary>
                    /// Update the attribut , mais comme d'autre forme deja ouverte en update on relance pas encore une autre connexion
                    /// </summary>
                    /// <param name="commande"></param>
                    public void Update(MySqlCommand commande)
                    {
                        // Same name update as Update(), on the caller's already open command. The
                        // connection is not opened or closed here.
                        commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                        commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                        commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                        commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristique;
                        commande.Parameters.Add("@nomFr", MySqlDbType.VarChar).Value = NomFr;
                        commande.Parameters.Add("@nomAn", MySqlDbType.VarChar).Value = NomAn;
                        // Keep this SQL text in step with the one in Update() above.
                        commande.CommandText = "update produit_sous_option_combinaison_caracteristique set nom_fr = @nomFr, nom_an = @nomAn where idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03 and idcaracteristique = @idCarac;";
                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }
                    /// <summary>
                    /// Update Ordre
                    /// </summary>
                    public void UpdateOrdre(int ordre)
                    {
                        // Writes the ordre given as an argument, not the Ordre property, and
                        // leaves Ordre on this object unchanged.
                        using (Connexion connexion = new Connexion(true))
                        {
                            MySqlCommand sql = connexion.MySqlCommande;
                            sql.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                            sql.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                            sql.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                            sql.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristique;
                            sql.Parameters.Add("@ordre", MySqlDbType.Int16).Value = ordre;
                            // Only the ordre column of the one row matching all four key columns
                            // is changed.
                            sql.CommandText = "update produit_sous_option_combinaison_caracteristique set ordre = @ordre where idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03 and idcaracteristique = @idCarac;";
                            sql.Connection.Open();
                            sql.ExecuteNonQuery();
                            sql.Connection.Close();
                            sql.Parameters.Clear();
                        }
                    }
                }
            }
        }
    }
}
