/*
 * Shows a dialog that applies a corrected unit cost to a sales transaction line, to a stock record
 * and its purchase-order line, or to both, and logs each change. The constructor stores the
 * purchase-order line, the new cost and the supplier-invoice detail. It then translates the labels
 * and calls Chargement, which shows the current costs, enables or hides the check boxes and sets
 * corrigerCoutSurTouteLaTransaction. The confirm handler reads the check boxes and that flag to
 * choose what to write: transaction cost first, then inventory cost, then the comment. The form
 * works in two modes, chosen by whether dtlComm is null: a purchase-order line, or a
 * supplier-invoice detail alone.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
	/// <summary>
	/// Description résumée de frmCorrigerCout.
	/// </summary>
	public class frmCorrigerCout : QRibbonForm
	{
        /// <summary>
        /// Purchase-order line being corrected. When it is null, both Chargement and the confirm
        /// handler switch to supplier-invoice mode.
        /// </summary>
        private DetailCommande dtlComm = null;
        /// <summary>
        /// Supplier-invoice detail. When dtlComm is null, its IdLigneTransaction locates the
        /// transaction line. On confirm, its Commentaire receives the text typed in the dialog.
        /// </summary>
        private RENSATIX.Comptabilite.Fournisseur.FactureFournisseur.Detail factureFournisseur = null;
        /// <summary>
        /// Corrected unit cost supplied by the caller; it is the value written to every target the
        /// user selects.
        /// </summary>
        private decimal coutUnitaire = 0;
        /// <summary>
        /// Set only by the cancel button. Closing through confirm or through the window frame
        /// leaves it false.
        /// </summary>
        public bool Annule = false;
        /// <summary>
        /// Set by Chargement when the order line has no transaction-line sequence but its order
        /// refers to a transaction holding a non-inventory product line. Confirm then updates every
        /// line of that product in the transaction instead of a single line.
        /// </summary>
        private bool corrigerCoutSurTouteLaTransaction = false;
		private QRibbonCaption qRibbonCaption1;
		private QToolBar qToolBar1;
		private QToolItem qitmAnnuler;
		private QToolItem qitmConfirmer;
		private Label label1;
		private CheckBox chkCorrigerTransaction;
		private CheckBox chkCoutProduit;
		private Label label4;
		private Label label5;
		private Label lblCoutTransac;
		private Label lblCoutProduit;
		private Label label2;
		private RichTextBox txtCommentaire;
        private Label label3;
        private Label lblCoutAjuster;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// depassementDeCout matters only when dtlComm is null. Traduction runs before Chargement
        /// so that the prompt Chargement sets in that mode replaces the translated default.
        /// </summary>
        public frmCorrigerCout(DetailCommande dtlComm, decimal coutUnit, RENSATIX.Comptabilite.Fournisseur.FactureFournisseur.Detail factureFournisseur, bool depassementDeCout = false)
		{
			//
			// Requis pour la prise en charge du concepteur Windows Forms
			//
			InitializeComponent();

            this.dtlComm = dtlComm;
            this.coutUnitaire = coutUnit;
            this.factureFournisseur = factureFournisseur;
            Traduction();
            Chargement(depassementDeCout);
		}

        /// <summary>
        /// Fills the adjusted, transaction and inventory cost labels and decides which check boxes
        /// the user can use.
        /// </summary>
        private void Chargement(bool depassementDeCout)
        {
            lblCoutAjuster.Text = coutUnitaire.ToString("C");
            if (dtlComm != null)
            {
                Transaction.Detail dtlFact = null;
                // A SequenceBv of 0 means the order line points to no specific transaction line.
                // The line is then found by product through the order's ReferenceRensatix, but
                // only for products whose category is nonGestionInventaire.
                if (dtlComm.SequenceBv == 0)
                {
                    CommandeFournisseur cde = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(dtlComm.idCommande);
                    if (cde != null && cde.ReferenceRensatix > 0)
                    {
                        Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlComm.idProduit);
                        Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(cde.ReferenceRensatix);
                        if (prod != null && trans != null)
                        {
                            RENSATIX.Entites.Categories cat = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(prod.categorie);
                            if (cat != null && cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                            {
                                dtlFact = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParIdProduitEtTransac(prod.id, trans.IdTransaction);
                                if (dtlFact != null)
                                    this.corrigerCoutSurTouteLaTransaction = true;
                            }
                        }
                    }
                }
                else
                {
                    dtlFact = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(dtlComm.SequenceBv);
                }
                // With no transaction line found, the transaction box is disabled while still
                // unchecked, so confirm cannot enter the transaction branch for this order line.
                if (dtlFact != null)
                    lblCoutTransac.Text = (dtlFact.Cout.HasValue ? dtlFact.Cout.Value : 0).ToString("C");
                else
                    chkCorrigerTransaction.Enabled = false;
                // A missing stock record disables the inventory option the same way.
                Stock stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtlComm.idStock);
                if (stock != null)
                    lblCoutProduit.Text = stock.coutAchat.ToString("C");
                else
                    chkCoutProduit.Enabled = false;
            }
            else
            {
                // With no order line, no inventory correction is possible. Hiding the box keeps it
                // unchecked, so confirm skips the stock block.
                chkCoutProduit.Visible = false;
                label5.Visible = false;
                // Transaction correction is preselected, except for a cost overrun, where the user
                // must tick it.
                this.chkCorrigerTransaction.Checked = true;
                if (depassementDeCout)
                {
                    if (Langue.IsAnglais()) this.label1.Text = "Warning ... Cost exceeding";
                    else this.label1.Text = "Attention ... Dépassement de coût";
                    this.chkCorrigerTransaction.Checked = false;
                }
                else
                {
                    if (Langue.IsAnglais()) this.label1.Text = "Do you want to adjust the cost in your transaction?";
                    else this.label1.Text = "Désirez-vous ajuster le coût dans votre dossier?";
                }
                // In this mode the transaction line comes from the supplier detail, so
                // factureFournisseur must be non-null with IdLigneTransaction set.
                Transaction.Detail dtlFact = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(factureFournisseur.IdLigneTransaction.Value);
                this.lblCoutTransac.Text = (dtlFact.Cout.HasValue ? dtlFact.Cout.Value : 0).ToString("C");
            }

            if (this.factureFournisseur != null && !string.IsNullOrWhiteSpace(this.factureFournisseur.Commentaire))
                this.txtCommentaire.Text = this.factureFournisseur.Commentaire;
        }

        /// <summary>
        /// Replaces the French designer texts with English ones when Langue.IsAnglais() is true;
        /// otherwise the designer texts stay.
        /// </summary>
        private void Traduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Correct cost";
                qitmAnnuler.Title = "Cancel";
                qitmConfirmer.Title = "Confim";
                label1.Text = "Do you want to fix the cost in the transaction and / or inventory?";
                chkCorrigerTransaction.Text = "Correct cost in the transaction";
                label4.Text = "Current cost in the transaction :";
                chkCoutProduit.Text = "Correct cost in inventory (Purchase order and inventory)";
                label5.Text = "Current cost in the inventory";
                label2.Text = "Comment";
                label3.Text = "Adjusted cost";
            }
        }

        /// <summary>
        /// Flags the dialog as cancelled and closes it without writing anything.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Annule = true;
            Close();
        }

        /// <summary>
        /// Runs three independent steps in order: transaction cost, inventory cost, then the
        /// supplier comment. It then closes the form; Annule stays false.
        /// </summary>
        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (chkCorrigerTransaction.Checked)
            {
                if (dtlComm != null)
                {
                    // Product-wide path. All reads and writes that take c.MySqlCommande go through
                    // one opened connection, using the Enregistrer2 and Insert2 variants.
                    if (corrigerCoutSurTouteLaTransaction)
                    {
                        CommandeFournisseur cde = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(dtlComm.idCommande);
                        if (cde != null && cde.ReferenceRensatix > 0)
                        {
                            Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlComm.idProduit);
                            Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(cde.ReferenceRensatix);
                            if (prod != null && trans != null)
                            {
                                Connexion c = new Connexion(true);
                                c.MySqlCommande.Connection.Open();
                                // Under average-cost management with the inventory box checked,
                                // the order line's new cost is saved on this connection before the
                                // average is read below, so the average takes it into account.
                                if (this.chkCoutProduit.Checked && Singleton.GetInstance.Parametre.GestionCout == Parametre.GestionDuCout.prendreLeCoutMoyen)
                                {
                                    dtlComm.cout = Convert.ToDouble(this.coutUnitaire);
                                    dtlComm.Enregistrer2(c.MySqlCommande, true);
                                }
                                // Total product cost in the transaction before the batch update.
                                // Its difference from the total after the update becomes the
                                // daily-journal amount; for example, 120.00 before and 150.00
                                // after gives an entry of 30.00. No entry is written when the
                                // totals match.
                                decimal avantLesModif = Singleton.GetInstance.GetDatabase2.GetFacturation.GetCoutTotalParProduitEtIdTransaction(c.MySqlCommande, prod.id, trans.IdTransaction);

                                // By default every line of the product gets coutUnitaire. Under
                                // average-cost management with the inventory box checked, it gets
                                // the order's average cost instead, rounded to 2 decimals with
                                // midpoint away from zero.
                                decimal newCout = this.coutUnitaire;
                                if (this.chkCoutProduit.Checked && Singleton.GetInstance.Parametre.GestionCout == Parametre.GestionDuCout.prendreLeCoutMoyen)
                                {
                                    newCout = Math.Round(Singleton.GetInstance.GetDatabase2.GetCommande.GetCoutMoyenPourCommandeParIdProduitEtTransaction(c.MySqlCommande, dtlComm.idProduit, cde.ReferenceRensatix), 2, MidpointRounding.AwayFromZero);
                                }

                                // Read before the batch update so that its Cout still holds the
                                // old value used for the follow-up delta.
                                Transaction.Detail detail1 = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParIdProduitEtTransac(prod.id, trans.IdTransaction);

                                Transaction.Detail.UpdateCoutEnBatchParProduitEtIdTransaction(c.MySqlCommande, prod.id, trans.IdTransaction, newCout);

                                decimal apresLesModif = Singleton.GetInstance.GetDatabase2.GetFacturation.GetCoutTotalParProduitEtIdTransaction(c.MySqlCommande, prod.id, trans.IdTransaction);
                                if (apresLesModif != avantLesModif)
                                {
                                    Transaction.DuJour dj = new Transaction.DuJour(0, trans.IdTransaction, DateTime.Now, apresLesModif - avantLesModif, 0, trans.TypeTransaction, RENSATIX.Entites.Transaction.DuJour.ActionPosee.modificationCout, trans.IdSuccursale);
                                    dj.Insert2(c.MySqlCommande);
                                }

                                if (detail1 != null)
                                {
                                    Entites.SuiviTransaction.Detail d = new Entites.SuiviTransaction.Detail(DateTime.Now, detail1.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.changementCout, trans.IdSuccursale, trans.IdTransaction);
                                    // Delta is the new cost minus the old cost of the line read
                                    // before the update; a null old cost counts as 0.
                                    d.ValeurModifie = newCout - detail1.Cout.GetValueOrDefault();
                                    d.Insert2(c.MySqlCommande);
                                }
                                c.MySqlCommande.Connection.Close();
                                c.Dispose();
                            }
                        }
                    }
                    else
                    {
                        // Single-line path: the transaction line is the one linked by SequenceBv.
                        Transaction.Detail dtlFact = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(dtlComm.SequenceBv);
                        if (dtlFact != null)
                        {
                            Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(dtlFact.IdTransaction);
                            // Old cost is captured before the overwrite because both the follow-up
                            // and the journal amounts are deltas from it.
                            decimal oldCout = dtlFact.Cout.HasValue ? dtlFact.Cout.Value : 0;
                            dtlFact.Cout = this.coutUnitaire;
                            dtlFact.UpdateCout();
                            Entites.SuiviTransaction.Detail detail = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlFact.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.changementCout, trans.IdSuccursale, trans.IdTransaction);
                            detail.ValeurModifie = this.coutUnitaire - oldCout;
                            detail.Insert();
                            // Quotes (soumission) get a follow-up entry but no daily-journal
                            // entry.
                            if (trans.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                            {
                                decimal qte = dtlFact.QteVendue.HasValue ? dtlFact.QteVendue.Value : 0;
                                decimal provTrans = dtlFact.ProvisionTransport.HasValue ? dtlFact.ProvisionTransport.Value : 0;
                                // Material cost is quantity times (unit cost plus transport
                                // provision), rounded to cents. Example: qty 3, transport 0.25,
                                // old cost 8.50 and new cost 10.00 give 26.25 and 30.75, so the
                                // journal gets 4.50.
                                decimal nouvCoutMat = Math.Round(qte * (this.coutUnitaire + provTrans), 2, MidpointRounding.AwayFromZero);
                                decimal oldCoutMat = Math.Round(qte * (oldCout + provTrans), 2, MidpointRounding.AwayFromZero);
                                Transaction.DuJour dj = new Transaction.DuJour(0, trans.IdTransaction, DateTime.Now, nouvCoutMat - oldCoutMat, 0, trans.TypeTransaction, RENSATIX.Entites.Transaction.DuJour.ActionPosee.modificationCout, trans.IdSuccursale);
                                dj.Insert();
                            }
                        }
                    }
                }
                else if (factureFournisseur != null)
                {
                    Transaction.Detail dtlFact = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(factureFournisseur.IdLigneTransaction.Value);
                    Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(dtlFact.IdTransaction);
                    decimal oldCout = 0;
                    // When an installation detail is linked, the line's own cost is left
                    // untouched. A new installation row is appended instead, holding the
                    // difference as a cost-overrun item with price 0 and quantity 1, after which
                    // Methodes.UpdatePrixDePose is called for the line.
                    if (factureFournisseur.IdInstallationDetaille.HasValue && factureFournisseur.IdInstallationDetaille.Value > 0)
                    {
                        Transaction.InstallationDetaille idt = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(factureFournisseur.IdInstallationDetaille.Value);
                        var toutesLesInst = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(factureFournisseur.IdLigneTransaction.Value, false);
                        int ordre = 0;
                        try
                        {
                            // First() throws on an empty list; the empty catch then leaves ordre
                            // at 0, so the first appended row gets order 1. With existing orders
                            // 1, 2 and 4, the new row gets 5.
                            ordre = toutesLesInst.OrderByDescending(i => i.Ordre).First().Ordre;
                        }
                        catch (Exception) { }
                        ordre++;
                        // The appended row's cost is the new unit cost minus the line's current
                        // cost; for example, 120 minus 100 gives 20.
                        oldCout = dtlFact.Cout.HasValue ? dtlFact.Cout.Value : 0;
                        Transaction.InstallationDetaille nouvCout = new Transaction.InstallationDetaille(0, factureFournisseur.IdLigneTransaction.Value, ordre);
                        nouvCout.Cout = this.coutUnitaire - oldCout;
                        nouvCout.Description = idt.Description;
                        nouvCout.IdProduit = idt.IdProduit;
                        nouvCout.IdUniteMesure = idt.IdUniteMesure;
                        nouvCout.Note = Langue.IsAnglais() ? "Cost overrun" : "Dépassement de coût";
                        nouvCout.Piece = idt.Piece;
                        nouvCout.Prix = 0;
                        nouvCout.Quantite = 1;
                        nouvCout.Insert();
                        Methodes.UpdatePrixDePose(Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(dtlFact.IdTransaction), dtlFact.IdLigneTransaction);
                    }
                    else
                    {
                        oldCout = dtlFact.Cout.HasValue ? dtlFact.Cout.Value : 0;
                        dtlFact.Cout = this.coutUnitaire;
                        dtlFact.UpdateCout();
                    }

                    // Both branches above record the same delta, coutUnitaire minus oldCout, in
                    // the follow-up entry and in the journal amount.
                    Entites.SuiviTransaction.Detail detail = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlFact.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.changementCout, trans.IdSuccursale, trans.IdTransaction);
                    detail.ValeurModifie = this.coutUnitaire - oldCout;
                    detail.Insert();
                    if (trans.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                    {
                        decimal qte = dtlFact.QteVendue.HasValue ? dtlFact.QteVendue.Value : 0;
                        decimal provTrans = dtlFact.ProvisionTransport.HasValue ? dtlFact.ProvisionTransport.Value : 0;
                        decimal nouvCoutMat = Math.Round(qte * (this.coutUnitaire + provTrans), 2, MidpointRounding.AwayFromZero);
                        decimal oldCoutMat = Math.Round(qte * (oldCout + provTrans), 2, MidpointRounding.AwayFromZero);
                        Transaction.DuJour dj = new Transaction.DuJour(0, trans.IdTransaction, DateTime.Now, nouvCoutMat - oldCoutMat, 0, trans.TypeTransaction, RENSATIX.Entites.Transaction.DuJour.ActionPosee.modificationCout, trans.IdSuccursale);
                        dj.Insert();
                    }
                }
            }
           
            // Runs whether or not the transaction box was checked. It dereferences dtlComm, which
            // is non-null whenever this box can be checked.
            if (this.chkCoutProduit.Checked)
            {
                Stock stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtlComm.idStock);
                if (stock != null)
                {
                    // For a stock with numero 0 and a non-zero cost, the product's average cost is
                    // recalculated from the new cost and the ordered quantity. For numero above 1
                    // with no linked transaction line, transaction lines tied to this stock get
                    // the new cost. Numero 1 triggers neither.
                    if (stock.numero == 0 && this.coutUnitaire != 0)
                        Methodes.CalculerCoutMoyen(this.dtlComm.idProduit, this.coutUnitaire, Convert.ToDecimal(dtlComm.qteCommande));

                    if (stock.numero > 1 && dtlComm.SequenceBv <= 0)
                        Singleton.GetInstance.GetDatabase.GetFacturation.UpdateCoutParStock(stock.id, this.coutUnitaire);

                    // The previous purchase cost must move to DernierCout before coutAchat is
                    // overwritten, or it would be lost.
                    stock.DernierCout = stock.coutAchat;
                    stock.coutAchat = Convert.ToDouble(this.coutUnitaire);

                    RENSATIX.Entites.Stock.EnregistrerStock(stock);
                    CommandeFournisseur commande = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(dtlComm.idCommande);
                    MouvementInv mouv = new MouvementInv(stock.idProduit, stock.id, commande.NoCommande, string.Empty, 0, Entites.MouvementInv.Provenance.payable, Entites.MouvementInv.ActionPosee.modifier, dtlComm.idSuccursale);
                }  

                // The order line's cost is saved even when no stock record was found.
                dtlComm.cout = Convert.ToDouble(this.coutUnitaire);
                dtlComm.Enregistrer(true);
            }

            // The comment is copied whenever a supplier detail exists, even if no box was checked.
            // It is persisted only when IdDetail is positive; otherwise only the in-memory object
            // changes.
            if (factureFournisseur != null)
            {
                factureFournisseur.Commentaire = this.txtCommentaire.Text.Trim();
                if (factureFournisseur.IdDetail > 0)
                    factureFournisseur.UpdateCommentaire();
            }

            Close();
        }

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCorrigerCout));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.chkCorrigerTransaction = new System.Windows.Forms.CheckBox();
            this.chkCoutProduit = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblCoutTransac = new System.Windows.Forms.Label();
            this.lblCoutProduit = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCommentaire = new System.Windows.Forms.RichTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCoutAjuster = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(872, 28);
            this.qRibbonCaption1.TabIndex = 229;
            this.qRibbonCaption1.Text = "Ajuster le coût";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.vContainerPosition.Top;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(170, 30);
            this.qToolBar1.TabIndex = 230;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmConfirmer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(547, 20);
            this.label1.TabIndex = 231;
            this.label1.Text = "Désirez-vous ajuster le coût dans la transaction et / ou l\'inventaire?";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkCorrigerTransaction
            // 
            this.chkCorrigerTransaction.AutoSize = true;
            this.chkCorrigerTransaction.Location = new System.Drawing.Point(41, 167);
            this.chkCorrigerTransaction.Name = "chkCorrigerTransaction";
            this.chkCorrigerTransaction.Size = new System.Drawing.Size(215, 19);
            this.chkCorrigerTransaction.TabIndex = 232;
            this.chkCorrigerTransaction.TabStop = false;
            this.chkCorrigerTransaction.Text = "Corriger le coût dans la transaction";
            this.chkCorrigerTransaction.UseVisualStyleBackColor = true;
            // 
            // chkCoutProduit
            // 
            this.chkCoutProduit.AutoSize = true;
            this.chkCoutProduit.Location = new System.Drawing.Point(449, 167);
            this.chkCoutProduit.Name = "chkCoutProduit";
            this.chkCoutProduit.Size = new System.Drawing.Size(417, 19);
            this.chkCoutProduit.TabIndex = 233;
            this.chkCoutProduit.TabStop = false;
            this.chkCoutProduit.Text = "Corriger le coût dans l\'inventaire (Bon de commande et fiche du produit)";
            this.chkCoutProduit.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(75, 189);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(217, 15);
            this.label4.TabIndex = 234;
            this.label4.Text = "Coût actuel dans la transaction : ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(483, 189);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(246, 15);
            this.label5.TabIndex = 235;
            this.label5.Text = "Coût actuel dans la fiche du produit : ";
            // 
            // lblCoutTransac
            // 
            this.lblCoutTransac.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCoutTransac.Location = new System.Drawing.Point(313, 189);
            this.lblCoutTransac.Name = "lblCoutTransac";
            this.lblCoutTransac.Size = new System.Drawing.Size(122, 17);
            this.lblCoutTransac.TabIndex = 236;
            this.lblCoutTransac.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCoutProduit
            // 
            this.lblCoutProduit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCoutProduit.Location = new System.Drawing.Point(721, 189);
            this.lblCoutProduit.Name = "lblCoutProduit";
            this.lblCoutProduit.Size = new System.Drawing.Size(122, 15);
            this.lblCoutProduit.TabIndex = 237;
            this.lblCoutProduit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 238);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 15);
            this.label2.TabIndex = 238;
            this.label2.Text = "Commentaire";
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.Location = new System.Drawing.Point(41, 252);
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(802, 50);
            this.txtCommentaire.TabIndex = 239;
            this.txtCommentaire.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 15);
            this.label3.TabIndex = 240;
            this.label3.Text = "Coût ajusté : ";
            // 
            // lblCoutAjuster
            // 
            this.lblCoutAjuster.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCoutAjuster.Location = new System.Drawing.Point(313, 120);
            this.lblCoutAjuster.Name = "lblCoutAjuster";
            this.lblCoutAjuster.Size = new System.Drawing.Size(122, 15);
            this.lblCoutAjuster.TabIndex = 241;
            this.lblCoutAjuster.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmCorrigerCout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(872, 315);
            this.Controls.Add(this.lblCoutAjuster);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblCoutProduit);
            this.Controls.Add(this.lblCoutTransac);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkCoutProduit);
            this.Controls.Add(this.chkCorrigerTransaction);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmCorrigerCout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ajuster le coût";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
	}
}
