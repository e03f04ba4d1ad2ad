/*
 * Shows a small dialog for choosing a billing year from the previous, current and next calendar
 * year. The choice is reported through the public field AnneeSelectionner: Confirmer stores the
 * selected year, Annuler stores -1, and both close the form. Callers read the field once the form
 * has closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX;

public class frmControleRensatixSelectionnerAnnee : Qios.DevSuite.Components.Ribbon.QRibbonForm
{
    #region Variable
    /// <summary>
    /// Stays 0 if the form closes without either button; -1 means cancelled.
    /// </summary>
    public int AnneeSelectionner;
    #endregion

    #region Controles
    private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
    private Label label1;
    private Label label2;
    private ComboBox cmbAnnee;
    private Qios.DevSuite.Components.QButton btnAnnuler;
    private Qios.DevSuite.Components.QButton btnConfirmer;
    private IContainer components = null;
    #endregion

    public frmControleRensatixSelectionnerAnnee()
    {
        InitializeComponent();
        EvenementControle leEvenementControle = new EvenementControle(this);
        leEvenementControle.ActiverEntree(new Control[]{cmbAnnee} );

        int AnneeEnCours = DateTime.Now.Year;

        cmbAnnee.Items.Add(AnneeEnCours - 1);
        cmbAnnee.Items.Add(AnneeEnCours);
        cmbAnnee.Items.Add(AnneeEnCours + 1);
        // Index 1 is the current year, the middle of the three items added above.
        cmbAnnee.SelectedIndex = 1;
    }

    #region Evenements
    private void btnConfirmer_Click(object sender, EventArgs e)
    {
        // The cast holds because only int items are added, DropDownList blocks typed text, and an
        // item is preselected.
        AnneeSelectionner = (int) cmbAnnee.SelectedItem;
        this.Close();
    }

    private void btnAnnuler_Click(object sender, EventArgs e)
    {
        AnneeSelectionner = -1;
        this.Close();
    }    
    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
        this.label1 = new Label();
        this.label2 = new Label();
        this.cmbAnnee = new ComboBox();
        this.btnAnnuler = new Qios.DevSuite.Components.QButton();
        this.btnConfirmer = new Qios.DevSuite.Components.QButton();
        ((ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
        this.SuspendLayout();
        // 
        // qRibbonCaption1
        // 
        this.qRibbonCaption1.Location = new Point(0, 0);
        this.qRibbonCaption1.Name = "qRibbonCaption1";
        this.qRibbonCaption1.Size = new Size(375, 23);
        this.qRibbonCaption1.TabIndex = 43;
        this.qRibbonCaption1.Text = "Année de facturation";
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.label1.Location = new Point(19, 42);
        this.label1.Name = "label1";
        this.label1.Size = new Size(337, 15);
        this.label1.TabIndex = 44;
        this.label1.Text = "Veuillez sélectionner l'année de facturation désirée";
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new Point(19, 74);
        this.label2.Name = "label2";
        this.label2.Size = new Size(42, 15);
        this.label2.TabIndex = 45;
        this.label2.Text = "Année";
        // 
        // cmbAnnee
        // 
        this.cmbAnnee.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmbAnnee.FormattingEnabled = true;
        this.cmbAnnee.Location = new Point(67, 71);
        this.cmbAnnee.Name = "cmbAnnee";
        this.cmbAnnee.Size = new Size(100, 23);
        this.cmbAnnee.TabIndex = 46;
        // 
        // btnAnnuler
        // 
        this.btnAnnuler.Image = null;
        this.btnAnnuler.Location = new Point(212, 100);
        this.btnAnnuler.Name = "btnAnnuler";
        this.btnAnnuler.Size = new Size(108, 25);
        this.btnAnnuler.TabIndex = 48;
        this.btnAnnuler.TabStop = false;
        this.btnAnnuler.Text = "Annuler";
        this.btnAnnuler.Click += new EventHandler(this.btnAnnuler_Click);
        // 
        // btnConfirmer
        // 
        this.btnConfirmer.Image = null;
        this.btnConfirmer.Location = new Point(212, 69);
        this.btnConfirmer.Name = "btnConfirmer";
        this.btnConfirmer.Size = new Size(108, 25);
        this.btnConfirmer.TabIndex = 49;
        this.btnConfirmer.Text = "Confirmer";
        this.btnConfirmer.Click += new EventHandler(this.btnConfirmer_Click);
        // 
        // frmControleRensatixSelectionnerAnnee
        // 
        this.AutoScaleDimensions = new SizeF(7F, 15F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(375, 141);
        this.ControlBox = false;
        this.Controls.Add(this.btnConfirmer);
        this.Controls.Add(this.btnAnnuler);
        this.Controls.Add(this.cmbAnnee);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.qRibbonCaption1);
        this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.FormBorderStyle = FormBorderStyle.Fixed3D;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmControleRensatixSelectionnerAnnee";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Année de facturation";
        ((ISupportInitialize)(this.qRibbonCaption1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
