/*
 * Builds the text of one sales-statistics query in MySQL syntax from the filter controls on the
 * form, as three SELECT branches joined by UNION ALL over invoices whose inscription_client row
 * has inscrit_au_gl = 1. The first branch reads ordinary invoice detail lines (f.type <> 2), the
 * second lump-sum amounts from detail_forfaitaire (f.type = 2), and the third multi-transaction
 * billing lines (f.type 3 or 4). Every branch appends the same filters in the same order, each
 * only when its control holds a value, so a filter change must be repeated three times. The caller
 * binds the named parameters such as @du, @au, @succ or @idUser under the same control conditions;
 * @du and @au appear in every case.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
  public partial class frmStatistiqueVente2 : QRibbonForm
  {
    /// <summary>
    /// Reads control state and returns text only; nothing is executed here. UNION ALL pairs columns
    /// by position, so all three select lists must keep the same column count and order, and a
    /// column added to one branch must be added to the others at the same place.
    /// </summary>
    private string GetQuery()
    {
      // Cost is quantity times unit cost plus transport provision; Sale is quantity times the net
      // price, escompte being a fraction of prix, rounded to two decimals before the multiply.
      // With qte_vendue 3, cout 10, provision_transport 2, prix 20 and escompte 0.1: Cost = 3 × 12
      // = 36.00 and Sale = 3 × (20 − 2) = 54.00. ExchangeRate is returned beside these amounts and
      // is not applied to them in the query.
      string query = "select ifnull(dtl.description, '') Product, " +
              "cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2)) Cost, " +
              "cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10,2)) Sale, t.idusager_vendeur VendeurID, " +
              "u.novendeur NoVendeur, concat(u.prenom, ' ', u.nom) Vendeur, t.idsuccursale NumeroSuccursale, " +
              "s.nom Succursale, f.numero NumeroFacture, f.date DateFacture, year(f.date) Annee, month(f.date) Mois, " +
              "week(f.date) Semaine, day(f.date) Jour, substr(c.code_postal, 1, 3) CodePostal, t.idclient ClientID, " +
              "concat(c.numero, ' ', if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) Client, " +
              "t.idtype_vente IdTypeVente, ifnull(tv.descriptionfr, 'N/A') TypeVenteFr, ifnull(tv.descriptionan, 'N/A') TypeVenteAn, " +
              "t.idprojet_contracteur IdProjet, ifnull(p.num, '') NumProjet, ifnull(p.nom, 'N/A') NomProjet, " +
              "dtl.idfournisseur FournisseurID, ifnull(fourn.nom, 'N/A') Fournisseur, pr.categorieproduit CategorieID, " +
              "ifnull(cat.descriptionFr, 'N/A') CategorieFr, ifnull(cat.descriptionan, '') CategorieAn, dtl.idproduit ProduitID, " +
              "ifnull(pr.numero, '') NumeroProduit, if (pr.id is not null, dtl.description, 'N/A') Description, dtl.ligne Ligne, " +
              "dtl.qte_vendue QteVendue, dtl.idunite_mesure UniteMesureID, ifnull(um.codefr, '') UniteMesure, t.idbanniere IdBanniere, " +
              "ifnull(ban.descriptionfr, 'N/A') BanniereFr, ifnull(ban.descriptionan, 'N/A') BanniereAn, " +
              "concat(ifnull(pr.largeur,0), ' X ', ifnull(pr.longueur,0)) Format, prov.nom_an Province, ins.exchange_rate ExchangeRate " +
              "from transactions_facture as f " +
              "join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 " +
              "join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture and (dtl.qte_vendue is not null or dtl.cout is not null or dtl.prix is not null) and dtl.retenue_contractuelle = 0 ";


      // Filters are appended as extra conditions of the inner join just written, so a detail line
      // that fails one drops out just as it would under a WHERE; each filter must stay right after
      // the join whose alias it uses.
      if (!String.IsNullOrWhiteSpace(this.txtFournisseur.Text))
      {
        query += "and dtl.idfournisseur = @idFourn ";
      }

      // This branch reaches the transaction through the invoice's idtransaction; transactions with
      // type_transaction 5 are excluded in all three branches.
      query += "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";

      // Index 0 adds no condition, so whatever item sits first in the list acts as no filter; the
      // same SelectedIndex > 0 test governs seller, sale type, province, country of origin, format
      // and categories.
      if (cmbSuccursale.SelectedIndex > 0)
      {
        query += "and t.idsuccursale = @succ ";
      }

      // The banner filter tests the selected value rather than the index: Convert.ToInt32 turns a
      // null SelectedValue into 0, and any value of 0 or below adds no condition.
      if (Convert.ToInt32(this.cmbBanniere.SelectedValue) > 0)
      {
        query += "and t.idbanniere = @idBan ";
      }

      if (this.cmbVendeur.SelectedIndex > 0)
      {
        if (chkInclureVenteEquipe.Checked)
        {
          // The parentheses keep the ORs inside this join condition; without them, a row matching
          // any team id would pass whatever the conditions before it. With team ids 12 and 15 the
          // text reads (t.idusager_vendeur = @idUser or t.idusager_vendeur = 12 or
          // t.idusager_vendeur = 15 ); with no teams only @idUser remains inside.
          query += "and (t.idusager_vendeur = @idUser ";
          // The team list is looked up again in each branch, so with the box checked this call
          // runs three times per query; team ids are written into the text directly and need no
          // parameter binding.
          var equipes = Equipe.getListeEquipesParVendeur(Convert.ToInt32(cmbVendeur.SelectedValue));
          foreach (Equipe equipe in equipes)
          {
            query += $"or t.idusager_vendeur = {equipe.Id} ";
          }

          query += ") ";
        }
        else
        {
          query += "and t.idusager_vendeur = @idUser ";
        }
      }

      if (cmbTypeVente.SelectedIndex > 0)
      {
        query += "and t.idtype_vente = @vente ";
      }

      if (!string.IsNullOrWhiteSpace(this.txtProjet.Text))
      {
        query += "and t.idprojet_contracteur = @idProj ";
      }

      // Seller, branch and client are inner joins, so a transaction with no matching usager,
      // succursale or client_s row is left out; the client filters that follow attach to the
      // client join.
      query += "join usager as u on u.id = t.idusager_vendeur " +
              "join succursale as s on s.numero = t.idsuccursale " +
              "join client_s as c on c.idclient = t.idclient ";

      if (!string.IsNullOrWhiteSpace(this.txtClient.Text))
      {
        query += "and c.numero = @client ";
      }

      if (cmbProvince.SelectedIndex > 0)
      {
        query += "and c.idprovince = @idProv ";
      }

      if (!string.IsNullOrWhiteSpace(this.txtCodePostal.Text))
      {
        // No wildcard is added here, so the @postal value the caller binds decides whether this is
        // a prefix match or an exact one.
        query += "and c.code_postal like @postal ";
      }

      // Here -1 means no filter and 0 is a real filter value; a null SelectedValue converts to 0
      // and therefore filters on type_client = 0.
      if (Convert.ToInt32(cmbTypeClient.SelectedValue) > -1)
      {
        query += "and c.type_client = @typeClient ";
      }

      // Province stays an inner join; sale type, project and supplier are left joins, so a missing
      // one keeps the row and the select shows its fallback text.
      query += "join province_s as prov on prov.idprovince = c.idprovince " +
                "left join typeentite as tv on tv.id = t.idtype_vente " +
                "left join projet_contracteur as p on p.id = t.idprojet_contracteur " +
                "left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur ";

      // Any product-level filter switches produit and categories to inner joins so the conditions
      // below can remove rows; with none set, the else path uses left joins so lines without a
      // product or category stay in. A condition on a left join would only blank the joined
      // columns and keep the row, so these filters must stay inside this path.
      if (this.cmbCategorieA.SelectedIndex > 0 || this.cmbCategorieDe.SelectedIndex > 0 ||
          !String.IsNullOrWhiteSpace(this.txtProduitDe.Text) || !String.IsNullOrWhiteSpace(this.txtProduitA.Text) ||
          !string.IsNullOrWhiteSpace(cmbEmplacementPlancher.Text) || !string.IsNullOrWhiteSpace(cmbTypeVenteProduit.Text) ||
          !string.IsNullOrWhiteSpace(cmbFabricant.Text) || !string.IsNullOrWhiteSpace(cmbImportateur.Text) ||
          this.cmbPaysOrigine.SelectedIndex > 0)
      {
        query += "join produit as pr on pr.id = dtl.idproduit ";

        if (!String.IsNullOrWhiteSpace(this.txtProduitDe.Text) || !String.IsNullOrWhiteSpace(this.txtProduitA.Text))
        {
          // Both bounds are used even when only one text box is filled, so the caller must bind
          // both @prodDe and @prodA.
          query += "and pr.numero between @prodDe and @prodA ";
        }

        if (!string.IsNullOrWhiteSpace(cmbEmplacementPlancher.Text))
        {
          query += "and pr.emplacement_plancher = @emplPlancher ";
        }

        if (!string.IsNullOrWhiteSpace(cmbTypeVenteProduit.Text))
        {
          query += "and pr.type_vente = @typeVenteProduit ";
        }

        if (!string.IsNullOrWhiteSpace(cmbFabricant.Text))
        {
          query += "and pr.fabricant = @fabricant ";
        }

        if (!string.IsNullOrWhiteSpace(cmbImportateur.Text))
        {
          query += "and pr.importateur = @importateur ";
        }

        if (cmbPaysOrigine.SelectedIndex > 0)
        {
          query += "and pr.idpays = @idPays ";
        }

        // The category join has to follow the product join because it reads pr.categorieproduit;
        // the code range is inclusive at both ends.
        query += "join categories as cat on cat.idcategories = pr.categorieproduit ";
        if (cmbCategorieA.SelectedIndex > 0 || this.cmbCategorieDe.SelectedIndex > 0)
        {
          query += "and cat.code between @deCat and @aCat ";
        }
      }
      else
      {
        // With left joins, pr and cat columns are null for lines without a product; the select
        // turns those into fallback text and the installation filters catch them through
        // cat.idcategories is null.
        query += "left join produit as pr on pr.id = dtl.idproduit " +
                "left join categories as cat on cat.idcategories = pr.categorieproduit ";
      }

      // The date range is inclusive at both ends; this branch takes every invoice type except 2.
      query += "left join unite_vente as um on um.id = dtl.idunite_mesure " +
              "left join typeentite as ban on ban.id = t.idbanniere " +
              "where f.type <> 2 and f.date >= @du AND f.date <= @au ";

      // Unlike the Format column, this comparison has no ifnull, so a line with no product or a
      // null width or length never matches; width 48 and length 96 give the text 48 X 96.
      if (cmbFormat.SelectedIndex > 0)
      {
        query += "and concat(pr.largeur, ' X ', pr.longueur) = @format ";
      }

      // With neither radio button checked no category condition is added. Which aucune_incidence
      // values count as installation depends on the distributor module: without it, 1 or 3 with
      // inclure_rapport_vente 0; with it, 2 only.
      if (rdnInstallationSeulement.Checked) // INSTALLATION SEULEMENT
      {
        if (!Singleton.GetInstance.GetModuleDistributeurActif)
        {
          query += "and cat.idcategories is not null and (cat.aucune_incidence = 1 or cat.aucune_incidence = 3) and cat.inclure_rapport_vente = 0 ";
        }
        else
        {
          query += "and cat.idcategories is not null and cat.aucune_incidence = 2 ";
        }
      }
      else if (rdnSansInstallation.Checked) // SANS INSTALLATION
      {
        // Keeps lines with no category and, for the rest, negates the installation-only test, with
        // inclure_rapport_vente = 1 standing for the opposite of 0.
        if (!Singleton.GetInstance.GetModuleDistributeurActif)
        {
          query += "and (cat.idcategories is null or (cat.idcategories is not null and ((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";
        }
        else
        {
          query += "and (cat.idcategories is null or (cat.idcategories is not null and cat.aucune_incidence <> 2)) ";
        }
      }

      // The second branch takes Cost and Sale straight from detail_forfaitaire and prorates the
      // quantity by the share of the line's net total that the lump sum represents. With
      // qte_vendue 4, prix 25 and no escompte the line total is 100.00; a vendant_facture of 50
      // gives QteVendue 4 × 50 / 100 = 2.0000.
      query += "union all " +
              "select ifnull(dtl.description, '') Product, dtlF.coutant_facture Cost, dtlF.vendant_facture Sale, t.idusager_vendeur VendeurID, " +
              "u.novendeur NoVendeur, concat(u.prenom, ' ', u.nom) Vendeur, t.idsuccursale NumeroSuccursale, " +
              "s.nom Succursale, f.numero NumeroFacture, f.date DateFacture, year(f.date) Annee, month(f.date) Mois, " +
              "week(f.date) Semaine, day(f.date) Jour, substr(c.code_postal, 1, 3) CodePostal, t.idclient ClientID, " +
              "concat(c.numero, ' ', if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) Client, " +
              "t.idtype_vente IdTypeVente, ifnull(tv.descriptionfr, 'Aucun') TypeVenteFr, ifnull(tv.descriptionan, 'None') TypeVenteAn, " +
              "t.idprojet_contracteur IdProjet, ifnull(p.num, '') NumProjet, ifnull(p.nom, 'Aucun/None') NomProjet, " +
              "dtl.idfournisseur FournisseurID, ifnull(fourn.nom, 'Aucun/None') Fournisseur, pr.categorieproduit CategorieID, " +
              "ifnull(cat.descriptionFr, 'Aucun') CategorieFr, ifnull(cat.descriptionan, 'None') CategorieAn, dtl.idproduit ProduitID, " +
              "ifnull(pr.numero, '') NumeroProduit, if (pr.id is not null, dtl.description, 'Aucun/None') Description, dtl.ligne Ligne, " +
              "cast(dtl.qte_vendue * dtlF.vendant_facture / cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte,0)) as decimal(10,2)) as decimal(10,2)) as decimal(10,4)) QteVendue, dtl.idunite_mesure UniteMesureID, " +
              "ifnull(um.codefr, ''), c.idbanniere IdBanniere, ifnull(ban.descriptionfr, 'N/A') BanniereFr, ifnull(ban.descriptionan, 'N/A') BanniereAn, " +
              "concat(ifnull(pr.largeur,0), ' X ', ifnull(pr.longueur,0)) Format, prov.nom_an Province, ins.exchange_rate ExchangeRate " +
              "from transactions_facture as f " +
              "join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 " +
              "join detail_forfaitaire as dtlF on dtlF.facture = f.numero ";

      // Each detail_forfaitaire row is tied to its detail line by idlignetransaction, and this
      // join only asks that the line carry a cost or a price.
      query += "join transactions_detail as dtl on dtl.idtransactions_detail = dtlF.idlignetransaction and (dtl.cout is not null or dtl.prix is not null) ";

      if (!String.IsNullOrWhiteSpace(this.txtFournisseur.Text))
      {
        query += "and dtl.idfournisseur = @idFourn ";
      }

      // Here the transaction is found from the detail line, not from the invoice as in the first
      // branch.
      query += "join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction <> 5 ";

      if (cmbSuccursale.SelectedIndex > 0)
      {
        query += "and t.idsuccursale = @succ ";
      }

      if (Convert.ToInt32(this.cmbBanniere.SelectedValue) > 0)
      {
        query += "and t.idbanniere = @idBan ";
      }

      if (this.cmbVendeur.SelectedIndex > 0)
      {
        if (chkInclureVenteEquipe.Checked)
        {
          query += "and (t.idusager_vendeur = @idUser ";
          var equipes = Equipe.getListeEquipesParVendeur(Convert.ToInt32(cmbVendeur.SelectedValue));
          foreach (Equipe equipe in equipes)
          {
            query += $"or t.idusager_vendeur = {equipe.Id} ";
          }

          query += ") ";
        }
        else
        {
          query += "and t.idusager_vendeur = @idUser ";
        }
      }

      if (cmbTypeVente.SelectedIndex > 0)
      {
        query += "and t.idtype_vente = @vente ";
      }

      if (!string.IsNullOrWhiteSpace(this.txtProjet.Text))
      {
        query += "and t.idprojet_contracteur = @idProj ";
      }

      query += "join usager as u on u.id = t.idusager_vendeur " +
              "join succursale as s on s.numero = t.idsuccursale " +
              "join client_s as c on c.idclient = t.idclient ";

      if (!string.IsNullOrWhiteSpace(this.txtClient.Text))
      {
        query += "and c.numero = @client ";
      }

      if (cmbProvince.SelectedIndex > 0)
      {
        query += "and c.idprovince = @idProv ";
      }

      if (!string.IsNullOrWhiteSpace(this.txtCodePostal.Text))
      {
        query += "and c.code_postal like @postal ";
      }

      if (Convert.ToInt32(cmbTypeClient.SelectedValue) > -1)
      {
        query += "and c.type_client = @typeClient ";
      }

      query += "join province_s as prov on prov.idprovince = c.idprovince " +
                "left join typeentite as tv on tv.id = t.idtype_vente " +
                "left join projet_contracteur as p on p.id = t.idprojet_contracteur " +
                "left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur ";

      // Same switch between inner and left product joins as in the first branch; it must test the
      // same controls so every branch binds and filters on the same parameters.
      if (this.cmbCategorieA.SelectedIndex > 0 || this.cmbCategorieDe.SelectedIndex > 0 ||
          !String.IsNullOrWhiteSpace(this.txtProduitDe.Text) || !String.IsNullOrWhiteSpace(this.txtProduitA.Text) ||
          !string.IsNullOrWhiteSpace(cmbEmplacementPlancher.Text) || !string.IsNullOrWhiteSpace(cmbTypeVenteProduit.Text) ||
          !string.IsNullOrWhiteSpace(cmbFabricant.Text) || !string.IsNullOrWhiteSpace(cmbImportateur.Text) ||
          this.cmbPaysOrigine.SelectedIndex > 0)
      {
        query += "join produit as pr on pr.id = dtl.idproduit ";

        if (!String.IsNullOrWhiteSpace(this.txtProduitDe.Text) || !String.IsNullOrWhiteSpace(this.txtProduitA.Text))
        {
          query += "and pr.numero between @prodDe and @prodA ";
        }

        if (!string.IsNullOrWhiteSpace(cmbEmplacementPlancher.Text))
        {
          query += "and pr.emplacement_plancher = @emplPlancher ";
        }

        if (!string.IsNullOrWhiteSpace(cmbTypeVenteProduit.Text))
        {
          query += "and pr.type_vente = @typeVenteProduit ";
        }

        if (!string.IsNullOrWhiteSpace(cmbFabricant.Text))
        {
          query += "and pr.fabricant = @fabricant ";
        }

        if (!string.IsNullOrWhiteSpace(cmbImportateur.Text))
        {
          query += "and pr.importateur = @importateur ";
        }

        if (cmbPaysOrigine.SelectedIndex > 0)
        {
          query += "and pr.idpays = @idPays ";
        }

        query += "join categories as cat on cat.idcategories = pr.categorieproduit ";
        if (this.cmbCategorieA.SelectedIndex > 0 || this.cmbCategorieDe.SelectedIndex > 0)
        {
          query += "and cat.code between @deCat and @aCat ";
        }
      }
      else
      {
        query += "left join produit as pr on pr.id = dtl.idproduit " +
                "left join categories as cat on cat.idcategories = pr.categorieproduit ";
      }

      // Only lump-sum invoices, type 2, pass this branch, over the same inclusive date range.
      query += "left join unite_vente as um on um.id = dtl.idunite_mesure " +
              "left join typeentite as ban on ban.id = t.idbanniere " +
              "where f.type = 2 and f.date >= @du AND f.date <= @au ";

      if (cmbFormat.SelectedIndex > 0)
      {
        query += "and concat(pr.largeur, ' X ', pr.longueur) = @format ";
      }

      // The installation conditions read cat, which is null for product-less lines when the
      // left-join path was taken; only the without-installation test keeps such lines, through
      // cat.idcategories is null.
      if (rdnInstallationSeulement.Checked) // INSTALLATION SEULEMENT
      {
        if (!Singleton.GetInstance.GetModuleDistributeurActif)
        {
          query += "and cat.idcategories is not null and (cat.aucune_incidence = 1 or cat.aucune_incidence = 3) and cat.inclure_rapport_vente = 0 ";
        }
        else
        {
          query += "and cat.idcategories is not null and cat.aucune_incidence = 2 ";
        }
      }
      else if (rdnSansInstallation.Checked) // SANS INSTALLATION
      {
        if (!Singleton.GetInstance.GetModuleDistributeurActif)
        {
          query += "and (cat.idcategories is null or (cat.idcategories is not null and ((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";
        }
        else
        {
          query += "and (cat.idcategories is null or (cat.idcategories is not null and cat.aucune_incidence <> 2)) ";
        }
      }

      // In the third branch quantite_facturer means two things, chosen by f.type: for type 3 it is
      // the quantity billed, used in place of qte_vendue; otherwise it is a percentage of the full
      // line amount. With cout 10, provision_transport 2 and quantite_facturer 2 on type 3, Cost =
      // 24.00; with qte_vendue 3 and quantite_facturer 50 on type 4, the line cost 36.00 becomes
      // 18.00. QteVendue is reported unscaled either way.
      query += "union all " +
              "select ifnull(dtl.description, '') Product, " +
              "if (f.type = 3, cast(dtlMt.quantite_facturer * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2)), cast((cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2))) * (dtlMt.quantite_facturer / 100) as decimal(10,2))) Cost, " +
              "if (f.type = 3, cast(dtlMt.quantite_facturer * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10,2)), cast((cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10,2))) * (dtlMt.quantite_facturer / 100) as decimal(10,2))) Sale, t.idusager_vendeur VendeurID, " +
              "u.novendeur NoVendeur, concat(u.prenom, ' ', u.nom) Vendeur, t.idsuccursale NumeroSuccursale, " +
              "s.nom Succursale, f.numero NumeroFacture, f.date DateFacture, year(f.date) Annee, month(f.date) Mois, " +
              "week(f.date) Semaine, day(f.date) Jour, substr(c.code_postal, 1, 3) CodePostal, t.idclient ClientID, " +
              "concat(c.numero, ' ', if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) Client, " +
              "t.idtype_vente IdTypeVente, ifnull(tv.descriptionfr, 'N/A') TypeVenteFr, ifnull(tv.descriptionan, 'N/A') TypeVenteAn, " +
              "t.idprojet_contracteur IdProjet, ifnull(p.num, '') NumProjet, ifnull(p.nom, 'N/A') NomProjet, " +
              "dtl.idfournisseur FournisseurID, ifnull(fourn.nom, 'N/A') Fournisseur, pr.categorieproduit CategorieID, " +
              "ifnull(cat.descriptionFr, 'N/A') CategorieFr, ifnull(cat.descriptionan, '') CategorieAn, dtl.idproduit ProduitID, " +
              "ifnull(pr.numero, '') NumeroProduit, if (pr.id is not null, dtl.description, 'N/A') Description, dtl.ligne Ligne, " +
              "dtl.qte_vendue QteVendue, dtl.idunite_mesure UniteMesureID, ifnull(um.codefr, '') UniteMesure, t.idbanniere IdBanniere, " +
              "ifnull(ban.descriptionfr, 'N/A') BanniereFr, ifnull(ban.descriptionan, 'N/A') BanniereAn, " +
              "concat(ifnull(pr.largeur,0), ' X ', ifnull(pr.longueur,0)) Format, prov.nom_an Province, ins.exchange_rate ExchangeRate " +
              "from transactions_facture as f " +
              "join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 " +
              "join facturation_multitransaction_detail as dtlMt on dtlMt.idmultitransaction = f.idmultitransaction " +
              "join transactions_detail as dtl on dtl.idtransactions_detail = dtlMt.idlignetransaction and (dtl.qte_vendue is not null or dtl.cout is not null or dtl.prix is not null) and dtl.retenue_contractuelle = 0 ";

      // The supplier filter sits on this branch's detail join, which is reached through
      // facturation_multitransaction_detail by the invoice's idmultitransaction.
      if (!String.IsNullOrWhiteSpace(this.txtFournisseur.Text))
      {
        query += "and dtl.idfournisseur = @idFourn ";
      }

      query += "join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction <> 5 ";

      if (cmbSuccursale.SelectedIndex > 0)
      {
        query += "and t.idsuccursale = @succ ";
      }

      if (Convert.ToInt32(this.cmbBanniere.SelectedValue) > 0)
      {
        query += "and t.idbanniere = @idBan ";
      }

      if (this.cmbVendeur.SelectedIndex > 0)
      {
        if (chkInclureVenteEquipe.Checked)
        {
          query += "and (t.idusager_vendeur = @idUser ";
          var equipes = Equipe.getListeEquipesParVendeur(Convert.ToInt32(cmbVendeur.SelectedValue));
          foreach (Equipe equipe in equipes)
          {
            query += $"or t.idusager_vendeur = {equipe.Id} ";
          }

          query += ") ";
        }
        else
        {
          query += "and t.idusager_vendeur = @idUser ";
        }
      }

      if (cmbTypeVente.SelectedIndex > 0)
      {
        query += "and t.idtype_vente = @vente ";
      }

      if (!string.IsNullOrWhiteSpace(this.txtProjet.Text))
      {
        query += "and t.idprojet_contracteur = @idProj ";
      }

      query += "join usager as u on u.id = t.idusager_vendeur " +
              "join succursale as s on s.numero = t.idsuccursale " +
              "join client_s as c on c.idclient = t.idclient ";

      if (!string.IsNullOrWhiteSpace(this.txtClient.Text))
      {
        query += "and c.numero = @client ";
      }

      if (cmbProvince.SelectedIndex > 0)
      {
        query += "and c.idprovince = @idProv ";
      }

      if (!string.IsNullOrWhiteSpace(this.txtCodePostal.Text))
      {
        query += "and c.code_postal like @postal ";
      }

      if (Convert.ToInt32(cmbTypeClient.SelectedValue) > -1)
      {
        query += "and c.type_client = @typeClient ";
      }

      query += "join province_s as prov on prov.idprovince = c.idprovince " +
              "left join typeentite as tv on tv.id = t.idtype_vente " +
              "left join projet_contracteur as p on p.id = t.idprojet_contracteur " +
              "left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur ";

      // Third copy of the product-join switch; the parameter names are the same in every branch,
      // so each bound value must suit all three occurrences.
      if (this.cmbCategorieA.SelectedIndex > 0 || this.cmbCategorieDe.SelectedIndex > 0 ||
          !String.IsNullOrWhiteSpace(this.txtProduitDe.Text) || !String.IsNullOrWhiteSpace(this.txtProduitA.Text) ||
          !string.IsNullOrWhiteSpace(cmbEmplacementPlancher.Text) || !string.IsNullOrWhiteSpace(cmbTypeVenteProduit.Text) ||
          !string.IsNullOrWhiteSpace(cmbFabricant.Text) || !string.IsNullOrWhiteSpace(cmbImportateur.Text) ||
          this.cmbPaysOrigine.SelectedIndex > 0)
      {
        query += "join produit as pr on pr.id = dtl.idproduit ";

        if (!String.IsNullOrWhiteSpace(this.txtProduitDe.Text) || !String.IsNullOrWhiteSpace(this.txtProduitA.Text))
        {
          query += "and pr.numero between @prodDe and @prodA ";
        }

        if (!string.IsNullOrWhiteSpace(cmbEmplacementPlancher.Text))
        {
          query += "and pr.emplacement_plancher = @emplPlancher ";
        }

        if (!string.IsNullOrWhiteSpace(cmbTypeVenteProduit.Text))
        {
          query += "and pr.type_vente = @typeVenteProduit ";
        }

        if (!string.IsNullOrWhiteSpace(cmbFabricant.Text))
        {
          query += "and pr.fabricant = @fabricant ";
        }

        if (!string.IsNullOrWhiteSpace(cmbImportateur.Text))
        {
          query += "and pr.importateur = @importateur ";
        }

        if (cmbPaysOrigine.SelectedIndex > 0)
        {
          query += "and pr.idpays = @idPays ";
        }

        query += "join categories as cat on cat.idcategories = pr.categorieproduit ";
        if (this.cmbCategorieA.SelectedIndex > 0 || this.cmbCategorieDe.SelectedIndex > 0)
        {
          query += "and cat.code between @deCat and @aCat ";
        }
      }
      else
      {
        query += "left join produit as pr on pr.id = dtl.idproduit " +
                "left join categories as cat on cat.idcategories = pr.categorieproduit ";
      }

      // Types 3 and 4 are exactly the two cases the if() on f.type in this branch's select
      // distinguishes.
      query += "left join unite_vente as um on um.id = dtl.idunite_mesure " +
              "left join typeentite as ban on ban.id = t.idbanniere " +
              "where f.type IN (3, 4) and f.date >= @du AND f.date <= @au ";

      if (cmbFormat.SelectedIndex > 0)
      {
        query += "and concat(pr.largeur, ' X ', pr.longueur) = @format ";
      }

      if (rdnInstallationSeulement.Checked) // INSTALLATION SEULEMENT
      {
        if (!Singleton.GetInstance.GetModuleDistributeurActif)
        {
          query += "and cat.idcategories is not null and (cat.aucune_incidence = 1 or cat.aucune_incidence = 3) and cat.inclure_rapport_vente = 0 ";
        }
        else
        {
          query += "and cat.idcategories is not null and cat.aucune_incidence = 2 ";
        }
      }
      else if (rdnSansInstallation.Checked) // SANS INSTALLATION
      {
        if (!Singleton.GetInstance.GetModuleDistributeurActif)
        {
          query += "and (cat.idcategories is null or (cat.idcategories is not null and ((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";
        }
        else
        {
          query += "and (cat.idcategories is null or (cat.idcategories is not null and cat.aucune_incidence <> 2)) ";
        }
      }

      // The text ends with the third branch's conditions and has no ORDER BY, so the order of
      // returned rows is not fixed by this query.
      return query;
    }
  }
}
