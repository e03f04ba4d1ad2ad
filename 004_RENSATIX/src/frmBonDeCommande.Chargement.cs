/*
 * Prepares the order form when it opens. It sets up translated labels, hides cost and total
 * figures from users who lack permission to see product costs, and fills the combo boxes from the
 * shared Singleton lists. Then it branches on provenance: externe, historique, or any other value,
 * which is treated as a new order. Each branch picks the branch office, shows the lines with
 * AfficherCommande, and works out fournisseurEnCours. When a supplier is found, the branch fills
 * the supplier field and card. The method reads and writes the fields commandeEnCours,
 * fournisseurEnCours and lstClesCatalogueFournisseur, and it creates the four font fields.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ControlesRensatix;
using Newtonsoft.Json.Linq;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Fournisseur;
using RENSATIX.Entites;
using RENSATIX.Properties;
using ScrollBars = System.Windows.Forms.ScrollBars;
using DialogResult = System.Windows.Forms.DialogResult;
using Panel = System.Windows.Forms.Panel;
using ComboBox = System.Windows.Forms.ComboBox;
using DataGridView = System.Windows.Forms.DataGridView;
using System.Drawing;
using Syncfusion.Windows.Forms.Tools;
using System.Net.Http;
using System.Collections.Concurrent;
using static RENSATIX.Entites.ModeLivraison;

#endregion

namespace RENSATIX
{
    public partial class frmBonDeCommande : QRibbonForm
    {
        #region Public service

        /// <summary>
        /// lstDetailTr must not be null on the externe path, because GroupBy is called on it there
        /// without a check. An empty list is harmless: it yields zero groups, so no supplier is
        /// inferred and index 0 is never read.
        /// </summary>
        private void Chargement(List<RENSATIX.Entites.Transaction.Detail> lstDetailTr)
        {
            ChargerTraductions();

            this.lblUsager.Text = Auth.Usager.NomUsager;

            // The CRM toolbar is only hidden here, never shown, so it keeps its designer
            // visibility when CRM is active.
            if (!RENSATIX.Entites.Singleton.GetInstance.GetCrmActif)
            {
                this.qToolBar3.Visible = false;
            }

            // Users who cannot see product costs also lose email and printing. The provision and
            // price-agreement tabs, the currency buttons, every subtotal, tax and total box, and
            // the grid's cost, transport and total columns are hidden as well.
            if (!Auth.Usager.Permissions.VoirCoutProduits)
            {
                this.qEnvoyerCourriel.Enabled = false;
                this.qImprimer.Enabled = false;
                this.tabProvisionTransport.TabVisible = false;
                this.tabEntentePrix.TabVisible = false;
                this.btnDeviseEtrangere.Visible = false;
                this.btnDeviseDefault.Visible = false;
                this.lblSousTotal.Visible = false;
                this.txtSousTotal.Visible = false;
                this.lblDeviseSousTotal.Visible = false;
                this.lblCoutTransport.Visible = false;
                this.txtFraisFixe.Visible = false;
                this.lblDeviseCoutTransport.Visible = false;
                this.lblProvisionTransportTotal.Visible = false;
                this.txtTransport.Visible = false;
                this.lblDeviseProvisionTotal.Visible = false;
                this.lblTotalTaxe1.Visible = false;
                this.txtTotalTaxe1.Visible = false;
                this.lblTotalTaxe2.Visible = false;
                this.txtTotalTaxe2.Visible = false;
                this.lblTotalTotal.Visible = false;
                this.txtTotal.Visible = false;
                this.lblDeviseTotal.Visible = false;
                this.cout.Visible = false;
                this.fraisTransport.Visible = false;
                this.total.Visible = false;
            }


            tltpBoutons.SetToolTip(this.btnViderChampsDetails, Langue.GetChaine("viderChampsDetails"));
            tltpBoutons.SetToolTip(this.btnAjouterItem, Langue.GetChaine("ajouterItemCommandeDansTableau"));
            // This tooltip picks its text inline by language instead of through Langue.GetChaine
            // like the two above.
            tltpBoutons.SetToolTip(btnEnregistrementSupplementaire, Langue.IsAnglais() ? "Additional recording options" : "Options d'enregistrement supplémentaires");
            qImporterLigne.ToolTip = Langue.GetChaine("ImporterLigne");
            chkBoiteComplete.CheckedChanged += CheckChangedSeVendALaBoite;
            // The controls in this array, in this order, are passed together to ActiverEntree.
            var eb = new EvenementControle(this);
            eb.ActiverEntree(new Control[]
            {
                txtFournisseur, txtVendeur, txtPrepose, txtFacture, cmboxSuccursaleActive, txtNo, txtProduit, txtDescription, txtEtiquette, txtCommande, txtCout, txtFraisTransport, txtPiedCarreTotal, cmboxUMesure, txtPrixVente, chdDateReception.txtDate, cmboxCategorie, cmboxUVente, txtStyle, txtCouleur, txtQtePrBoite
                , cmbModeLivraison, txtLongueur, txtLargeur, btnAjouterItem, btnViderChampsDetails, txtFraisFixe, txtCommentaireRappel, dtpRappel.txtDate, cmbDateRappel, cmbAdresseLivraison, txtNbreBoiteParPalette, txtPoid, cmbPoid
                , txtMultipleDe, cmbAdresseExpedition, txtAdresseLivraison, txtAdresseLivraison2, txtAdresseLivraison3, txtCouvrance, txtEpaisseur
            });

            // The fonts are created once and kept in fields so that other parts of the form can
            // reuse them.
            this.fclickable = new Font("Microsoft Sans Serif", 9, (FontStyle.Underline | FontStyle.Bold));
            this.fdefault = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
            this.funderline = new Font("Microsoft Sans Serif", 9, FontStyle.Underline);
            this.fstrike = new Font("Microsoft Sans Serif", 9, FontStyle.Strikeout);


            // Only branches whose statut is true are listed, and by name only. Later selections
            // therefore match on the name string returned by GetSuccursaleNomParId.
            foreach (Succursale succursale in Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut))
            {
                cmboxSuccursaleActive.Items.Add(succursale.nom);
            }

            InitialiserCmbAdresseLivraison();

            var lstDevise = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();


            // Configurations of the interne type are filtered out. With the internal catalogue
            // module on, such an entry is kept only if some company with an internal catalogue has
            // the same Database, compared case-insensitively; for example, "Abc" matches "abc".
            // With the module off, every interne entry is removed.
            lstClesCatalogueFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstConfigurationCatalogueFournisseur();

            if (Singleton.GetInstance.GetModuleCatalogueInterneActif)
            {
                var lstCompagnies = CatalalogueProduitFournisseur.CatalogueProduit.GetLstCompagnieAvecCatalogueInterne();

                this.lstClesCatalogueFournisseur.RemoveAll(c => c.TypeFournisseur == CatalogueFournisseur.FournisseurType.interne && lstCompagnies.Count(cc => cc.Database.ToLower() == c.Database.ToLower()) == 0);
            }
            else
            {
                this.lstClesCatalogueFournisseur.RemoveAll(c => c.TypeFournisseur == CatalogueFournisseur.FournisseurType.interne);
            }

            // ValueMember and DisplayMember are set before DataSource so that the binding uses
            // them from the start.
            cmbDevise.ValueMember = "IdDevise";
            cmbDevise.DisplayMember = "ComboBoxDisplayMember";
            cmbDevise.DataSource = lstDevise;

            // The currency tab is shown only when there are at least two active currencies.
            // Otherwise its designer visibility is left as is.
            if (lstDevise.Count > 1) tabDevise.TabVisible = true;

            // The handler is attached after binding, so the SelectedIndexChanged raised while the
            // DataSource is set does not reach it.
            cmbDevise.SelectedIndexChanged += cmbDevise_SelectedIndexChanged;

            // For an order coming from outside, the branch comes from the order itself, and the
            // vendor field and user button are locked.
            if (this.provenance == Provenance.externe)
            {
                this.cmboxSuccursaleActive.SelectedItem = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(this.commandeEnCours.IdSuccursale);
                this.txtVendeur.Enabled = false;
                this.btnAfficherUsager.Enabled = false;

                // A supplier is inferred only when every line has the same IdFournisseur. Lines
                // with 5, 5 give one group and supplier 5; lines with 5, 7 give two groups and no
                // supplier. If all keys are null there is still one group, so the null test guards
                // the cast.
                var lstGrp = lstDetailTr.GroupBy(dtl => dtl.IdFournisseur);

                if (lstGrp.Count() == 1)
                {
                    if (lstDetailTr[0].IdFournisseur != null) fournisseurEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId((int)lstDetailTr[0].IdFournisseur);
                }

                // Here the order is displayed before its Fournisseur is set from the inferred
                // supplier.
                AfficherCommande(this.commandeEnCours, lstDetailTr);

                // fournisseurEnCours is a field, so this test also sees any value it held before
                // this method ran.
                if (fournisseurEnCours != null)
                {
                    this.commandeEnCours.Fournisseur = fournisseurEnCours.Numero;
                    this.txtFournisseur.Text = fournisseurEnCours.Numero;
                    this.AttribuerGroupTaxe();
                    this.EnableSynchronisationAuFournisseur();
                    this.RemplirCarteFournisseur(this.fournisseurEnCours, true);
                }
            }
            else
            {
                if (this.provenance != Provenance.historique)
                {
                    // An IdSuccursaleCommande of 0 means no fixed ordering branch, so the
                    // logged-in user's branch is used instead. Either way,
                    // commandeEnCours.IdSuccursale is set to match the selection.
                    if (RENSATIX.Entites.Singleton.GetInstance.Parametre.IdSuccursaleCommande == 0)
                    {
                        this.cmboxSuccursaleActive.SelectedItem = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(Auth.IdSuccursale);
                        this.commandeEnCours.IdSuccursale = Auth.IdSuccursale;
                    }
                    else
                    {
                        this.cmboxSuccursaleActive.SelectedItem = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(RENSATIX.Entites.Singleton.GetInstance.Parametre.IdSuccursaleCommande);
                        this.commandeEnCours.IdSuccursale = RENSATIX.Entites.Singleton.GetInstance.Parametre.IdSuccursaleCommande;
                    }
                }
                else
                {
                    // A historical order keeps the branch stored on it.
                    this.cmboxSuccursaleActive.SelectedItem = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(this.commandeEnCours.IdSuccursale);
                }

                if (this.provenance == Provenance.historique)
                {
                    // For a historical order, the supplier is found by the number stored on the
                    // order, and this happens before display. This differs from the other paths,
                    // which infer it from the lines afterwards.
                    this.fournisseurEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.commandeEnCours.Fournisseur);
                    this.AfficherCommande(this.commandeEnCours, lstDetailTr);

                    if (fournisseurEnCours != null)
                    {
                        this.txtFournisseur.Text = fournisseurEnCours.Numero;
                        this.AttribuerGroupTaxe();
                        this.EnableSynchronisationAuFournisseur();
                        this.RemplirCarteFournisseur(this.fournisseurEnCours, true);
                    }
                }
                else if (lstDetailTr != null && lstDetailTr.Count > 0)
                {
                    // A new order that arrives with lines uses the same single-supplier inference
                    // as the externe path.
                    this.AfficherCommande(commandeEnCours, lstDetailTr);

                    var grp = lstDetailTr.GroupBy(d => d.IdFournisseur);

                    if (grp.Count() == 1)
                    {
                        if (lstDetailTr[0].IdFournisseur != null)
                            this.fournisseurEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId((int)lstDetailTr[0].IdFournisseur);
                    }

                    if (fournisseurEnCours != null)
                    {
                        commandeEnCours.Fournisseur = fournisseurEnCours.Numero;
                        this.txtFournisseur.Text = fournisseurEnCours.Numero;
                        this.AttribuerGroupTaxe();
                        this.EnableSynchronisationAuFournisseur();
                        this.RemplirCarteFournisseur(this.fournisseurEnCours, true);
                    }
                }
            }

            // Only historical orders get the fixed-fee box, groupBox2 and the item grid enabled
            // here.
            if (this.provenance == Provenance.historique)
            {
                this.txtFraisFixe.Enabled = true;
                this.groupBox2.Enabled = true;
                this.dgvItem.Enabled = true;
            }

            this.chdDateReception.txtDate.ResetText();
            this.cmboxCategorie.ValueMember = "IdCategorie";
            if (Langue.IsAnglais())
                this.cmboxCategorie.DisplayMember = "DescriptionAn";
            else
                this.cmboxCategorie.DisplayMember = "DescriptionFr";
            // A category is kept unless its reservation mode is nonApplicable while its incidence
            // is not serviceCommandee. Categories with nonGestionInventaire are always kept. A
            // nonApplicable category with serviceCommandee therefore stays in the list.
            this.cmboxCategorie.DataSource = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.FindAll(c => !(c.ModeDeReservation == Categories.ModeReservation.nonApplicable && c.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee) ||
                                                                                                                  c.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire);
            // GetRange copies the shared list, so inserting the blank UAchat at index 0 leaves the
            // Singleton list unchanged.
            List<UAchat> lstUAchat = RENSATIX.Entites.Singleton.GetInstance.LstUAchats.GetRange(0, RENSATIX.Entites.Singleton.GetInstance.LstUAchats.Count);
            lstUAchat.Insert(0, new UAchat());
            this.cmboxUMesure.ValueMember = "id";
            this.cmboxUMesure.DisplayMember = "Description";
            this.cmboxUMesure.DataSource = lstUAchat;

            this.cmboxUVente.DisplayMember = "DescriptionCMB";
            this.cmboxUVente.ValueMember = "Id";
            this.cmboxUVente.DataSource = RENSATIX.Entites.Singleton.GetInstance.LstMesures;

            // Binding selects the first item, so the three combos are cleared to start with no
            // selection.
            this.cmboxCategorie.SelectedIndex = -1;
            this.cmboxUMesure.SelectedIndex = -1;
            this.cmboxUVente.SelectedIndex = -1;

            // The weight-unit table starts with a blank row with ID -1, followed by one row per
            // MesurePoid value keyed by its integer, so the combo can show no unit.
            var dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");

            dt.Rows.Add(-1, string.Empty);

            foreach (Produit.MesurePoid mesurePoid in Enum.GetValues(typeof(Produit.MesurePoid)))
            {
                dt.Rows.Add((int)mesurePoid, mesurePoid);
            }

            cmbPoid.ValueMember = "ID";
            cmbPoid.DisplayMember = "Description";
            cmbPoid.DataSource = dt;

            // "Ref" is set as a literal in both languages, and its tooltip is translated.
            this.sequence.HeaderCell.ToolTipText = Langue.GetChaine("LigneReserverAuBv");
            this.sequence.HeaderText = "Ref";
            this.description.HeaderText = Langue.GetChaine("Description");
            // These three headers are overridden only in English. In French they keep their
            // designer text.
            if (Langue.IsAnglais())
            {
                this.ColDateReq.HeaderText = "Status / Required date / Expected";
                this.ColModeLiv.HeaderText = "Delivery mode";
                this.produit.HeaderText = "Product/Stock";
            }

            this.ACommander.HeaderText = Langue.GetChaine("AComm");
            this.qteCommande.HeaderText = Langue.GetChaine("QteCommande");
            this.qteRecu.HeaderText = Langue.GetChaine("QteRecu");
            this.um.HeaderText = Langue.GetChaine("abUniteMesure");
            this.cout.HeaderText = Langue.GetChaine("CoutProduit");
            this.fraisTransport.HeaderText = Langue.GetChaine("ProvisionTransport");
            this.total.HeaderText = "Total";

            // Clicking any of these numeric or text boxes runs SelectAllEvent.
            this.txtProduit.Click += this.SelectAllEvent;
            this.txtCommande.Click += this.SelectAllEvent;
            this.txtCout.Click += this.SelectAllEvent;
            this.txtFraisTransport.Click += this.SelectAllEvent;
            this.txtPrixVente.Click += this.SelectAllEvent;
            this.txtQtePrBoite.Click += this.SelectAllEvent;
            this.txtLongueur.Click += this.SelectAllEvent;
            this.txtLargeur.Click += this.SelectAllEvent;
            this.txtFraisFixe.Click += this.SelectAllEvent;
            this.txtPiedCarreTotal.Click += this.SelectAllEvent;
            this.txtMultipleDe.Click += this.SelectAllEvent;
            this.txtEpaisseur.Click += this.SelectAllEvent;
            this.txtCouvrance .Click += this.SelectAllEvent;

            // Both languages add the same eight reminder choices in the same order, so a given
            // index means the same choice in either language.
            if (Langue.IsAnglais())
            {
                this.cmbDateRappel.Items.Add("10 days before");
                this.cmbDateRappel.Items.Add("7 days before");
                this.cmbDateRappel.Items.Add("5 days before");
                this.cmbDateRappel.Items.Add("3 days before");
                this.cmbDateRappel.Items.Add("2 days before");
                this.cmbDateRappel.Items.Add("1 day before");
                this.cmbDateRappel.Items.Add("The same day");
                this.cmbDateRappel.Items.Add("No recall");
            }
            else
            {
                this.cmbDateRappel.Items.Add("10 jours avant");
                this.cmbDateRappel.Items.Add("7 jours avant");
                this.cmbDateRappel.Items.Add("5 jours avant");
                this.cmbDateRappel.Items.Add("3 jours avant");
                this.cmbDateRappel.Items.Add("2 jours avant");
                this.cmbDateRappel.Items.Add("1 jour avant");
                this.cmbDateRappel.Items.Add("La journée même");
                this.cmbDateRappel.Items.Add("Aucun rappel");
            }

            // The inventory grid headers are set by position, so this code relies on the grid
            // having at least five columns in this order.
            this.dgvInventaire.Columns[0].HeaderText = Langue.GetChaine("Localisation");
            this.dgvInventaire.Columns[1].HeaderText = Langue.GetChaine("EnMain");
            this.dgvInventaire.Columns[2].HeaderText = Langue.GetChaine("Reserve");
            this.dgvInventaire.Columns[3].HeaderText = Langue.GetChaine("AbrQte");
            this.dgvInventaire.Columns[4].HeaderText = Langue.GetChaine("Disponible");

            cmbModeLivraison.ValueMember = "IdModeLivraison";
            cmbModeLivraison.DisplayMember = Langue.IsAnglais() ? "Anglais" : "Francais";
            // Active modes are sorted by their raw name in the current language. Both names are
            // then recapitalized in place on the objects that GetLstModeLivraison returned.
            var modeLivraisons = ModeLivraison.GetLstModeLivraison().FindAll(m => m.Actif).OrderBy(m => Langue.IsAnglais() ? m.Anglais : m.Francais).ToList();
            modeLivraisons.ForEach(m =>
            {
                m.Anglais = m.Anglais.ToLowerFirstLetterCapitalize();
                m.Francais = m.Francais.ToLowerFirstLetterCapitalize();

            });
            // A blank mode with id 0 is put first and selected, so a new line starts with no
            // delivery mode chosen.
            var mdlVide = new ModeLivraison(0);
            mdlVide.Anglais = mdlVide.Francais = string.Empty;
            modeLivraisons.Insert(0, mdlVide);
            cmbModeLivraison.DataSource = modeLivraisons;
            cmbModeLivraison.SelectedIndex = 0;
        }

        #endregion

    }
}
