/*
 * Prepares the purchase-order form when it loads, locks or unlocks the line-entry fields, and
 * exports the order as a PDF. Chargement2 fills the lists and combo boxes, hides every cost figure
 * from users who may not see costs, and picks the branch. It then loads the supplier and lines in
 * a way that depends on the provenance field: it shows the lines with AfficherCommande2 before it
 * runs the supplier-dependent steps. It reads and writes the shared commandeEnCours and
 * fournisseurEnCours fields. EnregistrerPdf builds the order PDF from the saved lines of
 * commandeEnCours, appends any attachments, and writes the result to a file the user chooses.
 */
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SUR = RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System.Drawing;
using MySqlConnector;

namespace RENSATIX
{
    public partial class frmBonDeCommande : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region chargement

        /// <summary>
        /// Every database read here goes through the open command it is given. lstDetailTr holds
        /// the lines already loaded for the order; the supplier of a new or external order is
        /// deduced from these lines.
        /// </summary>
        private void Chargement2(MySqlCommand commande, List<RENSATIX.Entites.Transaction.Detail> lstDetailTr)
        {
            ChargerTraductions();
            lblUsager.Text = Auth.Usager.NomUsager;
            // The toolbar in qToolBar3 is shown only when the CRM is active.
            if (!RENSATIX.Entites.Singleton.GetInstance.GetCrmActif) qToolBar3.Visible = false;

            // A user without VoirCoutProduits loses e-mail and printing, the transport and
            // price-agreement tabs, the currency buttons, each subtotal, tax and total field, and
            // the cost, transport and total columns of the grid. A new field that shows a cost
            // must be hidden here too.
            if (!Auth.Usager.Permissions.VoirCoutProduits)
            {
                qEnvoyerCourriel.Enabled = false;
                qImprimer.Enabled = false;
                tabProvisionTransport.TabVisible = false;
                tabEntentePrix.TabVisible = false;
                btnDeviseEtrangere.Visible = false;
                btnDeviseDefault.Visible = false;

                lblSousTotal.Visible = false;
                txtSousTotal.Visible = false;
                lblDeviseSousTotal.Visible = false;
                lblCoutTransport.Visible = false;
                txtFraisFixe.Visible = false;
                lblDeviseCoutTransport.Visible = false;
                lblProvisionTransportTotal.Visible = false;
                txtTransport.Visible = false;
                lblDeviseProvisionTotal.Visible = false;
                lblTotalTaxe1.Visible = false;
                txtTotalTaxe1.Visible = false;
                lblTotalTaxe2.Visible = false;
                txtTotalTaxe2.Visible = false;
                lblTotalTotal.Visible = false;
                txtTotal.Visible = false;
                lblDeviseTotal.Visible = false;
                cout.Visible = false;
                fraisTransport.Visible = false;
                total.Visible = false;

            }

            // gère les évenements des tooltip des boutons proche des controles associés
            tltpBoutons.SetToolTip(this.btnViderChampsDetails, Langue.GetChaine("viderChampsDetails"));
            tltpBoutons.SetToolTip(this.btnAjouterItem, Langue.GetChaine("ajouterItemCommandeDansTableau"));
            // This tooltip uses a literal in each language instead of a string from Langue.
            tltpBoutons.SetToolTip(this.btnEnregistrementSupplementaire, Langue.IsAnglais() ? "Additional recording options" : "Options d'enregistrement supplémentaires");
            qImporterLigne.ToolTip = Langue.GetChaine("ImporterLigne");

            // Si auto entrée est cochée on met les contrôles dans la collection concernée
            chkBoiteComplete.CheckedChanged += CheckChangedSeVendALaBoite;

            // EvenementControle is bound to this form, and ActiverEntree registers the controls
            // listed here. A new input field only gets the same entry handling if it is added to
            // this list.
            EvenementControle evenement = new EvenementControle(this);
            evenement.ActiverEntree(
                txtFournisseur, txtVendeur, txtPrepose, txtFacture, cmboxSuccursaleActive,
                txtNo, txtProduit, txtDescription, txtEtiquette, txtCommande, txtCout, txtFraisTransport, txtPiedCarreTotal,
                cmboxUMesure, txtPrixVente, chdDateReception.txtDate, cmboxCategorie, cmboxUVente, txtStyle, txtCouleur, txtQtePrBoite,
                cmbModeLivraison, txtLongueur, txtLargeur, btnAjouterItem, btnViderChampsDetails, txtFraisFixe,
                txtCommentaireRappel, dtpRappel.txtDate, cmbDateRappel, cmbAdresseLivraison, txtNbreBoiteParPalette,
                txtPoid, cmbPoid, txtMultipleDe, cmbAdresseExpedition, txtAdresseLivraison, txtAdresseLivraison2, txtAdresseLivraison3, txtEpaisseur, txtCouvrance);

            // The four fonts are kept in fields so that other code of the form can reuse them to
            // style text.
            fclickable = new Font("Microsoft Sans Serif", 9F, (FontStyle.Underline | FontStyle.Bold));
            fdefault = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular);
            funderline = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline);
            fstrike = new Font("Microsoft Sans Serif", 9F, FontStyle.Strikeout);

            // Only branches whose statut is true are offered. The combo holds branch names, so the
            // code below selects a branch by its name.
            foreach (RENSATIX.Entites.Succursale succursale in RENSATIX.Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true)) cmboxSuccursaleActive.Items.Add(succursale.nom);

            InitialiserCmbAdresseLivraison();

            lstClesCatalogueFournisseur = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetLstConfigurationCatalogueFournisseur(commande);

            // On ne permet pas d'électionner le catalogue interne si le module est désactivé ou s'il n'y a pas de catalogue interne défini.
            if (Singleton.GetInstance.GetModuleCatalogueInterneActif)
            {
                List<RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit.Compagnie> lstCompagnies = RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit.GetLstCompagnieAvecCatalogueInterne();
                // An internal catalogue stays only if some company with an internal catalogue has
                // the same Database name, compared after ToLower. For example, an entry for "Mag1"
                // is kept when a company "MAG1" exists and removed otherwise.
                lstClesCatalogueFournisseur.RemoveAll(c => c.TypeFournisseur == SUR.Fournisseur.CatalogueFournisseur.FournisseurType.interne && lstCompagnies.Count(cc => cc.Database.ToLower() == c.Database.ToLower()) == 0);
            }
            else lstClesCatalogueFournisseur.RemoveAll(c => c.TypeFournisseur == SUR.Fournisseur.CatalogueFournisseur.FournisseurType.interne);

            // Il faut d'abord charger les devises avant de charger le fournisseur
            List<Devise> lstDeviseActif = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetDevise.GetLstDeviseActive(commande);
            // ValueMember and DisplayMember are set before DataSource so that the binding uses
            // them from the start.
            cmbDevise.ValueMember = "IdDevise";
            cmbDevise.DisplayMember = "ComboBoxDisplayMember";
            cmbDevise.DataSource = lstDeviseActif;
            // The currency tab appears only when more than one currency is active.
            if (lstDeviseActif.Count > 1) tabDevise.TabVisible = true;
            // The handler is attached after DataSource is set, so binding the list does not run it
            // during setup.
            this.cmbDevise.SelectedIndexChanged += new System.EventHandler(this.cmbDevise_SelectedIndexChanged);

            // An external order keeps its own branch, and its salesperson cannot be changed.
            if (provenance == Provenance.externe)
            {
                // The IdSuccursale of the order must match a branch in LstSuccursales, because the
                // result of Find is used directly.
                cmboxSuccursaleActive.SelectedItem = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == commandeEnCours.IdSuccursale).nom;
                txtVendeur.Enabled = false;
                btnAfficherUsager.Enabled = false;
                SUR.Taxe.Groupe groupRef = null;
                // Lines are grouped by supplier id, and a supplier is loaded only when there is
                // one group with a non-null id. For example, ids 4, 4, 4 give one group and load
                // supplier 4. Ids 4 and 7 give two groups, and no supplier is loaded by this step.
                var grp = lstDetailTr.GroupBy(dtl => dtl.IdFournisseur);
                if (grp.Count() == 1)
                {
                    if (lstDetailTr[0].IdFournisseur != null)
                        fournisseurEnCours = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParId(commande, (int)lstDetailTr[0].IdFournisseur, false);
                }
                // The lines are displayed first; the supplier steps below run only if a supplier
                // is now known.
                AfficherCommande2(commande, commandeEnCours, lstDetailTr, groupRef);
                if (fournisseurEnCours != null)
                {
                    // The supplier number deduced from the lines is written into the order itself.
                    commandeEnCours.Fournisseur = fournisseurEnCours.Numero;
                    txtFournisseur.Text = fournisseurEnCours.Numero;
                    groupRef = AttribuerGroupTaxe2(commande);
                    EnableSynchronisationAuFournisseur(commande);
                    RemplirCarteFournisseur2(commande, fournisseurEnCours, true);
                }
            }
            else
            {
                if (provenance != Provenance.historique)
                {
                    // An IdSuccursaleCommande of 0 means the order uses the branch of the
                    // signed-in user. Any other value forces that branch, for example 3 selects
                    // branch 3 whatever the user's branch is.
                    if (Singleton.GetInstance.Parametre.IdSuccursaleCommande == 0)
                    {
                        cmboxSuccursaleActive.SelectedItem = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == Auth.IdSuccursale).nom;
                        commandeEnCours.IdSuccursale = Auth.IdSuccursale;
                    }
                    else
                    {
                        cmboxSuccursaleActive.SelectedItem = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == Singleton.GetInstance.Parametre.IdSuccursaleCommande).nom;
                        commandeEnCours.IdSuccursale = Singleton.GetInstance.Parametre.IdSuccursaleCommande;
                    }
                }
                else cmboxSuccursaleActive.SelectedItem = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == commandeEnCours.IdSuccursale).nom;

                if (provenance == Provenance.historique)
                {
                    SUR.Taxe.Groupe gpTaxe = null;
                    // For a historic order the supplier is found by the number stored on the
                    // order, not from the lines, and that number is not rewritten.
                    fournisseurEnCours = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParNumero(commande, commandeEnCours.Fournisseur);
                    AfficherCommande2(commande, commandeEnCours, lstDetailTr, gpTaxe);
                    if (fournisseurEnCours != null)
                    {
                        txtFournisseur.Text = fournisseurEnCours.Numero;
                        gpTaxe = AttribuerGroupTaxe2(commande);
                        EnableSynchronisationAuFournisseur(commande);
                        RemplirCarteFournisseur2(commande, fournisseurEnCours, true);
                    }
                }
                else if (lstDetailTr != null && lstDetailTr.Count > 0)
                {
                    SUR.Taxe.Groupe gpTaxe = null;
                    var grp = lstDetailTr.GroupBy(dtl => dtl.IdFournisseur);
                    if (grp.Count() == 1)
                    {
                        if (lstDetailTr[0].IdFournisseur != null)
                            fournisseurEnCours = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParId(commande, (int)lstDetailTr[0].IdFournisseur, false);
                    }
                    AfficherCommande2(commande, commandeEnCours, lstDetailTr, gpTaxe);
                    if (fournisseurEnCours != null)
                    {
                        commandeEnCours.Fournisseur = fournisseurEnCours.Numero;
                        txtFournisseur.Text = fournisseurEnCours.Numero;
                        gpTaxe = AttribuerGroupTaxe2(commande);
                        EnableSynchronisationAuFournisseur(commande);
                        RemplirCarteFournisseur2(commande, fournisseurEnCours, true);
                    }
                }
            }

            // A historic order gets its fixed fees, groupBox2 and the item grid enabled again.
            if (provenance == Provenance.historique)
            {
                txtFraisFixe.Enabled = true;
                groupBox2.Enabled = true;
                dgvItem.Enabled = true;
            }

            chdDateReception.txtDate.ResetText();

            cmboxCategorie.ValueMember = "IdCategorie";
            if (Langue.IsAnglais()) cmboxCategorie.DisplayMember = "DescriptionAn";
            else cmboxCategorie.DisplayMember = "DescriptionFr";
            // A category is offered if its reservation mode applies, or if it is an ordered
            // service, or if it is not managed in inventory.
            cmboxCategorie.DataSource = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.FindAll(c => c.ModeDeReservation != RENSATIX.Entites.Categories.ModeReservation.nonApplicable || c.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.serviceCommandee || c.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire);

            // GetRange copies the shared list, so inserting the blank entry at index 0 does not
            // change the list in the Singleton.
            List<UAchat> lstUAchat = RENSATIX.Entites.Singleton.GetInstance.LstUAchats.GetRange(0, RENSATIX.Entites.Singleton.GetInstance.LstUAchats.Count);
            lstUAchat.Insert(0, new UAchat());
            cmboxUMesure.ValueMember = "id";
            cmboxUMesure.DisplayMember = "Description";
            cmboxUMesure.DataSource = lstUAchat;

            cmboxUVente.DisplayMember = "DescriptionCMB";
            cmboxUVente.ValueMember = "Id";
            cmboxUVente.DataSource = RENSATIX.Entites.Singleton.GetInstance.LstMesures;

            // Binding a data source selects its first item, so the three combos are reset to no
            // selection afterwards.
            cmboxCategorie.SelectedIndex = -1;
            cmboxUMesure.SelectedIndex = -1;
            cmboxUVente.SelectedIndex = -1;

            // The weight list starts with a blank row whose ID is -1. It then gets one row for
            // each MesurePoid value, with its integer value as ID and the value itself as
            // description.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");
            dt.Rows.Add(-1, string.Empty);
            foreach (Entites.Produit.MesurePoid p in Enum.GetValues(typeof(Entites.Produit.MesurePoid)))
            {
                dt.Rows.Add((int)p, p);
            }

            cmbPoid.ValueMember = "ID";
            cmbPoid.DisplayMember = "Description";
            cmbPoid.DataSource = dt;


            sequence.HeaderCell.ToolTipText = Langue.GetChaine("LigneReserverAuBv");
            sequence.HeaderText = "Ref";
            description.HeaderText = Langue.GetChaine("Description");
            // In French these three headers keep the text they already have.
            if (Langue.IsAnglais())
            {
                ColDateReq.HeaderText = "Status / Required date / Expected";
                ColModeLiv.HeaderText = "Delivery mode";
                produit.HeaderText = "Product/Stock";
            }

            ACommander.HeaderText = Langue.GetChaine("AComm");
            qteCommande.HeaderText = Langue.GetChaine("QteCommande");
            qteRecu.HeaderText = Langue.GetChaine("QteRecu");
            um.HeaderText = Langue.GetChaine("abUniteMesure");
            cout.HeaderText = Langue.GetChaine("CoutProduit");
            fraisTransport.HeaderText = Langue.GetChaine("ProvisionTransport");
            total.HeaderText = "Total";

            // These fields select all of their text on click, so a new value replaces the old one.
            txtProduit.Click += this.SelectAllEvent;
            txtCommande.Click += this.SelectAllEvent;
            txtCout.Click += this.SelectAllEvent;
            txtFraisTransport.Click += this.SelectAllEvent;
            txtPrixVente.Click += this.SelectAllEvent;
            txtQtePrBoite.Click += this.SelectAllEvent;
            txtLongueur.Click += this.SelectAllEvent;
            txtLargeur.Click += this.SelectAllEvent;
            txtFraisFixe.Click += this.SelectAllEvent;
            txtPiedCarreTotal.Click += this.SelectAllEvent;
            txtMultipleDe.Click += this.SelectAllEvent;
            txtEpaisseur.Click += this.SelectAllEvent;
            txtCouvrance.Click += this.SelectAllEvent;

            // Both languages list the same eight reminder choices in the same order, so a given
            // index means the same choice in either language.
            if (Langue.IsAnglais())
            {
                cmbDateRappel.Items.Add("10 days before");
                cmbDateRappel.Items.Add("7 days before");
                cmbDateRappel.Items.Add("5 days before");
                cmbDateRappel.Items.Add("3 days before");
                cmbDateRappel.Items.Add("2 days before");
                cmbDateRappel.Items.Add("1 day before");
                cmbDateRappel.Items.Add("The same day");
                cmbDateRappel.Items.Add("No recall");
            }
            else
            {
                cmbDateRappel.Items.Add("10 jours avant");
                cmbDateRappel.Items.Add("7 jours avant");
                cmbDateRappel.Items.Add("5 jours avant");
                cmbDateRappel.Items.Add("3 jours avant");
                cmbDateRappel.Items.Add("2 jours avant");
                cmbDateRappel.Items.Add("1 jour avant");
                cmbDateRappel.Items.Add("La journée même");
                cmbDateRappel.Items.Add("Aucun rappel");
            }

            //Header dgvInventaire
            dgvInventaire.Columns[0].HeaderText = Langue.GetChaine("Localisation");
            // These headers depend on the fixed column order of dgvInventaire.
            dgvInventaire.Columns[1].HeaderText = Langue.GetChaine("EnMain");
            dgvInventaire.Columns[2].HeaderText = Langue.GetChaine("Reserve");
            dgvInventaire.Columns[3].HeaderText = Langue.GetChaine("AbrQte");
            dgvInventaire.Columns[4].HeaderText = Langue.GetChaine("Disponible");

            // Remplir le mode de livraison
            cmbModeLivraison.ValueMember = "IdModeLivraison";
            cmbModeLivraison.DisplayMember = Langue.IsAnglais() ? "Anglais" : "Francais";
            // Only active delivery modes are kept. They are sorted by their label in the current
            // language before the case is normalized, so the order follows the original text.
            List<ModeLivraison> lstModeLivraison = Entites.ModeLivraison.GetLstModeLivraison(commande).FindAll(m => m.Actif).OrderBy(m => Langue.IsAnglais() ? m.Anglais : m.Francais).ToList();
            lstModeLivraison.ForEach(m => { m.Anglais = m.Anglais.ToLowerFirstLetterCapitalize(); m.Francais = m.Francais.ToLowerFirstLetterCapitalize(); });
            // A blank mode with id 0 is placed first and selected, so no delivery mode is chosen
            // by default.
            ModeLivraison modlVide = new ModeLivraison(0);
            modlVide.Anglais = modlVide.Francais = string.Empty;
            lstModeLivraison.Insert(0, modlVide);
            cmbModeLivraison.DataSource = lstModeLivraison;
            cmbModeLivraison.SelectedIndex = 0;
        }

        /// <summary>
        /// The product and its search button are always locked. The descriptive, measure, price and
        /// cost fields are locked as well only when the line is posted.
        /// </summary>
        private void BloquerChampDetail(bool estComptabilise)
        {
            txtProduit.Enabled = false;
            btnRechercheProduit.Enabled = false;
            if (estComptabilise)
            {
                txtDescription.Enabled = false;
                txtEtiquette.Enabled = false;
                cmboxCategorie.Enabled = false;
                cmboxUMesure.Enabled = false;
                txtLongueur.Enabled = false;
                txtStyle.Enabled = false;
                txtCouleur.Enabled = false;
                txtQtePrBoite.Enabled = false;
                cmboxUVente.Enabled = false;
                txtMultipleDe.Enabled = false;
                chkBoiteComplete.Enabled = false;
                chkMultipleDe.Enabled = false;
                txtCout.Enabled = false;
                txtPrixVente.Enabled = false;
                txtFraisTransport.Enabled = false;
                txtCouvrance.Enabled = false;
                txtEpaisseur.Enabled = false;
            }
        }

        /// <summary>
        /// Re-enables the product, its search button and the descriptive, measure, price and cost
        /// fields together.
        /// </summary>
        private void DebloquerChampDetail()
        {
            txtProduit.Enabled = true;
            btnRechercheProduit.Enabled = true;

            txtDescription.Enabled = true;
            txtEtiquette.Enabled = true;
            cmboxCategorie.Enabled = true;
            cmboxUMesure.Enabled = true;
            txtLongueur.Enabled = true;
            txtLargeur.Enabled = true;
            txtStyle.Enabled = true;
            txtCouleur.Enabled = true;
            txtQtePrBoite.Enabled = true;
            cmboxUVente.Enabled = true;
            txtPiedCarreTotal.Enabled = true;
            chkBoiteComplete.Enabled = true;
            chkMultipleDe.Enabled = true;
            txtCout.Enabled = true;
            txtPrixVente.Enabled = true;
            txtFraisTransport.Enabled = true;
            txtCouvrance.Enabled = true;
            txtEpaisseur.Enabled = true;
        }

        #endregion

        /// <summary>
        /// Returns null when the user cancels. Otherwise it returns the Syncfusion document of the
        /// order alone, even when the attachments were merged into the saved file or when saving
        /// failed.
        /// </summary>
        private Syncfusion.Pdf.PdfDocument EnregistrerPdf(bool inclureNote)
        {

            System.Windows.Forms.SaveFileDialog s = new SaveFileDialog();
            s.Filter = "PDF files (*.pdf)|*.pdf";
            // On cancel nothing is generated and the cursor is left unchanged.
            if (s.ShowDialog().Equals(DialogResult.Cancel))
                return null; ;

            // The busy cursor is restored after the save, whether it succeeds or fails.
            Cursor = Cursors.AppStarting;
            RENSATIX.PDF.ImpTransac impTransac = new RENSATIX.PDF.ImpTransac(RENSATIX.PDF.ImpTransac.AppelePar.BonDeCommande);
            // The printed lines are read again from the database by the order Id, so they reflect
            // what is saved, not unsaved changes in the form.
            Syncfusion.Pdf.PdfDocument pdf = impTransac.ImprimerCommandePourPdf(commandeEnCours, Singleton.GetInstance.GetDatabase.GetCommande.GetDtlCommPourImpression(commandeEnCours.Id), inclureNote);

            // Ajout des documents attachés.
            // Les pièces jointes sont ajoutées à la fin du document
            List<Entites.Transaction.Detail.PJ> lstPJ = Singleton.GetInstance.GetDatabase.GetCommande.GetLstPJParCommande(commandeEnCours.Id);
            if (lstPJ.Count > 0)
            {
                using (DevExpress.Pdf.PdfDocumentProcessor doc = new DevExpress.Pdf.PdfDocumentProcessor())
                {
                    // The merge starts from an empty document at a fixed name in the temp folder.
                    doc.CreateEmptyDocument(Path.GetTempPath() + "documentprocessor.pdf");

                    using (MemoryStream ms = new MemoryStream())
                    {
                        // The order is saved to memory and appended first, so the attachments come
                        // after it in the file.
                        pdf.Save(ms);
                        ms.Position = 0;
                        doc.AppendDocument(ms);
                    }

                    foreach (Entites.Transaction.Detail.PJ pj in lstPJ)
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // Each attachment is appended from its bytes, which must form a PDF
                            // document that AppendDocument can read.
                            ms.Write(pj.File, 0, pj.File.Length);
                            ms.Flush();
                            ms.Position = 0;
                            doc.AppendDocument(ms);
                        }
                    }

                    //Save PDF
                    try
                    {
                        // FileMode.Create replaces a file that already exists at the chosen path.
                        using (FileStream fs = new FileStream(s.FileName, FileMode.Create, FileAccess.ReadWrite))
                        {
                            doc.SaveDocument(fs);
                        }
                        Cursor = Cursors.Default;
                    }
                    catch (Exception ex)
                    {
                        Cursor = Cursors.Default;
                        // A save error is shown to the user and not thrown, so the caller still
                        // gets the document back.
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                }
            }
            else
            {
                //Save PDF
                try
                {
                    // Without attachments the Syncfusion document is written directly to the
                    // chosen file.
                    using (FileStream fs = new FileStream(s.FileName, FileMode.Create, FileAccess.Write))
                    {
                        pdf.Save(fs);
                    }
                    Cursor = Cursors.Default;
                }
                catch (Exception ex)
                {
                    Cursor = Cursors.Default;
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
            return pdf;
        }
    }
}
