/*
 * Builds and outputs order lines for subcontractors or employees from sold transaction lines, or
 * from their detailed installations, and sets each line's quantity or cost to what earlier orders
 * have not yet granted. The shared list lstInstallations feeds the completeness check, the order
 * total, the print merge and the installation search. commandePoseurEnCours supplies the supplier,
 * type and number used for printing and for the supplier-change prompt. Supplier entry decides
 * whether hourly rates apply. That choice then drives how a picked installation fills the quantity
 * and cost fields before the line is saved.
 */
using Qios.DevSuite.Components;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using System.Linq;
using Qios.DevSuite.Components.Ribbon;
using Microsoft.VisualBasic;

namespace RENSATIX
{
	public partial class frmCommandePoseur2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
	{
		#region methode
		/// <summary>
		/// Fills Quantite, Cout and Note of one line. A detailed installation
		/// (IdInstallationDetaille &gt; 0) is the source when present; otherwise the transaction
		/// line is. A quantity of 1 is treated as a lump sum: quantity is forced to 1 and cost
		/// becomes the remaining amount. For larger quantities the unit cost is copied and quantity
		/// becomes the remaining count. Subtraction happens only when importeSelon is avecQte.
		/// Example: a cost of 500 with 200 already granted gives Cout 300; a quantity of 10 with 4
		/// granted gives Quantite 6.
		/// </summary>
		private void ImporterQuantite(Entites.CommandePoseur.Installations ins)
		{
			// The transaction line is loaded before the branch, but only the fallback branch below
			// reads it.
			Entites.Transaction.Detail dtl = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(ins.IdLigneTransaction);

			if (ins.IdInstallationDetaille.HasValue && ins.IdInstallationDetaille.Value > 0)
			{
				Entites.Transaction.InstallationDetaille ind = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(ins.IdInstallationDetaille.Value);

				// A quantity of 0 or less matches neither branch, so Quantite and Cout keep their
				// previous values and only the note is rebuilt.
				if (ind.Quantite == 1)
				{
					ins.Quantite = 1;
					if (importeSelon == frmCommandePoseurInstallation.Importer.avecQte)
						ins.Cout = ind.Cout - Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetOctroyeParInstallationDetaille(ins.IdInstallationDetaille.Value);
				}
				else if (ind.Quantite > 1)
				{
					ins.Cout = ind.Cout;
					if (importeSelon == frmCommandePoseurInstallation.Importer.avecQte)
						ins.Quantite = ind.Quantite - Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetQteOctroyeParInstallationDetaille(ins.IdInstallationDetaille.Value);
				}

				#region detaille note
				// The note is reset first so a previous note never survives. When only Piece is
				// set, the result begins with a space.
				ins.Note = string.Empty;
				if (!string.IsNullOrWhiteSpace(ind.Note))
					ins.Note = ind.Note;
				if (!string.IsNullOrWhiteSpace(ind.Piece))
					ins.Note += " " + ind.Piece;
				#endregion insdétaillée note
			}
			else
			{
				// A null QteVendue matches neither branch, the same as zero; a null Cout is read
				// as 0 in both branches.
				if (dtl.QteVendue.HasValue && dtl.QteVendue.Value == 1)
				{
					ins.Quantite = 1;
					if (importeSelon == frmCommandePoseurInstallation.Importer.avecQte)
						ins.Cout = (dtl.Cout.HasValue ? dtl.Cout.Value : 0) - Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetOctroyeParTransactionDetail(ins.IdLigneTransaction, 0);
				}
				else if (dtl.QteVendue.HasValue && dtl.QteVendue.Value > 1)
				{
					ins.Cout = dtl.Cout.HasValue ? dtl.Cout.Value : 0;
					if (importeSelon == frmCommandePoseurInstallation.Importer.avecQte)
						ins.Quantite = (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0) - Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetQteOctroyeParTransactionDetail(ins.IdLigneTransaction);
				}

				#region dtl note
				ins.Note = string.Empty;
				if (!string.IsNullOrWhiteSpace(dtl.Note))
					ins.Note = dtl.Note;
				if (!string.IsNullOrWhiteSpace(dtl.Piece))
					ins.Note += " " + dtl.Piece;
				#endregion dtl note
			}
		}
		/// <summary>
		/// Returns true when the form may close. It returns false after listing every saved line
		/// (IdCommandePoseurDetail &gt; 0) whose quantity or cost is zero. Lines not yet saved are
		/// never checked. Note that retour means "a problem was found", the opposite of the
		/// returned value.
		/// </summary>
		private bool CommandeCompleteEnEntier()
		{
			bool retour = false;
			string msg;
			if (Langue.IsAnglais())
				msg = "You can not leave since some lines have not been completed : \n";
			else
				msg = "Vous ne pouvez pas quitter puisque certaines lignes n'ont pas été complété : \n";
			foreach (Entites.CommandePoseur.Installations ins in lstInstallations.FindAll(ins => (ins.Quantite == 0 || ins.Cout == 0) && ins.IdCommandePoseurDetail > 0))
			{
				if (Langue.IsAnglais())
					msg += "\nLine : " + ins.Ligne + " | " + ins.Description;
				else
					msg += "\nLigne : " + ins.Ligne + " | " + ins.Description;
				retour = true;
			}

			if (retour)
			{
				MessageBox.Show(msg, "Attention");
				return false;
			}
			else
				return true;
		}
		/// <summary>
		/// Asks for a file path and returns null on Cancel; otherwise it builds the PDF and writes
		/// it with FileMode.Create, which overwrites an existing file. A write error is shown to
		/// the user, yet the generated document is still returned. The cursor is restored on both
		/// paths.
		/// </summary>
		private Syncfusion.Pdf.PdfDocument EnregistrerPdf(List<Entites.CommandePoseur.Detail> lstDetails, bool imprimerPrix)
		{
			SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
			SaveFileDialog1.Filter = "PDF files (*.pdf)|*.pdf";
			if (SaveFileDialog1.ShowDialog().Equals(DialogResult.Cancel))
				return null;

			Cursor = Cursors.AppStarting;

			PDF.ImpTransac impTrans = new PDF.ImpTransac(PDF.ImpTransac.AppelePar.commandePoseur);
			Syncfusion.Pdf.PdfDocument document = impTrans.ImprimerCommandePoseur(commandePoseurEnCours, lstDetails, imprimerPrix);
			try
			{
				using (System.IO.FileStream fs = new System.IO.FileStream(SaveFileDialog1.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
				{
					document.Save(fs);
					fs.Close();
					Cursor = Cursors.Default;
				}
			}
			catch (Exception ex)
			{
				Cursor = Cursors.Default;
				MessageBox.Show(ex.Message);
			}

			return document;
		}
		/// <summary>
		/// Asks for the output (printer, screen, PDF or email), copies and price option, and
		/// returns on cancel. It then reloads the order details from the database and overlays
		/// display fields from lstInstallations before handing them to the chosen output. For
		/// email, a supplier without an address is prompted for one, and that address is saved on
		/// the supplier record.
		/// </summary>
		private void Imprimer(bool courriel)
		{
			#region aperçu avant impression
			string titre = String.Empty;
			// Order types other than heure and commande leave the title empty.
			if (commandePoseurEnCours.TypeCommande == Entites.CommandePoseur.Type.heure)
				titre = Langue.IsAnglais() ? "Assignment of hours" : "Attribution des heures";
			else if (commandePoseurEnCours.TypeCommande == Entites.CommandePoseur.Type.commande)
				titre = Langue.IsAnglais() ? "Subcontractor work order" : "Commande sous-traitant";
			frmImpressionDialog frmImpDia = new frmImpressionDialog(frmImpressionDialog.quelRapport.gestionInstallation, titre, courriel);
			frmImpDia.ShowDialog();
			//	Annuler
			if (frmImpDia.SortieSelectionnee == frmImpressionDialog.Sortie.annule) return;

			System.Drawing.Printing.PrinterSettings cfgImprimante = new System.Drawing.Printing.PrinterSettings();
			cfgImprimante.PrinterName = frmImpDia.ImprimanteChoisie;
			cfgImprimante.Copies = frmImpDia.NbrCopies;

			Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(commandePoseurEnCours.IdFournisseurService, false);
			if (frmImpDia.SortieSelectionnee == frmImpressionDialog.Sortie.courriel && string.IsNullOrWhiteSpace(fournisseur.Courriel))
			{
				string msg;
				if (Langue.IsAnglais())
					msg = "This subcontractor doesn't have an email. Please enter a valid email address.";
				else
					msg = "Ce sous-traitant ne possède pas de courriel. Veuillez saisir une adresse de courriel valide.";
				string courrielDtl = Interaction.InputBox(msg, "Attention");
				// An empty or blank answer aborts the whole output, and nothing is saved on the
				// supplier.
				if (string.IsNullOrWhiteSpace(courrielDtl))
					return;
				fournisseur.Courriel = courrielDtl;
				fournisseur.UpdateCourriel();
			}
			Entites.Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(commandePoseurEnCours.IdTransaction, null, null, true);
			List<Entites.CommandePoseur.Detail> lstDetails = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetLstDetailParCommande(commandePoseurEnCours.IdCommandePoseur);

			// Each stored detail takes line number, code, description and unit from the in-memory
			// line with the same IdCommandePoseurDetail. Details with no match keep their stored
			// values.
			lstDetails.ForEach(dtl =>
			{
				Entites.CommandePoseur.Installations ins = lstInstallations.Find(i => i.IdCommandePoseurDetail == dtl.IdDetail);
				if (ins != null)
				{
					dtl.Ligne = ins.Ligne;
					dtl.Code = ins.Code;
					dtl.Installation = ins.Description;
					dtl.UM = ins.UM;

				}
			});


			ImpTransaction ImpTran = new ImpTransaction(ImpTransaction.AppelePar.commandePoseur,
											commandePoseurEnCours.Numero,
											trans.Reference.ToString(), cfgImprimante);
			ImpTran.CommandePoseur = commandePoseurEnCours;
			ImpTran.ImprimerPrix = frmImpDia.ImprimerPrix;
			ImpTran.LstDtlCommandePoseur = lstDetails;

			if (frmImpDia.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
				ImpTran.Print();
			else if (frmImpDia.SortieSelectionnee == frmImpressionDialog.Sortie.ecran)
			{
				PrintPreviewDialog pd = new PrintPreviewDialog();
				// Index 0 is disabled in both the ToolStrip and the older ToolBar forms, whichever
				// one the preview dialog hosts.
				foreach (Control c in pd.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; // bouton Imprimer
				// The preview opens non-modally as a child of the same MDI parent, at a fixed 100%
				// zoom.
				pd.MdiParent = MdiParent;
				pd.PrintPreviewControl.AutoZoom = false;
				pd.PrintPreviewControl.Zoom = 1;
				pd.Document = ImpTran;
				pd.Show();
			}
			else if (frmImpDia.SortieSelectionnee == frmImpressionDialog.Sortie.pdf)
			{
				EnregistrerPdf(lstDetails, frmImpDia.ImprimerPrix);
			}
			else if (frmImpDia.SortieSelectionnee == frmImpressionDialog.Sortie.courriel)
			{
				// usager is the default platform. A non-empty first entry of the settings file
				// makes the second entry the platform, and a failed parse sets pc to the enum's
				// zero value.
				Entites.Parametre.PlatformeCourriel pc = Entites.Parametre.PlatformeCourriel.usager;
				string[] courrielValeur = Methodes.LireFichierCourriel();
				if (!string.IsNullOrWhiteSpace(courrielValeur[0]))
				{
					Enum.TryParse(courrielValeur[1], out pc);
				}

				Syncfusion.Pdf.PdfDocument doc;
				// The integrated platform also asks the user to save the PDF to disk, so doc is
				// null if that dialog is cancelled. Other platforms build the document in memory
				// only.
				if (pc == Entites.Parametre.PlatformeCourriel.outlookIntegrer)
				{
					doc = EnregistrerPdf(lstDetails, frmImpDia.ImprimerPrix);
				}
				else
				{
					PDF.ImpTransac impTrans = new PDF.ImpTransac(PDF.ImpTransac.AppelePar.commandePoseur);
					doc = impTrans.ImprimerCommandePoseur(commandePoseurEnCours, lstDetails, frmImpDia.ImprimerPrix);
				}
				Methodes.OuvrirClientDeMessagerie(new List<string>() { fournisseur.Courriel }, commandePoseurEnCours.Numero, doc);
			}
			#endregion aperçu avant impression
		}
		/// <summary>
		/// Enables or disables the detail tabs and toolbar together. Disabling also clears the
		/// screen.
		/// </summary>
		private void ConsultationExterneFieldState(bool state)
		{
			customTabCtrl2.Enabled = state;
			qToolBar3.Enabled = state;
			if (!state) ViderEcran(string.Empty);
		}
		/// <summary>
		/// Adds up only saved lines, rounding each quantity × cost to cents away from zero before
		/// summing. Example: 2.5 × 1.01 = 2.525 becomes 2.53. The label uses the current culture's
		/// currency format.
		/// </summary>
		private void GetTotalCommande()
		{
			decimal total = 0;

			if (lstInstallations != null)
				total = lstInstallations.FindAll(p => p.IdCommandePoseurDetail > 0).Sum(p => Math.Round(p.Quantite * p.Cout, 2, MidpointRounding.AwayFromZero));

			lblTotalCommande.Text = total.ToString("C");
		}

		#endregion

		#region event
		private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			Close();
		}

		private void txtCommentaire_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) e.Handled = true;
		}

		/// <summary>
		/// Runs only after the text changes. It first hides the hourly-rate fields and employee
		/// mode, then clears Modified so re-validating does nothing. An unknown number highlights
		/// and selects the box. A known supplier must pass ValidationFournisseur, which also fills
		/// lstTaux through ref; on failure the rate fields stay hidden.
		/// </summary>
		private void txtFournisseur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!txtFournisseur.Modified) return;
			TauxHoraireVisible(false);
			PermuterEmploye(false);
			txtFournisseur.Modified = false;
			if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
			{
				lblFournisseur.ResetText();
			}
			else
			{
				Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
				if (fournisseur != null)
				{
					List<Comptabilite.Fournisseur.TauxHoraire> lstTaux = new List<Comptabilite.Fournisseur.TauxHoraire>();
					if (!ValidationFournisseur(fournisseur, ref lstTaux))
						return;
					#region demande de changer de fournisseur
					// The prompt appears only when an order is open, its supplier differs and its
					// saved lines total more than zero. The total uses the same rounding as
					// GetTotalCommande.
					if (commandePoseurEnCours != null
					   && commandePoseurEnCours.IdFournisseurService != fournisseur.IdFournisseur
					   &&
					   (lstInstallations != null && lstInstallations.FindAll(p => p.IdCommandePoseurDetail > 0).Sum(p => Math.Round(p.Quantite * p.Cout, 2, MidpointRounding.AwayFromZero)) > 0))
					{
						Comptabilite.Fournisseur FourAvant = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(commandePoseurEnCours.IdFournisseurService, false);
						if (FourAvant != null)
						{
							string msg;
							if (FourAvant.TypeFournisseur == Comptabilite.Fournisseur.Type.employe)
							{
								if (Langue.IsAnglais())
									msg = string.Format("Are you sure you want to replace {0} with {1}? The hours already entered will be assigned to {1}.", FourAvant.Nom, fournisseur.Nom);
								else
									msg = string.Format("Désirez-vous vraiment remplacer {0} pour {1}? Les heures déjà saisies seront affectées à {1}.", FourAvant.Nom, fournisseur.Nom);
							}
							else
							{
								if (Langue.IsAnglais())
									msg = string.Format("Are you sure you want to replace {0} with {1}? The quantities and cost already entered will be assigned to {1}.", FourAvant.Nom, fournisseur.Nom);
								else
									msg = string.Format("Désirez-vous vraiment remplacer {0} pour {1}? Les quantités et coût déjà saisis seront affectés à {1}.", FourAvant.Nom, fournisseur.Nom);
							}

							// Answering No clears the screen. Execution then continues, and the
							// new supplier is still shown in the fields below.
							if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
							{
								ViderEcran(string.Empty);
							}
						}
					}
					#endregion
					txtFournisseur.Text = fournisseur.Numero;
					lblFournisseur.Text = fournisseur.Nom;
					// An employee supplier binds its hourly rates to the combo. A new order starts
					// with no rate selected, so one must be chosen.
					if (fournisseur.TypeFournisseur == Comptabilite.Fournisseur.Type.employe)
					{
						cmbTauxHoraire.ValueMember = "IdTauxHoraire";
						cmbTauxHoraire.DisplayMember = "Description";
						cmbTauxHoraire.DataSource = lstTaux;
						if (commandePoseurEnCours == null)
							cmbTauxHoraire.SelectedItem = null;
						TauxHoraireVisible(true);
						PermuterEmploye(true);
					}
				}
				else
				{
					txtFournisseur.BackColor = Util.GetCouleurTextbox;
					txtFournisseur.Focus();
					txtFournisseur.SelectAll();
					lblFournisseur.ResetText();
				}
			}
		}

