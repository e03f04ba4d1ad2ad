/*
 * Builds and prepares a report-selection window for accounting reports, including a
 * tax-declaration mode. The constructor positions panels, stores the caller mode, applies English
 * texts, then runs Chargement. Chargement fills the report list according to that mode, binds
 * entry types, branches, taxes and fiscal years, and wires the parameter labels. Those labels all
 * share ClickEvent, which reads the parameter back from each label's Tag and opens its editing
 * dialog. ValidationDeclarationTaxe checks the tax-declaration checkboxes and date ranges,
 * returning false and warning the user on the first problem.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using RENSATIX.Entites;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using System.Drawing;

namespace RENSATIX.Comptabilite
{
    using static RENSATIX.Comptabilite.Comptabilite;
    public partial class frmRapportComptabilite : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Caller mode set once in the constructor; Chargement uses it to filter which reports are
        /// listed, and in declarationTaxes mode it also enlarges the form, retitles it and hides
        /// the report picker.
        /// </summary>
        private AppelePar appelePar;

        #region Contrôles
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmProduire;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.ListBoxControl lstBoxRapport;
        private System.Windows.Forms.ToolTip toolTip1;
        private RENSATIX.Flickering.CustomPanel pnlDeclarationTaxes;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private ControlesRensatix.ChoixDate dtpAuDeclarationTPS;
        private ControlesRensatix.ChoixDate dtpDuDeclarationTPS;
        private System.Windows.Forms.Label lblRapport;
        private System.Windows.Forms.Label label2;
        private RENSATIX.Flickering.CustomPanel pnlDeclarationTPS;
        private System.Windows.Forms.CheckBox chkDeclarationTPS;
        private System.Windows.Forms.CheckedListBox lstBoxDeclarationTPS;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkDeclarationTVQ;
        private RENSATIX.Flickering.CustomPanel pnlDeclarationTVQ;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckedListBox lstBoxDeclarationTVQ;
        private ControlesRensatix.ChoixDate dtpDuDeclarationTVQ;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private ControlesRensatix.ChoixDate dtpAuDeclarationTVQ;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblAutresRedressementsTVQ;
        private System.Windows.Forms.Label lblAutresRedressementsTps;
        private System.Windows.Forms.Label lblRedressementTVQ;
        private System.Windows.Forms.Label lblRedressementsTPS;
        private System.Windows.Forms.Label lblChiffreAffaire;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblFournitureImportee;
        private System.Windows.Forms.Label lblImmeubleTVQ;
        private System.Windows.Forms.Label lblImmeubleTPS;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblAcompteProvisionnelTVQ;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblAcompteProvisionnelTps;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmArchive;
        private Qios.DevSuite.Components.QButton btnEcritureRenversementTaxe;
        private RENSATIX.Flickering.CustomPanel pnlGeneral;
        private System.Windows.Forms.ComboBox cmbExercice;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private ControlesRensatix.ChoixDate dtpJusquau;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox cmbExerciceComparatif;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.CheckBox chkAfficherCompteZero;
        private RENSATIX.Flickering.CustomPanel pnlCompte;
        private System.Windows.Forms.Button btnRechercherCompteA;
        private System.Windows.Forms.TextBox txtCompteA;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Button btnRechercherCompteDe;
        private System.Windows.Forms.TextBox txtCompteDe;
        private System.Windows.Forms.Label label34;
        private RENSATIX.Flickering.CustomPanel pnlComparatif;
        private System.Windows.Forms.Label label33;
        private RENSATIX.Flickering.CustomPanel pnlModele;
        private System.Windows.Forms.ComboBox cmbModele;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label btnModele;
        private System.Windows.Forms.Button btnRechercherPeriodeDe;
        private System.Windows.Forms.Label lblPeriodeDe;
        private System.Windows.Forms.Button btnRechercherPeriodeA;
        private System.Windows.Forms.Label lblPeriodeA;
        private System.Windows.Forms.Button btnRechercherPeriodeAComparatif;
        private System.Windows.Forms.Label lblPeriodeAComparatif;
        private System.Windows.Forms.Button btnRechercherPeriodeDeComparatif;
        private System.Windows.Forms.Label lblPeriodeDeComparatif;
        private System.Windows.Forms.CheckBox chkAffDescriptionCompteGL;
        private System.Windows.Forms.CheckBox chkSautDePage;
        private System.Windows.Forms.CheckBox chkAffDetailTransfert;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox cmbTypeEcriture;
        private System.Windows.Forms.CheckBox chkAfficherDevises;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructeurs
        /// <summary>
        /// Order matters: ChargerTraduction runs before Chargement, so in declarationTaxes mode the
        /// title set in Chargement replaces the "Financial reports" title; swapping the calls would
        /// leave the generic title.
        /// </summary>
        public frmRapportComptabilite(AppelePar appelePar)
        {
            // Set the default location and size
            this.InitializeComponent();
            // These runtime positions and the size override whatever the designer placed in
            // InitializeComponent, so they must follow that call.
            this.pnlDeclarationTaxes.Location = new Point(259, 80);
            this.pnlDeclarationTaxes.Size = new Size(662, 631);
            this.pnlCompte.Location = new Point(325, 140);

            this.appelePar = appelePar;

            // Only the tax-declaration mode gets the larger 1100 x 700 window; the other mode
            // keeps the designer size.
            if (this.appelePar == AppelePar.declarationTaxes)
                this.Size = new Size(1100, 700);

            this.ChargerTraduction();
            this.Chargement();
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Only the English branch assigns texts; for any other language every control keeps the
        /// text InitializeComponent gave it.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Financial reports";
                qitmQuitter.Title = "Close";
                qitmProduire.Title = "Generate on screen / print";
                label5.Text = "Reports";
                chkDeclarationTPS.Text = "Reporting GST / HST";
                chkDeclarationTVQ.Text = "Reporting QST";
                label1.Text = "Reporting for the period";
                label2.Text = "From";
                label3.Text = "To";
                label9.Text = "Reporting for the period";
                label4.Text = "Select the appropriate tax(es)";
                label6.Text = "Select the appropriate tax(es)";
                label8.Text = "From";
                label10.Text = "To";
                label11.Text = "Parameters";
                label21.Text = "Text box";
                btnEcritureRenversementTaxe.Text = "Generate reversal entry";

                label14.Text = "Financial year"; // pnlGeneral
                label15.Text = "Until";
                label19.Text = "Or";
                label16.Text = "Period of";
                label17.Text = "To";
                label18.Text = "Comparative"; // pnlComparatif
                label32.Text = "Financial year";
                label20.Text = "Or";
                label31.Text = "Period of";
                label30.Text = "To";
                chkAfficherCompteZero.Text = "Show accounts without entries"; // pnlGeneral
                label34.Text = "Account of"; // pnlCompte
                label35.Text = "To";
                label36.Text = "Template used"; // pnlModele
                btnModele.Text = "Create / Modify your templates";
                chkAffDescriptionCompteGL.Text = "Show description of General Ledger accounts";
                chkSautDePage.Text = "Page break";
                chkAffDetailTransfert.Text = "Show the details of General Ledger transfers (summary transfer)";
                label37.Text = "Branch";
                label38.Text = "Entry type";
                chkAfficherDevises.Text = "Show currencies";
            }
        }

        /// <summary>
        /// Fills every list and default value on the form; it must run after InitializeComponent
        /// since it binds data to the designer's controls.
        /// </summary>
        private void Chargement()
        {
            EvenementControle evenementIU = new EvenementControle(this);
            // Registers the date text boxes, fiscal year combos and account range boxes with
            // EvenementControle, which receives the form itself.
            evenementIU.ActiverEntree(new Control[] { dtpDuDeclarationTPS.txtDate, dtpAuDeclarationTPS.txtDate, dtpDuDeclarationTVQ, dtpAuDeclarationTVQ, cmbExercice, dtpJusquau.txtDate, cmbExerciceComparatif, txtCompteDe, txtCompteA });

            #region Paramètres
            // Each parameter label shows the display text of one DeclarationDesTaxes.Parametres
            // value; the next block stores that same value in the label's Tag so ClickEvent can
            // recover it.
            this.lblChiffreAffaire.Text = Comptabilite.DeclarationDesTaxes.ParametresToString(Comptabilite.DeclarationDesTaxes.Parametres.chiffreAffaires);
            this.lblRedressementsTPS.Text = Comptabilite.DeclarationDesTaxes.ParametresToString(Comptabilite.DeclarationDesTaxes.Parametres.redressementsTPS);
            this.lblRedressementTVQ.Text = Comptabilite.DeclarationDesTaxes.ParametresToString(Comptabilite.DeclarationDesTaxes.Parametres.redressementTVQ);
            this.lblAutresRedressementsTps.Text = Comptabilite.DeclarationDesTaxes.ParametresToString(Comptabilite.DeclarationDesTaxes.Parametres.autresRedressementsTPS);
            this.lblAutresRedressementsTVQ.Text = Comptabilite.DeclarationDesTaxes.ParametresToString(Comptabilite.DeclarationDesTaxes.Parametres.autresRedressementTVQ);
            this.lblAcompteProvisionnelTps.Text = Comptabilite.DeclarationDesTaxes.ParametresToString(Comptabilite.DeclarationDesTaxes.Parametres.acompteProvisionnelTPS);
            this.lblAcompteProvisionnelTVQ.Text = Comptabilite.DeclarationDesTaxes.ParametresToString(Comptabilite.DeclarationDesTaxes.Parametres.acompteProvisionnelTVQ);
            this.lblImmeubleTPS.Text = Comptabilite.DeclarationDesTaxes.ParametresToString(Comptabilite.DeclarationDesTaxes.Parametres.immeubleTPS);
            this.lblImmeubleTVQ.Text = Comptabilite.DeclarationDesTaxes.ParametresToString(Comptabilite.DeclarationDesTaxes.Parametres.immeubleTVQ);
            this.lblFournitureImportee.Text = Comptabilite.DeclarationDesTaxes.ParametresToString(Comptabilite.DeclarationDesTaxes.Parametres.fournitureImportee);

            // The enum is stored as a boxed int; ClickEvent unboxes it as int before converting
            // back, so the Tag type here and the cast there must stay in step.
            this.lblChiffreAffaire.Tag = (int)Comptabilite.DeclarationDesTaxes.Parametres.chiffreAffaires;
            this.lblRedressementsTPS.Tag = (int)Comptabilite.DeclarationDesTaxes.Parametres.redressementsTPS;
            this.lblRedressementTVQ.Tag = (int)Comptabilite.DeclarationDesTaxes.Parametres.redressementTVQ;
            this.lblAutresRedressementsTps.Tag = (int)Comptabilite.DeclarationDesTaxes.Parametres.autresRedressementsTPS;
            this.lblAutresRedressementsTVQ.Tag = (int)Comptabilite.DeclarationDesTaxes.Parametres.autresRedressementTVQ;
            this.lblAcompteProvisionnelTps.Tag = (int)Comptabilite.DeclarationDesTaxes.Parametres.acompteProvisionnelTPS;
            this.lblAcompteProvisionnelTVQ.Tag = (int)Comptabilite.DeclarationDesTaxes.Parametres.acompteProvisionnelTVQ;
            this.lblImmeubleTPS.Tag = (int)Comptabilite.DeclarationDesTaxes.Parametres.immeubleTPS;
            this.lblImmeubleTVQ.Tag = (int)Comptabilite.DeclarationDesTaxes.Parametres.immeubleTVQ;
            this.lblFournitureImportee.Tag = (int)Comptabilite.DeclarationDesTaxes.Parametres.fournitureImportee;

            // All ten labels share one handler, which tells them apart only through their Tag.
            this.lblChiffreAffaire.Click += new EventHandler(ClickEvent);
            this.lblRedressementsTPS.Click += new EventHandler(ClickEvent);
            this.lblRedressementTVQ.Click += new EventHandler(ClickEvent);
            this.lblAutresRedressementsTps.Click += new EventHandler(ClickEvent);
            this.lblAutresRedressementsTVQ.Click += new EventHandler(ClickEvent);
            this.lblAcompteProvisionnelTps.Click += new EventHandler(ClickEvent);
            this.lblAcompteProvisionnelTVQ.Click += new EventHandler(ClickEvent);
            this.lblImmeubleTPS.Click += new EventHandler(ClickEvent);
            this.lblImmeubleTVQ.Click += new EventHandler(ClickEvent);
            this.lblFournitureImportee.Click += new EventHandler(ClickEvent); ;
            #endregion

            // Both declaration periods start as today for their from and to dates, so a user must
            // widen the range for a real period.
            this.dtpDuDeclarationTPS.Date = DateTime.Now;
            this.dtpAuDeclarationTPS.Date = DateTime.Now;
            this.dtpDuDeclarationTVQ.Date = DateTime.Now;
            this.dtpAuDeclarationTVQ.Date = DateTime.Now;

            // Builds an ID / Description table of reports sorted by their display text, then binds
            // it to the report list box.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            foreach (Rapports rapport in Enum.GetValues(typeof(Rapports)).Cast<Rapports>().OrderBy(t => Comptabilite.RapportsToString(t)))
            {
                // In declarationTaxes mode every report except the tax declaration is skipped, so
                // the list holds a single row; in rapportsFinancier mode the tax declaration is
                // the one removed.
                if (this.appelePar == AppelePar.declarationTaxes && rapport != Rapports.declarationDesTaxes)
                    continue;

                if (this.appelePar == AppelePar.rapportsFinancier && rapport == Rapports.declarationDesTaxes) // On retire la déclaration des taxes du menu Rapports pour le remettre dans le menu Taxes
                    continue;

                // This skip applies in both modes, so charteComptesGL never appears in the list.
                if (rapport == Rapports.charteComptesGL) // On a pas encore les rapports adaptés pour les PCN pour l'instant
                    continue;
                
                dt.Rows.Add((int)rapport, Comptabilite.RapportsToString(rapport));
            }
            // ValueMember and DisplayMember are set before DataSource so the list binds with the
            // right columns from the start.
            lstBoxRapport.ValueMember = "ID";
            lstBoxRapport.DisplayMember = "Description";
            lstBoxRapport.DataSource = dt;

            // Reuses the variable for a second table; the first DataTable stays referenced by the
            // report list's DataSource.
            dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            // The blank row with ID -1 is added before the sorted loop, so it is always the first
            // choice in the entry-type combo.
            dt.Rows.Add(-1, string.Empty);
            foreach (EcritureComptable.TypeEcritureComptable type in Enum.GetValues(typeof(EcritureComptable.TypeEcritureComptable)).Cast<EcritureComptable.TypeEcritureComptable>().OrderBy(e => EcritureComptable.TypeEcritureToString(e, false)))
            {
                dt.Rows.Add((int)type, EcritureComptable.TypeEcritureToString(type, false));
            }
            this.cmbTypeEcriture.ValueMember = "ID";
            this.cmbTypeEcriture.DisplayMember = "Description";
            this.cmbTypeEcriture.DataSource = dt;

            // FindAll returns a new list, so the Insert below does not add the synthetic branch to
            // the shared Singleton list; only active branches that are not warehouses are kept.
            List<Succursale> lstSuccursale = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true && s.EstEntrepot == false);
            // The count is checked before the synthetic entry is inserted; for example with one
            // active branch Count is 1, the combo is not made visible, and after Insert it still
            // holds two items.
            if (lstSuccursale.Count > 1) // Ne pas afficher les succursales lorsqu'il n'y en a qu'une
            {
                this.label37.Visible = true;
                this.cmbSuccursale.Visible = true;
            }

            // Branch number 0 stands for all branches and sits first, so it is the default
            // selection once bound.
            lstSuccursale.Insert(0, new Succursale(0, Langue.IsAnglais() ? "All branches" : "Toutes les succursales"));
            this.cmbSuccursale.ValueMember = "numero";
            this.cmbSuccursale.DisplayMember = "nom";
            this.cmbSuccursale.DataSource = lstSuccursale;

            // The GST / HST checked list is bound directly to the list returned from the tax
            // table.
            List<Taxe> taxesTPS = Singleton.GetInstance.GetDatabase.GetTaxe.GetLstTaxe();
            this.lstBoxDeclarationTPS.DataSource = taxesTPS;
            this.lstBoxDeclarationTPS.ValueMember = "IdTaxe";
            this.lstBoxDeclarationTPS.DisplayMember = "Description";

            // GetRange over the full count gives a second list with the same Taxe objects, so the
            // QST list has its own data source while showing the same taxes.
            List<Taxe> taxesTVQ = taxesTPS.GetRange(0, taxesTPS.Count);
            this.lstBoxDeclarationTVQ.DataSource = taxesTVQ;
            this.lstBoxDeclarationTVQ.ValueMember = "IdTaxe";
            this.lstBoxDeclarationTVQ.DisplayMember = "Description";   

            // The default state of the two declaration checkboxes comes from this
            // Parametre.Comptabilite instance, built here with two null arguments.
            Parametre.Comptabilite comptabilite = new Parametre.Comptabilite(null, null);
            this.chkDeclarationTPS.Checked = comptabilite.GenererDeclarationTPS;
            this.chkDeclarationTVQ.Checked = comptabilite.GenererDeclarationTVQ;

            // Pre-checks each tax flagged for the GST / HST declaration; IndexOf finds the item
            // because the bound Items contain the very Taxe objects being iterated.
            foreach (Taxe t in taxesTPS)
            {
                if (!t.InclureDeclarationTPS)
                    continue;
                int index = this.lstBoxDeclarationTPS.Items.IndexOf(t);
                this.lstBoxDeclarationTPS.SetItemChecked(index, true);
            }

            // Same pre-check for the QST list, driven by the separate InclureDeclarationTVQ flag,
            // so a tax can be checked in one list and not the other.
            foreach (Taxe t in taxesTVQ)
            {
                if (!t.InclureDeclarationTVQ)
                    continue;
                int index = this.lstBoxDeclarationTVQ.Items.IndexOf(t);
                this.lstBoxDeclarationTVQ.SetItemChecked(index, true);
            }
            // Removes the highlight left after binding and checking; the check marks themselves
            // stay.
            this.lstBoxDeclarationTPS.ClearSelected();
            this.lstBoxDeclarationTVQ.ClearSelected();

            // The date is set to today, then the text box is cleared, so the "until" field opens
            // empty while the control still holds a date value.
            this.dtpJusquau.Date = DateTime.Now;
            this.dtpJusquau.txtDate.ResetText();

            // Fiscal years are sorted by end date, newest first, so index 0 is the most recent
            // year.
            List<Exercice> lstExercice = Singleton.GetInstance.GetDatabase.GetExercice.GetLstExercice().OrderByDescending(e => e.Fin.Date).ToList();
            this.cmbExercice.ValueMember = "IdExercice";
            this.cmbExercice.DisplayMember = "Description";
            this.cmbExercice.DataSource = lstExercice;
            // Clearing the selection and attaching the handler only afterwards keeps the binding
            // from running cmbExercice_SelectedIndexChanged; the selection made just below is the
            // first change the handler sees.
            this.cmbExercice.SelectedIndex = -1;
            this.cmbExercice.SelectedIndexChanged += new EventHandler(cmbExercice_SelectedIndexChanged);

            // Picks the fiscal year containing today; if none contains it, the newest year is
            // chosen; with no fiscal years at all the combo stays empty at index -1.
            Exercice exercice = Singleton.GetInstance.GetDatabase.GetExercice.GetExerciceParDate(DateTime.Now);
            if (exercice != null)
                this.cmbExercice.SelectedValue = exercice.IdExercice;
            else if (this.cmbExercice.Items.Count > 0)
                this.cmbExercice.SelectedIndex = 0;

            // In tax-declaration mode the report picker and its labels are hidden, since the list
            // holds only the one declaration report; the title set here replaces the translated
            // one.
            if (this.appelePar == AppelePar.declarationTaxes)
            {
                this.Text = Comptabilite.RapportsToString(Rapports.declarationDesTaxes);
                this.label5.Visible = false;
                this.lblRapport.Visible = false;
                this.lstBoxRapport.Visible = false;
                this.label7.Visible = false;
            }
        }
        #region Click
        /// <summary>
        /// Shared by the ten parameter labels; the sender's Tag holds the int stored in Chargement,
        /// which is unboxed and cast back to the Parametres enum.
        /// </summary>
        private void ClickEvent(object sender, EventArgs e)
        {
            Comptabilite.DeclarationDesTaxes.Parametres parametre = (Comptabilite.DeclarationDesTaxes.Parametres)(int)((Control)sender).Tag;
            frmDeclarationTaxeParametre frm = new frmDeclarationTaxeParametre(parametre);
            // The dialog is modal, so this form waits until the parameter has been edited or the
            // dialog closed.
            frm.ShowDialog();
        }
        #endregion
        
        #region Validation
        /// <summary>
        /// Checks run in a fixed order (at least one declaration, then GST / HST dates, then QST
        /// dates) and the first failure shows its message and returns false; true means all checks
        /// passed.
        /// </summary>
        private bool ValidationDeclarationTaxe()
        {
            string message;
            // With both declarations unchecked there is nothing to produce, so the dates are not
            // checked at all.
            if (!this.chkDeclarationTPS.Checked && !this.chkDeclarationTVQ.Checked)
            {
                if (Langue.IsAnglais())
                    message = "You must check at least one tax declaration to produce the report";
                else
                    message = "Vous devez cocher au moins une déclaration de taxe afin de produire le rapport";
                MessageBox.Show(message, "Attention");
                return false;
            }

            // A period counts as missing when either date's text is blank or its date equals
            // 1/1/0001; for example with GST / HST checked and an empty "from" text the message
            // appears and focus moves to the GST / HST from date.
            if (this.chkDeclarationTPS.Checked && (string.IsNullOrWhiteSpace(this.dtpDuDeclarationTPS.txtDate.Text) || this.dtpDuDeclarationTPS.Date.Date == new DateTime(1, 1, 1) || string.IsNullOrWhiteSpace(this.dtpAuDeclarationTPS.txtDate.Text) || this.dtpAuDeclarationTPS.Date.Date == new DateTime(1, 1, 1)))
            {
                if (Langue.IsAnglais())
                    message = "You must select a valid date period for your GST / HST return";
                else
                    message = "Vous devez sélectionner une période de dates valides pour votre déclaration de la TPS / TVH";

                MessageBox.Show(message, "Attention");
                this.dtpDuDeclarationTPS.Focus();
                return false;
            }

            // Same test for the QST period, reached only when the GST / HST period passed or that
            // declaration is unchecked; on failure focus goes to the QST from date.
            if (this.chkDeclarationTVQ.Checked && (string.IsNullOrWhiteSpace(this.dtpDuDeclarationTVQ.txtDate.Text) || this.dtpDuDeclarationTVQ.Date.Date == new DateTime(1, 1, 1) || string.IsNullOrWhiteSpace(this.dtpAuDeclarationTVQ.txtDate.Text) || this.dtpAuDeclarationTVQ.Date.Date == new DateTime(1, 1, 1)))
            {
                if (Langue.IsAnglais())
                    message = "You must select a valid date period for your QST return";
                else
                    message = "Vous devez sélectionner une période de dates valides pour votre déclaration de la TVQ";
                MessageBox.Show(message, "Attention");
                this.dtpDuDeclarationTVQ.Focus();
                return false;
            }
            return true;
        }
        #endregion
        #endregion
    }
}
