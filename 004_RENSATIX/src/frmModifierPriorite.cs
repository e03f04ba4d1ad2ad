using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    // Ordre des réservations (priorités) sur le stock d'une ligne : les réservations de la ligne
    // montent ou descendent parmi celles de la même succursale et du même type de réservation.
    public partial class frmModifierPriorite : QRibbonForm
    {
        private readonly Transaction.Detail detail;
        private List<Transaction.Priorite> lstPriorites = new List<Transaction.Priorite>();

        public frmModifierPriorite(Transaction.Detail detail, int idUsagerVendeur, Transaction transaction)
        {
            InitializeComponent();
            this.detail = detail;
            bool an = Langue.IsAnglais();
            Text = (an ? "Priority - transaction " : "Priorité - transaction ") + transaction.Reference;
            if (an) { btnMonter.Text = "Up"; btnDescendre.Text = "Down"; btnEnregistrer.Text = "Save"; btnAnnuler.Text = "Cancel"; }
            dgvPriorite.AutoGenerateColumns = false;
            dgvPriorite.Columns.AddRange(
                new DataGridViewTextBoxColumn { Name = "ColSuccursale", HeaderText = an ? "Branch" : "Succursale", DataPropertyName = "Succursale" },
                new DataGridViewTextBoxColumn { Name = "ColReference", HeaderText = "Transaction", DataPropertyName = "Reference" },
                new DataGridViewTextBoxColumn { Name = "ColLigne", HeaderText = an ? "Line" : "Ligne", DataPropertyName = "Ligne" },
                new DataGridViewTextBoxColumn { Name = "ColVendeur", HeaderText = an ? "Sales rep" : "Vendeur", DataPropertyName = "Vendeur" },
                new DataGridViewTextBoxColumn { Name = "ColQuantite", HeaderText = an ? "Quantity" : "Quantité", DataPropertyName = "Quantite" },
                new DataGridViewTextBoxColumn { Name = "ColDateRequise", HeaderText = an ? "Required date" : "Date requise", DataPropertyName = "DateRequise" });
            if (detail.IdStock.HasValue)
                lstPriorites = Singleton.GetInstance.GetDatabase.GetPriorite.GetPrioritePourAffichage(detail.IdStock.Value);
            Afficher(-1);
        }

        private void Afficher(int index)
        {
            dgvPriorite.Rows.Clear();
            foreach (var p in lstPriorites)
            {
                int i = dgvPriorite.Rows.Add(p.Succursale, p.Reference, p.Ligne, p.Vendeur, p.Quantite.ToString("0.####"), p.DateRequise.ToShortDateString());
                if (p.IdLigneTransaction == detail.IdLigneTransaction) dgvPriorite.Rows[i].DefaultCellStyle.Font = new System.Drawing.Font(dgvPriorite.Font, System.Drawing.FontStyle.Bold);
            }
            if (index >= 0 && index < dgvPriorite.Rows.Count) dgvPriorite.Rows[index].Selected = true;
        }

        private void Deplacer(int sens)
        {
            if (dgvPriorite.SelectedRows.Count != 1) return;
            int i = dgvPriorite.SelectedRows[0].Index, j = i + sens;
            if (j < 0 || j >= lstPriorites.Count) return;
            var a = lstPriorites[i];
            var b = lstPriorites[j];
            if (a.IdLigneTransaction != detail.IdLigneTransaction || a.IdSuccursale != b.IdSuccursale || a.QteReserveSur != b.QteReserveSur) return;
            lstPriorites[i] = b;
            lstPriorites[j] = a;
            Afficher(j);
        }

        private void btnMonter_Click(object sender, EventArgs e) => Deplacer(-1);
        private void btnDescendre_Click(object sender, EventArgs e) => Deplacer(1);

        // Renumérote chaque groupe (succursale, type de réservation) dans l'ordre affiché.
        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            foreach (var groupe in lstPriorites.GroupBy(p => new { p.IdSuccursale, p.QteReserveSur }))
            {
                int ordre = 1;
                foreach (var p in groupe) p.UpdateOrdre(ordre++);
            }
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
