using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using RENSATIX;
using RENSATIX.Solvaria_Regroupement;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, behind the login, against the Cloud Storage stand-in (stubs/CloudStorage, STORAGE_EMULATOR_HOST set by
    // scripts/test.sh): the update check, the group's update packages sent to merchants and listed by a
    // merchant, and the head office's data-sharing agreement. Each bucket is a folder of stubs/CloudStorage/seaux.
    public class StockageTests : IDisposable
    {
        static string Seau(string seau) => Path.Combine(Racine, "stubs", "CloudStorage", "seaux", seau);

        // An object of a bucket as the stand-in keeps it: a file named by the object's name ('/' written %2F).
        static string Objet(string seau, string nom) => Path.Combine(Seau(seau), nom.Replace("%", "%25").Replace("/", "%2F"));

        // The group's folder of update packages: the group comes from the licensing server, which refuses here (no group, no name).
        const string Paquets = "Synchronisation//";

        public void Dispose() => Auth.Usager = null;

        // Runs the user's action; each window it opens is handed to repondre (true: handled), else answered yes
        // (or closed when it has no yes), so the test cannot hang. Returns the texts of the windows answered.
        static List<string> Boites(Form f, Action action, Func<Form, bool> repondre = null)
        {
            var textes = new List<string>();
            var deja = Application.OpenForms.Cast<Form>().ToList();
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                foreach (var boite in Application.OpenForms.Cast<Form>().Where(o => o != f && !deja.Contains(o) && o.Visible).ToList())
                {
                    if (repondre != null && repondre(boite)) continue;
                    textes.Add(boite.GetType().Name == "MessageBoxForm" ? Champ<string>(boite, "msgbox_text") : boite.GetType().Name);
                    var oui = boite.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes);
                    if (oui != null) oui.PerformClick(); else boite.Close();
                }
            };
            minuterie.Start();
            try { action(); }
            finally { minuterie.Dispose(); }
            return textes;
        }

        // The hourly thread's check reads the published version in the rensatix-update bucket: the version the
        // stand-in ships is this build's own (no update, no fault); a newer one put in its folder is found.
        [Fact]
        public void S4_la_verification_horaire_trouve_la_version_plus_recente_du_seau()
        {
            Connecter();
            string fichier = Objet("rensatix-update", Methodes.URL_FTP_TEXT_FILE);
            string publiee = File.ReadAllText(fichier);
            try
            {
                Assert.False(Methodes.NouvelleVersionDisponible());
                File.WriteAllText(fichier, "9.9.9.9\nrensatix/x64/\nrensatix/x86/\n");
                Assert.True(Methodes.NouvelleVersionDisponible());
            }
            finally { File.WriteAllText(fichier, publiee); }
        }

        // The head office's data-sharing agreement (btnConsentementPartageSolvaria of frmSysteme2) shows the terms
        // kept in the courriels-solvaria bucket, and offers to accept them while this user has not.
        [Fact]
        public void L_entente_de_partage_montre_les_conditions_du_seau()
        {
            Connecter();
            Sql("delete from usager_entente_service where idusager = @u", ("@u", Auth.Usager.Id));
            Directory.CreateDirectory(Seau("courriels-solvaria"));
            File.WriteAllText(Objet("courriels-solvaria", "conditions generales donnees marchands.txt"), "Conditions S25 : les données de vente sont partagées avec le siège social.", Encoding.UTF8);

            using (var f = new frmAProposEntenteServiceRensatix(RENSATIX.Entites.Usager.EntenteService.Type.solvaria))
            {
                Assert.Equal("Conditions S25 : les données de vente sont partagées avec le siège social.", Champ<RichTextBox>(f, "richTextBox1").Text);
                f.Show();
                Assert.True(Champ<Button>(f, "btnAutoriser").Visible);
            }
        }

        // Head office sends a promotion to its merchant (qUpdateInventaire → frmInventaireUpdate,
        // "Générer aux détaillants"); the package lands in the rensatix-storage bucket, and the merchant's
        // synchronisation screen (qSynchronisationUpdates → frmForcerUpdate) lists it for the merchant to tick.
        [Fact]
        public void G1_G2_la_promotion_envoyee_aux_marchands_est_listee_chez_le_marchand()
        {
            Connecter();
            const int n = 92500;
            // The packages of earlier runs leave the bucket with their updates.
            using (var cnn = new MySqlConnector.MySqlConnection(Commun.Connexion))
            using (var cmd = new MySqlConnector.MySqlCommand("select nomfichier from inventaire_update where description = 'Promo S25' and nomfichier != ''", cnn))
            {
                cnn.Open();
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        File.Delete(Objet("rensatix-storage", Paquets + r.GetString(0)));
            }
            Sql("delete from inventaire_update_marchand where idinventaire_update in (select idinventaire_update from inventaire_update where description = 'Promo S25');" +
                "delete from inventaire_update_promotion where idinventaire_update in (select idinventaire_update from inventaire_update where description = 'Promo S25');" +
                "delete from produit_update where idproduit = @n; delete from inventaire_update where description = 'Promo S25';" +
                "delete from stock where idproduit = @n; delete from produit where id = @n; delete from categories where idcategories = @n;" +
                "delete from client_s_regroupement where idclient = @n; delete from client_s where idclient = @n; delete from solvaria where fichier like 'SURF%';" +
                "insert into categories (idcategories, code, descriptionfr, descriptionan, synchroniser_maj_regroupement, visibilite) values (@n, 'S25', 'Carreaux S25', 'Tiles S25', 1, 0);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, categorieproduit, actif, datecreation, du_promotion, au_promotion) values (@n, 'S25-P1', 'Carreau promo', 'Promo tile', @n, 1, now(), now(), now());" +
                "insert into stock (idproduit, prixdetail, coutachat, idsuccursale) values (@n, 24.95, 12.00, 1);" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idrecevable, type_client, langue, actif) " +
                "values (@n, 'S25-M1', 'Marchand S25', '1 rue', 'Laval', 'H7A 1A1', 1, 1, 1, 1, 0, 1);" +
                "insert into client_s_regroupement (idclient, type_client) values (@n, @rensatix);" +
                "insert into inventaire_update (date_creation, date_debut, date_fin, date_fin_coutant, description, type_update, uploaded_ftp, nomfichier) " +
                "values (now(), curdate(), curdate() + interval 30 day, curdate() + interval 30 day, 'Promo S25', @promo, 0, '');" +
                "insert into produit_update (idinventaire_update, idproduit, prix_detail, prix_coutant) select idinventaire_update, @n, 19.99, 9.50 from inventaire_update where description = 'Promo S25';",
                ("@n", n), ("@rensatix", (int)Marchand.TypeMarchand.rensatix), ("@promo", (int)InventaireUpdate.TypeUpdate.promotion));
            int idMaj = Convert.ToInt32(Scalaire("select idinventaire_update from inventaire_update where description = 'Promo S25'"));

            List<string> messages;
            using (var f = new frmInventaireUpdate(0))
            {
                f.Show();
                var numero = Champ<TextBox>(f, "txtNumero");
                numero.Text = idMaj.ToString();
                numero.Modified = true;
                Appeler(f, "txtNumero_Validating", numero, new System.ComponentModel.CancelEventArgs());
                // Yes to "generate to merchants?", then the merchant ticked in the selection window.
                messages = Boites(f, () => Appeler(f, "qitmGenererDetaillant_MenuItemActivated", null, null), boite =>
                {
                    if (!(boite is frmSelectionMarchands choix)) return false;
                    var marchands = Champ<List<Marchand>>(choix, "lstMarchands");
                    if (marchands == null) return true;
                    marchands.ForEach(m => m.Selectionne = m.IdClient == n);
                    Appeler(choix, "qitmSelectionner_MenuItemActivated", null, null);
                    return true;
                });
            }
            Assert.Equal("La mise à jour a été envoyée avec succès.", messages.Last());
            Assert.Equal(1, Convert.ToInt32(Scalaire("select uploaded_ftp from inventaire_update where idinventaire_update = @id", ("@id", idMaj))));
            string nom = Convert.ToString(Scalaire("select nomfichier from inventaire_update where idinventaire_update = @id", ("@id", idMaj)));
            Assert.StartsWith("SURF" + idMaj + "P", nom);

            // The package in the bucket: its header, the product at its promotion price, the merchant it goes to.
            List<RENSATIX.Entites.Produit> paquet;
            using (var lu = File.OpenRead(Objet("rensatix-storage", Paquets + nom)))
                paquet = (List<RENSATIX.Entites.Produit>)new BinaryFormatter().Deserialize(lu);
            Assert.Equal(idMaj, paquet.Single(p => p.TypeProduit == RENSATIX.Entites.Produit.TypeProduitSolvaria.entete).numUpdate);
            Assert.Equal(19.99, Convert.ToDouble(paquet.Single(p => p.TypeProduit == RENSATIX.Entites.Produit.TypeProduitSolvaria.produit).PrixModifie), 2);
            Assert.Equal(n, paquet.Single(p => p.TypeProduit == RENSATIX.Entites.Produit.TypeProduitSolvaria.client).IdClient);

            // The merchant's company (its merchant number is the client the package names) lists it.
            Sql("update parametre_compagnie set idmarchand_regroupement = @n", ("@n", n));
            try
            {
                Connecter();
                using (var g = new frmForcerUpdate())
                {
                    Boites(g, () => { g.Show(); Application.DoEvents(); });
                    var liste = Champ<List<InventaireUpdate>>(g, "lstInventaires");
                    var maj = liste.Single(m => m.NomFichier == nom);
                    Assert.Equal(idMaj, maj.IdInventaireUpdate);
                    Assert.Equal(InventaireUpdate.TypeUpdate.promotion, maj.Type);
                    Assert.Equal(1, maj.NbrProduits);
                    Assert.Equal(liste.Count, Champ<DataGridView>(g, "dgvUpdate").Rows.Count);
                }
            }
            finally { Sql("update parametre_compagnie set idmarchand_regroupement = 0"); }
        }

        // The history of a received promotion whose package holds no product: the window opens.
        [Fact]
        public void L_historique_d_une_promotion_sans_produit_s_ouvre()
        {
            Connecter();
            var entete = new RENSATIX.Entites.Produit { TypeDeMiseAJour = InventaireUpdate.TypeUpdate.promotion, DateEntreeVigueurSolvaria = DateTime.Today };
            using (var f = new frmHistoriqueUpdate(entete, new List<RENSATIX.Entites.Produit>()))
                Assert.Empty(Champ<List<RENSATIX.Entites.Produit>>(f, "lstProduits"));
        }
    }
}
