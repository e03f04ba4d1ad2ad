using System;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX;
using RENSATIX.Comptabilite;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004: lists bound to a DataTable select their value (an int) under Mono, whose DataView compares the key
    // without converting it; and the payables screens close once emptied.
    public class SelectionsTests
    {
        static void Enregistrer(Form f)
        {
            ((ToolStrip)Champ<QToolBar>(f, "qToolBar1")).Items.Cast<ToolStripItem>().First(i => i.Text == "Enregistrer").PerformClick();
            Application.DoEvents();
        }

        // A company client, English, saved from the card as the menu opens it (menu.BoutonsMenu.cs), then reopened and saved again,
        // keeps its type and language (the statements of company clients are e-mailed, CourrielsTests).
        [Fact]
        public void C1_un_client_compagnie_reouvert_et_enregistre_garde_son_type_et_sa_langue()
        {
            Connecter();
            const string nettoyer = "delete t from client_s_telephone as t join client_s as c on c.idclient = t.idclient where c.numero = 'T28-C-1';" +
                                    "delete from client_s where numero = 'T28-C-1';";
            Sql(nettoyer);
            try
            {
                using (var f = new frmClient(frmClient.Module.client, string.Empty, frmClient.ActionApresEnregistrement.aucun))
                {
                    f.Show();
                    Application.DoEvents();
                    Champ<Control>(f, "txtNumero").Text = "T28-C-1";
                    Champ<Control>(f, "txtNom").Text = "Toitures Liste";
                    Champ<Control>(f, "txtAdresse").Text = "28 rue des Listes";
                    Champ<Control>(f, "txtVille").Text = "Laval";
                    Champ<Control>(f, "txtCodePostal").Text = "H7A 2A8";
                    Champ<Control>(f, "txtCleTri").Text = "TOITURES";
                    Champ<ComboBox>(f, "cmbTypeClient").SelectedIndex = 1;
                    Champ<ComboBox>(f, "cmbLangue").SelectedIndex = 1;
                    Champ<DataGridView>(f, "dgvTelephones").Rows[0].Cells["ColNumeroPhone"].Value = "4505550128";
                    Enregistrer(f);
                }
                Assert.Equal("1|1", Scalaire("select concat(type_client, '|', langue) from client_s where numero = 'T28-C-1'"));

                using (var f = new frmClient(frmClient.Module.client, "T28-C-1", frmClient.ActionApresEnregistrement.aucun))
                {
                    f.Show();
                    Application.DoEvents();
                    Assert.Equal(1, Champ<ComboBox>(f, "cmbTypeClient").SelectedIndex);
                    Assert.Equal(1, Champ<ComboBox>(f, "cmbLangue").SelectedIndex);
                    Champ<Control>(f, "txtVille").Text = "Laval-Ouest";
                    Enregistrer(f);
                }
                Assert.Equal("Laval-Ouest|1|1", Scalaire("select concat(ville, '|', type_client, '|', langue) from client_s where numero = 'T28-C-1'"));
            }
            finally { Sql(nettoyer); }
        }
            // The activities dashboard, as the menu opens it (menu.ItemsComptabiliteEtCRM.cs), starts with no category, status or type filter
        // and lists the user's open activities.
        [Fact]
        public void R2_le_tableau_des_activites_s_ouvre_sur_les_activites_ouvertes_de_l_usager()
        {
            Connecter();
            const string nettoyer = "delete from client_s_activite where idactivite = 28001; delete from client_s where idclient = 28001;";
            Sql(nettoyer + "insert into client_s (idclient, numero, nom, idpays, idprovince, idrecevable, type_client, langue, actif) values (28001, 'T28-C-2', 'Activites Liste', 1, 1, 1, 1, 0, 1);" +
                "insert into client_s_activite (idactivite, idclient, idtransaction, categorie, statut, date_modification, date_du, type_activite, idusager, details_list) " +
                "values (28001, 28001, 28001, 0, 1, now(), curdate(), 0, @u, 'Rappeler le client')", ("@u", Auth.Usager.Id));
            try
            {
                using (var f = new RENSATIX.CRM.frmActivite())
                {
                    f.Show();
                    Application.DoEvents();
                    var activites = Champ<System.Collections.Generic.List<object>>(f, "lstTransactionActivite").OfType<Client.Activite>().ToList();
                    Assert.Contains(activites, a => a.IdActivite == 28001);
                    Assert.Equal(activites.Count, Champ<DataGridView>(f, "dgvActivites").RowCount);
                }
            }
            finally { Sql(nettoyer); }
        }
    
        // The supplier and service-supplier payables, as the menu opens them (menu.BoutonsMenu.cs), close with no supplier chosen
        // (Mono validates every field of a closing form: freight, discount...).
        [Fact]
        public void X1_les_payables_sans_fournisseur_se_ferment()
        {
            Connecter();
            var erreurs = new System.Collections.Generic.List<Exception>();
            System.Threading.ThreadExceptionEventHandler noter = (s, e) => erreurs.Add(e.Exception);
            Application.ThreadException += noter;
            try
            {
                foreach (var f in new Form[] { new frmPayableFourn(), new frmPayableFournService2() })
                    using (f)
                    {
                        f.Show();
                        Application.DoEvents();
                        f.Close();
                        Application.DoEvents();
                        Assert.True(f.IsDisposed, f.Name);
                    }
            }
            finally { Application.ThreadException -= noter; }
            Assert.Empty(erreurs);
        }
    }
}
