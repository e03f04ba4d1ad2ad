using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENSATIX;
using RENSATIX.Entites;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, forms written from their callers: the authorisation to ignore the reserve (frmIgnorerReserve),
    // the choice of a line's cost (frmSelectionnerLeCout) and the import of detailed installation work orders
    // (frmImporterInstallationDetaille), each reached as its caller reaches it, on rows the test inserts (ids 9900-9949).
    public class Inventaire2Tests : IDisposable
    {
        public void Dispose() { Auth.Usager = null; }

        // A click on the toolbar item as the Qios stand-in shows it.
        internal static void Activer(Form f, string item) => Champ<ToolStripItem>(Champ<object>(f, item), "Part").PerformClick();

        // Each dialog the form opens (nested ones too) is handed to repondre from a timer of its thread, then closed;
        // the texts of the message boxes are kept. After 30 s every dialog still open is closed.
        static Timer Repondre(Form f, List<string> messages, Action<Form> repondre)
        {
            var vus = new HashSet<Form>();
            var debut = DateTime.Now;
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                foreach (var d in Application.OpenForms.Cast<Form>().Where(o => o != f && o.Visible && o.Modal).ToList())
                    if (vus.Add(d))
                    {
                        // Mono's message box draws its text (msgbox_text).
                        if (d.GetType().Name == "MessageBoxForm")
                            messages.Add(Champ<string>(d, "msgbox_text"));
                        f.BeginInvoke((Action)(() => { try { repondre(d); } finally { if (d.Visible) d.Close(); } }));
                    }
                    else if (DateTime.Now - debut > TimeSpan.FromSeconds(30))
                        d.Close();
            };
            minuterie.Start();
            return minuterie;
        }

        // Shows a dialog modally, as its caller does; surAffichage runs once it is shown.
        internal static List<string> Afficher(Form f, Action surAffichage, Action<Form> repondre)
        {
            var messages = new List<string>();
            Timer minuterie = null;
            f.Shown += (s, e) => { minuterie = Repondre(f, messages, repondre); try { surAffichage(); } finally { f.Close(); } };
            try { f.ShowDialog(); } finally { minuterie?.Dispose(); }
            return messages;
        }

        static void Oui(Form d)
        {
            if (d.GetType().Name == "MessageBoxForm")
                d.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes")?.PerformClick();
        }

        [Fact]
        public void Deplacer_plus_que_le_disponible_vers_une_localisation_demande_a_un_autre_usager_d_ignorer_la_reserve()
        {
            Connecter();
            // A seller (9900) without the permission to ignore the reserve, and a manager (9901, PIN 9901) who has it,
            // both with the test user's other permissions.
            Sql("delete from permission where idusager in (9900, 9901); delete from permission_comptabilite where idusager in (9900, 9901); delete from usager where id in (9900, 9901);" +
                "insert into usager (id, nomusager, idsuccursale, nom, prenom, actif, courriel, motdepasse, estequipe, langue, nbre_instance, licence, visibilite, nip) values " +
                "(9900, 'vendeur9900', 1, 'Vendeur', 'Paul', 1, 'vendeur9900@exemple.test', '', 0, 0, 5, 0, 0, '99000'), (9901, 'gerante9901', 1, 'Gérante', 'Julie', 1, 'gerante9901@exemple.test', '', 0, 0, 5, 0, 0, '9901');" +
                "create temporary table p as select * from permission where idusager = @t; update p set id = 0, idusager = 9900; insert into permission select * from p;" +
                "update p set idusager = 9901; insert into permission select * from p; update permission set ignorer_reserve = 0 where idusager = 9900;" +
                "create temporary table pc as select * from permission_comptabilite where idusager = @t; update pc set idusager = 9900; insert into permission_comptabilite select * from pc;" +
                "update pc set idusager = 9901; insert into permission_comptabilite select * from pc;", ("@t", Auth.Usager.Id));
            // A stock (9900) with 5 on hand in H11-A9901, 4 of them reserved for a client's line: 1 available.
            // Its goods on order wait in H11-ENCOMMANDE (9900), the location the shipping dashboard moves them from.
            Sql("delete from transactions_priorite where idtransactions_detail = 9900; delete from transactions_detail where idtransactions_detail = 9900;" +
                "delete from localisationstock where idstock = 9900 or idlocalisation in (9900, 9901); delete from stock where id = 9900; delete from produit where id = 9900; delete from localisation where id in (9900, 9901);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, coutmoyen, du_promotion, au_promotion) " +
                "values (9900, 'H11-RES-9900', 'Tapis réservé', 'Reserved rug', 1, 1, 1, 10, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, prixdetail, coutachat, datedebut, datereception) values (9900, 9900, 3, 25, 10, now(), now());" +
                "insert into localisation (id, idsuccursale, nometagere, type) values (9900, 1, 'H11-ENCOMMANDE', 2), (9901, 1, 'H11-A9901', 0);" +
                "insert into localisationstock (idlocalisation, idstock, quantite, priseinventaire) values (9901, 9900, 5, curdate());" +
                "insert into transactions_detail (idtransactions_detail, idtransaction, idstock, idproduit, ligne, qte_vendue, description) values (9900, 9900, 9900, 9900, 1, 4, 'Tapis réservé');" +
                "insert into transactions_priorite (idtransactions_detail, idsuccursale, date, ordre, quantite, reserve_sur) values (9900, 1, now(), 1, 4, 0);");
            try
            {
                Auth.Usager = new GetDatabase().GetUsager.GetUsagerParCourrielPourAuthentification("vendeur9900@exemple.test", null, null);
                var stock = new GetDatabase().GetStock.GetStockParId(9900);

                var reponses = new List<string>();
                int autorisations = 0;
                List<frmSelectionnerLocalisation.Selection> apresRefus = null, apresAutorisation = null;
                bool ouvertApresRefus = false;
                List<string> messages;
                // As frmLivraisonTraite opens it on a location cell: 3 to place, from the on-order location.
                using (var f = new frmSelectionnerLocalisation(stock, 3, Auth.IdSuccursale, 0, 9900, frmSelectionnerLocalisation.AppelerPar.tableauBordExpedition))
                    messages = Afficher(f, () =>
                    {
                        var g = Champ<DataGridView>(f, "dgvInventaire");
                        g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells[0].Value) == 9901).Cells[3].Value = "3";
                        // Refused: the manager does not authorise, then the seller cancels.
                        Activer(f, "qitmSelectionner");
                        apresRefus = f.LstSelectionne;
                        ouvertApresRefus = f.Visible;
                        // Authorised by the manager's PIN.
                        Activer(f, "qitmSelectionner");
                        apresAutorisation = f.LstSelectionne;
                    }, d =>
                    {
                        if (d is frmIgnorerReserve r)
                        {
                            Activer(r, "qitmIgnorer");
                            reponses.Add(Champ<Label>(r, "lblMessage").Text + "|" + r.Visible + "|" + r.Action + "|" + r.AutorisePar);
                        }
                        else if (d is frmAutorisation a && ++autorisations == 2)
                            Champ<TextBox>(a, "txtNIP").Text = "9901";
                    });

                string depasse = "La quantité distribuée (" + Methodes.DecimalToString(3) + " UN) dans l'emplacement Succursale principale est supérieure à la quantité disponible en inventaire (" + Methodes.DecimalToString(1) + " UN). ";
                Assert.Equal(new[] { depasse, depasse }, messages);
                string question = "La quantité disponible est insuffisante pour H11-RES-9900 - Tapis réservé. Voulez-vous ignorer la réserve?";
                // Refused, the question stays open (then closed: cancelled); authorised, it closes and names the manager.
                Assert.Equal(new[] { question + "|True|annule|", question + "|False|ignorer|Julie Gérante" }, reponses);
                Assert.Equal(2, autorisations);
                Assert.Null(apresRefus);
                Assert.True(ouvertApresRefus);
                var choix = Assert.Single(apresAutorisation);
                Assert.Equal((9901, 3m, 1), (choix.IdLocalisation, choix.Quantite, choix.IdSuccursale));
            }
            finally
            {
                // The two users would otherwise be offered by every authorisation dialog of the other tests.
                Sql("delete from permission where idusager in (9900, 9901); delete from permission_comptabilite where idusager in (9900, 9901); delete from usager where id in (9900, 9901);");
            }
        }

        [Fact]
        public void La_soumission_transferee_en_bon_de_vente_prend_le_cout_choisi_pour_chaque_ligne()
        {
            Connecter();
            object gestion = Scalaire("select gestion_du_cout from parametre limit 1");
            try
            {
                // The company asks each time which cost to take (parametre.gestion_du_cout = demanderAChaqueFois).
                Sql("update parametre set gestion_du_cout = @g", ("@g", (int)Parametre.GestionDuCout.demanderAChaqueFois));
                // Two products of a category that reserves the available quantity, each in stock, whose average
                // cost differs from the purchase cost of its stock: 12 vs 10, and 22 vs 20.
                Sql("delete from transactions_priorite where idtransactions_detail in (select d.idtransactions_detail from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.idclient = 9910);" +
                    "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 9910); delete from transactions where idclient = 9910;" +
                    "delete from localisationstock where idstock in (9910, 9911); delete from stock where id in (9910, 9911); delete from produit where id in (9910, 9911);" +
                    "delete from localisation where id = 9910; delete from categories where idcategories = 9910; delete from client_s where idclient = 9910;" +
                    "insert into categories (idcategories, code, mode_reservation, aucune_incidence, descriptionfr, descriptionan) values (9910, 'H11-DISPO', 2, 0, 'Réservé au disponible', 'Reserved');" +
                    "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, coutmoyen, du_promotion, au_promotion) values " +
                    "(9910, 'H11-COUT-9910', 'Tapis moyen', 'Average rug', 1, 9910, 1, 12, '0001-01-01', '0001-01-01'), (9911, 'H11-COUT-9911', 'Tapis achat', 'Purchase rug', 1, 9910, 1, 22, '0001-01-01', '0001-01-01');" +
                    "insert into stock (id, idproduit, numero, prixdetail, coutachat, datedebut, datereception) values (9910, 9910, 2, 30, 10, now(), now()), (9911, 9911, 2, 40, 20, now(), now());" +
                    "insert into localisation (id, idsuccursale, nometagere) values (9910, 1, 'H11-C9910');" +
                    "insert into localisationstock (idlocalisation, idstock, quantite, priseinventaire) values (9910, 9910, 6, curdate()), (9910, 9911, 6, curdate());" +
                    "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif) " +
                    "values (9910, 'H11-9910', 'Coûts Laval', '1 rue du Test', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 1, 0, 1);" +
                    // The quote: one line of each product.
                    "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) " +
                    "values (9910, 1, @u, 9910, @t, now(), 1, 1); set @tr = last_insert_id();" +
                    "insert into transactions_detail (idtransaction, idproduit, idstock, ligne, qte_vendue, qte_expedie, cout, prix, prix_regulier, description) values " +
                    "(@tr, 9910, 9910, 1, 2, 0, 0, 30, 30, 'Tapis moyen'), (@tr, 9911, 9911, 2, 1, 0, 0, 40, 40, 'Tapis achat');",
                    ("@u", Auth.Usager.Id), ("@t", (int)Transaction.TypeDeTransaction.soumission));
                int id = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 9910"));

                var choix = new List<string>();
                List<string> messages;
                // The quote's window transfers it to a sales slip (qitmSoumBV), after the user's confirmation.
                using (var f = new frmTransaction2(id))
                    messages = Afficher(f, () => Appeler(f, "qitmSoumBV_MenuItemActivated", null, null), d =>
                    {
                        Oui(d);
                        if (d is frmSelectionnerLeCout c)
                        {
                            var produit = Champ<Label>(c, "lblProduit").Text;
                            choix.Add(produit + "|" + Champ<RadioButton>(c, "rbCoutMoyen").Text + "|" + Champ<RadioButton>(c, "rbCoutAchat").Text);
                            // The average cost is chosen for the first product; the dialog is closed for the other.
                            if (produit.StartsWith("H11-COUT-9910"))
                            {
                                Champ<RadioButton>(c, "rbCoutMoyen").Checked = true;
                                Activer(c, "qitmConfirmer");
                            }
                        }
                    });

                Assert.Equal(new[] { "Désirez-vous transférer cette soumission en bon de vente?" }, messages);
                Assert.Equal(new[] {
                    "H11-COUT-9910 - Tapis moyen (#2)|Coût moyen : " + 12m.ToString("C") + "|Coût d'achat : " + 10m.ToString("C"),
                    "H11-COUT-9911 - Tapis achat (#2)|Coût moyen : " + 22m.ToString("C") + "|Coût d'achat : " + 20m.ToString("C") }, choix);
                Assert.Equal((int)Transaction.TypeDeTransaction.bonDeVente, Convert.ToInt32(Scalaire("select type_transaction from transactions where idtransactions = @id", ("@id", id))));
                Assert.Equal("1|12.00,2|20.00", Convert.ToString(Scalaire("select group_concat(concat(ligne, '|', cout) order by ligne) from transactions_detail where idtransaction = @id", ("@id", id))));
            }
            finally
            {
                Sql("update parametre set gestion_du_cout = @g", ("@g", gestion));
            }
        }

        [Fact]
        public void Livrer_une_ligne_d_installation_detaillee_importe_au_bon_de_preparation_le_bon_de_travail_choisi_avec_sa_quantite()
        {
            Connecter();
            // A sales slip (9920) with an installation line whose work is detailed: two installation work orders
            // (subfloor 10, baseboards 6) and an installation control (1; EstInstallationDetaille's query joins both tables).
            Sql("delete b from livraisons_bon_de_travail b join transactions_installation_detaille i on i.idtransactions_installation_detaille = b.idtransactions_installation_detaille " +
                "join transactions_detail d on d.idtransactions_detail = i.idlignetransaction join transactions t on t.idtransactions = d.idtransaction where t.idclient = 9920;" +
                "delete i from transactions_installation_detaille i join transactions_detail d on d.idtransactions_detail = i.idlignetransaction join transactions t on t.idtransactions = d.idtransaction where t.idclient = 9920;" +
                "delete c from transactions_controle_detail c join transactions_detail d on d.idtransactions_detail = c.idlignetransaction join transactions t on t.idtransactions = d.idtransaction where t.idclient = 9920;" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 9920); delete from transactions where idclient = 9920;" +
                "delete from produit where id = 9920; delete from categories where idcategories = 9920; delete from client_s where idclient = 9920;" +
                "insert into categories (idcategories, code, mode_reservation, aucune_incidence, descriptionfr, descriptionan) values (9920, 'H11-POSE', 3, 1, 'Installation', 'Installation');" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, installation_detaille, du_promotion, au_promotion) " +
                "values (9920, 'H11-POSE-9920', 'Pose de plancher', 'Floor installation', 1, 9920, 1, 1, '0001-01-01', '0001-01-01');" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif) " +
                "values (9920, 'H11-9920', 'Pose Laval', '1 rue du Test', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 1, 0, 1);" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) " +
                "values (9920, 1, @u, 9920, @t, now(), 1, 1); set @tr = last_insert_id();" +
                "insert into transactions_detail (idtransaction, idproduit, ligne, qte_vendue, qte_expedie, cout, prix, prix_regulier, description) values (@tr, 9920, 1, 1, 0, 0, 500, 500, 'Pose de plancher');" +
                "set @l = last_insert_id();" +
                "insert into transactions_installation_detaille (idlignetransaction, idunite_mesure, ordre, description, quantite) values (@l, 1, 1, 'Sous-plancher', 10), (@l, 1, 2, 'Plinthes', 6);" +
                "insert into transactions_controle_detail (idlignetransaction, ordre, description, quantite, idunite_mesure) values (@l, 1, 'Contrôle humidité', 1, 1);",
                ("@u", Auth.Usager.Id), ("@t", (int)Transaction.TypeDeTransaction.bonDeVente));
            int id = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 9920"));
            try
            {
                string[] proposes = null, lignesBon = null;
                List<string> messages;
                using (var f = new frmTransaction2(id))
                    messages = Afficher(f, () =>
                    {
                        // The Deliver box of the line is checked, then the slip is delivered.
                        var g = Champ<DataGridView>(f, "dgvDetail");
                        int col = g.Columns["ColLivrer"].Index;
                        g.Rows[0].Cells[col].Value = true;
                        Appeler(f, "dgvDetail_CellContentClick", g, new DataGridViewCellEventArgs(col, 0));
                        Appeler(f, "qitmLivrer_MenuItemActivated", null, null);
                    }, d =>
                    {
                        if (d is frmImporterInstallationDetaille imp)
                        {
                            // The work orders of the line with their balance; the baseboards are chosen, 4 of them.
                            var g = Champ<DataGridView>(imp, "dgvBonDeTravail");
                            proposes = g.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Skip(2).Select(c => Convert.ToString(c.Value)))).ToArray();
                            var plinthes = g.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[2].Value == "Plinthes");
                            plinthes.Cells[0].Value = true;
                            plinthes.Cells[5].Value = 4m;
                            Activer(imp, "qitmSelectionner");
                        }
                        else if (d is frmChoixLivraison c)
                            Appeler(c, "btnLivraison_Click", null, EventArgs.Empty);
                        else if (d is frmBonPreparation b)
                        {
                            lignesBon = Champ<List<RENSATIX.VirtualMode.VmLivraison>>(b, "lstDetails")
                                .Select(l => l.TypeDeLigne + "|" + l.Description + "|" + l.QteComm + "|" + l.QteExp + "|" + l.LivraisonVentile).ToArray();
                            // The delivery date, as the slip's date picker writes it; then saved.
                            Champ<Label>(b, "lblDateIns2").Text = new DateTime(2026, 3, 10).ToLongDateString();
                            Activer(b, "qitmEnregistrer");
                        }
                    });

                Assert.Empty(messages);
                string Q(decimal q) => Methodes.DecimalToString(q);
                // The work orders of the line: quantity and unit, delivered so far, balance proposed (the query orders them by line only).
                Assert.Equal(new[] { "Contrôle humidité|" + Q(1) + " UN|" + Q(0) + "|" + 1.0000m, "Plinthes|" + Q(6) + " UN|" + Q(0) + "|" + 6.0000m, "Sous-plancher|" + Q(10) + " UN|" + Q(0) + "|" + 10.0000m }, proposes.OrderBy(p => p));
                // The preparation slip gets the line as a header and the chosen work order with its quantity to deliver.
                Assert.Equal(new[] { "detail|Plinthes|" + 6.0000m + "|4|installationDetaille", "entete|Pose de plancher|0|0|installationDetaille" }, lignesBon.OrderBy(l => l));
                // The saved preparation slip carries the chosen work order with the chosen quantity.
                Assert.Equal("Plinthes|4.0000", Convert.ToString(Scalaire("select group_concat(concat(i.description, '|', b.quantite)) from livraisons_bon_de_travail b " +
                    "join transactions_installation_detaille i on i.idtransactions_installation_detaille = b.idtransactions_installation_detaille " +
                    "join transactions_detail d on d.idtransactions_detail = i.idlignetransaction where d.idtransaction = @id", ("@id", id))));
            }
            finally
            {
                Sql("delete from typeentite where id between 9940 and 9947");
            }
        }

        [Fact]
        public void Le_bon_d_une_livraison_garde_l_entete_d_une_ligne_sans_stock()
        {
            Connecter();
            // A delivery (9948) of a line whose product has no stock record (idstock 0), as frmLivraison2 reloads it by its id.
            Sql("delete from livraisons_localisation where idlivraison = 9948; delete from livraisons where idlivraisons = 9948;" +
                "delete from transactions_detail where idtransactions_detail = 9948; delete from produit where id = 9948;" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, actif, du_promotion, au_promotion) " +
                "values (9948, 'E70-9948', 'Tapis sans stock', 'Carpet without stock', 1, 1, '0001-01-01', '0001-01-01');" +
                "insert into transactions_detail (idtransactions_detail, idtransaction, idproduit, idstock, ligne, qte_vendue, qte_expedie, description) " +
                "values (9948, 9948, 9948, 0, 1, 5, 2, 'Tapis sans stock');" +
                "insert into livraisons (idlivraisons, numero, idtransaction, date) values (9948, '9948-1', 9948, '2026-03-10');" +
                "insert into livraisons_localisation (idlivraison, iddetail_transac, idlocalisation_stock, qte_livree) values (9948, 9948, 0, 2);");

            var lignes = RENSATIX.VirtualMode.VmLivraison.GetLstLivraison(9948).Select(l => l.TypeDeLigne + "|" + l.Produit + "|" + l.Description).ToArray();

            // The line's header, then the delivery's own row.
            Assert.Equal(new[] { "entete|E70-9948|Tapis sans stock", "detail||" }, lignes);
        }
    }
}
