using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    partial class frmMultiTransactionHistorique
    {
        private DataGridView dgvHistorique;
        private DataGridViewTextBoxColumn ColDate, ColUsager, ColSuccursale, ColAction, ColProduit, ColValeur, ColSousTotal, ColTotalPaye;

        private void InitializeComponent()
        {
            DataGridViewTextBoxColumn C(string n, string t) => new DataGridViewTextBoxColumn { Name = n, HeaderText = t };
            ColDate = C("ColDate", "Date"); ColUsager = C("ColUsager", "Usager"); ColSuccursale = C("ColSuccursale", "Succursale"); ColAction = C("ColAction", "Action");
            ColProduit = C("ColProduit", "Produit"); ColValeur = C("ColValeur", "Valeur"); ColSousTotal = C("ColSousTotal", "Sous-total"); ColTotalPaye = C("ColTotalPaye", "Total payé");
            dgvHistorique = new DataGridView { Dock = DockStyle.Fill, Name = "dgvHistorique", AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            dgvHistorique.Columns.AddRange(ColDate, ColUsager, ColSuccursale, ColAction, ColProduit, ColValeur, ColSousTotal, ColTotalPaye);
            ClientSize = new Size(900, 450);
            Controls.Add(dgvHistorique);
            Name = "frmMultiTransactionHistorique";
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
