/*
 * Migrates supplier payment data into the program's database by two routes. MigrerPayableRensatix
 * works on payments the program already holds. It turns each paid detail line into a supplier
 * invoice detail, attached to the matching invoice when one is found and otherwise to a holding
 * invoice created at the start. MigrerPaiementFournisseur reads payments from the accounting
 * source through Data.acombax and resolves each reference against lists loaded once in memory. It
 * writes pipe-delimited payment, GL and invoice-detail rows to text files under params, then
 * bulk-loads them into MySQL in batches of 2000. Both methods report through SetMax, SetProgress
 * and SetQuantite.
 */
using System;
using Dapper;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Net.Security;
using System.ServiceProcess;
using Microsoft.VisualBasic;
using MySqlConnector;
using System.Collections.Generic;

using RENSATIX.Comptabilite;
using System.Globalization;
using static RENSATIX.Comptabilite.Fournisseur;
using System.Xml.Serialization;
using Transaction = RENSATIX.Entites.Transaction;
using RENSATIX.Entites;
using WELMEVEX.Acomba.PocoContext;
using WELMEVEX;

using DevExpress.XtraSplashScreen;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using ModePaiement = RENSATIX.Comptabilite.ModePaiement;


namespace RENSATIX
{
	public partial class frmImportation : Form
	{
		/// <summary>
		/// Runs two passes, first over installer payments and then over supplier payments,
		/// inserting one invoice detail per usable payment line.
		/// </summary>
		private void MigrerPayableRensatix()
		{
			List<PaiementPoseur> lstPmtPoseur = PaiementPoseur.GetLstPaiement();
			List<PaiementFournisseur> lstPmtFournisseur = PaiementFournisseur.GetListepaiement_fournisseur();
			// Details whose payment cannot be tied to an existing invoice, in either pass, are
			// attached to this invoice's IdFacture, so it is inserted before both loops.
			FactureFournisseur facturePore = new FactureFournisseur(0, "00000000");
			facturePore.InscritGL = true;
			facturePore.Insert();

			// Counts only payments that reach a branch; payments skipped for a missing installer
			// id do not advance it, so progress can stop below the list count.
			int index = 0;
			SetMax(lstPmtPoseur.Count);
			foreach (PaiementPoseur pmt in lstPmtPoseur)
			{
				// Payments without a positive installer id are skipped before any lookup.
				if (pmt.IdPoseur <= 0)
				{
					continue;
				}

				Fournisseur poseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(pmt.IdPoseur, false);
				// The invoice is looked up by the payment's FacturePoseur together with the
				// supplier's id; when the supplier itself is not found, ff stays null and the
				// payment takes the holding-invoice branch.
				FactureFournisseur ff = (poseur != null) ? Entites.Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetFacture(pmt.FacturePoseur, poseur.IdFournisseur) : null;

				// Both branches build identical details. They differ only in the invoice id used
				// and in the UpdateModeInscription(false) call made on a matched invoice.
				if (ff == null)
				{
					List<DetailPaiementPoseur> lstDetail = DetailPaiementPoseur.GetLstDetailPaiementParIdPaiement(pmt.IdPaiementPoseur);
					foreach (var dtlPmt in lstDetail)
					{
						// Lines with nothing paid produce no detail.
						if (dtlPmt.MontantPaye == 0)
						{
							continue;
						}

						RENSATIX.Entites.Transaction.Detail dtl = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(dtlPmt.IdLigneTransaction);
						// The cost is copied from the transaction line, so a line whose
						// transaction detail is missing is skipped.
						if (dtl == null)
						{
							continue;
						}

						// Detail id 0 with the holding invoice's id. Cost comes from the
						// transaction line, PaiementEnCours from the paid amount, and the type is
						// service.
						FactureFournisseur.Detail ffd = new FactureFournisseur.Detail(0, facturePore.IdFacture);
						ffd.IdLigneTransaction = dtlPmt.IdLigneTransaction;
						ffd.Cout = dtl.Cout;
						ffd.PaiementEnCours = Convert.ToDecimal(dtlPmt.MontantPaye);
						ffd.TypeDeCommande = FactureFournisseur.Detail.TypeCommande.service;
						ffd.Insert();
					}
					index++;
					SetProgress(index);
					SetQuantite(index.ToString() + "/" + lstPmtPoseur.Count.ToString());
				}
				else
				{
					List<DetailPaiementPoseur> lstDetail = DetailPaiementPoseur.GetLstDetailPaiementParIdPaiement(pmt.IdPaiementPoseur);
					foreach (var dtlPmt in lstDetail)
					{
						if (dtlPmt.MontantPaye == 0)
						{
							continue;
						}

						RENSATIX.Entites.Transaction.Detail dtl = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(dtlPmt.IdLigneTransaction);
						if (dtl == null)
						{
							continue;
						}

						FactureFournisseur.Detail ffd = new FactureFournisseur.Detail(0, ff.IdFacture);
						ffd.IdLigneTransaction = dtlPmt.IdLigneTransaction;
						ffd.Cout = dtl.Cout;
						ffd.PaiementEnCours = Convert.ToDecimal(dtlPmt.MontantPaye);
						ffd.TypeDeCommande = FactureFournisseur.Detail.TypeCommande.service;
						ffd.Insert();
					}
					// Runs once per matched invoice, after all its details are inserted; the
					// holding invoice never receives this call.
					ff.UpdateModeInscription(false);
					index++;
					SetProgress(index);
					SetQuantite(index.ToString() + "/" + lstPmtPoseur.Count.ToString());
				}
			}

			// The second pass restarts the counter and resizes the progress bar for the supplier
			// payment list.
			index = 0;
			SetMax(lstPmtFournisseur.Count);
			foreach (PaiementFournisseur pmt in lstPmtFournisseur)
			{
				// Suppliers are matched here by number, not by id as in the installer pass.
				Fournisseur f = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(pmt.NoFournisseur);
				FactureFournisseur ff = null;
				if (f != null)
					ff = Entites.Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetFacture(pmt.NoFacture, f.IdFournisseur);

				if (ff == null)
				{
					List<DetailPaiementFournisseur> lstDtl = DetailPaiementFournisseur.GetListeDetailspaiementParIdPaiement(pmt.id);
					foreach (var dtl in lstDtl)
					{
						// Only lines tied to a reception line become details.
						if (dtl.IdReceptionLoc <= 0)
						{
							continue;
						}

						FactureFournisseur.Detail ffd = new FactureFournisseur.Detail(0, facturePore.IdFacture);
						ffd.IdReceptionLoc = dtl.IdReceptionLoc;
						ffd.Cout = Convert.ToDecimal(dtl.CoutUnit);
						// Quantity times modified unit cost, rounded to two decimals away from
						// zero. For example, 1 × 2.125 gives 2.13, where banker's rounding would
						// give 2.12.
						ffd.TotalModifie = Math.Round(Convert.ToDecimal(dtl.QteRecut * dtl.CoutUnitMod), 2, MidpointRounding.AwayFromZero);
						// Purchase lines are typed achat, where installer lines above are typed
						// service.
						ffd.TypeDeCommande = FactureFournisseur.Detail.TypeCommande.achat;
						ffd.Insert();
					}

					index++;
					SetProgress(index);
					SetQuantite(index.ToString() + "/" + lstPmtFournisseur.Count.ToString());
				}
				else
				{
					List<DetailPaiementFournisseur> lstDtl = DetailPaiementFournisseur.GetListeDetailspaiementParIdPaiement(pmt.id);
					foreach (var dtl in lstDtl)
					{
						if (dtl.IdReceptionLoc <= 0)
						{
							continue;
						}

						FactureFournisseur.Detail ffd = new FactureFournisseur.Detail(0, ff.IdFacture);
						ffd.IdReceptionLoc = dtl.IdReceptionLoc;
						ffd.Cout = Convert.ToDecimal(dtl.CoutUnit);
						ffd.TotalModifie = Math.Round(Convert.ToDecimal(dtl.QteRecut * dtl.CoutUnitMod), 2, MidpointRounding.AwayFromZero);
						ffd.TypeDeCommande = FactureFournisseur.Detail.TypeCommande.achat;
						ffd.Insert();
					}
					// Called only after all of this payment's details are inserted on the matched
					// invoice.
					ff.UpdateModeInscription(false);

					index++;
					SetProgress(index);
					SetQuantite(index.ToString() + "/" + lstPmtFournisseur.Count.ToString());
				}
			}
		}

