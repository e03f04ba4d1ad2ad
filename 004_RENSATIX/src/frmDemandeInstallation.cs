/*
 * Runs a Windows Forms screen for creating, loading, editing, copying, deleting and emailing
 * service requests that belong to the single transaction given to the constructor. A request is
 * loaded only through txtNumero_Validating. That handler fetches the request by number, rejects it
 * if it belongs to another transaction, and fills the fields and the details grid. Enregistrer
 * validates the supplier and the dates, inserts or updates the request, then syncs each grid row
 * as a detail insert, update or delete, and reloads the request through txtNumero_Validating. The
 * handlers share two pieces of state: demandeInstallation, which is null for an unsaved request,
 * and isModify, which drives the save prompts and the Save button. Each database step opens its
 * own Connexion and closes it at the end.
 */
using RENSATIX.Comptabilite;
using RENSATIX.Comptabilite.XtraCourrielPersonnalise;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using RENSATIX.Properties;
using DevExpress.Pdf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Resources;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Docking;
using Qios.DevSuite.Components.Ribbon;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
	public class frmDemandeInstallation : QRibbonForm
	{
		/// <summary>
		/// Request currently on screen. Null means the screen holds an unsaved request, so
		/// Enregistrer inserts instead of updating; ViderEcran resets it to null and
		/// txtNumero_Validating replaces it.
		/// </summary>
		private DemandeInstallation demandeInstallation;

		/// <summary>
		/// Owning transaction. A loaded request must carry its IdTransaction, and new request
		/// numbers are drawn from its IdTransaction and Reference.
		/// </summary>
		private Entites.Transaction transactionEnCours;

		/// <summary>
		/// Set by TextChangedEvent and by grid edits, and cleared after a load, save or clear.
		/// While it is true, changing the number, clearing the screen or closing the form first
		/// asks whether to save.
		/// </summary>
		private bool isModify;

		/// <summary>
		/// Number to open once the form is shown; blank means the form starts on an empty new
		/// request.
		/// </summary>
		private string numeroDeLaDemande;

		private QRibbonCaption qrReparation;

		private QToolBar qToolBar1;

		private QToolItem qitmQuitter;

		private QToolItem qitmViderEcran;

		private QToolItem qitmEnregistrer;

		private QToolBar qToolBar2;

		private QToolItem qitmCourriel;

		private Label label1;

		private TextBox txtNumero;

		private Button btnRechercherDemande;

		private Label label2;

		private TextBox txtFournisseur;

		private Button btnRechercherFournisseur;

		private Label lblFournisseur;

		private Label label4;

		private Label label5;

		private ControlesRensatix.ChoixDate dtpDebut;

		private Label label6;

		private ControlesRensatix.ChoixDate dtpFin;

		private Label label12;

		private Label label11;

		private Label label7;

		private RichTextBox txtCommentaire;

		private GroupBox groupBox3;

		private RadioButton rdxEnvoye;

		private RadioButton rdxRefuse;

		private RadioButton rdxAccepte;

		private RadioButton rdxEnAttente;

		private CustomDataGridView dgvDetails;

		private Label label3;

		private Label label8;

		private Label label9;

		private RichTextBox txtCommentaireFournisseur;

		private Label lblDateEnvoi;

		private Label label13;

		private Label label14;

		private Label lblDateRefusAccepte;

		private DataGridViewTextBoxColumn ColDescription;

		private DataGridViewImageColumn ColSupprimer;

		private QToolItem qitmNouvelleDemande;

		private Label label10;

		private QToolItem qitmPieceJointe;

		private QToolBar qToolBar3;

		private QToolItem qitmSupprimer;

		private Label label15;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must run first so the controls exist. The English texts are applied
		/// before Chargement attaches the change handlers.
		/// </summary>
		public frmDemandeInstallation(Entites.Transaction transaction, string numeroDemande = "")
		{
            this.InitializeComponent();
            this.transactionEnCours = transaction;
            this.numeroDeLaDemande = numeroDemande;
            this.ChargerTraduction();
            this.Chargement();
        }

		/// <summary>
		/// The designer texts are French, so only the English case needs overriding here. Captions
		/// that change with the status (label14) are set later by the radio handlers.
		/// </summary>
		private void ChargerTraduction()
		{
			if (Langue.IsAnglais())
			{
				this.Text = "Service request";
				this.qitmQuitter.Title = "Close";
				this.qitmViderEcran.Title = "Empty screen";
				this.qitmCourriel.Title = "Send the request to S.P.";
				this.label1.Text = "Number";
				this.label2.Text = "Service provider";
				this.label4.Text = "Work period";
				this.label5.Text = "Start";
				this.label6.Text = "End";
				this.label7.Text = "Comment";
				this.groupBox3.Text = "Status";
				this.rdxEnAttente.Text = "Pending";
				this.rdxEnvoye.Text = "Submitted";
				this.rdxAccepte.Text = "Accepted";
				this.rdxRefuse.Text = "Declined";
				this.label3.Text = "Details";
				this.label9.Text = "Service provider comment";
				this.label13.Text = "Submitted date";
				this.label14.Text = "Accepted / declined date";
				this.qitmNouvelleDemande.Title = "New request";
				this.label10.Text = "This service request is scheduled";
				this.qitmPieceJointe.Title = "Add / view attachments";
				this.qitmSupprimer.Title = "Delete";
				this.label15.Text = "This service request was updated by the service provider";
			}
		}

		/// <summary>
		/// Registers the five editable controls with EvenementControle.ActiverEntree, leaves both
		/// date boxes blank, and only then attaches the shared change handler. Because of that
		/// order, these initial resets do not mark the form as modified.
		/// </summary>
		private void Chargement()
		{
			(new EvenementControle(this)).ActiverEntree(new Control[] { this.txtNumero, this.txtFournisseur, this.dtpDebut.txtDate, this.dtpFin.txtDate, this.txtCommentaire });
			// Giving each date picker a Date and then clearing its text leaves the text empty, so
			// Enregistrer refuses to save until the user enters both dates.
			this.dtpDebut.Date = DateTime.Now;
			this.dtpFin.Date = DateTime.Now;
			this.dtpDebut.txtDate.ResetText();
			this.dtpFin.txtDate.ResetText();
			this.txtFournisseur.TextChanged += new EventHandler(this.TextChangedEvent);
			this.dtpDebut.txtDate.TextChanged += new EventHandler(this.TextChangedEvent);
			this.dtpFin.txtDate.TextChanged += new EventHandler(this.TextChangedEvent);
			this.txtCommentaire.TextChanged += new EventHandler(this.TextChangedEvent);
			this.rdxEnAttente.CheckedChanged += new EventHandler(this.TextChangedEvent);
			this.rdxEnvoye.CheckedChanged += new EventHandler(this.TextChangedEvent);
			this.rdxAccepte.CheckedChanged += new EventHandler(this.TextChangedEvent);
			this.rdxRefuse.CheckedChanged += new EventHandler(this.TextChangedEvent);
			// With NullValue set to null, image cells that have no value draw nothing; rows get
			// the delete icon explicitly in dgvDetails_RowsAdded.
			this.ColSupprimer.DefaultCellStyle.NullValue = null;
		}

		/// <summary>
		/// Puts the screen into the state of a blank new request, keeping num in the number box.
		/// Unknown numbers pass num so the typed value stays visible.
		/// </summary>
		private void ViderEcran(string num)
		{
			this.txtNumero.Text = num;
			this.txtFournisseur.ResetText();
			this.lblFournisseur.ResetText();
			this.txtCommentaire.ResetText();
			this.lblDateRefusAccepte.ResetText();
			this.lblDateEnvoi.ResetText();
			this.txtCommentaireFournisseur.ResetText();
			this.dtpDebut.Date = DateTime.Now;
			this.dtpFin.Date = DateTime.Now;
			this.dtpDebut.txtDate.ResetText();
			this.dtpFin.txtDate.ResetText();
			this.dgvDetails.Rows.Clear();
			// Checking the pending status raises rdxEnAttente_CheckedChanged, which resets
			// label14, and TextChangedEvent, which sets isModify.
			this.rdxEnAttente.Checked = true;
			this.label10.Visible = false;
			this.label15.Visible = false;
			this.demandeInstallation = null;
			this.qitmCourriel.Enabled = false;
			this.qitmSupprimer.Enabled = false;
			this.qitmPieceJointe.Enabled = false;
			this.qitmNouvelleDemande.Enabled = false;
			// Cleared last, after the resets above have raised TextChangedEvent, so the screen
			// ends up unmodified with Save disabled.
			this.isModify = false;
			this.qitmEnregistrer.Enabled = false;
		}

		/// <summary>
		/// Validates and saves the screen, returning true only when the data was written. The
		/// checks run in this order: supplier not blank, start date present, end date present, end
		/// not before start, supplier found. Each failing check colours its control with
		/// Util.GetCouleurTextbox, focuses it and returns false. Only the date-order check also
		/// shows a message.
		/// </summary>
		private bool Enregistrer()
		{
			bool resultat;
			string message;
			if (string.IsNullOrWhiteSpace(this.txtFournisseur.Text))
			{
				this.txtFournisseur.BackColor = Util.GetCouleurTextbox;
				this.txtFournisseur.Focus();
				resultat = false;
			}
			else if (!string.IsNullOrWhiteSpace(this.dtpDebut.txtDate.Text) && !(this.dtpDebut.Date.Date == (new DateTime(1, 1, 1)).Date))
			{
				if (!string.IsNullOrWhiteSpace(this.dtpFin.txtDate.Text) && !(this.dtpFin.Date.Date == (new DateTime(1, 1, 1)).Date))
				{
					if (this.dtpFin.Date.Date >= this.dtpDebut.Date.Date)
					{
						// The supplier is looked up by the trimmed number through GetDatabase, not
						// through the connection opened below. An unknown number highlights and
						// selects the field.
						Fournisseur fournisseurParNumero = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.txtFournisseur.Text.Trim(), null, null, 0, null, null);
						if (fournisseurParNumero == null)
						{
							this.txtFournisseur.BackColor = Util.GetCouleurTextbox;
							this.txtFournisseur.Focus();
							this.txtFournisseur.SelectAll();
							resultat = false;
						}
						else
						{
							// One connection serves the header insert or update and every detail
							// row; it is closed after the loop.
							Connexion connexion = new Connexion(true);
							connexion.MySqlCommande.Connection.Open();
							// Starts as pending, so the status stays pending if no radio button is
							// checked.
							DemandeInstallation.Statut statut = DemandeInstallation.Statut.enattente;
							if (this.rdxEnAttente.Checked)
							{
								statut = DemandeInstallation.Statut.enattente;
							}
							else if (this.rdxEnvoye.Checked)
							{
								statut = DemandeInstallation.Statut.envoye;
							}
							else if (this.rdxAccepte.Checked)
							{
								statut = DemandeInstallation.Statut.accepte;
							}
							else if (this.rdxRefuse.Checked)
							{
								statut = DemandeInstallation.Statut.refuse;
							}
							// New request: its number comes from
							// GetProchainNumeroDemandeInstallation for this transaction, it is
							// created with id 0, and Auth.Usager.Id and the current time are
							// recorded. The date that matches the starting status is stamped:
							// envoye sets DateEnvoye, accepte or refuse sets DateAccepteRefus.
							if (this.demandeInstallation == null)
							{
								this.demandeInstallation = new DemandeInstallation(0, Singleton.GetInstance.GetDatabase2.GetFacturation.GetProchainNumeroDemandeInstallation(connexion.MySqlCommande, this.transactionEnCours.IdTransaction, this.transactionEnCours.Reference), this.transactionEnCours.IdTransaction, this.dtpDebut.Date, this.dtpFin.Date, this.txtCommentaire.Text, false, statut, Auth.Usager.Id, DateTime.Now, null, fournisseurParNumero.IdFournisseur, null, null, null, null, false);
								if (statut == DemandeInstallation.Statut.envoye)
								{
									this.demandeInstallation.DateEnvoye = new DateTime?(DateTime.Now);
								}
								else if (statut == DemandeInstallation.Statut.accepte || statut == DemandeInstallation.Statut.refuse)
								{
									this.demandeInstallation.DateAccepteRefus = new DateTime?(DateTime.Now);
								}
								this.demandeInstallation.Insert(connexion.MySqlCommande);
							}
							else
							{
								// Existing request: the editable fields are copied from the screen
								// before the status dates are worked out.
								this.demandeInstallation.DateDebut = this.dtpDebut.Date;
								this.demandeInstallation.DateFin = this.dtpFin.Date;
								this.demandeInstallation.Commentaire = this.txtCommentaire.Text;
								this.demandeInstallation.IdFournisseur = fournisseurParNumero.IdFournisseur;
								if (statut == DemandeInstallation.Statut.envoye && this.demandeInstallation.StatutDemande != DemandeInstallation.Statut.envoye)
								{
									this.demandeInstallation.DateEnvoye = new DateTime?(DateTime.Now);
								}
								else if (statut == DemandeInstallation.Statut.accepte && this.demandeInstallation.StatutDemande != DemandeInstallation.Statut.accepte || statut == DemandeInstallation.Statut.refuse && this.demandeInstallation.StatutDemande != DemandeInstallation.Statut.refuse)
								{
									this.demandeInstallation.DateAccepteRefus = new DateTime?(DateTime.Now);
								}
								// Going back to pending or sent erases the accept/decline date.
								// DateEnvoye is never cleared on this path.
								if (statut != DemandeInstallation.Statut.refuse && statut != DemandeInstallation.Statut.accepte)
								{
									this.demandeInstallation.DateAccepteRefus = null;
								}
								this.demandeInstallation.StatutDemande = statut;
								this.demandeInstallation.Update(connexion.MySqlCommande);
							}
							for (int i = 0; i < this.dgvDetails.Rows.Count; i++)
							{
								int idDetail = 0;
								if (this.dgvDetails.Rows[i].Cells["ColDescription"].Tag != null)
								{
									idDetail = Convert.ToInt32(this.dgvDetails.Rows[i].Cells["ColDescription"].Tag);
								}
								object value = this.dgvDetails.Rows[i].Cells["ColDescription"].Value;
								if (idDetail <= 0)
								{
									if (value != null)
									{
										(new DemandeInstallation.Detail(0, this.demandeInstallation.IdDemandeInstallation, Convert.ToString(value))).Insert(connexion.MySqlCommande);
									}
								}
								else
								{
									DemandeInstallation.Detail demandeInstallationDetailParIdDetail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDemandeInstallationDetailParIdDetail(connexion.MySqlCommande, idDetail);
									if (value == null)
									{
										demandeInstallationDetailParIdDetail.Delete(connexion.MySqlCommande);
									}
									else
									{
										demandeInstallationDetailParIdDetail.Description = Convert.ToString(value);
										demandeInstallationDetailParIdDetail.Update(connexion.MySqlCommande);
									}
								}

							}
							connexion.MySqlCommande.Connection.Close();
							connexion.Dispose();
							// The actions that need a saved request are enabled only after a
							// successful save.
							this.qitmCourriel.Enabled = true;
							this.qitmSupprimer.Enabled = true;
							this.qitmPieceJointe.Enabled = true;
							this.qitmNouvelleDemande.Enabled = true;
							// isModify is cleared before the reload below, so txtNumero_Validating
							// does not ask to save again.
							this.isModify = false;
							this.qitmEnregistrer.Enabled = false;
							// Writes the saved number and flags the box as modified so the
							// Validating handler does not return early; it then reloads the
							// request, dates and grid from the database.
							this.txtNumero.Text = this.demandeInstallation.Numero;
							this.txtNumero.Modified = true;
							this.txtNumero_Validating(null, null);
							resultat = true;
						}
					}
					else
					{
						if (Langue.IsAnglais())
						{
							message = "The end date cannot be less than the start date.";
						}
						else
						{
							message = "La date de fin des travaux ne peut pas être inférieure à la date de début";
						}
						this.dtpFin.txtDate.BackColor = Util.GetCouleurTextbox;
						this.dtpFin.txtDate.Focus();
						MessageBox.Show(message, "Attention");
						resultat = false;
					}

				}
				else
				{
					this.dtpFin.txtDate.BackColor = Util.GetCouleurTextbox;
					this.dtpFin.txtDate.Focus();
					resultat = false;
				}
			}
			else
			{
				this.dtpDebut.txtDate.BackColor = Util.GetCouleurTextbox;
				this.dtpDebut.txtDate.Focus();
				resultat = false;
			}
			return resultat;
		}

		/// <summary>
		/// Rebuilds the details grid from the database. With no current request the list stays
		/// empty and the grid is simply cleared. Each row stores its IdDetail in the description
		/// cell's Tag, which Enregistrer and dgvDetails_CellClick rely on.
		/// </summary>
		private void RemplirTbl()
		{
			this.dgvDetails.Rows.Clear();
			Connexion connexion = new Connexion(true);
			connexion.MySqlCommande.Connection.Open();
			List<DemandeInstallation.Detail> lstDemandeInstallationDetailParIddemande = new List<DemandeInstallation.Detail>();
			if (this.demandeInstallation != null)
			{
				lstDemandeInstallationDetailParIddemande = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDemandeInstallationDetailParIddemande(connexion.MySqlCommande, this.demandeInstallation.IdDemandeInstallation);
			}
			foreach (DemandeInstallation.Detail detail in lstDemandeInstallationDetailParIddemande)
			{
				int indexLigne = this.dgvDetails.Rows.Add();
				this.dgvDetails.Rows[indexLigne].Cells["ColDescription"].Tag = detail.IdDetail;
				this.dgvDetails.Rows[indexLigne].Cells["ColDescription"].Value = detail.Description;
			}
			connexion.MySqlCommande.Connection.Close();
			connexion.Dispose();
		}

		/// <summary>
		/// Shared change handler for the supplier, the dates, the comment and the status radios. It
		/// removes any error colour from the control that changed and marks the request as
		/// modified.
		/// </summary>
		private void TextChangedEvent(object sender, EventArgs e)
		{
			((Control)sender).BackColor = SystemColors.Window;
			this.isModify = true;
			this.qitmEnregistrer.Enabled = true;
		}

		/// <summary>
		/// For accepted or declined, label14 is a short one-line caption aligned with
		/// lblDateRefusAccepte at y 123. Otherwise it is a fixed 108x30 box at y 117, so the longer
		/// "declined / accepted" caption wraps onto two lines.
		/// </summary>
		private void SetLabelLocation()
		{
			if (this.rdxAccepte.Checked || this.rdxRefuse.Checked)
			{
				this.label14.AutoSize = true;
				this.label14.Location = new Point(783, 123);
				return;
			}
			this.label14.AutoSize = false;
			this.label14.Location = new Point(783, 117);
			this.label14.Size = new System.Drawing.Size(108, 30);
		}

		/// <summary>
		/// Clears only the error colour; typing a number does not count as a change to the request.
		/// </summary>
		private void txtNumero_TextChanged(object sender, EventArgs e)
		{
			this.txtNumero.BackColor = SystemColors.Window;
		}

		/// <summary>
		/// Loads the request whose number is in txtNumero. It runs when the box loses focus and is
		/// also called directly with null arguments after code sets the text, so it must not use
		/// sender or e. The Modified guard skips work when the text has not changed since the last
		/// run, and the flag is cleared at once.
		/// </summary>
		private void txtNumero_Validating(object sender, CancelEventArgs e)
		{
			string message;
			if (!this.txtNumero.Modified)
			{
				return;
			}
			this.txtNumero.Modified = false;
			// With unsaved edits, the user is asked to save the old request before the new number
			// is loaded. Answering Yes with a failed save stops here, leaving the new number typed
			// over the old data. Answering No discards the edits.
			if (this.isModify)
			{
				// Captured because Enregistrer replaces txtNumero.Text with the saved number and
				// reloads it. Example: editing A, typing B and answering Yes saves and reloads A,
				// then restores B and loads B.
				string numeroSaisi = this.txtNumero.Text;
				string question;
				if (Langue.IsAnglais())
				{
					question = string.Format("Some changes have been made to the current request (# {0}). Do you want to save?", (this.demandeInstallation != null ? this.demandeInstallation.Numero : this.txtNumero.Text.Trim()));
				}
				else
				{
					question = string.Format("Certaines modifications ont été apportées à la demande en cours (# {0}). Désirez-vous enregistrer?", (this.demandeInstallation != null ? this.demandeInstallation.Numero : this.txtNumero.Text.Trim()));
				}
				if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes) && !this.Enregistrer())
				{
					return;
				}
				this.txtNumero.Text = numeroSaisi;
			}
			// A blank number means the user wants a new request.
			if (string.IsNullOrWhiteSpace(this.txtNumero.Text))
			{
				this.ViderEcran(string.Empty);
				return;
			}
			Connexion connexion = new Connexion(true);
			connexion.MySqlCommande.Connection.Open();
			this.demandeInstallation = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDemandeInstallationParNumero(connexion.MySqlCommande, this.txtNumero.Text.Trim());
			// An unknown number keeps the typed text, highlights it, and leaves
			// demandeInstallation null.
			if (this.demandeInstallation == null)
			{
				this.ViderEcran(this.txtNumero.Text.Trim());
				this.txtNumero.BackColor = Util.GetCouleurTextbox;
				this.txtNumero.Focus();
				this.txtNumero.SelectAll();
			}
			else
			{
				// Requests from another transaction are refused and the screen is cleared.
				if (this.demandeInstallation.IdTransaction != this.transactionEnCours.IdTransaction)
				{
					if (Langue.IsAnglais())
					{
						message = "This request does not belong to this transaction";
					}
					else
					{
						message = "Cette demande n'appartient pas à ce dossier";
					}
					MessageBox.Show(message, "Attention");
					this.ViderEcran(string.Empty);
					this.txtNumero.Focus();
				}
				else
				{
					// The supplier number is pushed through txtFournisseur_Validating so that
					// lblFournisseur shows the name. Filling the fields raises TextChangedEvent,
					// which is why isModify is reset at the end.
					Fournisseur fournisseurParId = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParId(connexion.MySqlCommande, this.demandeInstallation.IdFournisseur, false);
					this.txtFournisseur.Text = fournisseurParId.Numero;
					this.txtFournisseur.Modified = true;
					this.txtFournisseur_Validating(null, null);
					this.dtpDebut.Date = this.demandeInstallation.DateDebut.Date;
					this.dtpFin.Date = this.demandeInstallation.DateFin.Date;
					this.txtCommentaire.Text = this.demandeInstallation.Commentaire;
					this.txtCommentaireFournisseur.Text = this.demandeInstallation.CommentaireFournisseur;
					if (this.demandeInstallation.DateEnvoye.HasValue)
					{
						this.lblDateEnvoi.Text = this.demandeInstallation.DateEnvoye.Value.ToShortDateString();
					}
					else
					{
						this.lblDateEnvoi.ResetText();
					}
					if (this.demandeInstallation.DateAccepteRefus.HasValue)
					{
						this.lblDateRefusAccepte.Text = this.demandeInstallation.DateAccepteRefus.Value.ToShortDateString();
					}
					else
					{
						this.lblDateRefusAccepte.ResetText();
					}
					// label10 and label15 occupy the same spot, so at most one is shown. A
					// schedule link (IdHoraire > 0) takes precedence over the supplier-updated
					// notice.
					if ((this.demandeInstallation.IdHoraire ?? 0) > 0)
					{
						this.label10.Visible = true;
						this.label15.Visible = false;
					}
					else
					{
						this.label10.Visible = false;
						if (this.demandeInstallation.DemandeModifie)
						{
							this.label15.Visible = true;
						}
						else
						{
							this.label15.Visible = false;
						}
					}
					// Checking a radio raises its handler, which sets label14's caption and
					// position for that status.
					switch (this.demandeInstallation.StatutDemande)
					{
						case DemandeInstallation.Statut.enattente:
							{
								this.rdxEnAttente.Checked = true;
								break;
							}
						case DemandeInstallation.Statut.envoye:
							{
								this.rdxEnvoye.Checked = true;
								break;
							}
						case DemandeInstallation.Statut.accepte:
							{
								this.rdxAccepte.Checked = true;
								break;
							}
						case DemandeInstallation.Statut.refuse:
							{
								this.rdxRefuse.Checked = true;
								break;
							}
					}
					// Detail rows are loaded after the header fields.
					this.RemplirTbl();
					this.qitmCourriel.Enabled = true;
					this.qitmSupprimer.Enabled = true;
					this.qitmPieceJointe.Enabled = true;
					this.qitmNouvelleDemande.Enabled = true;
					this.qitmEnregistrer.Enabled = false;
					this.isModify = false;
				}
			}
			// Reached from the unknown, foreign and found branches alike, so the connection is
			// closed in each of them.
			connexion.MySqlCommande.Connection.Close();
			connexion.Dispose();
		}

		/// <summary>
		/// If the search dialog closes without a selection, FournisseurSelectionne is null and
		/// nothing changes. Otherwise the number goes through the same validation as typing it.
		/// </summary>
		private void btnRechercherFournisseur_Click(object sender, EventArgs e)
		{
			frmRechercheFournisseur _frmRechercheFournisseur = new frmRechercheFournisseur(true, false, false, false);
			_frmRechercheFournisseur.ShowDialog();
			if (_frmRechercheFournisseur.FournisseurSelectionne == null)
			{
				return;
			}
			this.txtFournisseur.Text = _frmRechercheFournisseur.FournisseurSelectionne.Numero;
			this.txtFournisseur.Modified = true;
			this.txtFournisseur_Validating(null, null);
		}

		/// <summary>
		/// Checks the supplier number only if it changed. A valid number is replaced by the
		/// supplier's stored number and its name is shown. An unknown number is highlighted and the
		/// name is cleared. A blank box just clears the name.
		/// </summary>
		private void txtFournisseur_Validating(object sender, CancelEventArgs e)
		{
			Fournisseur fournisseurParNumero;
			if (!this.txtFournisseur.Modified)
			{
				return;
			}
			this.txtFournisseur.Modified = false;
			if (string.IsNullOrWhiteSpace(this.txtFournisseur.Text))
			{
				this.lblFournisseur.ResetText();
			}
			else
			{
				fournisseurParNumero = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.txtFournisseur.Text.Trim(), null, null, 0, null, null);
				if (fournisseurParNumero == null)
				{
					this.txtFournisseur.BackColor = Util.GetCouleurTextbox;
					this.txtFournisseur.Focus();
					this.txtFournisseur.SelectAll();
					this.lblFournisseur.ResetText();
				}
				else
				{
					this.txtFournisseur.Text = fournisseurParNumero.Numero;
					this.lblFournisseur.Text = fournisseurParNumero.Nom;
				}
			}
		}

		/// <summary>
		/// EndEdit commits a cell still in edit mode, which runs dgvDetails_CellEndEdit, so
		/// Enregistrer reads the final text. The save result is not needed here.
		/// </summary>
		private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			this.dgvDetails.EndEdit();
			this.Enregistrer();
		}

		private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Clears the screen. If the save prompt is answered Yes and the save fails, the screen is
		/// kept so the user can correct it.
		/// </summary>
		private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			if (this.isModify)
			{
				string question;
				if (Langue.IsAnglais())
				{
					question = string.Format("Some changes have been made to the current request (# {0}). Do you want to save?", (this.demandeInstallation != null ? this.demandeInstallation.Numero : this.txtNumero.Text.Trim()));
				}
				else
				{
					question = string.Format("Certaines modifications ont été apporté à la demande en cours (# {0}). Désirez-vous enregistrer?", (this.demandeInstallation != null ? this.demandeInstallation.Numero : this.txtNumero.Text.Trim()));
				}
				if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes) && !this.Enregistrer())
				{
					return;
				}
			}
			this.ViderEcran(string.Empty);
		}

		/// <summary>
		/// Offers to save pending edits. e.Cancel is never set, so the form closes whatever the
		/// answer or the save result.
		/// </summary>
		private void frmDemandeInstallation_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.isModify)
			{
				string question;
				if (Langue.IsAnglais())
				{
					question = string.Format("Some changes have been made to the current request (# {0}). Do you want to save?", (this.demandeInstallation != null ? this.demandeInstallation.Numero : this.txtNumero.Text.Trim()));
				}
				else
				{
					question = string.Format("Certaines modifications ont été apporté à la demande en cours (# {0}). Désirez-vous enregistrer?", (this.demandeInstallation != null ? this.demandeInstallation.Numero : this.txtNumero.Text.Trim()));
				}
				if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
				{
					this.Enregistrer();
				}
			}
		}

		/// <summary>
		/// Puts the delete icon on the added row and on row 0. Row 0 is refreshed on each add,
		/// presumably because it can miss its image; any exception here is ignored.
		/// </summary>
		private void dgvDetails_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			if (e.RowIndex > -1 && e.RowIndex < this.dgvDetails.Rows.Count)
			{
				try
				{
					if (this.dgvDetails.Rows.Count > 0)
					{
						this.dgvDetails.Rows[0].Cells["ColSupprimer"].Value = Resources.supprimer;
					}
					this.dgvDetails.Rows[e.RowIndex].Cells["ColSupprimer"].Value = Resources.supprimer;
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Applies the delete icon to the first row, then opens the request number passed to the
		/// constructor, if any, through the normal validation path.
		/// </summary>
		private void frmDemandeInstallation_Shown(object sender, EventArgs e)
		{
			try
			{
				if (this.dgvDetails.Rows.Count > 0)
				{
					this.dgvDetails.Rows[0].Cells["ColSupprimer"].Value = Resources.supprimer;
				}
			}
			catch (Exception)
			{
			}
			if (!string.IsNullOrWhiteSpace(this.numeroDeLaDemande))
			{
				this.txtNumero.Text = this.numeroDeLaDemande;
				this.txtNumero.Modified = true;
				this.txtNumero_Validating(null, null);
			}
		}

		private void dgvDetails_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// Handles clicks on the delete column of a data row after a Yes/No confirmation. A row
		/// with a stored IdDetail is deleted from the database immediately, without waiting for
		/// Save, and isModify is not touched. Exceptions, including an attempt to remove the
		/// uncommitted new row, are caught and ignored.
		/// </summary>
		private void dgvDetails_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			string message;
			if (e.RowIndex <= -1 || this.dgvDetails.Columns[e.ColumnIndex].Name != "ColSupprimer")
			{
				return;
			}
			if (Langue.IsAnglais())
			{
				message = "Would you like to delete this detail?";
			}
			else
			{
				message = "Désirez-vous supprimer ce détail?";
			}
			if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
			{
				return;
			}
			try
			{
				if (this.dgvDetails.Rows[e.RowIndex].Cells["ColDescription"].Tag != null)
				{
					int idDetail = Convert.ToInt32(this.dgvDetails.Rows[e.RowIndex].Cells["ColDescription"].Tag);
					Connexion connexion = new Connexion(true);
					connexion.MySqlCommande.Connection.Open();
					DemandeInstallation.Detail demandeInstallationDetailParIdDetail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDemandeInstallationDetailParIdDetail(connexion.MySqlCommande, idDetail);
					demandeInstallationDetailParIdDetail.Delete(connexion.MySqlCommande);
					connexion.MySqlCommande.Connection.Close();
					connexion.Dispose();
				}
				this.dgvDetails.Rows.RemoveAt(e.RowIndex);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Normalises an edited description. Edits to other columns and empty values are ignored.
		/// Text over 1000 characters triggers a message and is cut to its first 1000 characters: a
		/// 1005-character entry keeps indices 0 to 999. The result is always upper-cased, and the
		/// request is marked modified.
		/// </summary>
		private void dgvDetails_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex <= -1)
			{
				return;
			}
			object value = this.dgvDetails.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			string nomColonne = this.dgvDetails.Columns[e.ColumnIndex].Name;
			if (nomColonne != "ColDescription")
			{
				return;
			}
			if (value == null)
			{
				return;
			}
			if (value.ToString().Length > 1000)
			{
				if (Langue.IsAnglais())
				{
					MessageBox.Show("Description can not exceed 1000 characters", "Attention");
				}
				else
				{
					MessageBox.Show("La description ne peut pas excéder 1000 caractères", "Attention");
				}
				value = value.ToString().Remove(1000);
			}
			this.dgvDetails.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = value.ToString().ToUpper();
			this.isModify = true;
			this.qitmEnregistrer.Enabled = true;
		}

		/// <summary>
		/// Sends the request to the supplier by email. The steps are: save (stop on failure), warn
		/// about overlapping requests, warn about a past start date, confirm if the request was
		/// already accepted or declined, make sure the supplier has an email, build the subject and
		/// HTML body, attach files, and open the mail client. A No at any prompt aborts. Finally
		/// the status becomes sent and the request is saved again.
		/// </summary>
		private void qitmCourriel_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			if (!this.Enregistrer()) return;
			Connexion connexion = new Connexion(true);
			connexion.MySqlCommande.Connection.Open();
			// Lists the supplier's other requests for this period that are not declined; the
			// current request is excluded by id.
			List<DemandeInstallation> listInstalls = (from d in Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDemandeInstallationNonRefuseParIdFournisseur(connexion.MySqlCommande, this.demandeInstallation.IdFournisseur, this.demandeInstallation.DateDebut, this.demandeInstallation.DateFin)
			                                          where d.IdDemandeInstallation != this.demandeInstallation.IdDemandeInstallation
			                                          select d).ToList<DemandeInstallation>();
			connexion.MySqlCommande.Connection.Close();
			connexion.Dispose();
			if (listInstalls.Count > 0)
			{
				string msg;
				if (Langue.IsAnglais())
				{
					msg = "This service provider already has service requests in progress for the selected work period. Would you like to continue?";
				}
				else
				{
					msg = "Ce fournisseur de service possède déjà des demandes de service en cours pour la période des travaux sélectionnée, désirez-vous continuez?";
				}
				msg += Environment.NewLine;
				listInstalls.ForEach(delegate (DemandeInstallation d)
				{
					msg = msg + Environment.NewLine + d.Numero + ": " + DemandeInstallation.StatutToString(d.StatutDemande, Langue.IsAnglais());
					if (Langue.IsAnglais())
					{
						msg = msg + " (From " + d.DateDebut.ToShortDateString() + " to " + d.DateFin.ToShortDateString() + ")";
					}
					else
					{
						msg = msg + " (Du " + d.DateDebut.ToShortDateString() + " au " + d.DateFin.ToShortDateString() + ")";
					}
				});
				if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
				{
					return;
				}
			}
			// Only a start day before today triggers the warning; a start date of today does not.
			if (this.demandeInstallation.DateDebut < DateTime.Now.Date)
			{
				string text;
				if (Langue.IsAnglais())
				{
					text = "The work period is before today's date. Would you like to continue?";
				}
				else
				{
					text = "La période des travaux est inférieure à la date du jour, désirez-vous continuez?";
				}
				if (MessageBox.Show(text, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
				{
					return;
				}
			}
			// Pending and sent requests leave the confirmation empty, so no extra prompt is shown.
			string confirmation = string.Empty;
			switch (demandeInstallation.StatutDemande)
			{
				case DemandeInstallation.Statut.accepte:
					confirmation = "Cette demande de service a déjà été acceptée, désirez-vous vraiment envoyer une demande de service?";
					if (Langue.IsAnglais())
					{
						confirmation = "This service request has already been accepted. Do you really want to send a service request?";
					}
					break;
				case DemandeInstallation.Statut.refuse:
					confirmation = "Cette demande de service a été refusée, désirez-vous vraiment envoyer une demande de service?";
					if (Langue.IsAnglais())
					{
						confirmation = "This service request has already been declined. Do you really want to send a service request?";
					}
					break;
			}
			if (!string.IsNullOrWhiteSpace(confirmation) && (MessageBox.Show(confirmation, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No) == true))
			{
				return;
			}
			Fournisseur fournisseurParId = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(this.demandeInstallation.IdFournisseur, false, null, null);
			// The request link is built from the request id and the supplier's language.
			string urlPourDemandeService = Methodes.GetUrlPourDemandeService(this.demandeInstallation.IdDemandeInstallation, Convert.ToInt16(fournisseurParId.Langue));
			if (string.IsNullOrWhiteSpace(fournisseurParId.Courriel))
			{
				string messageCourriel;
				if (Langue.IsAnglais())
				{
					messageCourriel = "This service provider doesn't have an email. Please enter a valid email address.";
				}
				else
				{
					messageCourriel = "Ce fournisseur de service ne possède pas de courriel. Veuillez saisir une adresse de courriel valide.";
				}
				// An entered address is saved on the supplier record with UpdateCourriel.
				// Cancelling or leaving it blank aborts the send.
				string courriel = Microsoft.VisualBasic.Interaction.InputBox(messageCourriel, "Attention", "", -1, -1);
				if (string.IsNullOrWhiteSpace(courriel))
				{
					return;
				}
				fournisseurParId.Courriel = courriel;
				fournisseurParId.UpdateCourriel();
			}
			// The subject follows the supplier's language: French unless the supplier is set to
			// English.
			string sujet = string.Concat("Demande de service #", this.demandeInstallation.Numero);
			if (fournisseurParId.Langue == Entites.Parametre.Langue.anglais)
			{
				sujet = string.Concat("Service request #", this.demandeInstallation.Numero);
			}
			string msgDeNote = string.Empty;
			// The user's service-request templates drive the body. A single template is used
			// directly. With several, the user picks one, and closing the picker without a choice
			// aborts.
			List<Template> templatesParType = Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(Template.Type.demandeService, Auth.Usager.Id, null, null);
			AlternateView alternateView = null;
			if (templatesParType.Count != 0)
			{
				Template template = null;
				if (templatesParType.Count <= 1)
				{
					template = Singleton.GetInstance.GetDatabase.GetTemplate.GetTemplate(templatesParType[0].IdTemplate, null, null);
				}
				else
				{
					frmTemplate _frmTemplate = new frmTemplate(false, templatesParType);
					_frmTemplate.ShowDialog();
					if (_frmTemplate.ModeleSelectionne == null)
					{
						return;
					}
					template = Singleton.GetInstance.GetDatabase.GetTemplate.GetTemplate(_frmTemplate.ModeleSelectionne.IdTemplate, null, null);
				}
				// The report class and its URL setter follow the template's language, not the
				// supplier's. The layout comes from the template's stored bytes; the report is
				// then rendered and exported to a mail message. The sender is Auth.Usager's email,
				// or Auth.UsagerComptoir's when there is no Usager.
				DevExpress.XtraReports.UI.XtraReport rapport = null;
				if (template.Langue != Entites.Parametre.Langue.anglais)
				{
					rapport = new XtraDemandeServiceFr();
				}
				else
				{
					rapport = new XtraDemandeServiceAn();
				}
				using (MemoryStream memoryStream = new MemoryStream(template.Fichier))
				{
					rapport.LoadLayoutFromXml(memoryStream, false);
				}
				if (template.Langue != Entites.Parametre.Langue.anglais)
				{
					((XtraDemandeServiceFr)rapport).SetUrl(urlPourDemandeService);
				}
				else
				{
					((XtraDemandeServiceAn)rapport).SetUrl(urlPourDemandeService);
				}
				rapport.CreateDocument();
				MailMessage mailMessage = rapport.ExportToMail((Auth.Usager != null ? Auth.Usager.Courriel : Auth.UsagerComptoir.Courriel), fournisseurParId.Courriel, sujet);
				// Only the first text/html view is used as the body. Its stream is rewound before
				// reading, since the export leaves the position at the end after writing.
				if (mailMessage.AlternateViews != null)
				{
					foreach (AlternateView vue in mailMessage.AlternateViews)
					{
						if (!vue.ContentType.MediaType.Equals("text/html", StringComparison.OrdinalIgnoreCase))
						{
							continue;
						}
						vue.ContentStream.Position = 0;
						using (StreamReader streamReader = new StreamReader(vue.ContentStream))
						{
							msgDeNote = streamReader.ReadToEnd();
						}
						break;
					}
				}
			}
			else if (fournisseurParId.Langue != Entites.Parametre.Langue.anglais)
			{
				msgDeNote = "<!DOCTYPE html> <html lang=\"fr\" > <head> <meta charset=\"UTF -8\"> <meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0\"> <style> body { font-family: Arial, sans-serif; line-height: 1.6; } .email-container {  } p { font-size: 16px; color: #333; } .btn { display: inline-block; padding: 10px 20px; background-color: #3B8CC6; color: white !important; text-decoration: none; border-radius: 5px; margin-top: 20px; } .btn:hover { background-color: #297a9d; } </style> </head> <body>  <div class=\"email-container\"> <p>Bonjour,</p> <p>Nous avons une nouvelle demande de service pour vous.</p> <p>Nous vous invitons à consulter les détails complets de la demande en cliquant sur le bouton ci-dessous.</p> <p>Merci de bien vouloir nous faire savoir si vous êtes disponible pour cette installation en acceptant ou refusant la demande de service.</p> <p>Veuillez noter que ce courriel est une demande pour requérir à vos services et ne constitue pas un accord formel ou un contrat pour les travaux à effectuer.</p>  <a href=\"" + urlPourDemandeService + "\" class=\"btn\">Ouvrir la demande</a>   <p>Cordialement,</p>  </div>  </body> </html>";
			}
			else
			{
				msgDeNote = "<!DOCTYPE html> <html lang=\"fr\" > <head> <meta charset=\"UTF -8\"> <meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0\"> <style> body { font-family: Arial, sans-serif; line-height: 1.6; } .email-container {  } p { font-size: 16px; color: #333; } .btn { display: inline-block; padding: 10px 20px; background-color: #3B8CC6; color: white !important; text-decoration: none; border-radius: 5px; margin-top: 20px; } .btn:hover { background-color: #297a9d; } </style> </head> <body>  <div class=\"email-container\"> <p>Hi,</p> <p>We have a new service request for you.</p> <p>We invite you to consult the complete details of the request by clicking on the button below.</p>  <p>Please let us know if you are available for this installation by accepting or declining the service request.</p> <p>Please note that this email is a request for your services and does not constitute a formal agreement or contract for the work to be performed.</p> <a href=\"" + urlPourDemandeService + "\" class=\"btn\">Open the request</a> <p>Sincerely,</p>  </div>  </body> </html>";
			}
			// Attachments are fetched for this transaction and request.
			List<Note_PJ> demandeInstallationPieceJointePourCourriel = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDemandeInstallationPieceJointePourCourriel(this.transactionEnCours.IdTransaction, this.demandeInstallation.IdDemandeInstallation, true, null, null);
			Methodes.OuvrirClientDeMessagerieAvecPJs(new List<string>(new string[] { fournisseurParId.Courriel }), sujet, msgDeNote, null, null, demandeInstallationPieceJointePourCourriel, true, alternateView);
			// Checking sent marks the form modified. The second save then stamps DateEnvoye if the
			// stored status was not already sent, and reloads the screen.
			this.rdxEnvoye.Checked = true;
			this.Enregistrer();
		}

		/// <summary>
		/// This and the three handlers below only act on the radio being checked, so each change
		/// runs one caption update.
		/// </summary>
		private void rdxAccepte_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdxAccepte.Checked)
			{
				if (Langue.IsAnglais())
				{
					this.label14.Text = "Accepted date";
				}
				else
				{
					this.label14.Text = "Date accepté";
				}
				this.SetLabelLocation();
			}
		}

		private void rdxRefuse_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdxRefuse.Checked)
			{
				if (Langue.IsAnglais())
				{
					this.label14.Text = "Declined date";
				}
				else
				{
					this.label14.Text = "Date refus";
				}
				this.SetLabelLocation();
			}
		}

		/// <summary>
		/// Sent and pending both show the combined accept/decline caption, since no such date
		/// applies yet.
		/// </summary>
		private void rdxEnvoye_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdxEnvoye.Checked)
			{
				if (Langue.IsAnglais())
				{
					this.label14.Text = "Accepted / declined date";
				}
				else
				{
					this.label14.Text = "Date refus / accepté";
				}
				this.SetLabelLocation();
			}
		}

		private void rdxEnAttente_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdxEnAttente.Checked)
			{
				if (Langue.IsAnglais())
				{
					this.label14.Text = "Accepted / declined date";
				}
				else
				{
					this.label14.Text = "Date refus / accepté";
				}
				this.SetLabelLocation();
			}
		}

		/// <summary>
		/// Copies the current request into a new pending one. The current request is saved first,
		/// and a failed save aborts. The copy gets the next number, the same dates, comment and
		/// supplier, every non-empty detail row, and copies of the attachment records re-pointed to
		/// the new id. The new request is then loaded.
		/// </summary>
		private void qitmNouvelleDemande_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			string message;
			if (Langue.IsAnglais())
			{
				message = "Would you like to create a new service request with the information from the current service request?";
			}
			else
			{
				message = "Désirez-vous créer une nouvelle demande de service avec les mêmes informations de la demande en cours?";
			}
			if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
			{
				return;
			}
			if (!this.Enregistrer())
			{
				return;
			}
			Connexion connexion = new Connexion(true);
			connexion.MySqlCommande.Connection.Open();
			// This local variable hides the field. this.demandeInstallation still refers to the
			// original request, whose attachments are read below.
			DemandeInstallation demandeInstallation = new DemandeInstallation(0, Singleton.GetInstance.GetDatabase2.GetFacturation.GetProchainNumeroDemandeInstallation(connexion.MySqlCommande, this.transactionEnCours.IdTransaction, this.transactionEnCours.Reference), this.transactionEnCours.IdTransaction, this.dtpDebut.Date, this.dtpFin.Date, this.txtCommentaire.Text, false, DemandeInstallation.Statut.enattente, Auth.Usager.Id, DateTime.Now, null, this.demandeInstallation.IdFournisseur, null, null, null, null, false);
			demandeInstallation.Insert(connexion.MySqlCommande);
			// Enregistrer has already reloaded the grid from the database, so the saved details
			// are what gets copied.
			for (int i = 0; i < this.dgvDetails.Rows.Count; i++)
			{
				object value = this.dgvDetails.Rows[i].Cells["ColDescription"].Value;
				if (value != null)
				{
					(new DemandeInstallation.Detail(0, demandeInstallation.IdDemandeInstallation, Convert.ToString(value))).Insert(connexion.MySqlCommande);
				}
			}
			List<DemandeInstallation.PieceJointe> lstDemandeInstallationPieceJointe = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDemandeInstallationPieceJointe(this.demandeInstallation.IdDemandeInstallation, null, null);
			lstDemandeInstallationPieceJointe.ForEach(delegate(DemandeInstallation.PieceJointe l)
			{
				l.IdDemandeInstallation = demandeInstallation.IdDemandeInstallation;
				l.Insert(connexion.MySqlCommande);
			});
			connexion.MySqlCommande.Connection.Close();
			connexion.Dispose();
			this.txtNumero.Text = demandeInstallation.Numero;
			this.txtNumero.Modified = true;
			this.txtNumero_Validating(null, null);
		}

		/// <summary>
		/// The search dialog is limited to this transaction's requests. An empty selection leaves
		/// the screen unchanged.
		/// </summary>
		private void btnRechercherDemande_Click(object sender, EventArgs e)
		{
			frmRechercheDemandeService _frmRechercheDemandeService = new frmRechercheDemandeService(this.transactionEnCours.IdTransaction);
			_frmRechercheDemandeService.ShowDialog();
			if (!string.IsNullOrWhiteSpace(_frmRechercheDemandeService.NumeroSelectionne))
			{
				this.txtNumero.Text = _frmRechercheDemandeService.NumeroSelectionne;
				this.txtNumero.Modified = true;
				this.txtNumero_Validating(null, null);
			}
		}

		/// <summary>
		/// Opens the attachment manager in DemandeService mode for the loaded request. The button
		/// is enabled only after a load or a save, when demandeInstallation is set.
		/// </summary>
		private void qitmPieceJointe_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			frmTransactionPieceJointe _frmTransactionPieceJointe = new frmTransactionPieceJointe(this.transactionEnCours.IdTransaction, 0, this.demandeInstallation.Numero, frmTransactionPieceJointe.ModeAppel.DemandeService, this.demandeInstallation.IdDemandeInstallation);
			_frmTransactionPieceJointe.ShowDialog();
		}

		/// <summary>
		/// Deletes the loaded request after a confirmation that warns the action cannot be undone,
		/// then clears the screen. The button is enabled only while a request is loaded.
		/// </summary>
		private void qitmSupprimer_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			string message;
			if (Langue.IsAnglais())
			{
				message = string.Format("Do you really want to delete this service request (# {0}). This action is irreversible.", (this.demandeInstallation != null ? this.demandeInstallation.Numero : this.txtNumero.Text.Trim()));
			}
			else
			{
				message = string.Format("Désirez-vous vraiment supprimer cette demande de service (# {0})? Cette action est irréversible.", (this.demandeInstallation != null ? this.demandeInstallation.Numero : this.txtNumero.Text.Trim()));
			}
			if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
			{
				return;
			}
			Connexion connexion = new Connexion(true);
			connexion.MySqlCommande.Connection.Open();
			this.demandeInstallation.Delete(connexion.MySqlCommande);
			connexion.MySqlCommande.Connection.Close();
			connexion.Dispose();
			this.ViderEcran(string.Empty);
		}

		/// <summary>
		/// Disposes the designer component container before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout. Save, send, copy, attachments and delete start disabled, pending
		/// is checked, and label10 and label15 start hidden at the same position. The grid does not
		/// let users delete rows directly; rows are removed only through the read-only, 30-pixel
		/// delete image column. Every event handler in this class except TextChangedEvent is wired
		/// here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmDemandeInstallation));
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			this.qrReparation = new QRibbonCaption();
			this.qToolBar1 = new QToolBar();
			this.qitmQuitter = new QToolItem(this.components);
			this.qitmViderEcran = new QToolItem(this.components);
			this.qitmEnregistrer = new QToolItem(this.components);
			this.qToolBar2 = new QToolBar();
			this.qitmCourriel = new QToolItem(this.components);
			this.qitmNouvelleDemande = new QToolItem(this.components);
			this.qitmPieceJointe = new QToolItem(this.components);
			this.label1 = new Label();
			this.txtNumero = new TextBox();
			this.btnRechercherDemande = new Button();
			this.label2 = new Label();
			this.txtFournisseur = new TextBox();
			this.btnRechercherFournisseur = new Button();
			this.lblFournisseur = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.dtpDebut = new ControlesRensatix.ChoixDate();
			this.label6 = new Label();
			this.dtpFin = new ControlesRensatix.ChoixDate();
			this.label12 = new Label();
			this.label11 = new Label();
			this.label7 = new Label();
			this.txtCommentaire = new RichTextBox();
			this.groupBox3 = new GroupBox();
			this.rdxEnvoye = new RadioButton();
			this.rdxRefuse = new RadioButton();
			this.rdxAccepte = new RadioButton();
			this.rdxEnAttente = new RadioButton();
			this.label3 = new Label();
			this.label8 = new Label();
			this.label9 = new Label();
			this.txtCommentaireFournisseur = new RichTextBox();
			this.lblDateEnvoi = new Label();
			this.label13 = new Label();
			this.label14 = new Label();
			this.lblDateRefusAccepte = new Label();
			this.label10 = new Label();
			this.qToolBar3 = new QToolBar();
			this.qitmSupprimer = new QToolItem(this.components);
			this.dgvDetails = new CustomDataGridView();
			this.ColDescription = new DataGridViewTextBoxColumn();
			this.ColSupprimer = new DataGridViewImageColumn();
			this.label15 = new Label();
			((ISupportInitialize)this.qrReparation).BeginInit();
			this.groupBox3.SuspendLayout();
			((ISupportInitialize)this.dgvDetails).BeginInit();
			base.SuspendLayout();
			this.qrReparation.Location = new System.Drawing.Point(0, 0);
			this.qrReparation.Name = "qrReparation";
			this.qrReparation.Size = new System.Drawing.Size(1033, 28);
			this.qrReparation.TabIndex = 21;
			this.qrReparation.Text = "Demande de service";
			this.qToolBar1.Configuration.CanCustomize = false;
			this.qToolBar1.Location = new System.Drawing.Point(1, 27);
			this.qToolBar1.Name = "qToolBar1";
			this.qToolBar1.PersistGuid = new Guid("2774f408-b57b-4083-8c33-76312deb0e92");
			this.qToolBar1.Size = new System.Drawing.Size(255, 30);
			this.qToolBar1.TabIndex = 95;
			this.qToolBar1.TabStop = false;
			this.qToolBar1.Text = "qToolBar1";
			this.qToolBar1.ToolItems.AddRange(new QMenuItem[] { this.qitmQuitter, this.qitmViderEcran, this.qitmEnregistrer });
			this.qitmQuitter.Icon = (Icon)componentResourceManager.GetObject("qitmQuitter.Icon");
			this.qitmQuitter.Title = Strings.en_CA.BonDeRequisition.Fermer;
			this.qitmQuitter.MenuItemActivated += new QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
			this.qitmViderEcran.Icon = (Icon)componentResourceManager.GetObject("qitmViderEcran.Icon");
			this.qitmViderEcran.Title = "Vider écran";
			this.qitmViderEcran.MenuItemActivated += new QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
			this.qitmEnregistrer.Enabled = false;
			this.qitmEnregistrer.Icon = (Icon)componentResourceManager.GetObject("qitmEnregistrer.Icon");
			this.qitmEnregistrer.Title = Strings.en_CA.BonDeRequisition.Enregistrer;
			this.qitmEnregistrer.MenuItemActivated += new QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
			this.qToolBar2.Configuration.CanClose = false;
			this.qToolBar2.Configuration.CanCustomize = false;
			this.qToolBar2.Configuration.CanMove = false;
			this.qToolBar2.Configuration.MinimumItemHeight = 28;
			this.qToolBar2.LocalFont = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.qToolBar2.Location = new System.Drawing.Point(373, 27);
			this.qToolBar2.Name = "qToolBar2";
			this.qToolBar2.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
			this.qToolBar2.RequestedPosition = 2;
			this.qToolBar2.RowIndex = 0;
			this.qToolBar2.Size = new System.Drawing.Size(560, 30);
			this.qToolBar2.TabIndex = 96;
			this.qToolBar2.TabStop = false;
			this.qToolBar2.Text = "Outils";
			this.qToolBar2.ToolBarIndex = 0;
			this.qToolBar2.ToolItems.AddRange(new QMenuItem[] { this.qitmCourriel, this.qitmNouvelleDemande, this.qitmPieceJointe });
			this.qitmCourriel.Enabled = false;
			this.qitmCourriel.Icon = (Icon)componentResourceManager.GetObject("qitmCourriel.Icon");
			this.qitmCourriel.Title = "Envoyer la demande au F.S.";
			this.qitmCourriel.MenuItemActivated += new QMenuEventHandler(this.qitmCourriel_MenuItemActivated);
			this.qitmNouvelleDemande.Enabled = false;
			this.qitmNouvelleDemande.Icon = (Icon)componentResourceManager.GetObject("qitmNouvelleDemande.Icon");
			this.qitmNouvelleDemande.Title = "Nouvelle demande";
			this.qitmNouvelleDemande.MenuItemActivated += new QMenuEventHandler(this.qitmNouvelleDemande_MenuItemActivated);
			this.qitmPieceJointe.Enabled = false;
			this.qitmPieceJointe.Icon = (Icon)componentResourceManager.GetObject("qitmPieceJointe.Icon");
			this.qitmPieceJointe.Title = "Ajouter / consulter les pièces jointes";
			this.qitmPieceJointe.MenuItemActivated += new QMenuEventHandler(this.qitmPieceJointe_MenuItemActivated);
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 75);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 15);
			this.label1.TabIndex = 99;
			this.label1.Text = "Numéro";
			this.txtNumero.Location = new System.Drawing.Point(157, 72);
			this.txtNumero.Name = "txtNumero";
			this.txtNumero.Size = new System.Drawing.Size(100, 21);
			this.txtNumero.TabIndex = 1;
			this.txtNumero.TextChanged += new EventHandler(this.txtNumero_TextChanged);
			this.txtNumero.Validating += new CancelEventHandler(this.txtNumero_Validating);
			this.btnRechercherDemande.Cursor = Cursors.Hand;
			this.btnRechercherDemande.FlatAppearance.BorderSize = 0;
			this.btnRechercherDemande.FlatStyle = FlatStyle.Flat;
			this.btnRechercherDemande.Image = Resources.magnifier;
			this.btnRechercherDemande.Location = new System.Drawing.Point(263, 71);
			this.btnRechercherDemande.Name = "btnRechercherDemande";
			this.btnRechercherDemande.Size = new System.Drawing.Size(23, 23);
			this.btnRechercherDemande.TabIndex = 100;
			this.btnRechercherDemande.TabStop = false;
			this.btnRechercherDemande.UseVisualStyleBackColor = true;
			this.btnRechercherDemande.Click += new EventHandler(this.btnRechercherDemande_Click);
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(14, 100);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(113, 15);
			this.label2.TabIndex = 101;
			this.label2.Text = "Fournisseur service";
			this.txtFournisseur.CharacterCasing = CharacterCasing.Upper;
			this.txtFournisseur.Location = new System.Drawing.Point(157, 97);
			this.txtFournisseur.Name = "txtFournisseur";
			this.txtFournisseur.Size = new System.Drawing.Size(100, 21);
			this.txtFournisseur.TabIndex = 2;
			this.txtFournisseur.Validating += new CancelEventHandler(this.txtFournisseur_Validating);
			this.btnRechercherFournisseur.Cursor = Cursors.Hand;
			this.btnRechercherFournisseur.FlatAppearance.BorderSize = 0;
			this.btnRechercherFournisseur.FlatStyle = FlatStyle.Flat;
			this.btnRechercherFournisseur.Image = Resources.magnifier;
			this.btnRechercherFournisseur.Location = new System.Drawing.Point(263, 96);
			this.btnRechercherFournisseur.Name = "btnRechercherFournisseur";
			this.btnRechercherFournisseur.Size = new System.Drawing.Size(23, 23);
			this.btnRechercherFournisseur.TabIndex = 102;
			this.btnRechercherFournisseur.TabStop = false;
			this.btnRechercherFournisseur.UseVisualStyleBackColor = true;
			this.btnRechercherFournisseur.Click += new EventHandler(this.btnRechercherFournisseur_Click);
			this.lblFournisseur.BackColor = Color.FromArgb(224, 224, 224);
			this.lblFournisseur.BorderStyle = BorderStyle.Fixed3D;
			this.lblFournisseur.ForeColor = SystemColors.HotTrack;
			this.lblFournisseur.Location = new System.Drawing.Point(16, 122);
			this.lblFournisseur.Name = "lblFournisseur";
			this.lblFournisseur.Size = new System.Drawing.Size(270, 19);
			this.lblFournisseur.TabIndex = 103;
			this.lblFournisseur.TextAlign = ContentAlignment.MiddleLeft;
			this.label4.AutoSize = true;
			this.label4.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label4.Location = new System.Drawing.Point(319, 75);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(115, 15);
			this.label4.TabIndex = 106;
			this.label4.Text = "Période des travaux";
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(335, 100);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 15);
			this.label5.TabIndex = 107;
			this.label5.Text = "Début";
			this.dtpDebut.CalendrierOuvert = false;
			this.dtpDebut.Date = new DateTime(2018, 11, 22, 0, 0, 0, 0);
			this.dtpDebut.DateSaisie = null;
			this.dtpDebut.DateTexte = null;
			this.dtpDebut.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.dtpDebut.FormatAfficheDate = null;
			this.dtpDebut.Location = new System.Drawing.Point(381, 97);
			this.dtpDebut.MinimumSize = new System.Drawing.Size(23, 23);
			this.dtpDebut.Name = "dtpDebut";
			this.dtpDebut.Size = new System.Drawing.Size(146, 23);
			this.dtpDebut.TabIndex = 3;
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(335, 125);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(24, 15);
			this.label6.TabIndex = 108;
			this.label6.Text = "Fin";
			this.dtpFin.CalendrierOuvert = false;
			this.dtpFin.Date = new DateTime(2018, 11, 22, 0, 0, 0, 0);
			this.dtpFin.DateSaisie = null;
			this.dtpFin.DateTexte = null;
			this.dtpFin.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.dtpFin.FormatAfficheDate = null;
			this.dtpFin.Location = new System.Drawing.Point(381, 122);
			this.dtpFin.MinimumSize = new System.Drawing.Size(27, 23);
			this.dtpFin.Name = "dtpFin";
			this.dtpFin.Size = new System.Drawing.Size(146, 23);
			this.dtpFin.TabIndex = 4;
			this.label12.AutoSize = true;
			this.label12.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label12.ForeColor = Color.DarkRed;
			this.label12.Location = new System.Drawing.Point(323, 127);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(15, 20);
			this.label12.TabIndex = 110;
			this.label12.Text = "*";
			this.label11.AutoSize = true;
			this.label11.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label11.ForeColor = Color.DarkRed;
			this.label11.Location = new System.Drawing.Point(323, 102);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(15, 20);
			this.label11.TabIndex = 109;
			this.label11.Text = "*";
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(14, 166);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(82, 15);
			this.label7.TabIndex = 112;
			this.label7.Text = "Commentaire";
			this.txtCommentaire.ForeColor = SystemColors.WindowText;
			this.txtCommentaire.Location = new System.Drawing.Point(17, 184);
			this.txtCommentaire.Name = "txtCommentaire";
			this.txtCommentaire.Size = new System.Drawing.Size(510, 99);
			this.txtCommentaire.TabIndex = 5;
			this.txtCommentaire.Text = "";
			this.groupBox3.Controls.Add(this.rdxEnvoye);
			this.groupBox3.Controls.Add(this.rdxRefuse);
			this.groupBox3.Controls.Add(this.rdxAccepte);
			this.groupBox3.Controls.Add(this.rdxEnAttente);
			this.groupBox3.Location = new System.Drawing.Point(573, 77);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(205, 78);
			this.groupBox3.TabIndex = 113;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Statut";
			this.rdxEnvoye.AutoSize = true;
			this.rdxEnvoye.Location = new System.Drawing.Point(9, 45);
			this.rdxEnvoye.Name = "rdxEnvoye";
			this.rdxEnvoye.Size = new System.Drawing.Size(64, 19);
			this.rdxEnvoye.TabIndex = 201;
			this.rdxEnvoye.Text = "Envoyé";
			this.rdxEnvoye.UseVisualStyleBackColor = true;
			this.rdxEnvoye.CheckedChanged += new EventHandler(this.rdxEnvoye_CheckedChanged);
			this.rdxRefuse.AutoSize = true;
			this.rdxRefuse.Location = new System.Drawing.Point(117, 45);
			this.rdxRefuse.Name = "rdxRefuse";
			this.rdxRefuse.Size = new System.Drawing.Size(64, 19);
			this.rdxRefuse.TabIndex = 5;
			this.rdxRefuse.Text = "Refusé";
			this.rdxRefuse.UseVisualStyleBackColor = true;
			this.rdxRefuse.CheckedChanged += new EventHandler(this.rdxRefuse_CheckedChanged);
			this.rdxAccepte.AutoSize = true;
			this.rdxAccepte.Location = new System.Drawing.Point(117, 19);
			this.rdxAccepte.Name = "rdxAccepte";
			this.rdxAccepte.Size = new System.Drawing.Size(68, 19);
			this.rdxAccepte.TabIndex = 4;
			this.rdxAccepte.Text = "Accepté";
			this.rdxAccepte.UseVisualStyleBackColor = true;
			this.rdxAccepte.CheckedChanged += new EventHandler(this.rdxAccepte_CheckedChanged);
			this.rdxEnAttente.AutoSize = true;
			this.rdxEnAttente.Checked = true;
			this.rdxEnAttente.Location = new System.Drawing.Point(9, 19);
			this.rdxEnAttente.Name = "rdxEnAttente";
			this.rdxEnAttente.Size = new System.Drawing.Size(80, 19);
			this.rdxEnAttente.TabIndex = 200;
			this.rdxEnAttente.TabStop = true;
			this.rdxEnAttente.Text = "En attente";
			this.rdxEnAttente.UseVisualStyleBackColor = true;
			this.rdxEnAttente.CheckedChanged += new EventHandler(this.rdxEnAttente_CheckedChanged);
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(14, 304);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 15);
			this.label3.TabIndex = 115;
			this.label3.Text = "Détails";
			this.label8.AutoSize = true;
			this.label8.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label8.ForeColor = Color.DarkRed;
			this.label8.Location = new System.Drawing.Point(1, 99);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(15, 20);
			this.label8.TabIndex = 116;
			this.label8.Text = "*";
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(570, 166);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(221, 15);
			this.label9.TabIndex = 118;
			this.label9.Text = "Commentaire du fournisseur de service";
			this.txtCommentaireFournisseur.BackColor = Color.FromArgb(224, 224, 224);
			this.txtCommentaireFournisseur.ForeColor = SystemColors.WindowText;
			this.txtCommentaireFournisseur.Location = new System.Drawing.Point(573, 184);
			this.txtCommentaireFournisseur.Name = "txtCommentaireFournisseur";
			this.txtCommentaireFournisseur.ReadOnly = true;
			this.txtCommentaireFournisseur.Size = new System.Drawing.Size(444, 99);
			this.txtCommentaireFournisseur.TabIndex = 117;
			this.txtCommentaireFournisseur.Text = "";
			this.lblDateEnvoi.BackColor = Color.FromArgb(224, 224, 224);
			this.lblDateEnvoi.BorderStyle = BorderStyle.Fixed3D;
			this.lblDateEnvoi.ForeColor = SystemColors.WindowText;
			this.lblDateEnvoi.Location = new System.Drawing.Point(897, 96);
			this.lblDateEnvoi.Name = "lblDateEnvoi";
			this.lblDateEnvoi.Size = new System.Drawing.Size(120, 19);
			this.lblDateEnvoi.TabIndex = 119;
			this.lblDateEnvoi.TextAlign = ContentAlignment.MiddleLeft;
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(783, 98);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(75, 15);
			this.label13.TabIndex = 120;
			this.label13.Text = "Date d'envoi";
			this.label14.Location = new System.Drawing.Point(783, 117);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(108, 30);
			this.label14.TabIndex = 122;
			this.label14.Text = "Date refus / accepté";
			this.lblDateRefusAccepte.BackColor = Color.FromArgb(224, 224, 224);
			this.lblDateRefusAccepte.BorderStyle = BorderStyle.Fixed3D;
			this.lblDateRefusAccepte.ForeColor = SystemColors.WindowText;
			this.lblDateRefusAccepte.Location = new System.Drawing.Point(897, 123);
			this.lblDateRefusAccepte.Name = "lblDateRefusAccepte";
			this.lblDateRefusAccepte.Size = new System.Drawing.Size(120, 19);
			this.lblDateRefusAccepte.TabIndex = 121;
			this.lblDateRefusAccepte.TextAlign = ContentAlignment.MiddleLeft;
			this.label10.BackColor = Color.FromArgb(224, 224, 224);
			this.label10.BorderStyle = BorderStyle.Fixed3D;
			this.label10.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label10.ForeColor = Color.Red;
			this.label10.Location = new System.Drawing.Point(573, 286);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(444, 33);
			this.label10.TabIndex = 123;
			this.label10.Text = "Cette demande de service est planifiée à l'horaire";
			this.label10.TextAlign = ContentAlignment.MiddleLeft;
			this.label10.Visible = false;
			this.qToolBar3.Configuration.CanClose = false;
			this.qToolBar3.Configuration.CanCustomize = false;
			this.qToolBar3.Configuration.CanMove = false;
			this.qToolBar3.Location = new System.Drawing.Point(266, 27);
			this.qToolBar3.Name = "qToolBar3";
			this.qToolBar3.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
			this.qToolBar3.RequestedPosition = 2;
			this.qToolBar3.RowIndex = 0;
			this.qToolBar3.Size = new System.Drawing.Size(96, 30);
			this.qToolBar3.TabIndex = 124;
			this.qToolBar3.TabStop = false;
			this.qToolBar3.Text = "Outils";
			this.qToolBar3.ToolBarIndex = 0;
			this.qToolBar3.ToolItems.AddRange(new QMenuItem[] { this.qitmSupprimer });
			this.qitmSupprimer.Enabled = false;
			this.qitmSupprimer.Icon = (Icon)componentResourceManager.GetObject("qitmSupprimer.Icon");
			this.qitmSupprimer.Title = "Supprimer";
			this.qitmSupprimer.MenuItemActivated += new QMenuEventHandler(this.qitmSupprimer_MenuItemActivated);
			this.dgvDetails.AllowUserToDeleteRows = false;
			this.dgvDetails.AllowUserToResizeRows = false;
			dataGridViewCellStyle.BackColor = SystemColors.GradientInactiveCaption;
			this.dgvDetails.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
			this.dgvDetails.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvDetails.BackgroundColor = SystemColors.ButtonHighlight;
			this.dgvDetails.BorderStyle = BorderStyle.None;
			this.dgvDetails.CellBorderStyle = DataGridViewCellBorderStyle.None;
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = Color.FromArgb(22, 165, 220);
			dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle1.ForeColor = SystemColors.Window;
			dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
			this.dgvDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvDetails.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDetails.Columns.AddRange(new DataGridViewColumn[] { this.ColDescription, this.ColSupprimer });
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Control;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			this.dgvDetails.DefaultCellStyle = dataGridViewCellStyle2;
			this.dgvDetails.EnableHeadersVisualStyles = false;
			this.dgvDetails.GridColor = SystemColors.ButtonHighlight;
			this.dgvDetails.Location = new System.Drawing.Point(17, 322);
			this.dgvDetails.MultiSelect = false;
			this.dgvDetails.Name = "dgvDetails";
			this.dgvDetails.RowHeadersVisible = false;
			this.dgvDetails.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvDetails.Size = new System.Drawing.Size(1000, 229);
			this.dgvDetails.TabIndex = 114;
			this.dgvDetails.TabStop = false;
			this.dgvDetails.CellClick += new DataGridViewCellEventHandler(this.dgvDetails_CellClick);
			this.dgvDetails.CellEndEdit += new DataGridViewCellEventHandler(this.dgvDetails_CellEndEdit);
			this.dgvDetails.CellEnter += new DataGridViewCellEventHandler(this.dgvDetails_CellEnter);
			this.dgvDetails.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvDetails_RowsAdded);
			this.ColDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.ColDescription.HeaderText = "Description";
			this.ColDescription.Name = "ColDescription";
			this.ColDescription.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.ColSupprimer.DefaultCellStyle = dataGridViewCellStyle3;
			this.ColSupprimer.HeaderText = "";
			this.ColSupprimer.Image = Resources.supprimer;
			this.ColSupprimer.Name = "ColSupprimer";
			this.ColSupprimer.ReadOnly = true;
			this.ColSupprimer.Width = 30;
			this.label15.BackColor = Color.FromArgb(224, 224, 224);
			this.label15.BorderStyle = BorderStyle.Fixed3D;
			this.label15.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label15.ForeColor = Color.Red;
			this.label15.Location = new System.Drawing.Point(573, 286);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(444, 33);
			this.label15.TabIndex = 125;
			this.label15.Text = "Cette demande de service a été mis à jour par le fournisseur de service\r\n";
			this.label15.TextAlign = ContentAlignment.MiddleLeft;
			this.label15.Visible = false;
			base.AutoScaleDimensions = new SizeF(7f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(1033, 577);
			base.Controls.Add(this.label15);
			base.Controls.Add(this.label10);
			base.Controls.Add(this.label14);
			base.Controls.Add(this.lblDateRefusAccepte);
			base.Controls.Add(this.label13);
			base.Controls.Add(this.lblDateEnvoi);
			base.Controls.Add(this.label9);
			base.Controls.Add(this.txtCommentaireFournisseur);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.dgvDetails);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.txtCommentaire);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.dtpDebut);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.dtpFin);
			base.Controls.Add(this.label12);
			base.Controls.Add(this.label11);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.txtNumero);
			base.Controls.Add(this.btnRechercherDemande);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.txtFournisseur);
			base.Controls.Add(this.btnRechercherFournisseur);
			base.Controls.Add(this.lblFournisseur);
			base.Controls.Add(this.qrReparation);
			base.Controls.Add(this.qToolBar1);
			base.Controls.Add(this.qToolBar2);
			base.Controls.Add(this.label8);
			base.Controls.Add(this.qToolBar3);
			this.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "frmDemandeInstallation";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Demande de service";
			base.FormClosing += new FormClosingEventHandler(this.frmDemandeInstallation_FormClosing);
			base.Shown += new EventHandler(this.frmDemandeInstallation_Shown);
			((ISupportInitialize)this.qrReparation).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((ISupportInitialize)this.dgvDetails).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
