using System.Windows.Forms;
using System.Drawing;
using RENSATIX.Entites;
using System;

namespace RENSATIX
{
    public class frmVisionner : Form
    {
        private Stock s;
        private LocalisationStock locStock;
        private EtiquetteStock ettStock;
        private Etiquette ett;
        private Localisation loc;
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private System.ComponentModel.IContainer components = null;

        public frmVisionner(Stock s, LocalisationStock locStock, EtiquetteStock ettStock, bool testEtiquette)
        {
            InitializeComponent();
            if (Langue.IsAnglais() == true)
            {
                this.Text = "Preview";
            }
            this.s = s;
            this.locStock = locStock;
            this.ettStock = ettStock;
            if (testEtiquette == false)
            {
                if (locStock != null)
                    this.loc = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(locStock.idLocalisation, null, null);
                else
                    this.loc = new Localisation();
            }
            else
            {
                this.loc = new Localisation(0, 0, "A2", Localisation.Type.localisation, string.Empty, false, null, false, false, false, false);
            }
        }
        private void frmVisionner_Load(object sender, EventArgs e)
        {
            this.ett = new Etiquette(this.s, this.locStock, "", this.ettStock);
        }
        private void frmVisionner_Paint(object sender, PaintEventArgs e)
        {
            this.ett = new Etiquette(this.s, this.locStock, "", this.ettStock);
            this.Size = ett.paintEtiquettes(e.Graphics, ettStock, loc);
        }
        // Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVisionner));
            this.SuspendLayout();
            //
            //frmVisionner
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(253, 0);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmVisionner";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Tag = "Visionnement";
            this.Text = "Visionnement";
            this.Load += new System.EventHandler(this.frmVisionner_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmVisionner_Paint);
            this.ResumeLayout(false);

        }
    }
}