		/// <summary>
		/// Migration des paiements fournisseurs
		/// </summary>
		private void MigrerPaiementFournisseur()
		{
			// Empty or whitespace input leaves dtLimite null, which means every payment is read.
			string maxDate = Interaction.InputBox("Toutes les factures avant cette date ne seront pas importées. Aucune date == toutes les factures.");
			DateTime? dtLimite = null;
			if (!string.IsNullOrWhiteSpace(maxDate))
			{
				try
				{
					// Parsed with the current culture. On FormatException the message is shown and
					// dtLimite stays null, so the import continues without a date filter.
					dtLimite = Convert.ToDateTime(maxDate);
				}
				catch (FormatException fe)
				{
					MessageBox.Show(fe.Message);
				}
			}

			// Payment rows, detail rows, GL rows, and a buffer reused for each 2000-line batch.
			List<string> lesPaiements = new List<string>();
			List<string> lesPaiementsDetail = new List<string>();
			List<string> lesPmtGL = new List<string>();
			List<string> lesPaiementsSurFinal = new List<string>();

			// Reference lists are loaded once and searched in memory with Find, which returns the
			// first match.
			List<Fournisseur> lstFournisseurs = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(true);
			List<Exercice.Periode> lstPeriodes = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriode();
			List<Payable> lstPayables = Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(false);
			List<ModePaiement> lstModesPaiement = Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(false);
			List<CompteGL> lstComptesGL = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();
			List<FactureFournisseur> lstFacturesFournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFacture();

			// A session must be open before any Read, including the per-line account and entry
			// queries inside the loop.
			Data.acombax.DevKey = "ACOMBA_DEV_KEY";
			Data.acombax.Login("supervisor", "ACOMBA_PASSWORD", new Entites.Parametre().SocieteAcomba);
			// The includes load the navigation properties the loop dereferences: Supplier,
			// APAccountingSetup, PaymentMode, Cheque and both line collections.
			var parameters = new QueryParameters<WELMEVEX.Acomba.PocoContext.APPayment>();
			parameters.AddInclude(q => q.Supplier);
			parameters.AddInclude(q => q.APPaymentLines);
			parameters.AddInclude(q => q.TransactionLines);
			parameters.AddInclude(q => q.APAccountingSetup);
			parameters.AddInclude(q => q.PaymentMode);
			parameters.AddInclude(q => q.Cheque);
			// The date filter is inclusive: a payment dated on the entered day is kept.
			if (dtLimite != null)
				parameters.AddWhere(q => q.Date >= dtLimite.Value);

			List<WELMEVEX.Acomba.PocoContext.APPayment> allAPPayment = new List<WELMEVEX.Acomba.PocoContext.APPayment>();
			try
			{
				// If the read fails, the message is shown and the method returns before any file
				// or database work.
				allAPPayment = Data.acombax.Read(parameters).ToList();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}

			int iCompteur = 0;
			SetMax(allAPPayment.Count);
			foreach (WELMEVEX.Acomba.PocoContext.APPayment pmt in allAPPayment)
			{
				// Incremented before any skip, and its value becomes the payment id in all three
				// files. That id is what links GL and detail rows to their payment. If payment 2
				// is skipped, ids 1 and 3 are written.
				iCompteur++;

				Fournisseur fournisseur = lstFournisseurs.Find(c => c.Numero == pmt.Supplier.Number);
				// A payment belongs to the period whose start and end dates enclose its date,
				// bounds included; with no match, idExercice stays 0.
				Exercice.Periode periode = lstPeriodes.Find(p => pmt.Date.Date >= p.Debut.Date && pmt.Date.Date <= p.Fin.Date);
				Payable payable = lstPayables.Find(r => r.Numero == pmt.APAccountingSetup.Number);
				// Modes are compared upper-cased against either name of the payment mode; a null
				// Name_1 is compared as an empty string.
				var mode = lstModesPaiement.Find(m => m.Nom.ToUpper() == pmt.PaymentMode.Name_0.ToUpper() || m.Nom.ToUpper() == ((pmt.PaymentMode.Name_1 != null) ? pmt.PaymentMode.Name_1 : "").ToUpper());

				// Each missing reference shows its own message, so one payment can raise up to
				// three dialogs before it is skipped.
				if (fournisseur == null) MessageBox.Show($"Fournisseur == null ({pmt.Supplier.Number})");
				if (payable == null) MessageBox.Show($"Payable == null ({pmt.APAccountingSetup.Number})");
				if (mode == null) MessageBox.Show($"Mode Pmt == null ({pmt.PaymentMode.Name_0.ToUpper()} ou {pmt.PaymentMode.Name_1?.ToUpper()})");
				if (fournisseur == null || payable == null || mode == null)
				{
					continue;
				}

				int idExercice = 0;
				if (periode != null)
					idExercice = periode.IdPeriode;

				// The cheque number stays null when it does not fit an int, and is then written as
				// an empty field.
				int? numero_cheque = null;
				int cheque_annule = 0;
				if (pmt.Cheque != null)
				{
					try
					{
						numero_cheque = Convert.ToInt32(pmt.Cheque.Number);
					}
					catch(OverflowException)
					{
						
					}
					// The void flag is written as 0 or 1.
					cheque_annule = Convert.ToInt32(pmt.IsChequeVoid);
				}

				// Field order follows the column list of the first LOAD DATA. The negated IsOnHold
				// value fills both paiement_autorise and depot_direct_envoye, and type is always
				// 0. Numbers use the invariant culture so the decimal separator is a period.
				lesPaiements.Add($"{iCompteur}|{pmt.APPaymentSequence}|{fournisseur.IdFournisseur}|{payable.IdPayable}|{idExercice}|{mode.IdModePaiement}|{pmt.Date.ToString("yyyy-MM-dd")}|{pmt.TotalAmount.ToString(CultureInfo.InvariantCulture.NumberFormat)}|{pmt.TotalDiscount.ToString(CultureInfo.InvariantCulture.NumberFormat)}|{pmt.Description}|{Convert.ToInt16(!pmt.IsOnHold)}|{Convert.ToInt16(!pmt.IsOnHold)}|{Convert.ToInt16(pmt.HasGLImpact)}|{Convert.ToInt16(pmt.IsCommitedToGL)}|{Convert.ToDecimal(pmt.ExchangeRate).ToString(CultureInfo.InvariantCulture.NumberFormat)}|{Auth.Usager.Id}|0|{numero_cheque}|{cheque_annule}");

				// Each GL line needs its own account query to obtain the account number.
				foreach (var line in pmt.TransactionLines)
				{
					QueryParameters<WELMEVEX.Acomba.PocoContext.Account> queryAccount = new QueryParameters<WELMEVEX.Acomba.PocoContext.Account>();
					queryAccount.AddWhere(a => a.Id == line.AccountId);
					// First throws InvalidOperationException when no account matches, which ends
					// the migration.
					var account = Data.acombax.Read(queryAccount).First();

					CompteGL compteGL = lstComptesGL.Find(c => c.Numero == account.Number);

					// Debit or credit is chosen from the sign before any flip. For example, with
					// −150 on a passif account, the side is credit and the stored amount becomes
					// 150.
					EcritureComptable.Detail.DebitCredit debitCredit = EcritureComptable.Detail.DebitCredit.debit;
					if (line.Amount < 0)
						debitCredit = EcritureComptable.Detail.DebitCredit.credit;

					// Compte capitaux au credit, à l'inverse en debit
					if (compteGL.CategorieDuCompte == CompteGL.Categorie.capitaux || compteGL.CategorieDuCompte == CompteGL.Categorie.passif ||
						compteGL.CategorieDuCompte == CompteGL.Categorie.revenus) //12-12-2020 ajout des revenus au credit
						line.Amount *= -1;

					// Converted with the invariant format so the written amount has a period
					// separator.
					decimal amount_decimal = Convert.ToDecimal(line.Amount, CultureInfo.InvariantCulture.NumberFormat);
					// The null first field interpolates as empty, leaving the id column blank.
					// iCompteur links the row to its payment, idpaiement_detail is 0, and ordre
					// takes the line sequence.
					lesPmtGL.Add($"{null}|{iCompteur}|{0}|{compteGL.IdCompteGL}|{line.Sequence}|{amount_decimal.ToString(CultureInfo.InvariantCulture.NumberFormat)}|{(int)debitCredit}");
				}

				foreach (WELMEVEX.Acomba.PocoContext.APPaymentLine dtl in pmt.APPaymentLines)
				{
					// Se taper une requete crade pour voir les detail d'un APPaymentLine, sinon car pas navigation property
					QueryParameters<WELMEVEX.Acomba.PocoContext.APEntry> queryAPEntry = new QueryParameters<WELMEVEX.Acomba.PocoContext.APEntry>();
					// One query per payment line retrieves the entry holding the invoice number.
					queryAPEntry.AddWhere(q => q.Id == dtl.APEntryId);
					var facture_acomba = Data.acombax.Read(queryAPEntry).First();
					// Invoices match on number and on IdPayeA equal to the payment's supplier;
					// unmatched lines are dropped without a message.
					FactureFournisseur factureRensatix = lstFacturesFournisseur.Find(f => f.Numero == facture_acomba.Number && f.IdPayeA == fournisseur.IdFournisseur);
					if (factureRensatix == null)
					{
						continue;
					}

					// Fields map to idpaiement_detail (blank), idfournisseur_paiement,
					// idfournisseur_facture, montant and escompte.
					lesPaiementsDetail.Add($"{null}|{iCompteur}|{factureRensatix.IdFacture}|{dtl.Amount.ToString(CultureInfo.InvariantCulture.NumberFormat)}|{dtl.Discount.ToString(CultureInfo.InvariantCulture.NumberFormat)}");
				}

				SetProgress(iCompteur);
				SetQuantite(iCompteur.ToString() + "/" + allAPPayment.Count);
			}

			// All three files are written in full before any database work. Encoding.UTF8 writes a
			// byte-order mark, which StreamReader skips when reading the files back.
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEUR.txt", lesPaiements, Encoding.UTF8);
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURGL.txt", lesPmtGL, Encoding.UTF8);
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL.txt", lesPaiementsDetail, Encoding.UTF8);

			// The bar now counts lines within one batch, so its maximum is the batch size.
			SetMax(2000);
			string sLigne = string.Empty;
			string fichier = string.Empty;
			iCompteur = 0;
			lesPaiementsSurFinal = new List<string>();
			// One connection serves every load and the final updates; it is closed at the end.
			MySqlConnection myConnection = GetMySqlConnection();
			MySqlCommand myCom = GetMySqlCommand();
			myCom.Connection = myConnection;
			myCom.Connection.Open();

			int progress = 0;
			// Integer division: 4500 rows gives 2.
			int MaxProgress = lesPaiements.Count / 2000;
			StreamReader r = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEUR.txt");
			// Lines are buffered, and every 2000th line triggers a load of the buffer.
			while ((sLigne = r.ReadLine()) != null)
			{
				lesPaiementsSurFinal.Add(sLigne);
				iCompteur++;
				SetProgress(iCompteur);
				SetQuantite(iCompteur.ToString());
				if (iCompteur == 2000)
				{
					// The batch file is overwritten each time and written without a byte-order
					// mark, so no stray bytes precede the first row.
					File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEUR2.txt", lesPaiementsSurFinal, new UTF8Encoding(false));
					fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEUR2.txt";
					// LINES TERMINATED BY matches the CR LF that File.WriteAllLines writes on
					// Windows.
					myCom.CommandText = "LOAD DATA LOCAL INFILE \"" + fichier + "\"INTO TABLE fournisseur_s_paiement FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idfournisseur_paiement,numero,idfournisseur,idpayable,idperiode,idmode_paiement,date,montant,escompte,description,paiement_autorise,depot_direct_envoye,impact_gl,inscrit_gl,exchange_rate,idusager,type,numero_cheque,cheque_annule);";
					// Doubles the Windows path's backslashes so MySQL string escaping keeps them.
					// The line terminator holds real CR LF characters, not backslashes, so it is
					// unchanged.
					myCom.CommandText = myCom.CommandText.Replace("\\", "\\\\");
					myCom.ExecuteNonQuery();
					lesPaiementsSurFinal = new List<string>();
					iCompteur = 0;
					progress++;
					SetQuantite(progress.ToString() + "/" + MaxProgress.ToString());
				}
			}
			r.Close();
			// The remainder is always loaded, even when empty because the row count was an exact
			// multiple of 2000.
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEUR2.txt", lesPaiementsSurFinal, new UTF8Encoding(false));
			fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEUR2.txt";
			myCom.CommandText = "LOAD DATA LOCAL INFILE \"" + fichier + "\"INTO TABLE fournisseur_s_paiement FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idfournisseur_paiement,numero,idfournisseur,idpayable,idperiode,idmode_paiement,date,montant,escompte,description,paiement_autorise,depot_direct_envoye,impact_gl,inscrit_gl,exchange_rate,idusager,type,numero_cheque,cheque_annule);";
			myCom.CommandText = myCom.CommandText.Replace("\\", "\\\\");
			myCom.ExecuteNonQuery();
			progress++;
			SetQuantite(progress.ToString() + "/" + MaxProgress.ToString());

			// Same batching for GL rows into fournisseur_s_paiement_gl.
			sLigne = string.Empty;
			fichier = string.Empty;
			iCompteur = 0;
			lesPaiementsSurFinal = new List<string>();
			progress = 0;
			MaxProgress = lesPmtGL.Count / 2000;
			r = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURGL.txt");
			while ((sLigne = r.ReadLine()) != null)
			{
				lesPaiementsSurFinal.Add(sLigne);
				iCompteur++;
				SetProgress(iCompteur);
				SetQuantite(iCompteur.ToString());
				if (iCompteur == 2000)
				{
					File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURGL2.txt", lesPaiementsSurFinal, new UTF8Encoding(false));
					fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURGL2.txt";
					myCom.CommandText = "LOAD DATA LOCAL INFILE \"" + fichier + "\"INTO TABLE fournisseur_s_paiement_gl FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idpaiement_gl,idpaiement,idpaiement_detail,idcompte,ordre,montant,debit_credit);";
					myCom.CommandText = myCom.CommandText.Replace("\\", "\\\\");
					myCom.ExecuteNonQuery();
					lesPaiementsSurFinal = new List<string>();
					iCompteur = 0;
					progress++;
					SetQuantite(progress.ToString() + "/" + MaxProgress.ToString());
				}
			}
			r.Close();
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURGL2.txt", lesPaiementsSurFinal, new UTF8Encoding(false));
			fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURGL2.txt";
			myCom.CommandText = "LOAD DATA LOCAL INFILE \"" + fichier + "\"INTO TABLE fournisseur_s_paiement_gl FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idpaiement_gl,idpaiement,idpaiement_detail,idcompte,ordre,montant,debit_credit);";
			myCom.CommandText = myCom.CommandText.Replace("\\", "\\\\");
			myCom.ExecuteNonQuery();
			progress++;
			SetQuantite(progress.ToString() + "/" + MaxProgress.ToString());
			progress++;
			SetQuantite(progress.ToString() + "/" + MaxProgress.ToString());

			sLigne = string.Empty;
			fichier = string.Empty;
			iCompteur = 0;
			lesPaiementsSurFinal = new List<string>();
			progress = 0;
			// Same batching for invoice-detail rows into fournisseur_s_paiement_detail.
			MaxProgress = lesPaiementsDetail.Count / 2000;
			r = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL.txt");
			while ((sLigne = r.ReadLine()) != null)
			{
				lesPaiementsSurFinal.Add(sLigne);
				iCompteur++;
				SetProgress(iCompteur);
				SetQuantite(iCompteur.ToString());
				if (iCompteur == 2000)
				{
					File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL2.txt", lesPaiementsSurFinal, new UTF8Encoding(false));
					fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL2.txt";
					myCom.CommandText = "LOAD DATA LOCAL INFILE \"" + fichier + "\"INTO TABLE fournisseur_s_paiement_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idpaiement_detail,idfournisseur_paiement,idfournisseur_facture,montant,escompte);";
					myCom.CommandText = myCom.CommandText.Replace("\\", "\\\\");
					myCom.ExecuteNonQuery();
					lesPaiementsSurFinal = new List<string>();
					iCompteur = 0;
					progress++;
					SetQuantite(progress.ToString() + "/" + MaxProgress.ToString());
				}
			}
			r.Close();
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL2.txt", lesPaiementsSurFinal, new UTF8Encoding(false));
			fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL2.txt";
			myCom.CommandText = "LOAD DATA LOCAL INFILE \"" + fichier + "\"INTO TABLE fournisseur_s_paiement_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idpaiement_detail,idfournisseur_paiement,idfournisseur_facture,montant,escompte);";
			myCom.CommandText = myCom.CommandText.Replace("\\", "\\\\");
			myCom.ExecuteNonQuery();
			progress++;
			SetQuantite(progress.ToString() + "/" + MaxProgress.ToString());

			// Three cleanup updates follow, one progress step each.
			SetMax(3);

			// A zero discount, written as 0 by the export, is stored as NULL.
			myCom.CommandText = "update fournisseur_s_paiement set escompte = null where escompte = 0;";
			myCom.ExecuteNonQuery();
			SetProgress(1);
			SetQuantite(1.ToString() + "/3");

			// An empty description field is stored as NULL.
			myCom.CommandText = "update fournisseur_s_paiement set description = null where description = '';";
			myCom.ExecuteNonQuery();
			SetProgress(2);
			SetQuantite(2.ToString() + "/3");

			// Detail rows get the same zero-discount cleanup.
			myCom.CommandText = "update fournisseur_s_paiement_detail set escompte = null where escompte = 0;";
			myCom.ExecuteNonQuery();
			SetProgress(3);
			SetQuantite(3.ToString() + "/3");

			// The readers were closed after each pass; only the connection remains open here.
			myCom.Connection.Close();
		}
	}
}
