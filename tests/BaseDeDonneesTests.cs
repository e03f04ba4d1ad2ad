using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using RENSATIX;
using RENSATIX.Entites;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004 on the company database created from 004_RENSATIX/Scripts (scripts/create-company.sh): the loads
    // the program runs when it opens read their rows by column position, and a row written by a positional
    // insert reads back by the positional read of the same table.
    public class BaseDeDonneesTests : IDisposable
    {
        // The login state is left as the other tests expect it (no user).
        public void Dispose() { Auth.Usager = null; Auth.UsagerComptoir = null; }

        // Entites.Singleton is internal: its lists are read by name, on an instance built afresh, as on opening.
        static object Singleton()
        {
            var t = typeof(Langue).Assembly.GetType("RENSATIX.Entites.Singleton");
            t.GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            return t.GetProperty("GetInstance").GetValue(null);
        }

        static T Lire<T>(object o, string nom) => (T)o.GetType().GetProperty(nom).GetValue(o);

        [Fact]
        public void La_compagnie_repond_aux_chargements_de_l_ouverture()
        {
            Connecter();
            Assert.NotNull(Auth.Usager);
            Assert.Equal("testeur@exemple.test", Auth.Usager.Courriel);
            Assert.False(Auth.Usager.UsagerComptoir);
            Assert.True(Auth.Usager.Permissions.Administrator);
            Assert.True(Auth.Usager.Permissions.FicheClient);
            Assert.True(Auth.Usager.Permissions.Facturation);

            var info = new Parametre.InfoCompagnie();
            Assert.Equal(1, info.IdParametre);
            Assert.Equal("Compagnie", info.Nom);
            Assert.NotNull(info.LstTelephones);

            var p = new Parametre();
            Assert.Equal(1, p.NoGroupeTaxeDefaut);
            Assert.Equal("1", p.NoTermePaiementDefaut);

            var s = Singleton();
            Assert.Equal("Succursale principale", Lire<Succursale>(s, "SuccursaleActive").nom);
            Assert.Contains(Lire<IEnumerable>(s, "LstUsagers").Cast<Usager>(), u => u.Id == Auth.Usager.Id);
            Assert.NotNull(Lire<Parametre>(s, "Parametre"));
            // The old "taxe" table (LstTaxes) is read too but ships empty: no job reads that list.
            foreach (var liste in new[] { "LstBatiments", "LstStatutInstallation", "LstStatutTransfert", "LstFrequence", "LstModesPaiement",
                                          "LstModalitesPaiement", "LstGroupesTaxes", "LstUAchats", "LstModeLivraison", "LstCredits",
                                          "LstCategories2", "LstGroupesTaxes2", "LstTermesPaiement", "LstMesures", "LstSuccursales" })
                Assert.True(Lire<IEnumerable>(s, liste).Cast<object>().Any(), liste + " est vide");
        }

        [Fact]
        public void Un_produit_enregistre_se_relit_par_son_numero_et_s_enregistre_de_nouveau_sur_la_meme_ligne()
        {
            Connecter();
            Sql("delete from produit where numero = @n", ("@n", "ESSAI-BDD-1"));
            var produit = new Produit
            {
                numero = "essai-bdd-1", descriptionFr = "Vis à bois", descriptionAn = "Wood screw", uniteMesure = 1, categorie = 1,
                coutMoyen = 2.5, actif = true, Prix1 = 4.25f, CUP = "0123456789012", Style = "", Couleur = "Noir", IdUniteAchat = 1,
                Longueur = 3f, Poid = 0.2m, Epaisseur = 5m, Fabricant = "Fabricant X", Etat = "Neuf"
            };
            Produit.EnregistrerProduit(produit);
            Assert.True(produit.id > 0);

            var lu = new GetDatabase().GetProduit.GetProduitParNumero("ESSAI-BDD-1");
            Assert.Equal(produit.id, lu.id);
            Assert.Equal("VIS À BOIS", lu.descriptionFr);
            Assert.Equal(2.5, lu.coutMoyen);
            Assert.True(lu.actif);
            Assert.Equal(4.25f, lu.Prix1);
            Assert.Equal("0123456789012", lu.CUP);
            Assert.Equal("Noir", lu.Couleur);
            Assert.Equal(3f, lu.Longueur);
            Assert.Equal(0.2m, lu.Poid);
            Assert.Equal(5m, lu.Epaisseur);
            Assert.Equal("Fabricant X", lu.Fabricant);
            Assert.Equal("Neuf", lu.Etat);

            // Saving the same number again edits that row instead of adding one.
            lu.descriptionFr = "Vis à métal";
            Produit.EnregistrerProduit(lu);
            var relu = new GetDatabase().GetProduit.GetProduitParNumero("ESSAI-BDD-1");
            Assert.Equal(produit.id, relu.id);
            Assert.Equal("VIS À MÉTAL", relu.descriptionFr);
        }

        [Fact]
        public void Un_produit_nouveau_enregistre_sous_un_numero_existant_modifie_la_ligne_de_ce_numero()
        {
            Connecter();
            Sql("delete from produit where numero = @n", ("@n", "ESSAI-BDD-2"));
            var produit = new Produit { numero = "ESSAI-BDD-2", descriptionFr = "Clou", descriptionAn = "Nail", uniteMesure = 1, categorie = 1, actif = true, IdUniteAchat = 1 };
            Produit.EnregistrerProduit(produit);

            // A new object (no id) carrying the same number, as the imports build it: the row of that number is edited.
            Produit.EnregistrerProduit(new Produit { numero = "ESSAI-BDD-2", descriptionFr = "Clou à toiture", descriptionAn = "Roofing nail", uniteMesure = 1, categorie = 1, actif = true, IdUniteAchat = 1 });
            var relu = new GetDatabase().GetProduit.GetProduitParNumero("ESSAI-BDD-2");
            Assert.Equal(produit.id, relu.id);
            Assert.Equal("CLOU À TOITURE", relu.descriptionFr);
        }
    }
}
