/*
 * Reads and rewrites product images, characteristics, options and file records for merchant and
 * approved products in a MySQL database, with one query per method. Every method takes a
 * MySqlCommand owned by the caller. It adds its own named parameters, sets CommandText, runs the
 * command and then clears the parameters, so one command and its connection can be reused across
 * consecutive calls. Each reader is disposed before the method returns or sends another statement,
 * because a MySQL connection holds only one open reader. Image rows are mapped to
 * ProduitMarchand.Image by column ordinal, so the mappers depend on each table's column order. The
 * next-order readers hand out the highest ordre plus one, and the resequencers renumber existing
 * rows to 1, 2, 3 in their current order.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites {
    public partial class GetDatabase2 {
        #region SolvaRia

        public partial class SolvaRia {
            /// <summary>
            /// Returns a merchant product's images linked to one exact triple of sub-option ids,
            /// sorted by the link table's ordre. All three ids must match, so a 0 passed for a slot
            /// only matches link rows that hold 0 there. Example: (12, 40, 0) matches link rows
            /// with exactly those three values. Each row is img.* followed by cmb.ordre, so the
            /// link's ordre comes after the image table's own seven columns, at ordinal 7.
            /// </summary>
            public List<Solvaria_Regroupement.ProduitMarchand.Image> GetLstImageProduitMarchandParCombinaison(MySqlCommand commande, int idSousOption01, int idSousOption02, int idSousOption03) {
                commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = idSousOption01;
                commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = idSousOption02;
                commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = idSousOption03;
                commande.CommandText = "select img.*,cmb.ordre from produit_marchand_image as img " +
                                       "join produit_marchand_sous_option_combinaison_image as cmb on cmb.idmarchand_image = img.idmarchand_image " +
                                       "where cmb.idmarchand_sous_option_01 = @idOpt01 and cmb.idmarchand_sous_option_02 = @idOpt02 and cmb.idmarchand_sous_option_03 = @idOpt03 " +
                                       "order by cmb.ordre;";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                List<Solvaria_Regroupement.ProduitMarchand.Image> lstImages = new List<Solvaria_Regroupement.ProduitMarchand.Image>();
                while (Lecteur.Read()) {
                    // Ordinal 4 is the only column tested for NULL, and AltText stays null when it
                    // is NULL. A NULL in any other column read below makes its getter throw.
                    string altText = null; if (!Lecteur.IsDBNull(4)) altText = Lecteur.GetString(4);
                    Solvaria_Regroupement.ProduitMarchand.Image produitImage = new Solvaria_Regroupement.ProduitMarchand.Image();
                    produitImage.IdMarchandImage = Lecteur.GetInt32(0);
                    produitImage.IdProduitMarchand = Lecteur.GetInt32(1);
                    // GetValue returns the raw column value and the cast needs a byte array, so a
                    // NULL blob, which arrives as DBNull, throws here.
                    produitImage.ByteImage = (byte[])Lecteur.GetValue(2);
                    // When DeCompressByteArray throws, the empty catch keeps ByteImage as the
                    // bytes read from the column. The image is still returned and the rest of the
                    // list is still read.
                    try {
                        produitImage.ByteImage = Methodes.DeCompressByteArray(produitImage.ByteImage);
                    } catch { }
                    produitImage.MimeType = Lecteur.GetString(3);
                    produitImage.AltText = altText;
                    // Ordinal 6 is taken as the non-null id read into IdImageRensatix; a NULL in
                    // that column makes GetInt32 throw.
                    produitImage.IdImageRensatix = Lecteur.GetInt32(6);
                    // Ordre is the image's position inside this combination, taken from cmb.ordre,
                    // not the image row's own ordre at ordinal 5.
                    produitImage.Ordre = Lecteur.GetInt32(7);
                    lstImages.Add(produitImage);
                }
                // Disposing the reader frees the connection for the caller's next statement.
                // Clearing the parameters leaves the command without the @idOpt names for the next
                // method that adds its own.
                Lecteur.Dispose();
                commande.Parameters.Clear();
                return lstImages;
            }

            /// <summary>
            /// Returns the approved image with this id, or null when there is none. The approved
            /// row's id at ordinal 0 is stored in IdMarchandImage, so for objects built here that
            /// field holds an approved image id.
            /// </summary>
            public Solvaria_Regroupement.ProduitMarchand.Image GetImageApprouveParId(MySqlCommand commande, int idimage) {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idimage;
                commande.CommandText = "select * from produit_approuve_image where idapprouve_image = @id;";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                Solvaria_Regroupement.ProduitMarchand.Image produitImage = null;
                // Only the first row returned is mapped. A missing id leaves produitImage null,
                // and the reader and parameters are still released below.
                if (Lecteur.Read()) {
                    string altText = null; if (!Lecteur.IsDBNull(4)) altText = Lecteur.GetString(4);

                    produitImage = new Solvaria_Regroupement.ProduitMarchand.Image();
                    produitImage.IdMarchandImage = Lecteur.GetInt32(0);
                    produitImage.IdProduitMarchand = Lecteur.GetInt32(1);
                    produitImage.ByteImage = (byte[])Lecteur.GetValue(2);
                    try {
                        produitImage.ByteImage = Methodes.DeCompressByteArray(produitImage.ByteImage);
                    } catch { }
                    produitImage.MimeType = Lecteur.GetString(3);
                    produitImage.AltText = altText;
                    // Only ordinals 0 to 5 are read here, so IdImageRensatix keeps its default
                    // value for approved images.
                    produitImage.Ordre = Lecteur.GetInt32(5);
                }
                Lecteur.Dispose();
                commande.Parameters.Clear();
                return produitImage;
            }

            /// <summary>
            /// Returns null when no merchant image has this id; unlike the approved variant it also
            /// fills IdImageRensatix from ordinal 6.
            /// </summary>
            public Solvaria_Regroupement.ProduitMarchand.Image GetImageMarchandParId(MySqlCommand commande, int idimage) {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idimage;
                commande.CommandText = "select * from produit_marchand_image where idmarchand_image = @id;";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                Solvaria_Regroupement.ProduitMarchand.Image produitImage = null;
                if (Lecteur.Read()) {
                    string altText = null; if (!Lecteur.IsDBNull(4)) altText = Lecteur.GetString(4);

                    produitImage = new Solvaria_Regroupement.ProduitMarchand.Image();
                    produitImage.IdMarchandImage = Lecteur.GetInt32(0);
                    produitImage.IdProduitMarchand = Lecteur.GetInt32(1);
                    produitImage.ByteImage = (byte[])Lecteur.GetValue(2);
                    try {
                        produitImage.ByteImage = Methodes.DeCompressByteArray(produitImage.ByteImage);
                    } catch { }
                    produitImage.MimeType = Lecteur.GetString(3);
                    produitImage.AltText = altText;
                    produitImage.Ordre = Lecteur.GetInt32(5);
                    produitImage.IdImageRensatix = Lecteur.GetInt32(6);
                }
                Lecteur.Dispose();
                commande.Parameters.Clear();
                return produitImage;
            }

            public void SupprimerImageApprouve(MySqlCommand commande, int idImg) {
                commande.Parameters.Add("@idImage", MySqlDbType.Int32).Value = idImg;
                commande.CommandText = "delete from produit_approuve_image where idapprouve_image = @idImage;" +
                                       "delete from produit_approuve_image_shopifyid_stock where idapprouve_image = @idImage;" +
                                       "delete from produit_approuve_sous_option_combinaison_image where idapprouve_image = @idImage;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Lists a product's approved images sorted by the image table's own ordre column,
            /// which is read back from ordinal 5. IdImageRensatix is not read here. An unknown
            /// product id gives an empty list, not null.
            /// </summary>
            public List<Solvaria_Regroupement.ProduitMarchand.Image> GetLstImageProduitApprouve(MySqlCommand commande, int idproduitmarchand) {
                commande.Parameters.Add("@idproduitmarchand", MySqlDbType.Int32).Value = idproduitmarchand;
                commande.CommandText = "select * from produit_approuve_image where idproduit_marchand = @idproduitmarchand order by ordre;";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                List<Solvaria_Regroupement.ProduitMarchand.Image> lstImages = new List<Solvaria_Regroupement.ProduitMarchand.Image>();
                while (Lecteur.Read()) {
                    string altText = null; if (!Lecteur.IsDBNull(4)) altText = Lecteur.GetString(4);

                    Solvaria_Regroupement.ProduitMarchand.Image produitImage = new Solvaria_Regroupement.ProduitMarchand.Image();
                    produitImage.IdMarchandImage = Lecteur.GetInt32(0);
                    produitImage.IdProduitMarchand = Lecteur.GetInt32(1);
                    produitImage.ByteImage = (byte[])Lecteur.GetValue(2);
                    try {
                        produitImage.ByteImage = Methodes.DeCompressByteArray(produitImage.ByteImage);
                    } catch { }
                    produitImage.MimeType = Lecteur.GetString(3);
                    produitImage.AltText = altText;
                    produitImage.Ordre = Lecteur.GetInt32(5);

                    lstImages.Add(produitImage);
                }
                Lecteur.Dispose();
                commande.Parameters.Clear();
                return lstImages;
            }

            /// <summary>
            /// Same as the merchant combination read, but ordinal 5 of img.* is overwritten by
            /// cmb.ordre only through the extra column; here Ordre is read from ordinal 6, the
            /// combination order, not from ordinal 5, which is the image row's own order.
            /// </summary>
            public List<Solvaria_Regroupement.ProduitMarchand.Image> GetLstImageProduitApprouveParCombinaison(MySqlCommand commande, int idSousOption01, int idSousOption02, int idSousOption03) {
                commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = idSousOption01;
                commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = idSousOption02;
                commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = idSousOption03;
                commande.CommandText = "select img.*,cmb.ordre from produit_approuve_image as img " +
                                       "join produit_approuve_sous_option_combinaison_image as cmb on cmb.idapprouve_image = img.idapprouve_image " +
                                       "where cmb.idapprouve_sous_option_01 = @idOpt01 and cmb.idapprouve_sous_option_02 = @idOpt02 and cmb.idapprouve_sous_option_03 = @idOpt03 " +
                                       "order by cmb.ordre;";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                List<Solvaria_Regroupement.ProduitMarchand.Image> lstImages = new List<Solvaria_Regroupement.ProduitMarchand.Image>();
                while (Lecteur.Read()) {
                    string altText = null; if (!Lecteur.IsDBNull(4)) altText = Lecteur.GetString(4);
                    Solvaria_Regroupement.ProduitMarchand.Image produitImage = new Solvaria_Regroupement.ProduitMarchand.Image();
                    produitImage.IdMarchandImage = Lecteur.GetInt32(0);
                    produitImage.IdProduitMarchand = Lecteur.GetInt32(1);
                    produitImage.ByteImage = (byte[])Lecteur.GetValue(2);
                    try {
                        produitImage.ByteImage = Methodes.DeCompressByteArray(produitImage.ByteImage);
                    } catch { }
                    produitImage.MimeType = Lecteur.GetString(3);
                    produitImage.AltText = altText;
                    produitImage.Ordre = Lecteur.GetInt32(6);
                    lstImages.Add(produitImage);
                }
                Lecteur.Dispose();
                commande.Parameters.Clear();
                return lstImages;
            }

            /// <summary>
            /// Renumbers the characteristic rows of one approved combination to 1, 2, 3, keeping
            /// their current ordre order. Example: rows with ordre 2, 5 and 9 become 1, 2 and 3,
            /// and with no rows nothing is updated. The ids are read into a list and the reader
            /// disposed before any update runs, because the connection cannot run a statement while
            /// a reader is open. Rows that share an ordre value keep the order the server returned
            /// them in.
            /// </summary>
            public void ResequencerOrdreCombinaisonCaracteristiqueApprouve(MySqlCommand commande, Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison) {
                commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = combinaison.IdMarchandSousOption01;
                commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = combinaison.IdMarchandSousOption02;
                commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = combinaison.IdMarchandSousOption03;
                commande.CommandText = "select id_caracteristique_filtre from produit_approuve_sous_option_combinaison_caracteristique where idapprouve_sous_option_01 = @idOpt01 and idapprouve_sous_option_02 = @idOpt02 and idapprouve_sous_option_03 = @idOpt03 order by ordre;";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                List<int> lstInt = new List<int>();
                while (Lecteur.Read()) lstInt.Add(Lecteur.GetInt32(0));
                Lecteur.Dispose();

                // @idCarac and @ordre are added once and only their values change for each row.
                // The three @idOpt parameters bound for the select stay on the command, so every
                // update is limited to the same combination.
                commande.Parameters.Add("@idCarac", MySqlDbType.Int32);
                commande.Parameters.Add("@ordre", MySqlDbType.Int16);
                commande.CommandText = "update produit_approuve_sous_option_combinaison_caracteristique set ordre = @ordre where idapprouve_sous_option_01 = @idOpt01 and idapprouve_sous_option_02 = @idOpt02 and idapprouve_sous_option_03 = @idOpt03 and id_caracteristique_filtre = @idCarac;";
                // The lambda captures ordre and increments it after each update, so the nth id
                // read gets ordre n.
                int ordre = 1;
                lstInt.ForEach(id => {
                    commande.Parameters["@idCarac"].Value = id;
                    commande.Parameters["@ordre"].Value = ordre;
                    commande.ExecuteNonQuery();
                    ordre++;
                });
                commande.Parameters.Clear();
            }

            public void ResequencerOrdreCaracteristiqueApprouve(MySqlCommand commande, int idproduitmarchand) {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduitmarchand;
                commande.CommandText = "select id_caracteristique_filtre from produit_approuve_caracteristique where idproduit_marchand = @idProd order by ordre;";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                List<int> lstInt = new List<int>();
                while (Lecteur.Read()) lstInt.Add(Lecteur.GetInt32(0));
                Lecteur.Dispose();

                commande.Parameters.Add("@idCarac", MySqlDbType.Int32);
                commande.Parameters.Add("@ordre", MySqlDbType.Int16);
                commande.CommandText = "update produit_approuve_caracteristique set ordre = @ordre where idproduit_marchand = @idProd and id_caracteristique_filtre = @idCarac;";
                int ordre = 1;
                lstInt.ForEach(id => {
                    commande.Parameters["@idCarac"].Value = id;
                    commande.Parameters["@ordre"].Value = ordre;
                    commande.ExecuteNonQuery();
                    ordre++;
                });
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Collects the French names used for one characteristic in both product-level and
            /// combination-level rows. UNION ALL keeps duplicates and the outer DISTINCT then
            /// removes them, so each name appears once. An id with no rows gives an empty array.
            /// </summary>
            public string[] GetCaracteristiqueCustomSourceFr(MySqlCommand commande, int idCaracteristique) {
                commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = idCaracteristique;
                commande.CommandText = "select distinct(Nom) from (select nom_fr Nom from produit_approuve_caracteristique where id_caracteristique_filtre = @idCarac union all select nom_fr Nom from produit_approuve_sous_option_combinaison_caracteristique where id_caracteristique_filtre = @idCarac) x";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                List<string> lstTmp = new List<string>();
                while (Lecteur.Read()) lstTmp.Add(Lecteur.GetString(0));
                Lecteur.Dispose();
                commande.Parameters.Clear();
                return lstTmp.ToArray();
            }

            /// <summary>
            /// Does the same for English names, reading nom_an from the same two tables and
            /// returning each distinct value once.
            /// </summary>
            public string[] GetCaracteristiqueCustomSourceAn(MySqlCommand commande, int idCaracteristique) {
                commande.Parameters.Add("@idCarac", MySqlDbType.Int16).Value = idCaracteristique;
                commande.CommandText = "select distinct(Nom) from (select nom_an Nom from produit_approuve_caracteristique where id_caracteristique_filtre = @idCarac union all select nom_an Nom from produit_approuve_sous_option_combinaison_caracteristique where id_caracteristique_filtre = @idCarac) x";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                List<string> lstTmp = new List<string>();
                while (Lecteur.Read()) lstTmp.Add(Lecteur.GetString(0));
                Lecteur.Dispose();
                commande.Parameters.Clear();
                return lstTmp.ToArray();
            }

            /// <summary>
            /// Returns one more than the product's highest characteristic ordre, or 1 when it has
            /// none. Example: ordres 1, 2 and 4 give 5, because only the largest value is read and
            /// gaps are not reused.
            /// </summary>
            public int GetProchainOrdreCaracteristiqueApprouve(MySqlCommand commande, int idProduitMarchand) {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduitMarchand;
                commande.CommandText = "select ordre from produit_approuve_caracteristique where idproduit_marchand = @idProd order by ordre desc limit 1;";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                int i = 0;
                // GetInt16 reads ordre as a 16-bit value, the same width the resequencers bind for
                // @ordre.
                if (Lecteur.Read()) i = Lecteur.GetInt16(0);
                Lecteur.Dispose();
                commande.Parameters.Clear();
                i++;
                return i;
            }

            /// <summary>
            /// Computes the same next order for one approved combination, matched on all three
            /// sub-option ids. A combination with no characteristics gets 1, and one whose highest
            /// ordre is 3 gets 4.
            /// </summary>
            public int GetProchainOrdreCaracteristiquePourCombinaisonApprouve(MySqlCommand commande, Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison) {
                commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = combinaison.IdMarchandSousOption01;
                commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = combinaison.IdMarchandSousOption02;
                commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = combinaison.IdMarchandSousOption03;
                commande.CommandText = "select ordre from produit_approuve_sous_option_combinaison_caracteristique where idapprouve_sous_option_01 = @idOpt01 and idapprouve_sous_option_02 = @idOpt02 and idapprouve_sous_option_03 = @idOpt03 order by ordre desc limit 1;";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                int i = 0;
                if (Lecteur.Read()) i = Lecteur.GetInt16(0);
                Lecteur.Dispose();
                commande.Parameters.Clear();
                i++;
                return i;
            }

            /// <summary>
            /// COUNT always returns exactly one row, so the result is the number of approved
            /// combinations for this master product, and 0 when it has none.
            /// </summary>
            public int GetNbreCombinaisonsParProduitApprouve(MySqlCommand commande, int idproduitmarchand) {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduitmarchand;
                commande.CommandText = "select count(idproduit_maitre) from produit_approuve_sous_option_combinaison where idproduit_maitre = @idProd;";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                int i = 0;
                if (Lecteur.Read()) i = Lecteur.GetInt32(0);
                Lecteur.Dispose();
                commande.Parameters.Clear();
                return i;
            }

            /// <summary>
            /// Writes the id into slot 01 of every approved combination of the product where that
            /// slot still holds 0, and leaves slots that are already set alone. Example: calling
            /// with 55 and then with 60 fills the empty slots with 55, and the second call changes
            /// nothing. The 02 and 03 variants below apply the same rule to their own slot.
            /// </summary>
            public void UpdateIdSousOption01(MySqlCommand commande, int idproduitmaitre, int idSousOption01) {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduitmaitre;
                commande.Parameters.Add("@idSousOption01", MySqlDbType.Int32).Value = idSousOption01;
                commande.CommandText = "update produit_approuve_sous_option_combinaison set idapprouve_sous_option_01 = @idSousOption01 where idproduit_maitre = @idProd and idapprouve_sous_option_01 = 0;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Fills slot 02 only where it still holds 0, for this master product's combinations.
            /// </summary>
            public void UpdateIdSousOption02(MySqlCommand commande, int idproduitmaitre, int idSousOption02) {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduitmaitre;
                commande.Parameters.Add("@idSousOption02", MySqlDbType.Int32).Value = idSousOption02;
                commande.CommandText = "update produit_approuve_sous_option_combinaison set idapprouve_sous_option_02 = @idSousOption02 where idproduit_maitre = @idProd and idapprouve_sous_option_02 = 0;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Fills slot 03 only where it still holds 0, for this master product's combinations.
            /// </summary>
            public void UpdateIdSousOption03(MySqlCommand commande, int idproduitmaitre, int idSousOption03) {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduitmaitre;
                commande.Parameters.Add("@idSousOption03", MySqlDbType.Int32).Value = idSousOption03;
                commande.CommandText = "update produit_approuve_sous_option_combinaison set idapprouve_sous_option_03 = @idSousOption03 where idproduit_maitre = @idProd and idapprouve_sous_option_03 = 0;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Returns true when another option of the same product already uses either name. The
            /// option's own id is excluded, so keeping its current names is not a clash. A match on
            /// the French name alone, or on the English name alone, is enough. Only HasRows is
            /// checked, and the rows are never read.
            /// </summary>
            public bool ExistOptionApprouve(MySqlCommand commande, int idproduitmaitre, int idOption, string nomFr, string nomAn) {
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idproduitmaitre;
                commande.Parameters.Add("@idOpt", MySqlDbType.Int32).Value = idOption;
                commande.Parameters.Add("@nomFr", MySqlDbType.String).Value = nomFr;
                commande.Parameters.Add("@nomAn", MySqlDbType.String).Value = nomAn;
                commande.CommandText = "select * from produit_approuve_option where idapprouve_option <> @idOpt and idproduit_marchand = @idProduit and (nom_fr = @nomFr or nom_an = @nomAn);";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                bool b = Lecteur.HasRows;
                Lecteur.Dispose();
                commande.Parameters.Clear();
                return b;
            }

            /// <summary>
            /// Runs the same duplicate-name check for sub-options within one option. Its own id is
            /// excluded, and a match on either language's name returns true.
            /// </summary>
            public bool ExistSousOptionApprouve(MySqlCommand commande, int idOption, int idSousOption, string nomFr, string nomAn) {
                commande.Parameters.Add("@idOpt", MySqlDbType.Int32).Value = idOption;
                commande.Parameters.Add("@idSousOpt", MySqlDbType.Int32).Value = idSousOption;
                commande.Parameters.Add("@nomFr", MySqlDbType.String).Value = nomFr;
                commande.Parameters.Add("@nomAn", MySqlDbType.String).Value = nomAn;
                commande.CommandText = "select * from produit_approuve_sous_option where idapprouve_sous_option <> @idSousOpt and idapprouve_option = @idOpt and (nom_fr = @nomFr or nom_an = @nomAn);";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                bool b = Lecteur.HasRows;
                Lecteur.Dispose();
                commande.Parameters.Clear();
                return b;
            }

            /// <summary>
            /// Returns the option's highest sub-option ordre plus one, or 1 when the option has no
            /// sub-options. Example: ordres 1 and 2 give 3.
            /// </summary>
            public int GetProchainOrdreSousOptionApprouve(MySqlCommand commande, int idOption) {
                commande.Parameters.Add("@idOpt", MySqlDbType.Int32).Value = idOption;
                commande.CommandText = "select ordre from produit_approuve_sous_option where idapprouve_option = @idOpt order by ordre desc limit 1;";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                int i = 0;
                if (Lecteur.Read()) i = Lecteur.GetInt16(0);
                Lecteur.Dispose();
                commande.Parameters.Clear();
                i++;
                return i;
            }

            /// <summary>
            /// Returns the master product id of the approved combination tied to this stock id, or
            /// 0 when there is none. If several rows match, the first row returned is used.
            /// </summary>
            public int GetIdProduitMaitreDansCombinaisonParIdStock(MySqlCommand commande, int idproduitmarchandstock) {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idproduitmarchandstock;
                commande.CommandText = "select idproduit_maitre from produit_approuve_sous_option_combinaison where idproduit_marchand_stock = @id;";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                int id = 0;
                if (Lecteur.Read()) id = Lecteur.GetInt32(0);
                Lecteur.Dispose();
                commande.Parameters.Clear();
                return id;
            }

            /// <summary>
            /// Returns the file record with this id, or null when there is none. Columns 0 to 3 are
            /// passed by ordinal to the Entites.SolvaRia constructor, so a NULL at ordinal 2 or 3
            /// makes GetString throw.
            /// </summary>
            public Entites.SolvaRia GetFichierSolvaRia(MySqlCommand commande, int idSolvaRia) {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idSolvaRia;
                commande.CommandText = "select * from solvaria where idsolvaria = @id;";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                Entites.SolvaRia solvaRia = null;
                if (Lecteur.Read()) solvaRia = new Entites.SolvaRia(Lecteur.GetInt32(0), Lecteur.GetDateTime(1), Lecteur.GetString(2), Lecteur.GetString(3));
                Lecteur.Dispose();
                commande.Parameters.Clear();
                return solvaRia;
            }

            /// <summary>
            /// Uses the same mapping but looks the record up by the fichier column. When several
            /// rows share the name, only the first row returned is used. A missing name gives null.
            /// </summary>
            public Entites.SolvaRia GetFichierSolvaRiaParNomFichier(MySqlCommand commande, string nom) {
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                commande.CommandText = "select * from solvaria where fichier = @nom;";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                Entites.SolvaRia solvaRia = null;
                if (Lecteur.Read()) solvaRia = new Entites.SolvaRia(Lecteur.GetInt32(0), Lecteur.GetDateTime(1), Lecteur.GetString(2), Lecteur.GetString(3));
                Lecteur.Dispose();
                commande.Parameters.Clear();
                return solvaRia;
            }

            /// <summary>
            /// Lists every file record except those whose numero_fichier equals the string '0', and
            /// gives an empty list when none remain. This query binds no parameters, so the final
            /// Clear only removes any the command already carried.
            /// </summary>
            public List<Entites.SolvaRia> getLstFichiersSolvaria(MySqlCommand commande) {
                commande.CommandText = "select * from solvaria where numero_fichier != '0'; ";
                MySqlDataReader Lecteur = commande.ExecuteReader();
                List<Entites.SolvaRia> lst = new List<Entites.SolvaRia>();
                while (Lecteur.Read()) {
                    Entites.SolvaRia solvaRia = new Entites.SolvaRia(Lecteur.GetInt32(0), Lecteur.GetDateTime(1), Lecteur.GetString(2), Lecteur.GetString(3));
                    lst.Add(solvaRia);
                }
                Lecteur.Dispose();
                commande.Parameters.Clear();
                return lst;
            }
        }
        #endregion
    }
}
