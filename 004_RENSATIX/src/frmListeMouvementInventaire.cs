/*
 * Lists the inventory movements of one stock record of one product and lets the user narrow them
 * with filter boxes laid out over the grid columns. The constructor only sets translated labels
 * and fills the branch, action and provenance combo boxes. The movements are read once, in the
 * Shown handler, into lstMouvement. Every filter control's change event then calls Rechercher,
 * which rebuilds lstMouvementRecherche from that full list and binds it to the grid. Printing
 * sends the filtered list, and clicking a transaction cell opens the source document chosen by the
 * row's provenance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.GridHelperClasses;
using Qios.DevSuite.Components;

namespace RENSATIX
{
    public partial class frmListeMouvementInventaire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Attributs

        /// <summary>
        /// idProduit and idStock are both passed to the movement query in the Shown handler.
        /// idStock alone drives the heading label, and idProduit alone drives the product
        /// description in the print header.
        /// </summary>
        private int idProduit;
        private int idStock;

        /// <summary>
        /// Full movement list for the stock, loaded once in the Shown handler and never changed
        /// afterwards. It is null until then, so Rechercher must not run before Shown.
        /// </summary>
        private SortableBindingList<Entites.MouvementInv> lstMouvement;
        /// <summary>
        /// Result of the last Rechercher call and the grid's data source. Printing falls back to
        /// lstMouvement while this is still null.
        /// </summary>
        private SortableBindingList<Entites.MouvementInv> lstMouvementRecherche;
        /// <summary>
        /// Subset of lstMouvement inside the month window. It is null when nudMois is 0, which
        /// tells Rechercher to filter the full list instead.
        /// </summary>
        private SortableBindingList<Entites.MouvementInv> lstMouvementDerniersMois;

        #endregion
        #region Constructeur
        /// <summary>
        /// InitializeComponent must run first, because ChargerTraductions and Chargement write to
        /// the controls it creates. No movements are read here; they are read in the Shown handler.
        /// </summary>
        public frmListeMouvementInventaire(int idProduit, int idStock)
        {
            InitializeComponent();
            this.idProduit = idProduit;
            this.idStock = idStock;
            ChargerTraductions();
            Chargement();
        }

        /// <summary>
        /// Columns are looked up by the Name set in the designer, so renaming a column there breaks
        /// these lookups. The English-only texts below replace designer texts that no resource
        /// string covers here.
        /// </summary>
        private void ChargerTraductions()
        {
            this.Text = Strings.en_CA.ListeMouvementInventaire.ListeRoulementInventaire;
            lblSuccursale.Text = Strings.en_CA.ListeMouvementInventaire.Succursales;
            qitmImprimer.Title = Strings.en_CA.ListeMouvementInventaire.Imprimer;
            qitmQuit.Title = Strings.en_CA.ListeMouvementInventaire.Fermer;
            qitmViderDetail.Title = Strings.en_CA.ListeMouvementInventaire.ViderEcran;
            dgvMouvement.Columns["Date"].HeaderText = Strings.en_CA.ListeMouvementInventaire.Date;
            dgvMouvement.Columns["Transaction"].HeaderText = Strings.en_CA.ListeMouvementInventaire.Transaction;
            dgvMouvement.Columns["ValeurModifiee"].HeaderText = Strings.en_CA.ListeMouvementInventaire.ValeurModifiee;
            dgvMouvement.Columns["EnMain"].HeaderText = Strings.en_CA.ListeMouvementInventaire.EnMain;
            dgvMouvement.Columns["Reserve"].HeaderText = Strings.en_CA.ListeMouvementInventaire.Reserve;
            dgvMouvement.Columns["Commande"].HeaderText = Strings.en_CA.ListeMouvementInventaire.EnCommande;
            dgvMouvement.Columns["Cout"].HeaderText = Strings.en_CA.ListeMouvementInventaire.Cout;
            dgvMouvement.Columns["Usager"].HeaderText = Strings.en_CA.ListeMouvementInventaire.Usager;
            dgvMouvement.Columns["Succursale"].HeaderText = Strings.en_CA.ListeMouvementInventaire.Succursale;
            dgvMouvement.Columns["Type"].HeaderText = Strings.en_CA.ListeMouvementInventaire.ActionPosee;
            dgvMouvement.Columns["Provenance"].HeaderText = Strings.en_CA.ListeMouvementInventaire.Provenance;

            lblLegende.Text = Strings.en_CA.ListeMouvementInventaire.Legende;
            lblAfficherLes.Text = Strings.en_CA.ListeMouvementInventaire.AfficherLes;
            lblDerniersMois.Text = Strings.en_CA.ListeMouvementInventaire.DerniersMois;

            if (Langue.IsAnglais())
            {
                dgvMouvement.Columns["ColTypeTransaction"].HeaderText = "Transaction Type";
                dgvMouvement.Columns["ColLoc"].HeaderText = "Location";
                ColCommentaire.HeaderText = "Comment";

                chkExclureActivitesSansIncidenceEnMain.Text = "Exclude activities that do not impact quantity on hand";
            }
        }

        /// <summary>
        /// Builds the heading label and the combo box data sources, then attaches the combo
        /// handlers last.
        /// </summary>
        private void Chargement()
        {
            string strLabelProduit = "";
            string strLabelStock = "";
            if (!Langue.IsAnglais())
            {
                strLabelProduit = "Produit";
                strLabelStock = "Stock";
            }
            else
            {
                strLabelProduit = "Product";
                strLabelStock = "Stock";
            }
            // The stock number is shown only when it is above 1. For example, a stock number of 1
            // gives "Product: <number>", while 2 gives "Product: <number> | Stock: 2".
            if (Entites.Stock.GetStockNumeroParId(idStock) > 1)
                lblLibelle.Text = strLabelProduit + ": " + Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParIdStock(idStock) + " | " + strLabelStock + ": " + Entites.Stock.GetStockNumeroParId(idStock);
            else
                lblLibelle.Text = strLabelProduit + ": " + Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParIdStock(idStock);
            // Hides the cost column for users without the cost permission. The filter box layout
            // leaves out its width while it is hidden.
            if (!Auth.Usager.Permissions.VoirCoutProduits)
                Cout.Visible = false;
            // Without this, binding would add a column for every public property of MouvementInv,
            // besides the designer columns with their DataPropertyName.
            dgvMouvement.AutoGenerateColumns = false;

            // SelectedValue is the branch Numero, which Rechercher compares with NumSuccursale.
            // The entry inserted at index 0 with number 0 stands for all branches: Rechercher
            // skips the branch test when the value is 0, and printing skips it when SelectedIndex
            // is 0.
            cmbSuccursales.ValueMember = "Numero";
            cmbSuccursales.DisplayMember = "Nom";
            List<Entites.Succursale> lstSuccursales = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales(true);
            string strAllBranches = "";
            if (!Langue.IsAnglais())
                strAllBranches = "Toutes les succursales";
            else
                strAllBranches = "All branches";
            lstSuccursales.Insert(0, new Entites.Succursale(0, strAllBranches));
            cmbSuccursales.DataSource = lstSuccursales;

            // The empty first entry matches every row, because Contains("") is true for any
            // string. This applies to the provenance list below as well.
            List<string> lstActionPose = Entites.MouvementInv.LstShortActionToString();
            lstActionPose.Insert(0, "");
            cmbActionPosee.DataSource = lstActionPose;

            List<string> lstProvenance = Entites.MouvementInv.LstProvenanceToString();
            lstProvenance.Insert(0, "");
            cmbProvenance.DataSource = lstProvenance;

            // These handlers are attached only after the DataSource assignments above. Binding the
            // lists therefore does not call Rechercher while lstMouvement is still null.
            cmbActionPosee.SelectedIndexChanged += cmbActionPosee_SelectedIndexChanged_1;
            cmbProvenance.SelectedIndexChanged += cmbProvenance_SelectedIndexChanged_1;
            cmbSuccursales.SelectedIndexChanged += cmbSuccursales_SelectedIndexChanged;
        }
        
        /// <summary>
        /// Filters in three stages: first the optional month window, then the text and combo
        /// filters (with the branch test only when a branch is picked), then the optional
        /// on-hand-impact filter. The result is stored in lstMouvementRecherche and bound to the
        /// grid.
        /// </summary>
        private void Rechercher()
        {
            string strActionPose = cmbActionPosee.Text;

            #region Date
            // The month window keeps movements dated on or after today minus N months. For
            // example, with N = 3 on the 15th of May, movements from midnight on the 15th of
            // February onwards are kept. The typed date text is cleared because the two date
            // filters are used one at a time. Clearing it raises txtDate_TextChanged, which calls
            // Rechercher again; since the text is empty, it leaves nudMois unchanged.
            if (nudMois.Value != 0)
            {
                lstMouvementDerniersMois = new SortableBindingList<Entites.MouvementInv>(lstMouvement.Where(x => x.DateMouvement >= DateTime.Today.AddMonths(-(int)nudMois.Value)));
                txtDate.Text = "";
            }
            else
                lstMouvementDerniersMois = null;
            #endregion
            
            // All text filters are substring tests on ToString output. For example, typing 12 in
            // the transaction box matches 120 and 312. The user box matches the username
            // regardless of case, or the user id as digits. The date is compared with
            // DateMouvement.ToString() in the current culture, so typed dates must follow that
            // culture's format.
            if(lstMouvementDerniersMois != null)
            {
                // A SelectedValue of 0 is the "all branches" entry, so only a real branch number
                // adds the NumSuccursale equality test.
                if (Convert.ToInt32(cmbSuccursales.SelectedValue) != 0)
                    lstMouvementRecherche = new SortableBindingList<Entites.MouvementInv>(lstMouvementDerniersMois
                        .Where(x => x.NoTransaction.ToString().Contains(txtTransaction.Text)
                        && (x.UsernameUsager.ToString().ToUpper().Contains(txtUsager.Text.ToUpper()) || x.IdUsager.ToString().Contains(txtUsager.Text))
                        && x.DateMouvement.ToString().Contains(txtDate.Text)
                        && x.ActionPoseeString.ToString().Contains(cmbActionPosee.Text)
                        && x.ProvenanceString.ToString().Contains(cmbProvenance.Text)
                        && x.NumSuccursale == Convert.ToInt32(cmbSuccursales.SelectedValue)).ToList());
                else
                    lstMouvementRecherche = new SortableBindingList<Entites.MouvementInv>(lstMouvementDerniersMois
                        .Where(x => x.NoTransaction.ToString().Contains(txtTransaction.Text)
                        && (x.UsernameUsager.ToString().ToUpper().Contains(txtUsager.Text.ToUpper()) || x.IdUsager.ToString().Contains(txtUsager.Text))
                        && x.DateMouvement.ToString().Contains(txtDate.Text)
                        && x.ActionPoseeString.ToString().Contains(cmbActionPosee.Text)
                        && x.ProvenanceString.ToString().Contains(cmbProvenance.Text)).ToList());
            }
            else
            {
                if (Convert.ToInt32(cmbSuccursales.SelectedValue) != 0)
                    lstMouvementRecherche = new SortableBindingList<Entites.MouvementInv>(lstMouvement
                        .Where(x => x.NoTransaction.ToString().Contains(txtTransaction.Text)
                        && (x.UsernameUsager.ToString().ToUpper().Contains(txtUsager.Text.ToUpper()) || x.IdUsager.ToString().Contains(txtUsager.Text))
                        && x.DateMouvement.ToString().Contains(txtDate.Text)
                        && x.ActionPoseeString.ToString().Contains(cmbActionPosee.Text)
                        && x.ProvenanceString.ToString().Contains(cmbProvenance.Text)
                        && x.NumSuccursale == Convert.ToInt32(cmbSuccursales.SelectedValue)).ToList());
                else
                    lstMouvementRecherche = new SortableBindingList<Entites.MouvementInv>(lstMouvement
                        .Where(x => x.NoTransaction.ToString().Contains(txtTransaction.Text)
                        && (x.UsernameUsager.ToString().ToUpper().Contains(txtUsager.Text.ToUpper()) || x.IdUsager.ToString().Contains(txtUsager.Text))
                        && x.DateMouvement.ToString().Contains(txtDate.Text)
                        && x.ActionPoseeString.ToString().Contains(cmbActionPosee.Text)
                        && x.ProvenanceString.ToString().Contains(cmbProvenance.Text)).ToList());
            }

            // This is applied after all other filters, so it can only shrink their result. It
            // keeps only movements whose IncidenceSurLaQteEnMain is true.
            if (chkExclureActivitesSansIncidenceEnMain.Checked)
                lstMouvementRecherche = new SortableBindingList<Entites.MouvementInv>(lstMouvementRecherche.Where(m => m.IncidenceSurLaQteEnMain));

            dgvMouvement.DataSource = lstMouvementRecherche;
        }

        /// <summary>
        /// Builds the report header from the current filter values and previews a report of the
        /// rows being listed.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Cursor = Cursors.AppStarting;

            #region Propriétés mises en entêtes du rapport
            Entites.Parametre.InfoCompagnie infoComp = new Entites.Parametre.InfoCompagnie();
            Rapports.ReportHeader pEntete = new Rapports.ReportHeader();
            pEntete.Title = frmRapportInventaire.Rapport.RapportToString(frmRapportInventaire.Rapport.Type.mouvementInventaire).ToUpper(); 
            pEntete.Company = infoComp.Nom;
            // The start date is set only when a month window is active. With nudMois at 0, the
            // header has only an end date.
            if (nudMois.Value != 0)
            {
                pEntete.FromDate = DateTime.Now.AddMonths(-(int)nudMois.Value);
                pEntete.ToDate = DateTime.Now;
            }
            else
            {
                pEntete.ToDate = DateTime.Now;
            }
            Entites.Produit produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idProduit);
            pEntete.ProduitDe = Langue.IsAnglais() ? produit.descriptionAn : produit.descriptionFr;
            if (!String.IsNullOrWhiteSpace(txtUsager.Text))
                pEntete.Salesperson = txtUsager.Text.Trim();
            // Index 0 is the inserted "all branches" entry, so a branch name goes into the header
            // only for a real branch.
            if (cmbSuccursales.SelectedIndex > 0)
                pEntete.Branch = ((Entites.Succursale)cmbSuccursales.SelectedItem).nom;
            if (!String.IsNullOrWhiteSpace(txtTransaction.Text))
                pEntete.Reference = txtTransaction.Text.Trim();
            #endregion


            // Before any search has run, lstMouvementRecherche is null, so the full list is
            // printed.
            Rapports.Historique.XtraRoulementInv report = new Rapports.Historique.XtraRoulementInv(pEntete, (lstMouvementRecherche ?? lstMouvement).ToList());
            report.CreateDocument();
            frmPrint frmPrint = new frmPrint(report);
            frmPrint.Show();

            this.Cursor = Cursors.Default;
        }

        private void qitmQuit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
            dgvMouvement.Dispose();
        }

        private void cmbSuccursales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Rechercher();
            txtDate.Focus();
        }

        private void txtUsager_TextChanged(object sender, EventArgs e)
        {
            Rechercher();
        }

        private void txtTransaction_TextChanged(object sender, EventArgs e)
        {
            Rechercher();
        }

        /// <summary>
        /// Typing a date switches off the month window so the two date filters do not combine.
        /// Setting nudMois to 0 from another value raises nudMois_ValueChanged, which runs
        /// Rechercher once before the call below.
        /// </summary>
        private void txtDate_TextChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(txtDate.Text))
                nudMois.Value = 0;
            Rechercher();
        }
   
        private void cmbProvenance_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            Rechercher();
        }
      
        private void cmbActionPosee_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            Rechercher();
        }

        /// <summary>
        /// Each assignment that changes a value raises that control's change event, so Rechercher
        /// can run several times here. The final pass sees empty filters and a month value of 0, so
        /// it shows the full list. The checkbox is left as it is.
        /// </summary>
        private void qitmViderDetail_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            txtDate.Text = "";
            txtTransaction.Text = "";
            txtUsager.Text = "";
            cmbActionPosee.SelectedIndex = 0;
            cmbProvenance.SelectedIndex = 0;
            cmbSuccursales.SelectedIndex = 0;
            nudMois.Value = 0;
        }

        private void nudMois_ValueChanged(object sender, EventArgs e)
        {
            Rechercher();
        }

        /// <summary>
        /// Only cells in the Transaction column open a form; row index -1 is the header row. The
        /// provenance is read back from the displayed Provenance text and mapped to the enum. The
        /// cell value is then used as the reference to open the matching form as an MDI child of
        /// this form's parent.
        /// </summary>
        private void dgvMouvement_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                var cell = dgvMouvement[e.ColumnIndex, e.RowIndex];
                if (cell.OwningColumn.Name == "Transaction")
                {
                    string strProv = dgvMouvement["Provenance", e.RowIndex].Value.ToString();
                    Entites.MouvementInv.Provenance prov = Entites.MouvementInv.ReturnProvParString(strProv);

                    switch (prov)
                    {
                        case Entites.MouvementInv.Provenance.bv:
                            frmTransaction2 frmTrans = new frmTransaction2(Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(Convert.ToInt32(cell.Value)));
                            frmTrans.MdiParent = MdiParent;
                            frmTrans.Show();
                            break;
                        // A failure to load the transaction for this provenance is swallowed, so
                        // the click simply does nothing.
                        case Entites.MouvementInv.Provenance.retourMarchandiseEntrepot:
                            try
                            {
                                frmTransaction2 frmTrans2 = new frmTransaction2(Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(Convert.ToInt32(cell.Value)));
                                frmTrans2.MdiParent = MdiParent;
                                frmTrans2.Show();
                            }
                            catch (Exception)
                            {
                                //Je n'affiche rien s'il est impossible de charger la transaction
                            }
                            break;
                        // Leading zeros of the displayed number are stripped before lookup here
                        // and for supplier orders. For example, "000452" becomes "452".
                        case Entites.MouvementInv.Provenance.reception:
                            frmReception frmReception = new frmReception(cell.Value.ToString().TrimStart(new Char[] { '0'}));
                            frmReception.MdiParent = MdiParent;
                            frmReception.Show();
                            break;
                        case Entites.MouvementInv.Provenance.commande:
                            frmBonDeCommande frmBonCommande = new frmBonDeCommande(Entites.CommandeFournisseur.GetCommandeParNumero(cell.Value.ToString().TrimStart(new Char[] { '0'})), frmBonDeCommande.Provenance.historique, true);
                            frmBonCommande.MdiParent = MdiParent;
                            frmBonCommande.Show();
                            break;
                        case Entites.MouvementInv.Provenance.livraison:
                        case Entites.MouvementInv.Provenance.tableauBordExpedition:
                            Entites.Livraisons livraison = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(cell.Value.ToString());
                            // When no delivery matches the number, nothing is opened.
                            if (livraison == null)
                                return;
                            frmBonPreparation frmBonPreparation = new frmBonPreparation(livraison.IdTransaction, frmBonPreparation.Action.modification, frmBonPreparation.AppelePar.livraison, livraison.Numero);
                            frmBonPreparation.MdiParent = MdiParent;
                            frmBonPreparation.Show();
                            break;
                        case Entites.MouvementInv.Provenance.transfert:
                            frmLivraison2 frmLivraison = new frmLivraison2(frmLivraison2.AppelePar.transfertDirect, cell.Value.ToString());
                            frmLivraison.MdiParent = MdiParent;
                            frmLivraison.Show();
                            break;
                        case Entites.MouvementInv.Provenance.facture:
                            frmTransaction2 frmTrans3 = new frmTransaction2(Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(Convert.ToInt32(cell.Value)));
                            frmTrans3.MdiParent = MdiParent;
                            frmTrans3.Show();
                            break;
                        case Entites.MouvementInv.Provenance.reparation:
                            frmReparation2 frmReparation = new frmReparation2(Convert.ToInt32(cell.Value));
                            frmReparation.MdiParent = MdiParent;
                            frmReparation.Show();
                            break;

                        // Unlike the other cases, this form gets no MdiParent. Provenances with no
                        // case here do nothing on click.
                        case Entites.MouvementInv.Provenance.requisition:
                            frmRequisition2 frmRequisition = new frmRequisition2(Convert.ToInt32(cell.Value));
                            frmRequisition.Show();
                            break;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// The filter boxes are aligned and the form painted before the possibly slow movement
        /// query, so the window appears while the AppStarting cursor shows. Rechercher then applies
        /// the designer's default window of 3 months.
        /// </summary>
        private void frmListeMouvementInventaire_Shown(object sender, EventArgs e)
        {
            frmListeMouvementInventaire_SizeChanged(null, null);
            this.Refresh();
            this.Cursor = Cursors.AppStarting;
            lstMouvement = new SortableBindingList<Entites.MouvementInv>(Entites.Singleton.GetInstance.GetDatabase.GetStock.GetLstMouvementparStock(idProduit, idStock));
            Rechercher();
            txtDate.Focus();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// For rows from product import, the transaction, location and quantity columns show "N/A"
        /// instead of their values. The RowCount check keeps the row lookup inside the grid's rows.
        /// </summary>
        private void dgvMouvement_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < dgvMouvement.RowCount)
            {
                Entites.MouvementInv mouvement = (Entites.MouvementInv)dgvMouvement.Rows[e.RowIndex].DataBoundItem;
                if (mouvement.provenance == Entites.MouvementInv.Provenance.importationProduit &&
                    (e.ColumnIndex == Transaction.Index ||
                    e.ColumnIndex == ColLoc.Index ||
                    e.ColumnIndex == ValeurModifiee.Index ||
                    e.ColumnIndex == EnMain.Index ||
                    e.ColumnIndex == Reserve.Index ||
                    e.ColumnIndex == Commande.Index))
                    e.Value = "N/A";
            }
        }
  
        /// <summary>
        /// Lines up each filter box with its grid column at the fixed Y of 167, each box 2 pixels
        /// narrower than its column. Each X is the previous box's right edge plus the widths of the
        /// columns skipped between them. For example, with Date at 115 wide, txtDate is 113 wide
        /// and txtTransaction starts at 14 + 113 + 2 = 129. The Cost column counts only while
        /// visible, and the Fill columns change width on resize, which is why this reruns on every
        /// size change.
        /// </summary>
        private void frmListeMouvementInventaire_SizeChanged(object sender, EventArgs e)
        {
            txtDate.Width = dgvMouvement.Columns["Date"].Width - 2;
            
            txtTransaction.Width = dgvMouvement.Columns["Transaction"].Width - 2;
            txtTransaction.Location = new System.Drawing.Point(txtDate.Location.X + txtDate.Width + 2, 167);

            txtUsager.Width = dgvMouvement.Columns["Usager"].Width - 2;
            txtUsager.Location = new System.Drawing.Point(txtTransaction.Location.X + txtTransaction.Width + ColTypeTransaction.Width + ColLoc.Width + ValeurModifiee.Width + EnMain.Width + Reserve.Width + Commande.Width + (Cout.Visible ? Cout.Width : 0) + ColCommentaire.Width + 2, 167);

            cmbActionPosee.Width = dgvMouvement.Columns["Type"].Width - 2;
            cmbActionPosee.Location = new System.Drawing.Point(txtUsager.Location.X + txtUsager.Width + Succursale.Width + 2, 167);
            
            cmbProvenance.Width = dgvMouvement.Columns["Provenance"].Width - 2;
            cmbProvenance.Location = new System.Drawing.Point(cmbActionPosee.Location.X + cmbActionPosee.Width + 2, 167);
        }

        /// <summary>
        /// Toggling the on-hand-impact filter runs a full new search, which rebuilds the result
        /// from the full list rather than from the rows currently shown.
        /// </summary>
        private void chkExclureActivitesSansIncidenceEnMain_CheckedChanged(object sender, EventArgs e)
        {
            Rechercher();
        }
    }
}
