using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite
{
	public partial class frmClient : QRibbonForm
	{
		#region Méthodes privés
		private void fill_noteencours()
		{
			// With no current note nothing is reset, and the previous display stays.
			if (noteEnCours == null)
				return;

			// Suppression de tous les pièces jointe aux notes
			pgeGroupPiecesJointeNotes.ItemLinks.Clear();

			// Mise à vide de la liste des noms des pièces jointe aux notes
			stringPJ = "";

			// Vérification s'il y a des pièces jointe aux notes, si il y en a, on les ajoutes, sinon on ferme le ribbon de la liste de pièces jointe aux notes
			if (noteEnCours.hasPieceJointe)
			{
				Methodes.AjouterPieceJointe(Singleton.GetInstance.GetDatabase.GetClient.GetLstPieceJointe(noteEnCours.IdNote, null, null), ribbonPiecesJointeNotes, pgeGroupPiecesJointeNotes, imageListPJExtension);
			}
			else
			{
				// Suppression de tous les pièces jointe aux notes
				pgeGroupPiecesJointeNotes.ItemLinks.Clear();

				// Mise à vide de la liste des noms des pièces jointe aux notes
				stringPJ = "";

				// With no attachments the attachment ribbon is hidden.
				pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
			}
			// The reminders are read once here. They feed both the date shown and the recipient
			// list below.
			List<Client.Note.Rappel> lstRappelNote = Singleton.GetInstance.GetDatabase.GetClient.GetLstUsagersRappel(noteEnCours.IdNote); //On récupère les usagers enregistré dans rappels pour la note en cours
			lstUsagers = new List<Usager>(); // On initialise une liste afin de connaître les usagers que l'on doit afficher dans le champ Usagers de la note
			currentStatut = (int)noteEnCours.StatutNote; //On met à jour la valeur dans le statut pour la note en cours
			// Categories of value 0 or 1 and rencontre leave the follow-up caption and
			// currentCategory as they were.
			if (((int)noteEnCours.CategoryNote > 1) && (noteEnCours.CategoryNote != Client.Activite.Category.rencontre))
			{
				int index = 0;
				if (noteEnCours.CategoryNote == Client.Activite.Category.suivi)
				{
					index = 0;
				}
				else
				{
					// Categories after suivi map to caption slots by subtracting 3, so a category
					// of value 5 shows caption 2. Suivi itself always takes slot 0.
					index = (int)noteEnCours.CategoryNote - 3;
				}
				// On fait la correspondance par rapport au types de rappel fonctionnel
				barCategorieSuivi.Caption = barCategorieSuivi.Strings[index];
				currentCategory = (int)noteEnCours.CategoryNote;
			}
			// On remplace le statut de la note pour le remplir dans la barre de statut
			barStatut.Caption = Client.Activite.TypeStatut((Client.Activite.Status)currentStatut);

			// On affiche la date du premier rappel enregistré
			if (lstRappelNote.Count > 0) dtpDateRappelSuivisNotes.EditValue = lstRappelNote.ElementAt(0).Date_Rappel; // On change la date par rappot à la note précédente

			// On rempli la date pour la note en cours
			changerActivite = true; // Variable permettant de déclencher l'event changeDateRappel

			// On vide la date de rappel
			dtpDateRappelSuivisNotes.EditValue = "";

			// On rempli la date si la note en cours à une date de rappel
			if (noteEnCours.DateNote.HasValue) dtpDateRappelSuivisNotes.EditValue = noteEnCours.DateNote;
			changerActivite = false;

			// On rempli la liste des usagers à rappeler
			string userRappelUsagers2 = string.Empty;

			// On supprimer les usagers dans la barre des usagers à rappeler dans le supertip
			barRappelUsagers.SuperTip.Items.Clear();

			foreach (Client.Note.Rappel c in lstRappelNote)
			{
				// The current user is left out of the recipient field because saving adds them
				// back, which keeps them from being listed twice.
				if (c.IdUsager_Rappel == Auth.Usager.Id) continue;
				Usager Usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(c.IdUsager_Rappel);
				lstUsagers.Add(Usager);
				userRappelUsagers2 += $"{Usager.NomUsager};";
				barRappelUsagers.SuperTip.Items.Add(Usager.Prenom + " " + Usager.Nom + ", ");
			}
			// The field holds user names ending in semicolons, for example "abc;def;". This is
			// what the save parses back.
			if (lstRappelNote.Count > 0) barRappelUsagers.EditValue = userRappelUsagers2;
			else
			{
				barRappelUsagers.EditValue = "";
			}

			rappelChanged = false;
			rappelUsagersChanged = false;
			// The loaded status is kept as the baseline that checkChangements compares against.
			statutNote = (int)noteEnCours.StatutNote;
		}

		/// <summary>
		/// Vérifie si il y a des changements sur la note actuelle, sinon on peut changer de note sans modifier la note actuelle
		/// </summary>
		/// <returns>Un boolean si il y a des changements sur la note actuelle ou non</returns>
		private bool checkChangements()
		{
			// Each source of change is checked in turn, and the first one found reports the note
			// as modified.
			if ((int)noteEnCours.StatutNote != statutNote) return true; // On vérifie si on a changé le statut de la note

			// On vérifie si on a changé la date de la note
			DateTime? temp = null;
			// Before the DevExpress editors exist, the date is treated as empty.
			if (devExpressComponentsInitialized && dtpDateRappelSuivisNotes.EditValue != null && dtpDateRappelSuivisNotes.EditValue.ToString() != "") temp = (DateTime)dtpDateRappelSuivisNotes.EditValue;
			if (noteEnCours.DateNote != temp) return true;

			// On vérifies si on a changé le rappel des usagers concernés
			if (rappelUsagersChanged) return true;

			// On vérifies si on a changé le rappel de la date
			if (rappelChanged) return true;

			// Sinon on return false
			return false;
		}

		/// <summary>
		/// Permet de changer le statut de la note en cours
		/// </summary>
		private void ChangeStatus()
		{
			if (!devExpressComponentsInitialized) return; // On change le statut de la note sélectionnée si les composants sont initialisés
			if (changeStatut)
			{
				BarListItemLink itemStatus = (BarListItemLink)barStatut.Links[0];
				itemStatus.OpenMenu();
			}
			// The first call only arms the flag. Later calls, or a caller that sets changeStatut
			// first, open the status menu.
			changeStatut = true;
		}

		/// <summary>
		/// Permet de changer la date de la note en cours
		/// </summary>
		private void ChangeDate()
		{
			if (!devExpressComponentsInitialized) return; // On change la date de la note sélectioné si les composants sont initialisés
			if (dateChangeOnpop)
			{
				// On ouvre le menu popUp de date
				BarEditItemLink itemDate = (BarEditItemLink)dtpDateRappelSuivisNotes.Links[0];
				itemDate.ShowEditor();
				(ribbonControl1.Manager.ActiveEditor as DevExpress.XtraEditors.PopupBaseEdit).ShowPopup();
			}
			// The popup opens only once per request, and the caller must set dateChangeOnpop
			// again.
			dateChangeOnpop = false;
		}

		/// <summary>
		/// Permet de retourner les rappels equivalant au enumerartion
		/// </summary>
		/// <param name="rap">Un rappel</param>
		/// <returns>Un string comme rappel</returns>
		private string RappelToString(RappelJours rap)
		{
			switch (rap)
			{
				case RappelJours.memejour:
					if (Langue.IsAnglais())
						return "Same day";
					return "Même jour";
				case RappelJours.un:
					if (Langue.IsAnglais())
						return "1 day before";
					return "1 jour avant";
				case RappelJours.deux:
					if (Langue.IsAnglais())
						return "2 days before";
					return "2 jours avant";
				case RappelJours.trois:
					if (Langue.IsAnglais())
						return "3 days before";
					return "3 jours avant";
				case RappelJours.quatre:
					if (Langue.IsAnglais())
						return "4 days before";
					return "4 jours avant";
				case RappelJours.semaine:
					if (Langue.IsAnglais())
						return "1 week before";
					return "1 semaine avant";
				case RappelJours.deuxsemaine:
					if (Langue.IsAnglais())
						return "2 weeks before";
					return "2 semaines avant";
				default:
					break;
			}
			// Enum values not listed above give an empty caption.
			return string.Empty;
		}
		private string FiltreToString(FiltreCourriel filtre)
		{
			switch (filtre)
			{
				case FiltreCourriel.date:
					return "Date";
				case FiltreCourriel.de:
					if (Langue.IsAnglais())
						return "From";
					return "Expéditeur";
				case FiltreCourriel.objet:
					if (Langue.IsAnglais())
						return "Object";
					return "Objet";
				case FiltreCourriel.corps:
					if (Langue.IsAnglais())
						return "Body";
					return "Corps";
				case FiltreCourriel.piecejointe:
					if (Langue.IsAnglais())
						return "Attachments";
					return "Pièces jointes";
				case FiltreCourriel.a:
					if (Langue.IsAnglais())
						return "To";
					return "Destinataire";
				default:
					break;
			}
			return string.Empty;
		}

		private string StatutASEToString(StatutASE stat)
		{
			switch (stat)
			{
				case StatutASE.encours:
					if (Langue.IsAnglais())
						return "In progress";
					return "En cours";
				case StatutASE.enattente:
					if (Langue.IsAnglais())
						return "Pending";
					return "En attente";
				case StatutASE.ferme:
					if (Langue.IsAnglais())
						return "Closed";
					return "Fermé";
				case StatutASE.tous:
					if (Langue.IsAnglais())
						return "All";
					return "Tous";
				case StatutASE.toussaufferme:
					if (Langue.IsAnglais())
						return "All but closed";
					return "Tous sauf fermé";
				default:
					break;
			}
			return string.Empty;
		}

		/// <summary>
		/// Permet d'activer les champs de notes lors de la navigation dans l'application.
		/// </summary>
		private void activerContenuActivite()
		{
			if (!devExpressComponentsInitialized) return;

			// Activé les champs des notes
			txtMessageNote.Enabled = true;
			qitmEnregistrerSuivisNotes.Enabled = true;
			qitmPieceJointeNotes.Enabled = true;
			barUsagerDestination.Enabled = true;
			qtimEnvoyerCourriel.Enabled = true;
			ribbonPageGroup3.Enabled = true;
			btnAjouterRDV.Enabled = true;
			// The button is enabled first and then turned off again for type 5 unless the user is
			// responsible for the order.
			if (currentType == 5 && !Singleton.GetInstance.GetDatabase.GetCrm.UsagerResponsableCommande())//Si on veut changer le statut d'une commande, il faut qu'on soit le responsable
				btnAjouterRDV.Enabled = false;
			dgvCategories.Enabled = true;
			dgvCategories.Visible = true;
			if (referenceTransaction == 0)
			{
				barStaticTransaction.Caption = "";
			}


			// Showing billing is allowed only for client type 0 with category 1.
			if (currentType == 0 && currentCategory == 1) /* Client et soumission */
			{
				chkAfficherFacturation.Enabled = true;
			}
			else
			{
				chkAfficherFacturation.Enabled = false;
			}

			// The flag is raised only around the reset of the date editor and lowered right after.
			changerActivite = true; // Variable permettant de déclencher l'event changeDateRappel

			// Clear la date de rappel que l'on a charger
			dtpDateRappelSuivisNotes.EditValue = "";
			changerActivite = false;
			dtpDateRappelSuivisNotes.Enabled = true;
			barCategorieSuivi.Enabled = true;
			barStatut.Enabled = true;
			labTextType.Enabled = true;
			labTextType.Visible = true;
			splitMessContainer.Enabled = true;
			panelLead.Enabled = true;
		}
		private void activerContenuActivite2(MySqlCommand commande)
		{
			if (!devExpressComponentsInitialized) return;

			// Activé les champs des notes
			txtMessageNote.Enabled = true;
			qitmEnregistrerSuivisNotes.Enabled = true;
			qitmPieceJointeNotes.Enabled = true;
			barUsagerDestination.Enabled = true;
			qtimEnvoyerCourriel.Enabled = true;
			ribbonPageGroup3.Enabled = true;
			btnAjouterRDV.Enabled = true;
			// Same rule as activerContenuActivite, but the responsibility check runs on the given
			// command for the current user.
			if (currentType == 5 && !Singleton.GetInstance.GetDatabase2.GetCrm.UsagerResponsableCommande(commande, Auth.Usager.Id))//Si on veut changer le statut d'une commande, il faut qu'on soit le responsable
				btnAjouterRDV.Enabled = false;
			dgvCategories.Enabled = true;
			dgvCategories.Visible = true;
			if (referenceTransaction == 0)
			{
				barStaticTransaction.Caption = "";
			}


			if (currentType == 0 && currentCategory == 1) /* Client et soumission */
			{
				chkAfficherFacturation.Enabled = true;
			}
			else
			{
				chkAfficherFacturation.Enabled = false;
			}

			changerActivite = true; // Variable permettant de déclencher l'event changeDateRappel

			// Clear la date de rappel que l'on a charger
			dtpDateRappelSuivisNotes.EditValue = "";
			changerActivite = false;
			dtpDateRappelSuivisNotes.Enabled = true;
			barCategorieSuivi.Enabled = true;
			barStatut.Enabled = true;
			labTextType.Enabled = true;
			labTextType.Visible = true;
			splitMessContainer.Enabled = true;
			panelLead.Enabled = true;
		}
		/// <summary>
		/// Permet de désactiver les champs de notes lors de la navigation dans l'application.
		/// </summary>
		private void desactiverContenuActivite()
		{
			if (!devExpressComponentsInitialized) return;

			// On désactive les champs des notes
			txtMessageNote.Enabled = false;
			qitmEnregistrerSuivisNotes.Enabled = false;
			qitmPieceJointeNotes.Enabled = false;
			barUsagerDestination.Enabled = false;
			qtimEnvoyerCourriel.Enabled = false;
			ribbonPageGroup3.Enabled = false;
			btnAjouterRDV.Enabled = false;
			barStaticTransaction.Caption = "";
			changerActivite = false; // Variable permettant de déclencher l'event changeDateRappel

			// Clear la date de rappel que l'on a charger
			dtpDateRappelSuivisNotes.EditValue = "";
			changerActivite = false;
			dtpDateRappelSuivisNotes.Enabled = false;
			chkAfficherFacturation.Enabled = false;
			barStatut.Enabled = false;
			barCategorieSuivi.Enabled = false;
			labTextType.Enabled = false;
			labTextType.Visible = false;
			splitMessContainer.Enabled = false;
			panelLead.Enabled = false;
		}

		/// <summary>
		/// Permet d'enregistrer les modifications sur la note en cours.
		/// </summary>
		private bool EnregistrerModification()
		{
			// On enregistre la note sélectionner
			if (!EnregistrerClient(false)) return false;

			// The client record is saved first, so a failure there stops before any note checks.
			if (!devExpressComponentsInitialized) return false;

			string message = null;
			if (txtMessageNote.EditValue != null) message = ((string)txtMessageNote.EditValue).Trim();
			DateTime? date = null;
			if (dtpDateRappelSuivisNotes.EditValue != null && dtpDateRappelSuivisNotes.EditValue.ToString() != "") date = (DateTime)dtpDateRappelSuivisNotes.EditValue;
			if (date == null)
			{
				// Without a date no reminders can be built, so the recipient list is emptied
				// before the checks.
				lstUsagers.Clear();
			}

			// On vérifie que les usager entré dans la liste de rappel sont valide avant de faire les vérifications de sauvegarde de note
			if (!string.IsNullOrWhiteSpace((string)barRappelUsagers.EditValue))
			{
				// Splitting on ';' leaves an empty last piece from the trailing separator, which
				// is skipped below.
				foreach (string cbRapp in barRappelUsagers.EditValue.ToString().Split(';'))
				{
					if (string.IsNullOrWhiteSpace(cbRapp))
					{
						continue;
					}

					// Every name must resolve to a user. One unknown entry cancels the whole save.
					Usager tmpUsager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(cbRapp, null, null);
					if (tmpUsager == null)
					{
						string rappelText;
						if (Langue.IsAnglais())
							rappelText = "You must enter a valid username or id for the reminder list";
						else
							rappelText = "Vous devez saisir un nom d'usager ou un numero valide pour la liste de rappel";
						MessageBox.Show(rappelText, "Attention");
						return false;
					}
				}
			}
			// On vérifie les conditions avant de sauvegarder la note dans la base de données
			if (noteEnCours != null && currentCategory != 0)
			{
				// A missing activity cancels the save without a message.
				if (ActiviteEnCours == null)
					return false; // Controle le cas rare où activiteEnCours est null 

				// On vérifie que l'usager peut modifier la note
				if (noteEnCours.IdUsager != Auth.Usager.Id) //On vérifie si l'utilisateur peux modifier la note en cour, si il a créé la note
				{
					string messageErr;
					if (Langue.IsAnglais())
						messageErr = "Only the user of this note can make changes";
					else
						messageErr = "Seul l'usager de cette note peut apporter des modifications";
					MessageBox.Show(messageErr, "Attention");
					return false;
				}

				// Statuses 5 and 6 drop the reminder date for every category except 3, so the date
				// check and reminders below see no date.
				if ((currentStatut == 5 || currentStatut == 6) && !(currentCategory == 3))
				{
					date = null;
				}
				if (dtpDateRappelSuivisNotes.EditValue != null && !string.IsNullOrWhiteSpace((dtpDateRappelSuivisNotes.EditValue).ToString()) && string.IsNullOrWhiteSpace((string)barRappelUsagers.EditValue))
				{
					// A date with no recipients typed makes the current user the only one
					// reminded.
					lstUsagers = new List<Usager>();
					lstUsagers.Add(Auth.Usager);
				}
				else if (dtpDateRappelSuivisNotes.EditValue != null && !string.IsNullOrWhiteSpace((dtpDateRappelSuivisNotes.EditValue).ToString()) && !string.IsNullOrWhiteSpace((string)barRappelUsagers.EditValue))
				{
					// A date with named recipients also reminds the current user on top of the
					// loaded list.
					lstUsagers.Add(Auth.Usager);
				}
				// On vérifie si la date est supérieur à la date actuelle
				if (date.HasValue && date < DateTime.Now.Date)
				{
					string messageDat;
					if (Langue.IsAnglais())
						messageDat = "You cannot select a date that is less than the current date";
					else
						messageDat = "Vous ne pouvez pas sélectionner une date inférieure à la date du jour";
					MessageBox.Show(messageDat, "Attention");
					return false;
				}

				// On vérifie si on va changer le statut de terminé à rappel pour le type rappel et on pose la question
				if (((noteEnCours.StatutNote == Client.Activite.Status.complete && currentStatut == 5) ||
					(noteEnCours.StatutNote == Client.Activite.Status.annule && currentStatut == 6) ||
			       (noteEnCours.StatutNote == Client.Activite.Status.prioritaire && currentStatut == 3)) &&
                   currentCategory != 3 && currentCategory != 1)
				{
					string statusText;
					if (Langue.IsAnglais())
						statusText = "Would you like to change the status? ";
					else
						statusText = "Voulez-vous changer le statut?";

					// Answering yes opens the status menu and stops the save so the user can pick
					// again. Answering no saves as is.
					if (MessageBox.Show(statusText, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
						changeStatut = true;
						ChangeStatus();
						return false;
					}
				}

				// On vérifie que l'on ne sauvegarde pas le type appelé sans date et on pose la question
				if (currentCategory == 5 && date == null && currentStatut != 5 && currentStatut != 6)
				{
					string dateText;
					if (Langue.IsAnglais())
						dateText = "Would you like to select a call date? ";
					else
						dateText = "Voulez-vous spécifier une date d'appel?";

					// Answering yes stops the save so a call date can be chosen. Answering no
					// saves category 5 without a date.
					if (MessageBox.Show(dateText, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
						return false;
					}
				}

				// The boolean Statut is true only for status 5.
				noteEnCours.Statut = currentStatut == 5 ? true : false;
				noteEnCours.StatutNote = (Client.Activite.Status)currentStatut;
				noteEnCours.DateNote = date;
				//On modifie l'état de la note
				noteEnCours.Update();
				// On modifie la date de l'action
				ActiviteEnCours.DateModification = DateTime.Now;

				//On va chercher maintenant la prochaine note qui ne sera pas complétée ou annulée afin de copier dans actions master les informations de cette note.
				Client.Note noteProchaineNonComplete = Singleton.GetInstance.GetDatabase.GetClient.GetProchaineNoteParIdActivite(ActiviteEnCours.IdActivite, null, null, true);
				// The activity takes on the next open note's status, due date, text and category.
				// If there is none, or the category is 3, it is marked complete and tied to the
				// last note instead.
				if (currentCategory != 3 && noteProchaineNonComplete != null) // Si le type n'est pas "Note" et qu'il y a une prochaine note non complété, on met à jour les infos avec cette note
				{
					ActiviteEnCours.Statut = noteProchaineNonComplete.StatutNote;
					ActiviteEnCours.DateDu = noteProchaineNonComplete.DateNote;
					ActiviteEnCours.Details_note = noteProchaineNonComplete.Corps;
					ActiviteEnCours.IdNote = noteProchaineNonComplete.IdNote;
					ActiviteEnCours.Categorie = noteProchaineNonComplete.CategoryNote;
					if (ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
					{
						// For general activities the destination user, when set above 0, owns the
						// activity. Otherwise the note's author does.
						ActiviteEnCours.IdUsager = noteProchaineNonComplete.IdUsagerDestination > 0 ? noteProchaineNonComplete.IdUsagerDestination : noteProchaineNonComplete.IdUsager;
					}
				}
				else //Si le type c'est un Note ou si on a pas trouvé de notes non complétés, alors on met l'état de l'activité a complété. Ainsi, la dernière note sera attachée à l'action
				{
					ActiviteEnCours.Statut = Client.Activite.Status.complete;
					ActiviteEnCours.DateDu = null;
					Client.Note dernierenote = Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(ActiviteEnCours.IdActivite, null, null, true);
					// dernierenote is used without a null check, so this branch expects the
					// activity to have at least one note.
					ActiviteEnCours.Details_note = dernierenote.Corps;
					ActiviteEnCours.IdNote = dernierenote.IdNote;
					ActiviteEnCours.Categorie = dernierenote.CategoryNote;
					if (ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
					{
						ActiviteEnCours.IdUsager = dernierenote.IdUsagerDestination > 0 ? dernierenote.IdUsagerDestination : dernierenote.IdUsager;
					}
				}

				// On sauvegarde les changements
				ActiviteEnCours.DateModification = DateTime.Now;
				ActiviteEnCours.Update();

				// On supprime les rappels pour la note en cours
				Client.Note note = noteEnCours;
				Client.Note.Rappel rappels = new Client.Note.Rappel(note.IdNote, 0, null);
				// Old reminders are deleted when there are users to write or when the note no longer
				// has a date; otherwise an empty list keeps the stored reminders.
				if (lstUsagers.Count > 0 || !date.HasValue) rappels.Delete();

				// On enregistre les rappels
				foreach (Usager U in lstUsagers)
				{

					// On sauvegarde la valeur au jour dans le rappel du jour
					if (date.HasValue && barRappel.EditValue != null && !string.IsNullOrWhiteSpace((barRappel.EditValue).ToString()))
					{
						object selectedItem = barRappel.EditValue;
						int index = repositoryItemComboBox6.Items.IndexOf(selectedItem);  // Index start at zero

						int journ = 0;
						int count = 0;

						// The combo index is matched to a RappelJours value by declaration order,
						// so the combo items must stay in the same order as the enum.
						foreach (RappelJours r in Enum.GetValues(typeof(RappelJours)).Cast<RappelJours>())
						{
							if (count == index)
							{
								journ = (int)r;
								break;
							}
							count++;
						}

						// The enum's numeric value is subtracted as days. With a date of the 10th
						// and a value of 7, the reminder falls on the 3rd.
						Client.Note.Rappel rap = new Client.Note.Rappel(note.IdNote, U.Id, date.Value.AddDays(journ * -1));
						rap.Insert();
					}
				}

				// On enregistre les pièces jointe
				foreach (BarSubItemLink ite in pgeGroupPiecesJointeNotes.ItemLinks)
				{
					try
					{
						// Si c'est une pièce jointe récupérée de la base de données on ne l'enregistre pas
						if (ite.Item.Tag.GetType() == typeof(Client.Note.PieceJointe))
						{
							continue;
						}
						FileInfo filesupp = new FileInfo((string)ite.Item.Tag);

						byte[] img = File.ReadAllBytes((string)ite.Item.Tag);
						Client.Note.PieceJointe pieceJ = new Client.Note.PieceJointe(0, noteEnCours.IdNote, ite.Item.Caption, img, filesupp.Extension);
						pieceJ.Insert();
					}
					catch (Exception exx)
					{
						// A file that cannot be read is reported, and the loop goes on with the
						// remaining attachments.
						MessageBox.Show(exx.Message, Langue.IsAnglais() ? "Error" : "Erreur");
					}

				}

				/*
				 * Correction de l'affichage et de la position après l'insertion de la nouvelle note.
				 * On met aussi à jour la liste des notes pour l'activité
				 */
				dgvNotesShow.ClearSelection();
				// changerActivite stays true only while the date is cleared, so the date-change
				// handler can tell a programmatic reset from user input.
				changerActivite = true;
				dtpDateRappelSuivisNotes.EditValue = "";
				changerActivite = false;
				barRappel.EditValue = "";
				barRappelUsagers.EditValue = "";
				txtMessageNote.ResetText();
				// -1 marks that no status is selected once the note is closed.
				currentStatut = -1;
				barStatut.Caption = Client.Activite.TypeStatut((Client.Activite.Status)currentStatut);
				txtMessageNote.ResetText();
				completeClicked = false;
				noteEnCours = null;

				// On refresh la grille des notes
				isFilled = new bool[Client.Activite.GetCategoriesString().Length];
				activiteAvenir = new bool[Client.Activite.GetCategoriesString().Length];
				activitePasser = new bool[Client.Activite.GetCategoriesString().Length];
				activitePresent = new bool[Client.Activite.GetCategoriesString().Length];
				RemplirTblNoteMessage(true);
			}
			return true;
		}
		#endregion

		#region Méthodes static
		/// <summary>
		/// Permet de dessiner un ligne sous une case physiquement dans un datagridview
		/// </summary>
		/// <param name="gr">un graphique</param>
		private static void DrawLine(Graphics gr, Rectangle bounds)
		{
			// Dessine une ligne en bas de la boite de texte
			gr.DrawLine(Pens.Gray, new Point(bounds.X - 1, bounds.Bottom - 1), new Point(bounds.Right, bounds.Bottom - 1));
		}
		#endregion
	}
}
