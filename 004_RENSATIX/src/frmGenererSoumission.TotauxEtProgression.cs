/*
 * Works out totals for installation sub-groups and detailed products, and resolves the current
 * product with its category and stock. It updates the progress bar and step label from any thread
 * and checks on close whether saved lines' cost or price differ from their quotation values,
 * offering to regenerate. It copies a new line order onto other groups with identical content and
 * decides whether lines may still be edited given orders and deliveries. It also handles the group
 * combo, product search and quantity fields. Everything reads the shared lists
 * lstProjetsMateriaux, lstProjetsInstallation and lstProjetsInstallationGlobal, so those must be
 * filled before these methods run.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
	public partial class frmGenererSoumission : QRibbonForm
	{
		/// <summary>
		/// Sums Cout over sub-group rows of lstProjetsInstallation with the same product id, exact
		/// (case-sensitive) description and unique flag, and returns 0 when no row matches.
		/// </summary>
		private decimal getTotalCoutSousGroupe(int idproduit, string description, bool unique)
		{
			decimal totalCout = default(decimal);
			using (List<Projet>.Enumerator enumSousGroupes = this.lstProjetsInstallation.FindAll((Projet p) => p.TypeDeLigne == Projet.TypeLigne.sousgroupe && p.Description == description && p.IdProduit == idproduit && p.EstUnique == unique).GetEnumerator())
			{
				while (enumSousGroupes.MoveNext())
				{
					Projet projet = enumSousGroupes.Current;
					totalCout += projet.Cout;
				}
			}
			return totalCout;
		}

		/// <summary>
		/// Uses the same filter as getTotalCoutSousGroupe but sums Prix, so the two predicates must
		/// stay identical for cost and price totals to describe the same rows.
		/// </summary>
		private decimal getTotalPrixSousGroupe(int idproduit, string description, bool unique)
		{
			decimal totalPrix = default(decimal);
			using (List<Projet>.Enumerator enumSousGroupes = this.lstProjetsInstallation.FindAll((Projet p) => p.TypeDeLigne == Projet.TypeLigne.sousgroupe && p.Description == description && p.IdProduit == idproduit && p.EstUnique == unique).GetEnumerator())
			{
				while (enumSousGroupes.MoveNext())
				{
					Projet projet = enumSousGroupes.Current;
					totalPrix += projet.Prix;
				}
			}
			return totalPrix;
		}

		private decimal getTotalProduitDetaille(int idproduit, string description, decimal cout, decimal prix, bool unique, string pose, int produitpose)
		{
			decimal totalQuantite = default(decimal);
			using (List<Projet>.Enumerator enumLignes = this.lstProjetsInstallationGlobal.FindAll((Projet p) => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdSousGroupe > 0 && p.IdProduit == idproduit && p.Description.ToUpper() == description.ToUpper() && p.Cout == cout && p.Prix == prix && p.EstUnique == unique && p.DescriptionPose.ToUpper() == pose.ToUpper() && p.IdProduitPoseForf == produitpose).GetEnumerator())
			{
				while (enumLignes.MoveNext())
				{
					Projet projet = enumLignes.Current;
					totalQuantite += projet.Quantite * projet.NbrLogement;
				}
			}
			return totalQuantite;
		}

		/// <summary>
		/// Fills by ref only what the caller left null. The product is looked up from txtProduit,
		/// and the category is always re-read from the cached list, replacing any passed in. For
		/// categories not in genereStock mode, a null stock becomes the product's last stock. In
		/// genereStock mode that happens only when prendreDernierStckSiNull is true.
		/// </summary>
		private void IdentifierProduitEnCours(ref Produit produit, ref Stock stck, ref Categories categorie, bool prendreDernierStckSiNull)
		{
			if (!string.IsNullOrWhiteSpace(this.txtProduit.Text) && produit == null)
			{
				produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(this.txtProduit.Text.Trim(), null, null, true);
			}
			if (produit != null)
			{
				int idCat = produit.categorie;
				// idCat is copied to a local so the lambda captures a plain int rather than the
				// ref parameter, which C# lambdas cannot capture.
				categorie = Singleton.GetInstance.LstCategories2.Find((Categories c) => c.IdCategorie == idCat);
				if (stck == null && categorie.ModeDeReservation != Categories.ModeReservation.genereStock)
				{
					stck = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(produit.id, null, null, true);
					// Returning here only skips the genereStock test below, which cannot match
					// anyway since this branch needs the other mode.
					return;
				}
				if (stck == null && categorie.ModeDeReservation == Categories.ModeReservation.genereStock && prendreDernierStckSiNull)
				{
					stck = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(produit.id, null, null, true);
				}
			}
		}

		/// <summary>
		/// Off the UI thread this re-enters itself through Invoke, which blocks the worker until
		/// the maximum is applied. On the UI thread it sets the value and repaints at once with
		/// Update.
		/// </summary>
		public void SetMax(int value)
		{
			if (!this.pbQuantite.InvokeRequired)
			{
				this.pbQuantite.Maximum = value;
				this.pbQuantite.Update();
				return;
			}
			frmGenererSoumission.myMaxDelegate method = new frmGenererSoumission.myMaxDelegate(this.SetMax);
			base.Invoke(method, new object[]
			{
				value
			});
		}

		/// <summary>
		/// Unlike SetMax, this uses BeginInvoke, so a worker thread queues the update and carries
		/// on without waiting.
		/// </summary>
		public void SetProgress(int value)
		{
			if (this.pbQuantite.InvokeRequired)
			{
				frmGenererSoumission.myDelegate method = new frmGenererSoumission.myDelegate(this.SetProgress);
				base.BeginInvoke(method, new object[]
				{
					value
				});
				return;
			}
			// Values above Maximum are dropped rather than clamped: with Maximum 50, a call with
			// 60 leaves the bar where it was.
			if (value <= this.pbQuantite.Maximum)
			{
				this.pbQuantite.Value = value;
				this.pbQuantite.Update();
			}
		}

		/// <summary>
		/// Marshals like SetMax, blocking through Invoke. It decides on marshalling from pbQuantite
		/// although it updates lblEtape.
		/// </summary>
		public void SetQuantite(string message)
		{
			if (!this.pbQuantite.InvokeRequired)
			{
				this.lblEtape.Text = message;
				this.lblEtape.Update();
				return;
			}
			frmGenererSoumission.myLabelDelegate method = new frmGenererSoumission.myLabelDelegate(this.SetQuantite);
			base.Invoke(method, new object[]
			{
				message
			});
		}

		/// <summary>
		/// Finds the materials group row for p's group. Groups with a negative id give 0 without a
		/// database call. Otherwise it asks the database for the shipped quantity, keyed by p's
		/// transaction line and the group row's IdProjet.
		/// </summary>
		public decimal getQteExpedie(Projet p)
		{
			decimal result = default(decimal);
			Projet projet = this.lstProjetsMateriaux.Find((Projet pr) => pr.TypeDeLigne == Projet.TypeLigne.groupe && pr.IdGroupe == p.IdGroupe);
			if (projet.IdGroupe < 0)
			{
				return decimal.Zero;
			}
			result = Singleton.GetInstance.GetDatabase.GetFacturation.GetQteExpedieParGroupe(p.IdLigneTransaction, projet.IdProjet);
			return result;
		}

		/// <summary>
		/// If refreshMateriaux is set, the materials table is rebuilt first so the comparison sees
		/// current lines. Materials are checked in memory, while installation lines are read fresh
		/// from the database. If any price change is found, the user is asked in the current
		/// language, and Yes runs the generate handler directly.
		/// </summary>
		public void VerifierPrixFermeture()
		{
			if (this.refreshMateriaux)
			{
				this.RemplirTblTotalMateriaux(true, true);
			}
			bool prixModifie = false;
			// A line counts as changed when it is saved on the transaction (IdLigneTransaction >
			// 0) and its Cout or Prix differs from CoutSoumission or PrixSoumission.
			if (this.lstProjetsMateriaux.Find((Projet pr) => pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdLigneTransaction > 0 && (pr.Cout != pr.CoutSoumission || pr.Prix != pr.PrixSoumission)) != null)
			{
				prixModifie = true;
			}
			// A dedicated connection is opened only for this one read and then closed and disposed
			// before the list is inspected.
			Connexion connexion = new Connexion(true);
			connexion.MySqlCommande.Connection.Open();
			MySqlCommand mySqlCommande = connexion.MySqlCommande;
			List<Projet> lstProjetInstallationParIdTransaction = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstProjetInstallationParIdTransaction(mySqlCommande, this.idTransaction, false);
			connexion.MySqlCommande.Connection.Close();
			connexion.Dispose();
			// Installation products directly in a group (IdSousGroupe == 0) are tested first.
			// Sub-group products are tested only if none of those changed, and only those with an
			// installation line id.
			if (lstProjetInstallationParIdTransaction.Find((Projet pr) => pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdSousGroupe == 0 && pr.IdLigneTransaction > 0 && (pr.Cout != pr.CoutSoumission || pr.Prix != pr.PrixSoumission)) != null)
			{
				prixModifie = true;
			}
			else if (lstProjetInstallationParIdTransaction.Find((Projet pr) => pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdSousGroupe > 0 && pr.IdLigneTransaction > 0 && pr.IdLigneInstallation > 0 && (pr.Cout != pr.CoutSoumission || pr.Prix != pr.PrixSoumission)) != null)
			{
				prixModifie = true;
			}
			if (prixModifie)
			{
				string message = string.Empty;
				if (Langue.IsAnglais())
				{
					message = "Some changes have been made in the current window. Would you like to update the quotation grid to reflect current changes?";
				}
				else
				{
					message = "Certains changements importants ont été effectués dans la fenêtre en cours. Désirez-vous mettre à jour la grille de soumission pour réfléter les changements actuels?";
				}
				if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
				{
					// ignorerMessageGenerer is set before the call, and the handler gets null
					// sender and arguments.
					this.ignorerMessageGenerer = true;
					this.qitmGenerer_MenuItemActivated(null, null);
				}
			}
		}

		/// <summary>
		/// Looks at every other saved materials group (IdGroupe &gt;= 0, not ignorerCeIdGroupe). If
		/// its product lines, sorted by OrdreLigne, match lstOriginal position by position on
		/// product, description (case-insensitive), price, cost and unique flag, it copies each
		/// lstModifie line's OrdreLigne onto the matching line there. It returns the concatenated
		/// UpdateOrdreLigneString output, or an empty string when no group matches. Example: group
		/// A goes from [X,Y] to [Y,X], and group B holding the same [X,Y] gets the same new order
		/// values.
		/// </summary>
		private string traiterGroupeSimilaireMateriaux(List<Projet> lstOriginal, int ignorerCeIdGroupe, List<Projet> lstModifie)
		{
			List<Projet> groupes = this.lstProjetsMateriaux.FindAll((Projet p) => p.TypeDeLigne == Projet.TypeLigne.groupe && p.IdGroupe >= 0 && ignorerCeIdGroupe != p.IdGroupe);
			string requetes = string.Empty;
			using (List<Projet>.Enumerator enumGroupes = groupes.GetEnumerator())
			{
				while (enumGroupes.MoveNext())
				{
					Projet p = enumGroupes.Current;
					// !p.EstNote tests the group row, not each line, so a note group yields no
					// lines at all.
					List<Projet> lignesGroupe = (from o in this.lstProjetsMateriaux.FindAll((Projet pr) => pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdGroupe == p.IdGroupe && !p.EstNote)
					orderby o.OrdreLigne
					select o).ToList<Projet>();
					// Equal counts keep the indexed comparison in range, and because the
					// comparison is positional, lstOriginal must already be in OrdreLigne order.
					if (lignesGroupe.Count == lstOriginal.Count)
					{
						bool groupeIdentique = true;
						for (int i = 0; i < lstOriginal.Count; i++)
						{
							Projet projet = lstOriginal[i];
							Projet ligneComparee = lignesGroupe[i];
							if (projet.IdProduit != ligneComparee.IdProduit || projet.Description.ToUpper() != ligneComparee.Description.ToUpper() || projet.Prix != ligneComparee.Prix || projet.Cout != ligneComparee.Cout || projet.EstUnique != ligneComparee.EstUnique)
							{
								groupeIdentique = false;
								break;
							}
						}
						if (groupeIdentique)
						{
							for (int j = 0; j < lstModifie.Count; j++)
							{
								Projet modifie = lstModifie[j];
								// A line is matched on content, not position, so lstModifie may be
								// in its new order.
								Projet ligneCorrespondante = lignesGroupe.Find((Projet d) => d.IdProduit == modifie.IdProduit && d.Description.ToUpper() == modifie.Description.ToUpper() && d.Cout == modifie.Cout && d.Prix == modifie.Prix && d.EstUnique == modifie.EstUnique);
								if (ligneCorrespondante != null)
								{
									ligneCorrespondante.OrdreLigne = modifie.OrdreLigne;
									requetes += ligneCorrespondante.UpdateOrdreLigneString();
								}
							}
						}
					}
				}
			}
			return requetes;
		}

		/// <summary>
		/// Installation counterpart of traiterGroupeSimilaireMateriaux. A group's content is its
		/// direct products (IdSousGroupe == 0) together with its sub-group rows, ordered by
		/// OrdreLigne. Line type must match at each position, while price and cost are compared
		/// only for product rows.
		/// </summary>
		private string traiterGroupeSimilaireInstallation(List<Projet> lstOriginal, int ignorerCeIdGroupe, List<Projet> lstModifie)
		{
			List<Projet> groupes = this.lstProjetsInstallation.FindAll((Projet p) => p.TypeDeLigne == Projet.TypeLigne.groupe && p.IdGroupe >= 0 && ignorerCeIdGroupe != p.IdGroupe);
			string requetes = string.Empty;
			using (List<Projet>.Enumerator enumGroupes = groupes.GetEnumerator())
			{
				while (enumGroupes.MoveNext())
				{
					Projet p = enumGroupes.Current;
					// Products inside sub-groups are left out, so only the top-level order within
					// a group is compared and propagated.
					List<Projet> lignesGroupe = (from o in this.lstProjetsInstallation.FindAll((Projet pr) => (pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdSousGroupe == 0 || pr.TypeDeLigne == Projet.TypeLigne.sousgroupe) && pr.IdGroupe == p.IdGroupe && !p.EstNote)
					orderby o.OrdreLigne
					select o).ToList<Projet>();
					if (lignesGroupe.Count == lstOriginal.Count)
					{
						bool groupeIdentique = true;
						for (int i = 0; i < lstOriginal.Count; i++)
						{
							Projet projet = lstOriginal[i];
							Projet ligneComparee = lignesGroupe[i];
							if (projet.TypeDeLigne != ligneComparee.TypeDeLigne || projet.IdProduit != ligneComparee.IdProduit || projet.Description.ToUpper() != ligneComparee.Description.ToUpper() || (projet.TypeDeLigne == Projet.TypeLigne.produits && projet.Prix != ligneComparee.Prix) || (projet.TypeDeLigne == Projet.TypeLigne.produits && projet.Cout != ligneComparee.Cout) || projet.EstUnique != ligneComparee.EstUnique)
							{
								groupeIdentique = false;
								break;
							}
						}
						if (groupeIdentique)
						{
							for (int j = 0; j < lstModifie.Count; j++)
							{
								Projet modifie = lstModifie[j];
								// Mirrors the comparison above: cost and price are required to
								// match only when the modified row is a product.
								Projet ligneCorrespondante = lignesGroupe.Find((Projet d) => d.TypeDeLigne == modifie.TypeDeLigne && d.IdProduit == modifie.IdProduit && d.Description.ToUpper() == modifie.Description.ToUpper() && (modifie.TypeDeLigne != Projet.TypeLigne.produits || d.Cout == modifie.Cout) && (modifie.TypeDeLigne != Projet.TypeLigne.produits || d.Prix == modifie.Prix) && d.EstUnique == modifie.EstUnique);
								if (ligneCorrespondante != null)
								{
									ligneCorrespondante.OrdreLigne = modifie.OrdreLigne;
									requetes += ligneCorrespondante.UpdateOrdreLigneString();
								}
							}
						}
					}
				}
			}
			return requetes;
		}

		/// <summary>
		/// Returns true when editing must be blocked. Any transaction other than a quotation
		/// (soumission) or sale (bonDeVente) is blocked, and a quotation never is. For a sale, a
		/// materials line is blocked once it is part of an order or delivery, and an installation
		/// line once it is part of an installer order. projet takes precedence over lstProjets, and
		/// with both null the result is false.
		/// </summary>
		private bool NePeutPasModifier(Projet projet, List<Projet> lstProjets = null, bool estmateriaux = false)
		{
			if (this.transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
			{
				if (this.transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.bonDeVente)
				{
					return true;
				}
				if (estmateriaux)
				{
					if (projet != null)
					{
						// Lines with no saved transaction line (IdLigneTransaction <= 0) are never
						// checked against the database.
						if (projet.IdLigneTransaction > 0 && (Singleton.GetInstance.GetDatabase.GetFacturation.FaitPartieDuneCommande(projet.IdLigneTransaction, null, null) || Singleton.GetInstance.GetDatabase.GetFacturation.FaitPartieDuneLivraison(projet.IdLigneTransaction, null, null)))
						{
							return true;
						}
					}
					else if (lstProjets != null)
					{
						// One or two database calls are made per saved line, stopping at the first
						// blocked one.
						foreach (Projet ligneMateriau in lstProjets.FindAll((Projet pr) => pr.IdLigneTransaction > 0))
						{
							if (Singleton.GetInstance.GetDatabase.GetFacturation.FaitPartieDuneCommande(ligneMateriau.IdLigneTransaction, null, null) || Singleton.GetInstance.GetDatabase.GetFacturation.FaitPartieDuneLivraison(ligneMateriau.IdLigneTransaction, null, null))
							{
								return true;
							}
						}
					}
				}
				else
				{
					if (projet != null)
					{
						if (projet.IdLigneTransaction > 0 && Singleton.GetInstance.GetDatabase.GetFacturation.FaitPartieDuneCommandePoseur(projet.IdLigneTransaction, projet.IdLigneInstallation, true, null, null))
						{
							return true;
						}
					}
					else if (lstProjets != null)
					{
						foreach (Projet ligneInstallation in lstProjets.FindAll((Projet pr) => pr.IdLigneTransaction > 0))
						{
							if (Singleton.GetInstance.GetDatabase.GetFacturation.FaitPartieDuneCommandePoseur(ligneInstallation.IdLigneTransaction, ligneInstallation.IdLigneInstallation, true, null, null))
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// The early return relies on enum order: every transaction type declared after bonDeVente
		/// leaves the form untouched. A blank group disables entry panels and frees txtLogement,
		/// and otherwise they are enabled before the tab-specific lookup.
		/// </summary>
		private void cmbGroupe_TextChanged(object sender, EventArgs e)
		{
			if (this.transactionEnCours.TypeTransaction > Transaction.TypeDeTransaction.bonDeVente)
			{
				return;
			}
			if (string.IsNullOrWhiteSpace(this.cmbGroupe.Text))
			{
				this.customPnlProduit.Enabled = false;
				this.customPnlInstallation.Enabled = false;
				this.cmbSousGroupe.Enabled = false;
				this.txtLogement.ResetText();
				this.txtLogement.Enabled = true;
			}
			else
			{
				this.customPnlProduit.Enabled = true;
				this.customPnlInstallation.Enabled = true;
				this.cmbSousGroupe.Enabled = true;
			}
			if (this.customTabOutil.SelectedTab == this.tabMateriau)
			{
				// Only saved groups (IdGroupe >= 0) are searched by exact trimmed name.
				Projet projet = this.lstProjetsMateriaux.Find((Projet p) => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe.Trim() == this.cmbGroupe.Text.Trim() && p.IdGroupe >= 0);
				if (projet != null)
				{
					// When the group already has a product, its dwelling count is fixed, so
					// txtLogement shows it locked and the group can be reproduced.
					Projet ligneMateriau = this.lstProjetsMateriaux.Find((Projet p) => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdGroupe == projet.IdGroupe);
					if (ligneMateriau != null)
					{
						this.txtLogement.Text = ligneMateriau.NbrLogement.ToString();
						this.txtLogement.Enabled = false;
						this.btnReproduireGroupe.Enabled = true;
						return;
					}
					// The installation table is rebuilt first when flagged, so the search below
					// sees current rows.
					if (this.refreshInstallation)
					{
						this.RemplirTblTotalInstallation(true, false);
					}
					Projet groupeInstallation = this.lstProjetsInstallation.Find((Projet p) => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe.Trim().ToUpper() == this.cmbGroupe.Text.Trim().ToUpper() && p.IdGroupe == projet.IdGroupe);
					if (groupeInstallation != null)
					{
						Projet ligneInstallation = this.lstProjetsInstallation.Find((Projet p) => (p.TypeDeLigne == Projet.TypeLigne.produits || p.TypeDeLigne == Projet.TypeLigne.sousgroupe) && p.IdGroupe == groupeInstallation.IdGroupe);
						if (ligneInstallation != null)
						{
							this.txtLogement.Text = ligneInstallation.NbrLogement.ToString();
							this.txtLogement.Enabled = false;
							this.btnReproduireGroupe.Enabled = true;
							return;
						}
					}
				}
				else
				{
					this.txtLogement.ResetText();
					// A name matching an unsaved group (negative id) defaults the dwelling count
					// to 1, still editable.
					Projet groupeIdNegatif = this.lstProjetsMateriaux.Find((Projet p) => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe.Trim() == this.cmbGroupe.Text.Trim() && p.IdGroupe < 0);
					if (groupeIdNegatif != null)
					{
						this.txtLogement.Text = "1";
					}
					this.btnReproduireGroupe.Enabled = false;
					this.txtLogement.Enabled = true;
					return;
				}
			}
			else if (this.customTabOutil.SelectedTab == this.tabInstallation)
			{
				// The installation tab uses the installation group's own lines first and falls
				// back to the materials group with the same id for the dwelling count.
				if (this.lstProjetsInstallation.Find((Projet p) => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe.Trim() == this.cmbGroupe.Text.Trim() && p.IdGroupe >= 0) != null)
				{
					this.btnReproduireGroupe.Enabled = true;
					Projet groupeInstallation = this.lstProjetsInstallation.Find((Projet p) => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe.Trim() == this.cmbGroupe.Text.Trim() && p.IdGroupe >= 0);
					this.cmbGroupe.SelectedValue = groupeInstallation.IdGroupe;
					Projet ligneInstallation = this.lstProjetsInstallation.Find((Projet p) => (p.TypeDeLigne == Projet.TypeLigne.produits || p.TypeDeLigne == Projet.TypeLigne.sousgroupe) && p.IdGroupe == groupeInstallation.IdGroupe);
					if (ligneInstallation != null)
					{
						this.txtLogement.Text = ligneInstallation.NbrLogement.ToString();
						this.txtLogement.Enabled = false;
					}
					else
					{
						Projet groupeMateriaux = this.lstProjetsMateriaux.Find((Projet p) => p.TypeDeLigne == Projet.TypeLigne.groupe && p.IdGroupe == groupeInstallation.IdGroupe);
						if (groupeMateriaux != null)
						{
							Projet ligneMateriau = this.lstProjetsMateriaux.Find((Projet p) => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdGroupe == groupeMateriaux.IdGroupe);
							if (ligneMateriau != null)
							{
								this.txtLogement.Text = ligneMateriau.NbrLogement.ToString();
								this.txtLogement.Enabled = false;
							}
						}
					}
				}
				else if (this.lstProjetsInstallation.Find((Projet p) => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe.Trim() == this.cmbGroupe.Text.Trim() && p.IdGroupe == -1) != null)
				{
					this.btnReproduireGroupe.Enabled = false;
					this.cmbGroupe.SelectedValue = this.lstProjetsInstallation.Find((Projet p) => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe.Trim() == this.cmbGroupe.Text.Trim() && p.IdGroupe == -1).IdGroupe;
					this.txtLogement.Text = "1";
					this.txtLogement.Enabled = true;
				}
				else
				{
					this.txtLogement.ResetText();
					this.btnReproduireGroupe.Enabled = false;
					this.txtLogement.Enabled = true;
					this.cmbSousGroupe.ResetText();
				}
				// SelectedItem is null when the name was typed rather than picked, so
				// SelectedValue is set from the matching group before the sub-group combo is
				// refreshed. The stored name is compared untrimmed here.
				if (this.lstProjetsInstallation.Find((Projet p) => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe == this.cmbGroupe.Text.Trim()) != null && this.cmbGroupe.SelectedItem == null)
				{
					this.cmbGroupe.SelectedValue = this.lstProjetsInstallation.Find((Projet p) => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe == this.cmbGroupe.Text.Trim()).IdGroupe;
					this.RefreshComboBoxSousGroupe(true);
					return;
				}
				if (this.lstProjetsInstallation.Find((Projet p) => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe == this.cmbGroupe.Text.Trim()) != null)
				{
					this.RefreshComboBoxSousGroupe(true);
				}
			}
		}

		/// <summary>
		/// After the search dialog closes with a selection, the code is put in txtProduit, marked
		/// as modified and passed to the Validating handler, so it is processed as if typed.
		/// </summary>
		private void btnRechercherProduit_Click(object sender, EventArgs e)
		{
			frmRechercheInv3 frmRechercheInv = new frmRechercheInv3(this.txtProduit.Text.Trim(), false, false, false);
			frmRechercheInv.ShowDialog();
			if (frmRechercheInv.ProduitSelectionne != null)
			{
				this.txtProduit.Text = frmRechercheInv.ProduitSelectionne.CodeProduit;
				this.txtProduit.Modified = true;
				this.txtProduit_Validating(null, null);
			}
		}

		/// <summary>
		/// The unit combo is enabled only while a non-blank quantity is entered.
		/// </summary>
		private void txtQuantite_TextChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(this.txtQuantite.Text.Trim()))
			{
				this.cmbUM.Enabled = false;
				return;
			}
			this.cmbUM.Enabled = true;
		}
	}
}
