using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, behind the login: the client card's save, the bank direct-deposit file and the delivery signature image.
    public class MembresTests
    {
        [Fact]
        public void La_fiche_client_enregistre_un_nouveau_client()
        {
            Connecter();
            Sql("delete t from client_s_telephone as t join client_s as c on c.idclient = t.idclient where c.numero = 'T3-CLI-9318';" +
                "delete from client_s where numero = 'T3-CLI-9318';");

            // As the menu opens the card (menu.BoutonsMenu.cs), then the user fills it and clicks "Enregistrer".
            using (var f = new frmClient(frmClient.Module.client, string.Empty, frmClient.ActionApresEnregistrement.aucun))
            {
                f.Show();
                Application.DoEvents();
                Champ<Control>(f, "txtNumero").Text = "T3-CLI-9318";
                Champ<Control>(f, "txtNom").Text = "Céramiques Fiche";
                Champ<Control>(f, "txtAdresse").Text = "45 boulevard Test";
                Champ<Control>(f, "txtVille").Text = "Québec";
                Champ<Control>(f, "txtCodePostal").Text = "G1A 1A1";
                Champ<Control>(f, "txtCleTri").Text = "CERAMIQUES";
                // Under Mono the phone grid already holds a line once shown: the user types its number.
                Champ<DataGridView>(f, "dgvTelephones").Rows[0].Cells["ColNumeroPhone"].Value = "4185550123";
                ((ToolStrip)Champ<QToolBar>(f, "qToolBar1")).Items.Cast<ToolStripItem>().First(i => i.Text == "Enregistrer").PerformClick();
                Application.DoEvents();
            }

            using (var cnn = new MySqlConnector.MySqlConnection(Commun.Connexion))
            using (var cmd = new MySqlConnector.MySqlCommand("select nom, adresse, ville, code_postal, cle_tri, idrecevable, idprovince, actif from client_s where numero = 'T3-CLI-9318'", cnn))
            {
                cnn.Open();
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal("Céramiques Fiche", r.GetString(0));
                    Assert.Equal("45 boulevard Test", r.GetString(1));
                    Assert.Equal("Québec", r.GetString(2));
                    Assert.Equal("G1A 1A1", r.GetString(3));
                    Assert.Equal("CERAMIQUES", r.GetString(4));
                    Assert.Equal(1, r.GetInt32(5)); // the company's default receivable (parametre_comptabilite)
                    Assert.Equal(1, r.GetInt32(6)); // the branch's province
                    Assert.Equal(1, r.GetInt32(7));
                    Assert.False(r.Read());
                }
            }
        }

        [Fact]
        public void Le_fichier_de_depot_direct_contient_les_paiements_donnes()
        {
            Connecter();
            Sql("delete from institution_financiere where idinstitution_financiere = 9318; delete from institution_financiere_centrale where idinstitution_financiere_centrale = 9318;" +
                "delete from comptes_gl where idcomptes_gl = 9318; delete from fournisseur_s where idfournisseur = 9318;" +
                "insert into institution_financiere values (9318, '815', 'Caisse test', 'Test credit union');" +
                "insert into institution_financiere_centrale values (9318, 9318, '30000', 'Centrale test', 'Test centre');" +
                "insert into comptes_gl (idcomptes_gl, numero, description, categorie, actif, iddevise, compte_bancaire, no_cheque, no_depot, defaut_depot_direct, idinstitution_financiere, " +
                "idcentrale_traitement, numero_organisme_emetteur, numero_succursale, numero_compte, url_traitement_en_ligne, username, numero_fichier_dd_fournisseur) " +
                "values (9318, '1090', 'Banque DD', 0, 1, 1, 1, 0, 0, 1, 9318, 9318, '1234567890', '123', '4567890', '', '', 42);" +
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, idpays, idprovince, code_postal, type_fournisseur, langue, actif, idpayable, desactiver_courriel_auto, " +
                "institution_dd, succursale_dd, compte_dd, type_horaire, iddevise) values (9318, 'T3-DD', 'Fournisseur Depot', '1 rue', 'Laval', 1, 1, 'H7A 1A1', 0, 0, 1, 1, 0, '6', '11', '1234567', 0, 1);");

            // As frmRechercheArchiveDDFournisseur does when it sends a batch again: the account from the database, the payments given.
            CompteGL compte = new GetDatabase().GetCompteGL.GetCompteParId(9318, null, null);
            var paiements = Enumerable.Range(1, 7).Select(i => new RENSATIX.Comptabilite.Fournisseur.Paiement(0, 93180 + i)
                { IdFournisseur = 9318, Date = new DateTime(2024, 5, 2), Montant = 100m * i + 0.25m }).ToList();
            string chemin = string.Empty;
            Assert.True(MethodesComptabilite.EnvoyerDepotDirect(compte, paiements, ref chemin));
            string fichier = File.ReadAllText(chemin, Encoding.Default);
            File.Delete(chemin);

            // CPA 005: a header A, payments by six in C records, a trailer Z; every record 1464 characters.
            string[] lignes = fichier.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("ACCZ", new string(lignes.Select(l => l[0]).ToArray()));
            Assert.All(lignes, l => Assert.Equal(1464, l.Length));
            Assert.StartsWith("A000000001" + "1234567890" + "0042", lignes[0]);
            // Each payment: type 430, amount in cents, date (yy + day of the year), the supplier's bank, branch and account, its name and the payment number.
            foreach (var p in paiements)
            {
                string cents = ((int)(p.Montant * 100)).ToString().PadLeft(10, '0');
                Assert.Contains("430" + cents + "0" + "24123" + "0" + "006" + "00011" + "1234567     ", fichier);
            }
            Assert.Equal(6, lignes[1].Split(new[] { "Fournisseur Depot" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("Fournisseur Depot", lignes[2]);
            Assert.Contains("93187", lignes[2]);
            // Trailer: record count, then the total of the payments in cents and their number.
            Assert.StartsWith("Z000000004" + "1234567890" + "0042" + new string('0', 22) + "280175".PadLeft(14, '0') + "00000007", lignes[3]);
        }

        [Fact]
        public void Une_signature_base30_devient_l_image_de_ses_traits()
        {
            // Two strokes: (5,5)-(45,5) and (30,5)-(30,35); base30 numbers are deltas, G-V continue a number.
            const string signature = "52O_50_1U0_51U";
            // As a delivery slip prints the signature stored for it (ImpressionAutre.GetSignaturePNG).
            var image = (Bitmap)typeof(ImpressionAutre).GetMethod("GetSignaturePNG", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new ImpressionAutre(), new object[] { signature });

            Assert.Equal(new Size(47, 37), image.Size);
            Func<int, int, bool> encre = (x, y) => { var c = image.GetPixel(x, y); return c.A > 128 && c.R < 100 && c.G < 100 && c.B < 100; };
            Assert.True(encre(10, 5));
            Assert.True(encre(40, 5));
            Assert.True(encre(30, 20));
            Assert.True(encre(30, 34));
            Assert.False(encre(10, 25));
            Assert.False(encre(40, 30));
        }
    }
}
