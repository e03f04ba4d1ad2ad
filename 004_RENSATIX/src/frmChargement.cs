/*
 * Shows a fixed, always-on-top, centred window captioned "Chargement" with an animated progress
 * panel and no close, minimise or maximise buttons, and has no logic beyond building its controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using DevExpress.XtraWaitForm;
using DevExpress.Utils;
namespace RENSATIX
{
    public class frmChargement : QRibbonForm
    {
        private QRibbonCaption qRibbonCaption1;
        private ProgressPanel progressPanel1;
        private IContainer components = null;

        public frmChargement()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended while control properties are set, then resumes once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.qRibbonCaption1 = new QRibbonCaption();
            this.progressPanel1 = new ProgressPanel();
            ((ISupportInitialize)this.qRibbonCaption1).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new Size(370, 23);
            this.qRibbonCaption1.TabIndex = 2;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Chargement";
            // 
            // progressPanel1
            // 
            this.progressPanel1.AnimationSpeed = 3F;
            this.progressPanel1.Appearance.BackColor = Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new Point(60, 45);
            this.progressPanel1.LookAndFeel.SkinName = "Office 2013";
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.TabIndex = 2;
            this.progressPanel1.Text = "progressPanel1";
            // 
            // frmChargement
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(370, 133);
            this.ControlBox = false;
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.progressPanel1);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChargement";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Chargement";
            this.TopMost = true;
            ((ISupportInitialize)this.qRibbonCaption1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
