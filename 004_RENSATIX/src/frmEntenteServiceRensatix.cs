/*
 * Shows the service agreement in French or English and records the current user's acceptance. The
 * agreement text is loaded from an RTF file in the params folder under the application base
 * directory. Two check boxes unlock in order, and the second one enables the Accept button.
 * Accepting inserts an EntenteService record, sets Accepter and closes the form. Closing any other
 * way asks for confirmation first.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static RENSATIX.Entites.Usager;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

#endregion

namespace RENSATIX;

public class frmEntenteServiceRensatix : QRibbonForm
{
    #region Champs

    /// <summary>
    /// Becomes true only after the agreement record is inserted. The closing handler reads it to
    /// decide whether to warn. It is public so the code that opens the form can read the outcome
    /// after it closes.
    /// </summary>
    public bool Accepter = false;
    private QRibbonCaption qRibbonCaption1;
    private RichTextBox richTextBox1;
    private CheckBox chkJeDeclare;
    private CheckBox chkJaiPrisConnaissance;
    private QButton btnAccepter;
    private Label lblFrancais;
    private Label lblAnglais;
    private IContainer components = null;

    #endregion

    #region Constructeurs

    /// <summary>
    ///     Constructeur
    /// </summary>
    public frmEntenteServiceRensatix()
    {
        InitializeComponent();

        
        // Replaces the ribbon form's two background colors with the window color, so the frame
        // blends with the borderless rich text box set up in Chargement.
        ColorScheme.RibbonFormBackground1.Current =  SystemColors.Window;
        ColorScheme.RibbonFormBackground2.Current = SystemColors.Window;


        // Captions and agreement text both start from the same language setting, so they begin in
        // agreement.
        ChargerTraduction(Langue.IsAnglais());

        Chargement();
    }

    #endregion

    private void ChargerTraduction(bool anglais)
    {
        if (anglais)
        {
            Text = "Rensatix Service Agreement";
            chkJeDeclare.Text = "I declare that I have the authority to accept this service agreement";
            chkJaiPrisConnaissance.Text = "I have read and accept the terms and conditions of this service agreement";
            btnAccepter.Text = "Accept";
        }
        else
        {
            Text = "Entente de service Rensatix";
            chkJeDeclare.Text = "Je déclare que j'ai l'autorité pour accepter la présente entente de service";
            chkJaiPrisConnaissance.Text = "J'ai pris connaissance et j'accepte les termes et conditions de la présente entente de service";
            btnAccepter.Text = "Accepter";
        }
    }

    #region Méthodes

    /// <summary>
    ///     Chargement
    /// </summary>
    private void Chargement()
    {
        richTextBox1.BackColor = SystemColors.Window;
        richTextBox1.BorderStyle = BorderStyle.None;

        if (Langue.IsAnglais()) ChoisirLangue(true);
        else ChoisirLangue(false);
    }

    /// <summary>
    ///     Choisir la langue
    /// </summary>
    private void ChoisirLangue(bool anglais)
    {
        richTextBox1.Clear();

        // The label for the other language is styled as a link (underlined, HotTrack color, hand
        // cursor), and the current one as plain text. For example, in English, "Français" appears
        // as the link.
        if (anglais)
        {
            lblFrancais.Font = new Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Underline);
            lblFrancais.ForeColor =  SystemColors.HotTrack;
            lblFrancais.Cursor = Cursors.Hand;

            lblAnglais.Font = new Font("Microsoft Sans Serif", 9f);
            lblAnglais.ForeColor =  SystemColors.ControlText;
            lblAnglais.Cursor = Cursors.Default;

            // The path is the base directory plus a relative file name. LoadFile throws if the
            // file cannot be read as RTF.
            richTextBox1.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "params\\esc-an.rtf");
        }
        else
        {
            lblFrancais.Font = new Font("Microsoft Sans Serif", 9f);
            lblFrancais.ForeColor =  SystemColors.ControlText;
            lblFrancais.Cursor = Cursors.Default;

            lblAnglais.Font = new Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Underline);
            lblAnglais.ForeColor =  SystemColors.HotTrack;
            lblAnglais.Cursor = Cursors.Hand;

            richTextBox1.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "params\\esc-fr.rtf");
        }
    }

    #endregion
    #region Événements

    private void chkJeDeclare_CheckedChanged(object sender, EventArgs e)
    {
        // Unchecking the first box clears and disables the second box. That in turn disables
        // Accept through the second box's handler, so Accept stays enabled only while both boxes
        // are checked.
        if (chkJeDeclare.Checked == false) chkJaiPrisConnaissance.Checked = false;

        chkJaiPrisConnaissance.Enabled = chkJeDeclare.Checked;
    }

    private void chkJaiPrisConnaissance_CheckedChanged(object sender, EventArgs e)
    {
        btnAccepter.Enabled = chkJaiPrisConnaissance.Checked;
    }

    private void btnAccepter_Click(object sender, EventArgs e)
    {
        var entente = new EntenteService(Auth.Usager.Id,
                                         DateTime.Now,
                                         EntenteService.Type.rensatix);

        // Accepter is set only after Insert returns. If Insert throws, the form stays open, and a
        // later close still warns.
        entente.Insert();

        Accepter = true;
        Close();
    }

    private void frmEntenteServiceRensatix_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Any close without acceptance, including the title-bar button, asks for confirmation.
        // Answering No cancels the close and keeps the form open.
        if (Accepter == false)
        {
            string caption;
            if (Langue.IsAnglais()) caption = "Warning, the application will shutdown. Do you want to continue?";
            else caption = "Attention, l'application se fermera. Désirez-vous continuer ?";

            if (MessageBox.Show(caption,
                "Attention",
                MessageBoxButtons.YesNo).Equals(DialogResult.No))
                e.Cancel = true;
        }
    }

    #endregion

    private void lblFrancais_Click(object sender, EventArgs e)
    {
        // The captions and the agreement file are both reloaded on every click, even when French
        // is already shown.
        ChargerTraduction(false);
        ChoisirLangue(false);
    }

    private void lblAnglais_Click(object sender, EventArgs e)
    {
        ChargerTraduction(true);
        ChoisirLangue(true);
    }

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
        var resources = new ComponentResourceManager(typeof(frmEntenteServiceRensatix));
        qRibbonCaption1 = new QRibbonCaption();
        richTextBox1 = new RichTextBox();
        chkJeDeclare = new CheckBox();
        chkJaiPrisConnaissance = new CheckBox();
        btnAccepter = new QButton();
        lblFrancais = new Label();
        lblAnglais = new Label();
        ((ISupportInitialize)qRibbonCaption1).BeginInit();
        SuspendLayout();
        // 
        // qRibbonCaption1
        // 
        qRibbonCaption1.Location = new Point(0, 0);
        qRibbonCaption1.Name = "qRibbonCaption1";
        qRibbonCaption1.Size = new Size(933, 28);
        qRibbonCaption1.TabIndex = 1;
        qRibbonCaption1.TabStop = false;
        qRibbonCaption1.Text = "Entente de service Rensatix";
        // 
        // richTextBox1
        // 
        richTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        richTextBox1.Cursor = Cursors.Default;
        richTextBox1.Location = new Point(12, 64);
        richTextBox1.Name = "richTextBox1";
        richTextBox1.ReadOnly = true;
        richTextBox1.Size = new Size(909, 523);
        richTextBox1.TabIndex = 2;
        richTextBox1.TabStop = false;
        richTextBox1.Text = "";
        // 
        // chkJeDeclare
        // 
        chkJeDeclare.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        chkJeDeclare.AutoSize = true;
        chkJeDeclare.Location = new Point(12, 629);
        chkJeDeclare.Name = "chkJeDeclare";
        chkJeDeclare.Size = new Size(420, 19);
        chkJeDeclare.TabIndex = 3;
        chkJeDeclare.Text = "Je déclare que j'ai l'autorité pour accepter la présente entente de service";
        chkJeDeclare.UseVisualStyleBackColor = true;
        chkJeDeclare.CheckedChanged += chkJeDeclare_CheckedChanged;
        // 
        // chkJaiPrisConnaissance
        // 
        chkJaiPrisConnaissance.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        chkJaiPrisConnaissance.AutoSize = true;
        chkJaiPrisConnaissance.Enabled = false;
        chkJaiPrisConnaissance.Location = new Point(12, 654);
        chkJaiPrisConnaissance.Name = "chkJaiPrisConnaissance";
        chkJaiPrisConnaissance.Size = new Size(527, 19);
        chkJaiPrisConnaissance.TabIndex = 4;
        chkJaiPrisConnaissance.Text = "J'ai pris connaissance et j'accepte les termes et conditions de la présente entente de service";
        chkJaiPrisConnaissance.UseVisualStyleBackColor = true;
        chkJaiPrisConnaissance.CheckedChanged += chkJaiPrisConnaissance_CheckedChanged;
        // 
        // btnAccepter
        // 
        btnAccepter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnAccepter.Enabled = false;
        btnAccepter.Image = null;
        btnAccepter.Location = new Point(12, 684);
        btnAccepter.Name = "btnAccepter";
        btnAccepter.Size = new Size(75, 23);
        btnAccepter.TabIndex = 5;
        btnAccepter.Text = "Accepter";
        btnAccepter.Click += btnAccepter_Click;
        // 
        // lblFrancais
        // 
        lblFrancais.AutoSize = true;
        lblFrancais.Location = new Point(788, 46);
        lblFrancais.Name = "lblFrancais";
        lblFrancais.Size = new Size(54, 15);
        lblFrancais.TabIndex = 6;
        lblFrancais.Text = "Français";
        lblFrancais.Click += lblFrancais_Click;
        // 
        // lblAnglais
        // 
        lblAnglais.AutoSize = true;
        lblAnglais.Location = new Point(848, 46);
        lblAnglais.Name = "lblAnglais";
        lblAnglais.Size = new Size(47, 15);
        lblAnglais.TabIndex = 7;
        lblAnglais.Text = "Anglais";
        lblAnglais.Click += lblAnglais_Click;
        // 
        // frmEntenteServiceRensatix
        // 
        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(933, 715);
        Controls.Add(lblAnglais);
        Controls.Add(lblFrancais);
        Controls.Add(btnAccepter);
        Controls.Add(chkJaiPrisConnaissance);
        Controls.Add(chkJeDeclare);
        Controls.Add(richTextBox1);
        Controls.Add(qRibbonCaption1);
        Font = new Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 0);
        FormBorderStyle = FormBorderStyle.Fixed3D;
        Icon = (Icon)resources.GetObject("$this.Icon");
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmEntenteServiceRensatix";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Entente de service Rensatix";
        TopMost = true;
        FormClosing += frmEntenteServiceRensatix_FormClosing;
        ((ISupportInitialize)qRibbonCaption1).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
