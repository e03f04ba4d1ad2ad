/*
 * Loads a preparation slip into the form when its number is typed or picked from the search form,
 * then sets which header fields and ribbon items can be used. The choice depends on the sale type,
 * the slip type, the install status and whether the slip was printed. txtNumero_Validating is the
 * central path: it looks up the slip, fills the header, relabels the date and provider captions by
 * slip type, reloads lstDetails and redraws the grid. The search button feeds that same path,
 * while the reactivation link and the checkbox handler go through the shared Enregistrer save.
 * UpdateFlagsLivraison and txtNumero_Validating each open their own Connexion, query through its
 * command, and close and dispose it before returning.
 */
#region Librairies...
using Dapper;
using RENSATIX.Entites;
using RENSATIX.Properties;
using System;
using System.Windows.Forms;
using System.Drawing;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using ClosedXML.Excel;
using System.Linq;
using System.ComponentModel;
#endregion
namespace RENSATIX
{
    public partial class frmBonPreparation : QRibbonForm
    {
        #region METHODE
        /// <summary>
        /// Méthode qui modifie le texte du bouton supprimer selon le nombre de ligne sélectionné 
        /// </summary>
        void ChangerLignesSelectionnes ()
        {
            // Only header rows (entete) are counted, so a selected detail row alone does not
            // change the caption. One or more selected headers turn the button into "delete
            // selected"; none turns it back into "cancel all".
            if (lstDetails.Count(l => l.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete && l.Selectionne) > 0)
            {
                qitmAnnulerTout.Title = "Supprimer les lignes sélectionnées";

                // The French caption is set first and then overwritten when the interface is in
                // English; the same pattern is used throughout the file.
                if (Langue.IsAnglais())
                    qitmAnnulerTout.Title = "Delete selected rows";
            }
            else
            {
                qitmAnnulerTout.Title = "Annuler tout";

                if (Langue.IsAnglais())
                    qitmAnnulerTout.Title = "Cancel all";
            }
        }

