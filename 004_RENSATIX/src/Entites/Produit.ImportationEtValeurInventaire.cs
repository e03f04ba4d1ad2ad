/*
 * Saves imported products and supplier net prices through a MySqlCommand that the caller supplies,
 * computes a product's stock value at cost and at retail, and turns two enums into display labels.
 * On the import path, InsererProduitsImportations hands each product to InsererProduitImportation.
 * That method rewrites "not set" values on the product in place, binds every column, inserts the
 * row and writes the generated id back into the product. The import and upsert methods share the
 * caller's command and clear its parameters before and after use, so the same command can run them
 * one after another. The valuation methods open their own Connexion instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using RENSATIX.Services;


using MySqlConnector;

using DevExpress.XtraReports.UI;

namespace RENSATIX.Entites
{
    public partial class Produit
    {
		/// <summary>
		/// Insère ou met à jour le prix fournisseur net d'un produit pour un fournisseur
		/// </summary>
		/// <param name="commande"></param>
		/// <param name="idProduit"></param>
		/// <param name="idFournisseurDb"></param>
		/// <param name="prixFournisseurNet"></param>
		public static void UpsertPrixFournisseurNet(MySqlCommand commande, int idProduit, int idFournisseurDb, decimal? prixFournisseurNet)
		{
			// When the insert collides with an existing unique or primary key, only the price and
			// the modification date are overwritten. VALUES(col) refers to the value this INSERT
			// tried to write.
			commande.CommandText = @"
				INSERT INTO produit_entente_fournisseur
					(idproduit, idfournisseur, prix_fournisseur_net, derniere_modification)
				VALUES
					(@idprod, @idfourn, @val, @modif)
				ON DUPLICATE KEY UPDATE
					prix_fournisseur_net = VALUES(prix_fournisseur_net),
					derniere_modification = VALUES(derniere_modification);";

			// The command comes from the caller and may still hold parameters from an earlier
			// statement, which would clash with the names added below.
			commande.Parameters.Clear();
			commande.Parameters.Add("@idprod", MySqlDbType.Int32).Value = idProduit;
			commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = idFournisseurDb;

			// A missing, zero or negative price is stored as NULL. For example, 0m gives NULL and
			// 12.50m gives 12.50. On the update path this also clears a price that was stored
			// before.
			if (!prixFournisseurNet.HasValue || prixFournisseurNet.Value <= 0m)
				commande.Parameters.Add("@val", MySqlDbType.Decimal).Value = DBNull.Value;
			else
				commande.Parameters.Add("@val", MySqlDbType.Decimal).Value = prixFournisseurNet.Value;

			// DateTime.Today carries no time of day, so several upserts on the same day record the
			// same date.
			commande.Parameters.Add("@modif", MySqlDbType.Date).Value = DateTime.Today;

			commande.ExecuteNonQuery();
			// Clearing again hands the command back to the caller with an empty parameter
			// collection.
			commande.Parameters.Clear();
		}

		/// <summary>
		/// Inserts the products in list order on the same command, and each product gets its new
		/// id. A null or empty list does nothing. An exception stops the loop, and inserts already
		/// executed stay as they are on the command's connection.
		/// </summary>
		public static void InsererProduitsImportations(MySqlCommand commande, List<Produit> produits)
		{
			if (produits == null || produits.Count == 0) return;

			for (int i = 0; i < produits.Count; i++)
			{
				Produit.InsererProduitImportation(commande, produits[i]);
			}
		}

        /// <summary>
        /// Changes Prod in place: optional fields are normalized first and Prod.id is replaced by
        /// the new row's id at the end.
        /// </summary>
        public static void InsererProduitImportation(MySqlCommand commande, Produit Prod)
        {
			// Values that mean "not set" become null so the column does not receive a meaningless
			// number. For example, a SurchargeAchat of 0 or -5 becomes null.
			if (Prod.SurchargeAchat != null && Prod.SurchargeAchat <= 0) Prod.SurchargeAchat = null;
			// The default DateTime (year 1, January 1) counts as no end date for the cost
			// promotion.
			if (Prod.FinPromoCoutant != null && Prod.FinPromoCoutant.Value.Date == new DateTime(1, 1, 1).Date) Prod.FinPromoCoutant = null;

			// These text fields get an empty string instead of null. The marquePrivee values are
			// passed to ToUpper below, which would throw on null.
			if (Prod.marquePriveeAn == null) Prod.marquePriveeAn = string.Empty;
			if (Prod.marquePriveeFr == null) Prod.marquePriveeFr = string.Empty;
			if (Prod.URL == null) Prod.URL = string.Empty;
			if (Prod.CUP == null) Prod.CUP = string.Empty;
			if (Prod.Style == null) Prod.Style = string.Empty;
			if (Prod.Couleur == null) Prod.Couleur = string.Empty;

			// The opposite rule applies here: blank or whitespace-only text becomes null, so "  "
			// is stored as NULL rather than as spaces.
			if (string.IsNullOrWhiteSpace(Prod.CodeSolvaria)) Prod.CodeSolvaria = null;
			if (string.IsNullOrWhiteSpace(Prod.Collection)) Prod.Collection = null;

			if (Prod.Poid != null && Prod.Poid == 0) Prod.Poid = null;
			// A MesurePoid of -1 means no weight unit was chosen.
			if (Prod.UniteMesurePoid != null && Prod.UniteMesurePoid == (MesurePoid)(-1)) Prod.UniteMesurePoid = null;

			if (Prod.EscomptePromotion != null && Prod.EscomptePromotion == 0) Prod.EscomptePromotion = null;

			if (Prod.Epaisseur != null && Prod.Epaisseur <= 0) Prod.Epaisseur = null;
			if (Prod.EnMultipleDe != null && Prod.EnMultipleDe <= 0) Prod.EnMultipleDe = null;
			if (string.IsNullOrWhiteSpace(Prod.EmplacementPlancher)) Prod.EmplacementPlancher = null;
			if (string.IsNullOrWhiteSpace(Prod.TypeVente)) Prod.TypeVente = null;
			if (Prod.IdPays != null && Prod.IdPays <= 0) Prod.IdPays = null;
			if (string.IsNullOrWhiteSpace(Prod.Fabricant)) Prod.Fabricant = null;
			if (string.IsNullOrWhiteSpace(Prod.Importateur)) Prod.Importateur = null;

			if (string.IsNullOrWhiteSpace(Prod.EmplacementPlancher)) Prod.EmplacementPlancher = null;
			if (string.IsNullOrWhiteSpace(Prod.TypeVente)) Prod.TypeVente = null;
			if (Prod.IdPays != null && Prod.IdPays <= 0) Prod.IdPays = null;
			if (string.IsNullOrWhiteSpace(Prod.Fabricant)) Prod.Fabricant = null;
			if (string.IsNullOrWhiteSpace(Prod.Importateur)) Prod.Importateur = null;

			// A PDSF of zero or less becomes null, and the binding below maps that null explicitly
			// to DBNull.Value.
			if (Prod.PDSF != null && Prod.PDSF <= 0) Prod.PDSF = null;
			if (string.IsNullOrWhiteSpace(Prod.CodeHS)) Prod.CodeHS = null;

			// Coverage and multiplying factor follow the same positive-only rule as thickness and
			// order multiple.
			if (Prod.Couvrance != null && Prod.Couvrance <= 0) Prod.Couvrance = null;
			if (Prod.FacteurMultipleProcede != null && Prod.FacteurMultipleProcede <= 0) Prod.FacteurMultipleProcede = null;

			if (string.IsNullOrWhiteSpace(Prod.Essence)) Prod.Essence = null;
			if (string.IsNullOrWhiteSpace(Prod.Grade)) Prod.Grade = null;
			if (string.IsNullOrWhiteSpace(Prod.Modele)) Prod.Modele = null;
			if (string.IsNullOrWhiteSpace(Prod.Surface)) Prod.Surface = null;
			if (string.IsNullOrWhiteSpace(Prod.Attache)) Prod.Attache = null;
			if (string.IsNullOrWhiteSpace(Prod.Etat)) Prod.Etat = null;

			// Parameters are bound before CommandText is set. Both must be in place before
			// ExecuteNonQuery; the order between them does not matter.
			commande.Parameters.Clear();
			commande.Parameters.Add("@id", MySqlDbType.Int32).Value = Prod.id;
	        // numero, descriptionFr and descriptionAn get no normalization above, so they must be
	        // non-null or ToUpper throws. These three, and both private-brand names, are stored in
	        // uppercase.
	        commande.Parameters.Add("@numero", MySqlDbType.String).Value = Prod.numero.ToUpper();
	        commande.Parameters.Add("@descriptionFr", MySqlDbType.String).Value = Prod.descriptionFr.ToUpper();
	        commande.Parameters.Add("@descriptionAn", MySqlDbType.String).Value = Prod.descriptionAn.ToUpper();
	        commande.Parameters.Add("@marquePriveeFr", MySqlDbType.String).Value = Prod.marquePriveeFr.ToUpper();
	        commande.Parameters.Add("@marquePriveeAn", MySqlDbType.String).Value = Prod.marquePriveeAn.ToUpper();
	        commande.Parameters.Add("@uniteMesure", MySqlDbType.String).Value = Prod.uniteMesure;
			commande.Parameters.Add("@categorie", MySqlDbType.String).Value = Prod.categorie;
			commande.Parameters.Add("@coutCatalogue", MySqlDbType.Double).Value = Prod.coutCatalogue;
	        commande.Parameters.Add("@coutMoyen", MySqlDbType.Double).Value = Prod.coutMoyen;
	        commande.Parameters.Add("@URL", MySqlDbType.String).Value = Prod.URL;
	        // Boolean flags are stored as 0 or 1 in Int16 columns.
	        commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.actif);
	        commande.Parameters.Add("@px1", MySqlDbType.Float).Value = Prod.Prix1;
	        commande.Parameters.Add("@px2", MySqlDbType.Float).Value = Prod.Prix2;
	        commande.Parameters.Add("@px3", MySqlDbType.Float).Value = Prod.Prix3;
	        commande.Parameters.Add("@cup", MySqlDbType.String).Value = Prod.CUP;
	        // The creation date is today's date with the time dropped.
	        commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now.Date;
	        // The ControleQuantite enum is stored as its integer value in boite_complete.
	        commande.Parameters.Add("@boite", MySqlDbType.Int16).Value = (int)Prod.ControleQuantite;
	        commande.Parameters.Add("@style", MySqlDbType.String).Value = Prod.Style;
	        commande.Parameters.Add("@couleur", MySqlDbType.String).Value = Prod.Couleur;
	        commande.Parameters.Add("@uAchat", MySqlDbType.Int32).Value = Prod.IdUniteAchat;
	        commande.Parameters.Add("@longueur", MySqlDbType.Float).Value = Prod.Longueur;
	        commande.Parameters.Add("@largeur", MySqlDbType.Float).Value = Prod.Largeur;
	        commande.Parameters.Add("@coutProm", MySqlDbType.Float).Value = Prod.CoutPromotion;
	        commande.Parameters.Add("@prixProm", MySqlDbType.Float).Value = Prod.PrixPromotion;
	        commande.Parameters.Add("@duProm", MySqlDbType.Date).Value = Prod.DuPromotion;
	        commande.Parameters.Add("@auProm", MySqlDbType.Date).Value = Prod.AuPromotion;
	        commande.Parameters.Add("@ignorer", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.IgnorerReserve);
	        commande.Parameters.Add("@forfaitaire", MySqlDbType.Int16).Value = Prod.ENFacturationForfaitaire;
	        commande.Parameters.Add("@insDtl", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.InstallationDetaille);
	        // The nullable values normalized above are bound as they are. PDSF, a few lines down,
	        // is the only one turned into DBNull.Value explicitly.
	        commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = Prod.SurchargeAchat;
	        commande.Parameters.Add("@finPromoCoutant", MySqlDbType.Date).Value = Prod.FinPromoCoutant;
	        commande.Parameters.Add("@codeSolvaria", MySqlDbType.String).Value = Prod.CodeSolvaria;
	        commande.Parameters.Add("@collection", MySqlDbType.String).Value = Prod.Collection;
	        commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Prod.Poid;
	        commande.Parameters.Add("@umPoid", MySqlDbType.Int16).Value = Prod.UniteMesurePoid;
	        commande.Parameters.Add("@escomptePromotion", MySqlDbType.Decimal).Value = Prod.EscomptePromotion;
	        commande.Parameters.Add("@sans_taxe", MySqlDbType.Int16).Value = Prod.EstNonTaxable;
	        commande.Parameters.Add("@debut_entente", MySqlDbType.Date).Value = Prod.DebutEntentePrix;
	        commande.Parameters.Add("@fin_entente", MySqlDbType.Date).Value = Prod.FinEntentePrix;
	        commande.Parameters.Add("@prix_entente", MySqlDbType.Decimal).Value = Prod.PrixEntente;
	        commande.Parameters.Add("@cout_entente", MySqlDbType.Decimal).Value = Prod.CoutEntente;
	        commande.Parameters.Add("@escompte_entente", MySqlDbType.Decimal).Value = Prod.EscompteEntente;
	        commande.Parameters.Add("@urlHandle", MySqlDbType.String).Value = Prod.UrlHandle;
	        commande.Parameters.Add("@epaisseur", MySqlDbType.Decimal).Value = Prod.Epaisseur;
	        commande.Parameters.Add("@multipleDe", MySqlDbType.Decimal).Value = Prod.EnMultipleDe;
	        commande.Parameters.Add("@emplPlancher", MySqlDbType.String).Value = Prod.EmplacementPlancher;
	        commande.Parameters.Add("@typeVente", MySqlDbType.String).Value = Prod.TypeVente;
	        commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = Prod.IdPays;
	        commande.Parameters.Add("@fabricant", MySqlDbType.String).Value = Prod.Fabricant;
	        commande.Parameters.Add("@importateur", MySqlDbType.String).Value = Prod.Importateur;
	        // An explicit DBNull.Value is used for a null PDSF. The cast to object is needed so
	        // both branches of the conditional have the same type.
	        commande.Parameters.Add("@pdsf", MySqlDbType.Decimal).Value = Prod.PDSF == null ? DBNull.Value : (object)Prod.PDSF;
	        commande.Parameters.Add("@codehs", MySqlDbType.String).Value = Prod.CodeHS;
	        // These two bindings use the generic System.Data DbType.Decimal overload instead of
	        // MySqlDbType.
	        commande.Parameters.Add("@couvrance", DbType.Decimal).Value = Prod.Couvrance;
	        commande.Parameters.Add("@facteurmultiple", DbType.Decimal).Value = Prod.FacteurMultipleProcede;
			commande.Parameters.Add("@essence", MySqlDbType.String).Value = Prod.Essence;
			commande.Parameters.Add("@grade", MySqlDbType.String).Value = Prod.Grade;
			commande.Parameters.Add("@modele", MySqlDbType.String).Value = Prod.Modele;
			commande.Parameters.Add("@surface", MySqlDbType.String).Value = Prod.Surface;
			commande.Parameters.Add("@attache", MySqlDbType.String).Value = Prod.Attache;
			commande.Parameters.Add("@etat", MySqlDbType.String).Value = Prod.Etat;

            // The id column is not listed, so the database assigns it. conversion_metre_carre is
            // always inserted as the literal 0, whatever the product holds.
            commande.CommandText = @"
				INSERT INTO produit
				(
					Numero, DescriptionFr, DescriptionAn, MarquePriveeFr, MarquePriveeAn,
					UniteMesureProduit, CategorieProduit, CoutCatalogue, CoutMoyen, URL,
					actif, prix1, prix2, prix3, cup, datecreation,
					boite_complete, style, couleur, idunite_achat,
					longueur, largeur, cout_promotion, prix_promotion, du_promotion, au_promotion,
					ignorer_reserve, facturation_forfaitaire, installation_detaille,
					surcharge_achat, fin_promo_coutant, code_solvaria, collection,
					poid, um_poid, conversion_metre_carre,
					escompte_promotion, non_taxable,
					du_entente, au_entente, prix_entente, cout_entente, escompte_entente,
					url_handle, epaisseur, en_multiple_de, emplacement_plancher, type_vente,
					idpays, fabricant, importateur, pdsf, code_hs, couvrance, facteur_multiple_procede, essence, grade, modele, surface, attache, etat
				)
				VALUES
				(
					@numero, @descriptionFr, @descriptionAn, @marquePriveeFr, @marquePriveeAn,
					@uniteMesure, @categorie, @coutCatalogue, @coutMoyen, @URL,
					@actif, @px1, @px2, @px3, @cup, @date,
					@boite, @style, @couleur, @uAchat,
					@longueur, @largeur, @coutProm, @prixProm, @duProm, @auProm,
					@ignorer, @forfaitaire, @insDtl,
					@surchargeAchat, @finPromoCoutant, @codeSolvaria, @collection,
					@poid, @umPoid, 0,
					@escomptePromotion, @sans_taxe,
					@debut_entente, @fin_entente, @prix_entente, @cout_entente, @escompte_entente,
					@urlHandle, @epaisseur, @multipleDe, @emplPlancher, @typeVente,
					@idPays, @fabricant, @importateur, @pdsf, @codehs, @couvrance, @facteurmultiple,@essence,@grade,@modele,@surface,@attache,@etat
				);";

			commande.ExecuteNonQuery();
			commande.Parameters.Clear();
			Prod.id = Convert.ToInt32(commande.LastInsertedId);
        }

		/// <summary>
		/// Returns the sales-quantity rule label in the current interface language. aucun gives
		/// "N/A" in both languages, and an unknown value gives an empty string.
		/// </summary>
		public static string ControleDeLaQuantiteVendueToString(ControleDeLaQuantite ctrl)
		{
			switch (ctrl)
			{
				case ControleDeLaQuantite.aucun:
					return "N/A";
				case ControleDeLaQuantite.seVendALaBoite:
					return Langue.IsAnglais() ? "Sold by the box" : "Se vend à la boîte";
				case ControleDeLaQuantite.seVendEnMultipleDe:
					return Langue.IsAnglais() ? "Sold in multiples of" : "Se vend en multiple de";
				default: return string.Empty;
			}
        }

		/// <summary>
		/// Returns the short unit code for a conversion type, such as SM or MC for square metres
		/// and BF or PMP for board measure. na and any unknown value give an empty string.
		/// </summary>
		public static string TypeConversionToUMString(TypeConversion ctrl, bool isAnglais)
		{
			switch(ctrl)
			{
				case TypeConversion.na: return string.Empty;
				case TypeConversion.metrecarre: return isAnglais ? "SM" : "MC";
				case TypeConversion.pmp: return isAnglais ? "BF" : "PMP";
				default: return string.Empty;
			}
        }

		/// <summary>
		/// Print variant of the unit label: square metres show as "M²" in both languages, while
		/// board measure keeps the same codes as TypeConversionToUMString.
		/// </summary>
		public static string TypeConversionToUMStringImpression(TypeConversion ctrl, bool isAnglais)
		{
			switch (ctrl)
			{
				case TypeConversion.na: return string.Empty;
				case TypeConversion.metrecarre: return isAnglais ? "M²" : "M²";
				case TypeConversion.pmp: return isAnglais ? "BF" : "PMP";
				default: return string.Empty;
			}
        }

		/// <summary>
		/// Returns two values: [0] is the stock value at cost and [1] is the value at retail price,
		/// over every stock location of the product. Unit cost is the lot's coutachat when the
		/// category's mode_reservation is 0, and the product's coutmoyen otherwise. For example, 3
		/// units with coutachat 10, prixtransport 2 and mode 0 give 30, or 36 with
		/// inclureProvision. Retail is quantity × prixdetail. Both sums are cast to decimal(9,2).
		/// </summary>
		public static decimal[] GetValeurEnInventaire(int idProduit, bool inclureProvision)
        {
			// Connexion(true) supplies its own command, and the using block disposes the
			// connection even if the query throws.
			using (var cnn = new Connexion(true))
			{
				MySqlCommand commande = cnn.MySqlCommande;
				commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;

				// The two branches differ only in the cost expression: with the provision, the
				// lot's prixtransport is added to the unit cost in both reservation modes.
				if (!inclureProvision)
				{
					commande.CommandText = "select cast(sum(if (ls.quantite is null, 0, ls.Quantite * (if (c.mode_reservation = 0, stck.coutachat, p.coutmoyen)))) as decimal(9,2)), cast(sum(if (ls.quantite is null, 0, ls.quantite * stck.prixdetail)) as decimal(9,2)) " +
								"from stock as stck " +
								"join produit as p on p.id = @idProd " +
								"join categories as c on c.idcategories = p.categorieproduit " +
								"join localisationstock as ls on ls.idstock = stck.id " +
								"where stck.idproduit = @idProd;";
				}
				else
				{
					commande.CommandText = "select cast(sum(if (ls.quantite is null, 0, ls.Quantite * (if (c.mode_reservation = 0, stck.coutachat + stck.prixtransport, p.coutmoyen + stck.prixtransport)))) as decimal(9,2)), cast(sum(if (ls.quantite is null, 0, ls.quantite * stck.prixdetail)) as decimal(9,2)) " +
								"from stock as stck " +
								"join produit as p on p.id = @idProd " +
								"join categories as c on c.idcategories = p.categorieproduit " +
								"join localisationstock as ls on ls.idstock = stck.id " +
								"where stck.idproduit = @idProd;";
				}

				commande.Connection.Open();
				MySqlDataReader reader = commande.ExecuteReader();
				decimal[] retour = new decimal[2];

				// SUM without GROUP BY returns a single row. When nothing matches, its sums are
				// NULL and the matching entry keeps its default of 0.
				if (reader.Read())
				{
					if (!reader.IsDBNull(0)) retour[0] = reader.GetDecimal(0);
					if (!reader.IsDBNull(1)) retour[1] = reader.GetDecimal(1);
				}

				commande.Connection.Close();
				// Parameters are cleared before returning; they were added on the command that
				// Connexion supplied.
				commande.Parameters.Clear();
				return retour;
			}
		}

		/// <summary>
		/// Same two values and cost rules as GetValeurEnInventaire, but only location rows whose
		/// localisation belongs to branch idSucc are counted. A branch with no stock for the
		/// product returns {0, 0}.
		/// </summary>
		public static decimal[] GetValeurEnInventaireParSucc(int idProduit, int idSucc, bool inclureProvision)
        {
			using (var cnn = new Connexion(true))
			{
				MySqlCommand commande = cnn.MySqlCommande;
				commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
				commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;

				if (!inclureProvision)
				{
					// The extra join on localisation with l.idsuccursale = @succ is the only
					// difference from the query in GetValeurEnInventaire.
					commande.CommandText = "select cast(sum(if (ls.quantite is null, 0, ls.Quantite * (if (c.mode_reservation = 0, stck.coutachat, p.coutmoyen)))) as decimal(9,2)), cast(sum(if (ls.quantite is null, 0, ls.quantite * stck.prixdetail)) as decimal(9,2)) " +
								"from stock as stck " +
								"join produit as p on p.id = @idProd " +
								"join categories as c on c.idcategories = p.categorieproduit " +
								"join localisationstock as ls on ls.idstock = stck.id " +
								"join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " +
								"where stck.idproduit = @idProd;";
				}
				else
				{
					commande.CommandText = "select cast(sum(if (ls.quantite is null, 0, ls.Quantite * (if (c.mode_reservation = 0, stck.coutachat + stck.prixtransport, p.coutmoyen + stck.prixtransport)))) as decimal(9,2)), cast(sum(if (ls.quantite is null, 0, ls.quantite * stck.prixdetail)) as decimal(9,2)) " +
								"from stock as stck " +
								"join produit as p on p.id = @idProd " +
								"join categories as c on c.idcategories = p.categorieproduit " +
								"join localisationstock as ls on ls.idstock = stck.id " +
								"join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " +
								"where stck.idproduit = @idProd;";
				}

				commande.Connection.Open();
				MySqlDataReader reader = commande.ExecuteReader();
				decimal[] retour = new decimal[2];

				if (reader.Read())
				{
					if (!reader.IsDBNull(0)) retour[0] = reader.GetDecimal(0);
					if (!reader.IsDBNull(1)) retour[1] = reader.GetDecimal(1);
				}

				commande.Connection.Close();
				commande.Parameters.Clear();
				return retour;
			}
		}

		/// <summary>
		/// Copies into this object every public property and public field of Produit that has a
		/// member of the same name on the interface entity. Members with no match keep their
		/// defaults. A matching property with no setter, or a value of an incompatible type, makes
		/// SetValue throw.
		/// </summary>
		public Produit(Interfaces.Entites.Produit produit)
        {
            foreach (PropertyInfo p1 in this.GetType().GetProperties())
            {
                PropertyInfo p2 = produit.GetType().GetProperty(p1.Name);
                if (p2 != null)
                    p1.SetValue(this, p2.GetValue(produit));
            }

            // Fields are copied after properties, so if a property setter writes to a public
            // field, the field copy overwrites that value.
            foreach (FieldInfo f1 in this.GetType().GetFields())
            {
                FieldInfo f2 = produit.GetType().GetField(f1.Name);
                if (f2 != null)
                    f1.SetValue(this, f2.GetValue(produit));
            }
        }

        public partial class EnLigne
        {
            /// <summary>
            /// The two identifiers are read-only and set only by the constructor. Every other
            /// member can be changed freely.
            /// </summary>
            public int IdEnLigne { get; }
            public int IdProduit { get; }

            public string DetailFr { get; set; }
            public string DetailAn { get; set; }

            public string SEOTitreFrancais { get; set; }
            public string SEOTitreAnglais { get; set; }
            public string SEODescriptionFrancais { get; set; }
            public string SEODescriptionAnglais { get; set; }

			/// <summary>
			/// Nullable, so a listing can exist without a sub-category.
			/// </summary>
			public int? IdSousCategorie { get; set; }

			/// <summary>
			/// Plain-text copies of DetailFr and DetailAn. Nothing here keeps them in sync with the
			/// formatted versions.
			/// </summary>
			public string DetailFrPlainText { get; set; }
			public string DetailAnPlainText { get; set; }

			public string TemplateShopify { get; set; }

			public string TypeProduitFr { get; set; }
			public string TypeProduitAn { get; set; }

			public string Bullet1Fr { get; set; }
			public string Bullet1An { get; set; }

			public string Bullet2Fr { get; set; }
			public string Bullet2An { get; set; }

			public string Bullet3Fr { get; set; }
			public string Bullet3An { get; set; }

			public string Bullet4Fr { get; set; }
			public string Bullet4An { get; set; }

			public string Bullet5Fr { get; set; }
			public string Bullet5An { get; set; }

			/// <summary>
			/// Only records the two ids. All text members start out null until the caller sets
			/// them.
			/// </summary>
			public EnLigne(int idEnLigne, int idProd)
            {
                IdEnLigne = idEnLigne;
                IdProduit = idProd;
            }
        }
	}
}
