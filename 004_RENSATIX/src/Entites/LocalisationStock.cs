/*
 * Reads and changes localisationstock rows, which hold the quantity of one stock item at one
 * storage location. The methods list the non-zero quantities per location for a stock item or a
 * product within one branch, read or set the inventory-taking date, and read a branch's minimum
 * and maximum for a product. DeplacerQuantiteStock moves a quantity between locations. It first
 * computes the new quantities and loads the destination location. It then appends one to two SQL
 * statements to a single command text and runs them in one ExecuteNonQuery. Afterwards it calls
 * Methodes.UpdateInventaireEnLigne for the new branch.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    partial class GetDatabase
    {
        public partial class LocalisationStock
        {
            /// <summary>
            /// When ignorerLocalisationBloquerVente is true, locations with bloque_vente set are
            /// excluded, and type 4 is also dropped when Parametre.LocRetourBloque is set. When it
            /// is false, types 0, 1, 3 and 4 are kept whatever their blocking. Zero quantities are
            /// skipped, but negative quantities are returned.
            /// </summary>
            public List<Entites.LocalisationStock> GetLstLocalisationStockParIdStckEtSuccursaleSansType(int idStock, int idSuccursale, bool ignorerLocalisationBloquerVente)
            {
                using (Connexion daconnexion = new Connexion(true))
                {
                    MySqlCommand laCommande = daconnexion.MySqlCommande;
                    laCommande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                    laCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                    if(ignorerLocalisationBloquerVente)
                    {
                        laCommande.CommandText = "select ls.*, l.nometagere from localisationstock as ls join localisation as l on " +
                                             "l.id = ls.idlocalisation and l.idsuccursale = @idSucc and l.bloque_vente = 0 ";
                        // Each fragment starts inside the join condition and ends with a space, so
                        // the where clause appended next stays valid SQL.
                        if (Singleton.GetInstance.Parametre.LocRetourBloque) laCommande.CommandText += "and (l.type = 0 or l.type = 1 or l.type = 3) ";
                        else laCommande.CommandText += "and (l.type = 0 or l.type = 1 or l.type = 3 or l.type = 4) ";
                        laCommande.CommandText += " where ls.idstock = @idStck and ls.quantite <> 0;";
                    }                       
                    else laCommande.CommandText = "select ls.*, l.nometagere from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc " +
                        "and (l.type = 0 or l.type = 1 or l.type = 3 or l.type = 4) where ls.idstock = @idStck and ls.quantite <> 0;";

                    laCommande.Connection.Open();
                    MySqlDataReader dataReader = laCommande.ExecuteReader();

                    List<Entites.LocalisationStock> lstLocStock = new List<Entites.LocalisationStock>();
                    while (dataReader.Read())
                    {
                        Entites.LocalisationStock locStock = new Entites.LocalisationStock();
                        locStock.Id = dataReader.GetInt32(0);
                        locStock.idLocalisation = dataReader.GetInt32(1);
                        locStock.idStock = dataReader.GetInt32(2);
                        locStock.quantite = dataReader.GetDecimal(3);
                        // Index 5 is the l.nometagere added after ls.*. This works only while ls.*
                        // yields five columns; a new column in localisationstock would shift it.
                        locStock.nom = dataReader.GetString(5);
                        lstLocStock.Add(locStock);
                    }
                    laCommande.Connection.Close();
                    laCommande.Parameters.Clear();
                    return lstLocStock;
                }
            }

            /// <summary>
            /// Joins product to stock to localisationstock, so every stock row of the product
            /// counts. Location types 2, 5 and 8 are excluded, and zero quantities are skipped. The
            /// explicit column list puts the shelf name at index 4.
            /// </summary>
            public List<Entites.LocalisationStock> GetLstLocalisationStockParIdProduitEtSuccursale(int idProduit, int idSuccursale)
            {
                using (Connexion daconnexion = new Connexion(true))
                {
                    MySqlCommand laCommande = daconnexion.MySqlCommande;
                    laCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                    laCommande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    laCommande.CommandText = "select ls.id, ls.idlocalisation, ls.idstock, ls.quantite, l.nometagere from produit as p join stock as stck on " +
                        "stck.idproduit = p.id join localisationstock as ls on ls.idstock = stck.id join localisation as l on l.id = ls.idlocalisation " +
                        "and l.idsuccursale = @idSucc and l.type <> 2 and l.type <> 5 and l.type <> 8 where p.id = @idProd and ls.quantite <> 0;";
                    

                    laCommande.Connection.Open();
                    MySqlDataReader dataReader = laCommande.ExecuteReader();

                    List<Entites.LocalisationStock> lstLocStock = new List<Entites.LocalisationStock>();
                    while (dataReader.Read())
                    {
                        Entites.LocalisationStock locStock = new Entites.LocalisationStock();
                        locStock.Id = dataReader.GetInt32(0);
                        locStock.idLocalisation = dataReader.GetInt32(1);
                        locStock.idStock = dataReader.GetInt32(2);
                        locStock.quantite = dataReader.GetDecimal(3);
                        locStock.nom = dataReader.GetString(4);
                        lstLocStock.Add(locStock);
                    }
                    laCommande.Connection.Close();
                    laCommande.Parameters.Clear();
                    return lstLocStock;
                }
            }

            /// <summary>
            /// Returns DateTime(1, 1, 1) as a marker when no localisationstock row has this id.
            /// </summary>
            public DateTime GetPriseInv(int idLocStck, String database = null, string address = null)
            {
                using (Connexion daconnexion = new Connexion(database, address, true, 0))
                {
                    MySqlCommand laCommande = daconnexion.MySqlCommande;
                    laCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLocStck;
                    laCommande.CommandText = "select priseinventaire from localisationstock where id = @id;";

                    laCommande.Connection.Open();
                    MySqlDataReader dataReader = laCommande.ExecuteReader();

                    DateTime date = new DateTime(1, 1, 1);
                    if (dataReader.Read())
                        date = dataReader.GetDateTime(0);

                    laCommande.Connection.Close();
                    laCommande.Parameters.Clear();
                    return date;
                }
            }

            /// <summary>
            /// The source quantity is rounded to 2 decimals and floored at 0. For example, holding
            /// 5 and moving 7.5 gives -2.5, which is stored as 0. The destination total is rounded
            /// to 4 decimals, so a destination holding 3.25 plus 2 moved gives 5.25.
            /// </summary>
            public void DeplacerQuantiteStock(Entites.LocalisationStock locStock, decimal quantiteStockDeplace, int idLocNouvelle
                , bool locDeplacementExiste, int idNouvelleSuccursale, bool nonGestionInventaire, string database = null, string address = null)
            {

                // Calcul pour l'update de la localisation actuelle.
                decimal quantiteUpdate = Math.Round(locStock.quantite - quantiteStockDeplace, 2);
                if (quantiteUpdate < 0)
                    quantiteUpdate = 0;

                decimal quantiteUpdate2 = 0;
                decimal ancienneQuantite = 0;
                // The destination's current quantity is read only when it differs from the source
                // and already has a row. Otherwise ancienneQuantite and quantiteUpdate2 stay 0.
                if (locStock.idLocalisation != idLocNouvelle && locDeplacementExiste)
                {
                    // Selection du stock courant de la localisation destination
                    ancienneQuantite = GetLocalisationStockParLocalisationetStock(idLocNouvelle, locStock.idStock, database, address).quantite;
                    quantiteUpdate2 = Math.Round(ancienneQuantite + quantiteStockDeplace, 4);
                }

                GetDatabase laBDD = new GetDatabase();
                // This location is read before the connection below is opened. A null result lets
                // the destination statements be appended.
                Entites.Localisation locAVal = laBDD.GetLocalisation.GetLocalisation(idLocNouvelle, database, address);

                using (Connexion daconnexion = new Connexion(database, address, true, 0))
                {
                    MySqlCommand laCommande = daconnexion.MySqlCommande;
                    // Première requête qui permet d'update la quantité actuel
                    laCommande.Parameters.Add("@QuantiteUpdate", MySqlDbType.Decimal).Value = quantiteUpdate;
                    laCommande.Parameters.Add("@IdStockUpdate", MySqlDbType.Int32).Value = locStock.idStock;
                    laCommande.Parameters.Add("@IdLocalisationUpdate", MySqlDbType.Int32).Value = locStock.idLocalisation;
                    // @date is shared by every statement in the batch and holds today's date
                    // without a time part.
                    laCommande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now.Date;

                    // A source that held zero or less before the move gets its inventory-taking
                    // date reset to today, along with the new quantity.
                    if (locStock.quantite <= 0)
                        laCommande.CommandText = "UPDATE localisationstock SET Quantite = @QuantiteUpdate, priseinventaire = @date WHERE idstock = @IdStockUpdate and idlocalisation = @IdLocalisationUpdate;";
                    else
                        laCommande.CommandText = "UPDATE localisationstock SET Quantite = @QuantiteUpdate WHERE idstock = @IdStockUpdate and idlocalisation = @IdLocalisationUpdate;";
                    // Si locAVal.LocalisationNonInventorie = false
                    // on rentre dans le if
                    if (locAVal == null || !locAVal.LocalisationNonInventorie && !nonGestionInventaire || nonGestionInventaire && locAVal.TypeDeLocalisation != Entites.Localisation.Type.parDefault)
                    {
                        //  Si idLocalisation est pas la même que on deplace et que la localisation pour le déploiement de stock n'existe
                        // pas on rentre dans le premier if sinon on passe se if et on va voir la requête qui update la localisation (si elle existe)
                        if (locStock.idLocalisation != idLocNouvelle && !locDeplacementExiste)
                        {
                            // Reached only when the destination check above passes. Because &&
                            // binds before ||, it holds in three cases: the location is null; the
                            // location is inventoried and nonGestionInventaire is false; or
                            // nonGestionInventaire is true and the type is not parDefault.
                            // Otherwise, or when the destination equals the source, only the
                            // source row is updated.
                            laCommande.Parameters.Add("@QuantiteInsert", MySqlDbType.Decimal).Value = quantiteStockDeplace;
                            laCommande.Parameters.Add("@IdStockInsert", MySqlDbType.Int32).Value = locStock.idStock;
                            laCommande.Parameters.Add("@IdLocalisationInsert", MySqlDbType.Int32).Value = idLocNouvelle;

                            laCommande.Parameters["@date"].Value = DateTime.Now.Date;
                            // The leading space separates this statement from the source UPDATE in
                            // the same command text, and both run in a single ExecuteNonQuery. For
                            // example, moving 4 out of 10 to a new location writes 6 at the source
                            // and inserts 4 at the destination.
                            laCommande.CommandText += " INSERT INTO localisationstock (idlocalisation, idstock, quantite, priseinventaire) VALUES" +
                                "(@IdLocalisationInsert, @IdStockInsert, @QuantiteInsert, @date);";
                        }
                        // sinon on update la localisation avec QuantiteUpdate2
                        else if (locStock.idLocalisation != idLocNouvelle && locDeplacementExiste)
                        {
                            laCommande.Parameters.Add("@QuantiteUpdate2", MySqlDbType.Decimal).Value = quantiteUpdate2;
                            laCommande.Parameters.Add("@IdStockUpdate2", MySqlDbType.Int32).Value = locStock.idStock;
                            laCommande.Parameters.Add("@IdLocalisationUpdate2", MySqlDbType.Int32).Value = idLocNouvelle;
                            laCommande.Parameters["@date"].Value = DateTime.Now.Date;
                            // As with the source, a destination that held zero or less gets
                            // today's inventory-taking date.
                            if (ancienneQuantite <= 0)
                                laCommande.CommandText += " UPDATE localisationstock SET Quantite = @QuantiteUpdate2, priseinventaire = @date WHERE idstock = @IdStockUpdate2 and idlocalisation = @IdLocalisationUpdate2;";
                            else
                                laCommande.CommandText += " UPDATE localisationstock SET Quantite = @QuantiteUpdate2 WHERE idstock = @IdStockUpdate2 and idlocalisation = @IdLocalisationUpdate2;"; 
                        }
                    }                                       
                    laCommande.Connection.Open();
                    // Runs every appended statement in one call. The statements use the parameters
                    // added above, which are cleared afterwards.
                    laCommande.ExecuteNonQuery();
                    laCommande.Connection.Close();
                    laCommande.Parameters.Clear();
                }               

                // Called after the connection block has closed, with the destination branch id and
                // the moved stock id.
                Methodes.UpdateInventaireEnLigne(idNouvelleSuccursale, locStock.idStock, null, database, address);
            }

            /// <summary>
            /// Sets the inventory-taking date by localisationstock row id. The parameter is typed
            /// Date.
            /// </summary>
            public void UpdatePriseInv(int idLocStck, DateTime date, string database = null, string address = null)
            {
                using (Connexion daconnexion = new Connexion(database, address, true, 0))
                {
                    MySqlCommand laCommande = daconnexion.MySqlCommande;
                    laCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLocStck;
                    laCommande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                    laCommande.CommandText = "update localisationstock set priseinventaire = @date where id = @id;";

                    laCommande.Connection.Open();
                    laCommande.ExecuteNonQuery();
                    laCommande.Connection.Close();
                    laCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns the pair [minimum, maximum] as doubles, or [0, 0] when the branch has no row
            /// for the product.
            /// </summary>
            public double[] GetMinimumSuccursale(int idProduit, int idSucc)
            {
                using (Connexion daconnexion = new Connexion(true))
                {
                    MySqlCommand laCommande = daconnexion.MySqlCommande;
                    laCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    laCommande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    laCommande.CommandText = "select minimum, maximum from succursale_produit where idsuccursale = @idSucc and idproduit = @idProd;";

                    laCommande.Connection.Open();
                    MySqlDataReader dataReader = laCommande.ExecuteReader();
                    double[] quantites = new double[2];
                    if (dataReader.Read())
                    {
                        quantites[0] = dataReader.GetDouble(0);
                        quantites[1] = dataReader.GetDouble(1);
                    }
                    laCommande.Connection.Close();
                    laCommande.Parameters.Clear();
                    return quantites;
                }
            }
        }
    }
}
