using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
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
                    string[] lus = null;
                    Exception erreur = null;
                    // Under Mono a thread keeps the UI culture it first read, so the screens open on a thread of their
                    // own, started after the login's changerLangue (the en_CA accessors read the thread's UI culture).
                    Connecter();
                    Auth.langue = l;
                    Langue.changerLangue();
                    var fil = new Thread(() =>
                    {
                        try
                        {
                            // Strings.en_CA.Balance, as the cash count sets its labels; Langues.lang, as the client
                            // payment screen titles its invoice grid.
                            using (var balance = new frmBalance2())
                            using (var encaissement = new frmEncaissement())
                                lus = new[] { Champ<Label>(balance, "lblFondCaisse").Text, Champ<DataGridView>(encaissement, "dgvFactures").Columns[1].HeaderText };
                        }
                        catch (Exception e) { erreur = e; }
                    });
                    fil.SetApartmentState(ApartmentState.STA);
                    fil.Start();
                    fil.Join();
                    Assert.Null(erreur);
                    Assert.Equal(new[] { fondCaisse, dateFacture }, lus);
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

        // Keys built at run time: frmRecherche titles its columns with GetChaine(colonnes[i]), and its callers pass texts
        // the import's pickers (frmImportation) already read from the table, or the supplier availability search's own
        // names (its empty ones are columns it drops). Each must have a text in both languages.
        [Fact]
        public void Les_cles_calculees_ont_un_texte_en_francais_et_en_anglais()
        {
            var (culture, cultureUI, langue) = (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture, Langue.Culture);
            var manquantes = new List<string>();
            try
            {
                foreach (var l in new[] { 0, 1 })
                {
                    Auth.langue = l;
                    Langue.changerLangue();
                    using (var recherche = new frmRecherche(RechercheSpeciale.DisponibiliteFournisseurService))
                    {
                        var cles = new[] { "Numero", "Description Française", "Description Anglaise", "Code Français", "Code Anglais" }.Select(Langue.GetChaine)
                            .Concat(Champ<string[]>(recherche, "colonnes").Where(c => c != ""));
                        manquantes.AddRange(cles.Where(c => Langue.GetChaine(c) == null).Select(c => l + ":" + c));
                    }
                }
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = culture;
                CultureInfo.DefaultThreadCurrentUICulture = cultureUI;
                Langue.Culture = langue;
                Auth.langue = 0;
            }
            Assert.Empty(manquantes);
        }
    }
}
