using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    // Choix d'une pièce (types d'entité « Pièce ») : la pièce choisie est rendue dans PieceSelectionnee.
    public partial class frmPieces : QRibbonForm
    {
        public string PieceSelectionnee { get; private set; }

        public frmPieces()
        {
            InitializeComponent();
            if (Langue.IsAnglais()) { Text = "Rooms"; btnSelectionner.Text = "Select"; btnAnnuler.Text = "Cancel"; }
            foreach (TypeEntite t in Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.Piece))
                lstPieces.Items.Add(Langue.IsAnglais() && !string.IsNullOrWhiteSpace(t.DescriptionAn) ? t.DescriptionAn : t.DescriptionFr);
        }

        private void btnSelectionner_Click(object sender, EventArgs e)
        {
            if (lstPieces.SelectedItem == null) return;
            PieceSelectionnee = lstPieces.SelectedItem.ToString();
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
