/*
 * Two tests open real dialogs against the database. Each one seeds rows with fixed ids and then
 * shows the form modally. Because ShowDialog blocks until the form closes, every user action
 * happens inside the form's Shown handler. Values seen during the dialog are saved into locals and
 * checked after ShowDialog returns, while the form is still inside its using block.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, behind the login: the dialogs that other screens open to pick a product or an employee.
    public class FormulairesTests
    {
        // Clicks the toolbar item of that title, as the user does.
        static void Cliquer(Form f, string titre) =>
            f.Controls.OfType<QToolBar>().SelectMany(b => ((ToolStrip)b).Items.Cast<ToolStripItem>()).First(i => i.Text == titre).PerformClick();

        [Fact]
        public void frmRechercheInv3_trouve_le_produit_par_son_code_et_le_rend_avec_son_stock()
        {
            Connecter();
            // The deletes run first, in reverse order of the inserts, so the test can run again on
            // a database that already holds id 9315.
            Sql("delete from localisationstock where idstock = 9315; delete from stock where id = 9315; delete from produit where id = 9315;" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) " +
                "values (9315, @code, 'Tapis de recherche', 'Search rug', 1, 1, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, prixdetail) values (9315, 9315, 7, 12.50);" +
                "delete from localisation where id = 9315; insert into localisation (id, idsuccursale) values (9315, 1);" +
                "insert into localisationstock (idlocalisation, idstock, quantite) values (9315, 9315, 4);", ("@code", "T3-RECH-9315"));

            // As frmReparation2 does: the code typed on the line opens the search, which runs at once.
            using (var f = new frmRechercheInv3("T3-RECH", false, false, false))
            {
                // This stays null after ShowDialog if Shown never ran.
                string trouves = null;
                f.Shown += (s, e) =>
                {
                    trouves = Champ<Label>(f, "lblResultat").Text;
                    var stocks = Champ<DataGridView>(f, "dgvStocks");
                    // Clearing the selection first means only the last row ends up selected when
                    // Sélectionner is clicked.
                    stocks.ClearSelection();
                    stocks.Rows.Cast<DataGridViewRow>().Last().Selected = true;
                    Cliquer(f, "Sélectionner");
                    f.Close(); // in case the item did nothing
                };
                f.ShowDialog();

                // The constructor was given "T3-RECH", which is only the start of the seeded code
                // "T3-RECH-9315", so this count of one comes from a partial match on the code.
                Assert.Equal("Produits trouvés : 1", trouves);
                Assert.Equal(DialogResult.OK, f.DialogResult);
                Assert.Equal(9315, f.ProduitSelectionne.IdProduit);
                Assert.Equal("T3-RECH-9315", f.ProduitSelectionne.CodeProduit);
                Assert.Equal(9315, f.StockSelectionne.IdStock);
                Assert.Equal(7, f.StockSelectionne.NumeroStock);
                // The seeded localisationstock row holds a quantity of 4, and its localisation
                // belongs to branch 1.
                Assert.Equal(4m, f.StockSelectionne.EnMain);
                Assert.Equal(1, f.SuccursaleSelectionne.numero);
                // Mono's grids raise SelectionChanged while they are disposed: the screen is emptied first.
                Cliquer(f, "Vider écran");
            }
        }

        [Fact]
        public void frmSaisirNip_refuse_un_mauvais_nip_puis_accepte_le_bon()
        {
            Connecter();
            // The correct PIN, 93161, is passed as a parameter. The test first types 00000, which
            // differs from it.
            Sql("delete from usager where id = 9316;" +
                "insert into usager (id, nomusager, idsuccursale, nom, prenom, actif, courriel, motdepasse, estequipe, langue, nbre_instance, licence, visibilite, nip) " +
                "values (9316, 'employe9316', 1, 'Employé', 'Nip', 1, 'employe9316@exemple.test', '', 0, 0, 1, 0, 0, @nip);", ("@nip", "93161"));

            // As the counter screens do (frmLivraisonNonSorti, frmHoraire): the PIN names the employee.
            using (var f = new frmSaisirNip())
            {
                var messages = new List<Form>();
                bool ouvertApresRefus = false;
                string nipApresRefus = null;
                int idApresRefus = -1;
                // The refusal shows a message box; this closes it as the user would.
                var minuterie = new Timer { Interval = 100 };
                // This is a WinForms timer, so it ticks on the UI thread. It fires inside the
                // message box's own loop while Cliquer is still blocked, and records and closes
                // every form other than f.
                minuterie.Tick += (s, e) =>
                {
                    foreach (var autre in Application.OpenForms.Cast<Form>().Where(o => o != f).ToList())
                    {
                        messages.Add(autre);
                        autre.Close();
                    }
                };
                f.Shown += (s, e) =>
                {
                    minuterie.Start();
                    var nip = Champ<TextBox>(f, "txtNip");
                    nip.Text = "00000";
                    Cliquer(f, "Confirmer");
                    // These are read between the two clicks so the checks see the state right
                    // after the refusal: the form still open, the text emptied and the id at 0.
                    ouvertApresRefus = f.Visible;
                    nipApresRefus = nip.Text;
                    idApresRefus = f.IdUsagerSelectionne;
                    nip.Text = "93161";
                    Cliquer(f, "Confirmer");
                    f.Close(); // in case the item did nothing
                };
                f.ShowDialog();
                // The timer is disposed once the dialog has closed, so it stops closing forms.
                minuterie.Dispose();
                // The titles are read before the forms are disposed. A single "Attention" shows
                // that the correct PIN raised no message.
                var titres = messages.Select(m => m.Text).ToList();
                messages.ForEach(m => m.Dispose());

                Assert.Equal(new[] { "Attention" }, titres);
                Assert.True(ouvertApresRefus);
                Assert.Equal("", nipApresRefus);
                Assert.Equal(0, idApresRefus);
                Assert.Equal(DialogResult.OK, f.DialogResult);
                Assert.Equal(9316, f.IdUsagerSelectionne);
                Assert.Equal(9316, f.UsagerSelectionne.Id);
            }
        }
    }
}
