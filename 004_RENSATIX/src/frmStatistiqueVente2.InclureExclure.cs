/*
 * Builds the include/exclude choices for the sales statistics, then opens the dialog that edits
 * them. When both dates are set, the click handler uses Dapper to read invoice lines that match
 * the filters the user filled in. For each grouping listed in lstViewGroupSelectionne, it then
 * adds an entry for every distinct value found and drops entries of that group that no longer
 * occur. Without dates, vendors, branches, categories, sale types and suppliers are seeded from
 * reference lists, and the other groups are left as they were. The lstSelection field carries the
 * choices from one click to the next: it is handed to frmRapportInclureExclure and replaced by the
 * dialog's LstSelection once the dialog closes.
 */
namespace RENSATIX
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Windows.Forms;
	using ClosedXML.Excel;
	using System.Windows.Forms.DataVisualization.Charting;
	using Chart = System.Windows.Forms.DataVisualization.Charting.Chart;
	using Legend = System.Windows.Forms.DataVisualization.Charting.Legend;
	using Series = System.Windows.Forms.DataVisualization.Charting.Series;
	using Qios.DevSuite.Components;
	using Dapper;
	using MySqlConnector;
	using Qios.DevSuite.Components.Ribbon;
	using RENSATIX.Entites;
	using System.Drawing.Drawing2D;
	using ShopifySharp;
	using RENSATIX.Rapports;
	using ShopifySync;

	public partial class frmStatistiqueVente2 : QRibbonForm
	{
		/// <summary>
		/// Builds or refreshes lstSelection, then shows the include/exclude dialog modally. The
		/// order matters: the query must run before the group loop, because each group case reads
		/// lstInvoices.
		/// </summary>
		private void btnInclureExclure_Click(object sender, EventArgs e)
		{
			// The waiting cursor stays on through the query and the per-group lookups, and is
			// reset just before the dialog opens.
			Cursor = Cursors.AppStarting;

			// The list is created only on the first click. Later clicks reuse it, so entries the
			// dialog returned last time are merged with new data rather than rebuilt.
			if (lstSelection == null)
				lstSelection = new List<frmRapportInclureExclure.Selection>();

			// Stays null when no query runs. Each group case tests this null to choose between
			// seeding from reference data and leaving the group untouched; an empty list is
			// different and prunes the group.
			List<InvoiceDetail> lstInvoices = null;

			// Both dates must differ from DateTime's default value. If either date is missing, no
			// database access happens at all.
			if (dtpDu.DateTime.Date != default && dtpAu.DateTime.Date != default)
			{
				// The connection is disposed when the using block ends, so the results must be
				// fully read inside it.
				using (IDbConnection connection = new MySqlConnection(Util.GetConnectionString()))
				{
					// Only the two dates are always passed. Every other parameter is added only
					// when its filter has a value, so a blank field or the first combo entry adds
					// nothing.
					DynamicParameters parms = new DynamicParameters();
					parms.Add("@du", dtpDu.DateTime, DbType.Date, ParameterDirection.Input);
					parms.Add("@au", dtpAu.DateTime, DbType.Date, ParameterDirection.Input);
					// The postal code is trimmed and given a trailing %, the SQL LIKE wildcard.
					// For example, H2X becomes H2X%, a prefix pattern.
					if (!String.IsNullOrWhiteSpace(txtCodePostal.Text.Trim()))
						parms.Add("@postal", txtCodePostal.Text.Trim() + "%", DbType.String, ParameterDirection.Input);
					if (!String.IsNullOrWhiteSpace(txtClient.Text))
						parms.Add("@client", txtClient.Text.Trim(), DbType.String, ParameterDirection.Input);
					// Both product bounds are passed exactly as typed, without the trimming
					// applied to the client and postal fields.
					if (!String.IsNullOrWhiteSpace(txtProduitDe.Text))
						parms.Add("@prodDe", txtProduitDe.Text, DbType.String, ParameterDirection.Input);
					if (!String.IsNullOrWhiteSpace(txtProduitA.Text))
						parms.Add("@prodA", txtProduitA.Text, DbType.String, ParameterDirection.Input);
					// Index 0 of the branch, vendor and sale-type combos is treated as "no
					// filter". Only a later entry adds its id as a parameter.
					if (cmbSuccursale.SelectedIndex > 0)
						parms.Add("@succ", Convert.ToInt32(cmbSuccursale.SelectedValue), DbType.Int32, ParameterDirection.Input);
					if (cmbVendeur.SelectedIndex > 0)
						parms.Add("@idUser", Convert.ToInt32(cmbVendeur.SelectedValue), DbType.Int32, ParameterDirection.Input);
					if (cmbTypeVente.SelectedIndex > 0)
						parms.Add("@vente", Convert.ToInt32(cmbTypeVente.SelectedValue), DbType.Int32, ParameterDirection.Input);
					// The banner filter tests SelectedValue greater than zero instead of
					// SelectedIndex, so any entry whose value is 0 or negative means no filter.
					if (Convert.ToInt32(cmbBanniere.SelectedValue) > 0)
						parms.Add("@idBan", Convert.ToInt32(cmbBanniere.SelectedValue), DbType.Int32, ParameterDirection.Input);
					// The category combos hold ids, but the query receives the category Code. The
					// id is looked up in LstCategories2 to get it.
					if (cmbCategorieDe.SelectedIndex > 0)
					{
						Entites.Categories catDe = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Convert.ToInt32(cmbCategorieDe.SelectedValue));
						parms.Add("@deCat", catDe.Code, DbType.String, ParameterDirection.Input);
					}
					if (cmbCategorieA.SelectedIndex > 0)
					{
						Entites.Categories catA = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Convert.ToInt32(cmbCategorieA.SelectedValue));
						parms.Add("@aCat", catA.Code, DbType.String, ParameterDirection.Input);
					}
					if (!String.IsNullOrWhiteSpace(txtFournisseur.Text))
					{
						// The typed supplier number is looked up first. If no supplier matches, no
						// @idFourn is added and the query runs without a supplier filter.
						Comptabilite.Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
						if (fourn != null)
							parms.Add("@idFourn", fourn.IdFournisseur, DbType.Int32, ParameterDirection.Input);
					}
					if (!String.IsNullOrWhiteSpace(txtProjet.Text))
					{
						// The project text is looked up by number or name. An unknown project
						// likewise adds no @idProj and silently widens the query.
						ProjetContracteur proj = Singleton.GetInstance.GetDatabase.GetProjet.GetProjetParNoOuNom(txtProjet.Text.Trim());
						if (proj != null)
							parms.Add("@idProj", proj.Id, DbType.Int32, ParameterDirection.Input);
					}

					// The connection is opened explicitly when closed, before the query runs.
					if (connection.State == ConnectionState.Closed)
						connection.Open();

					// ToList reads every row into InvoiceDetail objects while the connection is
					// still open. The group cases below search this in-memory list many times.
					lstInvoices = connection.Query<InvoiceDetail>(GetQuery(), parms, commandType: CommandType.Text).ToList();
				}
			}

			// Only groups listed in lstViewGroupSelectionne are refreshed; each item's Tag must
			// hold an EnumGroup. Entries for groups not listed stay in lstSelection unchanged.
			foreach (ListViewItem item in lstViewGroupSelectionne.Items)
			{
				EnumGroup group = (EnumGroup)item.Tag;
				switch (group)
				{
					// Vendors are seeded from the cached users that have a non-blank vendor number
					// when there are no dates. With query results, they come from the distinct
					// VendeurID values instead.
					case EnumGroup.vendeur:
						if (lstInvoices == null)
						{
							foreach (Usager u in Singleton.GetInstance.LstUsagers.FindAll(u => !String.IsNullOrWhiteSpace(u.NoVendeur)))
							{
								// The Exists check stops duplicates and keeps the entry already in
								// the list instead of replacing it. A value returned earlier by
								// the dialog therefore survives this refresh.
								if (!lstSelection.Exists(s => s.Group == EnumGroup.vendeur && s.ID == u.Id))
									lstSelection.Add(new frmRapportInclureExclure.Selection(u.Id, u.Prenom + " " + u.Nom, EnumGroup.vendeur, true));
							}
						}
						else
						{
							// Vendor ids with no matching cached user are skipped, so those
							// invoice lines get no entry.
							IEnumerable<IGrouping<int, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.VendeurID);
							foreach (var pair in grouped)
							{
								Usager u = Singleton.GetInstance.LstUsagers.Find(us => us.Id == pair.Key);
								if (u == null)
									continue;

								if (!lstSelection.Exists(s => s.Group == EnumGroup.vendeur && s.ID == u.Id))
									lstSelection.Add(new frmRapportInclureExclure.Selection(u.Id, u.Prenom + " " + u.Nom, EnumGroup.vendeur, true));
							}

							// Pruning removes vendor entries with no invoice line in the new
							// results. For example, vendor 12 kept from an earlier range but
							// absent from this one is dropped. If the query returned no rows,
							// every vendor entry goes.
							List<int> lstSelectionToDelete = new List<int>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.vendeur))
							{
								if (!lstInvoices.Exists(inv => inv.VendeurID == selection.ID))
									lstSelectionToDelete.Add(selection.ID);
							}

							// Each collected id removes every vendor entry with that id, including
							// any duplicates.
							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.vendeur && s.ID == id));
						}
						break;
					// Years are known only from query results. Without dates, year entries from
					// earlier clicks are kept as they are.
					case EnumGroup.annee:
						if (lstInvoices != null)
						{
							// Years use the same add-then-prune steps as vendors, keyed on Annee,
							// with a label chosen by the interface language.
							IEnumerable<IGrouping<int, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.Annee);
							foreach (var pair in grouped)
							{
								if (!lstSelection.Exists(s => s.Group == EnumGroup.annee && s.ID == pair.Key))
									lstSelection.Add(new frmRapportInclureExclure.Selection(pair.Key, Langue.IsAnglais() ? String.Format("YEAR {0}", pair.Key) : String.Format("ANNÉE {0}", pair.Key), EnumGroup.annee, true));
							}

							List<int> lstSelectionToDelete = new List<int>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.annee))
							{
								if (!lstInvoices.Exists(inv => inv.Annee == selection.ID))
									lstSelectionToDelete.Add(selection.ID);
							}

							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.annee && s.ID == id));
						}
						break;
					// Months follow the same add-then-prune pattern, keyed on Mois.
					case EnumGroup.mois:
						if (lstInvoices != null)
						{
							IEnumerable<IGrouping<int, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.Mois);
							foreach (var pair in grouped)
							{
								if (!lstSelection.Exists(s => s.Group == EnumGroup.mois && s.ID == pair.Key))
									lstSelection.Add(new frmRapportInclureExclure.Selection(pair.Key, new DateTime(DateTime.Now.Year, pair.Key, 1).ToString("MMMM").ToUpper(), EnumGroup.mois, true));
							}

							List<int> lstSelectionToDelete = new List<int>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.mois))
							{
								if (!lstInvoices.Exists(inv => inv.Mois == selection.ID))
									lstSelectionToDelete.Add(selection.ID);
							}

							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.mois && s.ID == id));
						}
						break;
					// Weeks follow the same add-then-prune pattern, keyed on Semaine.
					case EnumGroup.semaine:
						if (lstInvoices != null)
						{
							IEnumerable<IGrouping<int, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.Semaine);
							foreach (var pair in grouped)
							{
								if (!lstSelection.Exists(s => s.Group == EnumGroup.semaine && s.ID == pair.Key))
								{
									// The label comes from the first line of the week's group,
									// passed to Methodes.StartOfWeek and shown as day and month
									// name with no year.
									DateTime date = pair.ToList()[0].DateFacture;
									lstSelection.Add(new frmRapportInclureExclure.Selection(pair.Key, Langue.IsAnglais() ? String.Format("WEEK OF {0}", Methodes.StartOfWeek(date).ToString("dd MMMM").ToUpper()) : String.Format("SEMAINE DU {0}", Methodes.StartOfWeek(date).ToString("dd MMMM").ToUpper()), EnumGroup.semaine, true));
								}
							}

							List<int> lstSelectionToDelete = new List<int>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.semaine))
							{
								if (!lstInvoices.Exists(inv => inv.Semaine == selection.ID))
									lstSelectionToDelete.Add(selection.ID);
							}

							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.semaine && s.ID == id));
						}
						break;
					// Days are keyed on the full DateFacture value and compared through DateID
					// rather than ID. Two lines on the same date with different times therefore
					// give separate entries.
					case EnumGroup.jour:
						if (lstInvoices != null)
						{
							IEnumerable<IGrouping<DateTime, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.DateFacture);
							foreach (var pair in grouped)
							{
								if (!lstSelection.Exists(s => s.Group == EnumGroup.jour && s.DateID == pair.Key))
									lstSelection.Add(new frmRapportInclureExclure.Selection(pair.Key, pair.Key.ToLongDateString().ToUpper(), EnumGroup.jour, true));
							}

							// The deletion list holds DateTime values because day entries are
							// matched on DateID.
							List<DateTime> lstSelectionToDelete = new List<DateTime>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.jour))
							{
								if (!lstInvoices.Exists(inv => inv.DateFacture == selection.DateID))
									lstSelectionToDelete.Add(selection.DateID);
							}

							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.jour && s.DateID == id));
						}
						break;
					// Branches are seeded from the full cached branch list when there are no
					// dates, keyed by numero. Otherwise they come from NumeroSuccursale.
					case EnumGroup.succursale:
						if (lstInvoices == null)
						{
							foreach (Succursale suc in Singleton.GetInstance.LstSuccursales)
							{
								if (!lstSelection.Exists(s => s.Group == EnumGroup.succursale && s.ID == suc.numero))
									lstSelection.Add(new frmRapportInclureExclure.Selection(suc.numero, suc.nom, EnumGroup.succursale, true));
							}
						}
						else
						{
							IEnumerable<IGrouping<int, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.NumeroSuccursale);
							foreach (var pair in grouped)
							{
								// A NumeroSuccursale missing from the cached branch list gets no
								// entry.
								Succursale suc = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == pair.Key);
								if (suc == null)
									continue;

								if (!lstSelection.Exists(s => s.Group == EnumGroup.succursale && s.ID == suc.numero))
									lstSelection.Add(new frmRapportInclureExclure.Selection(suc.numero, suc.nom, EnumGroup.succursale, true));
							}

							List<int> lstSelectionToDelete = new List<int>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.succursale))
							{
								if (!lstInvoices.Exists(inv => inv.NumeroSuccursale == selection.ID))
									lstSelectionToDelete.Add(selection.ID);
							}

							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.succursale && s.ID == id));
						}
						break;
					// Categories are seeded from LstCategories2 by IdCategorie when there are no
					// dates. The label uses the English or French description.
					case EnumGroup.categorie:
						if (lstInvoices == null)
						{
							foreach (Entites.Categories cat in Singleton.GetInstance.LstCategories2)
							{
								if (!lstSelection.Exists(s => s.Group == EnumGroup.categorie && s.ID == cat.IdCategorie))
									lstSelection.Add(new frmRapportInclureExclure.Selection(cat.IdCategorie, Langue.IsAnglais() ? cat.DescriptionAn : cat.DescriptionFr, EnumGroup.categorie, true));
							}
						}
						else
						{
							IEnumerable<IGrouping<int, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.CategorieID);
							foreach (var pair in grouped)
							{
								// A CategorieID that is not in LstCategories2 is skipped.
								Entites.Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == pair.Key);
								if (cat == null)
									continue;

								if (!lstSelection.Exists(s => s.Group == EnumGroup.categorie && s.ID == cat.IdCategorie))
									lstSelection.Add(new frmRapportInclureExclure.Selection(cat.IdCategorie, Langue.IsAnglais() ? cat.DescriptionAn : cat.DescriptionFr, EnumGroup.categorie, true));
							}

							List<int> lstSelectionToDelete = new List<int>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.categorie))
							{
								if (!lstInvoices.Exists(inv => inv.CategorieID == selection.ID))
									lstSelectionToDelete.Add(selection.ID);
							}

							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.categorie && s.ID == id));
						}
						break;
					// Invoices are matched on the string StrID and exist only when the query ran.
					// Each distinct NumeroFacture gets one entry.
					case EnumGroup.facture:
						if (lstInvoices != null)
						{
							IEnumerable<IGrouping<string, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.NumeroFacture);
							foreach (var pair in grouped)
							{
								if (!lstSelection.Exists(s => s.Group == EnumGroup.facture && s.StrID == pair.Key))
									lstSelection.Add(new frmRapportInclureExclure.Selection(pair.Key, Langue.IsAnglais() ? String.Format("INVOICE # {0}", pair.Key) : String.Format("FACTURE # {0}", pair.Key), EnumGroup.facture, true));
							}

							List<string> lstSelectionToDelete = new List<string>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.facture))
							{
								if (!lstInvoices.Exists(inv => inv.NumeroFacture == selection.StrID))
									lstSelectionToDelete.Add(selection.StrID);
							}

							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.facture && s.StrID == id));
						}
						break;
					// Sale types are seeded from LstBatiments when there are no dates. With
					// results, IdTypeVente is matched against that same list.
					case EnumGroup.typeVente:
						if (lstInvoices == null)
						{
							foreach (TypeEntite ty in Singleton.GetInstance.LstBatiments)
							{
								if (!lstSelection.Exists(s => s.Group == EnumGroup.typeVente && s.ID == ty.Id))
									lstSelection.Add(new frmRapportInclureExclure.Selection(ty.Id, Langue.IsAnglais() ? ty.DescriptionAn : ty.DescriptionFr, EnumGroup.typeVente, true));
							}
						}
						else
						{
							IEnumerable<IGrouping<int, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.IdTypeVente);
							foreach (var pair in grouped)
							{
								TypeEntite ty = Singleton.GetInstance.LstBatiments.Find(c => c.Id == pair.Key);
								if (ty == null)
									continue;

								if (!lstSelection.Exists(s => s.Group == EnumGroup.typeVente && s.ID == ty.Id))
									lstSelection.Add(new frmRapportInclureExclure.Selection(ty.Id, Langue.IsAnglais() ? ty.DescriptionAn : ty.DescriptionFr, EnumGroup.typeVente, true));
							}

							List<int> lstSelectionToDelete = new List<int>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.typeVente))
							{
								if (!lstInvoices.Exists(inv => inv.IdTypeVente == selection.ID))
									lstSelectionToDelete.Add(selection.ID);
							}

							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.typeVente && s.ID == id));
						}
						break;
					// Clients exist only with query results. Each distinct ClientID triggers one
					// database lookup, so a wide range costs one call per client.
					case EnumGroup.client:
						if (lstInvoices != null)
						{
							IEnumerable<IGrouping<int, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.ClientID);
							foreach (var pair in grouped)
							{
								Comptabilite.Client cl = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(pair.Key);
								if (cl == null)
									continue;

								if (!lstSelection.Exists(s => s.Group == EnumGroup.client && s.ID == pair.Key))
									lstSelection.Add(new frmRapportInclureExclure.Selection(pair.Key, cl.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? cl.Nom : cl.Prenom + " " + cl.Nom, EnumGroup.client, true));
							}

							List<int> lstSelectionToDelete = new List<int>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.client))
							{
								if (!lstInvoices.Exists(inv => inv.ClientID == selection.ID))
									lstSelectionToDelete.Add(selection.ID);
							}

							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.client && s.ID == id));
						}
						break;
					// Postal codes are matched on StrID and labelled with the code itself,
					// prefixed by the localized word.
					case EnumGroup.codePostal:
						if (lstInvoices != null)
						{
							IEnumerable<IGrouping<string, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.CodePostal);
							foreach (var pair in grouped)
							{
								if (!lstSelection.Exists(s => s.Group == EnumGroup.codePostal && s.StrID == pair.Key))
									lstSelection.Add(new frmRapportInclureExclure.Selection(pair.Key, Langue.IsAnglais() ? String.Format("POSTAL CODE {0}", pair.Key) : String.Format("CODE POSTAL {0}", pair.Key), EnumGroup.codePostal, true));
							}

							List<string> lstSelectionToDelete = new List<string>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.codePostal))
							{
								if (!lstInvoices.Exists(inv => inv.CodePostal == selection.StrID))
									lstSelectionToDelete.Add(selection.StrID);
							}

							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.codePostal && s.StrID == id));
						}
						break;
					// With no dates, suppliers are seeded from GetLstFournisseur(true). With
					// results, each distinct FournisseurID is looked up one at a time.
					case EnumGroup.fournisseur:
						if (lstInvoices == null)
						{
							foreach (Comptabilite.Fournisseur fourn in Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(true))
							{
								if (!lstSelection.Exists(s => s.Group == EnumGroup.fournisseur && s.ID == fourn.IdFournisseur))
									lstSelection.Add(new frmRapportInclureExclure.Selection(fourn.IdFournisseur, fourn.Nom, EnumGroup.fournisseur, true));
							}
						}
						else
						{
							IEnumerable<IGrouping<int, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.FournisseurID);
							foreach (var pair in grouped)
							{
								Comptabilite.Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(pair.Key);
								if (fourn == null)
									continue;

								if (!lstSelection.Exists(s => s.Group == EnumGroup.fournisseur && s.ID == fourn.IdFournisseur))
									lstSelection.Add(new frmRapportInclureExclure.Selection(fourn.IdFournisseur, fourn.Nom, EnumGroup.fournisseur, true));
							}

							List<int> lstSelectionToDelete = new List<int>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.fournisseur))
							{
								if (!lstInvoices.Exists(inv => inv.FournisseurID == selection.ID))
									lstSelectionToDelete.Add(selection.ID);
							}

							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.fournisseur && s.ID == id));
						}
						break;
					// Products need query results. Each distinct ProduitID is fetched from the
					// database, and ids it cannot find are skipped.
					case EnumGroup.produit:
						if (lstInvoices != null)
						{
							IEnumerable<IGrouping<int, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.ProduitID);
							foreach (var pair in grouped)
							{
								Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(pair.Key);
								if (prod == null)
									continue;

								if (!lstSelection.Exists(s => s.Group == EnumGroup.produit && s.ID == prod.id))
									lstSelection.Add(new frmRapportInclureExclure.Selection(prod.id, String.Format("{0} | {1}", prod.numero, Langue.IsAnglais() ? prod.descriptionAn : prod.descriptionFr), EnumGroup.produit, true));
							}

							List<int> lstSelectionToDelete = new List<int>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.produit))
							{
								if (!lstInvoices.Exists(inv => inv.ProduitID == selection.ID))
									lstSelectionToDelete.Add(selection.ID);
							}

							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.produit && s.ID == id));
						}
						break;
					// Projects come only from query results. Each IdProjet is fetched with
					// GetProjet and labelled with the project name.
					case EnumGroup.projet:
						if (lstInvoices != null)
						{
							IEnumerable<IGrouping<int, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.IdProjet);
							foreach (var pair in grouped)
							{
								ProjetContracteur proj = Singleton.GetInstance.GetDatabase.GetProjet.GetProjet(pair.Key);
								if (proj == null)
									continue;

								if (!lstSelection.Exists(s => s.Group == EnumGroup.projet && s.ID == proj.Id))
									lstSelection.Add(new frmRapportInclureExclure.Selection(proj.Id, Langue.IsAnglais() ? String.Format("PROJECT : {0}", proj.Nom) : String.Format("PROJET : {0}", proj.Nom), EnumGroup.projet, true));
							}

							List<int> lstSelectionToDelete = new List<int>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.projet))
							{
								if (!lstInvoices.Exists(inv => inv.IdProjet == selection.ID))
									lstSelectionToDelete.Add(selection.ID);
							}

							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.projet && s.ID == id));
						}
						break;
					// Banners come only from query results. Each IdBanniere is looked up as a
					// TypeEntite, and the label uses the English or French description.
					case EnumGroup.banniere:
						if (lstInvoices != null)
						{
							IEnumerable<IGrouping<int, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.IdBanniere);
							foreach (var pair in grouped)
							{
								TypeEntite banniere = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetEntiteParId(pair.Key);
								if (banniere == null)
									continue;

								if (!lstSelection.Exists(s => s.Group == EnumGroup.banniere && s.ID == banniere.Id))
									lstSelection.Add(new frmRapportInclureExclure.Selection(banniere.Id, Langue.IsAnglais() ? String.Format("BUYING GROUP : {0}", banniere.DescriptionAn) : String.Format("BANNIÈRE : {0}", banniere.DescriptionFr), EnumGroup.banniere, true));
							}

							List<int> lstSelectionToDelete = new List<int>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.banniere))
							{
								if (!lstInvoices.Exists(inv => inv.IdBanniere == selection.ID))
									lstSelectionToDelete.Add(selection.ID);
							}

							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.banniere && s.ID == id));
						}
						break;
					// Formats and provinces use the raw string as both StrID and label, so a null
					// value from the query becomes an entry with a null key.
					case EnumGroup.format:
						if (lstInvoices != null)
						{
							IEnumerable<IGrouping<string, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.Format);
							foreach (var pair in grouped)
							{
								if (!lstSelection.Exists(s => s.Group == EnumGroup.format && s.StrID == pair.Key))
									lstSelection.Add(new frmRapportInclureExclure.Selection(pair.Key, pair.Key, EnumGroup.format, true));
							}

							List<string> lstSelectionToDelete = new List<string>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.format))
							{
								if (!lstInvoices.Exists(inv => inv.Format == selection.StrID))
									lstSelectionToDelete.Add(selection.StrID);
							}

							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.format && s.StrID == id));
						}
						break;
					case EnumGroup.province:
						if (lstInvoices != null)
						{
							IEnumerable<IGrouping<string, InvoiceDetail>> grouped = lstInvoices.GroupBy(i => i.Province);
							foreach (var pair in grouped)
							{
								if (!lstSelection.Exists(s => s.Group == EnumGroup.province && s.StrID == pair.Key))
									lstSelection.Add(new frmRapportInclureExclure.Selection(pair.Key, pair.Key, EnumGroup.province, true));
							}

							List<string> lstSelectionToDelete = new List<string>();
							foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Group == EnumGroup.province))
							{
								if (!lstInvoices.Exists(inv => inv.Province == selection.StrID))
									lstSelectionToDelete.Add(selection.StrID);
							}

							lstSelectionToDelete.ForEach(id => lstSelection.RemoveAll(s => s.Group == EnumGroup.province && s.StrID == id));
						}
						break;
				}
			}
			// The cursor is restored before the modal dialog so the user is not shown a waiting
			// cursor while choosing.
			Cursor = Cursors.Default;
			// The dialog receives the merged list that this method has just refreshed.
			frmRapportInclureExclure frm = new frmRapportInclureExclure(lstSelection);
			frm.ShowDialog();

			// After the dialog closes, its LstSelection replaces the field whatever way it was
			// closed. The next click starts from that list.
			lstSelection = frm.LstSelection;
		}
	}
}
