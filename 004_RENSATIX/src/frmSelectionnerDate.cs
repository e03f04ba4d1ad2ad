/*
 * Shows a dialog where the user picks a date and a branch from the singleton's branch list,
 * starting from the date, branch id and instruction text the caller passes. After the form closes,
 * the caller reads DateSelectionner and IdSuccursaleSelectionner. Both stay null unless OK closed
 * the form with a branch selected.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Choix d'une date et d'un emplacement (succursale) pour une livraison ou une installation ; la consigne dit quel emplacement choisir.
    public partial class frmSelectionnerDate : QRibbonForm
    {
        public DateTime? DateSelectionner { get; private set; }
        public int? IdSuccursaleSelectionner { get; private set; }

        public frmSelectionnerDate(DateTime? date, int idSuccursale, string consigne)
        {
            InitializeComponent();
            if (Langue.IsAnglais()) { Text = "Select a date"; btnOk.Text = "OK"; btnAnnuler.Text = "Cancel"; }
            lblConsigne.Text = consigne;
            // A missing date, or one not later than the picker's MinDate, falls back to today,
            // because assigning a value below MinDate throws.
            dtpDate.Value = date.HasValue && date.Value > dtpDate.MinDate ? date.Value : DateTime.Today;
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DataSource = Entites.Singleton.GetInstance.LstSuccursales;
            // An id of zero or less keeps the first branch that the binding selects by default.
            if (idSuccursale > 0) cmbSuccursale.SelectedValue = idSuccursale;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no branch selected, for example when the list is empty, OK does nothing and the
            // form stays open.
            if (cmbSuccursale.SelectedValue == null) return;
            // Only the date part is kept, so the time of day is dropped.
            DateSelectionner = dtpDate.Value.Date;
            IdSuccursaleSelectionner = (int)cmbSuccursale.SelectedValue;
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
