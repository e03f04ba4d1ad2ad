/*
 * A window where the user chooses how a transaction's lines will be prepared: delivery,
 * installation, delivery before installation, upcoming pickup, immediate pickup by the user or by
 * the warehouse, or pickup at the supplier. Each button handler stores a numeric code in Choix and
 * closes the form; the two pickup handlers also set IdSuccursaleCeuillette, and the caller reads
 * both public fields once the form is closed. The pickup handlers and the supplier handler first
 * validate the lines in lstDtl and keep the form open when validation fails. The constructor
 * builds the controls, then applies the English texts and the distributor-module layout to them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using System.Linq;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX
{
    /// <summary>
    /// <para>
    /// Une des classes du projet RENSATIX.
    /// </para>
    /// </summary>
    public class frmChoixLivraison : QRibbonForm
    {
        /// <summary>
        /// Stays at -5 when the form is closed through Annuler, because every other handler assigns
        /// a code right before calling Close.
        /// </summary>
        public int Choix = -5; // 0: Ramasser chez le fournisseur, 1: Installation, 2: Livraison avant installation, 6: Livraison/Cueillette à venir, 4: Ramasser immédiatement par l'usager, 7: Ramasser immédiatement par l'entrepôt, 10: Livraison, -5: Cancel
        /// <summary>
        /// Assigned only by the upcoming-pickup and immediate-pickup-by-user paths; it keeps 0 for
        /// every other choice.
        /// </summary>
        public int IdSuccursaleCeuillette = 0;
        private Transaction transaction;
        /// <summary>
        /// Each entry's IdLigneTransaction is used to look up the branch where that line is
        /// reserved, and Ligne and Description feed the error messages.
        /// </summary>
        private List<VmLivraison> lstDtl;
        private QRibbonCaption qRibbonCaption1;
        private Button btnLivraison;
        private Button btnLivraisonAvantInstallation;
        private Button btnRemisParEntrepot;
        private Button btnAnnuler;
        private Button btnRemisParVous;
        private Button btnCueilletteUlterieur;
        private Button btnRamasseChezFournisseur;
        private Button btnHelp;
        private Button btnInstallation;
        private IContainer components = null;

        public frmChoixLivraison(Transaction transac, List<VmLivraison> lstDtl)
        {
            // Must run before ChargerTraduction and Chargement, since both change properties of
            // the buttons it creates.
            InitializeComponent();
            transaction = transac;
            this.lstDtl = lstDtl;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Charge les traductions anglaise dans la page si besoin est
        /// </summary>
        private void ChargerTraduction()
        {
            // Only English needs overriding; the French texts come from InitializeComponent.
            if (Langue.IsAnglais())
            {
                Text = "Preparation type";
                btnAnnuler.Text = "Cancel";
                btnLivraisonAvantInstallation.Text = "Delivery before installation";
                btnLivraison.Text = "Delivery";
                btnInstallation.Text = "Installation";
                btnRemisParEntrepot.Text = "Immediate pickup given by the warehouse";
                btnRemisParVous.Text = "Immediate pickup given by the current user";
                btnCueilletteUlterieur.Text = "Upcoming pickup";
                btnRamasseChezFournisseur.Text = "Pickup to the supplier";
            }
        }

        /// <summary>
        /// Chargement de la page
        /// </summary>
        private void Chargement()
        {
            // With the distributor module active, three buttons are hidden and the remaining ones
            // are moved up to close the gaps, for example the upcoming pickup button takes the
            // installation slot at (45, 99); the outer size then shrinks from the designed 444 x
            // 579 client area to 450 x 390.
            if (Singleton.GetInstance.GetModuleDistributeurActif)
            {
                btnInstallation.Visible = false;
                btnLivraisonAvantInstallation.Visible = false;
                btnRamasseChezFournisseur.Visible = false;
                btnCueilletteUlterieur.Location = new Point(45, 99);
                btnRemisParVous.Location = new Point(45, 165);
                btnRemisParEntrepot.Location = new Point(45, 240);
                btnAnnuler.Location = new Point(45, 315);
                Size = new Size(450, 390);
            }
        }

        /// <summary>
        /// Valide si la cueillette peut se générer
        /// </summary>
        /// <returns></returns>
        private bool ValiderMemeSuccursalePourCueillette()
        {
            // The branch check runs only when more than one branch has statut true; with a single
            // active branch the pickup branch is simply the transaction's branch.
            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) > 1)
            {
                string concat = string.Empty;
                List<int> lstSuccursalesCueillette = new List<int>();
                using (Connexion cnn = new Connexion(true))
                {
                    // A single connection is opened for all the per-line lookups and closed after
                    // the loop.
                    cnn.MySqlCommande.Connection.Open();
                    foreach (var l in lstDtl)
                    {
                        int idSucc = Singleton.GetInstance.GetDatabase2.GetPriorite.GetIdSuccursaleParIdLigneTransaction(cnn.MySqlCommande, l.IdLigneTransaction);
                        // Lines for which the lookup returns 0 or less have no reserved branch;
                        // they are left out of both the comparison and the message.
                        if (idSucc <= 0) continue;
                        lstSuccursalesCueillette.Add(idSucc);
                        // Builds one entry per counted line, joined by newlines, in the form
                        // "Ligne 3, <branch name> : <description>", so that the user can see which
                        // line sits at which branch.
                        if (string.IsNullOrWhiteSpace(concat)) concat = $"{(Langue.IsAnglais() ? "Line" : "Ligne")} {l.Ligne}, {Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSucc).nom} : {l.Description}";
                        else concat += Environment.NewLine + $"{(Langue.IsAnglais() ? "Line" : "Ligne")} {l.Ligne}, {Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSucc).nom} : {l.Description}";
                    }
                    cnn.MySqlCommande.Connection.Close();
                }

                // Grouping by id counts distinct branches: ids [2, 2, 5] give two groups and the
                // pickup is refused, while [2, 2] give one group and the pickup branch becomes 2.
                if (lstSuccursalesCueillette.GroupBy(id => id).Count() > 1)
                {
                    string msg;
                    if (Langue.IsAnglais()) 
                        msg = "Unable to generate a pickup because the products are not all reserved for the same branch / warehouse. You must modify the product reserves to reserve at the correct branch or generate two preparation slips (one per branch / warehouse)." + Environment.NewLine + Environment.NewLine;
                    else
                        msg = "Impossible de générer une cueillette car les produits ne sont pas tous réservés à la même succursale / entrepôt. Vous devez modifier les réserves des produits pour réserver à la bonne succursale ou bien générer deux bons de préparation (un par succursale / entrepôt)." + Environment.NewLine + Environment.NewLine;
                    msg += concat;
                    MessageBox.Show(msg, "Attention");
                    return false;
                }
                else
                {
                    // If no line had a reserved branch, the list is empty and the transaction's
                    // branch is used instead.
                    if (lstSuccursalesCueillette.Count > 0)
                        IdSuccursaleCeuillette = lstSuccursalesCueillette.First();
                    else
                        IdSuccursaleCeuillette = transaction.IdSuccursale;
                }
            }
            else
                IdSuccursaleCeuillette = transaction.IdSuccursale;
            return true;
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnLivraisonAvantInstallation_Click(object sender, EventArgs e)
        {
            Choix = 2;
            Close();
        }

        private void btnCueilletteRemisParVous_Click(object sender, EventArgs e)
        {
            // For an immediate pickup handed over by the current user, every reserved line must be
            // at the branch the user is logged into (Auth.IdSuccursale); this check is skipped
            // when at most one branch is active.
            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) > 1)
            {
                string concat = string.Empty;
                bool succursaleDifferente = false;
                using (Connexion cnn = new Connexion(true))
                {
                    cnn.MySqlCommande.Connection.Open();
                    foreach (var l in lstDtl)
                    {
                        int idSucc = Singleton.GetInstance.GetDatabase2.GetPriorite.GetIdSuccursaleParIdLigneTransaction(cnn.MySqlCommande, l.IdLigneTransaction);
                        if (idSucc <= 0) continue;
                        // One mismatch is enough to refuse: with the user at branch 3 and lines
                        // reserved at [3, 4], the flag is set by the second line.
                        if (idSucc != Auth.IdSuccursale) succursaleDifferente = true;
                        if (string.IsNullOrWhiteSpace(concat)) concat = $"{(Langue.IsAnglais() ? "Line" : "Ligne")} {l.Ligne}, {Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSucc).nom} : {l.Description}";
                        else concat += Environment.NewLine + $"{(Langue.IsAnglais() ? "Line" : "Ligne")} {l.Ligne}, {Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSucc).nom} : {l.Description}";
                    }
                    cnn.MySqlCommande.Connection.Close();
                }

                if (succursaleDifferente)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "Unable to generate a pickup because the products are not all reserved for the branch where you are currently connected. You must modify the reserves of the products to reserve at the correct branch or reconnect to the correct branch. Branch where you are currently logged in : ";
                    else
                        msg = "Impossible de générer une cueillette car les produits ne sont pas tous réservés à la succursale où vous êtes connecté présentement. Vous devez modifier les réserves des produits pour réserver à la bonne succursale ou bien vous reconnecter à la bonne succrsale. Succursale où vous êtes connecté actuellement : ";
                    // The message names the user's current branch first, then lists every counted
                    // line with its branch so the user can see which ones conflict.
                    string nomSuccursale = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == Auth.IdSuccursale).nom;
                    msg += nomSuccursale + Environment.NewLine + Environment.NewLine + concat;
                    MessageBox.Show(msg, "Attention");
                    // Returning without setting Choix keeps the form open, so another option can
                    // still be chosen.
                    return;
                }
            }

            // Reached when every counted line is at the user's branch, or when the check was
            // skipped.
            IdSuccursaleCeuillette = Auth.IdSuccursale;
            Choix = 4;
            Close();
        }

        private void btnCueillette_Click(object sender, EventArgs e)
        {
            // A failed validation has already shown its message; the form stays open and Choix is
            // left unchanged.
            if (!ValiderMemeSuccursalePourCueillette()) return;
            Choix = 6;
            Close();
        }

        private void btnRamasseChezFournisseur_Click(object sender, EventArgs e)
        {
            // Each line must either belong to an order or have priorities reserved on an order;
            // the first line that has neither stops the loop.
            foreach (var l in lstDtl)
            {
                Detail dtl = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(l.IdLigneTransaction);
                var lstPrio = Singleton.GetInstance.GetDatabase.GetPriorite.GetPrioriteGroupe(l.IdLigneTransaction, Priorite.ReserveSur.commande);
                // Both conditions must fail for the refusal, so a line with only order
                // reservations is still accepted.
                if (!dtl.FaitPartieDuneCommande() && lstPrio.Count == 0)
                {
                    string msg;
                    if (Langue.IsAnglais()) msg = $"This product : {dtl.Description} must have been ordered through the purchase agreement in advance so that the customer can pick it up from the supplier";
                    else msg = $"Ce produit : {dtl.Description} doit avoir été commandé à travers le bon de vente au préalable afin que le client puisse le ramasser chez le fournisseur";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
            }

            string attention;
            if (Langue.IsAnglais()) attention = "Be sure to notify the supplier that items will be picked up";
            else attention = "Assurez-vous d'aviser le fournisseur que les produits seront ramassés";

            // The supplier reminder is shown only after every line has passed, just before code 0
            // is stored.
            MessageBox.Show(attention, "Attention");
            Choix = 0;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // The help window opens on top of this one; this form stays open and Choix is not
            // touched.
            frmLivraisonNonSortiHelp frm = new frmLivraisonNonSortiHelp();
            frm.ShowDialog();
        }

        private void btnRemisParEntrepot_Click(object sender, EventArgs e)
        {
            // Warehouse handover sets no pickup branch, unlike the user handover.
            Choix = 7;
            Close();
        }

        private void btnLivraison_Click(object sender, EventArgs e)
        {
            // Code 10 is stored without any validation of the lines.
            Choix = 10;
            Close();
        }

        private void btnInstallation_Click(object sender, EventArgs e)
        {
            // Installation also closes without validating lines.
            Choix = 1;
            Close();
        }


        /// <summary>
        /// Nettoyage des ressources
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when called from Dispose() and when the designer created
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always called so the base form releases its own resources, even when components is
            // null.
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChoixLivraison));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.btnLivraison = new System.Windows.Forms.Button();
            this.btnLivraisonAvantInstallation = new System.Windows.Forms.Button();
            this.btnRemisParEntrepot = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.btnRemisParVous = new System.Windows.Forms.Button();
            this.btnCueilletteUlterieur = new System.Windows.Forms.Button();
            this.btnRamasseChezFournisseur = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnInstallation = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(444, 23);
            this.qRibbonCaption1.TabIndex = 19;
            this.qRibbonCaption1.Text = "Type de préparation";
            // 
            // btnLivraison
            // 
            this.btnLivraison.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLivraison.FlatAppearance.BorderSize = 0;
            this.btnLivraison.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLivraison.Image = ((System.Drawing.Image)(resources.GetObject("btnLivraison.Image")));
            this.btnLivraison.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLivraison.Location = new System.Drawing.Point(45, 41);
            this.btnLivraison.Name = "btnLivraison";
            this.btnLivraison.Size = new System.Drawing.Size(355, 42);
            this.btnLivraison.TabIndex = 0;
            this.btnLivraison.Text = "Livraison";
            this.btnLivraison.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLivraison.UseVisualStyleBackColor = true;
            this.btnLivraison.Click += new System.EventHandler(this.btnLivraison_Click);
            // 
            // btnLivraisonAvantInstallation
            // 
            this.btnLivraisonAvantInstallation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLivraisonAvantInstallation.FlatAppearance.BorderSize = 0;
            this.btnLivraisonAvantInstallation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLivraisonAvantInstallation.Image = ((System.Drawing.Image)(resources.GetObject("btnLivraisonAvantInstallation.Image")));
            this.btnLivraisonAvantInstallation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLivraisonAvantInstallation.Location = new System.Drawing.Point(45, 157);
            this.btnLivraisonAvantInstallation.Name = "btnLivraisonAvantInstallation";
            this.btnLivraisonAvantInstallation.Size = new System.Drawing.Size(355, 51);
            this.btnLivraisonAvantInstallation.TabIndex = 2;
            this.btnLivraisonAvantInstallation.Text = "Livraison avant installation";
            this.btnLivraisonAvantInstallation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLivraisonAvantInstallation.UseVisualStyleBackColor = true;
            this.btnLivraisonAvantInstallation.Click += new System.EventHandler(this.btnLivraisonAvantInstallation_Click);
            // 
            // btnRemisParEntrepot
            // 
            this.btnRemisParEntrepot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemisParEntrepot.FlatAppearance.BorderSize = 0;
            this.btnRemisParEntrepot.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemisParEntrepot.Image = ((System.Drawing.Image)(resources.GetObject("btnRemisParEntrepot.Image")));
            this.btnRemisParEntrepot.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemisParEntrepot.Location = new System.Drawing.Point(45, 369);
            this.btnRemisParEntrepot.Name = "btnRemisParEntrepot";
            this.btnRemisParEntrepot.Size = new System.Drawing.Size(355, 58);
            this.btnRemisParEntrepot.TabIndex = 5;
            this.btnRemisParEntrepot.Text = "Cueillette immédiate remise par l\'entrepôt";
            this.btnRemisParEntrepot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemisParEntrepot.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemisParEntrepot.UseVisualStyleBackColor = true;
            this.btnRemisParEntrepot.Click += new System.EventHandler(this.btnRemisParEntrepot_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAnnuler.FlatAppearance.BorderSize = 0;
            this.btnAnnuler.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAnnuler.Image = ((System.Drawing.Image)(resources.GetObject("btnAnnuler.Image")));
            this.btnAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAnnuler.Location = new System.Drawing.Point(45, 518);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(355, 43);
            this.btnAnnuler.TabIndex = 7;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAnnuler.UseVisualStyleBackColor = true;
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // btnRemisParVous
            // 
            this.btnRemisParVous.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemisParVous.FlatAppearance.BorderSize = 0;
            this.btnRemisParVous.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemisParVous.Image = ((System.Drawing.Image)(resources.GetObject("btnRemisParVous.Image")));
            this.btnRemisParVous.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemisParVous.Location = new System.Drawing.Point(45, 291);
            this.btnRemisParVous.Name = "btnRemisParVous";
            this.btnRemisParVous.Size = new System.Drawing.Size(355, 61);
            this.btnRemisParVous.TabIndex = 4;
            this.btnRemisParVous.Text = "Cueillette immédiate remise par l\'usager en cours";
            this.btnRemisParVous.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemisParVous.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemisParVous.UseVisualStyleBackColor = true;
            this.btnRemisParVous.Click += new System.EventHandler(this.btnCueilletteRemisParVous_Click);
            // 
            // btnCueilletteUlterieur
            // 
            this.btnCueilletteUlterieur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCueilletteUlterieur.FlatAppearance.BorderSize = 0;
            this.btnCueilletteUlterieur.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCueilletteUlterieur.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCueilletteUlterieur.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCueilletteUlterieur.Image = ((System.Drawing.Image)(resources.GetObject("btnCueilletteUlterieur.Image")));
            this.btnCueilletteUlterieur.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCueilletteUlterieur.Location = new System.Drawing.Point(45, 224);
            this.btnCueilletteUlterieur.Name = "btnCueilletteUlterieur";
            this.btnCueilletteUlterieur.Size = new System.Drawing.Size(355, 51);
            this.btnCueilletteUlterieur.TabIndex = 3;
            this.btnCueilletteUlterieur.Text = "Cueillette à venir";
            this.btnCueilletteUlterieur.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCueilletteUlterieur.UseVisualStyleBackColor = true;
            this.btnCueilletteUlterieur.Click += new System.EventHandler(this.btnCueillette_Click);
            // 
            // btnRamasseChezFournisseur
            // 
            this.btnRamasseChezFournisseur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRamasseChezFournisseur.FlatAppearance.BorderSize = 0;
            this.btnRamasseChezFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRamasseChezFournisseur.Image = ((System.Drawing.Image)(resources.GetObject("btnRamasseChezFournisseur.Image")));
            this.btnRamasseChezFournisseur.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRamasseChezFournisseur.Location = new System.Drawing.Point(45, 443);
            this.btnRamasseChezFournisseur.Name = "btnRamasseChezFournisseur";
            this.btnRamasseChezFournisseur.Size = new System.Drawing.Size(355, 58);
            this.btnRamasseChezFournisseur.TabIndex = 6;
            this.btnRamasseChezFournisseur.Text = "Cueillette ramassée chez le fournisseur";
            this.btnRamasseChezFournisseur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRamasseChezFournisseur.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRamasseChezFournisseur.UseVisualStyleBackColor = true;
            this.btnRamasseChezFournisseur.Click += new System.EventHandler(this.btnRamasseChezFournisseur_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.Location = new System.Drawing.Point(413, 29);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(21, 23);
            this.btnHelp.TabIndex = 20;
            this.btnHelp.TabStop = false;
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnInstallation
            // 
            this.btnInstallation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInstallation.FlatAppearance.BorderSize = 0;
            this.btnInstallation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInstallation.Image = ((System.Drawing.Image)(resources.GetObject("btnInstallation.Image")));
            this.btnInstallation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInstallation.Location = new System.Drawing.Point(45, 99);
            this.btnInstallation.Name = "btnInstallation";
            this.btnInstallation.Size = new System.Drawing.Size(355, 42);
            this.btnInstallation.TabIndex = 1;
            this.btnInstallation.Text = "Installation";
            this.btnInstallation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnInstallation.UseVisualStyleBackColor = true;
            this.btnInstallation.Click += new System.EventHandler(this.btnInstallation_Click);
            // 
            // frmChoixLivraison
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 579);
            this.ControlBox = false;
            this.Controls.Add(this.btnInstallation);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnRamasseChezFournisseur);
            this.Controls.Add(this.btnRemisParEntrepot);
            this.Controls.Add(this.btnRemisParVous);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnCueilletteUlterieur);
            this.Controls.Add(this.btnLivraisonAvantInstallation);
            this.Controls.Add(this.btnLivraison);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmChoixLivraison";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Type de préparation";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
