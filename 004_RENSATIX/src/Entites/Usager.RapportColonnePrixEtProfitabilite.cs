using MySqlConnector;
using System;

namespace RENSATIX.Entites
{
    public partial class Usager
    {
        #region Methode Public

        public partial class RapportColonne
        {
            /// <summary>
            /// Update l'ordre de la colonne liste inv prix total, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateListeInvPrixTotal(bool type)
            {
                // Each call opens its own Connexion and disposes it when the block ends. One
                // toggle is one short-lived connection running one statement, and nothing is
                // batched between columns.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    // The @int parameter is typed Int16 to match what Convert.ToInt16 produces
                    // below, so the column receives a number, not a bool literal.
                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    // Convert.ToInt16 on a bool gives 1 for true and 0 for false, so the stored
                    // value is always 0 or 1. For example, a shown column writes 1 and a hidden
                    // one writes 0.
                    p_Entier.Value = Convert.ToInt16(type);

                    // @idUser picks the user's row. IdUsager is read when this line runs, so it
                    // must already hold that user's id before the method is called.
                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Parameters are bound by name, so adding them before CommandText is set
                    // works; the names in the SQL must stay exactly @int and @idUser. This only
                    // updates an existing row. If the user has no row in rapport_colonne_usager,
                    // zero rows change, the count from ExecuteNonQuery is discarded, and the call
                    // returns without saving anything. If several rows share the idusager, every
                    // one of them is updated.
                    command.CommandText = "update rapport_colonne_usager set liste_inv_prix_total = @int where idusager = @idUser;";
                    // The connection is opened only after the command is fully built, and it has
                    // to be open before ExecuteNonQuery runs.
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    // If ExecuteNonQuery throws, this Close and the Clear below are skipped. Only
                    // the disposal of connexion at the end of the using block runs, and the
                    // exception reaches the caller.
                    command.Connection.Close();
                    // Clearing leaves the command with no parameters, so a later use of the same
                    // command object does not find @int and @idUser already present.
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne liste inv profit potentiel, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateListeInvProfitPotentiel(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Writes 1 or 0 into liste_inv_profit_potentiel for the row matching IdUsager.
                    // With no matching row, nothing is saved and no error is raised.
                    command.CommandText = "update rapport_colonne_usager set liste_inv_profit_potentiel = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne liste inv prix 1, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateListeInvPrix1(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Stores the on/off value of liste_inv_prix1 as 0 or 1. Connection handling
                    // and the no-row case work as in UpdateListeInvPrixTotal.
                    command.CommandText = "update rapport_colonne_usager set liste_inv_prix1 = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne liste inv prix 2, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateListeInvPrix2(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Sets liste_inv_prix2 for this user only. The other columns of the row are
                    // left untouched because each setter changes a single column.
                    command.CommandText = "update rapport_colonne_usager set liste_inv_prix2 = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne liste inv prix 3, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateListeInvPrix3(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Sets liste_inv_prix3 to 0 or 1. Renaming the column in the table requires
                    // changing this literal, because the name is not checked until the statement
                    // runs.
                    command.CommandText = "update rapport_colonne_usager set liste_inv_prix3 = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne liste inv cout promotion, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateListeInvCoutPromotion(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Writes the liste_inv_cout_promotion flag. An unknown column name or a closed
                    // database surfaces as an exception from ExecuteNonQuery, not as a return
                    // value.
                    command.CommandText = "update rapport_colonne_usager set liste_inv_cout_promotion = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne liste inv prix promotion, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateListeInvPrixPromotion(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Writes the liste_inv_prix_promotion flag for the row whose idusager equals
                    // IdUsager. Calling it twice with the same value leaves the row unchanged.
                    command.CommandText = "update rapport_colonne_usager set liste_inv_prix_promotion = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne liste inv debut promotion, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateListeInvDebutPromotion(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the liste_inv_debut_promotion flag as 1 when shown and 0 when hidden.
                    // The bool never reaches the database as text.
                    command.CommandText = "update rapport_colonne_usager set liste_inv_debut_promotion = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne liste inv fin promotion, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateListeInvFinPromotion(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the liste_inv_fin_promotion flag. Each call opens and closes its own
                    // connection, so toggling many columns costs one round trip per column.
                    command.CommandText = "update rapport_colonne_usager set liste_inv_fin_promotion = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne liste inv fin promotion coutant, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateListeInvFinPromotionCoutant(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves liste_inv_fin_promotion_coutant, a column distinct from
                    // liste_inv_fin_promotion. Keep the two literals apart when copying this
                    // method.
                    command.CommandText = "update rapport_colonne_usager set liste_inv_fin_promotion_coutant = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne liste inv Localisation, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateListeInvLocalisation(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the liste_inv_localisation flag. If the user's row is absent, the
                    // update matches nothing and the preference is silently not kept.
                    command.CommandText = "update rapport_colonne_usager set liste_inv_localisation = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne liste inv qte en main, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateListeInvQteEnMain(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the liste_inv_qte_en_main flag as 0 or 1 for the current IdUsager.
                    command.CommandText = "update rapport_colonne_usager set liste_inv_qte_en_main = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne liste inv qte en reserve, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateListeInvQteEnReserve(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the liste_inv_qte_en_reserve flag. The value range is limited to 0 and
                    // 1 by the Convert.ToInt16 call above.
                    command.CommandText = "update rapport_colonne_usager set liste_inv_qte_en_reserve = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne liste inv qte en commande, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateListeInvQteEnCommande(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the liste_inv_qte_en_commande flag. Only the column literal differs
                    // from the other inventory-list setters.
                    command.CommandText = "update rapport_colonne_usager set liste_inv_qte_en_commande = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne liste inv qte disponible, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateListeInvQteDisponible(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the liste_inv_qte_disponible flag for this user's row. Nothing is read
                    // back, so the caller gets no confirmation that a row changed.
                    command.CommandText = "update rapport_colonne_usager set liste_inv_qte_disponible = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne liste inv qte non expedie, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateListeInvQteNonExpedie(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the liste_inv_qte_non_expedie flag, the last of the liste_inv columns
                    // handled here.
                    command.CommandText = "update rapport_colonne_usager set liste_inv_qte_non_expedie = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne Profitabilité Ligne, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateProfitabiliteLigne(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // The profitabilite_ columns follow. This one saves profitabilite_ligne with
                    // the same 0 or 1 encoding and the same per-user row selection.
                    command.CommandText = "update rapport_colonne_usager set profitabilite_ligne = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne profitabilite description, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateProfitabiliteDescription(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the profitabilite_description flag. An exception here leaves the
                    // column at its previous value, since a single statement either applies or
                    // fails.
                    command.CommandText = "update rapport_colonne_usager set profitabilite_description = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne profitabilité quantité, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateProfitabiliteQuantite(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the profitabilite_quantite flag for the row matching IdUsager.
                    command.CommandText = "update rapport_colonne_usager set profitabilite_quantite = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne profitabilité cout unitaire, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateProfitabiliteCoutUnitaire(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the profitabilite_cout_unitaire flag as 0 or 1.
                    command.CommandText = "update rapport_colonne_usager set profitabilite_cout_unitaire = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne profitabilite provision, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateProfitabiliteProvision(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the profitabilite_provision flag. If no row exists for the user, zero
                    // rows are affected and the method still returns normally.
                    command.CommandText = "update rapport_colonne_usager set profitabilite_provision = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne profitabilité cout total, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateProfitabiliteCoutTotal(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the profitabilite_cout_total flag. It is independent of
                    // profitabilite_cout_unitaire, and each has its own setter and column.
                    command.CommandText = "update rapport_colonne_usager set profitabilite_cout_total = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne profitabilite installation octroye, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateProfitabiliteInstallationOctroye(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves profitabilite_installation_octroye. The _engage and _paye variants
                    // below write separate columns.
                    command.CommandText = "update rapport_colonne_usager set profitabilite_installation_octroye = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne profitabilité installation octroye engage, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateProfitabiliteInstallationOctroyeEngage(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves profitabilite_installation_octroye_engage. The literal shares a prefix
                    // with its neighbours, so check the full name when editing.
                    command.CommandText = "update rapport_colonne_usager set profitabilite_installation_octroye_engage = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne profitabilité installation octroye paye, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateProfitabiliteInstallationOctroyePaye(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves profitabilite_installation_octroye_paye as 0 or 1 for this user.
                    command.CommandText = "update rapport_colonne_usager set profitabilite_installation_octroye_paye = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne profitabilite prix vente, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateProfitabilitePrixVente(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the profitabilite_prix_vente flag. The _modifie variant is a different
                    // column with its own setter.
                    command.CommandText = "update rapport_colonne_usager set profitabilite_prix_vente = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne profitabilité escompte, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateProfitabiliteEscompte(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the profitabilite_escompte flag for the row whose idusager equals
                    // IdUsager.
                    command.CommandText = "update rapport_colonne_usager set profitabilite_escompte = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne profitabilité prix vente modifie, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateProfitabilitePrixVenteModifie(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves profitabilite_prix_vente_modifie, kept separate from
                    // profitabilite_prix_vente.
                    command.CommandText = "update rapport_colonne_usager set profitabilite_prix_vente_modifie = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne profitabilité majoration originale, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateProfitabiliteMajorationOriginale(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the profitabilite_majoration_originale flag as 1 when shown and 0 when
                    // hidden.
                    command.CommandText = "update rapport_colonne_usager set profitabilite_majoration_originale = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne profitabilite majoration modifie, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateProfitabiliteMajorationModifie(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves profitabilite_majoration_modifie, the companion of
                    // profitabilite_majoration_originale, in its own column.
                    command.CommandText = "update rapport_colonne_usager set profitabilite_majoration_modifie = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne profitabilité prix total actuel, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateProfitabilitePrixTotalActuel(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves the profitabilite_prix_total_actuel flag. As with every setter here, a
                    // missing user row means the value is not kept.
                    command.CommandText = "update rapport_colonne_usager set profitabilite_prix_total_actuel = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update l'ordre de la colonne profitabilité prix total modifie, le type est un bool en chiffre mais je convertie en int16 pour x raison
            /// </summary>
            /// <param name="type"></param>
            public void UpdateProfitabilitePrixTotalModifie(bool type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    MySqlParameter p_Entier = command.Parameters.Add("@int", MySqlDbType.Int16);
                    p_Entier.Value = Convert.ToInt16(type);

                    MySqlParameter p_Int = command.Parameters.Add("@idUser", MySqlDbType.Int32);
                    p_Int.Value = IdUsager;

                    // Saves profitabilite_prix_total_modifie, the last column handled here. It
                    // follows the same open, execute, close and clear sequence as the other
                    // setters.
                    command.CommandText = "update rapport_colonne_usager set profitabilite_prix_total_modifie = @int where idusager = @idUser;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }

        }
        #endregion
    }
}
