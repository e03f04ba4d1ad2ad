/*
 * Edits the shipping dashboard defaults held on Singleton.GetInstance.SuccursaleActive: how many
 * past months to show, how many days after today to show, whether that day window is on by
 * default, and whether installation details are hidden. Chargement copies these values into the
 * controls. Save writes them back and calls UpdateParamLivEnCours. The day spinner drives the
 * hidden checkbox through numJourSuivant_ValueChanged, so the saved flag follows the spinner
 * whenever the spinner changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    public class frmParametresLivraisonEnCours : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Label label4;
        private NumericUpDown numJourSuivant;
        private Label label5;
        private Label label3;
        private NumericUpDown numDernierMois;
        private Label label2;
        private CheckBox chkJourSuivantActif;
        private CheckBox chkNePasAffIns;
        private System.ComponentModel.IContainer components = null;

        public frmParametresLivraisonEnCours()
        {
            InitializeComponent();
            this.ChargerTraduction();
            this.Chargement();
        }
        private void Chargement()
        {
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(new Control[] { this.numDernierMois, this.numJourSuivant, this.chkJourSuivantActif });
            this.numDernierMois.Value = RENSATIX.Entites.Singleton.GetInstance.SuccursaleActive.NbreDernierMoisDefault;
            this.chkJourSuivantActif.Checked = RENSATIX.Entites.Singleton.GetInstance.SuccursaleActive.JourSuivantActiverDefault;
            // Setting this value raises numJourSuivant_ValueChanged when it differs from the
            // starting value of 1, and that overwrites the checkbox set just above. A stored 0
            // unchecks it and a stored 5 checks it, while a stored 1 raises no event and keeps the
            // stored flag. The spinners keep their default 0–100 range, so a stored value outside
            // it throws.
            this.numJourSuivant.Value = RENSATIX.Entites.Singleton.GetInstance.SuccursaleActive.NbreJourSuivantDefault;
            this.chkNePasAffIns.Checked = RENSATIX.Entites.Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord;
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Shipping dashboard settings";
                qitmEnregistrer.Title = "Save";
                label2.Text = "Show last";
                label3.Text = "Month(s) by default";
                label5.Text = "Show";
                label4.Text = "Day(s) following today's date by default";
                chkJourSuivantActif.Text = "Show X day(s) following today's date activated by default";
                chkNePasAffIns.Text = "Do not display installation details";
            }
        }

        /// <summary>
        /// Closes without writing anything back, so SuccursaleActive keeps the values it had on
        /// load.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Convert.ToInt16 turns the decimal spinner values into short values, and with no
            // decimal places set they are always whole numbers.
            RENSATIX.Entites.Singleton.GetInstance.SuccursaleActive.NbreDernierMoisDefault = Convert.ToInt16(this.numDernierMois.Value);
            RENSATIX.Entites.Singleton.GetInstance.SuccursaleActive.NbreJourSuivantDefault = Convert.ToInt16(this.numJourSuivant.Value);
            RENSATIX.Entites.Singleton.GetInstance.SuccursaleActive.JourSuivantActiverDefault = this.chkJourSuivantActif.Checked;
            RENSATIX.Entites.Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord = this.chkNePasAffIns.Checked;
            RENSATIX.Entites.Singleton.GetInstance.SuccursaleActive.UpdateParamLivEnCours();

            this.Close();
        }

        private void numJourSuivant_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                int quantite = Convert.ToInt32(this.numJourSuivant.Value);
                // A quantity of 1 or more checks the hidden checkbox and 0 unchecks it, so the
                // default flag follows the spinner. Any exception here is ignored.
                if (!(quantite < 1))
                    this.chkJourSuivantActif.Checked = true;
                else
                    this.chkJourSuivantActif.Checked = false;
            }
            catch
            {

            }
        }



        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// numJourSuivant is set to 1 before its ValueChanged handler is attached, so building the
        /// form raises no event.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParametresLivraisonEnCours));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.numJourSuivant = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numDernierMois = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.chkJourSuivantActif = new System.Windows.Forms.CheckBox();
            this.chkNePasAffIns = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numJourSuivant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDernierMois)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(377, 28);
            this.qRibbonCaption1.TabIndex = 102;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Paramètres du tableau de bord des expéditions";
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Location = new System.Drawing.Point(0, 28);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(167, 30);
            this.qToolBar3.TabIndex = 103;
            this.qToolBar3.TabStop = false;
            this.qToolBar3.Text = "Outils";
            this.qToolBar3.ToolBarIndex = 0;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmEnregistrer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = RENSATIX.Strings.en_CA.Livraison.Fermer;
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(137, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(225, 15);
            this.label4.TabIndex = 128;
            this.label4.Text = "Jour(s) suivant la date du jour par défaut";
            // 
            // numJourSuivant
            // 
            this.numJourSuivant.Location = new System.Drawing.Point(89, 102);
            this.numJourSuivant.Name = "numJourSuivant";
            this.numJourSuivant.Size = new System.Drawing.Size(42, 21);
            this.numJourSuivant.TabIndex = 1;
            this.numJourSuivant.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numJourSuivant.ValueChanged += new System.EventHandler(this.numJourSuivant_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 104);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 15);
            this.label5.TabIndex = 126;
            this.label5.Text = "Afficher les";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(137, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 15);
            this.label3.TabIndex = 125;
            this.label3.Text = "Dernier(s) mois par défaut";
            // 
            // numDernierMois
            // 
            this.numDernierMois.Location = new System.Drawing.Point(89, 78);
            this.numDernierMois.Name = "numDernierMois";
            this.numDernierMois.Size = new System.Drawing.Size(42, 21);
            this.numDernierMois.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 15);
            this.label2.TabIndex = 123;
            this.label2.Text = "Afficher les";
            // 
            // chkJourSuivantActif
            // 
            this.chkJourSuivantActif.AutoSize = true;
            this.chkJourSuivantActif.Location = new System.Drawing.Point(12, 162);
            this.chkJourSuivantActif.Name = "chkJourSuivantActif";
            this.chkJourSuivantActif.Size = new System.Drawing.Size(348, 19);
            this.chkJourSuivantActif.TabIndex = 2;
            this.chkJourSuivantActif.Text = "Afficher les X jour(s) suivant la date du jour activé par défaut";
            this.chkJourSuivantActif.UseVisualStyleBackColor = true;
            this.chkJourSuivantActif.Visible = false;
            // 
            // chkNePasAffIns
            // 
            this.chkNePasAffIns.AutoSize = true;
            this.chkNePasAffIns.Location = new System.Drawing.Point(20, 140);
            this.chkNePasAffIns.Name = "chkNePasAffIns";
            this.chkNePasAffIns.Size = new System.Drawing.Size(238, 19);
            this.chkNePasAffIns.TabIndex = 129;
            this.chkNePasAffIns.TabStop = false;
            this.chkNePasAffIns.Text = "Ne pas afficher les détails d\'installation";
            this.chkNePasAffIns.UseVisualStyleBackColor = true;
            // 
            // frmParametresLivraisonEnCours
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 173);
            this.Controls.Add(this.chkNePasAffIns);
            this.Controls.Add(this.chkJourSuivantActif);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numJourSuivant);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numDernierMois);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmParametresLivraisonEnCours";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Paramètres du tableau de bord des expéditions";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numJourSuivant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDernierMois)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
