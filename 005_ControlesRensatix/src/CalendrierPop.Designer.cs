namespace ControlesRensatix
{
    partial class CalendrierPop
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendrierPop));
            this.mthCalendrier = new System.Windows.Forms.MonthCalendar();
            this.SuspendLayout();
            // 
            // mthCalendrier
            // 
            this.mthCalendrier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mthCalendrier.Location = new System.Drawing.Point(0, 0);
            this.mthCalendrier.MaxSelectionCount = 1;
            this.mthCalendrier.Name = "mthCalendrier";
            this.mthCalendrier.TabIndex = 0;
            this.mthCalendrier.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.mthCalendrier_DateSelected);
            // 
            // CalendrierPop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(227, 162);
            this.Controls.Add(this.mthCalendrier);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CalendrierPop";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Calendrier";
            this.Leave += new System.EventHandler(this.CalendrierPop_Leave);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MonthCalendar mthCalendrier;
    }
}
