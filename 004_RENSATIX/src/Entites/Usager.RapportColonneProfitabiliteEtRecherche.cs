/*
 * Saves, per user, whether each of a set of report, inventory-list and inventory-search columns is
 * switched on, by writing 0 or 1 into one column of the rapport_colonne_usager table per method.
 * It also maps a ListeFactureClient value to a label in English or French. Each update method runs
 * the same steps on its own Connexion: bind the flag and IdUsager as parameters, set an UPDATE
 * naming its column, open the connection, execute, close, then clear the parameters. No method
 * depends on another having run first, and the only state they read is IdUsager, taken at the
 * moment of the call. The label method is static and checks the current language on every call.
 */
using System;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class Usager
    {
        public partial class RapportColonne
        {
            /// <summary>
            /// Writes the caller's flag into profitabilite_cout_budget_soumission for the user row
            /// matching IdUsager. As with the other update methods here, nothing is returned, and a
            /// missing row leaves the table unchanged because the row count from the update is not
            /// read.
            /// </summary>
            public void UpdateProfitabiliteCoutBudgetSoumission(bool type)
            {
                // A fresh Connexion is built for each call with isUtilisateurProgramme set to
                // true, and the using block disposes it when the method leaves, whether by return
                // or by an exception.
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    // Convert.ToInt16 turns true into 1 and false into 0, so the SMALLINT
                    // parameter always carries one of those two values; for example a call with
                    // false stores 0.
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    // IdUsager is read here, when the method runs, so the row updated is the one
                    // for whatever value the property holds at that moment.
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    // The column name is fixed in the text while both values travel as parameters,
                    // so neither the flag nor the user id is spliced into the SQL string.
                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set profitabilite_cout_budget_soumission = @int where idusager = @idUser;";
                    // ExecuteNonQuery needs an open connection, so this line must stay ahead of
                    // it; the parameters and command text above are already in place by then.
                    cnn.MySqlCommande.Connection.Open();
                    // Returns the number of affected rows, which is discarded; an UPDATE that
                    // matches no idusager affects 0 rows and raises no error here. If the
                    // statement fails, the exception skips the Close and Clear lines below and
                    // leaves through the using block.
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    // Emptying the collection after the close leaves the command with no @int or
                    // @idUser left over, so any later use of this command object starts from an
                    // empty parameter list.
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Stores 1 or 0 in profitabilite_variation_cout_budget for the idusager equal to
            /// IdUsager, following the same open, execute, close and clear sequence as
            /// UpdateProfitabiliteCoutBudgetSoumission.
            /// </summary>
            public void UpdateProfitabiliteVariationCoutBudget(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set profitabilite_variation_cout_budget = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// UpdateProfitabiliteProfit(true) sets profitabilite_profit to 1 on the current user's
            /// row; calling it again with the same value rewrites the same 1, so repeated calls
            /// leave the row as it was.
            /// </summary>
            public void UpdateProfitabiliteProfit(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set profitabilite_profit = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Targets profitabilite_profit_brute only; the other flags in the same row keep
            /// whatever values earlier calls wrote.
            /// </summary>
            public void UpdateProfitabiliteProfitBrute(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set profitabilite_profit_brute = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes liste_inv_retire. The flag goes through Convert.ToInt16, so true becomes 1
            /// and false becomes 0 before it reaches the SMALLINT parameter.
            /// </summary>
            public void UpdateListeInvRetire(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set liste_inv_retire = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets liste_inv_discontinue for the row whose idusager equals IdUsager; with no such
            /// row the statement affects zero rows and the method returns normally.
            /// </summary>
            public void UpdateListeInvDiscontinue(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set liste_inv_discontinue = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Stores the flag for the liste_inv_produit_solvaria column of the inventory list.
            /// </summary>
            public void UpdateListeInvProduitSolvaria(bool type)
            {
                // Same single-column pattern as the methods above, writing 0 or 1 into
                // liste_inv_produit_solvaria for the current IdUsager.
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set liste_inv_produit_solvaria = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Updates liste_inv_cout_plus_provision, a column separate from the
            /// liste_inv_cout_plus_provision_total written by the next method, so each flag must be
            /// set with its own call.
            /// </summary>
            public void UpdateListeInvCoutPlusProvision(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set liste_inv_cout_plus_provision = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Writes liste_inv_cout_plus_provision_total only. A call with false stores 0 here and
            /// does not touch liste_inv_cout_plus_provision.
            /// </summary>
            public void UpdateListeInvCoutPlusProvisionTotal(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set liste_inv_cout_plus_provision_total = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Stores the liste_inv_epaisseur flag; UpdateListeInvEpaisseur(false) puts 0 in that
            /// column of the current user's row.
            /// </summary>
            public void UpdateListeInvEpaisseur(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set liste_inv_epaisseur = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }
            
            /// <summary>
            /// Writes liste_inv_poids; the liste_inv_poid_um column is set separately by
            /// UpdateListeInvPoidsUm.
            /// </summary>
            public void UpdateListeInvPoids(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set liste_inv_poids = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// The column written here is liste_inv_poid_um, spelled without the s found in
            /// liste_inv_poids, so a rename on either side must keep the SQL text matching the
            /// table.
            /// </summary>
            public void UpdateListeInvPoidsUm(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set liste_inv_poid_um = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets liste_inv_qte_vendue to 1 or 0. Each call opens and closes its own connection,
            /// so toggling several columns means one round trip per column.
            /// </summary>
            public void UpdateListeInvQteVendue(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set liste_inv_qte_vendue = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes liste_inv_emplacement_plancher for the current user; this is distinct from
            /// recherche_inv_emplacement, which UpdateRechercheInvEmplacement sets.
            /// </summary>
            public void UpdateListeInvEmplacementPlancher(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set liste_inv_emplacement_plancher = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Stores the liste_inv_type_vente flag. The result of ExecuteNonQuery is dropped here
            /// as in the other methods, so a caller cannot tell from this method whether a row
            /// changed.
            /// </summary>
            public void UpdateListeInvTypeVente(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set liste_inv_type_vente = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            public void UpdateListeInvPaysOrigine(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set liste_inv_pays_origine = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets liste_inv_fabricant; liste_inv_fabricant and liste_inv_importateur are separate
            /// columns, written by this method and the next one respectively.
            /// </summary>
            public void UpdateListeInvFabricant(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set liste_inv_fabricant = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Writes liste_inv_importateur for the row matching IdUsager, 1 for true and 0 for
            /// false.
            /// </summary>
            public void UpdateListeInvImportateur(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set liste_inv_importateur = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// First of the recherche_inv_ setters. It uses the same table and the same user filter
            /// as the liste_inv_ ones, here writing recherche_inv_categorie.
            /// </summary>
            public void UpdateRechercheInvCategorie(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set recherche_inv_categorie = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes recherche_inv_prix. A call with true followed by one with false leaves 0,
            /// since each call overwrites the column with its own value.
            /// </summary>
            public void UpdateRechercheInvPrix(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set recherche_inv_prix = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets recherche_inv_um, the lower-case column name used in the SQL even though the
            /// method name ends in UM.
            /// </summary>
            public void UpdateRechercheInvUM(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set recherche_inv_um = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes recherche_inv_collection for the current user. An exception from Open or
            /// ExecuteNonQuery propagates to the caller, since nothing here catches it.
            /// </summary>
            public void UpdateRechercheInvCollection(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set recherche_inv_collection = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Stores 0 or 1 in recherche_inv_style on the row whose idusager equals IdUsager.
            /// </summary>
            public void UpdateRechercheInvStyle(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set recherche_inv_style = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes recherche_inv_couleur. Like the others, it touches one column, so the
            /// remaining flags in that row are unchanged.
            /// </summary>
            public void UpdateRechercheInvCouleur(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set recherche_inv_couleur = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets recherche_inv_dimension; the Int16 parameter type holds the 0 or 1 that
            /// Convert.ToInt16 produces for either bool.
            /// </summary>
            public void UpdateRechercheInvDimension(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set recherche_inv_dimension = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes recherche_inv_emplacement, distinct from liste_inv_emplacement_plancher set
            /// by UpdateListeInvEmplacementPlancher.
            /// </summary>
            public void UpdateRechercheInvEmplacement(bool type)
            {
                using (Connexion cnn = new Connexion(isUtilisateurProgramme: true))
                {
                    cnn.MySqlCommande.Parameters.Add("@int", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(type);
                    cnn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                    cnn.MySqlCommande.CommandText = "update rapport_colonne_usager set recherche_inv_emplacement = @int where idusager = @idUser;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns a label for a ListeFactureClient value, in English when
            /// RENSATIX.Langue.IsAnglais() is true and in French otherwise. The language is checked
            /// per call, so the same value can give different text if the language changes between
            /// calls. It is static and opens no connection, so it needs no Usager or RapportColonne
            /// instance.
            /// </summary>
            public static string ListeFactureClientToString(ListeFactureClient type)
            {
                // Five members have a label; for example ListeFactureClient.vendeur gives
                // "Salesperson" in English and "Vendeur" in French.
                switch (type)
                {
                    case ListeFactureClient.client:
                        return RENSATIX.Langue.IsAnglais() ? "Customer" : "Client";
                    case ListeFactureClient.commandeClient:
                        return RENSATIX.Langue.IsAnglais() ? "Customer order" : "Commande client";
                    case ListeFactureClient.reference:
                        return RENSATIX.Langue.IsAnglais() ? "Reference" : "Référence";
                    // The type label spells out the transaction kinds in the text itself, so it is
                    // longer than the other labels.
                    case ListeFactureClient.type:
                        return RENSATIX.Langue.IsAnglais() ? "Transaction type (invoice, credit, entry)" : "Type de transaction (facture, crédit, inscription)";
                    case ListeFactureClient.vendeur:
                        return RENSATIX.Langue.IsAnglais() ? "Salesperson" : "Vendeur";
                    // Any value without its own case, including an integer cast to
                    // ListeFactureClient that matches none of the five cases, returns an empty
                    // string rather than throwing, so callers get a blank label instead of an
                    // error.
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
