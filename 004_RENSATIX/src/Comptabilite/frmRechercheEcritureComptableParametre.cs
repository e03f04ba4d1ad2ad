/*
 * Lets the current user switch one search preference on or off: whether accounting-entry searches
 * are limited to open periods. The constructor builds the controls, applies English labels when
 * that language is active, then reads the saved preference into the checkbox. Toggling the
 * checkbox enables the save button and raises a modified flag. Saving writes the checkbox state
 * back through the user preference object and clears both. On closing, a raised flag prompts the
 * user to save, so the close button and every other way of closing the form go through the same
 * check.
 */
using static RENSATIX.Entites.Parametre.Comptabilite;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Usager = RENSATIX.Entites.Parametre.Comptabilite.Usager;
using static RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX.Comptabilite
{
    public class frmRechercheEcritureComptableParametre : QRibbonForm
    {
        /// <summary>
        /// Raised by any toggle of the checkbox, even one that puts back the loaded value, and
        /// lowered only by Enregistrer; the closing handler reads it to decide whether to prompt.
        /// </summary>
        private bool isModify = false;

        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar3;
        private QToolItem qitmAnnuler;
        private QToolItem qitmEnregistrer;
        private CheckBox chkAPartirPeriodeOuverte;
        private IContainer components = null;

        public frmRechercheEcritureComptableParametre()
        {
            this.InitializeComponent();
            this.ChargerTraduction();
            // Chargement must run after InitializeComponent, because it overwrites the designer's
            // checkbox text and its default checked state.
            this.Chargement();
        }

        private void ChargerTraduction()
        {
            // Only English overrides are applied here; the French labels come from the designer.
            if (Langue.IsAnglais())
            {
                this.Text = "Settings";
                this.qitmAnnuler.Title = "Close";
                this.qitmEnregistrer.Title = "Save";
            }
        }

        private void Chargement()
        {
            Exercice.Periode PremierePeriodeOuverte = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPremierePeriodeOuverte();
            if (Langue.IsAnglais())
            {
                chkAPartirPeriodeOuverte.Text = "Search only the accounting entries for open periods. If unchecked, the system will search in all accounting entries and it may be possible to notice a drop in performance.";
            }
            else
            {
                chkAPartirPeriodeOuverte.Text = "Rechercher seulement les écritures comptables des périodes ouvertes. Si décoché, le système recherchera dans toutes les écritures comptables et il serait possible de remarquer une baisse de performance.";
            }

            Usager Preference1 = new Usager(1, Auth.Usager.Id);

            // The stored value is assigned before the handler is attached on the next line, so
            // loading it does not count as a user change. Attaching first would enable the save
            // button whenever the stored value differs from the designer's checked default.
            chkAPartirPeriodeOuverte.Checked = Preference1.RechercheEcritureComptablePeriodeOuverte;
            chkAPartirPeriodeOuverte.CheckedChanged += chkAPartirPeriodeOuverte_CheckedChanged;
        }

        /// <summary>
        /// Writes the checkbox state for the current user, then disables the save button and clears
        /// the modified flag so that closing no longer prompts.
        /// </summary>
        private bool Enregistrer()
        {
            Usager Preference1 = new Usager(1, Auth.Usager.Id);
            Preference1.UpdateRechercheEcritureComptablePeriodeOuverte(chkAPartirPeriodeOuverte.Checked);

            this.qitmEnregistrer.Enabled = false;
            isModify = false;

            return true;
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        private void chkAPartirPeriodeOuverte_CheckedChanged(object sender, EventArgs e)
        {
            this.qitmEnregistrer.Enabled = true;
            this.isModify = true;
        }

        private void frmRechercheEcritureComptableParametre_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                {
                    message = "Some changes have been made to the settings. Do you want to save?";
                }
                else
                {
                    message = "Certaines modifications ont été apporté aux paramètres. Désirez-vous enregistrer?";
                }

                // Yes saves before the form closes and No closes without saving; the close is
                // cancelled only when Enregistrer returns false.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Enregistrer();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheEcritureComptableParametre));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.chkAPartirPeriodeOuverte = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(516, 28);
            this.qRibbonCaption1.TabIndex = 103;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Paramètres";
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Location = new System.Drawing.Point(-1, 27);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(167, 30);
            this.qToolBar3.TabIndex = 104;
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
            this.qitmAnnuler.Title = global::RENSATIX.Strings.en_CA.Livraison.Fermer;
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // chkAPartirPeriodeOuverte
            // 
            this.chkAPartirPeriodeOuverte.Checked = true;
            this.chkAPartirPeriodeOuverte.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAPartirPeriodeOuverte.Location = new System.Drawing.Point(32, 71);
            this.chkAPartirPeriodeOuverte.Name = "chkAPartirPeriodeOuverte";
            this.chkAPartirPeriodeOuverte.Size = new System.Drawing.Size(454, 67);
            this.chkAPartirPeriodeOuverte.TabIndex = 105;
            this.chkAPartirPeriodeOuverte.TabStop = false;
            this.chkAPartirPeriodeOuverte.Text = resources.GetString("chkAPartirPeriodeOuverte.Text");
            this.chkAPartirPeriodeOuverte.UseVisualStyleBackColor = true;
            // 
            // frmRechercheEcritureComptableParametre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 161);
            this.Controls.Add(this.chkAPartirPeriodeOuverte);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar3);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmRechercheEcritureComptableParametre";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Paramètres";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRechercheEcritureComptableParametre_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
