using System.Globalization;
using System.Windows.Forms;
using RENSATIX;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // The string tables: Langues.lang (Langue.GetChaine) and the Strings/en_CA accessors, read in the language
    // the login sets (Auth.langue, then Langue.changerLangue): French from the neutral tables, English from the
    // "en" satellites.
    public class TextesTests
    {
        [Fact]
        public void Les_ecrans_lisent_leurs_textes_en_francais_et_en_anglais_pas_leurs_cles()
        {
            var (culture, cultureUI, langue) = (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture, Langue.Culture);
            try
            {
                foreach (var (l, fondCaisse, dateFacture) in new[] { (0, "Fond de caisse", "Date de facture"), (1, "Cash float", "Invoice date") })
                {
                    Connecter();
                    Auth.langue = l;
                    Langue.changerLangue();
                    // Strings.en_CA.Balance, as the cash count sets its labels.
                    using (var f = new frmBalance2())
                        Assert.Equal(fondCaisse, Champ<Label>(f, "lblFondCaisse").Text);
                    // Langues.lang, as the client payment screen titles its invoice grid.
                    using (var f = new frmEncaissement())
                        Assert.Equal(dateFacture, Champ<DataGridView>(f, "dgvFactures").Columns[1].HeaderText);
                }
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = culture;
                CultureInfo.DefaultThreadCurrentUICulture = cultureUI;
                Langue.Culture = langue;
                Auth.langue = 0;
            }
        }
    }
}