		/// <summary>
		/// Marks the box modified and calls the validating handler directly. That way a picked
		/// supplier follows the same path as a typed one; the handler reads neither sender nor e.
		/// </summary>
		private void btnRechercherFournisseur_Click(object sender, EventArgs e)
		{
			Comptabilite.frmRechercheFournisseur rf = new Comptabilite.frmRechercheFournisseur(true, false, false, false);
			rf.ShowDialog();
			if (rf.FournisseurSelectionne == null)
				return;
			txtFournisseur.Text = rf.FournisseurSelectionne.Numero;
			txtFournisseur.Modified = true;
			txtFournisseur_Validating(null, null);
		}

		private void cmbTauxHoraire_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index -1 means no rate is selected, so the label is cleared.
			if (cmbTauxHoraire.SelectedIndex > -1)
				lblTauxHoraire.Text = ((Comptabilite.Fournisseur.TauxHoraire)cmbTauxHoraire.SelectedItem).Taux.ToString("C");
			else
				lblTauxHoraire.ResetText();
		}

		/// <summary>
		/// Opens the installation picker on the current transaction and lines. One selection fills
		/// the editing fields for the user to confirm. Several selections are saved right away
		/// through EnregistrerDetailAuto, then the table is refreshed and the editor reset.
		/// </summary>
		private void btnRechercherInstallation_Click(object sender, EventArgs e)
		{
			frmCommandePoseurInstallation frm = new frmCommandePoseurInstallation(idTransaction, lstInstallations);
			frm.ShowDialog();
			if (frm.LstInstallationSelectionnee == null || !(frm.LstInstallationSelectionnee.Count > 0))
				return;
			if (frm.LstInstallationSelectionnee.Count == 1)
			{
				Entites.CommandePoseur.Installations ins = frm.LstInstallationSelectionnee[0];
				// The supplier is looked up again from the textbox. Employees get the selected
				// hourly rate as cost and the remaining hours as quantity.
				Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
				txtQuantite.ResetText();
				txtCout.ResetText();
				lblInstallation.Text = ins.Description;
				lblInstallation.Tag = ins;
				Entites.Transaction.Detail dtl = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(ins.IdLigneTransaction);

				if (ins.IdInstallationDetaille.HasValue && ins.IdInstallationDetaille.Value > 0)
				{
					Entites.Transaction.InstallationDetaille instDtl = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(ins.IdInstallationDetaille.Value);

					if (fournisseur.TypeFournisseur == Comptabilite.Fournisseur.Type.employe)
					{
						if (cmbTauxHoraire.SelectedItem != null)
							txtCout.Text = ((Comptabilite.Fournisseur.TauxHoraire)cmbTauxHoraire.SelectedItem).Taux.ToString("C");
						// Remaining hours are the installation quantity minus hours already
						// granted. Example: 8 − 3 gives "5.00".
						if (frm.ImporterSelon == frmCommandePoseurInstallation.Importer.avecQte)
							txtQuantite.Text = (instDtl.Quantite - Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetHeureOctroyeParInstallationDetaille(ins.IdInstallationDetaille.Value)).ToString("N2");
						customTabCtrl1.SelectedTab = tabBudget;
					}
					else
					{
						// A quantity of 1 is a lump sum and opens the budget tab. Otherwise the
						// unit cost is filled, quantity is enabled and the quantity tab opens.
						if (instDtl.Quantite == 1)
						{
							if (frm.ImporterSelon == frmCommandePoseurInstallation.Importer.avecQte)
								txtQuantite.Text = 1.ToString("N2");
							else
								txtQuantite.ResetText();
							if (frm.ImporterSelon == frmCommandePoseurInstallation.Importer.avecQte)
								txtCout.Text = (instDtl.Cout - Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetOctroyeParInstallationDetaille(ins.IdInstallationDetaille.Value)).ToString("C");
							customTabCtrl1.SelectedTab = tabBudget;
						}
						else
						{
							txtCout.Text = instDtl.Cout.ToString("C");
							txtQuantite.Enabled = true;
							if (frm.ImporterSelon == frmCommandePoseurInstallation.Importer.avecQte)
								txtQuantite.Text = (instDtl.Quantite - Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetQteOctroyeParInstallationDetaille(ins.IdInstallationDetaille.Value)).ToString("N2");
							customTabCtrl1.SelectedTab = tabQuantite;
						}
					}

					#region detaille UM
					// The installation's unit takes priority, falling back to the transaction
					// line's unit. A quantity of 1 then clears the unit, in the employee branch
					// too.
					if (instDtl.IdUniteMesure.HasValue && instDtl.IdUniteMesure.Value > 0)
						cmbUM.SelectedValue = instDtl.IdUniteMesure.Value;
					else if (dtl.IdUniteMesure.HasValue && dtl.IdUniteMesure.Value > 0)
						cmbUM.SelectedValue = dtl.IdUniteMesure;

					if (instDtl.Quantite == 1)
						cmbUM.SelectedItem = null;
					#endregion detaille UM

					#region detaille note
					string note = string.Empty;
					if (!string.IsNullOrWhiteSpace(instDtl.Note))
						note = instDtl.Note;
					if (!string.IsNullOrWhiteSpace(instDtl.Piece))
						note += " " + instDtl.Piece;
					txtNote.Text = note;
					#endregion insdétaillée note
				}
				else
				{
					if (fournisseur.TypeFournisseur == Comptabilite.Fournisseur.Type.employe)
					{
						if (cmbTauxHoraire.SelectedItem != null)
							txtCout.Text = ((Comptabilite.Fournisseur.TauxHoraire)cmbTauxHoraire.SelectedItem).Taux.ToString("C");
						if (frm.ImporterSelon == frmCommandePoseurInstallation.Importer.avecQte)
							txtQuantite.Text = ((dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0) - Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetHeureOctroyeParTransactionDetail(ins.IdLigneTransaction)).ToString("N2");
						customTabCtrl1.SelectedTab = tabBudget;
					}
					else
					{
						if (dtl.QteVendue.HasValue && dtl.QteVendue.Value == 1)
						{
							if (frm.ImporterSelon == frmCommandePoseurInstallation.Importer.avecQte)
								txtQuantite.Text = 1.ToString("N2");
							else
								txtQuantite.ResetText();
							if (frm.ImporterSelon == frmCommandePoseurInstallation.Importer.avecQte)
								txtCout.Text = ((dtl.Cout.HasValue ? dtl.Cout.Value : 0) - Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetOctroyeParTransactionDetail(ins.IdLigneTransaction, 0)).ToString("C");
							customTabCtrl1.SelectedTab = tabBudget;
						}
						else
						{
							txtCout.Text = (dtl.Cout.HasValue ? dtl.Cout.Value : 0).ToString("C");
							txtQuantite.Enabled = true;
							if (frm.ImporterSelon == frmCommandePoseurInstallation.Importer.avecQte)
								txtQuantite.Text = ((dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0) - Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetQteOctroyeParTransactionDetail(ins.IdLigneTransaction)).ToString("N2");
							customTabCtrl1.SelectedTab = tabQuantite;
						}
					}

					#region dtl UM
					// Here only the transaction line supplies the unit, and a sold quantity of 1
					// clears it.
					if (dtl.IdUniteMesure.HasValue && dtl.IdUniteMesure.Value > 0)
						cmbUM.SelectedValue = dtl.IdUniteMesure;
					if (dtl.QteVendue.HasValue && dtl.QteVendue.Value == 1)
						cmbUM.SelectedItem = null;
					#endregion dtl UM

					#region dtl note
					string note = string.Empty;
					if (!string.IsNullOrWhiteSpace(dtl.Note))
						note = dtl.Note;
					if (!string.IsNullOrWhiteSpace(dtl.Piece))
						note += " " + dtl.Piece;
					txtNote.Text = note;
					#endregion dtl note
				}

				// When an existing detail is being edited, the picked installation takes that
				// detail's id.
				if (detailEnCours != null)
					((Entites.CommandePoseur.Installations)lblInstallation.Tag).IdCommandePoseurDetail = detailEnCours.IdCommandePoseurDetail;

				CalculerInfo(ins);

				lblHistorique.Visible = true;
				txtQuantite.Focus();
			}
			else
			{
				// Each line is saved in turn with the importing mode chosen in the picker, under a
				// busy cursor.
				Cursor = Cursors.AppStarting;
				foreach (Entites.CommandePoseur.Installations ins in frm.LstInstallationSelectionnee)
				{
					EnregistrerDetailAuto(ins, frm.ImporterSelon);
				}
				Cursor = Cursors.Default;
				RemplirTbl(true);
				btnReinitialiserDetail_Click(null, null);
			}
		}


		private void txtQuantite_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!txtQuantite.Modified) return;
			// Rewrites the entry as a decimal with two places. Only changed text is reformatted.
			txtQuantite.Text = Methodes.champDecimal(txtQuantite.Text.Trim()).ToString("N2");
			txtQuantite.Modified = false;
		}

		private void txtCout_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!txtCout.Modified) return;
			// Negative costs are clamped to 0 before being shown in currency format.
			decimal qte = Methodes.champDecimal(txtCout.Text.Trim());
			if (qte < 0)
				qte = 0;
			txtCout.Text = qte.ToString("C");
			txtCout.Modified = false;
		}

		private void btnReinitialiserDetail_Click(object sender, EventArgs e)
		{
			ReinitialiserDetail();
		}

		private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			Enregistrer();
		}

		#endregion

	}
}
