/*
 * Migrates customer receipts from Acomba into the MySQL payment tables in two phases. First it
 * reads the receipts, optionally only those from a cut-off date onward, with their lines,
 * customer, receivable setup and payment mode, and it reads every settlement line. It matches them
 * in memory against local clients, periods, receivables, payment modes, GL accounts and customer
 * entries, which are loaded once at the start. From this it builds pipe-delimited rows for
 * payments, their GL lines and their settlement details, writes them to three text files, and
 * bulk-loads those files in batches of 2000 over one open connection. It then turns zero or empty
 * placeholder values into NULL. Finally it recreates each deposit receipt through the entity
 * classes as a sales transaction, a deposit payment, a detail row and its accounting entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Microsoft.VisualBasic;

using MySqlConnector;

using WELMEVEX;

using RENSATIX.Comptabilite;
using RENSATIX.Entites;

using DebitCredit = RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit;
using Paiement = RENSATIX.Entites.Transaction.Paiement;
using Periode = RENSATIX.Comptabilite.Exercice.Periode;
using ModePaiement = RENSATIX.Comptabilite.ModePaiement;

namespace RENSATIX
{
	public partial class frmImportation : Form
	{
		private void MigrerPaiementClient()
		{
			// An empty or blank answer leaves date null, so every receipt is imported.
			string dateSaisie = Interaction.InputBox("Toutes les factures avant cette date ne seront pas importées. Aucune date == toutes les factures.", "", "", -1, -1);
			DateTime? date = null;
			if (!string.IsNullOrWhiteSpace(dateSaisie))
				try
				{
					// If parsing fails, the message is shown and date stays null, so the import
					// still runs without a date filter rather than stopping.
					date = Convert.ToDateTime(dateSaisie);
				}
				catch (FormatException ex)
				{
					MessageBox.Show(ex.Message);
				}

			// These three lists hold the pipe-delimited rows for transactions_paiement,
			// transactions_paiement_gl and transactions_paiement_detail. Their field order must
			// match the column lists of the LOAD DATA statements further down.
			List<string> lignesPaiement = new List<string>();
			List<string> lignesGL = new List<string>();
			List<string> lignesDetail = new List<string>();
			// Ids of settlement lines already turned into detail rows. A settlement line can be
			// reached from several receipts through its shared entry record, and this list keeps
			// it from being emitted twice.
			List<Guid> entrees_ar_gl_fait = new List<Guid>();
			// Reference data is loaded once here and searched with List.Find for each receipt, so
			// records created after this point are not seen.
			List<Client> lstClient = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstClient();
			List<Periode> lstPeriode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriode();
			List<Recevable> lstRecevables = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables(false, null, null);
			List<ModePaiement> lstModePaiement = Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(false);
			List<CompteGL> lstCompteGL = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();
			List<Client.InscriptionClient> lstInscription = Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstInscription();
			Data.acombax.DevKey = "YOUR_ACOMBA_DEV_KEY";
			// The Acomba login must come before the Read calls below, which all go through the
			// same Data.acombax object.
			Data.acombax.Login("supervisor", "YOUR_ACOMBA_PASSWORD", new Parametre(null, null, true).SocieteAcomba);
			QueryParameters<WELMEVEX.Acomba.PocoContext.ARSettlementLine> queryParameters = new QueryParameters<WELMEVEX.Acomba.PocoContext.ARSettlementLine>();
			queryParameters.AddInclude((WELMEVEX.Acomba.PocoContext.ARSettlementLine q) => q.AREntry);
			// All settlement lines are read at once, with no date filter, and are filtered in
			// memory per receipt. AREntry is included because its Number and EntryType are read
			// when the detail rows are built.
			List<WELMEVEX.Acomba.PocoContext.ARSettlementLine> settle_list = Data.acombax.Read(queryParameters).ToList();
			QueryParameters<WELMEVEX.Acomba.PocoContext.ARReceipt> queryParameters2 = new QueryParameters<WELMEVEX.Acomba.PocoContext.ARReceipt>();
			queryParameters2.AddInclude((WELMEVEX.Acomba.PocoContext.ARReceipt q) => q.Customer);
			queryParameters2.AddInclude((WELMEVEX.Acomba.PocoContext.ARReceipt q) => q.TransactionLines);
			queryParameters2.AddInclude((WELMEVEX.Acomba.PocoContext.ARReceipt q) => q.ARAccountingSetup);
			queryParameters2.AddInclude((WELMEVEX.Acomba.PocoContext.ARReceipt q) => q.PaymentMode);
			if (date.HasValue)
			{
				// Only receipts are filtered by date. Settlement lines of older receipts stay in
				// settle_list and can still be reached through a shared entry record.
				queryParameters2.AddWhere((WELMEVEX.Acomba.PocoContext.ARReceipt q) => q.Date >= date.Value);
			}
			List<WELMEVEX.Acomba.PocoContext.ARReceipt> arreceipt_list = new List<WELMEVEX.Acomba.PocoContext.ARReceipt>();
			try
			{
				arreceipt_list = Data.acombax.Read(queryParameters2).ToList();
			}
			catch (Exception ex2)
			{
				// A failed read stops here, before any file or database write.
				MessageBox.Show(ex2.Message);
				return;
			}
			int compteur = 0;
			SetMax(arreceipt_list.Count);
			using (List<WELMEVEX.Acomba.PocoContext.ARReceipt>.Enumerator enumerateurRecus = arreceipt_list.GetEnumerator())
			{
				while (enumerateurRecus.MoveNext())
				{
					WELMEVEX.Acomba.PocoContext.ARReceipt pmt = enumerateurRecus.Current;
					// compteur is the running receipt index and doubles as idpaiement, so GL and detail
					// rows reference their payment by this number rather than by a
					// database-generated key. It starts at 1 and counts skipped deposits too,
					// leaving gaps in the ids.
					compteur++;
					// A deposit with an unused balance is skipped in this bulk phase. The deposit
					// loop at the end recreates every deposit with its remaining amount.
					if (pmt.ReceiptType == "020_DEPOSIT" && pmt.UsedAmount < pmt.Amount)
					{
						SetProgress(compteur);
						SetQuantite($"{compteur}/{arreceipt_list.Count}");
						continue;
					}
					// client, recevable and modePaiement must all be found, because their ids are
					// read without a null check when the payment row is built. A missing match
					// makes that row formatting throw. A missing period is allowed and gives
					// idperiode 0.
					Client client = lstClient.Find((Client x) => x.Numero == pmt.Customer.Number);
					Periode periode = lstPeriode.Find((Periode x) => pmt.Date >= x.Debut && pmt.Date <= x.Fin);
					Recevable recevable = lstRecevables.Find((Recevable x) => x.Numero == pmt.ARAccountingSetup.Number);
					// The mode is matched without regard to case against either of the two Acomba
					// names, and the first local mode that matches wins.
					ModePaiement modePaiement = lstModePaiement.Find((ModePaiement x) => x.Nom.ToUpper() == pmt.PaymentMode.Name_0.ToUpper() || x.Nom.ToUpper() == pmt.PaymentMode.Name_1.ToUpper());
					int idPeriode = 0;
					if (periode != null)
					{
						idPeriode = periode.IdPeriode;
					}
					decimal montant = pmt.Amount;
					Paiement.Type type = Paiement.Type.paiement;
					string receiptType = pmt.ReceiptType;
					// Deposits and receivables give type paiement, and so does any unknown receipt
					// type through the default. Only 050_REFUND gives remboursement, and its
					// amount is forced negative, so a refund of 150 is stored as -150. A refund
					// that is already negative keeps its sign.
					if (!(receiptType == "020_DEPOSIT"))
					{
						if (!(receiptType == "010_RECEIVABLE"))
						{
							if (receiptType == "050_REFUND")
							{
								type = Paiement.Type.remboursement;
								if (montant > 0m)
								{
									montant *= -1m;
								}
							}
						}
						else
						{
							type = Paiement.Type.paiement;
						}
					}
					else
					{
						type = Paiement.Type.paiement;
					}
					foreach (WELMEVEX.Acomba.PocoContext.TransactionLine line in pmt.TransactionLines)
					{
						QueryParameters<WELMEVEX.Acomba.PocoContext.Account> queryParameters3 = new QueryParameters<WELMEVEX.Acomba.PocoContext.Account>();
						queryParameters3.AddWhere((WELMEVEX.Acomba.PocoContext.Account a) => a.Id == line.AccountId);
						// One Acomba query runs per transaction line to get the account number.
						// First() throws if the account id is not found, and compteGL is used
						// without a null check, so every account must exist locally too.
						WELMEVEX.Acomba.PocoContext.Account account = Data.acombax.Read(queryParameters3).First();
						CompteGL compteGL = lstCompteGL.Find((CompteGL x) => x.Numero == account.Number);
						DebitCredit debitCredit = DebitCredit.debit;
						// The debit or credit side is taken from the sign the line has in Acomba,
						// before any flip below. A line of -200 is therefore a credit.
						if (line.Amount < 0m)
						{
							debitCredit = DebitCredit.credit;
						}
						// For capital, liability and revenue accounts the stored amount is
						// negated. A -200 credit to a revenue account is stored as 200 with the
						// credit flag, while an asset line keeps its sign.
						if (compteGL.CategorieDuCompte == CompteGL.Categorie.capitaux || compteGL.CategorieDuCompte == CompteGL.Categorie.passif || compteGL.CategorieDuCompte == CompteGL.Categorie.revenus)
						{
							line.Amount *= -1m;
						}
						decimal value = Convert.ToDecimal(line.Amount, CultureInfo.InvariantCulture.NumberFormat);
						// Column order: the empty id lets the table assign its own key, then
						// idpaiement (the receipt counter), idpaiement_detail 0, idcompte, ordre,
						// montant, and debit_credit as the enum's integer value.
						lignesGL.Add($"{null}|{compteur}|{0}|{compteGL.IdCompteGL}|{line.Sequence}|{value.ToString(CultureInfo.InvariantCulture.NumberFormat)}|{(int)debitCredit}");
					}
					decimal totalEscompte = 0m;
					foreach (WELMEVEX.Acomba.PocoContext.ARSettlementLine settle_pmt in settle_list.FindAll((WELMEVEX.Acomba.PocoContext.ARSettlementLine x) => x.ARReceiptId == pmt.Id))
					{
						// For each settlement line of this receipt, every settlement line against
						// the same entry record is gathered, including lines that belong to other
						// receipts. All of them become detail rows under the current counter,
						// unless an earlier receipt has already emitted them.
						foreach (WELMEVEX.Acomba.PocoContext.ARSettlementLine settle_entry in settle_list.FindAll((WELMEVEX.Acomba.PocoContext.ARSettlementLine x) => x.EntryRecordId == settle_pmt.EntryRecordId))
						{
							if (!entrees_ar_gl_fait.Exists((Guid x) => x == settle_entry.Id))
							{
								// The entry number is reduced to its digits with leading zeros
								// removed, so a value like "F-00123" becomes "123". It is then
								// compared with the customer entry number as text. An entry with
								// no match produces no detail row and adds nothing to the
								// discount.
								string ar_entry_number = string.Concat(settle_entry.AREntry.Number.Where(char.IsDigit).ToArray()).TrimStart('0');
								Client.InscriptionClient inscriptionClient = lstInscription.Find((Client.InscriptionClient x) => x.Numero.ToString() == ar_entry_number);
								if (inscriptionClient != null)
								{
									decimal montantDetail = Convert.ToDecimal(settle_entry.Amount, CultureInfo.InvariantCulture.NumberFormat);
									decimal escompteDetail = Convert.ToDecimal(settle_entry.Discount, CultureInfo.InvariantCulture.NumberFormat);
									// Settlements against credit entries are negated in both
									// amount and discount. They therefore reduce totalEscompte
									// instead of adding to it.
									if (settle_entry.AREntry.EntryType == "020_CREDIT")
									{
										montantDetail *= -1m;
										escompteDetail *= -1m;
									}
									totalEscompte += escompteDetail;
									// Column order: empty id, idpaiement, empty idtransaction and
									// idfacture, idinscription_client, montant, escompte, then
									// empty numero_acomba and used_amount.
									lignesDetail.Add($"{null}|{compteur}|{null}|{null}|{inscriptionClient.IdInscriptionClient}|{montantDetail.ToString(CultureInfo.InvariantCulture.NumberFormat)}|{escompteDetail.ToString(CultureInfo.InvariantCulture.NumberFormat)}|{null}|{null}");
									entrees_ar_gl_fait.Add(settle_entry.Id);
								}
							}
						}
					}
					// The fields follow the transactions_paiement column list: idpaiement, numero,
					// idclient, idrecevable, idmode_paiement, idsuccursale 1, annule 0, date,
					// montant, escompte (the summed detail discounts), idcheque 0, idusager 1,
					// type, idperiode, description, exchange_rate, then the two GL flags as 0 or
					// 1. The zero placeholders for annule and idcheque are turned into NULL after
					// loading.
					lignesPaiement.Add($"{compteur}|{pmt.ARReceiptSequence}|{client.IdClient}|{recevable.IdRecevable}|{modePaiement.IdModePaiement}|{1}|{0}|{pmt.Date.ToString("yyyy-MM-dd")}|{montant.ToString(CultureInfo.InvariantCulture.NumberFormat)}|{totalEscompte.ToString(CultureInfo.InvariantCulture.NumberFormat)}|{0}|{1}|{(int)type}|{idPeriode}|{pmt.Description}|{Convert.ToDecimal(pmt.ExchangeRate).ToString(CultureInfo.InvariantCulture.NumberFormat)}|{Convert.ToInt16(pmt.HasGLImpact)}|{Convert.ToInt16(pmt.IsCommitedToGL)}");
					SetProgress(compteur);
					SetQuantite($"{compteur}/{arreceipt_list.Count}");
				}
			}
			// File.WriteAllLines with Encoding.UTF8 writes a byte order mark, which StreamReader
			// detects and drops when these files are read back below.
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEUR.txt", lignesPaiement, Encoding.UTF8);
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURGL.txt", lignesGL, Encoding.UTF8);
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL.txt", lignesDetail, Encoding.UTF8);
			// The progress bar counts rows inside the current batch, so its maximum is the batch
			// size.
			SetMax(2000);
			string ligne = string.Empty;
			string cheminFichier = string.Empty;
			compteur = 0;
			List<string> lignesLot = new List<string>();
			// One connection is opened for all bulk loads and cleanup updates, and it is closed
			// before the deposit phase, which writes through the entity Insert methods.
			MySqlConnection mySqlConnection = GetMySqlConnection();
			MySqlCommand mySqlCommand = GetMySqlCommand();
			mySqlCommand.Connection = mySqlConnection;
			mySqlCommand.Connection.Open();
			int numeroLot = 0;
			// Integer division, so the batch count shown is rounded down and the final partial
			// batch can make the displayed total one higher than nombreLots.
			int nombreLots = lignesPaiement.Count / 2000;
			StreamReader streamReader = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEUR.txt");
			while ((ligne = streamReader.ReadLine()) != null)
			{
				lignesLot.Add(ligne);
				compteur++;
				SetProgress(compteur);
				SetQuantite(compteur.ToString());
				// Rows build up until exactly 2000 are held. That batch is then written to a
				// second file and loaded, and the counter resets.
				if (compteur != 2000)
				{
					continue;
				}
				// The batch file is written without a byte order mark so that its first field
				// reaches MySQL without stray bytes. It is overwritten for each batch.
				File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEUR2.txt", lignesLot, new UTF8Encoding(false));
				cheminFichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEUR2.txt";
				// LINES TERMINATED BY '\r\n' matches the line endings File.WriteAllLines produces
				// on Windows.
				mySqlCommand.CommandText = "LOAD DATA LOCAL INFILE \"" + cheminFichier + "\"INTO TABLE transactions_paiement FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idpaiement,numero,idclient,idrecevable,idmode_paiement,idsuccursale,annule,date,montant,escompte,idcheque,idusager,type,idperiode,description,exchange_rate,impact_au_gl,inscrit_au_gl);";
				// Every backslash in the Windows path is doubled because MySQL reads a backslash
				// inside a quoted string as an escape. The '\r\n' in the C# literal is already
				// made of real control characters, so it is not affected.
				mySqlCommand.CommandText = mySqlCommand.CommandText.Replace("\\", "\\\\");
				mySqlCommand.ExecuteNonQuery();
				lignesLot = new List<string>();
				compteur = 0;
				numeroLot++;
				SetQuantite($"{numeroLot}/{nombreLots}");
			}
			streamReader.Close();
			// The rows left over after the last full batch are loaded here, between 0 and 1999 of
			// them. When the row count is an exact multiple of 2000, an empty file is loaded.
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEUR2.txt", lignesLot, new UTF8Encoding(false));
			cheminFichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEUR2.txt";
			mySqlCommand.CommandText = "LOAD DATA LOCAL INFILE \"" + cheminFichier + "\"INTO TABLE transactions_paiement FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idpaiement,numero,idclient,idrecevable,idmode_paiement,idsuccursale,annule,date,montant,escompte,idcheque,idusager,type,idperiode,description,exchange_rate,impact_au_gl,inscrit_au_gl);";
			mySqlCommand.CommandText = mySqlCommand.CommandText.Replace("\\", "\\\\");
			mySqlCommand.ExecuteNonQuery();
			numeroLot++;
			SetQuantite($"{numeroLot}/{nombreLots}");
			ligne = string.Empty;
			cheminFichier = string.Empty;
			compteur = 0;
			lignesLot = new List<string>();
			numeroLot = 0;
			// The GL rows go through the same batching, reusing the counters reset above, into
			// transactions_paiement_gl.
			nombreLots = lignesGL.Count / 2000;
			streamReader = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURGL.txt");
			while ((ligne = streamReader.ReadLine()) != null)
			{
				lignesLot.Add(ligne);
				compteur++;
				SetProgress(compteur);
				SetQuantite(compteur.ToString());
				if (compteur != 2000)
				{
					continue;
				}
				File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURGL2.txt", lignesLot, new UTF8Encoding(false));
				cheminFichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURGL2.txt";
				mySqlCommand.CommandText = "LOAD DATA LOCAL INFILE \"" + cheminFichier + "\"INTO TABLE transactions_paiement_gl FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idtransactions_paiement_gl,idpaiement,idpaiement_detail,idcompte,ordre,montant,debit_credit);";
				mySqlCommand.CommandText = mySqlCommand.CommandText.Replace("\\", "\\\\");
				mySqlCommand.ExecuteNonQuery();
				lignesLot = new List<string>();
				compteur = 0;
				numeroLot++;
				SetQuantite($"{numeroLot}/{nombreLots}");
			}
			streamReader.Close();
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURGL2.txt", lignesLot, new UTF8Encoding(false));
			cheminFichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURGL2.txt";
			mySqlCommand.CommandText = "LOAD DATA LOCAL INFILE \"" + cheminFichier + "\"INTO TABLE transactions_paiement_gl FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idtransactions_paiement_gl,idpaiement,idpaiement_detail,idcompte,ordre,montant,debit_credit);";
			mySqlCommand.CommandText = mySqlCommand.CommandText.Replace("\\", "\\\\");
			mySqlCommand.ExecuteNonQuery();
			numeroLot++;
			SetQuantite($"{numeroLot}/{nombreLots}");
			numeroLot++;
			SetQuantite($"{numeroLot}/{nombreLots}");
			ligne = string.Empty;
			cheminFichier = string.Empty;
			compteur = 0;
			lignesLot = new List<string>();
			numeroLot = 0;
			// The detail rows are loaded the same way into transactions_paiement_detail.
			nombreLots = lignesDetail.Count / 2000;
			streamReader = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL.txt");
			while ((ligne = streamReader.ReadLine()) != null)
			{
				lignesLot.Add(ligne);
				compteur++;
				SetProgress(compteur);
				SetQuantite(compteur.ToString());
				if (compteur != 2000)
				{
					continue;
				}
				File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL2.txt", lignesLot, new UTF8Encoding(false));
				cheminFichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL2.txt";
				mySqlCommand.CommandText = "LOAD DATA LOCAL INFILE \"" + cheminFichier + "\"INTO TABLE transactions_paiement_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idtransactions_paiement_detail,idpaiement,idtransaction,idfacture,idinscription_client,montant,escompte,numero_acomba,used_amount);";
				mySqlCommand.CommandText = mySqlCommand.CommandText.Replace("\\", "\\\\");
				mySqlCommand.ExecuteNonQuery();
				lignesLot = new List<string>();
				compteur = 0;
				numeroLot++;
				SetQuantite($"{numeroLot}/{nombreLots}");
			}
			streamReader.Close();
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL2.txt", lignesLot, new UTF8Encoding(false));
			cheminFichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL2.txt";
			mySqlCommand.CommandText = "LOAD DATA LOCAL INFILE \"" + cheminFichier + "\"INTO TABLE transactions_paiement_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idtransactions_paiement_detail,idpaiement,idtransaction,idfacture,idinscription_client,montant,escompte,numero_acomba,used_amount);";
			mySqlCommand.CommandText = mySqlCommand.CommandText.Replace("\\", "\\\\");
			mySqlCommand.ExecuteNonQuery();
			numeroLot++;
			SetQuantite($"{numeroLot}/{nombreLots}");
			// Eleven cleanup updates follow, one progress step each. They turn the 0 or '' values
			// written as placeholders into NULL in the payment and detail tables.
			SetMax(11);
			mySqlCommand.CommandText = "update transactions_paiement set escompte = null where escompte = 0;";
			mySqlCommand.ExecuteNonQuery();
			SetProgress(1);
			SetQuantite($"{1}/11");
			mySqlCommand.CommandText = "update transactions_paiement set annule = null where annule = 0;";
			mySqlCommand.ExecuteNonQuery();
			SetProgress(2);
			SetQuantite($"{2}/11");
			mySqlCommand.CommandText = "update transactions_paiement set description = null where description = '';";
			mySqlCommand.ExecuteNonQuery();
			SetProgress(3);
			SetQuantite($"{3}/11");
			mySqlCommand.CommandText = "update transactions_paiement set exchange_rate = null where exchange_rate = 0;";
			mySqlCommand.ExecuteNonQuery();
			SetProgress(4);
			SetQuantite($"{4}/11");
			mySqlCommand.CommandText = "update transactions_paiement set idcheque = null where idcheque = 0;";
			mySqlCommand.ExecuteNonQuery();
			SetProgress(5);
			SetQuantite($"{5}/11");
			mySqlCommand.CommandText = "update transactions_paiement_detail set escompte = null where escompte = 0;";
			mySqlCommand.ExecuteNonQuery();
			SetProgress(6);
			SetQuantite($"{6}/11");
			mySqlCommand.CommandText = "update transactions_paiement_detail set idtransaction = null where idtransaction = 0;";
			mySqlCommand.ExecuteNonQuery();
			SetProgress(7);
			SetQuantite($"{7}/11");
			mySqlCommand.CommandText = "update transactions_paiement_detail set idfacture = null where idfacture = 0;";
			mySqlCommand.ExecuteNonQuery();
			SetProgress(8);
			SetQuantite($"{8}/11");
			mySqlCommand.CommandText = "update transactions_paiement_detail set idinscription_client = null where idinscription_client = 0;";
			mySqlCommand.ExecuteNonQuery();
			SetProgress(9);
			SetQuantite($"{9}/11");
			mySqlCommand.CommandText = "update transactions_paiement_detail set numero_acomba = null where numero_acomba = '';";
			mySqlCommand.ExecuteNonQuery();
			SetProgress(10);
			SetQuantite($"{10}/11");
			mySqlCommand.CommandText = "update transactions_paiement_detail set used_amount = null where used_amount = 0;";
			mySqlCommand.ExecuteNonQuery();
			SetProgress(11);
			SetQuantite($"{11}/11");
			mySqlCommand.Connection.Close();
			// Deposits are counted again over the full receipt list here. That includes deposits
			// that were fully used and were therefore already loaded in the bulk phase.
			int nombreDepots = arreceipt_list.Count((WELMEVEX.Acomba.PocoContext.ARReceipt pm) => pm.ReceiptType == "020_DEPOSIT");
			compteur = 0;
			SetMax(nombreDepots);
			Parametre.Comptabilite comptabiliteParametre = new Parametre.Comptabilite(null, null);
			// Each deposit is rebuilt through the entity classes. Insert is expected to fill in
			// the generated ids that the following objects read.
			foreach (WELMEVEX.Acomba.PocoContext.ARReceipt depot in arreceipt_list.FindAll((WELMEVEX.Acomba.PocoContext.ARReceipt pm) => pm.ReceiptType == "020_DEPOSIT"))
			{
				compteur++;
				Client client2 = lstClient.Find((Client x) => x.Numero == depot.Customer.Number);
				Periode periode2 = lstPeriode.Find((Periode x) => depot.Date >= x.Debut && depot.Date <= x.Fin);
				Recevable recevable2 = lstRecevables.Find((Recevable x) => x.Numero == depot.ARAccountingSetup.Number);
				ModePaiement modePaiement2 = lstModePaiement.Find((ModePaiement x) => x.Nom.ToUpper() == depot.PaymentMode.Name_0.ToUpper() || x.Nom.ToUpper() == depot.PaymentMode.Name_1.ToUpper());
				int idPeriodeDepot = 0;
				if (periode2 != null)
				{
					idPeriodeDepot = periode2.IdPeriode;
				}
				// The new sales transaction takes the next transaction number from the parameters,
				// which also increments it. The two shipping-address lines carry text marking it
				// as a migrated deposit.
				Transaction transaction = new Transaction(0, Parametre.GetProchainTransactionEtIncrementer(), Entites.Singleton.GetInstance.SuccursaleActive.numero, Auth.Usager.Id, client2.IdClient, Transaction.TypeDeTransaction.bonDeVente, depot.Date)
				{
					ExpedieA1 = "DÉPÔT EN COURS",
					ExpedieA2 = "PROVIENT DE LA MIGRATION",
					IdRecevable = recevable2.IdRecevable,
					IdTaxeGroupe = recevable2.IdGroupeTaxeDefaut
				};
				transaction.Insert();
				// The deposit payment holds only the unused balance, so a deposit of 500 with 200
				// used is recorded as 300. It is tied to the transaction just inserted.
				Paiement paiement = new Paiement(0, 0, client2.IdClient, recevable2.IdRecevable, transaction.IdTransaction, null, modePaiement2.IdModePaiement, Auth.IdSuccursale, false, depot.Date, depot.Amount - depot.UsedAmount, null, 0m, null, 0, Auth.Usager.Id, Paiement.Type.depot, idPeriodeDepot, string.Empty, null, depot.HasGLImpact, depot.IsCommitedToGL, 0);
				paiement.Insert();
				// The detail row links the payment to the same transaction for the same remaining
				// amount and keeps the Acomba deposit number.
				Paiement.Detail detail = new Paiement.Detail(0, paiement.IdPaiement, transaction.IdTransaction, null, null, depot.Amount - depot.UsedAmount, null, depot.Number, null);
				detail.Insert();
				// The GL account for the entry is the one configured for this payment mode on this
				// receivable. GenererInscriptionPaiementClient then builds the accounting entry
				// from the payment, the accounting parameters and that account.
				Recevable.ModePaiement modePaiementParIdMPEtIdRec = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetModePaiementParIdMPEtIdRec(paiement.IdModePaiement, paiement.IdRecevable);
				CompteGL compteParId = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(modePaiementParIdMPEtIdRec.IdCompteGL);
				MethodesComptabilite.GenererInscriptionPaiementClient(paiement, comptabiliteParametre, compteParId, null);
				SetProgress(compteur);
				SetQuantite($"{compteur}/{arreceipt_list.Count}");
			}
		}
	}
}
