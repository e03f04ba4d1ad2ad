using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX;
using Xunit;

namespace Tests
{
    // 004: a Qios toolbar item of a dialog runs the form's own handler (frmInputBox, as frmClient asks for a rebate).
    public class BarreOutilsTests
    {
        [Fact]
        public void frmInputBox_Confirmer_de_la_barre_donne_le_nombre_saisi()
        {
            var f = new frmInputBox("Ristourne au client", "Veuillez saisir une ristourne", "%", 0);
            f.Shown += (s, e) =>
            {
                f.Controls.OfType<TextBox>().Single().Text = "12,5";
                ((ToolStrip)f.Controls.OfType<QToolBar>().Single()).Items[1].PerformClick();
                f.Close(); // in case the item did nothing
            };
            f.ShowDialog();
            Assert.Equal(12.5m, f.Answer);
            Assert.Equal("12,5", f.StrAnswer);
        }
    }
}
