/*
 * Reads and updates stock quantities per storage location, and reads supplier-order records, all
 * through a MySqlCommand that the caller supplies and reuses. Each method binds its parameters,
 * sets CommandText, runs the query and maps rows by column position into entity objects. It then
 * disposes the reader and clears the parameters so the same command is ready for the next call.
 * The location-list queries differ in which localisation rows they join (branch, type,
 * bloque_vente and non-inventoried flags) and in how many joined columns they map.
 * DeplacerQuantiteStock combines two of these reads with one batched update, then calls
 * Methodes.UpdateInventaireEnLigne for the destination's branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;
using Microsoft.VisualBasic;
using DevExpress.XtraBars;
using System.Data;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class LocalisationStock
        {
            /// <summary>
            /// Returns the location rows of one stock item across all branches, skipping
            /// localisations of type 2. When ignorerLocalisationBloquerVente is true, only
            /// localisations with bloque_vente = 0 are joined, and locRetourBloque also drops type
            /// 4; otherwise locRetourBloque has no effect. Rows at zero quantity are left out
            /// unless inclureLocNonInventorie is true. In that case zero rows still come back for
            /// localisations flagged non-inventoried. An item with no matching rows yields an empty
            /// list.
            /// </summary>
            public List<RENSATIX.Entites.LocalisationStock> GetLstLocStockParIdStckSansEnCommande(MySqlCommand commande, int idStock, bool ignorerLocalisationBloquerVente, bool locRetourBloque, bool inclureLocNonInventorie = false)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                if (ignorerLocalisationBloquerVente == true)
                {
                    // Extra conditions go into the inner join's ON clause, where they filter like
                    // WHERE conditions. The order of the appends matters: every join condition
                    // must be added before the WHERE fragment is appended.
                    commande.CommandText = "select ls.*, l.nometagere, l.idsuccursale, l.localisation_overstock, l.localisation_prioritaire, l.localisation_pos, l.localisation_noninventorie from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.type <> 2 and l.bloque_vente = 0 ";
                    if (locRetourBloque == true)
                    {
                        commande.CommandText += " and l.type <> 4 ";
                    }
                    if (!inclureLocNonInventorie)
                    {
                        commande.CommandText += " where ls.idstock = @idStck and ls.quantite <> 0;";
                    }
                    else
                    {
                        // Example: a row with quantite 0 in a localisation with
                        // localisation_noninventorie = 1 is returned here, but the plain quantite
                        // <> 0 filter drops it.
                        commande.CommandText += " where ls.idstock = @idStck and (ls.quantite <> 0 or l.localisation_noninventorie = 1);";
                    }
                }
                else
                {
                    commande.CommandText = "select ls.*, l.nometagere, l.idsuccursale, l.localisation_overstock, l.localisation_prioritaire, l.localisation_pos, l.localisation_noninventorie from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.type <> 2 ";
                    if (!inclureLocNonInventorie)
                    {
                        commande.CommandText += " where ls.idstock = @idStck and ls.quantite <> 0;";
                    }
                    else
                    {
                        commande.CommandText += " where ls.idstock = @idStck and (ls.quantite <> 0 or l.localisation_noninventorie = 1);";
                    }
                }

                // Nothing is cached: each call reads the current rows, and the reader must be
                // disposed before the command can run again.
                MySqlDataReader lecture = commande.ExecuteReader();

                List<RENSATIX.Entites.LocalisationStock> listeLocStock = new List<RENSATIX.Entites.LocalisationStock>();
                while (lecture.Read())
                {
                    RENSATIX.Entites.LocalisationStock locStock = new RENSATIX.Entites.LocalisationStock();
                    // Ordinals 0 to 3 come from ls.*, index 4 (the inventory date) is skipped, and
                    // the joined columns start at 5 in select-list order. A column added to
                    // localisationstock would shift every index from 5 on. LocalisationBoutique is
                    // filled from localisation_pos.
                    locStock.Id = lecture.GetInt32(0);
                    locStock.idLocalisation = lecture.GetInt32(1);
                    locStock.idStock = lecture.GetInt32(2);
                    locStock.quantite = lecture.GetDecimal(3);
                    locStock.nom = lecture.GetString(5);
                    locStock.idSuccursale = lecture.GetInt32(6);
                    locStock.LocalisationOverStock = lecture.GetBoolean(7);
                    locStock.LocalisationPrioritaire = lecture.GetBoolean(8);
                    locStock.LocalisationBoutique = lecture.GetBoolean(9);
                    locStock.LocalisationNonInventorie = lecture.GetBoolean(10);
                    listeLocStock.Add(locStock);
                }
                lecture.Dispose();
                // Clearing the parameters lets the caller reuse this command; the next method adds
                // @idStck again and would otherwise find the old parameters still attached.
                commande.Parameters.Clear();
                return listeLocStock;
            }
            /// <summary>
            /// Returns the nonzero-quantity rows of one stock item, limited to one branch. With
            /// ignorerLocalisationBloquerVente false, only localisation types 0, 1, 3 and 4 are
            /// joined and locRetourBloque is not consulted. With it true, bloque_vente = 0 is also
            /// required, and locRetourBloque true narrows the types to 0, 1 and 3.
            /// </summary>
            public List<RENSATIX.Entites.LocalisationStock> GetLstLocalisationStockParIdStckEtSuccursaleSansType(MySqlCommand commande, int idStock, int idSuccursale, bool locRetourBloque, bool ignorerLocalisationBloquerVente)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                if (ignorerLocalisationBloquerVente == true)
                {
                    commande.CommandText = "select ls.*, l.nometagere from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc and l.bloque_vente = 0 ";
                    if (locRetourBloque == true)
                    {
                        commande.CommandText += "and (l.type = 0 or l.type = 1 or l.type = 3) ";
                    }
                    else
                    {
                        commande.CommandText += "and (l.type = 0 or l.type = 1 or l.type = 3 or l.type = 4) ";
                    }
                    commande.CommandText += " where ls.idstock = @idStck and ls.quantite <> 0;";
                }
                else
                {
                    commande.CommandText = "select ls.*, l.nometagere from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc and (l.type = 0 or l.type = 1 or l.type = 3 or l.type = 4) where ls.idstock = @idStck and ls.quantite <> 0;";
                }
                MySqlDataReader lecture = commande.ExecuteReader();
                List<RENSATIX.Entites.LocalisationStock> listeLocStock = new List<RENSATIX.Entites.LocalisationStock>();
                while (lecture.Read())
                {
                    RENSATIX.Entites.LocalisationStock locStock = new RENSATIX.Entites.LocalisationStock();
                    // Only columns 0 to 3 and the shelf name at 5 are mapped, so idSuccursale and
                    // the location flags keep their defaults, unlike in the cross-branch query
                    // above.
                    locStock.Id = lecture.GetInt32(0);
                    locStock.idLocalisation = lecture.GetInt32(1);
                    locStock.idStock = lecture.GetInt32(2);
                    locStock.quantite = lecture.GetDecimal(3);
                    locStock.nom = lecture.GetString(5);
                    listeLocStock.Add(locStock);
                }
                lecture.Dispose();
                commande.Parameters.Clear();
                return listeLocStock;
            }

            /// <summary>
            /// Same branch-limited lookup without a type whitelist, ordered by l.type so rows come
            /// back grouped by ascending localisation type. With ignorerLocalisationBloqueVente
            /// true, blocked localisations are excluded. The type 4 exclusion then comes from
            /// Singleton.GetInstance.Parametre.LocRetourBloque, not from an argument.
            /// </summary>
            public List<RENSATIX.Entites.LocalisationStock> GetLstLocalisationStockParIdStckEtSuccursale(MySqlCommand commande, int idStock, int idSuccursale, bool ignorerLocalisationBloqueVente)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                if (ignorerLocalisationBloqueVente == false)
                {
                    commande.CommandText = "select ls.*, l.nometagere from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc where ls.idstock = @idStck and ls.quantite <> 0 order by l.type;";
                }
                else
                {
                    commande.CommandText = "select ls.*, l.nometagere from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc and l.bloque_vente = 0 ";
                    if (Singleton.GetInstance.Parametre.LocRetourBloque == true)
                    {
                        commande.CommandText += " and l.type <> 4 ";
                    }
                    commande.CommandText += " where ls.idstock = @idStck and ls.quantite <> 0 order by l.type;";
                }

                MySqlDataReader lecture = commande.ExecuteReader();
                List<RENSATIX.Entites.LocalisationStock> listeLocStock = new List<RENSATIX.Entites.LocalisationStock>();
                while (lecture.Read())
                {
                    RENSATIX.Entites.LocalisationStock locStock = new RENSATIX.Entites.LocalisationStock();
                    locStock.Id = lecture.GetInt32(0);
                    locStock.idLocalisation = lecture.GetInt32(1);
                    locStock.idStock = lecture.GetInt32(2);
                    locStock.quantite = lecture.GetDecimal(3);
                    locStock.nom = lecture.GetString(5);
                    listeLocStock.Add(locStock);
                }
                lecture.Dispose();
                commande.Parameters.Clear();
                return listeLocStock;
            }

            /// <summary>
            /// Same query as GetLstLocalisationStockParIdStckEtSuccursale, except that the type 4
            /// exclusion uses the locRetourBloque argument, so the result depends only on the
            /// arguments and not on the shared settings object.
            /// </summary>
            public List<RENSATIX.Entites.LocalisationStock> GetLstLocalisationStockParIdStckEtSuccursaleMobile(MySqlCommand commande, int idStock, int idSuccursale, bool locRetourBloque, bool ignorerLocalisationBloqueVente)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                if (ignorerLocalisationBloqueVente == false)
                {
                    commande.CommandText = "select ls.*, l.nometagere from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc where ls.idstock = @idStck and ls.quantite <> 0 order by l.type;";
                }
                else
                {
                    commande.CommandText = "select ls.*, l.nometagere from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc and l.bloque_vente = 0 ";
                    if(locRetourBloque == true)
                    {
                        commande.CommandText += " and l.type <> 4 ";
                    }
                    commande.CommandText += " where ls.idstock = @idStck and ls.quantite <> 0 order by l.type;";
                }
               
                MySqlDataReader lecture = commande.ExecuteReader();
                List<RENSATIX.Entites.LocalisationStock> listeLocStock = new List<RENSATIX.Entites.LocalisationStock>();
                while (lecture.Read())
                {
                    RENSATIX.Entites.LocalisationStock locStock = new RENSATIX.Entites.LocalisationStock();
                    locStock.Id = lecture.GetInt32(0);
                    locStock.idLocalisation = lecture.GetInt32(1);
                    locStock.idStock = lecture.GetInt32(2);
                    locStock.quantite = lecture.GetDecimal(3);
                    locStock.nom = lecture.GetString(5);
                    listeLocStock.Add(locStock);
                }
                lecture.Dispose();
                commande.Parameters.Clear();
                return listeLocStock;
            }

            /// <summary>
            /// Returns every nonzero-quantity row of the stock item across all branches. The branch
            /// id and shelf name come from the joined localisation, and the inventory date comes
            /// from column 4.
            /// </summary>
            public List<RENSATIX.Entites.LocalisationStock> GetListeLocParIdStock(MySqlCommand commande, int idStock)
            {
                commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
                commande.CommandText = "SELECT ls.*, l.idsuccursale, l.nometagere FROM localisationstock as ls join localisation as l on l.id = ls.idlocalisation where ls.idstock = @idStock and ls.Quantite<>0;";
                MySqlDataReader lecture = commande.ExecuteReader();

                //Reception de la liste
                List<RENSATIX.Entites.LocalisationStock> listeLoc = new List<RENSATIX.Entites.LocalisationStock>();
                while (lecture.Read())
                {
                    // The constructor receives columns 0 to 3, then idsuccursale at 5 and
                    // nometagere at 6. This select puts the branch before the shelf name, the
                    // reverse of the list methods above, so the indexes differ from theirs.
                    RENSATIX.Entites.LocalisationStock l = new RENSATIX.Entites.LocalisationStock(lecture.GetInt32(0), lecture.GetInt32(1), lecture.GetInt32(2), lecture.GetDecimal(3), lecture.GetInt32(5), lecture.GetString(6));
                    l.PriseInventaire = lecture.GetDateTime(4);
                    listeLoc.Add(l);
                }
                lecture.Dispose();
                commande.Parameters.Clear();

                return listeLoc; //On retourne la liste récupérée
            }

            /// <summary>
            /// Same mapping as GetListeLocParIdStock but without the quantity filter, so rows at
            /// zero or negative quantity are included too.
            /// </summary>
            public List<RENSATIX.Entites.LocalisationStock> GetListeLocParIdStockSansCondition(MySqlCommand commande, int idStock)
            {
                commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
                commande.CommandText = "SELECT ls.*, l.idsuccursale, l.nometagere FROM localisationstock as ls join localisation as l on l.id = ls.idlocalisation where ls.idstock = @idStock;";
                MySqlDataReader lecture = commande.ExecuteReader();

                //Reception de la liste
                List<RENSATIX.Entites.LocalisationStock> listeLoc = new List<RENSATIX.Entites.LocalisationStock>();
                while (lecture.Read())
                {
                    RENSATIX.Entites.LocalisationStock l = new RENSATIX.Entites.LocalisationStock(lecture.GetInt32(0), lecture.GetInt32(1), lecture.GetInt32(2), lecture.GetDecimal(3), lecture.GetInt32(5), lecture.GetString(6));
                    l.PriseInventaire = lecture.GetDateTime(4);

                    listeLoc.Add(l);
                }
                lecture.Dispose();
                commande.Parameters.Clear();

                return listeLoc; //On retourne la liste récupérée
            }

            public List<RENSATIX.Entites.LocalisationStock> GetListeLocPosParIdStockAvecQte(MySqlCommand commande, int idStock, int idsuccursale)
            {
                commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
                if(idsuccursale > 0)
                {
                    commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idsuccursale;
                }
                commande.CommandText = "SELECT ls.*, l.idsuccursale, l.nometagere FROM localisationstock as ls join localisation as l on l.id = ls.idlocalisation where ls.idstock = @idStock and ls.Quantite<>0 and l.localisation_pos = 1 ";
                // The parameter and its reference in the SQL are added under the same test so they
                // always stay paired.
                if (idsuccursale > 0) 
                {
                    commande.CommandText += " and l.IdSuccursale = @idSucc;";
                }
                MySqlDataReader lecture = commande.ExecuteReader();

                //Reception de la liste
                List<RENSATIX.Entites.LocalisationStock> listeLoc = new List<RENSATIX.Entites.LocalisationStock>();
                while (lecture.Read())
                {
                    RENSATIX.Entites.LocalisationStock l = new RENSATIX.Entites.LocalisationStock(lecture.GetInt32(0), lecture.GetInt32(1), lecture.GetInt32(2), lecture.GetDecimal(3), lecture.GetInt32(5), lecture.GetString(6));
                    l.PriseInventaire = lecture.GetDateTime(4);
                    listeLoc.Add(l);
                }
                lecture.Dispose();
                commande.Parameters.Clear();

                return listeLoc; //On retourne la liste récupérée
            }

            /// <summary>
            /// Returns the most recent priseinventaire over all location rows of the stock item, or
            /// null when the item has no rows.
            /// </summary>
            public DateTime? GetDernierePriseInv(MySqlCommand commande, int idStck)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.CommandText = "select priseinventaire from localisationstock where idstock = @idStck order by priseinventaire desc limit 1;";
                MySqlDataReader lecture = commande.ExecuteReader();

                DateTime? dteInv = null;
                if (lecture.Read())
                {
                    // A date of 0001-01-01 (DateTime.MinValue) counts as no inventory taken and
                    // also yields null. Rows are sorted descending, so if that value comes first,
                    // no row has a later date.
                    if (lecture.GetDateTime(0).Date != new DateTime(1, 1, 1).Date) dteInv = lecture.GetDateTime(0);
                }
                lecture.Dispose();
                commande.Parameters.Clear();

                return dteInv; //On retourne la date
            }

            /// <summary>
            /// Returns a two-element array: index 0 holds the product's minimum for the branch and
            /// index 1 its maximum, from succursale_produit. When no row exists both stay at 0, so
            /// a missing row looks the same as stored zeros.
            /// </summary>
            public double[] GetMinimumSuccursale(MySqlCommand commande, int idProduit, int idSucc)
            {
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;

                commande.CommandText = "select minimum, maximum from succursale_produit where idsuccursale = @idSucc and idproduit = @idProd;";
                MySqlDataReader lecture = commande.ExecuteReader();
                double[] minMax = new double[2];
                if (lecture.Read())
                {
                    minMax[0] = lecture.GetDouble(0);
                    minMax[1] = lecture.GetDouble(1);
                }
                lecture.Dispose();
                commande.Parameters.Clear();

                return minMax; 
            }

            // déplacer la quantité demandée du stock d'une localisation vers une autre
            public void DeplacerQuantiteStock(MySqlCommand commande, RENSATIX.Entites.LocalisationStock locStock, decimal quantiteStockDeplace, int idLocNouvelle, bool locDeplacementExiste, bool nonGestionInventaire, string database = null, string address = null)
            {
                //locStock est la localisation ou on veut enlever la quantité de stock
                //calcul de la quantité restante à l'ancienne localisation
                decimal quantiteRestanteOld = Math.Round(locStock.quantite - quantiteStockDeplace,2);
                // Example: with 10 at the source and 4 moved, 6 remains. Moving 12 gives -2, which
                // is clamped to 0, while the destination still receives the full 12.
                if (quantiteRestanteOld < 0)
                    quantiteRestanteOld = 0; //pour ne pas avoir de quantité négative

                //Calcul de la quantité restante à la nouvelle localisation si elle existe déjà dans localisationStock
                decimal quantiteRestanteNew = 0;
                decimal quantiteAncienne = 0;
                // The destination's current quantity is read only when it differs from the source
                // and the caller says a row already exists there. Example: the destination holds 3
                // and 4 is moved, so it becomes 7. This sum is rounded to 4 places, while the
                // source remainder is rounded to 2.
                if (locStock.idLocalisation != idLocNouvelle && locDeplacementExiste)
                {
                    quantiteAncienne = GetLocalisationStockParLocalisationetStock(commande,idLocNouvelle,locStock.idStock).quantite;
                    quantiteRestanteNew = Math.Round(quantiteAncienne + quantiteStockDeplace,4);
                }

                //Préparer l'update de l'inventaire
                GetDatabase2 get = new GetDatabase2();
                // Both lookups run on the shared command before this method adds any parameters.
                // locNew may be null; the destination is then still written, but the online
                // inventory refresh at the end is skipped.
                RENSATIX.Entites.Localisation locNew = get.GetLocalisation.GetLocalisation(commande, idLocNouvelle);

                //Modification de la quantité dans la localisation actuelle
                commande.Parameters.Add("@QuantiteUpdate", MySqlDbType.Decimal).Value = quantiteRestanteOld;
                commande.Parameters.Add("@IdStockUpdate", MySqlDbType.Int32).Value = locStock.idStock;
                commande.Parameters.Add("@IdLocalisationUpdate", MySqlDbType.Int32).Value = locStock.idLocalisation;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now.Date;
                // priseinventaire is reset to today only when the source held 0 or less before the
                // move; otherwise the existing date is kept. The WHERE matches on idstock and
                // idlocalisation, so every row for that pair receives the new quantity.
                if (locStock.quantite <= 0) //Quantité nulle actuellement (mais il peut exister d'autres lignes avec quantite différente de 0
                {
                    commande.CommandText = "UPDATE localisationstock SET Quantite = @QuantiteUpdate, priseinventaire = @date WHERE idstock = @IdStockUpdate and idlocalisation = @IdLocalisationUpdate;";
                }
                else //Quantité non-nulle actuellement
                {
                    commande.CommandText = "UPDATE localisationstock SET Quantite = @QuantiteUpdate WHERE idstock = @IdStockUpdate and idlocalisation = @IdLocalisationUpdate;";
                }

                //pas de MAJ de la nouvelle localisation pour les locs non inventoriées
                bool majNouvelleLocalisation = true;
                // Cases: a non-inventoried destination with nonGestionInventaire false gives
                // false, so the destination is not written. nonGestionInventaire true with a
                // parDefault type gives false. nonGestionInventaire true with any other type gives
                // true, even for a non-inventoried destination. An ordinary or missing destination
                // stays true.
                if (locNew != null && (locNew.LocalisationNonInventorie || nonGestionInventaire))
                {
                    majNouvelleLocalisation = nonGestionInventaire && locNew.TypeDeLocalisation != RENSATIX.Entites.Localisation.Type.parDefault;
                }

                if (majNouvelleLocalisation)
                {
                    //Enregistrement de la quantité dans la nouvelle localisation si elle n'existe pas déjà dans localisationStock
                    if (locStock.idLocalisation != idLocNouvelle && !locDeplacementExiste)
                    {
                        // The insert is appended to the source UPDATE so that one ExecuteNonQuery
                        // runs both as a batch; @date serves both statements. When source and
                        // destination are the same localisation, neither branch applies and only
                        // the source row is written, with the reduced quantity.
                        commande.Parameters.Add("@QuantiteInsert", MySqlDbType.Decimal).Value = quantiteStockDeplace;
                        commande.Parameters.Add("@IdStockInsert", MySqlDbType.Int32).Value = locStock.idStock;
                        commande.Parameters.Add("@IdLocalisationInsert", MySqlDbType.Int32).Value = idLocNouvelle;
                        commande.Parameters["@date"].Value = DateTime.Now.Date;
                        commande.CommandText += " INSERT INTO localisationstock (idlocalisation, idstock, quantite, priseinventaire) VALUES(@IdLocalisationInsert, @IdStockInsert, @QuantiteInsert, @date);";
                    }
                    else if (locStock.idLocalisation != idLocNouvelle && locDeplacementExiste)
                    {
                        // The destination follows the same date rule as the source: its
                        // priseinventaire is set to today only when it held 0 or less before
                        // receiving the quantity.
                        commande.Parameters.Add("@QuantiteUpdate2", MySqlDbType.Decimal).Value = quantiteRestanteNew;
                        commande.Parameters.Add("@IdStockUpdate2", MySqlDbType.Int32).Value = locStock.idStock;
                        commande.Parameters.Add("@IdLocalisationUpdate2", MySqlDbType.Int32).Value = idLocNouvelle;
                        commande.Parameters["@date"].Value = DateTime.Now.Date;
                        //si l'ancienne quantité était 0
                        if (quantiteAncienne <= 0)
                        {
                            commande.CommandText += " UPDATE localisationstock SET Quantite = @QuantiteUpdate2, priseinventaire = @date WHERE idstock = @IdStockUpdate2 and idlocalisation = @IdLocalisationUpdate2;";
                        }
                        else
                        {
                            commande.CommandText += " UPDATE localisationstock SET Quantite = @QuantiteUpdate2 WHERE idstock = @IdStockUpdate2 and idlocalisation = @IdLocalisationUpdate2;";
                        }
                    }
                }
                
                // One round trip writes the source and, when applicable, the destination. Clearing
                // afterwards means the command passed to Methodes.UpdateInventaireEnLigne carries
                // none of this method's parameters.
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                //Mise à jour de l'inventaire dans la boutique
                if (locNew != null) Methodes.UpdateInventaireEnLigne(locNew.IdSuccursale, locStock.idStock, null, database, address, commande);
            }

            /// <summary>
            /// Returns the branch of the localisation that holds a given localisationstock row,
            /// looked up by the row's own id rather than by stock id. Returns 1 when no such row
            /// exists.
            /// </summary>
            public int GetIdSuccursale(MySqlCommand commande, int idLocStck)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLocStck;
                commande.CommandText = "select l.idsuccursale from localisationstock as ls join localisation as l on l.id = ls.idlocalisation where ls.id = @id;";

                MySqlDataReader lecture = commande.ExecuteReader();

                int idSuccursale = 1;
                if (lecture.Read())
                    idSuccursale = lecture.GetInt32(0);

                lecture.Dispose();
                commande.Parameters.Clear();

                return idSuccursale;
            }
        }

        public partial class Commande
        {
            public Commande()
            {

            }

            /// <summary>
            /// Returns the delivery address stored for an order, or null when
            /// commande_adresse_livraison has no row for it. Columns 0 and 1 are read as non-null
            /// integers, while the text columns 2 to 4 may be NULL and are passed on as null. Only
            /// the first row is used.
            /// </summary>
            public Entites.CommandeFournisseur.AdresseLivraison GetAdresseLivraison(MySqlCommand commande, int idCommande)
            {
                commande.Parameters.Add("@idComm", MySqlDbType.Int32).Value = idCommande;
                commande.CommandText = "select * from commande_adresse_livraison where idcommande = @idComm;";

                MySqlDataReader lecture = commande.ExecuteReader();
                Entites.CommandeFournisseur.AdresseLivraison adLiv = null;
                if (lecture.Read())
                {
                    //verif null avant de donner les valeurs
                    string adresse1 = null;
                    if (!lecture.IsDBNull(2))
                        adresse1 = lecture.GetString(2);
                    string adresse2 = null;
                    if (!lecture.IsDBNull(3))
                        adresse2 = lecture.GetString(3);
                    string cog = null;
                    if (!lecture.IsDBNull(4))
                        cog = lecture.GetString(4);

                    adLiv = new Entites.CommandeFournisseur.AdresseLivraison(lecture.GetInt32(0), lecture.GetInt32(1), adresse1, adresse2, cog);
                }
                lecture.Dispose();
                commande.Parameters.Clear();

                return adLiv;
            }

            /// <summary>
            /// Reports whether at least one commande row has this nocommande. HasRows is checked
            /// without reading any row, so the selected id is never used.
            /// </summary>
            public bool ExistParNumero(MySqlCommand commande, string num)
            {
                commande.Parameters.Add("@num", MySqlDbType.String).Value = num;
                commande.CommandText = "select id from commande where nocommande = @num;";
                MySqlDataReader lecture = commande.ExecuteReader();

                bool boo = lecture.HasRows;
                lecture.Dispose();
                commande.Parameters.Clear();

                return boo;
            }

            /// <summary>
            /// Loads the order with the given number into a CommandeFournisseur, or returns null
            /// when none matches; if several share the number, only the first row is used. Columns
            /// are mapped by position, so the table's column order must match the constructor's
            /// argument order.
            /// </summary>
            public Entites.CommandeFournisseur GetCommandeParNumero(MySqlCommand commande, string numero)
            {
                commande.Parameters.Add("@numero", MySqlDbType.String).Value = numero;

                commande.CommandText = "SELECT * FROM commande WHERE NoCommande = @numero";
                MySqlDataReader lecture = commande.ExecuteReader();

                Entites.CommandeFournisseur item = null;

                if (lecture.Read())
                {
                    decimal? restant = null; 
                    if (!lecture.IsDBNull(16)) restant = lecture.GetDecimal(16);
                    // Column 13 is stored as a small integer and becomes true for any nonzero
                    // value. Columns 14 and 17 are cast straight to the EnvoyerPar and
                    // ModeDExpedition enums, so an unmapped number gives an unnamed enum value
                    // rather than an error. Column 16 is the only nullable value passed to the
                    // constructor.
                    item = new Entites.CommandeFournisseur(lecture.GetInt32(0), lecture.GetInt32(1), lecture.GetString(2), lecture.GetDateTime(3), lecture.GetString(4), lecture.GetString(5), lecture.GetString(6), lecture.GetDouble(7), lecture.GetInt32(8), lecture.GetString(9), lecture.GetInt32(10), lecture.GetInt32(11), lecture.GetInt32(12), Convert.ToBoolean(lecture.GetInt16(13)), (Entites.CommandeFournisseur.EnvoyerPar)lecture.GetInt16(14), lecture.GetInt32(15), restant,(Entites.CommandeFournisseur.ModeDExpedition)lecture.GetInt16(17));
                    // Column 18 is optional: when it is NULL, CommentaireExpedition keeps the
                    // value the constructor gave it.
                    if (!lecture.IsDBNull(18)) item.CommentaireExpedition = lecture.GetString(18);
                }

                lecture.Dispose();
                commande.Parameters.Clear();

                return item;
            }
        }
    }
}
