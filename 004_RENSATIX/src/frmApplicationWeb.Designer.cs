namespace RENSATIX
{
    partial class frmApplicationWeb
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmApplicationWeb));
            this.qcAPropos = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.webBrowser = new Microsoft.Web.WebView2.WinForms.WebView2();
            ((System.ComponentModel.ISupportInitialize)(this.qcAPropos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.webBrowser)).BeginInit();
            this.SuspendLayout();
            // 
            // qcAPropos
            // 
            this.qcAPropos.Location = new System.Drawing.Point(0, 0);
            this.qcAPropos.Name = "qcAPropos";
            this.qcAPropos.Size = new System.Drawing.Size(1216, 28);
            this.qcAPropos.TabIndex = 31;
            this.qcAPropos.Text = "Application web";
            // 
            // webBrowser
            // 
            this.webBrowser.AllowExternalDrop = true;
            this.webBrowser.CausesValidation = false;
            this.webBrowser.CreationProperties = null;
            this.webBrowser.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 28);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(1216, 862);
            this.webBrowser.TabIndex = 32;
            this.webBrowser.ZoomFactor = 1D;
            this.webBrowser.CoreWebView2InitializationCompleted += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2InitializationCompletedEventArgs>(this.webBrowser_CoreWebView2InitializationCompleted);
            this.webBrowser.NavigationStarting += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs>(this.webBrowser_NavigationStarting);
            this.webBrowser.NavigationCompleted += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs>(this.webBrowser_NavigationCompleted);
            this.webBrowser.WebMessageReceived += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2WebMessageReceivedEventArgs>(this.webBrowser_WebMessageReceived);
            // 
            // frmApplicationWeb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1216, 890);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.qcAPropos);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmApplicationWeb";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Application web";
            this.Load += new System.EventHandler(this.frmFormation2_Load);
            this.Shown += new System.EventHandler(this.frmFormation2_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qcAPropos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.webBrowser)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qcAPropos;
        private Microsoft.Web.WebView2.WinForms.WebView2 webBrowser;
    }
}
