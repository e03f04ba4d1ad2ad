/*
 * Checks the grid that the merchants' product synchronisation form fills for a price update. Each
 * test first writes its own rows to the company database: a category whose group synchronisation
 * flag is set, its products with their stock rows, and an update of the modification type. It then
 * shows the form, types the update's number and runs the number box's private Validating handler
 * by reflection, so the form loads that update into its DevExpress grid. The test reads the grid's
 * cells back through the form's private column fields, or edits a cell and reads the update's
 * pending row from the database. Each test clears the category's flag and the signed-in user when
 * it ends, even if an assertion fails.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RENSATIX;
using RENSATIX.Solvaria_Regroupement;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004: frmInventaireUpdate (synchronisation of the merchants' products) fills its DevExpress grid with the
    // products of the update whose number is typed in, from the company database.
    public class GrilleTests
    {
        [Fact]
        public void La_grille_de_la_mise_a_jour_montre_les_produits_de_ses_categories()
        {
            Connecter();
            // Ids and codes differ from run to run: n runs from 600000 to 899999, so n + 1 is at
            // most 900000. For example, a remainder of 123456 gives n = 723456, with products
            // CAR-723456 and CAR-723457.
            int n = 600000 + (int)(DateTime.Now.Ticks % 300000);
            try
            {
                // A category synchronised with the group, two active products in it, each with its stock row.
                Sql("insert into categories (idcategories, code, descriptionfr, descriptionan, synchroniser_maj_regroupement, visibilite) values (@c, @code, 'Carreaux', 'Tiles', 1, 0)", ("@c", n), ("@code", "CAR" + n));
                // The second product's id is n + 1, so both products fall under the one category n
                // and both must come back in the grid.
                foreach (var (id, code, descr, prix, cout) in new[] { (n, "CAR-" + n, "Carreau gris", 4.25, 2.10), (n + 1, "CAR-" + (n + 1), "Carreau blanc", 5.5, 2.75) })
                {
                    Sql("insert into produit (id, numero, descriptionfr, descriptionan, categorieproduit, actif, datecreation, du_promotion, au_promotion) values (@id, @num, @d, @d, @c, 1, now(), now(), now())",
                        ("@id", id), ("@num", code), ("@d", descr), ("@c", n));
                    // Branch 1's stock row holds the retail price and purchase cost that the
                    // assertion reads back in the ColPrixVente and ColCoutOriginal columns.
                    Sql("insert into stock (idproduit, prixdetail, coutachat, idsuccursale) values (@id, @p, @co, 1)", ("@id", id), ("@p", prix), ("@co", cout));
                }
                // The empty file name and uploaded_ftp = 0 describe an update that is not yet
                // sent. Its description, "Prix " + n, is unique to this run, and the next query
                // finds the update by it.
                Sql("insert into inventaire_update (date_creation, date_debut, description, type_update, uploaded_ftp, nomfichier) values (now(), now(), @d, @t, 0, '')",
                    ("@d", "Prix " + n), ("@t", (int)InventaireUpdate.TypeUpdate.modification));
                int idMaj = Convert.ToInt32(Scalaire("select idinventaire_update from inventaire_update where description = @d", ("@d", "Prix " + n)));

                using (var f = new frmInventaireUpdate(0))
                {
                    // The form is shown so that its controls and grid view exist before the
                    // handler fills them.
                    f.Show();
                    // The update number typed in, then the box left (its Validating handler loads the update).
                    var txtNumero = (TextBox)Champ(f, "txtNumero");
                    txtNumero.Text = idMaj.ToString();
                    // The handler runs with a fresh CancelEventArgs, the same arguments it
                    // receives when the user leaves the box, because setting Text alone does not
                    // raise Validating.
                    f.GetType().GetMethod("txtNumero_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { txtNumero, new System.ComponentModel.CancelEventArgs() });
                    // Messages that the load queued are processed before the grid is read.
                    Application.DoEvents();

                    var vue = (GridView)Champ(f, "dgvProduits");
                    var code = (GridColumn)Champ(f, "ColCode");
                    // Only the two test products are kept, because the update may also list other
                    // products of synchronised categories. Each row becomes
                    // code|description|category|price|cost, with numbers written in the invariant
                    // culture, so 2.10 reads "2.1". Both codes have six digits, so sorting the
                    // strings puts CAR-n before CAR-(n+1).
                    var lignes = Enumerable.Range(0, vue.RowCount).Where(i => new[] { "CAR-" + n, "CAR-" + (n + 1) }.Contains((string)vue.GetRowCellValue(i, code)))
                        .Select(i => string.Join("|", new[] { "ColCode", "ColDescriptionFr", "ColCategorie", "ColPrixVente", "ColCoutOriginal" }.Select(c => Convert.ToString(vue.GetRowCellValue(i, (GridColumn)Champ(f, c)), System.Globalization.CultureInfo.InvariantCulture))))
                        .OrderBy(l => l).ToList();
                    // The category column shows the category's French description, Carreaux, and
                    // not its code.
                    Assert.Equal(new[] { "CAR-" + n + "|Carreau gris|Carreaux|4.25|2.1", "CAR-" + (n + 1) + "|Carreau blanc|Carreaux|5.5|2.75" }, lignes);
                }
            }
            finally
            {
                // The rows stay in the database. Only the flag set to 1 in the setup is cleared,
                // so this category no longer counts as synchronised.
                Sql("update categories set synchroniser_maj_regroupement = 0 where idcategories = @c", ("@c", n));
                Auth.Usager = null;
            }
        }

        // A description typed in the grid, with inch marks and a backslash, reaches the update's pending row as
        // typed, both when the product's row is first written and when it is changed again.
        [Fact]
        public void La_description_tapee_dans_la_grille_est_gardee_telle_quelle()
        {
            Connecter();
            // Same id scheme as the first test, but this test uses only n: as the category id, the
            // product id and the product's category.
            int n = 600000 + (int)(DateTime.Now.Ticks % 300000);
            try
            {
                // A single batch creates the category, the product, its branch 1 stock row and the
                // update, with @n shared by all of them.
                Sql("insert into categories (idcategories, code, descriptionfr, descriptionan, synchroniser_maj_regroupement, visibilite) values (@n, @code, 'Carreaux', 'Tiles', 1, 0);" +
                    "insert into produit (id, numero, descriptionfr, descriptionan, categorieproduit, actif, datecreation, du_promotion, au_promotion) values (@n, @code, 'Carreau gris', 'Grey tile', @n, 1, now(), now(), now());" +
                    "insert into stock (idproduit, prixdetail, coutachat, idsuccursale) values (@n, 4.25, 2.10, 1);" +
                    "insert into inventaire_update (date_creation, date_debut, description, type_update, uploaded_ftp, nomfichier) values (now(), now(), @d, @t, 0, '')",
                    ("@n", n), ("@code", "CAR-" + n), ("@d", "Prix " + n), ("@t", (int)InventaireUpdate.TypeUpdate.modification));
                int idMaj = Convert.ToInt32(Scalaire("select idinventaire_update from inventaire_update where description = @d", ("@d", "Prix " + n)));

                using (var f = new frmInventaireUpdate(0))
                {
                    f.Show();
                    var txtNumero = (TextBox)Champ(f, "txtNumero");
                    txtNumero.Text = idMaj.ToString();
                    f.GetType().GetMethod("txtNumero_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { txtNumero, new System.ComponentModel.CancelEventArgs() });
                    Application.DoEvents();

                    var vue = (GridView)Champ(f, "dgvProduits");
                    var description = (GridColumn)Champ(f, "ColDescriptionFr");
                    // Single throws if the test product's row is missing from the grid or appears
                    // more than once.
                    int ligne = Enumerable.Range(0, vue.RowCount).Single(i => (string)vue.GetRowCellValue(i, (GridColumn)Champ(f, "ColCode")) == "CAR-" + n);
                    // The C# escapes give the text 12"x24" with a trailing backslash, then a
                    // backslash in the middle. The first pass writes the product's pending row and
                    // the second pass changes it.
                    foreach (var texte in new[] { "Carreau 12\"x24\" gris\\", "Carreau 12\"x24\" noir\\gris" })
                    {
                        // Only the edited cell is selected, as it would be while the user types in
                        // it.
                        vue.ClearSelection();
                        vue.SelectCell(ligne, description);
                        vue.SetRowCellValue(ligne, description, texte);
                        // The pending row is read back for this update and this product right
                        // after each edit, and it must equal the typed string character for
                        // character.
                        Assert.Equal(texte, Scalaire("select description_fr from produit_update where idinventaire_update = @m and idproduit = @n", ("@m", idMaj), ("@n", n)));
                    }
                }
            }
            finally
            {
                Sql("update categories set synchroniser_maj_regroupement = 0 where idcategories = @c", ("@c", n));
                Auth.Usager = null;
            }
        }
    }
}
