using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
namespace RENSATIX
{
    public partial class frmLivraisonTraite : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
#if false // déjà déclaré dans frmLivraisonTraite.ChangerLocalisationLivraisons.cs
        Entites.Livraisons livraison = null;
#endif
        Entites.TypeEntite statut = null;
        List<Entites.LivraisonsLocalisation.Traite> lstLigneTransaction = null;
        List<Entites.LivraisonsLocalisation.Traite> lstLigneTransactionCompletees = null;
        Point location;
        Entites.Livraisons.Information informationLivraison = null;
        private bool qtePrepareeModifie;
        private bool qteExpedieModifie;
        public Boolean OuvrirDeNouveau = false;
        Font boldStrike;
        Font strike;
        Font bold;
        Font normal;
        Font underline;
        bool isModify = false;

        public frmLivraisonTraite(Entites.Livraisons liv)
        {
            InitializeComponent();
            this.livraison = liv;
            this.statut = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == livraison.Statut);
            informationLivraison = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetInformationLivraison(livraison.IdLivraison);
            ChargerTraduction();
            this.Chargement();
        }
        public frmLivraisonTraite(Entites.Livraisons liv, Point location, bool seulementnonlivres)
        {
            InitializeComponent();
            this.livraison = liv;
            this.statut = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == livraison.Statut);
            informationLivraison = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetInformationLivraison(livraison.IdLivraison);
            // The handler is detached while the box is set from the caller's flag, so the initial
            // value does not run the change handler before the form has loaded.
            chkExclureCompletees.CheckedChanged -= chkExclureCompletees_CheckedChanged;
            chkExclureCompletees.Checked = seulementnonlivres;
            chkExclureCompletees.CheckedChanged += chkExclureCompletees_CheckedChanged;
            this.ChargerTraduction();
            this.Chargement();
            this.location = location;
        }
        public frmLivraisonTraite(bool constructeurVide)
        {

        }
        void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Process this preparation slip";
                btnConfirmer.Text = "Confirm";
                qitmRenverserTout.Title = "Cancel all";
                qitmQuitter.Title = "Close";
                qitmEtiquette.Title = "Tag";
                qitmNotifDeSuivi.Title = "Send a follow-up notification to the salesperson";
                this.ColLigne.HeaderText = "Line";
                this.ColProduit.HeaderText = "Product/Stock";
                this.ColQteLivreParVendeur.HeaderText = "Qty to prepare";
                this.ColEmpl.HeaderText = "Location of the prepared order";
                this.ColQteExp.HeaderText = "Actual qty shipped";
                this.ColLocalisation.HeaderText = "Location";
                this.ColStatut.HeaderText = "Status";
                qitmParamImprimante.Title = "Printing settings";
                label1.Text = "Branch";
                this.ColQteReellePrepare.HeaderText = "Actual qty prepared";
                label6.Text = "Preparation";
                label8.Text = "Shipment";
                chkExclureCompletees.Text = "Hide completed rows";
                lblStatutFlag.Text = "Waiting for a new delivery date";
                qitmHistorique.Title = "Processing history";
                label19.Text = "Customer order";
                label17.Text = "Balance";
                label20.Text = "Total weight (lbs)";
                label21.Text = "Total weight (kg)";
                label22.Text = "Shipping location";
            }
        }
        #region Récupérations des informations
        void RemplirTbl(bool loadfromdb)
        {
            this.Cursor = Cursors.AppStarting;
            int idsuccursale = 0;

            // Index 0 is the "all branches" entry added in Chargement, so 0 is passed as the
            // branch id and means no filter.
            if (cmbSuccursale.SelectedIndex > 0)
                idsuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);

            #region Charger les lignes de la livraison
            if (loadfromdb)
            {
                lstLigneTransaction = Entites.LivraisonsLocalisation.Traite.GetLstTraiteParLivraison(livraison.IdLivraison, idsuccursale);

                // An empty list still enables Confirm, so a slip with no lines left for the chosen
                // branch can be confirmed.
                if(lstLigneTransaction.Count == 0)
                    btnConfirmer.Enabled = true;

                // For direct-invoice, warehouse-handover and RIEN slips whose status is the one
                // numbered 2, every entete line starts ticked as shipped, with the shipped
                // quantity equal to the quantity to prepare. This happens before the
                // completed-line filter, which only applies to delivery types, so the two never
                // overlap.
                if ((livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.factureDirecte || livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.remisParEntrepot || livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.desactiver) && livraison.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 2).Id)
                {
                    lstLigneTransaction.ForEach(l =>
                    {
                        if (l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete)
                        {
                            l.SelectionneExpedie = true;
                            l.QteReelleExpedie = l.QteLivreParVendeur;
                        }
                    });
                }

                AfficherNonLivres();
                if (chkExclureCompletees.Checked && (livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraison || livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation))
                {
                    lstLigneTransactionCompletees = new List<Entites.LivraisonsLocalisation.Traite>();
                    // With the filter on, entete lines whose quantity to prepare equals the
                    // completed quantity move to lstLigneTransactionCompletees. The entete lines
                    // must be removed before the next step, because that step finds orphaned
                    // details by looking for a remaining entete with the same Ligne.
                    lstLigneTransactionCompletees.InsertRange(0, lstLigneTransaction.FindAll(l => l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete && l.QteLivreParVendeur == l.QteReelleComplete));
                    lstLigneTransaction.RemoveAll(l => l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete && l.QteLivreParVendeur == l.QteReelleComplete);

                    // A detail line whose entete was just moved out has no matching entete left in
                    // lstLigneTransaction, so it is moved with it. Run before the entete removal,
                    // this step would keep those details in the grid.
                    lstLigneTransactionCompletees.InsertRange(0, lstLigneTransaction.FindAll(l => l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail && lstLigneTransaction.Find(le => le.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete && le.Ligne == l.Ligne) == null));
                    lstLigneTransaction.RemoveAll(l => l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail && lstLigneTransaction.Find(le => le.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete && le.Ligne == l.Ligne) == null);

                    // Removal breaks the entete-then-detail grouping, so the list is re-sorted by
                    // Ligne, then branch, then TypeLine. The loop below reads row i from list
                    // index i, so grid order and list order must match.
                    lstLigneTransaction = lstLigneTransaction.OrderBy(e => e.Ligne).ThenBy(l => l.IdSuccursale).ThenBy(l => l.TypeLine).ToList();
                }
            }
            else
            {
                // A reload without the database only re-sorts the list already held in memory.
                // lstLigneTransaction must have been loaded before this branch runs.
                lstLigneTransaction = lstLigneTransaction.OrderBy(e => e.Ligne).ThenBy(l => l.IdSuccursale).ThenBy(l => l.TypeLine).ToList();
            }
            #endregion

            dgvLigneLivraison.Rows.Clear();

            if (lstLigneTransaction.Count > 0)
            {
                if (lstLigneTransaction.FindAll(r => r.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete && r.QteRetourne > 0).Count > 0)
                {
                    btnConfirmer.Enabled = true;
                }
                // One grid row is added per list entry, and the loop after this indexes
                // lstLigneTransaction[i] by row position. Any later change to one of the two must
                // keep their counts equal.
                dgvLigneLivraison.Rows.Add(lstLigneTransaction.Count);

                int IdTransactionEnsemble = 0;
                int numeroDansEnsemble = 0;

                for (int i = 0; i < dgvLigneLivraison.RowCount; i++)
                {
                    // Struck-out lines and detail lines get a plain text cell in place of the
                    // checkbox, so nothing can be ticked on them.
                    if (lstLigneTransaction[i].StrikeoutPrepare || lstLigneTransaction[i].TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail)
                        dgvLigneLivraison.Rows[i].Cells[ColSelectionnerQtePrepare.Name] = new DataGridViewTextBoxCell();
                    if (lstLigneTransaction[i].StrikeoutExpedie || lstLigneTransaction[i].TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail)
                        dgvLigneLivraison.Rows[i].Cells[ColSelectionner.Name] = new DataGridViewTextBoxCell();
                    if (lstLigneTransaction[i].TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete)
                    {
                        // Entete lines that share a non-zero IdTransactionEnsemble are numbered in
                        // sequence. For example, three such lines on Ligne 4 show as 4.1, 4.2 and
                        // 4.3. The counter resets only when the id changes, so this depends on the
                        // sort keeping each group together.
                        if (lstLigneTransaction[i].IdTransactionEnsemble != 0 && lstLigneTransaction[i].IdTransactionEnsemble != IdTransactionEnsemble)
                        {
                            IdTransactionEnsemble = lstLigneTransaction[i].IdTransactionEnsemble;
                            numeroDansEnsemble = 0;
                        }
                        if (lstLigneTransaction[i].IdTransactionEnsemble > 0)
                        {
                            numeroDansEnsemble++;
                            lstLigneTransaction[i].LigneAffichage = lstLigneTransaction[i].Ligne.ToString() + "." + numeroDansEnsemble.ToString();
                        }
                    }
                    if (lstLigneTransaction[i].TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail)
                    {
                        dgvLigneLivraison.Rows[i].Cells[ColProduit.Index].Style.ForeColor = SystemColors.HotTrack;
                        // Detail lines held in a branch other than the logged-in user's show their
                        // location in red. Lines in the user's own branch show it in the HotTrack
                        // colour.
                        if (lstLigneTransaction[i].IdSuccursale != Auth.IdSuccursale)
                        {
                            dgvLigneLivraison.Rows[i].Cells[ColLocalisation.Index].Style.ForeColor = Color.Red;
                        }
                        else
                        {
                            dgvLigneLivraison.Rows[i].Cells[ColLocalisation.Index].Style.ForeColor = SystemColors.HotTrack;
                        }
                    }
                }
            }


            dgvLigneLivraison.ClearSelection();
            ResizeForm();
            AfficherStatutEnAttente();
            this.Cursor = Cursors.Default;
        }
        private void Chargement()
        {
            EvenementControle evenementControle = new EvenementControle(this);

            evenementControle.ActiverEntree(new Control[] { this.cmbSuccursale, dtpDateDeReport.txtDate, this.dtpDateIns.txtDate, this.cmbEmplacementExpedition });

            #region Déclaration des polices utilisées

            boldStrike = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold | FontStyle.Strikeout);
            strike = new Font("Microsoft Sans Serif", 9F, FontStyle.Strikeout);
            bold = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            normal = new Font("Microsoft Sans Serif", 9F);
            underline = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline);
            #endregion

            qtePrepareeModifie = false;
            qteExpedieModifie = false;

            this.lblNumLivraison.Text = String.Format("# {0}", livraison.Numero);

            AdjustFontSize(this.lblNumLivraison, new Font("Microsoft Sans Serif", 12, FontStyle.Bold | FontStyle.Underline));

            if (Langue.IsAnglais())
            {
                this.ColSelectionnerQtePrepare.ToolTipText = "Select when the quantity is prepared and confirm";
                this.ColSelectionner.ToolTipText = "Select when the quantity is shipped and confirm";
            }
            else
            {
                this.ColSelectionnerQtePrepare.ToolTipText = "Sélectionnez lorsque la quantité est préparée et confirmez";
                this.ColSelectionner.ToolTipText = "Sélectionnez lorsque la quantité est expédiée et confirmez";
            }

            object[] soldeTransac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetSoldeTransac(livraison.IdTransaction);

            // GetSoldeTransac returns an array that is read by position. Slot 3 flags an open
            // account, 0 is the base amount, 2 the tax group id, 5 the taxable base and 1 the
            // amount already paid.
            if ((bool)soldeTransac[3])
            {
                if (Langue.IsAnglais())
                    this.lblSolde.Text = "Open account";
                else
                    this.lblSolde.Text = "Compte ouvert";
            }
            else
            {
                decimal montantapayer = 0;
                Comptabilite.Taxe.Groupe groupetaxe = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId((int)soldeTransac[2]);
                montantapayer = (decimal)soldeTransac[0];
                if (groupetaxe != null)
                {
                    foreach (Comptabilite.Taxe taxe in groupetaxe.LstTaxes)
                    {
                        // Each tax is rounded to cents on its own before it is added. For example,
                        // a base of 100.00 at rates 0.05 and 0.09975 gives 5.00 + 9.98, so the
                        // balance is 114.98 before payments.
                        montantapayer += Math.Round(Convert.ToDecimal(soldeTransac[5]) * taxe.Taux, 2, MidpointRounding.AwayFromZero);
                    }
                }
                montantapayer -= (decimal)soldeTransac[1];
                this.lblSolde.Text = montantapayer.ToString("C");
                if (montantapayer > 0)
                {
                    lblSolde.Font = this.bold;
                    lblSolde.ForeColor = Color.Red;
                }
            }
            // Both date handlers are detached while the default dates are set and attached again
            // afterwards. Setting a date during load therefore never fires a postponement.
            dtpDateDeReport.DateValide -= new EventHandler(dtpDateDeReport_DateValide);
            dtpDateIns.DateValide -= new EventHandler(dtpDateIns_DateValide);
            Entites.Succursale tous = new Entites.Succursale();
            if (Langue.IsAnglais())
                tous.nom = "All branches";
            else
                tous.nom = "Toutes les succursales";
            List<Entites.Succursale> lst = new List<Entites.Succursale>();
            lst.Add(tous);
            lst.AddRange(Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut));
            this.cmbSuccursale.DisplayMember = "nom";
            this.cmbSuccursale.ValueMember = "numero";
            this.cmbSuccursale.DataSource = lst;

            // The handler is detached while the data source and the slip's branch are assigned, so
            // loading does not count as a user change. A branch id of 0 or less keeps the first
            // entry selected.
            cmbEmplacementExpedition.SelectedIndexChanged -= this.cmbEmplacementExpedition_SelectedIndexChanged;
            cmbEmplacementExpedition.DisplayMember = "nom";
            cmbEmplacementExpedition.ValueMember = "numero";
            cmbEmplacementExpedition.DataSource = RENSATIX.Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true);
            if (livraison.IdSuccursale > 0)
                this.cmbEmplacementExpedition.SelectedValue = livraison.IdSuccursale;
            cmbEmplacementExpedition.SelectedIndexChanged += this.cmbEmplacementExpedition_SelectedIndexChanged;

            var transact = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(livraison.IdTransaction, null, null, true);
            // The "all branches" entry is selected before SuccursaleChanged is attached, so this
            // first selection does not trigger a reload. The one reload comes from
            // RemplirTbl(true) at the end.
            this.cmbSuccursale.SelectedValue = 0;
            if (transact != null)
                lblCommandeClient.Text = transact.CommandeClient;
            this.cmbSuccursale.SelectedIndexChanged += new EventHandler(SuccursaleChanged);

            #region Affichage contrôle
            if (livraison.TypeDeLivraison != Entites.Livraisons.TypeLivraison.livraisonAvantInstallation && livraison.TypeDeLivraison != Entites.Livraisons.TypeLivraison.livraison)
                this.chkExclureCompletees.Visible = false;
            
            // Only a delivery-before-installation slip has two dates: delivery, from its
            // occurrence, and installation, from the slip. Every other type postpones the single
            // slip date.
            if (livraison.TypeDeLivraison != Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
            {
                this.lblDateIns.Visible = false;
                lblDateLiv.Text = "Date: ";
                lblDateInstallation.Visible = false;
                if (Langue.IsAnglais())
                    this.label2.Text = "Postpone to";
                else
                    this.label2.Text = "Reporter au";
                dtpDateDeReport.Date = livraison.Date;
                this.lblDateLivraison.Text = livraison.Date.ToLongDateString();
            }
            else
            {
                if (Langue.IsAnglais())
                {
                    this.label2.Text = "Postpone delivery";
                    this.label4.Text = "Postpone inst.";
                    this.lblDateLiv.Text = "Delivery";
                }
                else
                {
                    this.label2.Text = "Reporter la liv.";
                    this.label4.Text = "Reporter l'inst.";
                }

                var occ = Entites.InstallationOccurence.GetOccurenceParId(livraison.IdOccurenceLivraison);
                if (occ != null)
                    dtpDateDeReport.Date = occ.Date;
                dtpDateIns.Date = livraison.Date;
                dtpDateIns.Visible = true;
                label4.Visible = true;
                // With no occurrence found, the delivery date label is left empty, and the report
                // picker keeps its designer default.
                this.lblDateLivraison.Text = occ != null ? occ.Date.ToLongDateString() : string.Empty;
                this.lblDateInstallation.Text = livraison.Date.ToLongDateString();
            }
            dtpDateDeReport.DateValide += new EventHandler(dtpDateDeReport_DateValide);
            dtpDateIns.DateValide += new EventHandler(dtpDateIns_DateValide);
            // With at most one active branch, the branch filter and the whole information panel
            // are hidden.
            if (Entites.Singleton.GetInstance.LstSuccursales.Count(s => s.statut == true) <= 1)
            {
                this.label1.Visible = false;
                this.cmbSuccursale.Visible = false;
                customPanel1.Visible = false;
            }
            lblTypeLivraison.Text = RENSATIX.Entites.Livraisons.TypeLivraisonToString(livraison.TypeDeLivraison);
            #endregion

            //Calcul du poids total
            var impression = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetInformationPourImpression(livraison.IdLivraison);
            // Weights are shown only when the total weight is positive, otherwise the labels keep
            // their placeholder. Each line is rounded to cents before summing. For example, 3 ×
            // 1.234 lb gives 3.70 lb.
            if (impression.Sum(p => p.Poid) > 0)
            {
                lblPoidTotalLB.Text = impression.Sum(p => Math.Round(p.QteLivre * p.PoidToPound(), 2, MidpointRounding.AwayFromZero)).ToString("N2") + " lb";
                lblPoidTotalKG.Text = impression.Sum(p => Math.Round(p.QteLivre * p.PoidToKilogram(), 2, MidpointRounding.AwayFromZero)).ToString("N2") + " kg";
            }

            AfficherLivraison();
            RemplirTbl(true);
            this.RefreshInformationUsager();
        }
        #endregion

        private void SuccursaleChanged(object sender, EventArgs e)
        {
            int idsuccursale = 0;

            if (cmbSuccursale.SelectedIndex > 0)
                idsuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);

            RemplirTbl(true);
        }
        private void ResizeForm()
        {
            int heights = dgvLigneLivraison.RowTemplate.Height;
            // The grid is sized to its rows plus one row for the header. It is capped so it stays
            // 55 pixels above the bottom of the form, and the Confirm button and info label are
            // placed just below it.
            int TotalHeights = (dgvLigneLivraison.RowCount + 1) * heights;
            if (TotalHeights > this.Size.Height - this.dgvLigneLivraison.Location.Y - 55)
                TotalHeights = this.Size.Height - this.dgvLigneLivraison.Location.Y - 55;
            this.dgvLigneLivraison.Size = new Size(this.dgvLigneLivraison.Size.Width, TotalHeights);
            this.btnConfirmer.Location = new Point(this.btnConfirmer.Location.X, this.dgvLigneLivraison.Location.Y + TotalHeights + 2);
            this.lblInfoLivraison.Location = new Point(this.lblInfoLivraison.Location.X, this.dgvLigneLivraison.Location.Y + TotalHeights + 3);
        }
    }
}
