/*
 * Helper methods that work on one shared MySqlCommand, plus a queue that runs online inventory
 * syncs in the background. Each private helper binds its own parameters, sets CommandText,
 * executes, and then clears the parameters so the next helper can reuse the same command. Together
 * these helpers move a stock's references to another stock id, handle its online and image link
 * rows, and rewrite its location quantities. CreerCombinaison adds a sub-option to a master
 * product's option combinations, either by filling an empty slot in existing combinations or by
 * inserting new ones. UpdateInventaireEnLigne builds unstarted sync tasks and adds them, under a
 * lock, to a list created by ShopifyThreadPool, whose background thread drains and runs that list
 * every 15 seconds.
 */
using RENSATIX.Entites;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RENSATIX
{
    public static partial class Methodes
    {
        #region Fonctions privées  
        /// <summary>
        /// Supprime un stock.
        /// </summary>
        /// <param name="idStck">Id du stock que l'on veut supprimer.</param>
        private static void DeleteStock(MySqlCommand commande, int idStck, int nouveau_id_stck)
        {
            // The old id is matched in every WHERE clause below, and the new id is written into
            // each SET clause.
            commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
            commande.Parameters.Add("@nouveauIdStck", MySqlDbType.Int32).Value = nouveau_id_stck;

            // Every listed table that points at the old stock is moved to the new id first, and
            // only the final statement deletes the stock row, so no listed table still holds the
            // old id when its row goes. For example, with idStck 42 and nouveau_id_stck 7,
            // reception rows with idstock 42 become 7, and then stock 42 is deleted.
            // transfert_stock and transfertdirect_stock are updated on both idstock and
            // idvieux_stock. stock_en_ligne and image_shopifyid_stock are not touched here;
            // separate helpers handle them.
            commande.CommandText = commande.CommandText = "update detail_commande set idstock = @nouveauIdStck where idstock = @idStck;" +
                                                       "update localisationstock set idstock = @nouveauIdStck where idstock = @idStck;" +
                                                       "update mouvementinv set idstock = @nouveauIdStck where idstock = @idStck;" +
                                                       "update reception set idstock = @nouveauIdStck where idstock = @idStck;" +
                                                       "update requisitions_detail set idstock = @nouveauIdStck where idstock = @idStck;" +
                                                       "update transactions_detail set idstock = @nouveauIdStck where idstock = @idStck;" +
                                                       "update reparations_details set idstock = @nouveauIdStck where idstock = @idStck;" +
                                                       "update stock_note set idstock = @nouveauIdStck where idstock = @idStck;" +
                                                       "update stock_pj set idstock = @nouveauIdStck where idstock = @idStck;" +
                                                       "update transfert_detail set idstock = @nouveauIdStck where idstock = @idStck;" +
                                                       "update transfert_stock set idstock = @nouveauIdStck where idstock = @idStck;" +
                                                       "update transfert_stock set idvieux_stock = @nouveauIdStck where idvieux_stock = @idStck;" +
                                                       "update transfertdirect_stock set idstock = @nouveauIdStck where idstock = @idStck;" +
                                                       "update transfertdirect_stock set idvieux_stock = @nouveauIdStck where idvieux_stock = @idStck;" +
                                                       " delete from stock where id = @idStck;";

            // All the statements go to the server as one batch in a single execution.
            commande.ExecuteNonQuery();

            // Clearing leaves the shared command with no parameters, so the next helper can bind
            // @idStck again.
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Vérifier si un stock existe dans la table stock_en_ligne.
        /// </summary>
        /// <param name="idStck">Id du stock.</param>
        /// <returns>Vrai si ça existe, faux sinon.</returns>
        private static bool StockEnLigneExist(MySqlCommand commande, int idStck)
        {
            // The command is shared, so this binding is removed again before the method returns.
            commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

            commande.CommandText = "select idstock from stock_en_ligne where idstock = @idStck;";

            // Only the presence of rows matters here; no column is read.
            MySqlDataReader reader = commande.ExecuteReader();

            // HasRows is true as soon as the query returns at least one row, whatever the row
            // count.
            bool H = reader.HasRows;

            // The reader is disposed before returning so that the same connection can run the
            // caller's next command.
            reader.Dispose();

            commande.Parameters.Clear();

            return H;
        }

        /// <summary>
        /// Mettre à jour les stocks en ligne lorsqu'on supprime un stock.
        /// </summary>
        /// <param name="commande">Commande sql.</param>
        /// <param name="idStckASupprimer">Id du stock à supprimer.</param>
        /// <param name="idStckAConserver">Id du stock à conserver.</param>
        private static void UpdateStockEnLigne(MySqlCommand commande, int idStckASupprimer, int idStckAConserver)
        {
            // Both ids are bound because this helper repoints rows, unlike DeleteStockEnLigne,
            // which only removes them.
            commande.Parameters.Add("@idStckASupprimer", MySqlDbType.Int32).Value = idStckASupprimer;
            commande.Parameters.Add("@idStckAConserver", MySqlDbType.Int32).Value = idStckAConserver;

            // Every stock_en_ligne row for the removed stock is moved to the kept stock. If the
            // kept stock already has rows, both sets now share its id.
            commande.CommandText = "update stock_en_ligne set idstock = @idStckAConserver where idstock = @idStckASupprimer;";

            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }

        /// <summary>
        /// Supprimer un stock en ligne de la table stock_en_ligne.
        /// </summary>
        /// <param name="commande">Commande sql.</param>
        /// <param name="idStck">Id du stock à supprimer.</param>
        private static void DeleteStockEnLigne(MySqlCommand commande, int idStck)
        {
            commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

            // Removes every stock_en_ligne row of the stock; it does nothing if there are none.
            commande.CommandText = "delete from stock_en_ligne where idstock = @idStck;";

            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }

        /// <summary>
        /// Vérifier s'il existe des images dans le lien d'un stock dans la table image_shopifyid_stock.
        /// </summary>
        /// <param name="idStck">Id du stock.</param>
        /// <returns>Vrai si ça existe, faux sinon.</returns>
        private static bool ImageShopifyExist(MySqlCommand commande, int idStck)
        {
            // Works the same way as StockEnLigneExist, but against the image link table.
            commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

            commande.CommandText = "select idstock from image_shopifyid_stock where idstock = @idStck;";

            MySqlDataReader reader = commande.ExecuteReader();

            bool H = reader.HasRows;

            reader.Dispose();

            commande.Parameters.Clear();

            return H;
        }

        /// <summary>
        /// Mettre à jour les images du lien d'un stock quand le stock à supprimer à un lien avec des images (doit être appliqué seulement lorsque le stock à conserver n'a pas de lien avec des images).
        /// </summary>
        /// <param name="commande">Commande sql.</param>
        /// <param name="idStckASupprimer">Id du stock à supprimer.</param>
        /// <param name="idStckAConserver">Id du stock à conserver.</param>
        private static void UpdateImageShopify(MySqlCommand commande, int idStckASupprimer, int idStckAConserver)
        {
            commande.Parameters.Add("@idStckASupprimer", MySqlDbType.Int32).Value = idStckASupprimer;
            commande.Parameters.Add("@idStckAConserver", MySqlDbType.Int32).Value = idStckAConserver;

            // Every image link row of the removed stock now points to the kept stock.
            commande.CommandText = "update image_shopifyid_stock set idstock = @idStckAConserver where idstock = @idStckASupprimer;";

            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }

        /// <summary>
        /// Supprimer les images du lien d'un stock quand le stock à supprimer à un lien avec des images.
        /// </summary>
        /// <param name="commande">Commande sql.</param>
        /// <param name="idStck">Id du stock.</param>
        private static void DeleteImageShopify(MySqlCommand commande, int idStck)
        {
            commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

            // Deletes all image link rows of the stock at once.
            commande.CommandText = "delete from image_shopifyid_stock where idstock = @idStck;";

            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }

        /// <summary>
        /// Obtenir la localisation d'un stock.
        /// </summary>
        /// <param name="idStck">Id du stock à supprimer.</param>
        /// <returns>Liste des localisations d'un stock.</returns>
        private static List<LocalisationStock> GetLocalisationStock(MySqlCommand commande, int idStck)
        {
            // The rows returned here are the locations and quantities that a caller can later
            // delete and reinsert under another stock.
            commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

            commande.CommandText = "select * from localisationstock where idstock = @idStck;";

            MySqlDataReader reader = commande.ExecuteReader();

            List<LocalisationStock> liste = new List<LocalisationStock>();

            // The list is empty when the stock has no location, and it gets one entry per
            // localisationstock row otherwise.
            while (reader.Read())
            {
                LocalisationStock localStock = new LocalisationStock();

                // Columns are read by position from select *, so this order must match the table's
                // column order: id, location, stock, quantity, inventory date.
                // InsertLocalisationStock writes its values in the same order.
                localStock.Id = reader.GetInt32(0);
                localStock.idLocalisation = reader.GetInt32(1);
                localStock.idStock = reader.GetInt32(2);
                localStock.quantite = reader.GetDecimal(3);
                // GetDateTime throws if this column holds a null for any returned row.
                localStock.PriseInventaire = reader.GetDateTime(4);

                liste.Add(localStock);
            }

            reader.Dispose();

            // The reader has been disposed, so the parameters can be cleared and the command
            // reused.
            commande.Parameters.Clear();

            return liste;
        }

        /// <summary>
        /// Supprimer une localisation.
        /// </summary>
        /// <param name="idStck">Id du stock à supprimer.</param>
        /// <param name="idLocalisation">Id de la localisation à supprimer.</param>
        private static void DeleteLocalisationStock(MySqlCommand commande, int idStck, int idLocalisation)
        {
            commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
            commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;

            // Only the row for this exact stock and location pair is removed; the stock's other
            // locations stay.
            commande.CommandText = "delete from localisationstock where idstock = @idStck and idlocalisation = @idLoc;";

            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }

        /// <summary>
        /// Mettre à jour la table localisationstock.
        /// </summary>
        /// <param name="idStck">Id du stock à supprimer.</param>
        /// <param name="idLocalisation">Id de la localisation du stock à supprimer.</param>
        /// <param name="qte">Quantité à mettre dans le nouveau stock.</param>
        private static void InsertLocalisationStock(MySqlCommand commande, int idStck, int idLocalisation, decimal qte)
        {
            commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
            commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;
            commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qte;

            // The first value is null so the database supplies the row id. curdate() stamps the
            // inventory date with the server's current date, not a date taken from the removed
            // row.
            commande.CommandText = "insert into localisationstock values(null, @idLoc, @idStck, @qte, curdate());";

            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }

        /// <summary>
        /// Mettre à jour le coût moyen d'un produit dans la table produit.
        /// </summary>
        /// <param name="idProduit">Id du produit à mettre à jour.</param>
        /// <param name="coutMoyen">Coût moyen à mettre.</param>
        private static void UpdateCoutMoyen(MySqlCommand commande, int idProduit, double coutMoyen)
        {
            // The cost is bound as a double; combinations, by contrast, store their cost as a
            // decimal.
            commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
            commande.Parameters.Add("@coutMoyen", MySqlDbType.Double).Value = coutMoyen;

            commande.CommandText = "update produit set coutmoyen = @coutMoyen where id = @idProd;";

            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }

        public static void CreerCombinaison(MySqlCommand commande, Produit.Option.SousOption sous_option, int idProduitMaitre, int ordre, int? idProduit = null)
        {
            // The master product provides the weight and weight unit, and its latest stock
            // provides the cost and price. These values are copied into every combination this
            // method inserts.
            Produit produit_maitre = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, idProduitMaitre);
            Stock stock_produit_maitre = Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(commande, idProduitMaitre);

            // The master's options are loaded once and used to find the options held in the other
            // two slots.
            List<Produit.Option> options_maitre = Singleton.GetInstance.GetDatabase2.GetProduit.GetOptionsParProduit(commande, idProduitMaitre);

            // Removing the option being added leaves only the other options. An empty list
            // therefore means this sub-option's option is the product's only one.
            options_maitre.RemoveAll(o => o.IdOption == sous_option.IdOption);

            //regarder s'il n'y a pas d'autre option créée
            if (options_maitre.Count <= 0)
            {
                // With no other option, a single combination is created that holds the sub-option
                // in the slot given by ordre and 0 in the other two slots. Any ordre other than 1
                // or 2 falls through to slot 3.
                Produit.Option.Combinaison combinaison;

                // For example, ordre 2 with sub-option 15 gives Combinaison(0, 15, 0, master).
                if (ordre == 1)
                    combinaison = new Produit.Option.Combinaison(sous_option.IdSousOption, 0, 0, idProduitMaitre);
                else if (ordre == 2)
                    combinaison = new Produit.Option.Combinaison(0, sous_option.IdSousOption, 0, idProduitMaitre);
                else
                    combinaison = new Produit.Option.Combinaison(0, 0, sous_option.IdSousOption, idProduitMaitre);

                // IdProduit stays null when the caller passes no product id.
                combinaison.IdProduit = idProduit;
                combinaison.Cout = Convert.ToDecimal(stock_produit_maitre.coutAchat);
                combinaison.Prix = Convert.ToDecimal(stock_produit_maitre.PrixDetail);
                combinaison.Poid = produit_maitre.Poid;
                combinaison.UniteMesurePoid = produit_maitre.UniteMesurePoid;

                // The method returns right after this insert, so the slot-filling logic below runs
                // only when other options exist.
                combinaison.Insert(commande);

                return;
            }

            //ici on ajoute l'option la plus basse pas encore existante
            if (ordre == 1)
            {
                // For ordre 1, the method first looks for the master's combinations whose first
                // slot is still 0.
                var combinaisons_plus_basses = Singleton.GetInstance.GetDatabase2.GetProduit.GetCombinaisonsParProduitEtIdSousOption01AZero(commande, idProduitMaitre);

                //on a des combinaisons
                if (combinaisons_plus_basses.Count > 0)
                {
                    // If such combinations exist, the new sub-option fills slot 1 in place and no
                    // row is inserted. Each of those combinations then has its image and
                    // characteristic keys updated for the new sub-option.
                    Singleton.GetInstance.GetDatabase2.GetProduit.UpdateIdSousOption01(commande, idProduitMaitre,
                        sous_option.IdSousOption);

                    //on vérifie s'il existe des images pour ces combinaisons
                    combinaisons_plus_basses.ForEach(c => c.UpdateCombinaisonPKImageEtCaracteristique(commande, sous_option.IdSousOption, ordre));
                }
                //posibilité 12 et rien
                else
                {
                    // If slot 1 is already used everywhere, new combinations are built from the
                    // other options. Find returns the first option of a given order, or null when
                    // there is none.
                    Produit.Option option2 = options_maitre.Find(opt => opt.Ordre == 2);
                    Produit.Option option3 = options_maitre.Find(opt => opt.Ordre == 3);

                    // These lists start empty so that an absent option and an option without
                    // sub-options are handled the same way in the tests below.
                    List<Produit.Option.SousOption> souss_options_2 = new List<Produit.Option.SousOption>();
                    List<Produit.Option.SousOption> souss_options_3 = new List<Produit.Option.SousOption>();

                    // Sub-options are loaded only for an option that exists.
                    if (option2 != null)
                        souss_options_2 = Singleton.GetInstance.GetDatabase2.GetProduit.GetSousOptionsParOption(commande, option2.IdOption);

                    if (option3 != null)
                        souss_options_3 = Singleton.GetInstance.GetDatabase2.GetProduit.GetSousOptionsParOption(commande, option3.IdOption);

                    //on a 123
                    if (option2 != null && souss_options_2.Count > 0 && option3 != null && souss_options_3.Count > 0)
                    {
                        // When both other options have sub-options, the method inserts their full
                        // cross product with the new sub-option in slot 1. For example, 2
                        // sub-options in option 2 and 3 in option 3 give 6 inserted combinations.
                        foreach (Produit.Option.SousOption soption2 in souss_options_2)
                            foreach (Produit.Option.SousOption soption3 in souss_options_3)
                            {
                                // The slot order of the constructor is slot 1, slot 2, slot 3,
                                // then the master product id.
                                Produit.Option.Combinaison combinaison = new Produit.Option.Combinaison(
                                sous_option.IdSousOption,
                                soption2.IdSousOption,
                                soption3.IdSousOption, idProduitMaitre);

                                // Every inserted combination receives the same cost, price, weight
                                // and unit taken from the master.
                                combinaison.IdProduit = idProduit;
                                combinaison.Cout = Convert.ToDecimal(stock_produit_maitre.coutAchat);
                                combinaison.Prix = Convert.ToDecimal(stock_produit_maitre.PrixDetail);
                                combinaison.Poid = produit_maitre.Poid;
                                combinaison.UniteMesurePoid = produit_maitre.UniteMesurePoid;

                                combinaison.Insert(commande);
                            }

                    }
                    //on a 12
                    else if (option2 != null && souss_options_2.Count > 0)
                    {
                        // If only option 2 has sub-options, one combination is inserted per
                        // sub-option and slot 3 is left at 0.
                        foreach (Produit.Option.SousOption soption2 in souss_options_2)
                        {
                            Produit.Option.Combinaison combinaison = new Produit.Option.Combinaison(
                                sous_option.IdSousOption,
                                soption2.IdSousOption, 0, idProduitMaitre);

                            combinaison.IdProduit = idProduit;
                            combinaison.Cout = Convert.ToDecimal(stock_produit_maitre.coutAchat);
                            combinaison.Prix = Convert.ToDecimal(stock_produit_maitre.PrixDetail);
                            combinaison.Poid = produit_maitre.Poid;
                            combinaison.UniteMesurePoid = produit_maitre.UniteMesurePoid;

                            combinaison.Insert(commande);
                        }
                    }
                    //on a 13
                    else if (option3 != null && souss_options_3.Count > 0)
                    {
                        // If only option 3 has sub-options, slot 2 is left at 0.
                        foreach (Produit.Option.SousOption soption3 in souss_options_3)
                        {
                            Produit.Option.Combinaison combinaison = new Produit.Option.Combinaison(
                                sous_option.IdSousOption,
                                0, soption3.IdSousOption, idProduitMaitre);

                            combinaison.IdProduit = idProduit;
                            combinaison.Cout = Convert.ToDecimal(stock_produit_maitre.coutAchat);
                            combinaison.Prix = Convert.ToDecimal(stock_produit_maitre.PrixDetail);
                            combinaison.Poid = produit_maitre.Poid;
                            combinaison.UniteMesurePoid = produit_maitre.UniteMesurePoid;

                            combinaison.Insert(commande);
                        }
                    }
                    //on a rien
                    else
                    {
                        // If neither other option has sub-options, a single combination holds only
                        // the new sub-option.
                        Produit.Option.Combinaison combinaison = new Produit.Option.Combinaison(
                                sous_option.IdSousOption,
                                0, 0, idProduitMaitre);

                        combinaison.IdProduit = idProduit;
                        combinaison.Cout = Convert.ToDecimal(stock_produit_maitre.coutAchat);
                        combinaison.Prix = Convert.ToDecimal(stock_produit_maitre.PrixDetail);
                        combinaison.Poid = produit_maitre.Poid;
                        combinaison.UniteMesurePoid = produit_maitre.UniteMesurePoid;

                        combinaison.Insert(commande);
                    }
                }
            }
            else if (ordre == 2)
            {
                // The ordre 2 branch mirrors ordre 1: it fills slot 2 where that slot is 0, and
                // otherwise crosses the new sub-option with options 1 and 3.
                var combinaisons_plus_basses = Singleton.GetInstance.GetDatabase2.GetProduit.GetCombinaisonsParProduitEtIdSousOption02AZero(commande, idProduitMaitre);

                //on a des combinaisons
                if (combinaisons_plus_basses.Count > 0)
                {
                    Singleton.GetInstance.GetDatabase2.GetProduit.UpdateIdSousOption02(commande, idProduitMaitre,
                        sous_option.IdSousOption);

                    //on vérifie s'il existe des images pour ces combinaisons
                    combinaisons_plus_basses.ForEach(c => c.UpdateCombinaisonPKImageEtCaracteristique(commande, sous_option.IdSousOption, ordre));
                }
                //posibilité 12 et rien
                else
                {
                    // The other slots for ordre 2 are options 1 and 3.
                    Produit.Option option1 = options_maitre.Find(opt => opt.Ordre == 1);
                    Produit.Option option3 = options_maitre.Find(opt => opt.Ordre == 3);

                    // As in the ordre 1 branch, an option without sub-options counts as absent.
                    List<Produit.Option.SousOption> souss_options_1 = new List<Produit.Option.SousOption>();
                    List<Produit.Option.SousOption> souss_options_3 = new List<Produit.Option.SousOption>();

                    if (option1 != null)
                        souss_options_1 = Singleton.GetInstance.GetDatabase2.GetProduit.GetSousOptionsParOption(commande, option1.IdOption);

                    if (option3 != null)
                        souss_options_3 = Singleton.GetInstance.GetDatabase2.GetProduit.GetSousOptionsParOption(commande, option3.IdOption);

                    //on a 123
                    if (option1 != null && souss_options_1.Count > 0 && option3 != null && souss_options_3.Count > 0)
                    {
                        // This is the cross product of options 1 and 3, with the new sub-option
                        // fixed in the middle slot.
                        foreach (Produit.Option.SousOption soption1 in souss_options_1)
                            foreach (Produit.Option.SousOption soption3 in souss_options_3)
                            {
                                Produit.Option.Combinaison combinaison = new Produit.Option.Combinaison(
                                soption1.IdSousOption,
                                sous_option.IdSousOption,
                                soption3.IdSousOption, idProduitMaitre);

                                combinaison.IdProduit = idProduit;
                                combinaison.Cout = Convert.ToDecimal(stock_produit_maitre.coutAchat);
                                combinaison.Prix = Convert.ToDecimal(stock_produit_maitre.PrixDetail);
                                combinaison.Poid = produit_maitre.Poid;
                                combinaison.UniteMesurePoid = produit_maitre.UniteMesurePoid;

                                combinaison.Insert(commande);
                            }

                    }
                    //on a 12
                    else if (option1 != null && souss_options_1.Count > 0)
                    {
                        foreach (Produit.Option.SousOption soption1 in souss_options_1)
                        {
                            // Only option 1 has sub-options here, so slot 3 is 0.
                            Produit.Option.Combinaison combinaison = new Produit.Option.Combinaison(
                                soption1.IdSousOption,
                                sous_option.IdSousOption, 0, idProduitMaitre);

                            combinaison.IdProduit = idProduit;
                            combinaison.Cout = Convert.ToDecimal(stock_produit_maitre.coutAchat);
                            combinaison.Prix = Convert.ToDecimal(stock_produit_maitre.PrixDetail);
                            combinaison.Poid = produit_maitre.Poid;
                            combinaison.UniteMesurePoid = produit_maitre.UniteMesurePoid;

                            combinaison.Insert(commande);
                        }
                    }
                    //on a 23
                    else if (option3 != null && souss_options_3.Count > 0)
                    {
                        foreach (Produit.Option.SousOption soption3 in souss_options_3)
                        {
                            // Only option 3 has sub-options here, so slot 1 is 0.
                            Produit.Option.Combinaison combinaison = new Produit.Option.Combinaison(
                                0,
                                sous_option.IdSousOption, soption3.IdSousOption, idProduitMaitre);

                            combinaison.IdProduit = idProduit;
                            combinaison.Cout = Convert.ToDecimal(stock_produit_maitre.coutAchat);
                            combinaison.Prix = Convert.ToDecimal(stock_produit_maitre.PrixDetail);
                            combinaison.Poid = produit_maitre.Poid;
                            combinaison.UniteMesurePoid = produit_maitre.UniteMesurePoid;

                            combinaison.Insert(commande);
                        }
                    }
                    //on a rien
                    else
                    {
                        // No other sub-options exist, so the combination is (0, new, 0).
                        Produit.Option.Combinaison combinaison = new Produit.Option.Combinaison(
                                0,
                                sous_option.IdSousOption, 0, idProduitMaitre);

                        combinaison.IdProduit = idProduit;
                        combinaison.Cout = Convert.ToDecimal(stock_produit_maitre.coutAchat);
                        combinaison.Prix = Convert.ToDecimal(stock_produit_maitre.PrixDetail);
                        combinaison.Poid = produit_maitre.Poid;
                        combinaison.UniteMesurePoid = produit_maitre.UniteMesurePoid;

                        combinaison.Insert(commande);
                    }
                }
            }
            else if (ordre == 3)
            {
                // The ordre 3 branch fills slot 3 where it is 0, or otherwise crosses the new
                // sub-option with options 1 and 2. An ordre outside 1 to 3 reaches none of these
                // branches, and nothing is inserted.
                var combinaisons_plus_basses = Singleton.GetInstance.GetDatabase2.GetProduit.GetCombinaisonsParProduitEtIdSousOption03AZero(commande, idProduitMaitre);

                //on a des combinaisons
                if (combinaisons_plus_basses.Count > 0)
                {
                    Singleton.GetInstance.GetDatabase2.GetProduit.UpdateIdSousOption03(commande, idProduitMaitre,
                        sous_option.IdSousOption);

                    //on vérifie s'il existe des images pour ces combinaisons
                    combinaisons_plus_basses.ForEach(c => c.UpdateCombinaisonPKImageEtCaracteristique(commande, sous_option.IdSousOption, ordre));
                }
                //posibilité 12 et rien
                else
                {
                    // The other slots for ordre 3 are options 1 and 2.
                    Produit.Option option1 = options_maitre.Find(opt => opt.Ordre == 1);
                    Produit.Option option2 = options_maitre.Find(opt => opt.Ordre == 2);

                    List<Produit.Option.SousOption> souss_options_1 = new List<Produit.Option.SousOption>();
                    List<Produit.Option.SousOption> souss_options_2 = new List<Produit.Option.SousOption>();

                    if (option1 != null)
                        souss_options_1 = Singleton.GetInstance.GetDatabase2.GetProduit.GetSousOptionsParOption(commande, option1.IdOption);

                    if (option2 != null)
                        souss_options_2 = Singleton.GetInstance.GetDatabase2.GetProduit.GetSousOptionsParOption(commande, option2.IdOption);

                    //on a 123
                    if (option1 != null && souss_options_1.Count > 0 && option2 != null && souss_options_2.Count > 0)
                    {
                        // This is the cross product of options 1 and 2, with the new sub-option in
                        // slot 3.
                        foreach (Produit.Option.SousOption soption1 in souss_options_1)
                            foreach (Produit.Option.SousOption soption2 in souss_options_2)
                            {
                                Produit.Option.Combinaison combinaison = new Produit.Option.Combinaison(
                                soption1.IdSousOption,
                                soption2.IdSousOption,
                                sous_option.IdSousOption, idProduitMaitre);

                                combinaison.IdProduit = idProduit;
                                combinaison.Cout = Convert.ToDecimal(stock_produit_maitre.coutAchat);
                                combinaison.Prix = Convert.ToDecimal(stock_produit_maitre.PrixDetail);
                                combinaison.Poid = produit_maitre.Poid;
                                combinaison.UniteMesurePoid = produit_maitre.UniteMesurePoid;

                                combinaison.Insert(commande);
                            }

                    }
                    //on a 13
                    else if (option1 != null && souss_options_1.Count > 0)
                    {
                        foreach (Produit.Option.SousOption soption1 in souss_options_1)
                        {
                            // Only option 1 has sub-options, so slot 2 is 0.
                            Produit.Option.Combinaison combinaison = new Produit.Option.Combinaison(
                                soption1.IdSousOption,
                                0,
                                sous_option.IdSousOption, idProduitMaitre);

                            combinaison.IdProduit = idProduit;
                            combinaison.Cout = Convert.ToDecimal(stock_produit_maitre.coutAchat);
                            combinaison.Prix = Convert.ToDecimal(stock_produit_maitre.PrixDetail);
                            combinaison.Poid = produit_maitre.Poid;
                            combinaison.UniteMesurePoid = produit_maitre.UniteMesurePoid;

                            combinaison.Insert(commande);
                        }
                    }
                    //on a 23
                    else if (option2 != null && souss_options_2.Count > 0)
                    {
                        foreach (Produit.Option.SousOption soption2 in souss_options_2)
                        {
                            // Only option 2 has sub-options, so slot 1 is 0.
                            Produit.Option.Combinaison combinaison = new Produit.Option.Combinaison(
                                0,
                                soption2.IdSousOption,
                                sous_option.IdSousOption, idProduitMaitre);

                            combinaison.IdProduit = idProduit;
                            combinaison.Cout = Convert.ToDecimal(stock_produit_maitre.coutAchat);
                            combinaison.Prix = Convert.ToDecimal(stock_produit_maitre.PrixDetail);
                            combinaison.Poid = produit_maitre.Poid;
                            combinaison.UniteMesurePoid = produit_maitre.UniteMesurePoid;

                            combinaison.Insert(commande);
                        }
                    }
                    //on a rien
                    else
                    {
                        // No other sub-options exist, so the combination is (0, 0, new).
                        Produit.Option.Combinaison combinaison = new Produit.Option.Combinaison(
                                0,
                                0,
                                sous_option.IdSousOption, idProduitMaitre);

                        combinaison.IdProduit = idProduit;
                        combinaison.Cout = Convert.ToDecimal(stock_produit_maitre.coutAchat);
                        combinaison.Prix = Convert.ToDecimal(stock_produit_maitre.PrixDetail);
                        combinaison.Poid = produit_maitre.Poid;
                        combinaison.UniteMesurePoid = produit_maitre.UniteMesurePoid;

                        combinaison.Insert(commande);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// thread qui sert à démarrer le thread qui synchronisera les inventaires de manière lente, afin de ne pas exécuter de requêtes successives,
        /// surtout au moment de la manipulation de stocks. Lorsque les requêtes seront terminées pour manipulation de stock, il sera appelé afin de ne pas
        /// retarder le traitement de synchronisation.
        /// </summary>
        public static void ShopifyThreadPool()
        {
            // This call creates the lock object and the pending list that UpdateInventaireEnLigne
            // adds its tasks to.
            token_synchro_shopify = new object();
            tasks_synchro_shopify = new List<System.Threading.Tasks.Task>();

            // A single dedicated thread runs every queued sync, so the syncs execute one after
            // another and never overlap.
            thread_synchro_shopify = new System.Threading.Thread(() =>
            {
                // The loop never ends; it stops only when the process exits, because the thread is
                // a background thread.
                while (true)
                {
                    //on copie les tâches à réaliser dans une nouvelle liste pour ne pas ralentir le processus de synchro.
                    List<System.Threading.Tasks.Task> tasks_synchro_en_cours;
                    // The pending list is copied and emptied under the same lock that
                    // UpdateInventaireEnLigne uses when it adds tasks, so no task is lost or run
                    // twice.
                    lock (token_synchro_shopify)
                    {
                        // GetRange copies the whole list into a new list, so the tasks run outside
                        // the lock while new ones keep arriving.
                        tasks_synchro_en_cours = tasks_synchro_shopify.GetRange(0, tasks_synchro_shopify.Count);
                        tasks_synchro_shopify.Clear();
                    }

                    //on doit terminer toutes ces tâches.
                    foreach (var task in tasks_synchro_en_cours)
                    {
                        // The tasks arrive unstarted and run one at a time on this thread. An
                        // exception thrown inside a task is stored on that task and does not stop
                        // the loop.
                        task.RunSynchronously();
                    }

                    //on attend 15 secondes.
                    Thread.Sleep(15000);
                }
            });

            // As a background thread, this loop does not keep the application alive at shutdown.
            thread_synchro_shopify.IsBackground = true;

            // A task queued just after a drain waits for the current batch to run and for the
            // following 15-second sleep before it executes.
            thread_synchro_shopify.Start();
        }

        /// <summary>
        /// Mettre à jour l'inventaire en ligne.
        /// </summary>
        /// <param name="idStock">Id du stock à mettre à jour.</param>
        /// <param name="idLigneTransaction">Id de la ligne de la transaction du produit à modifier</param>
        public static void UpdateInventaireEnLigne(int idSuccursale, int? idStock, int? idLigneTransaction = null, string database = null, string adresseip = null, MySqlCommand commande = null)
        {
            // With neither a stock id nor a transaction line there is nothing to sync, so the
            // method returns.
            if (!idStock.HasValue && !idLigneTransaction.HasValue) return;

            // When a deferred-effects context is active, the sync is registered with that context
            // and not queued here.
            var effets = CommandeContext.EffetsDifferes.Current;
            if (effets != null)
            {
                // The database and address are captured now. An explicit argument takes priority
                // over the context's values, so the later call targets the same place.
                string db = database ?? effets.Database;
                string ip = adresseip ?? effets.Address;
                // The deferred call passes no command, so on mobile the settings are then read
                // through database and ip. The key is built from all three ids. For example,
                // succursale 3, stock 42 and no line give "inventory|3|42|", because a null id
                // prints as empty.
                effets.Ajouter(() => UpdateInventaireEnLigne(idSuccursale, idStock, idLigneTransaction, db, ip),
                    $"inventory|{idSuccursale}|{idStock}|{idLigneTransaction}");
                return;
            }

            // This mode decides whether any sync happens and which sync method runs later.
            Parametre.VentesEnLigne venteEnligne;
            // On mobile the online settings are read from the database on each call, through the
            // caller's command when one is given. On desktop they come from the singleton's
            // settings.
            if (Util.EstMobile)
            {
                Parametre parametreEnLigne = null;
                if (commande == null)
                    parametreEnLigne = new Parametre(database, adresseip, true);
                else
                    parametreEnLigne = new Parametre(commande, null, null, true);

                venteEnligne = parametreEnLigne.EnLigne;
            }
            else
                venteEnligne = Singleton.GetInstance.Parametre.EnLigne;

            // Only the two modes tested here lead to a sync. Any other mode returns before a task
            // is created.
            if (venteEnligne != Parametre.VentesEnLigne.parLeMarchand &&
                venteEnligne != Parametre.VentesEnLigne.parLaSuccursalePrincipale) return;

            // The mobile flag is captured now, and the catch block uses this captured value when
            // the task fails.
            bool hostMobile = Util.EstMobile;

            // The task is created but not started; it runs later on the ShopifyThreadPool thread.
            var nouvelleTache = new System.Threading.Tasks.Task(() =>
            {
                try
                {
                    // On mobile, the client id is looked up for the given database and replaces
                    // the default one.
                    int idClientRensatix = Util.IdClientRensatix;

                    if (Util.EstMobile)
                    {
                        idClientRensatix = UserSql.GetIdClientRensatixParDb(database);
                    }

                    // The connection string is built from the captured database and address, which
                    // may be null when the caller passed none.
                    var syncShop = new ShopifySync.Synchronisation(
                        Util.GetConnectionString(database, false, adresseip), null, null, null, idClientRensatix); //connexion directe, pas de vpn

                    // The sync object's own settings decide the inventory-only switch and the
                    // second store. The sync method itself is chosen from the venteEnligne mode
                    // captured earlier.
                    var parametreEnLigne = syncShop.GetParametreEnLigne();

                    // Inventory-only sync takes priority over both modes.
                    if (parametreEnLigne.SynchroniserSeulementInventaire)
                    {
                        syncShop.StartInventaireSeulement(parametreEnLigne, ShopifySync.Synchronisation.Boutique.Boutique1, idSuccursale, idStock, idLigneTransaction);

                        // The second store is synced only when its URL is not blank and its sync
                        // type is not Non. The same test guards each of the three branches.
                        if (!string.IsNullOrWhiteSpace(parametreEnLigne.UrlBoutique2) &&
                                parametreEnLigne.TypeSyncBoutique2 != ShopifySync.Poco.Parametre.VentesEnLigne.Non)
                            syncShop.StartInventaireSeulement(parametreEnLigne, ShopifySync.Synchronisation.Boutique.Boutique2, idSuccursale, idStock, idLigneTransaction);
                    }
                    //on synchronise seulement le produit qui est modifié
                    else if (venteEnligne == Parametre.VentesEnLigne.parLeMarchand)
                    {
                        // In merchant mode, the changed stock or transaction line is synced with
                        // StartInventaire.
                        syncShop.StartInventaire(parametreEnLigne, ShopifySync.Synchronisation.Boutique.Boutique1, idSuccursale, idStock, idLigneTransaction);

                        if (!string.IsNullOrWhiteSpace(parametreEnLigne.UrlBoutique2) &&
                                parametreEnLigne.TypeSyncBoutique2 != ShopifySync.Poco.Parametre.VentesEnLigne.Non)
                            syncShop.StartInventaire(parametreEnLigne, ShopifySync.Synchronisation.Boutique.Boutique2, idSuccursale, idStock, idLigneTransaction);
                    }
                    else if (venteEnligne == Parametre.VentesEnLigne.parLaSuccursalePrincipale)
                    {
                        // In main-branch mode, StartInventaireAutreCompagnie is used, with the
                        // same store rules.
                        syncShop.StartInventaireAutreCompagnie(parametreEnLigne, ShopifySync.Synchronisation.Boutique.Boutique1, idSuccursale, idStock, idLigneTransaction);

                        if (!string.IsNullOrWhiteSpace(parametreEnLigne.UrlBoutique2) &&
                                parametreEnLigne.TypeSyncBoutique2 != ShopifySync.Poco.Parametre.VentesEnLigne.Non)
                            syncShop.StartInventaireAutreCompagnie(parametreEnLigne, ShopifySync.Synchronisation.Boutique.Boutique2, idSuccursale, idStock, idLigneTransaction);
                    }
                }
                catch (Exception e)
                {
                    // On mobile, errors are ignored. On desktop, the message is shown from the
                    // sync thread, and the loop goes on to the next task.
                    if (hostMobile)
                    {
                        //rien a faire
                    }
                    else
                        MessageBox.Show(e.Message);
                }
            });

            // The task is added under the shared lock, so it cannot be lost while the sync thread
            // is copying and clearing the list.
            lock (token_synchro_shopify)
            {
                tasks_synchro_shopify.Add(nouvelleTache);
            }

        }
    }
}
