/*
 * Lets the user pick a quantity from the stock of the selected line, and switches the delivery
 * form between slips. Clicking the quantity label opens frmChoixBoiteQuantite for the stock that
 * matches the current appelePar mode, then writes the chosen quantity back into txtQuantite and
 * runs its Validating handler again. Choosing an entry in cmbListeLivraison either puts back the
 * previous slip, when the open one still has lines that are not all delivered, or loads the chosen
 * slip. Loading fills the header, locks or unlocks it, sets the menu items and grid, and stores
 * idLivraison and typeLivraisonEnCours in fields that the rest of the method reads.
 */
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmLivraison2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Reacts only while the label shows a hand cursor, so whatever sets that cursor decides
        /// whether the picker is offered.
        /// </summary>
        private void lblQte_Click(object sender, EventArgs e)
        {
            if (this.lblQte.Cursor != Cursors.Hand) return;

            string msg = "Veuillez saisir la quantité";
            if (Langue.IsAnglais()) msg = "Please enter the quantity";

            // Runs the quantity validation first, so the value passed to the dialog as its
            // starting quantity has gone through the same handler as typed input.
            this.txtQuantite_Validating(null, null);

            if (appelePar == AppelePar.livraison)
            {
                // The selected grid row's index is used directly as the index into lstDetails, so
                // a row must be selected and the grid order must match the list order.
                VmLivraison vmLiv = lstDetails[this.dgvDetail.SelectedRows[0].Index];

                // Only lines without ventilation open the picker; any other LivraisonVentile value
                // makes the click do nothing.
                if (vmLiv.LivraisonVentile == VmLivraison.Detaille.aucuneVentilation)
                {
                    Transaction.Detail detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(lstDetails[this.dgvDetail.SelectedRows[0].Index].IdLigneTransaction);

                    // detail.IdStock must hold a value here. A missing stock, or one whose
                    // ContenantTotal is zero or negative, ends the click with no message.
                    Stock stckAChanger = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(detail.IdStock.Value);
                    if (stckAChanger == null || stckAChanger.ContenantTotal <= 0) return;

                    Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.IdProduit.Value);
                    // When the detail's product id finds nothing, the product is looked up through
                    // the stock id instead.
                    if (prod == null)
                    {
                        prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(stckAChanger.id);
                    }

                    // List.Find returns null when no category has the product's categorie, so the
                    // dialog can receive a null category.
                    Entites.Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    // The dialog gets the prompt, product, stock, category and the current text
                    // parsed by Methodes.champDecimal as its starting quantity.
                    frmChoixBoiteQuantite frmChxBte = new frmChoixBoiteQuantite(msg, prod, stckAChanger, cat, Methodes.champDecimal(txtQuantite.Text));
                    frmChxBte.ShowDialog();
                    // A cancelled dialog leaves the text as it was. Otherwise the chosen quantity
                    // is formatted back into the box and validated again, so it goes through the
                    // same handling as a typed value.
                    if (frmChxBte.Cancel) return;
                    txtQuantite.Text = Methodes.DecimalToString(frmChxBte.QteSaisie);
                    txtQuantite_Validating(null, null);
                }
            }
            else if (appelePar == AppelePar.transfertBv)
            {
                // In transfer mode the row index points into lstTransferts instead of lstDetails.
                VmTransfert vmTr = lstTransferts[this.dgvDetail.SelectedRows[0].Index];
                Transaction.Detail detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(vmTr.IdLigneTransaction);
                // The detail's own stock is the default. When a transfer stock record exists for
                // this line, its IdVieuxStock is used instead. For example, a line whose detail
                // has stock 50 and whose transfer record has IdVieuxStock 31 opens the picker on
                // stock 31.
                int idStckAChanger = detail.IdStock.Value;
                Transfert.Stock stckAChanger2 = Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetStock(detail.IdLigneTransaction);
                if (stckAChanger2 != null) idStckAChanger = stckAChanger2.IdVieuxStock;

                Stock stckAChanger = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(idStckAChanger);
                if (stckAChanger == null || stckAChanger.ContenantTotal <= 0) return;

                Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.IdProduit.Value);
                if (prod == null) prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(stckAChanger.id);

                Entites.Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                frmChoixBoiteQuantite frmChxBte = new frmChoixBoiteQuantite(msg, prod, stckAChanger, cat, Methodes.champDecimal(txtQuantite.Text));
                frmChxBte.ShowDialog();
                if (frmChxBte.Cancel) return;
                txtQuantite.Text = Methodes.DecimalToString(frmChxBte.QteSaisie);
                txtQuantite_Validating(null, null);
            }
            else if (appelePar == AppelePar.transfertDirect)
            {
                // A direct transfer reads no transaction detail; it uses the stock and product
                // already held by the form in stockEnCours and produitEnCours.
                if (stockEnCours == null || stockEnCours.ContenantTotal <= 0) return;

                Entites.Produit prod = produitEnCours;
                if (prod == null) prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(stockEnCours.id);

                Entites.Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                frmChoixBoiteQuantite frmChxBte = new frmChoixBoiteQuantite(msg, prod, stockEnCours, cat, Methodes.champDecimal(txtQuantite.Text));
                frmChxBte.ShowDialog();
                if (frmChxBte.Cancel) return;
                txtQuantite.Text = Methodes.DecimalToString(frmChxBte.QteSaisie);
                txtQuantite_Validating(null, null);
            }
        }

        /// <summary>
        /// Does nothing when no row is selected or when the selected line is not a header (entete)
        /// line.
        /// </summary>
        private void mnuModifierPriorite_Click(object sender, EventArgs e)
        {
            if (dgvDetail.SelectedRows.Count <= 0) return;

            VmLivraison vm = lstDetails[dgvDetail.SelectedRows[0].Index];
            if (vm.TypeDeLigne != VmLivraison.TypeLigne.entete) return;
            // Loads the line's detail and then its transaction, so the priority dialog receives
            // the selling user's id along with both records. Nothing on this form is refreshed
            // after the dialog closes.
            Transaction.Detail d = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(vm.IdLigneTransaction);
            Transaction trc = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(d.IdTransaction);

            frmModifierPriorite frm = new frmModifierPriorite(d, trc.IdUsagerVendeur, trc);
            frm.ShowDialog();
        }

        private void qitmHoraireTransaction_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            HoraireTransaction();
        }

        /// <summary>
        /// Does anything only when the form was opened for deliveries.
        /// </summary>
        private void cmbListeLivraison_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (appelePar == AppelePar.livraison)
            {
                // With a slip open, LigneTousLivre decides whether leaving it is allowed. When it
                // returns false, the combo box is set back to the number of the current slip.
                if (idLivraison > 0 && !LigneTousLivre(false, typeLivraisonEnCours, true))
                {
                    // The handler is detached while the selection is put back, so the change does
                    // not run this method again and repeat the check.
                    cmbListeLivraison.SelectedIndexChanged -= cmbListeLivraison_SelectedIndexChanged;
                    cmbListeLivraison.SelectedItem = Entites.Livraisons.GetNumeroParLivraison(idLivraison);
                    cmbListeLivraison.SelectedIndexChanged += cmbListeLivraison_SelectedIndexChanged;
                }
                else
                {
                    // The busy cursor stays until the default cursor is set back at the end of
                    // either load path.
                    this.Cursor = Cursors.AppStarting;
                    // Index 0 is the entry with no slip. It clears and locks the header, sets
                    // idLivraison to 0, and lists the transaction's lines through
                    // GetLstLivraisonParTransac with RemplirTbl(true).
                    if (cmbListeLivraison.SelectedIndex == 0)
                    {
                        qToolBar1.Visible = false;

                        qitmEtiquette.Enabled = false;
                        qitmImporter.Enabled = false;

                        this.ViderChampsEntete();
                        this.BloquerChampEntete();
                        idLivraison = 0;

                        if (Langue.IsAnglais()) this.Text = "Preparation Slip"; else this.Text = "Bon de préparation";

                        lstDetails = VmLivraison.GetLstLivraisonParTransac(idTransac);
                        RemplirTbl(true);
                    }
                    else if (cmbListeLivraison.SelectedIndex > 0)
                    {
                        if (this.typeTransac != Entites.Transaction.TypeDeTransaction.facture && !(this.typeTransac == Entites.Transaction.TypeDeTransaction.annule))
                            qitmImporter.Enabled = true;

                        ViderChampsEntete();
                        // The combo box items are slip numbers, so the slip is loaded by number.
                        // statut is null when the slip's Statut is not in LstStatutInstallation.
                        Livraisons liv = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero((string)cmbListeLivraison.SelectedItem);
                        TypeEntite statut = Singleton.GetInstance.LstStatutInstallation.Find(st => st.Id == liv.Statut);
                        // These two fields are set before the checks below, which read
                        // typeLivraisonEnCours, and before the slip's lines are loaded through
                        // idLivraison.
                        this.idLivraison = liv.IdLivraison;
                        this.typeLivraisonEnCours = liv.TypeDeLivraison;

                        qToolBar1.Visible = true;

                        qitmEtiquette.Enabled = true;
                        // Import is switched on here, and the lock branch and the status 3 check
                        // below can switch it off again.
                        qitmImporter.Enabled = true;

                        // The header is locked when the transaction is invoiced or cancelled, when
                        // statut is numbered 4, 7, 9 or 10, when the slip is cancelled, or when
                        // the slip is printed and the user lacks ModLivraisonImprimee. For
                        // example, an unprinted slip of an open sale with a null statut stays
                        // editable; once printed, the same slip is locked for a user without that
                        // permission.
                        if (!((this.typeTransac != Entites.Transaction.TypeDeTransaction.facture && this.typeTransac != Entites.Transaction.TypeDeTransaction.annule) &&
                            ((statut == null || !(statut.Numero == 4 || statut.Numero == 7 || statut.Numero == 9 || statut.Numero == 10)) &&
                            liv.TypeDeLivraison != Entites.Livraisons.TypeLivraison.annule))
                            ||
                            (liv.Imprime && !Auth.Usager.Permissions.ModLivraisonImprimee))
                        {
                            this.BloquerChampEntete();

                            qitmImprimer.Enabled = true;
                            qitmCourriel.Enabled = true;
                            qitmEtiquette.Enabled = true;
                            qitmBonDeTravail.Enabled = true;
                            qitmCommandeFS.Enabled = true;


                            // A locked slip keeps printing, mail, labels, work order and FS order
                            // available but not import. A cancelled slip also loses those five.
                            qitmImporter.Enabled = false;
                            if (liv.TypeDeLivraison == Entites.Livraisons.TypeLivraison.annule)
                            {
                                qitmImprimer.Enabled = false;
                                qitmCourriel.Enabled = false;
                                qitmEtiquette.Enabled = false;
                                qitmBonDeTravail.Enabled = false;
                                qitmCommandeFS.Enabled = false;
                            }
                        }
                        else
                        {
                            this.DebloquerChampEntete();
                        }
                        // A statut numbered 3 disables import whether or not the header is locked.
                        if (statut != null && statut.Numero == 3) qitmImporter.Enabled = false;

                        // The click handlers are removed before one is added again below, so
                        // choosing slips one after another does not stack subscriptions. The date
                        // label is also reset to a plain look, and only the livraison type makes
                        // it clickable again.
                        this.lblFournisseurService.Click -= this.RechercherFS;
                        this.lblFournisseurService.Click -= this.SelectionnerDateUniquement;
                        this.lblDateIns2.Click -= this.SelectionnerDateUniquement;
                        this.lblDateIns2.Font = new Font("Microsoft Sans Serif", 9F);
                        this.lblDateIns2.ForeColor = SystemColors.ControlText;
                        this.lblDateIns2.Cursor = Cursors.Default;

                        // For every type except cueilletteUlterieur, the label lists the slip's
                        // default service providers and opens the provider search when clicked.
                        // For cueilletteUlterieur it offers to edit the slip's date.
                        if (liv.TypeDeLivraison != Entites.Livraisons.TypeLivraison.cueilletteUlterieur)
                        {
                            List<Comptabilite.Fournisseur> lstF = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstFournisseursParLivraison(liv.IdLivraison, Livraisons.FournisseurService.Type.defaut);
                            string valeur = string.Empty, affichage = string.Empty;
                            // Builds two strings, each entry ending in a semicolon: the Tag gets
                            // the provider numbers and the Text gets the display names, with Nom
                            // used when NomAffichage is blank. For example, providers 12 and 40
                            // give a Tag of "12;40;".
                            foreach (Comptabilite.Fournisseur f in lstF) { valeur += string.Format("{0};", f.Numero); affichage += string.Format("{0};", !string.IsNullOrWhiteSpace(f.NomAffichage) ? f.NomAffichage : f.Nom); }
                            // The optional-choice prompt with a null Tag appears only for a
                            // livraison slip with no provider. For other types, an empty list sets
                            // both Text and Tag to empty strings.
                            if (string.IsNullOrWhiteSpace(affichage) && typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.livraison)
                            {
                                if (Langue.IsAnglais())
                                {
                                    lblFournisseurService.Text = "Select your delivery man (optional)";
                                }
                                else
                                {
                                    lblFournisseurService.Text = "Sélectionner votre livreur (optionnel)";
                                }
                                lblFournisseurService.Tag = null;
                            }
                            else { lblFournisseurService.Tag = valeur; lblFournisseurService.Text = affichage; }

                            this.lblFournisseurService.Click += this.RechercherFS;
                        }
                        else
                        {
                            this.lblFournisseurService.Text = (Langue.IsAnglais() ? "Edit date of " : "Modifier la date du ") + liv.Date.ToLongDateString();
                            this.lblFournisseurService.Click += this.SelectionnerDateUniquement;
                        }

                        this.idSuccursale = liv.IdSuccursale;
                        this.txtCommentaire.Text = liv.Commentaire;
                        this.lblDateIns2.Text = liv.Date.ToLongDateString();
                        this.chkMaterielRemisSurPlace.Checked = liv.MaterielSurPlace;
                        // The event is detached while the saved value is loaded, so setting
                        // Checked from the data does not run chkDocRemisPoseur_CheckedChanged.
                        this.chkDocRemisPoseur.CheckedChanged -= new System.EventHandler(this.chkDocRemisPoseur_CheckedChanged);
                        this.chkDocRemisPoseur.Checked = liv.DocRemis;
                        this.chkDocRemisPoseur.CheckedChanged += new System.EventHandler(this.chkDocRemisPoseur_CheckedChanged);

                        // The date and role captions depend on the slip type. The listed types get
                        // pickup, delivery/installation or installation wording.
                        // livraisonAvantInstallation also shows the delivery date and an extra
                        // provider. livraison gets delivery wording and a clickable date. Any
                        // other type gets installation wording.
                        if ((typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.desactiver ||
                            typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.annule ||
                            typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.remisParVous ||
                             typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.remisParEntrepot ||
                             typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.factureDirecte ||
                             typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.desactiver) ||
                                typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.cueilletteUlterieur)
                        {
                            if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.rammasseChezFournisseur)
                            {
                                if (Langue.IsAnglais()) lblDateIns.Text = "Date pickup"; else lblDateIns.Text = "Date ramassage";
                                if (Langue.IsAnglais()) libeleInstallation.Text = "Pickup"; else libeleInstallation.Text = "Cueillette";
                            }
                            else if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.desactiver)
                            {
                                if (Langue.IsAnglais()) lblDateIns.Text = "Date Del / Ins"; else lblDateIns.Text = "Date Liv / Ins";
                                if (Langue.IsAnglais()) libeleInstallation.Text = "Del / Ins"; else libeleInstallation.Text = "Liv / Ins";
                            }
                            else if (typeLivraisonEnCours != Entites.Livraisons.TypeLivraison.annule)
                            {
                                if (Langue.IsAnglais()) lblDateIns.Text = "Date pickup"; else lblDateIns.Text = "Date cueillette";
                                if (Langue.IsAnglais()) libeleInstallation.Text = "Pickup"; else libeleInstallation.Text = "Cueillette";
                            }
                            else
                            {
                                if (Langue.IsAnglais()) lblDateIns.Text = "Installation date"; else lblDateIns.Text = "Date installation";
                                if (Langue.IsAnglais()) libeleInstallation.Text = "Installation"; else libeleInstallation.Text = "Installation";
                            }
                        }
                        else if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                        {
                            if (Langue.IsAnglais()) lblDateIns.Text = "Installation date"; else lblDateIns.Text = "Date installation";
                            if (Langue.IsAnglais()) libeleInstallation.Text = "Installation"; else libeleInstallation.Text = "Installation";
                            // These labels are made visible here only; nothing in this method
                            // hides them again when another slip type is chosen later.
                            lblDateLivraison2.Visible = true;
                            this.lblDateLivraison.Visible = true;
                            this.lblLivreur.Visible = true;
                            libeleLivreur.Visible = true;
                            // The delivery date comes from the occurrence linked by
                            // IdOccurenceLivraison. The extra providers of type
                            // fournisseurAdditionnelle fill lblLivreur with the same number and
                            // name scheme as above.
                            Entites.InstallationOccurence occ = Entites.InstallationOccurence.GetOccurenceParId(liv.IdOccurenceLivraison);
                            lblDateLivraison2.Text = occ.Date.ToLongDateString();
                            List<Comptabilite.Fournisseur> lstF = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstFournisseursParLivraison(liv.IdLivraison, Livraisons.FournisseurService.Type.fournisseurAdditionnelle);
                            string valeur = string.Empty, affichage = string.Empty;
                            foreach (Comptabilite.Fournisseur f in lstF) { valeur += string.Format("{0};", f.Numero); affichage += string.Format("{0};", !string.IsNullOrWhiteSpace(f.NomAffichage) ? f.NomAffichage : f.Nom); }
                            if (string.IsNullOrWhiteSpace(affichage))
                            {
                                if (Langue.IsAnglais())
                                {
                                    lblLivreur.Text = "Select your delivery man (optional)";
                                }
                                else
                                {
                                    lblLivreur.Text = "Sélectionner votre livreur (optionnel)";
                                }
                                lblLivreur.Tag = null;
                            }
                            else { lblLivreur.Tag = valeur; lblLivreur.Text = affichage; }
                        }
                        else if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.livraison)
                        { //On affiche le livreur car c'est une livraison
                            if (Langue.IsAnglais()) lblDateIns.Text = "Delivery date"; else lblDateIns.Text = "Date livraison";
                            if (Langue.IsAnglais()) libeleInstallation.Text = "Delivery person"; else libeleInstallation.Text = "Livreur";
                            // Only livraison slips get the clickable, underlined, hot-tracked date
                            // label; the handler was detached above, so this adds at most one
                            // subscription per load.
                            this.lblDateIns2.Click += this.SelectionnerDateUniquement;
                            this.lblDateIns2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline);
                            this.lblDateIns2.ForeColor = SystemColors.HotTrack;
                            this.lblDateIns2.Cursor = Cursors.Hand;
                        }
                        else
                        {
                            if (Langue.IsAnglais()) lblDateIns.Text = "Installation date"; else lblDateIns.Text = "Date installation";
                            if (Langue.IsAnglais()) libeleInstallation.Text = "Installation"; else libeleInstallation.Text = "Installation";
                        }
                        if (Langue.IsAnglais()) lblNumLivraison.Text = "Preparation : " + liv.Numero; else lblNumLivraison.Text = "Préparation : " + liv.Numero;

                        if (!liv.Imprime)
                        {
                            if (Langue.IsAnglais()) this.lblStatut.Text = "Status : unprinted";
                            else this.lblStatut.Text = "Statut : non-imprimé";
                        }
                        else
                        {
                            if (Langue.IsAnglais()) this.lblStatut.Text = "Status : printed";
                            else this.lblStatut.Text = "Statut : imprimé";
                        }

                        // A positive Statut on a slip that is not cancelled shows the status
                        // description. Element 1 of the returned array is used for English and
                        // element 0 for French.
                        if (liv.Statut > 0 && liv.TypeDeLivraison != Entites.Livraisons.TypeLivraison.annule)
                        {
                            if (Langue.IsAnglais()) this.lblStatutLivraison.Text = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(liv.Statut)[1];
                            else this.lblStatutLivraison.Text = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(liv.Statut)[0];
                            RefreshInformationUsager();
                        }
                        else if (liv.TypeDeLivraison == Entites.Livraisons.TypeLivraison.annule)
                        {
                            if (Langue.IsAnglais())
                            {
                                this.lblStatut.Text = "Status : CANCELED";
                                this.lblStatutLivraison.Text = "Reactivate this delivery slip";
                            }
                            else
                            {
                                this.lblStatut.Text = "Statut : ANNULÉ";
                                this.lblStatutLivraison.Text = "Réactiver ce bon de livraison";
                            }

                            RefreshInformationUsager();

                            lblStatutLivraison.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold | FontStyle.Underline);
                            lblStatutLivraison.Cursor = Cursors.Hand;
                        }
                        // The slip's own lines replace the list before the grid is filled with
                        // RemplirTbl(false).
                        lstDetails = VmLivraison.GetLstLivraison(idLivraison);

                        lblTypeLivraison.Text = "Type : " + Livraisons.TypeLivraisonToString(liv.TypeDeLivraison);
                        // The branch name is added to the type caption only when LstSuccursales
                        // holds the slip's IdSuccursale.
                        Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == liv.IdSuccursale);
                        if (succ != null) lblTypeLivraison.Text += " (" + Methodes.ToLowerFirstLetterCapitalize(succ.nom) + ")";
                        ModifierLibelleLivrerA();
                        RemplirTbl(false);

                        // The grid is read-only for an invoiced or cancelled sale and for any
                        // cancelled slip, and editable otherwise.
                        this.dgvDetail.ReadOnly = typeTransac == Entites.Transaction.TypeDeTransaction.facture
                      || typeTransac == Entites.Transaction.TypeDeTransaction.annule
                      || typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.annule;
                    }
                    // Runs after either load path, so a freshly loaded slip or transaction view
                    // starts with nothing to save.
                    qitmEnregistrer.Enabled = false;
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose, and the base form is
        /// always disposed after it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
