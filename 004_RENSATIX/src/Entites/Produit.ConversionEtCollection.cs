/*
 * Reads and writes a few fields of a product row in the MySQL `produit` table, and checks its
 * stock rows, keyed by the object's `id`. Each method except UpdateCollection creates its own
 * Connexion, takes its command, binds parameters, and opens the connection only just before
 * executing. After the work it closes the connection and clears the parameters. UpdateCollection
 * instead runs on a command supplied by the caller. UpdateProduitMobile first normalises several
 * properties in place and then writes about forty columns in one UPDATE.
 */
using MySqlConnector;
using System;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class Produit
    {
        #region MÉTHODES
        /// <summary>
        /// Met à jour la décimale de conversion mètre carré
        /// </summary>
        /// <param name="conversion">La conversion par unité du produit (nombre de décimale)</param>
        public void UpdateConversionMetreCarre(TypeConversion conversion)
        {
            // The command is taken from this Connexion, so its connection is opened and closed
            // here around a single statement.
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.id;
                // The enum is stored through its numeric value, so the column holds the enum's
                // integer and not its name.
                commande.Parameters.Add("@conv", MySqlDbType.Int16).Value = Convert.ToInt32(conversion);
                commande.CommandText = "update produit set conversion_metre_carre = @conv where id = @id;";
                commande.Connection.Open();

                commande.ExecuteNonQuery();

                commande.Connection.Close();
                // The parameters are cleared so that no `@id` or `@conv` is left on the command
                // after this call.
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Runs on the caller's command and never opens or closes its connection, so the caller
        /// must pass a command whose connection is already open. Because the parameters are cleared
        /// at the end, the same command can be passed again for the next product in a loop.
        /// </summary>
        public void UpdateCollection(MySqlCommand commande, string collection)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.id;
            commande.Parameters.Add("@collection", MySqlDbType.String).Value = collection;
            commande.CommandText = "update produit set collection = @collection where id = @id;";

            commande.ExecuteNonQuery();

            // This line is reached only when execution succeeds, so an exception leaves `@id` and
            // `@collection` bound on the caller's command.
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Valide si au moins un stock d'un produit se vend en ligne
        /// </summary>
        /// <returns>True = se vend en ligne</returns>
        public bool SeVendEnLigne()
        {
            using(Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = this.id;
                // `limit 1` stops the query at the first matching stock. Only whether a row exists
                // matters, not how many rows there are.
                commande.CommandText = "select id from stock where idproduit = @idProd and en_ligne = 1 limit 1;";
                commande.Connection.Open();
                MySqlDataReader reader = commande.ExecuteReader();
                // HasRows is true as soon as one stock of this product has en_ligne = 1. A product
                // with no stock, or only offline stock, gives false.
                bool seVend = reader.HasRows;
                commande.Connection.Close();
                commande.Parameters.Clear();
                return seVend;
            }
        }

        /// <summary>
        /// The database and address are handed unchanged to the Connexion constructor, so the
        /// target of the UPDATE depends on what that class does with them.
        /// </summary>
        public void UpdateProduitMobile(string database = null, string address = null)
        {
            // Zero or negative surcharges become null, so 0 or -5 is bound as null rather than as
            // a number. This also changes the property on the object itself.
            if (SurchargeAchat <= 0)
                SurchargeAchat = null;

            // A date equal to `new DateTime(1, 1, 1)`, the default value of DateTime, is treated
            // as "no end date" and cleared to null before binding.
            if (FinPromoCoutant?.Date == new DateTime(1, 1, 1).Date)
                FinPromoCoutant = null;

            // Null text fields are replaced by empty strings so the columns receive "" instead of
            // null. Like the other checks here, this rewrites the object's own properties.
            if(marquePriveeAn == null)
                marquePriveeAn = String.Empty;

            if (marquePriveeFr == null)
                marquePriveeFr = String.Empty;

            if (URL == null)
                URL = String.Empty;

            if (CUP == null)
                CUP = String.Empty;

            if (Style == null)
                Style = String.Empty;

            if (Couleur == null)
                Couleur = String.Empty;

            // Blank or whitespace-only codes go the other way and become null. For example, "   "
            // is bound as null, not as spaces.
            if (String.IsNullOrWhiteSpace(CodeSolvaria))
                CodeSolvaria = null;

            if (string.IsNullOrWhiteSpace(Collection))
                Collection = null;

            using (Connexion connexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.id;
                commande.Parameters.Add("@numero", MySqlDbType.String).Value = this.numero;
                commande.Parameters.Add("@descriptionFr", MySqlDbType.String).Value = this.descriptionFr;
                commande.Parameters.Add("@descriptionAn", MySqlDbType.String).Value = this.descriptionAn;
                commande.Parameters.Add("@marquePriveeFr", MySqlDbType.String).Value = this.marquePriveeFr;
                commande.Parameters.Add("@marquePriveeAn", MySqlDbType.String).Value = this.marquePriveeAn;
                commande.Parameters.Add("@uniteMesure", MySqlDbType.String).Value = this.uniteMesure;
                commande.Parameters.Add("@categorie", MySqlDbType.String).Value = this.categorie;
                commande.Parameters.Add("@coutCatalogue", MySqlDbType.Double).Value = this.coutCatalogue;
                commande.Parameters.Add("@coutMoyen", MySqlDbType.Double).Value = this.coutMoyen;
                commande.Parameters.Add("@URL", MySqlDbType.String).Value = this.URL;
                // Booleans are bound as 0 or 1 through Convert.ToInt16, so true becomes 1.
                commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(actif);
                commande.Parameters.Add("@px1", MySqlDbType.Float).Value = this.Prix1;
                commande.Parameters.Add("@px2", MySqlDbType.Float).Value = this.Prix2;
                commande.Parameters.Add("@px3", MySqlDbType.Float).Value = this.Prix3;
                commande.Parameters.Add("@cup", MySqlDbType.String).Value = this.CUP;
                // The ControleQuantite enum is written to the `boite_complete` column as its
                // integer value.
                commande.Parameters.Add("@boite", MySqlDbType.Int16).Value = (int)this.ControleQuantite;
                commande.Parameters.Add("@style", MySqlDbType.String).Value = this.Style;
                commande.Parameters.Add("@couleur", MySqlDbType.String).Value = this.Couleur;
                commande.Parameters.Add("@uAchat", MySqlDbType.Int32).Value = this.IdUniteAchat;
                commande.Parameters.Add("@longueur", MySqlDbType.Float).Value = this.Longueur;
                commande.Parameters.Add("@largeur", MySqlDbType.Float).Value = this.Largeur;
                commande.Parameters.Add("@coutProm", MySqlDbType.Float).Value = this.CoutPromotion;
                commande.Parameters.Add("@prixProm", MySqlDbType.Float).Value = this.PrixPromotion;
                commande.Parameters.Add("@duProm", MySqlDbType.Date).Value = this.DuPromotion;
                commande.Parameters.Add("@auProm", MySqlDbType.Date).Value = this.AuPromotion;
                commande.Parameters.Add("@ignorer", MySqlDbType.Int16).Value = Convert.ToInt16(this.IgnorerReserve);
                commande.Parameters.Add("@forfaitaire", MySqlDbType.Int16).Value = this.ENFacturationForfaitaire;
                commande.Parameters.Add("@insDtl", MySqlDbType.Int16).Value = Convert.ToInt16(this.InstallationDetaille);
                commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = SurchargeAchat;
                commande.Parameters.Add("@finPromoCoutant", MySqlDbType.Date).Value = FinPromoCoutant;
                commande.Parameters.Add("@codeSolvaria", MySqlDbType.String).Value = this.CodeSolvaria;
                commande.Parameters.Add("@collection", MySqlDbType.String).Value = this.Collection;
                commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Poid;
                commande.Parameters.Add("@umPoid", MySqlDbType.Int16).Value = UniteMesurePoid;
                commande.Parameters.Add("@epaisseur", MySqlDbType.Decimal).Value = Epaisseur;
                commande.Parameters.Add("@multipleDe", MySqlDbType.Decimal).Value = EnMultipleDe;
                // Every listed column is overwritten, so each property must hold the current value
                // before the call. A property left unset is written as whatever default it holds.
                commande.CommandText = "UPDATE `produit` SET `Numero` =@numero , `DescriptionFr` = @descriptionFr, `DescriptionAn` = @descriptionAn," +
                    " `MarquePriveeFr` =@marquePriveeFr , `MarquePriveeAn` =@marquePriveeAn , `UniteMesureProduit` = @uniteMesure, `CategorieProduit` = @categorie," +
                    " `CoutCatalogue` = @coutCatalogue , `CoutMoyen` =@coutMoyen , URL = @URL, actif = @actif, prix1 = @px1, prix2 = @px2, prix3 = @px3, cup = @cup," +
                    " boite_complete = @boite, style = @style, couleur = @couleur, idunite_achat = @uAchat, longueur = @longueur, largeur = @largeur, cout_promotion = @coutProm," +
                    " prix_promotion = @prixProm, du_promotion = @duProm, au_promotion = @auProm, ignorer_reserve = @ignorer, facturation_forfaitaire = @forfaitaire, installation_detaille = @insDtl," +
                    " surcharge_achat = @surchargeAchat, fin_promo_coutant = @finPromoCoutant, code_solvaria = @codeSolvaria, collection = @collection," +
                    "poid = @poid, um_poid = @umPoid, epaisseur = @epaisseur, en_multiple_de = @multipleDe " +
                    "WHERE @id = Id;";
                commande.Connection.Open();

                commande.ExecuteNonQuery();

                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        #endregion
    }
}
