using System;
using System.Linq;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    // Choix ou création d'un groupe de la transaction : l'id du groupe choisi est rendu dans IdGroupeTransaction.
    public partial class frmGroupe : QRibbonForm
    {
        public int IdGroupeTransaction { get; private set; }
        private readonly int idTransaction;

        public frmGroupe(int idTransaction)
        {
            InitializeComponent();
            this.idTransaction = idTransaction;
            if (Langue.IsAnglais()) { Text = "Group"; lblGroupe.Text = "Group (choose or type a new name)"; btnOk.Text = "OK"; btnAnnuler.Text = "Cancel"; }
            cmbGroupe.DisplayMember = "Nom";
            cmbGroupe.DataSource = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstGroupeExistantParTransac(idTransaction);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string nom = cmbGroupe.Text.Trim();
            if (nom.Length == 0) return;
            var db = Singleton.GetInstance.GetDatabase.GetFacturation;
            var groupe = db.GetGroupeTransactionParNom(idTransaction, nom);
            if (groupe == null)
            {
                var existants = db.GetLstGroupeExistantParTransac(idTransaction);
                groupe = new Transaction.Groupe(0, idTransaction, existants.Count == 0 ? 1 : existants.Max(g => g.Ordre) + 1, nom);
                groupe.Insert();
            }
            IdGroupeTransaction = groupe?.IdGroupe ?? 0;
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
