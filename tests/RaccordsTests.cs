using System;
using System.Linq;
using System.Windows.Forms;
using RENSATIX;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, issue 30: parts that nothing started, and slips of the first commit seen to give a wrong result.
    public class RaccordsTests
    {
        // I9/V12: the history window, as the menu opens it (menu.7.cs), offers its inventory tab, which lists a product's
        // movements, newest first.
        [Fact]
        public void I9_l_historique_montre_l_onglet_inventaire_et_les_mouvements_du_produit()
        {
            Connecter();
            const string nettoyer = "delete from mouvementinv where idstock = 30001; delete from stock where id = 30001; delete from produit where id = 30001;";
            Sql(nettoyer +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values " +
                "(30001, 'T30-TUILE', 'Tuile historique', 'History tile', 1, 1, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, datedebut, datereception) values (30001, 30001, 1, now(), now());" +
                "insert into mouvementinv (idproduit, idstock, idusager, numsucc, datemouvement, notransaction, commentaire, valeurmodifie, provenance, actionposee, enmain, reserve, commande, cout) values " +
                "(30001, 30001, @u, 1, '2024-05-01 10:00', 'T30-A', 'Reception', 12, 0, 0, 12, 0, 0, 3.5), (30001, 30001, @u, 1, '2024-05-02 10:00', 'T30-B', 'Vente', -4, 0, 0, 8, 0, 0, 3.5)",
                ("@u", Auth.Usager.Id));
            try
            {
                using (var f = new frmHistorique())
                {
                    f.Show();
                    Application.DoEvents();
                    var onglets = Champ<TabControl>(f, "qtacHistorique");
                    var inventaire = Champ<TabPage>(f, "qtabInventaire");
                    Assert.Contains(inventaire, onglets.TabPages.Cast<TabPage>());
                    onglets.SelectedTab = inventaire;
                    Champ<Control>(f, "txtProduit").Text = "T30-TUILE";
                    Champ<Button>(f, "btnGenererHistorique").PerformClick();
                    var grille = Champ<DataGridView>(f, "dgvMouvement");
                    Assert.Equal(new[] { "T30-B", "T30-A" }, grille.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[7].Value)));
                }
            }
            finally { Sql(nettoyer); }
        }
    }
}
