/*
 * Builds and prints the inventory-related report picked in the navigation bar when a report menu
 * item is clicked. The report type stored on the selected item drives one large switch. Each case
 * fills the shared ReportHeader from its filter controls, then gets its data in one of three ways:
 * SQL text built on the MySqlCommand of a Connexion, a Dapper query, or lists and grids that an
 * earlier on-screen search already filled. Evaluation reports compute values live from current
 * stock when no date or today's date is chosen, and read saved eval_* snapshots for other dates.
 * The stocktaking reports read PriseInventaire dates, and can insert them. When a case produces a
 * report, its document is built and shown in a frmPrint window, then the cursor is reset.
 */
using DevExpress.XtraPdfViewer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using System.Runtime.InteropServices;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using MySqlConnector;
using RENSATIX.Rapports;
using Dapper;

namespace RENSATIX
{
    public partial class frmRapportInventaire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Runs when a report is requested from the menu: reads the report type from the selected
        /// navigation item, fills a shared header, builds the matching XtraReport from the database
        /// or from lists already on screen, then opens it in a print window.
        /// </summary>
        private void qProduire_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Expanding a submenu also raises this event, so a report is built only for a real
            // click on an item.
            if (e.Expanded) return; // si un sous-menu apparait, ne rien faire

            // Obtenir le rapport selectionné dans la liste des rapports
            DevExpress.XtraNavBar.NavBarItemLink navLink;
            // The selected link of the navigation bar decides which case of the switch runs. A
            // missing link, or a link with no item, stops the method before the cursor changes or
            // any query runs.
            navLink = navBarControl1.SelectedLink;
            if (navLink == null || navLink.Item == null)
            {
                // Every message in this method is chosen the same way: the English text when
                // Langue.IsAnglais() is true, the French text otherwise. Each message is shown in
                // a box titled "Attention".
                string msg;
                if (Langue.IsAnglais()) msg = "You must select a report from the list of reports"; else msg = "Vous devez sélectionner un rapport dans la liste des rapports";
                MessageBox.Show(msg, "Attention");
                return;
            }

            Rapport.Type type;
            // The navigation item's Tag must hold a Rapport.Type; any other value makes this cast
            // throw.
            type = (Rapport.Type)navLink.Item.Tag;
            // AppStarting shows a busy cursor while the data is read and the report is laid out.
            // The last statement of the method sets the cursor back to Default once a report has
            // been shown.
            this.Cursor = Cursors.AppStarting;

            // The company name printed in the header of every report produced here comes from this
            // InfoCompagnie instance.
            InfoCompagnie compagnie;
            compagnie = new InfoCompagnie(null, null, true);
            // Entête du rapport
            RENSATIX.Rapports.ReportHeader header;
            // One header object serves every case. It starts with only the upper-cased report name
            // and the company. Each case then sets just the fields that its own filters fill, such
            // as branch, category, dates, supplier or status.
            header = new RENSATIX.Rapports.ReportHeader();
            header.Title = Rapport.RapportToString(type).ToUpper();
            header.Company = compagnie.Nom;

            // This value is read before the switch, so every case sees the same branch id,
            // including cases that never use it.
            int idSucc;
            // The branch combo must hold an int value. The queries below add a branch join or
            // filter only when idSucc > 0, so a value of 0 or less means all branches.
            idSucc = (int)cmbSuccursale.SelectedValue;

            // Each case assigns report only on its success path. An early return leaves the method
            // entirely, so the printing step at the end is reached only through a break.
            DevExpress.XtraReports.UI.XtraReport report;
            report = null;

