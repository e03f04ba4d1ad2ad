#region Using

using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Web;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using RENSATIX.Rapports.Gestion;
using System.Diagnostics;
using System.Reflection;
using DevExpress.Pdf;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

#endregion

namespace RENSATIX
{
	public partial class frmRapportGestion2 : QRibbonForm
	{
		#region Methodes

		/// <summary>
		/// Builds one T5018 slip file per qualifying supplier for the chosen period and date-stamps
		/// it, then merges all of them into one copy and opens it along with the folder.
		/// </summary>
		private void GenererT5018Perso()
		{
			string messageConfirm;
			Parametre parametres = new Parametre();
			Parametre.InfoCompagnie ic = new Parametre.InfoCompagnie();

			//Si le numéro de compte de service ARC n'a pas été spécifié dans les paramètres
			if (String.IsNullOrWhiteSpace(parametres.NoCompteARC))
			{
				//Affichage d'un message d'avertissement
				if (Langue.IsAnglais()) messageConfirm = "You must register your Canada Revenue Agency account number in the settings company tab";
				else messageConfirm = "Vous devez enregistrer votre numéro de compte de l'agence du revenu du Canada dans les paramètres système onglet société";
				System.Windows.Forms.MessageBox.Show(messageConfirm, "Attention");
			}
			//Sinon l'exécution continue
			else
			{
				//Affichage d'un message de confirmation pour confirmer que les fournisseurs du service ne possédant pas de no de comptabilité ou de NAS seront ignorés
				if (Langue.IsAnglais())	messageConfirm = "Service providers that do not have a company number or social insurance number will be ignored. To register a company number or a social insurance number, go to the supplier record (\"Supplier\" menu, \"Supplier\" button). Would you like to continue?";
				else messageConfirm = "Les fournisseurs de service ne possédant pas de numéro de compagnie ou de numéro d'assurance social seront ignorés. Pour enregistrer un numéro de compagnie ou un numéro d'assurance social, dirigez-vous vers la fiche du fournisseur (menu « Fournisseur », bouton « Fournisseur »). Désirez-vous continuer?";
				// Answering No cancels before the cursor changes or any file is touched.
				if (System.Windows.Forms.MessageBox.Show(messageConfirm, "Attention", System.Windows.Forms.MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No)) return;

			//Le curseur de la souris passe en mode "Attente"
			this.Cursor = System.Windows.Forms.Cursors.AppStarting;

			//Définition du chemin absolu du dossier temporaire T5018
			string strTempPathABS = Path.GetTempPath() + "\\T5018"; //GetTempPath retourne l'emplacement du dossier temporaire de l'utilisateur courant.
			// The folder is created under the current user's temp path; if creation fails the run
			// stops and the cursor is restored.
			try
			{
				//Si le chemin absolu défini à l'instant pour le dossier temporaire T5018 n'existe pas encore
				if (!Directory.Exists(strTempPathABS))
				{
					// On crée le dossier spécifié par strTempPathABS
					Directory.CreateDirectory(strTempPathABS);
				}
			}
			catch (Exception ex)
			{
				//Le curseur de la souris reprend le mode de sélection par défaut pour la page
				this.Cursor = System.Windows.Forms.Cursors.Default;
				//Un message d'erreur s'affiche pour informer l'utilisateur
				System.Windows.Forms.MessageBox.Show(ex.Message, "Erreur");
				return;
			}
			//On ajoute le séparateur de dossier à la fin du chemin
			strTempPathABS += "\\";

			//Initialisation d'un compteur pour le nombre de fiche T5018 générées
			int compteurFicheT5018 = 0;
			//Initialisation d'une variable de montant pour le total des T5018
			decimal totalSalairePayerDansPrintemps = 0;
			//Initialisation d'une liste de chemin absolu de fichier T5018
			List<string> lstCheminFichierAbsolu = new List<string>();
			//Retourne une liste de Fournisseur de Service selon le type de service spécifié
			List<Fournisseur> lstFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseurParType(Fournisseur.Type.fournisseurService, false);

			// Any failure for one supplier ends the whole loop, and files already written for
			// earlier suppliers stay in the temp folder.
			try
			{
				//Pour chaque fournisseur de service dans la liste de fournisseur de service
				foreach (Fournisseur fournisseurService in lstFournisseur)
				{
					//Si le numero d'identification du fournisseur de service courant est nulle ou vide
					if (String.IsNullOrWhiteSpace(fournisseurService.NumeroIdentification))
					{
						//Il doit être ignoré
						continue; //Si le fournisseur n'a pas de numéro d'identification, il est ignoré.
					}

					//Récupération de la liste d'objet PayerAuFS avec les paiements contractuels pour la période
					List<PayerAuFS> lstPayeParPoseur = GetLstPaiementsContractuelParPoseur(fournisseurService.IdFournisseur, dtpDu.DateTime.Date, dtpAu.DateTime.Date);
					//Obtenir le somme des montant dans la liste d'objet PayerAuFS
					decimal montantTotal = lstPayeParPoseur.Sum(p => p.Montant);

					// Suppliers whose total for the range is under 500 $ get no slip and are left
					// out of the running total. For example, 300 $ plus 150 $ gives 450 $, so that
					// supplier is skipped, while exactly 500 $ gets a slip.
					if (montantTotal < 500) // Ignorer les fournisseurs qui n'ont pas atteint le montant minimum requis pour la T5018 (Montant choisi par l'agence du revenu du Canada, peut changer dans le future)
					{
						//Il doit être ignoré
						continue;
					}
					//Ajout du montant du fournisseur au total des T5018 générés
					totalSalairePayerDansPrintemps += montantTotal;

					//On utilise iText pour créer les T5018
					iText.Kernel.Pdf.PdfReader pdfTemplate = new iText.Kernel.Pdf.PdfReader(AppDomain.CurrentDomain.BaseDirectory + "params" + Path.DirectorySeparatorChar + "t5018-fill-15f.pdf");
					// The form template is opened with its permission restrictions ignored so its
					// fields can be filled; without this iText refuses to write to a restricted
					// template.
					pdfTemplate.SetUnethicalReading(true);
					//Creation d'un FileStream pour la T5018, sans les caractères invalides dans le nom
					FileStream fs = new FileStream(String.Format("{0}{1}-T5018-{2}.pdf", strTempPathABS, fournisseurService.Nom.Replace("/", " ").Replace("\\", " ").Replace("<", " ").Replace(">", " ").Replace("*", ""), DateTime.Now.ToString("yyyyMMdd")), FileMode.Create, FileAccess.Write);
					iText.Kernel.Pdf.PdfDocument pdfDoc = new iText.Kernel.Pdf.PdfDocument(pdfTemplate, new iText.Kernel.Pdf.PdfWriter(fs));
					//Formulaire du PDF contenant les champs à remplir
					iText.Forms.PdfAcroForm f = iText.Forms.PdfAcroForm.GetAcroForm(pdfDoc, true);
					// Appearance streams must be generated so the filled values show in viewers
					// that do not rebuild form fields themselves, and in the merged copy.
					f.SetGenerateAppearance(true);

					//Copie premier fournisseur section 1
					f.GetField("form1[0].Page1[0].Slip1[0].PayersName[0].Slip1PayersName[0]").SetValue(ic.Nom);
					f.GetField("form1[0].Page1[0].Slip1[0].Recipient[0].Slip1RecipientName[0]").SetValue(fournisseurService.Nom);
					// Both slips on the page receive identical values so the single page carries
					// two copies for the same supplier.
					f.GetField("form1[0].Page1[0].Slip1[0].Box22[0].Slip1Box22[0]").SetValue(montantTotal.ToString());
					f.GetField("form1[0].Page1[0].Slip1[0].PayersAccount[0].BusinessNumber_RT[0]").SetValue("RZ");
					f.GetField("form1[0].Page1[0].Slip1[0].Recipient[0].Slip1RecipientAddress[0]").SetValue(
								fournisseurService.Adresse + "\n" +
								fournisseurService.Ville + " " +
								Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(fournisseurService.IdProvince) + "\n" +
								fournisseurService.CodePostal);
					// The CRA number is split into its nine-digit business part and, past position
					// 11, the four-digit reference after the program letters, which are written
					// into a separate field. Any number shorter than 9 characters makes Substring
					// throw, and the outer catch then abandons the whole run.
					if (parametres.NoCompteARC.Length > 0) f.GetField("form1[0].Page1[0].Slip1[0].PayersAccount[0].BusinessNumber_RT1[0]").SetValue(parametres.NoCompteARC.Substring(0, 9));
					if (parametres.NoCompteARC.Length > 11) f.GetField("form1[0].Page1[0].Slip1[0].PayersAccount[0].BusinessNumber_RT2[0]").SetValue(parametres.NoCompteARC.Substring(11, 4));
					f.GetField("form1[0].Page1[0].Slip1[0].Box20[0].Slip1Box20[0]").SetValue(dtpAu.DateTime.ToString("yyyyMMdd"));
					// Only one of box 24 or the SIN field is filled, depending on the
					// identification type; any other type leaves both empty.
					if (fournisseurService.TypeIdentificationFournisseur == Fournisseur.TypeIdentification.numeroCompagnie) f.GetField("form1[0].Page1[0].Slip1[0].Box24[0].Slip1Box24[0]").SetValue(fournisseurService.NumeroIdentification);
					else if (fournisseurService.TypeIdentificationFournisseur == Fournisseur.TypeIdentification.numeroNAS) f.GetField("form1[0].Page1[0].Slip1[0].SIN[0].Slip1SIN[0]").SetValue(fournisseurService.NumeroIdentification);

					//Copie premier fournisseur section 2
					f.GetField("form1[0].Page1[0].Slip2[0].PayersName[0].Slip1PayersName[0]").SetValue(ic.Nom);
					f.GetField("form1[0].Page1[0].Slip2[0].Recipient[0].Slip1RecipientName[0]").SetValue(fournisseurService.Nom);
					f.GetField("form1[0].Page1[0].Slip2[0].Box22[0].Slip1Box22[0]").SetValue(montantTotal.ToString());
					f.GetField("form1[0].Page1[0].Slip2[0].PayersAccount[0].BusinessNumber_RT[0]").SetValue("RZ");
					f.GetField("form1[0].Page1[0].Slip2[0].Recipient[0].Slip1RecipientAddress[0]").SetValue(
								fournisseurService.Adresse + "\n" +
								fournisseurService.Ville + " " +
								Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(fournisseurService.IdProvince) + "\n" +
								fournisseurService.CodePostal);
					if (parametres.NoCompteARC.Length > 0) f.GetField("form1[0].Page1[0].Slip2[0].PayersAccount[0].BusinessNumber_RT1[0]").SetValue(parametres.NoCompteARC.Substring(0, 9));
					if (parametres.NoCompteARC.Length > 11) f.GetField("form1[0].Page1[0].Slip2[0].PayersAccount[0].BusinessNumber_RT2[0]").SetValue(parametres.NoCompteARC.Substring(11, 4));
					f.GetField("form1[0].Page1[0].Slip2[0].Box20[0].Slip1Box20[0]").SetValue(dtpAu.DateTime.ToString("yyyyMMdd"));
					if (fournisseurService.TypeIdentificationFournisseur == Fournisseur.TypeIdentification.numeroCompagnie) f.GetField("form1[0].Page1[0].Slip2[0].Box24[0].Slip1Box24[0]").SetValue(fournisseurService.NumeroIdentification);
					else if (fournisseurService.TypeIdentificationFournisseur == Fournisseur.TypeIdentification.numeroNAS) f.GetField("form1[0].Page1[0].Slip2[0].SIN[0].Slip1SIN[0]").SetValue(fournisseurService.NumeroIdentification);

					//On incrémente le nombre de T5018 créés
					compteurFicheT5018++;

					//Fermeture des documents PDF
					pdfDoc.Close();
					// The writer must be closed before the stream is released; disposing the
					// stream first would leave a truncated file. The stream name stays readable
					// after disposal and is used just below.
					fs.Dispose();
					pdfTemplate.Close();

					//Ajout du chemin de fichier final à la liste des fichier à fusionner
					lstCheminFichierAbsolu.Add(fs.Name);
				}

				//Fusion des T5018 et copie
				Syncfusion.Pdf.PdfDocument merged = Syncfusion.Pdf.PdfDocumentBase.Merge(lstCheminFichierAbsolu.ToArray());
				// The merge works from file paths, so every slip must already be closed and
				// flushed to disk here. With no supplier at or above the threshold the list is
				// empty and the merge step has nothing to combine, so no copy is produced.
				merged.Save(strTempPathABS + "COPIE-T5018-" + DateTime.Now.ToString("yyyyMMdd") + ".pdf");
				merged.Close(true);
				// The date is read a second time here, so a run that straddles midnight opens a
				// file name that was never written.
				Process.Start(strTempPathABS + "COPIE-T5018-" + DateTime.Now.ToString("yyyyMMdd") + ".pdf");
				Process.Start(System.IO.Path.GetTempPath() + "\\T5018");
			}
			catch (Exception ex)
			{
				//Le curseur de la souris reprend le mode de sélection par défaut pour la page
				this.Cursor = System.Windows.Forms.Cursors.Default;
				//Un message d'erreur s'affiche pour informer l'utilisateur
				System.Windows.Forms.MessageBox.Show(ex.Message, "Erreur");
				return;
			}

			//Le curseur de la souris reprend le mode de sélection par défaut pour la page
			this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		#endregion

		#region Evenements

		/// <summary>
		/// Closing the form from the ribbon menu.
		/// </summary>
		private void qQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			this.Close();
		}

		#endregion

	}
}
