/*
 * Shows a dialog where the user sets a label template's name, two dimensions, unit of measure and
 * default printer, then copies them onto the given ModeleEtiquette and opens the DevExpress report
 * designer on a layout of that size. The constructor keeps the template and the list of existing
 * templates, applies English captions if needed, then fills the printer list and, for an existing
 * template, the fields. Each unit radio button routes through UnitMeasure_CheckedChanged, which
 * may rewrite both dimension boxes via Conversion and keeps dimEnCours as the unit the boxes are
 * currently expressed in. Saving validates the fields, rejects a duplicate name, builds a preview
 * report with sample values and shows the designer modally before closing.
 */
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace RENSATIX.Etiquettes {
    public partial class frmParametreEtiquette : Qios.DevSuite.Components.Ribbon.QRibbonForm {

        /// <summary>
        /// Mirrors cboImprimantes.Items index for index (blank entry first, then the installed
        /// printers), so FindIndex on this list gives the matching combo index.
        /// </summary>
        private List<string> imprimantes = new List<string>();
        /// <summary>
        /// The caller's template object; the save path writes the entered values straight onto it.
        /// </summary>
        private ModeleEtiquette modeleEnCours;
        /// <summary>
        /// Read only for the duplicate-name check on save.
        /// </summary>
        private List<ModeleEtiquette> lstModeles;
        /// <summary>
        /// Set to true only by the Cancel button; closing through the save path or the window's
        /// close box leaves it false.
        /// </summary>
        public bool Cancel = false;
        /// <summary>
        /// Unit in which the numbers now in the dimension boxes are expressed, used as the source
        /// unit of the next conversion; starts at inch to match rdxPouce being checked by the
        /// designer code.
        /// </summary>
        private ModeleEtiquette.Dimension dimEnCours = ModeleEtiquette.Dimension.pouce;


        public frmParametreEtiquette(ModeleEtiquette modele, List<ModeleEtiquette> lst) {
            // Must run first, since the translation and loading steps below touch the controls it
            // creates.
            InitializeComponent();
            modeleEnCours = modele;
            lstModeles = lst;

            // Traduction
            ChargerTraduction();

            Chargement();
        }

        /// <summary>
        /// French captions come from the designer code, so only the English case overwrites them.
        /// </summary>
        public void ChargerTraduction() {
            // Traduction
            if (Langue.IsAnglais()) {
                Text = "Template properties";
                label1.Text = "Template name";
                label3.Text = "Height";
                label4.Text = "Width";
                lblImprimanteParDefaut.Text = "Default printer";
                groupBox1.Text = "Unit of measure";
                rdxPouce.Text = "Inch";
                qitmAnnuler.Title = "Cancel";
                qitmEnregistrer.Title = "Save and continue";

            }
        }

        public void Chargement() {
            EvenementControle evt = new EvenementControle(this);
            evt.ActiverEntree(new Control[] { txtNomModele, txtLongueur, txtLargeur });
            // Typing in a field clears the highlight colour that the save validation puts on an
            // empty or zero field.
            txtNomModele.TextChanged += TextChangedEvent;
            txtLongueur.TextChanged += TextChangedEvent;
            txtLargeur.TextChanged += TextChangedEvent;

            //Charger la liste des imprimantes
            cboImprimantes.Items.Clear();
            // The blank entry at index 0 means "no default printer" and is also the fallback when
            // the stored printer is not installed.
            cboImprimantes.Items.Add("");
            imprimantes.Add("");
            foreach (string printer in PrinterSettings.InstalledPrinters) {
                cboImprimantes.Items.Add(printer);
                imprimantes.Add(printer);
            }
            //selectionner l'imprimante par défaut
            if (!string.IsNullOrWhiteSpace(modeleEnCours.ImprimanteDefaut)) {
                // FindIndex gives -1 when the stored name is not among the installed printers,
                // which is then replaced by 0. With a blank ImprimanteDefaut no index is set, so
                // cboImprimantes.Text is empty at save.
                cboImprimantes.SelectedIndex = imprimantes.FindIndex(imp => imp == modeleEnCours.ImprimanteDefaut);
                //si imprimante non présente
                if (cboImprimantes.SelectedIndex == -1)
                    cboImprimantes.SelectedIndex = 0;
            }


            //SI MODIFICATION
            if (modeleEnCours.IdModele > 0) {
                txtNomModele.Text = modeleEnCours.NomModele;
                if (modeleEnCours.DimensionMesure == ModeleEtiquette.Dimension.cm) {
                    // Checking a radio here fires its CheckedChanged handler, but the dimension
                    // boxes are still empty at this point, so no conversion prompt appears; the
                    // sizes are written only afterwards.
                    rdxCm.Checked = true;
                    dimEnCours = ModeleEtiquette.Dimension.cm;
                } else if (modeleEnCours.DimensionMesure == ModeleEtiquette.Dimension.mm) {
                    rdxMm.Checked = true;
                    dimEnCours = ModeleEtiquette.Dimension.mm;
                } else {
                    rdxPouce.Checked = true;
                    dimEnCours = ModeleEtiquette.Dimension.pouce;
                }
                // Shown with two decimals, the same format the Validating handlers and Conversion
                // produce.
                txtLargeur.Text = modeleEnCours.Largeur.ToString("N2");
                txtLongueur.Text = modeleEnCours.Longueur.ToString("N2");
            }
        }

        private void TextChangedEvent(object sender, EventArgs e) {
            ((Control)sender).BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Reached only through the three radio handlers, once per switch, with null arguments; the
        /// new unit is read from which radio is checked.
        /// </summary>
        private void UnitMeasure_CheckedChanged(object sender, EventArgs e) {
            // The question only comes up when at least one dimension box has text. If both are
            // empty, dimEnCours simply takes the newly checked unit, so a later conversion will
            // start from that unit.
            if (!string.IsNullOrWhiteSpace(txtLargeur.Text) || !string.IsNullOrWhiteSpace(txtLongueur.Text)) {
                ModeleEtiquette.Dimension nouvDim = ModeleEtiquette.Dimension.pouce;
                if (rdxCm.Checked)
                    nouvDim = ModeleEtiquette.Dimension.cm;
                else if (rdxMm.Checked)
                    nouvDim = ModeleEtiquette.Dimension.mm;
                string mess = "Désirez-vous convertir la largeur et la longueur actuelle avec l'unité de mesure sélectionnée?";
                if (Langue.IsAnglais())
                    mess = "Do you want to convert the current width and length with the selected unit of measure?";
                //si l'utilisateur ne veut pas de conversion
                if (MessageBox.Show(mess, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) {
                    dimEnCours = nouvDim;
                    return;
                }
                decimal largeur = Methodes.champDecimal(txtLargeur.Text);
                decimal longueur = Methodes.champDecimal(txtLongueur.Text);
                // dimEnCours still holds the old unit here, so it must be updated only after the
                // conversion.
                Conversion(dimEnCours, nouvDim, largeur, longueur);
                dimEnCours = nouvDim;
            } else {
                dimEnCours = rdxCm.Checked ? ModeleEtiquette.Dimension.cm : rdxMm.Checked ? ModeleEtiquette.Dimension.mm : ModeleEtiquette.Dimension.pouce;
            }
            return;
        }

        /// <summary>
        /// Converts both sizes between units and writes them back with two decimals; cm and mm
        /// differ by a factor of 10 and the inch is 2.54 cm. A same-unit pair matches no branch and
        /// leaves the boxes unchanged. Example: 4 inches to mm gives 4 × 2.54 × 10 = 101.60; 50 mm
        /// to inches gives 50 / 10 / 2.54 = 1.9685, shown as 1.97, and converting that back gives
        /// 50.038, shown as 50.04.
        /// </summary>
        private void Conversion(ModeleEtiquette.Dimension last, ModeleEtiquette.Dimension nouveau, decimal largeur, decimal longueur) {
            decimal pouceCm = (decimal)2.54;
            if (last == ModeleEtiquette.Dimension.cm && nouveau == ModeleEtiquette.Dimension.mm) {
                txtLargeur.Text = (largeur * 10).ToString("N2");
                txtLongueur.Text = (longueur * 10).ToString("N2");

            } else if (last == ModeleEtiquette.Dimension.mm && nouveau == ModeleEtiquette.Dimension.cm) {
                txtLargeur.Text = (largeur / 10).ToString("N2");
                txtLongueur.Text = (longueur / 10).ToString("N2");

            } else if (last == ModeleEtiquette.Dimension.mm && nouveau == ModeleEtiquette.Dimension.pouce) {
                txtLargeur.Text = (largeur / 10 / pouceCm).ToString("N2");
                txtLongueur.Text = (longueur / 10 / pouceCm).ToString("N2");

            } else if (last == ModeleEtiquette.Dimension.pouce && nouveau == ModeleEtiquette.Dimension.mm) {
                txtLargeur.Text = (largeur * pouceCm * 10).ToString("N2");
                txtLongueur.Text = (longueur * pouceCm * 10).ToString("N2");

            } else if (last == ModeleEtiquette.Dimension.cm && nouveau == ModeleEtiquette.Dimension.pouce) {
                txtLargeur.Text = (largeur / pouceCm).ToString("N2");
                txtLongueur.Text = (longueur / pouceCm).ToString("N2");

            } else if (last == ModeleEtiquette.Dimension.pouce && nouveau == ModeleEtiquette.Dimension.cm) {
                txtLargeur.Text = (largeur * pouceCm).ToString("N2");
                txtLongueur.Text = (longueur * pouceCm).ToString("N2");
            }
        }

        /// <summary>
        /// Reformats to two decimals when focus leaves; e is never cancelled, so focus always moves
        /// on.
        /// </summary>
        private void txtLongueur_Validating(object sender, CancelEventArgs e) {
            txtLongueur.Text = Methodes.champDecimal(txtLongueur.Text).ToString("N2");
        }

        private void txtLargeur_Validating(object sender, CancelEventArgs e) {
            txtLargeur.Text = Methodes.champDecimal(txtLargeur.Text).ToString("N2");
        }

        private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e) {
            Cancel = true;
            Close();
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e) {
            // Checks run in order name, then the height box, then the width box; the first failure
            // highlights and focuses its field and stops the save. A value of zero counts as
            // missing.
            if (string.IsNullOrWhiteSpace(txtNomModele.Text.Trim())) {
                txtNomModele.BackColor = Util.GetCouleurTextbox;
                txtNomModele.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(txtLargeur.Text.Trim()) || Methodes.champDecimal(txtLargeur.Text) == 0) {
                txtLargeur.BackColor = Util.GetCouleurTextbox;
                txtLargeur.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(txtLongueur.Text.Trim()) || Methodes.champDecimal(txtLongueur.Text) == 0) {
                txtLongueur.BackColor = Util.GetCouleurTextbox;
                txtLongueur.Focus();
                return;
            }

            // Case-insensitive comparison, skipping the template itself by IdModele so an edited
            // template may keep its own name; each listed template needs a non-null NomModele for
            // ToUpper.
            bool isAvailable = lstModeles.Find(m => m.IdModele != modeleEnCours.IdModele &&
            m.NomModele.ToUpper() == txtNomModele.Text.Trim().ToUpper()) == null;

            if (!isAvailable) {
                string mess = "Le nom de ce modèle est déjà utilisé";
                if (Langue.IsAnglais())
                    mess = "This model name is already used";
                MessageBox.Show(mess, "Attention");
                return;
            }

            // From here on the caller's template object is modified, before the designer opens.
            modeleEnCours.NomModele = txtNomModele.Text.Trim();
            if (rdxCm.Checked)
                modeleEnCours.DimensionMesure = ModeleEtiquette.Dimension.cm;
            else if (rdxMm.Checked)
                modeleEnCours.DimensionMesure = ModeleEtiquette.Dimension.mm;
            else
                modeleEnCours.DimensionMesure = ModeleEtiquette.Dimension.pouce;
            modeleEnCours.Largeur = Methodes.champDecimal(txtLargeur.Text);
            modeleEnCours.Longueur = Methodes.champDecimal(txtLongueur.Text);
            // Choosing the blank entry stores an empty string.
            modeleEnCours.ImprimanteDefaut = cboImprimantes.Text;

            this.Cursor = Cursors.AppStarting;
            // Its DesignPanelLoaded handler is handed to the designer tool created below.
            ModeleEtiquette.SaveCommandHandler saveHandler = new ModeleEtiquette.SaveCommandHandler(modeleEnCours, null);

            //definir largeur et hauteur en pixel
            if (modeleEnCours.DimensionMesure == ModeleEtiquette.Dimension.cm) {
                modeleEnCours.WidthUnit = Convert.ToInt32(modeleEnCours.Longueur * 100);
                modeleEnCours.HeightUnit = Convert.ToInt32(modeleEnCours.Largeur * 100);
            } else if (modeleEnCours.DimensionMesure == ModeleEtiquette.Dimension.mm) {
                modeleEnCours.WidthUnit = Convert.ToInt32(modeleEnCours.Longueur * 10);
                modeleEnCours.HeightUnit = Convert.ToInt32(modeleEnCours.Largeur * 10);
            } else {
                modeleEnCours.WidthUnit = Convert.ToInt32(modeleEnCours.Longueur * 100);
                modeleEnCours.HeightUnit = Convert.ToInt32(modeleEnCours.Largeur * 100);
            }

            // An empty Parameter goes to the report constructor; the preview values are set later
            // through setParam.
            ReportEtiquette.Parameter param = new ReportEtiquette.Parameter();

            XtraReport maqEtiquette = null;
            // The casts used when setting the detail height depend on this same EstAnglais choice.
            if (modeleEnCours.EstAnglais)
                maqEtiquette = new ReportEtiquetteAn(modeleEnCours.HeightUnit, modeleEnCours.WidthUnit, modeleEnCours.DimensionMesure, param);
            else
                maqEtiquette = new ReportEtiquette(modeleEnCours.HeightUnit, modeleEnCours.WidthUnit, modeleEnCours.DimensionMesure, param);

            //SI MODIFICATION : charger la mise en page existante
            if (modeleEnCours.IdModele > 0) {
                // Fichier holds the saved layout bytes. XML is tried first; on any exception the
                // stream is rewound, since the failed read may have moved it, and LoadLayout is
                // tried instead.
                using (MemoryStream ms = new MemoryStream(modeleEnCours.Fichier)) {
                    try {
                        maqEtiquette.LoadLayoutFromXml(ms, false);
                    } catch {
                        ms.Position = 0;
                        maqEtiquette.LoadLayout(ms);
                    }
                }
                maqEtiquette.DisplayName = modeleEnCours.NomModele;
                // Called only for an existing template, after its fields were updated above.
                modeleEnCours.Update(null, null);
            }

            // Set after any layout is loaded, so this unit is the one the report keeps; cm and mm
            // share the tenths-of-a-millimetre unit because both were scaled to it above.
            if (modeleEnCours.DimensionMesure == ModeleEtiquette.Dimension.cm)
                maqEtiquette.ReportUnit = ReportUnit.TenthsOfAMillimeter;
            else if (modeleEnCours.DimensionMesure == ModeleEtiquette.Dimension.mm)
                maqEtiquette.ReportUnit = ReportUnit.TenthsOfAMillimeter;
            else
                maqEtiquette.ReportUnit = ReportUnit.HundredthsOfAnInch;

            //valeurs d'exemple pour l'aperçu
            bool anglais = Langue.IsAnglais();
            // Fixed sample data for the designer preview; some values follow the interface
            // language (Langue.IsAnglais) rather than the template's EstAnglais, and the dates are
            // built from today.
            ReportEtiquette.Parameter paramApercu = new ReportEtiquette.Parameter(
                anglais ? "Product240" : "Produit240",
                "6584",
                anglais ? "Product240 / 6584" : "Produit240 / 6584",
                "Aperçu du Produit240",
                "Preview of Product240",
                "PC",
                "Aperçu du Product240 marque privée",
                "Preview of Product240 private brand",
                "99.99",
                "99.99",
                "$6.28",
                "$3.40",
                "123",
                "6584",
                DateTime.Now.ToShortDateString(),
                anglais ? "CERAMIC" : "CÉRAMIQUE",
                "RENSATIX",
                "140-bc",
                "REFERENCE # 5475",
                "12.00",
                "40.00",
                anglais ? "MOSAIC" : "MOSAIQUE",
                anglais ? "SF PER BOX" : "PC PAR BOITE",
                "NOBLESSE",
                "4.00",
                "8.00",
                "5.00",
                "$3.40",
                "$3.20",
                "$6.10",
                DateTime.Now.ToShortDateString(),
                DateTime.Now.AddDays(1).ToShortDateString(),
                DateTime.Now.AddDays(1).ToShortDateString(),
                "987654321098",
                anglais ? "Kitchen" : "Cuisine",
                false,
                DateTime.Now.AddDays(7).ToShortDateString(),
                "$5.40",
                "$4.29",
                "$4.10",
                "Product240_HS",
                "7.00",
                "1.00",
                anglais ? "WHITE PIN" : "PIN BLANC",
                "SELECT",
                anglais ? "CLASSIC" : "CLASSIQUE",
                anglais ? "SMOOTH" : "LISSE",
                "MAXI-CLIP",
                anglais ? "GREEN" : "VERT",
                "1x6",
                "$5.49",
                "3",
                "5475",
                "JEAN TREMBLAY",
                "",
                "5475-1");

            // The detail band is made as tall as the template height and the page as wide as its
            // width, both in the report units set above.
            if (modeleEnCours.EstAnglais) {
                ((ReportEtiquetteAn)maqEtiquette).GetDetail().HeightF = modeleEnCours.HeightUnit;
                ((ReportEtiquetteAn)maqEtiquette).setParam(paramApercu);
            } else {
                ((ReportEtiquette)maqEtiquette).GetDetail().HeightF = modeleEnCours.HeightUnit;
                ((ReportEtiquette)maqEtiquette).setParam(paramApercu);
            }
            maqEtiquette.PageWidth = modeleEnCours.WidthUnit;

            // Builds the preview with the sample values before the designer opens.
            maqEtiquette.CreateDocument();
            ReportDesignTool reportDesingTool = ModeleEtiquette.CreateReportDesingTool(maqEtiquette, saveHandler.mdiController_DesignPanelLoaded);
            this.Cursor = Cursors.Default;
            // The designer is modal, so this form closes only after it is dismissed.
            reportDesingTool.ShowDesignerDialog();
            Close();
        }

        private void txtLargeur_KeyPress(object sender, KeyPressEventArgs e) {

            // Lets through digits, control keys such as backspace, and one '.'; a second '.' is
            // refused. Only '.' is accepted as the decimal point, and pasted text is not filtered
            // here.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                e.Handled = true;
            if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') > -1) {
                e.Handled = true;
            }
        }

        private void txtLongueur_KeyPress(object sender, KeyPressEventArgs e) {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                e.Handled = true;
            if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') > -1) {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Switching units also fires CheckedChanged on the radio being unchecked; filtering on
        /// Checked makes the unit handler run once per switch.
        /// </summary>
        private void rdxMm_CheckedChanged(object sender, EventArgs e) {
            if (rdxMm.Checked)
                UnitMeasure_CheckedChanged(null, null);
        }

        private void rdxCm_CheckedChanged(object sender, EventArgs e) {
            if (rdxCm.Checked)
                UnitMeasure_CheckedChanged(null, null);
        }

        private void rdxPouce_CheckedChanged(object sender, EventArgs e) {
            if (rdxPouce.Checked)
                UnitMeasure_CheckedChanged(null, null);
        }


        #region WINDOWS FORM DESIGNER
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParametreEtiquette));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lblImprimanteParDefaut = new System.Windows.Forms.Label();
            this.cboImprimantes = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtLongueur = new System.Windows.Forms.TextBox();
            this.txtLargeur = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNomModele = new System.Windows.Forms.TextBox();
            this.rdxMm = new System.Windows.Forms.RadioButton();
            this.rdxCm = new System.Windows.Forms.RadioButton();
            this.rdxPouce = new System.Windows.Forms.RadioButton();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(433, 28);
            this.qRibbonCaption1.TabIndex = 115;
            this.qRibbonCaption1.Text = "Propriétés du modèle";
            // 
            // lblImprimanteParDefaut
            // 
            this.lblImprimanteParDefaut.AutoSize = true;
            this.lblImprimanteParDefaut.Location = new System.Drawing.Point(12, 274);
            this.lblImprimanteParDefaut.Name = "lblImprimanteParDefaut";
            this.lblImprimanteParDefaut.Size = new System.Drawing.Size(128, 15);
            this.lblImprimanteParDefaut.TabIndex = 272;
            this.lblImprimanteParDefaut.Text = "Imprimante par défaut";
            // 
            // cboImprimantes
            // 
            this.cboImprimantes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboImprimantes.FormattingEnabled = true;
            this.cboImprimantes.Location = new System.Drawing.Point(14, 295);
            this.cboImprimantes.Name = "cboImprimantes";
            this.cboImprimantes.Size = new System.Drawing.Size(405, 23);
            this.cboImprimantes.TabIndex = 4;
            this.cboImprimantes.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(237, 216);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 15);
            this.label4.TabIndex = 270;
            this.label4.Text = "Largeur ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 216);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 15);
            this.label3.TabIndex = 269;
            this.label3.Text = "Hauteur";
            // 
            // txtLongueur
            // 
            this.txtLongueur.Location = new System.Drawing.Point(240, 237);
            this.txtLongueur.Name = "txtLongueur";
            this.txtLongueur.Size = new System.Drawing.Size(179, 21);
            this.txtLongueur.TabIndex = 3;
            this.txtLongueur.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLongueur_KeyPress);
            this.txtLongueur.Validating += new System.ComponentModel.CancelEventHandler(this.txtLongueur_Validating);
            // 
            // txtLargeur
            // 
            this.txtLargeur.Location = new System.Drawing.Point(14, 237);
            this.txtLargeur.Name = "txtLargeur";
            this.txtLargeur.Size = new System.Drawing.Size(179, 21);
            this.txtLargeur.TabIndex = 2;
            this.txtLargeur.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLargeur_KeyPress);
            this.txtLargeur.Validating += new System.ComponentModel.CancelEventHandler(this.txtLargeur_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(10, 126);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 15);
            this.label2.TabIndex = 265;
            this.label2.Text = "Dimensions";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 15);
            this.label1.TabIndex = 264;
            this.label1.Text = "Nom du modèle";
            // 
            // txtNomModele
            // 
            this.txtNomModele.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNomModele.Location = new System.Drawing.Point(14, 92);
            this.txtNomModele.MaxLength = 245;
            this.txtNomModele.Name = "txtNomModele";
            this.txtNomModele.Size = new System.Drawing.Size(405, 21);
            this.txtNomModele.TabIndex = 1;
            // 
            // rdxMm
            // 
            this.rdxMm.AutoSize = true;
            this.rdxMm.Location = new System.Drawing.Point(185, 20);
            this.rdxMm.Name = "rdxMm";
            this.rdxMm.Size = new System.Drawing.Size(47, 19);
            this.rdxMm.TabIndex = 274;
            this.rdxMm.Text = "mm";
            this.rdxMm.UseVisualStyleBackColor = true;
            this.rdxMm.CheckedChanged += new System.EventHandler(this.rdxMm_CheckedChanged);
            // 
            // rdxCm
            // 
            this.rdxCm.AutoSize = true;
            this.rdxCm.Location = new System.Drawing.Point(107, 20);
            this.rdxCm.Name = "rdxCm";
            this.rdxCm.Size = new System.Drawing.Size(42, 19);
            this.rdxCm.TabIndex = 275;
            this.rdxCm.Text = "cm";
            this.rdxCm.UseVisualStyleBackColor = true;
            this.rdxCm.CheckedChanged += new System.EventHandler(this.rdxCm_CheckedChanged);
            // 
            // rdxPouce
            // 
            this.rdxPouce.AutoSize = true;
            this.rdxPouce.Checked = true;
            this.rdxPouce.Location = new System.Drawing.Point(16, 20);
            this.rdxPouce.Name = "rdxPouce";
            this.rdxPouce.Size = new System.Drawing.Size(59, 19);
            this.rdxPouce.TabIndex = 276;
            this.rdxPouce.TabStop = true;
            this.rdxPouce.Text = "pouce";
            this.rdxPouce.UseVisualStyleBackColor = true;
            this.rdxPouce.CheckedChanged += new System.EventHandler(this.rdxPouce_CheckedChanged);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(244, 30);
            this.qToolBar1.TabIndex = 277;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmEnregistrer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer et continuer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdxPouce);
            this.groupBox1.Controls.Add(this.rdxMm);
            this.groupBox1.Controls.Add(this.rdxCm);
            this.groupBox1.Location = new System.Drawing.Point(12, 152);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(258, 53);
            this.groupBox1.TabIndex = 278;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Unité de mesure";
            // 
            // frmParametreEtiquette
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 354);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblImprimanteParDefaut);
            this.Controls.Add(this.cboImprimantes);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtLongueur);
            this.Controls.Add(this.txtLargeur);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtNomModele);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmParametreEtiquette";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Propriétés du modèle";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Label lblImprimanteParDefaut;
        private ComboBox cboImprimantes;
        private Label label4;
        private Label label3;
        /// <summary>
        /// Shown under the width label and feeds Longueur, which becomes WidthUnit.
        /// </summary>
        private TextBox txtLongueur;
        /// <summary>
        /// Shown under the height label and feeds Largeur, which becomes HeightUnit.
        /// </summary>
        private TextBox txtLargeur;
        private Label label2;
        private Label label1;
        private TextBox txtNomModele;
        private RadioButton rdxMm;
        private RadioButton rdxCm;
        private RadioButton rdxPouce;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private GroupBox groupBox1;
        #endregion
    }
}
