/*
 * Dialog for choosing a branch, a location in that branch and a quantity for one stock item.
 * Chargement fills the branch list and selects the starting branch, whose change handler refills
 * the location list. txtQte_Validating normalises the quantity and is rerun by Confirm and by the
 * clickable quantity label. On Confirm in warehouse-return mode the choice is only handed back
 * through the public fields; otherwise the product's average cost is recomputed, the quantity is
 * added to the location's stock row and saved, and an inventory movement is built. Cancel sets the
 * quantity and location id to null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmChangerLocalisation : QRibbonForm
    {
        private int idStock;
        private int idSucc;
        private decimal coutMoyen;
        private decimal cout;
        /// <summary>
        /// One-shot flag: lblQuantite_Click sets it when the distributor module is active, the next
        /// AjusterQuantite call receives it, and txtQte_Validating clears it at its end.
        /// </summary>
        private bool ignorerAjustementBoite = false;

        private System.Drawing.Font fclickable;
        private System.Drawing.Font fdefault;

        /// <summary>
        /// When true, Confirm only reports the choice and writes nothing, and the quantity is
        /// capped at qteMaximaleARelocaliser.
        /// </summary>
        private bool provientRetourEntrepot;
        private decimal qteMaximaleARelocaliser;

        /// <summary>
        /// Outputs the caller reads after the dialog closes; Cancel sets the first two to null, and
        /// all four are filled only by a confirm in warehouse-return mode.
        /// </summary>
        public decimal? QuantiteRelocalise;
        public int? IdLocalisationSelectionne;
        public string NomLocalisation;
        public int IdSuccursale;

        /// <summary>
        /// Plain add-quantity mode: qteMaximaleARelocaliser stays 0, which has no effect because
        /// the cap applies only in return mode.
        /// </summary>
        public frmChangerLocalisation(int idStck, int idSucc, decimal coutMoyen, decimal coutAchat)
            : base()
        {
            InitializeComponent();
            provientRetourEntrepot = false;
            ChargerTraduction();
            this.idSucc = idSucc;
            this.idStock = idStck;
            this.coutMoyen = coutMoyen;
            this.cout = coutAchat;
            Chargement();
        }

        public frmChangerLocalisation(int idStck, int idSucc, decimal coutMoyen, decimal coutAchat, bool retourEntrepot, decimal quantite, bool disableQuantite = false)
            : base()
        {
            InitializeComponent();
            // Set before ChargerTraduction because the window title depends on it.
            provientRetourEntrepot = retourEntrepot;
            ChargerTraduction();
            this.idSucc = idSucc;
            this.idStock = idStck;
            this.coutMoyen = coutMoyen;
            this.cout = coutAchat;
            this.qteMaximaleARelocaliser = quantite;
            // With disableQuantite the box starts empty and disabled, so Confirm skips its
            // positive-quantity check.
            if(!disableQuantite)
                this.txtQte.Text = Methodes.DecimalToString(quantite);
            else
            {
                this.txtQte.Enabled = false;
                this.lblQuantite.Enabled = false;
            }
            Chargement();
        }

        private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both the item list and the autocomplete source are cleared so names from the
            // previously selected branch do not remain.
            cmbLocalisation.Items.Clear();
            cmbLocalisation.AutoCompleteCustomSource.Clear();

            foreach (RENSATIX.Entites.Localisation l in RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLstLocalisationsParSuccursale(RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmbSuccursale.SelectedItem), false))
            {
                cmbLocalisation.Items.Add(l.Nom);
                cmbLocalisation.AutoCompleteCustomSource.Add(l.Nom);
            }
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            QuantiteRelocalise = null;
            IdLocalisationSelectionne = null;
            this.Close();
        }

        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            decimal qte;
            // Run directly so the text is normalised even if the box never lost focus; the handler
            // ignores its arguments, so nulls are accepted.
            txtQte_Validating(null, null);
            qte = Methodes.champDecimal(txtQte.Text);

            // A zero or negative quantity is refused only while the box is enabled; the box is
            // coloured and focused and the dialog stays open.
            if (qte <= 0 && txtQte.Enabled )
            {
                txtQte.BackColor = Util.GetCouleurTextbox;
                txtQte.Focus();
                return;
            }

            int idSucc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmbSuccursale.SelectedItem);

            // With no location selected, the list is dropped open and the dialog stays open.
            if (cmbLocalisation.SelectedItem == null)
            {
                cmbLocalisation.Focus();
                cmbLocalisation.DroppedDown = true;
                return;
            }

            RENSATIX.Entites.Localisation loc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParNomEtSuccursale((string)cmbLocalisation.SelectedItem, idSucc);

            // Same handling when the name does not resolve to a location in the chosen branch.
            if (loc == null)
            {
                cmbLocalisation.Focus();
                cmbLocalisation.DroppedDown = true;
                return;
            }

            // Return mode hands the choice back and closes without touching cost, stock rows or
            // movements.
            if (provientRetourEntrepot)
            {
                QuantiteRelocalise = qte;
                IdLocalisationSelectionne = loc.Id;
                NomLocalisation = loc.Nom;
                IdSuccursale = idSucc;
                this.Close();
                return;
            }

            // Average cost is recomputed before the stock row changes, from the product's current
            // inventory totals.
            CalculerCoutMoyen(qte);

            RENSATIX.Entites.LocalisationStock locStock = RENSATIX.Entites.LocalisationStock.GetLocalisationStockParLocalisationetStock(loc.Id, idStock);

            // No row yet for this location and stock: a new one starts at qte; otherwise qte is
            // added to the existing quantity.
            if (locStock == null)
            {
                locStock = new RENSATIX.Entites.LocalisationStock();
                locStock.idLocalisation = loc.Id;
                locStock.idStock = idStock;
                locStock.quantite = qte;
            }
            else
                locStock.quantite += qte;

            // Saved with the location's own branch id.
            RENSATIX.Entites.LocalisationStock.Enregistrer(locStock, loc.IdSuccursale);

            // The movement takes the product id looked up from the stock, the quantity as a
            // double, adjustment provenance, modify action, and the branch and location ids.
            MouvementInv mouvInv = new MouvementInv(RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParIdStock(idStock), idStock, "", "", Convert.ToDouble(qte), MouvementInv.Provenance.ajustement, MouvementInv.ActionPosee.modifier, idSucc, loc.Id);
            this.Close();
        }

        private void txtQte_Validating(object sender, CancelEventArgs e)
        {
            // A disabled box in return mode keeps its text as it is.
            if (!this.txtQte.Enabled && provientRetourEntrepot)
                return;

            decimal qte = Methodes.champDecimal(txtQte.Text.Trim());

            // Negative input is clamped to 0 before AjusterQuantite, which may change qte through
            // ref.
            if (qte < 0)
                qte = 0;

            Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(this.idStock);
            Stock stck = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(this.idStock);

            if (prod != null && stck != null)
            {
                Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                // Adjustment runs only when both product and stock exist; cat may still be null if
                // no category matches.
                Methodes.AjusterQuantite(prod, stck, cat, ref qte, provientRetourEntrepot, this.ignorerAjustementBoite);
            }
            
            // Return mode cannot exceed the quantity passed in: with a maximum of 5, input 8
            // becomes 5.
            if (qte > qteMaximaleARelocaliser && provientRetourEntrepot)
                qte = qteMaximaleARelocaliser;

            txtQte.Text = Methodes.DecimalToString(qte);

            // Cleared so the skip applies to a single validation only.
            ignorerAjustementBoite = false;
        }

        private void lblQuantite_Click(object sender, EventArgs e)
        {
            if (!txtQte.Enabled)
                return;

            // The hand cursor set by Chargement marks the label as clickable; without it the click
            // does nothing.
            if (lblQuantite.Cursor != Cursors.Hand)
                return;

            Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(this.idStock);
            Stock stck = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(this.idStock);

            if (prod == null || stck == null)
                return;

            Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
            string message = "Veuillez saisir la quantité à ajouter";

            if( Langue.IsAnglais() )
                message = "Please enter the quantity to add";

            frmChoixBoiteQuantite frmChoix = new frmChoixBoiteQuantite(message, prod, stck, cat, Methodes.champDecimal(txtQte.Text));
            frmChoix.ShowDialog();

            // Set even when the dialog was cancelled, so it still affects the next validation.
            if (Singleton.GetInstance.GetModuleDistributeurActif)
                this.ignorerAjustementBoite = true;

            if (frmChoix.Cancel)
                return;

            txtQte.Text = Methodes.DecimalToString(frmChoix.QteSaisie);
            // Revalidated so the chosen quantity goes through the same clamping, adjustment and
            // cap.
            txtQte_Validating(null, null);
        }

        /// <summary>
        /// Weighted average of existing and added cost, applied only to categories in
        /// reserveQteDisponible mode. Example: on hand 8 plus on order 2 at coutMoyen 5, adding 2
        /// at cout 8 gives (50 + 16) / 12 = 5.5.
        /// </summary>
        private void CalculerCoutMoyen(decimal qteAjoute)
        {
            RENSATIX.Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(idStock);

            if (prod == null)
                return;

            RENSATIX.Entites.Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

            if (cat == null || cat.ModeDeReservation != RENSATIX.Entites.Categories.ModeReservation.reserveQteDisponible)
                return;

            RENSATIX.Entites.GetDatabase.StructInventaire inv = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParProduit(prod.id);
            decimal qte = inv.enmain + inv.encommande, coutExistant, coutAAjouter;
            // Negative stock counts as 0, so the new average becomes the added cost alone.
            if (qte < 0)
                qte = 0;
            coutExistant = qte * coutMoyen;
            coutAAjouter = qteAjoute * cout;
            prod.coutMoyen = Convert.ToDouble((coutExistant + coutAAjouter) / (qte + qteAjoute));

            if (double.IsInfinity(prod.coutMoyen))
                prod.coutMoyen = Convert.ToDouble(cout);

            RENSATIX.Entites.Produit.EnregistrerProduit(prod);
        }

        private void Chargement()
        {
            EvenementControle ctrl = new EvenementControle(this);
            ctrl.ActiverEntree(cmbLocalisation, cmbSuccursale, txtQte);

            fclickable = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Bold | FontStyle.Underline);
            fdefault = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Regular);

            Stock stck = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(this.idStock);

            // The quantity label becomes a link when the stock has a ContenantTotal above 0, the
            // product uses pmp conversion, or its unit of measure has PMP conversion;
            // lblQuantite_Click opens the box-quantity dialog only in that case.
            if (stck != null && (stck.ContenantTotal > 0 || Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stck.idProduit).ConversionMetreCarre == Produit.TypeConversion.pmp || Methodes.UniteDeMesureAvecConversionPMP(Singleton.GetInstance.LstMesures.Find(m => m.Id == Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stck.idProduit).uniteMesure))))
            {
                lblQuantite.ForeColor = SystemColors.HotTrack;
                lblQuantite.Cursor = Cursors.Hand;
                lblQuantite.Font = this.fclickable;
            }
            else
            {
                lblQuantite.ForeColor = SystemColors.ControlText;
                lblQuantite.Cursor = Cursors.Default;
                lblQuantite.Font = this.fdefault;
            }

            // Only branches whose statut is true are listed, by name.
            foreach (RENSATIX.Entites.Succursale s in RENSATIX.Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut))
            {
                cmbSuccursale.Items.Add(s.nom);
            }

            // When the name is in the list, selecting it raises SelectedIndexChanged, which fills
            // the location list for that branch.
            cmbSuccursale.SelectedItem = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(this.idSucc);            
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                if(provientRetourEntrepot)
                    this.Text = "Relocate the quantity";
                else
                    this.Text = "Add quantity";
                qitmAnnuler.Title = "Cancel";
                qitmConfirmer.Title = "Confirm";
                label1.Text = "Branch";
                label2.Text = "Location";
                lblQuantite.Text = "Quantity";
            }
            else
            {
                // Default value est en francais; ne pas changer
                if (provientRetourEntrepot)
                    this.Text = "Relocaliser la quantité";
            }
        }
        /// <summary>
        /// In return mode the location list drops open as soon as the dialog appears.
        /// </summary>
        private void frmChangerLocalisation_Shown(object sender, EventArgs e)
        {
            if (provientRetourEntrepot)
                this.cmbLocalisation.DroppedDown = true;
        }
    }
}