        /// <summary>
        /// Recomputes the reservation flags of each header row in lstDetails. For each row it
        /// queries the line's transaction detail, product, category, priorities and inventory over
        /// one connection opened here, then repaints the grid.
        /// </summary>
        void UpdateFlagsLivraison ()
        {
            pnlLegende.Visible = true;
            Cursor = Cursors.AppStarting;
            Connexion conn = new Connexion(true);
            conn.MySqlCommande.Connection.Open();
            var cmd = conn.MySqlCommande;

            foreach (VirtualMode.VmLivraison vm in lstDetails.FindAll(d => d.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete))
            {
                // Both flags are cleared before any test, so a row skipped below ends with no
                // reservation flag left over from an earlier pass.
                vm.ReserveAutreSuccursale = false;
                vm.ReserveEnCommande = false;

                // Rows with no quantity to deliver are left unflagged, for example QteALiv null, 0
                // or -2.
                if (vm.QteALiv == null || vm.QteALiv <= 0)
                    continue;

                if (vm.LivraisonVentile != VirtualMode.VmLivraison.Detaille.aucuneVentilation)
                {
                    if (vm.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete)
                        continue;
                }

                else
                {
                    // The product is fetched only when the detail carries an IdProduit, and its
                    // category is found in the cached LstCategories2.
                    var det = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(conn.MySqlCommande, vm.IdLigneTransaction);
                    Produit prod = null;
                    Categories cat = null;

                    if (det.IdProduit != null)
                        prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(conn.MySqlCommande, det.IdProduit.Value);


                    if (prod != null)
                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                    // The row is skipped when no category is found, which includes the case where
                    // there is no product. It is also skipped when the category has no reservation
                    // mode and is neither an ordered service nor outside inventory management.
                    if (cat == null || (cat.ModeDeReservation == Categories.ModeReservation.nonApplicable && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire))
                        continue;

                    // Ordered-service categories are skipped as well. Only categories with a
                    // reservation mode, or without inventory management, go on.
                    if (cat != null && cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
                        continue;


                    // Priorities are read only when the product does not ignore reservations and
                    // its category manages inventory.
                    if (!prod.IgnorerReserve && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
                    {
                        var lstPrio = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteGroupe(conn.MySqlCommande, vm.IdLigneTransaction, null);

                        // ReserveEnCommande becomes true if any priority for this line reserves on
                        // an order.
                        if (lstPrio.Find(p => p.QteReserveSur == Transaction.Priorite.ReserveSur.commande) != null)
                            vm.ReserveEnCommande = true;

                        else
                            vm.ReserveEnCommande = false;

                        // With a branch loaded, a priority held by any other branch marks the row.
                        // For example, with idSuccursale 2 and priorities in branches 2 and 5, the
                        // flag is true. With idSuccursale 0 it stays false.
                        if (idSuccursale > 0 && lstPrio.Find(p => p.IdSuccursale != idSuccursale) != null)
                            vm.ReserveAutreSuccursale = true;

                        else
                            vm.ReserveAutreSuccursale = false;

                        if (prod != null)
                        {
                            var inv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParProduit(conn.MySqlCommande, prod.id, true);

                            // InventaireEnMain is only ever set to true here, when the product has
                            // stock in hand.
                            if (inv.enmain > 0)
                                vm.InventaireEnMain = true;
                        }
                    }
                }
            }

            // Repaints the grid so the new flags show.
            dgvDetail.Refresh();
            conn.MySqlCommande.Connection.Close();
            conn.Dispose();

            Cursor = Cursors.Default;
        }

        /// <summary>Évènement qui charge le bon de préparation correspondant au numéro saisi</summary>
        private void txtNumero_Validating(object sender, CancelEventArgs e)
        {
            // Modified is false when the text was not edited or was reset after a load, so leaving
            // the field does not reload the same slip. The search button sets it to true to force
            // a load.
            if (!txtNumero.Modified)
                return;

            // An empty number clears and locks the header, then reloads the lines of the whole
            // transaction (idTransac) rather than those of one slip.
            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                ViderChampsEntete();
                BloquerChampEntete();
                lstDetails = VirtualMode.VmLivraison.GetLstLivraisonParTransac(idTransac);
                RemplirTbl(true);
                return;
            }

            Connexion conn = new Connexion(true);
            conn.MySqlCommande.Connection.Open();
            var cmd = conn.MySqlCommande;

            // When a slip is already loaded and LigneTousLivre returns false, the previous number
            // is put back and nothing else loads, so the current slip stays on screen.
            if (idLivraison > 0 && (!LigneTousLivre(conn.MySqlCommande, false, typeLivraisonEnCours, true) || string.IsNullOrWhiteSpace(txtNumero.Text)))
            {
                txtNumero.Text = Livraisons.GetNumeroParLivraison(idLivraison);
                txtNumero.Modified = false;
                conn.MySqlCommande.Connection.Close();
                conn.Dispose();
                return;
            }

            Livraisons liv = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParNumero(cmd, txtNumero.Text.Trim());

            // For an unknown number, Modified stays true, so leaving the field again retries the
            // lookup. The highlight colour is cleared by txtNumero_TextChanged as soon as the user
            // types.
            if (liv == null)
            {
                var msg = "Le numéro du bon de préparation saisie n'existe pas";

                if (Langue.IsAnglais())
                    msg = "The preparation slip number entered does not exist";

                MessageBox.Show(msg, "Attention");
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
                conn.MySqlCommande.Connection.Close();
                conn.Dispose();
                return;
            }

            Cursor = Cursors.AppStarting;

            if (typeTransac != Transaction.TypeDeTransaction.facture && typeTransac != Transaction.TypeDeTransaction.annule)
                qitmImporter.Enabled = true;

            ViderChampsEntete();
            // statut is null when liv.Statut matches no install status; the tests below treat null
            // as a status that does not force a lock.
            TypeEntite statut = Singleton.GetInstance.LstStatutInstallation.Find(st => st.Id == liv.Statut);
            // idLivraison and typeLivraisonEnCours set here are the state read by the other
            // handlers of the form.
            idLivraison = liv.IdLivraison;
            typeLivraisonEnCours = liv.TypeDeLivraison;

            if (!Singleton.GetInstance.GetModuleDistributeurActif)
                qToolBar1.Visible = true;

            qitmEtiquette.Enabled = true;
            qitmImporter.Enabled = true;

            // bloquer stays true for an invoiced or cancelled sale, a cancelled slip, or statut 3,
            // 4, 7, 9 or 10. Otherwise the header locks only when the slip is printed and the user
            // lacks ModLivraisonImprimee. For example, an open sale at statut 1 that is printed
            // locks for a user without that permission and unlocks for one who has it.
            bool bloquer = true;

            if (typeTransac != Transaction.TypeDeTransaction.facture && typeTransac != Transaction.TypeDeTransaction.annule
                && (statut == null || (statut.Numero != 4 && statut.Numero != 7 && statut.Numero != 9 && statut.Numero != 10 && statut.Numero != 3))
                && liv.TypeDeLivraison != Livraisons.TypeLivraison.annule)
                bloquer = liv.Imprime && !Auth.Usager.Permissions.ModLivraisonImprimee;

            if (bloquer)
            {
                BloquerChampEntete();
                qitmImprimer.Enabled = true;
                qitmCourriel.Enabled = true;
                qitmEtiquette.Enabled = true;
                qitmBonDeTravail.Enabled = true;
                qitmCommandeFS.Enabled = true;
                qitmImporter.Enabled = false;

                // Status 3 reopens the comment, branch, the two checkboxes and the three numeric
                // text boxes, even though the header is otherwise locked.
                if (statut != null && statut.Numero == 3)
                {
                    txtCommentaire.Enabled = true;
                    txtEtages.Enabled = true;
                    txtHeuresReserve.Enabled = true;
                    txtNbreUnites.Enabled = true;
                    cmbSuccursale.Enabled = true;
                    chkMaterielRemisSurPlace.Enabled = true;
                    chkDocRemisPoseur.Enabled = true;
                }

                else if ((statut == null || statut.Numero != 9) && liv.TypeDeLivraison != Livraisons.TypeLivraison.annule && typeTransac != Transaction.TypeDeTransaction.annule)
                {
                    // Outside status 3, txtEtages, txtHeuresReserve and txtNbreUnites stay
                    // editable unless the status is 9 or the slip or sale is cancelled.
                    txtEtages.Enabled = true;
                    txtHeuresReserve.Enabled = true;
                    txtNbreUnites.Enabled = true;
                }

                // A cancelled slip loses the print, email, label, work order and FS order items
                // that the lock had just enabled.
                if (liv.TypeDeLivraison == Livraisons.TypeLivraison.annule)
                {
                    qitmImprimer.Enabled = false;
                    qitmCourriel.Enabled = false;
                    qitmEtiquette.Enabled = false;
                    qitmBonDeTravail.Enabled = false;
                    qitmCommandeFS.Enabled = false;
                }
            }

            else
                DebloquerChampEntete(liv);

            // Status 3 always disables import, whichever lock branch ran.
            if (statut != null && statut.Numero == 3)
                qitmImporter.Enabled = false;

            // Both selection buttons and the asterisk label are reset here, and the branches below
            // re-enable only what applies to the slip type.
            btnSelectionInstalleur.Enabled = false;
            btnDateInstallation.Enabled = false;
            lblAxterixInstallation.Visible = false;

            // Default-type providers are listed for every type except cueilletteUlterieur, which
            // instead offers to edit the slip date.
            if (liv.TypeDeLivraison != Livraisons.TypeLivraison.cueilletteUlterieur)
            {
                var lstFournisseurs = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstFournisseursParLivraison(cmd, liv.IdLivraison, Livraisons.FournisseurService.Type.defaut);
                string ids = string.Empty;
                string noms = string.Empty;

                foreach (var fs in lstFournisseurs)
                {
                    // Ids and names build semicolon-terminated lists; for example, providers 12
                    // and 40 give "12;40;". Tag holds the ids and Text holds the names. The
                    // display name (NomAffichage) is used when present, otherwise Nom.
                    ids += string.Format("{0};", fs.Numero);
                    noms += string.Format("{0};", !string.IsNullOrWhiteSpace(fs.NomAffichage) ? fs.NomAffichage : fs.Nom);
                }

                // A delivery with no provider gets the optional-pick tooltip and a null Tag. For
                // other types with no provider, Tag and Text become empty strings.
                if (string.IsNullOrWhiteSpace(noms) && typeLivraisonEnCours == Livraisons.TypeLivraison.livraison)
                {
                    if (Langue.IsAnglais())
                        toolTip1.SetToolTip(btnSelectionInstalleur, "Select your delivery man (optional)");
                    else
                        toolTip1.SetToolTip(btnSelectionInstalleur, "Sélectionner votre livreur (optionnel)");

                    lblFournisseurService.Tag = null;
                }

                else
                {
                    lblFournisseurService.Tag = ids;
                    lblFournisseurService.Text = noms;
                }

                btnSelectionInstalleur.Enabled = true;
            }

            else
            {
                toolTip1.SetToolTip(btnSelectionInstalleur, (Langue.IsAnglais() ? "Edit date of " : "Modifier la date du ") + liv.Date.ToLongDateString());
                btnDateInstallation.Enabled = true;
            }

            idSuccursale = liv.IdSuccursale;
            txtCommentaire.Text = liv.Commentaire;
            lblDateIns2.Text = liv.Date.ToLongDateString();
            chkMaterielRemisSurPlace.Checked = liv.MaterielSurPlace;
            cmbSuccursale.SelectedValue = liv.IdSuccursale;
            txtNbreUnites.Text = liv.NbreUnites;
            txtEtages.Text = liv.Etages;
            txtHeuresReserve.Text = liv.HeuresReserveAscenceur;
            // The handler is detached while Checked is set from the slip, so loading does not
            // trigger the save and attachments dialog in chkDocRemisPoseur_CheckedChanged.
            chkDocRemisPoseur.CheckedChanged -= chkDocRemisPoseur_CheckedChanged;
            chkDocRemisPoseur.Checked = liv.DocRemis;
            chkDocRemisPoseur.CheckedChanged += chkDocRemisPoseur_CheckedChanged;

            // Within these types, desactiver gets delivery/installation captions, annule gets
            // installation captions, and the rest get pickup captions.
            if (typeLivraisonEnCours == Livraisons.TypeLivraison.cueilletteUlterieur
                || typeLivraisonEnCours == Livraisons.TypeLivraison.annule
                || typeLivraisonEnCours == Livraisons.TypeLivraison.remisParVous
                || typeLivraisonEnCours == Livraisons.TypeLivraison.remisParEntrepot
                || typeLivraisonEnCours == Livraisons.TypeLivraison.factureDirecte
                || typeLivraisonEnCours == Livraisons.TypeLivraison.desactiver
                || typeLivraisonEnCours == Livraisons.TypeLivraison.cueilletteUlterieur)
            {
                if (typeLivraisonEnCours == Livraisons.TypeLivraison.rammasseChezFournisseur)
                {
                    if (Langue.IsAnglais()) lblDateIns.Text = "Date pickup"; else lblDateIns.Text = "Date ramassage";
                    if (Langue.IsAnglais()) libeleInstallation.Text = "Pickup"; else libeleInstallation.Text = "Cueillette";
                }

                else if (typeLivraisonEnCours == Livraisons.TypeLivraison.desactiver)
                {
                    if (Langue.IsAnglais()) lblDateIns.Text = "Date Del / Ins"; else lblDateIns.Text = "Date Liv / Ins";
                    if (Langue.IsAnglais()) libeleInstallation.Text = "Del / Ins"; else libeleInstallation.Text = "Liv / Ins";
                }

                else if (typeLivraisonEnCours != Livraisons.TypeLivraison.annule)
                {
                    if (Langue.IsAnglais()) lblDateIns.Text = "Date pickup"; else lblDateIns.Text = "Date cueillette";
                    if (Langue.IsAnglais()) libeleInstallation.Text = "Pickup"; else libeleInstallation.Text = "Cueillette";
                }

                else
                {
                    if (Langue.IsAnglais()) lblDateIns.Text = "Installation date"; else lblDateIns.Text = "Date installation";
                    if (Langue.IsAnglais()) libeleInstallation.Text = "Service provider"; else libeleInstallation.Text = "Fournisseur de service";
                }
            }

            else if (typeLivraisonEnCours == Livraisons.TypeLivraison.livraisonAvantInstallation)
            {
                // Delivery before installation shows both a service provider and a separate
                // carrier, with its own schedule panel and a required installation date.
                if (Langue.IsAnglais())
                {
                    lblDateIns.Text = "Installation date";
                    libeleInstallation.Text = "Service provider";
                    libeleLivreur.Text = "Delivery / Carrier";
                    toolTip1.SetToolTip(btnSelectionInstalleur, "Select your S. P. and your date");
                    toolTip1.SetToolTip(btnSelectionLivreur, "Select your delivery man / carrier (optional)");
                }

                else
                {
                    lblDateIns.Text = "Date installation";
                    libeleInstallation.Text = "Fournisseur de service";
                    libeleLivreur.Text = "Livraison / Transporteur";
                    toolTip1.SetToolTip(btnSelectionInstalleur, "Sélectionner votre F. S. et votre date");
                    toolTip1.SetToolTip(btnSelectionLivreur, "Sélectionner votre livreur / transporteur (optionnel)");
                }

                btnSelectionInstalleur.Image = Resources.role_16x16;
                btnSelectionLivreur.Image = Resources.lorry_16x16;
                pnlLivraisonLieHoraire.Visible = true;

                // The delivery date shown comes from the occurrence linked through
                // IdOccurenceLivraison, not from liv.Date.
                InstallationOccurence db = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(cmd, liv.IdOccurenceLivraison);
                lblDateLivraison2.Text = db.Date.ToLongDateString();

                // Carriers are the additional-provider type, built into the same semicolon lists
                // but stored on lblLivreur.
                var lstLivreurs = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstFournisseursParLivraison(cmd, liv.IdLivraison, Livraisons.FournisseurService.Type.fournisseurAdditionnelle);
                string idsLivreurs = string.Empty;
                string nomsLivreurs = string.Empty;

                foreach (var fs in lstLivreurs)
                {
                    idsLivreurs += string.Format("{0};", fs.Numero);
                    nomsLivreurs += string.Format("{0};", !string.IsNullOrWhiteSpace(fs.NomAffichage) ? fs.NomAffichage : fs.Nom);
                }

                if (string.IsNullOrWhiteSpace(nomsLivreurs))
                {
                    if (Langue.IsAnglais())
                        toolTip1.SetToolTip(btnSelectionLivreur, "Select your delivery man / carrier (optional)");
                    else
                        toolTip1.SetToolTip(btnSelectionLivreur, "Sélectionner votre livreur / transporteur (optionnel)");

                    lblLivreur.Tag = null;
                }

                else
                {
                    lblLivreur.Tag = idsLivreurs;
                    lblLivreur.Text = nomsLivreurs;
                }

                btnDateInstallation.Enabled = true;
                lblAxterixInstallation.Visible = true;
            }

            else if (typeLivraisonEnCours == Livraisons.TypeLivraison.livraison)
            {
                // A plain delivery reuses the installer button as a carrier picker, with the lorry
                // image.
                if (Langue.IsAnglais())
                {
                    lblDateIns.Text = "Delivery date";
                    libeleInstallation.Text = "Delivery / Carrier";
                    toolTip1.SetToolTip(btnSelectionInstalleur, "Select your delivery man / carrier (optional)");
                }

                else
                {
                    lblDateIns.Text = "Date livraison";
                    libeleInstallation.Text = "Livraison / Transporteur";
                    toolTip1.SetToolTip(btnSelectionInstalleur, "Sélectionner votre livreur / transporteur (optionnel)");
                }

                btnSelectionInstalleur.Image = Resources.lorry_16x16;
                btnDateInstallation.Enabled = true;
            }

            else
            {
                // Every remaining type, such as installation, gets installation captions and the
                // required-field asterisk.
                if (Langue.IsAnglais()) lblDateIns.Text = "Installation date"; else lblDateIns.Text = "Date installation";
                if (Langue.IsAnglais()) libeleInstallation.Text = "Service provider"; else libeleInstallation.Text = "Fournisseur de service";

                btnSelectionInstalleur.Image = Resources.role_16x16;
                lblAxterixInstallation.Visible = true;
                btnDateInstallation.Enabled = true;
            }

            if (!liv.Imprime)
            {
                if (Langue.IsAnglais()) lblStatut.Text = "Status : unprinted"; else lblStatut.Text = "Statut : non-imprimé";
            }

            else
            {
                if (Langue.IsAnglais()) lblStatut.Text = "Status : printed"; else lblStatut.Text = "Statut : imprimé";
            }

            // GetDescriptionParId returns the description with index 0 for French and 1 for
            // English.
            if (liv.Statut > 0 && liv.TypeDeLivraison != Livraisons.TypeLivraison.annule)
            {
                if (Langue.IsAnglais())
                    lblStatutLivraison.Text = Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetDescriptionParId(cmd, liv.Statut)[1];
                else
                    lblStatutLivraison.Text = Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetDescriptionParId(cmd, liv.Statut)[0];

                RefreshInformationUsager(cmd);
            }

            else if (liv.TypeDeLivraison == Livraisons.TypeLivraison.annule)
            {
                // A cancelled slip turns lblStatutLivraison into an underlined, hand-cursor link
                // that is handled by lblStatutLivraison_Click.
                if (Langue.IsAnglais())
                {
                    lblStatut.Text = "Status : CANCELED";
                    lblStatutLivraison.Text = "Reactivate this preparation slip";
                }

                else
                {
                    lblStatut.Text = "Statut : ANNULÉ";
                    lblStatutLivraison.Text = "Réactiver ce bon de préparation";
                }

                RefreshInformationUsager(cmd);
                lblStatutLivraison.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold | FontStyle.Underline);
                lblStatutLivraison.Cursor = Cursors.Hand;
            }

            // The branch prompt depends on whether stock leaves from that location or is picked up
            // there; other types keep the previous prompt text.
            switch (typeLivraisonEnCours)
            {
                case Livraisons.TypeLivraison.livraisonAvantInstallation:
                case Livraisons.TypeLivraison.livraison:
                    if (Langue.IsAnglais()) lblSuccursale.Text = "From what location will the stock leave"; else lblSuccursale.Text = "De quel emplacement le stock partira-t-il";
                    break;

                case Livraisons.TypeLivraison.installation:
                case Livraisons.TypeLivraison.cueilletteUlterieur:
                    if (Langue.IsAnglais()) lblSuccursale.Text = "Where will the stock be picked up"; else lblSuccursale.Text = "À quel emplacement le stock sera-t-il ramassé";
                    break;
            }

            // Lines are now reloaded for the slip (idLivraison), not for the whole transaction.
            lstDetails = VirtualMode.VmLivraison.GetLstLivraison(idLivraison);
            lblTypeLivraison.Text = "Type : " + liv.TypeLivraisonToString(false, null, null);

            // The branch name is appended in parentheses only when it is found in LstSuccursales.
            var succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == liv.IdSuccursale);

