/*
 * Builds and refreshes the include/exclude choices for a management report, then lets the user
 * edit them in a modal dialog. The handler ranks the chosen groupings and, when both dates are
 * set, runs one query picked by the report-type radio buttons and the graph checkbox. For each
 * chosen grouping it then reconciles the form-level lstSelection against the returned rows: it
 * adds keys not yet listed and drops keys no longer present. lstSelection persists between clicks,
 * so entries that survive keep whatever state the dialog last returned for them. After the dialog
 * closes, the field is replaced by the dialog's list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ClosedXML.Excel;
using Dapper;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.Rapports.Gestion;
using Syncfusion.Pdf;
using Color = System.Drawing.Color;
using Group = RENSATIX.frmStatistiqueVente2.Group;
using EnumGroup = RENSATIX.frmStatistiqueVente2.EnumGroup;
using static RENSATIX.Util;
using ControlesRensatix;
using static RENSATIX.Methodes;

namespace RENSATIX
{
    public partial class frmRapportGestion2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Runs in three phases: rank the groupings, fetch rows with the current filters, then
        /// merge one block of selections per grouping before opening frmRapportInclureExclure.
        /// </summary>
        private void btnInclureExclure_Click(object sender, EventArgs e)
        {
            // The busy cursor covers the query and the per-row lookups below; it is set back to
            // the default before the dialog opens.
            Cursor = Cursors.AppStarting;

            // Created on the first click only; later clicks reuse the same list so earlier choices
            // carry over.
            if (lstSelection == null)
                lstSelection = new List<frmRapportInclureExclure.Selection>();

            // lstGroupe is passed only to the query builders that take the grouping order, to
            // build their grouped SQL.
            List<Group> lstGroupe = new List<Group>();
            // Levels count down from the top of the list view, so the first item gets the highest
            // level and the last gets 0; with three items the levels are 2, 1, 0.
            int niveau = lstViewGroupSelectionne.Items.Count - 1;
            foreach (ListViewItem item in lstViewGroupSelectionne.Items)
            {
                // Each item's Tag holds the group's integer ID; Niveau is written onto the Group
                // object held in lstGroups itself, so the ranking stays on those shared objects
                // after this click.
                var group = lstGroups.Find(gr => gr.IdGroup == (int)item.Tag);
                group.Niveau = niveau;
                lstGroupe.Add(group);
                niveau--;
            }

            // These receive the codes of the chosen category bounds; they stay empty when a bound
            // combo is left at index 0.
            string DeCateg = string.Empty;
            string ACateg = string.Empty;
            // At most one of these lists is filled below; both stay null when no query runs, and
            // the switch further down branches on exactly that.
            List<AchatVsVente> lstAchatsVsVentes = null;
            List<RENSATIX.Rapports.Gestion.Achat> lstAchat = null;

            // A DateTimeEdit with no value reports DateTime.MinValue (year 1, January 1), so both
            // dates must be chosen before any query runs; otherwise only the category and supplier
            // groupings get entries, taken from the full master lists.
            if (dtpDu.DateTime.Date != new DateTime(1, 1, 1).Date && dtpAu.DateTime.Date != new DateTime(1, 1, 1).Date)
            {
                // The connection is disposed at the end of this block; the query results are fully
                // materialised with ToList before that happens.
                using (IDbConnection db = new MySqlConnection(GetConnectionString()))
                {
                    // Only the dates are always bound; every other parameter is added just when
                    // its filter is filled in, so a blank field adds no parameter at all.
                    var p = new DynamicParameters();
                    p.Add("@du", dtpDu.DateTime, DbType.Date);
                    p.Add("@au", dtpAu.DateTime, DbType.Date);

                    // Product bounds are trimmed so surrounding spaces do not change the range;
                    // whitespace-only text counts as no bound.
                    if (!string.IsNullOrWhiteSpace(txtProduitDe.Text))
                        p.Add("@prodDe", txtProduitDe.Text.Trim(), DbType.String);
                    if (!string.IsNullOrWhiteSpace(txtProduitA.Text))
                        p.Add("@prodA", txtProduitA.Text.Trim(), DbType.String);
                    // Index 0 of these combos adds no filter, so only a real choice binds @succ or
                    // @idUser.
                    if (cmbSuccursale.SelectedIndex > 0)
                        p.Add("@succ", Convert.ToInt32(cmbSuccursale.SelectedValue), DbType.Int32);
                    if (cmbVendeur.SelectedIndex > 0)
                        p.Add("@idUser", Convert.ToInt32(cmbVendeur.SelectedValue), DbType.Int32);
                    if (cmbCategorieDe.SelectedIndex > 0)
                    {
                        // The combo holds the category ID, but the query is filtered by category
                        // code, so the ID is mapped to its Code through the cached category list.
                        var cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Convert.ToInt32(cmbCategorieDe.SelectedValue));
                        DeCateg = cat.Code;
                        p.Add("@deCat", cat.Code, DbType.String);
                    }
                    if (cmbCategorieA.SelectedIndex > 0)
                    {
                        // The upper category bound is resolved the same way as the lower one and
                        // may point to a different category.
                        var cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Convert.ToInt32(cmbCategorieA.SelectedValue));
                        ACateg = cat.Code;
                        p.Add("@aCat", cat.Code, DbType.String);
                    }
                    if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                    {
                        // The supplier is looked up by the number typed in; if no supplier
                        // matches, @idFourn is not bound and the supplier filter is silently
                        // dropped.
                        var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
                        if(fourn != null)
                            p.Add("@idFourn", fourn.IdFournisseur, DbType.Int32);
                    }

                    // The connection is opened once here so that whichever single query runs below
                    // uses it.
                    if (db.State == ConnectionState.Closed)
                        db.Open();

                    // Provision and purchase reports each have a plain and a graph query and both
                    // fill lstAchat; the purchases-versus-sales report fills lstAchatsVsVentes and
                    // ignores the graph checkbox. The plain provision query is the only purchase
                    // query built without the grouping list. If no radio button matches, neither
                    // list is filled.
                    if (rdnProvisionTransport.Checked && !chkGraphique.Checked)
                    {
                        lstAchat = db.Query<RENSATIX.Rapports.Gestion.Achat>(GetQueryProvisionV2(), p, commandType: CommandType.Text).ToList();
                    }
                    else if (rdnProvisionTransport.Checked && chkGraphique.Checked)
                    {
                        lstAchat = db.Query<RENSATIX.Rapports.Gestion.Achat>(GetQueryProvisionGraph(lstGroupe), p, commandType: CommandType.Text).ToList();
                    }
                    else if (rdnAchat.Checked && !chkGraphique.Checked)
                    {
                        lstAchat = db.Query<RENSATIX.Rapports.Gestion.Achat>(GetQueryAchat(lstGroupe), p, commandType: CommandType.Text).ToList();
                    }
                    else if (rdnAchat.Checked && chkGraphique.Checked)
                    {
                        lstAchat = db.Query<RENSATIX.Rapports.Gestion.Achat>(GetQueryAchatGraph(lstGroupe), p, commandType: CommandType.Text).ToList();
                    }
                    else if (rdnAchatsVsVentes.Checked)
                    {
                        lstAchatsVsVentes = db.Query<AchatVsVente>(GetQueryAchatVsVente(), p, commandType: CommandType.Text).ToList();
                    }
                }
            }

            // Second pass over the same selected groupings; each grouping reconciles only the
            // selections tagged with its own group, so groupings do not interfere with one
            // another.
            foreach (ListViewItem item in lstViewGroupSelectionne.Items)
            {
                // The boxed int Tag can be unboxed straight to EnumGroup because the enum's
                // underlying type is int.
                EnumGroup groupe = (EnumGroup)item.Tag;

                switch ((int)item.Tag)
                {
                    // Year grouping: add a selection for each distinct year in the rows, then
                    // remove year selections whose year no longer occurs.
                    case (int)EnumGroup.annee:

                        // lstAchat is checked first, but since the query chain fills only one
                        // list, at most one of these branches runs.
                        if (lstAchat != null)
                        {
                            var regroupement = lstAchat.GroupBy(i => i.Annee);

                            foreach (var pair in regroupement)
                            {
                                // The Exists check keeps each year listed once and leaves an
                                // existing entry untouched, so its state from the previous dialog
                                // is kept; only new years are created, with true as the last
                                // argument.
                                if (!lstSelection.Exists(s => s.Group == EnumGroup.annee && s.ID == pair.Key))
                                    lstSelection.Add(new frmRapportInclureExclure.Selection(pair.Key, Langue.IsAnglais() ? $"YEAR {pair.Key}" : $"ANNÉE {pair.Key}", EnumGroup.annee, true));
                            }

                            // Pruning: the IDs of year selections no longer matched by any row are
                            // collected first, then removed, so the dialog never offers a year
                            // absent from the current result.
                            var idsAbsents = new List<int>();

                            foreach (var selection in lstSelection.FindAll(s => s.Group == EnumGroup.annee))
                            {
                                if (!lstAchat.Exists(inv => inv.Annee == selection.ID))
                                    idsAbsents.Add(selection.ID);
                            }

                            // RemoveAll is scoped to the year group, so an identical numeric ID in
                            // another group, such as a category with the same number, is not
                            // affected.
                            idsAbsents.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.annee && s.ID == id));
                        }
                        else if (lstAchatsVsVentes != null)
                        {
                            var regroupement = lstAchatsVsVentes.GroupBy(i => i.Annee);

                            foreach (var pair in regroupement)
                            {
                                if (!lstSelection.Exists(s => s.Group == EnumGroup.annee && s.ID == pair.Key))
                                    lstSelection.Add(new frmRapportInclureExclure.Selection(pair.Key, Langue.IsAnglais() ? $"YEAR {pair.Key}" : $"ANNÉE {pair.Key}", EnumGroup.annee, true));
                            }

                            var idsAbsents = new List<int>();

                            foreach (var selection in lstSelection.FindAll(s => s.Group == EnumGroup.annee))
                            {
                                if (!lstAchatsVsVentes.Exists(inv => inv.Annee == selection.ID))
                                    idsAbsents.Add(selection.ID);
                            }

                            idsAbsents.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.annee && s.ID == id));
                        }

                        break;
                    // Month grouping uses the month number (1 to 12) as the ID. For example, if
                    // the rows hold months 3 and 4 and an earlier click left months 2 and 3, month
                    // 4 is added, month 3 keeps its state and month 2 is removed.
                    case (int)EnumGroup.mois:
                        if (lstAchat != null)
                        {
                            var regroupement = lstAchat.GroupBy(i => i.Mois);

                            foreach (var pair in regroupement)
                            {
                                // The label is the month's full name in the current thread
                                // culture, not the Langue setting, uppercased; the current year
                                // only serves to build a valid date, and a Mois outside 1 to 12
                                // would make the DateTime constructor throw.
                                if (!lstSelection.Exists(s => s.Group == EnumGroup.mois && s.ID == pair.Key))
                                    lstSelection.Add(new frmRapportInclureExclure.Selection(pair.Key, new DateTime(DateTime.Now.Year, pair.Key, 1).ToString("MMMM").ToUpper(), EnumGroup.mois, true));
                            }

                            var idsAbsents = new List<int>();

                            foreach (var selection in lstSelection.FindAll(s => s.Group == EnumGroup.mois))
                            {
                                if (!lstAchat.Exists(inv => inv.Mois == selection.ID))
                                    idsAbsents.Add(selection.ID);
                            }

                            idsAbsents.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.mois && s.ID == id));
                        }
                        else if (lstAchatsVsVentes != null)
                        {
                            var regroupement = lstAchatsVsVentes.GroupBy(i => i.Mois);

                            foreach (var pair in regroupement)
                            {
                                if (!lstSelection.Exists(s => s.Group == EnumGroup.mois && s.ID == pair.Key))
                                    lstSelection.Add(new frmRapportInclureExclure.Selection(pair.Key, new DateTime(DateTime.Now.Year, pair.Key, 1).ToString("MMMM").ToUpper(), EnumGroup.mois, true));
                            }

                            var idsAbsents = new List<int>();

                            foreach (var selection in lstSelection.FindAll(s => s.Group == EnumGroup.mois))
                            {
                                if (!lstAchatsVsVentes.Exists(inv => inv.Mois == selection.ID))
                                    idsAbsents.Add(selection.ID);
                            }

                            idsAbsents.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.mois && s.ID == id));
                        }
                        break;
                    // Week grouping uses the week number from the rows as the ID; the label needs
                    // a real date, which is taken from the rows themselves.
                    case (int)EnumGroup.semaine:
                        if (lstAchat != null)
                        {
                            var regroupement = lstAchat.GroupBy(i => i.Semaine);

                            foreach (var pair in regroupement)
                            {
                                if (!lstSelection.Exists(s => s.Group == EnumGroup.semaine && s.ID == pair.Key))
                                {
                                    // The label comes from the invoice date of the first row of
                                    // the group in query order, passed through
                                    // Methodes.StartOfWeek and formatted as day and full month
                                    // name.
                                    DateTime firstDate = pair.ToList()[0].DateFacture;
                                    lstSelection.Add(new frmRapportInclureExclure.Selection(pair.Key, !Langue.IsAnglais() ? $"SEMAINE DU {Methodes.StartOfWeek(firstDate).ToString("dd MMMM").ToUpper()}" : $"WEEK OF {Methodes.StartOfWeek(firstDate).ToString("dd MMMM").ToUpper()}", EnumGroup.semaine, true));
                                }
                            }

                            var idsAbsents = new List<int>();

                            foreach (var selection in lstSelection.FindAll(s => s.Group == EnumGroup.semaine))
                            {
                                if (!lstAchat.Exists(inv => inv.Semaine == selection.ID))
                                    idsAbsents.Add(selection.ID);
                            }

                            idsAbsents.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.semaine && s.ID == id));
                        }
                        else if (lstAchatsVsVentes != null)
                        {
                            var regroupement = lstAchatsVsVentes.GroupBy(i => i.Semaine);

                            foreach (var pair in regroupement)
                            {
                                if (!lstSelection.Exists(s => s.Group == EnumGroup.semaine && s.ID == pair.Key))
                                {
                                    // These rows expose their date as Date rather than
                                    // DateFacture, so the week label is built from that property.
                                    DateTime firstDate = pair.ToList()[0].Date;
                                    lstSelection.Add(new frmRapportInclureExclure.Selection(pair.Key, !Langue.IsAnglais() ? $"SEMAINE DU {Methodes.StartOfWeek(firstDate).ToString("dd MMMM").ToUpper()}" : $"WEEK OF {Methodes.StartOfWeek(firstDate).ToString("dd MMMM").ToUpper()}", EnumGroup.semaine, true));
                                }
                            }

                            var idsAbsents = new List<int>();

                            foreach (var selection in lstSelection.FindAll(s => s.Group == EnumGroup.semaine))
                            {
                                if (!lstAchatsVsVentes.Exists(inv => inv.Semaine == selection.ID))
                                    idsAbsents.Add(selection.ID);
                            }

                            idsAbsents.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.semaine && s.ID == id));
                        }
                        break;
                    // Category grouping is the only case besides supplier that still fills the
                    // list when no query ran.
                    case (int)EnumGroup.categorie:

                        // With no rows, every cached category is added if missing and nothing is
                        // pruned, so categories kept from earlier clicks stay listed.
                        if (lstAchat == null && lstAchatsVsVentes == null)
                        {
                            foreach (Entites.Categories cat in Singleton.GetInstance.LstCategories2)
                            {
                                if (!lstSelection.Exists(s => s.Group == EnumGroup.categorie && s.ID == cat.IdCategorie))
                                    lstSelection.Add(new frmRapportInclureExclure.Selection(cat.IdCategorie, Langue.IsAnglais() ? cat.DescriptionAn : cat.DescriptionFr, EnumGroup.categorie, true));
                            }
                        }
                        else if (lstAchat != null)
                        {
                            var regroupement = lstAchat.GroupBy(i => i.CategorieID);

                            foreach (var pair in regroupement)
                            {
                                // Category IDs found in the rows but absent from the cached list
                                // are skipped, so they get no entry. Because the pruning below
                                // checks the rows and not the cache, an older entry for such an ID
                                // is still kept.
                                var cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == pair.Key);

                                if (cat == null)
                                    continue;

                                if (!lstSelection.Exists(s => s.Group == EnumGroup.categorie && s.ID == cat.IdCategorie))
                                    lstSelection.Add(new frmRapportInclureExclure.Selection(cat.IdCategorie, Langue.IsAnglais() ? cat.DescriptionAn : cat.DescriptionFr, EnumGroup.categorie, true));
                            }

                            var idsAbsents = new List<int>();

                            // Category selections whose ID no longer appears in any row are
                            // removed, so the dialog matches the filtered data.
                            foreach (var selection in lstSelection.FindAll(s => s.Group == EnumGroup.categorie))
                            {
                                if (!lstAchat.Exists(inv => inv.CategorieID == selection.ID))
                                    idsAbsents.Add(selection.ID);
                            }

                            idsAbsents.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.categorie && s.ID == id));
                        }
                        else if (lstAchatsVsVentes != null)
                        {
                            var regroupement = lstAchatsVsVentes.GroupBy(i => i.CategorieID);

                            foreach (var pair in regroupement)
                            {
                                var cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == pair.Key);

                                if (cat == null)
                                    continue;

                                if (!lstSelection.Exists(s => s.Group == EnumGroup.categorie && s.ID == cat.IdCategorie))
                                    lstSelection.Add(new frmRapportInclureExclure.Selection(cat.IdCategorie, Langue.IsAnglais() ? cat.DescriptionAn : cat.DescriptionFr, EnumGroup.categorie, true));
                            }

                            var idsAbsents = new List<int>();

                            foreach (var selection in lstSelection.FindAll(s => s.Group == EnumGroup.categorie))
                            {
                                if (!lstAchatsVsVentes.Exists(inv => inv.CategorieID == selection.ID))
                                    idsAbsents.Add(selection.ID);
                            }

                            idsAbsents.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.categorie && s.ID == id));
                        }

                        break;
                    // Supplier grouping follows the category pattern: the full supplier list when
                    // no query ran, otherwise the suppliers found in the rows.
                    case (int)EnumGroup.fournisseur:

                        if (lstAchat == null && lstAchatsVsVentes == null)
                        {
                            // The boolean passed to GetLstFournisseur is kept as is; every
                            // supplier it returns and that is not yet listed is added, with its
                            // name as the label.
                            foreach (var fourn in Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(true))
                            {
                                if (!lstSelection.Exists(s => s.Group == EnumGroup.fournisseur && s.ID == fourn.IdFournisseur))
                                    lstSelection.Add(new frmRapportInclureExclure.Selection(fourn.IdFournisseur, fourn.Nom, EnumGroup.fournisseur, true));
                            }
                        }
                        else if (lstAchat != null)
                        {
                            var regroupement = lstAchat.GroupBy(i => i.FournisseurID);

                            foreach (var pair in regroupement)
                            {
                                // One database lookup per distinct supplier ID in the rows; IDs
                                // the lookup cannot resolve get no entry but are still tested by
                                // the pruning below.
                                var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(pair.Key);

                                if (fourn == null)
                                    continue;

                                if (!lstSelection.Exists(s => s.Group == EnumGroup.fournisseur && s.ID == fourn.IdFournisseur))
                                    lstSelection.Add(new frmRapportInclureExclure.Selection(fourn.IdFournisseur, fourn.Nom, EnumGroup.fournisseur, true));
                            }

                            var idsAbsents = new List<int>();

                            // Supplier selections with no matching row in the current result are
                            // dropped.
                            foreach (var selection in lstSelection.FindAll(s => s.Group == EnumGroup.fournisseur))
                            {
                                if (!lstAchat.Exists(inv => inv.FournisseurID == selection.ID))
                                    idsAbsents.Add(selection.ID);
                            }

                            idsAbsents.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.fournisseur && s.ID == id));
                        }
                        else if (lstAchatsVsVentes != null)
                        {
                            var regroupement = lstAchatsVsVentes.GroupBy(i => i.FournisseurID);

                            foreach (var pair in regroupement)
                            {
                                var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(pair.Key);

                                if (fourn == null)
                                    continue;

                                if (!lstSelection.Exists(s => s.Group == EnumGroup.fournisseur && s.ID == fourn.IdFournisseur))
                                    lstSelection.Add(new frmRapportInclureExclure.Selection(fourn.IdFournisseur, fourn.Nom, EnumGroup.fournisseur, true));
                            }

                            var idsAbsents = new List<int>();

                            foreach (var selection in lstSelection.FindAll(s => s.Group == EnumGroup.fournisseur))
                            {
                                if (!lstAchatsVsVentes.Exists(inv => inv.FournisseurID == selection.ID))
                                    idsAbsents.Add(selection.ID);
                            }

                            idsAbsents.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.fournisseur && s.ID == id));
                        }



                        break;
                    // Product grouping has no fallback: when no query ran, neither list is filled,
                    // so product selections are neither added nor pruned and stay as they were.
                    // The same holds for year, month and week.
                    case (int)EnumGroup.produit: // Produit

                        if (lstAchat != null)
                        {
                            var regroupement = lstAchat.GroupBy(i => i.ProduitID);

                            foreach (var pair in regroupement)
                            {
                                // Each distinct product ID triggers one lookup; unknown products
                                // are skipped.
                                var prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(pair.Key);

                                if (prod == null)
                                    continue;

                                // The label combines the product number with its description in
                                // the current language, separated by a pipe.
                                if (!lstSelection.Exists(s => s.Group == EnumGroup.produit && s.ID == prod.id))
                                    lstSelection.Add(new frmRapportInclureExclure.Selection(prod.id, $"{prod.numero} | {(Langue.IsAnglais() ? prod.descriptionAn : prod.descriptionFr)}", EnumGroup.produit, true));
                            }

                            var idsAbsents = new List<int>();

                            // Product selections absent from the current rows are removed.
                            foreach (var selection in lstSelection.FindAll(s => s.Group == EnumGroup.produit))
                            {
                                if (!lstAchat.Exists(inv => inv.ProduitID == selection.ID))
                                    idsAbsents.Add(selection.ID);
                            }

                            idsAbsents.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.produit && s.ID == id));
                        }
                        else if (lstAchatsVsVentes != null)
                        {
                            var regroupement = lstAchatsVsVentes.GroupBy(i => i.ProduitID);

                            foreach (var pair in regroupement)
                            {
                                var prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(pair.Key);

                                if (prod == null)
                                    continue;

                                if (!lstSelection.Exists(s => s.Group == EnumGroup.produit && s.ID == prod.id))
                                    lstSelection.Add(new frmRapportInclureExclure.Selection(prod.id, $"{prod.numero} | {(Langue.IsAnglais() ? prod.descriptionAn : prod.descriptionFr)}", EnumGroup.produit, true));
                            }

                            var idsAbsents = new List<int>();

                            foreach (var selection in lstSelection.FindAll(s => s.Group == EnumGroup.produit))
                            {
                                if (!lstAchatsVsVentes.Exists(inv => inv.ProduitID == selection.ID))
                                    idsAbsents.Add(selection.ID);
                            }

                            idsAbsents.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.produit && s.ID == id));
                        }

                        break;
                }
            }

            // The default cursor is restored before the modal dialog so the user does not see a
            // busy cursor while editing.
            Cursor = Cursors.Default;

            // The dialog receives the merged list and blocks until it is closed.
            frmRapportInclureExclure frm = new frmRapportInclureExclure(lstSelection);
            frm.ShowDialog();

            // The field takes the dialog's list, so the next click merges new rows into the
            // choices the user just made.
            lstSelection = frm.LstSelection;
        }
    }
}
