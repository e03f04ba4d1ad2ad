/*
 * Opens a cash-count adjustment window for one or more balances. The constructor adds up each
 * balance's coin and bill counts into the spinners and remembers the total at that moment. Every
 * spinner change updates its own line value and calls CalculerTotal, which shows the new total and
 * how far it has fallen below the starting total. Printing copies the final counts into a balance,
 * which goes to the deposit-slip report if a printer is chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmBalanceAjustements : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Balances given by the caller. Their counts are summed into the spinners, and the first
        /// one is reused for printing when toutesLesSuccursales is false.
        /// </summary>
        private List<Entites.Balance> lstBalances;
        private bool toutesLesSuccursales = false;
        /// <summary>
        /// Current value of all counted money, rewritten by every CalculerTotal call.
        /// </summary>
        private double montantTotal = 0;
        /// <summary>
        /// Total fixed at the end of the constructor. CalculerTotal subtracts the live total from
        /// it to give the deducted amount.
        /// </summary>
        private double montantTotalOriginal = 0;
        private DateTime dateBalance = DateTime.Today.Date;

        public frmBalanceAjustements(List<Entites.Balance> lstBalances, bool toutesLesSuccursales, DateTime date)
        {
            InitializeComponent();
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(num5Sous,
                num10Sous,
                num25Sous,
                num50Sous,
                num1Dollar,
                num2Dollars,
                num5Dollars,
                num10Dollars,
                num20Dollars,
                num50Dollars,
                num100Dollars);
            Traduction();
            num100Dollars.Enter += EnterEvent;
            num10Dollars.Enter += EnterEvent;
            num10Sous.Enter += EnterEvent;
            num1Dollar.Enter += EnterEvent;
            num20Dollars.Enter += EnterEvent;
            num25Sous.Enter += EnterEvent;
            num2Dollars.Enter += EnterEvent;
            num50Dollars.Enter += EnterEvent;
            num50Sous.Enter += EnterEvent;
            num5Dollars.Enter += EnterEvent;
            num5Sous.Enter += EnterEvent;

            num100Dollars.Validating += ValidatingEvent;
            num10Dollars.Validating += ValidatingEvent;
            num10Sous.Validating += ValidatingEvent;
            num1Dollar.Validating += ValidatingEvent;
            num20Dollars.Validating += ValidatingEvent;
            num25Sous.Validating += ValidatingEvent;
            num2Dollars.Validating += ValidatingEvent;
            num50Dollars.Validating += ValidatingEvent;
            num50Sous.Validating += ValidatingEvent;
            num5Dollars.Validating += ValidatingEvent;
            num5Sous.Validating += ValidatingEvent;

            // Each label is preset to zero because ValueChanged fires only when a value really
            // changes. A denomination whose sum stays 0 would otherwise keep its designer
            // placeholder text.
            lbl100Dollard.Text = (0).ToString("C2");
            lbl50Dollard.Text = (0).ToString("C2");
            lbl20Dollard.Text = (0).ToString("C2");
            lbl10Dollard.Text = (0).ToString("C2");
            lbl5Dollard.Text = (0).ToString("C2");
            lbl2Dollard.Text = (0).ToString("C2");
            lbl1Dollard.Text = (0).ToString("C2");
            lbl50Sous.Text = (0).ToString("C2");
            lbl25Sous.Text = (0).ToString("C2");
            lbl10Sous.Text = (0).ToString("C2");
            lbl5Sous.Text = (0).ToString("C2");
            this.lstBalances = lstBalances;
            this.toutesLesSuccursales = toutesLesSuccursales;
            this.dateBalance = date;
            double fondCaisse = 0;
            double achatPetiteCaisse = 0;
            // Each += fires that spinner's ValueChanged handler, so line labels and totals update
            // during the loop. A sum above the spinner Maximum of 9999 makes NumericUpDown throw
            // ArgumentOutOfRangeException.
            foreach (Entites.Balance balance in lstBalances)
            {
                num5Sous.Value += balance.Sous5;
                num10Sous.Value += balance.Sous10;
                num25Sous.Value += balance.Sous25;
                num50Sous.Value += balance.Sous50;
                num1Dollar.Value += balance.Dollard1;
                num2Dollars.Value += balance.Dollard2;
                num5Dollars.Value += balance.Dollard5;
                num10Dollars.Value += balance.Dollard10;
                num20Dollars.Value += balance.Dollard20;
                num50Dollars.Value += balance.Dollard50;
                num100Dollars.Value += balance.Dollard100;
                fondCaisse += balance.MontantDepart;
                achatPetiteCaisse += balance.AchatPetiteCaisse;
            }
            // The order matters here. While the loop runs, montantTotalOriginal is still 0, so the
            // deducted box shows a negative figure. This call sets the real total, the next line
            // freezes it as the reference, and the second call redraws the deducted box as 0.00.
            CalculerTotal();
            montantTotalOriginal = montantTotal;
            CalculerTotal();

            txtFondCaisse.Text = fondCaisse.ToString("C2");
            txtAchatPetiteCaisse.Text = achatPetiteCaisse.ToString("C2");
            // The starting amount is the cash float minus petty-cash purchases. For example,
            // 200.00 - 35.50 gives 164.50.
            txtMontantDepart.Text = (fondCaisse - achatPetiteCaisse).ToString("C2");
        }

        /// <summary>
        /// Adds count × face value for each of the 11 denominations. For example, 3 quarters plus 2
        /// twenties gives 0.75 + 40 = 40.75. If the twenties then drop to 1, the total becomes
        /// 20.75 and the deducted amount is 40.75 - 20.75 = 20.00. Raising a count above its
        /// starting value makes the deducted amount negative.
        /// </summary>
        private void CalculerTotal()
        {
            montantTotal = Methodes.champDouble(num5Sous.Value) * 0.05 +
            Methodes.champDouble(num10Sous.Value) * 0.10 +
            Methodes.champDouble(num25Sous.Value) * 0.25 +
            Methodes.champDouble(num50Sous.Value) * 0.50 +
            Methodes.champDouble(num1Dollar.Value) +
            Methodes.champDouble(num2Dollars.Value) * 2 +
            Methodes.champDouble(num5Dollars.Value) * 5 +
            Methodes.champDouble(num10Dollars.Value) * 10 +
            Methodes.champDouble(num20Dollars.Value) * 20 +
            Methodes.champDouble(num50Dollars.Value) * 50 +
            Methodes.champDouble(num100Dollars.Value) * 100;
            txtMontantDeduit.Text = (montantTotalOriginal - montantTotal).ToString("C2");
            txtMontantTotal.Text = montantTotal.ToString("C2");
        }

        /// <summary>
        /// Selects the whole text on entry, so a typed number replaces the count instead of being
        /// added to it.
        /// </summary>
        private void EnterEvent(object sender, EventArgs e)
        {
            ((NumericUpDown)sender).Select(0, ((NumericUpDown)sender).Text.Length);
        }

        /// <summary>
        /// Only English text is set here. The French captions come from the designer and stay as
        /// they are otherwise.
        /// </summary>
        private void Traduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Cash balance - Adjustment";
                label27.Text = "Cash on hand";
                label13.Text = "Purchase petty cash";
                label15.Text = "Starting amount";
                label2.Text = "Deduct amount";
                label3.Text = "Total amount";
                btnImprimer.Text = "Print";
            }
        }

        /// <summary>
        /// An emptied spinner is reset to 0 so its value and the totals stay numeric. This triggers
        /// ValueChanged only if the value was not already 0.
        /// </summary>
        private void ValidatingEvent(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(((NumericUpDown)sender).Text)) ((NumericUpDown)sender).Value = 0;
        }

        /// <summary>
        /// Builds the balance to print from the counts on screen. If the dialog is cancelled, the
        /// method returns and the form stays open. For any other choice the form closes, but the
        /// report is printed only when the printer output is chosen.
        /// </summary>
        private void btnImprimer_Click(object sender, EventArgs e)
        {
            // With toutesLesSuccursales true, a fresh balance holds only the counts and date set
            // below. Otherwise, the first listed balance is used instead, which needs lstBalances
            // to have at least one item.
            Entites.Balance balance = new Entites.Balance();
            if (!toutesLesSuccursales)
            {
                balance = lstBalances.First();
            }
            // Convert.ToInt32 on a decimal rounds to the nearest integer. The spinners keep whole
            // counts, so the value passes through unchanged.
            balance.Sous5 = Convert.ToInt32(num5Sous.Value);
            balance.Sous10 = Convert.ToInt32(num10Sous.Value);
            balance.Sous25 = Convert.ToInt32(num25Sous.Value);
            balance.Sous50 = Convert.ToInt32(num50Sous.Value);
            balance.Dollard1 = Convert.ToInt32(num1Dollar.Value);
            balance.Dollard2 = Convert.ToInt32(num2Dollars.Value);
            balance.Dollard5 = Convert.ToInt32(num5Dollars.Value);
            balance.Dollard10 = Convert.ToInt32(num10Dollars.Value);
            balance.Dollard20 = Convert.ToInt32(num20Dollars.Value);
            balance.Dollard50 = Convert.ToInt32(num50Dollars.Value);
            balance.Dollard100 = Convert.ToInt32(num100Dollars.Value);
            balance.Date = dateBalance;
            frmImpressionDialog Dialog;
            // The report type is the same in both branches. Only the report title depends on the
            // language.
            if(!Langue.IsAnglais()) Dialog = new frmImpressionDialog(frmImpressionDialog.quelRapport.balanceCaisseBordereau, "BORDEREAU DE DÉPÔT", false);
            else Dialog = new frmImpressionDialog(frmImpressionDialog.quelRapport.balanceCaisseBordereau, "DEPOSIT SLIP", false);
            Dialog.ShowDialog();
            if (Dialog.SortieSelectionnee == frmImpressionDialog.Sortie.annule) return;
            // Printer name and copy count come from the user's choices in the dialog.
            System.Drawing.Printing.PrinterSettings ReglageImp = new System.Drawing.Printing.PrinterSettings();
            ReglageImp.PrinterName = Dialog.ImprimanteChoisie;
            ReglageImp.Copies = Dialog.NbrCopies;
            ImpTransaction impBiens = new ImpTransaction(ImpTransaction.AppelePar.balanceCaisseBordereau, ReglageImp);
            if (Dialog.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante) impBiens.ImprimerBalanceCaisseBordereau(balance, toutesLesSuccursales);
            Close();
        }

        /// <summary>
        /// Each denomination handler shows its own line value, count × face value, then
        /// recalculates the totals. For example, 7 nickels shows 0.35.
        /// </summary>
        private void num5Sous_ValueChanged(object sender, EventArgs e)
        {
            lbl5Sous.Text = Methodes.champDouble(Convert.ToInt32(num5Sous.Value) * 0.05).ToString("C2");
            CalculerTotal();
        }

        private void num10Sous_ValueChanged(object sender, EventArgs e)
        {
            lbl10Sous.Text = Methodes.champDouble(Convert.ToInt32(num10Sous.Value) * 0.10).ToString("C2");
            CalculerTotal();
        }

        private void num25Sous_ValueChanged(object sender, EventArgs e)
        {
            lbl25Sous.Text = Methodes.champDouble(Convert.ToInt32(num25Sous.Value) * 0.25).ToString("C2");
            CalculerTotal();
        }

        private void num50Sous_ValueChanged(object sender, EventArgs e)
        {
            lbl50Sous.Text = Methodes.champDouble(Convert.ToInt32(num50Sous.Value) * 0.50).ToString("C2");
            CalculerTotal();
        }

        private void num1Dollar_ValueChanged(object sender, EventArgs e)
        {
            lbl1Dollard.Text = Methodes.champDouble(Convert.ToInt32(num1Dollar.Value)).ToString("C2");
            CalculerTotal();
        }

        private void num2Dollars_ValueChanged(object sender, EventArgs e)
        {
            lbl2Dollard.Text = Methodes.champDouble(Convert.ToInt32(num2Dollars.Value) * 2).ToString("C2");
            CalculerTotal();
        }

        private void num5Dollars_ValueChanged(object sender, EventArgs e)
        {
            lbl5Dollard.Text = Methodes.champDouble(Convert.ToInt32(num5Dollars.Value) * 5).ToString("C2");
            CalculerTotal();
        }

        private void num10Dollars_ValueChanged(object sender, EventArgs e)
        {
            lbl10Dollard.Text = Methodes.champDouble(Convert.ToInt32(num10Dollars.Value) * 10).ToString("C2");
            CalculerTotal();
        }

        private void num20Dollars_ValueChanged(object sender, EventArgs e)
        {
            lbl20Dollard.Text = Methodes.champDouble(Convert.ToInt32(num20Dollars.Value) * 20).ToString("C2");
            CalculerTotal();
        }

        private void num50Dollars_ValueChanged(object sender, EventArgs e)
        {
            lbl50Dollard.Text = Methodes.champDouble(Convert.ToInt32(num50Dollars.Value) * 50).ToString("C2");
            CalculerTotal();
        }

        private void num100Dollars_ValueChanged(object sender, EventArgs e)
        {
            lbl100Dollard.Text = Methodes.champDouble(Convert.ToInt32(num100Dollars.Value) * 100).ToString("C2");
            CalculerTotal();
        }

        private void qBarreFermer_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
