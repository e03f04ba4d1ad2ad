using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components;
using RENSATIX.Entites;
using System.Drawing;

namespace RENSATIX
{
    public partial class frmProfitabilite : QRibbonForm
    {
        /// <summary>
        /// Transaction dont l'usager consulte ou modifie la profitabilité
        /// </summary>
        Transaction transactionEnCours;
        /// <summary>
        /// Liste des détails de profitabilité, chargée à partir de la BD
        /// </summary>
        List<Transaction.ProfitabiliteDetail> lstDetail;
        /// <summary>
        /// Police en gras
        /// </summary>
        Font boldFont;
        /// <summary>
        /// Indique qu'une modification a été apportée à la profitabilité
        /// </summary>
        bool isModify;
        /// <summary>
        /// Liste des détails de chaque ajustement à la profitabilité
        /// </summary>
        List<Transaction.Detail> lstDtlAjustement;

        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmFermer;
        private QToolItem qitmEnregistrer;
        private QToolItem qitmImprimer;
        private Label label1;
        private Label label2;
        public TextBox txtTotalMateriaux;
        public TextBox txtTotalInstallations;
        public TextBox txtTotal;
        private Label label3;
        private Label label4;
        private Label label5;
        public Label lblCoutMateriaux;
        public Label lblProfitMateriaux;
        private Label label7;
        public TextBox lblMajorationMateriaux;
        private Label label8;
        public Label lblMargeBruteMateriaux;
        private Label label9;
        public Label lblMargeBruteInstallation;
        public TextBox lblMajorationInstallation;
        public Label lblProfitInstallation;
        public Label lblCoutInstallations;
        public Label lblMargeBruteTotal;
        public TextBox lblMajorationTotal;
        public Label lblProfitTotal;
        public Label lblCoutTotal;
        private CustomCtrl.CustomDataGridView dgvProduit;
        private Label label11;
        private Label lblTransportProvisionne;
        private Label lblTransportChargeClient;
        private Label label14;
        private QToolItem qitmAnnuler;
        private QToolItem qitmOperationSpeciale;
        private QMenuItem qitmInclureTransacAssocie;
        private QMenuItem qitmProvisionGereProf;
        private QMenuItem qitmProfitSurProv;
        private Label label6;
        private ComboBox cmbFacture;
        private Label label10;
        private QButton btnModMajorationLigneSelectionne;
        private QToolItem qitmRendement;
        private Label label12;
        private ImageList imgColumnHeader;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem mnuCommentaire;
        private Label label13;
        private QMenuItem qitmConfirmerBudget;
        private QMenuItem qitmColonnes;
        private Label label15;
        private Label label16;
        public Label lblAvancementTotal;
        public Label lblAvancementIns;
        public Label lblAvancementMat;
        private QMenuItem qitmAjouterDepense;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label lblTotalOctroye;
        private Label lblTotalEngage;
        private Label lblTotalPaye;
        private DataGridViewTextBoxColumn ColLigne;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColQte;
        private DataGridViewTextBoxColumn ColCoutOriginal;
        private DataGridViewTextBoxColumn ColProvisionOriginal;
        private DataGridViewTextBoxColumn ColTotalCoutOriginal;
        private DataGridViewTextBoxColumn ColInstallationOctroye;
        private DataGridViewTextBoxColumn ColInstallationOctroyeEngage;
        private DataGridViewTextBoxColumn ColInstallationOctroyePaye;
        private DataGridViewTextBoxColumn ColPrixUnitaire;
        private DataGridViewTextBoxColumn ColEscompte;
        private DataGridViewTextBoxColumn ColPrixUnitaireModifiable;
        private DataGridViewTextBoxColumn ColMajorationOriginal;
        private DataGridViewTextBoxColumn ColMajorationModifiable;
        private DataGridViewTextBoxColumn ColTotalOriginal;
        private DataGridViewTextBoxColumn ColPrixTotal;
        private DataGridViewTextBoxColumn ColCoutBudgetSoumission;
        private DataGridViewTextBoxColumn ColCoutBudgetVariation;
        private DataGridViewCheckBoxColumn ColSelectionner;
        private DataGridViewTextBoxColumn ColFactureForfaitaire;
#if false // déjà déclaré dans frmProfitabilite.Designer.cs
        private System.ComponentModel.IContainer components = null;
#endif

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="transac"></param>
        public frmProfitabilite(Transaction transac)
        {
            InitializeComponent();
            // Removes the alternating row colour so the only backgrounds in the grid are the ones
            // RemplirTblProfitabilite sets per line type (yellow groups, grey locked cells, and so
            // on).
            this.dgvProduit.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            ChargerTraduction();
            // transactionEnCours must be assigned before Chargement runs, because every rule in
            // Chargement reads its type, import id and permissions.
            transactionEnCours = transac;
            Chargement();
        }

