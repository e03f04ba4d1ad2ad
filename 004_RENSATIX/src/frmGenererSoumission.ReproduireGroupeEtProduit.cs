/*
 * Clones a chosen quote group as many times as the user asks, checks a typed product number and
 * fills in its cost, price, unit and description, limits some fields to digits, and rearranges the
 * tool panel when the materials/installation tab changes. Each materials group can have an
 * installation twin, found as the group whose IdGroupe equals the selected group's
 * IdLigneTransaction, so cloning on either tab copies both sides. All the copies are collected
 * into one insert string that is run in a single Projet.ExecuteQueryText call. The
 * refreshInstallation and refreshMateriaux flags mark the other tab's list as out of date. Each
 * clone branch reloads that list before its twin lookup and sets the flag for the other side when
 * it finishes. currentCount and currentCountIns are the running group numbers for materials and
 * installation, and both go up once per copy.
 */
using DevExpress.XtraRichEdit.Utils;
using Google.Apis.Storage.v1.Data;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Flickering;
using RENSATIX.Properties;
using RENSATIX.Rapports;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace RENSATIX
{
	public partial class frmGenererSoumission : QRibbonForm
	{
		/// <summary>
		/// Works on whichever tab is active, and the two branches mirror each other: the active
		/// side's group is written first and its twin second. The first check that fails shows a
		/// message in the current language and stops. The cursor is set back to Default at the end
		/// on every path, including the paths that only show a message.
		/// </summary>
		private void btnReproduireGroupe_Click(object sender, EventArgs e)
		{
			if (customTabOutil.SelectedTab == tabMateriau)
			{
				// The installation list may be out of date after a clone on the other tab, so it
				// is reloaded first to let the twin lookup below work on current rows.
				if (refreshInstallation)
				{
					RemplirTblTotalInstallation(true);
				}
				// Convert.ToInt32 turns a null SelectedValue into 0. Only group header rows with a
				// positive IdLigneTransaction can match.
				Projet groupeSelectionne = lstProjetsMateriaux.Find((Projet proj) => proj.TypeDeLigne == Projet.TypeLigne.groupe && proj.IdLigneTransaction > 0 && proj.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue));
				// The null test inside the predicate avoids dereferencing a missing selection, so
				// this result is null when the first lookup failed or when the group has no
				// installation twin.
				Projet groupeSelectionneIns = lstProjetsInstallation.Find((Projet proj) => proj.TypeDeLigne == Projet.TypeLigne.groupe && proj.IdLigneTransaction > 0 && groupeSelectionne != null && proj.IdGroupe == groupeSelectionne.IdLigneTransaction);
				if (groupeSelectionne == null)
				{
					MessageBox.Show(Langue.IsAnglais() ? "The selected group does not exist, please choose a valid one" : "Le groupe sélectionné n'existe pas, veuillez en choisir un valide", "Attention");
				}
				else if (NePeutPasModifier(null, lstProjetsMateriaux.FindAll((Projet proj) => proj.Facture || proj.PourBdg || proj.BonDeCommande || proj.SaisiDeFacture || proj.BonDeCDepuisCouches || proj.PourBC || proj.TypeDeLigne == Projet.TypeLigne.sousgroupe && (proj.Facture || proj.PourBdg || proj.BonDeCommande || proj.PourBC || proj.SaisiDeFacture)), estmateriaux: true))
				{
					// The list given to NePeutPasModifier is every materials line that carries one
					// of the listed flags, taken from the whole list rather than only the selected
					// group.
					MessageBox.Show((!Langue.IsAnglais()) ? "Vous ne pouvez pas reproduire ce groupe car un ou plusieurs produits font parti d'un bon de livraison / installation ou une commande" : "You can not clone this group because one or more products are part of a delivery / installation slip or a purchase order", "Attention");
				}
				else if (groupeSelectionneIns != null && NePeutPasModifier(null, lstProjetsInstallation.FindAll((Projet proj) => proj.Facture || proj.PourBdg || proj.BonDeCommande || proj.SaisiDeFacture || proj.BonDeCDepuisCouches || proj.PourBC || proj.TypeDeLigne == Projet.TypeLigne.sousgroupe && (proj.Facture || proj.PourBdg || proj.BonDeCommande || proj.PourBC || proj.SaisiDeFacture))))
				{
					// This installation check runs only when a twin exists, so a materials group
					// without an installation side is checked against the materials flags alone.
					MessageBox.Show((!Langue.IsAnglais()) ? "Vous ne pouvez pas reproduire ce groupe car il contient un ou plusieurs produits faisant parti des bons de commande poseur" : "You can not clone this group because one or more products are part of an installation work order", "Attention");
				}
				else
				{
					string titre = string.Empty;
					string message = string.Empty;
					if (Langue.IsAnglais())
					{
						titre = "Clone the group " + groupeSelectionne.NomGroupe;
						message = "Please enter the number of times you would like to repeat the group";
					}
					else
					{
						titre = "Reproduire le groupe " + groupeSelectionne.NomGroupe;
						message = "Veuillez saisir le nombre de fois que vous voulez repéter le groupe";
					}
					// The dialog is created with 1 as its default value.
					frmInputBox frmInputBox = new frmInputBox(titre, message, "", 1m, showMsgInt: true);
					frmInputBox.ShowDialog();
					decimal? answer = frmInputBox.Answer;
					// A null or zero answer changes nothing. A negative answer passes this test,
					// but the loop below then runs zero times, although the table reload and flag
					// updates still happen.
					if (answer.HasValue && answer.Value != 0m)
					{
						// The insert text for every copy builds up here so that it can all be sent
						// in one call after the loop.
						string requetesInsert = string.Empty;
						base.Cursor = Cursors.AppStarting;
						int numeroCopie = 0;
						// Answer is a decimal, so the loop runs once for each whole number from 0
						// up to just below it: 3 gives copies 0, 1 and 2, and 2.5 also gives
						// three.
						while (numeroCopie < frmInputBox.Answer)
						{
							currentCount++;
							// The header takes the next materials group number and a placeholder
							// name for the user to replace. The same object is reused below for
							// the installation header.
							Projet projet = new Projet(0, idTransaction, currentCount, "", 0m, 0, 0, Projet.TypeLigne.groupe, 0, groupeSelectionne.IdGroupe, Langue.IsAnglais() ? "Please enter the group name" : "Veuillez entrer le nom du groupe", 0, Projet.TypeCategorie.materiaux, 0, 0, false, 0m, 0m, "", false);
							requetesInsert += projet.InsertString();
							// Every non-header line of the source group with a positive
							// IdLigneTransaction is added again as a product row under
							// projet.IdGroupe, which still holds the materials number at this
							// point.
							foreach (Projet item in lstProjetsMateriaux.FindAll((Projet proj) => proj.TypeDeLigne != Projet.TypeLigne.groupe && proj.IdLigneTransaction > 0 && proj.IdGroupe == groupeSelectionne.IdGroupe).ToList())
							{
								Projet copieLigne = new Projet(0, idTransaction, projet.IdGroupe, item.Description, item.Quantite, item.IdUnite, item.NbrLogement, Projet.TypeLigne.produits, item.IdProduit, groupeSelectionne.IdGroupe, "", item.IdLigneTransaction, Projet.TypeCategorie.materiaux, 0, 0, modifie: true, item.Cout, item.Prix, item.Note, item.OrdreLigne, false);
								requetesInsert += copieLigne.InsertString();
							}
							// The object is switched to installation and renumbered only after the
							// materials copies are built, because those copies read
							// projet.IdGroupe. Doing it earlier would put them under the
							// installation number.
							projet.TypeDeCategorie = Projet.TypeCategorie.installation;
							currentCountIns++;
							projet.IdGroupe = currentCountIns;
							requetesInsert += projet.InsertString();
							if (groupeSelectionneIns != null)
							{
								// Sub-group numbers start again at 1 for each copy, in the order
								// the lines appear in lstProjetsInstallation.
								int numeroSousGroupe = 1;
								List<Projet> lignesInstallation = lstProjetsInstallation.FindAll((Projet inst) => inst.TypeDeLigne != Projet.TypeLigne.groupe && inst.IdLigneTransaction > 0 && inst.IdGroupe == groupeSelectionneIns.IdGroupe).ToList();
								foreach (Projet ligne in lignesInstallation)
								{
									if (ligne.TypeDeLigne == Projet.TypeLigne.sousgroupe)
									{
										// Sub-group rows are copied with modifie false, unlike
										// product rows, and take the next sub-group number.
										Projet copieSousGroupe = new Projet(0, idTransaction, projet.IdGroupe, ligne.Description, ligne.Quantite, ligne.IdUnite, ligne.NbrLogement, Projet.TypeLigne.sousgroupe, ligne.IdProduit, groupeSelectionneIns.IdGroupe, "", ligne.IdLigneTransaction, Projet.TypeCategorie.installation, numeroSousGroupe, 0, modifie: false, ligne.Cout, ligne.Prix, ligne.Note, ligne.OrdreLigne, false);
										numeroSousGroupe++;
										requetesInsert += copieSousGroupe.InsertString();
										// A sub-group's products come from
										// lstProjetsInstallationGlobal: the rows whose IdGroupe is
										// the sub-group line's IdLigneTransaction, with
										// IdLigneInstallation -1 and IdSousGroupe 0. Each copy is
										// linked to the new sub-group through copieSousGroupe's
										// IdLigneTransaction and IdSousGroupe.
										foreach (Projet produitSousGroupe in lstProjetsInstallationGlobal.FindAll((Projet pro) => pro.IdGroupe == ligne.IdLigneTransaction && pro.IdLigneInstallation == -1 && pro.IdSousGroupe == 0))
										{
											Projet copieProduitSousGroupe = new Projet(0, idTransaction, projet.IdGroupe, produitSousGroupe.Description, produitSousGroupe.Quantite, produitSousGroupe.IdUnite, produitSousGroupe.NbrLogement, Projet.TypeLigne.produits, produitSousGroupe.IdProduit, groupeSelectionneIns.IdGroupe, "", copieSousGroupe.IdLigneTransaction, Projet.TypeCategorie.installation, copieSousGroupe.IdSousGroupe, produitSousGroupe.IdLigneInstallation, modifie: true, produitSousGroupe.Cout, produitSousGroupe.Prix, produitSousGroupe.Note, produitSousGroupe.OrdreLigne, false);
											requetesInsert += copieProduitSousGroupe.InsertString();
										}
									}
									else
									{
										// Any other non-header line in the installation group is
										// written as a plain product row with sub-group 0.
										Projet copieLigne = new Projet(0, idTransaction, projet.IdGroupe, ligne.Description, ligne.Quantite, ligne.IdUnite, ligne.NbrLogement, Projet.TypeLigne.produits, ligne.IdProduit, groupeSelectionneIns.IdGroupe, "", ligne.IdLigneTransaction, Projet.TypeCategorie.installation, 0, 0, modifie: true, ligne.Cout, ligne.Prix, ligne.Note, ligne.OrdreLigne, false);
										requetesInsert += copieLigne.InsertString();
									}
								}
							}
							numeroCopie++;
						}
						// Nothing is run when no text was built, for example when the answer was
						// negative.
						if (!string.IsNullOrWhiteSpace(requetesInsert))
						{
							isModify = Projet.ExecuteQueryText(requetesInsert);
						}
						// The materials table is reloaded now. The installation side is only
						// flagged, and it is reloaded at the start of the next clone from the
						// materials tab.
						insertedNouveauGroupe = true;
						RemplirTblTotalMateriaux(true);
						refreshInstallation = true;
						isModify = true;
					}
				}
			}
			else if (customTabOutil.SelectedTab == tabInstallation)
			{
				// Mirror of the materials branch: the materials list is reloaded first if an
				// earlier installation clone flagged it.
				if (refreshMateriaux)
				{
					RemplirTblTotalMateriaux(true);
				}
				Projet groupeSelectionne = lstProjetsInstallation.Find((Projet proj) => proj.TypeDeLigne == Projet.TypeLigne.groupe && proj.IdLigneTransaction > 0 && proj.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue));
				// The link runs the other way here: the materials twin is the group whose IdGroupe
				// equals the selected installation group's IdLigneTransaction.
				Projet groupeSelectionneMat = lstProjetsMateriaux.Find((Projet proj) => proj.TypeDeLigne == Projet.TypeLigne.groupe && proj.IdLigneTransaction > 0 && groupeSelectionne != null && proj.IdGroupe == groupeSelectionne.IdLigneTransaction);
				if (groupeSelectionne == null)
				{
					MessageBox.Show(Langue.IsAnglais() ? "The selected group does not exist, please choose a valid one" : "Le groupe sélectionné n'existe pas, veuillez en choisir un valide", "Attention");
				}
				else if (groupeSelectionneMat != null && NePeutPasModifier(null, lstProjetsMateriaux.FindAll((Projet proj) => proj.Facture || proj.PourBdg || proj.BonDeCommande || proj.SaisiDeFacture || proj.BonDeCDepuisCouches || proj.PourBC || proj.TypeDeLigne == Projet.TypeLigne.sousgroupe && (proj.Facture || proj.PourBdg || proj.BonDeCommande || proj.PourBC || proj.SaisiDeFacture)), estmateriaux: true))
				{
					// In this branch the materials check applies only when a twin exists, while
					// the installation check below always applies.
					MessageBox.Show(Langue.IsAnglais() ? "You can not clone this group because one or more products are part of a delivery / installation slip or a purchase order" : "Vous ne pouvez pas reproduire ce groupe car il contient un ou plusieurs produits faisant parti d'un bon de livraison / installation ou une commande", "Attention");
				}
				else if (NePeutPasModifier(null, lstProjetsInstallation.FindAll((Projet proj) => proj.Facture || proj.PourBdg || proj.BonDeCommande || proj.SaisiDeFacture || proj.BonDeCDepuisCouches || proj.PourBC || proj.TypeDeLigne == Projet.TypeLigne.sousgroupe && (proj.Facture || proj.PourBdg || proj.BonDeCommande || proj.PourBC || proj.SaisiDeFacture))))
				{
					MessageBox.Show(Langue.IsAnglais() ? "You can not clone this group because one or more products are part of an installation work order" : "Vous ne pouvez pas reproduire ce groupe car il contient un ou plusieurs produits faisant parti des bons de commande poseur", "Attention");
				}
				else
				{
					string titre = string.Empty;
					string message = string.Empty;
					if (Langue.IsAnglais())
					{
						titre = "Clone the group " + groupeSelectionne.NomGroupe;
						message = "Please enter the number of times you would like to repeat the group";
					}
					else
					{
						titre = "Reproduire le groupe " + groupeSelectionne.NomGroupe;
						message = "Veuillez saisir le nombre de fois que vous voulez repéter le groupe";
					}
					frmInputBox frmInputBox2 = new frmInputBox(titre, message, "", 1m, showMsgInt: true);
					frmInputBox2.ShowDialog();
					decimal? answer2 = frmInputBox2.Answer;
					// A null or zero answer changes nothing. A negative answer runs no copies, but
					// the table is still reloaded.
					if (answer2.HasValue && answer2.Value != 0m)
					{
						string requetesInsert = string.Empty;
						base.Cursor = Cursors.AppStarting;
						int numeroCopie = 0;
						while (numeroCopie < frmInputBox2.Answer)
						{
							currentCountIns++;
							// The installation header is written first under the next installation
							// number. After its lines are copied, the same object is renumbered
							// for materials.
							Projet nouveauGroupe = new Projet(0, idTransaction, currentCountIns, "", 0m, 0, 0, Projet.TypeLigne.groupe, 0, groupeSelectionne.IdGroupe, Langue.IsAnglais() ? "Please enter the group name" : "Veuillez entrer le nom du groupe", 0, Projet.TypeCategorie.installation, 0, 0, false, 0m, 0m, "", false);
							requetesInsert += nouveauGroupe.InsertString();
							int numeroSousGroupe = 1;
							List<Projet> lignesInstallation = lstProjetsInstallation.FindAll((Projet inst) => inst.TypeDeLigne != Projet.TypeLigne.groupe && inst.IdLigneTransaction > 0 && inst.IdGroupe == groupeSelectionne.IdGroupe).ToList();
							foreach (Projet ligne in lignesInstallation)
							{
								if (ligne.TypeDeLigne == Projet.TypeLigne.sousgroupe)
								{
									Projet copieSousGroupe = new Projet(0, idTransaction, nouveauGroupe.IdGroupe, ligne.Description, ligne.Quantite, ligne.IdUnite, ligne.NbrLogement, Projet.TypeLigne.sousgroupe, ligne.IdProduit, groupeSelectionne.IdGroupe, "", ligne.IdLigneTransaction, Projet.TypeCategorie.installation, numeroSousGroupe, 0, modifie: false, ligne.Cout, ligne.Prix, ligne.Note, ligne.OrdreLigne, false);
									numeroSousGroupe++;
									requetesInsert += copieSousGroupe.InsertString();
									// Uses the same sub-group product rule as the materials
									// branch, with each copy linked to the new sub-group row.
									foreach (Projet produitSousGroupe in lstProjetsInstallationGlobal.FindAll((Projet pro) => pro.IdGroupe == ligne.IdLigneTransaction && pro.IdLigneInstallation == -1 && pro.IdSousGroupe == 0))
									{
										Projet copieProduitSousGroupe = new Projet(0, idTransaction, nouveauGroupe.IdGroupe, produitSousGroupe.Description, produitSousGroupe.Quantite, produitSousGroupe.IdUnite, produitSousGroupe.NbrLogement, Projet.TypeLigne.produits, produitSousGroupe.IdProduit, groupeSelectionne.IdGroupe, "", copieSousGroupe.IdLigneTransaction, Projet.TypeCategorie.installation, copieSousGroupe.IdSousGroupe, produitSousGroupe.IdLigneInstallation, modifie: true, produitSousGroupe.Cout, produitSousGroupe.Prix, produitSousGroupe.Note, produitSousGroupe.OrdreLigne, false);
										requetesInsert += copieProduitSousGroupe.InsertString();
									}
								}
								else
								{
									Projet copieLigne = new Projet(0, idTransaction, nouveauGroupe.IdGroupe, ligne.Description, ligne.Quantite, ligne.IdUnite, ligne.NbrLogement, Projet.TypeLigne.produits, ligne.IdProduit, groupeSelectionne.IdGroupe, "", ligne.IdLigneTransaction, Projet.TypeCategorie.installation, 0, 0, modifie: true, ligne.Cout, ligne.Prix, ligne.Note, ligne.OrdreLigne, false);
									requetesInsert += copieLigne.InsertString();
								}
							}
							// Renumbering has to come after the installation copies, which read
							// nouveauGroupe.IdGroupe.
							nouveauGroupe.TypeDeCategorie = Projet.TypeCategorie.materiaux;
							currentCount++;
							nouveauGroupe.IdGroupe = currentCount;
							requetesInsert += nouveauGroupe.InsertString();
							if (groupeSelectionneMat != null)
							{
								// Every materials line of the twin group that has a transaction
								// id, except the group header, is written back as a product line.
								List<Projet> lignesMateriaux = lstProjetsMateriaux.FindAll((Projet mat) => mat.TypeDeLigne != Projet.TypeLigne.groupe && mat.IdLigneTransaction > 0 && mat.IdGroupe == groupeSelectionneMat.IdGroupe).ToList();
								foreach (Projet ligneMateriau in lignesMateriaux)
								{
									// Copies go under the new materials number and receive the
									// source row's Cout, Prix, Note and OrdreLigne values.
									Projet copieLigne = new Projet(0, idTransaction, nouveauGroupe.IdGroupe, ligneMateriau.Description, ligneMateriau.Quantite, ligneMateriau.IdUnite, ligneMateriau.NbrLogement, Projet.TypeLigne.produits, ligneMateriau.IdProduit, groupeSelectionneMat.IdGroupe, "", ligneMateriau.IdLigneTransaction, Projet.TypeCategorie.materiaux, 0, 0, modifie: true, ligneMateriau.Cout, ligneMateriau.Prix, ligneMateriau.Note, ligneMateriau.OrdreLigne, false);
									requetesInsert += copieLigne.InsertString();
								}
							}
							numeroCopie++;
						}
						if (!string.IsNullOrWhiteSpace(requetesInsert))
						{
							isModify = Projet.ExecuteQueryText(requetesInsert);
						}
						insertedNouveauGroupeIns = true;
						// lstProjetsVM is emptied before the installation reload. Only this branch
						// resets it.
						lstProjetsVM = new List<Projet>();
						RemplirTblTotalInstallation(true);
						// The materials table is only flagged here and is reloaded at the start of
						// the next clone from the installation tab.
						refreshMateriaux = true;
						isModify = true;
					}
				}
			}
			base.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Runs only after the user has edited the box. Modified is cleared first, so a later
		/// validation with no new edit does nothing. On errors the box gets focus back, but the
		/// validation itself is never cancelled.
		/// </summary>
		private void txtProduit_Validating(object sender, CancelEventArgs e)
		{
			if (!txtProduit.Modified)
			{
				return;
			}
			txtProduit.Modified = false;
			// An empty box returns to free entry: the cost box is shown, enabled and cleared, and
			// txtMaj is enabled again.
			if (string.IsNullOrWhiteSpace(txtProduit.Text.Trim()))
			{
				txtCout.Enabled = true;
				txtCout.Visible = true;
				txtCout.ResetText();
				txtMaj.Enabled = true;
				return;
			}
			object resultat = Methodes.GetProduitStock(txtProduit.Text.Trim(), Methodes.TypeDeRecherche.AucuneCondition, true);
			Produit produit = null;
			// Only a result whose exact type is Produit is accepted. Any other result, including a
			// subclass of Produit, is treated as an invalid number.
			if (resultat != null && resultat.GetType() == typeof(Produit))
			{
				produit = (Produit)resultat;
			}
			if (produit == null)
			{
				MessageBox.Show((!Langue.IsAnglais()) ? "Le numero du produit entré n'est pas valide" : "The product number is invalid", "Attention");
				// The highlight stays until txtProduit_TextChanged restores the window color on
				// the next edit.
				txtProduit.BackColor = Util.GetCouleurTextbox;
				txtProduit.Focus();
				return;
			}
			Categories categories = Singleton.GetInstance.LstCategories2.Find((Categories c) => c.IdCategorie == produit.categorie);
			// Materials reject a category whose ModeDeReservation is nonApplicable unless its
			// AucuneIncidenceEnInv is nonGestionInventaire. Installation rejects nonApplicable and
			// nonGestionInventaire incidences. For example, nonApplicable with
			// nonGestionInventaire passes on materials but fails on installation.
			if (categories.ModeDeReservation == Categories.ModeReservation.nonApplicable && categories.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire && customTabOutil.SelectedTab == tabMateriau)
			{
				MessageBox.Show((!Langue.IsAnglais()) ? "Le numero du produit entré n'est pas valide, vous ne pouvez pas ajouter ce produit dans les matériaux" : "The product number is invalid, you cannot add this product in materials", "Attention");
				txtProduit.ResetText();
				txtProduit.Focus();
			}
			else if ((categories.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonApplicable || categories.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire) && customTabOutil.SelectedTab == tabInstallation)
			{
				MessageBox.Show((!Langue.IsAnglais()) ? "Le numero du produit entré n'est pas valide, vous ne pouvez pas ajouter ce produit dans les installations" : "The product number is invalid, you cannot add this product in installations", "Attention");
				txtProduit.ResetText();
				txtProduit.Focus();
			}
			else
			{
				if (customTabOutil.SelectedTab == tabInstallation)
				{
					// Cost comes from coutAchat and price from PrixDetail of the product's stock
					// record, formatted with the current culture's currency format.
					Stock stockParIdProduit = Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(produit.id);
					txtCout.Text = stockParIdProduit.coutAchat.ToString("C");
					txtPrix.Text = stockParIdProduit.PrixDetail.ToString("C");
				}
				else if (customTabOutil.SelectedTab == tabMateriau)
				{
					// genereStock categories read both values from the product's last stock record
					// in billing data.
					if (categories.ModeDeReservation == Categories.ModeReservation.genereStock)
					{
						Stock dernierStockPourProduit = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(produit.id);
						txtCout.Text = dernierStockPourProduit.coutAchat.ToString("C");
						txtPrix.Text = dernierStockPourProduit.PrixDetail.ToString("C");
					}
					else
					{
						Stock stockParIdProduit2 = Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(produit.id);
						// Cost starts at the average cost. If the available quantity is zero or
						// less, the last paid cost is used. Otherwise the GestionCout of a new
						// Parametre chooses between average and last paid. For example, disponible
						// 0 gives the last coutAchat even when the setting asks for the average.
						// The price always comes from the product's stock record.
						decimal d = Convert.ToDecimal(produit.coutMoyen);
						Stock dernierStockPourProduit2 = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(produit.id);
						Parametre parametre = new Parametre();
						if (Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParProduit(produit.id).disponible <= 0m)
						{
							d = Convert.ToDecimal(dernierStockPourProduit2.coutAchat);
						}
						else if (parametre.GestionCout == Parametre.GestionDuCout.prendreLeCoutMoyen)
						{
							d = Convert.ToDecimal(produit.coutMoyen);
						}
						else if (parametre.GestionCout == Parametre.GestionDuCout.prendreLeDernierCoutPayer)
						{
							d = Convert.ToDecimal(dernierStockPourProduit2.coutAchat);
						}
						txtCout.Text = d.ToString("C");
						txtPrix.Text = stockParIdProduit2.PrixDetail.ToString("C");
					}
				}
				// Users without VoirCoutProduits keep the computed cost in the hidden box but
				// cannot see it or use txtMaj.
				if (!Auth.Usager.Permissions.VoirCoutProduits)
				{
					txtCout.Visible = false;
					txtMaj.Enabled = false;
				}
				// The box is rewritten with the stored product number, and the unit combo index is
				// set to the product's uniteMesure value.
				txtProduit.Text = produit.numero;
				cmbUM.SelectedIndex = produit.uniteMesure;
				// The description handler is detached while the description is filled in, because
				// it clears txtProduit and would erase the number just set.
				txtDescription.TextChanged -= txtDescription_TextChanged;
				// A private-brand name is used when either language has one. In that case the
				// current language's private-brand field is shown, even if only the other
				// language's field is filled.
				if (string.IsNullOrWhiteSpace(produit.marquePriveeFr) && string.IsNullOrWhiteSpace(produit.marquePriveeAn))
				{
					if (Langue.IsAnglais())
					{
						txtDescription.Text = produit.descriptionAn;
					}
					else
					{
						txtDescription.Text = produit.descriptionFr;
					}
				}
				else if (Langue.IsAnglais())
				{
					txtDescription.Text = produit.marquePriveeAn;
				}
				else
				{
					txtDescription.Text = produit.marquePriveeFr;
				}
				txtDescription.TextChanged += txtDescription_TextChanged;
			}
		}

		private void txtQuantite_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		/// <summary>
		/// Only control keys such as Backspace and digits reach the box. char.IsDigit also accepts
		/// non-Latin decimal digits, and text pasted from the clipboard is not filtered here.
		/// </summary>
		private void txtLogement_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Same digit-only rule as txtLogement_KeyPress.
		/// </summary>
		private void Column1_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Clears the error color set when a product number is rejected.
		/// </summary>
		private void txtProduit_TextChanged(object sender, EventArgs e)
		{
			txtProduit.BackColor = SystemColors.Window;
		}

		/// <summary>
		/// A description edited by hand no longer matches a product, so the product number is
		/// cleared.
		/// </summary>
		private void txtDescription_TextChanged(object sender, EventArgs e)
		{
			txtDescription.BackColor = SystemColors.Window;
			txtProduit.ResetText();
		}

		/// <summary>
		/// Each tab switch clears the screen with ViderEcran, calls RefreshComboBox(true), selects
		/// the first group entry and disables both entry panels.
		/// </summary>
		private void customTabOutil_SelectedIndexChanged(object sender, EventArgs e)
		{
			ViderEcran();
			RefreshComboBox(true);
			cmbGroupe.SelectedIndex = 0;
			customPnlProduit.Enabled = false;
			customPnlInstallation.Enabled = false;
			if (customTabOutil.SelectedTab == tabMateriau)
			{
				label8.Text = (Langue.IsAnglais() ? "Add a product" : "Ajouter un produit");
				customPnlInstallation.Visible = false;
				customPnlProduit.Location = new Point(3, 119);
				// Invoices and sales slips show the delivery-slip button, so the product panel
				// moves down from 119 to 146 to make room for it.
				if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.facture || transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
				{
					btnGenererBonLivraison.Visible = true;
					customPnlProduit.Location = new Point(3, 146);
				}
				// Each branch attaches the active grid's CellValueNeeded handler and detaches the
				// other grid's handler.
				dgvGroupesIns.CellValueNeeded -= dgvGroupesIns_CellValueNeeded;
				dgvGroupes.CellValueNeeded += dgvGroupes_CellValueNeeded;
				loadAutoCompleteDescription();
			}
			else if (customTabOutil.SelectedTab == tabInstallation)
			{
				label8.Text = (Langue.IsAnglais() ? "Add an installation" : "Ajouter une installation");
				customPnlInstallation.Visible = true;
				// On installation, the installation panel takes the top position at 119 and the
				// product panel moves down to 286 below it.
				customPnlProduit.Location = new Point(3, 286);
				customPnlCout.Visible = true;
				customPnlBoutons.Location = new Point(22, 154);
				customPnlInstallation.Location = new Point(3, 119);
				btnGenererBonLivraison.Visible = false;
				dgvGroupesIns.CellValueNeeded += dgvGroupesIns_CellValueNeeded;
				dgvGroupes.CellValueNeeded -= dgvGroupes_CellValueNeeded;
			}
		}
	}
}
