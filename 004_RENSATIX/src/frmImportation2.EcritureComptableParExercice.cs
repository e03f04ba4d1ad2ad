/*
 * Migrates accounting transactions from Acomba into the Rensatix MySQL database in two phases.
 * First it logs into Acomba and walks every exercise and its periods. Each non-deleted transaction
 * that has a period and more than one line becomes pipe-delimited rows for the entry, detail and
 * cheque tables, and any missing general-ledger account is created on the way. The rows are linked
 * by a running counter that becomes the entry id, and are written to three text files under the
 * params folder. The second phase reads each file back and bulk-loads it with LOAD DATA LOCAL
 * INFILE in batches of 2000 rows over one open connection, then turns empty strings, unit exchange
 * rates and zero foreign amounts into NULL.
 */
using WELMEVEX.Acomba.PocoContext;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using System.IO;
using Exercice = RENSATIX.Comptabilite.Exercice;
using RENSATIX.Entites;
using MySqlConnector;
using System.Globalization;
using ControlesRensatix;
using EC = RENSATIX.Comptabilite.EcritureComptable;
using Entites = RENSATIX.Entites;
using Parametre = RENSATIX.Entites.Parametre;
using Task = System.Threading.Tasks.Task;
using WELMEVEX;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
		// Type et traitement du chèque écrits dans le fichier des chèques migrés (valeur 0 : chèque normal)
		private enum TypeCheque { normal }
		private enum TraitementCheque { normal }

		/// <summary>
		/// Runs both phases in order: the temp files are fully written before being read back, and
		/// entry rows are loaded before the detail and cheque rows that carry their ids.
		/// </summary>
		private void MigrerEcritureComptableParExercice()
		{
			// Each list collects one pipe-delimited row per record; all three are written to files
			// only after every period has been read.
			List<string> lsEcriture = new List<string>();
			List<string> lsDetail = new List<string>();
			List<string> lsCheck = new List<string>();
			// Running entry id, incremented only for migrated entries, so the first entry is 1. It
			// is the first field of each entry row and the second field of its detail and cheque
			// rows, which ties them together once loaded.
			int count = 0;

			// Fallback currency for accounts created below when the Acomba account has no currency
			// or one unknown to Rensatix.
			int idDeviseDefaut = new Entites.Parametre.Comptabilite().IdDeviseDefaut;

			// The connection must be logged in before any Read call below; the company comes from
			// the Rensatix parameters.
			Data.acombax.DevKey = "<ACOMBA_DEV_KEY>";
			Data.acombax.Login("supervisor", "<ACOMBA_PASSWORD>", new Entites.Parametre().SocieteAcomba);

			//Obtenir les exercices d'Acomba et leurs périodes
			QueryParameters<Exercise> qpExerciceAcomba = new QueryParameters<Exercise>();
			// Kept in memory so each transaction can find its exercise number without another
			// query.
			List<Exercise> listExerciceAcomba = Data.acombax.Read(qpExerciceAcomba).ToList();
			foreach (Exercise exer_acom in listExerciceAcomba)
			{
				QueryParameters<Period> qpPeriodAcomba = new QueryParameters<Period>();
				qpPeriodAcomba.AddWhere(p => p.ExerciseId == exer_acom.Id);
				List<Period> listPeriodeAcomba = Data.acombax.Read(qpPeriodAcomba).ToList();
				foreach (Period per_acom in listPeriodeAcomba)
				{

					//Obtenir les transactions comptables d'acomba de la période
					QueryParameters<AccountingTransaction> qpAccountingTransAcomba = new QueryParameters<AccountingTransaction>();
					// Deleted transactions are excluded, and the includes load period, currency,
					// lines and contact in the same read.
					qpAccountingTransAcomba.AddWhere(e => e.TransactionStatus != "010_DELETED" && e.PeriodId == per_acom.Id);
					qpAccountingTransAcomba.AddInclude(e => e.Period);
					qpAccountingTransAcomba.AddInclude(e => e.Currency);
					qpAccountingTransAcomba.AddInclude(e => e.TransactionLines);
					qpAccountingTransAcomba.AddInclude(e => e.Contact);
					List<AccountingTransaction> listEntree = null;
					listEntree = Data.acombax.Read(qpAccountingTransAcomba).ToList();


					int tempProgress = 0;
					// The bar is sized per period; tempProgress counts only entries that produce a
					// row.
					SetMax(listEntree.Count);
					List<string> entryWithoutPeriod = new List<string>();
					foreach (AccountingTransaction entry in listEntree)
					{

						// Entries without a period, and entries with one line or none, produce no
						// row and do not advance count.
						if (entry.Period == null)
						{
							entryWithoutPeriod.Add(entry.Description);
						}
						else if (entry.TransactionLines.Count() > 1)
						{
							EC.Module module;
							EC.TypeEcritureComptable typeEcritureComptable;

							Exercise exercice_acom = listExerciceAcomba.Find((ex) => ex.Id == entry.Period.ExerciseId);
							// Rensatix periods are matched by Acomba exercise number and period
							// number, not by id.
							Exercice.Periode periodeRensatix = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParNumExerciseEtNumPeriode(exercice_acom.Number, entry.Period.PeriodNumber);
							Devise deviseRensatix = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(entry.Currency.Code, null, null);
							// Unknown module codes fall back to the general-ledger module.
							switch (entry.Module)
							{
								case "020_AP":
									module = EC.Module.fournisseur;
									break;
								case "030_AR":
									module = EC.Module.client;
									break;
								case "010_GL":
									module = EC.Module.comptabilite;
									break;
								default:
									module = EC.Module.comptabilite;
									break;
							}

							// Unknown type codes fall back to a plain entry.
							switch (entry.Type)
							{
								case "040_ADJUSTMENT":
									typeEcritureComptable = EC.TypeEcritureComptable.ajustement;
									break;
								case "010_CHECK":
									typeEcritureComptable = EC.TypeEcritureComptable.cheque;
									break;
								case "020_DEPOSIT":
									typeEcritureComptable = EC.TypeEcritureComptable.depot;
									break;
								case "030_ENTRY":
									typeEcritureComptable = EC.TypeEcritureComptable.ecriture;
									break;
								case "050_OPENINGENTRY":
									typeEcritureComptable = EC.TypeEcritureComptable.ecritureOuverture;
									break;
								default:
									typeEcritureComptable = EC.TypeEcritureComptable.ecriture;
									break;
							}
							// Stays 0 when Acomba has no number or the number does not fit in an
							// int, since the OverflowException is swallowed.
							int numeroEcritureComptable = 0;
							if (entry.Number.HasValue)
							{
								try
								{
									numeroEcritureComptable = Convert.ToInt32(entry.Number.Value);
								}
								catch (OverflowException)
								{

								}
							}
							// Parsed and later printed with invariant culture so the file always
							// uses a dot as decimal separator, e.g. 1.3250, whatever the regional
							// settings.
							decimal exchangeRate = Convert.ToDecimal(entry.ExchangeRate, CultureInfo.InvariantCulture.NumberFormat);
							string entryDescription = string.Empty;
							// CRLF pairs become a space before escaping; a null description gives
							// an empty field.
							if (entry.Description != null)
								entryDescription = EchapperChamp(entry.Description.Replace("\r\n", " "));
							count++;
							// Field order must match the ecriture_comptable column list below: id,
							// number, period, currency, date, description, rate, module, type,
							// then 0 for annule and renverser. The yyyy-MM-dd date matches MySQL's
							// DATE format.
							lsEcriture.Add(string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|0|0", count, numeroEcritureComptable, periodeRensatix.IdPeriode, deviseRensatix.IdDevise, entry.Date.ToString("yyyy-MM-dd"), entryDescription, exchangeRate.ToString(CultureInfo.InvariantCulture.NumberFormat), (int)module, (int)typeEcritureComptable));



							#region Check
							// Only cheque entries with a contact get a cheque row; the contact is
							// read again to load its addresses and phones.
							if (typeEcritureComptable == EC.TypeEcritureComptable.cheque && entry.Contact != null)
							{
								QueryParameters<Contact> qpAcombaContact = new QueryParameters<Contact>();
								qpAcombaContact.AddWhere(q => q.Id == entry.ContactId);
								qpAcombaContact.AddInclude(q => q.Addresses);
								qpAcombaContact.AddInclude(q => q.Phones);
								Contact acomContact = Data.acombax.Read(qpAcombaContact).First();

								// Only the first address and first phone are used; missing ones
								// become empty fields, set to NULL after the load.
								Address adresse = null;
								if (acomContact.Addresses.Count > 0)
									adresse = acomContact.Addresses[0];

								// The null first field formats as empty; the other fields are
								// positional and must follow the ecriture_comptable_cheque column
								// list.
								lsCheck.Add(string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}", null, count, numeroEcritureComptable, EchapperChamp(acomContact.Name), EchapperChamp(acomContact.FirstNameCareOf), adresse != null ? EchapperChamp(adresse.StreetAddress) : string.Empty, adresse != null ? EchapperChamp(adresse.City) : string.Empty, (int)TypeCheque.normal, (int)TraitementCheque.normal, adresse != null ? EchapperChamp(adresse.ZipCode) : string.Empty, acomContact.Phones.Count > 0 ? EchapperChamp(acomContact.Phones[0].Number) : string.Empty, EchapperChamp(entry.CheckRemarks)));
							}
							#endregion

							#region Detail
							foreach (TransactionLine line in entry.TransactionLines)
							{
								#region Obtenir le compte rensatix lié à l'entrée dans acomba
								//Charger le compte dans acomba avec ID récupérée
								QueryParameters<Account> qpAcomba = new QueryParameters<Account>();
								qpAcomba.AddWhere(a => a.Id == line.AccountId);
								Account compteAcomba = Data.acombax.Read(qpAcomba).First();
								//Vérifier dans l'option des comptes de rensatix s'il existe un compte avec le même numéro
								//Sinon le créer avec les mêmes caractéristiques

								CompteGL compteRensatix = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(compteAcomba.Number);
								#endregion
								// No Rensatix account has this number, so one is built from the
								// Acomba account, taking its currency when Rensatix knows it, else
								// the default.
								if (compteRensatix == null)
								{
									int? idDevise = null;
									if (compteAcomba.Currency != null)
									{
										Devise deviseCompte = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(compteAcomba.Currency.Code, null, null);
										if (deviseCompte != null)
											idDevise = deviseCompte.IdDevise;
									}

									CompteGL.Categorie categorieDuCompte;
									// Unknown categories default to assets.
									switch (compteAcomba.Category)
									{
										case "100_ASSETS":
											categorieDuCompte = CompteGL.Categorie.actif;
											break;
										case "200_LIABILITIES":
											categorieDuCompte = CompteGL.Categorie.passif;
											break;
										case "300_CAPITAL":
											categorieDuCompte = CompteGL.Categorie.capitaux;
											break;
										case "400_INCOME":
											categorieDuCompte = CompteGL.Categorie.revenus;
											break;
										case "500_EXPENSES":
											categorieDuCompte = CompteGL.Categorie.depenses;
											break;
										default:
											categorieDuCompte = CompteGL.Categorie.actif;
											break;
									}

									// Cheque and deposit counters default to 0 when Acomba has
									// none.
									compteRensatix = new CompteGL(0, compteAcomba.Number, compteAcomba.Description_0, categorieDuCompte, compteAcomba.IsActive, idDevise.HasValue ? idDevise.Value : idDeviseDefaut, compteAcomba.IsBank, compteAcomba.ChequeNumber.HasValue ? Convert.ToInt32(compteAcomba.ChequeNumber.Value) : 0, compteAcomba.DepositNumber.HasValue ? Convert.ToInt32(compteAcomba.DepositNumber.Value) : 0);
									compteRensatix.Insert();
								}


								#region Debit/Credit
								// Direction comes from the sign before any flip: negative means
								// credit. Capital, liability and income accounts then get the sign
								// inverted, so -100 on an income account is written as a credit of
								// 100, while -100 on an asset account stays -100 as a credit.
								EC.Detail.DebitCredit debitCredit = EC.Detail.DebitCredit.debit;
								if (line.Amount < 0)
									debitCredit = EC.Detail.DebitCredit.credit;
								if (compteRensatix.CategorieDuCompte == CompteGL.Categorie.capitaux || compteRensatix.CategorieDuCompte == CompteGL.Categorie.passif || compteRensatix.CategorieDuCompte == CompteGL.Categorie.revenus)
									line.Amount *= -1;
								#endregion

								decimal amount = Convert.ToDecimal(line.Amount, CultureInfo.InvariantCulture.NumberFormat);
								// Null formats as an empty first and last field (detail id and
								// foreign amount); count links the line to its entry and Sequence
								// keeps line order.
								lsDetail.Add(string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}", null, count, compteRensatix.IdCompteGL, amount.ToString(CultureInfo.InvariantCulture.NumberFormat), (int)debitCredit, line.Sequence, null));

							}
							#endregion
							// Progress advances once the entry and all its detail and cheque rows
							// are built.
							tempProgress++;
							SetProgress(tempProgress);
							SetQuantite(tempProgress + "/" + listEntree.Count + " " + per_acom.Description_0 + " " + exer_acom.Name_0);
						}
					}
				}

			}

			// Encoding.UTF8 writes a byte-order mark, which StreamReader strips when the files are
			// read back below.
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPENTRY.txt", lsEcriture, System.Text.Encoding.UTF8);
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPENTRYDTL.txt", lsDetail, System.Text.Encoding.UTF8);
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPCHECK.txt", lsCheck, System.Text.Encoding.UTF8);


			// Load progress counts lines within the current batch, so the bar is sized to the
			// batch.
			SetMax(2000);
			string ligne = string.Empty;
			string fichier = string.Empty;
			int numeroLigne = 0;
			List<string> lsTemp = new List<string>();
			// This one opened connection serves all three loads and the NULL updates.
			Connexion cn = new Connexion(pooling: true);
			MySqlCommand cm = cn.MySqlCommande;
			cm.Connection.Open();

			#region Ecriture Comptable Table
			int loop = 0;
			// Integer division: 4500 rows give max 2 but three batches (2000, 2000, 500), so the
			// display ends at 3/2.
			int max = lsEcriture.Count / 2000;
			StreamReader lire = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPENTRY.txt");
			while ((ligne = lire.ReadLine()) != null)
			{
				lsTemp.Add(ligne);
				numeroLigne++;

				SetProgress(numeroLigne);
				SetQuantite(numeroLigne + "");

				// Every 2000 lines the batch is written to a second file and loaded, then the
				// buffer and counter reset.
				if (numeroLigne == 2000)
				{
					// Rewritten without a byte-order mark so the first value does not start with
					// BOM bytes; WriteAllLines ends lines with Environment.NewLine, CRLF on
					// Windows, matching LINES TERMINATED BY.
					File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPENTRY2.txt", lsTemp, new System.Text.UTF8Encoding(false));
					fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPENTRY2.txt";
					// '\r\n' here is a C# escape, so the SQL holds real CR and LF characters;
					// fields split on the pipe, which EchapperChamp escapes inside values.
					cm.CommandText = "LOAD DATA LOCAL INFILE " + '"' + fichier + '"' + "INTO TABLE ecriture_comptable FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idecriture_comptable,numero,idperiode,iddevise,date,description,exchange_rate,module,type,annule,renverser);";
					// The Windows path sits in a MySQL string literal where backslash is an escape
					// character, so each backslash is doubled.
					cm.CommandText = cm.CommandText.Replace(@"\", @"\\");
					cm.ExecuteNonQuery();

					lsTemp = new List<string>();
					numeroLigne = 0;
					loop++;
					SetQuantite(loop + "/" + max);
				}
			}
			lire.Close();

			// Loads what remains after the last full batch; this runs even when nothing remains,
			// e.g. exactly 4000 rows leave an empty file.
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPENTRY2.txt", lsTemp, new System.Text.UTF8Encoding(false));
			fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPENTRY2.txt";
			cm.CommandText = "LOAD DATA LOCAL INFILE " + '"' + fichier + '"' + "INTO TABLE ecriture_comptable FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idecriture_comptable,numero,idperiode,iddevise,date,description,exchange_rate,module,type,annule,renverser);";
			cm.CommandText = cm.CommandText.Replace(@"\", @"\\");
			cm.ExecuteNonQuery();

			loop++;
			SetQuantite(loop + "/" + max);
			#endregion
			ligne = string.Empty;
			fichier = string.Empty;
			numeroLigne = 0;
			lsTemp = new List<string>();

			#region Ecriture Comptable Detail
			loop = 0;
			// Same batching as the entry table; detail rows refer to entries through their second
			// field.
			max = lsDetail.Count / 2000;
			lire = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPENTRYDTL.txt");
			while ((ligne = lire.ReadLine()) != null)
			{
				lsTemp.Add(ligne);
				numeroLigne++;

				SetProgress(numeroLigne);
				SetQuantite(numeroLigne + "");

				if (numeroLigne == 2000)
				{
					File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPENTRYDTL2.txt", lsTemp, new System.Text.UTF8Encoding(false));
					fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPENTRYDTL2.txt";
					// The seven columns match the seven fields built for each detail row.
					cm.CommandText = "LOAD DATA LOCAL INFILE " + '"' + fichier + '"' + "INTO TABLE ecriture_comptable_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idecriture_comptable_detail,idecriture,idcompte,montant,debit_credit,ordre,montant_etranger);";
					cm.CommandText = cm.CommandText.Replace(@"\", @"\\");
					cm.ExecuteNonQuery();

					lsTemp = new List<string>();
					numeroLigne = 0;
					loop++;
					SetQuantite(loop + "/" + max);
				}
			}
			lire.Close();

			// Final partial batch of detail rows.
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPENTRYDTL2.txt", lsTemp, new System.Text.UTF8Encoding(false));
			fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPENTRYDTL2.txt";
			cm.CommandText = "LOAD DATA LOCAL INFILE " + '"' + fichier + '"' + "INTO TABLE ecriture_comptable_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idecriture_comptable_detail,idecriture,idcompte,montant,debit_credit,ordre,montant_etranger);";
			cm.CommandText = cm.CommandText.Replace(@"\", @"\\");
			cm.ExecuteNonQuery();

			loop++;
			SetQuantite(loop + "/" + max);
			#endregion
			ligne = string.Empty;
			fichier = string.Empty;
			numeroLigne = 0;
			lsTemp = new List<string>();

			#region Ecriture Comptable Cheque
			loop = 0;
			// Same batching for cheque rows.
			max = lsCheck.Count / 2000;
			lire = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPCHECK.txt");
			while ((ligne = lire.ReadLine()) != null)
			{
				lsTemp.Add(ligne);
				numeroLigne++;

				SetProgress(numeroLigne);
				SetQuantite(numeroLigne + "");

				if (numeroLigne == 2000)
				{
					File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPCHECK2.txt", lsTemp, new System.Text.UTF8Encoding(false));
					fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPCHECK2.txt";
					cm.CommandText = "LOAD DATA LOCAL INFILE " + '"' + fichier + '"' + "INTO TABLE ecriture_comptable_cheque FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idecriture_comptable_cheque,idecriture_comptable,numero_cheque,nom,pers_ress,adresse,ville,idpays,idprovince,code_postal,telephone,commentaire);";
					cm.CommandText = cm.CommandText.Replace(@"\", @"\\");
					cm.ExecuteNonQuery();

					lsTemp = new List<string>();
					numeroLigne = 0;
					loop++;
					SetQuantite(loop + "/" + max);
				}
			}
			lire.Close();

			// Final partial batch of cheque rows.
			File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPCHECK2.txt", lsTemp, new System.Text.UTF8Encoding(false));
			fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPCHECK2.txt";
			cm.CommandText = "LOAD DATA LOCAL INFILE " + '"' + fichier + '"' + "INTO TABLE ecriture_comptable_cheque FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idecriture_comptable_cheque,idecriture_comptable,numero_cheque,nom,pers_ress,adresse,ville,idpays,idprovince,code_postal,telephone,commentaire);";
			cm.CommandText = cm.CommandText.Replace(@"\", @"\\");
			cm.ExecuteNonQuery();

			loop++;
			SetQuantite(loop + "/" + max);
			#endregion

			// Number of cleanup updates, used only for the progress display.
			int progress = 10;

			//Update des valeurs à NULL
			cm.CommandText = "update ecriture_comptable set description = null where description = '';";
			cm.ExecuteNonQuery();
			SetProgress(1);
			SetQuantite(1 + "/" + progress);

			// A rate of exactly 1 is stored as NULL.
			cm.CommandText = "update ecriture_comptable set exchange_rate = null where exchange_rate = 1;";
			cm.ExecuteNonQuery();
			SetProgress(2);
			SetQuantite(2 + "/" + progress);

			cm.CommandText = "update ecriture_comptable_cheque set nom = null where nom = '';";
			cm.ExecuteNonQuery();
			SetProgress(3);
			SetQuantite(3 + "/" + progress);

			cm.CommandText = "update ecriture_comptable_cheque set pers_ress = null where pers_ress = '';";
			cm.ExecuteNonQuery();
			SetProgress(4);
			SetQuantite(4 + "/" + progress);

			cm.CommandText = "update ecriture_comptable_cheque set adresse = null where adresse = '';";
			cm.ExecuteNonQuery();
			SetProgress(5);
			SetQuantite(5 + "/" + progress);

			cm.CommandText = "update ecriture_comptable_cheque set ville = null where ville = '';";
			cm.ExecuteNonQuery();
			SetProgress(6);
			SetQuantite(6 + "/" + progress);

			cm.CommandText = "update ecriture_comptable_cheque set code_postal = null where code_postal = '';";
			cm.ExecuteNonQuery();
			SetProgress(7);
			SetQuantite(7 + "/" + progress);

			cm.CommandText = "update ecriture_comptable_cheque set telephone = null where telephone = '';";
			cm.ExecuteNonQuery();
			SetProgress(8);
			SetQuantite(8 + "/" + progress);

			cm.CommandText = "update ecriture_comptable_cheque set commentaire = null where commentaire = '';";
			cm.ExecuteNonQuery();
			SetProgress(9);
			SetQuantite(9 + "/" + progress);

			// Detail rows carry no foreign amount, so zero values in that column become NULL.
			cm.CommandText = "update ecriture_comptable_detail set montant_etranger = null where montant_etranger = 0;";
			cm.ExecuteNonQuery();
			SetProgress(10);
			SetQuantite(10 + "/" + progress);
		}

		// Escapes a text field for LOAD DATA with the default backslash escape character.
		private static string EchapperChamp(string valeur)
		{
			// Null stays null, which string.Format then writes as an empty field.
			if (valeur == null)
				return null;
			// Backslash is doubled first so the backslashes added afterwards are not doubled
			// again: a|b\c becomes a\|b\\c, and a line break becomes the two characters \n.
			return valeur.Replace(@"\", @"\\").Replace("|", @"\|").Replace("\r", @"\r").Replace("\n", @"\n");
		}
}
}
