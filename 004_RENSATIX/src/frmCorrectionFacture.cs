/*
 * Shows a dialog for printing a supplier's price-correction report, either for one invoice or for
 * a date range. The constructor builds the controls, applies English texts when needed, stores the
 * supplier and invoice, and then calls Chargement to fill the supplier labels and set the
 * checkbox. The print handler branches on the accounting setting. In acomba mode it sends sorted
 * payment detail lines to ImpTransaction on a chosen printer; otherwise it builds a ReportHeader
 * and an Xtra report shown in frmPrint. The checkbox switches the date controls between hidden and
 * shown, and the DateValide handlers clear the highlight that date validation sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using RENSATIX.Rapports;
using RENSATIX.Entites;
using ControlesRensatix;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using XtraRapportFournisseur = RENSATIX.Comptabilite.XtraRapportFournisseur;

namespace RENSATIX
{
    public class frmCorrectionFacture : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Supplier whose corrections are printed; the acomba path selects data by its Numero and
        /// the other path by its IdFournisseur.
        /// </summary>
        Fournisseur fournisseurEnCours;
        /// <summary>
        /// Invoice number passed by the caller; when it is empty or whitespace, Chargement disables
        /// the checkbox, so only the period report can be chosen.
        /// </summary>
        string factureEnCours;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private ChoixDate dtpAu;
        private Label label2;
        private ChoixDate dtpDu;
        private Label label1;
        private Label label3;
        private Label label4;
        private Label lblFactureEnCours;
        private CheckBox chkSeulementFactureEnCours;
        private Qios.DevSuite.Components.QButton btnAnnuler;
        private Qios.DevSuite.Components.QButton btnImprimer;
        private Label lblNomFourn;
        private Label lblAddressFourn;
        private Label lblAddressFourn2;
        private Label lblPhoneFourn;
        private Label label5;
        private IContainer components = null;
        /// <summary>
        /// This class present a screen where user must choose  date range to show invoice correction.
        /// </summary>
        /// <param name="fournEnCours">Current supplier</param>
        /// <param name="factureEnCours">Display corrections for this invoice pass empty to show all supplier corrections</param>
        public frmCorrectionFacture(Fournisseur fournEnCours, string factureEnCours)
        {
            // ChargerTraduction writes control texts, so it must follow InitializeComponent, and
            // Chargement reads both fields, so they are assigned before it runs.
            InitializeComponent();
            ChargerTraduction();

            fournisseurEnCours = fournEnCours;
            this.factureEnCours = factureEnCours;
            Chargement();
        }
        private void Chargement()
        {
            //Activer les keypressed des Choix date
            EvenementControle evCtrlKeypressed = new EvenementControle(this);
            evCtrlKeypressed.ActiverEntree(dtpDu.txtDate, dtpAu.txtDate);

            //Initialiser le text date des datepicker sinon exception date null
            dtpDu.Date = DateTime.Now;
            // Clearing the text after setting Date leaves the field visibly blank, so in
            // non-acomba period mode btnImprimer rejects a date the user never typed.
            dtpDu.txtDate.ResetText();
            dtpAu.Date = DateTime.Now;
            dtpAu.txtDate.ResetText();

            if(fournisseurEnCours != null)
            {
                //Informations du fournisseur
                lblNomFourn.Text = fournisseurEnCours.Nom;
                lblAddressFourn.Text = fournisseurEnCours.Adresse;
                // Builds the second address line as "city (province) postal code", e.g. city X,
                // province name Y and code Z give "X (Y) Z"; the province name is looked up from
                // IdProvince.
                lblAddressFourn2.Text = String.Format("{0} ({1}) {2}", fournisseurEnCours.Ville, Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(fournisseurEnCours.IdProvince), fournisseurEnCours.CodePostal);
                var tel = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstTelephonesParFournisseur(fournisseurEnCours.IdFournisseur);
                // Only the first number of type telephone is shown; when the supplier has none,
                // lblPhoneFourn keeps its empty designer text.
                if (tel.Count(t => t.TypeTelephone == Entites.Parametre.TypeTelephone.telephone) > 0)
                    lblPhoneFourn.Text = tel.First(t => t.TypeTelephone == Entites.Parametre.TypeTelephone.telephone).Numero;
            }

            if (!String.IsNullOrWhiteSpace(factureEnCours))
            {
                lblFactureEnCours.Text = factureEnCours;
                // The designer leaves the box unchecked, so checking it here fires CheckedChanged
                // and hides the date range before the form is shown.
                chkSeulementFactureEnCours.Checked = true;
            }
            else
                chkSeulementFactureEnCours.Enabled = false;

        }
        /// <summary>
        /// Charger la traduction de l'interface selon la langue
        /// </summary>
        private void ChargerTraduction()
        {
            // Only English is translated here; in any other language the French texts set in
            // InitializeComponent stay in place.
            if (Langue.IsAnglais())
            {
                this.Text = "Invoices correction";
                label1.Text = "From";
                label2.Text = "To";
                label3.Text = "Supplier";
                label4.Text = "Current invoice";
                chkSeulementFactureEnCours.Text = "Print only current invoices";
                btnImprimer.Text = "Print";
                btnAnnuler.Text = "Cancel";
                label5.Text = "Price Corrections Report - Period";
            }
        }
        /// <summary>
        /// Fermer la fenêtre
        /// </summary>
        /// <param name="sender">Button annuler</param>
        /// <param name="e"></param>
        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Imprimer le rapport de correction des prix.
        /// </summary>
        /// <param name="sender">Button imprimer</param>
        /// <param name="e"></param>
        private void btnImprimer_Click(object sender, EventArgs e)
        {
            //Affiche les options de l'imprimante pour l'impression directe
            Entites.Parametre param = new Entites.Parametre();
            if (param.GestionDeLaComptabilite == Entites.Parametre.GestionComptabilite.acomba)
            {
                PrintDialog PrintDialog1 = new PrintDialog();
                // Cancelling the printer choice returns before anything is printed and keeps this
                // form open.
                if (PrintDialog1.ShowDialog().Equals(DialogResult.Cancel))
                    return;

                ImpTransaction Imp = null;
                List<Entites.DetailPaiementFournisseur> lstDtl = null;

                //seulement facture en cours
              if (this.chkSeulementFactureEnCours.Checked)
                {
                    // Finds the payment by invoice number and supplier number, then loads its
                    // detail lines, which are ordered by order id and order line.
                    Entites.PaiementFournisseur paie = Entites.PaiementFournisseur.Getpaiement_fournisseurParNoFactureANdNoFourn(this.factureEnCours, this.fournisseurEnCours.Numero);
                    lstDtl = Entites.DetailPaiementFournisseur.GetListeDetailspaiementParIdPaiement(paie.id);
                    Imp = new ImpTransaction(ImpTransaction.AppelePar.ajustementFacture, this.factureEnCours, String.Empty, PrintDialog1.PrinterSettings, this.fournisseurEnCours.Numero);
                    lstDtl = lstDtl.OrderBy(dtl => dtl.idCommande).ThenBy(dtl => dtl.idLigneCommande).ToList();
                }
                else //par period
                {
                    lstDtl = Entites.DetailPaiementFournisseur.GetLstDtlPaiementParPeriodeEtFourn(dtpDu.Date, dtpAu.Date, this.fournisseurEnCours.Numero);
                    Imp = new ImpTransaction(ImpTransaction.AppelePar.periodeAjustFacture, this.factureEnCours, String.Empty, PrintDialog1.PrinterSettings, this.fournisseurEnCours.Numero);
                    // In period mode the lines are grouped by payment first, so each payment's
                    // lines stay together, then ordered by order and line as in invoice mode.
                    lstDtl = lstDtl.OrderBy(dtl => dtl.IdPaiementFournisseur).ThenBy(dtl => dtl.idCommande).ThenBy(dtl => dtl.idLigneCommande).ToList();
                }

                //Imprimer
                Imp.LstDtlPaiements = lstDtl;
                Imp.Print();
            }
            else
            {
                Comptabilite.Fournisseur.FactureFournisseur fact = null;
                // If GetFacture returns null, fact stays null and execution falls through to the
                // period report further down.
                if (this.chkSeulementFactureEnCours.Checked)
                    fact = Entites.Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetFacture(factureEnCours, fournisseurEnCours.IdFournisseur);
                else
                {
                    // A date counts as missing when its text is blank or its value equals
                    // DateTime.MinValue. The field is then coloured with Util.GetCouleurTextbox
                    // and focused, and the return keeps the form open; dtpDu_DateValide later
                    // restores the colour.
                    if (String.IsNullOrWhiteSpace(dtpDu.txtDate.Text) || dtpDu.Date.Date == new DateTime(1, 1, 1).Date)
                    {
                        dtpDu.txtDate.BackColor = Util.GetCouleurTextbox;
                        dtpDu.txtDate.Focus();
                        return;
                    }
                    if (String.IsNullOrWhiteSpace(dtpAu.txtDate.Text) || dtpAu.Date.Date == new DateTime(1, 1, 1).Date)
                    {
                        dtpAu.txtDate.BackColor = Util.GetCouleurTextbox;
                        dtpAu.txtDate.Focus();
                        return;
                    }
                }

                Entites.Parametre.InfoCompagnie compagnieParam = new Entites.Parametre.InfoCompagnie();
                ReportHeader header = new ReportHeader();
                header.Company = compagnieParam.Nom;
                // The header carries the date range in both modes, including single-invoice mode,
                // where the dates were not checked.
                header.FromDate = dtpDu.Date;
                header.ToDate = dtpAu.Date;
                if (Langue.IsAnglais())
                    header.Title = "PRICE CORRECTION - PAYABLE";
                else
                    header.Title = "CORRECTION DES PRIX - PAYABLE";

                //crée un rapport pour une facture en particulier.
                if (fact != null)
                {
                    //Liste des correction pour une facture
                    List<Comptabilite.Fournisseur.FactureFournisseur.Detail.VirtualMode> correctionList = 
                        Entites.Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstReceptionPourRapport(fact.IdFacture);
                    // The single-invoice report receives the header, the invoice's correction
                    // lines and the invoice itself.
                    XtraRapportFournisseur.XtraAjustementPrix doc = new XtraRapportFournisseur.XtraAjustementPrix(header, correctionList, fact);
                    // CreateDocument builds the pages before the report is handed to frmPrint,
                    // which is shown modally.
                    doc.CreateDocument();
                    frmPrint frm = new frmPrint(doc);
                    frm.ShowDialog();
                }
                //crée un rapport pour tous les facture pour une période donnée.
                else
                {
                    //Liste des correction pour une période de temps
                    List<Comptabilite.Fournisseur.FactureFournisseur.Detail.VirtualMode> correctionList =
                        Entites.Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstReceptionPourRapport(dtpDu.Date, dtpAu.Date);
                    XtraRapportFournisseur.XtraAjustementPrixParDate doc = new XtraRapportFournisseur.XtraAjustementPrixParDate(header, correctionList);
                    doc.CreateDocument();
                    frmPrint frm = new frmPrint(doc);
                    frm.ShowDialog();
                }
            }
            // Reached after either report branch finishes; the early returns above skip this, so
            // the dialog stays open for correction.
            Close();
        }
        /// <summary>
        /// Imprimer seulement la facture en cours ou par date.
        /// </summary>
        /// <param name="sender">Check box imprimer seulement facture en cours</param>
        /// <param name="e"></param>
        private void chkSeulementFactureEnCours_CheckedChanged(object sender, EventArgs e)
        {
            //Affiche ou non les date range du rapport à imprimer
            if (chkSeulementFactureEnCours.Checked)
            {
                // The checked state hides the three date labels and both date pickers; the else
                // branch shows the same five controls again.
                label1.Visible = false;
                label2.Visible = false;
                this.label5.Visible = false;
                dtpAu.Visible = false;
                dtpDu.Visible = false;
            }
            else
            {
                label1.Visible = true;
                label2.Visible = true;
                this.label5.Visible = true;
                dtpAu.Visible = true;
                dtpDu.Visible = true;
            }
        }
        /// <summary>
        /// Remettre la couleur du textbox du choix date
        /// </summary>
        /// <param name="sender">choix date "Du"</param>
        /// <param name="e"></param>
        private void dtpDu_DateValide(object sender, EventArgs e)
        {
            // Undoes the highlight that btnImprimer applies to an empty "Du" date once the control
            // reports a valid date.
            dtpDu.txtDate.BackColor = SystemColors.Window;
        }
        /// <summary>
        /// Remettre la couleur du textbox du choix date
        /// </summary>
        /// <param name="sender">choix date "Au"</param>
        /// <param name="e"></param>
        private void dtpAu_DateValide(object sender, EventArgs e)
        {
            // Same reset for the "Au" date field.
            dtpAu.txtDate.BackColor = SystemColors.Window;
        }

        protected override void Dispose(bool disposing)
        {
            // Only components created through the designer container are disposed here; the base
            // call handles the form's own controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the checkbox starts unchecked and TabStop false, and the Date values
        /// set here are replaced by Chargement at startup.
        /// </summary>
        private void InitializeComponent()
        {
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.dtpAu = new ChoixDate();
            this.label2 = new Label();
            this.dtpDu = new ChoixDate();
            this.label1 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.lblFactureEnCours = new Label();
            this.chkSeulementFactureEnCours = new CheckBox();
            this.btnAnnuler = new Qios.DevSuite.Components.QButton();
            this.btnImprimer = new Qios.DevSuite.Components.QButton();
            this.lblNomFourn = new Label();
            this.lblAddressFourn = new Label();
            this.lblAddressFourn2 = new Label();
            this.lblPhoneFourn = new Label();
            this.label5 = new Label();
            ((ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new Size(630, 23);
            this.qRibbonCaption1.TabIndex = 229;
            this.qRibbonCaption1.Tag = "";
            this.qRibbonCaption1.Text = "Correction des prix";
            // 
            // dtpAu
            // 
            this.dtpAu.CalendrierOuvert = false;
            this.dtpAu.Date = new DateTime(2015, 6, 19, 0, 0, 0, 0);
            this.dtpAu.DateSaisie = null;
            this.dtpAu.DateTexte = null;
            this.dtpAu.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dtpAu.FormatAfficheDate = null;
            this.dtpAu.Location = new Point(69, 201);
            this.dtpAu.MinimumSize = new Size(27, 27);
            this.dtpAu.Name = "dtpAu";
            this.dtpAu.Size = new Size(146, 27);
            this.dtpAu.TabIndex = 2;
            this.dtpAu.DateValide += new EventHandler(this.dtpAu_DateValide);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(21, 204);
            this.label2.Name = "label2";
            this.label2.Size = new Size(21, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Au";
            // 
            // dtpDu
            // 
            this.dtpDu.CalendrierOuvert = false;
            this.dtpDu.Date = new DateTime(2015, 6, 19, 0, 0, 0, 0);
            this.dtpDu.DateSaisie = null;
            this.dtpDu.DateTexte = null;
            this.dtpDu.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dtpDu.FormatAfficheDate = null;
            this.dtpDu.Location = new Point(69, 177);
            this.dtpDu.MinimumSize = new Size(23, 23);
            this.dtpDu.Name = "dtpDu";
            this.dtpDu.Size = new Size(146, 23);
            this.dtpDu.TabIndex = 1;
            this.dtpDu.DateValide += new EventHandler(this.dtpDu_DateValide);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(21, 178);
            this.label1.Name = "label1";
            this.label1.Size = new Size(23, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Du";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(12, 44);
            this.label3.Name = "label3";
            this.label3.Size = new Size(83, 15);
            this.label3.TabIndex = 230;
            this.label3.Text = "Fournisseur";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(366, 44);
            this.label4.Name = "label4";
            this.label4.Size = new Size(122, 15);
            this.label4.TabIndex = 232;
            this.label4.Text = "Facture en cours :";
            // 
            // lblFactureEnCours
            // 
            this.lblFactureEnCours.AutoSize = true;
            this.lblFactureEnCours.Location = new Point(492, 44);
            this.lblFactureEnCours.Name = "lblFactureEnCours";
            this.lblFactureEnCours.Size = new Size(0, 15);
            this.lblFactureEnCours.TabIndex = 233;
            // 
            // chkSeulementFactureEnCours
            // 
            this.chkSeulementFactureEnCours.AutoSize = true;
            this.chkSeulementFactureEnCours.Location = new Point(372, 61);
            this.chkSeulementFactureEnCours.Name = "chkSeulementFactureEnCours";
            this.chkSeulementFactureEnCours.RightToLeft = RightToLeft.Yes;
            this.chkSeulementFactureEnCours.Size = new Size(240, 19);
            this.chkSeulementFactureEnCours.TabIndex = 234;
            this.chkSeulementFactureEnCours.TabStop = false;
            this.chkSeulementFactureEnCours.Text = "Imprimer seulement la facture en cours";
            this.chkSeulementFactureEnCours.UseVisualStyleBackColor = true;
            this.chkSeulementFactureEnCours.CheckedChanged += new EventHandler(this.chkSeulementFactureEnCours_CheckedChanged);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.ColorScheme.ButtonBorder.SetColor("VistaBlack", SystemColors.ControlDarkDark, false);
            this.btnAnnuler.Image = null;
            this.btnAnnuler.Location = new Point(456, 191);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new Size(75, 31);
            this.btnAnnuler.TabIndex = 241;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new EventHandler(this.btnAnnuler_Click);
            // 
            // btnImprimer
            // 
            this.btnImprimer.ColorScheme.ButtonBorder.SetColor("VistaBlack", SystemColors.ControlDarkDark, false);
            this.btnImprimer.Image = null;
            this.btnImprimer.Location = new Point(537, 191);
            this.btnImprimer.Name = "btnImprimer";
            this.btnImprimer.Size = new Size(75, 31);
            this.btnImprimer.TabIndex = 240;
            this.btnImprimer.Text = "Imprimer";
            this.btnImprimer.Click += new EventHandler(this.btnImprimer_Click);
            // 
            // lblNomFourn
            // 
            this.lblNomFourn.BackColor = Color.FromArgb(224, 224, 224);
            this.lblNomFourn.BorderStyle = BorderStyle.Fixed3D;
            this.lblNomFourn.ForeColor = SystemColors.HotTrack;
            this.lblNomFourn.Location = new Point(24, 62);
            this.lblNomFourn.Name = "lblNomFourn";
            this.lblNomFourn.Size = new Size(300, 18);
            this.lblNomFourn.TabIndex = 242;
            // 
            // lblAddressFourn
            // 
            this.lblAddressFourn.BackColor = Color.FromArgb(224, 224, 224);
            this.lblAddressFourn.BorderStyle = BorderStyle.Fixed3D;
            this.lblAddressFourn.ForeColor = SystemColors.HotTrack;
            this.lblAddressFourn.Location = new Point(24, 82);
            this.lblAddressFourn.Name = "lblAddressFourn";
            this.lblAddressFourn.Size = new Size(300, 18);
            this.lblAddressFourn.TabIndex = 243;
            // 
            // lblAddressFourn2
            // 
            this.lblAddressFourn2.BackColor = Color.FromArgb(224, 224, 224);
            this.lblAddressFourn2.BorderStyle = BorderStyle.Fixed3D;
            this.lblAddressFourn2.ForeColor = SystemColors.HotTrack;
            this.lblAddressFourn2.Location = new Point(24, 102);
            this.lblAddressFourn2.Name = "lblAddressFourn2";
            this.lblAddressFourn2.Size = new Size(300, 18);
            this.lblAddressFourn2.TabIndex = 244;
            // 
            // lblPhoneFourn
            // 
            this.lblPhoneFourn.BackColor = Color.FromArgb(224, 224, 224);
            this.lblPhoneFourn.BorderStyle = BorderStyle.Fixed3D;
            this.lblPhoneFourn.ForeColor = SystemColors.HotTrack;
            this.lblPhoneFourn.Location = new Point(24, 122);
            this.lblPhoneFourn.Name = "lblPhoneFourn";
            this.lblPhoneFourn.Size = new Size(300, 18);
            this.lblPhoneFourn.TabIndex = 245;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(12, 155);
            this.label5.Name = "label5";
            this.label5.Size = new Size(271, 15);
            this.label5.TabIndex = 246;
            this.label5.Text = "Rapport des corrections de prix - Période";
            // 
            // frmCorrectionFacture
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(630, 235);
            this.ControlBox = false;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dtpAu);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblPhoneFourn);
            this.Controls.Add(this.dtpDu);
            this.Controls.Add(this.lblAddressFourn2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblAddressFourn);
            this.Controls.Add(this.lblNomFourn);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnImprimer);
            this.Controls.Add(this.chkSeulementFactureEnCours);
            this.Controls.Add(this.lblFactureEnCours);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmCorrectionFacture";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Correction des prix";
            ((ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
