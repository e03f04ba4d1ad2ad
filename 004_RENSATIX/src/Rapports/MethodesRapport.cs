/*
 * Provides static helpers for DevExpress sales, provision and purchase reports, plus the MySQL
 * queries behind the delivery and not-yet-shipped product reports. The summary handlers share four
 * private running totals. A Reset handler zeroes one total, and the matching Get handler adds each
 * range's calculated values to it. The Set handlers then turn those totals, and the public grand
 * totals the caller assigns beforehand, into markup, gross-margin and share ratios. Because the
 * fields are static, every report in the process reads and writes the same totals. The other
 * methods stack filter labels, prune rows with empty grouping keys, find a week's first day, and
 * build or run queries whose joins and ordering depend on their arguments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Globalization;
using DevExpress.XtraReports.Parameters;
using RENSATIX.Entites;
using RENSATIX.Rapports.Gestion;

namespace RENSATIX.Rapports
{
    public static class MethodesRapport
    {
        /// <summary>
        /// Chooses the ORDER BY column that the first two GetProduitsNonExp methods append.
        /// descriptionProduit resolves to the English or the French description column depending on
        /// Langue.IsAnglais().
        /// </summary>
        public enum OrdonnerPar { dateCreation, dateLivaisonOuCueillette, codeProduit, descriptionProduit }

        /// <summary>
        /// Running totals shared by the summary handlers below. cost and sale feed the markup and
        /// gross-margin ratios; provision and achat feed their share ratios. Each Reset handler
        /// sets its total to zero and each Get handler adds to it. The reset must therefore fire
        /// before a range's values are summed, or totals from the previous range carry over.
        /// </summary>
        private static decimal cost;        
        private static decimal sale;
        private static decimal provision;
        private static decimal achat;
        
        /// <summary>
        /// Grand totals used as denominators by the proportion handlers; the caller assigns them
        /// before the report runs. While one of them is zero, its proportion handler leaves
        /// e.Result unassigned.
        /// </summary>
        public static decimal VenteTotale;
        public static decimal ProvisionTotale;
        public static decimal AchatTotale;

        /// <summary>
        /// Equals 10. Inside this file, both GetProduitsNonExp methods also pass it to the data
        /// reader as column index 10, the unit-code column.
        /// </summary>
        public const int PADDING_GAP = 10;

        #region «Cost» - Ventes
        /// <summary>
        /// Adds every value DevExpress calculated for this summary to the shared cost total,
        /// converting each boxed number with Convert.ToDecimal.
        /// </summary>
        public static void GetSummaryCost(object sender, DevExpress.XtraReports.UI.SummaryGetResultEventArgs e)
        {
            foreach (object value in e.CalculatedValues)
                cost += Convert.ToDecimal(value);
        }
        
        /// <summary>
        /// Zeroes cost so the next series of GetSummaryCost calls starts from 0. Without it the
        /// total keeps growing across groups and across reports.
        /// </summary>
        public static void ResetCost(object sender, EventArgs e)
        {
            cost = 0;
        }
        #endregion

        #region «Sale» - Ventes
        /// <summary>
        /// Adds every calculated value to the shared sale total. ResetSale must run first for each
        /// range.
        /// </summary>
        public static void GetSummarySale(object sender, DevExpress.XtraReports.UI.SummaryGetResultEventArgs e)
        {
            foreach (object value in e.CalculatedValues)
                sale += Convert.ToDecimal(value);
        }
        
        public static void ResetSale(object sender, EventArgs e)
        {
            sale = 0;
        }
        #endregion

        #region Markup - Ventes
        /// <summary>
        /// Markup on cost from the shared totals: (sale - cost) / cost. For example, sale 150 and
        /// cost 100 give gross 50 and a result of 0.5. When cost is 0 the division is skipped and
        /// the result is only the sign of the gross amount: 1, -1 or 0. The handler reads sale and
        /// cost as the Get handlers left them, so those handlers must have run for the same range
        /// first.
        /// </summary>
        public static void SetSummaryMarkup(object sender, DevExpress.XtraReports.UI.SummaryGetResultEventArgs e)
        {
            decimal gross = sale - cost; 
            if (cost != 0)
                e.Result = gross / cost;
            else            
                e.Result = gross > 0 ? 1 : gross < 0 ? -1 : 0;
            // Handled tells DevExpress to use the Result set here instead of its own summary
            // calculation.
            e.Handled = true;
        }
        #endregion

        #region Proportion - Ventes
        /// <summary>
        /// Share of sale in the grand total VenteTotale; with sale 150 and VenteTotale 600 the
        /// result is 0.25.
        /// </summary>
        public static void SetSummaryProportion(object sender, DevExpress.XtraReports.UI.SummaryGetResultEventArgs e)
        {
            if (VenteTotale != 0)
                e.Result = sale / VenteTotale;
            e.Handled = true;
        }
        #endregion

        #region %Marge Brut - Ventes
        /// <summary>
        /// Gross margin on sale: (sale - cost) / sale. With sale 150 and cost 100 the result is 50
        /// / 150, about 0.333. When sale is 0 the result falls back to the sign of the gross
        /// amount, so a cost of 20 with no sale gives -1.
        /// </summary>
        public static void SetSummaryGrossProfit(object sender, DevExpress.XtraReports.UI.SummaryGetResultEventArgs e)
        {
            decimal gross = sale - cost;
            if (sale != 0)            
                e.Result = gross / sale;            
            else           
                e.Result = gross > 0 ? 1 : gross < 0 ? -1 : 0;            
            e.Handled = true;
        }
        #endregion

        #region %Marge Brut / Cout|vente - Ventes
        /// <summary>
        /// Gross margin for group sorting, computed from the group's own values rather than the
        /// shared totals. Each calculated value must be a string of the form sale;cost: index 0 is
        /// the sale and index 1 is the cost. Commas become dots before parsing with the invariant
        /// culture. Example: "150,5;100" and "49,5;50" sum to s = 200 and c = 150, giving 50 / 200
        /// = 0.25.
        /// </summary>
        public static void SetGroupSortingSummaryResultGrossProfit(object sender, DevExpress.XtraReports.UI.GroupSortingSummaryGetResultEventArgs e)
        {
            decimal c = 0, s = 0;
            foreach (object value in e.CalculatedValues)
            {
                c = c + Convert.ToDecimal(value.ToString().Split(';')[1].Replace(',', '.'), CultureInfo.InvariantCulture);
                s = s + Convert.ToDecimal(value.ToString().Split(';')[0].Replace(',', '.'), CultureInfo.InvariantCulture);
            }

            // Uses the same sign fallback as SetSummaryGrossProfit when the summed sale is 0.
            decimal gross = s - c;
            decimal result = 0;
            if (s != 0)
                result = gross / s ;
            else
                result = gross > 0 ? 1 : gross < 0 ? -1 : 0;
            e.Result = result;
            e.Handled = true;
        }
        #endregion

        /// <summary>
        /// Creates a label at x = 0 and y = ligne, then moves ligne down by the font height, so
        /// successive calls stack lines of filter text. The report only supplies the page width and
        /// right margin; the caller must add the returned label to a band. Width example: page
        /// width 850 and right margin 50 give 850 - 100 - 100 = 650.
        /// </summary>
        public static XRLabel PrintFiltre(Font font, ref int ligne, string text, XtraReport report, Color? forecolor = null)
        {
            XRLabel xrlabel = new XRLabel()
            {
                Font = font,
                Padding = new PaddingInfo(2, 2, 0, 0),
                LocationF = new PointF(0, ligne),
                WidthF = report.PageSize.Width - report.Margins.Right * 2 - 100,
                Text = text.ToLowerFirstLetterCapitalize(),
                ForeColor = forecolor ?? Color.Black
            };

            // ligne is passed by reference, so the caller's cursor moves and the next label lands
            // directly below this one.
            ligne += font.Height;

            return xrlabel;
        }

        #region Méthode pour filtrer les valeurs nulles ou introuvables
        /// <summary>
        /// Removes, in place, the invoice detail rows whose key for each requested grouping is
        /// missing: an ID of 0 or a blank postal code. Filters accumulate, so grouping by category
        /// and supplier keeps only rows that have both. A grouping not handled by the switch
        /// removes nothing, and a repeated grouping just reruns the same filter.
        /// </summary>
        public static void RemoveEmptyValue(List<InvoiceDetail> source, List<frmStatistiqueVente2.Group> lstGroups)
        {
            foreach (frmStatistiqueVente2.Group g in lstGroups)
            {
                switch (g.enumGroup)
                {
                    case frmStatistiqueVente2.EnumGroup.categorie:
                        source.RemoveAll(d => d.CategorieID == 0);
                        break;
                    case frmStatistiqueVente2.EnumGroup.codePostal:
                        source.RemoveAll(d => string.IsNullOrWhiteSpace(d.CodePostal));
                        break;
                    case frmStatistiqueVente2.EnumGroup.fournisseur:
                        source.RemoveAll(d => d.FournisseurID == 0);
                        break;
                    case frmStatistiqueVente2.EnumGroup.produit:
                        source.RemoveAll(d => d.ProduitID == 0);
                        break;
                    case frmStatistiqueVente2.EnumGroup.projet:
                        source.RemoveAll(d => d.IdProjet == 0);
                        break;
                    case frmStatistiqueVente2.EnumGroup.typeVente:
                        source.RemoveAll(d => d.IdTypeVente == 0);
                        break;
                }
            }
        }

        /// <summary>
        /// Purchase version of the same filter. Only the category, supplier and product groupings
        /// remove rows; any other grouping, such as postal code, leaves the list untouched.
        /// </summary>
        public static void RemoveEmptyValue(List<Achat> source, List<frmStatistiqueVente2.Group> lstGroups)
        {
            foreach (frmStatistiqueVente2.Group g in lstGroups)
            {
                switch (g.enumGroup)
                {
                    case frmStatistiqueVente2.EnumGroup.categorie:
                        source.RemoveAll(d => d.CategorieID == 0);
                        break;
                    case frmStatistiqueVente2.EnumGroup.fournisseur:
                        source.RemoveAll(d => d.FournisseurID == 0);
                        break;
                    case frmStatistiqueVente2.EnumGroup.produit:
                        source.RemoveAll(d => d.ProduitID == 0);
                        break;
                }
            }
        }

        /// <summary>
        /// Applies the same three filters to the purchase-versus-sale rows.
        /// </summary>
        public static void RemoveEmptyValue(List<AchatVsVente> source, List<frmStatistiqueVente2.Group> lstGroups)
        {
            foreach (frmStatistiqueVente2.Group g in lstGroups)
            {
                switch (g.enumGroup)
                {
                    case frmStatistiqueVente2.EnumGroup.categorie:
                        source.RemoveAll(d => d.CategorieID == 0);
                        break;
                    case frmStatistiqueVente2.EnumGroup.fournisseur:
                        source.RemoveAll(d => d.FournisseurID == 0);
                        break;
                    case frmStatistiqueVente2.EnumGroup.produit:
                        source.RemoveAll(d => d.ProduitID == 0);
                        break;
                }
            }
        }
        #endregion

        #region Méthode Parcourt lundi -> dimanche
        /// <summary>
        /// Returns the first day of week weekOfYear of year, following the culture's first day of
        /// week and week rule. It finds the week-start day nearest 1 January and adds whole weeks.
        /// It uses weekOfYear - 1 weeks when 1 January lies in week 1, or in a week numbered 52 or
        /// more, and the start day is at most three days earlier.
        /// </summary>
        public static DateTime GetFirstDateOfWeek(int year, int weekOfYear, CultureInfo ci)
        {
            DateTime jan1 = new DateTime(year, 1, 1);
            // Ranges from -6 to 6. For example, 1 January on a Saturday (6) with Monday (1) as
            // first day gives -5, the Monday five days before.
            int daysOffset = (int)ci.DateTimeFormat.FirstDayOfWeek - (int)jan1.DayOfWeek;
            DateTime firstWeekDay = jan1.AddDays(daysOffset);
            int firstWeek = ci.Calendar.GetWeekOfYear(jan1, ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
            // Example with a Monday-first culture and the first-four-day rule. If 1 January is a
            // Wednesday, daysOffset is -2 and the day falls in week 1, so weekOfYear drops by one
            // and week 1 returns the Monday two days earlier. If 1 January is a Saturday,
            // daysOffset is -5 and the condition fails, so week 1 returns that earlier Monday plus
            // 7, which is 3 January.
            if ((firstWeek <= 1 || firstWeek >= 52) && daysOffset >= -3)
            {
                weekOfYear -= 1;
            }
            return firstWeekDay.AddDays(weekOfYear * 7);
        }
        #endregion

        #region provision - Ventes
        /// <summary>
        /// Adds each calculated provision value to the shared provision total. ResetProvision must
        /// run first for each range.
        /// </summary>
        public static void GetSummaryProvision(object sender, DevExpress.XtraReports.UI.SummaryGetResultEventArgs e)
        {
            foreach (object value in e.CalculatedValues)
                provision += Convert.ToDecimal(value);
        }

        /// <summary>
        /// Zeroes provision so the next range starts from 0.
        /// </summary>
        public static void ResetProvision(object sender, EventArgs e)
        {
            provision = 0;
        }
        #endregion        

        #region Proportion Provision
        /// <summary>
        /// Share of provision in ProvisionTotale; for example, 30 out of 120 gives 0.25.
        /// </summary>
        public static void SetSummaryProportionProvision(object sender, DevExpress.XtraReports.UI.SummaryGetResultEventArgs e)
        {
            if (ProvisionTotale != 0)
                e.Result = provision / ProvisionTotale;
            e.Handled = true;
        }
        #endregion

        #region achat - Achats
        /// <summary>
        /// Adds each calculated purchase value to the shared achat total. ResetAchat must run first
        /// for each range.
        /// </summary>
        public static void GetSummaryAchat(object sender, DevExpress.XtraReports.UI.SummaryGetResultEventArgs e)
        {
            foreach (object value in e.CalculatedValues)
                achat += Convert.ToDecimal(value);
        }

        /// <summary>
        /// Zeroes achat so the next range starts from 0.
        /// </summary>
        public static void ResetAchat(object sender, EventArgs e)
        {
            achat = 0;
        }
        #endregion

        #region Proportion - Achats
        /// <summary>
        /// Share of achat in AchatTotale; for example, 50 out of 200 gives 0.25.
        /// </summary>
        public static void SetSummaryProportionAchat(object sender, DevExpress.XtraReports.UI.SummaryGetResultEventArgs e)
        {
            if (AchatTotale != 0)
                e.Result = achat / AchatTotale;
            e.Handled = true;
        }
        #endregion

        #region Query Bon livraison
        public static string GetQueryBonLivraison(int idSucc)
        {
            // First half of a UNION ALL: delivery lines whose status is non-zero and matches none
            // of the listed parameters, with the delivered quantity summed per delivery and detail
            // line. DateLivraison falls back to '0001-01-01' when the delivery has no occurrence.
            // The product code comes from the stock row when its number is above 1, otherwise from
            // the product.
            string req = $@"select l.numero NumeroLivraison, ifnull(occLiv.date, '0001-01-01') DateLivraison, l.date DateInstallation, ty.descriptionfr StatutFr, ty.descriptionan StatutAn, ifnull((select group_concat(distinct(loc.nometagere) separator ', ') from livraison_traite as lp join localisation as loc on loc.id = lp.idlocalisation where lp.idlivraison = l.idlivraisons), '') CommandePrepare, if (stck.numero > 1, stck.numero, p.numero) ProduitStock, p.descriptionfr ProduitDescriptionFr, p.descriptionan ProduitDescriptionAn, sum(cast(ll.qte_livree as decimal(12,4))) QteLivre, um.codefr UM, ifnull(s.nom, '') Succursale, ifnull(dtl.cout, 0) Cout, ifnull(dtl.prix, 0) Prix from livraisons as l left join installationoccurence as occLiv on occLiv.id = l.idoccurence_livraison join typeentite as ty on ty.id = l.statut join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons ";
            // With a branch, inner joins drop lines stored outside that branch. Without one, left
            // joins keep lines even when they have no stock location, and Succursale then comes
            // out as ''.
            if (idSucc > 0)
                req += @"join localisationstock as locStck on locStck.id = ll.idlocalisation_stock join localisation as loc on loc.id = locStck.idlocalisation and loc.idsuccursale = @succ ";
            else
                req += @"left join localisationstock as locStck on locStck.id = ll.idlocalisation_stock left join localisation as loc on loc.id = locStck.idlocalisation ";
            // Second half: only deliveries with status @pexp or @ppp, and only lines that have a
            // livraison_traite row. For @pexp the row's qte_reelle_livre is subtracted from the
            // summed quantity, so 10 summed and 4 recorded shows 6.
            req += @"join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as c on c .idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) join stock as stck on stck.id = dtl.idstock join unite_vente as um on um.id = dtl.idunite_mesure left join succursale as s on s.numero = loc.idsuccursale where l.statut<> @exp and l.statut<> @ann and l.statut <> 0 and l.statut <> @enAtt and l.statut<> @pexp and l.statut<> @ppp and l.statut<> @cmpl group by l.idlivraisons, dtl.idtransactions_detail union all select l.numero NumeroLivraison, ifnull(occLiv.date, '0001-01-01') DateLivraison, l.date DateInstallation, ty.descriptionfr StatutFr, ty.descriptionan StatutAn, ifnull((select group_concat(distinct(loc.nometagere) separator ', ') from livraison_traite as lp join localisation as loc on loc.id = lp.idlocalisation where lp.idlivraison = l.idlivraisons), '') CommandePrepare, if (stck.numero > 1, stck.numero, p.numero) ProduitStock, p.descriptionfr ProduitDescriptionFr, p.descriptionan ProduitDescriptionAn, if (l.statut = @pexp, sum(cast(ll.qte_livree as decimal(12,4))) -(select qte_reelle_livre from livraison_traite where idlivraison = l.idlivraisons and idlignetransaction = ln.idlignetransaction), sum(cast(ll.qte_livree as decimal(12,4)))) QteLivre, um.codefr UM, ifnull(s.nom, '') Succursale, ifnull(dtl.cout, 0) Cout, ifnull(dtl.prix, 0) Prix from livraisons as l left join installationoccurence as occLiv on occLiv.id = l.idoccurence_livraison join typeentite as ty on ty.id = l.statut join livraison_traite as ln on ln.idlivraison = l.idlivraisons join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons and ll.iddetail_transac = ln.idlignetransaction ";
            // The branch join choice is repeated so both halves apply the same branch filter.
            if (idSucc > 0)
                req += @"join localisationstock as locStck on locStck.id = ll.idlocalisation_stock join localisation as loc on loc.id = locStck.idlocalisation and loc.idsuccursale = @succ ";
            else
                req += @"left join localisationstock as locStck on locStck.id = ll.idlocalisation_stock left join localisation as loc on loc.id = locStck.idlocalisation ";
            // The combined result is ordered by DateInstallation.
            req += @"join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as c on c .idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) join stock as stck on stck.id = dtl.idstock join unite_vente as um on um.id = dtl.idunite_mesure left join succursale as s on s.numero = loc.idsuccursale where l.statut = @pexp or l.statut = @ppp group by l.idlivraisons, dtl.idtransactions_detail order by DateInstallation/*ProduitStock*/;";
            return req;
        }
        #endregion

        #region Méthode pour produit non expédié
        /// <summary>
        /// Runs on its own connection and returns product lines moved out of inventory on or before
        /// date but not yet shipped as of that date. The query unions lines that have a
        /// livraison_traite row still unshipped at date with lines that have no such row. idSucc
        /// and idCategorie narrow the joins only when positive, and exclureProduitsEnCommande only
        /// when true. Rows with a zero quantity are dropped, and each remaining row gets a status
        /// derived from how much was prepared.
        /// </summary>
        public static List<LivraisonNonExpedie> GetProduitsNonExp(DateTime date, int idSucc, int idCategorie, bool exclureProduitsEnCommande, OrdonnerPar ordonnerPar)
        {
            // The using block disposes the Connexion when the method returns or throws.
            using (Connexion connect = new Connexion(true))
            {
                MySqlConnector.MySqlCommand commande = connect.MySqlCommande;
                // Optional parameters are bound only when the matching filter text is appended
                // below, so every name used in the SQL has a value.
                if (idSucc > 0)
                    commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                if (idCategorie > 0)
                    commande.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = idCategorie;
                // .Date drops the time, so the comparisons against date(...) columns include the
                // whole day.
                commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = date.Date;
                // Movement rows are counted only when they carry exactly these provenance and
                // actionposee values.
                commande.Parameters.Add("@provenance", MySqlConnector.MySqlDbType.Int16).Value = 6;
                commande.Parameters.Add("@action", MySqlConnector.MySqlDbType.Int16).Value = 0;
                commande.Parameters.Add("@enComm", DbType.Int16).Value = 2;

                // The column order here fixes the reader indexes 0 to 16 used below, so adding or
                // moving a column means shifting every index. The quantity subquery sums every
                // location row of the same delivery and detail line, not only the joined one.
                commande.CommandText = @"select * from (select date(mouv.datemouvement) DateMouvement, l.numero, ifnull(occLiv.date, l.date) DateSorti, ty.descriptionfr StatutFr, ty.descriptionan StatutAn, ifnull((select group_concat(distinct(loc.nometagere) separator ', ') from livraison_traite as lt2 join localisation as loc on loc.id = lt2.idlocalisation where lt2.idlivraison = l.idlivraisons  and lt2.idlignetransaction = ll.iddetail_transac), ''), if (stck.numero > 1, stck.numero, p.numero) CodeProduit, p.descriptionfr ProduitFr, p.descriptionan ProduitAn, (select sum(ll2.qte_livree) from livraisons_localisation as ll2 ";
                // The branch filter is repeated inside the quantity subquery so the sum counts
                // only that branch's locations. Without it, a line split across branches would
                // show its full quantity.
                if (idSucc > 0)
                    commande.CommandText += $"join localisationstock as ls2 on ls2.id = ll2.idlocalisation_stock join localisation as loc2 on loc2.id = ls2.idlocalisation and loc2.idsuccursale = @idSucc ";
                commande.CommandText += "where ll2.idlivraison = l.idlivraisons and ll2.iddetail_transac = ll.iddetail_transac), um.codefr, s.nom, ifnull(dtl.cout, if (c.mode_reservation = 2, p.coutmoyen, stck.coutachat)), ifnull(dtl.prix, stck.prixdetail), ifnull(dtl.provision_transport, stck.prixtransport), lt.qte_reelle_prepare, loc.type from mouvementinv as mouv join livraisons as l on l.numero = mouv.notransaction and l.type <> 3 and l.type <> 4 and l.type <> 0 and l.statut <> 0 join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit ";
                // Appended inside the product join condition, before the next join keyword, so a
                // product from another category removes the row.
                if (idCategorie > 0)
                    commande.CommandText += "and p.categorieproduit = @idCat ";
                commande.CommandText += "join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) join stock as stck on stck.id = dtl.idstock join typeentite as ty on ty.id = l.statut join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation ";
                if (idSucc > 0)
                    commande.CommandText += "and loc.idsuccursale = @idSucc ";
                // When set, locations whose type equals @enComm are skipped.
                if (exclureProduitsEnCommande)
                    commande.CommandText += "and loc.type <> @enComm ";
                // The first half joins livraison_traite rows not shipped by date: no ship date,
                // the '0001-01-01' value, or a later date. The count subquery also excludes a line
                // when any of its livraison_traite rows shipped before date. The second half
                // begins at the union and uses '' for the prepared locations.
                commande.CommandText += "join succursale as s on s.numero = loc.idsuccursale join livraison_traite as lt on lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac and(lt.date_expedie is null or date(lt.date_expedie) = '0001-01-01' or date(lt.date_expedie) > @date) left join unite_vente as um on um.id = dtl.idunite_mesure left join installationoccurence as occLiv on occLiv.id = l.idoccurence_livraison where date(mouv.datemouvement) <= @date and mouv.notransaction = l.numero and provenance = @provenance and actionposee = @action and ifnull((select count(lt3.idlivraison) from livraison_traite as lt3 where lt3.idlivraison = l.idlivraisons and lt3.idlignetransaction = ll.iddetail_transac and lt3.date_expedie is not null and date(lt3.date_expedie) <> '0001-01-01' and date(lt3.date_expedie) < @date), 0) = 0 group by l.idlivraisons, ll.iddetail_transac union all select date(mouv.datemouvement) DateMouvement, l.numero, ifnull(occLiv.date, l.date) DateSorti, ty.descriptionfr StatutFr, ty.descriptionan StatutAn, '', if (stck.numero > 1, stck.numero, p.numero) CodeProduit, p.descriptionfr ProduitFr, p.descriptionan ProduitAn, (select sum(ll2.qte_livree) from livraisons_localisation as ll2 ";
                if (idSucc > 0)
                    commande.CommandText += $"join localisationstock as ls2 on ls2.id = ll2.idlocalisation_stock join localisation as loc2 on loc2.id = ls2.idlocalisation and loc2.idsuccursale = @idSucc ";
                // In the second half the prepared-quantity column is the constant 0, so a positive
                // quantity always lands in the emballage branch of the status pass.
                commande.CommandText += "where ll2.idlivraison = l.idlivraisons and ll2.iddetail_transac = ll.iddetail_transac), um.codefr, s.nom, ifnull(dtl.cout, if (c.mode_reservation = 2, p.coutmoyen, stck.coutachat)), ifnull(dtl.prix, stck.prixdetail), ifnull(dtl.provision_transport, stck.prixtransport),0, loc.type from mouvementinv as mouv join livraisons as l on l.numero = mouv.notransaction and l.type <> 3 and l.type <> 4 and l.type <> 0 and l.statut <> 0 join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit ";
                if (idCategorie > 0)
                    commande.CommandText += "and p.categorieproduit = @idCat ";
                commande.CommandText += "join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) join stock as stck on stck.id = dtl.idstock join typeentite as ty on ty.id = l.statut join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation ";
                if (idSucc > 0)
                    commande.CommandText += "and loc.idsuccursale = @idSucc ";
                if (exclureProduitsEnCommande)
                    commande.CommandText += "and loc.type <> @enComm ";
                // The left join with lt.idlivraison is null keeps only lines with no
                // livraison_traite row, so the two halves never return the same delivery and
                // detail pair. Both halves sit in a derived table x so the ORDER BY can use the
                // column aliases.
                commande.CommandText += $"join succursale as s on s.numero = loc.idsuccursale left join livraison_traite as lt on lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac left join unite_vente as um on um.id = dtl.idunite_mesure left join installationoccurence as occLiv on occLiv.id = l.idoccurence_livraison where date(mouv.datemouvement) <= @date and mouv.notransaction = l.numero and provenance = @provenance and actionposee = @action and lt.idlivraison is null group by l.idlivraisons, ll.iddetail_transac) x order by ";
                // Each of the four OrdonnerPar values appends one column; for descriptionProduit
                // the column follows the interface language.
                if (ordonnerPar == OrdonnerPar.dateCreation)
                    commande.CommandText += "DateMouvement;";
                else if (ordonnerPar == OrdonnerPar.dateLivaisonOuCueillette)
                    commande.CommandText += "DateSorti;";
                else if (ordonnerPar == OrdonnerPar.codeProduit)
                    commande.CommandText += "CodeProduit;";
                else if (ordonnerPar == OrdonnerPar.descriptionProduit && Langue.IsAnglais())
                    commande.CommandText += "ProduitAn;";
                else if (ordonnerPar == OrdonnerPar.descriptionProduit && !Langue.IsAnglais())
                    commande.CommandText += "ProduitFr;";

                // The connection is opened here because Connexion does not hand over an open
                // command.
                commande.Connection.Open();
                // The timeout is set before ExecuteReader, which is the call it governs.
                commande.CommandTimeout = 240;
                MySqlConnector.MySqlDataReader reader = commande.ExecuteReader();
                List<LivraisonNonExpedie> lstLivNonExp = new List<LivraisonNonExpedie>();
                while (reader.Read())
                {
                    // Indexes follow the select list: 0 movement date, 1 delivery number, 2
                    // planned exit date, 3 and 4 status texts, 5 prepared locations, 6 product
                    // code, 7 and 8 descriptions.
                    LivraisonNonExpedie livNonExp = new LivraisonNonExpedie();
                    livNonExp.DateSortiInventaireRensatix = reader.GetDateTime(0);
                    livNonExp.NumeroLivraison = reader.GetString(1);
                    livNonExp.DatePrevueSortiInventairePhysique = reader.GetDateTime(2);
                    livNonExp.StatutFr = reader.GetString(3).ToLowerFirstLetterCapitalize();
                    livNonExp.StatutAn = reader.GetString(4).ToLowerFirstLetterCapitalize();
                    livNonExp.CommandePrepare = reader.GetString(5).ToLowerFirstLetterCapitalize();
                    livNonExp.ProduitStock = reader.GetString(6).ToLowerFirstLetterCapitalize();
                    livNonExp.ProduitDescriptionFr = reader.GetString(7).ToLowerFirstLetterCapitalize();
                    livNonExp.ProduitDescriptionAn = reader.GetString(8).ToLowerFirstLetterCapitalize();
                    // Quantity and unit can be NULL, either when the branch-filtered subquery
                    // finds nothing or when no unit row matches the left join, so they are read
                    // only when present.
                    if (!reader.IsDBNull(9))
                        livNonExp.QteLivre = reader.GetDecimal(9);
                    if (!reader.IsDBNull(PADDING_GAP))
                        livNonExp.UM = reader.GetString(PADDING_GAP);
                    livNonExp.Succursale = reader.GetString(11).ToLowerFirstLetterCapitalize();
                    // Cost and price are read without a null check; their ifnull fallbacks to the
                    // stock and product values must yield a number.
                    livNonExp.Cout = reader.GetDecimal(12);
                    livNonExp.Prix = reader.GetDecimal(13);
                    if (!reader.IsDBNull(14))
                        livNonExp.ProvisionTransport = reader.GetDecimal(14);
                    // Column 15 is qte_reelle_prepare in the first half and 0 in the second.
                    livNonExp.QtePreparer = reader.GetDecimal(15);
                    // Column 16, loc.type, is read as a 16-bit integer and cast to
                    // Localisation.Type.
                    livNonExp.TypeLocalisation = (Localisation.Type)reader.GetInt16(16);
                    lstLivNonExp.Add(livNonExp);
                }
                // The connection closes before the in-memory status pass, which needs no database
                // access.
                commande.Connection.Close();
                commande.Parameters.Clear();
                // Drops lines whose delivered quantity is zero.
                lstLivNonExp.RemoveAll(l => l.QteLivre == 0);

                // Status texts looked up by number in the shared installation status list. Numbers
                // 2, 8 and 3 must each be present, since the Description accesses below assume a
                // match.
                Entites.TypeEntite emballage = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 2);
                Entites.TypeEntite partEmb = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 8);
                Entites.TypeEntite prep = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 3);
                foreach (LivraisonNonExpedie l in lstLivNonExp)
                {
                    // Sets the status from prepared versus delivered quantity, overwriting the
                    // status read from the database. Prepared 10 of 10 or more takes prep, 4 of 10
                    // takes partEmb, and 0 takes emballage.
                    if (l.QtePreparer >= l.QteLivre)
                    {
                        l.StatutFr = prep.DescriptionFr.ToLowerFirstLetterCapitalize();
                        l.StatutAn = prep.DescriptionAn.ToLowerFirstLetterCapitalize();
                    }
                    else if (l.QtePreparer > 0)
                    {
                        l.StatutFr = partEmb.DescriptionFr.ToLowerFirstLetterCapitalize();
                        l.StatutAn = partEmb.DescriptionAn.ToLowerFirstLetterCapitalize();
                    }
                    else
                    {
                        l.StatutFr = emballage.DescriptionFr.ToLowerFirstLetterCapitalize();
                        l.StatutAn = emballage.DescriptionAn.ToLowerFirstLetterCapitalize();
                    }
                }
                return lstLivNonExp;
            }
        }
        public static List<LivraisonNonExpedie> GetProduitsNonExp(MySqlConnector.MySqlCommand commande, DateTime date, int idSucc, int idCategorie, OrdonnerPar ordonnerPar)
        {
            if (idSucc > 0)
                commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
            if (idCategorie > 0)
                commande.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = idCategorie;
            commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = date.Date;
            commande.Parameters.Add("@provenance", MySqlConnector.MySqlDbType.Int16).Value = 6;
            commande.Parameters.Add("@action", MySqlConnector.MySqlDbType.Int16).Value = 0;

            // Columns 15 to 17 here are l.idlivraisons, ll.iddetail_transac and loc.idsuccursale,
            // read with GetInt32 below.
            commande.CommandText = @"select * from (select date(mouv.datemouvement) DateMouvement, l.numero, ifnull(occLiv.date, l.date) DateSorti, ty.descriptionfr StatutFr, ty.descriptionan StatutAn, ifnull((select group_concat(distinct(loc.nometagere) separator ', ') from livraison_traite as lt2 join localisation as loc on loc.id = lt2.idlocalisation where lt2.idlivraison = l.idlivraisons  and lt2.idlignetransaction = ll.iddetail_transac), ''), if (stck.numero > 1, stck.numero, p.numero) CodeProduit, p.descriptionfr ProduitFr, p.descriptionan ProduitAn, (select sum(ll2.qte_livree) from livraisons_localisation as ll2 ";
            if (idSucc > 0)
                commande.CommandText += $"join localisationstock as ls2 on ls2.id = ll2.idlocalisation_stock join localisation as loc2 on loc2.id = ls2.idlocalisation and loc2.idsuccursale = @idSucc ";
            commande.CommandText += "where ll2.idlivraison = l.idlivraisons and ll2.iddetail_transac = ll.iddetail_transac), um.codefr, s.nom, ifnull(dtl.cout, if (c.mode_reservation = 2, p.coutmoyen, stck.coutachat)), ifnull(dtl.prix, stck.prixdetail), ifnull(dtl.provision_transport, stck.prixtransport), l.idlivraisons, ll.iddetail_transac, loc.idsuccursale from mouvementinv as mouv join livraisons as l on l.numero = mouv.notransaction and l.type <> 3 and l.type <> 4 and l.type <> 0 and l.statut <> 0 join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit ";
            if (idCategorie > 0)
                commande.CommandText += "and p.categorieproduit = @idCat ";
            commande.CommandText += "join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) join stock as stck on stck.id = dtl.idstock join typeentite as ty on ty.id = l.statut join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation ";
            if (idSucc > 0)
                commande.CommandText += "and loc.idsuccursale = @idSucc ";
            // Same shipped/unshipped split as the first overload: the first half requires an
            // unshipped livraison_traite row and the second requires none.
            commande.CommandText += "join succursale as s on s.numero = loc.idsuccursale join livraison_traite as lt on lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac and(lt.date_expedie is null or date(lt.date_expedie) = '0001-01-01' or date(lt.date_expedie) > @date) left join unite_vente as um on um.id = dtl.idunite_mesure left join installationoccurence as occLiv on occLiv.id = l.idoccurence_livraison where date(mouv.datemouvement) <= @date and mouv.notransaction = l.numero and provenance = @provenance and actionposee = @action and ifnull((select count(lt3.idlivraison) from livraison_traite as lt3 where lt3.idlivraison = l.idlivraisons and lt3.idlignetransaction = ll.iddetail_transac and lt3.date_expedie is not null and date(lt3.date_expedie) <> '0001-01-01' and date(lt3.date_expedie) < @date), 0) = 0 group by l.idlivraisons, ll.iddetail_transac union all select date(mouv.datemouvement) DateMouvement, l.numero, ifnull(occLiv.date, l.date) DateSorti, ty.descriptionfr StatutFr, ty.descriptionan StatutAn, '', if (stck.numero > 1, stck.numero, p.numero) CodeProduit, p.descriptionfr ProduitFr, p.descriptionan ProduitAn, (select sum(ll2.qte_livree) from livraisons_localisation as ll2 ";
            if (idSucc > 0)
                commande.CommandText += $"join localisationstock as ls2 on ls2.id = ll2.idlocalisation_stock join localisation as loc2 on loc2.id = ls2.idlocalisation and loc2.idsuccursale = @idSucc ";
            commande.CommandText += "where ll2.idlivraison = l.idlivraisons and ll2.iddetail_transac = ll.iddetail_transac), um.codefr, s.nom, ifnull(dtl.cout, if (c.mode_reservation = 2, p.coutmoyen, stck.coutachat)), ifnull(dtl.prix, stck.prixdetail), ifnull(dtl.provision_transport, stck.prixtransport), l.idlivraisons, ll.iddetail_transac, loc.idsuccursale from mouvementinv as mouv join livraisons as l on l.numero = mouv.notransaction and l.type <> 3 and l.type <> 4 and l.type <> 0 and l.statut <> 0 join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit ";
            if (idCategorie > 0)
                commande.CommandText += "and p.categorieproduit = @idCat ";
            commande.CommandText += "join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) join stock as stck on stck.id = dtl.idstock join typeentite as ty on ty.id = l.statut join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation ";
            if (idSucc > 0)
                commande.CommandText += "and loc.idsuccursale = @idSucc ";
            commande.CommandText += "join succursale as s on s.numero = loc.idsuccursale left join livraison_traite as lt on lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac left join unite_vente as um on um.id = dtl.idunite_mesure left join installationoccurence as occLiv on occLiv.id = l.idoccurence_livraison where date(mouv.datemouvement) <= @date and mouv.notransaction = l.numero and provenance = @provenance and actionposee = @action and lt.idlivraison is null group by l.idlivraisons, ll.iddetail_transac) x order by ";
            if (ordonnerPar == OrdonnerPar.dateCreation)
                commande.CommandText += "DateMouvement;";
            else if (ordonnerPar == OrdonnerPar.dateLivaisonOuCueillette)
                commande.CommandText += "DateSorti;";
            else if (ordonnerPar == OrdonnerPar.codeProduit)
                commande.CommandText += "CodeProduit;";
            else if (ordonnerPar == OrdonnerPar.descriptionProduit && Langue.IsAnglais())
                commande.CommandText += "ProduitAn;";
            else if (ordonnerPar == OrdonnerPar.descriptionProduit && !Langue.IsAnglais())
                commande.CommandText += "ProduitFr;";

            // Applies to the ExecuteReader call that follows.
            commande.CommandTimeout = 240;
            MySqlConnector.MySqlDataReader reader = commande.ExecuteReader();
            List<LivraisonNonExpedie> lstLivNonExp = new List<LivraisonNonExpedie>();
            while (reader.Read())
            {
                LivraisonNonExpedie livNonExp = new LivraisonNonExpedie();
                livNonExp.DateSortiInventaireRensatix = reader.GetDateTime(0);
                livNonExp.NumeroLivraison = reader.GetString(1);
                livNonExp.DatePrevueSortiInventairePhysique = reader.GetDateTime(2);
                livNonExp.StatutFr = reader.GetString(3).ToLowerFirstLetterCapitalize();
                livNonExp.StatutAn = reader.GetString(4).ToLowerFirstLetterCapitalize();
                livNonExp.CommandePrepare = reader.GetString(5).ToLowerFirstLetterCapitalize();
                livNonExp.ProduitStock = reader.GetString(6).ToLowerFirstLetterCapitalize();
                livNonExp.ProduitDescriptionFr = reader.GetString(7).ToLowerFirstLetterCapitalize();
                livNonExp.ProduitDescriptionAn = reader.GetString(8).ToLowerFirstLetterCapitalize();
                if (!reader.IsDBNull(9))
                    livNonExp.QteLivre = reader.GetDecimal(9);
                if (!reader.IsDBNull(PADDING_GAP))
                    livNonExp.UM = reader.GetString(PADDING_GAP);
                livNonExp.Succursale = reader.GetString(11).ToLowerFirstLetterCapitalize();
                livNonExp.Cout = reader.GetDecimal(12);
                livNonExp.Prix = reader.GetDecimal(13);
                if (!reader.IsDBNull(14))
                    livNonExp.ProvisionTransport = reader.GetDecimal(14);
                livNonExp.IdLivraison = reader.GetInt32(15);
                livNonExp.IdLigneTransaction = reader.GetInt32(16);
                livNonExp.IdSuccursale = reader.GetInt32(17);
                lstLivNonExp.Add(livNonExp);
            }
            // Disposing the reader frees the caller's connection for its next query. Clearing the
            // parameters lets the next call add the same names again without duplicates.
            reader.Dispose();
            commande.Parameters.Clear();
            return lstLivNonExp;
        }

        public static List<frmRapportInventaire.Evaluation.ProduitNonExpedier> GetProduitsNonExpPourEval(MySqlConnector.MySqlCommand commande, DateTime date, int idSucc, int idCategorie)
        {
            if (idSucc > 0)
                commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
            if (idCategorie > 0)
                commande.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = idCategorie;
            commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = date.Date;
            commande.Parameters.Add("@provenance", MySqlConnector.MySqlDbType.Int16).Value = 6;
            commande.Parameters.Add("@action", MySqlConnector.MySqlDbType.Int16).Value = 0;
            // Always bound, because the @enComm exclusion is written unconditionally into both
            // location joins below.
            commande.Parameters.Add("@enComm", DbType.Int16).Value = 2;

            commande.CommandText = @"select * from (select mouv.datemouvement, (select sum(ll2.qte_livree) from livraisons_localisation as ll2 ";
            if (idSucc > 0)
                commande.CommandText += $"join localisationstock as ls2 on ls2.id = ll2.idlocalisation_stock join localisation as loc2 on loc2.id = ls2.idlocalisation and loc2.idsuccursale = @idSucc ";
            // The supplier comes from the transaction detail when set, otherwise from the
            // fournisseur_s row matched on the stock's fournisseur number.
            commande.CommandText += "where ll2.idlivraison = l.idlivraisons and ll2.iddetail_transac = ll.iddetail_transac), ifnull(dtl.cout, if (c.mode_reservation = 2, p.coutmoyen, stck.coutachat)), ifnull(dtl.provision_transport, stck.prixtransport), loc.idsuccursale, p.categorieproduit, ifnull(dtl.idfournisseur, fourn.idfournisseur) from mouvementinv as mouv join livraisons as l on l.numero = mouv.notransaction and l.type <> 3 and l.type <> 4 and l.type <> 0 and l.statut <> 0 join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit ";
            if (idCategorie > 0)
                commande.CommandText += "and p.categorieproduit = @idCat ";
            commande.CommandText += "join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) join stock as stck on stck.id = dtl.idstock join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation and loc.type <> @enComm ";
            if (idSucc > 0)
                commande.CommandText += "and loc.idsuccursale = @idSucc ";
            // Uses the same unshipped-by-date test and earlier-shipment exclusion as
            // GetProduitsNonExp.
            commande.CommandText += "join livraison_traite as lt on lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac and (lt.date_expedie is null or date(lt.date_expedie) = '0001-01-01' or date(lt.date_expedie) > @date) left join fournisseur_s as fourn on fourn.numero = stck.fournisseur where date(mouv.datemouvement) <= @date and mouv.notransaction = l.numero and provenance = @provenance and actionposee = @action and ifnull((select count(lt3.idlivraison) from livraison_traite as lt3 where lt3.idlivraison = l.idlivraisons and lt3.idlignetransaction = ll.iddetail_transac and lt3.date_expedie is not null and date(lt3.date_expedie) <> '0001-01-01' and date(lt3.date_expedie) < @date), 0) = 0 group by l.idlivraisons, ll.iddetail_transac union all select mouv.datemouvement, (select sum(ll2.qte_livree) from livraisons_localisation as ll2 ";
            if (idSucc > 0)
                commande.CommandText += $"join localisationstock as ls2 on ls2.id = ll2.idlocalisation_stock join localisation as loc2 on loc2.id = ls2.idlocalisation and loc2.idsuccursale = @idSucc ";
            commande.CommandText += "where ll2.idlivraison = l.idlivraisons and ll2.iddetail_transac = ll.iddetail_transac), ifnull(dtl.cout, if (c.mode_reservation = 2, p.coutmoyen, stck.coutachat)), ifnull(dtl.provision_transport, stck.prixtransport), loc.idsuccursale, p.categorieproduit, ifnull(dtl.idfournisseur, fourn.idfournisseur) from mouvementinv as mouv join livraisons as l on l.numero = mouv.notransaction and l.type <> 3 and l.type <> 4 and l.type <> 0 and l.statut <> 0 join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit ";
            if (idCategorie > 0)
                commande.CommandText += "and p.categorieproduit = @idCat ";
            commande.CommandText += "join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) join stock as stck on stck.id = dtl.idstock join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation and loc.type <> @enComm ";
            if (idSucc > 0)
                commande.CommandText += "and loc.idsuccursale = @idSucc ";
            // The second half keeps only lines with no livraison_traite row. With no ORDER BY,
            // rows come back in whatever order MySQL returns them.
            commande.CommandText += $"left join livraison_traite as lt on lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac left join fournisseur_s as fourn on fourn.numero = stck.fournisseur where date(mouv.datemouvement) <= @date and mouv.notransaction = l.numero and provenance = @provenance and actionposee = @action and lt.idlivraison is null group by l.idlivraisons, ll.iddetail_transac) x;";

            commande.CommandTimeout = 240;
            MySqlConnector.MySqlDataReader reader = commande.ExecuteReader();
            List<frmRapportInventaire.Evaluation.ProduitNonExpedier> lst = new List<frmRapportInventaire.Evaluation.ProduitNonExpedier>();
            while (reader.Read())
            {
                frmRapportInventaire.Evaluation.ProduitNonExpedier livNonExp = new frmRapportInventaire.Evaluation.ProduitNonExpedier();
                livNonExp.DateMouvement = reader.GetDateTime(0);
                // Every column except the date is checked for NULL; a NULL leaves that property
                // unassigned.
                if (!reader.IsDBNull(1))
                    livNonExp.Quantite = reader.GetDecimal(1);
                if (!reader.IsDBNull(2))
                    livNonExp.Cout = reader.GetDecimal(2);
                if (!reader.IsDBNull(3))
                    livNonExp.ProvisionTransport = reader.GetDecimal(3);
                if (!reader.IsDBNull(4))
                    livNonExp.IdSuccursale = reader.GetInt32(4);
                if (!reader.IsDBNull(5))
                    livNonExp.IdCategorie = reader.GetInt32(5);
                if (!reader.IsDBNull(6))
                    livNonExp.IdFournisseur = reader.GetInt32(6);
                lst.Add(livNonExp);
            }
            reader.Dispose();
            commande.Parameters.Clear();
            // Lines with zero quantity in the selected branch are dropped after reading.
            lst.RemoveAll(l => l.Quantite == 0);

            return lst;
        }
        #endregion
    }
}
