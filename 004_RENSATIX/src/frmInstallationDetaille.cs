using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using InstallationDetaille = RENSATIX.Entites.Transaction.InstallationDetaille;

namespace RENSATIX
{
    // Installation détaillée d'une ligne de transaction : lignes description, quantité, coût, prix, note. Ligne pas encore créée (0) : rendues dans lstInstallations ; sinon écrites dans la base.
    public partial class frmInstallationDetaille : QRibbonForm
    {
        public List<InstallationDetaille> lstInstallations;
        private readonly int idLigneTransaction;
        private readonly List<InstallationDetaille> lstDepart;

        public frmInstallationDetaille(Entites.Transaction transaction, int idLigneTransaction, string description, List<InstallationDetaille> lstExistantes)
        {
            InitializeComponent();
            this.idLigneTransaction = idLigneTransaction;
            lstDepart = (lstExistantes ?? new List<InstallationDetaille>()).Where(i => i.TypeDeLigne == InstallationDetaille.TypeLigne.detail).ToList();
            lstInstallations = lstExistantes;
            lblDescription.Text = description;
            if (Langue.IsAnglais()) { Text = "Detailed installation"; btnOk.Text = "OK"; btnAnnuler.Text = "Cancel"; }
            foreach (var i in lstDepart)
                dgvInstallations.Rows[dgvInstallations.Rows.Add(i.Description, i.Quantite, i.Cout, i.Prix, i.Note)].Tag = i;
        }

        private static decimal Dec(object v) => decimal.TryParse(Convert.ToString(v), out decimal d) ? d : 0;

        private void btnOk_Click(object sender, EventArgs e)
        {
            var lst = new List<InstallationDetaille>();
            int ordre = 1;
            foreach (DataGridViewRow r in dgvInstallations.Rows)
            {
                if (r.IsNewRow || string.IsNullOrWhiteSpace(Convert.ToString(r.Cells[0].Value))) continue;
                var i = r.Tag as InstallationDetaille ?? new InstallationDetaille(0, idLigneTransaction, ordre) { TypeDeLigne = InstallationDetaille.TypeLigne.detail };
                i.Ordre = ordre++;
                i.Description = Convert.ToString(r.Cells[0].Value).Trim();
                i.Quantite = Dec(r.Cells[1].Value); i.Cout = Dec(r.Cells[2].Value);
                i.Prix = string.IsNullOrWhiteSpace(Convert.ToString(r.Cells[3].Value)) ? (decimal?)null : Dec(r.Cells[3].Value);
                i.Note = Convert.ToString(r.Cells[4].Value);
                lst.Add(i);
            }
            if (idLigneTransaction > 0)
            {
                lstDepart.Where(d => !lst.Contains(d)).ToList().ForEach(d => d.Delete());
                lst.ForEach(i => { if (i.IdInsDetaille > 0) i.Update(); else i.Insert(); });
            }
            lstInstallations = lst;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
