using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmPayableFourn : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private Fournisseur fournisseurEnCours;
        private List<DetailPaiementFournisseur> Details;
        private PaiementFournisseur Entete;
        private CommandeFournisseur CommandeEnCours;
        private double Total = 0;
        private double Transport = 0;
        private bool isModify;

        public frmPayableFourn()
        {
            InitializeComponent();
        }

        private void ChargerTraductions()
        {
            this.lblFournisseur.Text = Strings.en_CA.ComptabiliteFournisseur.Fournisseur;
            this.lblNoCommande.Text = Strings.en_CA.ComptabiliteFournisseur.Nocommande;
            this.grpFournService.Text = Strings.en_CA.ComptabiliteFournisseur.Facture;
            this.lblCommentaire.Text = Strings.en_CA.ComptabiliteFournisseur.Commentaire;
            this.lblFacture.Text = Strings.en_CA.ComptabiliteFournisseur.Facture;
            this.lblDate.Text = Strings.en_CA.ComptabiliteFournisseur.Date;
            this.grpFacture.Text = Strings.en_CA.ComptabiliteFournisseur.Totaux;
            this.lblSousTotal.Text = Strings.en_CA.ComptabiliteFournisseur.SousTotal;
            this.lblTransport.Text = Strings.en_CA.ComptabiliteFournisseur.Transport;
            this.lblTax1.Text = Strings.en_CA.ComptabiliteFournisseur.TPS;
            this.lblTax2.Text = Strings.en_CA.ComptabiliteFournisseur.TVQ;
            this.lblEscompte.Text = Strings.en_CA.ComptabiliteFournisseur.Escompte;
            this.lblTotal.Text = Strings.en_CA.ComptabiliteFournisseur.Total;
            this.lblMsgCocher.Text = Strings.en_CA.ComptabiliteFournisseur.CocherLaCase;
            this.btnEnregistrer.Text = Strings.en_CA.ComptabiliteFournisseur.PayerTotalCommande;
            this.btnEnregistrerSelonFacture.Text = Strings.en_CA.ComptabiliteFournisseur.PayerTotalFactureFournisseur;

            if (Langue.IsAnglais())
            {
                this.qOuvrir.Title = "Open";
                this.Text = "Payable | Supplier";
            }
        }

        /// <summary>
        /// Loads a supplier typed in txtNoFourni. Inactive suppliers are refused and their number
        /// is cleared. An unknown number clears the supplier and locks the invoice.
        /// </summary>
        private void RechercheFournisseur()
        {
            if (string.IsNullOrWhiteSpace(this.txtNoFourni.Text))
                return;

            // The current invoice is reset first, with a save prompt if it was changed.
            this.btnResetFacture_Click(null, null);

            // We search for vendor
            Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.txtNoFourni.Text);

            if (f != null)
            {
                // We check if it makes sens that this vendor is active or not
                if (!f.Actif)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "This vendor is inactive";
                    else
                        msg = "Ce fournisseur est inactif";

                    MessageBox.Show(msg, "Attention");
                    this.txtNoFourni.ResetText();
                }
                else
                {
                    // We are clearing the reception table
                    this.dgvCommandes.Rows.Clear();

                    // We check the vendor we just searched is different from the one already in place

                    // ------------------------Begin verification---------------------
                    if (this.fournisseurEnCours != f)
                    {
                        // We CLEAR the payment detail list
                        this.dgvPaiement.Rows.Clear();
                        // We block the invoice header
                        this.BloquerFacture(true);
                        // We reset all totals
                        this.Total = 0;
                        this.Transport = 0;

                        this.fournisseurEnCours = f;

                        this.CalculerTotaux();
                    }
                    this.fournisseurEnCours = f;

                    // ------------------------End verification----------------------

                    // We re-instantiate payment detail list if null
                    if (this.Details is null)
                        this.Details = new List<DetailPaiementFournisseur>();
                    // If the "entete" is null we instantiate it
                    if (Entete is null)
                        Entete = new PaiementFournisseur();

                    // We refresh vendor information with database information
                    this.txtNoFourni.Text = this.fournisseurEnCours.Numero;
                    this.lblNomFourn.Text = this.fournisseurEnCours.Nom;

                    // We search the payment terms
                    TermePaiement tp = null;
                    if (this.fournisseurEnCours.IdTermePaiement.HasValue)
                        tp = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParId(this.fournisseurEnCours.IdTermePaiement.Value);

                    // We check if a "terme de paiement" exist for this vendor
                    if (!(tp is null))
                        this.lblModalite.Text = tp.Description;
                    else
                        this.lblModalite.Text = "";

                    // We unlock the invoice header
                    this.BloquerFacture(false);
                    // We clearing the commande jour field
                    this.txtNoCommande.Text = "";

                    // We search all command linked to this vendor in order to show the price reception
                    this.dgvCommandes_Afficher(this.fournisseurEnCours.Numero, "");
                }
            }
            else
            {
                // We reset all data
                this.fournisseurEnCours = null;
                this.txtNoCommande.Text = "";
                this.lblModalite.Text = "";
                this.lblRep.Text = "";
                this.lblNomFourn.Text = "";
                this.txtNoFourni.Text = "";
                this.dgvCommandes.Rows.Clear();
                this.BloquerFacture(true);
            }
        }

        /// <summary>
        /// Loads a purchase order by number and switches to its supplier, showing only that order's
        /// receptions.
        /// </summary>
        private void RechercheCommande()
        {
            // We reset all invoice current values
            this.btnResetFacture_Click(null, null);

            // We search command with in-row number provided
            this.CommandeEnCours = CommandeFournisseur.GetCommandeParNumero(this.txtNoCommande.Text);

            if (!(CommandeEnCours is null))
            {
                // We check if we are already displaying the good command vendor in the reception table
                if (!(this.fournisseurEnCours is null))
                    if (this.fournisseurEnCours.Numero != this.CommandeEnCours.Fournisseur)
                    {
                        this.dgvPaiement.Rows.Clear();
                        this.BloquerFacture(true);

                        this.Total = 0;
                        this.Transport = 0;

                        this.CalculerTotaux();
                    }

                this.fournisseurEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.CommandeEnCours.Fournisseur);

                if (!(this.fournisseurEnCours is null))
                {
                    this.dgvCommandes.Rows.Clear();

                    if (this.Details is null)
                        this.Details = new List<DetailPaiementFournisseur>();
                    // If the "entete" is null we instantiate it
                    if (Entete is null)
                        Entete = new PaiementFournisseur();

                    this.txtNoFourni.Text = this.fournisseurEnCours.Numero;
                    this.lblNomFourn.Text = this.fournisseurEnCours.Nom;

                    TermePaiement tp = null;
                    if (this.fournisseurEnCours.IdTermePaiement.HasValue)
                        tp = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParId(this.fournisseurEnCours.IdTermePaiement.Value);

                    if (tp != null)
                        this.lblModalite.Text = tp.Description;
                    else
                        this.lblModalite.Text = "";

                    this.BloquerFacture(false);

                    // An empty supplier number makes dgvCommandes_Afficher filter by order number.
                    this.dgvCommandes_Afficher("", CommandeEnCours.NoCommande);

                    this.txtNoCommande.Text = "";
                }
                else
                {
                    this.fournisseurEnCours = null;
                    this.txtNoFourni.Text = "";
                    this.lblNomFourn.Text = "";
                    this.lblRep.Text = "";
                    this.lblModalite.Text = "";
                    this.txtNoCommande.Text = "";
                    this.dgvCommandes.Rows.Clear();
                    MessageBox.Show("Aucun fournisseur associé à cette commande");

                    this.BloquerFacture(true);
                }
            }
            else
            {
                this.fournisseurEnCours = null;
                this.txtNoFourni.Text = "";
                this.lblNomFourn.Text = "";
                this.lblModalite.Text = "";
                this.lblRep.Text = "";
                this.txtNoCommande.Text = "";
                this.dgvCommandes.Rows.Clear();
                this.BloquerFacture(true);
            }
        }

        static public ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Runs after the header is saved, because each detail takes this.Entete.id as its parent
        /// key.
        /// </summary>
        private void EnregistrerDetails()
        {
            foreach (DetailPaiementFournisseur d in this.Details)
            {
                // The matching reception line is flagged as transferred. The reception queries
                // keep only rows with transfere = 0, so the line leaves the list of receptions
                // still to invoice.
                ReceptionLoc rcp = Singleton.GetInstance.GetDatabase.GetReception.GetReceptionLocParIdReceptionLoc(d.IdReceptionLoc);
                if (!(rcp is null))
                {
                    rcp.Transfere = true;
                    rcp.Update();
                }

                d.IdPaiementFournisseur = this.Entete.id;

                // All item are automaticaly paid
                d.Confirme = true;

                // We put the transfer flag as nught if the payment has to be excluded
                if (this.chkExclure.Checked)
                    d.TransfertAcomba = 2;  // 2 = exclude
                else if (!this.chkExclure.Checked && d.TransfertAcomba == 2)
                    d.TransfertAcomba = 0;

                // We check if an id exist
                if (d.id != 0)
                {
                    if (DetailPaiementFournisseur.IsExisting(d.id))
                        d.Update();
                    else
                        d.Insert();
                }
                else
                    d.Insert();
            }
        }

        /// <summary>
        /// The parameter means "lock". true disables the invoice inputs and false enables them, so
        /// the value is flipped before it is assigned to Enabled.
        /// </summary>
        private void BloquerFacture(bool Block)
        {
            if (Block)
                Block = false;
            else
                Block = true;

            this.dateFacture.Enabled = Block;
            this.txtCommentaire.Enabled = Block;
            this.dgvPaiement.Enabled = Block;
            this.btnEnregistrer.Enabled = Block;
            this.btnEnregistrerSelonFacture.Enabled = Block;
            this.txtEscompte.Enabled = Block;
            this.txtTransport.Enabled = Block;
            this.txtTPS.Enabled = Block;
            this.txtTVQ.Enabled = Block;
            this.chkTPS.Enabled = Block;
            this.chkTVQ.Enabled = Block;
        }

        /// <summary>
        /// Recomputes both tax amounts, the subtotal, the grand total and the discount percentage
        /// from this.Total and the freight and discount text boxes, once a supplier is chosen. It
        /// expects Entete to be set, and the tax group it ends up with to hold at least one tax.
        /// </summary>
        private void CalculerTotaux()
        {
            if (this.fournisseurEnCours is null) return;

            string noTaxe1 = "";
            string noTaxe2 = "";
            decimal taxe1 = 0;
            decimal taxe2 = 0;

            // We search if the vendor has associated to a "group" of taxe. If not we look for the default one.
            Taxe.Groupe tg = null;

            if (this.fournisseurEnCours.IdTaxeGroupe.HasValue)
                tg = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(this.fournisseurEnCours.IdTaxeGroupe.Value);

            if (tg is null || tg.LstTaxes.Count <= 0)
                tg = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Singleton.GetInstance.Parametre.NoGroupeTaxeDefaut);

            // With one tax, the second rate is zero, so the second tax box always shows 0.
            if (tg.LstTaxes.Count == 1)
            {
                // We have setup the values to only one taxe

                noTaxe1 = tg.LstTaxes[0].Numero;
                taxe1 = tg.LstTaxes[0].Taux;
                noTaxe2 = string.Empty;
                taxe2 = 0;
            }
            else if (tg.LstTaxes.Count == 2)
            {
                // We have setup the values to 2 taxes

                noTaxe1 = tg.LstTaxes[0].Numero;
                taxe1 = tg.LstTaxes[0].Taux;
                noTaxe2 = tg.LstTaxes[1].Numero;
                taxe2 = tg.LstTaxes[1].Taux;
            }

            // We check to make sure that the taxes are in the right order
            if (tg.LstTaxes[0].Ordre == 2)
            {
                string tmpString = noTaxe1;
                decimal tmpDecimal = taxe1;

                noTaxe1 = noTaxe2;
                taxe1 = taxe2;

                noTaxe2 = tmpString;
                taxe2 = tmpDecimal;
            }

            // A checked box marks an exemption, so the tax shows as zero. The label still takes
            // the tax number, so the row stays identified.
            if (!this.chkTPS.Checked)
            {
                this.lblTax1.Text = noTaxe1;
                // Tax base = subtotal + freight - discount. For example, (100.00 + 10.00 - 5.00) *
                // 0.05 = 5.25.
                this.txtTPS.Text = ((Convert.ToDecimal(this.Total) + Methodes.champDecimal(txtTransport.Text) - Methodes.champDecimal(txtEscompte.Text)) * taxe1).ToString("C2");
            }
            else
            {
                this.lblTax1.Text = noTaxe1;
                this.txtTPS.Text = 0.ToString("C2");
            }
            
            // Tps_Mod at zero is the signal to recompute. The callers that add or remove lines set
            // it to 0 first, so TPS and Tps_Mod both take the fresh rounded amount. Otherwise only
            // Tps_Mod is refreshed and the stored TPS keeps its earlier value.
            if(Entete.Tps_Mod == 0)
            {
                // The amount is rounded half away from zero to 2 decimals. For example, 5.125
                // becomes 5.13, not the banker's 5.12.
                Entete.TPS = Convert.ToDouble(Math.Round((Convert.ToDecimal(Total) + Methodes.champDecimal(txtTransport.Text) - Methodes.champDecimal(txtEscompte.Text)) * taxe1, 2, MidpointRounding.AwayFromZero));
                Entete.Tps_Mod = Convert.ToDouble(Math.Round((Convert.ToDecimal(Total) + Methodes.champDecimal(txtTransport.Text) - Methodes.champDecimal(txtEscompte.Text)) * taxe1, 2, MidpointRounding.AwayFromZero));
            }
            else
            {
                Entete.Tps_Mod = Convert.ToDouble(Math.Round((Convert.ToDecimal(Total) + Methodes.champDecimal(txtTransport.Text) - Methodes.champDecimal(txtEscompte.Text)) * taxe1, 2, MidpointRounding.AwayFromZero));
            }

            if (!this.chkTVQ.Checked)
            {
                this.txtTVQ.Text = ((Convert.ToDecimal(this.Total) + Methodes.champDecimal(txtTransport.Text) - Methodes.champDecimal(txtEscompte.Text)) * taxe2).ToString("C2");
                this.lblTax2.Text = noTaxe2;
            }
            else
            {
                this.txtTVQ.Text = 0.ToString("C2");
                this.lblTax2.Text = noTaxe2;
            }

            // Same rule as the first tax: Tvp_Mod at zero means both TVP and Tvp_Mod are
            // recomputed from the current base.
            if (Entete.Tvp_Mod == 0)
            {
                Entete.TVP = Convert.ToDouble(Math.Round((Convert.ToDecimal(Total) + Methodes.champDecimal(txtTransport.Text) - Methodes.champDecimal(txtEscompte.Text)) * taxe2, 2, MidpointRounding.AwayFromZero));
                Entete.Tvp_Mod = Convert.ToDouble(Math.Round((Convert.ToDecimal(Total) + Methodes.champDecimal(txtTransport.Text) - Methodes.champDecimal(txtEscompte.Text)) * taxe2, 2, MidpointRounding.AwayFromZero));
            }
            else
            {
                Entete.Tvp_Mod = Convert.ToDouble(Math.Round((Convert.ToDecimal(Total) + Methodes.champDecimal(txtTransport.Text) - Methodes.champDecimal(txtEscompte.Text)) * taxe2, 2, MidpointRounding.AwayFromZero));
            }

            // The subtotal and freight boxes are rewritten from the fields, so text typed in them
            // is replaced by the stored values.
            this.txtMontant.Text = this.Total.ToString("C2");
            this.txtTransport.Text = this.Transport.ToString("C2");

            // The grand total is read back from the formatted boxes, so it uses the displayed
            // (currency-formatted) tax amounts, not the unrounded products.
            this.txtTotal.Text = (Methodes.champDouble(txtMontant.Text) + Methodes.champDouble(txtTPS.Text) + Methodes.champDouble(txtTVQ.Text) + Methodes.champDouble(txtTransport.Text) - Methodes.champDouble(txtEscompte.Text)).ToString("C2");

            // This is the discount as a percentage of the subtotal. For example, a discount
            // of 5 on 100 gives "5.00%".
            this.txtPrcEscompte.Text = (this.Total != 0 ? Methodes.champDouble(txtEscompte.Text) / this.Total * 100 : 0).ToString("N2") + "%";
        }

        /// <summary>
        /// Creates a new header and detail list and clears the invoice fields. The header keeps the
        /// current supplier number, so txtFacture_Validating can compare it.
        /// </summary>
        void ResetFacture(string facture)
        {
            // We re-instantiate the complete payment detail list
            this.Details = new List<DetailPaiementFournisseur>();
            // We re-instantiate the complete payment header
            this.Entete = new PaiementFournisseur();

            // We insert vendor information into the header
            if (!(this.fournisseurEnCours is null))
            {
                this.Entete.NoFournisseur = this.fournisseurEnCours.Numero;
            }

            // We update invoice information with current "no fact" provided
            this.txtFacture.Text = facture;

            // We clear all invoice fields
            this.dateFacture.txtDate.ResetText();
            this.txtCommentaire.Text = "";
            this.dgvPaiement.Rows.Clear();

            this.txtMontant.Text = "";
            this.txtEscompte.Text = "";
            this.txtTransport.Text = "";
            this.txtTPS.Text = "";
            this.txtTVQ.Text = "";

            this.lblStatutFacture.ResetText();

            this.txtTotal.ResetText();

            this.chkExclure.Checked = false;

            this.btnEnregistrer.Enabled = true;
            this.btnEnregistrerSelonFacture.Enabled = true;

            this.dateFacture.Enabled = true;

            // We reset the sub totals etc...
            this.Total = 0;
            this.Transport = 0;

            // Unchecking the exemption boxes raises CheckedChanged, which calls CalculerTotaux.
            // This needs fournisseurEnCours to be set when a box was checked.
            this.chkTPS.Checked = false;
            this.chkTVQ.Checked = false;

            // Cleared last, so a reset never prompts for a save again.
            this.isModify = false;
        }

        private void frmPayableFourn_Load(object sender, EventArgs e)
        {
            this.ChargerTraductions();

            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(this.txtNoFourni, this.txtTotal, this.txtNoCommande, this.txtPrcEscompte
                , this.txtTPS, this.txtTVQ, this.txtTransport, this.txtFacture, this.dateFacture
                , this.txtCommentaire, this.txtEscompte, this.dateFacture.txtDate);

            // A header exists from the start, because validation handlers read Entete before any
            // supplier is loaded.
            Entete = new PaiementFournisseur();

            // We clear the date field
            this.dateFacture.txtDate.ResetText();

            // We Add tool tip to buttons
            this.toolTip1.SetToolTip(this.btnAjouterTout, "Ajouter tout");
        }

        private void btRechercheCommande_Click(object sender, EventArgs e)
        {
            // We open the reception search window
            frmRechercheProduitsRecu frmRcp = new frmRechercheProduitsRecu(string.Empty);
            frmRcp.ShowDialog();

            // We search if a reception has been selected by user. If not we do nothing.
            if (frmRcp.ReceptionSelectionne is null)
                return;

            // We put in rapport the reference int hre text box
            this.txtNoCommande.Text = frmRcp.ReceptionSelectionne.Reference;

            // Subsequently we research and open if exist
            this.RechercheCommande();
        }

        /// <summary>
        /// The search is skipped when the text already matches the loaded supplier, so leaving the
        /// field does not reset the invoice.
        /// </summary>
        private void txtNoFourni_Validating(object sender, CancelEventArgs e)
        {
            if (!(this.fournisseurEnCours is null) && this.txtNoFourni.Text.Equals(this.fournisseurEnCours.Numero))
                return;

            this.RechercheFournisseur();
        }

        /// <summary>
        /// An empty order number is ignored, which keeps the supplier's full list.
        /// </summary>
        private void txtNoCommande_Validating(object sender, CancelEventArgs e)
        {
            if (!(this.CommandeEnCours is null) && this.txtNoCommande.Text.Equals(this.CommandeEnCours.NoCommande))
                return;

            // We check that the command text field is not empty
            if (this.txtNoCommande.Text != "")
            {
                this.RechercheCommande();
            }
        }

        private void btnRechercheFourni_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frmRech = new frmRechercheFournisseur(false, false, false, false);
            frmRech.ShowDialog();

            if (frmRech.FournisseurSelectionne != null)
            {
                this.txtNoFourni.Text = frmRech.FournisseurSelectionne.Numero;
                // Called directly with null arguments. The handler does not use them.
                this.txtNoFourni_Validating(null, null);
            }
            else
            {
                this.btnResetFacture_Click(null, null);
                this.fournisseurEnCours = null;
                this.txtNoFourni.Text = "";
                this.lblRep.Text = "";
                this.lblModalite.Text = "";
                this.lblNomFourn.Text = "";
                this.txtNoCommande.Text = "";
                this.dgvCommandes.Rows.Clear();
                this.BloquerFacture(true);
            }
        }

        /// <summary>
        /// Asks whether to save pending changes and then clears only the invoice part. The supplier
        /// and the reception list stay.
        /// </summary>
        private void btnResetFacture_Click(object sender, EventArgs e)
        {
            // We check if any modification needs to be confirmed before doing a reset
            if (this.isModify)
            {
                DialogResult dr = MessageBox.Show(Langue.GetChaine("msgEnrModifie"), "Attention", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                    this.btnEnregistrer_Click(null, null);
            }

            this.ResetFacture(String.Empty);
        }

        /// <summary>
        /// Saves the invoice in "pay by purchase order total" mode. The amount is the sum of the
        /// original line totals (column 5), ignoring corrected costs.
        /// </summary>
        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            // We check if a facture exist in the invoice number textbox and if it's not empty
            if (this.txtFacture.Text != "")
            {
                // We verify if the date is empty
                if (string.IsNullOrWhiteSpace(dateFacture.txtDate.Text) || dateFacture.Date.Date == new DateTime(1, 1, 1).Date)
                {
                    // We set the datetimepicker as required value to enter
                    dateFacture.txtDate.BackColor = Util.GetCouleurTextbox;
                }
                else
                {
                    // We fill empty fields of the payment header
                    this.Entete.Commentaire = this.txtCommentaire.Text;
                    this.Entete.NoFournisseur = this.fournisseurEnCours.Numero;
                    this.Entete.Transport = this.Transport;
                    this.Entete.NoFacture = this.txtFacture.Text;

                    // We add the cost received in payment detail
                    double montant = 0;
                    for (int i = 0; i < this.dgvPaiement.RowCount; i++)
                    {
                        // Column 5 holds the original cost times quantity, formatted as currency;
                        // champDouble parses it back.
                        montant += Methodes.champDouble(this.dgvPaiement.Rows[i].Cells[5].Value);
                    }

                    this.Entete.Montant = montant;

                    // We input exemption information
                    this.Entete.Exemption_Tvp = this.chkTVQ.Checked;
                    this.Entete.Exemption_Tps = this.chkTPS.Checked;
                    // We add escompte information
                    this.Entete.Escompte = Math.Round(Methodes.champDouble(txtEscompte.Text), 2, MidpointRounding.AwayFromZero);

                    // We update the date
                    this.Entete.Date_Facture = this.dateFacture.Date;
                    this.Entete.PayablePayeSelon = PaiementFournisseur.PayeSelon.bonDeCommande;

                    // The tax amounts on screen are read before CalculerTotaux runs, because that
                    // call rewrites txtTPS/txtTVQ. The values read here are what ends up saved in
                    // Tps_Mod/Tvp_Mod.
                    double tps = Methodes.champDouble(txtTPS.Text);
                    double tvq = Methodes.champDouble(txtTVQ.Text);

                    this.Total = montant;
                    // CalculerTotaux may overwrite Entete.TPS/TVP when the _Mod fields are zero.
                    // Lines 1593-1594 then put back the amounts shown before the save.
                    this.CalculerTotaux();

                    // We put the transfer flag as nught if the payment has to be excluded
                    if (this.chkExclure.Checked)
                        this.Entete.Transfere = 2;  // 2 = exclude
                    else if (!this.chkExclure.Checked && this.Entete.Transfere == 2)
                        this.Entete.Transfere = 0;

                    this.Entete.Tps_Mod = tps;
                    this.Entete.Tvp_Mod = tvq;

                    // We check if the payment header has already an id and if it's already in the MySql database
                    if (this.Entete.id != 0)
                    {
                        // An id that no longer exists in the table causes a fresh insert. The new
                        // id is then taken from GetLastId, so the details saved next point at it.
                        if (PaiementFournisseur.IsExisting(this.Entete.id))
                        {
                            this.Entete.Update();
                        }
                        else
                        {
                            this.Entete.Insert();
                            this.Entete.id = PaiementFournisseur.GetLastId();
                        }
                    }
                    else
                    {
                        this.Entete.Insert();
                        this.Entete.id = PaiementFournisseur.GetLastId();
                    }

                    // After all verification we are ready to save all details to MySql database
                    this.EnregistrerDetails();

                    this.isModify = false;

                    // Now we reset other information
                    this.qVider_MenuItemActivated(null, null);
                }
            }
        }

        /// <summary>
        /// Fills the reception grid. A supplier number wins over an order number. Only reception
        /// lines with transfere = 0 and reception type 0 are listed.
        /// </summary>
        private void dgvCommandes_Afficher(string NoFournisseur, string NoCommande)
        {
            // Both parameters are added on every call, whichever query uses them.
            connexion.Commande.Parameters.Add("@NoFournisseur", MySqlConnector.MySqlDbType.String).Value = NoFournisseur;
            connexion.Commande.Parameters.Add("@NoCommande", MySqlConnector.MySqlDbType.String).Value = NoCommande;

            // We add the query to the command
            if (NoFournisseur != "")
            {
                connexion.Commande.CommandText = "select r.idreception, r.numero, r.idligne, r.date, stck.idproduit, stck.id, r.cout, c.nocommande, c.id, c.fournisseur, 0 as fraistransport, dtlComm.qtecommande, dtlComm.qteRecu, dtlComm.fraistransport, dtlComm.sequence_bv, dtl.quantite, dtl.idreception_loc from reception_loc as dtl join reception as r on r.idreception = dtl.idreception and r.type = 0 join stock as stck on stck.id = r.idstock join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne join commande as c on c.id = dtlComm.IdCommande and c.fournisseur = @NoFournisseur where dtl.transfere = 0; ";
            }
            else
            {
                // We add the command number in the query
                connexion.Commande.CommandText = "select r.idreception, r.numero, r.idligne, r.date, stck.idproduit, stck.id, r.cout, c.nocommande, c.id, c.fournisseur, 0 as fraistransport, dtlComm.qtecommande, dtlComm.qteRecu, dtlComm.fraistransport, dtlComm.sequence_bv, dtl.quantite, dtl.idreception_loc from reception_loc as dtl join reception as r on r.idreception = dtl.idreception and r.type = 0 join stock as stck on stck.id = r.idstock join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne join commande as c on c.id = dtlComm.IdCommande and c.nocommande = @NoCommande where dtl.transfere = 0; ";
            }

            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();

            while (reader.Read())
            {
                Produit p = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(reader.GetInt32(4));
                int noStock = Stock.GetNumeroParId(reader.GetInt32(5));

                // Lines whose product cannot be found are skipped. When chkNFact is checked, no
                // line is added at all.
                if (!this.chkNFact.Checked && p != null)
                {
                    // We add a line to the invoice
                    this.dgvCommandes.Rows.Add();

                    // Column 14 (sequence_bv) greater than 0 is looked up to show the invoicing
                    // line number. Otherwise the cell is left blank.
                    int idTrans = reader.GetInt32(14);
                    if (idTrans > 0)
                        this.dgvCommandes.Rows[this.dgvCommandes.Rows.Count - 1].Cells[0].Value = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLigneParIdLigneTransaction(idTrans);
                    else
                        this.dgvCommandes.Rows[this.dgvCommandes.Rows.Count - 1].Cells[0].Value = string.Empty;
                    this.dgvCommandes.Rows[this.dgvCommandes.Rows.Count - 1].Cells[1].Value = reader.GetString(1);
                    if (noStock > 0)
                        this.dgvCommandes.Rows[this.dgvCommandes.Rows.Count - 1].Cells[2].Value = p.numero + " ( " + noStock.ToString() + " )";
                    else
                        this.dgvCommandes.Rows[this.dgvCommandes.Rows.Count - 1].Cells[2].Value = p.numero;
                    this.dgvCommandes.Rows[this.dgvCommandes.Rows.Count - 1].Cells[3].Value = p.Description;

                    // We add the column "quantité" allowing to know how many were received at the time they were billed to our office
                    this.dgvCommandes.Rows[this.dgvCommandes.Rows.Count - 1].Cells[4].Value = reader.GetDouble(15).ToString("N2");

                    // Remaining = ordered - received, clamped at 0. For example, 10 - 12 shows 0,
                    // not -2.
                    decimal quantite_rmg = reader.GetDecimal(11) - reader.GetDecimal(12);   //qtecommande  - qteRecu

                    if (quantite_rmg < 0)
                        quantite_rmg = 0;

                    this.dgvCommandes.Rows[this.dgvCommandes.Rows.Count - 1].Cells[5].Value = quantite_rmg.DecimalToString();
                    this.dgvCommandes.Rows[this.dgvCommandes.Rows.Count - 1].Cells[6].Value = reader.GetDouble(6).ToString("C2");
                    // Line total = reception cost * quantity of this reception line. For example,
                    // 3.00 * 4 = 12.00.
                    this.dgvCommandes.Rows[this.dgvCommandes.Rows.Count - 1].Cells[7].Value = (reader.GetDouble(6) * reader.GetDouble(15)).ToString("C2");
                    // The hidden columns 9, 10 and 11 hold the reception id, the order line id and
                    // the reception_loc id. Column 11 is read back as an int when adding lines.
                    this.dgvCommandes.Rows[this.dgvCommandes.Rows.Count - 1].Cells[9].Value = reader.GetInt32(0).ToString();
                    this.dgvCommandes.Rows[this.dgvCommandes.Rows.Count - 1].Cells[10].Value = reader.GetInt32(2).ToString();
                    this.dgvCommandes.Rows[this.dgvCommandes.Rows.Count - 1].Cells[11].Value = reader.GetInt32(16);
                }
            }

            // Fermer releases the shared connection for the next query.
            connexion.Fermer();

            this.dgvCommandes.ClearSelection();
        }

        /// <summary>
        /// Rebuilds the payment grid from a list and then recomputes the totals. The list becomes
        /// this.Details, so callers must pass the list the form works on.
        /// </summary>
        private void dgvDetails_Afficher(List<DetailPaiementFournisseur> Details)
        {
            // We update the current details
            this.Details = Details;

            // We clear all current frow in dgv
            this.dgvPaiement.Rows.Clear();

            // The line numbers shown start at 1 and count only the rows displayed.
            int i = 1;
            foreach (DetailPaiementFournisseur d in Details)
            {
                // We search for the relevant command detail
                DetailCommande depCommande = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(d.idLigneCommande);

                // We search for product
                Produit p = new Produit();
                // We search for stock
                Stock s = new Stock();

                if (depCommande is null)
                {
                    p = null;
                    s = null;
                }
                else
                {
                    p = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(depCommande.idProduit);
                    s = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(depCommande.idStock);
                }

                if (p != null && s != null)
                {
                    // We add a new row
                    this.dgvPaiement.Rows.Add();

                    // We update mid-line item order
                    this.dgvPaiement.Rows[this.dgvPaiement.Rows.Count - 1].Cells[0].Value = i.ToString();
                    i++;

                    // We update the vendor command reference
                    this.dgvPaiement.Rows[this.dgvPaiement.Rows.Count - 1].Cells[1].Value = CommandeFournisseur.GetCommandeNoParId(d.idCommande);

                    // We update product information
                    this.dgvPaiement.Rows[this.dgvPaiement.Rows.Count - 1].Cells[2].Value = p.numero + " ( " + s.numero.ToString() + " )";

                    // We update the received quantity
                    this.dgvPaiement.Rows[this.dgvPaiement.Rows.Count - 1].Cells[3].Value = d.QteRecut.ToString("N2");
                    this.dgvPaiement.Rows[this.dgvPaiement.Rows.Count - 1].Cells[4].Value = d.CoutUnit.ToString("C2");

                    this.dgvPaiement.Rows[this.dgvPaiement.Rows.Count - 1].Cells[5].Value = (d.CoutUnit * d.QteRecut).ToString("C2");

                    this.dgvPaiement.Rows[this.dgvPaiement.Rows.Count - 1].Cells[6].Value = d.CoutUnitMod.ToString("C2");
                    this.dgvPaiement.Rows[this.dgvPaiement.Rows.Count - 1].Cells[7].Value = (d.CoutUnitMod * d.QteRecut).ToString("C2");

                    // The difference is shown only when a corrected cost exists. Here it is
                    // original - corrected, while CellEndEdit shows corrected - original.
                    if (d.CoutUnitMod != 0)
                    {
                        this.dgvPaiement.Rows[this.dgvPaiement.Rows.Count - 1].Cells[8].Value = ((d.CoutUnit * d.QteRecut) - (d.CoutUnitMod * d.QteRecut)).ToString("C2");
                    }
                    else
                    {
                        this.dgvPaiement.Rows[this.dgvPaiement.Rows.Count - 1].Cells[8].Value = 0.ToString("C2");
                    }

                    // We unlock the header
                    this.BloquerFacture(false);
                }
                else
                {
                    MessageBox.Show("Vous avez essayer d'ajouter un item sans produit ou stock attaché.");
                    this.Total -= d.CoutUnit * d.QteRecut;
                    this.Details.Remove(d);

                    if(this.Details.Count == 0)
                    {
                        this.BloquerFacture(true);
                    }
                    break;
                }
            }

            this.dgvPaiement.ClearSelection();
            this.CalculerTotaux();
        }

        /// <summary>
        /// Column 8 is the add icon. It adds one reception line to the invoice, but only once an
        /// invoice number is entered and the header has not been transferred (Transfere 1).
        /// </summary>
        private void dgvCommandes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 8 && e.RowIndex != -1 && this.txtFacture.Text.Trim() == "")
            {
                MessageBox.Show("Veuillez entrer un numéro de facture");
            }
            else if (e.ColumnIndex == 8 && e.RowIndex != -1)
            {
                // We check if payment has already been transfered to Acomba
                if (this.Entete.Transfere != 1)
                {
                    // We add the command detail id in the command
                    connexion.Commande.Parameters.Add("@idRecLoc", MySqlConnector.MySqlDbType.Int32).Value = (int)this.dgvCommandes.Rows[e.RowIndex].Cells[11].Value;

                    // We update the command with the new id in the parameters
                    connexion.Commande.CommandText = "select r.idreception, r.numero, r.idligne, r.date, stck.idproduit, stck.id, r.cout, c.nocommande, c.id, c.fournisseur, 0 as fraistransport, dtlComm.qtecommande, dtlComm.qteRecu, dtlComm.fraistransport, dtlComm.sequence_bv, dtl.quantite, dtl.idreception_loc from reception_loc as dtl join reception as r on r.idreception = dtl.idreception join stock as stck on stck.id = r.idstock join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne join commande as c on c.id = dtlComm.IdCommande where dtl.idreception_loc = @idRecLoc;";
                    MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();

                    if (reader.Read())
                    {
                        // -----------------------------Test if the "no Bv" is already is "Details" variable----------------------------

                        // We verify that userdoes not try to add many time same piece (reception)
                        if (this.Details.Find(de => de.IdReceptionLoc == reader.GetInt32(16)) == null)
                        {
                            // We add line information in the list
                            this.Details.Add(new RENSATIX.Entites.DetailPaiementFournisseur(0, 0, reader.GetDouble(15), reader.GetDouble(6), 0, reader.GetInt32(8), reader.GetInt32(2), 0, false, (int)this.dgvCommandes.Rows[e.RowIndex].Cells[11].Value));
                            // The subtotal grows by quantity times cost. For example, 4 * 3.00
                            // adds 12.00.
                            this.Total += this.Details[this.Details.Count - 1].QteRecut * this.Details[this.Details.Count - 1].CoutUnit;

                            // Zeroing the header taxes makes CalculerTotaux (through
                            // dgvDetails_Afficher) recompute them from the new subtotal.
                            this.Entete.TPS = 0;
                            this.Entete.TVP = 0;
                            this.Entete.Tps_Mod = 0;
                            this.Entete.Tvp_Mod = 0;

                            // We dispaly in the gri the pur order numbers used for the invoice
                            this.dgvDetails_Afficher(this.Details);

                            // On indique qu'une modification a été faite à la facture
                            this.isModify = true;
                        }
                    }
                    connexion.Fermer();
                }
            }
        }

        /// <summary>
        /// Column 9 removes a line from the invoice. Lines already transferred (TransfertAcomba 1)
        /// cannot be removed.
        /// </summary>
        private void dgvPaiement_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 9 && e.RowIndex != -1)
            {
                // We verify if the price has already been transfered to Acomba
                if (this.Details[e.RowIndex].TransfertAcomba != 1)
                {
                    string str;
                    if (Langue.IsAnglais())
                        str = "This line will be removed from the invoice. Do you want to continue?";
                    else
                        str = "Cette ligne sera retirée de la facture. Désirez-vous continuer?";
                    if (MessageBox.Show(str, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        // We store the item we need to removeto substract his value to the invoice at the end
                        DetailPaiementFournisseur dpf = Details[e.RowIndex];

                        // We subsctract the value of this detail from the invoice total
                        if (dpf.CoutUnitMod != 0 && Entete.PayablePayeSelon == PaiementFournisseur.PayeSelon.factureFournisseur)
                        {
                            this.Total -= dpf.CoutUnitMod * dpf.QteRecut;
                        }
                        else
                        {
                            this.Total -= dpf.CoutUnit * dpf.QteRecut;
                        }

                        // We remove the detail line form mysql database
                        DetailPaiementFournisseur.Delete(dpf.id);

                        // We make modified flag reception is now untouched
                        ReceptionLoc rcp = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetReception.GetReceptionLocParIdReceptionLoc(dpf.IdReceptionLoc);
                        if (rcp != null)
                        {
                            rcp.Transfere = false;
                            rcp.Update();
                        }
                        // We remove the detail line
                        this.Details.Remove(dpf);

                        this.Entete.TPS = 0;
                        this.Entete.TVP = 0;
                        this.Entete.Tps_Mod = 0;
                        this.Entete.Tvp_Mod = 0;

                        // We check if the detail count has unterpassed zero
                        if (this.Details.Count == 0)
                        {
                            // We reset all field to 0$
                            this.txtTransport.Text = (0).ToString("C");

                            // We block the rest of the invoice
                            this.BloquerFacture(true);
                        }

                        // We make modified flag reception is now untouched and refresh the reception table
                        this.dgvCommandes.Rows.Clear();
                        // The reception list is reloaded by supplier, so the freed line shows up
                        // again.
                        this.dgvCommandes_Afficher(this.txtNoFourni.Text, "");

                        // We redisplay all item in details
                        this.dgvDetails_Afficher(this.Details);

                        // We re-adjust the value of the header in MySql table
                        PaiementFournisseur pf = RENSATIX.Entites.PaiementFournisseur.GetPaiement(dpf.IdPaiementFournisseur);
                        pf.Montant = Methodes.champDouble(this.txtMontant.Text);
                        pf.Transport = Methodes.champDouble(this.txtTransport.Text);
                        pf.Escompte = Methodes.champDouble(this.txtEscompte.Text);
                        pf.Tps_Mod = Methodes.champDouble(this.txtTPS.Text);
                        pf.Tvp_Mod = Methodes.champDouble(this.txtTVQ.Text);
                        pf.Update();
                    }
                }
                else
                {
                    string str;
                    if (Langue.IsAnglais())
                        str = "It is impossible to delete a line already transferred to Acomba";
                    else
                        str = "Il est impossible de supprimer une ligne déjà transférée à Acomba";
                    MessageBox.Show(str, "Attention");
                }
            }
        }

        private void qitmQuit_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        private void chkNFact_CheckedChanged(object sender, EventArgs e)
        {
            // Check if a command is already displayed and re-search the list
            if (this.txtNoCommande.Text != "")
            {
                this.txtNoCommande_Validating(null,null);
            }
            else if (this.txtNoFourni.Text != "")
            {
                this.txtNoFourni_Validating(null, null);
            }
        }

        private void qVider_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.btnResetFacture_Click(null, null);

            this.txtNoFourni.Text = "";
            this.txtNoCommande.Text = "";
            this.lblNomFourn.Text = "";
            this.lblModalite.Text = "";
            this.lblRep.Text = "";
            this.dgvCommandes.Rows.Clear();
            this.BloquerFacture(true);
            this.fournisseurEnCours = null;
            this.CommandeEnCours = null;
        }

        /// <summary>
        /// Handles edits in the payment grid. Column 6 is a corrected unit cost and column 7 is a
        /// corrected line total. Both keep this.Total, Details[row].CoutUnitMod and the displayed
        /// cells in step. The grid rows are expected to follow the order of this.Details.
        /// </summary>
        private void dgvPaiement_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            double montant = Methodes.champDouble(this.dgvPaiement.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

            // The typed value is rounded to cents and shown back as currency before anything else
            // uses it.
            montant = Math.Round(montant, 2, MidpointRounding.AwayFromZero);

            this.dgvPaiement.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = montant.ToString("C2");

            if (e.ColumnIndex == 6)
            {
                // Clearing the corrected unit cost (0) takes back the corrected amount and adds
                // the original cost again. For example, qty 4, CoutUnitMod 2.50 and cost 3.00 give
                // Total -10.00 then +12.00.
                if (montant == 0 && this.Details[e.RowIndex].CoutUnitMod != 0)
                {
                    this.Total -= this.Details[e.RowIndex].CoutUnitMod * this.Details[e.RowIndex].QteRecut;
                    this.Details[e.RowIndex].CoutUnitMod = 0;

                    montant = Methodes.champDouble(this.dgvPaiement.Rows[e.RowIndex].Cells[4].Value.ToString());

                    this.Total += montant * this.Details[e.RowIndex].QteRecut;
                }
                else if (montant != 0 && this.Details[e.RowIndex].CoutUnitMod == 0)
                {
                    this.Total -= this.Details[e.RowIndex].CoutUnit * this.Details[e.RowIndex].QteRecut;
                    this.Total += montant * this.Details[e.RowIndex].QteRecut;
                    this.Details[e.RowIndex].CoutUnitMod = montant;
                }
                else
                {
                    this.Total -= this.Details[e.RowIndex].CoutUnitMod * this.Details[e.RowIndex].QteRecut;
                    this.Total += montant * this.Details[e.RowIndex].QteRecut;
                    this.Details[e.RowIndex].CoutUnitMod = montant;
                }

                // The corrected total cell (column 7) is recomputed from the new unit cost times
                // the quantity.
                this.dgvPaiement.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value = (this.Details[e.RowIndex].CoutUnitMod * this.Details[e.RowIndex].QteRecut).ToString("C2");
            }
            else if (e.ColumnIndex == 7)
            {
                if (montant == 0)
                {
                    if (this.Details[e.RowIndex].CoutUnitMod != 0)
                    {
                        // Mode "Payer selon le total de la facture" total ne change pas
                        if (Entete.PayablePayeSelon == PaiementFournisseur.PayeSelon.factureFournisseur)
                            this.Total -= this.Details[e.RowIndex].CoutUnitMod * this.Details[e.RowIndex].QteRecut;

                        this.Details[e.RowIndex].CoutUnitMod = 0;

                        // Mode "Payer selon le total de la facture" total ne change pas
                        if (Entete.PayablePayeSelon == PaiementFournisseur.PayeSelon.factureFournisseur)
                        {
                            // The original unit cost is recovered from the line total in column 5.
                            // For example, 12.00 / 4 = 3.00, which adds back 12.00.
                            montant = Methodes.champDouble(this.dgvPaiement.Rows[e.RowIndex].Cells[5].Value.ToString()) / this.Details[e.RowIndex].QteRecut;
                            this.Total += montant * this.Details[e.RowIndex].QteRecut;
                        }
                    }
                }
                else if (this.Details[e.RowIndex].CoutUnitMod == 0)
                {
                    // Mode "Payer selon le total de la facture" total change
                    if (Entete.PayablePayeSelon == PaiementFournisseur.PayeSelon.factureFournisseur)
                    {
                        this.Total -= this.Details[e.RowIndex].CoutUnit * this.Details[e.RowIndex].QteRecut;
                        // The typed total is added as is, since it is already quantity times cost.
                        this.Total += montant;
                    }

                    this.Details[e.RowIndex].CoutUnitMod = montant / this.Details[e.RowIndex].QteRecut;
                }
                else
                {
                    // Mode "Payer selon le total de la facture" total change
                    if (Entete.PayablePayeSelon == PaiementFournisseur.PayeSelon.factureFournisseur)
                    {
                        this.Total -= this.Details[e.RowIndex].CoutUnitMod * this.Details[e.RowIndex].QteRecut;
                        this.Total += montant;
                    }
                    this.Details[e.RowIndex].CoutUnitMod = montant / this.Details[e.RowIndex].QteRecut;
                }

                // The corrected unit cost cell (column 6) is refreshed from the value derived from
                // the total.
                this.dgvPaiement.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Value = this.Details[e.RowIndex].CoutUnitMod.ToString("C2");
            }

            // Difference = corrected total - original total. For example, 4*2.50 - 4*3.00 = -2.00.
            // With no correction it shows 0.
            if (this.Details[e.RowIndex].CoutUnitMod != 0)
            {
                double ecart = (this.Details[e.RowIndex].CoutUnitMod * this.Details[e.RowIndex].QteRecut) - (this.Details[e.RowIndex].CoutUnit * this.Details[e.RowIndex].QteRecut);
                this.dgvPaiement.Rows[e.RowIndex].Cells[8].Value = ecart.ToString("C2");
            }
            else
            {
                this.dgvPaiement.Rows[e.RowIndex].Cells[8].Value = 0.ToString("C2");
            }

            // This is only a warning; the higher cost is kept.
            if (this.Details[e.RowIndex].CoutUnitMod > this.Details[e.RowIndex].CoutUnit)
            {
                MessageBox.Show("Le montant payé dépasse le montant entendu dans la commande");
            }

            // Opening correction cost price windows
            if (e.ColumnIndex == 7)
            {
                // We verify if a corrected cost was entered
                if (this.Details[e.RowIndex].CoutUnitMod > 0)
                {
                    // We refresh de windows in order to show the cost price updated in the cell
                    this.Refresh();

                    DetailCommande tmp = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(Details[e.RowIndex].idLigneCommande);

                    if (tmp != null)
                    {
                        frmCorrigerCout cout = new frmCorrigerCout(tmp, Convert.ToDecimal(this.Details[e.RowIndex].CoutUnitMod), null);
                        cout.ShowDialog();
                    }
                }
            }
            this.isModify = true;

            // Recomputes the taxes. If Tps_Mod/Tvp_Mod are still set from a load or an earlier
            // edit, the TPS/TVP stored on the header are left as they were.
            this.CalculerTotaux();
        }

        private void chkTPS_CheckedChanged(object sender, EventArgs e)
        {
            this.txtTPS.Text = "";
            this.CalculerTotaux();
        }

        private void chkTVQ_CheckedChanged(object sender, EventArgs e)
        {
            this.txtTVQ.Text = "";
            this.CalculerTotaux();
        }

        /// <summary>
        /// Freight is stored rounded to cents in this.Transport, because CalculerTotaux redisplays
        /// the box from that field.
        /// </summary>
        private void txtTransport_Validating(object sender, CancelEventArgs e)
        {
            double montant = Methodes.champDouble(this.txtTransport.Text);

            montant = Math.Round(montant, 2, MidpointRounding.AwayFromZero);

            this.Transport = montant;

            this.txtTransport.Text = montant.ToString("C2");

            this.CalculerTotaux();
        }

        /// <summary>
        /// The discount is kept only in the text box, and every total reads it from there.
        /// </summary>
        private void txtEscompte_Validating(object sender, CancelEventArgs e)
        {
            double montant = Methodes.champDouble(this.txtEscompte.Text);

            montant = Math.Round(montant, 2, MidpointRounding.AwayFromZero);

            this.txtEscompte.Text = montant.ToString("C2");

            this.CalculerTotaux();
        }

        /// <summary>
        /// Turns a percentage into a discount amount. For example, 5% on a subtotal of 200.00 gives
        /// 10.00. Only the grand total is recomputed, not the taxes.
        /// </summary>
        private void txtPrcEscompte_Validating(object sender, CancelEventArgs e)
        {
            double montant = Methodes.champDouble(this.txtPrcEscompte.Text);

            montant = Math.Round(montant, 2, MidpointRounding.AwayFromZero);

            this.txtPrcEscompte.Text = montant.ToString("N2") + "%";

            montant = (montant / 100) * Methodes.champDouble(this.txtMontant.Text);

            this.txtEscompte.Text = montant.ToString("C2");

            this.txtTotal.Text = (Methodes.champDouble(txtMontant.Text) + Methodes.champDouble(txtTPS.Text) + Methodes.champDouble(txtTVQ.Text) + Methodes.champDouble(txtTransport.Text) - Methodes.champDouble(txtEscompte.Text)).ToString("C2");
        }

        /// <summary>
        /// A typed tax amount is rounded and stored in Tps_Mod. Since that value is now nonzero,
        /// CalculerTotaux no longer recomputes TPS.
        /// </summary>
        private void txtTPS_Validating(object sender, CancelEventArgs e)
        {
            double montant = Methodes.champDouble(this.txtTPS.Text);

            montant = Math.Round(montant, 2, MidpointRounding.AwayFromZero);

            Entete.Tps_Mod = montant;

            this.txtTPS.Text = montant.ToString("C2");

            this.txtTotal.Text = (Methodes.champDouble(txtMontant.Text) + Methodes.champDouble(txtTPS.Text) + Methodes.champDouble(txtTVQ.Text) + Methodes.champDouble(txtTransport.Text) - Methodes.champDouble(txtEscompte.Text)).ToString("C2");
        }

        /// <summary>
        /// Same as the first tax: the typed amount goes into Tvp_Mod and stays until a line is
        /// added or removed.
        /// </summary>
        private void txtTVQ_Validating(object sender, CancelEventArgs e)
        {
            double montant = Methodes.champDouble(this.txtTVQ.Text);

            montant = Math.Round(montant, 2, MidpointRounding.AwayFromZero);

            Entete.Tvp_Mod = montant;

            this.txtTVQ.Text = montant.ToString("C2");

            this.txtTotal.Text = (Methodes.champDouble(txtMontant.Text) + Methodes.champDouble(txtTPS.Text) + Methodes.champDouble(txtTVQ.Text) + Methodes.champDouble(txtTransport.Text) - Methodes.champDouble(txtEscompte.Text)).ToString("C2");
        }

        /// <summary>
        /// Saves the current invoice when it has a number, then opens the correction window for
        /// this supplier and invoice. The amount saved is this.Total, not a sum over the grid.
        /// </summary>
        private void qImprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (this.fournisseurEnCours is null)
                return;

            if (!String.IsNullOrWhiteSpace(this.txtFacture.Text))
            {
                // We fill empty fields of the payment header
                this.Entete.Commentaire = this.txtCommentaire.Text;
                this.Entete.NoFournisseur = this.fournisseurEnCours.Numero;
                this.Entete.Transport = this.Transport;

                this.Entete.NoFacture = this.txtFacture.Text;

                // We add the cost received in payment detail
                this.Entete.Montant = Total;

                // We input exemption information
                this.Entete.Exemption_Tvp = this.chkTVQ.Checked;
                this.Entete.Exemption_Tps = this.chkTPS.Checked;
                // We add escompte information
                this.Entete.Escompte = Math.Round(Methodes.champDouble(txtEscompte.Text), 2, MidpointRounding.AwayFromZero);

                // We update the date
                this.Entete.Date_Facture = this.dateFacture.Date;

                // We put the transfer flag as nought if the payment has to be excluded
                if (this.chkExclure.Checked)
                    this.Entete.Transfere = 2;  // 2 = exclude
                else if (!this.chkExclure.Checked && this.Entete.Transfere == 2)
                    this.Entete.Transfere = 0;

                // We check if the payment header has already an id and if it's already in the MySql database
                if (this.Entete.id != 0)
                {
                    if (PaiementFournisseur.IsExisting(this.Entete.id))
                    {
                        this.Entete.Update();
                    }
                    else
                    {
                        this.Entete.Insert();
                        this.Entete.id = PaiementFournisseur.GetLastId();
                    }
                }
                else
                {
                    this.Entete.Insert();
                    this.Entete.id = PaiementFournisseur.GetLastId();
                }

                // After all verification we are ready to save all details to MySql database
                this.EnregistrerDetails();

                this.isModify = false;
            }

            frmCorrectionFacture c = new frmCorrectionFacture(fournisseurEnCours, this.txtFacture.Text);
            c.ShowDialog();
        }

        private void btnTransfererAcomba_Click(object sender, EventArgs e)
        {
            frmAcombaTransfert f = new frmAcombaTransfert();
            f.Show();
        }

        /// <summary>
        /// Entering an invoice number loads a saved payment for this supplier and invoice if one
        /// exists. Otherwise it starts a new, empty invoice under that number.
        /// </summary>
        private void txtFacture_Validating(object sender, CancelEventArgs e)
        {
            // Nothing is reloaded when the header already matches this invoice and supplier. A new
            // header has NoFacture/NoFournisseur set only after a save or a reset.
            if (this.Entete != null && this.Entete.NoFacture.Equals(this.txtFacture.Text.Trim()) && this.Entete.NoFournisseur.Equals(this.txtNoFourni.Text.Trim()))
                return;

            if (this.txtFacture.Text != "" && this.txtNoFourni.Text != "")
            {
                PaiementFournisseur pf = RENSATIX.Entites.PaiementFournisseur.Getpaiement_fournisseurParNoFactureANdNoFourn(this.txtFacture.Text, this.txtNoFourni.Text);

                if (pf != null)
                {
                    // We update the pay header selected (we already have all information)
                    this.Entete = pf;

                    // We update all detail information with new payà
                    this.Details = RENSATIX.Entites.DetailPaiementFournisseur.GetListeDetailspaiementParIdPaiement(pf.id);

                    this.dateFacture.Date = pf.Date_Facture;

                    // Exclusion is restored as checked or unchecked from the saved header.
                    if (pf.Transfere == 2)
                        this.chkExclure.Checked = true;
                    else
                        this.chkExclure.Checked = false;

                    // We update the total amount of order received in the invoice
                    this.Total = this.Entete.Montant;
                    this.Transport = this.Entete.Transport;

                    this.txtTransport.Text = this.Entete.Transport.ToString("C");
                    this.txtEscompte.Text = this.Entete.Escompte.ToString("C");
                    this.chkTPS.Checked = this.Entete.Exemption_Tps;
                    this.chkTVQ.Checked = this.Entete.Exemption_Tvp;
                    this.txtCommentaire.Text = this.Entete.Commentaire;

                    if (Entete.PayablePayeSelon == PaiementFournisseur.PayeSelon.bonDeCommande)
                    {
                        if (Langue.IsAnglais())
                            this.lblStatutFacture.Text = "Paid according to the total of the purchase order";
                        else
                            this.lblStatutFacture.Text = "Payé selon le total du bon de commande";
                    }
                    else if (Entete.PayablePayeSelon == PaiementFournisseur.PayeSelon.factureFournisseur)
                    {
                        if (Langue.IsAnglais())
                            this.lblStatutFacture.Text = "Paid according to the total of the vendor invoice";
                        else
                            this.lblStatutFacture.Text = "Payé selon le total de la facture du fournisseur";
                    }

                    // The saved tax amounts are read before dgvDetails_Afficher, whose
                    // CalculerTotaux call rewrites the tax boxes. They are restored just after.
                    double tps = Entete.Tps_Mod;
                    double tvq = Entete.Tvp_Mod;

                    // We load all details associated with the fournisseur payment
                    this.dgvDetails_Afficher(this.Details);

                    // We restore the saved TPS and TVQ amounts when they are set
                    if (tps > 0)
                        this.txtTPS.Text = tps.ToString("C");

                    if (tvq > 0)
                        this.txtTVQ.Text = tvq.ToString("C");

                    // We update invoice total price
                    this.txtTotal.Text = (this.Entete.Montant + tps + tvq + Entete.Transport - Entete.Escompte).ToString("C");

                    // We test the transfer status in order to make the required header unlock
                    if (this.Entete.Transfere == 1)
                        this.BloquerFacture(true);
                    else
                        this.BloquerFacture(false);
                }
                else
                {
                    // We reset all fields
                    ResetFacture(this.txtFacture.Text.Trim());
                    // A new invoice shows "invoice total" as its status label.
                    if (Langue.IsAnglais())
                        this.lblStatutFacture.Text = "Paid according to the total of the vendor invoice";
                    else
                        this.lblStatutFacture.Text = "Payé selon le total de la facture du fournisseur";
                }
            }
        }

        private void dgvCommandes_DoubleClick(object sender, EventArgs e)
        {
            if (dgvCommandes.SelectedRows.Count > 0)
            {
                // We get the head command based on the selected no command in the datagridview
                CommandeFournisseur cf = CommandeFournisseur.GetCommandeParNumero((string)dgvCommandes.SelectedRows[0].Cells[1].Value);

                // We create the bon de commande form
                frmBonDeCommande frmBdc = new frmBonDeCommande(cf, frmBonDeCommande.Provenance.historique, false);
                frmBdc.MdiParent = this.MdiParent;

                frmBdc.Show();
            }
        }

        private void txtEscompte_Click(object sender, EventArgs e)
        {
            txtEscompte.SelectAll();
        }

        /// <summary>
        /// Adds every listed reception line to the invoice, skipping lines already added. The taxes
        /// are reset and the grid is redrawn once at the end.
        /// </summary>
        private void btnAjouterTout_Click(object sender, EventArgs e)
        {
            if (this.dgvCommandes.RowCount > 0)
            {
                if (this.txtFacture.Text.Trim() == "")
                {
                    MessageBox.Show("Veuillez entrer un numéro de facture");
                }
                else
                {
                    // We check what is the item state in order to proceed to validation of the line selected
                    for (int i = 0; i < this.dgvCommandes.RowCount; i++)
                    {
                        // We check if payment has already been transfered to Acomba
                        if (this.Entete.Transfere == 0)
                        {
                            // We add the command detail id in the command
                            connexion.Commande.Parameters.Add("@idRecLoc", MySqlConnector.MySqlDbType.Int32).Value = (int)this.dgvCommandes.Rows[i].Cells[11].Value;

                            // We update the command with the new id in the parameters
                            connexion.Commande.CommandText = "select r.idreception, r.numero, r.idligne, r.date, stck.idproduit, stck.id, r.cout, c.nocommande, c.id, c.fournisseur, 0 as fraistransport, dtlComm.qtecommande, dtlComm.qteRecu, dtlComm.fraistransport, dtlComm.sequence_bv, dtl.quantite, dtl.idreception_loc from reception_loc as dtl join reception as r on r.idreception = dtl.idreception join stock as stck on stck.id = r.idstock join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne join commande as c on c.id = dtlComm.IdCommande where dtl.idreception_loc = @idRecLoc;";
                            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();

                            if (reader.Read())
                            {

                                // -----------------------------Test if the "no Bv" is already is "Details" variable----------------------------

                                // We verify that userdoes not try to add many time same piece (reception)
                                if (this.Details.Find(de => de.IdReceptionLoc == reader.GetInt32(16)) == null)
                                {
                                    // We add line information in the list
                                    this.Details.Add(new RENSATIX.Entites.DetailPaiementFournisseur(0, 0, reader.GetDouble(15), reader.GetDouble(6), 0, reader.GetInt32(8), reader.GetInt32(2), 0, false, (int)this.dgvCommandes.Rows[i].Cells[11].Value));
                                    this.Total += this.Details[this.Details.Count - 1].QteRecut * this.Details[this.Details.Count - 1].CoutUnit;

                                    this.Entete.TPS = 0;
                                    this.Entete.TVP = 0;
                                    this.Entete.Tps_Mod = 0;
                                    this.Entete.Tvp_Mod = 0;

                                    this.isModify = true;
                                }
                            }
                            connexion.Fermer();
                        }
                    }
                    // We dispaly in the gri the pur order numbers used for the invoice
                    this.dgvDetails_Afficher(this.Details);
                }
            }
        }

        /// <summary>
        /// Asks whether to save before closing. The save follows purchase-order total mode.
        /// </summary>
        private void frmPayableFourn_FormClosing(object sender, FormClosingEventArgs e)
        {
            // We check if any modification needs to be confirmed before closing
            if (this.isModify)
            {
                DialogResult dr = MessageBox.Show(Langue.GetChaine("msgEnrModifie"), "Attention", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                    this.btnEnregistrer_Click(null, null);
            }
        }

        /// <summary>
        /// Same as btnEnregistrer_Click, but for "pay by supplier invoice total". The amount takes
        /// each line's corrected total when one is set, and the original total otherwise.
        /// </summary>
        private void btnEnregistrerSelonFacture_Click(object sender, EventArgs e)
        {
            // We check if a facture exist in the invoice number textbox and if it's not empty
            if (this.txtFacture.Text != "")
            {
                // We verify if the date is empty
                if (string.IsNullOrWhiteSpace(dateFacture.txtDate.Text) || dateFacture.Date.Date == new DateTime(1, 1, 1).Date)
                {
                    // We set the datetimepicker as required value to enter
                    dateFacture.txtDate.BackColor = Util.GetCouleurTextbox;
                }
                else
                {
                    // We fill empty fields of the payment header
                    this.Entete.Commentaire = this.txtCommentaire.Text;
                    this.Entete.NoFournisseur = this.fournisseurEnCours.Numero;
                    this.Entete.Transport = this.Transport;
                    this.Entete.NoFacture = this.txtFacture.Text;

                    // We add the cost received in payment detail
                    double montant = 0;

                    for (int i = 0; i < this.dgvPaiement.RowCount; i++)
                    {
                        // A corrected total of zero means "no correction", so the line's original
                        // total in column 5 is used.
                        if (Methodes.champDouble(this.dgvPaiement.Rows[i].Cells[7].Value) != 0)
                            montant += Methodes.champDouble(this.dgvPaiement.Rows[i].Cells[7].Value);
                        else
                            montant += Methodes.champDouble(this.dgvPaiement.Rows[i].Cells[5].Value);
                    }

                    this.Entete.Montant = montant;

                    // We input exemption information
                    this.Entete.Exemption_Tvp = this.chkTVQ.Checked;
                    this.Entete.Exemption_Tps = this.chkTPS.Checked;
                    // We add escompte information
                    this.Entete.Escompte = Math.Round(Methodes.champDouble(txtEscompte.Text), 2, MidpointRounding.AwayFromZero);

                    // We update the date
                    this.Entete.Date_Facture = this.dateFacture.Date;
                    this.Entete.PayablePayeSelon = PaiementFournisseur.PayeSelon.factureFournisseur;

                    // Read before CalculerTotaux rewrites the tax boxes. Restored into
                    // Tps_Mod/Tvp_Mod at 2412-2413.
                    double tps = Methodes.champDouble(txtTPS.Text);
                    double tvq = Methodes.champDouble(txtTVQ.Text);

                    this.Total = montant;
                    this.CalculerTotaux();

                    // We put the transfer flag as nought if the payment has to be excluded
                    if (this.chkExclure.Checked)
                        this.Entete.Transfere = 2;  // 2 = exclude
                    else if (!this.chkExclure.Checked && this.Entete.Transfere == 2)
                        this.Entete.Transfere = 0;

                    this.Entete.Tps_Mod = tps;
                    this.Entete.Tvp_Mod = tvq;

                    // We check if the payment header has already an id and if it's already in the MySql database
                    if (this.Entete.id != 0)
                    {
                        if (PaiementFournisseur.IsExisting(this.Entete.id))
                        {
                            this.Entete.Update();
                        }
                        else
                        {
                            this.Entete.Insert();
                            this.Entete.id = PaiementFournisseur.GetLastId();
                        }
                    }
                    else
                    {
                        this.Entete.Insert();
                        this.Entete.id = PaiementFournisseur.GetLastId();
                    }

                    // After all verification we are ready to save all details to MySql database
                    this.EnregistrerDetails();

                    this.isModify = false;

                    // Now we reset other information
                    this.qVider_MenuItemActivated(null, null);
                }
            }
        }

        private void qOuvrir_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog browserControleur = new System.Windows.Forms.OpenFileDialog();

            browserControleur.Multiselect = true;
            if (browserControleur.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                foreach (string filename in browserControleur.FileNames)
                {
                    System.Diagnostics.Process.Start(filename);
                }
            }
        }

        private void dateFacture_DateValide(object sender, EventArgs e)
        {
            dateFacture.txtDate.BackColor = System.Drawing.SystemColors.Window;
        }
    }
}
