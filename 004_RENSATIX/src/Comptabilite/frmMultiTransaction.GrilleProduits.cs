/*
 * Drives a products grid that reads and writes its cells through the shared `details` list, using
 * the grid row index as the list index. `CellValueNeeded` renders each row. `CellValidating` and
 * `CellValuePushed` check edits and write them back into the same rows, then call `Modified` and
 * recalculate totals on a new connection. Selecting products merges rows picked in another dialog
 * and reconciles their billing mode (quantity or percentage) with the rows already present. Rows
 * flagged `EstTransactionComplete` follow a separate path where `LireValeurTransaction` validates
 * amounts or percentages, and `ActualiserEtValiderSoldesTransactions` refreshes their billed
 * amounts through a caller-supplied command.
 */
using Dapper;
using Interfaces;
using MySqlConnector;
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Categories;
using static RENSATIX.Entites.Transaction.MultiTransaction;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Transaction = RENSATIX.Entites.Transaction;
namespace RENSATIX.Comptabilite
{
	public partial class frmMultiTransaction : QRibbonForm
	{
		/// <summary>
		/// Supplies each cell's display text from `details[e.RowIndex]`, chosen by column name; a
		/// column not listed leaves `e.Value` unset. Holdback rows (`RetenueContractuelle`) leave
		/// reference, date, line, quantities and line total blank and show a fixed localized label
		/// as product. The row-range guard keeps a request for a row beyond the list from indexing
		/// past its end.
		/// </summary>
		private void dgvProduits_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (details is object && e.RowIndex > -1 && e.RowIndex < details.Count) {
				var detail = details[e.RowIndex];
				switch (dgvProduits.Columns[e.ColumnIndex].Name ?? "") {
					case "ColCompteGL":
                        {
                            // Shows "number - description" of the revenue account, or a localized
                            // prompt when no account is assigned yet.
                            e.Value = detail.CompteRevenu is object ? detail.CompteRevenu.Numero + " - " + detail.CompteRevenu.Description : Langue.IsAnglais() ? "Select..." : "Sélectionner...";
							break;
						}

					case "ColClient":
                        {
                            e.Value = detail.Client;
							break;
						}

					case "ColProjet":
                        {
                            e.Value = detail.Projet;
							break;
						}

					case "ColCommandeClient":
                        {
                            e.Value = detail.CommandeClient;
							break;
						}

					case "ColReference":
                        {
                            if (!detail.RetenueContractuelle)
								e.Value = detail.Reference;
							break;
						}

					case "ColDateTransaction":
                        {
                            if (!detail.RetenueContractuelle)
								e.Value = detail.DateTransaction.ToShortDateString();
							break;
						}

					case "ColLigne":
                        {
                            if (!detail.RetenueContractuelle)
								e.Value = detail.Ligne;
							break;
						}

					case "ColCodeProduit":
                        {
                            e.Value = detail.CodeProduit;
							break;
						}

					case "ColProduit":
                        {
                            e.Value = detail.RetenueContractuelle ? Langue.IsAnglais() ? "CONTRACTUAL HOLDBACK" : "RETENUE CONTRACTUELLE" : detail.Description;
							break;
						}

					case "ColQteCommander":
                        {
                            if (detail.RetenueContractuelle)
								return;
							// When a reservation mode applies, the ordered column shows the
							// prepared quantity instead of the sold quantity.
							if (detail.ModeReservation != ModeReservation.nonApplicable)
								e.Value = Methodes.DecimalToString(detail.QuantitePreparer);
							else
								e.Value = Methodes.DecimalToString(detail.QuantiteVendue);
							break;
						}

					case "ColPourcentageDejaFacture":
                        {
                            if (!detail.EstTransactionComplete)
								return;
							// The already-billed share is a fraction passed to
							// `PourcentageToString`, e.g. 250 billed on a total of 1000 gives
							// 0.25; a zero total shows 0 so the division never runs.
							e.Value = Methodes.PourcentageToString(detail.Total == 0m ? 0m : detail.MontantDejaFacture / detail.Total);
							break;
						}

					case "ColQteFacturer":
                        {
                            if (detail.RetenueContractuelle)
								return;

							// Complete transactions show the billed amount as currency. Quantity
							// mode shows the quantity being billed while `Facturer` is set,
							// otherwise the total billed so far. Percentage mode shows the same
							// figures divided by 100, because they are stored on a 0–100 scale.
							// Any other mode leaves the cell blank.
							if (detail.EstTransactionComplete)
								e.Value = detail.MontantDejaFacture.ToString("C");
							else if (detail.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParQuantite)
								e.Value = Methodes.DecimalToString(detail.Facturer ? detail.QuantiteFacturer : detail.QuantiteTotalFacturer);
							else if (detail.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage)
								e.Value = Methodes.PourcentageToString((detail.Facturer ? detail.QuantiteFacturer : detail.QuantiteTotalFacturer) / 100);
							break;
						}

					case "ColQteAFacturer":
                        {
                            if (detail.RetenueContractuelle)
								return;
							// For complete transactions, percentage mode shows the stored percent
							// over 100. Other modes show the amount to bill as a share of the
							// total, e.g. 300 of 1200 gives 0.25.
							if (detail.EstTransactionComplete)
								e.Value = Methodes.PourcentageToString(detail.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage ? detail.QuantiteFacturer / 100 : detail.Total == 0m ? 0m : detail.TotalAFacturer / detail.Total);
							else if (detail.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParQuantite)
								e.Value = Methodes.DecimalToString(detail.QuantiteFacturer);
							else if (detail.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage)
								e.Value = Methodes.PourcentageToString(detail.QuantiteFacturer / 100);
							break;
						}

					case "ColTotal":
                        {
                            if (detail.RetenueContractuelle)
								return;
							// The discount per unit is rounded to cents first, then quantity times
							// net price is rounded again, both away from zero. Example: price 9.99
							// with a discount of 0.15 gives 1.4985, rounded to 1.50, so the net
							// price is 8.49; 3 units give 25.47.
							e.Value = Math.Round(detail.QuantiteVendue * (detail.Prix - Math.Round(detail.Prix * detail.Escompte, 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero).ToString("C");
							break;
						}

					case "ColTotalAFacturer":
                        {
                            e.Value = detail.TotalAFacturer.ToString("C");
							break;
						}
				}
			}
		}

		/// <summary>
		/// The form must save successfully before any selection happens. In transactions mode the
		/// work is handed to `SelectionnerTransactions`. Otherwise a product-selection dialog
		/// opens, and an empty or cancelled selection ends the handler with nothing changed.
		/// </summary>
		private void qitmSelectionnerProduits_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			if (!Enregistrer())
				return;

			if (modeTransaction == Transaction.MultiTransaction.ModeTransaction.transactions)
			{
				SelectionnerTransactions();
			}
			else
			{
				// A project id is passed to the dialog only when exactly one project is loaded;
				// with none or several, 0 is passed.
				int idProjet = 0;
				if (projets is object && projets.Count == 1)
					idProjet = projets[0].Id;
				var frmSource = new frmMultiTransactionSelectionnerProduits(idProjet);
				frmSource.ShowDialog();
				if (frmSource.DetailsSelectionner is null || frmSource.DetailsSelectionner.Count == 0)
					return;

				if (details is null)
				{
					details = new List<VMRechercheDetailTransac>();
				}

				// `transacVide` means no rows yet, `requetEnCoursVide` means no row has a
				// previously billed quantity, and `facturerVide` means no row has a quantity set
				// to bill now. The reference mode comes from the percentage menu item's check
				// state.
				bool transacVide = details.Count == 0;
				bool requetEnCoursVide = details.Count(d => d.QuantiteTotalFacturer != 0) == 0;
				bool facturerVide = details.Count(d => d.QuantiteFacturer != 0) <= 0;
				var mode = Transaction.Facture.TypeDeFacture.multiFacturationParQuantite;
				if (qitmModeFactParPrc.Checked)
					mode = Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage;
				// When nothing in the current rows was billed before, the first selected row with
				// a prior billing decides the mode. If that mode differs and quantities to bill
				// are already entered, the user must confirm, and every row's quantity to bill is
				// reset to 0. The menu checks are then set to that row's mode.
				if (transacVide || requetEnCoursVide)
				{
					var tx = frmSource.DetailsSelectionner.Find(d => d.QuantiteTotalFacturer != 0);
					if (tx is object && !facturerVide && tx.ModeFacturation != mode)
					{
						string msg;
						if (Langue.IsAnglais())
							msg = "You are attempting to add a product that has already been invoiced using a different billing method than the current one. The billing method for the current transaction must be changed, and the quantities to be invoiced will be reset to 0. Do you wish to continue ?";
						else
							msg = "Vous tentez d'ajouter un produit qui a déjà été facturé avec un mode de facturation différent de celui en cours. Le mode de facturation de la transaction en cours doit être modifié et les quantités à facturer seront réinitialisées à 0. Désirez-vous continuer ?";
						if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
							return;
						details.ForEach(d => d.QuantiteFacturer = 0m);
					}
					if (tx is object && tx.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage)
					{
						qitmModeFactParPrc.Checked = true;
						qitmModeFactParQte.Checked = false;
					}
					else if (tx is object && tx.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParQuantite)
					{
						qitmModeFactParPrc.Checked = false;
						qitmModeFactParQte.Checked = true;
					}
				}
				else if (!requetEnCoursVide)
				{
					// When current rows already carry billed quantities, their mode cannot change.
					// A selected row previously billed under a different mode therefore blocks the
					// whole import, and no row is added.
					var tx = frmSource.DetailsSelectionner.Find(d => d.QuantiteTotalFacturer != 0);
					if (tx is object && tx.ModeFacturation != mode)
					{
						string msg;
						if (Langue.IsAnglais())
							msg = "You are trying to add a product that was billed using a different billing method than the current one. Because the current transaction already contains at least one product billed using the current method, it is not possible to change the billing method and import the selected product(s). You must generate a new transaction.";
						else
							msg = "Vous tentez d'ajouter un produit qui a été facturé avec un mode de facturation différent de celui en cours. Puisque la transaction en cours contient au moins un produit facturé avec le mode en cours, il n'est pas possible de modifier le mode de facturation et d'importer le ou les produits sélectionnés. Vous devez générer une nouvelle transaction.";
						MessageBox.Show(msg, "Attention");
						return;
					}
				}

				// Each selected row is added at most once, judged by line id, then group id, then
				// ensemble id. A check falls through to the next when its id is not positive or is
				// already in the list. A row with no positive id of any kind is never added.
				// `Modified` is raised once per added row.
				foreach (var detailSource in frmSource.DetailsSelectionner)
				{
					if (detailSource.IdLigneTransaction.GetValueOrDefault() > 0 && !details.Exists(d => d.IdLigneTransaction == detailSource.IdLigneTransaction))
					{
						details.Add(detailSource);
						Modified(null, null);
					}
					else if (detailSource.IdGroupeTransaction.GetValueOrDefault() > 0 && !details.Exists(d => d.IdGroupeTransaction == detailSource.IdGroupeTransaction))
					{
						details.Add(detailSource);
						Modified(null, null);
					}
					else if (detailSource.IdEnsembleTransaction.GetValueOrDefault() > 0 && !details.Exists(d => d.IdEnsembleTransaction == detailSource.IdEnsembleTransaction))
					{
						details.Add(detailSource);
						Modified(null, null);
					}
				}
				// After the merge, every row is forced to the mode checked in the menu: quantity
				// when the quantity item is checked, percentage otherwise. `RemplirTbl` then runs.
				details.ForEach(dtl => dtl.ModeFacturation = qitmModeFactParQte.Checked ? Transaction.Facture.TypeDeFacture.multiFacturationParQuantite : Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage);
				RemplirTbl();
			}
		}

