/*
 * Click handlers of a ribbon form that run one-off migration scripts. They copy files found on
 * disk into database attachment records, register users and licences through UserSql calls, and
 * start Shopify product jobs. Each loop first passes its item count to SetMax, then reports a
 * running counter i, starting at 1, through SetProgress and SetQuantite. In the attachment loops
 * an exception on one item skips that item and the loop continues. The Shopify buttons ask for
 * confirmation and hand a Task.Run to HandleTask instead of doing the work on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraBars;
using System.IO;
using Qios.DevSuite.Components.Ribbon;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using Google.Cloud.Storage.V1;
using RENSATIX.Entites;
using static RENSATIX.Comptabilite.Fournisseur;
using static RENSATIX.Entites.UserSql;
using ShopifySharp.GraphQL;
using static ShopifySync.Synchronisation;
using ShopifySync;
using RENSATIX.CatalalogueProduitFournisseur;
using ShopifySharp;
using static RENSATIX.Comptabilite.Client;
using Client = RENSATIX.Comptabilite.Client;
using CatalogueFournisseur = RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur;

namespace RENSATIX
{
	public partial class frmScriptCloud : QRibbonForm
	{
		/// <summary>
		/// Starts null; Dispose only disposes it once something has assigned it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Codes buttons
		/// <summary>
		/// Pour acitver la licence pour les usagers n'ayant plus de licence
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnInsertUsagerPourLicence_Click(object sender, EventArgs e)
		{
			// Only a No answer cancels the script; Yes runs it on the UI thread.
			string question = "Désirez-vous importer les usagers de toutes les compagnies pour la gestion des licences?";
			DialogResult result = MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo);
			if (result.Equals(DialogResult.No))
			{
				return;
			}
			VerifierFichierLog("Début migration usager au cloud");
			List<CompagnieConnexion> lstInfoCompagnies = new List<CompagnieConnexion>();
			// When the call returns null or a failure status the list stays empty, so SetMax(0)
			// runs and the loop does nothing.
			HttpResponseMessage response = UserSql.GetAllCompagniePourSupervisor();
			if (response != null)
				if (response.IsSuccessStatusCode)
					lstInfoCompagnies = response.Content.ReadAsAsync<List<CompagnieConnexion>>().Result;

			int i = 0;
			SetMax(lstInfoCompagnies.Count);

			foreach (CompagnieConnexion item in lstInfoCompagnies)
			{
				i++;
				SetProgress(i);
				SetQuantite($"{i} / {lstInfoCompagnies.Count}");
				// Every active user of each company database is considered except model and team
				// entries, the "supervisor" account, and users whose e-mail fails ValiderCourriel.
				List<Usager> lstUsagersActif = Singleton.GetInstance.GetDatabase.GetUsager.GetListeUsagersActifs(item.Db);
				foreach (Usager usager in lstUsagersActif)
				{
					if (usager.Modele || usager.EstEquipe)
						continue;
					if (usager.NomUsager.Equals("supervisor"))
						continue;
					if (!ValiderCourriel(usager.Courriel)) continue;

					// The e-mail is looked up on the server; a null or failed response logs the
					// user name and address and skips that user.
					HttpResponseMessage rsp = UserSql.GetResponseNomUsagerParCourriel(usager.Courriel);
					if (rsp == null || !rsp.IsSuccessStatusCode)
					{
						WriteToLog("Impossible d'établir une connexion au serveur avec cet usager: " + usager.NomUsager + ", Courriel: " + usager.Courriel + Environment.NewLine);
						continue;
					}

					RootUsager user = rsp.Content.ReadAsAsync<RootUsager>().Result;
					if (user != null && !string.IsNullOrWhiteSpace(user.NomUsager))
					{
						// Adds the licence for this company; when AjouterUsagerLicence returns
						// false, the licence type is written with UpdateTypeLicensePourUsager
						// instead, using the same values.
						bool success2 = UserSql.AjouterUsagerLicence(user.IdUsagerRensatix, item.Db, (int)usager.Licence);
						if (!success2)
						{
							// Update
							UserSql.UpdateTypeLicensePourUsager(item.Db, user.IdUsagerRensatix, (int)usager.Licence);
						}
					}
				}
			}
		}

		private void btnImporterRequisitions_Click(object sender, EventArgs e)
		{
			// Each requisition note's file, at path plus titre, is read, compressed into
			// PieceJointe and saved with EnregistrerNote.
			List<RENSATIX.Entites.Note_PJ> lstRequisition = Singleton.GetInstance.GetDatabase.GetCrm.GetLstNotesPJPourScripCloudPieceJointes(RENSATIX.Entites.Note_PJ.TypeNote.Requisition);

			int i = 0;
			SetMax(lstRequisition.Count);
			foreach (RENSATIX.Entites.Note_PJ note in lstRequisition)
			{
				i++;
				SetProgress(i);
				SetQuantite($"{i} / {lstRequisition.Count}");
				// Example: path "C:\docs" and titre "a.pdf" give "C:\docs\a.pdf"; a path already
				// ending in a backslash is kept as is.
				string file = note.path;
				// This appends a backslash so the title is joined as a file name. An empty path
				// gets only the backslash.
				if (string.IsNullOrEmpty(file) || file.Substring(file.Length - 1) != @"\")
					file += @"\";

				file += note.titre;
				try
				{
					// A missing or unreadable file throws from ReadAllBytes, and the empty catch
					// moves on with that note left unchanged.
					FileInfo arFileInfo = new FileInfo(file);
					if (arFileInfo != null)
					{
						byte[] docTaStyle = File.ReadAllBytes(file);
						note.PieceJointe = Methodes.CompressByteArray(docTaStyle);
						RENSATIX.Entites.Note_PJ.EnregistrerNote(note);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		private void btnImporterASE_Click(object sender, EventArgs e)
		{
			// Same flow as the requisition script, applied to inventory-type notes.
			List<RENSATIX.Entites.Note_PJ> lstInventaire = Singleton.GetInstance.GetDatabase.GetCrm.GetLstNotesPJPourScripCloudPieceJointes(RENSATIX.Entites.Note_PJ.TypeNote.Inventaire);

			int i = 0;
			SetMax(lstInventaire.Count);
			foreach (RENSATIX.Entites.Note_PJ note in lstInventaire)
			{
				i++;
				SetProgress(i);
				SetQuantite($"{i} / {lstInventaire.Count}");
				string file = note.path;
				// Same path joining as for requisitions.
				if (string.IsNullOrEmpty(file) || file.Substring(file.Length - 1) != @"\")
					file += @"\";

				file += note.titre;
				try
				{
					FileInfo arFileInfo = new FileInfo(file);
					if (arFileInfo != null)
					{
						byte[] docTaStyle = File.ReadAllBytes(file);
						note.PieceJointe = Methodes.CompressByteArray(docTaStyle);
						RENSATIX.Entites.Note_PJ.EnregistrerNote(note);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		private void btnImporterNoteFournisseur_Click(object sender, EventArgs e)
		{
			// Supplier notes keep the folder in Corps and the file name in Titre. They are joined
			// with no separator, so Corps has to end with a backslash for the path to resolve.
			List<RENSATIX.Comptabilite.Fournisseur.Note> lstNote = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstNoteFournisseurPourScriptCloud();

			int i = 0;
			SetMax(lstNote.Count);
			foreach (RENSATIX.Comptabilite.Fournisseur.Note note in lstNote)
			{
				i++;
				SetProgress(i);
				SetQuantite($"{i} / {lstNote.Count}");
				string file = note.Corps + note.Titre;
				try
				{
					FileInfo arFileInfo = new FileInfo(file);
					if (arFileInfo != null)
					{
						byte[] docTaStyle = File.ReadAllBytes(file);
						note.PieceJointe = Methodes.CompressByteArray(docTaStyle);
						// Saves the compressed bytes for this note; a throw here also lands in the
						// empty catch.
						note.UpdatePieceJointe();
					}
				}
				catch (Exception)
				{
				}
			}
		}

		private void btnImporterAttestationFournisseur_Click(object sender, EventArgs e)
		{
			List<RENSATIX.Comptabilite.Fournisseur.Attestation> lstAttestation = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstAttestationsPourScriptCloud();

			int i = 0;
			SetMax(lstAttestation.Count);
			foreach (RENSATIX.Comptabilite.Fournisseur.Attestation attestation in lstAttestation)
			{
				i++;
				SetProgress(i);
				SetQuantite($"{i} / {lstAttestation.Count}");
				// The attestation's PieceJointe holds the full file path, and the compressed bytes
				// go into FichierPieceJointe.
				string file = attestation.PieceJointe;
				try
				{
					FileInfo arFileInfo = new FileInfo(file);
					if (arFileInfo != null)
					{
						byte[] docTaStyle = File.ReadAllBytes(file);
						attestation.FichierPieceJointe = Methodes.CompressByteArray(docTaStyle);
						attestation.UpdatePieceJointe();
					}
				}
				catch (Exception)
				{
				}
			}
		}

		private void btnImporterNoteTransaction_Click(object sender, EventArgs e)
		{
			// With the CRM active the script stops after a message and changes nothing.
			if (Singleton.GetInstance.GetCrmActif)
			{
				string msg = "Le CRM est actif, pas besoin d'exécuter ce script.";
				MessageBox.Show(msg, "Attention");
				return;
			}

			List<Note_PJ> lstNote = new List<Note_PJ>();
			lstNote = Singleton.GetInstance.GetDatabase.GetCrm.GetLstNotesPJTransactionPourScriptCloud();

			int i = 0;
			SetMax(lstNote.Count);
			foreach (Note_PJ item in lstNote)
			{
				i++;
				SetProgress(i);
				SetQuantite($"{i} / {lstNote.Count}");
				// idNotePJ is used below as the transaction id and as the activity reference, so 0
				// is skipped.
				if (item.idNotePJ == 0)
					continue;

				RENSATIX.Entites.Transaction transactionCrm = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(item.idNotePJ, null, null, true);
				if (transactionCrm == null) continue;
				// Looks for an existing activity for this client and transaction. When none
				// exists, a completed transaction-note activity is created below, with user 1 when
				// the note has no user.
				Client.Activite activite = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(transactionCrm.IdClient, item.idNotePJ, 1, 1);

				if (!string.IsNullOrWhiteSpace(item.path))
				{
					try
					{
						FileInfo arFileInfo = new FileInfo(item.path + item.titre);

						// The file is read before any insert, so a missing file throws before an
						// activity, note or attachment is created.
						byte[] docTaStyle = File.ReadAllBytes(item.path + item.titre);
						if (activite == null)
						{
							activite = new Client.Activite(0, item.idNotePJ, transactionCrm.IdClient,
																 Client.Activite.Category.note, Client.Activite.Status.complete,
																 Client.Activite.TypeActivite.transaction, item.dateNote, item.IdUsager == 0 ? 1 : item.IdUsager);
							activite.DateDu = null;
							activite.Details_note = item.titre.ToUpper();
							activite.Insert();
						}

						// The note is titled with the upper-cased file title and tied to the
						// activity. Insert must fill IdNote, since the attachment below refers to
						// it.
						Client.Note note = new Client.Note(0, activite.IdUsager, "", item.titre.ToUpper(), item.dateNote, Client.Note.Type.note, false, activite.IdActivite, null, Client.Activite.Status.complete, activite.Categorie);
						note.Statut = true;
						note.Insert();

						// Unlike the supplier scripts, the bytes are stored uncompressed, with the
						// extension taken from FileInfo.
						Client.Note.PieceJointe pj = new Client.Note.PieceJointe(0, note.IdNote, item.titre, docTaStyle, arFileInfo.Extension);
						pj.Insert();

						// Points the original note's idNote at the new attachment id.
						RENSATIX.Entites.Livraisons.PieceJointe.UpdatePourScriptCloud(pj.IdPJ, item.idNote);
					}
					catch (Exception)
					{
					}
				}
			}
		}

		private void btnCreerUsagerWHC_Click(object sender, EventArgs e)
		{
			string question = "Désirez-vous importer les usagers vers le nouveau serveur?";
			DialogResult result = MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo);
			if (result.Equals(DialogResult.No))
			{
				return;
			}


			// Row 0 of the sheet returned by LireFichierExcel is treated as a header, since the
			// loop starts at row 1.
			Worksheet sheet = LireFichierExcel();

			int i = 0;
			// The maximum is the used row count, but the loop stops one row short. Example: with
			// 10 used rows, rows 1 to 9 run and progress ends at 9 / 10 unless the blank-row exit
			// fills it.
			SetMax(sheet.GetUsedRange().RowCount);

			// Blank column-A rows are counted in total, and a filled row does not reset the count.
			// The fifth blank row ends the import and sets progress to full.
			int emptyCount = 0;
			for (int row = 1; row < sheet.GetUsedRange().RowCount; row++)
			{
				i++;
				SetProgress(i);
				SetQuantite($"{i} / {sheet.GetUsedRange().RowCount}");
				string ColumnA = string.Empty;
				string ColumnB = string.Empty;
				string ColumnC = string.Empty;
				string ColumnD = string.Empty;
				string ColumnE = string.Empty;

				if (sheet[row, 0].Value == null || string.IsNullOrWhiteSpace(sheet[row, 0].Value.ToString()))
				{
					emptyCount++;
					if (emptyCount >= 5)
					{
						SetProgress(sheet.GetUsedRange().RowCount);
						SetQuantite($"{sheet.GetUsedRange().RowCount} / {sheet.GetUsedRange().RowCount}");
						break;
					}
					else continue;
				}

				// Column A is the company database; rows holding any of the listed names are
				// skipped.
				ColumnA = sheet[row, 0].Value.ToString().Trim();
				if (ColumnA == "rensatix" || ColumnA == "rensatixinc" || ColumnA == "fiducie" || ColumnA == "g4211553" || ColumnA == "g4211561" || ColumnA == "g8065772" || ColumnA == "demo_rensatix" || ColumnA == "fentenix" || ColumnA == "lannefen" || ColumnA == "supreme")
					continue;
				// B is the user name, C the e-mail, index 4 the value given to
				// SetMotDePasseMigration, and index 5 the licence number. Index 3 is not read.
				ColumnB = sheet[row, 1].Value.ToString().Trim();
				ColumnC = sheet[row, 2].Value.ToString().Trim();
				ColumnD = sheet[row, 4].Value.ToString().Trim();
				ColumnE = sheet[row, 5].Value.ToString().Trim();

				// A user already found by e-mail only receives the licence and the privilege on
				// this company, and then the row ends.
				HttpResponseMessage rsp = UserSql.GetResponseNomUsagerParCourriel(ColumnC);
				if (rsp == null || !rsp.IsSuccessStatusCode)
				{
					WriteToLog("Impossible d'établir une connexion au serveur avec cet usager: ");
					continue;
				}

				RootUsager user = rsp.Content.ReadAsAsync<RootUsager>().Result;
				if (user != null && !string.IsNullOrWhiteSpace(user.NomUsager))
				{
					// Update privilège et license et compagnie access
					Usager.License licenseU = (Usager.License)Convert.ToInt16(ColumnE);
					UserSql.AjouterUsagerLicence(user.IdUsagerRensatix, ColumnA, (int)licenseU);
					UserSql.GrantPrivilegeSurCompagnie(ColumnB, ColumnA);
					continue;
				}

				// Creates the user with a fixed initial password; the privilege is granted whether
				// or not creation succeeded.
				bool success = UserSql.AjouterUsagerRensatix(ColumnC, ColumnB, "Password123!", ColumnA, Util.IdClientRensatix);
				UserSql.GrantPrivilegeSurCompagnie(ColumnB, ColumnA);
				if (success)
				{
					UserSql.SetMotDePasseMigration(ColumnB, ColumnD);
					// The user is fetched again after creation to get the new IdUsagerRensatix,
					// which the licence insert needs.
					rsp = UserSql.GetResponseNomUsagerParCourriel(ColumnC);

					if (rsp == null || !rsp.IsSuccessStatusCode)
					{
						this.Cursor = Cursors.Default;
						continue;
					}

					user = rsp.Content.ReadAsAsync<RootUsager>().Result;

					// Fixer privilège licence
					// License
					Usager.License licenseU = (Usager.License)Convert.ToInt16(ColumnE);
					UserSql.AjouterUsagerLicence(user.IdUsagerRensatix, ColumnA, (int)licenseU);

					continue;
				}

				// Reached only when AjouterUsagerRensatix returned false.
				WriteToLog("Certaines erreurs sont survenues");
			}
		}

		private void btnImporterNoteClients_Click(object sender, EventArgs e)
		{
			if (Singleton.GetInstance.GetCrmActif)
			{
				string msg = "Le CRM est actif, pas besoin d'exécuter ce script.";
				MessageBox.Show(msg, "Attention");
				return;
			}

			// Client notes use Corps plus Titre as the path. A note that already has an attachment
			// is skipped, so running again only adds the ones still missing.
			List<Client.Note> lstNote = Singleton.GetInstance.GetDatabase.GetCrm.GetLstNoteClientPourMigrationCloud();

			int i = 0;
			SetMax(lstNote.Count);
			foreach (Client.Note item in lstNote)
			{
				i++;
				SetProgress(i);
				SetQuantite($"{i} / {lstNote.Count}");
				string path = $"{item.Corps}{item.Titre}";
				if (Singleton.GetInstance.GetDatabase.GetClient.GetPieceJointeParIdNote(item.IdNote) != null)
					continue;

				try
				{
					FileInfo arFileInfo = new FileInfo(path);
					byte[] docTaStyle = File.ReadAllBytes(path);
					Client.Note.PieceJointe pj = new Client.Note.PieceJointe(0, item.IdNote, item.Titre, docTaStyle, arFileInfo.Extension);
					pj.Insert();
				}
				catch (Exception)
				{
				}
			}
		}

		private void btnUpdateBoutique2_Click(object sender, EventArgs e)
		{
			string question = "Désirez-vous vraiment importer les produits Shopify dans Rensatix?";
			DialogResult result = MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo);
			if (result.Equals(DialogResult.No))
			{
				return;
			}

			// UpdateProduitShopify2 runs on a thread-pool task that is passed to HandleTask, and
			// the click returns at once.
			HandleTask(Task.Run(() => UpdateProduitShopify2()));
		}

		private void btnDesactiverCupDoubles_Click(object sender, EventArgs e)
		{
			string question = "Désirez-vous désactiver tous les produits doublons en CUP dans Rensatix?";
			DialogResult result = MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo);
			if (result.Equals(DialogResult.No))
			{
				return;
			}

			HandleTask(Task.Run(() => DesactiverDoublon()));
		}

		private void btnLogProduitProsol_Click(object sender, EventArgs e)
		{
			// Every PROSOL product number is searched in the supplier catalogue using the
			// activation key. Without a configuration or key the script returns before doing
			// anything.
			List<RENSATIX.Entites.Produit> lstProduits = Singleton.GetInstance.GetDatabase.GetProduit.GetLstProduitParFournisseur("PROSOL");
			CatalogueFournisseur c = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(string.Empty, CatalogueFournisseur.FournisseurType.prosol);
			if (c == null || string.IsNullOrWhiteSpace(c.CleActivation)) return;

			int i = 0;
			SetMax(lstProduits.Count);

			foreach (var item in lstProduits)
			{
				i++;
				SetProgress(i);
				SetQuantite($"{i} / {lstProduits.Count}");

				List<CatalogueProduit.Product> lstProduitFound = CatalogueProduit.GetLstProduitsFournisseur(CatalogueFournisseur.FournisseurType.prosol, item.numero, string.Empty, 0, c.CleActivation, 0, string.Empty, Langue.IsAnglais());
				// Products found in the catalogue are skipped. For the others, the number and the
				// French description go to two text files, one line each, so the lines of the two
				// files stay aligned.
				if (lstProduitFound.Count > 0) continue;

				System.IO.File.AppendAllText(@"C:\Users\usager\Desktop\skus absent.txt", item.numero + Environment.NewLine);
				System.IO.File.AppendAllText(@"C:\Users\usager\Desktop\description absent.txt", item.descriptionFr + Environment.NewLine);
			}
		}

		private void btnImporterVendorDansCollection_Click(object sender, EventArgs e)
		{
			string question = "Désirez-vous vraiment mettre à jour les produits vendor dans Rensatix?";
			DialogResult result = MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo);
			if (result.Equals(DialogResult.No))
			{
				return;
			}

			HandleTask(Task.Run(() => UpdateCollectionDuProductVendor()));
		}

		private void btnProduitNonConnectes_Click(object sender, EventArgs e)
		{
			// Runs at once without a confirmation prompt, for the zenvevel boutique.
			HandleTask(Task.Run(() => LogsProduitNonConnectesShopifyZenveVel(Boutique.zenvevel)));
		}

		private void btnDesactiverCatalogueProduit_Click(object sender, EventArgs e)
		{
		}

		private void btnUpdateMetafieldAlternateLangueUrl_Click(object sender, EventArgs e)
		{
			string question = "Désirez-vous vraiment mettre à jour ce metafield?";
			DialogResult result = MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo);
			if (result.Equals(DialogResult.No))
			{
				return;
			}

			// Same pattern: confirm first, then run UpdateMetafieldAlternateLanguageURL on a
			// background task passed to HandleTask.
			HandleTask(Task.Run(() => UpdateMetafieldAlternateLanguageURL()));
		}

		#endregion

		#region Methods

		protected override void Dispose(bool disposing)
		{
			// The container is disposed only when disposing is true; base.Dispose runs in both
			// cases.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

	}
}
