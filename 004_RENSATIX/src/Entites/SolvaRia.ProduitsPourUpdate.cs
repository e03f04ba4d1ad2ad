/*
 * Loads the products tied to one inventory update and turns each result row into a Produit that
 * holds the current values next to proposed "Modifie" values. One large MySQL query joins the
 * product with its category, units, latest stock row and supplier, the proposed row in
 * produit_update, the Solvaria status, an aggregate of change records and an aggregate of online
 * flags. The WHERE and HAVING clauses keep only the rows that fit the requested update type and
 * FTP mode. The read loop then copies every current value into its Modifie twin, and overlays
 * values from produit_update for update types 1 and 3. Last, it derives the promotion flag from
 * the liquidation price and the promotion dates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using static RENSATIX.Comptabilite.Client.ControleRensatix;
using MySqlConnector;

namespace RENSATIX.Entites;

public partial class GetDatabase
{
	public partial class SolvaRia
	{
		/// <summary>
		/// Returns one Produit per row that passes the filters, or an empty list when none do.
		/// typeUpdate is compared in SQL with the InventaireUpdate.TypeUpdate values, and in C#
		/// with the literals 1 to 4. When telechargeSurFtp is true, only products that have a
		/// produit_update row for idinventaire are kept. Their previous cost and price also replace
		/// the stock values when those are positive.
		/// </summary>
		public List<Entites.Produit> getLstProduitsPourUpdate(int idinventaire, int typeUpdate, bool telechargeSurFtp)
		{
			using Connexion connexion = new Connexion(true);
			// The command belongs to the Connexion, and the `using` disposes of it when the method
			// exits, including on an exception.
			MySqlCommand commande = connexion.MySqlCommande;
			commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idinventaire;
			// The three change-type values are used only inside the pfcAgg subquery, to pick out
			// new-product, withdrawal and code-change records from produit_solvaria_changement.
			commande.Parameters.Add("@nouveauProduit", MySqlDbType.Int32).Value = Entites.Produit.ProduitSolvariaChangement.TypeChangement.NouveauProduit;
			commande.Parameters.Add("@retrait", MySqlDbType.Int32).Value = Entites.Produit.ProduitSolvariaChangement.TypeChangement.RetireDiscontinue;
			commande.Parameters.Add("@codeproduit", MySqlDbType.Int32).Value = Entites.Produit.ProduitSolvariaChangement.TypeChangement.CodeProduit;
			// These five update-type values are bound so the SQL can test `@typeUpdate` against
			// each one, which turns each filter clause on or off for the requested type.
			commande.Parameters.Add("@Nouveau", MySqlDbType.Int16).Value = Solvaria_Regroupement.InventaireUpdate.TypeUpdate.nouveau;
			commande.Parameters.Add("@Modif", MySqlDbType.Int16).Value = Solvaria_Regroupement.InventaireUpdate.TypeUpdate.modification;
			commande.Parameters.Add("@Promo", MySqlDbType.Int16).Value = Solvaria_Regroupement.InventaireUpdate.TypeUpdate.promotion;
			commande.Parameters.Add("@RetraitUpdate", MySqlDbType.Int16).Value = Solvaria_Regroupement.InventaireUpdate.TypeUpdate.retrait;
			commande.Parameters.Add("@changementcode", MySqlDbType.Int16).Value = Solvaria_Regroupement.InventaireUpdate.TypeUpdate.changementcode;
			// Convert.ToInt16 turns the bool into 0 or 1, which the SQL compares with 1 in three
			// places.
			commande.Parameters.Add("@telechargeFtp", MySqlDbType.Int16).Value = Convert.ToInt16(telechargeSurFtp);
			commande.Parameters.Add("@typeUpdate", MySqlDbType.Int16).Value = typeUpdate;
			// The SQL never references @non_applicable.
			commande.Parameters.Add("@non_applicable", MySqlDbType.Int16).Value = Categories.ModeReservation.nonApplicable;
			// Bound to 0, so the WHERE clause keeps only categories whose visibilite is 0.
			commande.Parameters.Add("@regroupement", MySqlDbType.Int16).Value = 0;
			commande.Parameters.Add("@statut_na", MySqlDbType.Int16).Value = Entites.Produit.StatutSolvaria.nonApplicable;
			// Column order is fixed, and the reader later reads by position. Adding or removing a
			// column anywhere shifts every later index, up to 125 (pru.pdsf). Language picks which
			// description and unit code fill columns 35 and 36. For example, in English mode
			// column 35 is c.descriptionan.
			commande.CommandText = "select p.Id,p.Numero,p.DescriptionFr,p.DescriptionAn,p.MarquePriveeFr,p.MarquePriveeAn,p.UniteMesureProduit,p.CategorieProduit,p.CoutCatalogue,p.CoutMoyen,p.URL,p.actif,p.prix1,p.prix2,p.prix3,p.cup,p.datecreation,p.boite_complete,p.style,p.couleur,p.idunite_achat,p.longueur,p.largeur,p.cout_promotion,p.prix_promotion,p.du_promotion,p.au_promotion,p.ignorer_reserve,p.facturation_forfaitaire,p.installation_detaille,p.surcharge_achat,p.fin_promo_coutant,p.code_solvaria,ifnull(pf.statut_retrait,0),pf.date_retrait," + (Langue.IsAnglais() ? "c.descriptionan" : "c.descriptionfr") + ",ifnull(" + (Langue.IsAnglais() ? "um.CodeAn" : "um.CodeFr") + ",''),s.Fournisseur,s.PrixDetail,s.CoutAchat,s.Numero,ifnull(s.NomFournisseur,''),ifnull(pru.prix_detail,0),ifnull(pru.prix_coutant,0),pru.actif,pru.retire,pru.discontinue,ifnull(s.TriFourn,''),ifnull(s.ActifFourn,0),c.code, ifnull(s.AddresseFourn,''), ifnull(s.VilleFourn,''), ifnull(s.CodePays,''), ifnull(s.CodePostal,''), ifnull(s.Telephone,''),ifnull(pru.nouveau,0),";
			commande.CommandText += "ifnull(pru.selection_partiel,0),";
			// Column 57 defaults to the string '0', not to a number. Column 59 is 1 when the
			// product has any change record at all.
			commande.CommandText += "ifnull(pfcAgg.NouveauAncienneValeur,'0'), s.ContenantTotal, if(pfcAgg.idproduit is not null,1,0),s.NbrUnite,pru.longueur, pru.largeur, pru.couleur,pru.style,";
			commande.CommandText += "pru.nbre_unite, pru.contenant_total, pru.id_categorie, pru.id_unite_mesure,";
			// Columns 70 to 72 are display values. When a produit_update row exists and its
			// category, sale unit or supplier differs from the current one, the column holds the
			// new label. Otherwise it holds the current label, so a matching value shows the
			// existing name.
			commande.CommandText += "pru.fournisseur,if(pru.idproduit is not null" + (" and pru.id_categorie != p.CategorieProduit, " + (Langue.IsAnglais() ? "cat.descriptionan" : "cat.descriptionfr") + " , " + (Langue.IsAnglais() ? "c.descriptionan" : "c.descriptionfr") + "),") + "if(pru.idproduit is not null" + (" and pru.id_unite_mesure != p.UniteMesureProduit, " + (Langue.IsAnglais() ? "uvMod.CodeAn" : "uvMod.CodeFr") + " , " + (Langue.IsAnglais() ? "um.CodeAn" : "um.CodeFr") + "),") + "if(pru.idproduit is not null" + (" and pru.fournisseur != s.Fournisseur, fnMod.nom, ifnull(s.NomFournisseur,''))" + ",pru.code_solvaria,pru.description_fr,");
			commande.CommandText += "ifnull(pfcAgg.Changements,''),";
			commande.CommandText += "pru.id_unite_achat,";
			// Column 77 applies the same changed-or-current rule to the purchase unit. Column 78
			// is always the current purchase-unit description, or '' when there is none.
			commande.CommandText += "if(pru.idproduit is not null" + (" and pru.id_unite_achat != p.idunite_achat, " + (Langue.IsAnglais() ? "uaMod.descriptionAn" : "uaMod.descriptionFr") + " , " + (Langue.IsAnglais() ? "ua.descriptionAn" : "ua.descriptionFr") + "),") + (Langue.IsAnglais() ? "ifnull(ua.descriptionAn,'')" : "ifnull(ua.descriptionFr,'')") + ",";
			// Columns 79 and 80 are empty string literals, so the current Acomba descriptions read
			// at the matching indexes are always empty.
			commande.CommandText += "'',";
			commande.CommandText += "'',";
			commande.CommandText += "pru.description_an, ";
			commande.CommandText += "pru.marque_privee_fr,";
			commande.CommandText += "pru.marque_privee_an,";
			commande.CommandText += "pru.description_acomba_fr,";
			commande.CommandText += "pru.description_acomba_an,";
			commande.CommandText += "cat.code,";
			// Column 87 is the category description in the other language. In French mode it is
			// descriptionan, which mirrors column 35.
			commande.CommandText += (Langue.IsAnglais() ? "c.descriptionfr" : "c.descriptionan") + ",";
			commande.CommandText += "p.collection,";
			commande.CommandText += "pru.collection,";
			commande.CommandText += "s.PrixLiquid,";
			// Column 92 is a NULL literal.
			commande.CommandText += "c.categorie_acomba,null,";
			// Column 93 is the other-language version of column 70. Column 95 is aliased
			// AncienCode because the HAVING clause refers to it by that name.
			commande.CommandText += "if(pru.idproduit is not null" + " and pru.id_categorie != p.CategorieProduit," + (Langue.IsAnglais() ? "cat.descriptionfr" : "cat.descriptionan") + " , " + (Langue.IsAnglais() ? "c.descriptionfr" : "c.descriptionan") + "),pru.code_produit,pfcAgg.AncienCode AncienCode,pru.controle_qte_vendue";
			commande.CommandText += ",pru.cup,";
			commande.CommandText += "s.BoitePalette,";
			commande.CommandText += "pru.boite_par_palette,";
			commande.CommandText += "ifnull(pf.se_vend_en_ligne,0),";
			commande.CommandText += "pru.se_vend_en_ligne,";
			commande.CommandText += "pel.ENLIGNE,";
			commande.CommandText += "pel.ENLIGNEPRODUIT,";
			commande.CommandText += "pel.RETARDERSYNCHRO,";
			commande.CommandText += "pel.DATEENTREEENLIGNE,";
			commande.CommandText += "pel.DEJASYNCHRONISE,";
			commande.CommandText += "ifnull(pf.hors_programme,0), ";
			commande.CommandText += "ifnull(pf.concept_f,0), ";
			commande.CommandText += "pru.hors_programme, ";
			commande.CommandText += "pru.concept_f,";
			// Column 111 is the other-language version of column 71, the changed-or-current
			// sale-unit code.
			commande.CommandText += "if(pru.idproduit is not null" + " and pru.id_unite_mesure != p.UniteMesureProduit, " + (Langue.IsAnglais() ? "uvMod.CodeFr" : "uvMod.CodeAn") + " , " + (Langue.IsAnglais() ? "um.CodeFr" : "um.CodeAn") + "),";
			commande.CommandText += "pru.cout_precedent,";
			commande.CommandText += "pru.prix_precedent,";
			commande.CommandText += "p.poid,";
			commande.CommandText += "p.um_poid,";
			commande.CommandText += "p.epaisseur,";
			commande.CommandText += "p.en_multiple_de,";
			commande.CommandText += "p.non_taxable,";
			commande.CommandText += "pru.poids,";
			commande.CommandText += "pru.um_poid,";
			commande.CommandText += "pru.epaisseur,";
			commande.CommandText += "pru.en_multiple_de,";
			commande.CommandText += "pru.non_taxable,";
			commande.CommandText += "p.pdsf,";
			commande.CommandText += "pru.pdsf";
			commande.CommandText += " from produit as p ";
			// This is an inner join, so a product whose category row is missing is dropped.
			commande.CommandText += " join categories as c on p.categorieproduit = c.idcategories";
			commande.CommandText += " left join unite_achat as ua on ua.idunite_mesure = p.idunite_achat";
			commande.CommandText += " left join unite_vente as um on um.id = p .unitemesureproduit";
			// Inner join to the stock row with the highest Id for each product. Products with no
			// stock row are excluded. GROUP BY s1.IdProduit folds back to a single row per product
			// when the supplier-telephone join yields several rows.
			commande.CommandText += " join (select s1.IdProduit,s1.Fournisseur,s1.PrixDetail,s1.CoutAchat,s1.Numero, ifnull(f.nom, '') NomFournisseur,IFNULL(f.cle_tri, '') TriFourn,IFNULL(f.actif, 0) ActifFourn,f.adresse AddresseFourn,f.ville VilleFourn,pa.iso_code CodePays,f.code_postal CodePostal,fe.numero Telephone,s1.contenant_total ContenantTotal,s1.nbre_unite NbrUnite,s1.prix_liquidation PrixLiquid,ifnull(s1.boite_par_palette,0) BoitePalette from stock as s1 join (SELECT max(Id) MaxId,IdProduit FROM stock group by IdProduit) as s2 on s2.MaxId = s1.Id and s2.IdProduit = s1.IdProduit left join fournisseur_s as f on f.numero = s1.Fournisseur left join fournisseur_s_telephone as fe on fe.idfournisseur = f.idfournisseur left join pays_s as pa on pa.idpays = f.idpays group by s1.IdProduit) as s on s.IdProduit = p.Id";
			// The produit_update row is matched on this inventory id. With no match, every pru
			// column is NULL, and the reader falls back to current values.
			commande.CommandText += " left join produit_update as pru on pru.idproduit = p.id and pru.idinventaire_update = @id";
			commande.CommandText += " left join categories as cat on cat.idcategories = pru.id_categorie";
			commande.CommandText += " left join produit_solvaria as pf on pf.idproduit = p.Id";
			// Aggregates the change records into one row per product. Changements is the
			// comma-joined list of change types. The other columns pick the ancienne_valeur of a
			// given change type, and HasRetrait is 1 when a withdrawal record exists. With no
			// records, every pfcAgg column is NULL.
			commande.CommandText += " left join (select idproduit, group_concat(type_changement) Changements, max(if(type_changement = @nouveauProduit, ancienne_valeur, null)) NouveauAncienneValeur, max(if(type_changement = @codeproduit, ancienne_valeur, null)) AncienCode, max(if(type_changement = @retrait, ancienne_valeur, null)) RetraitAncienneValeur, max(if(type_changement = @retrait, 1, 0)) HasRetrait from produit_solvaria_changement group by idproduit) as pfcAgg on pfcAgg.idproduit = p.Id";
			commande.CommandText += " left join unite_vente as uvMod on uvMod.Id = pru.id_unite_mesure";
			commande.CommandText += " left join unite_achat as uaMod on uaMod.idunite_mesure = pru.id_unite_achat";
			commande.CommandText += " left join fournisseur_s as fnMod on fnMod.numero = pru.fournisseur";
			// Online flags are ORed across the product's own stock rows and any sub-option
			// combinations whose master product has an online stock row. The entry date is the
			// earliest of those rows. ENLIGNEPRODUIT counts only the product's own stock rows,
			// since the combination branch sets it to 0. This is an inner join.
			commande.CommandText += " join (SELECT x.IDPROD, IF(SUM(ENLIGNE) > 0, 1, 0) ENLIGNE, IF(SUM(ENLIGNEPRODUIT) > 0, 1, 0) ENLIGNEPRODUIT, MIN(x.DATEENTREEENLIGNE) DATEENTREEENLIGNE, IF(SUM(RETARDERSYNCHRO) > 0, 1, 0) RETARDERSYNCHRO, IF(SUM(DEJASYNCHRONISE) > 0, 1, 0) DEJASYNCHRONISE FROM (SELECT s.idproduit IDPROD, s.en_ligne ENLIGNE, s.en_ligne ENLIGNEPRODUIT, sel.date_en_vigueur_en_ligne DATEENTREEENLIGNE, sel.retarder_synchro RETARDERSYNCHRO, if(sel.shopify_id is not null,1,0) DEJASYNCHRONISE FROM stock AS s LEFT JOIN stock_en_ligne AS sel ON sel.idstock = s.id UNION ALL SELECT psoc.idproduit IDPROD, 1 ENLIGNE, 0 ENLIGNEPRODUIT, psoc.date_en_vigueur_en_ligne DATEENTREEENLIGNE, psoc.retarder_synchro RETARDERSYNCHRO, if(psoc.idshopify_variant is not null,1,0) DEJASYNCHRONISE FROM produit_sous_option_combinaison AS psoc JOIN stock AS st ON st.idproduit = psoc.idproduit_maitre AND st.en_ligne = 1 AND psoc.idproduit IS NOT NULL) AS x GROUP BY IDPROD) as pel on pel.IDPROD = p.Id";
			commande.CommandText += " where c.synchroniser_maj_regroupement = 1 ";
			// For the solvaria grouping only, product numbers that contain "-WEB" are excluded.
			if (Singleton.GetInstance.RegroupementDuClient == Regroupement.solvaria)
			{
				commande.CommandText += " and p.numero not like '%-WEB%' ";
			}
			commande.CommandText += " and c.visibilite = @regroupement";
			// A product with a withdrawal change record is kept whether or not it is active.
			// Otherwise it must be active. For a withdrawal update that does not come from FTP,
			// its Solvaria status must also equal the "not applicable" status, and a NULL status
			// counts as 0.
			commande.CommandText += " and if(ifnull(pfcAgg.HasRetrait,0) = 1,1=1,p.actif = 1 and if(@RetraitUpdate = @typeUpdate and @telechargeFtp != 1,ifnull(pf.statut_retrait,0) = @statut_na, 1=1))";
			// For a new-product update that does not come from FTP, the product must have a
			// new-product change record whose old value is 1.
			commande.CommandText += " and if(@Nouveau = @typeUpdate and @telechargeFtp != 1, pfcAgg.NouveauAncienneValeur = 1,1=1)";
			// For a modification or promotion update, products with a withdrawal or new-product
			// change record are excluded, and the Solvaria status must be "not applicable".
			commande.CommandText += " and if(@Modif = @typeUpdate or @Promo = @typeUpdate, pfcAgg.RetraitAncienneValeur is null and pfcAgg.NouveauAncienneValeur is null and ifnull(pf.statut_retrait, 0) = @statut_na,1=1)";
			commande.CommandText += " and if(@telechargeFtp = 1,pru.idproduit is not null,1=1)";
			// HAVING can use the AncienCode alias. Products with a code-change record are dropped
			// unless the update type is changementcode.
			commande.CommandText += " having if(@changementcode = @typeUpdate,1=1,AncienCode is null) ";
			// The timeout is in seconds.
			commande.CommandTimeout = 99999;
			commande.Connection.Open();
			MySqlDataReader reader = commande.ExecuteReader();
			List<Entites.Produit> liste = new List<Entites.Produit>();
			while (reader.Read())
			{
				// The constructor takes columns 0 to 10. GetString and GetInt32 throw on NULL, so
				// these columns must be non-null in the produit table.
				Entites.Produit produit = new Entites.Produit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetDouble(8), reader.GetDouble(9), reader.GetString(10));
				// Each Modifie field starts as a copy of the current value, so a field with no
				// proposed change reads the same in both. The overlays below for types 1 and 3
				// replace only the fields whose produit_update column is non-null.
				produit.DescriptionFrModifie = produit.descriptionFr;
				produit.DescriptionAnModifie = produit.descriptionAn;
				produit.IdUniteMesureModifie = produit.uniteMesure;
				produit.IdCategorieModifie = produit.categorie;
				produit.MarquePriveeAnModifie = produit.marquePriveeAn;
				produit.MarquePriveeFrModifie = produit.marquePriveeFr;
				produit.NumeroProduitModifie = produit.numero;
				// For type 2, a non-null pru.actif (column 44) is the proposed state. ActifActuel,
				// set next, always keeps the product's own actif.
				if (typeUpdate == 2 && !reader.IsDBNull(44))
				{
					produit.actif = Convert.ToBoolean(reader.GetInt16(44));
				}
				else
				{
					produit.actif = Convert.ToBoolean(reader.GetInt16(11));
				}
				produit.ActifActuel = Convert.ToBoolean(reader.GetInt16(11));
				produit.Prix1 = reader.GetFloat(12);
				produit.Prix2 = reader.GetFloat(13);
				produit.Prix3 = reader.GetFloat(14);
				produit.CUP = reader.GetString(15);
				produit.CupModifie = produit.CUP;
				// The value comes from column 17, p.boite_complete, in this query's column order.
				produit.ControleQuantite = (Entites.Produit.ControleDeLaQuantite)reader.GetInt16(17);
				produit.ControleQuantiteModifie = produit.ControleQuantite;
				produit.Style = reader.GetString(18);
				produit.StyleModifie = produit.Style;
				produit.Couleur = reader.GetString(19);
				produit.CouleurModifie = produit.Couleur;
				produit.IdUniteAchat = reader.GetInt32(20);
				produit.IdUniteAchatModifie = produit.IdUniteAchat;
				produit.Longueur = reader.GetFloat(21);
				produit.LongueurModifie = produit.Longueur;
				produit.Largeur = reader.GetFloat(22);
				produit.LargeurModifie = produit.Largeur;
				produit.CoutPromotion = reader.GetFloat(23);
				produit.PrixPromotion = reader.GetFloat(24);
				produit.DuPromotion = reader.GetDateTime(25);
				produit.AuPromotion = reader.GetDateTime(26);
				produit.IgnorerReserve = Convert.ToBoolean(reader.GetInt16(27));
				produit.ENFacturationForfaitaire = (Entites.Produit.FacturationForfaitaire)reader.GetInt16(28);
				produit.InstallationDetaille = Convert.ToBoolean(reader.GetInt16(29));
				if (!reader.IsDBNull(30))
				{
					produit.SurchargeAchat = reader.GetDecimal(30);
				}
				if (!reader.IsDBNull(31))
				{
					produit.FinPromoCoutant = reader.GetDateTime(31);
				}
				if (!reader.IsDBNull(32))
				{
					produit.CodeSolvaria = reader.GetString(32);
				}
				// CodeSolvaria is normalised to empty when column 32 is NULL, so
				// CodeSolvariaModifie starts non-null.
				if (produit.CodeSolvaria == null)
				{
					produit.CodeSolvaria = string.Empty;
				}
				produit.CodeSolvariaModifie = produit.CodeSolvaria;
				// Column 33 is wrapped in ifnull, so a product with no produit_solvaria row gets
				// status 0.
				produit.statut = (Entites.Produit.StatutSolvaria)reader.GetInt16(33);
				if (!reader.IsDBNull(34))
				{
					produit.DateRetrait = reader.GetDateTime(34);
				}
				// Column 35 is in the UI language, whichever language the property name implies.
				produit.CategorieDescriptionFrUpdate = reader.GetString(35);
				produit.CategorieModifie = produit.CategorieDescriptionFrUpdate;
				produit.UniteMesureCode = reader.GetString(36);
				produit.UniteMesureModifie = produit.UniteMesureCode;
				produit.NumeroFournisseur = reader.GetString(37);
				produit.NumeroFournisseurModifie = produit.NumeroFournisseur;
				// Rounds to two decimals with midpoints away from zero. For example, 12.345
				// becomes 12.35 and -12.345 becomes -12.35. The proposed values on columns 42 and
				// 43 are not rounded, and they are 0 when there is no produit_update row.
				produit.PrixUpdate = Math.Round(reader.GetDecimal(38), 2, MidpointRounding.AwayFromZero);
				produit.CoutUpdate = Math.Round(reader.GetDecimal(39), 2, MidpointRounding.AwayFromZero);
				produit.NumeroStock = reader.GetInt32(40);
				produit.Fournisseur = reader.GetString(41);
				produit.FournisseurModifie = produit.Fournisseur;
				produit.PrixModifie = reader.GetDecimal(42);
				produit.CoutModifie = reader.GetDecimal(43);
				// For type 2, Retire takes the proposed value from produit_update, while
				// RetireActuel always reflects the current Solvaria status. For the other types
				// both come from the current status.
				if (typeUpdate == 2 && !reader.IsDBNull(45))
				{
					produit.Retire = reader.GetBoolean(45);
					if (produit.statut == Entites.Produit.StatutSolvaria.retire)
					{
						produit.RetireActuel = true;
					}
					else
					{
						produit.RetireActuel = false;
					}
				}
				else
				{
					if (produit.statut == Entites.Produit.StatutSolvaria.retire)
					{
						produit.Retire = true;
						produit.RetireActuel = true;
					}
					else
					{
						produit.Retire = false;
						produit.RetireActuel = false;
					}
				}
				// Same pattern as Retire above, applied to the discontinued status using column
				// 46.
				if (typeUpdate == 2 && !reader.IsDBNull(46))
				{
					produit.Discontinue = reader.GetBoolean(46);
					if (produit.statut == Entites.Produit.StatutSolvaria.discontinue)
					{
						produit.DiscontinueActuel = true;
					}
					else
					{
						produit.DiscontinueActuel = false;
					}
				}
				else
				{
					if (produit.statut == Entites.Produit.StatutSolvaria.discontinue)
					{
						produit.Discontinue = true;
						produit.DiscontinueActuel = true;
					}
					else
					{
						produit.Discontinue = false;
						produit.DiscontinueActuel = false;
					}
				}
				// TriFourn and ActifFourn are wrapped in ifnull in the subquery, so these checks
				// always pass.
				if (!reader.IsDBNull(47))
				{
					produit.CleFournisseur = reader.GetString(47);
				}
				if (!reader.IsDBNull(48))
				{
					produit.FournisseurActif = Convert.ToBoolean(reader.GetInt16(48));
				}
				produit.CodeCategorie = reader.GetString(49);
				produit.CodeCategorieModifie = produit.CodeCategorie;
				produit.AddresseFournisseur = reader.GetString(50);
				produit.VilleFournisseur = reader.GetString(51);
				produit.PaysFournisseur = reader.GetString(52);
				produit.CodePostalFournisseur = reader.GetString(53);
				produit.TelFournisseur = reader.GetString(54);
				// pru.nouveau defaults to 0 through ifnull, so a product with no produit_update
				// row gets false.
				produit.NouveauProduit = reader.GetBoolean(55);
				produit.SelectionnePartiel = reader.GetBoolean(56);
				// Column 57 is a string. For example, "1" parses to 1 and then true, and the
				// ifnull default "0" gives false. A value that is not an integer string would make
				// Convert.ToInt16 throw.
				produit.NouveauActuel = Convert.ToBoolean(Convert.ToInt16(reader.GetString(57)));
				produit.ContenantTotal = reader.GetDecimal(58);
				produit.ContenantTotalModifie = produit.ContenantTotal;
				produit.ModifieDansFiche = reader.GetBoolean(59);
				produit.NbrUnite = reader.GetDecimal(60);
				produit.NbrUniteModifie = produit.NbrUnite;
				// This is the comma-joined list of change types from pfcAgg, or empty when the
				// product has no change records.
				produit.ChangementALaFiche = reader.GetString(75);
				produit.UniteAchatDescription = reader.GetString(78);
				produit.UniteAchatModifie = produit.UniteAchatDescription;
				// Columns 79 and 80 are the empty literals, so both current Acomba descriptions
				// and their Modifie copies start as empty strings.
				produit.DescriptionFrAcomba = reader.GetString(79);
				produit.DescriptionAcombaFrModifie = produit.DescriptionFrAcomba;
				produit.DescriptionAnAcomba = reader.GetString(80);
				produit.DescriptionAcombaAnModifie = produit.DescriptionAnAcomba;
				produit.CategorieDescriptionAnUpdate = reader.GetString(87);
				produit.CategorieModifieAn = produit.CategorieDescriptionAnUpdate;
				produit.Collection = string.Empty;
				if (!reader.IsDBNull(88))
				{
					produit.Collection = reader.GetString(88);
				}
				produit.CollectionModifie = produit.Collection;
				produit.PrixLiquidation = decimal.Zero;
				if (!reader.IsDBNull(90))
				{
					produit.PrixLiquidation = reader.GetDecimal(90);
				}
				if (!reader.IsDBNull(91))
				{
					produit.GroupeCategorieAcomba = reader.GetString(91);
				}
				// A proposed product code sets only NumeroProduitModifie. Otherwise, for type 4
				// with a code-change record, numero becomes the trimmed old code.
				// NumeroProduitModifie already holds p.Numero from earlier, so the pair then reads
				// old code against current number.
				if (!reader.IsDBNull(94))
				{
					produit.NumeroProduitModifie = reader.GetString(94);
				}
				else if (typeUpdate == 4 && !reader.IsDBNull(95))
				{
					produit.numero = reader.GetString(95).Trim();
				}
				// Column 98 is ifnull-wrapped in the stock subquery, so it is never NULL here.
				produit.BoiteParPalette = reader.GetDecimal(98);
				produit.BoiteParPaletteModifie = produit.BoiteParPalette;
				produit.VenduEnLigne = reader.GetBoolean(100);
				produit.VenduEnLigneModifie = produit.VenduEnLigne;
				// Column 103 is true when any of the product's own stock rows is online. Column
				// 102, which also counts sub-option combinations, is not read.
				produit.ProduitOuMasterEnLigne = reader.GetBoolean(103);
				produit.RetarderLaSynchro = reader.GetBoolean(104);
				if (!reader.IsDBNull(105))
				{
					produit.DateEntreeEnVigueurEnLigne = reader.GetDateTime(105);
				}
				// True when any related stock or combination row already carries a Shopify id.
				produit.DejaSyncEnLigne = reader.GetBoolean(106);
				produit.HorsProgramme = reader.GetBoolean(107);
				produit.HorsProgrammeModifie = produit.HorsProgramme;
				produit.ConceptF = reader.GetBoolean(108);
				produit.ConceptFModifie = produit.ConceptF;
				// Column 111 is the other-language sale-unit code, using the same
				// changed-or-current rule as column 71.
				if (!reader.IsDBNull(111))
				{
					produit.UniteMesureModifieAn = reader.GetString(111);
				}
				if (!reader.IsDBNull(112))
				{
					produit.CoutPrecedent = reader.GetDecimal(112);
				}
				if (!reader.IsDBNull(113))
				{
					produit.PrixPrecedent = reader.GetDecimal(113);
				}
				if (!reader.IsDBNull(114))
				{
					produit.Poid = reader.GetDecimal(114);
				}
				// A NULL weight leaves Poid unset, and GetValueOrDefault turns it into 0 for the
				// Modifie copy. Thickness, multiple and PDSF below follow the same pattern.
				produit.PoidsModifie = produit.Poid.GetValueOrDefault();
				if (!reader.IsDBNull(115))
				{
					produit.UniteMesurePoid = (Entites.Produit.MesurePoid)reader.GetInt16(115);
				}
				produit.UniteMesurePoidsModifie = produit.UniteMesurePoid;
				if (!reader.IsDBNull(116))
				{
					produit.Epaisseur = reader.GetDecimal(116);
				}
				produit.EpaisseurModifie = produit.Epaisseur.GetValueOrDefault();
				if (!reader.IsDBNull(117))
				{
					produit.EnMultipleDe = reader.GetDecimal(117);
				}
				produit.EnMultipleDeModifie = produit.EnMultipleDe.GetValueOrDefault();
				if (!reader.IsDBNull(118))
				{
					produit.EstNonTaxable = reader.GetBoolean(118);
				}
				produit.NonTaxableModifie = produit.EstNonTaxable;
				if (!reader.IsDBNull(124))
				{
					produit.PDSF = reader.GetDecimal(124);
				}
				produit.PDSFModifie = produit.PDSF.GetValueOrDefault();
				// In FTP mode, a positive previous cost or price replaces the rounded stock value
				// read earlier. For example, CoutPrecedent 0 keeps the stock cost, while 8.50
				// overrides it.
				if (telechargeSurFtp)
				{
					if (produit.CoutPrecedent > decimal.Zero)
					{
						produit.CoutUpdate = produit.CoutPrecedent;
					}
					if (produit.PrixPrecedent > decimal.Zero)
					{
						produit.PrixUpdate = produit.PrixPrecedent;
					}
				}
				// Type 1 overlays every non-null produit_update column onto its Modifie field.
				// Columns 70 to 72, 77 and 93 are the already resolved changed-or-current labels.
				if (typeUpdate == 1)
				{
					if (!reader.IsDBNull(61))
					{
						produit.LongueurModifie = reader.GetFloat(61);
					}
					if (!reader.IsDBNull(62))
					{
						produit.LargeurModifie = reader.GetFloat(62);
					}
					if (!reader.IsDBNull(63))
					{
						produit.CouleurModifie = reader.GetString(63);
					}
					if (!reader.IsDBNull(64))
					{
						produit.StyleModifie = reader.GetString(64);
					}
					if (!reader.IsDBNull(65))
					{
						produit.NbrUniteModifie = reader.GetDecimal(65);
					}
					if (!reader.IsDBNull(66))
					{
						produit.ContenantTotalModifie = reader.GetDecimal(66);
					}
					if (!reader.IsDBNull(67))
					{
						produit.IdCategorieModifie = reader.GetInt32(67);
					}
					if (!reader.IsDBNull(68))
					{
						produit.IdUniteMesureModifie = reader.GetInt32(68);
					}
					if (!reader.IsDBNull(69))
					{
						produit.NumeroFournisseurModifie = reader.GetString(69);
					}
					if (!reader.IsDBNull(70))
					{
						produit.CategorieModifie = reader.GetString(70);
					}
					if (!reader.IsDBNull(71))
					{
						produit.UniteMesureModifie = reader.GetString(71);
					}
					if (!reader.IsDBNull(72))
					{
						produit.FournisseurModifie = reader.GetString(72);
					}
					if (!reader.IsDBNull(73))
					{
						produit.CodeSolvariaModifie = reader.GetString(73);
					}
					if (!reader.IsDBNull(74))
					{
						produit.DescriptionFrModifie = reader.GetString(74);
					}
					if (!reader.IsDBNull(76))
					{
						produit.IdUniteAchatModifie = reader.GetInt32(76);
					}
					if (!reader.IsDBNull(77))
					{
						produit.UniteAchatModifie = reader.GetString(77);
					}
					if (!reader.IsDBNull(81))
					{
						produit.DescriptionAnModifie = reader.GetString(81);
					}
					if (!reader.IsDBNull(82))
					{
						produit.MarquePriveeFrModifie = reader.GetString(82);
					}
					if (!reader.IsDBNull(83))
					{
						produit.MarquePriveeAnModifie = reader.GetString(83);
					}
					if (!reader.IsDBNull(84))
					{
						produit.DescriptionAcombaFrModifie = reader.GetString(84);
					}
					if (!reader.IsDBNull(85))
					{
						produit.DescriptionAcombaAnModifie = reader.GetString(85);
					}
					if (!reader.IsDBNull(86))
					{
						produit.CodeCategorieModifie = reader.GetString(86);
					}
					if (!reader.IsDBNull(89))
					{
						produit.CollectionModifie = reader.GetString(89);
					}
					// Column 92 is the NULL literal.
					if (!reader.IsDBNull(92))
					{
						produit.GroupeCategorieAcomba = reader.GetString(92);
					}
					if (!reader.IsDBNull(93))
					{
						produit.CategorieModifieAn = reader.GetString(93);
					}
					if (!reader.IsDBNull(96))
					{
						produit.ControleQuantiteModifie = (Entites.Produit.ControleDeLaQuantite)reader.GetInt16(96);
					}
					if (!reader.IsDBNull(97))
					{
						produit.CupModifie = reader.GetString(97);
					}
					if (!reader.IsDBNull(99))
					{
						produit.BoiteParPaletteModifie = reader.GetDecimal(99);
					}
					if (!reader.IsDBNull(101))
					{
						produit.VenduEnLigneModifie = reader.GetBoolean(101);
					}
					if (!reader.IsDBNull(109))
					{
						produit.HorsProgrammeModifie = reader.GetBoolean(109);
					}
					if (!reader.IsDBNull(110))
					{
						produit.ConceptFModifie = reader.GetBoolean(110);
					}
					if (!reader.IsDBNull(119))
					{
						produit.PoidsModifie = reader.GetDecimal(119);
					}
					if (!reader.IsDBNull(120))
					{
						produit.UniteMesurePoidsModifie = (Entites.Produit.MesurePoid)reader.GetInt16(120);
					}
					if (!reader.IsDBNull(121))
					{
						produit.EpaisseurModifie = reader.GetDecimal(121);
					}
					if (!reader.IsDBNull(122))
					{
						produit.EnMultipleDeModifie = reader.GetDecimal(122);
					}
					if (!reader.IsDBNull(123))
					{
						produit.NonTaxableModifie = reader.GetBoolean(123);
					}
					if (!reader.IsDBNull(125))
					{
						produit.PDSFModifie = reader.GetDecimal(125);
					}
				}
				else if (typeUpdate == 3)
				{
					if (!reader.IsDBNull(74))
					{
						produit.DescriptionFrModifie = reader.GetString(74);
					}
					if (!reader.IsDBNull(81))
					{
						produit.DescriptionAnModifie = reader.GetString(81);
					}
					if (!reader.IsDBNull(82))
					{
						produit.MarquePriveeFrModifie = reader.GetString(82);
					}
					if (!reader.IsDBNull(83))
					{
						produit.MarquePriveeAnModifie = reader.GetString(83);
					}
					if (!reader.IsDBNull(84))
					{
						produit.DescriptionAcombaFrModifie = reader.GetString(84);
					}
					if (!reader.IsDBNull(85))
					{
						produit.DescriptionAcombaAnModifie = reader.GetString(85);
					}
					if (!reader.IsDBNull(73))
					{
						produit.CodeSolvariaModifie = reader.GetString(73);
					}
				}
				// A positive liquidation price always means a promotion. Otherwise DateTime(1,1,1)
				// marks an unset date. With both dates set, today must fall inside the inclusive
				// range. If it does not, EnPromotion is not assigned in this branch, and the later
				// branches are not tried. With only a start date, for example 3 days ago, today on
				// or after it is enough. With only an end date, today on or before it is enough.
				if (produit.PrixLiquidation > decimal.Zero)
				{
					produit.EnPromotion = true;
				}
				else if (produit.DuPromotion.Date != new DateTime(1, 1, 1).Date && produit.AuPromotion.Date != new DateTime(1, 1, 1).Date)
				{
					if (DateTime.Now.Date >= produit.DuPromotion.Date && DateTime.Now.Date <= produit.AuPromotion.Date)
					{
						produit.EnPromotion = true;
					}
				}
				else if (produit.DuPromotion.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date >= produit.DuPromotion.Date)
				{
					produit.EnPromotion = true;
				}
				else if (produit.AuPromotion.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date <= produit.AuPromotion.Date)
				{
					produit.EnPromotion = true;
				}
				else
				{
					produit.EnPromotion = false;
				}
				liste.Add(produit);
			}
			// When an exception is thrown during the read, these two lines are skipped and only
			// the using disposal of the Connexion runs.
			connexion.MySqlCommande.Connection.Close();
			connexion.MySqlCommande.Parameters.Clear();
			return liste;
		}
	}
}