        /// <summary>
        /// Traduit le formulaire et les colonnes de la grille.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                //Formulaire
                Text = "Profitability";
                //Ribbon
                qitmFermer.Title                        = "Close";
                qitmAnnuler.Title                        = "Cancel";
                qitmEnregistrer.Title                    = "save";
                qitmImprimer.Title                        = "Print";
                qitmOperationSpeciale.Title                = "Special operations";
                qitmRendement.Title                        = "Efficiency";
                qitmInclureTransacAssocie.Title            = "Include related transactions";
                qitmProvisionGereProf.Title                = "Transport managed in profitability";
                qitmProfitSurProv.Title                    = "Do not take profit on transportation";
                //Label
                label6.Text                            =    "Invoice";
                label1.Text                            = "Materials";
                label2.Text                            = "Labor";
                label4.Text                            = "Price";
                label5.Text                            = "Cost";
                label8.Text                            = "Markup %";
                label9.Text                            = "Gross profit %";
                label11.Text                        = "Provisioned transport";
                label14.Text                        = "Transport charged to customer";
                label10.Text                        = "Related transactions";
                label13.Text                        = "* To add a comment, select the desired line and right-click";
                //Button
                btnModMajorationLigneSelectionne.Text    = "Edit selected rows markup";
                //Colonne dgv
                dgvProduit.Columns["ColLigne"].HeaderText                        = "Line";
                dgvProduit.Columns["ColQte"].HeaderText                            = "Quantity";
                dgvProduit.Columns["ColCoutOriginal"].HeaderText                = "Unit cost";
                dgvProduit.Columns["ColProvisionOriginal"].HeaderText            = "Provisioned unit transport";
                dgvProduit.Columns["ColTotalCoutOriginal"].HeaderText            = "Total cost";
                dgvProduit.Columns["ColPrixUnitaire"].HeaderText                = "Selling price";
                dgvProduit.Columns["ColEscompte"].HeaderText                    = "Dis.";
                dgvProduit.Columns["ColPrixUnitaireModifiable"].HeaderText        = "Edited selling price";
                dgvProduit.Columns["ColMajorationOriginal"].HeaderText            = "Original markup %";
                dgvProduit.Columns["ColMajorationModifiable"].HeaderText        = "Edited markup %";
                dgvProduit.Columns["ColTotalOriginal"].HeaderText                = "Actual total price including dis.";
                dgvProduit.Columns["ColPrixTotal"].HeaderText                    = "Edited total price including dis.";
                ColCoutBudgetSoumission.HeaderText                                = "Budget cost quotation";
                ColCoutBudgetVariation.HeaderText                                = "Budget cost variation";
                ColInstallationOctroye.HeaderText                                = "Granted labor";
                ColInstallationOctroyeEngage.HeaderText                            = "Engaged labor";
                ColInstallationOctroyePaye.HeaderText                            = "Paid labor";
                ColFactureForfaitaire.HeaderText                                = "% Flat rate billed";
                //Colonnes qc
                qitmConfirmerBudget.Title                = "Confirm budget";
                qitmColonnes.Title                        = "Show / Hide column";
                //Label onglet avancement
                label15.Text                            = "Legend :";
                label16.Text                            =  "Progress %";
                label17.Text                            =  "Expense";
                qitmAjouterDepense.Title                =  "Add an expense";
                label18.Text                            =  "Granted labor";
                label19.Text                            = "Engaged labor";
                label20.Text                            = "Paid labor";
            }
        }
        /// <summary>
        /// Remplit la listedansla DGV.
        /// </summary>
        /// <param name="loadFromTbl"></param>
        private void RemplirTblProfitabilite(bool loadFromTbl = true)
        {
            // The busy cursor covers the database reads and grid rebuild, and is reset at the end
            // of the method.
            Cursor = Cursors.AppStarting;

            //enregistre position du focus
            int idCurr = -1;
            // The row index is saved before the rows are cleared, because CurrentCell is lost once
            // Rows.Clear runs.
            if (dgvProduit.CurrentCell != null)
            {
                idCurr = dgvProduit.CurrentCell.RowIndex;
            }
            dgvProduit.Rows.Clear();

            # region Chargement de lstDetail
            // With loadFromTbl false, the grid is rebuilt from the lstDetail already in memory, so
            // edits are kept and lstDtlAjustement is not reset. lstDetail must have been loaded by
            // an earlier call.
            if (loadFromTbl == true)
            {
                //obtient produits profitablité (avec ensembles)
                if (cmbFacture.SelectedValue != null && Convert.ToInt32(cmbFacture.SelectedValue) > 0)
                    lstDetail = Singleton.GetInstance.GetDatabase.GetFacturation.GetProfitabiliteDetailParFacture(transactionEnCours.IdTransaction, Convert.ToInt32(cmbFacture.SelectedValue), qitmInclureTransacAssocie.Checked);
                else
                    lstDetail = Singleton.GetInstance.GetDatabase.GetFacturation.GetProfitabiliteDetailParTransac(transactionEnCours.IdTransaction, qitmInclureTransacAssocie.Checked);

                //Initialise
                lstDtlAjustement = new List<Transaction.Detail>();
            }

            // A set counts as frozen only when it has a price. Its product lines are then locked
            // below so its total cannot drift.
            List<Transaction.EnsembleProduit> lstEns = new List<Transaction.EnsembleProduit>();
            //Charge les ensemble gélée
            lstEns = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstTransactionEnsembleProduitParIdTransaction(transactionEnCours.IdTransaction).FindAll(et => et.Prix != null);//seul ensemble gélée est celles dans lesquelles il y a un prix

            # endregion

            // DataGridViewRowCollection.Add(int) throws when the count is below 1, so an empty
            // list must skip it. After this call, row i of the grid is always the line
            // lstDetail[i], and the loop below relies on that.
            if (lstDetail.Count > 0)
                dgvProduit.Rows.Add(lstDetail.Count);

            // Numbers the lines inside a set as "line.n". For example, set line 4 with three
            // products shows 4.1, 4.2 and 4.3. The counter restarts at 1 when
            // IdTransactionEnsemble changes, so it only counts a run of consecutive rows of the
            // same set.
            int lastIdTransEns = 0;
            int lastD = 0;
            for (int i = 0; i < dgvProduit.RowCount; i++)
            {
                #region grille

                //groupe, sous-total ou ligne sans ligne de transaction
                if (lstDetail[i].TypeLigne == Transaction.Detail.TypeDeLigne.titreGroupe || lstDetail[i].TypeLigne == Transaction.Detail.TypeDeLigne.totalGroupe || lstDetail[i].IdLigneTransaction == 0)
                {
                    // Swaps the checkbox for a text cell so these rows show no box at all. Making
                    // the checkbox ReadOnly alone would still display it.
                    dgvProduit.Rows[i].Cells["ColSelectionner"] = new DataGridViewTextBoxCell();
                    dgvProduit.Rows[i].Cells["ColSelectionner"].ReadOnly = true;

                    if (lstDetail[i].TypeLigne == Transaction.Detail.TypeDeLigne.titreGroupe || lstDetail[i].TypeLigne == Transaction.Detail.TypeDeLigne.totalGroupe)
                    {
                        foreach (DataGridViewCell item in dgvProduit.Rows[i].Cells)
                        {
                            item.Style.BackColor = Color.Yellow;
                        }
                    }
                    // A group total row stays editable on markup and total price, while a group
                    // header locks them as well.
                    if (lstDetail[i].TypeLigne == Transaction.Detail.TypeDeLigne.totalGroupe)
                    {
                        //grosseur de la ligne de séparation au-dessus de la ligne
                        dgvProduit.Rows[i].DividerHeight = 3;
                        //readonly
                        dgvProduit.Rows[i].Cells["ColQte"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColCoutOriginal"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColProvisionOriginal"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColPrixUnitaireModifiable"].ReadOnly = true;
                    }
                    else
                    {
                        dgvProduit.Rows[i].Cells["ColQte"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColCoutOriginal"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColProvisionOriginal"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColPrixUnitaireModifiable"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColMajorationModifiable"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColPrixTotal"].ReadOnly = true;
                    }
                }

                //détail
                else if (lstDetail[i].TypeLigne == Transaction.Detail.TypeDeLigne.detail)
                {
                    //item dicatlogue/produit; 
                    Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == lstDetail[i].IdCategorie);
                    // Marks the line as part of a frozen set and locks its price, markup and
                    // selection. The cost may still be opened by the rules that follow.
                    if (lstDetail[i].IdTransactionEnsemble != null && lstEns.Find(et => et.IdTransactionEnsemble == lstDetail[i].IdTransactionEnsemble.Value) != null)
                    {
                        lstDetail[i].EnsembleGele = true;

                        //verouiller
                        dgvProduit.Rows[i].Cells["ColSelectionner"] = new DataGridViewTextBoxCell();
                        dgvProduit.Rows[i].Cells["ColSelectionner"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColPrixTotal"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColPrixUnitaireModifiable"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColMajorationModifiable"].ReadOnly = true;
                    }

                    if (lstDetail[i].IdTransactionEnsemble != null && lstDetail[i].IdTransactionEnsemble.Value != lastIdTransEns)
                    {
                        lastIdTransEns = lstDetail[i].IdTransactionEnsemble.Value;
                        lastD = 0;
                    }
                    if (lstDetail[i].IdTransactionEnsemble != null)
                    {
                        lastD++;
                        // A set line with no Ligne number gets an empty LigneEnsemble instead of a
                        // partial number such as ".1".
                        lstDetail[i].LigneEnsemble = lstDetail[i].Ligne != null ? lstDetail[i].Ligne.Value + "." + lastD.ToString() : string.Empty;
                    }

                    dgvProduit.Rows[i].Cells["ColLigne"].Style.BackColor = SystemColors.ButtonFace;
                    dgvProduit.Rows[i].Cells["ColDescription"].Style.BackColor = SystemColors.ButtonFace;
                    // Quantity stays white on a quote, because only quotes open the quantity
                    // column (see Chargement).
                    if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                        dgvProduit.Rows[i].Cells["ColQte"].Style.BackColor = SystemColors.ButtonFace;
                    dgvProduit.Rows[i].Cells["ColEscompte"].Style.BackColor = SystemColors.ButtonFace;
                    dgvProduit.Rows[i].Cells["ColPrixUnitaire"].Style.BackColor = SystemColors.ButtonFace;
                    dgvProduit.Rows[i].Cells["ColTotalCoutOriginal"].Style.BackColor = SystemColors.ButtonFace;
                    dgvProduit.Rows[i].Cells["ColTotalOriginal"].Style.BackColor = SystemColors.ButtonFace;
                    dgvProduit.Rows[i].Cells["ColMajorationOriginal"].Style.BackColor = SystemColors.ButtonFace;
                    dgvProduit.Rows[i].Cells["ColFactureForfaitaire"].Style.BackColor = SystemColors.ButtonFace;

                    //Affiche une dépense en couleur rouge
                    if (lstDetail[i].EstUneDepense)
                    {
                        foreach (DataGridViewCell dgvc in dgvProduit.Rows[i].Cells)
                        {
                            dgvc.Style.ForeColor = Color.Red;
                        }
                    }

                    // Invoiced lines and expenses cannot be selected to become an expense, and
                    // their selling price, markup and total are always locked. Their cost is
                    // locked too unless the user may change the cost of transferred invoices.
                    if (lstDetail[i].IdFacture > 0 || lstDetail[i].EstUneDepense)
                    {
                        //empêche la transformation en depense
                        dgvProduit.Rows[i].Cells["ColSelectionner"] = new DataGridViewTextBoxCell();
                        dgvProduit.Rows[i].Cells["ColSelectionner"].Style.BackColor = SystemColors.ButtonFace;
                        dgvProduit.Rows[i].Cells["ColSelectionner"].ReadOnly = true;

                        if (Auth.Usager.Permissions.ModifierCoutFactureTransfere == false)//interdit modification coût (si permission octroyé par admin l'usager peut modifier le cout des factures)
                        {
                            dgvProduit.Rows[i].Cells["ColCoutOriginal"].ReadOnly = true;
                            dgvProduit.Rows[i].Cells["ColProvisionOriginal"].ReadOnly = true;
                            dgvProduit.Rows[i].Cells["ColCoutOriginal"].Style.BackColor = SystemColors.ButtonFace;
                            dgvProduit.Rows[i].Cells["ColProvisionOriginal"].Style.BackColor = SystemColors.ButtonFace;
                        }

                        dgvProduit.Rows[i].Cells["ColPrixUnitaireModifiable"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColMajorationModifiable"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColPrixTotal"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColPrixUnitaireModifiable"].Style.BackColor = SystemColors.ButtonFace;
                        dgvProduit.Rows[i].Cells["ColMajorationModifiable"].Style.BackColor = SystemColors.ButtonFace;
                        dgvProduit.Rows[i].Cells["ColPrixTotal"].Style.BackColor = SystemColors.ButtonFace;
                    }
                    else if (lstDetail[i].IdInstallationDetaille > 0)
                    {
                        dgvProduit.Rows[i].Cells["ColCoutOriginal"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColProvisionOriginal"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColCoutOriginal"].Style.BackColor = SystemColors.ButtonFace;
                        dgvProduit.Rows[i].Cells["ColProvisionOriginal"].Style.BackColor = SystemColors.ButtonFace;

                    }//Si le transport est géréd ans facture achat (sauf si réservé ou si permission speciale activée)
                    else if (!Auth.Usager.Permissions.ModifierCoutTransportBV && categorie != null && (categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                    {
                        dgvProduit.Rows[i].Cells["ColCoutOriginal"].ReadOnly = true;
                        dgvProduit.Rows[i].Cells["ColProvisionOriginal"].ReadOnly = true;

                        //Si l'utilisateur a la permission de modifier les coûts en estimation, il n'aura pas à débloquer le transport
                        if (!Auth.Usager.Permissions.ModifierCoutantSoumission || (Auth.Usager.Permissions.ModifierCoutantSoumission && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission))
                        {
                            dgvProduit.Rows[i].Cells["ColCoutOriginal"].Style.BackColor = SystemColors.ButtonFace;
                            dgvProduit.Rows[i].Cells["ColProvisionOriginal"].Style.BackColor = SystemColors.ButtonFace;
                        }
                    }
                }
                //note
                else if (lstDetail[i].TypeLigne == Transaction.Detail.TypeDeLigne.note)
                {
                    dgvProduit.Rows[i].Cells["ColSelectionner"] = new DataGridViewTextBoxCell();
                    dgvProduit.Rows[i].Cells["ColSelectionner"].ReadOnly = true;

                    // Notes and extras are fully read-only. Only their colour differs: Window for
                    // notes, GradientInactiveCaption for extras.
                    foreach (DataGridViewCell item in dgvProduit.Rows[i].Cells)
                    {
                        item.ReadOnly = true;
                        item.Style.BackColor = SystemColors.Window;
                    }
                }
                else if (lstDetail[i].TypeLigne == Transaction.Detail.TypeDeLigne.extra)
                {
                    dgvProduit.Rows[i].Cells["ColSelectionner"] = new DataGridViewTextBoxCell();
                    dgvProduit.Rows[i].Cells["ColSelectionner"].ReadOnly = true;
                    foreach (DataGridViewCell item in dgvProduit.Rows[i].Cells)
                    {
                        item.ReadOnly = true;
                        item.Style.BackColor = SystemColors.GradientInactiveCaption;
                    }
                }
            }

            # endregion

            //
            //Regle speciale
            if (Auth.Usager.Permissions.ModifierCoutantSoumission && transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission && transactionEnCours.IdEntiteImporte.GetValueOrDefault() == 0)
            {
                ColCoutOriginal.ReadOnly = false;
                ColCoutOriginal.DefaultCellStyle.BackColor = SystemColors.Window;
            }

            //Focus
            if (idCurr >= 0 && idCurr < dgvProduit.RowCount)
            {
                //sélectionne
                for (int i = 0; i < dgvProduit.Rows[idCurr].Cells.Count; i++)
                {
                    // Hidden cells cannot be selected, so the first visible column is used
                    // instead.
                    if (!dgvProduit.Rows[idCurr].Cells[i].Visible)
                        continue;

                    //Selectionne la 1er cellule visible de la ligne
                    dgvProduit.Rows[idCurr].Cells[i].Selected = true;
                    break;
                }
                //Affiche la ligne en premier dans la grille (par défaut, la ligne sélectionné est affichée à l'avant lors du rechargement de la grille)
                dgvProduit.FirstDisplayedScrollingRowIndex = idCurr;
            }
            else
            {
                // With no valid row to restore, nothing is selected, so no line looks chosen by
                // default.
                dgvProduit.ClearSelection();
            }

            //
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// initialisationdelaprofitabilité / charge les données dansle formulaire.
        /// </summary>
        private void Chargement()
        {
            //Initialiser le focus
            EvenementControle focusEventHandler = new EvenementControle(this); //'Ajuster le fonctionnement de la touche Enter pour faciliter la saisie de données
            // These boxes make Enter move to the next field to speed up entry.
            focusEventHandler.ActiverEntree(new Control[] { txtTotal, txtTotalInstallations, txtTotalMateriaux, lblMajorationInstallation, lblMajorationMateriaux, lblMajorationTotal });
            //Police en gras
            boldFont = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            //Selon le type de transaction
            if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                dgvProduit.Columns["ColQte"].ReadOnly = false;
            //Selon les permission de l'usager
            if (!Auth.Usager.Permissions.VoirCoutProduits)
            {
                ColCoutOriginal.Visible = false;
                ColTotalCoutOriginal.Visible = false;
                lblCoutInstallations.Visible = false;
                lblCoutMateriaux.Visible = false;
                lblCoutTotal.Visible = false;
            }

            if (!Auth.Usager.Permissions.PermissionSpecialeProfitabilite)
            {
                qitmProfitSurProv.Enabled = false;
                qitmProvisionGereProf.Enabled = false;
            }

            //Droit de confirmé budget
            if (!Auth.Usager.Permissions.ConfirmerBudget)
                qitmConfirmerBudget.Enabled = false;


            //Regle speciale , ne pas mofier un prix d'une commande en ligne ou d'une transaction importée du logiciel d'estimation
            //Sauf si permission particulière pour les bons de vente
            if ((transactionEnCours.IdCommandeEnLigne != null && transactionEnCours.IdCommandeEnLigne.Value > 0 ) 
                || (transactionEnCours.IdEntiteImporte.GetValueOrDefault() > 0 && !(transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente && Auth.Usager.Permissions.ModifierBonVenteImporteLogicielEstimation)))
            {
                ColPrixUnitaireModifiable.ReadOnly = true;
                ColMajorationModifiable.ReadOnly = true;
                ColPrixTotal.ReadOnly = true;
                txtTotalMateriaux.Enabled = false;
                txtTotalInstallations.Enabled = false;
                txtTotal.Enabled = false;
                lblMajorationInstallation.Enabled = false;
                lblMajorationMateriaux.Enabled = false;
                lblMajorationTotal.Enabled = false;
                btnModMajorationLigneSelectionne.Visible = false;
                ColSelectionner.Visible = false;
            }

            //Transaction importée: le coût et la quantité ne sont pas modifiables
            if ((transactionEnCours.IdEntiteImporte.GetValueOrDefault() > 0 && !(transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente && Auth.Usager.Permissions.ModifierBonVenteImporteLogicielEstimation)))
            {
                ColCoutOriginal.ReadOnly = true;
                ColQte.ReadOnly = true;
            }

            //Charger values ---------------------
            qitmProfitSurProv.Checked = transactionEnCours.ProfitSurTransport != null ? transactionEnCours.ProfitSurTransport.Value : false;
            qitmProvisionGereProf.Checked = transactionEnCours.TransportGere != null ? transactionEnCours.TransportGere.Value : false;

            List<Transaction.Facture> lstFact = new List<Transaction.Facture>();
            var lst = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFacturesParTransactionIncluantMultiTransaction(transactionEnCours.IdTransaction);
            //ajouter facture globale, et enregistre si une facture transfert est de type forfaitaire
            foreach (Transaction.Facture item in lst)
            {
                // The flat-rate billed column appears as soon as any linked invoice is flat-rate.
                if (item.Type == Transaction.Facture.TypeDeFacture.forfaitaire)
                    ColFactureForfaitaire.Visible = true;
                lstFact.Add(item);
            }
            // Entry with IdFacture 0 placed first, so the combo starts on the whole transaction
            // with no invoice filter.
            Transaction.Facture fact = new Transaction.Facture(0, 0, string.Empty, 0);
            lstFact.Insert(0, fact);
            // The members are set before DataSource so the binding uses Numero and IdFacture from
            // the start.
            cmbFacture.DisplayMember = "Numero";
            cmbFacture.ValueMember = "IdFacture";
            cmbFacture.DataSource = lstFact;
            //
            //Exception: autres types de transaction
            if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                qitmRendement.Visible = true;
            //
            else
            {
                //cacher les permissions dans partie rendement
                //Ces fonctions rendement ne sont pas pour les soumissions
                qitmConfirmerBudget.Visible = false;
                ColCoutBudgetSoumission.Visible = false;//ils sont pour les transac de facture et bon de commande
                ColCoutBudgetVariation.Visible = false; //ils sont pour les transac de facture et bon de commande
                ColInstallationOctroye.Visible = false;
                ColInstallationOctroyeEngage.Visible = false;
                ColInstallationOctroyePaye.Visible = false;
            }

            //Visibilité des colonnes
            ColumnsVisibleState();
        }
    }
}
