/*
 * Dialog that asks for a reception date, a location and an optional label, then hands them back
 * through its public fields. The constructor builds the controls, sets the date, loads the
 * succursale's localisations and applies English texts if needed. Confirm checks the date first
 * and then the location, and highlights only the first invalid field. When both are valid it
 * copies the values into the fields and closes. Cancel closes without touching them, so the caller
 * reads the fields after the window closes.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    /// <summary>
    /// Réception d'articles avant l'importation.
    /// </summary>
    public class frmReceptionReceptionnerTout : QRibbonForm
    {
        /// <summary>
        /// Set only by a valid confirm; closing any other way leaves 0, null and DateTime.MinValue.
        /// </summary>
        public int IdLocalisation;
        public string Etiquette;
        public DateTime DateReception;

        private QRibbonCaption qRibbonCaption1;
        private Label label1;
        private Label label2;
        private ComboBox cmbLocalisation;
        private TextBox txtEtiquette;
        private Label label3;
        private QButton btnConfirmer;
        private QButton btnAnnuler;
        private Label label4;
        private ControlesRensatix.ChoixDate dtpDateReception;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Réception d'articles avant l'importation.
        /// </summary>
        public frmReceptionReceptionnerTout(int idSuccursale, DateTime dateReception)
        {
            InitializeComponent();
            // Runs after InitializeComponent so it overwrites the designer's fixed date.
            this.dtpDateReception.Date = dateReception;
            Chargement(idSuccursale);
            ChargerTraduction();
        }

        private void ChargerTraduction()
        {
            // The French texts come from InitializeComponent, so only the English case needs
            // overriding.
            if (Langue.IsAnglais())
            {
                this.Text = "Receive everything";
                this.label1.Text = "Please select date and location to receive all products. The Label is optional.";
                this.label4.Text = "Date of reception";
                this.label2.Text = "Location";
                this.label3.Text = "Label";
                this.btnAnnuler.Text = "Cancel";
                this.btnConfirmer.Text = "Confirm";
            }
        }

        /// <summary>
        /// Chargement de la fenêtre.
        /// </summary>
        private void Chargement(int idSuccursale)
        {
            EvenementControle ev = new EvenementControle(this);
            ev.ActiverEntree(cmbLocalisation, txtEtiquette, dtpDateReception.txtDate);

            // Localisation
            List<Localisation> liste = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLstLocalisationsParSuccursale(idSuccursale, false, false, null, null);
            // With Id as ValueMember, SelectedValue carries the localisation Id that
            // btnConfirmer_Click turns into IdLocalisation.
            cmbLocalisation.ValueMember = "Id";
            cmbLocalisation.DisplayMember = "Nom";
            cmbLocalisation.DataSource = liste;
            // Feeds the SuggestAppend autocomplete, whose source InitializeComponent sets to
            // CustomSource.
            cmbLocalisation.AutoCompleteCustomSource.AddRange(liste.Select(l => l.Nom).ToArray()); 
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Bouton pour confirmer la sélection.
        /// </summary>
        private void btnConfirmer_Click(object sender, EventArgs e)
        {
            // Empty text or year 1 (the DateTime default) counts as no date, and the location is
            // not checked until this passes.
            if (string.IsNullOrWhiteSpace(dtpDateReception.txtDate.Text) || dtpDateReception.Date.Date == new DateTime(1, 1, 1).Date)
            {
                dtpDateReception.BackColor = Util.GetCouleurTextbox;
                dtpDateReception.txtDate.Focus();
                dtpDateReception.txtDate.SelectAll();
            }
            else if (cmbLocalisation.SelectedValue == null)
            {
                cmbLocalisation.BackColor = Util.GetCouleurTextbox;
                cmbLocalisation.Focus();
                cmbLocalisation.DroppedDown = true;
            }
            else
            {
                this.IdLocalisation = Convert.ToInt32(cmbLocalisation.SelectedValue);
                // The box forces upper case, and Trim turns an all-blank label into an empty
                // string rather than null.
                this.Etiquette = txtEtiquette.Text.Trim();
                this.DateReception = this.dtpDateReception.Date;
                this.Close();
            }
        }

        /// <summary>
        /// Removes the highlight of a failed confirm as soon as the text is edited.
        /// </summary>
        private void cmbLocalisation_TextChanged(object sender, EventArgs e)
        {
            cmbLocalisation.BackColor = SystemColors.Window;
        }

        private void dtpDateReception_DateValide(object sender, EventArgs e)
        {
            dtpDateReception.txtDate.BackColor = System.Drawing.SystemColors.Window;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab order runs date (0), location (1), label (2), confirm (3); Cancel is left out of
        /// tabbing.
        /// </summary>
        private void InitializeComponent()
        {
            this.qRibbonCaption1 = new QRibbonCaption();
            this.label1 = new Label();
            this.label2 = new Label();
            this.cmbLocalisation = new ComboBox();
            this.txtEtiquette = new TextBox();
            this.label3 = new Label();
            this.btnConfirmer = new QButton();
            this.btnAnnuler = new QButton();
            this.label4 = new Label();
            this.dtpDateReception = new ControlesRensatix.ChoixDate();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new Size(699, 28);
            this.qRibbonCaption1.TabIndex = 276;
            this.qRibbonCaption1.Text = "Réceptionner tout";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 46);
            this.label1.Name = "label1";
            this.label1.Size = new Size(675, 15);
            this.label1.TabIndex = 277;
            this.label1.Text = "Veuillez sélectionner la date et la localisation pour la réception de tous les produits. Étiquette en option.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(307, 85);
            this.label2.Name = "label2";
            this.label2.Size = new Size(73, 15);
            this.label2.TabIndex = 278;
            this.label2.Text = "Localisation";
            // 
            // cmbLocalisation
            // 
            this.cmbLocalisation.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cmbLocalisation.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.cmbLocalisation.FormattingEnabled = true;
            this.cmbLocalisation.Location = new Point(386, 84);
            this.cmbLocalisation.Name = "cmbLocalisation";
            this.cmbLocalisation.Size = new Size(200, 23);
            this.cmbLocalisation.TabIndex = 1;
            this.cmbLocalisation.TextChanged += new EventHandler(this.cmbLocalisation_TextChanged);
            // 
            // txtEtiquette
            // 
            this.txtEtiquette.CharacterCasing = CharacterCasing.Upper;
            this.txtEtiquette.Location = new Point(139, 113);
            this.txtEtiquette.Name = "txtEtiquette";
            this.txtEtiquette.Size = new Size(447, 21);
            this.txtEtiquette.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(29, 116);
            this.label3.Name = "label3";
            this.label3.Size = new Size(55, 15);
            this.label3.TabIndex = 281;
            this.label3.Text = "Étiquette";
            // 
            // btnConfirmer
            // 
            this.btnConfirmer.FontScope = QFontScope.Local;
            this.btnConfirmer.Image = null;
            this.btnConfirmer.LocalFont = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnConfirmer.Location = new Point(344, 160);
            this.btnConfirmer.Name = "btnConfirmer";
            this.btnConfirmer.Size = new Size(100, 32);
            this.btnConfirmer.TabIndex = 3;
            this.btnConfirmer.Text = "Confirmer";
            this.btnConfirmer.Click += new EventHandler(this.btnConfirmer_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.FontScope = QFontScope.Local;
            this.btnAnnuler.Image = null;
            this.btnAnnuler.LocalFont = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnAnnuler.Location = new Point(238, 160);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new Size(100, 32);
            this.btnAnnuler.TabIndex = 282;
            this.btnAnnuler.TabStop = false;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new EventHandler(this.btnAnnuler_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(29, 85);
            this.label4.Name = "label4";
            this.label4.Size = new Size(104, 15);
            this.label4.TabIndex = 283;
            this.label4.Text = "Date de réception";
            // 
            // dtpDateReception
            // 
            this.dtpDateReception.CalendrierOuvert = false;
            this.dtpDateReception.Date = new DateTime(2017, 2, 2, 0, 0, 0, 0);
            this.dtpDateReception.DateSaisie = null;
            this.dtpDateReception.DateTexte = null;
            this.dtpDateReception.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.dtpDateReception.FormatAfficheDate = null;
            this.dtpDateReception.Location = new Point(139, 84);
            this.dtpDateReception.MinimumSize = new Size(23, 23);
            this.dtpDateReception.Name = "dtpDateReception";
            this.dtpDateReception.Size = new Size(140, 23);
            this.dtpDateReception.TabIndex = 0;
            this.dtpDateReception.DateValide += new EventHandler(this.dtpDateReception_DateValide);
            // 
            // frmReceptionReceptionnerTout
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(699, 215);
            this.Controls.Add(this.dtpDateReception);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnConfirmer);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtEtiquette);
            this.Controls.Add(this.cmbLocalisation);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmReceptionReceptionnerTout";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Réceptionner tout";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
