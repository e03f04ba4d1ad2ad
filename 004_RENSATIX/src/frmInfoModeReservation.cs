/*
 * Shows a fixed-size dialog that explains the stock reservation modes and highlights the one a
 * category uses. The constructor builds the French labels, replaces them with English text when
 * Langue reports English, then appends the category description to the heading and bolds the
 * matching explanation. Chargement appends to text that ChargerTraduction may have replaced, so
 * the constructor must call them in this order.
 */
using Qios.DevSuite.Components.Ribbon;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    public class frmInfoModeReservation : QRibbonForm
    {
        public frmInfoModeReservation(RENSATIX.Entites.Categories categorie, bool ignorerReserve)
        {
            InitializeComponent();
            ChargerTraduction();
            // If this ran before ChargerTraduction, the English heading and label6 text would
            // overwrite what it writes.
            Chargement(categorie, ignorerReserve);
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Reservation method";
                lblCatEnCours.Text = "Current category : ";
                label1.Text = "Generates an automatic stock # at the order (Applies to products with a dye lot)";
                label4.Text = "Reserves the total quantity ordered in the inventory and it post into the bo report";
                label6.Text = "Reserves the available quantity in the inventory (Must be ordered from the purchase agreement)";
            }
        }

        private void Chargement(RENSATIX.Entites.Categories categorie, bool ignorerReserve)
        {
            // The description comes in the same language as the labels.
            string description;
            if (Langue.IsAnglais()) description = categorie.DescriptionAn;
            else description = categorie.DescriptionFr;
            if (categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.genereStock)
            {
                // For a description "Laine", the French heading becomes "Catégorie en cours :
                // Laine (#1)", with two spaces because both the base text and the format add one.
                lblCatEnCours.Text += string.Format(" {0} (#1)", description);
                label1.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold);
            }
            else if (categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.reserveQteDisponible)
            {

                lblCatEnCours.Text += string.Format(" {0} (#2)", description);
                label6.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold);
                // The replacement text only applies to mode 2; for other modes ignorerReserve has
                // no effect.
                if (ignorerReserve)
                {
                    if (Langue.IsAnglais())
                        label6.Text = "This product can be shipped with the condition that there is a quantity on hand or on order (Does not respect the order of priorities, makes no reservations and can not be ordered from the purchase agreement).";
                    else
                        label6.Text = "Ce produit peut être livré à la condition qu'il y est une quantité en main ou en commande (Ne respecte pas l'ordre des priorités, ne fait aucune réserve et ne peut être commandé à partir du bon de vente).";
                }
            }
            else
            {
                // Any other mode gets no number and no bold label.
                lblCatEnCours.Text += string.Format(" {0}", description);
            }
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
        /// The client area is 210 pixels high, so label4 and label5 (mode 3) sit below it and also
        /// start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmInfoModeReservation));
            qRibbonCaption1 = new QRibbonCaption();
            lblCatEnCours = new Label();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            ((ISupportInitialize)qRibbonCaption1).BeginInit();
            SuspendLayout();
            qRibbonCaption1.Location = new Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new Size(510, 28);
            qRibbonCaption1.TabIndex = 1;
            qRibbonCaption1.Text = "Mode de réservation";
            lblCatEnCours.Font = new Font("Microsoft Sans Serif", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCatEnCours.Location = new Point(0, 31);
            lblCatEnCours.Name = "lblCatEnCours";
            lblCatEnCours.Size = new Size(510, 61);
            lblCatEnCours.TabIndex = 2;
            lblCatEnCours.Text = "Catégorie en cours : ";
            lblCatEnCours.TextAlign = ContentAlignment.MiddleCenter;
            label1.Location = new Point(61, 101);
            label1.Name = "label1";
            label1.Size = new Size(437, 37);
            label1.TabIndex = 3;
            label1.Text = "Génère un no de stock automatique à la commande (S'applique aux produits ayant un lot de teinture)";
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label2.Location = new Point(12, 104);
            label2.Name = "label2";
            label2.Size = new Size(25, 26);
            label2.TabIndex = 4;
            label2.Text = "1";
            label3.AutoSize = true;
            label3.Font = new Font("Microsoft Sans Serif", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label3.Location = new Point(12, 159);
            label3.Name = "label3";
            label3.Size = new Size(25, 26);
            label3.TabIndex = 6;
            label3.Text = "2";
            label4.Location = new Point(67, 220);
            label4.Name = "label4";
            label4.Size = new Size(431, 37);
            label4.TabIndex = 5;
            label4.Text = "Réserve la quantité commandée totale dans l'inventaire et inscription dans le rapport des bo";
            label4.Visible = false;
            label5.AutoSize = true;
            label5.Font = new Font("Microsoft Sans Serif", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label5.Location = new Point(12, 226);
            label5.Name = "label5";
            label5.Size = new Size(25, 26);
            label5.TabIndex = 8;
            label5.Text = "3";
            label5.Visible = false;
            label6.Location = new Point(58, 150);
            label6.Name = "label6";
            label6.Size = new Size(444, 61);
            label6.TabIndex = 7;
            label6.Text = "Réserve la quantité disponible dans l'inventaire (Doit être commandé à partir du bon de vente)";
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(510, 210);
            Controls.Add(label5);
            Controls.Add(label6);
            Controls.Add(label3);
            Controls.Add(label4);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(lblCatEnCours);
            Controls.Add(qRibbonCaption1);
            Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "frmInfoModeReservation";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Mode de réservation";
            ((ISupportInitialize)qRibbonCaption1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private QRibbonCaption qRibbonCaption1;
        private Label lblCatEnCours;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private IContainer components = null;
    }
}
