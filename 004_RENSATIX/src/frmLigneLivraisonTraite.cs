/*
 * A dialog for entering how much of one delivery line is prepared or shipped, turning the typed
 * amount into the line's new running total. The constructor stores the mode, product, stock,
 * category and line, sets the label texts, then shows the box size and what remains to deliver.
 * Confirming reads a signed amount, converts boxes to units if asked, adds it to the line's
 * current prepared or shipped total, then adjusts and clamps the result. The caller reads Cancel
 * and QteSaisie after the form closes: Confirm sets the total with Cancel false, Remove sets zero
 * with Cancel false, and Close sets zero with Cancel true.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.LivraisonsLocalisation;
using static RENSATIX.Entites.Transaction;
using RENSATIX.Flickering;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace RENSATIX
{
    public class frmLigneLivraisonTraite : QRibbonForm
    {
        public enum ModeTraite
        {
            preparation,
            expedition,
        }

        /// <summary>
        /// Keystrokes are tested with "1" appended, so partial inputs still match. For example, "-"
        /// becomes "-1" and "12." becomes "12.1", and both pass. reg allows one decimal point; reg2
        /// allows digits only and is used in box mode.
        /// </summary>
        private Regex reg = new Regex("^-?\\d+[.]?\\d*$");
        private Regex reg2 = new Regex("^-?\\d+?\\d*$");
        ModeTraite mode;
        Stock stck;
        Produit prod;
        Categories cat;
        Traite liv;
        /// <summary>
        /// Starts true, so closing the window any way other than Confirm or Remove reads as a
        /// cancel.
        /// </summary>
        public bool Cancel = true;
        /// <summary>
        /// Holds the new cumulative prepared or shipped total, not the amount typed.
        /// </summary>
        public decimal QteSaisie;

        private IContainer components = null;
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmAnnuler;
        private QToolItem qitmConfirmer;
        private Label label1;
        private TextBox txtQteSaisie;
        private Label label2;
        private Label label4;
        private CustomPanel customPanel1;
        private Label lblRestantLivre;
        private Label lblQteBoite;
        private RadioButton rdxQuantite;
        private RadioButton rdxBoite;
        private Label label3;
        private QToolItem qitmAnnulerExp;

        /// <summary>
        /// ChargerTraduction must run before Chargement, because Chargement overwrites label2 with
        /// text that includes the unit.
        /// </summary>
        public frmLigneLivraisonTraite(ModeTraite modetraitement, Produit produit, Stock stock, Categories categorie, Traite lignetraite)
        {
            InitializeComponent();
            mode = modetraitement;
            stck = stock;
            prod = produit;
            cat = categorie;
            liv = lignetraite;

            ChargerTraduction();
            Chargement();

            txtQteSaisie.Focus();
        }

        #region  TRADUCTION

        public void ChargerTraduction()
        {
            // The French text is chosen by mode first; the English block then overrides it when
            // English is active.
            if (mode == ModeTraite.expedition)
                label1.Text = "Veuillez saisir la quantité que vous expédiez";
            else if (mode == ModeTraite.preparation)
                label1.Text = "Veuillez saisir la quantité que vous préparez";

            if (Langue.IsAnglais())
            {
                if (mode == ModeTraite.expedition)
                    label1.Text = "Please enter the shipped quantity";
                else if (mode == ModeTraite.preparation)
                    label1.Text = "Please enter the prepared quantity";

                label2.Text = "Total qty by the box";
                label4.Text = "Quantity to ship";
                rdxQuantite.Text = "By quantity";
                rdxBoite.Text = "By box";
                label3.Text = "* If you want to decrease the quantity, please enter the negative quantity";
                qitmAnnuler.Title = "Close";
                qitmConfirmer.Title = "Confirm";
                qitmAnnulerExp.Title = "Remove the quantity";
            }
        }

        #endregion

        public void Chargement()
        {
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { txtQteSaisie });

            if (Langue.IsAnglais())
                label2.Text = liv.UM.ToUpper() + " total by the box";
            else
                label2.Text = liv.UM.ToUpper() + " total par boîte";

            if (stck.ContenantTotal > 0)
            {//DEJA CONVERTI EN METHODES.DECIMALTOSTRING POUR L'AFFICHAGE
                decimal nQte = Convert.ToDecimal(liv.QteLivreParVendeur) / stck.ContenantTotal;
                // The remaining quantity is counted in boxes: ordered 30, shipped 6, box 8 gives
                // 24 / 8 = 3 boxes.
                decimal nResteALivrer = Convert.ToDecimal((Convert.ToDecimal(liv.QteLivreParVendeur) - Convert.ToDecimal(liv.QteReelleExpedie)) / stck.ContenantTotal);
                string sQteAtteindre = string.Format("{0} {1}", Methodes.DecimalToString(liv.QteLivreParVendeur - liv.QteReelleExpedie), liv.UM);
                lblQteBoite.Text = string.Format("{0} {1}", Methodes.DecimalToString(stck.ContenantTotal), liv.UM);

                if (Langue.IsAnglais())
                {
                    // A whole number of boxes is shown with N0. A fraction such as 2.5 goes
                    // through DecimalToString.
                    lblRestantLivre.Text = (nResteALivrer % 1 == 0 ? nResteALivrer.ToString("N0") : Methodes.DecimalToString(nResteALivrer)) + " box(es) / " + sQteAtteindre;
                }
                else
                {
                    lblRestantLivre.Text = (nResteALivrer % 1 == 0 ? nResteALivrer.ToString("N0") : Methodes.DecimalToString(nResteALivrer)) + " boite(s) / " + sQteAtteindre;
                }
            }
            else
            {
                // Without a box size only units can be shown, so both radio buttons are hidden and
                // box entry is impossible.
                string sQteAtteindre = string.Format("{0} {1}", Methodes.DecimalToString(liv.QteLivreParVendeur - liv.QteReelleExpedie), liv.UM);

                lblQteBoite.Text = "N/A";

                if (Langue.IsAnglais())
                {
                    lblRestantLivre.Text = sQteAtteindre;
                }
                else
                {
                    lblRestantLivre.Text = sQteAtteindre;
                }

                rdxBoite.Visible = false;
                rdxQuantite.Visible = false;
            }
        }

        #region MENU

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            QteSaisie = 0;
            Cancel = true;
            Close();
        }

        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Empty input keeps the dialog open and highlights the field. TextChanged clears the
            // highlight.
            if (string.IsNullOrWhiteSpace(txtQteSaisie.Text))
            {
                txtQteSaisie.Focus();
                txtQteSaisie.BackColor = Util.GetCouleurTextbox;
                return;
            }

            int signe = 1;
            string valeur = txtQteSaisie.Text.Trim();

            // A leading minus is kept in signe and stripped from valeur, so champDecimal parses
            // only the magnitude and the sign is applied after adjustment.
            if (txtQteSaisie.Text.IndexOf('-') == 0)
            {
                signe = -1;
                valeur = valeur.Substring(1, valeur.Length - 1);
            }

            decimal nQte = Methodes.champDecimal(valeur);

            //  COVERTION EN DECIMAL SI BOITE
            if (rdxBoite.Checked && stck.ContenantTotal > 0)
            {
                // Boxes are truncated to whole boxes, then multiplied by the box size and rounded
                // to 4 decimals. For example, 2.7 boxes with a box of 8 gives 2 × 8 = 16 units.
                nQte = Convert.ToDecimal(Math.Round(Convert.ToInt32(Math.Truncate(nQte)) * stck.ContenantTotal, 4, MidpointRounding.AwayFromZero));
            }

            // The typed magnitude is adjusted before the sign is applied and before it is added to
            // any existing total.
            Methodes.AjusterQuantite(prod, stck, cat, ref nQte);

            Detail d = null;

            if (mode == ModeTraite.expedition)
            {
                //  LA QTE EXPEDIEE EST LA SOMME DE LA QTE EXPEDIEE PRECEDEMMENT (OU ZERO) + LA QTE SAISIE
                nQte = Convert.ToDecimal(liv.QteReelleExpedie) + nQte * signe;

                //  CONTROLE LA QUANTITE A EXPEDIER -  QTE PREPARE
                // BUG RENGLEMENT MODE EXPEDITION SANS PREPARATION
                if (((liv.QteReellePrepare > 0) || Singleton.GetInstance.Parametre.ObligerPreparationAvantExpedition) && nQte > Convert.ToDecimal(liv.QteReellePrepare))
                {
                    // For example, prepared 10, already shipped 6, typed 5 gives a total of 11,
                    // which is over 10. The message is shown and the dialog stays open, so nothing
                    // is returned.
                    string msg = string.Format("La quantité expédiée {0} ne peut pas être supérieure à la quantité préparée {1}", Methodes.DecimalToString(nQte) + " " + liv.UM, Methodes.DecimalToString(liv.QteReellePrepare) + " " + liv.UM);
                    if (Langue.IsAnglais())
                        msg = string.Format("The shipped quantity {0} cannot be greater than the prepared quantity {1}", Methodes.DecimalToString(nQte) + " " + liv.UM, Methodes.DecimalToString(liv.QteReellePrepare) + " " + liv.UM);
                    MessageBox.Show(msg, "Attention");
                    txtQteSaisie.BackColor = Util.GetCouleurTextbox;
                    txtQteSaisie.Focus();
                    return;
                }
            }
            else
            {// PREPARATION
                // Preparation adds the signed amount to the prepared total. It is not checked
                // against the shipped quantity here.
                nQte = Convert.ToDecimal(liv.QteReellePrepare) + nQte * signe;
            }

            //  PATCH AJOUT
            d = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(liv.IdLigneTransaction);
            // The sign of the sold quantity on the transaction detail sets the allowed sign of the
            // total. For example, sold 12, prepared 3, typed -5 gives -2, which is forced to 0. A
            // negative sold line likewise cannot get a positive total.
            if (d.QteVendue < 0 && nQte > 0)
                nQte = 0;
            if (d.QteVendue > 0 && nQte < 0)
                nQte = 0;

            //  QTE TRAITEE IMPOSSIBLE APRES MODIFICATION SELON LES BAS DE COTES ARRONDIS
            Methodes.AjusterQuantite(prod, stck, cat, ref nQte);


            // The total is capped at the ordered quantity after the second adjustment, so the
            // adjustment cannot push it past the order.
            if (nQte > Convert.ToDecimal(liv.QteLivreParVendeur))
                nQte = Convert.ToDecimal(liv.QteLivreParVendeur);


            QteSaisie = nQte;

            Cancel = false;
            Close();
        }

        #endregion

        #region TEXTBOX

        /// <summary>
        /// The keystroke is inserted at the caret position to test the text as it would look after
        /// the key.
        /// </summary>
        private void txtQteSaisie_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
                return;
            if (!reg.IsMatch(txtQteSaisie.Text.Insert(txtQteSaisie.SelectionStart, e.KeyChar.ToString()) + "1"))
                e.Handled = true;
        }

        private void txtQteSaisie_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter confirms exactly as the toolbar button does. The handler never reads
                // sender or e, so nulls are acceptable.
                qitmConfirmer_MenuItemActivated(null, null);
            }
        }

        private void txtQteSaisie_Validating(object sender, CancelEventArgs e)
        {
            //  EVENEMENT TEXTBOX VIDE
            if (string.IsNullOrWhiteSpace(txtQteSaisie.Text))
                return;
        }

        private void txtQteSaisie_TextChanged(object sender, EventArgs e)
        {
            // Restores the normal background after Confirm has highlighted an empty or rejected
            // entry.
            txtQteSaisie.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Used in box mode. It is the same simulation as txtQteSaisie_KeyPress, but with no
        /// decimal point allowed.
        /// </summary>
        private void txtQteSaisiEntier_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
                return;
            if (!reg2.IsMatch(txtQteSaisie.Text.Insert(txtQteSaisie.SelectionStart, e.KeyChar.ToString()) + "1"))
                e.Handled = true;
        }

        #endregion

        /// <summary>
        /// Only the newly checked button acts, because the other button's handler sees Checked
        /// false. Removing a handler that is not attached has no effect, so the swap works in
        /// either direction. Decimals typed before the switch stay in the text and are truncated on
        /// Confirm.
        /// </summary>
        private void rdxBoite_CheckedChanged(object sender, EventArgs e)
        {
            if (rdxBoite.Checked)
            {
                txtQteSaisie.KeyPress -= this.txtQteSaisie_KeyPress;
                txtQteSaisie.KeyPress += this.txtQteSaisiEntier_KeyPress;
                txtQteSaisie.Focus();
            }
        }

        private void rdxQuantite_CheckedChanged(object sender, EventArgs e)
        {
            if (rdxQuantite.Checked)
            {
                // InitializeComponent attaches the decimal filter and checks rdxQuantite, so this
                // runs again only when switching back from box mode.
                txtQteSaisie.KeyPress += this.txtQteSaisie_KeyPress;
                txtQteSaisie.KeyPress -= this.txtQteSaisiEntier_KeyPress;
                txtQteSaisie.Focus();
            }
        }

        /// <summary>
        /// Unlike Close, this reports a confirmed total of zero, so the caller clears the prepared
        /// or shipped quantity.
        /// </summary>
        private void qitmAnnulerExp_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            QteSaisie = 0;
            Cancel = false;
            Close();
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
        /// Sets up the layout and the French default texts, which ChargerTraduction may replace. It
        /// also wires the event handlers and starts in quantity mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLigneLivraisonTraite));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmAnnulerExp = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtQteSaisie = new System.Windows.Forms.TextBox();
            this.rdxQuantite = new System.Windows.Forms.RadioButton();
            this.rdxBoite = new System.Windows.Forms.RadioButton();
            this.customPanel1 = new RENSATIX.Flickering.CustomPanel();
            this.lblRestantLivre = new System.Windows.Forms.Label();
            this.lblQteBoite = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.customPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(534, 29);
            this.qRibbonCaption1.TabIndex = 102;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = " ";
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
            this.qToolBar1.Size = new System.Drawing.Size(311, 34);
            this.qToolBar1.TabIndex = 279;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmAnnulerExp,
            this.qitmConfirmer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Fermer";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmAnnulerExp
            // 
            this.qitmAnnulerExp.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnulerExp.Icon")));
            this.qitmAnnulerExp.Title = "Supprimer la quantité";
            this.qitmAnnulerExp.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnulerExp_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(384, 18);
            this.label1.TabIndex = 280;
            this.label1.Text = "Veuillez saisir la quantité préparée supplémentaire";
            // 
            // txtQteSaisie
            // 
            this.txtQteSaisie.Location = new System.Drawing.Point(363, 69);
            this.txtQteSaisie.Name = "txtQteSaisie";
            this.txtQteSaisie.Size = new System.Drawing.Size(158, 24);
            this.txtQteSaisie.TabIndex = 281;
            this.txtQteSaisie.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQteSaisie.TextChanged += new System.EventHandler(this.txtQteSaisie_TextChanged);
            this.txtQteSaisie.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQteSaisie_KeyDown);
            this.txtQteSaisie.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQteSaisie_KeyPress);
            this.txtQteSaisie.Validating += new System.ComponentModel.CancelEventHandler(this.txtQteSaisie_Validating);
            // 
            // rdxQuantite
            // 
            this.rdxQuantite.AutoSize = true;
            this.rdxQuantite.Checked = true;
            this.rdxQuantite.Location = new System.Drawing.Point(354, 34);
            this.rdxQuantite.Name = "rdxQuantite";
            this.rdxQuantite.Size = new System.Drawing.Size(107, 22);
            this.rdxQuantite.TabIndex = 287;
            this.rdxQuantite.TabStop = true;
            this.rdxQuantite.Text = "Par quantité";
            this.rdxQuantite.UseVisualStyleBackColor = true;
            this.rdxQuantite.CheckedChanged += new System.EventHandler(this.rdxQuantite_CheckedChanged);
            // 
            // rdxBoite
            // 
            this.rdxBoite.AutoSize = true;
            this.rdxBoite.Location = new System.Drawing.Point(452, 34);
            this.rdxBoite.Name = "rdxBoite";
            this.rdxBoite.Size = new System.Drawing.Size(88, 22);
            this.rdxBoite.TabIndex = 288;
            this.rdxBoite.Text = "Par boîte";
            this.rdxBoite.UseVisualStyleBackColor = true;
            this.rdxBoite.CheckedChanged += new System.EventHandler(this.rdxBoite_CheckedChanged);
            // 
            // customPanel1
            // 
            this.customPanel1.Controls.Add(this.lblRestantLivre);
            this.customPanel1.Controls.Add(this.lblQteBoite);
            this.customPanel1.Controls.Add(this.label2);
            this.customPanel1.Controls.Add(this.label4);
            this.customPanel1.Location = new System.Drawing.Point(19, 103);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(507, 75);
            this.customPanel1.TabIndex = 286;
            // 
            // lblRestantLivre
            // 
            this.lblRestantLivre.AutoEllipsis = true;
            this.lblRestantLivre.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblRestantLivre.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRestantLivre.Location = new System.Drawing.Point(292, 41);
            this.lblRestantLivre.Name = "lblRestantLivre";
            this.lblRestantLivre.Size = new System.Drawing.Size(210, 22);
            this.lblRestantLivre.TabIndex = 319;
            this.lblRestantLivre.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblQteBoite
            // 
            this.lblQteBoite.AutoEllipsis = true;
            this.lblQteBoite.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblQteBoite.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblQteBoite.Location = new System.Drawing.Point(292, 12);
            this.lblQteBoite.Name = "lblQteBoite";
            this.lblQteBoite.Size = new System.Drawing.Size(210, 22);
            this.lblQteBoite.TabIndex = 317;
            this.lblQteBoite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 18);
            this.label2.TabIndex = 283;
            this.label2.Text = "Qté total par boîte";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(134, 18);
            this.label4.TabIndex = 285;
            this.label4.Text = "Quantité à expédier";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(17, 194);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(461, 17);
            this.label3.TabIndex = 289;
            this.label3.Text = "* Si vous désirez diminuer la quantité, veuillez saisir la quantité négative";
            // 
            // frmLigneLivraisonTraite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 218);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.rdxBoite);
            this.Controls.Add(this.rdxQuantite);
            this.Controls.Add(this.customPanel1);
            this.Controls.Add(this.txtQteSaisie);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmLigneLivraisonTraite";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " ";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.customPanel1.ResumeLayout(false);
            this.customPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