            switch (type)
            {
                // The evaluation case has eight variants, tried in order. A chosen category with
                // the summary option comes first, then stock, category or supplier grouping in
                // summary form. The detailed form follows in the same order. The first true
                // condition wins, so a chosen category takes precedence over the grouping radio
                // buttons in both forms. If no condition matches, report stays null.
                case Rapport.Type.evaluationInventaire:
                    {
                        // Every figure in this report is a cost, so the VoirCoutProduits
                        // permission is checked before any query runs. Without the permission, the
                        // cursor is reset and the method stops.
                        if (!Auth.Usager.Permissions.VoirCoutProduits)
                        {
                            string msg;
                            if (Langue.IsAnglais()) msg = "You do not have permission to generate this report"; else msg = "Vous n'avez pas la permission de générer ce rapport";
                            this.Cursor = Cursors.Default;
                            MessageBox.Show(msg, "Attention");
                            return;
                        }

                        // Index 0 of these combos is treated as "no selection". The header gets a
                        // branch name or a category name only when a later entry is chosen.
                        if (cmbSuccursale.SelectedIndex > 0) header.Branch = cmbSuccursale.Text;
                        if (cmbCategorie.SelectedIndex > 0) header.CategorieDe = cmbCategorie.Text;
                        DateTime date;
                        // January 1 of year 1 stands for "no date entered". Every comparison with
                        // new DateTime(1, 1, 1) below tests for that case.
                        date = new DateTime(1, 1, 1);
                        // The date control's Date is read only when its text box holds text. An
                        // empty field keeps the placeholder date, and the live branch is used.
                        if (!string.IsNullOrWhiteSpace(dtpEval.txtDate.Text)) date = dtpEval.Date;
                        // With no date entered, the header shows today because the figures are
                        // computed live.
                        if (date.Date != new DateTime(1, 1, 1).Date) header.FromDate = date; else header.FromDate = DateTime.Now;

                        // Holds the first row of the single-category summary: the value, then the
                        // French and English descriptions.
                        object[] valeurs;
                        valeurs = null;

                        // One Connexion and its MySqlCommand serve every query of this case. Each
                        // branch opens and closes the connection itself, and the using block
                        // disposes the Connexion when the case ends or returns.
                        using (Connexion conn = new Connexion(true))
                        {
                            MySqlCommand req;
                            req = conn.MySqlCommande;
                            // @succ is added for every variant, even when idSucc is 0. The SQL
                            // text refers to it only when idSucc > 0, because the branch fragments
                            // are appended under that same test.
                            req.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                            if (cmbCategorie.SelectedIndex > 0 && radSommaire.Checked)
                            {
                                // The category id is taken from the combo value and sent as a
                                // parameter. The same value is later passed to the
                                // unshipped-products helper and to the report.
                                req.Parameters.Add("@idCat", MySqlDbType.Int32).Value = Convert.ToInt32(cmbCategorie.SelectedValue);
                                // With no date or today's date, the value is computed live from
                                // current stock. Any other date reads a saved snapshot from the
                                // eval_* tables, so past dates only work if a snapshot was stored
                                // for that day.
                                if (date.Date == new DateTime(1, 1, 1).Date || date.Date == DateTime.Now.Date)
                                {
                                    // The columns are code, cost, French description and English
                                    // description. The reader below takes columns 1 to 3 by
                                    // position, so this order must stay.
                                    req.CommandText = "select c.code, ";
                                    // Cost per stock line: when mode_reservation = 2, use the
                                    // product's average cost, or the purchase cost if the average
                                    // is 0; otherwise use the purchase cost. The provision variant
                                    // adds prixtransport. Only positive location quantities count.
                                    // Example: quantity 3, average cost 0, purchase cost 10.00,
                                    // transport 1.50 gives 30.00 without provision and 34.50 with
                                    // it.
                                    if (!chkInclureProvisionEvalInv.Checked) req.CommandText += "ifnull(sum(cast((ifnull((select sum(cast(ls.quantite as decimal(12,4))) from localisationstock as ls " +
                                                                                                (idSucc > 0 ? "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " : "")
                                                                                                +
                                                                                                "where ls.idstock = stck.id and ls.quantite > 0), 0) * if (c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10,2)), cast(p.coutmoyen as decimal(10,2))), cast(stck.CoutAchat as decimal(10,2)))) as decimal(10,2))), 0) Cout, ";
                                    else req.CommandText += "ifnull(sum(cast((ifnull((select sum(cast(ls.quantite as decimal(12,4))) from localisationstock as ls "
                                                            +
                                                            (idSucc > 0 ? "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " : "")
                                                            +
                                                            "where ls.idstock = stck.id and ls.quantite > 0), 0) * if (c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2)), cast(p.coutmoyen as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2))), cast(stck.CoutAchat as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2)))) as decimal(10,2))), 0) Cout, ";
                                    // There is no group by, so the aggregate returns a single row
                                    // for the category. The left joins let the category's products
                                    // and stock lines feed the sum, and ifnull gives 0 when none
                                    // of them has any quantity.
                                    req.CommandText += "c.descriptionfr, c.descriptionan from categories as c left join produit as p on p.categorieproduit = c.idcategories left join stock as stck on stck.idproduit = p.id where c.idcategories = @idCat;";
                                }
                                else
                                {
                                    // Only the date part is sent, as a MySQL date, so the match is
                                    // on the day the snapshot was saved.
                                    req.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                                    // The snapshot query keeps the same four-column shape as the
                                    // live query, so the same reader code works for both. The
                                    // provision box picks valeur_avec_provision instead of valeur.
                                    // With no branch chosen, the sum adds the rows of every branch
                                    // for that category and day.
                                    req.CommandText = "select code, ifnull(sum(" + (chkInclureProvisionEvalInv.Checked ? "valeur_avec_provision" : "valeur") + "), 0), ifnull(descriptionfr, ''), ifnull(descriptionan, '') from eval_cat_sommaire where date = @date and idcategorie = @idCat " +
                                                        (idSucc > 0 ? "and idsuccursale = @succ;" : "");
                                }
                                // The connection is opened by hand because this command comes from
                                // Connexion and is run directly. It stays open through the
                                // unshipped-products call below.
                                req.Connection.Open();
                                MySqlDataReader reader;
                                reader = req.ExecuteReader();

                                // Only the first row is read. If no row comes back, valeurs stays
                                // null and the "no evaluation" message below is shown.
                                if (reader.Read())
                                    valeurs = new object[] { reader.GetDecimal(1), reader.GetString(2), reader.GetString(3) };
                                // The reader is disposed before the command is reused, because a
                                // connection can serve only one open reader at a time.
                                reader.Dispose();
                                // Parameters are cleared while the connection stays open, because
                                // the helper below reuses this same command and connection.
                                req.Parameters.Clear();

                                // The no-date value is replaced by now so the unshipped-products
                                // query gets a real date.
                                if (date.Date == new DateTime(1, 1, 1).Date) date = DateTime.Now;
                                List<Evaluation.ProduitNonExpedier> prodNonExp;
                                // The unshipped list uses the same date, branch and category as
                                // the value query. It is passed to the summary report so the
                                // report can show it alongside the stock value.
                                prodNonExp = MethodesRapport.GetProduitsNonExpPourEval(req, date, idSucc, Convert.ToInt32(cmbCategorie.SelectedValue));

                                // Closing here, before the empty check, means the early return
                                // below leaves no connection open.
                                req.Connection.Close();
                                req.Parameters.Clear();

                                // No row, whether from the live query or from a date with no
                                // snapshot, ends the report with this message instead of printing
                                // an empty summary.
                                if (valeurs == null)
                                {
                                    string msg;
                                    if (Langue.IsAnglais()) msg = "There is no inventory evaluation saved for this date"; else msg = "Il n'y a aucune évaluation d'inventaire enregistrée pour cette date";
                                    MessageBox.Show(msg, "Attention");
                                    return;
                                }

                                decimal totalValeur;
                                totalValeur = default(decimal);

                                // Convert.ToDecimal throws InvalidCastException on DBNull, so a
                                // null sum leaves the total at 0 instead of stopping the report.
                                try
                                {
                                    totalValeur = Convert.ToDecimal(valeurs[0]);
                                }
                                catch (InvalidCastException)
                                {
                                }
                                // The summary report receives the header, the stock value, the
                                // unshipped list, the category id, the branch id and the provision
                                // flag.
                                report = new RENSATIX.Rapports.Inventaire.XtraEvaluationInvSommaire(header, Convert.ToDecimal(valeurs[0]), prodNonExp, Convert.ToInt32(cmbCategorie.SelectedValue), idSucc, chkInclureProvisionEvalInv.Checked);
                            }
                            else if (radEvaluationParStock.Checked && radSommaire.Checked)
                            {
                                // This variant sums over every stock line, not over one category,
                                // so it returns a single total rather than rows.
                                if (date.Date == new DateTime(1, 1, 1).Date || date.Date == DateTime.Now.Date)
                                {
                                    // Inside each term, coalesce turns a stock line with no
                                    // positive location quantity into 0 before the multiplication,
                                    // so such a line adds nothing. Example: a line with location
                                    // quantities 4 and -1 counts only the 4.
                                    if (!chkInclureProvisionEvalInv.Checked) req.CommandText = "select sum(cast((coalesce((select sum(cast(ls.quantite as decimal(12,4))) from localisationstock as ls " +
                                                                                                                  (
                                                                                                                      idSucc > 0 ? "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " : "")
                                                                                                                            +
                                                                                                                            "where ls.idstock = stck.id and ls.quantite > 0), 0) * if (c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10,2)), cast(p.coutmoyen as decimal(10,2))), cast(stck.CoutAchat as decimal(10,2)))) as decimal(10,2))) Cout ";
                                    else req.CommandText = "select sum(cast((coalesce((select sum(cast(ls.quantite as decimal(12,4))) from localisationstock as ls " + (
                                     idSucc > 0 ? "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " : "")
                                                                                                                               +
                                                                                                                               "where ls.idstock = stck.id and ls.quantite > 0), 0) * if (c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2)), cast(p.coutmoyen as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2))), cast(stck.CoutAchat as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2)))) as decimal(10,2))) Cout ";
                                    // Categories with mode_reservation 3 are excluded unless
                                    // aucune_incidence = 5. The same rule appears in every live
                                    // query of this screen.
                                    req.CommandText += "from stock as stck join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5);";
                                }
                                else
                                {
                                    req.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                                    // Saved stock summaries are summed across all branches when no
                                    // branch is chosen, because the branch condition is appended
                                    // only when idSucc > 0.
                                    if (!chkInclureProvisionEvalInv.Checked) req.CommandText = "select sum(valeur) from eval_stock_sommaire where date = @date ";
                                    else req.CommandText = "select sum(valeur_avec_provision) from eval_stock_sommaire where date = @date ";
                                    req.CommandText += (idSucc > 0 ? "and idsuccursale = @succ;" : "");
                                }
                                // ExecuteScalar returns the first column of the first row, which
                                // here is the only value the query produces.
                                req.Connection.Open();
                                object valeur;
                                // A sum over no rows comes back as DBNull, not null, so the check
                                // below tests for both.
                                valeur = req.ExecuteScalar();
                                // Clearing before the helper call leaves the command without the
                                // @succ and @date parameters of the total query.
                                req.Parameters.Clear();

                                if (date.Date == new DateTime(1, 1, 1).Date) date = DateTime.Now;
                                List<Evaluation.ProduitNonExpedier> prodNonExp;
                                // Category 0 is passed both to the helper and, below, to the
                                // report, because this variant has no category filter.
                                prodNonExp = MethodesRapport.GetProduitsNonExpPourEval(req, date, idSucc, 0);

                                req.Connection.Close();
                                req.Parameters.Clear();

                                // This check returns when ExecuteScalar gives null or DBNull.
                                if (valeur == null || valeur == DBNull.Value)
                                {
                                    string msg;
                                    if (Langue.IsAnglais()) msg = "There is no inventory evaluation saved for this date"; else msg = "Il n'y a aucune évaluation d'inventaire enregistrée pour cette date";
                                    MessageBox.Show(msg, "Attention");
                                    return;
                                }

                                decimal totalValeur;
                                // At this point valeur is neither null nor DBNull, so the
                                // conversion to decimal gets a real number from the database.
                                totalValeur = Convert.ToDecimal(valeur);
                                report = new RENSATIX.Rapports.Inventaire.XtraEvaluationInvSommaire(header, totalValeur, prodNonExp, 0, idSucc, chkInclureProvisionEvalInv.Checked);
                            }
                            else if (radEvaluationParCategorie.Checked && radSommaire.Checked)
                            {
                                if (date.Date == new DateTime(1, 1, 1).Date || date.Date == DateTime.Now.Date)
                                {
                                    // The columns are category id, code, cost, French description
                                    // and English description. They are read by position into
                                    // EvalParCategorie below.
                                    req.CommandText = "select c.idcategories, c.code, ";
                                    if (!chkInclureProvisionEvalInv.Checked) req.CommandText += "coalesce(sum(cast((coalesce((select sum(cast(ls.quantite as decimal(12,4))) from localisationstock as ls "
                                                                                                      +
                                                                                                      (
                                     idSucc > 0 ? "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " : "")
                                                                                                      +
                                                                                                      "where ls.idstock = stck.id and ls.quantite > 0), 0) * if(c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10,2)), cast(p.coutmoyen as decimal(10,2))), cast(stck.CoutAchat as decimal(10,2)))) as decimal(10,2))), 0) Cout, ";
                                    else req.CommandText += "coalesce(sum(cast((coalesce((select sum(cast(ls.quantite as decimal(12,4))) from localisationstock as ls " +
                                                                                                                               (idSucc >
                                        0 ? "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " : "")
                                                                                                                               +
                                                                                                                               "where ls.idstock = stck.id and ls.quantite > 0), 0) * if(c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2)), cast(p.coutmoyen as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2))), cast(stck.CoutAchat as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2)))) as decimal(10,2))), 0) Cout, ";
                                    // A left join from categories keeps categories with no
                                    // products or stock; they show a cost of 0 through coalesce.
                                    req.CommandText += "c.descriptionfr, c.descriptionan from categories as c left join produit as p on p.categorieproduit = c.idcategories left join stock as stck on stck.idproduit = p.id where (c.mode_reservation <> 3 or c.aucune_incidence = 5) group by c.idcategories "
                                                          +
                                                          (Langue.IsAnglais() ? "order by c.descriptionan;" : "order by c.descriptionfr;");
                                }
                                else
                                {
                                    // The snapshot rows are grouped by idcategorie, so the rows of
                                    // several branches for one category add up when no branch is
                                    // chosen. The ifnull wrappers replace NULL text with an empty
                                    // string before it reaches GetString.
                                    req.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                                    if (!chkInclureProvisionEvalInv.Checked) req.CommandText = "select idcategorie, ifnull(code, ''), ifnull(sum(valeur), 0), ifnull(descriptionfr, ''), ifnull(descriptionan, '') from eval_cat_sommaire where date = @date ";
                                    else req.CommandText = "select idcategorie, ifnull(code, ''), ifnull(sum(valeur_avec_provision), 0), ifnull(descriptionfr, ''), ifnull(descriptionan, '') from eval_cat_sommaire where date = @date ";
                                    req.CommandText += (idSucc > 0 ? "and idsuccursale = @succ " : "");
                                    // The order follows the interface language, like the live
                                    // query, so the list comes back already sorted before any
                                    // merge.
                                    req.CommandText += "group by idcategorie " + (Langue.IsAnglais() ? "order by descriptionan;" : "order by descriptionfr;");
                                }

                                req.Connection.Open();
                                MySqlDataReader reader;
                                reader = req.ExecuteReader();

                                List<EvalParCategorie> lstEval;
                                lstEval = new List<EvalParCategorie>();
                                // Each row becomes one EvalParCategorie holding its stock value.
                                // Its unshipped value is filled in after the merge below.
                                while (reader.Read())
                                {
                                    EvalParCategorie eval;
                                    eval = new EvalParCategorie();
                                    eval.IdCategorie = reader.GetInt32(0);
                                    eval.Code = reader.GetString(1);
                                    eval.Valeur = reader.GetDecimal(2);
                                    eval.DescriptionFr = reader.GetString(3);
                                    eval.DescriptionAn = reader.GetString(4);
                                    lstEval.Add(eval);
                                }
                                reader.Dispose();
                                // The parameters are cleared while the connection stays open, so
                                // the helper below can run on the same command without the earlier
                                // date and branch values.
                                req.Parameters.Clear();

                                if (date.Date == new DateTime(1, 1, 1).Date) date = DateTime.Now;
                                List<Evaluation.ProduitNonExpedier> prodNonExp;
                                // The unshipped list covers every category (id 0) for the same
                                // date and branch. Its rows are later matched to categories by
                                // IdCategorie.
                                prodNonExp = MethodesRapport.GetProduitsNonExpPourEval(req, date, idSucc, 0);

                                // Adds categories that have unshipped products but no stock value,
                                // so their unshipped value still appears. Categories missing from
                                // the cached category list are dropped.
                                foreach (var pair in prodNonExp.GroupBy(p => p.IdCategorie))
                                {
                                    // A category that is already in the list keeps its row. Only
                                    // missing categories are added, and no Valeur is set on them.
                                    if (!lstEval.Exists(p => p.IdCategorie == pair.Key))
                                    {
                                        Categories cat;
                                        // The code and descriptions for an added category come
                                        // from the cached category list in the Singleton, because
                                        // that category has no row in the query result.
                                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == pair.Key);

                                        if (cat != null)
                                        {
                                            EvalParCategorie eval;
                                            eval = new EvalParCategorie();
                                            eval.IdCategorie = pair.Key;
                                            eval.Code = cat.Code;
                                            eval.DescriptionFr = cat.DescriptionFr;
                                            eval.DescriptionAn = cat.DescriptionAn;
                                            lstEval.Add(eval);
                                        }
                                    }
                                }
                                // Sorted again because the added categories were appended at the
                                // end.
                                lstEval = lstEval.OrderBy(l => Langue.IsAnglais() ? l.DescriptionAn : l.DescriptionFr).ToList();
                                // Each category, whether read from the query or added, gets the
                                // sum of its unshipped products. Example: two unshipped lines of
                                // 12.00 and 8.00 in a category give 20.00.
                                foreach (EvalParCategorie eval in lstEval)
                                {
                                    // The unshipped value per category uses the provision total
                                    // when the provision box is checked, matching the stock value
                                    // column.
                                    eval.ValeurProduitsNonExp = chkInclureProvisionEvalInv.Checked ? prodNonExp.FindAll(p => p.IdCategorie == eval.IdCategorie).Sum(pp => pp.GetTotalAvecProvision) : prodNonExp.FindAll(p => p.IdCategorie == eval.IdCategorie).Sum(pp => pp.GetTotal);
                                }

                                // The connection is closed only after the helper has run, because
                                // the helper uses this same command.
                                req.Connection.Close();
                                req.Parameters.Clear();

                                // The empty check runs after the merge, so a date with only
                                // unshipped products still produces a report.
                                if (!(lstEval.Count > 0))
                                {
                                    string msg;
                                    if (Langue.IsAnglais()) msg = "There is no inventory evaluation saved for this date"; else msg = "Il n'y a aucune évaluation d'inventaire enregistrée pour cette date";
                                    MessageBox.Show(msg, "Attention");
                                    return;
                                }

                                // The last argument is false here and true in the supplier
                                // variant. Apart from the list itself, that flag is the only
                                // difference between the two calls.
                                report = new RENSATIX.Rapports.Inventaire.XtraEvaluationInvSommaireParCategorie(header, lstEval, idSucc, chkInclureProvisionEvalInv.Checked, false);
                            }
                            else if (rdnEvaluationParFournisseur.Checked && radSommaire.Checked)
                            {
                                // The supplier variant follows the same live-or-snapshot choice as
                                // the other summaries. It groups stock lines by their stock
                                // supplier number.
                                if (date.Date == new DateTime(1, 1, 1).Date || date.Date == DateTime.Now.Date)
                                {
                                    // Stock with no matching supplier gets id 0 and the name "-".
                                    // An empty supplier name is also shown as "-".
                                    req.CommandText = "select ifnull(fourn.idfournisseur,0), if (fourn.nom = '', '-', ifnull(fourn.nom,'-')), ";
                                    if (!chkInclureProvisionEvalInv.Checked) req.CommandText += "coalesce(sum(cast((coalesce((select sum(cast(ls.quantite as decimal(12,4))) from localisationstock as ls "
                                                                                                      +
                                                                                                      (
                                     idSucc > 0 ? "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " : "") + "where ls.idstock = stck.id and ls.quantite > 0), 0) * if(c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10,2)), cast(p.coutmoyen as decimal(10,2))), cast(stck.CoutAchat as decimal(10,2)))) as decimal(10,2))), 0) Cout ";
                                    else req.CommandText += "coalesce(sum(cast((coalesce((select sum(cast(ls.quantite as decimal(12,4))) from localisationstock as ls "
                                                            +
                                                            (idSucc >
                                                                0 ? "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " : "")
                                                            +
                                                            "where ls.idstock = stck.id and ls.quantite > 0), 0) * if(c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2)), cast(p.coutmoyen as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2))), cast(stck.CoutAchat as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2)))) as decimal(10,2))), 0) Cout ";
                                    // Suppliers whose total cost is 0 are left out by the having
                                    // clause.
                                    req.CommandText += "from stock as stck join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) left join fournisseur_s as fourn on fourn.numero = stck.fournisseur group by stck.fournisseur having Cout <> 0 order by Nom;";
                                }
                                else
                                {
                                    req.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                                    // The saved supplier rows are grouped by idfournisseur, so the
                                    // rows of different branches add up. As in the live query, a
                                    // missing name falls back to "-".
                                    if (!chkInclureProvisionEvalInv.Checked) req.CommandText = "select idfournisseur, ifnull(nom_fournisseur, '-') Nom, sum(valeur) from eval_fournisseur_sommaire where date = @date ";
                                    else req.CommandText = "select idfournisseur, ifnull(nom_fournisseur, '-') Nom, sum(valeur_avec_provision) from eval_fournisseur_sommaire where date = @date ";
                                    req.CommandText += (idSucc > 0 ? "and idsuccursale = @succ " : "") + "group by idfournisseur order by Nom;";
                                }
                                req.Connection.Open();
                                MySqlDataReader reader;
                                reader = req.ExecuteReader();

                                List<EvalParCategorie> lstEval;
                                lstEval = new List<EvalParCategorie>();
                                // Column 0 is the supplier id, column 1 the name and column 2 the
                                // value. IdCategorie is not set on these rows.
                                while (reader.Read())
                                {
                                    EvalParCategorie eval;
                                    eval = new EvalParCategorie();
                                    eval.IdFournisseur = reader.GetInt32(0);
                                    eval.DescriptionFr = reader.GetString(1);
                                    // The supplier name goes into both language fields so the
                                    // language-based sort below works for suppliers.
                                    eval.DescriptionAn = reader.GetString(1);
                                    eval.Valeur = reader.GetDecimal(2);
                                    lstEval.Add(eval);
                                }
                                reader.Dispose();
                                req.Parameters.Clear();

                                if (date.Date == new DateTime(1, 1, 1).Date) date = DateTime.Now;
                                List<Comptabilite.Fournisseur> lstFournisseur;
                                // The supplier list is read through the same command, after the
                                // parameters are cleared. It supplies names for suppliers that
                                // appear only among unshipped products.
                                lstFournisseur = Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetLstFournisseur(req, false);
                                List<Evaluation.ProduitNonExpedier> prodNonExp;
                                prodNonExp = MethodesRapport.GetProduitsNonExpPourEval(req, date, idSucc, 0);

                                // Same merge as for categories, keyed on supplier id. Suppliers
                                // missing from lstFournisseur are dropped.
                                foreach (var pair in prodNonExp.GroupBy(p => p.IdFournisseur))
                                {
                                    if (!lstEval.Exists(p => p.IdFournisseur == pair.Key))
                                    {
                                        Comptabilite.Fournisseur fourn;
                                        fourn = lstFournisseur.Find(f => f.IdFournisseur == pair.Key);

                                        if (fourn != null)
                                        {
                                            EvalParCategorie eval;
                                            eval = new EvalParCategorie();
                                            eval.IdFournisseur = pair.Key;
                                            eval.DescriptionFr = fourn.Nom;
                                            eval.DescriptionAn = fourn.Nom;
                                            lstEval.Add(eval);
                                        }
                                    }
                                }


                                // The list is sorted again because any added suppliers were
                                // appended at the end. Both description fields hold the name, so
                                // either language gives the same order.
                                lstEval = lstEval.OrderBy(l => Langue.IsAnglais() ? l.DescriptionAn : l.DescriptionFr).ToList();
                                foreach (EvalParCategorie eval in lstEval)
                                {
                                    // The values are matched on IdFournisseur. A stock row with
                                    // supplier id 0, from the "-" fallback, collects every
                                    // unshipped product whose supplier id is also 0.
                                    eval.ValeurProduitsNonExp = chkInclureProvisionEvalInv.Checked ? prodNonExp.FindAll(p => p.IdFournisseur == eval.IdFournisseur).Sum(pp => pp.GetTotalAvecProvision) : prodNonExp.FindAll(p => p.IdFournisseur == eval.IdFournisseur).Sum(pp => pp.GetTotal);
                                }

                                // The connection is closed before the empty check, so the return
                                // below leaves nothing open.
                                req.Connection.Close();
                                req.Parameters.Clear();

                                if (!(lstEval.Count > 0))
                                {
                                    string msg;
                                    if (Langue.IsAnglais()) msg = "There is no inventory evaluation saved for this date"; else msg = "Il n'y a aucune évaluation d'inventaire enregistrée pour cette date";
                                    MessageBox.Show(msg, "Attention");
                                    return;
                                }

                                // The same report class as for categories is used, with true as
                                // the last argument so it presents supplier rows.
                                report = new RENSATIX.Rapports.Inventaire.XtraEvaluationInvSommaireParCategorie(header, lstEval, idSucc, chkInclureProvisionEvalInv.Checked, true);
                            }
                            else if (cmbCategorie.SelectedIndex > 0 && radDetaille.Checked)
                            {
                                // The detailed single-category variant looks up the category
                                // object because its reservation mode decides the sort order. The
                                // id parameter is taken from that object.
                                Categories cat;
                                cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Convert.ToInt32(cmbCategorie.SelectedValue));
                                req.Parameters.Add("@idCat", MySqlDbType.Int32).Value = cat.IdCategorie;

                                if (date.Date == new DateTime(1, 1, 1).Date || date.Date == DateTime.Now.Date)
                                {
                                    // The stock number is shown when it is greater than 1;
                                    // otherwise the product number is shown.
                                    req.CommandText = "select if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, ";
                                    // The columns are number, product descriptions, unit cost,
                                    // retail price, quantity, category descriptions and unit code.
                                    // They are read by position into Evaluation below. Example:
                                    // with mode_reservation 2 and an average cost of 4.20, the
                                    // cost is 4.20; with an average of 0 it falls back to
                                    // coutachat.
                                    if (!chkInclureProvisionEvalInv.Checked) req.CommandText += "if (c.mode_reservation = 2, if (p.coutmoyen = 0, stck.coutachat, p.coutmoyen), stck.coutachat), ";
                                    else req.CommandText += "if (c.mode_reservation = 2, if (p.coutmoyen = 0, stck.coutachat + stck.prixtransport, p.coutmoyen + stck.prixtransport), stck.coutachat + stck.prixtransport), ";
                                    req.CommandText += "stck.PrixDetail, ifnull((select sum(ls.quantite) " +
                                                        "from localisationstock as ls ";
                                    if (idSucc > 0) req.CommandText += "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ ";
                                    // The category filter sits on the inner join to categories, so
                                    // stock of any other category is dropped. The unit join is a
                                    // left join, so products with no unit still appear, with an
                                    // empty code.
                                    req.CommandText += "where ls.idstock = stck.id and ls.quantite > 0), 0), c.descriptionfr, c.descriptionan, " +
                                                        "ifnull(um.codefr, '') from stock as stck join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) and c.idcategories = @idCat left join unite_vente as um on um.id = p.unitemesureproduit where " +
                                                        "ifnull((select sum(ls.quantite) " +
                                                        "from localisationstock as ls ";
                                    if (idSucc > 0) req.CommandText += "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ ";
                                    // Lines are listed only when their summed positive quantity,
                                    // within the branch if one is chosen, is above 0.
                                    req.CommandText += "where ls.idstock = stck.id and ls.quantite > 0), 0) > 0 ";

                                    // Categories that generate stock are ordered by stock number;
                                    // the others by product number.
                                    if (cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                                        req.CommandText += "order by stck.numero;";
                                    else req.CommandText += "order by p.numero;";
                                }
                                else
                                {
                                    req.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                                    // The snapshot query returns an empty string where the live
                                    // query returns the unit code, so saved rows print without a
                                    // unit. Both queries use the same stock-or-product number
                                    // rule.
                                    if (!chkInclureProvisionEvalInv.Checked) req.CommandText = "select if (stock > 1, stock, produit), prod_descripfr, prod_descripan, cout, prix, quantite, cat_descripfr, cat_descripan, '' from eval_detaille where date = @date and idcategorie = @idcat ";
                                    else req.CommandText = "select if (stock > 1, stock, produit), prod_descripfr, prod_descripan, cout + provision_transport, prix, quantite, cat_descripfr, cat_descripan, '' from eval_detaille where date = @date and idcategorie = @idcat ";
                                    req.CommandText += idSucc > 0 ? "and idsuccursale = @succ " : "";
                                    // The same reservation mode decides the snapshot order, using
                                    // the saved stock and product number columns.
                                    if (cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                                        req.CommandText += "order by stock;";
                                    else req.CommandText += "order by produit;";
                                }

                                // Each variant opens the connection just before its reader and
                                // closes it after reading, so no connection stays open between
                                // variants.
                                req.Connection.Open();
                                MySqlDataReader reader;
                                reader = req.ExecuteReader();

                                List<Evaluation> evaluations;
                                evaluations = new List<Evaluation>();
                                // Each row maps by position onto the nine-argument Evaluation
                                // constructor. Column 8 is the unit code in the live query and an
                                // empty string in the snapshot query.
                                while (reader.Read())
                                    evaluations.Add(new Evaluation(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetString(6), reader.GetString(7), reader.GetString(8)));

                                // The reader is not disposed on its own here; closing the
                                // connection ends it before the parameters are cleared.
                                req.Connection.Close();
                                req.Parameters.Clear();

                                if (!(evaluations.Count > 0))
                                {
                                    string msg;
                                    if (Langue.IsAnglais()) msg = "There is no inventory evaluation saved for this date"; else msg = "Il n'y a aucune évaluation d'inventaire enregistrée pour cette date";
                                    this.Cursor = Cursors.Default;
                                    MessageBox.Show(msg, "Attention");
                                    return;
                                }

                                // The report covers a single category, so category and supplier
                                // grouping are turned off.
                                report = new RENSATIX.Rapports.Inventaire.XtraEvaluationInvDetaille(header, evaluations);
                                ((RENSATIX.Rapports.Inventaire.XtraEvaluationInvDetaille)report).DisableGroupByCategory();
                                ((RENSATIX.Rapports.Inventaire.XtraEvaluationInvDetaille)report).DisableGroupBySupplier();
                            }
                            else if (radEvaluationParStock.Checked && radDetaille.Checked)
                            {
                                if (date.Date == new DateTime(1, 1, 1).Date || date.Date == DateTime.Now.Date)
                                {
                                    // This variant covers every category. Its live query orders by
                                    // French category description, then stock and product number.
                                    // The snapshot query adds no order by.
                                    req.CommandText = "select if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, ";
                                    if (!chkInclureProvisionEvalInv.Checked) req.CommandText += "if (c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10,2)), cast(p.coutmoyen as decimal(10,2))), cast(stck.coutachat as decimal(10,2))), ";
                                    else req.CommandText += "if (c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2)), cast(p.coutmoyen as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2))), cast(stck.coutachat as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2))), ";
                                    // The quantity shown sums only positive location quantities,
                                    // within the chosen branch when there is one. The where clause
                                    // below applies the same sum as the listing condition.
                                    req.CommandText += "stck.PrixDetail, ifnull((select sum(cast(ls.quantite as decimal(10,2))) from localisationstock as ls ";
                                    if (idSucc > 0) req.CommandText += "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ ";
                                    req.CommandText += "where ls.idstock = stck.id and ls.quantite > 0), 0), c.descriptionfr, c.descriptionan, " +
                                                        "ifnull(um.codefr, '') from stock as stck join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) left join unite_vente as um on um.id = p.unitemesureproduit where " +
                                                        "coalesce((select sum(ls.quantite) " +
                                                        "from localisationstock as ls ";
                                    if (idSucc > 0) req.CommandText += "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ ";
                                    // Ordered by category, then stock number, then product number.
                                    req.CommandText += "where ls.idstock = stck.id and ls.quantite > 0), 0) > 0 " +
                                                        "order by c.descriptionfr, stck.numero, p.numero;";
                                }
                                else
                                {
                                    req.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                                    // The detailed stock snapshot reads every saved line of the
                                    // day, with an optional branch condition, using the same
                                    // column shape as the live query.
                                    if (!chkInclureProvisionEvalInv.Checked) req.CommandText = "select if (stock > 1, stock, produit), prod_descripfr, prod_descripan, cout, prix, quantite, cat_descripfr, cat_descripan, '' from eval_detaille where date = @date ";
                                    else req.CommandText = "select if (stock > 1, stock, produit), prod_descripfr, prod_descripan, cout + provision_transport, prix, quantite, cat_descripfr, cat_descripan, '' from eval_detaille where date = @date ";
                                    req.CommandText += idSucc > 0 ? "and idsuccursale = @succ;" : "";
                                }

                                req.Connection.Open();
                                MySqlDataReader reader;
                                reader = req.ExecuteReader();

                                List<Evaluation> evaluations;
                                evaluations = new List<Evaluation>();
                                while (reader.Read())
                                    evaluations.Add(new Evaluation(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetString(6), reader.GetString(7), reader.GetString(8)));

                                req.Connection.Close();
                                req.Parameters.Clear();

                                if (!(evaluations.Count > 0))
                                {
                                    string msg;
                                    if (Langue.IsAnglais()) msg = "There is no inventory evaluation saved for this date"; else msg = "Il n'y a aucune évaluation d'inventaire enregistrée pour cette date";
                                    this.Cursor = Cursors.Default;
                                    MessageBox.Show(msg, "Attention");
                                    return;
                                }

                                // Both groupings are turned off, so this version prints a flat
                                // list of stock lines.
                                report = new RENSATIX.Rapports.Inventaire.XtraEvaluationInvDetaille(header, evaluations);
                                ((RENSATIX.Rapports.Inventaire.XtraEvaluationInvDetaille)report).DisableGroupByCategory();
                                ((RENSATIX.Rapports.Inventaire.XtraEvaluationInvDetaille)report).DisableGroupBySupplier();
                            }
                            else if (radEvaluationParCategorie.Checked && radDetaille.Checked)
                            {
                                if (date.Date == new DateTime(1, 1, 1).Date || date.Date == DateTime.Now.Date)
                                {
                                    // The category variant adds c.idcategories as column 8, so
                                    // every Evaluation knows its category and the report can group
                                    // on it.
                                    req.CommandText = "select if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, ";
                                    if (!chkInclureProvisionEvalInv.Checked) req.CommandText += "if (c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10,2)), cast(p.coutmoyen as decimal(10,2))), cast(stck.coutachat as decimal(10,2))), ";
                                    else req.CommandText += "if (c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2)), cast(p.coutmoyen as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2))), cast(stck.coutachat as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2))), ";
                                    req.CommandText += "stck.PrixDetail, ifnull((select sum(cast(ls.quantite as decimal(10,2))) from localisationstock as ls ";
                                    if (idSucc > 0) req.CommandText += "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ ";
                                    req.CommandText += "where ls.idstock = stck.id and ls.quantite > 0), 0), " +
                                                       "c.descriptionfr, c.descriptionan, c.idcategories, ifnull(um.codefr, '') from stock as stck join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) left join unite_vente as um on um.id = p.unitemesureproduit where " +
                                                       "ifnull((select sum(ls.quantite) " +
                                                       "from localisationstock as ls ";
                                    if (idSucc > 0) req.CommandText += "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ ";
                                    req.CommandText += "where ls.idstock = stck.id and ls.quantite > 0), 0) > 0 " +
                                                        (Langue.IsAnglais() ? "order by c.descriptionan, stck.numero, p.numero;" : "order by c.descriptionfr, stck.numero, p.numero;");
                                }
                                else
                                {
                                    req.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                                    // The snapshot query returns idcategorie in the same position,
                                    // so the same ten-argument constructor reads both queries.
                                    if (!chkInclureProvisionEvalInv.Checked) req.CommandText = "select if (stock > 1, stock, produit), prod_descripfr, prod_descripan, cout, prix, quantite, cat_descripfr, cat_descripan, idcategorie, '' from  eval_detaille where date = @date ";
                                    else req.CommandText = "select if (stock > 1, stock, produit), prod_descripfr, prod_descripan, cout + provision_transport, prix, quantite, cat_descripfr, cat_descripan, idcategorie, '' from  eval_detaille where date = @date ";
                                    req.CommandText += idSucc > 0 ? "and idsuccursale = @succ " : "";
                                    // The snapshot order uses the saved category descriptions in
                                    // the interface language, matching the live order.
                                    req.CommandText += Langue.IsAnglais() ? "order by cat_descripan, stock, produit;" : "order by cat_descripfr, stock, produit;";
                                }

                                req.Connection.Open();
                                MySqlDataReader reader;
                                reader = req.ExecuteReader();

                                List<Evaluation> evaluations;
                                evaluations = new List<Evaluation>();
                                // The category id is read as column 8; this constructor overload
                                // takes it so the report can group by category.
                                while (reader.Read())
                                    evaluations.Add(new Evaluation(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetString(6), reader.GetString(7), reader.GetInt32(8), reader.GetString(9)));

                                req.Connection.Close();
                                req.Parameters.Clear();

                                if (!(evaluations.Count > 0))
                                {
                                    string msg;
                                    if (Langue.IsAnglais()) msg = "There is no inventory evaluation saved for this date"; else msg = "Il n'y a aucune évaluation d'inventaire enregistrée pour cette date";
                                    this.Cursor = Cursors.Default;
                                    MessageBox.Show(msg, "Attention");
                                    return;
                                }

                                // Only supplier grouping is turned off, so category groups remain.
                                report = new RENSATIX.Rapports.Inventaire.XtraEvaluationInvDetaille(header, evaluations);
                                ((RENSATIX.Rapports.Inventaire.XtraEvaluationInvDetaille)report).DisableGroupBySupplier();
                            }
                            else if (rdnEvaluationParFournisseur.Checked && radDetaille.Checked)
                            {
                                if (date.Date == new DateTime(1, 1, 1).Date || date.Date == DateTime.Now.Date)
                                {
                                    // The supplier variant reads supplier id and name instead of
                                    // the category columns.
                                    req.CommandText = "select if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, ";
                                    if (!chkInclureProvisionEvalInv.Checked) req.CommandText += "if (c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10,2)), cast(p.coutmoyen as decimal(10,2))), cast(stck.coutachat as decimal(10,2))), ";
                                    else req.CommandText += "if (c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2)), cast(p.coutmoyen as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2))), cast(stck.coutachat as decimal(10,2)) + cast(stck.prixtransport as decimal(10,2))), ";
                                    req.CommandText += "stck.PrixDetail, ifnull((select sum(cast(ls.quantite as decimal(10,2))) from localisationstock as ls ";
                                    if (idSucc > 0) req.CommandText += "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ ";
                                    // In the live query, column 6 holds the unit code, and
                                    // suppliers are joined by matching stck.fournisseur to
                                    // fournisseur_s.numero. Stock with no supplier match gets id 0
                                    // and the name "-".
                                    req.CommandText += "where ls.idstock = stck.id and ls.quantite > 0), 0), ifnull(um.codefr, ''), ifnull(f.idfournisseur,0), ifnull(f.nom, '-') from stock as stck join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) left join unite_vente as um on um.id = p.unitemesureproduit left join fournisseur_s as f on f.numero = stck.fournisseur where " +
                                                        "ifnull((select sum(ls.quantite) " +
                                                        "from localisationstock as ls ";
                                    if (idSucc > 0) req.CommandText += "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ ";
                                    req.CommandText += "where ls.idstock = stck.id and ls.quantite > 0), 0) > 0 " +
                                                    "order by f.nom, stck.numero, p.numero;";
                                }
                                else
                                {
                                    req.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                                    // The snapshot query joins suppliers on idfournisseur instead,
                                    // because eval_detaille stores the supplier id. Column 6 is an
                                    // empty string in this query.
                                    if (!chkInclureProvisionEvalInv.Checked) req.CommandText = "select if (ev.stock > 1, ev.stock, ev.produit), ev.prod_descripfr, ev.prod_descripan, ev.cout, ev.prix, ev.quantite, '', ev.idfournisseur, ifnull(f.nom,'-') from  eval_detaille as ev left join fournisseur_s as f on f.idfournisseur = ev.idfournisseur where date = @date ";
                                    else req.CommandText = "select if (ev.stock > 1, ev.stock, ev.produit), ev.prod_descripfr, ev.prod_descripan, ev.cout + ev.provision_transport, ev.prix, ev.quantite, '', ev.idfournisseur, ifnull(f.nom,'-') from  eval_detaille as ev left join fournisseur_s as f on f.idfournisseur = ev.idfournisseur where date = @date ";
                                    req.CommandText += idSucc > 0 ? "and idsuccursale = @succ " : "";
                                    // Ordering by supplier name first keeps each supplier's lines
                                    // together for the grouped report.
                                    req.CommandText += "order by f.nom, ev.stock, ev.produit;";
                                }

                                req.Connection.Open();
                                MySqlDataReader reader;
                                reader = req.ExecuteReader();

                                List<Evaluation> evaluations;
                                evaluations = new List<Evaluation>();
                                // The supplier id is column 7 and the name column 8; column 6 is
                                // an empty placeholder for the category description.
                                while (reader.Read())
                                    evaluations.Add(new Evaluation(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetString(6), reader.GetInt32(7), reader.GetString(8)));

                                req.Connection.Close();
                                req.Parameters.Clear();

                                if (!(evaluations.Count > 0))
                                {
                                    string msg;
                                    if (Langue.IsAnglais()) msg = "There is no inventory evaluation saved for this date"; else msg = "Il n'y a aucune évaluation d'inventaire enregistrée pour cette date";
                                    this.Cursor = Cursors.Default;
                                    MessageBox.Show(msg, "Attention");
                                    return;
                                }

                                // Only category grouping is turned off, so supplier groups remain.
                                report = new RENSATIX.Rapports.Inventaire.XtraEvaluationInvDetaille(header, evaluations);
                                ((RENSATIX.Rapports.Inventaire.XtraEvaluationInvDetaille)report).DisableGroupByCategory();
                            }

                        }

                        break;
                    }

                // The inventory list picks one of four queries: a chosen category first, then the
                // by-product, by-category or by-location option. When none applies, report stays
                // null.
                case Rapport.Type.listeInventaire:
                    {
                        if (cmbSuccursale.SelectedIndex > 0) header.Branch = cmbSuccursale.Text;
                        if (cmbCategorie.SelectedIndex > 0) header.CategorieDe = cmbCategorie.Text;
                        using (Connexion conn = new Connexion(true))
                        {
                            MySqlCommand req;
                            req = conn.MySqlCommande;
                            if (cmbCategorie.SelectedIndex > 0)
                            {
                                Categories cat;
                                cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Convert.ToInt32(cmbCategorie.SelectedValue));
                                // Here the branch parameter is added only when a branch is chosen.
                                // Every branch condition in this SQL is appended under the same
                                // test.
                                if (cmbSuccursale.SelectedIndex > 0) req.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = Convert.ToInt32(cmbSuccursale.SelectedValue);

                                // The column order must match the Inventaire constructor call
                                // below: number, product and category descriptions, quantity,
                                // supplier, unit, cost, price and the priority quantity. Unlike
                                // the evaluation queries, the quantity sums every location row,
                                // negative ones included.
                                req.CommandText = "select if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, ifnull((select sum(ls.quantite) " +
                                                    "from localisationstock as ls ";
                                if (cmbSuccursale.SelectedIndex > 0) req.CommandText += "join localisation as loc on loc.id = ls.idlocalisation and loc.idsuccursale = @idSucc ";
                                // The last column sums transactions_priorite quantities linked to
                                // this stock line, or 0 when there are none.
                                req.CommandText += "where ls.idstock = stck.id), 0) Qte, ifnull(f.nom, ''), um.codefr, if (c.mode_reservation = 2, p.coutmoyen, stck.coutachat), stck.prixdetail, " +
                                                    "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail ";
                                // Inside this subquery, the alias p refers to
                                // transactions_priorite, not to produit. The branch condition
                                // added here therefore applies to priority rows.
                                if (cmbSuccursale.SelectedIndex > 0) req.CommandText += "and p.idsuccursale = @idSucc ";
                                req.CommandText += "where dtl.idstock = stck.id), 0) " +
                                                    "from stock as stck join produit as p on p.id = stck.idproduit and p.categorieproduit = " + cat.IdCategorie + " ";
                                // Inactive products are left out unless the include-inactive box
                                // is checked. The condition sits on the product join, so those
                                // stock lines are dropped.
                                if (!chkLstInvInclureInactif.Checked) req.CommandText += "and p.actif = 1 ";
                                // The unit join is an inner join, so products with no matching
                                // unit are not listed.
                                req.CommandText += "join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) left join fournisseur_s as f on f.numero = stck.fournisseur join unite_vente as um on um.id = p.unitemesureproduit ";
                                // This filter drops lines whose total quantity is exactly 0;
                                // negative totals are still listed.
                                if (chkLstInvExclureQteAZero.Checked)
                                {
                                    req.CommandText += "where ifnull((select sum(ls.quantite) " +
                                                        "from localisationstock as ls ";
                                    if (cmbSuccursale.SelectedIndex > 0) req.CommandText += "join localisation as loc on loc.id = ls.idlocalisation and loc.idsuccursale = @idSucc ";
                                    req.CommandText += "where ls.idstock = stck.id), 0) <> 0 ";
                                }
                                // Within each number, lines are ordered by supplier, so one
                                // product can appear once per supplier.
                                if (cat.ModeDeReservation == Categories.ModeReservation.genereStock) req.CommandText += "order by stck.numero, stck.fournisseur;";
                                else req.CommandText += "order by p.numero, stck.fournisseur;";

                                // The list variants open the connection only after the full SQL
                                // text has been built.
                                req.Connection.Open();
                                MySqlDataReader reader;
                                reader = req.ExecuteReader();

                                List<Inventaire> inventaire;
                                inventaire = new List<Inventaire>();
                                // Each row maps by position onto the eleven-argument Inventaire
                                // constructor. The last decimal is the priority quantity.
                                while (reader.Read())
                                    inventaire.Add(new Inventaire(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetDecimal(5), reader.GetString(6), reader.GetString(7), reader.GetDecimal(8), reader.GetDecimal(9), reader.GetDecimal(10)));

                                req.Connection.Close();
                                req.Parameters.Clear();

                                // Location and category grouping are both turned off, because this
                                // list covers one category and does not give a row per location.
                                report = new RENSATIX.Rapports.Inventaire.XtraListeInventaire(header, inventaire);
                                ((RENSATIX.Rapports.Inventaire.XtraListeInventaire)report).DisableGroupLocation();
                                ((RENSATIX.Rapports.Inventaire.XtraListeInventaire)report).DisableGroupCategory();
                            }
                            else if (radListeInvParProduit.Checked)
                            {
                                if (cmbSuccursale.SelectedIndex > 0) req.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = Convert.ToInt32(cmbSuccursale.SelectedValue);

                                // This variant has the same columns as the category variant but
                                // spans all categories, each row still naming its category.
                                req.CommandText = "select if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, (select ifnull(sum(ls.quantite), 0) " +
                                                    "from localisationstock as ls ";
                                if (cmbSuccursale.SelectedIndex > 0) req.CommandText += "join localisation as loc on loc.id = ls.idlocalisation and loc.idsuccursale = @idSucc ";
                                req.CommandText += "where ls.idstock = stck.id) Qte, ifnull(f.nom, ''), um.codefr, if (c.mode_reservation = 2, p.coutmoyen, stck.coutachat), stck.prixdetail, " +
                                                    "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail ";
                                if (cmbSuccursale.SelectedIndex > 0) req.CommandText += "and p.idsuccursale = @idSucc ";
                                req.CommandText += "where dtl.idstock = stck.id), 0) " +
                                                    "from stock as stck join produit as p on p.id = stck.idproduit ";
                                if (!chkLstInvInclureInactif.Checked) req.CommandText += "and p.actif = 1 ";
                                req.CommandText += "join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) left join fournisseur_s as f on f.numero like stck.fournisseur join unite_vente as um on um.id = p.unitemesureproduit ";
                                if (chkLstInvExclureQteAZero.Checked)
                                {
                                    req.CommandText += "where (select ifnull(sum(ls.quantite), 0) " +
                                                        "from localisationstock as ls ";
                                    if (cmbSuccursale.SelectedIndex > 0) req.CommandText += "join localisation as loc on loc.id = ls.idlocalisation and loc.idsuccursale = @idSucc ";
                                    req.CommandText += "where ls.idstock = stck.id) <> 0 ";
                                }
                                // The rows are ordered by product number first, so the stock lines
                                // of one product stay together. The category description in the
                                // interface language orders ties.
                                if (Langue.IsAnglais()) req.CommandText += "order by p.numero, stck.numero, c.descriptionan, stck.fournisseur;";
                                else req.CommandText += "order by p.numero, stck.numero, c.descriptionfr, stck.fournisseur;";

                                req.Connection.Open();
                                MySqlDataReader reader;
                                reader = req.ExecuteReader();

                                List<Inventaire> inventaire;
                                inventaire = new List<Inventaire>();
                                while (reader.Read())
                                    inventaire.Add(new Inventaire(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetDecimal(5), reader.GetString(6), reader.GetString(7), reader.GetDecimal(8), reader.GetDecimal(9), reader.GetDecimal(10)));

                                req.Connection.Close();
                                req.Parameters.Clear();

                                // As for a single category, this list prints without location or
                                // category groups.
                                report = new RENSATIX.Rapports.Inventaire.XtraListeInventaire(header, inventaire);
                                ((RENSATIX.Rapports.Inventaire.XtraListeInventaire)report).DisableGroupLocation();
                                ((RENSATIX.Rapports.Inventaire.XtraListeInventaire)report).DisableGroupCategory();
                            }
                            else if (radListeInvParCat.Checked)
                            {
                                if (cmbSuccursale.SelectedIndex > 0) req.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = Convert.ToInt32(cmbSuccursale.SelectedValue);

                                // The columns match the product variant except that the category
                                // id is inserted after the price.
                                req.CommandText = "select if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, (select ifnull(sum(ls.quantite), 0) " +
                                                    "from localisationstock as ls ";
                                if (cmbSuccursale.SelectedIndex > 0) req.CommandText += "join localisation as loc on loc.id = ls.idlocalisation and loc.idsuccursale = @idSucc ";
                                // p.categorieproduit is added as column 10 so the report can group
                                // by category; the column order read below shifts to match.
                                req.CommandText += "where ls.idstock = stck.id) Qte, ifnull(f.nom, ''), um.codefr, if (c.mode_reservation = 2, p.coutmoyen, stck.coutachat), stck.prixdetail, p.categorieproduit, " +
                                                    "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail ";
                                if (cmbSuccursale.SelectedIndex > 0) req.CommandText += "and p.idsuccursale = @idSucc ";
                                req.CommandText += "where dtl.idstock = stck.id), 0) " +
                                                    "from stock as stck join produit as p on p.id = stck.idproduit ";
                                if (!chkLstInvInclureInactif.Checked) req.CommandText += "and p.actif = 1 ";
                                req.CommandText += "join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) left join fournisseur_s as f on f.numero like stck.fournisseur join unite_vente as um on um.id = p.unitemesureproduit ";
                                if (chkLstInvExclureQteAZero.Checked)
                                {
                                    req.CommandText += "where (select ifnull(sum(ls.quantite), 0) " +
                                                        "from localisationstock as ls ";
                                    if (cmbSuccursale.SelectedIndex > 0) req.CommandText += "join localisation as loc on loc.id = ls.idlocalisation and loc.idsuccursale = @idSucc ";
                                    req.CommandText += "where ls.idstock = stck.id) <> 0 ";
                                }
                                // Ordering by category description first groups the rows the way
                                // the report's category groups expect.
                                if (Langue.IsAnglais()) req.CommandText += "order by c.descriptionan, p.numero, stck.numero, stck.fournisseur;";
                                else req.CommandText += "order by c.descriptionfr, p.numero, stck.numero, stck.fournisseur;";

                                req.Connection.Open();
                                MySqlDataReader reader;
                                reader = req.ExecuteReader();

                                List<Inventaire> inventaire;
                                inventaire = new List<Inventaire>();
                                // This call uses the twelve-argument Inventaire constructor, with
                                // the category id at column 10 and the priority quantity at column
                                // 11.
                                while (reader.Read())
                                    inventaire.Add(new Inventaire(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetDecimal(5), reader.GetString(6), reader.GetString(7), reader.GetDecimal(8), reader.GetDecimal(9), reader.GetInt32(10), reader.GetDecimal(11)));

                                req.Connection.Close();
                                req.Parameters.Clear();

                                // Category grouping stays on here, and RemoveColumnCategory drops
                                // the per-row category column.
                                report = new RENSATIX.Rapports.Inventaire.XtraListeInventaire(header, inventaire);
                                ((RENSATIX.Rapports.Inventaire.XtraListeInventaire)report).DisableGroupLocation();
                                ((RENSATIX.Rapports.Inventaire.XtraListeInventaire)report).RemoveColumnCategory();
                            }
                            else if (radListeInvParLoc.Checked)
                            {
                                if (cmbSuccursale.SelectedIndex > 0) req.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = Convert.ToInt32(cmbSuccursale.SelectedValue);
                                // The rows start from localisation and join each of its
                                // localisationstock entries. A stock line therefore appears once
                                // per location, with its quantity summed only for that location.
                                // The unit is read through a subquery with an empty-string
                                // fallback.
                                req.CommandText = "select l.Id AS IdLoc, if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, ifnull(f.nom, ''), ifnull((select um.codefr from unite_vente as um where p.UniteMesureProduit = um.id),'') AS UniteMesure, if (c.mode_reservation = 2, p.coutmoyen, stck.coutachat), stck.prixdetail AS Prix, l.nometagere, ifnull((select sum(ls.quantite) from localisationstock as ls where ls.idstock = stck.id and ls.idlocalisation = l.id), 0) AS Quantite, s.nom, " +
                                                    "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail ";
                                if (cmbSuccursale.SelectedIndex > 0) req.CommandText += "and p.idsuccursale = @idSucc ";
                                req.CommandText += "where dtl.idstock = stck.id), 0) " +
                                                    "from localisation as l join localisationstock as ls on ls.idlocalisation = l.id join stock as stck on stck.id = ls.idstock join produit as p on p.id = stck.idproduit left join fournisseur_s as f on f.numero = stck.fournisseur " +
                                                    " join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation <> 3 join succursale as s on s.numero = l.idsuccursale";
                                // The location combo value is an int concatenated into the SQL. A
                                // value of 0 means all locations.
                                if (Convert.ToInt32(cmbLocalisation.SelectedValue) != 0) req.CommandText += " where ifnull((select sum(ls.quantite) from localisationstock as ls where ls.idstock = stck.id and ls.idlocalisation = l.id), 0) <> 0 AND ls.idlocalisation = " + Convert.ToInt32(cmbLocalisation.SelectedValue);
                                else
                                    req.CommandText += " where ifnull((select sum(ls.quantite) from localisationstock as ls where ls.idstock = stck.id and ls.idlocalisation = l.id), 0) <> 0";
                                // When a branch is chosen, this adds a branch filter on
                                // l.idsuccursale, in addition to the @idSucc filter on the
                                // transactions subquery.
                                if (Convert.ToInt32(cmbSuccursale.SelectedValue) != 0) req.CommandText += " and l.idsuccursale = " + Convert.ToInt32(cmbSuccursale.SelectedValue);
                                // The rows are ordered by branch, then shelf name, then category,
                                // supplier and numbers, so each location's contents print
                                // together.
                                if (Langue.IsAnglais()) req.CommandText += " order by l.idsuccursale, l.nometagere, c.descriptionan, stck.fournisseur, stck.numero, p.numero;";
                                else req.CommandText += " order by l.idsuccursale, l.nometagere, c.descriptionfr, stck.fournisseur, stck.numero, p.numero;";

                                req.Connection.Open();
                                MySqlDataReader reader;
                                reader = req.ExecuteReader();

                                List<Inventaire> inventaire;
                                inventaire = new List<Inventaire>();
                                // The columns are read out of order to match the Inventaire
                                // constructor: quantity is column 11, price 9, cost 8, location id
                                // 0, shelf 10, branch name 12.
                                while (reader.Read())
                                    inventaire.Add(new Inventaire(reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5),
                                                                   reader.GetDecimal(11), reader.GetDecimal(9), reader.GetDecimal(8), reader.GetString(6), reader.GetString(7), reader.GetInt32(0), reader.GetString(10),
                                                                   reader.GetString(12), reader.GetDecimal(13)));

                                // The reader is not closed separately; closing the connection ends
                                // it before the parameters are cleared.
                                req.Connection.Close();
                                req.Parameters.Clear();

                                // Only category grouping is turned off, so location groups remain.
                                report = new RENSATIX.Rapports.Inventaire.XtraListeInventaire(header, inventaire);
                                ((RENSATIX.Rapports.Inventaire.XtraListeInventaire)report).DisableGroupCategory();
                            }
                        }
                        break;
                    }

                // The variance report compares quantities before and after the stocktaking. Like
                // the evaluation case, it first checks the cost permission.
                case Rapport.Type.ecartInventaire:
                    {
                        if (!Auth.Usager.Permissions.VoirCoutProduits)
                        {
                            string msg;
                            if (Langue.IsAnglais()) msg = "You do not have permission to generate this report"; else msg = "Vous n'avez pas la permission de générer ce rapport";
                            this.Cursor = Cursors.Default;
                            MessageBox.Show(msg, "Attention");
                            return;
                        }
                        PriseInventaire.Date priseInvPourTous;
                        priseInvPourTous = null;

                        // Category 0 holds the stocktaking date that applies to all categories.
                        if (cmbCategorie.SelectedIndex > 0)
                            priseInvPourTous = PriseInventaire.Date.GetDate(Convert.ToInt32(cmbCategorie.SelectedValue));
                        else priseInvPourTous = PriseInventaire.Date.GetDate(0);
                        // The header date is the stocktaking start, for the chosen category or for
                        // all categories. It is left unset when no date exists.
                        if (priseInvPourTous != null) header.FromDate = priseInvPourTous.DateDePrise;
                        if (cmbSuccursale.SelectedIndex > 0) header.Branch = cmbSuccursale.Text;
                        if (cmbCategorie.SelectedIndex > 0) header.CategorieDe = cmbCategorie.Text;
                        if (cmbDeLoc.SelectedIndex > 0) header.LocalisationDe = cmbDeLoc.Text;
                        if (cmbALoc.SelectedIndex > 0) header.LocalisationA = cmbALoc.Text;
                        // The supplier header uses the label next to the supplier box, while the
                        // query filters on the text typed in the box.
                        if (!string.IsNullOrWhiteSpace(txtFournisseur2.Text)) header.Supplier = lblFournisseur2.Text.Trim();

                        PriseInventaire.Date prisePremLigne;
                        prisePremLigne = PriseInventaire.Date.GetDate(0);
                        // Without a stocktaking date for all categories, there is nothing to
                        // compare, so the report stops.
                        if (prisePremLigne == null)
                        {
                            string message;
                            if (Langue.IsAnglais()) message = "No inventory taken"; else message = "Aucune prise d'inventaire effectué";
                            MessageBox.Show(message, "Attention");
                            return;
                        }

                        // The category date is read again so that a chosen category with no date
                        // of its own stops with a category-specific message.
                        if (cmbCategorie.SelectedIndex > 0) priseInvPourTous = PriseInventaire.Date.GetDate((int)cmbCategorie.SelectedValue);
                        if (cmbCategorie.SelectedIndex > 0 && priseInvPourTous == null)
                        {
                            string message;
                            if (Langue.IsAnglais()) message = "This category has no inventory taken"; else message = "Aucune prise d'inventaire effectué pour cette catégorie";
                            MessageBox.Show(message, "Attention");
                            return;
                        }

                        // The location range is checked only when filtering by location is on.
                        // Otherwise both location combos are ignored.
                        if (chkParLocalisation.Checked)
                        {
                            // When filtering by location, both bounds must be chosen. The empty
                            // combo gets focus and opens so the user can pick a value.
                            if (!(cmbDeLoc.SelectedIndex > 0))
                            {
                                cmbDeLoc.Focus();
                                cmbDeLoc.DroppedDown = true;
                                return;
                            }
                            if (!(cmbALoc.SelectedIndex > 0))
                            {
                                cmbALoc.Focus();
                                cmbALoc.DroppedDown = true;
                                return;
                            }
                        }

                        List<EcartInventaire> lstEcart;
                        lstEcart = new List<EcartInventaire>();

                        using (Connexion conn = new Connexion(true))
                        {
                            MySqlCommand req;
                            req = conn.MySqlCommande;
                            // The category and branch parameters take the combo values as they
                            // are, and are added only when a real entry is chosen.
                            if (cmbCategorie.SelectedIndex > 0) req.Parameters.Add("@cat", MySqlDbType.Int32).Value = cmbCategorie.SelectedValue;
                            if (cmbSuccursale.SelectedIndex > 0) req.Parameters.Add("@succ", MySqlDbType.Int32).Value = cmbSuccursale.SelectedValue;
                            if (!string.IsNullOrWhiteSpace(txtFournisseur2.Text)) req.Parameters.Add("@fourn", MySqlDbType.VarChar).Value = txtFournisseur2.Text.Trim();
                            if (chkParLocalisation.Checked)
                            {
                                // The bounds are the names of the selected Localisation items.
                                // They are compared with nometagere further on.
                                req.Parameters.Add("@locDe", MySqlDbType.VarChar).Value = ((Localisation)cmbDeLoc.SelectedItem).Nom;
                                req.Parameters.Add("@locA", MySqlDbType.VarChar).Value = ((Localisation)cmbALoc.SelectedItem).Nom;
                            }

                            // The columns are read by position into EcartInventaire below. Here
                            // the stock number is blank when it is not greater than 1; other
                            // reports fall back to the product number. Example: stock number 1
                            // prints an empty stock column.
                            req.CommandText = "select p.numero, if (stck.numero > 1, stck.numero, ''), p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, " +
                                                "inv.date, inv.qte_avant, inv.qte_apres, inv.cout, um.codefr, s.nom, p.categorieproduit, p.unitemesureproduit, ifnull(f.idfournisseur,0), ifnull(f.nom, '-') " +
                                                "from ecart_priseinventaire as inv join stock as stck on stck.id = inv.idstock ";
                            // The supplier condition sits on the stock join, so variance rows for
                            // stock of other suppliers are dropped.
                            if (!string.IsNullOrWhiteSpace(txtFournisseur2.Text)) req.CommandText += "and stck.fournisseur = @fourn ";
                            // BETWEEN on nometagere compares names as text, so the range follows
                            // string order, not numeric order.
                            if (chkParLocalisation.Checked) req.CommandText += "join localisation as l on l.id = inv.idlocalisation and l.nometagere between @locDe and @locA ";
                            req.CommandText += "join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit ";
                            if (cmbCategorie.SelectedIndex > 0) req.CommandText += "and c.idcategories = @cat ";
                            // The where clause is built as a chain of conditions, each ending in
                            // "and", and the date condition closes it. Every optional condition
                            // must keep that trailing "and".
                            req.CommandText += " join unite_vente as um on um.id = p.unitemesureproduit join succursale as s on s.numero = inv.idsuccursale left join fournisseur_s as f on f.numero = stck.fournisseur where ";
                            // With the zero-variance box unchecked, rows whose quantity did not
                            // change are left out.
                            if (!chkAfficherEcartAZero.Checked) req.CommandText += "inv.qte_avant <> inv.qte_apres and ";
                            if (cmbSuccursale.SelectedIndex > 0) req.CommandText += "inv.idsuccursale = @succ and ";
                            // Only variance rows recorded on or after the stocktaking start date
                            // are kept. That date is the chosen category's, or category 0 when
                            // none is chosen.
                            req.CommandText += "date(inv.date) >= (select date from date_priseinv where idcategorie = ";
                            if (!(cmbCategorie.SelectedIndex > 0)) req.CommandText += "0) ";
                            else req.CommandText += "@cat) ";
                            // Grouped modes order by the grouping column. Otherwise the sort radio
                            // buttons decide, and when none is checked the query ends without an
                            // order by.
                            if (rdnGrouperParCategorie.Checked)
                            {
                                req.CommandText += Langue.IsAnglais() ? "order by c.descriptionan;" : "order by c.descriptionfr;";
                            }
                            else if (rdnGrouperParFournisseur.Checked)
                            {
                                req.CommandText += "order by f.nom;";
                            }
                            else
                            {
                                if (rdnTrierParCodeProduit.Checked) req.CommandText += "order by p.numero, stck.numero;";
                                else if (rdnTrierParDescription.Checked) req.CommandText += Langue.IsAnglais() ? "order by p.descriptionan;" : "order by p.descriptionfr;";
                                else if (rdnTrierParCategorie.Checked) req.CommandText += Langue.IsAnglais() ? "order by c.descriptionan;" : "order by c.descriptionfr;";
                            }


                            req.Connection.Open();
                            MySqlDataReader reader;
                            // Each row is read by position, and every column read as text must not
                            // be NULL. The ifnull wrappers cover the supplier columns.
                            reader = req.ExecuteReader();

                            EcartInventaire ecartInv;
                            ecartInv = new EcartInventaire();

                            // A new EcartInventaire is created after each Add, so every list entry
                            // is a separate object.
                            while (reader.Read())
                            {
                                // Descriptions and the branch name pass through
                                // ToLowerFirstLetterCapitalize, and the unit code is lower-cased
                                // before it is stored.
                                ecartInv.Produit = reader.GetString(0);
                                ecartInv.Stock = reader.GetString(1);
                                ecartInv.DescriptionFr = Methodes.ToLowerFirstLetterCapitalize(reader.GetString(2));
                                ecartInv.DescriptionAn = Methodes.ToLowerFirstLetterCapitalize(reader.GetString(3));
                                ecartInv.DescriptionFrCat = Methodes.ToLowerFirstLetterCapitalize(reader.GetString(4));
                                ecartInv.DescriptionAnCat = Methodes.ToLowerFirstLetterCapitalize(reader.GetString(5));
                                ecartInv.Date = reader.GetDateTime(6);
                                ecartInv.QteAvant = reader.GetDecimal(7);
                                ecartInv.QteApres = reader.GetDecimal(8);
                                ecartInv.Cout = reader.GetDecimal(9);
                                ecartInv.UM = reader.GetString(10).ToLower();
                                ecartInv.Succursale = Methodes.ToLowerFirstLetterCapitalize(reader.GetString(11));
                                ecartInv.IdCategorie = reader.GetInt32(12);
                                ecartInv.IdUniteMesure = reader.GetInt32(13);
                                ecartInv.IdFournisseur = reader.GetInt32(14);
                                ecartInv.Fournisseur = reader.GetString(15);
                                lstEcart.Add(ecartInv);
                                ecartInv = new EcartInventaire();

                            }
                            // The list is complete once the connection closes. The grouping below
                            // works in memory on lstEcart.
                            req.Connection.Close();
                            req.Parameters.Clear();
                        }
                        if (rdnGrouperParProduit.Checked)
                        {
                            // Regrouper les elements pour améliorer la lecture du rapport : S'il y a plusieurs jours d'enregistré pour un même produit, les regrouper en un seul
                            List<EcartInventaire> lstGrouped;
                            lstGrouped = new List<EcartInventaire>();
                            // Groups by product and then by cost. Rows of one product at different
                            // costs stay separate. Quantities are summed; date, descriptions and
                            // branch come from the first row. Example: two days of 5→3 at cost
                            // 2.00 become one line of 10→6.
                            var groupQuery = from ec in lstEcart group ec by ec.Produit;
                            foreach (var ec in groupQuery)
                            {
                                List<EcartInventaire> lstBonnePrise;
                                lstBonnePrise = ec.ToList();
                                // Within one product, the rows are split again by cost, so a
                                // product counted at two costs prints two lines.
                                var groupInnerQuery = from ec2 in lstBonnePrise group ec2 by ec2.Cout;
                                foreach (var ec2 in groupInnerQuery)
                                {
                                    List<EcartInventaire> lstInnerBonnePrise;
                                    lstInnerBonnePrise = ec2.ToList();
                                    EcartInventaire unique;
                                    // The stock number and the category, unit and supplier ids are
                                    // not copied to the merged line.
                                    unique = new EcartInventaire();
                                    unique.Produit = lstInnerBonnePrise[0].Produit;
                                    unique.DescriptionFr = lstInnerBonnePrise[0].DescriptionFr;
                                    unique.DescriptionAn = lstInnerBonnePrise[0].DescriptionAn;
                                    unique.DescriptionFrCat = lstInnerBonnePrise[0].DescriptionFrCat;
                                    unique.DescriptionAnCat = lstInnerBonnePrise[0].DescriptionAnCat;
                                    unique.Date = lstInnerBonnePrise[0].Date;
                                    unique.QteAvant = lstInnerBonnePrise.Sum(p => p.QteAvant);
                                    unique.QteApres = lstInnerBonnePrise.Sum(p => p.QteApres);
                                    unique.Cout = lstInnerBonnePrise[0].Cout;
                                    unique.UM = lstInnerBonnePrise[0].UM;
                                    unique.Succursale = lstInnerBonnePrise[0].Succursale;
                                    lstGrouped.Add(unique);
                                }
                            }
                            // The merged list goes to the same variance report used for ungrouped
                            // rows.
                            report = new RENSATIX.Rapports.PriseInventaire.XtraEcartInventaire(header, lstGrouped);
                        }
                        else if (rdnGrouperParStock.Checked)
                        {
                            // Regrouper les elements pour améliorer la lecture du rapport : S'il y a plusieurs jours d'enregistré pour un même produit, les regrouper en un seul
                            List<EcartInventaire> lstGrouped;
                            lstGrouped = new List<EcartInventaire>();
                            // Same merge as above, but the inner key is the stock number, so each
                            // stock line of a product keeps its own total.
                            var groupQuery = from ec in lstEcart group ec by ec.Produit;
                            foreach (var ec in groupQuery)
                            {
                                List<EcartInventaire> lstBonnePrise;
                                lstBonnePrise = ec.ToList();
                                var groupInnerQuery = from ec2 in lstBonnePrise group ec2 by ec2.Stock;
                                foreach (var ec2 in groupInnerQuery)
                                {
                                    List<EcartInventaire> lstInnerBonnePrise;
                                    lstInnerBonnePrise = ec2.ToList();
                                    EcartInventaire unique;
                                    // The merged line keeps the stock number, but, as above, not
                                    // the category, unit or supplier ids.
                                    unique = new EcartInventaire();
                                    unique.Produit = lstInnerBonnePrise[0].Produit;
                                    unique.Stock = lstInnerBonnePrise[0].Stock;
                                    unique.DescriptionFr = lstInnerBonnePrise[0].DescriptionFr;
                                    unique.DescriptionAn = lstInnerBonnePrise[0].DescriptionAn;
                                    unique.DescriptionFrCat = lstInnerBonnePrise[0].DescriptionFrCat;
                                    unique.DescriptionAnCat = lstInnerBonnePrise[0].DescriptionAnCat;
                                    unique.Date = lstInnerBonnePrise[0].Date;
                                    unique.QteAvant = lstInnerBonnePrise.Sum(p => p.QteAvant);
                                    unique.QteApres = lstInnerBonnePrise.Sum(p => p.QteApres);
                                    unique.Cout = lstInnerBonnePrise[0].Cout;
                                    unique.UM = lstInnerBonnePrise[0].UM;
                                    unique.Succursale = lstInnerBonnePrise[0].Succursale;
                                    lstGrouped.Add(unique);
                                }
                            }
                            report = new RENSATIX.Rapports.PriseInventaire.XtraEcartInventaire(header, lstGrouped);
                        }
                        else if (rdnGrouperParCategorie.Checked)
                        {
                            // Grouper par categorie
                            var groupCategory = lstEcart.GroupBy(ec => ec.IdCategorie);
                            List<EcartInventaire> grandTotalCat;
                            grandTotalCat = new List<EcartInventaire>();
                            List<EcartInventaire> grandTotalUm;
                            grandTotalUm = new List<EcartInventaire>();
                            foreach (var groupe in groupCategory)
                            {
                                List<EcartInventaire> list;
                                list = groupe.ToList();
                                EcartInventaire totalCat;
                                totalCat = new EcartInventaire();
                                totalCat.DescriptionFrCat = list[0].DescriptionFrCat;
                                totalCat.DescriptionAnCat = list[0].DescriptionAnCat;
                                totalCat.IdUniteMesure = list[0].IdUniteMesure;
                                totalCat.UM = list[0].UM;
                                // The category total adds up each row's quantity gap and dollar
                                // gap as EcartInventaire computes them. Its unit comes from the
                                // first row, even when the category mixes units. Example: rows
                                // with gaps of -2 and 5 give a category total of 3.
                                totalCat.EcartQuantiteGrouper = list.Sum(ec => ec.GetEcartQuantite);
                                totalCat.EcartDollardGrouper = list.Sum(ec => ec.GetEcartDollard);
                                grandTotalCat.Add(totalCat);

                                // Sous groupe UM
                                var gropuUM = list.GroupBy(ec => ec.IdUniteMesure);
                                // Each unit subgroup gets its own line, so quantities in different
                                // units are never added together in the unit list.
                                foreach (var ecc in gropuUM)
                                {
                                    // list is reassigned to the unit subgroup here. This is
                                    // harmless only because the category total was already
                                    // computed above.
                                    list = ecc.ToList();
                                    EcartInventaire totalUm;
                                    totalUm = new EcartInventaire();
                                    totalUm.DescriptionFrCat = list[0].DescriptionFrCat;
                                    totalUm.DescriptionAnCat = list[0].DescriptionAnCat;
                                    totalUm.IdUniteMesure = list[0].IdUniteMesure;
                                    totalUm.UM = list[0].UM;
                                    totalUm.EcartQuantiteGrouper = list.Sum(ec => ec.GetEcartQuantite);
                                    totalUm.EcartDollardGrouper = list.Sum(ec => ec.GetEcartDollard);
                                    grandTotalUm.Add(totalUm);
                                }
                            }

                            RENSATIX.Rapports.PriseInventaire.XtraEcartInventaireGrouper grandTotalCategories;
                            // The first report lists one line per category, the second one line
                            // per category and unit pair.
                            grandTotalCategories = new RENSATIX.Rapports.PriseInventaire.XtraEcartInventaireGrouper(header, grandTotalCat, RENSATIX.Rapports.PriseInventaire.XtraEcartInventaireGrouper.GrouperPar.categorie);

                            RENSATIX.Rapports.PriseInventaire.XtraEcartInventaireGrouper grandTotalUnite;
                            grandTotalUnite = new RENSATIX.Rapports.PriseInventaire.XtraEcartInventaireGrouper(header, grandTotalUm, RENSATIX.Rapports.PriseInventaire.XtraEcartInventaireGrouper.GrouperPar.um);

                            // The category totals and the unit subtotals are printed as two
                            // reports joined into one.
                            report = new RENSATIX.Rapports.PriseInventaire.XtraJumelerRapports(grandTotalCategories, grandTotalUnite);
                        }
                        else if (rdnGrouperParFournisseur.Checked)
                        {
                            // Grouper par fournisseur
                            var groupCategory = lstEcart.GroupBy(ec => ec.IdFournisseur);
                            List<EcartInventaire> grandTotalFournisseur;
                            grandTotalFournisseur = new List<EcartInventaire>();
                            List<EcartInventaire> grandTotalUm;
                            grandTotalUm = new List<EcartInventaire>();
                            foreach (var groupe in groupCategory)
                            {
                                List<EcartInventaire> list;
                                list = groupe.ToList();
                                EcartInventaire totalCat;
                                totalCat = new EcartInventaire();
                                totalCat.IdFournisseur = list[0].IdFournisseur;
                                totalCat.Fournisseur = list[0].Fournisseur;
                                totalCat.IdUniteMesure = list[0].IdUniteMesure;
                                totalCat.UM = list[0].UM;
                                // The supplier total sums the gaps of all its rows. Its unit comes
                                // from the first row, as in the category version.
                                totalCat.EcartQuantiteGrouper = list.Sum(ec => ec.GetEcartQuantite);
                                totalCat.EcartDollardGrouper = list.Sum(ec => ec.GetEcartDollard);
                                grandTotalFournisseur.Add(totalCat);

                                // Sous groupe UM
                                var gropuUM = list.GroupBy(ec => ec.IdUniteMesure);
                                foreach (var ecc in gropuUM)
                                {
                                    list = ecc.ToList();
                                    EcartInventaire totalUm;
                                    totalUm = new EcartInventaire();
                                    totalUm.IdFournisseur = list[0].IdFournisseur;
                                    totalUm.Fournisseur = list[0].Fournisseur;
                                    totalUm.IdUniteMesure = list[0].IdUniteMesure;
                                    totalUm.UM = list[0].UM;
                                    totalUm.EcartQuantiteGrouper = list.Sum(ec => ec.GetEcartQuantite);
                                    totalUm.EcartDollardGrouper = list.Sum(ec => ec.GetEcartDollard);
                                    grandTotalUm.Add(totalUm);
                                }
                            }

                            RENSATIX.Rapports.PriseInventaire.XtraEcartInventaireGrouper grandTotalCategories;
                            // The same pair of reports is built for suppliers, using the
                            // fournisseur and umFournisseur modes.
                            grandTotalCategories = new RENSATIX.Rapports.PriseInventaire.XtraEcartInventaireGrouper(header, grandTotalFournisseur, RENSATIX.Rapports.PriseInventaire.XtraEcartInventaireGrouper.GrouperPar.fournisseur);

                            RENSATIX.Rapports.PriseInventaire.XtraEcartInventaireGrouper grandTotalUnite;
                            grandTotalUnite = new RENSATIX.Rapports.PriseInventaire.XtraEcartInventaireGrouper(header, grandTotalUm, RENSATIX.Rapports.PriseInventaire.XtraEcartInventaireGrouper.GrouperPar.umFournisseur);

                            report = new RENSATIX.Rapports.PriseInventaire.XtraJumelerRapports(grandTotalCategories, grandTotalUnite);
                        }
                        else
                        {
                            // Without grouping, the raw rows are printed in query order, one line
                            // per recorded variance.
                            report = new RENSATIX.Rapports.PriseInventaire.XtraEcartInventaire(header, lstEcart);
                        }

                        break;
                    }

                // The stocktaking sheet lists what remains to be counted. It can create
                // stocktaking dates, which the variance report then relies on.
                case Rapport.Type.priseInventaire:
                    {
                        // These checks look at SelectedItem, unlike the variance report, which
                        // checks SelectedIndex > 0.
                        if (chkParLocalisation.Checked)
                        {
                            // For stocktaking sheets, the location check is on a null selection
                            // rather than on index 0.
                            if (cmbDeLoc.SelectedItem == null)
                            {
                                cmbDeLoc.Focus();
                                cmbDeLoc.DroppedDown = true;
                                return;
                            }
                            if (cmbALoc.SelectedItem == null)
                            {
                                cmbALoc.Focus();
                                cmbALoc.DroppedDown = true;
                                return;
                            }
                        }

                        PriseInventaire.Date prisePremLigne;
                        prisePremLigne = PriseInventaire.Date.GetDate(0);

                        // The first time this report runs, today's date is inserted as the
                        // stocktaking start for all categories, so this report writes to the
                        // database.
                        if (prisePremLigne == null)
                        {
                            prisePremLigne = new PriseInventaire.Date(DateTime.Now.Date, 0);
                            prisePremLigne.Insert();
                        }

                        PriseInventaire.Date date;
                        date = null;
                        // The sheet's date is the chosen category's stocktaking date, or the
                        // all-categories date when no category is chosen.
                        if (!(cmbCategorie.SelectedIndex > 0)) date = PriseInventaire.Date.GetDate(0);
                        else date = PriseInventaire.Date.GetDate((int)cmbCategorie.SelectedValue);

                        // A category with no stocktaking date also gets today's date inserted, so
                        // each category starts its own count the first time it is printed.
                        if (date == null && !(cmbCategorie.SelectedIndex > 0))
                        {
                            date = new PriseInventaire.Date(DateTime.Now.Date, 0); // Ajouter automatiquement la date d'aujourdhui pour la premiere ligne pour toutes les catégories si c'est la premiere fois que la prise de date se fait
                            date.Insert();
                        }

                        else if (date == null && cmbCategorie.SelectedIndex > 0)
                        {
                            date = new PriseInventaire.Date(DateTime.Now.Date, (int)cmbCategorie.SelectedValue);
                            date.Insert();
                        }

                        // date cannot be null here, because a missing date was just inserted by
                        // one of the two branches above.
                        header.FromDate = date.DateDePrise;
                        if (cmbSuccursale.SelectedIndex > 0) header.Branch = cmbSuccursale.Text;
                        if (cmbCategorie.SelectedIndex > 0) header.CategorieDe = cmbCategorie.Text;
                        if (cmbDeLoc.SelectedIndex > 0) header.LocalisationDe = cmbDeLoc.Text;
                        if (cmbALoc.SelectedIndex > 0) header.LocalisationA = cmbALoc.Text;

                        List<PriseInventaire> lstPriseInv;
                        lstPriseInv = new List<PriseInventaire>();

                        using (Connexion conn = new Connexion(true))
                        {
                            MySqlCommand req;
                            req = conn.MySqlCommande;
                            // The date parameter holds the stocktaking start. The other parameters
                            // are added only for the filters in use.
                            req.Parameters.Add("@date", MySqlDbType.Date).Value = date.DateDePrise.Date;
                            if (cmbCategorie.SelectedIndex > 0) req.Parameters.Add("@cat", MySqlDbType.Int32).Value = cmbCategorie.SelectedValue;
                            if (cmbSuccursale.SelectedIndex > 0) req.Parameters.Add("@succ", MySqlDbType.Int32).Value = cmbSuccursale.SelectedValue;
                            if (chkParLocalisation.Checked)
                            {
                                req.Parameters.Add("@deLoc", MySqlDbType.VarChar).Value = ((Localisation)cmbDeLoc.SelectedItem).Nom;
                                req.Parameters.Add("@aLoc", MySqlDbType.VarChar).Value = ((Localisation)cmbALoc.SelectedItem).Nom;
                            }
                            // Each row is one location entry of a stock line, with its own
                            // quantity, so a product on two shelves prints twice. A missing unit
                            // prints as "???".
                            req.CommandText = "select if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, " +
                                                "l.nometagere, cast(ls.quantite as decimal(18,4)), ifnull(um.codefr, '???'), s.nom, stck.lotteinture from localisationstock as ls join localisation as l on l.id = ls.idlocalisation ";
                            if (cmbSuccursale.SelectedIndex > 0) req.CommandText += "and l.idsuccursale = @succ ";
                            if (chkParLocalisation.Checked) req.CommandText += "and l.nometagere between @deLoc and @aLoc ";
                            req.CommandText += "join stock as stck on stck.id = ls.idstock join produit as p on p.id = stck.idproduit ";
                            if (cmbCategorie.SelectedIndex > 0) req.CommandText += "and p.categorieproduit = @cat ";
                            // Only entries with a positive quantity and a priseinventaire date
                            // earlier than the start date are listed. An entry whose
                            // priseinventaire date is on or after the start no longer appears on
                            // the sheet.
                            req.CommandText += "left join unite_vente as um on um.id = p.unitemesureproduit join categories as c on c.idcategories = p.categorieproduit " +
                                                "join succursale as s on s.numero = l.idsuccursale where cast(ls.quantite as decimal(18, 4)) > 0 and date(ls.priseinventaire) < date(@date) order by ";
                            // A location range forces ordering by location, whatever sort option
                            // is chosen.
                            if (chkParLocalisation.Checked || rdnTrierParLocalisation.Checked) req.CommandText += "l.nometagere, stck.numero, p.numero;";
                            else if (rdnTrierParCodeProduit.Checked) req.CommandText += "stck.numero, p.numero;";
                            else if (rdnTrierParDescription.Checked) req.CommandText += (Langue.IsAnglais() ? "p.descriptionan" : "p.descriptionfr") + ", stck.numero, p.numero;";
                            else if (rdnTrierParCategorie.Checked) req.CommandText += (Langue.IsAnglais() ? "c.descriptionan" : "c.descriptionfr") + ", stck.numero, p.numero;";


                            req.Connection.Open();
                            MySqlDataReader reader;
                            reader = req.ExecuteReader();

                            while (reader.Read())
                            {
                                // Descriptions and the branch name are normalised with
                                // ToLowerFirstLetterCapitalize. The shelf name, unit and lot
                                // column are kept as read.
                                lstPriseInv.Add(new PriseInventaire(reader.GetString(0), Methodes.ToLowerFirstLetterCapitalize(reader.GetString(1)), Methodes.ToLowerFirstLetterCapitalize(reader.GetString(2)), Methodes.ToLowerFirstLetterCapitalize(reader.GetString(3)), Methodes.ToLowerFirstLetterCapitalize(reader.GetString(4)), reader.GetString(5), reader.GetDecimal(6), reader.GetString(7), Methodes.ToLowerFirstLetterCapitalize(reader.GetString(8)), reader.GetString(9)));
                            }
                            req.Connection.Close();
                            req.Parameters.Clear();
                        }
                        // The two checkboxes are passed as flags that decide whether the category
                        // column and the lot column are included.
                        report = new RENSATIX.Rapports.PriseInventaire.XtraPriseInventaire(header, lstPriseInv, chkInclColCategorieProduit.Checked, chkInclColLotTeinture.Checked);
                        // The label is rebuilt from scratch on every run, so the date text is not
                        // appended twice.
                        if (Langue.IsAnglais()) lblDateDebut.Text = "Beginning of stocktaking : "; else lblDateDebut.Text = "Début de la prise d'inventaire : ";
                        PriseInventaire.Date firstDate;
                        firstDate = PriseInventaire.Date.GetDate(0);

                        // The start date for all categories is shown on the form, and the
                        // category's own date is shown too when a category is chosen.
                        if (firstDate != null) lblDateDebut.Text += firstDate.DateDePrise.ToLongDateString();
                        if (cmbCategorie.SelectedIndex > 0)
                        {
                            PriseInventaire.Date datePriseInv;
                            datePriseInv = PriseInventaire.Date.GetDate((int)cmbCategorie.SelectedValue);
                            if (datePriseInv != null) lblDatePriseInvPourCategorie.Text = datePriseInv.DateDePrise.ToLongDateString();
                        }

                        break;
                    }

                // The delivery slip report reads unshipped products through MethodesRapport
                // instead of building SQL here.
                case Rapport.Type.bonsDeLivraison:
                    {
                        DateTime date;
                        date = DateTime.Now;
                        // Defaults to today when no date is entered.
                        if (!string.IsNullOrWhiteSpace(dtpLivNonExp.txtDate.Text) && dtpLivNonExp.Date.Date != new DateTime(1, 1, 1).Date) date = dtpLivNonExp.Date;

                        header.StrEnDateDu = (Langue.IsAnglais() ? "Preparation slip generated until " : "Bon de préparation généré en date du ") + date.ToLongDateString();
                        if (cmbSuccursale.SelectedIndex > 0) header.Branch = cmbSuccursale.Text;

                        MethodesRapport.OrdonnerPar ordre;
                        // Creation date is the default order when none of the other three options
                        // is checked.
                        ordre = MethodesRapport.OrdonnerPar.dateCreation;
                        if (rdnDateLivraisonCueillette.Checked) ordre = MethodesRapport.OrdonnerPar.dateLivaisonOuCueillette;
                        else if (rdnCodeProduit.Checked) ordre = MethodesRapport.OrdonnerPar.codeProduit;
                        else if (rdnDescriptionProduit.Checked) ordre = MethodesRapport.OrdonnerPar.descriptionProduit;

                        // Category 0 is passed when none is chosen; the report receives the same
                        // id.
                        report = new RENSATIX.Rapports.Gestion.XtraLivraisonsNonExpediees(header, MethodesRapport.GetProduitsNonExp(date, idSucc, Convert.ToInt32(cmbCategorie.SelectedValue), chkExclureProduitsEnCommande.Checked, ordre), Convert.ToInt32(cmbCategorie.SelectedValue));
                        break;
                    }

                // The return-slip report filters requisitions by supplier, status and opening
                // date, and reads them with Dapper.
                case Rapport.Type.bonDeRetour:
                    {
                        // An end date earlier than the start date is moved up to the start date,
                        // which also changes the control.
                        if (!string.IsNullOrWhiteSpace(dteDateAu.txtDate.Text) && dteDateDu.Date > dteDateAu.Date) dteDateAu.Date = dteDateDu.Date;
                        // Only one status radio button is expected to be checked. With none
                        // checked, the header has no status and no status condition is added.
                        if (radEnTransit.Checked) header.Statut = Langue.IsAnglais() ? "In transit" : "En transit";
                        else if (radFerme.Checked) header.Statut = Langue.IsAnglais() ? "Closed" : "Fermé";
                        else if (radOuvert.Checked) header.Statut = Langue.IsAnglais() ? "Open" : "Ouvert";
                        else if (rdnEnCours.Checked) header.Statut = Langue.IsAnglais() ? "In progress" : "En cours";

                        if (!string.IsNullOrWhiteSpace(dteDateDu.txtDate.Text) && dteDateDu.Date.Date != new DateTime(1, 1, 1).Date) header.FromDate = dteDateDu.Date;
                        if (!string.IsNullOrWhiteSpace(dteDateAu.txtDate.Text) && dteDateAu.Date.Date != new DateTime(1, 1, 1).Date) header.ToDate = dteDateAu.Date;
                        Comptabilite.Fournisseur fourn;
                        fourn = null;
                        // If the supplier number is not found, fourn stays null and neither the
                        // @idFourn parameter nor the supplier filter is added.
                        if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                        {
                            fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim(), null, null, 0, null, null);
                            if (fourn != null) header.Supplier = fourn.Nom;
                        }

                        List<Rapports.Requisition.Requisition> lstRequisitions;

                        string sql;
                        // The lines come from requisitions left-joined to their details, so a
                        // requisition with no detail still gives one row. Product descriptions and
                        // units fall back to the detail's own values when no stock product
                        // matches. The supplier join is an inner join.
                        sql = "SELECT r.numero Numero, r.date_ouverture DateOuverture, ifnull(p.descriptionfr, dtl.description) ProduitFr, ifnull(p.descriptionan, dtl.description) ProduitAn, dtl.quantite Quantite, ifnull(um.codefr, um2.CodeFr) UM, r.no_retour RMA, f.nom Fournisseur," +
                            " r.description Commentaire, r.statut Statut, r.date_entransit DateEnTransit FROM requisitions as r left join requisitions_detail as dtl on dtl.idrequisitions = r.idrequisitions left join stock as stck on stck.id = dtl.idstock left join produit as p on p.id = stck.idproduit join fournisseur_s as f on f.idfournisseur = r.idfournisseur left join unite_vente as um on um.id = p.unitemesureproduit left join unite_vente as um2 on um2.id = dtl.idunite_mesure where r.idrequisitions > 0";

                        string orderBy;
                        orderBy = " order by r.numero;";

                        string du;
                        du = "";
                        string avecFourn;
                        avecFourn = "";
                        string suite;
                        suite = "";

                        if (fourn != null) avecFourn = " and r.idfournisseur = @idFourn";
                        // du holds both date conditions, with the end condition appended to it.
                        // Example: with both dates entered, it holds the ">=" test followed by the
                        // "<=" test.
                        if (!string.IsNullOrWhiteSpace(dteDateDu.txtDate.Text) && dteDateDu.Date.Date != new DateTime(1, 1, 1).Date) du = " and date(r.date_ouverture) >= date(@du)";
                        if (!string.IsNullOrWhiteSpace(dteDateAu.txtDate.Text) && dteDateAu.Date.Date != new DateTime(1, 1, 1).Date) du += " and date(r.date_ouverture) <= date(@au)";

                        // Status codes used in the SQL: 0 open, 1 in transit, 2 closed, 3 in
                        // progress. These match the header labels above.
                        if (radOuvert.Checked) suite = " and r.statut = 0";
                        if (radFerme.Checked) suite = " and r.statut = 2";
                        if (radEnTransit.Checked) suite = " and r.statut = 1";
                        if (rdnEnCours.Checked) suite = " and r.statut = 3";

                        // Every fragment starts with " and", so the fragments can follow the base
                        // "where r.idrequisitions > 0" in any order. The order by must stay last.
                        sql = sql + avecFourn + suite + du + orderBy;

                        using (IDbConnection connection = new MySqlConnection(Util.GetConnectionString(null, true)))
                        {
                            var parametres = new DynamicParameters();
                            // Each parameter is added under the same test as its SQL fragment, so
                            // the SQL refers only to parameters that exist.
                            if (!string.IsNullOrWhiteSpace(dteDateDu.txtDate.Text) && dteDateDu.Date.Date != new DateTime(1, 1, 1).Date) parametres.Add("@du", dteDateDu.Date, DbType.Date, ParameterDirection.Input);
                            if (!string.IsNullOrWhiteSpace(dteDateAu.txtDate.Text) && dteDateAu.Date.Date != new DateTime(1, 1, 1).Date) parametres.Add("@au", dteDateAu.Date, DbType.Date, ParameterDirection.Input);
                            if (fourn != null) parametres.Add("@idFourn", fourn.IdFournisseur, DbType.Int32, ParameterDirection.Input);
                            if (connection.State == ConnectionState.Closed) connection.Open();
                            // Dapper maps rows by the column aliases, so the aliases must match
                            // the Requisition property names.
                            lstRequisitions = connection.Query<Rapports.Requisition.Requisition>(sql, parametres, commandType: CommandType.Text).ToList();
                        }

                        // The returns report receives the header with its status, dates and
                        // supplier, together with the mapped requisitions.
                        report = new RENSATIX.Rapports.Requisition.XtraRequisition(header, lstRequisitions);

                        break;
                    }
                // The client return slip uses the same status codes, date rules and Dapper
                // mapping, over requisition_fournisseur rows tied to a client transaction.
                case Rapport.Type.bonDeRetourClient:
                    {
                        if (!string.IsNullOrWhiteSpace(dteDateAu.txtDate.Text) && dteDateDu.Date > dteDateAu.Date) dteDateAu.Date = dteDateDu.Date;
                        if (radEnTransit.Checked) header.Statut = Langue.IsAnglais() ? "In transit" : "En transit";
                        else if (radFerme.Checked) header.Statut = Langue.IsAnglais() ? "Closed" : "Fermé";
                        else if (radOuvert.Checked) header.Statut = Langue.IsAnglais() ? "Open" : "Ouvert";
                        else if (rdnEnCours.Checked) header.Statut = Langue.IsAnglais() ? "In progress" : "En cours";

                        if (!string.IsNullOrWhiteSpace(dteDateDu.txtDate.Text) && dteDateDu.Date.Date != new DateTime(1, 1, 1).Date) header.FromDate = dteDateDu.Date;
                        if (!string.IsNullOrWhiteSpace(dteDateAu.txtDate.Text) && dteDateAu.Date.Date != new DateTime(1, 1, 1).Date) header.ToDate = dteDateAu.Date;
                        Comptabilite.Client client;
                        client = null;
                        // If the client number is not found, client stays null and neither the
                        // @idClient parameter nor the client filter is added.
                        if (!string.IsNullOrWhiteSpace(txtClient.Text))
                        {
                            client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
                            // The client name goes into the Supplier header field.
                            if (client != null) header.Supplier = client.NomToString;
                        }

                        List<Rapports.Requisition.Requisition> lstRequisitions;

                        string sql;
                        // The client name is the company name when type_client is 1, and otherwise
                        // first name, a space and last name. Text columns are wrapped in ifnull so
                        // empty strings reach the mapped objects.
                        sql = "SELECT r.numero Numero, r.date_ouverture DateOuverture, ifnull(p.descriptionfr, ifnull(dtl.description,'')) ProduitFr, ifnull(p.descriptionan, ifnull(dtl.description,'')) ProduitAn, ifnull(rd.quantite,0) Quantite, ifnull(um.codefr, ifnull(um2.codefr,'')) UM, " +
                            "if(c.type_client = 1, IFNULL(c.nom, ''), CONCAT(IFNULL(c.prenom, ''), ' ', IFNULL(c.nom, ''))) Client, ifnull(r.description,'') Commentaire, r.statut Statut, r.date_entransit DateEnTransit FROM requisition_fournisseur as r left join requisition_fournisseur_detail as rd on rd.idrequisition_fournisseur = r.idrequisition_fournisseur " +
                            "left join transactions_detail as dtl on dtl.idtransactions_detail = rd.idligne_transaction left join stock as stck on stck.id = dtl.idstock left join produit as p on p.id = dtl.idproduit join transactions as t on t.idtransactions = r.idtransaction join client_s as c on c.idclient = t.idclient left join unite_vente as um on um.id = p.unitemesureproduit left join unite_vente as um2 on um2.id = dtl.idunite_mesure where r.idrequisition_fournisseur > 0";

                        string orderBy;
                        orderBy = " order by r.numero;";

                        string du;
                        du = "";
                        string avecclient;
                        avecclient = "";
                        string suite;
                        suite = "";

                        // The client condition is on the transaction's client, since the
                        // requisition rows link to clients only through their transaction.
                        if (client != null) avecclient = " and t.idclient = @idClient";
                        if (!string.IsNullOrWhiteSpace(dteDateDu.txtDate.Text) && dteDateDu.Date.Date != new DateTime(1, 1, 1).Date) du = " and date(r.date_ouverture) >= date(@du)";
                        if (!string.IsNullOrWhiteSpace(dteDateAu.txtDate.Text) && dteDateAu.Date.Date != new DateTime(1, 1, 1).Date) du += " and date(r.date_ouverture) <= date(@au)";

                        if (radOuvert.Checked) suite = " and r.statut = 0";
                        if (radFerme.Checked) suite = " and r.statut = 2";
                        if (radEnTransit.Checked) suite = " and r.statut = 1";
                        if (rdnEnCours.Checked) suite = " and r.statut = 3";

                        // As for supplier returns, the fragments start with " and" and the order
                        // by comes last.
                        sql = sql + avecclient + suite + du + orderBy;

                        using (IDbConnection connection = new MySqlConnection(Util.GetConnectionString(null, true)))
                        {
                            var parametres = new DynamicParameters();
                            if (!string.IsNullOrWhiteSpace(dteDateDu.txtDate.Text) && dteDateDu.Date.Date != new DateTime(1, 1, 1).Date) parametres.Add("@du", dteDateDu.Date, DbType.Date, ParameterDirection.Input);
                            if (!string.IsNullOrWhiteSpace(dteDateAu.txtDate.Text) && dteDateAu.Date.Date != new DateTime(1, 1, 1).Date) parametres.Add("@au", dteDateAu.Date, DbType.Date, ParameterDirection.Input);
                            if (client != null) parametres.Add("@idClient", client.IdClient, DbType.Int32, ParameterDirection.Input);
                            if (connection.State == ConnectionState.Closed) connection.Open();
                            lstRequisitions = connection.Query<Rapports.Requisition.Requisition>(sql, parametres, commandType: CommandType.Text).ToList();
                        }

                        // The same Requisition list type feeds the client report class.
                        report = new RENSATIX.Rapports.RequisitionClient.XtraRequisitionClient(header, lstRequisitions);

                        break;
                    }
                case Rapport.Type.backorder:
                    {
                        // This report uses the list filled by the on-screen search, not a fresh
                        // query, so the search must be run first.
                        if (lstProduitBO == null || !(lstProduitBO.Count > 0))
                        {
                            this.Cursor = Cursors.Default;
                            string message;
                            if (Langue.IsAnglais()) message = "Your report is empty. Please generate your report on screen using the \"Search\" button."; else message = "Votre rapport est vide. Svp générer votre rapport à l'écran à l'aide du bouton « Rechercher ».";
                            MessageBox.Show(message, "Attention");
                            return;
                        }
                        if (cmbSuccursale.SelectedIndex > 0) header.Branch = cmbSuccursale.Text;
                        if (!string.IsNullOrWhiteSpace(txtFournisseurBO.Text)) header.Supplier = lblFournisseurBO.Text;
                        // The back-order report prints the stored list as it is; the header fields
                        // only label the filters that were used for the search.
                        report = new RENSATIX.Rapports.Commande.XtraBO(header, lstProduitBO);
                        break;
                    }

                case Rapport.Type.minimumMaximum:
                    {
                        // Also uses the list from the on-screen search.
                        if (lstMin == null || !(lstMin.Count > 0))
                        {
                            this.Cursor = Cursors.Default;
                            string message;
                            if (Langue.IsAnglais()) message = "Your report is empty. Please generate your report on screen using the \"Search\" button."; else message = "Votre rapport est vide. Svp générer votre rapport à l'écran à l'aide du bouton « Rechercher ».";
                            MessageBox.Show(message, "Attention");
                            return;
                        }
                        if (cmbSuccursale.SelectedIndex > 0) header.Branch = cmbSuccursale.Text;
                        if (!string.IsNullOrWhiteSpace(txtFournisseurMin.Text)) header.Supplier = lblFournisseurMin.Text;
                        if (cmbCategorieMin.SelectedIndex > 0) header.CategorieDe = cmbCategorieMin.Text;
                        // The Installation header field carries which quantity the min-max
                        // comparison was based on. With neither option checked, it stays unset.
                        if (rdQteEnMain.Checked) header.Installation = Langue.IsAnglais() ? "According to the on hand quantity" : "Selon la quantité en main";
                        else if (rdQteDispo.Checked) header.Installation = Langue.IsAnglais() ? "According to the available quantity" : "Selon la quantité disponible";
                        report = new RENSATIX.Rapports.Commande.XtraMinMax(header, lstMin);
                        break;
                    }

                case Rapport.Type.produitsEnCommande:
                    {
                        // Also uses the list from the on-screen search. The total is computed from
                        // that same list.
                        if (lstProduitEnCommande == null || !(lstProduitEnCommande.Count > 0))
                        {
                            this.Cursor = Cursors.Default;
                            string message;
                            if (Langue.IsAnglais()) message = "Your report is empty. Please generate your report on screen using the \"Search\" button."; else message = "Votre rapport est vide. Svp générer votre rapport à l'écran à l'aide du bouton « Rechercher ».";
                            MessageBox.Show(message, "Attention");
                            return;
                        }
                        if (cmbSuccursale.SelectedIndex > 0) header.Branch = cmbSuccursale.Text;
                        if (!string.IsNullOrWhiteSpace(txtFournEnCommande.Text)) header.Supplier = lblFournEnCommande.Text;
                        if (!string.IsNullOrWhiteSpace(txtProduitEnCommande.Text)) header.ProduitDe = lblDescriptionEnCommande.Text;
                        if (!string.IsNullOrWhiteSpace(dtpReceptionDu.txtDate.Text) && dtpReceptionDu.Date.Date != new DateTime(1, 1, 1).Date) header.FromDate = dtpReceptionDu.Date;
                        if (!string.IsNullOrWhiteSpace(dtpReceptionAu.txtDate.Text) && dtpReceptionAu.Date.Date != new DateTime(1, 1, 1).Date) header.ToDate = dtpReceptionAu.Date;
                        if (cmbStatut.SelectedIndex > 0) header.Statut = cmbStatut.Text;
                        if (cmbModeLivraison.SelectedIndex > 0) header.ModeLivraison = cmbModeLivraison.Text;
                        decimal total;
                        // CalculerTotalCommande computes the total from the same list that is
                        // printed, so the total matches the printed lines.
                        total = CalculerTotalCommande(lstProduitEnCommande);
                        report = new RENSATIX.Rapports.Commande.XtraEnCommande(header, lstProduitEnCommande, total);
                        break;
                    }

                case Rapport.Type.commandesNonConfirmees:
                    {
                        List<Entites.CommandeFournisseur> lstCmd;
                        lstCmd = new List<CommandeFournisseur>();
                        // Reads grid cells by position 1 to 7. Cells 2 and 3 must hold date
                        // strings, or Convert.ToDateTime throws.
                        for (int row = 0; row < dgvCommandeNonConfirme.RowCount; row++)
                        {
                            // Cell 0 is not read. Cells 1 and 4 to 7 are cast directly to string.
                            CommandeFournisseur cmd;
                            cmd = new CommandeFournisseur();
                            cmd.NoCommande = (string)dgvCommandeNonConfirme.Rows[row].Cells[1].Value;
                            cmd.Date = Convert.ToDateTime((string)dgvCommandeNonConfirme.Rows[row].Cells[2].Value);
                            cmd.DateReceptionPrevue = Convert.ToDateTime((string)dgvCommandeNonConfirme.Rows[row].Cells[3].Value);
                            cmd.Fournisseur = (string)dgvCommandeNonConfirme.Rows[row].Cells[4].Value;
                            cmd.StrUsager = (string)dgvCommandeNonConfirme.Rows[row].Cells[5].Value;
                            cmd.StrSuccursale = (string)dgvCommandeNonConfirme.Rows[row].Cells[6].Value;
                            cmd.Commentaire = (string)dgvCommandeNonConfirme.Rows[row].Cells[7].Value;
                            lstCmd.Add(cmd);
                        }
                        // An empty grid produces no rows and stops with the same search message as
                        // the other on-screen lists.
                        if (!(lstCmd.Count > 0))
                        {
                            string message;
                            if (Langue.IsAnglais()) message = "Your report is empty. Please generate your report on screen using the \"Search\" button."; else message = "Votre rapport est vide. Svp générer votre rapport à l'écran à l'aide du bouton « Rechercher ».";
                            MessageBox.Show(message, "Attention");
                            return;
                        }
                        if (cmbSuccursale.SelectedIndex > 0) header.Branch = cmbSuccursale.Text;
                        if (!string.IsNullOrWhiteSpace(txtNCFournisseur.Text)) header.Supplier = lblNCFournisseur.Text;
                        report = new RENSATIX.Rapports.Commande.XtraNonConfirme(header, lstCmd);
                        break;
                    }


                case Rapport.Type.mouvementInventaire:
                    {
                        // Rebuilds the movement grid before printing. An empty grid stops
                        // silently, with no message shown.
                        btnGenererHistorique_Click(null, null);
                        // The movement report depends on the grid rebuilt by this call, so the row
                        // count is checked right after it.
                        if (!(dgvMouvement.RowCount > 0)) return;
                        if (!string.IsNullOrWhiteSpace(dtpDu.txtDate.Text) && dtpDu.Date.Date != new DateTime(1, 1, 1).Date) header.FromDate = dtpDu.Date;
                        if (!string.IsNullOrWhiteSpace(dtpAu.txtDate.Text) && dtpAu.Date.Date != new DateTime(1, 1, 1).Date) header.ToDate = dtpAu.Date;
                        if (!string.IsNullOrWhiteSpace(txtProduit.Text))
                        {
                            Produit produit;
                            produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduit.Text.Trim(), null, null, true);
                            if (produit != null) header.ProduitDe = Langue.IsAnglais() ? produit.descriptionAn : produit.descriptionFr;
                        }
                        if (!string.IsNullOrWhiteSpace(txtUsager.Text)) header.Salesperson = txtUsager.Text.Trim();
                        // The branch name is taken from the selected Succursale object rather than
                        // from the combo text.
                        if (cmbSuccursale.SelectedIndex > 0) header.Branch = ((Succursale)cmbSuccursale.SelectedItem).nom;
                        if (!string.IsNullOrWhiteSpace(txtReference.Text)) header.Reference = txtReference.Text.Trim();

                        // The report is built from the form's lstAffMouvement list. The header
                        // fields above only describe the filters.
                        report = new RENSATIX.Rapports.Historique.XtraRoulementInv(header, lstAffMouvement, false);
                        break;
                    }
            }


            // report stays null when no case produced one; only the cursor is reset then.
            if (report != null)
            {
                // The document is created before the print window opens, so the window receives
                // pages that are already built.
                report.CreateDocument();
                // The print window receives the report already laid out.
                frmPrint frmPrint;
                frmPrint = new frmPrint(report);
                // Show opens the window without blocking, so the cursor reset below runs right
                // away.
                frmPrint.Show();
            }

            this.Cursor = Cursors.Default;
        }
    }
}
