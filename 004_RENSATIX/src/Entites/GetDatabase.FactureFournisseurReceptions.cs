/*
 * Reads supplier-invoice line data from MySQL and turns each result row into a detail object,
 * either for invoice editing or for reports. Every method follows the same sequence. It creates
 * its own Connexion, binds parameters to that connection's command, builds the SQL text, opens the
 * connection and fills a new list row by row by column position. It then closes the connection and
 * clears the parameters before returning. Reception-based lookups tag rows as purchases (achat),
 * while installation lookups over sale lines and installer orders tag them as service. The
 * ordinals in each reader loop must match the select order exactly, so a column added to a query
 * shifts every read after it.
 */
using System;
using System.Collections.Generic;
using static RENSATIX.Entites.Produit;
using CsvHelper.Configuration.Attributes;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class FactureFournisseur
        {
            /// <summary>
            /// Loads the reception lines already attached to invoice idFacture. Inner joins to
            /// reception, stock, product, category and order line mean an invoice detail missing
            /// any of those is absent from the result. The sale line and unit are left joins, so
            /// they only blank their own columns. Rows are ordered by sale-line number, and details
            /// without a sale line have a null ligne. An invoice with no details gives an empty
            /// list.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur.Detail> GetLstReceptionPourFacture(int idFacture)
            {
                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.Parameters.Add("@idFact", MySqlConnector.MySqlDbType.Int32).Value= idFacture;

                    // The loop reads columns 0 to 22 by position. Wrapping the unit code and the
                    // GL account in ifnull lets GetString and GetInt32 read them with no null
                    // check, giving '' when the product has no unit and 0 when the category has no
                    // purchase account.
                    con.MySqlCommande.CommandText = "select r.numero, stck.id, stck.numero, p.numero, p.descriptionfr"
                        + ", p.descriptionan, loc.quantite, dtl.cout, ifnull(um.codefr, ''), dtl.idreception_loc, dtl.total_modifie"
                        + ", r.idligne, dtl.commentaire, dtl.idfacture_detail, ifnull(dtl_t.ligne, ''), dtl_c.cout_devise_etrangere, dtl_c.conversion_metre_carre, c.idcategories"
                        + ", ifnull(c.idcompte_gl_achat, 0), p.largeur, p.couvrance, p.epaisseur, p.unitemesureproduit from fournisseur_s_facture_detail as dtl"
                        +" join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = loc.idreception "
                        +"join stock as stck on stck.id = r.idstock join produit as p on p.id = stck.idproduit"
                        +" join categories as c on c.idcategories = p.categorieproduit "
                        +" join detail_commande as dtl_c on dtl_c.idlignecommande = r.idligne"
                        +" left join transactions_detail as dtl_t on dtl_t.idtransactions_detail = dtl_c.sequence_bv "
                        +" left join unite_vente as um on um.id = p.unitemesureproduit where dtl.idfacture = @idFact order by dtl_t.ligne;";
                    con.MySqlCommande.Connection.Open();
                    MySqlConnector.MySqlDataReader lect = con.MySqlCommande.ExecuteReader();
                    List<Comptabilite.Fournisseur.FactureFournisseur.Detail> lst = new List<Comptabilite.Fournisseur.FactureFournisseur.Detail>();
                    while (lect.Read())
                    {
                        // Each row gets a fresh Detail. Fields behind an IsDBNull guard keep
                        // whatever the constructor set when their column is null.
                        Comptabilite.Fournisseur.FactureFournisseur.Detail detail = new Comptabilite.Fournisseur.FactureFournisseur.Detail(0, 0);
                        detail.Reference = lect.GetString(0);
                        detail.IdStock = lect.GetInt32(1);
                        detail.Stock = lect.GetInt32(2);
                        detail.Produit = lect.GetString(3);
                        detail.DescriptionFr = lect.GetString(4);
                        detail.DescriptionAn = lect.GetString(5);
                        detail.Quantite = lect.GetDecimal(6);
                        // Cost and modified total are nullable on the invoice detail, so they are
                        // only assigned when present.
                        if (!lect.IsDBNull(7)) detail.Cout = lect.GetDecimal(7);
                        detail.UM = lect.GetString(8);
                        detail.IdReceptionLoc = lect.GetInt32(9);
                        if (!lect.IsDBNull(10)) detail.TotalModifie = lect.GetDecimal(10);
                        detail.IdLigneCommande = lect.GetInt32(11);

                        if (!lect.IsDBNull(12)) detail.Commentaire = lect.GetString(12);
                        detail.IdDetail = lect.GetInt32(13);
                        // ifnull in the query turns a missing sale line into an empty string, so
                        // StrLigne is '' rather than null for such rows.
                        detail.StrLigne = lect.GetString(14);
                        if (!lect.IsDBNull(15)) detail.CoutDeviseEtrangere = lect.GetDecimal(15);
                        // This column has no null guard, so every joined order line must hold a
                        // value here. The small integer is cast straight to the TypeConversion
                        // enum.
                        detail.ConversionMetreCarre = (Entites.Produit.TypeConversion)lect.GetInt16(16);
                        detail.IdCategorie = lect.GetInt32(17);
                        // 0 here means the product's category has no purchase GL account, because
                        // of the ifnull in the query.
                        detail.IdCompteGLAchat = lect.GetInt32(18);
                        // Width, coverage, thickness and the product unit may all be null on the
                        // product and are only copied when present.
                        if (!lect.IsDBNull(19)) detail.Largeur = lect.GetDecimal(19);
                        if (!lect.IsDBNull(20)) detail.Couvrance = lect.GetDecimal(20);
                        if (!lect.IsDBNull(21)) detail.Epaisseur = lect.GetDecimal(21);
                        if (!lect.IsDBNull(22)) detail.IdUniteMesure = lect.GetInt32(22);

                        // Lines loaded from an existing invoice start selected. The installation
                        // lookup below selects its rows only when an invoice id is passed.
                        detail.Selectionner = true;
                        //type de commande
                        detail.TypeDeCommande = Comptabilite.Fournisseur.FactureFournisseur.Detail.TypeCommande.achat;
                        lst.Add(detail);
                    }
                    // Closing the connection here and clearing the parameters leaves the command
                    // empty before the Connexion is disposed at the end of the using block.
                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }
            /// <summary>
            /// Report variant for one invoice. It uses the same joins, filter and order as
            /// GetLstReceptionPourFacture but returns lighter VirtualMode rows. Cost, modified
            /// total, comment and foreign-currency cost are wrapped in ifnull, so the loop can read
            /// them without IsDBNull checks and missing values come back as 0 or ''. The inner join
            /// on categories still drops rows, although no category column is selected.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur.Detail.VirtualMode> GetLstReceptionPourRapport(int idFacture)
            {
                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.Parameters.Add("@idFact", MySqlConnector.MySqlDbType.Int32).Value = idFacture;

                    con.MySqlCommande.CommandText = "select p.descriptionfr, p.descriptionan"
                        + ", loc.quantite"
                        + ", ifnull(dtl.cout,0), ifnull(dtl.total_modifie,0)"
                        + ", ifnull(dtl.commentaire,''), ifnull(dtl_c.cout_devise_etrangere,0), dtl_c.conversion_metre_carre, r.numero from fournisseur_s_facture_detail as dtl"
                        + " join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = loc.idreception "
                        + "join stock as stck on stck.id = r.idstock join produit as p on p.id = stck.idproduit"
                        + " join categories as c on c.idcategories = p.categorieproduit "
                        + " join detail_commande as dtl_c on dtl_c.idlignecommande = r.idligne"
                        + " left join transactions_detail as dtl_t on dtl_t.idtransactions_detail = dtl_c.sequence_bv "
                        + " left join unite_vente as um on um.id = p.unitemesureproduit where dtl.idfacture = @idFact order by dtl_t.ligne;";
                    con.MySqlCommande.Connection.Open();
                    MySqlConnector.MySqlDataReader lect = con.MySqlCommande.ExecuteReader();
                    List<Comptabilite.Fournisseur.FactureFournisseur.Detail.VirtualMode> lst = new List<Comptabilite.Fournisseur.FactureFournisseur.Detail.VirtualMode>();
                    while (lect.Read())
                    {
                        Comptabilite.Fournisseur.FactureFournisseur.Detail.VirtualMode detail = new Comptabilite.Fournisseur.FactureFournisseur.Detail.VirtualMode();
                        detail.DescriptionFr = lect.GetString(0);
                        detail.DescriptionAn = lect.GetString(1);
                        detail.Quantite = lect.GetDecimal(2);
                        detail.CoutUnitaire = lect.GetDecimal(3);
                        detail.TotalModifier = lect.GetDecimal(4);
                        detail.Commentaire = lect.GetString(5);
                        detail.CoutUnitaireDeviseEtrangere = lect.GetDecimal(6);
                        // Here the column becomes a flag rather than an enum. Any nonzero value
                        // gives true, so 0 gives false and 2 gives true.
                        detail.ConversionMetreCarre = Convert.ToBoolean(lect.GetInt16(7));
                        // The reception number is the last column in this query, while the other
                        // two reception methods read it first.
                        detail.Reference = lect.GetString(8);
                        lst.Add(detail);
                    }
                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }
            /// <summary>
            /// Date-range report across all suppliers. It keeps invoice details whose modified
            /// total is neither null nor zero, on invoices dated from du to au inclusive. Both
            /// bounds are cut to their date before binding and f.date is passed through date(), so
            /// time of day never matters. An invoice stamped 23:59 on the au day still matches.
            /// Rows are ordered by reception number, and each carries the supplier name.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur.Detail.VirtualMode> GetLstReceptionPourRapport(DateTime du, DateTime au)
            {
                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.Parameters.Add("@du", MySqlConnector.MySqlDbType.Date).Value = du.Date;
                    con.MySqlCommande.Parameters.Add("@au", MySqlConnector.MySqlDbType.Date).Value = au.Date;

                    con.MySqlCommande.CommandText = "select r.numero, p.descriptionfr, p.descriptionan"
                        + ", loc.quantite"
                        + ", ifnull(dtl.cout,0), ifnull(dtl.total_modifie,0)"
                        + ", ifnull(trim(concat_ws(' ', f.commentaire, dtl.commentaire)),'')"
                        + ", fourn.nom from fournisseur_s_facture_detail as dtl"
                        + " join fournisseur_s_facture as f on f.idfacture = dtl.idfacture and date(f.date) >= date(@du) and date(f.date) <= @au"
                        + " join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur"
                        + " join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = loc.idreception join stock as stck on stck.id = r.idstock join produit as p on p.id = stck.idproduit"
                        + " left join unite_vente as um on um.id = p.unitemesureproduit "
                        + "where dtl.total_modifie is not null and dtl.total_modifie <> 0 order by r.numero;";
                    con.MySqlCommande.Connection.Open();
                    MySqlConnector.MySqlDataReader lect = con.MySqlCommande.ExecuteReader();
                    List<Comptabilite.Fournisseur.FactureFournisseur.Detail.VirtualMode> lst = new List<Comptabilite.Fournisseur.FactureFournisseur.Detail.VirtualMode>();
                    while (lect.Read())
                    {
                        Comptabilite.Fournisseur.FactureFournisseur.Detail.VirtualMode detail = new Comptabilite.Fournisseur.FactureFournisseur.Detail.VirtualMode();
                        detail.Reference = lect.GetString(0);
                        detail.DescriptionFr = lect.GetString(1);
                        detail.DescriptionAn = lect.GetString(2);
                        detail.Quantite = lect.GetDecimal(3);
                        detail.CoutUnitaire = lect.GetDecimal(4);
                        detail.TotalModifier = lect.GetDecimal(5);
                        detail.Commentaire = lect.GetString(6);
                        // This overload fills the supplier name. It leaves the foreign-currency
                        // cost and the square-metre flag at their defaults.
                        detail.Fournisseur = lect.GetString(7);
                        lst.Add(detail);
                    }
                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }
            /// <summary>
            /// Lists service lines for one sale reference together with the lines of installer
            /// order commandeFS, combined by union all. Both branches must keep the same 21 columns
            /// in the same order. The first branch takes lines of transactions whose reference
            /// matches and whose type_transaction is not 5, limited to categories whose
            /// aucune_incidence is 1, 2 or 3. The second branch takes commande_poseur_detail rows
            /// and falls back from the installation detail to the sale line for product,
            /// description, price and unit. The merged rows are sorted by the Ligne alias.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur.Detail> GetLstInstallationsParReference(int reference, string commandeFS)
            {
                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.Parameters.Add("@ref", MySqlConnector.MySqlDbType.Int32).Value = reference;
                    con.MySqlCommande.Parameters.Add("@commandeFS", MySqlConnector.MySqlDbType.String).Value = commandeFS;

                    // In the first branch, columns 10, 11, 13 and 16 are constant 0. Column 12
                    // counts the installation details under the sale line, and columns 19 and 20
                    // repeat the quantity and cost of columns 4 and 5.
                    con.MySqlCommande.CommandText = "select t.reference, p.numero, ifnull(dtl.description,p.descriptionfr)"
                        + ", ifnull(dtl.description,p.descriptionan), ifnull(dtl.qte_vendue, 0), ifnull(dtl.cout, 0)"
                        + ", ifnull(dtl.prix, 0), ifnull((select sum(montant_paye) from fournisseur_s_facture_detail where idtransaction_detail = dtl.idtransactions_detail), 0)"
                        + ", ifnull(um.codefr, ''), dtl.idtransactions_detail, 0, 0, ifnull((select count(idtransactions_installation_detaille) from transactions_installation_detaille where idlignetransaction = dtl.idtransactions_detail), 0), 0, dtl.ligne Ligne, dtl.cout_geler"
                        + ",0, c.idcategories, ifnull(c.idcompte_gl_achat, 0), ifnull(dtl.qte_vendue, 0), ifnull(dtl.cout, 0) from transactions as t join transactions_detail as dtl on dtl.idtransaction = t.idtransactions"
                        + " join produit as p on p.id = dtl.idproduit"
                        + " join categories as c on c.idcategories = p.categorieproduit and (c.aucune_incidence = 1 or c.aucune_incidence = 2 or c.aucune_incidence = 3)"
                        + " left join unite_vente as um on um.id = p.unitemesureproduit where t.reference = @ref and t.type_transaction <> 5 union all select c.numero, ifnull(p2.numero, p.numero)"
                        + ", ifnull(ins.description, dtlTransac.description), ifnull(ins.description, dtlTransac.description), dtl.quantite, dtl.cout, ifnull(ins.prix, ifnull(dtlTransac.prix, 0)), ifnull((select sum(montant_paye) from fournisseur_s_facture_detail where (idtransaction_detail = dtl.idlignetransaction and idinstallation_detaille is null) or (idtransaction_detail = dtl.idlignetransaction and idinstallation_detaille = dtl.idtransactions_installation_detaille)), 0), "
                        + "ifnull(um2.codefr, ifnull(um.codefr, '')), dtl.idlignetransaction, dtl.idtransactions_installation_detaille, dtl.idcommande_poseur_detail, 0, 0, if (ins.idtransactions_installation_detaille is not null, concat(dtlTransac.ligne, '.', ins.ordre), dtlTransac.ligne) Ligne, ifnull(ins.cout_geler, dtlTransac.cout_geler),"
                        + " ifnull((select sum(paye.montant) from commande_poseur_paye as paye where paye.idcommande_poseur_detail = dtl.idcommande_poseur_detail), 0), cat.idcategories, ifnull(cat.idcompte_gl_achat, 0), ifnull(dtlTransac.qte_vendue, 0), ifnull(dtlTransac.cout, 0) from commande_poseur as c join commande_poseur_detail as dtl on dtl.idcommande_poseur = c.idcommande_poseur "
                        + "left join transactions_installation_detaille as ins on ins.idtransactions_installation_detaille = dtl.idtransactions_installation_detaille left join produit as p2 on p2.id = ins.idproduit"
                        + " left join unite_vente as um2 on um2.id = p2.unitemesureproduit join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction "
                        + " join produit as p on p.id = dtlTransac.idproduit join categories as cat on cat.idcategories = p.categorieproduit"
                        + " left join unite_vente as um on um.id = p.unitemesureproduit where c.numero = @commandeFS order by Ligne;";
                    con.MySqlCommande.Connection.Open();
                    MySqlConnector.MySqlDataReader lect = con.MySqlCommande.ExecuteReader();
                    List<Comptabilite.Fournisseur.FactureFournisseur.Detail> lst = new List<Comptabilite.Fournisseur.FactureFournisseur.Detail>();
                    while (lect.Read())
                    {
                        Comptabilite.Fournisseur.FactureFournisseur.Detail detail = new Comptabilite.Fournisseur.FactureFournisseur.Detail(0, 0);
                        // Reference is t.reference for sale rows and the installer order number
                        // for order rows. Both are read as strings.
                        detail.Reference = lect.GetString(0);
                        detail.Produit = lect.GetString(1);
                        detail.DescriptionFr = lect.GetString(2);
                        detail.DescriptionAn = lect.GetString(3);
                        detail.Quantite = lect.GetDecimal(4);
                        detail.Cout = lect.GetDecimal(5);
                        detail.Prix = lect.GetDecimal(6);
                        detail.MontantPaye = lect.GetDecimal(7);
                        detail.UM = lect.GetString(8);
                        detail.IdLigneTransaction = lect.GetInt32(9);
                        // Only the installation id is guarded, because in order rows it comes
                        // straight from commande_poseur_detail and can be null. Sale rows supply
                        // 0.
                        if (!lect.IsDBNull(10)) detail.IdInstallationDetaille = lect.GetInt32(10);
                        detail.idCommandePoseurDetail = lect.GetInt32(11);
                        detail.InstallationDetaille = lect.GetInt32(12);
                        detail.TypeDeLigne = (Comptabilite.Fournisseur.FactureFournisseur.Detail.TypeLigne)lect.GetInt16(13);
                        detail.StrLigne = lect.GetString(14);
                        // A nonzero cout_geler becomes true.
                        detail.CoutGeler = Convert.ToBoolean(lect.GetInt16(15));
                        //type de commande
                        detail.TypeDeCommande = Comptabilite.Fournisseur.FactureFournisseur.Detail.TypeCommande.service;
                        detail.MontantPayeCommandeFS = lect.GetDecimal(16);

                        detail.IdCategorie = lect.GetInt32(17);
                        detail.IdCompteGLAchat = lect.GetInt32(18);
                        // QuantiteBV and CoutBV always come from the sale line, even when Quantite
                        // and Cout come from the installer order.
                        detail.QuantiteBV = lect.GetDecimal(19);
                        detail.CoutBV = lect.GetDecimal(20);
                        lst.Add(detail);
                    }
                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }
            public List<Comptabilite.Fournisseur.FactureFournisseur.Detail> GetLstInstallationsParClient(int idClient)
            {
                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.Parameters.Add("@ann", MySqlConnector.MySqlDbType.Int16).Value = 5;
                    con.MySqlCommande.Parameters.Add("@soum", MySqlConnector.MySqlDbType.Int16).Value = 1;
                    con.MySqlCommande.Parameters.Add("@client", MySqlConnector.MySqlDbType.Int32).Value = idClient;

                   con.MySqlCommande.CommandText = "select t.reference Ref, p.numero, p.descriptionfr"
                        + ", p.descriptionan, ifnull(dtl.qte_vendue, 0), ifnull(dtl.cout, 0)"
                        + ", ifnull(dtl.prix, 0), ifnull((select sum(montant_paye) from fournisseur_s_facture_detail where idtransaction_detail = dtl.idtransactions_detail), 0)"
                        + ", ifnull(um.codefr, ''), dtl.idtransactions_detail, 0, 0, ifnull((select count(idtransactions_installation_detaille) from transactions_installation_detaille where idlignetransaction = dtl.idtransactions_detail), 0), 0"
                        + ", c.idcategories, ifnull(c.idcompte_gl_achat, 0) ";
                    // CommandText is built in two parts, and the from clause is appended to the
                    // select list set just above.
                    con.MySqlCommande.CommandText += " from transactions as t join transactions_detail as dtl on dtl.idtransaction = t.idtransactions join produit as p on p.id = dtl.idproduit"
                        + " join categories as c on c.idcategories = p.categorieproduit and(c.aucune_incidence = 1 or c.aucune_incidence = 3)"
                        + " left join unite_vente as um on um.id = p.unitemesureproduit where t.idclient = @client and t.type_transaction <> @ann and t.type_transaction <> @soum order by Ref desc;";
                    con.MySqlCommande.Connection.Open();
                    MySqlConnector.MySqlDataReader lect = con.MySqlCommande.ExecuteReader();
                    List<Comptabilite.Fournisseur.FactureFournisseur.Detail> lst = new List<Comptabilite.Fournisseur.FactureFournisseur.Detail>();
                    while (lect.Read())
                    {
                        Comptabilite.Fournisseur.FactureFournisseur.Detail detail = new Comptabilite.Fournisseur.FactureFournisseur.Detail(0, 0);
                        // t.reference is read as an integer and converted to text here, while the
                        // by-reference lookup reads the same column with GetString.
                        detail.Reference = lect.GetInt32(0).ToString();
                        detail.Produit = lect.GetString(1);
                        detail.DescriptionFr = lect.GetString(2);
                        detail.DescriptionAn = lect.GetString(3);
                        detail.Quantite = lect.GetDecimal(4);
                        detail.Cout = lect.GetDecimal(5);
                        detail.Prix = lect.GetDecimal(6);
                        detail.MontantPaye = lect.GetDecimal(7);
                        detail.UM = lect.GetString(8);
                        detail.IdLigneTransaction = lect.GetInt32(9);
                        if (!lect.IsDBNull(10)) detail.IdInstallationDetaille = lect.GetInt32(10);
                        detail.idCommandePoseurDetail = lect.GetInt32(11);
                        detail.InstallationDetaille = lect.GetInt32(12);
                        detail.TypeDeLigne = (Comptabilite.Fournisseur.FactureFournisseur.Detail.TypeLigne)lect.GetInt16(13);
                        detail.IdCategorie = lect.GetInt32(14);
                        detail.IdCompteGLAchat = lect.GetInt32(15);
                        //type de commande
                        detail.TypeDeCommande = Comptabilite.Fournisseur.FactureFournisseur.Detail.TypeCommande.service;
                        lst.Add(detail);
                    }
                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }
            /// <summary>
            /// Returns the installation details under one sale line and works in two modes. Without
            /// idFacture it lists every installation of the line. With idFacture it appends column
            /// 17 and an inner join, so only installations billed on that invoice directly (with a
            /// null idtransaction_detail) remain, each with its amount and preselected. The
            /// reference is not read from the database and is copied onto every row as passed.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur.Detail> GetLstInstallationsDetailleParIdLigneTransaction(int idLigneTransac, int? idFacture, string reference)
            {
                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                    // @idFact is only bound when the SQL text below also uses it, and that happens
                    // under the same null test.
                    if (idFacture != null) con.MySqlCommande.Parameters.Add("@idFact", MySqlConnector.MySqlDbType.Int32).Value = idFacture;

                    con.MySqlCommande.CommandText = "select ifnull(p2.numero, ''), ins.description, ins.description"
                        +", ins.quantite, ins.cout, ifnull(ins.prix, 0)"
                        +", ifnull((select sum(montant_paye) from fournisseur_s_facture_detail where idinstallation_detaille = ins.idtransactions_installation_detaille), 0)"
                        + ", ifnull(um2.codefr, ''), ins.idlignetransaction, ins.idtransactions_installation_detaille"
                        + ", 0, ins.cout_geler"
                        + ", 1, c.idcategories"
                        + ", ifnull(c.idcompte_gl_achat, 0), ifnull(dtlTransac.qte_vendue, 0), ifnull(dtlTransac.cout, 0) ";
                    if (idFacture != null) con.MySqlCommande.CommandText += ", dtl.montant_paye ";
                    con.MySqlCommande.CommandText += "from transactions_installation_detaille as ins left join produit as p2 on p2.id = ins.idproduit"
                        + " left join unite_vente as um2 on um2.id = ins.idunite_mesure"
                        + " join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = ins.idlignetransaction"
                        + " join produit as p on p.id = dtlTransac.idproduit join categories as c on c.idcategories = p.categorieproduit ";
                    // Because this is an inner join, installations without a matching detail on
                    // the invoice are dropped. An installation matched by several details of that
                    // invoice appears once per detail.
                    if (idFacture != null) 
                        con.MySqlCommande.CommandText += "join fournisseur_s_facture_detail as dtl on dtl.idinstallation_detaille = ins.idtransactions_installation_detaille and dtl.idtransaction_detail is null and dtl.idfacture = @idFact ";
                    con.MySqlCommande.CommandText += "where ins.idlignetransaction = @idLigneTransac;";

                    con.MySqlCommande.Connection.Open();
                    MySqlConnector.MySqlDataReader lect = con.MySqlCommande.ExecuteReader();
                    List<Comptabilite.Fournisseur.FactureFournisseur.Detail> lst = new List<Comptabilite.Fournisseur.FactureFournisseur.Detail>();
                    while (lect.Read())
                    {
                        Comptabilite.Fournisseur.FactureFournisseur.Detail detail = new Comptabilite.Fournisseur.FactureFournisseur.Detail(0, 0);
                        // The caller's reference is copied unchanged onto every row, and a null
                        // argument stays null.
                        detail.Reference = reference;
                        detail.Produit = lect.GetString(0);
                        detail.DescriptionFr = lect.GetString(1);
                        detail.DescriptionAn = lect.GetString(2);
                        detail.Quantite = lect.GetDecimal(3);
                        detail.Cout = lect.GetDecimal(4);
                        detail.Prix = lect.GetDecimal(5);
                        detail.MontantPaye = lect.GetDecimal(6);
                        detail.UM = lect.GetString(7);
                        detail.IdLigneTransaction = lect.GetInt32(8);
                        detail.IdInstallationDetaille = lect.GetInt32(9);
                        detail.InstallationDetaille = lect.GetInt32(10);
                        detail.CoutGeler = Convert.ToBoolean(lect.GetInt16(11));
                        detail.TypeDeLigne = (Comptabilite.Fournisseur.FactureFournisseur.Detail.TypeLigne)lect.GetInt16(12);

                        detail.IdCategorie = lect.GetInt32(13);
                        detail.IdCompteGLAchat = lect.GetInt32(14);
                        // The quantity and cost come from the parent sale line, so all
                        // installations of one line share the same QuantiteBV and CoutBV.
                        detail.QuantiteBV = lect.GetDecimal(15);
                        detail.CoutBV = lect.GetDecimal(16);

                        //type de commande
                        detail.TypeDeCommande = Comptabilite.Fournisseur.FactureFournisseur.Detail.TypeCommande.service;
                        if (idFacture != null)
                        {
                            // Column 17 exists only when an invoice was given. The same test
                            // guards both the SQL and this read, because reading it otherwise
                            // would fall outside the columns returned.
                            detail.PaiementEnCours = lect.GetDecimal(17);
                            detail.Selectionner = true;
                        }
                        lst.Add(detail);
                    }
                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }
        }
    }
}
