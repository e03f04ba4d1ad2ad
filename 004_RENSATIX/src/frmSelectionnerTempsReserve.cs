/*
 * Lets the user pick a reserved time of day from the five InstallationTemps values. The list holds
 * the enum values themselves, and a Format handler shows each one as French or English text, so
 * SelectedItem casts straight back to the enum. Annuler stays true until OK or a double-click on
 * the list confirms a choice, and the caller should only read TempsReserve when Annuler is false.
 */
using System;
using System.Linq;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Choix du temps réservé d'une journée d'horaire (avant-midi, après-midi, dans la journée, journée complète ou aucun).
    public partial class frmSelectionnerTempsReserve : QRibbonForm
    {
        public bool Annuler { get; private set; } = true;
        public Entites.InstallationTemps TempsReserve { get; private set; }

        public frmSelectionnerTempsReserve()
        {
            InitializeComponent();
            bool an = Langue.IsAnglais();
            if (an) { Text = "Reserved time"; btnOk.Text = "OK"; btnAnnuler.Text = "Cancel"; }
            // The items are boxed enum values in this fixed order, with Aucun last.
            lstTemps.Items.AddRange(new[] { Entites.InstallationTemps.AvantMidi, Entites.InstallationTemps.ApresMidi, Entites.InstallationTemps.DansLaJournee, Entites.InstallationTemps.JourneeComplete, Entites.InstallationTemps.Aucun }.Cast<object>().ToArray());
            // The handler captures the language read at construction, and its default branch
            // covers Aucun and any other value.
            lstTemps.Format += (s, e) =>
            {
                switch ((Entites.InstallationTemps)e.ListItem)
                {
                    case Entites.InstallationTemps.AvantMidi: e.Value = an ? "Morning" : "Avant-midi"; break;
                    case Entites.InstallationTemps.ApresMidi: e.Value = an ? "Afternoon" : "Après-midi"; break;
                    case Entites.InstallationTemps.DansLaJournee: e.Value = an ? "During the day" : "Dans la journée"; break;
                    case Entites.InstallationTemps.JourneeComplete: e.Value = an ? "Full day" : "Journée complète"; break;
                    default: e.Value = an ? "None" : "Aucun"; break;
                }
            };
            // Preselecting AvantMidi means OK has an item to cast as soon as the form opens.
            lstTemps.SelectedIndex = 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A double-click on the list also lands here, so it confirms the highlighted item just
            // as OK does.
            TempsReserve = (Entites.InstallationTemps)lstTemps.SelectedItem;
            Annuler = false;
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
