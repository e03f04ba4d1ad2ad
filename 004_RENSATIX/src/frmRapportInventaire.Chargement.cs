/*
 * Fills an inventory reports form with its content: it translates the captions to English, loads
 * the report navigation items, combo boxes and default dates, and rebuilds two report grids.
 * ChargerTraduction rewrites the captions only when the interface language is English. Chargement
 * adds only the reports the current user's permissions allow, and fills the filter controls.
 * Several of those controls use a leading blank or "All" entry so that index or value 0 means "no
 * filter". RemplirTblBO and RemplirTblMin fill the lists lstProduitBO and lstMin, then create the
 * same number of empty grid rows, so grid row i must stand for list item i. RemplirTblMin also
 * keeps the unfiltered database result in lstMinTotal, so it can apply the text filters again
 * without a new query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraNavBar;
using System.Drawing;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmRapportInventaire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Fonctions protégées et privées
        #region Traductions
        /// <summary>
        /// Rewrites captions and grid column headers in English. When the language is not English
        /// it changes nothing, so the other captions stay as they are. Each column is looked up by
        /// its name, so renaming a column in the grid also means renaming it here, or the lookup
        /// fails at run time.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Inventory Reports";
                qProduire.Title = "Generate on Screen / Print";
                btnNouvellePriseInv.Text = "New inventory audit";
                // The long English sentence replaces the checkbox caption in place, so the control
                // must be wide enough or use AutoSize to show all of it.
                chkAfficherEcartAZero.Text = "Include all products audited. By default, only inventory discrepancies are included in this report.";
                label1.Text = "Category";
                lblTxtPriseInvCat.Text = "Inventory start for the selected category";
                lblSuccursale.Text = "Branch";
                radListeInvParLoc.Text = "By location";
                btnCommander.Text = "Order";
                btnCommanderMinMax.Text = "Order";
                grpLegende.Text = "Legend";
                label14.Text = "Sold quantity";
                label13.Text = "Reserved quantity";
                label12.Text = "Supplier";
                label8.Text = "From";
                label4.Text = "To";
                label2.Text = "Valuation as of";
                radEvaluationParStock.Text = "Valuation by product and stock";
                radEvaluationParCategorie.Text = "Valuation by category";
                rdnEvaluationParFournisseur.Text = "Valuation by supplier";
                chkParLocalisation.Text = "By location";
                chkAffSansDateReq.Text = "Show backorder without required date";
                chkAffModeReservation2.Text = "Show backorders reserving available qty (Res. mode #2)";
                chkAffProduitAvecMin.Text = "Show products with min / max";
                chkAffTousProduitSansReserve.Text = "show all products with the parameter \"Product without reserve\" checked";
                btnGenererBO.Text = "Generate";
                dgvProduitBO.Columns["ColProduitBO"].HeaderText = "Product";
                dgvProduitBO.Columns["ColDisponibleBO"].HeaderText = "Available";
                dgvProduitBO.Columns["ColEnMainBO"].HeaderText = "On hand";
                dgvProduitBO.Columns["ColReserveBO"].HeaderText = "Sold / Reserved";
                dgvProduitBO.Columns["ColEnCommBO"].HeaderText = "On order";
                dgvProduitBO.Columns["ColFournisseurBO"].HeaderText = "Supplier";
                dgvProduitBO.Columns["ColDateReqBO"].HeaderText = "Required date";
                dgvProduitBO.Columns["ColBVConnexeBO"].HeaderText = "P.A.";
                dgvProduitBO.Columns["ColACommandeBO"].HeaderText = "To order";
                chkAffListeCompleteMin.Text = "Show all products with a configured min/max value";
                btnGenererMin.Text = "Generate";
                dgvProduitMin.Columns["ColProduitMin"].HeaderText = "Product";
                dgvProduitMin.Columns["ColEnMainMin"].HeaderText = "On hand";
                dgvProduitMin.Columns["ColResMin"].HeaderText = "Reserved";
                dgvProduitMin.Columns["ColEnCommMin"].HeaderText = "On order";
                dgvProduitMin.Columns["ColDispoMin"].HeaderText = "Available";
                dgvProduitMin.Columns["ColFournisseurMin"].HeaderText = "Supplier";
                dgvProduitMin.Columns["ColSuccursaleMin"].HeaderText = "Branch";
                dgvProduitMin.Columns["ColBvConnexeMin"].HeaderText = "P.A.";
                dgvProduitMin.Columns["ColACommMin"].HeaderText = "To order";
                lblFournisseurProduits.Text = "Supplier";
                lblProduit.Text = "Product";
                btnGenererProduitEnCommande.Text = "Generate";
                grpReception.Text = "Reception expected on";
                lblDu.Text = "From";
                lblAu.Text = "To";
                label5.Text = "Reports";
                label6.Text = "Filters";
                dgvProdEnComm.Columns["ColNoCommande2"].HeaderText = "Number";
                dgvProdEnComm.Columns["ColCode"].HeaderText = "Product / Stock";
                dgvProdEnComm.Columns["ColFournisseur2"].HeaderText = "Supplier";
                dgvProdEnComm.Columns["ColStatut"].HeaderText = "Status";
                dgvProdEnComm.Columns["ColRefFourn"].HeaderText = "Ref. supplier";
                dgvProdEnComm.Columns["ColPrevueLe"].HeaderText = "Rec. expected on";
                dgvProdEnComm.Columns["ColCommande"].HeaderText = "Ordered";
                dgvProdEnComm.Columns["ColRecue"].HeaderText = "Received";
                dgvProdEnComm.Columns["ColArecevoir"].HeaderText = "To receive";
                dgvProdEnComm.Columns["ColDateCommande"].HeaderText = "Order date";
                dgvProdEnComm.Columns["ColModeLiv"].HeaderText = "Delivery method";
                lblFournisseurCommandes.Text = "Supplier";
                lblNoCommande.Text = "Order no.";
                btnGenererCommandeNonConfirme.Text = "Generate";
                dgvCommandeNonConfirme.Columns["ColDateCommandeNC"].HeaderText = "Order date";
                dgvCommandeNonConfirme.Columns["ColDateReceptionPrevue"].HeaderText = "Reception scheduled on";
                // In a WinForms label a single ampersand marks a mnemonic, so "&&" is needed to
                // display one "&" character.
                lblExclueTx.Text = "* Exclude taxes && Shipping costs";
                // These two captions come from the shared English resource strings rather than
                // literals, so changing the resource text also changes them here.
                lblUsagerInventaire.Text = Strings.en_CA.RapportHistorique.Usager;
                lblRefInventaire.Text = Strings.en_CA.RapportHistorique.Reference;
                ColProduit.HeaderText = "Product";
                ColUsagerMouvement.HeaderText = "User";
                ColSucc.HeaderText = "Branch";
                ColDateMouvement.HeaderText = "Turnover date";
                ColTransation.HeaderText = "Ref";
                ColCommentaireMouvement.HeaderText = "Comment";
                ColModifie.HeaderText = "Modified value";
                ColProvenance.HeaderText = "Origin";
                ColAction.HeaderText = "Action done";
                ColEnMain.HeaderText = "On hand";
                ColReserve.HeaderText = "Reserved";
                ColEnCommandeMouvement.HeaderText = "On order";
                ColCout.HeaderText = "Cost";
                lblActionPosee.Text = "Action done";
                lblLegende.Text = "Action done : C = created | M = modified | D = deleted";
                label20.Text = "From";
                label19.Text = "To";
                lblProvenance.Text = "Origin";
                lblProduitStock.Text = "Product / Stock";
                btnGenererHistorique.Text = "Generate";
                label10.Text = "From";
                label9.Text = "To";
                label11.Text = "Supplier";
                gbFormat.Text = "Status";
                label15.Text = "Supplier";
                label18.Text = "Del. method";
                label17.Text = "Status";
                label16.Text = "Reception expected on";
                navBarAudit.Caption = "Inventory Audit";
                navBarCommandes.Caption = "Purchase Orders";
                navBarInventaire.Caption = "Inventory";
                rdnEnCours.Text = "In progress";
                lblDebutNouvellePriseInventaire.Text = "* To reset this report, click on the “New inventory audit” button in the “Start Inventory audit” section.";
                chkInclureProvisionEvalInv.Text = "Include transport provision in the inventory valuation calculation";
                chkAffTousLesProduits.Text = "Show all products (includes products that do not have a configured min/max value)";
                btnViderEcran.Text = "Clear screen";
                ColCategorieMin.HeaderText = "Category";
                lblClient2.Text = "Customer";
                label22.Text = "Include Columns";
                chkInclColCategorieProduit.Text = "Product Category";
                chkInclColLotTeinture.Text = "Dye Lot";
                rdQteEnMain.Text = "Min / Max from the quantity ON HAND";
                rdQteDispo.Text = "Min / Max from the quantity AVAILABLE";
                label23.Text = "Dated of and before";
                // Moves label23 up by 6 pixels relative to where it currently sits. Calling this
                // method a second time would move the label up again.
                label23.Location = new System.Drawing.Point(label23.Location.X, label23.Location.Y - 6);
                label24.Text = "Ordered by";
                rdnDateCreation.Text = "Creation date";
                rdnDateLivraisonCueillette.Text = "Delivery or pickup date";
                rdnCodeProduit.Text = "Product code";
                rdnDescriptionProduit.Text = "Product description";
                label25.Text = "Sort by";
                rdnTrierParCodeProduit.Text = "Product code";
                rdnTrierParCategorie.Text = "Product category";
                label26.Text = "Group by";
                rdnNePasGrouper.Text = "No grouping";
                rdnGrouperParProduit.Text = "Product";
                rdnGrouperParCategorie.Text = "Product category";
                rdnGrouperParFournisseur.Text = "Supplier";
                rdnTrierParLocalisation.Text = "Location";
                label27.Text = "Filter by";
                label28.Text = "Supplier";
                ColCoutProduitEnComm.HeaderText = "Cost";
                chkExclureProduitsEnCommande.Text = "Exclude products on order";
                chkExclureActivitesSansIncidenceEnMain.Text = "Exclude activities that do not impact quantity on hand";
                qitmGenererRamassage.Title = "Generate pickup sheet";
                qitmGenererRamassage2.Title = "Generate pickup sheet";
                label3.Text = "Required date from";
                label21.Text = "To";
                label30.Text = "Required date from";
                label29.Text = "To";
            }
        }
        #endregion
        #region Chargement du formulaire
        /// <summary>
        /// Prepares the form for use: it registers the input controls, builds the
        /// permission-filtered report links, fills the combo boxes, sets the default dates and
        /// finally hooks the navigation and filter events.
        /// </summary>
        private void Chargement()
        {
            // Hands every listed input control to EvenementControle through ActiverEntree. A new
            // filter control must be added to this array if it is to take part.
            EvenementControle entree = new EvenementControle(this);
            entree.ActiverEntree(new Control[] { txtFournisseur, txtClient, dteDateAu.txtDate, dteDateDu.txtDate, dtpEval.txtDate, cmbALoc, cmbCategorie, cmbDeLoc, cmbLocalisation, cmbSuccursale, txtFournisseurBO
                , txtFournisseurMin, txtFournEnCommande, txtProduitEnCommande, cmbModeLivraison, cmbStatut, dtpReceptionAu.txtDate, dtpReceptionDu.txtDate, txtNCFournisseur, txtNCNoCommande, txtProduit, txtUsager,
                txtReference, cmbAction, cmbProvenance, dtpDu.txtDate, dtpAu.txtDate,txtProduitFiltre,txtDescriptionFiltre,txtFournisseurFiltre,cmbCategorieMin,txtFournisseur2 });

            //Remplissage liste
            foreach (Rapport.Type rapport in Enum.GetValues(typeof(Rapport.Type)).Cast<Rapport.Type>().OrderBy(t => Rapport.RapportToStringCustomTri(t)))
            {
                // Purchasing reports are skipped when the user lacks the RAchats permission.
                if (!Auth.Usager.Permissions.RAchats && (rapport == Rapport.Type.backorder || rapport == Rapport.Type.commandesNonConfirmees || rapport == Rapport.Type.minimumMaximum || rapport == Rapport.Type.produitsEnCommande)) continue;
                // Inventory reports are skipped when the user lacks the RInventaire permission.
                if (!Auth.Usager.Permissions.RInventaire && (rapport == Rapport.Type.bonDeRetour || rapport == Rapport.Type.bonsDeLivraison || rapport == Rapport.Type.ecartInventaire ||
                                                                rapport == Rapport.Type.evaluationInventaire || rapport == Rapport.Type.listeInventaire || rapport == Rapport.Type.mouvementInventaire ||
                                                                rapport == Rapport.Type.priseInventaire || rapport == Rapport.Type.bonDeRetourClient || rapport == Rapport.Type.debutPriseInventaire)) continue;
                // Valuation and discrepancy reports expose costs, so they are also hidden without
                // VoirCoutProduits. For example, a user with RInventaire but without
                // VoirCoutProduits still sees the inventory list but not the valuation.
                if (!Auth.Usager.Permissions.VoirCoutProduits && (rapport == Rapport.Type.evaluationInventaire || rapport == Rapport.Type.ecartInventaire)) continue;
                // The customer return slip is only offered when the distributor module is active.
                if (!Singleton.GetInstance.GetModuleDistributeurActif && (rapport == Rapport.Type.bonDeRetourClient)) continue;

                // Each report type goes to one of three groups: Inventory, Audit or Purchase
                // Orders. An enum value that is not listed in any case gets no link.
                switch (rapport)
                {
                    case Rapport.Type.evaluationInventaire:
                    case Rapport.Type.listeInventaire:
                    case Rapport.Type.mouvementInventaire:
                    case Rapport.Type.bonDeRetour:
                    case Rapport.Type.bonsDeLivraison:
                    case Rapport.Type.bonDeRetourClient:
                        {
                            NavBarItem navBar = new NavBarItem();
                            // The report type is stored as an int in Tag, so whatever reads the
                            // selected link has to cast the value back to Rapport.Type.
                            navBar.Tag = (int)rapport;
                            navBar.Caption = Rapport.RapportToString(rapport);
                            navBarInventaire.ItemLinks.Add(navBar);
                            break;
                        }
                    case Rapport.Type.priseInventaire:
                    case Rapport.Type.ecartInventaire:
                    case Rapport.Type.debutPriseInventaire:
                        {
                            NavBarItem navBar = new NavBarItem();
                            navBar.Tag = (int)rapport;
                            navBar.Caption = Rapport.RapportToString(rapport);
                            navBarAudit.ItemLinks.Add(navBar);
                            break;
                        }
                    case Rapport.Type.backorder:
                    case Rapport.Type.minimumMaximum:
                    case Rapport.Type.produitsEnCommande:
                    case Rapport.Type.commandesNonConfirmees:
                        {
                            NavBarItem navBar = new NavBarItem();
                            navBar.Tag = (int)rapport;
                            navBar.Caption = Rapport.RapportToString(rapport);
                            navBarCommandes.ItemLinks.Add(navBar);
                            break;
                        }
                }
            }
            
            //Liste des catégories
            List<Categories> lstCategorie = Singleton.GetInstance.LstCategories2.FindAll(c=> c.ModeDeReservation != Categories.ModeReservation.nonApplicable 
            || c.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire).OrderBy(c => Langue.IsAnglais() ? c.DescriptionAn : c.DescriptionFr).ToList();
            // A blank category with id 0 sits at index 0. RemplirTblMin treats index 0 as "no
            // category filter".
            lstCategorie.Insert(0, new Categories(0, string.Empty));
            cmbCategorie.DisplayMember = Langue.IsAnglais() ? "DescriptionAn" : "DescriptionFr";
            cmbCategorie.ValueMember = "IdCategorie";
            // cmbCategorie and cmbCategorieMin are both bound to this same list instance,
            // including its blank first entry.
            cmbCategorie.DataSource = lstCategorie;
            cmbCategorieMin.DisplayMember = Langue.IsAnglais() ? "DescriptionAn" : "DescriptionFr";
            cmbCategorieMin.ValueMember = "IdCategorie";
            cmbCategorieMin.DataSource = lstCategorie;
            
            //Instanciation des succursales
            var lstSuccursale = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales(true);
            // This caption depends on the language, while the other strings in this method are
            // chosen inline with Langue.IsAnglais().
            string vText = "Toutes les succursales";
            if (Langue.IsAnglais()) vText = "All branches";
            // The "all branches" entry has number 0, and the report queries receive it through
            // Convert on SelectedValue. The remaining constructor arguments are filler values that
            // describe no real branch.
            lstSuccursale.Insert(0, new Succursale(0, vText, "", "", true, "", "", "", "", "", "", "", "", "", 0, "", string.Empty, 0, false, 0, false, string.Empty, 0, 0,string.Empty, Parametre.Langue.francais, false, null,false));
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.DataSource = lstSuccursale;
            // The branch of the logged-in user is preselected.
            cmbSuccursale.SelectedValue = Auth.IdSuccursale;

            //Remplissage des provenance d'inventaires
            cmbProvenance.Items.Add(string.Empty);
            foreach (string provenance in MouvementInv.LstProvenanceToString())
            {
                cmbProvenance.Items.Add(provenance);
            }
            cmbProvenance.SelectedIndex = 0;

            //Remplissage des actions d'inventaires
            cmbAction.Items.Add(string.Empty);
            foreach (string vAction in MouvementInv.LstActionToString())
            {
                cmbAction.Items.Add(vAction);
            }
            cmbAction.SelectedIndex = 0;
            
            //Instanciation des dates
            dtpEval.Date = DateTime.Now;
            dteDateAu.Date = DateTime.Now;
            dteDateDu.Date = DateTime.Now;
            dtpReceptionAu.Date = DateTime.Now;
            dtpReceptionDu.Date = DateTime.Now;
            // The movement history range starts on the first day of the current month. For
            // example, if today is 15 March, the range shows 1 March to 15 March. These two
            // pickers keep their text visible.
            dtpDu.Date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dtpAu.Date = DateTime.Now;
            dtpLivNonExp.Date = DateTime.Now;
            dtpDateRequiseMinMax.Date = DateTime.Now;
            dtpDateRequiseMinAu.Date = DateTime.Now;
            dtpDateRequiseDuBO.Date = DateTime.Now;
            dtpDateRequiseAuBO.Date = DateTime.Now;

            // Only these pickers are blanked. A report that reads their text gets an empty string
            // until the user enters a date.
            dtpLivNonExp.txtDate.ResetText();
            dtpEval.txtDate.ResetText();
            dteDateAu.txtDate.ResetText();
            dteDateDu.txtDate.ResetText();
            dtpReceptionAu.txtDate.ResetText();
            dtpReceptionDu.txtDate.ResetText();
            dtpDateRequiseMinMax.txtDate.ResetText();
            dtpDateRequiseMinAu.txtDate.ResetText();
            dtpDateRequiseDuBO.txtDate.ResetText();
            dtpDateRequiseAuBO.txtDate.ResetText();

			//Instanciation des dates de début de prise d'inventaire
			if (Langue.IsAnglais()) lblDateDebut.Text = "Beginning of inventory audit : "; else lblDateDebut.Text = "Début de la prise d'inventaire : ";
            // When GetDate finds no audit start, the label keeps only its caption with no date
            // after it.
            var vPrise = PriseInventaire.Date.GetDate(0);
            if(vPrise != null) lblDateDebut.Text += vPrise.DateDePrise.ToLongDateString();

            //Remplissage mode de livraison
            cmbModeLivraison.ValueMember = "IdModeLivraison";
            if (Langue.IsAnglais())
                cmbModeLivraison.DisplayMember = "Anglais";
            else
                cmbModeLivraison.DisplayMember = "Francais";

            List<ModeLivraison> lstModeLivraison = new List<ModeLivraison>();
            // The "All" delivery method has id 0 and is placed before the real methods, so an id
            // of 0 means "no delivery filter".
            ModeLivraison modeTous = new ModeLivraison(0) { Francais = "Tous", Anglais = "All" };
            lstModeLivraison.Add(modeTous);
            lstModeLivraison.AddRange(Singleton.GetInstance.LstModeLivraison);
            cmbModeLivraison.DataSource = lstModeLivraison;

            //Remplissage des statuts
            if (Langue.IsAnglais())
            {
                // The status list has the same order in both languages, so SelectedIndex stands
                // for the same status whichever language is shown. Index 0 is "All".
                cmbStatut.Items.Add("All");
                cmbStatut.Items.Add("Ordered");
                cmbStatut.Items.Add("Backorder");
                cmbStatut.Items.Add("Will advise");
                cmbStatut.Items.Add("Reserved at supplier's place");
            }
            else
            {
                cmbStatut.Items.Add("Tous");
                cmbStatut.Items.Add("Commandé");
                cmbStatut.Items.Add("Backorder");
                cmbStatut.Items.Add("Avisera");
                cmbStatut.Items.Add("Réservé chez le fournisseur");
            }
            cmbStatut.SelectedIndex = 0;

            // Without the cost permission, the cost columns and the order-total labels are hidden.
            if(!Auth.Usager.Permissions.VoirCoutProduits)
            {
                ColCout.Visible = false;
                ColCoutProduitEnComm.Visible = false;
                lblExclueTx.Visible = false;
                lblTotalCommande.Visible = false;
            }

            //Utile pour performance
            navBarControl1.SelectedLink = null;
            navBarControl1.SelectedLinkChanged += new DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventHandler(navBarControl1_SelectedLinkChanged);

            // The three min/max filter boxes share one handler. RemplirTblMin applies their text
            // to the list it already holds.
            txtProduitFiltre.TextChanged += TextChangedEvent;
            txtDescriptionFiltre.TextChanged += TextChangedEvent;
            txtFournisseurFiltre.TextChanged += TextChangedEvent;
        }        
        #endregion
        #region évenement div
        /// <summary>
        /// Shows or hides the category label together with its combo box.
        /// </summary>
        private void ChangeCategoryVisible(bool visible)
        {
            label1.Visible = visible;
            cmbCategorie.Visible = visible;
        }
        /// <summary>
        /// Shows or hides the branch label together with its combo box.
        /// </summary>
        private void ChangeBranchVisible(bool visible)
        {
            lblSuccursale.Visible = visible;
            cmbSuccursale.Visible = visible;
        }
        #endregion
        #region Remplissage des tableaux
        /// <summary>
        /// Rebuilds the backorder grid. It remembers the current row, queries the database with the
        /// branch, supplier text and date bounds, trims the result according to the checkboxes, and
        /// re-creates the rows.
        /// </summary>
        private void RemplirTblBO()
        {
            this.Cursor = Cursors.AppStarting;
            // Stays -1 when no cell is current. In that case the selection is cleared at the end
            // instead of being restored.
            int vCurrentRow = -1;
            if (dgvProduitBO.CurrentCell != null) vCurrentRow = dgvProduitBO.CurrentCell.RowIndex;

            dgvProduitBO.Rows.Clear();
            
            //On recherche les dates de requises
            DateTime? vDateRequiseDu = null;
            DateTime? vDateRequiseAu = null;
            // A required date counts as a bound only when its text is not blank and its date is
            // not 0001-01-01. Otherwise null is passed and that side of the range is open.
            if (!string.IsNullOrWhiteSpace(dtpDateRequiseDuBO.txtDate.Text) && dtpDateRequiseDuBO.Date.Date != new DateTime(1, 1, 1).Date)
                vDateRequiseDu = dtpDateRequiseDuBO.Date;
            if (!string.IsNullOrWhiteSpace(dtpDateRequiseAuBO.txtDate.Text) && dtpDateRequiseAuBO.Date.Date != new DateTime(1, 1, 1).Date)
                vDateRequiseAu = dtpDateRequiseAuBO.Date;

            // Convert.ToInt16 turns the "all branches" entry into 0. The supplier text is trimmed
            // before it is sent.
            lstProduitBO = Singleton.GetInstance.GetDatabase.GetRapportCommande.GetLstBackOrder(Convert.ToInt16(cmbSuccursale.SelectedValue), txtFournisseurBO.Text.Trim(), chkAffProduitAvecMin.Checked, chkAffTousProduitSansReserve.Checked, vDateRequiseDu, vDateRequiseAu);
            // A required date of 0001-01-01 means "none". Such items are dropped unless one of the
            // two checkboxes asks to keep them.
            if (!chkAffTousProduitSansReserve.Checked && !chkAffSansDateReq.Checked) lstProduitBO.RemoveAll(p => p.DateRequise.Date == new DateTime(1, 1, 1).Date);
            // When reservation mode 2 is not requested, every item whose IgnorerReserve is false
            // is removed, leaving only those where it is true.
            if (!chkAffModeReservation2.Checked) lstProduitBO.RemoveAll(p => p.IgnorerReserve == false);
            
            // Rows.Add(int) throws for a count below 1, so an empty result adds no rows at all.
            // The rows are empty and their order must match lstProduitBO.
            if (lstProduitBO.Count > 0)
                dgvProduitBO.Rows.Add(lstProduitBO.Count);

            // The old row index is reused only if it still exists. For example, row 7 is restored
            // after a reload that returns 10 items, but the selection is cleared after a reload
            // that returns 5.
            if (vCurrentRow >= 0 && vCurrentRow < dgvProduitBO.RowCount)
            {
                dgvProduitBO.Rows[vCurrentRow].Cells[0].Selected = true;
                dgvProduitBO.FirstDisplayedScrollingRowIndex = vCurrentRow;
            }
            else
                dgvProduitBO.ClearSelection();

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Rebuilds the min/max grid. When loadFromDb is true it queries the database and refreshes
        /// lstMinTotal. When it is false it reuses lstMinTotal. In both cases it then applies the
        /// description, supplier, product and category filters to the in-memory list.
        /// </summary>
        private void RemplirTblMin(bool loadFromDb)
        {
            this.Cursor = Cursors.AppStarting;
            int vCurrentRow = -1;
            if (dgvProduitMin.CurrentCell != null) vCurrentRow = dgvProduitMin.CurrentCell.RowIndex;
            dgvProduitMin.Rows.Clear();

            if (loadFromDb)
            {
                //On recherche les dates de requises
                DateTime? vDateRequiseDu = null;
                DateTime? vDateRequiseAu = null;
                // The bounds follow the same rule as in RemplirTblBO: blank text or 0001-01-01
                // means no bound.
                if (!string.IsNullOrWhiteSpace(dtpDateRequiseMinMax.txtDate.Text) && dtpDateRequiseMinMax.Date.Date != new DateTime(1, 1, 1).Date)
                    vDateRequiseDu = dtpDateRequiseMinMax.Date;
                if (!string.IsNullOrWhiteSpace(dtpDateRequiseMinAu.txtDate.Text) && dtpDateRequiseMinAu.Date.Date != new DateTime(1, 1, 1).Date)
                    vDateRequiseAu = dtpDateRequiseMinAu.Date;

                // The "all products" query gets no required-date bounds; only GetLstMinimum uses
                // them. rdQteEnMain selects whether min/max is computed from on-hand quantity
                // instead of available quantity.
                if (chkAffTousLesProduits.Checked)
                    this.lstMin = Singleton.GetInstance.GetDatabase.GetRapportCommande.GetLstMinimumAfficherTout(Convert.ToInt32(cmbSuccursale.SelectedValue), txtFournisseurMin.Text.Trim(), rdQteEnMain.Checked);
                else
                    this.lstMin = Singleton.GetInstance.GetDatabase.GetRapportCommande.GetLstMinimum(Convert.ToInt32(cmbSuccursale.SelectedValue), txtFournisseurMin.Text.Trim(), rdQteEnMain.Checked, vDateRequiseDu, vDateRequiseAu);

                // Without either "complete list" option, only products at or below their minimum
                // are kept. For example, with on-hand mode, an item with EnMain 12 and Minimum 10
                // is removed, while EnMain 10 is kept. Items with nothing to order are then
                // removed as well.
                if (!chkAffListeCompleteMin.Checked && !chkAffTousLesProduits.Checked)
                {
                    if (rdQteEnMain.Checked) lstMin.RemoveAll(q => q.EnMain > q.Minimum);
                    else if (rdQteDispo.Checked) lstMin.RemoveAll(q => q.Disponible > q.Minimum);

                    lstMin.RemoveAll(q => q.ACommander == 0);
                }
                // lstMinTotal receives a copy of the list, so the filters below, which build new
                // lists through ToList, never shrink this cached result.
                lstMinTotal = new List<QteMinimale>();
                lstMinTotal.AddRange(lstMin);
            }
            // If no database load has happened yet, the cache starts empty, so filtering produces
            // an empty grid instead of failing.
            if (lstMinTotal == null) lstMinTotal = new List<QteMinimale>();
            // When no filter applies, lstMin and lstMinTotal end up as the same list instance.
            lstMin = lstMinTotal;

            if (!string.IsNullOrWhiteSpace(txtDescriptionFiltre.Text))
            {
                // Each space-separated word must match; the words are combined with AND,
                // case-insensitively. A double space produces an empty word, and its escaped empty
                // pattern matches everything. For example, "red wool" keeps only items whose
                // descriptions contain both "red" and "wool".
                var vLstMot = txtDescriptionFiltre.Text.Split(' ');
                foreach (string mot in vLstMot)
                {
                    // Escaping makes characters such as "." or "(" match literally instead of
                    // acting as regex syntax.
                    string MotRecherche = Regex.Escape(mot);
                    // A description word matches if it appears in either the English or the
                    // French description.
                    lstMin = lstMin.Where(h => Regex.IsMatch(h.ProdDescriptionAn, MotRecherche, RegexOptions.IgnoreCase) || Regex.IsMatch(h.ProdDescriptionFr, MotRecherche, RegexOptions.IgnoreCase)).ToList();
                }
            }

            if (!string.IsNullOrWhiteSpace(txtFournisseurFiltre.Text))
            {
                var vLstMot = txtFournisseurFiltre.Text.Split(' ');
                foreach (string mot in vLstMot)
                {
                    string MotRecherche = Regex.Escape(mot);
                    // A supplier word matches either the supplier name or the supplier number.
                    lstMin = lstMin.Where(h => Regex.IsMatch(h.Fournisseur, MotRecherche, System.Text.RegularExpressions.RegexOptions.IgnoreCase) || 
                            Regex.IsMatch(h.NoFournisseur, MotRecherche, System.Text.RegularExpressions.RegexOptions.IgnoreCase)).ToList();
                }
            }

            if (!string.IsNullOrWhiteSpace(txtProduitFiltre.Text))
            {
                var vLstMot = txtProduitFiltre.Text.Split(' ');
                foreach (string mot in vLstMot)
                {
                    string MotRecherche = Regex.Escape(mot);
                    // A product word matches the product code, the Cup value or the supplier's
                    // product code.
                    lstMin = lstMin.Where(h => Regex.IsMatch(h.Produit, MotRecherche, RegexOptions.IgnoreCase) || Regex.IsMatch(h.Cup, MotRecherche, RegexOptions.IgnoreCase) || 
                                                Regex.IsMatch(h.CodeFournisseur, MotRecherche, RegexOptions.IgnoreCase)).ToList();
                }
            }

            int idCategorie = 0;
            // Index 0 is the blank category inserted in Chargement, so the filter applies only
            // from index 1 onward.
            if (cmbCategorieMin.SelectedIndex > 0)
                idCategorie = Convert.ToInt32(cmbCategorieMin.SelectedValue);
            if (idCategorie > 0)
                lstMin = lstMin.Where(h => h.IdCategorie == idCategorie).ToList();

            // As in RemplirTblBO, rows are added only for a non-zero count, and grid row i stands
            // for lstMin item i.
            if (lstMin.Count > 0)
                dgvProduitMin.Rows.Add(lstMin.Count);

            if (vCurrentRow >= 0 && vCurrentRow < dgvProduitMin.RowCount)
            {
                dgvProduitMin.Rows[vCurrentRow].Cells[0].Selected = true;
                dgvProduitMin.FirstDisplayedScrollingRowIndex = vCurrentRow;
            }
            else
                dgvProduitMin.ClearSelection();

            // The size-changed handler is called directly with a null sender and null arguments to
            // refresh the layout after the row count changes, so that handler must not rely on its
            // parameters.
            frmRapportInventaire_SizeChanged(null, null);

            this.Cursor = Cursors.Default;
        }
        #endregion
        #endregion
    }
}
