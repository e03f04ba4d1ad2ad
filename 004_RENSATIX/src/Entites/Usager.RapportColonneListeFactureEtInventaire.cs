/*
 * Loads one user's show-or-hide flags for report columns and writes changes back to the table
 * rapport_colonne_usager. The constructor reads the user's row through a command the caller
 * supplies, copying each column by position into a bool property. If the user has no row yet, it
 * inserts one with a default set of columns turned on. The update methods each open their own
 * Connexion and change a single column for the row keyed by IdUsager, which the constructor sets.
 * They do not touch the in-memory properties, so the object keeps its loaded values until it is
 * rebuilt.
 */
using MySqlConnector;
using System;

namespace RENSATIX.Entites
{
    public partial class Usager
    {
        public partial class RapportColonne
        {
            /// <summary>
            /// Query la base de données pour obtenir les valeurs de chaque rapport(ou valeur "true" par défaut si aucune configuration n'est enregistrée)
            /// </summary>
            public RapportColonne(MySqlCommand commande, int idUsager)
            {
                // Set before anything else: the parameter below reads this property, and every
                // update method later uses it as the WHERE key, so an object built for the wrong
                // id would update another user's row.
                IdUsager = idUsager;

                // The parameter is added to the caller's command rather than to a new one; it is
                // removed by the Parameters.Clear at the end of the constructor. It is also reused
                // by the insert in the else branch.
                commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                // select * returns columns in table order, and the reads below go by ordinal, not
                // by name. Ordinal 0 is never read. Adding, dropping or reordering a table column
                // shifts every later mapping, so the ordinals here must follow the table
                // definition exactly.
                commande.CommandText = "select * from rapport_colonne_usager where idusager = @idUser;";
                // The constructor never opens the connection, so the caller must pass a command
                // whose connection is already open.
                MySqlDataReader reader = commande.ExecuteReader();

                // Only the first row is read. If several rows share the same idusager, the others
                // are ignored.
                if (reader.Read())
                {
                    // Each flag is stored as a small integer and read with GetInt16.
                    // Convert.ToBoolean turns any nonzero value into true, so 0 gives false while
                    // 1 or 2 give true. A NULL in any of these columns makes the typed read fail
                    // and stops the constructor.
                    ListeFactureClientType = Convert.ToBoolean(reader.GetInt16(1)); // 0 = False , 1 = True
                    ListeFactureClientReference = Convert.ToBoolean(reader.GetInt16(2));
                    ListeFactureClientClient = Convert.ToBoolean(reader.GetInt16(3));
                    ListeFactureClientVendeur = Convert.ToBoolean(reader.GetInt16(4));
                    ListeFactureClientCommandeClient = Convert.ToBoolean(reader.GetInt16(5));


                    // Ordinals 6 to 63 fill the inventory-list flags.
                    // ListeInvNumeroProduitFournisseur sits at ordinal 63, not next to
                    // ListeInvNumeroProduit at 6, because the order follows the table, not the
                    // grouping of the properties.
                    ListeInvNumeroProduit = Convert.ToBoolean(reader.GetInt16(6));
                    ListeInvNumeroStock = Convert.ToBoolean(reader.GetInt16(7));
                    ListeInvDescriptionFr = Convert.ToBoolean(reader.GetInt16(8));
                    ListeInvDescriptionAn = Convert.ToBoolean(reader.GetInt16(9));
                    ListeInvMarquePriveeFr = Convert.ToBoolean(reader.GetInt16(10));
                    ListeInvMarquePriveeAn = Convert.ToBoolean(reader.GetInt16(11));
                    ListeInvCodeUM = Convert.ToBoolean(reader.GetInt16(12));
                    ListeInvUM = Convert.ToBoolean(reader.GetInt16(13));
                    ListeInvCodeCategorie = Convert.ToBoolean(reader.GetInt16(14));
                    ListeInvCategorie = Convert.ToBoolean(reader.GetInt16(15));
                    ListeInvNumeroFournisseur = Convert.ToBoolean(reader.GetInt16(16));
                    ListeInvFournisseur = Convert.ToBoolean(reader.GetInt16(17));
                    ListeInvURL = Convert.ToBoolean(reader.GetInt16(18));
                    ListeInvCUP = Convert.ToBoolean(reader.GetInt16(19));
                    ListeInvCouleur = Convert.ToBoolean(reader.GetInt16(20));
                    ListeInvCollection = Convert.ToBoolean(reader.GetInt16(21));
                    ListeInvStyle = Convert.ToBoolean(reader.GetInt16(22));
                    ListeInvLongueur = Convert.ToBoolean(reader.GetInt16(23));
                    ListeInvLargeur = Convert.ToBoolean(reader.GetInt16(24));
                    ListeInvEmballage = Convert.ToBoolean(reader.GetInt16(25));
                    ListeInvNbreUniteParEmballage = Convert.ToBoolean(reader.GetInt16(26));
                    ListeInvTotalParEmballage = Convert.ToBoolean(reader.GetInt16(27));
                    ListeInvNbreBoiteParPalette = Convert.ToBoolean(reader.GetInt16(28));
                    ListeInvControleQuantiteVendue = Convert.ToBoolean(reader.GetInt16(29));
                    ListeInvSeVendEnUnLot = Convert.ToBoolean(reader.GetInt16(30));
                    ListeInvPrixGeler = Convert.ToBoolean(reader.GetInt16(31));
                    ListeInvLotTeinture = Convert.ToBoolean(reader.GetInt16(32));
                    ListeInvEtiquette = Convert.ToBoolean(reader.GetInt16(33));
                    ListeInvDerniereCommande = Convert.ToBoolean(reader.GetInt16(34));
                    ListeInvDerniereReception = Convert.ToBoolean(reader.GetInt16(35));
                    ListeInvPriseInventaire = Convert.ToBoolean(reader.GetInt16(36));
                    // Each line is the same pattern, so the ordinal is the only thing that ties a
                    // property to its column. Swapping two numbers here silently swaps which
                    // report column each setting controls.
                    ListeInvSeVendEnLigne = Convert.ToBoolean(reader.GetInt16(37));
                    ListeInvActif = Convert.ToBoolean(reader.GetInt16(38));
                    ListeInvCoutUnitaire = Convert.ToBoolean(reader.GetInt16(39));
                    ListeInvCoutTotal = Convert.ToBoolean(reader.GetInt16(40));
                    ListeInvCoutMoyen = Convert.ToBoolean(reader.GetInt16(41));
                    ListeInvCoutMoyenTotal = Convert.ToBoolean(reader.GetInt16(42));
                    ListeInvProvisionTransportUnitaire = Convert.ToBoolean(reader.GetInt16(43));
                    ListeInvSurchargeAchat = Convert.ToBoolean(reader.GetInt16(44));
                    ListeInvPrixUnitaire = Convert.ToBoolean(reader.GetInt16(45));
                    ListeInvPrixUnitaireLiquidation = Convert.ToBoolean(reader.GetInt16(46));
                    ListeInvPrixTotal = Convert.ToBoolean(reader.GetInt16(47));
                    ListeInvProfitPotentiel = Convert.ToBoolean(reader.GetInt16(48));
                    ListeInvPrix1 = Convert.ToBoolean(reader.GetInt16(49));
                    ListeInvPrix2 = Convert.ToBoolean(reader.GetInt16(50));
                    ListeInvPrix3 = Convert.ToBoolean(reader.GetInt16(51));
                    ListeInvCoutPromotion = Convert.ToBoolean(reader.GetInt16(52));
                    ListeInvPrixPromotion = Convert.ToBoolean(reader.GetInt16(53));
                    ListeInvDebutPromotion = Convert.ToBoolean(reader.GetInt16(54));
                    ListeInvFinPromotion = Convert.ToBoolean(reader.GetInt16(55));
                    ListeInvFinPromotionCoutant = Convert.ToBoolean(reader.GetInt16(56));
                    ListeInvLocalisation = Convert.ToBoolean(reader.GetInt16(57));
                    ListeInvQteEnMain = Convert.ToBoolean(reader.GetInt16(58));
                    ListeInvQteEnReserve = Convert.ToBoolean(reader.GetInt16(59));
                    ListeInvQteEnCommande = Convert.ToBoolean(reader.GetInt16(60));
                    ListeInvQteDisponible = Convert.ToBoolean(reader.GetInt16(61));
                    ListeInvQteNonExpedie = Convert.ToBoolean(reader.GetInt16(62));
                    ListeInvNumeroProduitFournisseur = Convert.ToBoolean(reader.GetInt16(63));

                    // Ordinals 64 to 81 fill the profitability flags.
                    ProfitabiliteLigne = Convert.ToBoolean(reader.GetInt16(64));
                    ProfitabiliteDescription = Convert.ToBoolean(reader.GetInt16(65));
                    ProfitabiliteQuantite = Convert.ToBoolean(reader.GetInt16(66));
                    ProfitabiliteCoutUnitaire = Convert.ToBoolean(reader.GetInt16(67));
                    ProfitabiliteProvision = Convert.ToBoolean(reader.GetInt16(68));
                    ProfitabiliteCoutTotal = Convert.ToBoolean(reader.GetInt16(69));
                    ProfitabiliteInstallationOctroye = Convert.ToBoolean(reader.GetInt16(70));
                    ProfitabilitePrixVente = Convert.ToBoolean(reader.GetInt16(71));
                    ProfitabiliteEscompte = Convert.ToBoolean(reader.GetInt16(72));
                    ProfitabilitePrixVenteModifie = Convert.ToBoolean(reader.GetInt16(73));
                    ProfitabiliteMajorationOriginale = Convert.ToBoolean(reader.GetInt16(74));
                    ProfitabiliteMajorationModifie = Convert.ToBoolean(reader.GetInt16(75));
                    ProfitabilitePrixTotalActuel = Convert.ToBoolean(reader.GetInt16(76));
                    ProfitabilitePrixTotalModifie = Convert.ToBoolean(reader.GetInt16(77));
                    ProfitabiliteCoutBudgetSoumission = Convert.ToBoolean(reader.GetInt16(78));
                    ProfitabiliteVariationCoutBudget = Convert.ToBoolean(reader.GetInt16(79));
                    ProfitabiliteProfit = Convert.ToBoolean(reader.GetInt16(80));
                    ProfitabiliteProfitBrute = Convert.ToBoolean(reader.GetInt16(81));

                    // Ordinals 82 to 95 return to inventory-list flags after the profitability
                    // block. Columns added to the table later sit after the existing ones,
                    // whatever group their property belongs to.
                    ListeInvRetire = Convert.ToBoolean(reader.GetInt16(82));
                    ListeInvDiscontinue = Convert.ToBoolean(reader.GetInt16(83));
                    ListeInvProduitSolvaria = Convert.ToBoolean(reader.GetInt16(84));
                    ListeInvCoutPlusProvision = Convert.ToBoolean(reader.GetInt16(85));
                    ListeInvCoutPlusProvisionTotal = Convert.ToBoolean(reader.GetInt16(86));
                    ListeInvEpaisseur = Convert.ToBoolean(reader.GetInt16(87));
                    ListeInvPoids = Convert.ToBoolean(reader.GetInt16(88));
                    ListeInvPoidsUm = Convert.ToBoolean(reader.GetInt16(89));
                    ListeInvQteVendue = Convert.ToBoolean(reader.GetInt16(90));
                    ListeInvEmplacementPlancher = Convert.ToBoolean(reader.GetInt16(91));
                    ListeInvTypeVente = Convert.ToBoolean(reader.GetInt16(92));
                    ListeInvPaysOrigine = Convert.ToBoolean(reader.GetInt16(93));
                    ListeInvFabricant = Convert.ToBoolean(reader.GetInt16(94));
                    ListeInvImportateur = Convert.ToBoolean(reader.GetInt16(95));

                    // Ordinals 96 to 103 fill the inventory search flags.
                    RechercheInvCategorie = Convert.ToBoolean(reader.GetInt16(96));
                    RechercheInvPrix = Convert.ToBoolean(reader.GetInt16(97));
                    RechercheInvUM = Convert.ToBoolean(reader.GetInt16(98));
                    RechercheInvCollection = Convert.ToBoolean(reader.GetInt16(99));
                    RechercheInvStyle = Convert.ToBoolean(reader.GetInt16(100));
                    RechercheInvCouleur = Convert.ToBoolean(reader.GetInt16(101));
                    RechercheInvDimension = Convert.ToBoolean(reader.GetInt16(102));
                    RechercheInvEmplacement = Convert.ToBoolean(reader.GetInt16(103));

                    // The last two ordinals read are 104 and 105. A table with fewer columns makes
                    // these reads fail, and extra columns beyond 105 are ignored.
                    ProfitabiliteInstallationOctroyeEngage = Convert.ToBoolean(reader.GetInt16(104));
                    ProfitabiliteInstallationOctroyePaye = Convert.ToBoolean(reader.GetInt16(105));
                }
                else
                {
                    // The reader must be closed before the same connection can run the insert,
                    // because MySQL allows only one open reader per connection.
                    reader.Dispose();

                    // Creates the row on first use so the update methods have a row to change.
                    // Only 25 flag columns are listed, all set to 1, and @idUser is still bound
                    // from the select. The other columns take whatever default the table defines.
                    commande.CommandText = "insert into rapport_colonne_usager (idusager,liste_facture_client_type,liste_facture_client_reference,liste_facture_client_client,liste_facture_client_vendeur,liste_inv_numero_produit,liste_inv_description_fr,liste_inv_qte_en_main,liste_inv_qte_en_reserve,liste_inv_qte_en_commande,liste_inv_qte_disponible,liste_inv_code_um,liste_inv_categorie,profitabilite_ligne,profitabilite_description,profitabilite_quantite,profitabilite_cout_unitaire,profitabilite_provision,profitabilite_cout_total,profitabilite_prix_vente,profitabilite_escompte,profitabilite_prix_vente_modifie,profitabilite_majoration_originale,profitabilite_majoration_modifie,profitabilite_prix_total_actuel,profitabilite_prix_total_modifie) values(@idUser,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1);";
                    // Without this row, every later UPDATE keyed on idusager would match zero rows
                    // and change nothing, with no error.
                    commande.ExecuteNonQuery();

                    // These assignments mirror the columns the insert wrote as 1, so the object
                    // matches the new row without reading it back. Properties not assigned here
                    // keep the values they had when the object was created.
                    ListeFactureClientType = true;
                    ListeFactureClientReference = true;
                    ListeFactureClientClient = true;
                    ListeFactureClientVendeur = true;
                    ListeInvNumeroProduit = true;
                    ListeInvDescriptionFr = true;
                    ListeInvQteEnMain = true;
                    ListeInvQteEnReserve = true;
                    ListeInvQteEnCommande = true;
                    ListeInvQteDisponible = true;
                    ListeInvCodeUM = true;
                    ListeInvCategorie = true;
                    ProfitabiliteLigne = true;
                    ProfitabiliteDescription = true;
                    ProfitabiliteQuantite = true;
                    ProfitabiliteCoutUnitaire = true;
                    ProfitabiliteProvision = true;
                    ProfitabiliteCoutTotal = true;
                    ProfitabilitePrixVente = true;
                    ProfitabiliteEscompte = true;
                    ProfitabilitePrixVenteModifie = true;
                    ProfitabiliteMajorationOriginale = true;
                    ProfitabiliteMajorationModifie = true;
                    ProfitabilitePrixTotalActuel = true;
                    ProfitabilitePrixTotalModifie = true;
                    // The search flags are set true only on the object. The insert does not list
                    // their columns, so the stored row gets the table defaults for them, and a
                    // later reload can show different values.
                    RechercheInvCategorie = true;
                    RechercheInvUM = true;
                    RechercheInvCollection = true;
                    RechercheInvStyle = true;
                    RechercheInvCouleur = true;
                    RechercheInvDimension = true;

                }
                // Closes the reader on the path where a row was found. On the insert path the
                // reader was already disposed above, and it is disposed again here.
                reader.Dispose();

                // Removes @idUser from the caller's command so the command can be reused with a
                // fresh parameter set. This runs only if nothing above threw.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Modifie le type de colonne pour liste facture client
            /// </summary>
            public void UpdateListeFactureClientType(bool type)
            {
                // Each update builds its own Connexion rather than using the constructor's
                // command, so it can run at any time after construction. The using block disposes
                // the Connexion even when the statement fails.
                using (Connexion connexion = new(true))
                {
                    // The command comes from the Connexion just created and is bound to that
                    // Connexion's connection.
                    MySqlCommand commande = connexion.MySqlCommande;

                    // Convert.ToInt16 maps true to 1 and false to 0, the same values the
                    // constructor's Convert.ToBoolean reads back as true and false.
                    commande.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    // The row is located only by the id stored at construction. If that row is
                    // missing, the UPDATE affects zero rows and the method still returns normally.
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                    // Writes the column the constructor reads at ordinal 1 into
                    // ListeFactureClientType. This property is not changed, so the object shows
                    // the old value until it is rebuilt.
                    commande.CommandText = "update rapport_colonne_usager set liste_facture_client_type = @int where idusager = @idUser;";
                    // Opened right before running and closed right after, so the connection is
                    // held open only for this single statement.
                    commande.Connection.Open();


                    // The affected-row count returned here is discarded, so the caller cannot tell
                    // whether a row was actually changed.
                    commande.ExecuteNonQuery();


                    // If ExecuteNonQuery throws, this Close and the Clear below are skipped, and
                    // only the using block's disposal of the Connexion runs.
                    commande.Connection.Close();
                    // Clears the parameters so @int and @idUser are not left on the command.
                    commande.Parameters.Clear();

                }
            }

            /// <summary>
            /// Modifie le type de colonne pour liste facture client
            /// </summary>
            public void UpdateListeFactureClientReference(bool type)
            {
                // Uses the same open, execute and close sequence as UpdateListeFactureClientType.
                // Only the column name in the SQL differs.
                using (Connexion connexion = new(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                    // Writes the column loaded into ListeFactureClientReference from ordinal 2.
                    commande.CommandText = "update rapport_colonne_usager set liste_facture_client_reference = @int where idusager = @idUser;";
                    commande.Connection.Open();


                    commande.ExecuteNonQuery();


                    commande.Connection.Close();
                    commande.Parameters.Clear();

                }
            }

            /// <summary>
            /// Modifie le type de colonne pour liste facture client
            /// </summary>
            public void UpdateListeFactureClientClient(bool type)
            {
                using (Connexion connexion = new(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                    // Writes the column loaded into ListeFactureClientClient from ordinal 3.
                    commande.CommandText = "update rapport_colonne_usager set liste_facture_client_client = @int where idusager = @idUser;";
                    commande.Connection.Open();


                    commande.ExecuteNonQuery();


                    commande.Connection.Close();
                    commande.Parameters.Clear();

                }
            }

            /// <summary>
            /// Modifie le type de colonne pour liste facture client
            /// </summary>
            public void UpdateListeFactureClientVendeur(bool type)
            {
                using (Connexion connexion = new(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                    // Writes the column loaded into ListeFactureClientVendeur from ordinal 4.
                    commande.CommandText = "update rapport_colonne_usager set liste_facture_client_vendeur = @int where idusager = @idUser;";
                    commande.Connection.Open();


                    commande.ExecuteNonQuery();


                    commande.Connection.Close();
                    commande.Parameters.Clear();

                }
            }

            /// <summary>
            /// Modifie le type de colonne pour liste facture client
            /// </summary>
            public void UpdateListeFactureClientCommandeClient(bool type)
            {
                using (Connexion connexion = new(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                    // Writes the column loaded into ListeFactureClientCommandeClient from ordinal
                    // 5. This column is not in the constructor's default insert, so until this
                    // runs the row holds the table's default for it.
                    commande.CommandText = "update rapport_colonne_usager set liste_facture_client_commande_client = @int where idusager = @idUser;";
                    commande.Connection.Open();


                    commande.ExecuteNonQuery();


                    commande.Connection.Close();
                    commande.Parameters.Clear();

                }
            }

            /// <summary>
            /// Modifie le type de colonne pour liste inventaire
            /// </summary>
            public void UpdateListeInvNumeroProduit(bool type)
            {
                using (Connexion connexion = new(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                    // Writes the column loaded into ListeInvNumeroProduit from ordinal 6, one of
                    // the columns the default insert turns on.
                    commande.CommandText = "update rapport_colonne_usager set liste_inv_numero_produit = @int where idusager = @idUser;";
                    commande.Connection.Open();


                    commande.ExecuteNonQuery();


                    commande.Connection.Close();
                    commande.Parameters.Clear();

                }
            }

            /// <summary>
            /// Modifie le type de colonne pour liste inventaire
            /// </summary>
            public void UpdateListeInvNumeroProduitFournisseur(bool type)
            {
                using (Connexion connexion = new(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                    // Writes the column loaded into ListeInvNumeroProduitFournisseur from ordinal
                    // 63, near the end of the first inventory block.
                    commande.CommandText = "update rapport_colonne_usager set liste_inv_numero_produit_fournisseur = @int where idusager = @idUser;";
                    commande.Connection.Open();


                    commande.ExecuteNonQuery();


                    commande.Connection.Close();
                    commande.Parameters.Clear();

                }
            }

            /// <summary>
            /// Modifie le type de colonne pour liste inventaire
            /// </summary>
            public void UpdateListeInvNumeroStock(bool type)
            {
                using (Connexion connexion = new(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                    // Writes the column loaded into ListeInvNumeroStock from ordinal 7. The
                    // default insert does not set it.
                    commande.CommandText = "update rapport_colonne_usager set liste_inv_numero_stock = @int where idusager = @idUser;";
                    commande.Connection.Open();


                    commande.ExecuteNonQuery();


                    commande.Connection.Close();
                    commande.Parameters.Clear();

                }
            }

            /// <summary>
            /// Modifie le type de colonne pour liste inventaire
            /// </summary>
            public void UpdateListeInvDescriptionFr(bool type)
            {
                using (Connexion connexion = new(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                    // Writes the column loaded into ListeInvDescriptionFr from ordinal 8. The
                    // default insert turns it on.
                    commande.CommandText = "update rapport_colonne_usager set liste_inv_description_fr = @int where idusager = @idUser;";
                    commande.Connection.Open();


                    commande.ExecuteNonQuery();


                    commande.Connection.Close();
                    commande.Parameters.Clear();

                }
            }

            /// <summary>
            /// Modifie le type de colonne pour liste inventaire
            /// </summary>
            public void UpdateListeInvDescriptionAn(bool type)
            {
                using (Connexion connexion = new(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                    // Writes the column loaded into ListeInvDescriptionAn from ordinal 9. The
                    // default insert does not set it.
                    commande.CommandText = "update rapport_colonne_usager set liste_inv_description_an = @int where idusager = @idUser;";
                    commande.Connection.Open();


                    commande.ExecuteNonQuery();


                    commande.Connection.Close();
                    commande.Parameters.Clear();

                }
            }

            /// <summary>
            /// Modifie le type de colonne pour liste inventaire
            /// </summary>
            public void UpdateListeInvMarquePriveeFr(bool type)
            {
                using (Connexion connexion = new(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                    // Writes the column loaded into ListeInvMarquePriveeFr from ordinal 10.
                    commande.CommandText = "update rapport_colonne_usager set liste_inv_marque_privee_fr = @int where idusager = @idUser;";
                    commande.Connection.Open();


                    commande.ExecuteNonQuery();


                    commande.Connection.Close();
                    commande.Parameters.Clear();

                }
            }

            /// <summary>
            /// Modifie le type de colonne pour liste inventaire
            /// </summary>
            public void UpdateListeInvMarquePriveeAn(bool type)
            {
                using (Connexion connexion = new(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                    // Writes the column loaded into ListeInvMarquePriveeAn from ordinal 11.
                    commande.CommandText = "update rapport_colonne_usager set liste_inv_marque_privee_an = @int where idusager = @idUser;";
                    commande.Connection.Open();


                    commande.ExecuteNonQuery();


                    commande.Connection.Close();
                    commande.Parameters.Clear();

                }
            }

            /// <summary>
            /// Modifie le type de colonne pour liste inventaire
            /// </summary>
            public void UpdateListeInvCodeUM(bool type)
            {
                using (Connexion connexion = new(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                    // Writes the column loaded into ListeInvCodeUM from ordinal 12. The default
                    // insert turns it on.
                    commande.CommandText = "update rapport_colonne_usager set liste_inv_code_um = @int where idusager = @idUser;";
                    commande.Connection.Open();


                    commande.ExecuteNonQuery();


                    commande.Connection.Close();
                    commande.Parameters.Clear();

                }
            }

            /// <summary>
            /// Modifie le type de colonne pour liste inventaire
            /// </summary>
            public void UpdateListeInvUM(bool type)
            {
                using (Connexion connexion = new(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                    // Writes the column loaded into ListeInvUM from ordinal 13. It is separate
                    // from the code_um column above, and the default insert does not set it.
                    commande.CommandText = "update rapport_colonne_usager set liste_inv_um = @int where idusager = @idUser;";
                    commande.Connection.Open();


                    commande.ExecuteNonQuery();


                    commande.Connection.Close();
                    commande.Parameters.Clear();

                }
            }

            /// <summary>
            /// Modifie le type de colonne pour liste inventaire
            /// </summary>
            public void UpdateListeInvCodeCategorie(bool type)
            {
                using (Connexion connexion = new(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                    // Writes the column loaded into ListeInvCodeCategorie from ordinal 14. The
                    // default insert turns on only liste_inv_categorie, not this code column.
                    commande.CommandText = "update rapport_colonne_usager set liste_inv_code_categorie = @int where idusager = @idUser;";
                    commande.Connection.Open();


                    // Like the other updates, this relies on the constructor having created the
                    // user's row. A row deleted since then makes the update change nothing.
                    commande.ExecuteNonQuery();


                    commande.Connection.Close();
                    commande.Parameters.Clear();

                }
            }

        }
    }
}
