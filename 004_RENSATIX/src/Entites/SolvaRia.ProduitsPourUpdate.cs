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
		/// Returns one Produit per row of the query below. The "Modifie" properties start as copies
		/// of the current values and are overwritten from produit_update only for the update types
		/// handled below, so a caller can compare current and proposed values for every product.
		/// </summary>
		public List<Entites.Produit> getLstProduitsPourUpdate(int idinventaire, int typeUpdate, bool telechargeSurFtp)
		{
			using Connexion connexion = new Connexion(true);
			MySqlCommand commande = connexion.MySqlCommande;
			commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idinventaire;
			commande.Parameters.Add("@nouveauProduit", MySqlDbType.Int32).Value = Entites.Produit.ProduitSolvariaChangement.TypeChangement.NouveauProduit;
			commande.Parameters.Add("@retrait", MySqlDbType.Int32).Value = Entites.Produit.ProduitSolvariaChangement.TypeChangement.RetireDiscontinue;
			commande.Parameters.Add("@codeproduit", MySqlDbType.Int32).Value = Entites.Produit.ProduitSolvariaChangement.TypeChangement.CodeProduit;
			commande.Parameters.Add("@Nouveau", MySqlDbType.Int16).Value = Solvaria_Regroupement.InventaireUpdate.TypeUpdate.nouveau;
			commande.Parameters.Add("@Modif", MySqlDbType.Int16).Value = Solvaria_Regroupement.InventaireUpdate.TypeUpdate.modification;
			commande.Parameters.Add("@Promo", MySqlDbType.Int16).Value = Solvaria_Regroupement.InventaireUpdate.TypeUpdate.promotion;
			commande.Parameters.Add("@RetraitUpdate", MySqlDbType.Int16).Value = Solvaria_Regroupement.InventaireUpdate.TypeUpdate.retrait;
			commande.Parameters.Add("@changementcode", MySqlDbType.Int16).Value = Solvaria_Regroupement.InventaireUpdate.TypeUpdate.changementcode;
			commande.Parameters.Add("@telechargeFtp", MySqlDbType.Int16).Value = Convert.ToInt16(telechargeSurFtp);
			commande.Parameters.Add("@typeUpdate", MySqlDbType.Int16).Value = typeUpdate;
			commande.Parameters.Add("@non_applicable", MySqlDbType.Int16).Value = Categories.ModeReservation.nonApplicable;
			commande.Parameters.Add("@regroupement", MySqlDbType.Int16).Value = 0;
			commande.Parameters.Add("@statut_na", MySqlDbType.Int16).Value = Entites.Produit.StatutSolvaria.nonApplicable;
			// Reader code below reads columns by ordinal. Adding, removing or moving any column in
			// this select shifts every later index, so the reads must be renumbered in step. The
			// columns built from Langue.IsAnglais() swap between the French and English text while
			// keeping the same ordinals.
			commande.CommandText = "select p.Id,p.Numero,p.DescriptionFr,p.DescriptionAn,p.MarquePriveeFr,p.MarquePriveeAn,p.UniteMesureProduit,p.CategorieProduit,p.CoutCatalogue,p.CoutMoyen,p.URL,p.actif,p.prix1,p.prix2,p.prix3,p.cup,p.datecreation,p.boite_complete,p.style,p.couleur,p.idunite_achat,p.longueur,p.largeur,p.cout_promotion,p.prix_promotion,p.du_promotion,p.au_promotion,p.ignorer_reserve,p.facturation_forfaitaire,p.installation_detaille,p.surcharge_achat,p.fin_promo_coutant,p.code_solvaria,ifnull(pf.statut_retrait,0),pf.date_retrait," + (Langue.IsAnglais() ? "c.descriptionan" : "c.descriptionfr") + ",ifnull(" + (Langue.IsAnglais() ? "um.CodeAn" : "um.CodeFr") + ",''),s.Fournisseur,s.PrixDetail,s.CoutAchat,s.Numero,ifnull(s.NomFournisseur,''),ifnull(pru.prix_detail,0),ifnull(pru.prix_coutant,0),pru.actif,pru.retire,pru.discontinue,ifnull(s.TriFourn,''),ifnull(s.ActifFourn,0),c.code, ifnull(s.AddresseFourn,''), ifnull(s.VilleFourn,''), ifnull(s.CodePays,''), ifnull(s.CodePostal,''), ifnull(s.Telephone,''),ifnull(pru.nouveau,0),";
			commande.CommandText += "ifnull(pru.selection_partiel,0),";
			commande.CommandText += "ifnull(pfcAgg.NouveauAncienneValeur,'0'), s.ContenantTotal, if(pfcAgg.idproduit is not null,1,0),s.NbrUnite,pru.longueur, pru.largeur, pru.couleur,pru.style,";
			commande.CommandText += "pru.nbre_unite, pru.contenant_total, pru.id_categorie, pru.id_unite_mesure,";
			commande.CommandText += "pru.fournisseur,if(pru.idproduit is not null" + (" and pru.id_categorie != p.CategorieProduit, " + (Langue.IsAnglais() ? "cat.descriptionan" : "cat.descriptionfr") + " , " + (Langue.IsAnglais() ? "c.descriptionan" : "c.descriptionfr") + "),") + "if(pru.idproduit is not null" + (" and pru.id_unite_mesure != p.UniteMesureProduit, " + (Langue.IsAnglais() ? "uvMod.CodeAn" : "uvMod.CodeFr") + " , " + (Langue.IsAnglais() ? "um.CodeAn" : "um.CodeFr") + "),") + "if(pru.idproduit is not null" + (" and pru.fournisseur != s.Fournisseur, fnMod.nom, ifnull(s.NomFournisseur,''))" + ",pru.code_solvaria,pru.description_fr,");
			commande.CommandText += "ifnull(pfcAgg.Changements,''),";
			commande.CommandText += "pru.id_unite_achat,";
			commande.CommandText += "if(pru.idproduit is not null" + (" and pru.id_unite_achat != p.idunite_achat, " + (Langue.IsAnglais() ? "uaMod.descriptionAn" : "uaMod.descriptionFr") + " , " + (Langue.IsAnglais() ? "ua.descriptionAn" : "ua.descriptionFr") + "),") + (Langue.IsAnglais() ? "ifnull(ua.descriptionAn,'')" : "ifnull(ua.descriptionFr,'')") + ",";
			// These two empty strings only hold ordinals in place so that the later column
			// positions stay unchanged.
			commande.CommandText += "'',";
			commande.CommandText += "'',";
			commande.CommandText += "pru.description_an, ";
			commande.CommandText += "pru.marque_privee_fr,";
			commande.CommandText += "pru.marque_privee_an,";
			commande.CommandText += "pru.description_acomba_fr,";
			commande.CommandText += "pru.description_acomba_an,";
			commande.CommandText += "cat.code,";
			commande.CommandText += (Langue.IsAnglais() ? "c.descriptionfr" : "c.descriptionan") + ",";
			commande.CommandText += "p.collection,";
			commande.CommandText += "pru.collection,";
			commande.CommandText += "s.PrixLiquid,";
			commande.CommandText += "c.categorie_acomba,null,";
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
			commande.CommandText += " join categories as c on p.categorieproduit = c.idcategories";
			commande.CommandText += " left join unite_achat as ua on ua.idunite_mesure = p.idunite_achat";
			commande.CommandText += " left join unite_vente as um on um.id = p .unitemesureproduit";
			// Only the stock row with the highest Id per product is kept. Because this is an inner
			// join, a product with no stock row is left out of the result.
			commande.CommandText += " join (select s1.IdProduit,s1.Fournisseur,s1.PrixDetail,s1.CoutAchat,s1.Numero, ifnull(f.nom, '') NomFournisseur,IFNULL(f.cle_tri, '') TriFourn,IFNULL(f.actif, 0) ActifFourn,f.adresse AddresseFourn,f.ville VilleFourn,pa.iso_code CodePays,f.code_postal CodePostal,fe.numero Telephone,s1.contenant_total ContenantTotal,s1.nbre_unite NbrUnite,s1.prix_liquidation PrixLiquid,ifnull(s1.boite_par_palette,0) BoitePalette from stock as s1 join (SELECT max(Id) MaxId,IdProduit FROM stock group by IdProduit) as s2 on s2.MaxId = s1.Id and s2.IdProduit = s1.IdProduit left join fournisseur_s as f on f.numero = s1.Fournisseur left join fournisseur_s_telephone as fe on fe.idfournisseur = f.idfournisseur left join pays_s as pa on pa.idpays = f.idpays group by s1.IdProduit) as s on s.IdProduit = p.Id";
			commande.CommandText += " left join produit_update as pru on pru.idproduit = p.id and pru.idinventaire_update = @id";
			commande.CommandText += " left join categories as cat on cat.idcategories = pru.id_categorie";
			commande.CommandText += " left join produit_solvaria as pf on pf.idproduit = p.Id";
			// Collapses all change-history rows of a product into one row, so the join cannot
			// multiply products. When the same change type occurs more than once, max() keeps one
			// ancienne_valeur for that type.
			commande.CommandText += " left join (select idproduit, group_concat(type_changement) Changements, max(if(type_changement = @nouveauProduit, ancienne_valeur, null)) NouveauAncienneValeur, max(if(type_changement = @codeproduit, ancienne_valeur, null)) AncienCode, max(if(type_changement = @retrait, ancienne_valeur, null)) RetraitAncienneValeur, max(if(type_changement = @retrait, 1, 0)) HasRetrait from produit_solvaria_changement group by idproduit) as pfcAgg on pfcAgg.idproduit = p.Id";
			commande.CommandText += " left join unite_vente as uvMod on uvMod.Id = pru.id_unite_mesure";
			commande.CommandText += " left join unite_achat as uaMod on uaMod.idunite_mesure = pru.id_unite_achat";
			commande.CommandText += " left join fournisseur_s as fnMod on fnMod.numero = pru.fournisseur";
			// Inner join: a product appears only if it has at least one stock row. A flag is 1
			// when any of its stock rows or sub-option combinations sets it. A combination counts
			// as online only when its master product has a stock row with en_ligne = 1. The entry
			// date kept is the earliest one.
			commande.CommandText += " join (SELECT x.IDPROD, IF(SUM(ENLIGNE) > 0, 1, 0) ENLIGNE, IF(SUM(ENLIGNEPRODUIT) > 0, 1, 0) ENLIGNEPRODUIT, MIN(x.DATEENTREEENLIGNE) DATEENTREEENLIGNE, IF(SUM(RETARDERSYNCHRO) > 0, 1, 0) RETARDERSYNCHRO, IF(SUM(DEJASYNCHRONISE) > 0, 1, 0) DEJASYNCHRONISE FROM (SELECT s.idproduit IDPROD, s.en_ligne ENLIGNE, s.en_ligne ENLIGNEPRODUIT, sel.date_en_vigueur_en_ligne DATEENTREEENLIGNE, sel.retarder_synchro RETARDERSYNCHRO, if(sel.shopify_id is not null,1,0) DEJASYNCHRONISE FROM stock AS s LEFT JOIN stock_en_ligne AS sel ON sel.idstock = s.id UNION ALL SELECT psoc.idproduit IDPROD, 1 ENLIGNE, 0 ENLIGNEPRODUIT, psoc.date_en_vigueur_en_ligne DATEENTREEENLIGNE, psoc.retarder_synchro RETARDERSYNCHRO, if(psoc.idshopify_variant is not null,1,0) DEJASYNCHRONISE FROM produit_sous_option_combinaison AS psoc JOIN stock AS st ON st.idproduit = psoc.idproduit_maitre AND st.en_ligne = 1 AND psoc.idproduit IS NOT NULL) AS x GROUP BY IDPROD) as pel on pel.IDPROD = p.Id";
			commande.CommandText += " where c.synchroniser_maj_regroupement = 1 ";
			if (Singleton.GetInstance.RegroupementDuClient == Regroupement.solvaria)
			{
				commande.CommandText += " and p.numero not like '%-WEB%' ";
			}
			commande.CommandText += " and c.visibilite = @regroupement";
			// A product with a removal in its history passes even when it is inactive. Otherwise
			// it must be active, and for a removal update that is not an FTP download its
			// statut_retrait must also equal the non-applicable value.
			commande.CommandText += " and if(ifnull(pfcAgg.HasRetrait,0) = 1,1=1,p.actif = 1 and if(@RetraitUpdate = @typeUpdate and @telechargeFtp != 1,ifnull(pf.statut_retrait,0) = @statut_na, 1=1))";
			// For a new-product update that is not an FTP download, only products whose
			// new-product history value is 1 are kept.
			commande.CommandText += " and if(@Nouveau = @typeUpdate and @telechargeFtp != 1, pfcAgg.NouveauAncienneValeur = 1,1=1)";
			// Modification and promotion updates leave out any product that has a pending removal
			// or new-product history, or that already has a removal status.
			commande.CommandText += " and if(@Modif = @typeUpdate or @Promo = @typeUpdate, pfcAgg.RetraitAncienneValeur is null and pfcAgg.NouveauAncienneValeur is null and ifnull(pf.statut_retrait, 0) = @statut_na,1=1)";
			// An FTP download keeps only products that have a produit_update row for this
			// inventaire.
			commande.CommandText += " and if(@telechargeFtp = 1,pru.idproduit is not null,1=1)";
			// This filter uses HAVING because AncienCode is a select alias. Outside a code-change
			// update, any product with a code-change history is left out.
			commande.CommandText += " having if(@changementcode = @typeUpdate,1=1,AncienCode is null) ";
			// The query joins several grouped subqueries over whole tables, so the timeout is set
			// very high to let it finish.
			commande.CommandTimeout = 99999;
			commande.Connection.Open();
			MySqlDataReader reader = commande.ExecuteReader();
			List<Entites.Produit> liste = new List<Entites.Produit>();
			while (reader.Read())
			{
				// Columns 0 to 10 must be non-null strings or numbers, because GetString and
				// GetInt32 throw on DBNull.
				Entites.Produit item = new Entites.Produit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetDouble(8), reader.GetDouble(9), reader.GetString(10));
				item.DescriptionFrModifie = item.descriptionFr;
				item.DescriptionAnModifie = item.descriptionAn;
				item.IdUniteMesureModifie = item.uniteMesure;
				item.IdCategorieModifie = item.categorie;
				item.MarquePriveeAnModifie = item.marquePriveeAn;
				item.MarquePriveeFrModifie = item.marquePriveeFr;
				item.NumeroProduitModifie = item.numero;
				// For update type 2 the proposed active flag comes from produit_update when that
				// row exists. ActifActuel always keeps the current value.
				if (typeUpdate == 2 && !reader.IsDBNull(44))
				{
					item.actif = Convert.ToBoolean(reader.GetInt16(44));
				}
				else
				{
					item.actif = Convert.ToBoolean(reader.GetInt16(11));
				}
				item.ActifActuel = Convert.ToBoolean(reader.GetInt16(11));
				item.Prix1 = reader.GetFloat(12);
				item.Prix2 = reader.GetFloat(13);
				item.Prix3 = reader.GetFloat(14);
				// Reads column 15, and CUP is stored as a string here. Column 16 (datecreation) is
				// skipped, and column 17 is read as the quantity-control value.
				item.CUP = reader.GetString(15);
				item.CupModifie = item.CUP;
				item.ControleQuantite = (Entites.Produit.ControleDeLaQuantite)reader.GetInt16(17);
				item.ControleQuantiteModifie = item.ControleQuantite;
				item.Style = reader.GetString(18);
				item.StyleModifie = item.Style;
				item.Couleur = reader.GetString(19);
				item.CouleurModifie = item.Couleur;
				item.IdUniteAchat = reader.GetInt32(20);
				item.IdUniteAchatModifie = item.IdUniteAchat;
				item.Longueur = reader.GetFloat(21);
				item.LongueurModifie = item.Longueur;
				item.Largeur = reader.GetFloat(22);
				item.LargeurModifie = item.Largeur;
				item.CoutPromotion = reader.GetFloat(23);
				item.PrixPromotion = reader.GetFloat(24);
				item.DuPromotion = reader.GetDateTime(25);
				item.AuPromotion = reader.GetDateTime(26);
				item.IgnorerReserve = Convert.ToBoolean(reader.GetInt16(27));
				item.ENFacturationForfaitaire = (Entites.Produit.FacturationForfaitaire)reader.GetInt16(28);
				item.InstallationDetaille = Convert.ToBoolean(reader.GetInt16(29));
				if (!reader.IsDBNull(30))
				{
					item.SurchargeAchat = reader.GetDecimal(30);
				}
				if (!reader.IsDBNull(31))
				{
					item.FinPromoCoutant = reader.GetDateTime(31);
				}
				if (!reader.IsDBNull(32))
				{
					item.CodeSolvaria = reader.GetString(32);
				}
				if (item.CodeSolvaria == null)
				{
					item.CodeSolvaria = string.Empty;
				}
				item.CodeSolvariaModifie = item.CodeSolvaria;
				item.statut = (Entites.Produit.StatutSolvaria)reader.GetInt16(33);
				if (!reader.IsDBNull(34))
				{
					item.DateRetrait = reader.GetDateTime(34);
				}
				item.CategorieDescriptionFrUpdate = reader.GetString(35);
				item.CategorieModifie = item.CategorieDescriptionFrUpdate;
				item.UniteMesureCode = reader.GetString(36);
				item.UniteMesureModifie = item.UniteMesureCode;
				item.NumeroFournisseur = reader.GetString(37);
				item.NumeroFournisseurModifie = item.NumeroFournisseur;
				// Rounds to two decimals with midpoints away from zero, so 12.345 becomes 12.35
				// and not the banker's 12.34.
				item.PrixUpdate = Math.Round(reader.GetDecimal(38), 2, MidpointRounding.AwayFromZero);
				item.CoutUpdate = Math.Round(reader.GetDecimal(39), 2, MidpointRounding.AwayFromZero);
				item.NumeroStock = reader.GetInt32(40);
				item.Fournisseur = reader.GetString(41);
				item.FournisseurModifie = item.Fournisseur;
				item.PrixModifie = reader.GetDecimal(42);
				item.CoutModifie = reader.GetDecimal(43);
				// For type 2, Retire takes the proposed value from produit_update, while
				// RetireActuel always reflects the current Solvaria status. For the other types
				// both come from the current status.
				if (typeUpdate == 2 && !reader.IsDBNull(45))
				{
					item.Retire = reader.GetBoolean(45);
					if (item.statut == Entites.Produit.StatutSolvaria.retire)
					{
						item.RetireActuel = true;
					}
					else
					{
						item.RetireActuel = false;
					}
				}
				else
				{
					if (item.statut == Entites.Produit.StatutSolvaria.retire)
					{
						item.Retire = true;
						item.RetireActuel = true;
					}
					else
					{
						item.Retire = false;
						item.RetireActuel = false;
					}
				}
				// Same rule as Retire above, applied to the discontinued status.
				if (typeUpdate == 2 && !reader.IsDBNull(46))
				{
					item.Discontinue = reader.GetBoolean(46);
					if (item.statut == Entites.Produit.StatutSolvaria.discontinue)
					{
						item.DiscontinueActuel = true;
					}
					else
					{
						item.DiscontinueActuel = false;
					}
				}
				else
				{
					if (item.statut == Entites.Produit.StatutSolvaria.discontinue)
					{
						item.Discontinue = true;
						item.DiscontinueActuel = true;
					}
					else
					{
						item.Discontinue = false;
						item.DiscontinueActuel = false;
					}
				}
				if (!reader.IsDBNull(47))
				{
					item.CleFournisseur = reader.GetString(47);
				}
				if (!reader.IsDBNull(48))
				{
					item.FournisseurActif = Convert.ToBoolean(reader.GetInt16(48));
				}
				item.CodeCategorie = reader.GetString(49);
				item.CodeCategorieModifie = item.CodeCategorie;
				item.AddresseFournisseur = reader.GetString(50);
				item.VilleFournisseur = reader.GetString(51);
				item.PaysFournisseur = reader.GetString(52);
				item.CodePostalFournisseur = reader.GetString(53);
				item.TelFournisseur = reader.GetString(54);
				item.NouveauProduit = reader.GetBoolean(55);
				item.SelectionnePartiel = reader.GetBoolean(56);
				// Column 57 is the new-product history value as a string, defaulting to '0'. It
				// must parse as an integer, so "1" becomes true. Any other text throws an
				// exception.
				item.NouveauActuel = Convert.ToBoolean(Convert.ToInt16(reader.GetString(57)));
				item.ContenantTotal = reader.GetDecimal(58);
				item.ContenantTotalModifie = item.ContenantTotal;
				item.ModifieDansFiche = reader.GetBoolean(59);
				item.NbrUnite = reader.GetDecimal(60);
				item.NbrUniteModifie = item.NbrUnite;
				// The reads jump here from 60 to 75 because columns 61 to 74 are proposed values,
				// which are read only in the type 1 block below.
				item.ChangementALaFiche = reader.GetString(75);
				item.UniteAchatDescription = reader.GetString(78);
				item.UniteAchatModifie = item.UniteAchatDescription;
				item.DescriptionFrAcomba = reader.GetString(79);
				item.DescriptionAcombaFrModifie = item.DescriptionFrAcomba;
				item.DescriptionAnAcomba = reader.GetString(80);
				item.DescriptionAcombaAnModifie = item.DescriptionAnAcomba;
				item.CategorieDescriptionAnUpdate = reader.GetString(87);
				item.CategorieModifieAn = item.CategorieDescriptionAnUpdate;
				item.Collection = string.Empty;
				if (!reader.IsDBNull(88))
				{
					item.Collection = reader.GetString(88);
				}
				item.CollectionModifie = item.Collection;
				item.PrixLiquidation = decimal.Zero;
				if (!reader.IsDBNull(90))
				{
					item.PrixLiquidation = reader.GetDecimal(90);
				}
				if (!reader.IsDBNull(91))
				{
					item.GroupeCategorieAcomba = reader.GetString(91);
				}
				// A code change pending in produit_update takes priority. For type 4 without one,
				// the product number shown becomes the old code from the history, with surrounding
				// spaces removed.
				if (!reader.IsDBNull(94))
				{
					item.NumeroProduitModifie = reader.GetString(94);
				}
				else if (typeUpdate == 4 && !reader.IsDBNull(95))
				{
					item.numero = reader.GetString(95).Trim();
				}
				item.BoiteParPalette = reader.GetDecimal(98);
				item.BoiteParPaletteModifie = item.BoiteParPalette;
				item.VenduEnLigne = reader.GetBoolean(100);
				item.VenduEnLigneModifie = item.VenduEnLigne;
				item.ProduitOuMasterEnLigne = reader.GetBoolean(103);
				item.RetarderLaSynchro = reader.GetBoolean(104);
				if (!reader.IsDBNull(105))
				{
					item.DateEntreeEnVigueurEnLigne = reader.GetDateTime(105);
				}
				item.DejaSyncEnLigne = reader.GetBoolean(106);
				item.HorsProgramme = reader.GetBoolean(107);
				item.HorsProgrammeModifie = item.HorsProgramme;
				item.ConceptF = reader.GetBoolean(108);
				item.ConceptFModifie = item.ConceptF;
				if (!reader.IsDBNull(111))
				{
					item.UniteMesureModifieAn = reader.GetString(111);
				}
				if (!reader.IsDBNull(112))
				{
					item.CoutPrecedent = reader.GetDecimal(112);
				}
				if (!reader.IsDBNull(113))
				{
					item.PrixPrecedent = reader.GetDecimal(113);
				}
				if (!reader.IsDBNull(114))
				{
					item.Poid = reader.GetDecimal(114);
				}
				// GetValueOrDefault turns a missing weight into 0 for the proposed value, while
				// Poid itself stays null. The same pattern applies to the other nullable measures
				// below.
				item.PoidsModifie = item.Poid.GetValueOrDefault();
				if (!reader.IsDBNull(115))
				{
					item.UniteMesurePoid = (Entites.Produit.MesurePoid)reader.GetInt16(115);
				}
				item.UniteMesurePoidsModifie = item.UniteMesurePoid;
				if (!reader.IsDBNull(116))
				{
					item.Epaisseur = reader.GetDecimal(116);
				}
				item.EpaisseurModifie = item.Epaisseur.GetValueOrDefault();
				if (!reader.IsDBNull(117))
				{
					item.EnMultipleDe = reader.GetDecimal(117);
				}
				item.EnMultipleDeModifie = item.EnMultipleDe.GetValueOrDefault();
				if (!reader.IsDBNull(118))
				{
					item.EstNonTaxable = reader.GetBoolean(118);
				}
				item.NonTaxableModifie = item.EstNonTaxable;
				if (!reader.IsDBNull(124))
				{
					item.PDSF = reader.GetDecimal(124);
				}
				item.PDSFModifie = item.PDSF.GetValueOrDefault();
				// For an FTP download, a previous cost or price greater than zero replaces the
				// current one. A value of zero or a missing value keeps the current cost or price.
				if (telechargeSurFtp)
				{
					if (item.CoutPrecedent > decimal.Zero)
					{
						item.CoutUpdate = item.CoutPrecedent;
					}
					if (item.PrixPrecedent > decimal.Zero)
					{
						item.PrixUpdate = item.PrixPrecedent;
					}
				}
				// Type 1 copies every non-null proposed column from produit_update. A null column
				// keeps the current value copied above, so a partial update row changes only its
				// filled-in fields.
				if (typeUpdate == 1)
				{
					if (!reader.IsDBNull(61))
					{
						item.LongueurModifie = reader.GetFloat(61);
					}
					if (!reader.IsDBNull(62))
					{
						item.LargeurModifie = reader.GetFloat(62);
					}
					if (!reader.IsDBNull(63))
					{
						item.CouleurModifie = reader.GetString(63);
					}
					if (!reader.IsDBNull(64))
					{
						item.StyleModifie = reader.GetString(64);
					}
					if (!reader.IsDBNull(65))
					{
						item.NbrUniteModifie = reader.GetDecimal(65);
					}
					if (!reader.IsDBNull(66))
					{
						item.ContenantTotalModifie = reader.GetDecimal(66);
					}
					if (!reader.IsDBNull(67))
					{
						item.IdCategorieModifie = reader.GetInt32(67);
					}
					if (!reader.IsDBNull(68))
					{
						item.IdUniteMesureModifie = reader.GetInt32(68);
					}
					if (!reader.IsDBNull(69))
					{
						item.NumeroFournisseurModifie = reader.GetString(69);
					}
					if (!reader.IsDBNull(70))
					{
						item.CategorieModifie = reader.GetString(70);
					}
					if (!reader.IsDBNull(71))
					{
						item.UniteMesureModifie = reader.GetString(71);
					}
					if (!reader.IsDBNull(72))
					{
						item.FournisseurModifie = reader.GetString(72);
					}
					if (!reader.IsDBNull(73))
					{
						item.CodeSolvariaModifie = reader.GetString(73);
					}
					if (!reader.IsDBNull(74))
					{
						item.DescriptionFrModifie = reader.GetString(74);
					}
					if (!reader.IsDBNull(76))
					{
						item.IdUniteAchatModifie = reader.GetInt32(76);
					}
					if (!reader.IsDBNull(77))
					{
						item.UniteAchatModifie = reader.GetString(77);
					}
					if (!reader.IsDBNull(81))
					{
						item.DescriptionAnModifie = reader.GetString(81);
					}
					if (!reader.IsDBNull(82))
					{
						item.MarquePriveeFrModifie = reader.GetString(82);
					}
					if (!reader.IsDBNull(83))
					{
						item.MarquePriveeAnModifie = reader.GetString(83);
					}
					if (!reader.IsDBNull(84))
					{
						item.DescriptionAcombaFrModifie = reader.GetString(84);
					}
					if (!reader.IsDBNull(85))
					{
						item.DescriptionAcombaAnModifie = reader.GetString(85);
					}
					if (!reader.IsDBNull(86))
					{
						item.CodeCategorieModifie = reader.GetString(86);
					}
					if (!reader.IsDBNull(89))
					{
						item.CollectionModifie = reader.GetString(89);
					}
					if (!reader.IsDBNull(92))
					{
						item.GroupeCategorieAcomba = reader.GetString(92);
					}
					if (!reader.IsDBNull(93))
					{
						item.CategorieModifieAn = reader.GetString(93);
					}
					if (!reader.IsDBNull(96))
					{
						item.ControleQuantiteModifie = (Entites.Produit.ControleDeLaQuantite)reader.GetInt16(96);
					}
					if (!reader.IsDBNull(97))
					{
						item.CupModifie = reader.GetString(97);
					}
					if (!reader.IsDBNull(99))
					{
						item.BoiteParPaletteModifie = reader.GetDecimal(99);
					}
					if (!reader.IsDBNull(101))
					{
						item.VenduEnLigneModifie = reader.GetBoolean(101);
					}
					if (!reader.IsDBNull(109))
					{
						item.HorsProgrammeModifie = reader.GetBoolean(109);
					}
					if (!reader.IsDBNull(110))
					{
						item.ConceptFModifie = reader.GetBoolean(110);
					}
					if (!reader.IsDBNull(119))
					{
						item.PoidsModifie = reader.GetDecimal(119);
					}
					if (!reader.IsDBNull(120))
					{
						item.UniteMesurePoidsModifie = (Entites.Produit.MesurePoid)reader.GetInt16(120);
					}
					if (!reader.IsDBNull(121))
					{
						item.EpaisseurModifie = reader.GetDecimal(121);
					}
					if (!reader.IsDBNull(122))
					{
						item.EnMultipleDeModifie = reader.GetDecimal(122);
					}
					if (!reader.IsDBNull(123))
					{
						item.NonTaxableModifie = reader.GetBoolean(123);
					}
					if (!reader.IsDBNull(125))
					{
						item.PDSFModifie = reader.GetDecimal(125);
					}
				}
				else if (typeUpdate == 3)
				{
					if (!reader.IsDBNull(74))
					{
						item.DescriptionFrModifie = reader.GetString(74);
					}
					if (!reader.IsDBNull(81))
					{
						item.DescriptionAnModifie = reader.GetString(81);
					}
					if (!reader.IsDBNull(82))
					{
						item.MarquePriveeFrModifie = reader.GetString(82);
					}
					if (!reader.IsDBNull(83))
					{
						item.MarquePriveeAnModifie = reader.GetString(83);
					}
					if (!reader.IsDBNull(84))
					{
						item.DescriptionAcombaFrModifie = reader.GetString(84);
					}
					if (!reader.IsDBNull(85))
					{
						item.DescriptionAcombaAnModifie = reader.GetString(85);
					}
					if (!reader.IsDBNull(73))
					{
						item.CodeSolvariaModifie = reader.GetString(73);
					}
				}
				// A liquidation price above zero marks the product as on promotion whatever its
				// dates. DateTime.MinValue means that a date is not set.
				if (item.PrixLiquidation > decimal.Zero)
				{
					item.EnPromotion = true;
				}
				else if (item.DuPromotion.Date != new DateTime(1, 1, 1).Date && item.AuPromotion.Date != new DateTime(1, 1, 1).Date)
				{
					if (DateTime.Now.Date >= item.DuPromotion.Date && DateTime.Now.Date <= item.AuPromotion.Date)
					{
						item.EnPromotion = true;
					}
				}
				else if (item.DuPromotion.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date >= item.DuPromotion.Date)
				{
					item.EnPromotion = true;
				}
				else if (item.AuPromotion.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date <= item.AuPromotion.Date)
				{
					item.EnPromotion = true;
				}
				else
				{
					item.EnPromotion = false;
				}
				liste.Add(item);
			}
			// The reader is not disposed here. Closing the connection ends it, and clearing the
			// parameters leaves the shared command ready for reuse.
			connexion.MySqlCommande.Connection.Close();
			connexion.MySqlCommande.Parameters.Clear();
			return liste;
		}
	}
}
