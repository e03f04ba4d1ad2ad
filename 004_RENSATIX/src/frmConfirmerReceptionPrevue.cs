/*
 * Shows the lines of a supplier order in a grid and commits them with expected receipt dates,
 * backorder or "will advise" flags, and optional cost and price edits. The caller passes the
 * DetailCommande list, the order and a Fonction mode. The constructor translates the labels and
 * sets up the controls. The Shown handler then loads one Confirmation per detail into the
 * confirmations list. The grid runs in virtual mode: row i always displays confirmations[i]
 * through CellValueNeeded, and edits come back through CellValuePushed. Confirming walks the
 * confirmed or selected items and sends each through the three DetailCommande.CommanderDetail
 * steps on one shared connection.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Data;
using Microsoft.VisualBasic.CompilerServices;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;


#endregion

namespace RENSATIX
{
	public partial class frmConfirmerReceptionPrevue : QRibbonForm
	{
		#region Enums

		/// <summary>
		/// Outcome read by the caller once the form closes. Only the confirm handler assigns it, so
		/// closing through Cancel or the window leaves the field at its default, annule, the zero
		/// member.
		/// </summary>
		public enum ActionPrise
		{
			annule,
			confirme
		}

		/// <summary>
		/// Chooses the mode. commandeConfirmer confirms existing lines and hides the selection
		/// column. commanderTout orders everything or only the checked rows, and requires a date.
		/// </summary>
		public enum Fonction
		{
			commandeConfirmer,
			commanderTout
		}

		#endregion

		#region Variables

		public ActionPrise Resultat;
		/// <summary>
		/// Order being confirmed. Its currency, exchange rate, number, supplier and comment feed
		/// both the loading and the commit.
		/// </summary>
		private CommandeFournisseur commandeEnCours;
		/// <summary>
		/// Source details passed by the caller. They are looked up by idLigneCommande to restore
		/// original dates and to commit each confirmation.
		/// </summary>
		private List<DetailCommande> dtls;
		/// <summary>
		/// Row model for the virtual grid, and the list is reassigned when a column is sorted. It
		/// stays null until the form is shown, so nothing may read it before Shown has run.
		/// </summary>
		private List<Confirmation> confirmations;

		/// <summary>
		/// True when the order's currency differs from the default accounting currency. It selects
		/// which cost is displayed and is passed to the margin and ordering calls.
		/// </summary>
		private bool deviseEtrangere;
		private Fonction fonctionAppeler;

		#endregion

		#region Constructeur

		/// <summary>
		/// Controls must exist before Traduction and Chargement touch them. The data itself is
		/// loaded later, in the Shown handler.
		/// </summary>
		public frmConfirmerReceptionPrevue(List<DetailCommande> lstDtl, CommandeFournisseur commande, Fonction fonctionAppeler)
		{
			InitializeComponent();

			dgvDetail.TabStop = true;
			this.fonctionAppeler = fonctionAppeler;
			commandeEnCours = commande;
			dtls = lstDtl;

			Traduction();
			Chargement();
		}

		#endregion

		#region Procédures et fonctions

		/// <summary>
		/// Only the English case is handled here, because the French texts come from the designer.
		/// Chargement may then overwrite some of these texts for the commanderTout mode.
		/// </summary>
		private void Traduction()
		{
			if (Langue.IsAnglais())
			{
				Text = "Confirm dates of reception (Sends a notification to the salesperson)";
				qitmAnnuler.Title = "Cancel";
				qitmConfirmer.Title = "Confirm";
				ColRef.HeaderText = "Reference";
				ColLigne.HeaderText = "Line";
				ColQteComm.HeaderText = "Ordered qty";
				ColDatePrevue.HeaderText = "Reception scheduled";
				ColAvisera.HeaderText = "Will advise";
				label2.Text = "Optional";
				label1.Text = "New expected receipt date";
				chkAvisera.Text = "Will advise";
				label3.Text = "Reminder";
				lblDateRappel.Text = "Reminder date";
				lblCommentaireRappel.Text = "Comment";
				ColCoutUnitaire.HeaderText = "Unit cost";
				ColPrixDetail.HeaderText = @"Retail price";
			}
		}

		/// <summary>
		/// Both date pickers get today as Date, but their text is reset, so the fields look empty.
		/// Later checks on txtDate.Text therefore mean "nothing was entered", not "no date".
		/// </summary>
		private void Chargement()
		{
			EvenementControle evenementControle = new EvenementControle(this);
			evenementControle.ActiverEntree(dtpDate.txtDate, dtpRappel.txtDate);
			dtpRappel.Date = DateTime.Now;
			dtpDate.Date = DateTime.Now;
			dtpDate.txtDate.ResetText();
			dtpRappel.txtDate.ResetText();

			// In commanderTout mode, these lines retitle the form and the confirm button. They
			// also shift the date picker 40 px left and widen the toolbar by 40 px to fit the
			// longer button title.
			if (fonctionAppeler == Fonction.commandeConfirmer) 
				ColSelectionner.Visible = false;
			else if (fonctionAppeler == Fonction.commanderTout)
			{
				Text = Langue.IsAnglais() ? @"Order all" : Conversions.ToString(@"Commander tout");
				label1.Text = Langue.IsAnglais() ? Conversions.ToString(@"Expected receipt date") : Conversions.ToString(@"Date de réception prévue");
				ColQteComm.HeaderText = Langue.IsAnglais() ? Conversions.ToString(@"Quantity to order") : Conversions.ToString(@"Qté à commander");
				qitmConfirmer.Title = Langue.IsAnglais() ? Conversions.ToString(@"Order all") : Conversions.ToString(@"Commander tout");
				qitmConfirmer.Icon = Properties.Resources.sauvegarder;
				dtpDate.Location = new Point(dtpDate.Location.X - 40, dtpDate.Location.Y);
				qToolBar1.Size = new Size(qToolBar1.Size.Width + 40, qToolBar1.Size.Height);
				label2.Visible = false;
			}

			// Subscribed last, so that setting the dates above cannot trigger the date validation
			// and row updates.
			dtpDate.DateValide += dtpDate_DateValide;
		}

		/// <summary>
		/// Fills the grid by cell position instead of through the virtual-mode events. A detail
		/// tied to a sale line (SequenceBv &gt; 0) gives one row. Otherwise the code adds one row
		/// for each priority found for the order line, and also stores the transaction line id in
		/// cell 7.
		/// </summary>
		private void VieuxChargement(List<DetailCommande> lstDtl)
		{
			foreach (DetailCommande dtl in lstDtl)
			{
				if (dtl.SequenceBv > 0)
				{
					int i = dgvDetail.Rows.Add();
					Detail detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(dtl.SequenceBv);
					dgvDetail.Rows[i].Cells[0].Value = dtl.idLigneCommande;
					dgvDetail.Rows[i].Cells[1].Value = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(detail.IdTransaction);
					dgvDetail.Rows[i].Cells[2].Value = detail.Ligne;
					dgvDetail.Rows[i].Cells[3].Value = detail.Description;
					dgvDetail.Rows[i].Cells[4].Value = dtl.qteCommande.ToString("N2");
					Mesure m = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtl.idUMesure);
					if (m != null) 
						dgvDetail.Rows[i].Cells[5].Value = m.Code;

					// Cell 6 shows either the expected date or a text for the order type. Any type
					// not listed leaves the cell empty.
					if (dtl.TypeDeCommande == DetailCommande.Type.commande) 
						dgvDetail.Rows[i].Cells[6].Value = dtl.dateLivraisonPrevue.ToShortDateString();
					else if (dtl.TypeDeCommande == DetailCommande.Type.backorder) 
						dgvDetail.Rows[i].Cells[6].Value = @"Backorder";
					else if (dtl.TypeDeCommande == DetailCommande.Type.avisera)
					{
						if (Langue.IsAnglais()) 
							dgvDetail.Rows[i].Cells[6].Value = @"Will advise";
						else 
							dgvDetail.Rows[i].Cells[6].Value = @"Avisera";
					}
					else if (dtl.TypeDeCommande == DetailCommande.Type.reserveChezFourn)
					{
						if (Langue.IsAnglais()) 
							dgvDetail.Rows[i].Cells[6].Value = @"Reserved at supplier's place";
						else 
							dgvDetail.Rows[i].Cells[6].Value = @"Réservé chez le fournisseur";
					}
				}
				else
				{
					List<Priorite> lstPriorites = Singleton.GetInstance.GetDatabase.GetPriorite.GetPrioriteParIdLigneCommande(dtl.idLigneCommande);

					foreach (Priorite prio in lstPriorites)
					{
						int i = dgvDetail.Rows.Add();
						Detail detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(prio.IdLigneTransaction);
						dgvDetail.Rows[i].Cells[0].Value = dtl.idLigneCommande;
						dgvDetail.Rows[i].Cells[1].Value = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(detail.IdTransaction);
						dgvDetail.Rows[i].Cells[2].Value = detail.Ligne;
						dgvDetail.Rows[i].Cells[3].Value = detail.Description;
						dgvDetail.Rows[i].Cells[4].Value = Methodes.DecimalToString(detail.QteVendue.HasValue ? detail.QteVendue.Value : 0M);
						dgvDetail.Rows[i].Cells[7].Value = prio.IdLigneTransaction;
						Mesure m = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtl.idUMesure);
						if (m != null) 
							dgvDetail.Rows[i].Cells[5].Value = m.Code;
						if (dtl.TypeDeCommande == DetailCommande.Type.commande) 
							dgvDetail.Rows[i].Cells[6].Value = dtl.dateLivraisonPrevue.ToShortDateString();
						else if (dtl.TypeDeCommande == DetailCommande.Type.backorder) 
							dgvDetail.Rows[i].Cells[6].Value = @"Backorder";
						else if (dtl.TypeDeCommande == DetailCommande.Type.avisera) 
						{
							if (Langue.IsAnglais()) 
								dgvDetail.Rows[i].Cells[6].Value = @"Will advise";
							else 
								dgvDetail.Rows[i].Cells[6].Value = @"Avisera";
						}
						else if (dtl.TypeDeCommande == DetailCommande.Type.reserveChezFourn)
						{
							if (Langue.IsAnglais()) 
								dgvDetail.Rows[i].Cells[6].Value = @"Reserved at supplier's place";
							else 
								dgvDetail.Rows[i].Cells[6].Value = @"Réservé chez le fournisseur";
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds and inserts one notification. By default the recipient is the salesperson of the
		/// transaction, or no user when transac is null, in which case the order number is used as
		/// the reference. When envoyerAuxResponsablesCommandeClient is true, the notification goes
		/// to the commandeClient group instead.
		/// </summary>
		private void EnvoyerNotifVendeur(DateTime dateLivraisonPrevue, int idLigneTransac, DetailCommande.Type type, int idProduit, Transaction transac, bool envoyerAuxResponsablesCommandeClient = false)
		{
			Notification notif = new Notification();
			notif.AGroupeUsager = Notification.GroupNotification.aucun;
			if (transac != null) 
			{
				notif.AUsager = transac.IdUsagerVendeur;
				notif.IdSuccursale = transac.IdSuccursale;
				notif.numReference = transac.Reference.ToString();
			}
			else 
				notif.numReference = commandeEnCours.NoCommande;

			if (envoyerAuxResponsablesCommandeClient)
			{
				notif.AUsager = 0;
				notif.AGroupeUsager = Notification.GroupNotification.commandeClient;
			}

			// GetDescProduitParId is indexed with 1 in the English branches and 0 in the French
			// ones. A type outside these four branches leaves Commentaire unset.
			if (type == DetailCommande.Type.commande)
			{
				if (Langue.IsAnglais()) 
					notif.Commentaire = string.Format(@"The product {0} is ordered", Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(idProduit)[1]);
				else 
					notif.Commentaire = string.Format(@"Le produit {0} est commandé", Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(idProduit)[0]);
			}
			else if (type == DetailCommande.Type.backorder)
			{
				if (Langue.IsAnglais()) 
					notif.Commentaire = string.Format(@"The product {0} is backordered", Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(idProduit)[1]);
				else 
					notif.Commentaire = string.Format(@"Le produit {0} est en rupture de stock", Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(idProduit)[0]);
			}
			else if (type == DetailCommande.Type.avisera)
			{
				if (Langue.IsAnglais()) 
					notif.Commentaire = string.Format(@"The product {0} is ordered", Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(idProduit)[1]);
				else 
					notif.Commentaire = string.Format(@"Le produit {0} est commandé", Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(idProduit)[0]);
			}
			else if (type == DetailCommande.Type.reserveChezFourn)
			{
				if (Langue.IsAnglais()) 
					notif.Commentaire = string.Format(@"The product {0} is reserved at supplier's place", Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(idProduit)[1]);
				else 
					notif.Commentaire = string.Format(@"Le produit {0} est réservé chez le fournisseur", Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(idProduit)[0]);
			}

			// The required date is copied only when the product-to-order record has one. Otherwise
			// DateRequise keeps the value the Notification constructor gives it.
			DateTime? datereq = Singleton.GetInstance.GetDatabase.GetProduitACommander.GetDateRequiseParIdLigneTransac(idLigneTransac);
			if (datereq.HasValue) 
				notif.DateRequise = datereq.Value;
			notif.datePrevue = dateLivraisonPrevue;
			notif.commentaireGlobal = string.Empty;
			notif.Date = DateTime.Now;
			notif.DeUsager = Auth.Usager.Id;
			// reserveChezFourn is reported with the same notification type as a normal placed
			// order.
			if (type == DetailCommande.Type.commande) 
				notif.typeNotification = Notification.TypeNotification.commandePlacee;
			else if (type == DetailCommande.Type.backorder) 
				notif.typeNotification = Notification.TypeNotification.backOrder;
			else if (type == DetailCommande.Type.avisera) 
				notif.typeNotification = Notification.TypeNotification.avisera;
			else if (type == DetailCommande.Type.reserveChezFourn) 
				notif.typeNotification = Notification.TypeNotification.commandePlacee;

			notif.idLigneTransaction = idLigneTransac;
			notif.Insert();
		}

		/// <summary>
		/// Called after any change to the selection. With at least one row checked, the button
		/// reads "order selected" and the toolbar is 320 px wide; with none, it returns to "order
		/// all" at 208 px.
		/// </summary>
		private void UpdateQitmEnregistrerTitle()
		{
			if (confirmations.Count(c => c.Selectionner) > 0)
			{
				qitmConfirmer.Title = Langue.IsAnglais() ? @"Order selected products" : Conversions.ToString(@"Commander les produits sélectionnés");
				qToolBar1.Size = new Size(320, qToolBar1.Size.Height);
			}
			else 
			{
				qitmConfirmer.Title = Langue.IsAnglais() ? @"Order all" : Conversions.ToString(@"Commander tout");
				qToolBar1.Size = new Size(208, qToolBar1.Size.Height);
			}
		}

		#endregion

		#region Événements

		/// <summary>
		/// Refresh paints the form before the slow load, and the busy cursor signals the wait. A
		/// single connection is opened for every lookup below, then closed before the rows are
		/// added.
		/// </summary>
		private void frmConfirmerReceptionPrevue_Shown(object sender, EventArgs e)
		{
			Refresh();
			Cursor = Cursors.AppStarting;
			using Connexion con = new Connexion();
			MySqlCommand commandeGlb = con.MySqlCommande;
			commandeGlb.Connection.Open();

			Entites.Parametre.Comptabilite compta = new Entites.Parametre.Comptabilite(commandeGlb);
			// Any order whose currency id differs from the default currency's id counts as
			// foreign, whatever its exchange rate.
			if (commandeEnCours.IdDevise != compta.IdDeviseDefaut)
				deviseEtrangere = true;
			else
				deviseEtrangere = false;

			confirmations = new List<Confirmation>();

			List<Mesure> lstUniteVente = Singleton.GetInstance.GetDatabase2.GetUniteVente.GetLstUniteVente(commandeGlb);

			// Builds one Confirmation per detail, in dtls order, so row index and list index match
			// until a sort reorders them.
			foreach (DetailCommande dtl in dtls)
			{
				Detail detail = null;
				if (dtl.SequenceBv > 0) 
					detail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commandeGlb, dtl.SequenceBv);
				Mesure m = lstUniteVente.Find(m => m.Id == dtl.idUMesure);
				var confirmation = new Confirmation();
				decimal qte = dtl.qteCommande;
				// In commanderTout mode, a line with no ordered quantity shows its ACommander
				// quantity instead. For example, qteCommande 0 with ACommander 12 displays 12.
				if (fonctionAppeler == Fonction.commanderTout && dtl.qteCommande <= 0M)
					qte = dtl.ACommander;

				// A stored QuantiteMC value wins. Otherwise the quantity is divided by 10.764 and
				// rounded to 4 places; for example, 107.64 becomes 10.0000.
				if (dtl.ConversionMetreCarre == Produit.TypeConversion.metrecarre)
				{
					if (dtl.QuantiteMC.GetValueOrDefault() > 0M)
						qte = dtl.QuantiteMC.GetValueOrDefault();
					else
						qte = Math.Round(qte / (10764M / 1000M), 4, MidpointRounding.AwayFromZero); // Convertir de pied linéaire à mètre carré
				}
				else if (dtl.ConversionMetreCarre == Produit.TypeConversion.pmp)
				{
					// For pmp lines, the quantity is converted from the unit of measure's type
					// using thickness, width and coverage. If the conversion reports invalid, the
					// unconverted quantity is kept.
					if (dtl.QuantiteMC.GetValueOrDefault() > 0M)
						qte = dtl.QuantiteMC.GetValueOrDefault();
					else
					{
						(bool valide, decimal retour) = Methodes.ConvertirQte(null, qte,
							Singleton.GetInstance.LstMesures.Find(m => m.Id == dtl.idUMesure).TypeMesure,
							Mesure.TypeUniteMesure.pmp, 4, dtl.Epaisseur, dtl.Largeur, dtl.Couvrance);

						if (valide)
							qte = retour;
					}
				}

				confirmation.IdLigneCommande = dtl.idLigneCommande;
				confirmation.IdSuccursale = dtl.idSuccursale;
				confirmation.IdProduit = dtl.idProduit;
				confirmation.IdStock = dtl.idStock;
				confirmation.QteCommandee = qte;
				confirmation.QteRecue = Convert.ToDecimal(dtl.qteRecu);
				confirmation.ReceptionPrevue = dtl.dateLivraisonPrevue;
				// The displayed cost depends on the order's exchange rate and on whether the
				// foreign or the default currency is in use.
				confirmation.CoutUnitare = dtl.GetCoutAffichage(commandeEnCours.ExchangeRate, deviseEtrangere ? frmBonDeCommande.DeviseSelectionner.deviseEtrangere : frmBonDeCommande.DeviseSelectionner.deviseDefault);
				// A detail without a retail price falls back to its own stock. If it has no stock,
				// the product's latest stock is used. If neither is found, the price stays at the
				// detail's value.
				if (dtl.PrixDetail > 0)
					confirmation.PrixDetail = Convert.ToDecimal(dtl.PrixDetail);
				else
				{
					Stock stock = null;
					if (dtl.idStock > 0) 
						stock = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commandeGlb, dtl.idStock);
					else if (dtl.idProduit > 0) 
						stock = Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(commandeGlb, dtl.idProduit);

					confirmation.PrixDetail = Convert.ToDecimal(stock != null ? stock.PrixDetail : dtl.PrixDetail);
				}

				confirmation.ProvisionTransport = Convert.ToDecimal(dtl.fraisTransport);
				confirmation.ConversionMetreCarre = dtl.ConversionMetreCarre;
				// Only one of these three flags can be true, because each one tests a different
				// value of TypeDeCommande.
				confirmation.Backorder = dtl.TypeDeCommande == DetailCommande.Type.backorder;
				confirmation.Avisera = dtl.TypeDeCommande == DetailCommande.Type.avisera;
				confirmation.ReserverChezFournisseur = dtl.TypeDeCommande == DetailCommande.Type.reserveChezFourn;
				// A conversion type takes priority over the unit code for the displayed unit. If
				// there is no conversion and the unit is not found, UM stays null.
				if (dtl.ConversionMetreCarre != Produit.TypeConversion.na)
					confirmation.UM = Produit.TypeConversionToUMString(dtl.ConversionMetreCarre, Langue.IsAnglais());
				else if (m != null)
				{
					confirmation.UM = m.Code;
				}
				// Lines tied to a sale get its reference, line number and description. Other lines
				// only get the product's description in the current language, so Reference and
				// Ligne stay 0 and the grid leaves them blank.
				if (dtl.SequenceBv > 0 && detail != null)
				{
					confirmation.IdLigneTransaction = dtl.SequenceBv;
					confirmation.Reference = Singleton.GetInstance.GetDatabase2.GetFacturation.GetReferenceParTransac(commandeGlb, detail.IdTransaction);
					confirmation.Ligne = detail.Ligne;
					confirmation.Description = detail.Description;
				}
				else
				{
					var produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commandeGlb, dtl.idProduit);
					confirmation.Description = Langue.IsAnglais() ? produit.descriptionAn : produit.descriptionFr;
				}

				confirmations.Add(confirmation);
			}
			commandeGlb.Connection.Close();
			// In virtual mode, adding this many empty rows is enough, because CellValueNeeded
			// supplies every value. Adding zero rows is skipped.
			if (confirmations.Count > 0) 
				dgvDetail.Rows.Add(confirmations.Count);
			Cursor = Cursors.Default;
			dgvDetail.ClearSelection();
		}

		private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			Close();
		}

		private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			// Order-all needs an explicit date. An empty field or the DateTime minimum date is
			// refused, and focus goes back to the field. The user must then confirm in a Yes/No
			// box, whose message depends on whether rows are selected.
			if (fonctionAppeler == Fonction.commanderTout)
			{
				string message;
				if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) || dtpDate.Date.Date == new DateTime(1, 1, 1))
				{
					if (Langue.IsAnglais()) 
						message = @"You must enter an expected receipt date";
					else 
						message = @"Vous devez saisir une date de réception prévue";
					MessageBox.Show(message, @"Attention");
					dtpDate.txtDate.Focus();
					return;
				}

				if (confirmations.Count(c => c.Selectionner) > 0)
				{
					if (Langue.IsAnglais())
						message = "Do you want to order all the selected products ?";
					else
						message = "Désirez-vous commander tous les produits sélectionnés ?";
				}
				else
				{
					if (Langue.IsAnglais())
						message = "Do you want to order all products ?";
					else
						message = "Désirez-vous commander tous les produits ?";
				}

				if (MessageBox.Show(message, @"Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) 
					return;
			}

			Cursor = Cursors.AppStarting;

			// If any row is checked, only the checked rows are committed; otherwise every row is.
			// Confirmation mode has the selection column hidden, so it always commits all rows.
			List<Confirmation> conf = confirmations;
			if (confirmations.Count(c => c.Selectionner) > 0)
				conf = confirmations.FindAll(c => c.Selectionner);

			// A reminder date in the text field switches the option id passed to the second step
			// from -1 to 6.
			int idOption = -1;
			if (!string.IsNullOrWhiteSpace(dtpRappel.txtDate.Text)) 
				idOption = 6;

			using Connexion con = new Connexion();
			// All three steps for every line share this one open connection. It is closed only
			// after the loop.
			MySqlCommand commandeGlb = con.MySqlCommande;
			commandeGlb.Connection.Open();
			foreach (Confirmation confirmation in conf)
			{
				// Each confirmation is matched back to its source detail by order line id. The
				// product, its category, the stock and the order's supplier are reloaded from the
				// database for each line.
				DetailCommande dtl = dtls.Find(d => d.idLigneCommande == confirmation.IdLigneCommande);
				Produit produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commandeGlb, dtl.idProduit);
				Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
				Stock stock = dtl.idStock > 0 ? Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commandeGlb, dtl.idStock) : Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(commandeGlb, dtl.idProduit);
				var fournisseur = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParNumero(commandeGlb, commandeEnCours.Fournisseur);
				bool reservEnStock = false;
				// The reservation counts as in stock only when the category generates stock and
				// the line already points to a stock record.
				if (categorie.ModeDeReservation == Categories.ModeReservation.genereStock &&
					dtl.idStock > 0)
					reservEnStock = true;

				bool isFenetreDroite = false;
				// The two square-to-linear quantity modes mark the line as a right-window line for
				// CommanderDetail.
				if (categorie.CalculQuantite == Categories.CalculDeLaQuantite.piedCarreAPiedLineaire ||
					categorie.CalculQuantite == Categories.CalculDeLaQuantite.vergeCarreAPiedLineaire)
					isFenetreDroite = true;

				decimal? qteCommande = null;
				DateTime? datePrevue = null;
				DetailCommande.Type? typeDeCommande = null;
				// The current quantity, date and type are passed by ref only when the line already
				// has a positive ordered quantity. Otherwise all three are null.
				if (dtl.qteCommande > 0)
				{
					qteCommande = dtl.qteCommande;
					datePrevue = dtl.dateLivraisonPrevue;
					typeDeCommande = dtl.TypeDeCommande;
				}

				// The delivery mode is passed only when it is positive. The CommanderDetail call
				// that follows uses the edited cost and price, the stock's packaging values (0
				// when there is no stock), and the row's flags and date.
				int? mode = null;
				if (dtl.ModeLivraison > 0) 
					mode = dtl.ModeLivraison;

				(DetailCommande ddd, Note nt, bool nauteq) = DetailCommande.CommanderDetail(commandeGlb, commandeEnCours, produit,
					deviseEtrangere, commandeEnCours.ExchangeRate.HasValue ? commandeEnCours.ExchangeRate.Value : 0M,
					dtl.idLigneCommande, dtl.SequenceBv, Convert.ToDouble(confirmation.CoutUnitare),
					Convert.ToDouble(confirmation.PrixDetail), dtl.fraisTransport, dtl.etiquette,
					stock?.NbreUnite ?? 0, stock?.ContenantTotal ?? 0, stock?.BoiteParPalette ?? 0M,
					fournisseur, confirmation.QteCommandee, reservEnStock, confirmation.Avisera,
					confirmation.Backorder, false, isFenetreDroite,
					confirmation.ReceptionPrevue, mode, txtCommentaireRappel.Text.Trim(), null, ref qteCommande,
					ref datePrevue, ref typeDeCommande);
				
				DetailCommande dtlc = ddd;
				Note note = nt;
				bool neauteq = nauteq;

				// The second step receives the reminder date and comment, the option id and the
				// note returned by the first step. The third step then receives the ref values as
				// the first step left them.
				DetailCommande.CommanderDetailPartie2(commandeGlb, dtlc.idLigneCommande, dtpRappel.Date,
					txtCommentaireRappel.Text.Trim(), confirmation.Avisera, confirmation.Backorder, idOption,
					confirmation.ReceptionPrevue, note);
				DetailCommande.CommanderDetailPartie3(commandeGlb, dtlc, produit, categorie, fournisseur.IdFournisseur,
					commandeEnCours.NoCommande, commandeEnCours.Commentaire, neauteq, commandeEnCours.Confirme, qteCommande,
					datePrevue, typeDeCommande, commandeEnCours, null);
			}

			commandeGlb.Connection.Close();
			Cursor = Cursors.Default;
			// Resultat is set only after every line has been committed, and just before closing.
			Resultat = ActionPrise.confirme;
			Close();

		}

		/// <summary>
		/// Indexes are bounds-checked against confirmations because the grid can ask for values
		/// while its row count and the list are out of step.
		/// </summary>
		private void dgvDetail_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex > -1 && e.RowIndex < confirmations.Count)
			{
				Confirmation confirmation = confirmations[e.RowIndex];
				switch (dgvDetail.Columns[e.ColumnIndex].Name)
				{
					case "ColRef":
						{
							// Zero is treated as "no value", so rows without a sale reference show
							// blank Référence and Ligne cells.
							if (confirmation.Reference > 0) 
								e.Value = confirmation.Reference;
							break;
						}
					case "ColLigne":
						{
							if (confirmation.Ligne > 0) 
								e.Value = confirmation.Ligne;
							break;
						}
					case "ColDescription":
						{
							e.Value = confirmation.Description;
							break;
						}
					case "ColQteComm":
						{
							// The quantity is shown with its unit; for example, 10 and "m²" give
							// the decimal text followed by a space and the unit.
							e.Value = Methodes.DecimalToString(confirmation.QteCommandee) + " " + confirmation.UM;
							break;
						}
					case "ColCoutUnitaire":
						{
							e.Value = confirmation.CoutUnitare.ToString("C");
							break;
						}
					case "ColPrixDetail":
						{
							e.Value = confirmation.PrixDetail.ToString("C");
							break;
						}
					case "ColDatePrevue":
						{
							e.Value = confirmation.ReceptionPrevue.ToShortDateString();
							break;
						}
					case "ColBackorder":
						{
							e.Value = confirmation.Backorder;
							break;
						}
					case "ColAvisera":
						{
							e.Value = confirmation.Avisera;
							break;
						}
					case "ColSelectionner":
						{
							e.Value = confirmation.Selectionner;
							break;
						}
				}
			}
		}

		/// <summary>
		/// Called when an edited cell is committed. Only cost, price, the two flags and the
		/// selection can change; the other columns are read-only or ignored here.
		/// </summary>
		private void dgvDetail_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex > -1 && e.RowIndex < confirmations.Count)
			{
				Confirmation confirmation = confirmations[e.RowIndex];
				switch (dgvDetail.Columns[e.ColumnIndex].Name)
				{
					case "ColCoutUnitaire":
						{
							// A positive cost for a known product recomputes the retail price
							// through the margin rules, using the product's category and
							// manufacturer and the stock's supplier. The price changes only if the
							// result is positive, but the typed cost is always stored.
							decimal cout = Methodes.champDecimal(e.Value);
							if (cout > 0M && confirmation.IdProduit > 0)
							{
								Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(confirmation.IdProduit);
								Stock stock;
								if (confirmation.IdStock > 0) 
									stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(confirmation.IdStock);
								else 
									stock = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(confirmation.IdProduit);

								var (marge, prix) = Methodes.DeterminerMargeProfit(cout, confirmation.PrixDetail, confirmation.ProvisionTransport,
									produit.categorie, stock.fournisseur, Methodes.MontantValide.cout, true, confirmation.ConversionMetreCarre, produit.Fabricant,
									deviseEtrangere ? true : false, commandeEnCours.ExchangeRate.HasValue ? commandeEnCours.ExchangeRate.Value : 0M, produit.id);

								if (prix > 0M)
									confirmation.PrixDetail = prix;
							}
							confirmation.CoutUnitare = cout;
							break;
						}
					case "ColPrixDetail":
						{
							// This is the same pattern in reverse. A positive price recomputes the
							// cost, which is kept only if positive, and the typed price is always
							// stored.
							decimal prix = Methodes.champDecimal(e.Value);
							if (prix > 0M && confirmation.IdProduit > 0)
							{
								Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(confirmation.IdProduit);
								Stock stock;
								if (confirmation.IdStock > 0) 
									stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(confirmation.IdStock);
								else 
									stock = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(confirmation.IdProduit);

								var (cout, prixCalcule) = Methodes.DeterminerMargeProfit(confirmation.CoutUnitare, prix, confirmation.ProvisionTransport,
									produit.categorie, stock.fournisseur, Methodes.MontantValide.prix, true, confirmation.ConversionMetreCarre,
									produit.Fabricant,
									deviseEtrangere ? true : false, commandeEnCours.ExchangeRate.HasValue ? commandeEnCours.ExchangeRate.Value : 0M, produit.id);

								if (cout > 0M) 
									confirmation.CoutUnitare = cout;
							}
							confirmation.PrixDetail = prix;
							break;
						}
					case "ColBackorder":
						{
							// Backorder and Avisera cannot both be true on a row: setting one
							// clears the other. Refresh redraws the cleared checkbox.
							confirmation.Backorder = Convert.ToBoolean(e.Value);
							if (confirmation.Backorder) 
								confirmation.Avisera = false;
							dgvDetail.Refresh();
							break;
						}
					case "ColAvisera":
						{
							confirmation.Avisera = Convert.ToBoolean(e.Value);
							if (confirmation.Avisera) 
								confirmation.Backorder = false;
							dgvDetail.Refresh();
							break;
						}
					case "ColSelectionner":
						{
							// Changing the selection updates the confirm button's title and the
							// toolbar width.
							confirmation.Selectionner = Convert.ToBoolean(e.Value);
							UpdateQitmEnregistrerTitle();
							break;
						}
				}
			}
		}

		/// <summary>
		/// Commits the clicked checkbox right away, so CellValuePushed runs on the click instead of
		/// when the cell loses focus.
		/// </summary>
		private void dgvDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			dgvDetail.EndEdit();
		}

		private void dgvDetail_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex > -1 && e.RowIndex < confirmations.Count)
			{
				if (dgvDetail.Columns[e.ColumnIndex].Name == "ColDatePrevue")
				{
					// Clicking an expected-date cell opens a date dialog seeded with the row's
					// date. A returned date equal to the DateTime minimum means nothing was
					// chosen, and the row is left unchanged.
					frmChangerDeDate frm = new frmChangerDeDate(confirmations[e.RowIndex].ReceptionPrevue);
					frm.ShowDialog();
					if (frm.DateSelectionner.Date == new DateTime(1, 1, 1).Date) 
						return;
					confirmations[e.RowIndex].ReceptionPrevue = frm.DateSelectionner;
					dgvDetail.Refresh();
				}
			}
		}

		/// <summary>
		/// A date before today is refused with a message and cleared. Since the text is then empty,
		/// the next check restores every row's original date from dtls. A valid date is copied into
		/// every row.
		/// </summary>
		private void dtpDate_DateValide(object sender, EventArgs e)
		{
			if (dtpDate.Date.Date < DateTime.Now.Date)
			{
				string message;
				if (Langue.IsAnglais()) 
					message = @"The expected reception date cannot be earlier than today's date";
				else 
					message = @"La date de réception prévue ne peut pas être antérieur à la date du jour";
				MessageBox.Show(message, @"Attention");
				dtpDate.txtDate.ResetText();
			}
			if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) || dtpDate.Date.Date == new DateTime(1, 1, 1).Date)
			{
				foreach (var dtl in confirmations)
				{
					DetailCommande det = dtls.Find(d => d.idLigneCommande == dtl.IdLigneCommande);
					dtl.ReceptionPrevue = det.dateLivraisonPrevue;
				}
			}
			else 
			confirmations.ForEach(d => d.ReceptionPrevue = dtpDate.Date.Date);
			dgvDetail.Refresh();
		}

		/// <summary>
		/// Clearing the date field restores each row's original expected date. A filled field is
		/// left to dtpDate_DateValide.
		/// </summary>
		private void dtpDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(dtpDate.txtDate.Text))
				return;

			foreach (var dtl in confirmations)
			{
				DetailCommande det = dtls.Find(d => d.idLigneCommande == dtl.IdLigneCommande);
				dtl.ReceptionPrevue = det.dateLivraisonPrevue;
			}

			dgvDetail.Refresh();
		}

		/// <summary>
		/// The other box's handler is detached while it is unchecked, so its handler does not run
		/// and overwrite the rows. The reminder panel shows while either box is checked.
		/// </summary>
		private void chkBackorder_CheckedChanged(object sender, EventArgs e)
		{
			if (chkBackorder.Checked)
			{
				chkAvisera.CheckedChanged -= chkAvisera_CheckedChanged;
				chkAvisera.Checked = false;
				chkAvisera.CheckedChanged += chkAvisera_CheckedChanged;
				grpRappel.Visible = true;
			}
			// Applies to every row and overrides per-row edits. Unchecking the box clears
			// Backorder on all rows, not just on the rows it had set.
			confirmations.ForEach(d => 
			{
				d.Backorder = chkBackorder.Checked;
				if (d.Backorder) d.Avisera = false;
			});

			if (!chkBackorder.Checked && !chkAvisera.Checked)
				grpRappel.Visible = false;

			dgvDetail.Refresh();
		}

		/// <summary>
		/// Mirror of chkBackorder_CheckedChanged, with the roles of the two boxes swapped.
		/// </summary>
		private void chkAvisera_CheckedChanged(object sender, EventArgs e)
		{
			if (chkAvisera.Checked)
			{
				chkBackorder.CheckedChanged -= chkBackorder_CheckedChanged;
				chkBackorder.Checked = false;
				chkBackorder.CheckedChanged += chkBackorder_CheckedChanged;
				grpRappel.Visible = true;
			}
			confirmations.ForEach(d =>
			{
				d.Avisera = chkAvisera.Checked;
				if (d.Avisera) d.Backorder = false;
			});

			if (!chkBackorder.Checked && !chkAvisera.Checked)
				grpRappel.Visible = false;

			dgvDetail.Refresh();
		}

		private void dgvDetail_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			// Replaces the empty header text of the selection column with the first image of the
			// list, centred horizontally. Handled stops the default header painting from drawing
			// over it.
			if (e.RowIndex == -1 && dgvDetail.Columns[e.ColumnIndex].Name == "ColSelectionner")
			{
				//Effacer le contenu de la cellule précédente
				e.PaintBackground(e.ClipBounds, false);
				//Position de l'image qui va être dessinée
				Point imgLocation = e.CellBounds.Location;
				int X = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
				imgLocation.X += X;
				imgLocation.Y += (dgvDetail.Columns["ColSelectionner"].HeaderCell.Size.Height / 2) - (7);
				//Dessiner l'image
				imgColumnHeader.Draw(e.Graphics, imgLocation, 0);
				//Handled à true pour ne pas appeler l'évènement CellPainting original
				e.Handled = true;
			}
		}

		/// <summary>
		/// Double-clicking the selection header toggles every row. The new state is the opposite of
		/// the first checkbox row's state; for example, if the first row is checked, every row
		/// becomes unchecked.
		/// </summary>
		private void dgvDetail_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (e.Clicks == 2)
				{
					if (dgvDetail.Columns[e.ColumnIndex].Name == "ColSelectionner" && confirmations != null &&
					  confirmations.Count > 0)
					{
						bool check = false;
						foreach (Confirmation row in confirmations)
						{
							if (dgvDetail.Rows[confirmations.IndexOf(row)].Cells["ColSelectionner"].GetType() ==
								typeof(DataGridViewCheckBoxCell))
							{
								check = !row.Selectionner;
								break;
							}
						}
						foreach (Confirmation row in confirmations)
						{
							if (dgvDetail.Rows[confirmations.IndexOf(row)].Cells["ColSelectionner"].GetType() ==
								typeof(DataGridViewCheckBoxCell))
								row.Selectionner = check;
						}
						dgvDetail.Refresh();
						UpdateQitmEnregistrerTitle();
					}
				}
			}
		}

		private void dgvDetail_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Each click alternates the order between ascending and descending and clears the
				// glyphs of the other columns. Checkbox columns are not sortable by default, so
				// they never reach this code.
				if (dgvDetail.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
				{
					//Renversement de l'ordre du tri
					bool asc = false;
					if (dgvDetail.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
					{
						asc = true;
						dgvDetail.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
					}
					else dgvDetail.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
					//Effacer les SortGlyph des autres colonnes
					foreach (DataGridViewColumn col in dgvDetail.Columns)
					{
						if (col.Index == e.ColumnIndex)
							continue;
						else col.HeaderCell.SortGlyphDirection = SortOrder.None;
					}

					// Sorting reorders the list itself, and the rows are then rebuilt with the
					// same count. This keeps row i showing confirmations[i]. Sortable columns
					// without a case here only flip the glyph and keep the current order.
					switch (dgvDetail.Columns[e.ColumnIndex].Name)
					{
						case "ColRef":
							if (asc) 
								confirmations = confirmations.OrderBy(r => r.Reference).ToList();
							else 
								confirmations = confirmations.OrderByDescending(r => r.Reference).ToList();
							break;
						case "ColLigne":
							if (asc) 
								confirmations = confirmations.OrderBy(r => r.Ligne).ToList();
							else 
								confirmations = confirmations.OrderByDescending(r => r.Ligne).ToList();
							break;
						case "ColDescription":
							if (asc) 
								confirmations = confirmations.OrderBy(r => r.Description).ToList();
							else 
								confirmations = confirmations.OrderByDescending(r => r.Description).ToList();
							break;
						case "ColQteComm":
							if (asc) 
								confirmations = confirmations.OrderBy(r => r.QteCommandee).ToList();
							else 
								confirmations = confirmations.OrderByDescending(r => r.QteCommandee).ToList();
							break;
						case "ColDatePrevue":
							if (asc) 
								confirmations = confirmations.OrderBy(r => r.ReceptionPrevue).ToList();
							else 
								confirmations = confirmations.OrderByDescending(r => r.ReceptionPrevue).ToList();
							break;
					}
					dgvDetail.Rows.Clear();
					dgvDetail.Rows.Add(confirmations.Count);
				}
			}
		}

		#endregion

		#region Classe

		/// <summary>
		/// Editable view of one order line, shown in the grid and passed to the commit steps.
		/// Selectionner exists only in the form and is never written to the database by these
		/// methods.
		/// </summary>
		public class Confirmation
		{
			public int IdLigneCommande { get; set; }
			public int IdLigneTransaction { get; set; }
			public int IdProduit { get; set; }
			public int IdStock { get; set; }
			public int IdSuccursale { get; set; }
			public int Reference { get; set; }
			public int Ligne { get; set; }
			public string Description { get; set; }
			public decimal QteCommandee { get; set; }
			public decimal QteRecue { get; set; }
			public string UM { get; set; }
			public decimal CoutUnitare { get; set; }
			public decimal PrixDetail { get; set; }
			public decimal ProvisionTransport { get; set; }
			public DateTime ReceptionPrevue { get; set; }
			public Produit.TypeConversion ConversionMetreCarre { get; set; }
			public bool Backorder { get; set; }
			public bool Avisera { get; set; }
			public bool ReserverChezFournisseur { get; set; }
			public bool Selectionner { get; set; }

			public Confirmation()
			{
			}

			/// <summary>
			/// Writes the date and type of the line with its own connection. Backorder takes
			/// priority over Avisera, and a row with neither flag is saved as a normal order,
			/// including when ReserverChezFournisseur is set.
			/// </summary>
			public void Update()
			{
				DetailCommande.Type typeDemande = DetailCommande.Type.commande;
				if (Backorder) 
					typeDemande = DetailCommande.Type.backorder;
				else if (Avisera) 
					typeDemande = DetailCommande.Type.avisera;
				using Connexion con = new Connexion();
				MySqlCommand commande = con.MySqlCommande;
				commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLigneCommande;
				commande.Parameters.Add("@date", MySqlDbType.Date).Value = ReceptionPrevue.Date;
				commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)typeDemande;
				commande.CommandText = "update detail_commande set datelivraisonprevue = @date, est_backorder = @type where idlignecommande = @id;";
				commande.Connection.Open();
				commande.ExecuteNonQuery();
				commande.Connection.Close();
				commande.Parameters.Clear();
			}

			/// <summary>
			/// Same update on a command supplied by the caller, whose connection must already be
			/// open. The parameters are cleared afterwards so the command can be reused.
			/// </summary>
			public void Update(MySqlCommand commande)
			{
				DetailCommande.Type typeDemande = DetailCommande.Type.commande;
				if (Backorder) 
					typeDemande = DetailCommande.Type.backorder;
				else if (Avisera) 
					typeDemande = DetailCommande.Type.avisera;
				commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLigneCommande;
				commande.Parameters.Add("@date", MySqlDbType.Date).Value = ReceptionPrevue.Date;
				commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)typeDemande;
				commande.CommandText = "update detail_commande set datelivraisonprevue = @date, est_backorder = @type where idlignecommande = @id;";
				commande.ExecuteNonQuery();
				commande.Parameters.Clear();
			}

			/// <summary>
			/// Runs two statements in one command. It sets the same stock id on the order line and
			/// on its transaction line, which is found through IdLigneTransaction.
			/// </summary>
			public void UpdateStock(MySqlCommand commande, int idStock)
			{
				commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = IdLigneCommande;
				commande.Parameters.Add("@idLigneTransaction", MySqlDbType.Int32).Value = IdLigneTransaction;
				commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
				commande.CommandText = "update detail_commande set idstock = @idStck where idlignecommande = @idLigneCommande;update transactions_detail set idstock = @idStck where idtransactions_detail = @idLigneTransaction;";
				commande.ExecuteNonQuery();
				commande.Parameters.Clear();
			}
		}

		#endregion
	}
}