            if (succ != null)
                lblTypeLivraison.Text += " (" + Methodes.ToLowerFirstLetterCapitalize(succ.nom) + ")";

            lblTypeLivraison.Visible = true;
            RemplirTbl(false);

            // The grid is read-only for an invoiced or cancelled sale, or a cancelled slip,
            // whatever the header lock state, and editable otherwise.
            dgvDetail.ReadOnly = typeTransac == Transaction.TypeDeTransaction.facture || typeTransac == Transaction.TypeDeTransaction.annule || typeLivraisonEnCours == Livraisons.TypeLivraison.annule;

            // Disabling Save and resetting Modified mark the freshly loaded slip as unchanged, so
            // a later validation does not reload it.
            qitmEnregistrer.Enabled = false;
            txtNumero.Modified = false;

            // Focus goes to the grid when the comment field is locked.
            if (!txtCommentaire.Enabled)
                dgvDetail.Focus();

            Cursor = Cursors.Default;
            conn.MySqlCommande.Connection.Close();
            conn.Dispose();
        }

        /// <summary>Évènement qui appelle le formulaire qui permet de rechercher un bon de préparation</summary>
        private void btnRechercherBonPreparation_Click(object sender, EventArgs e)
        {
            // The search form is modal, so its selection can be read once it closes.
            frmRechercheLivraisonBP rechBP = new frmRechercheLivraisonBP(idTransac);
            rechBP.ShowDialog();

            if (!string.IsNullOrWhiteSpace(rechBP.NumeroLivraisonSelectionne))
            {
                txtNumero.Text = rechBP.NumeroLivraisonSelectionne;
                // Modified is forced to true so the early return in txtNumero_Validating does not
                // skip the load; the handler is called directly and never reads its null
                // arguments.
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>Méthode qui remet à une couleur de fond standard les textbox</summary> 
        private void txtNumero_TextChanged(object sender, EventArgs e)
        {
            // Clears the warning colour applied after an unknown number.
            txtNumero.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary> Méthode qui enregistre le bon et affiche ses pièces jointes sous forme de dialog </summary>
        private void chkDocRemisPoseur_CheckedChanged(object sender, EventArgs e)
        {
            // Save is offered only while creating or when a slip is loaded; otherwise the checkbox
            // change does nothing else.
            if (action == Action.creation || idLivraison > 0)
                qitmEnregistrer.Enabled = true;

            else
                return;

            if (chkDocRemisPoseur.Checked)
            {
                // Checking the box saves first. If no slip exists afterwards (idLivraison 0), no
                // attachments dialog opens; otherwise the slip is re-read to pass its number.
                qitmEnregistrer_MenuItemActivated(null, null);

                if (idLivraison == 0)
                    return;

                Livraisons l = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);

                frmTransactionPieceJointe frmPieceJointe = new frmTransactionPieceJointe(idTransac, idLivraison, l.Numero, frmTransactionPieceJointe.ModeAppel.BonPreparation);
                frmPieceJointe.ShowDialog();
            }
        }

        /// <summary>Évènement sélectionner le bouton "Enregistrer ses informations sur la fiche technique"</summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Enregistrer();
        }

        /// <summary>Évènement sélectionner le lien "Cliquer ici pour réactiver le bon</summary>
        private void lblStatutLivraison_Click(object sender, EventArgs e)
        {
            // Acts only on a loaded slip that is stored as cancelled.
            if (idLivraison <= 0)
                return;

            Livraisons livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);

            if (livraison.TypeDeLivraison != Livraisons.TypeLivraison.annule)
                return;

            // Lines are cleared and re-imported, and sauterLivrerTout is raised only for the
            // duration of that import call.
            lstDetails.Clear();
            sauterLivrerTout = true;
            qitmImporter_MenuItemActivated(null, null);
            sauterLivrerTout = false;

            if (lstDetails.Count > 0)
            {
                // If the import brought lines back, lblTypeLivraison_Click lets the user pick a
                // type. If the type is still annule, the lines are cleared and the grid is
                // emptied.
                lblTypeLivraison_Click(null, null);

                if (typeLivraisonEnCours == Livraisons.TypeLivraison.annule)
                {
                    lstDetails.Clear();
                    RemplirTbl(false);
                }

                else
                {
                    DebloquerChampEntete(livraison);
                    lblStatutLivraison.ResetText();
                    lblStatutLivraison.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);

                    if (Langue.IsAnglais())
                    { lblStatut.Text = "Status : unprinted"; }

                    else
                    { lblStatut.Text = "Statut : non-imprimé"; }

                    // The slip is reactivated with the chosen type and then saved; if Enregistrer
                    // fails, import stays disabled.
                    Livraisons.ReactiverBL(idLivraison, typeLivraisonEnCours);

                    if (idLivraison > 0)
                        importationEnCours = true;

                    if (!Enregistrer())
                        return;

                    qitmImporter.Enabled = true;
                }
            }
        }
        #endregion
    }
}
