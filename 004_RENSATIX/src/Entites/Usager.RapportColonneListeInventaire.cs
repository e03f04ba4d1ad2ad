/*
 * Stores per-user on/off flags for the columns of an inventory-list report. Each public method
 * writes one bool into one column of the rapport_colonne_usager table, for the rows whose idusager
 * equals IdUsager. Every method runs the same sequence on a new Connexion: bind the flag as a
 * 16-bit integer and the user id, set a fixed UPDATE statement, open the connection, execute,
 * close, then clear the parameters. The methods share no state beyond IdUsager and can be called
 * in any order. Each call is its own round trip, so changing several columns takes several calls.
 */
using Dapper;
using MySqlConnector;
using System;








namespace RENSATIX.Entites
{
    public partial class Usager
	{
		public partial class RapportColonne
		{

			/// <summary>
			/// Writes the flag into liste_inv_categorie. The steps traced here are the same in
			/// every method below; only the column named in the SET clause changes.
			/// </summary>
			public void UpdateListeInvCategorie(bool type)
			{
				// Each call gets a new Connexion, and the using block disposes it even when the
				// statement throws. In that case the Close and Parameters.Clear steps below are
				// skipped.
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					// Convert.ToInt16 turns true into 1 and false into 0, so this code only ever
					// writes 1 or 0 to the column.
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					// IdUsager is read when the method is called, so it must already hold the
					// target user's id. A value that matches no row makes the update do nothing,
					// and no error is raised.
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					// The interpolated verbatim string has no placeholders, so the statement text
					// is constant and both values travel as parameters. The WHERE clause does not
					// limit the update to one row: every row with this idusager gets the flag.
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_categorie = @int where idusager = @idUser;";
					// The parameters and command text are set up before Open. ExecuteNonQuery
					// needs an open connection, so this call has to come before it.
					cmd.Connection.Open();
					// The affected-row count is thrown away, so the caller cannot tell whether a
					// row for this user existed.
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					// This only runs when the statement succeeds, and it leaves the command with
					// no parameters bound.
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Sets liste_inv_numero_fournisseur for this user. For example, passing false stores 0
			/// and passing true stores 1.
			/// </summary>
			public void UpdateListeInvNumeroFournisseur(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_numero_fournisseur = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Writes liste_inv_fournisseur. Calling it twice with the same bool writes the same
			/// number again and changes nothing else.
			/// </summary>
			public void UpdateListeInvFournisseur(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_fournisseur = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Touches only liste_inv_url; every other column of the user's row keeps its current
			/// value.
			/// </summary>
			public void UpdateListeInvUrl(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_url = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Writes liste_inv_cup. No row is created: if rapport_colonne_usager has no entry for
			/// IdUsager, nothing is stored.
			/// </summary>
			public void UpdateListeInvCup(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_cup = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Updates liste_inv_couleur with 1 or 0. A database failure propagates to the caller
			/// as an exception from Open or ExecuteNonQuery.
			/// </summary>
			public void UpdateListeInvCouleur(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_couleur = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Writes liste_inv_collection. The user id is bound as a 32-bit integer, and the flag
			/// as a 16-bit integer.
			/// </summary>
			public void UpdateListeInvCollection(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_collection = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Sets liste_inv_style. The change is not undone automatically, so a later call with
			/// the opposite bool is the only way to revert it within this file.
			/// </summary>
			public void UpdateListeInvStyle(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_style = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Writes liste_inv_longueur for the rows matching IdUsager. It returns nothing, so
			/// success is known only by the absence of an exception.
			/// </summary>
			public void UpdateListeInvLongueur(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_longueur = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Updates liste_inv_largeur. It is independent of the preceding length flag; each one
			/// needs its own call.
			/// </summary>
			public void UpdateListeInvLargeur(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_largeur = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Writes liste_inv_emballage through the same open, execute, close sequence on a
			/// connection of its own.
			/// </summary>
			public void UpdateListeInvEmballage(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_emballage = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Sets liste_inv_nbre_unite_par_emballage to 1 for true or 0 for false. Nothing here
			/// reads or checks the value already stored.
			/// </summary>
			public void UpdateListeInvNbreUniteParEmballage(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_nbre_unite_par_emballage = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Writes liste_inv_total_par_emballage. It does not change the flag for units per
			/// package written by the method above.
			/// </summary>
			public void UpdateListeInvTotalParEmballage(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_total_par_emballage = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Updates liste_inv_nbre_boite_par_palette for this user's rows; the column name is
			/// fixed in the SQL text.
			/// </summary>
			public void UpdateListeInvNbreBoiteParPalette(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_nbre_boite_par_palette = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Writes liste_inv_controle_quantite_vendue. Like the others, it does not depend on
			/// the order in which the flags are saved.
			/// </summary>
			public void UpdateListeInvControleQuantiteVendue(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_controle_quantite_vendue = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Sets liste_inv_se_vend_en_un_lot. Keep this distinct from the method for
			/// liste_inv_se_vend_en_ligne further down, since the two names differ only in their
			/// last word.
			/// </summary>
			public void UpdateListeInvSeVendEnUnLot(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_se_vend_en_un_lot = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Writes liste_inv_prix_geler with the bool converted to 1 or 0.
			/// </summary>
			public void UpdateListeInvPrixGeler(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_prix_geler = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Updates liste_inv_lot_teinture. An exception during execution leaves the column
			/// unchanged, because the UPDATE is a single statement.
			/// </summary>
			public void UpdateListeInvLotTeinture(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_lot_teinture = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Writes liste_inv_etiquette for every row whose idusager matches the bound id.
			/// </summary>
			public void UpdateListeInvEtiquette(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_etiquette = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Sets liste_inv_derniere_commande. The method for liste_inv_derniere_reception that
			/// follows writes a separate column.
			/// </summary>
			public void UpdateListeInvDerniereCommande(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_derniere_commande = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Writes liste_inv_derniere_reception, using the same binding of 16-bit flag and
			/// 32-bit user id.
			/// </summary>
			public void UpdateListeInvDerniereReception(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_derniere_reception = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Updates liste_inv_prise_inventaire; a missing user row means zero rows are affected
			/// and no error is raised.
			/// </summary>
			public void UpdateListeInvPriseInventaire(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_prise_inventaire = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Writes liste_inv_se_vend_en_ligne, not liste_inv_se_vend_en_un_lot.
			/// </summary>
			public void UpdateListeInvSeVendEnLigne(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_se_vend_en_ligne = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Sets liste_inv_actif for this user's report settings; this stores a flag for that
			/// column and does not change any other table.
			/// </summary>
			public void UpdateListeInvActif(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_actif = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Writes liste_inv_cout_unitaire. This is one of several cost columns that are each
			/// switched separately.
			/// </summary>
			public void UpdateListeInvCoutUnitaire(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_cout_unitaire = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Updates liste_inv_cout_total on its own; turning the unit-cost flag on or off does
			/// not affect it.
			/// </summary>
			public void UpdateListeInvCoutTotal(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_cout_total = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Writes liste_inv_cout_moyen. The method for liste_inv_cout_moyen_total that follows
			/// has a similar name but updates another column.
			/// </summary>
			public void UpdateListeInvCoutMoyen(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_cout_moyen = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Sets liste_inv_cout_moyen_total to 1 or 0 for the rows matching IdUsager.
			/// </summary>
			public void UpdateListeInvCoutMoyenTotal(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_cout_moyen_total = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Writes liste_inv_provision_transport_unitaire, following the same bind, open,
			/// execute, close and clear sequence.
			/// </summary>
			public void UpdateListeInvProvisionTransportUnitaire(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_provision_transport_unitaire = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Updates liste_inv_surcharge_achat; the call blocks until the server finishes the
			/// statement.
			/// </summary>
			public void UpdateListeInvSurchargeAchat(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_surcharge_achat = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Writes liste_inv_prix_unitaire. The liquidation price has its own column and method
			/// below.
			/// </summary>
			public void UpdateListeInvPrixUnitaire(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_prix_unitaire = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
			/// <summary>
			/// Sets liste_inv_prix_unitaire_liquidation. As in every method here, true becomes 1,
			/// false becomes 0, and only this one column changes.
			/// </summary>
			public void UpdateListeInvPrixUnitaireLiquidation(bool type)
			{
				using (var cnn = new Connexion(true))
				{
					var cmd = cnn.MySqlCommande;
					cmd.Parameters.Add("@int", MySqlDbType.Int16).Value = Convert.ToInt16(type);
					cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
					cmd.CommandText = $@"update rapport_colonne_usager set liste_inv_prix_unitaire_liquidation = @int where idusager = @idUser;";
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}
		}
	}
}
