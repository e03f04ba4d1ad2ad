/*
 * Shows a due reminder and lets the user cancel it or move it to a new date. The constructor fills
 * the period combo, then loads either a backorder line or a transaction depending on the
 * reminder's type. The combo and the date picker drive each other: a preset moves the picker's
 * date, and a date picked by hand switches the combo to "Custom". Confirm writes the outcome into
 * the reminder, calls Update and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmRappel : QRibbonForm
    {
        /// <summary>
        /// Reminder being handled: the constructor reads it to fill the display, and
        /// btnConfirmer_Click changes and saves it.
        /// </summary>
        private RENSATIX.Entites.Rappel rappel;

        // Constructor
        public frmRappel(RENSATIX.Entites.Rappel rappel)
        {
            InitializeComponent();
            // Runs after InitializeComponent because it overwrites label texts that the designer
            // sets.
            ChargerTraduction();

            this.rappel = rappel;
            
            #region "Gestion des dates de rappel"

            // The item order is a contract. Both switch statements read indices 0 to 6 as cancel,
            // +1, +2, +3, +5 and +7 days, then custom. Both language lists must keep the same
            // order.
            if (!Langue.IsAnglais())
            {
                cmbDateRappel.Items.Add("Annuler le rappel");
                cmbDateRappel.Items.Add("Reporter 1 journée");
                cmbDateRappel.Items.Add("Reporter 2 journées");
                cmbDateRappel.Items.Add("Reporter 3 journées");
                cmbDateRappel.Items.Add("Reporter 5 journées");
                cmbDateRappel.Items.Add("Reporter 7 journées");
                cmbDateRappel.Items.Add("Personnaliser");
            }
            else
            {
                cmbDateRappel.Items.Add("Canceled the reminder");
                cmbDateRappel.Items.Add("Postpone 1 day");
                cmbDateRappel.Items.Add("Postpone 2 days");
                cmbDateRappel.Items.Add("Postpone 3 days");
                cmbDateRappel.Items.Add("Postpone 5 days");
                cmbDateRappel.Items.Add("Postpone 7 days");
                cmbDateRappel.Items.Add("Custom");
            }

            // Cancel is the default choice. Going from -1 to 0 fires
            // cmbDateRappel_SelectedIndexChanged, which clears the picker text.
            cmbDateRappel.SelectedIndex = 0;

            #endregion

            // Only backorder and transaction reminders fill a section. For any other type,
            // grpCommande and pnlTransac both stay hidden.
            switch (this.rappel.TypeDeRappel)
            {
                case RENSATIX.Entites.Rappel.Type.backOrder:

                    // Load the backorder
                    RENSATIX.Entites.DetailCommande dc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(this.rappel.IdDetailCommande);

                    // Display
                    // Vérifier si le rappel est la journée même de la réception prévue
                    if ((dc.dateLivraisonPrevue.Date - this.rappel.DateDeRappel).TotalDays != 0)
                    {
                        // The day gap is the expected delivery date minus the reminder date. For
                        // example, delivery on the 10th with a reminder on the 7th gives 3.
                        // Math.Abs turns a reminder set after delivery into a positive count too.
                        if (Langue.IsAnglais())
                            lblCommentaireDuProgrammeur.Text = "This product : " + RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParId(dc.idProduit) + " is backordered and you have chosen a reminder of " + Math.Abs((dc.dateLivraisonPrevue.Date - this.rappel.DateDeRappel).TotalDays).ToString() + " day(s) before the approximate date of possibility of reception.";
                        else
                            lblCommentaireDuProgrammeur.Text = "Le produit : " + RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParId(dc.idProduit) + " est en rupture de stock et vous avez choisi un rappel de " + Math.Abs((dc.dateLivraisonPrevue.Date - this.rappel.DateDeRappel).TotalDays).ToString() + " jour(s) avant la date prévue de réception.";

                    }
                    else
                    {
                        // A gap of exactly zero days means the reminder falls on the expected
                        // delivery day.
                        if (Langue.IsAnglais())
                            lblCommentaireDuProgrammeur.Text = "This product : " + RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParId(dc.idProduit) + " is backordered and you have chosen a reminder the same day of the approximate date of possibility of reception.";
                        else
                            lblCommentaireDuProgrammeur.Text = "Le produit : " + RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParId(dc.idProduit) + " est en rupture de stock et vous avez choisi un rappel la journée même de la date de réception prévue.";
                    }

                    // grpCommande is hidden in the designer and shown only for backorders. Its
                    // fields come from the detail line's order, supplier, quantity and unit ids.
                    grpCommande.Visible = true;
                    txtNoComm.Text = RENSATIX.Entites.CommandeFournisseur.GetCommandeNoParId(dc.idCommande);
                    txtFourn.Text = RENSATIX.Entites.CommandeFournisseur.GetFournisseurParCommande(dc.idCommande);
                    txtDate.Text = dc.dateLivraisonPrevue.ToLongDateString();
                    txtAComm.Text = Methodes.DecimalToString(dc.qteCommande);
                    txtUm.Text = RENSATIX.Entites.Mesure.GetCodeParId(dc.idUMesure);
                    break;

                case RENSATIX.Entites.Rappel.Type.transaction:
                    // At the form size set in frmRappel_Shown, the panel's designer position
                    // (y=218) falls outside the window. It is moved up to the top-left area
                    // instead.
                    pnlTransac.Location = new Point(12, 33);
                    pnlTransac.Visible = true;

                    RENSATIX.Entites.Transactionsss transaction = RENSATIX.Entites.Transactionsss.GetTransactionParId(rappel.IdTransaction);
                    // The reference shown here is parsed back to an int in txtTransaction_Click.
                    txtTransaction.Text = transaction.Reference.ToString();
                    txtClient.Text = transaction.NomClient;

                    break;
            }

            // Suite du chargement de l'information
            lblCommentaireRappel.Text = this.rappel.Commentaire;
            // The user name is filled for both reminder types.
            txtUsager.Text = RENSATIX.Entites.Usager.GetNomUsagerParId(this.rappel.IdUsager);

        }

        private void ChargerTraduction()
        {
            // French texts come from the designer, so only English needs replacing. label8 is
            // translated separately in frmRappel_Shown.
            if (RENSATIX.Langue.IsAnglais() == true)
            {
                this.Text = "Reminder";
                label2.Text = "Order #";
                label3.Text = "Supplier";
                label4.Text = "Approx date";
                label5.Text = "Unit of mes.";
                label6.Text = "To order";
                label1.Text = "User";
                label16.Text = "Reminder date";
            }
        }

        //Action pour chaque choix d'une période de rappel
        private void cmbDateRappel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Presets set the picker to now plus the offset. For example, index 4 gives now + 5
            // days. Custom (6) has no case, so a date the user picked is kept when
            // dtpRappel_DateValide selects it.
            switch (cmbDateRappel.SelectedIndex)
            {
                case -1:
                case 0: dtpRappel.txtDate.ResetText();
                    break;
                case 1: dtpRappel.Date = DateTime.Now.AddDays(1);
                    break;
                case 2: dtpRappel.Date = DateTime.Now.AddDays(2);
                    break;
                case 3: dtpRappel.Date = DateTime.Now.AddDays(3);
                    break;
                case 4: dtpRappel.Date = DateTime.Now.AddDays(5);
                    break;
                case 5: dtpRappel.Date = DateTime.Now.AddDays(7);
                    break;
            }
        }

        // LE BOUTON CONFIRMER
        private void btnConfirmer_Click(object sender, EventArgs e)
        {
            // Déterminer la date du rappel
            switch (cmbDateRappel.SelectedIndex)
            {
                // -1 or 0 marks the reminder as processed and leaves its date alone. Indices 1 to
                // 5 recompute from DateTime.Now at click time rather than reading the picker.
                // Custom takes the picker's date.
                case -1:
                case 0: rappel.Traite = true;
                    break;
                case 1: rappel.DateDeRappel = DateTime.Now.AddDays(1);
                    break;
                case 2: rappel.DateDeRappel = DateTime.Now.AddDays(2);
                    break;
                case 3: rappel.DateDeRappel = DateTime.Now.AddDays(3);
                    break;
                case 4: rappel.DateDeRappel = DateTime.Now.AddDays(5);
                    break;
                case 5: rappel.DateDeRappel = DateTime.Now.AddDays(7);
                    break;
                default: rappel.DateDeRappel = dtpRappel.Date;
                    break;
            }

            // The reminder is saved before the form closes.
            rappel.Update();

            this.Close();
        }

        private void txtNoComm_Click(object sender, EventArgs e)
        {

            // Looks the purchase order up by the number shown and opens it modally in historique
            // mode.
            frmBonDeCommande bc = new frmBonDeCommande(RENSATIX.Entites.CommandeFournisseur.GetCommandeParNumero(txtNoComm.Text), frmBonDeCommande.Provenance.historique, false);
            bc.ShowDialog();

        }

        private void frmRappel_Shown(object sender, EventArgs e)
        {
            // Shrinks the window to the top area, cutting off the lower part of the designer
            // layout.
            this.Size = new Size(670, 227);
            if (Langue.IsAnglais() == true)
            {
                label8.Text = "Customer";
            }

        }

        private void txtTransaction_Click(object sender, EventArgs e)
        {
            // Converts the displayed reference to an int and maps it to a transaction id before
            // opening that transaction modally.
            frmTransaction2 form = new frmTransaction2(RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(Convert.ToInt32(txtTransaction.Text)));
            form.ShowDialog();
        }

        private void dtpRappel_DateValide(object sender, EventArgs e)
        {
            // Any valid date picked by hand selects "Custom", so Confirm uses the picker's date.
            cmbDateRappel.SelectedIndex = 6;
        }
    }
}