		/// <summary>
		/// Returns true at once when there are no rows. Otherwise it fetches current figures for
		/// the distinct transaction ids of complete rows through the caller's command and keys them
		/// by `IdTransaction`. The first pass copies the fresh billed amount into every matching
		/// row and repaints the grid, so updated balances show even if a later check fails. The
		/// second pass stops at the first row whose source is missing, whose total changed, or
		/// whose stored amount or percentage no longer fits the refreshed balance.
		/// </summary>
		private bool ActualiserEtValiderSoldesTransactions(MySqlCommand commande)
		{
			if (details is null)
				return true;

			var detailsTransactionsComplete = details.Where(d => d.EstTransactionComplete).ToList();
			var soldesActuels = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionsCompletesPourAffichage(
				commande, 0, detailsTransactionsComplete.Select(d => d.IdTransaction).Distinct().ToList())
				.ToDictionary(d => d.IdTransaction);

			foreach (var detail in detailsTransactionsComplete)
			{
				if (soldesActuels.TryGetValue(detail.IdTransaction, out var soldeActuel))
					detail.MontantDejaFacture = soldeActuel.MontantDejaFacture;
			}
			dgvProduits.Invalidate();

			foreach (var detail in detailsTransactionsComplete)
			{
				if (!soldesActuels.TryGetValue(detail.IdTransaction, out var soldeActuel) || soldeActuel.Total != detail.Total)
				{
					MessageBox.Show(detail.Reference + Environment.NewLine + (Langue.IsAnglais() ? "The source transaction has changed. Reload this entry and review the amounts before billing." : "La transaction source a changé. Rechargez cette inscription et vérifiez les montants avant de facturer."), "Attention");
					return false;
				}

				// A row's `QuantiteFacturer` is a 0–100 percent in percentage mode and a currency
				// amount otherwise, so it is validated as the matching column.
				string colonne = detail.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage ? "ColQteAFacturer" : "ColTotalAFacturer";
				if (!LireValeurTransaction(detail.QuantiteFacturer, colonne, detail, out _, out var erreur))
				{
					MessageBox.Show(detail.Reference + Environment.NewLine + erreur, "Attention");
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Parses the trimmed text of `valeur`; for the percent column a trailing "%" is removed
		/// first. `NumberStyles.Currency` with the current culture accepts currency symbols and
		/// group separators. A percent must be from 0 to 100 inclusive and is converted to an
		/// amount on `Total` before `EstMontantFacturable` checks it: 25 with a total of 800 tests
		/// 200. `nombre` keeps the parsed figure, not the converted amount. Success is signalled by
		/// `erreur` staying null.
		/// </summary>
		private bool LireValeurTransaction(object valeur, string colonne, Transaction.MultiTransaction.VMRechercheDetailTransac detail, out decimal nombre, out string erreur)
		{
			var saisie = Convert.ToString(valeur).Trim();
			if (colonne == "ColQteAFacturer")
				saisie = saisie.TrimEnd('%').Trim();
			erreur = null;
			if (!decimal.TryParse(saisie, NumberStyles.Currency, CultureInfo.CurrentCulture, out nombre))
				erreur = Langue.IsAnglais() ? "Enter a valid number." : "Saisissez un nombre valide.";
			else if (colonne == "ColQteAFacturer" && (nombre < 0 || nombre > 100))
				erreur = Langue.IsAnglais() ? "The percentage must be between 0 and 100." : "Le pourcentage doit être compris entre 0 et 100.";
			else if (!detail.EstMontantFacturable(colonne == "ColQteAFacturer" ? nombre / 100m * detail.Total : nombre))
				erreur = (Langue.IsAnglais() ? "The amount must be between zero and the remaining pre-tax balance: " : "Le montant doit être compris entre zéro et le solde restant avant taxes : ") + detail.MontantRestantAFacturer.ToString("C") + (Langue.IsAnglais() ? ". Percentages apply to the full original subtotal." : ". Les pourcentages s'appliquent au sous-total original complet.");
			return erreur is null;
		}

		/// <summary>
		/// Applies only to complete-transaction rows on the editable percent or amount columns.
		/// Cancelling keeps the editor open on invalid input, and the row's error text is set or
		/// cleared to match the result.
		/// </summary>
		private void dgvProduits_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (details is object && e.RowIndex >= 0 && e.RowIndex < details.Count)
			{
				var detail = details[e.RowIndex];
				var colonne = dgvProduits.Columns[e.ColumnIndex];
				if (detail.EstTransactionComplete && !colonne.ReadOnly && (colonne.Name == "ColQteAFacturer" || colonne.Name == "ColTotalAFacturer"))
				{
					e.Cancel = !LireValeurTransaction(e.FormattedValue, colonne.Name, detail, out _, out string erreur);
					dgvProduits.Rows[e.RowIndex].ErrorText = erreur ?? string.Empty;
				}
			}
		}

		/// <summary>
		/// Handles edits on complete-transaction rows, ignoring read-only columns. A product edit
		/// stores the new description. An amount or percent edit is parsed again and silently
		/// dropped if invalid, because validation already reported it. The row's mode then switches
		/// to percentage or amount according to the edited column. Percents are stored as entered
		/// and amounts are rounded to cents. Totals are recalculated on a new connection, and the
		/// totals tab is shown.
		/// </summary>
		private void ModifierTransaction(DataGridViewCellValueEventArgs e, Transaction.MultiTransaction.VMRechercheDetailTransac detail)
		{
			var columnName = dgvProduits.Columns[e.ColumnIndex].Name;
			if (dgvProduits.Columns[e.ColumnIndex].ReadOnly)
				return;
			if (columnName == "ColProduit")
			{
				detail.Description = Convert.ToString(e.Value);
				Modified(null, null);
			}
			else if (columnName == "ColQteAFacturer" || columnName == "ColTotalAFacturer")
			{
				if (!LireValeurTransaction(e.Value, columnName, detail, out decimal nouvelleValeur, out _))
					return;
				// The originals are filled only when empty, so they keep the values from before
				// the first edit, however many edits follow.
				if (!detail.TotalOriginal.HasValue)
					detail.TotalOriginal = detail.TotalAFacturer;
				if (!detail.QuantiteOriginal.HasValue)
					detail.QuantiteOriginal = detail.QuantiteFacturer;
				detail.ModeFacturation = columnName == "ColQteAFacturer" ? Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage : Transaction.Facture.TypeDeFacture.multiFacturationParMontant;
				detail.QuantiteFacturer = columnName == "ColQteAFacturer" ? nouvelleValeur : Math.Round(nouvelleValeur, 2, MidpointRounding.AwayFromZero);
				dgvProduits.InvalidateRow(e.RowIndex);
				Modified(null, null);
				using (var activeConnexion = new Connexion(true))
				{
					activeConnexion.MySqlCommande.Connection.Open();
					CalculerTotaux(activeConnexion.MySqlCommande, null, null);
					activeConnexion.MySqlCommande.Connection.Close();
				}

				customTabCtrl1.SelectedTab = tabTotaux;
			}
		}

		/// <summary>
		/// Complete-transaction rows are routed to `ModifierTransaction`. For other rows only the
		/// quantity-or-percent-to-bill column is handled. An entry with the opposite sign to the
		/// sold quantity is treated as 0 before the limits are checked.
		/// </summary>
		private void dgvProduits_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			if (details is object && e.RowIndex > -1 && e.RowIndex < details.Count)
			{
				var detail = details[e.RowIndex];
				if (detail.EstTransactionComplete)
				{
					ModifierTransaction(e, detail);
					return;
				}

				switch (dgvProduits.Columns[e.ColumnIndex].Name ?? "")
				{
					case "ColQteAFacturer":
						{
							// Tenir compte des quantités et pourcentages déjà facturés
							decimal quantite = Methodes.champDecimal(e.Value);
                            // Valider la direction de la valeur mise à jour par rapport à la valeur actuelle
                            if (detail.QuantiteVendue > 0 && quantite < 0)
								quantite = 0;
							else if (detail.QuantiteVendue < 0 && quantite > 0)
								quantite = 0;
							// Valider le champ Qté à facturer en fonction du type de facturation sélectionné
							if (detail.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParQuantite)
							{
								// The remaining quantity is the sold quantity, or the prepared
								// quantity when a reservation mode applies, minus what was already
								// billed. Example: prepared 6 and billed 2 leave 4, so an entry of
								// 5 is rejected with a message and nothing is stored.
								decimal quantiteRestante = detail.ModeReservation == ModeReservation.nonApplicable ? detail.QuantiteVendue : detail.QuantitePreparer;
								quantiteRestante -= detail.QuantiteTotalFacturer;
								if (quantite > quantiteRestante)
								{
									string msgsErreur;
									if (detail.ModeReservation == ModeReservation.nonApplicable)
									{
										if (Langue.IsAnglais())
											msgsErreur = detail.QuantiteTotalFacturer > 0 ? "The quantity is greater than the remaining quantity to be billed" : "The quantity is greater than the quantity sold";
										else
											msgsErreur = detail.QuantiteTotalFacturer > 0 ? "La quantité est supérieure à la quantité restante à facturer" : "La quantité est supérieure à la quantité vendue";
									}
									else if (detail.QuantiteTotalFacturer > 0)
									{
										if (Langue.IsAnglais())
											msgsErreur = "The quantity is greater than the remaining quantity to be prepared and to be billed";
										else
											msgsErreur = "La quantité est supérieure à la quantité restante à préparer et à facturer";
										msgsErreur += Environment.NewLine + Environment.NewLine;
										msgsErreur += (Langue.IsAnglais() ? "Sold\t\tPrepared\t\tBilled" : "Vendue\t\tPréparé\t\tFacturé") + Environment.NewLine;
										msgsErreur += Methodes.DecimalToString(detail.QuantiteVendue) + "\t\t" + Methodes.DecimalToString(detail.QuantitePreparer) + "\t\t" + Methodes.DecimalToString(detail.QuantiteTotalFacturer);
									}
									else
									{
										if (Langue.IsAnglais())
											msgsErreur = "The quantity is greater than the quantity prepared";
										else
											msgsErreur = "La quantité est supérieure à la quantité préparée";
										msgsErreur += Environment.NewLine + Environment.NewLine;
										msgsErreur += (Langue.IsAnglais() ? "Sold\t\tPrepared" : "Vendue\t\tPréparé") + Environment.NewLine;
										msgsErreur += Methodes.DecimalToString(detail.QuantiteVendue) + "\t\t" + Methodes.DecimalToString(detail.QuantitePreparer);
									}
									MessageBox.Show(msgsErreur, "Attention");
									return;
								}
							}
							else if (detail.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage)
							{
								// Without reservation the cap is 100 minus the percent already
								// billed; for example, 40 billed allows at most 60.
								if (detail.ModeReservation == ModeReservation.nonApplicable)
								{
									if (quantite > 100m - detail.QuantiteTotalFacturer)
									{
										string msgErreur;
										if (Langue.IsAnglais())
											msgErreur = detail.QuantiteTotalFacturer > 0 ? "The percentage entered is higher than the percentage remaining to be billed" : "The percentage cannot exceed 100%";
										else
											msgErreur = detail.QuantiteTotalFacturer > 0 ? "Le pourcentage saisi est supérieur au pourcentage restant à facturer" : "Le pourcentage ne peut pas être supérieur à 100%";
										MessageBox.Show(msgErreur, "Attention");
										return;
									}
								}
								else
								{
									// With reservation, the cap is the prepared share of the sold
									// quantity as a percent, minus the percent already billed.
									// Example: sold 8 and prepared 6 give 75; with 25 billed, at
									// most 50 is accepted. When prepared is not below sold, the
									// cap starts at 100.
									decimal pourcentagePrepare = 100m;
									if (detail.QuantitePreparer < detail.QuantiteVendue)
										pourcentagePrepare = detail.QuantitePreparer / detail.QuantiteVendue * 100m;
									decimal pourcentageRestant = pourcentagePrepare - detail.QuantiteTotalFacturer;
									if (quantite > pourcentageRestant)
									{
										string msgErreur;
										// For the message only: `qtePrepare` is the prepared
										// fraction of the sold quantity, and `qtePrepFact` turns
										// the billed percent back into a quantity. Example: sold 8
										// with 25 billed gives 2.
										decimal qtePrepare = detail.QuantitePreparer / detail.QuantiteVendue;
										decimal qtePrepFact;
										qtePrepFact = detail.QuantiteVendue * detail.QuantiteTotalFacturer / 100m;
										if (detail.QuantiteTotalFacturer > 0)
										{
											if (Langue.IsAnglais())
												msgErreur = "The percentage entered is greater than the percentage remaining to be prepared and to be billed";
											else
												msgErreur = "Le pourcentage saisi est supérieur au pourcentage restant à préparer et à facturer";
											msgErreur += Environment.NewLine + Environment.NewLine;
											msgErreur += (Langue.IsAnglais() ? "Sold\t\tPrepared\t\tBilled" : "Vendue\t\tPréparé\t\tFacturé") + Environment.NewLine;
											msgErreur += Methodes.DecimalToString(detail.QuantiteVendue) + "\t\t" + Methodes.DecimalToString(detail.QuantitePreparer) + "\t\t" + Methodes.DecimalToString(qtePrepFact);
											msgErreur += Environment.NewLine;
											msgErreur += Methodes.PourcentageToString(1m) + "\t\t" + Methodes.PourcentageToString(qtePrepare) + "\t\t" + Methodes.PourcentageToString(detail.QuantiteTotalFacturer / 100);
										}
										else
										{
											if (Langue.IsAnglais())
												msgErreur = "The entered percentage cannot exceed the prepared percentage";
											else
												msgErreur = "Le pourcentage saisi ne peut pas être supérieur au pourcentage préparé";
											msgErreur += Environment.NewLine + Environment.NewLine;
											msgErreur += (Langue.IsAnglais() ? "Sold\t\tPrepared" : "Vendue\t\tPréparé") + Environment.NewLine;
											msgErreur += Methodes.DecimalToString(detail.QuantiteVendue) + "\t\t" + Methodes.DecimalToString(detail.QuantitePreparer);
											msgErreur += Environment.NewLine;
											msgErreur += Methodes.PourcentageToString(1m) + "\t\t" + Methodes.PourcentageToString(qtePrepare);
										}
										MessageBox.Show(msgErreur, "Attention");
										return;
									}
								}
							}

                            // On this path the previous value is copied to `QuantiteOriginal` on
                            // every accepted edit. The grid is then refreshed and totals are
                            // recomputed on a connection opened and closed around the call.
                            detail.QuantiteOriginal = detail.QuantiteFacturer;
							detail.QuantiteFacturer = quantite;
							dgvProduits.Refresh();
							Modified(null, null);
							using (var activeConnexion = new Connexion(true))
							{
								activeConnexion.MySqlCommande.Connection.Open();
								CalculerTotaux(activeConnexion.MySqlCommande, null, null);
								activeConnexion.MySqlCommande.Connection.Close();
							}
							customTabCtrl1.SelectedTab = tabTotaux;
							break;
						}
				}
			}
		}

		/// <summary>
		/// Reruns the tax-group logic on a new connection that is opened and closed around the
		/// call.
		/// </summary>
		private void lblGroupeTaxe_SelectedIndexChanged(object sender, EventArgs e)
		{
			using (var activeConnexion = new Connexion(true))
			{
				activeConnexion.MySqlCommande.Connection.Open();
				GroupeTaxesIndexChanged(activeConnexion.MySqlCommande, false);
				activeConnexion.MySqlCommande.Connection.Close();
			}
		}

		private void txtReference_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digits and control keys such as backspace reach the reference box; every other
			// typed character is discarded.
			if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)))
				e.Handled = true;
		}

		/// <summary>
		/// Both billing-mode menu items pass their own sender to `ChangerModeFacturation`.
		/// </summary>
		private void qitmModeFactParQte_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			ChangerModeFacturation(sender);
		}

		private void qitmModeFactParPrc_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			ChangerModeFacturation(sender);
		}
	}
}
