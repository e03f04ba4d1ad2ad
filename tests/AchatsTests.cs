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
    // 004, purchasing: purchase orders, receiving, products to order and supplier invoices, each through the screen's own items as the user clicks them, on rows the test inserts (ids 10250-10299).
    public class AchatsTests : IDisposable
    {
        // The program runs in the culture the start-up sets (Canadian French): amounts are read back from "$" texts.
        readonly System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        public AchatsTests() => System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-CA");
        public void Dispose() { System.Threading.Thread.CurrentThread.CurrentCulture = culture; Sql(Vider); Auth.Usager = null; }

        // A click on the ribbon or toolbar item as the Qios stand-in shows it (on the button part of a split button).
        static void Activer(Form f, string item)
        {
            var part = (ToolStripItem)Champ<object>(f, item).GetType().GetField("Part", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Champ<object>(f, item));
            if (part is ToolStripSplitButton bouton) bouton.PerformButtonClick(); else part.PerformClick();
        }

        // The user types in the field and leaves it (its Validating handler, by default <field>_Validating).
        static void Valider(Form f, string zone, string texte, string gestionnaire = null)
        {
            var t = Champ<TextBox>(f, zone);
            t.Text = texte;
            t.Modified = true;
            f.GetType().GetMethod(gestionnaire ?? zone + "_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { t, new System.ComponentModel.CancelEventArgs() });
        }

        // Runs the user's action; a window the screen opens on the way is handed to traiter (true: handled) or answered
        // (yes when oui, else closed), so the test cannot hang. Returns the texts of the message boxes answered.
        static List<string> Boites(Form f, Action action, bool oui = false, Func<Form, bool> traiter = null)
        {
            var textes = new List<string>();
            var deja = Application.OpenForms.Cast<Form>().ToList();
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                foreach (var boite in Application.OpenForms.Cast<Form>().Where(o => o != f && !deja.Contains(o) && o.Visible).ToList())
                {
                    if (traiter != null && traiter(boite)) continue;
                    textes.Add(boite.GetType().Name == "MessageBoxForm" ? Champ<string>(boite, "msgbox_text") : boite.GetType().Name);
                    var bouton = oui ? boite.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes || b.Text.Replace("&", "") == "Yes" || b.Text.Replace("&", "") == "Oui") : null;
                    if (bouton != null) bouton.PerformClick(); else boite.Close();
                }
            };
            minuterie.Start();
            try { action(); }
            finally { minuterie.Dispose(); }
            return textes;
        }

        static string Texte(string sql, params (string, object)[] valeurs) => Convert.ToString(Scalaire(sql, valeurs));

        const string Vider =
            "delete from fournisseur_s_facture_gl where idfacture in (select idfacture from fournisseur_s_facture where idfournisseur between 10250 and 10259);" +
            "delete from fournisseur_s_facture_detail where idfacture in (select idfacture from fournisseur_s_facture where idfournisseur between 10250 and 10259);" +
            "delete from fournisseur_s_facture where idfournisseur between 10250 and 10259;" +
            "delete from fournisseur_s_telephone where idfournisseur in (select idfournisseur from fournisseur_s where numero like 'H18-%');" +
            "delete from fournisseur_s where idfournisseur between 10250 and 10259 or numero like 'H18-%';" +
            "delete from fournisseur_s_paiement_gl where idpaiement in (select idfournisseur_paiement from fournisseur_s_paiement where idfournisseur = 10250);" +
            "delete from fournisseur_s_paiement_detail where idfournisseur_paiement in (select idfournisseur_paiement from fournisseur_s_paiement where idfournisseur = 10250);" +
            "delete from fournisseur_s_paiement where idfournisseur = 10250; delete from comptes_gl where idcomptes_gl = 10251;" +
            "delete from taxe_s_groupe_detail where idtaxe_groupe = 10250; delete from taxe_s_groupe where idtaxe_groupe = 10250;" +
            "delete from exercice_periode where idexercice_periode = 10250; delete from exercice where idexercice = 10250;" +
            "delete from reception_loc where idreception in (select idreception from reception where idligne in (select idlignecommande from detail_commande where idproduit = 10250));" +
            "delete from reception where idligne in (select idlignecommande from detail_commande where idproduit = 10250);" +
            "delete from commande_adresse_livraison where idcommande in (select idcommande from detail_commande where idproduit = 10250) or idcommande in (select id from commande where fournisseur = 'H18-F10250');" +
            "delete from transactions_commande_detail where idtransactions_commande = 10250; delete from transactions_commande where idtransactions_commande = 10250;" +
            "delete from transactions_detail where idtransaction = 10250; delete from transactions where idtransactions = 10250; delete from client_s where idclient = 10250;" +
            "delete from commande_distributeur where idcommande in (select id from commande where fournisseur = 'H18-F10250'); delete from fournisseur_s_catalogue where idfournisseur = 10250;" +
            "delete from unite_vente where id = 10250;" +
            "delete from detail_commande where idproduit = 10250; delete from commande where fournisseur = 'H18-F10250' or id = 10250;" +
            "delete from mouvementinv where idstock = 10250;" +
            "delete from localisationstock where idstock = 10250; delete from stock where id = 10250; delete from produit where id = 10250;" +
            "delete from categories where idcategories = 10250; delete from localisation where id between 10250 and 10251;";

        // A product of the supplier (H18-P10250, 12.50 $ cost, stock 10250) that reserves the available quantity, and
        // the branch's "on order" and default locations.
        static void Produit()
        {
            Sql("insert into categories (idcategories, code, mode_reservation, aucune_incidence, descriptionfr, descriptionan) values (10250, 'H18-CAT', 2, 0, 'Céramique', 'Ceramic');" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) " +
                "values (10250, 'H18-P10250', 'Tuile de céramique', 'Ceramic tile', 1, 10250, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, prixdetail, coutachat, idsuccursale, datedebut, datereception) values (10250, 10250, 0, 25, 12.50, 1, now(), now());" +
                "insert into localisation (id, idsuccursale, nometagere, type) values (10250, 1, 'EN COMMANDE H18', 2), (10251, 1, 'ENTREPOT H18', 3);");
        }

        // A supplier (10250) on the company's payable (its control account 2100) with its purchases account (5925) and the
        // GST+QST tax group.
        static void Fournisseur()
        {
            Sql(Vider +
                "insert into comptes_gl (idcomptes_gl, numero, description, categorie, actif, iddevise) values (10251, '5925', 'Achats H18', 4, 1, 1);" +
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, idpays, idprovince, code_postal, type_fournisseur, langue, actif, idpayable, iddevise, idtaxe_groupe, idcompte_achat, idterme_paiement) " +
                "values (10250, 'H18-F10250', 'Bois Achats H18', '25 rue du Pin', 'Laval', 1, 1, 'H7A 2A5', 0, 0, 1, 1, 1, 1, 10251, 1);");
        }

        static string LignesGL(int idFacture) => Texte("select group_concat(concat(g.numero, '|', l.debit_credit, '|', l.montant) order by l.ordre) from fournisseur_s_facture_gl l " +
            "join comptes_gl g on g.idcomptes_gl = l.idcompte where l.idfacture = @f", ("@f", idFacture));

        [Fact]
        public void F2_la_facture_fournisseur_calcule_ses_taxes_s_inscrit_au_payable_et_se_renverse()
        {
            Connecter();
            Fournisseur();
            using (var f = new RENSATIX.Comptabilite.frmFactureFournisseur(RENSATIX.Comptabilite.Fournisseur.FactureFournisseur.Type.facture))
            {
                f.Show();
                // The invoice number and subtotal of the paper invoice, then the supplier: its tax group and purchases account come with it.
                Valider(f, "txtFacture", "FF-10250");
                Assert.Empty(Boites(f, () => Valider(f, "txtFournisseur", "H18-F10250")));
                Valider(f, "txtSousTotal", "200", "Total_Validating");
                Assert.Equal(10m.ToString("C"), Champ<TextBox>(f, "txtTaxe1").Text);
                Assert.Equal(19.95m.ToString("C"), Champ<TextBox>(f, "txtTaxe2").Text);
                Assert.Equal(229.95m.ToString("C"), Champ<TextBox>(f, "txtTotal").Text);
                Assert.Empty(Boites(f, () => Activer(f, "qitmEnregistrer")));

                int idFacture = Convert.ToInt32(Scalaire("select idfacture from fournisseur_s_facture where numero = 'FF-10250' and idfournisseur = 10250"));
                Assert.Equal("0|200.0000|10.0000|19.9500|1|10251|1", Texte("select concat(type, '|', sous_total, '|', taxe1, '|', taxe2, '|', idtaxe_groupe, '|', idcompte_achat, '|', idperiode = (select idexercice_periode from exercice_periode where idexercice = 1 and ordre = month(curdate()))) from fournisseur_s_facture where idfacture = @f", ("@f", idFacture)));
                // Purchases and the taxes paid (to their paid accounts) in debit, the supplier's payable in credit for the total.
                Assert.Equal("2100|1|229.9500,5925|0|200.0000,1310|0|10.0000,1320|0|19.9500", LignesGL(idFacture));

                // Opened again, the invoice is reversed (the user confirms): a credit of the same amounts, its GL lines the other way.
                Valider(f, "txtFacture", "FF-10250");
                Valider(f, "txtFournisseur", "H18-F10250");
                var textes = Boites(f, () => Activer(f, "qitmRenverser"), oui: true);
                Assert.Contains(textes, t => t.Contains("renverser cette facture"));
                Assert.Equal(1, Convert.ToInt32(Scalaire("select renverser from fournisseur_s_facture where idfacture = @f", ("@f", idFacture))));
                int idCredit = Convert.ToInt32(Scalaire("select idfacture from fournisseur_s_facture where numero = 'FF-10250_' and idfournisseur = 10250"));
                Assert.Equal("1|200.0000|10.0000|19.9500", Texte("select concat(type, '|', sous_total, '|', taxe1, '|', taxe2) from fournisseur_s_facture where idfacture = @f", ("@f", idCredit)));
                Assert.Equal("2100|0|-229.9500,5925|1|-200.0000,1310|1|-10.0000,1320|1|-19.9500", LignesGL(idCredit));
                Boites(f, () => f.Close());
            }
        }

        // The user opens the menu (« ne plus afficher » ticked on its news pop-up) and clicks the item; the screen it opens is
        // handed to surEcran, then closed.
        static void DuMenu<T>(string item, Action<T> surEcran) where T : Form
        {
            new GetDatabase().GetUsager.UpdateMsgNouveautesNePlusAfficher();
            FacturationTests.SurFil(() => new menu(), m =>
            {
                Activer(m, item);
                Application.DoEvents();
                var ecran = m.MdiChildren.OfType<T>().Single();
                // (closed before the menu: left modified, it asks whether to save)
                try { surEcran(ecran); } finally { Boites(ecran, () => ecran.Close()); }
            });
        }

        // From the menu's « Factures », on the payable a new company has: the two received lines of a purchase order are
        // invoiced with freight and a discount; the entry credits the payable's control account 2100 with the total, the
        // freight goes to the payable's 5200 and the discount to its 5100 (a service supplier's to its 5300).
        [Fact]
        public void F2_la_facture_de_deux_lignes_recues_avec_transport_et_escompte_s_inscrit_aux_comptes_du_payable_de_la_compagnie()
        {
            Connecter();
            Fournisseur();
            Produit();
            // Order H18C10250: 4 and 6 tiles at 12.50 $, both received; the tiles' category buys to the company's 5000.
            Sql("update categories set idcompte_gl_achat = (select idcomptes_gl from comptes_gl where numero = '5000') where idcategories = 10250;" +
                "insert into commande (id, idsuccursale, nocommande, date, fournisseur, nogroupetaxes, usager, iddevise, mode_expedition) values (10250, 1, 'H18C10250', now(), 'H18-F10250', 1, @u, 1, 1);" +
                "insert into detail_commande (idlignecommande, idcommande, idsuccursale, idstock, idproduit, qtecommande, qterecu, cout, fraistransport, datereception, datelivraisonprevue, idumesure, acommander) " +
                "values (10250, 10250, 1, 10250, 10250, 4, 4, 12.5, 0, curdate(), curdate(), 1, 0), (10251, 10250, 1, 10250, 10250, 6, 6, 12.5, 0, curdate(), curdate(), 1, 0);" +
                "insert into reception (idreception, numero, idligne, date, idstock, cout) values (10250, 'H18C10250', 10250, now(), 10250, 12.5), (10251, 'H18C10250', 10251, now(), 10250, 12.5);" +
                "insert into reception_loc (idreception_loc, idreception, idlocalisation, quantite) values (10250, 10250, 10251, 4), (10251, 10251, 10251, 6);", ("@u", Auth.Usager.Id));
            Connecter();
            var textes = new List<string>();
            DuMenu<RENSATIX.Comptabilite.frmFactureFournisseur>("qitmFacturesFournisseurs", f =>
            {
                // The invoice's number, then the order's: it brings its supplier and its received lines, which the user ticks
                // all (double click on the column's header), then saves.
                Valider(f, "txtFacture", "FF-10252");
                textes.AddRange(Boites(f, () => Valider(f, "txtCommande", "H18C10250")));
                var grille = Champ<DataGridView>(f, "dgvDetail");
                textes.AddRange(Boites(f, () => Appeler(f, "dgvDetail_ColumnHeaderMouseDoubleClick", grille,
                    new DataGridViewCellMouseEventArgs(grille.Columns["ColSelectionner"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)))));
                Assert.Equal(2, grille.RowCount);
                Assert.Equal(143.72m.ToString("C"), Champ<TextBox>(f, "txtTotal").Text);
                // The paper invoice adds 20 $ of freight and takes off a 10 $ discount: the taxes are on 135 $.
                textes.AddRange(Boites(f, () => Valider(f, "txtTransport", "20", "Total_Validating")));
                textes.AddRange(Boites(f, () => Valider(f, "txtEscompte", "10", "Total_Validating")));
                Assert.Equal(155.22m.ToString("C"), Champ<TextBox>(f, "txtTotal").Text);
                textes.AddRange(Boites(f, () => Activer(f, "qitmEnregistrer")));
                // The supplier made a service supplier in its file, its next invoice of 100 $ less 5 $ of discount.
                Sql("update fournisseur_s set type_fournisseur = 1 where idfournisseur = 10250");
                Valider(f, "txtFacture", "FF-10253");
                textes.AddRange(Boites(f, () => Valider(f, "txtFournisseur", "H18-F10250")));
                Valider(f, "txtSousTotal", "100", "Total_Validating");
                textes.AddRange(Boites(f, () => Valider(f, "txtEscompte", "5", "Total_Validating")));
                textes.AddRange(Boites(f, () => Activer(f, "qitmEnregistrer")));
            });
            Assert.Empty(textes);
            // The lines' purchases, the freight and the taxes paid in debit, the discount in credit, the payable's control
            // account 2100 in credit for the total; debits equal credits.
            int idFacture = Convert.ToInt32(Scalaire("select idfacture from fournisseur_s_facture where numero = 'FF-10252' and idfournisseur = 10250"));
            Assert.Equal("2100|1|155.2200,5000|0|125.0000,5200|0|20.0000,5100|1|-10.0000,1310|0|6.7500,1320|0|13.4700", LignesGL(idFacture));
            Assert.Equal(0m, Ecart("fournisseur_s_facture_gl", "idfacture", idFacture));
            idFacture = Convert.ToInt32(Scalaire("select idfacture from fournisseur_s_facture where numero = 'FF-10253' and idfournisseur = 10250"));
            Assert.Equal("2100|1|109.2300,5925|0|100.0000,5300|1|-5.0000,1310|0|4.7500,1320|0|9.4800", LignesGL(idFacture));
            Assert.Equal(0m, Ecart("fournisseur_s_facture_gl", "idfacture", idFacture));
        }

        // Debits less credits of an entry's lines (their amounts are signed by the account's side).
        static decimal Ecart(string table, string cle, int id) =>
            Convert.ToDecimal(Scalaire($"select sum(if(debit_credit = 0, abs(montant), -abs(montant))) from {table} where {cle} = @id", ("@id", id)));

        // From the menu's « Paiements », on the payable a new company has: the supplier's invoice is paid by cheque, a
        // payment mode of the payable, drawn on its account 1000, less a discount that goes to the payable's 5100.
        [Fact]
        public void F3_le_cheque_au_fournisseur_avec_escompte_prend_le_mode_de_paiement_et_le_compte_d_escompte_du_payable_de_la_compagnie()
        {
            Connecter();
            Fournisseur();
            // An invoice of 114.98 $ of the supplier, its control line crediting 2100.
            Sql("insert into fournisseur_s_facture (idfacture, numero, idfournisseur, idpaye_a, idpayable, idterme_paiement, date, sous_total, taxe1, taxe2, type, idsuccursale, iddevise) " +
                "values (10261, 'FF-10261', 10250, 10250, 1, 1, curdate() - interval 1 day, 100, 5, 9.98, 0, 1, 1);" +
                "insert into fournisseur_s_facture_gl (idfacture, idcompte, ordre, montant, debit_credit, montant_devise_etrangere) values (10261, (select idcomptes_gl from comptes_gl where numero = '2100'), 1, 114.98, 1, null);");
            Connecter();
            string[] modes = null;
            var textes = new List<string>();
            DuMenu<RENSATIX.Comptabilite.frmPaiementFournisseur>("qitmPaiementsFournisseurs", f =>
            {
                // The supplier brings the modes of its payable; the user picks the cheque, types its number, ticks the invoice,
                // pays 112.98 $ of it with a 2 $ discount and saves.
                textes.AddRange(Boites(f, () => Valider(f, "txtFournisseur", "H18-F10250")));
                var mode = Champ<ComboBox>(f, "cmbModePaiement");
                modes = mode.Items.Cast<object>().Select(mode.GetItemText).ToArray();
                mode.SelectedIndex = mode.FindStringExact("Chèque");
                textes.AddRange(Boites(f, () => Valider(f, "txtCheque", "10262")));
                var grille = Champ<DataGridView>(f, "dgvFacture");
                Appeler(f, "dgvFacture_CellValuePushed", grille, new DataGridViewCellValueEventArgs(grille.Columns["ColSelectionner"].Index, 0) { Value = true });
                Appeler(f, "dgvFacture_CellValuePushed", grille, new DataGridViewCellValueEventArgs(grille.Columns["ColPaiement"].Index, 0) { Value = "112.98" });
                Appeler(f, "dgvFacture_CellValuePushed", grille, new DataGridViewCellValueEventArgs(grille.Columns["ColEscompte"].Index, 0) { Value = "2" });
                textes.AddRange(Boites(f, () => Activer(f, "qitmEnregistrer")));
            });
            Assert.Equal(new[] { "Carte de crédit", "Chèque", "Comptant", "Dépôt direct", "Paiement direct" }, modes);
            Assert.Empty(textes);
            Assert.Equal("Chèque|10262|112.9800|2.0000", Texte("select concat_ws('|', m.nom, p.numero_cheque, p.montant, p.escompte) from fournisseur_s_paiement p join mode_paiement_s m on m.idmode_paiement = p.idmode_paiement where p.idfournisseur = 10250"));
            // Its entry: the payable's control account 2100 in debit, the cheque mode's account 1000 in credit, then the
            // discount, 2100 in debit and the payable's discount account 5100 in credit; debits equal credits.
            int idPaiement = Convert.ToInt32(Scalaire("select idfournisseur_paiement from fournisseur_s_paiement where idfournisseur = 10250"));
            Assert.Equal("2100|0|-112.9800,1000|1|-112.9800,2100|0|-2.0000,5100|1|-2.0000", Texte("select group_concat(concat(g.numero, '|', l.debit_credit, '|', l.montant) order by l.idpaiement_gl) from fournisseur_s_paiement_gl l join comptes_gl g on g.idcomptes_gl = l.idcompte where l.idpaiement = @p", ("@p", idPaiement)));
            Assert.Equal(0m, Ecart("fournisseur_s_paiement_gl", "idpaiement", idPaiement));
        }

        [Fact]
        public void I8_le_bon_de_commande_enregistre_sa_ligne_et_son_entete_au_fournisseur()
        {
            Connecter();
            Fournisseur();
            Produit();
            Connecter();
            using (var f = new frmBonDeCommande())
            {
                f.Show();
                var textes = new List<string>();
                textes.AddRange(Boites(f, () => Valider(f, "txtFournisseur", "H18-F10250")));
                // Delivered to the branch (shipping mode 1): the branch's address fills the delivery address.
                textes.AddRange(Boites(f, () => Champ<ComboBox>(f, "cmbAdresseExpedition").SelectedValue = 1));
                Assert.Equal("1 RUE PRINCIPALE Montréal, QUÉBEC H2X 1A1", Champ<TextBox>(f, "txtAdresseLivraison2").Text);
                // Saved: the order takes the next number and the supplier's tax group.
                textes.AddRange(Boites(f, () => Activer(f, "qitmEnregistrer")));
                string numero = Texte("select nocommande from commande where fournisseur = 'H18-F10250'");
                Assert.Equal("1|1|" + Auth.Usager.Id + "|1", Texte("select concat_ws('|', idsuccursale, nogroupetaxes, usager, mode_expedition) from commande where fournisseur = 'H18-F10250'"));
                Assert.Equal("1 RUE PRINCIPALE MONTRÉAL, QUÉBEC H2X 1A1", Texte("select adresse1 from commande_adresse_livraison where idcommande = (select id from commande where fournisseur = 'H18-F10250')"));
                Assert.EndsWith(numero, Champ<Label>(f, "lblIdCommande").Text);
                // A line: the product's code brings its stock cost; 4 ordered, expected in a week.
                textes.AddRange(Boites(f, () => Valider(f, "txtProduit", "H18-P10250")));
                Assert.Equal("Tuile de céramique", Champ<TextBox>(f, "txtDescription").Text);
                Champ<TextBox>(f, "txtCommande").Text = "4";
                Champ<ControlesRensatix.ChoixDate>(f, "chdDateReception").Date = DateTime.Today.AddDays(7);
                textes.AddRange(Boites(f, () => Champ<Button>(f, "btnAjouterItem").PerformClick()));
                Assert.Empty(textes);
                Assert.Equal("1|10250|10250|4.0000|0.0000|12.5|" + DateTime.Today.AddDays(7).ToString("yyyy-MM-dd") + "|0",
                    Texte("select group_concat(concat_ws('|', d.idsuccursale, d.idstock, d.idproduit, d.qtecommande, d.qterecu, d.cout, date(d.datelivraisonprevue), d.receptionfinale)) " +
                          "from detail_commande d join commande c on c.id = d.idcommande where c.fournisseur = 'H18-F10250'"));
                Assert.Equal(50m.ToString("C"), Champ<TextBox>(f, "txtSousTotal").Text);
                Boites(f, () => f.Close());
            }
        }

        // An order already sent to a Prosol catalogue supplier, synchronised again while the supplier's service cannot be
        // reached (its host is not resolved here): the cancel of the old order tells the user so, and the order keeps its link.
        [Fact]
        public void I8_la_resynchronisation_d_un_bon_de_commande_chez_prosol_injoignable_avise_l_usager_et_garde_le_lien()
        {
            Connecter();
            Fournisseur();
            Produit();
            // The supplier's Prosol catalogue key, and a unit of measure tied to a type of the system (as the sync asks).
            Sql("delete from fournisseur_s_catalogue where type_fournisseur = @t; insert into fournisseur_s_catalogue (idfournisseur, cleactivation, type_fournisseur) values (10250, 'H18-CLE', @t);" +
                "insert into unite_vente (id, codefr, codean, descriptionfr, descriptionan, type_mesure) values (10250, 'H18', 'H18', 'Chaque H18', 'Each H18', 1);",
                ("@t", (int)RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.prosol));
            Connecter();
            using (var f = new frmBonDeCommande())
            {
                f.Show();
                var textes = new List<string>();
                textes.AddRange(Boites(f, () => Valider(f, "txtFournisseur", "H18-F10250")));
                textes.AddRange(Boites(f, () => Champ<ComboBox>(f, "cmbAdresseExpedition").SelectedValue = 1));
                textes.AddRange(Boites(f, () => Activer(f, "qitmEnregistrer")));
                textes.AddRange(Boites(f, () => Valider(f, "txtProduit", "H18-P10250")));
                Champ<TextBox>(f, "txtCommande").Text = "4";
                Champ<ControlesRensatix.ChoixDate>(f, "chdDateReception").Date = DateTime.Today.AddDays(7);
                textes.AddRange(Boites(f, () => Champ<Button>(f, "btnAjouterItem").PerformClick()));
                Assert.Empty(textes);
                // The order was sent to the supplier before: its order 7001.
                Sql("insert into commande_distributeur values ((select id from commande where fournisseur = 'H18-F10250'), '7001')");
                // "Synchroniser avec le fournisseur", confirmed with the branch's address and phone.
                textes.AddRange(Boites(f, () => Activer(f, "qitmSynchroniserFournisseur"), traiter: d =>
                {
                    if (!(d is RENSATIX.CatalalogueProduitFournisseur.frmConfirmerSynchronisationCommande c)) return false;
                    if (string.IsNullOrWhiteSpace(Champ<TextBox>(c, "txtTelephone").Text)) Champ<TextBox>(c, "txtTelephone").Text = "(514) 555-0101";
                    Appeler(c, "qitmConfirmer_MenuItemActivated", null, null);
                    return true;
                }));
                Assert.Single(textes);
                Assert.StartsWith("Erreur réseau : ", textes[0]);
                Assert.Equal("7001", Texte("select id from commande_distributeur where idcommande = (select id from commande where fournisseur = 'H18-F10250')"));
                Boites(f, () => f.Close());
            }
        }

        // An order line for a sales slip's product (no line of its own) carries its supplier, cost and unit to the slip's
        // lines of that product; a line already invoiced takes the supplier and cost but keeps the unit it was invoiced in.
        [Fact]
        public void I8_la_ligne_commandee_pour_un_bon_de_vente_garde_l_unite_de_sa_ligne_deja_facturee()
        {
            Connecter();
            Fournisseur();
            Produit();
            Sql("insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) " +
                "values (10250, 1002500, 1, @u, 10250, 2, now(), 1, 1);" +
                "insert into transactions_detail (idtransactions_detail, idtransaction, ligne, idproduit, idstock, idfournisseur, qte_vendue, cout, idunite_mesure, idfacture) " +
                "values (10250, 10250, 1, 10250, 10250, 0, 3, 12.5, 1, 10250), (10251, 10250, 2, 10250, 10250, 0, 2, 12.5, 1, null);", ("@u", Auth.Usager.Id));
            using (var c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                Transaction.Detail.UpdateDetailEnBatchParProduitEtIdTransaction(c.MySqlCommande, 10250, 10250, 13m, null, 2, 10250, null, new Categories(10250, "H18-CAT"), false);
            }
            Assert.Equal("10250|10250|1|13.00,10251|10250|2|13.00", Texte("select group_concat(concat_ws('|', idtransactions_detail, idfournisseur, idunite_mesure, cout) " +
                "order by idtransactions_detail) from transactions_detail where idtransaction = 10250"));
        }

        [Fact]
        public void I10_la_reception_entre_la_marchandise_a_sa_localisation_et_l_annulation_ferme_le_reste_de_la_ligne()
        {
            Connecter();
            Fournisseur();
            Produit();
            // A purchase order of 10 tiles at 12.50 $ (as the purchase order screen writes it), nothing received yet.
            Sql("insert into commande (id, idsuccursale, nocommande, date, fournisseur, nogroupetaxes, usager, iddevise, mode_expedition) values (10250, 1, 'H18C10250', now(), 'H18-F10250', 10250, @u, 1, 1);" +
                "insert into detail_commande (idlignecommande, idcommande, idsuccursale, idstock, idproduit, qtecommande, qterecu, cout, fraistransport, datereception, datelivraisonprevue, idumesure, acommander) " +
                "values (10250, 10250, 1, 10250, 10250, 10, 0, 12.5, 0, curdate(), curdate(), 1, 10);", ("@u", Auth.Usager.Id));
            Connecter();
            using (var f = new frmReception())
            {
                f.Show();
                var textes = new List<string>();
                textes.AddRange(Boites(f, () => Valider(f, "txtNoCommande", "H18C10250")));
                var grille = Champ<DataGridView>(f, "dgvItem");
                Assert.Equal(1, grille.Rows.Count);
                // The user opens the line (double click), receives 6 in the warehouse location and confirms.
                grille.CurrentCell = grille.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                textes.AddRange(Boites(f, () => f.GetType().GetMethod("dgvItem_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { grille, EventArgs.Empty })));
                textes.AddRange(Boites(f, () => Valider(f, "txtQteRecu", "6")));
                Assert.Equal("6,00", Champ<TextBox>(f, "txtQuantite").Text);
                Assert.Equal("Succursale principale", Champ<ComboBox>(f, "cmbSuccursale").SelectedItem);
                Champ<ComboBox>(f, "cmboxLocalisation").SelectedItem = "ENTREPOT H18";
                // 6 of 10: the partial-reception window is offered; closed, the rest stays on order.
                textes.AddRange(Boites(f, () => Champ<Button>(f, "cmdValiderItem").PerformClick()));
                Assert.Equal(new[] { "frmConfirmerReceptionPartielle" }, textes);
                Assert.Equal("6.0000|0", Texte("select concat_ws('|', qterecu, receptionfinale) from detail_commande where idlignecommande = 10250"));
                Assert.Equal("10251|6.0000", Texte("select group_concat(concat_ws('|', idlocalisation, quantite)) from localisationstock where idstock = 10250"));
                Assert.Equal("H18C10250|0|12.5|10251|6.0000", Texte("select group_concat(concat_ws('|', r.numero, r.type, r.cout, l.idlocalisation, l.quantite)) from reception r join reception_loc l on l.idreception = r.idreception where r.idligne = 10250"));

                // The supplier will not ship the other 4: the user opens the line again, looks at the product's tally, and
                // cancels the remaining quantity.
                grille.CurrentCell = grille.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                grille.Rows[0].Selected = true;
                textes = Boites(f, () => f.GetType().GetMethod("dgvItem_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { grille, EventArgs.Empty }));
                textes.AddRange(Boites(f, () => Champ<Button>(f, "btnTallyReception").PerformClick()));
                textes.AddRange(Boites(f, () => Champ<Button>(f, "btnReceptionFinale").PerformClick(), oui: true));
                Assert.Equal(new[] { "frmTallyStock", "Désirez-vous annuler la quantité restante?" }, textes);
                Assert.Equal("6.0000|1", Texte("select concat_ws('|', qterecu, receptionfinale) from detail_commande where idlignecommande = 10250"));
                Assert.Equal("-4", Texte("select group_concat(valeurmodifie) from mouvementinv where idstock = 10250 and notransaction = 'H18C10250' and valeurmodifie < 0"));
                Boites(f, () => f.Close());
            }
        }

        [Fact]
        public void I10_la_quantite_deja_livree_d_une_ligne_commandee_compte_chaque_localisation_en_commande_de_la_livraison()
        {
            Connecter();
            // Order line 10270: its sub-line 10271 was delivered once (10272) from two "on order" locations, 3 and 2.
            const string nettoyer = "delete from livraisons_localisation where idlivraison = 10272; delete from transactions_priorite_originale where idlignecommande = 10270;" +
                "delete from localisationstock where id in (10270, 10271); delete from localisation where id in (10270, 10271);";
            Sql(nettoyer +
                "insert into localisation (id, idsuccursale, nometagere, type) values (10270, 1, 'EN COMMANDE H18 A', 2), (10271, 1, 'EN COMMANDE H18 B', 2);" +
                "insert into localisationstock (id, idlocalisation, idstock, quantite, priseinventaire) values (10270, 10270, 10270, 0, now()), (10271, 10271, 10270, 0, now());" +
                "insert into transactions_priorite_originale (idlivraison, idtransactions_detail, idlocalisation_stock, idlignecommande, idsuccursale, date, ordre, quantite) " +
                "values (10272, 10271, 10270, 10270, 1, now(), 1, 3), (10272, 10271, 10271, 10270, 1, now(), 2, 2);" +
                "insert into livraisons_localisation (idlivraison, iddetail_transac, idlocalisation_stock, qte_livree) values (10272, 10271, 10270, 3), (10272, 10271, 10271, 2);");
            try
            {
                // What the reception counts as already delivered on the order line (frmReception.ValiderItem).
                using (var c = new Connexion(true))
                {
                    c.MySqlCommande.Connection.Open();
                    Assert.Equal(5m, new GetDatabase2().GetReception.GetQuantiteLivreParCommande(c.MySqlCommande, 10270));
                }
            }
            finally { Sql(nettoyer); }
        }

        // A line of 10 with 4 still to order is split by 4 at receiving: the new line keeps its 4 to order.
        [Fact]
        public void I10_la_ligne_divisee_a_la_reception_garde_sa_quantite_a_commander()
        {
            Connecter();
            Fournisseur();
            Produit();
            const string nettoyer = "delete from mouvementinv where idstock in (select id from stock where idproduit = 10250 and id <> 10250); delete from stock where idproduit = 10250 and id <> 10250;";
            Sql("update categories set mode_reservation = 0 where idcategories = 10250; update stock set numero = 910250 where id = 10250;" +
                "insert into commande (id, idsuccursale, nocommande, date, fournisseur, nogroupetaxes, usager, iddevise, mode_expedition) values (10250, 1, 'H18C10250', now(), 'H18-F10250', 10250, @u, 1, 1);" +
                "insert into detail_commande (idlignecommande, idcommande, idsuccursale, idstock, idproduit, qtecommande, qterecu, cout, fraistransport, datereception, datelivraisonprevue, idumesure, acommander) " +
                "values (10250, 10250, 1, 10250, 10250, 10, 0, 12.5, 0, curdate(), curdate(), 1, 4);", ("@u", Auth.Usager.Id));
            try
            {
                using (var f = new frmSplitStockReception(10250, 10250, "H18-P10250", "Tuile de céramique", 10, "pc"))
                {
                    f.Show();
                    var grille = Champ<DataGridView>(f, "dgvSplit");
                    Appeler(f, "dgvSplit_CellValuePushed", grille, new DataGridViewCellValueEventArgs(grille.Columns["ColQuantite"].Index, 0) { Value = "4" });
                    Assert.Empty(Boites(f, () => Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null)));
                }
                Assert.Equal("6.0000|0.0000", Texte("select concat_ws('|', qtecommande, acommander) from detail_commande where idlignecommande = 10250"));
                Assert.Equal("4.0000|4.0000", Texte("select concat_ws('|', qtecommande, acommander) from detail_commande where idcommande = 10250 and idlignecommande <> 10250"));
            }
            finally { Sql(nettoyer); }
        }

        [Fact]
        public void I12_les_produits_a_commander_d_un_bon_de_vente_ouvrent_son_bon_de_commande()
        {
            Connecter();
            Fournisseur();
            Produit();
            // A sales slip (10250) whose line of 3 tiles of the supplier was sent to ordering by the salesman.
            Sql("insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif) " +
                "values (10250, 'H18-C10250', 'Chantier H18', '1 rue du Test', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 1, 0, 1);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) " +
                "values (10250, 1002500, 1, @u, 10250, 2, now(), 1, 1);" +
                "insert into transactions_detail (idtransactions_detail, idtransaction, ligne, idproduit, idstock, idfournisseur, qte_vendue, qte_expedie, prix, prix_regulier, cout, description, idunite_mesure) " +
                "values (10250, 10250, 1, 10250, 10250, 10250, 3, 0, 25, 25, 12.5, 'Tuile de céramique', 1);" +
                "insert into transactions_commande (idtransactions_commande, date, date_requise, commentaire, idtransaction, demande_de_modification) values (10250, now(), date_add(curdate(), interval 3 day), 'Chantier H18', 10250, 0);" +
                "insert into transactions_commande_detail (idtransactions_commande, idlignetransaction, quantite, instruction, traite, statut) values (10250, 10250, 3, 'Couleur sable', 0, @s);",
                ("@u", Auth.Usager.Id), ("@s", (int)Transaction.Detail.Statut.aCommander));
            Connecter();
            frmBonDeCommande commande = null;
            bool cliquee = false;
            using (var f = new frmProduitACommander(false, frmProduitACommander.Mode.ACommander))
            {
                f.Show();
                Assert.Empty(Boites(f, () => Activer(f, "qitmRafrachir")));
                var lignes = Champ<List<Transaction.ProduitACommander>>(f, "lstProduitACommander");
                var ligne = lignes.Single(p => p.IdLigneTransaction == 10250 && p.TypeDeLigne == Transaction.ProduitACommander.TypeLigne.detail);
                Assert.Equal("1002500|H18-P10250|3|Bois Achats H18", string.Join("|", ligne.Reference, ligne.Produit, ligne.Qte.ToString("0.##"), ligne.Fournisseur));
                // « Imprimer », on screen: the preview shows the list's text: the title, the three lines of the header, the two of the
                // headings, the sales slip's line and its product's, the footer.
                Assert.Empty(Boites(f, () => Activer(f, "qitmImprimer"), traiter: d =>
                {
                    if (!(d is frmImpressionDialog i)) return false;
                    Champ<RadioButton>(i, "radEcran").Checked = true;
                    Champ<Button>(i, "btnImprimer").PerformClick();
                    return true;
                }));
                var apercu = Application.OpenForms.OfType<PrintPreviewDialog>().Single();
                var page = ImpressionTests.PagesAffichees(apercu)[0];
                apercu.Close();
                Assert.InRange(ImpressionTests.LignesDeTexte(page), 9, int.MaxValue);
                // The user ticks the line and creates the order: asked what to do, starts an order for the sales slip.
                ligne.Selectionne = true;
                var textes = Boites(f, () =>
                {
                    Activer(f, "qitmCreerBonCommande");
                    for (int n = 0; n < 20; n++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                }, traiter: d =>
                {
                    // (The click is posted: the windows it opens must not block this timer.)
                    if (d is frmMsgProduitACommander m) { if (!cliquee) { cliquee = true; m.BeginInvoke((Action)(() => Champ<Button>(m, "btnCommandeBv").PerformClick())); } return true; }
                    if (d is frmBonDeCommande b) { commande = b; return true; }
                    return false;
                });
                Assert.True(textes.Count == 0, string.Join(" || ", textes));
                commande = commande ?? Application.OpenForms.OfType<frmBonDeCommande>().SingleOrDefault();
                Boites(f, () => f.Close());
            }
            Assert.NotNull(commande);
            try
            {
                // The order (for the sales slip 1002500) is opened on the line's supplier with the line to order: sale reference,
                // product, quantity 3, cost, and the salesman's instruction under it.
                Assert.Equal(1002500, Champ<CommandeFournisseur>(commande, "commandeEnCours").ReferenceRensatix);
                Assert.Equal("H18-F10250", Champ<TextBox>(commande, "txtFournisseur").Text);
                var rangees = Champ<DataGridView>(commande, "dgvItem").Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.FormattedValue)).ToList()).ToList();
                Assert.True(rangees.Count(r => r.Contains("H18-P10250")) == 1, string.Join(" ; ", rangees.Select(r => string.Join(",", r))));
                var rangee = rangees.Single(r => r.Contains("H18-P10250"));
                Assert.Equal(new[] { "1002500", "H18-P10250", "Tuile de céramique" }, rangee.Skip(1).Take(3));
                Assert.Contains("3,00", rangee);
                Assert.Contains(12.5m.ToString("C"), rangee);
                Assert.Contains(rangees, r => r.Contains("Couleur sable"));
            }
            finally { Boites(commande, () => commande.Close()); commande.Dispose(); }
        }

        // The price correction report of a supplier invoice (its print item, frmCorrectionFacture), shown in the preview:
        // per received line, the reception, the product, the quantity, its cost, the cost invoiced and the difference.
        [Fact]
        public void F2_la_correction_des_prix_d_une_facture_montre_le_cout_recu_le_cout_facture_et_l_ecart()
        {
            Connecter();
            Fournisseur();
            Produit();
            // 4 tiles at 12.50 $ received (reception R10250) and invoiced (FF-10251) at 55 $ instead of 50 $.
            Sql("insert into commande (id, idsuccursale, nocommande, date, fournisseur, nogroupetaxes, usager, iddevise, mode_expedition) values (10250, 1, 'H18C10250', now(), 'H18-F10250', 10250, @u, 1, 1);" +
                "insert into detail_commande (idlignecommande, idcommande, idsuccursale, idstock, idproduit, qtecommande, qterecu, cout, fraistransport, datereception, datelivraisonprevue, idumesure, acommander) " +
                "values (10250, 10250, 1, 10250, 10250, 4, 4, 12.5, 0, curdate(), curdate(), 1, 0);" +
                "insert into reception (idreception, numero, idligne, date, idstock, cout) values (10250, 'R10250', 10250, now(), 10250, 12.5);" +
                "insert into reception_loc (idreception_loc, idreception, idlocalisation, quantite) values (10250, 10250, 10251, 4);" +
                "insert into fournisseur_s_facture (idfacture, numero, idfournisseur, idpaye_a, idpayable, date, sous_total, type, idsuccursale, iddevise) values (10260, 'FF-10251', 10250, 10250, 1, now(), 55, 0, 1, 1);" +
                "insert into fournisseur_s_facture_detail (idfacture, idreception_loc, cout, total_modifie, type_commande) values (10260, 10250, 12.5, 55, 0);", ("@u", Auth.Usager.Id));
            string texte = null;
            using (var f = new frmCorrectionFacture(new RENSATIX.Comptabilite.Fournisseur(10250, "H18-F10250"), "FF-10251"))
            {
                f.Show();
                Assert.Empty(Boites(f, () => Champ<Button>(f, "btnImprimer").PerformClick(), traiter: d =>
                {
                    if (!(d is frmPrint p)) return false;
                    texte = TexteDuPdf(Champ<DevExpress.XtraReports.UI.XtraReport>(p, "rapport"));
                    p.Close();
                    return true;
                }));
            }
            Assert.Contains("CORRECTION DES PRIX - PAYABLE", texte);
            Assert.Contains(string.Join("|", "R10250", "Tuile de céramique", 4m.ToString("n2"), 50m.ToString("n2"), 55m.ToString("n2"), 5m.ToString("n2")), texte);
        }

        // An order of the supplier (the last one by number), its line of 4 tiles not received, opened as the user does.
        static frmBonDeCommande Commande()
        {
            Sql("insert into commande (id, idsuccursale, nocommande, date, fournisseur, nogroupetaxes, usager, iddevise, mode_expedition) values (10250, 1, 'ZZH18C10250', now(), 'H18-F10250', 1, @u, 1, 1);" +
                "insert into detail_commande (idlignecommande, idcommande, idsuccursale, idstock, idproduit, qtecommande, qterecu, cout, fraistransport, datereception, datelivraisonprevue, idumesure, acommander) " +
                "values (10250, 10250, 1, 10250, 10250, 4, 0, 12.5, 0, curdate(), curdate(), 1, 0);", ("@u", Auth.Usager.Id));
            Connecter();
            var f = new frmBonDeCommande(CommandeFournisseur.GetCommandeParNumero("ZZH18C10250"), frmBonDeCommande.Provenance.historique, false);
            f.Show();
            return f;
        }

        // « Suivant » on the last order finds none: the order shown stays the current one.
        [Fact]
        public void I8_suivant_sur_la_derniere_commande_garde_la_commande_affichee()
        {
            Connecter();
            Fournisseur();
            Produit();
            using (var f = Commande())
            {
                Assert.Empty(Boites(f, () => Activer(f, "qitmSuivant")));
                Assert.Equal("ZZH18C10250", Champ<CommandeFournisseur>(f, "commandeEnCours")?.NoCommande);
                Boites(f, () => f.Close());
            }
        }

        // A right click on a line whose category does not generate stock leaves « Répéter la commande » disabled.
        [Fact]
        public void I8_le_clic_droit_sur_une_ligne_qui_ne_genere_pas_de_stock_ne_permet_pas_de_repeter_la_commande()
        {
            Connecter();
            Fournisseur();
            Produit();
            using (var f = Commande())
            {
                var grille = Champ<DataGridView>(f, "dgvItem");
                int rangee = grille.Rows.Cast<DataGridViewRow>().Single(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.FormattedValue) == "H18-P10250")).Index;
                Assert.Empty(Boites(f, () =>
                {
                    Appeler(f, "dgvItem_CellMouseClick", grille, new DataGridViewCellMouseEventArgs(grille.Columns["produit"].Index, rangee, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                    Champ<ContextMenuStrip>(f, "contextMenuStrip1").Close();
                }));
                Assert.False(Champ<ToolStripMenuItem>(f, "mnuRepeterCommande").Enabled);
                Boites(f, () => f.Close());
            }
        }

        // The supplier's invoice of 114.98 $ of yesterday, 2100 in credit.
        static void FactureFournisseur(int id) =>
            Sql("insert into fournisseur_s_facture (idfacture, numero, idfournisseur, idpaye_a, idpayable, idterme_paiement, date, sous_total, taxe1, taxe2, type, idsuccursale, iddevise) " +
                "values (@id, concat('FF-', @id), 10250, 10250, 1, 1, curdate() - interval 1 day, 100, 5, 9.98, 0, 1, 1);" +
                "insert into fournisseur_s_facture_gl (idfacture, idcompte, ordre, montant, debit_credit, montant_devise_etrangere) values (@id, (select idcomptes_gl from comptes_gl where numero = '2100'), 1, 114.98, 1, null);",
                ("@id", id));

        // That invoice (its purchases 5925 in debit) and its authorized cheque, both waiting for the transfer.
        static void FactureEtChequeATransferer()
        {
            FactureFournisseur(10262);
            Sql("insert into fournisseur_s_facture_gl (idfacture, idcompte, ordre, montant, debit_credit, montant_devise_etrangere) values (10262, 10251, 2, 114.98, 0, null);" +
                "insert into fournisseur_s_paiement (numero, idfournisseur, idpayable, idmode_paiement, date, montant, escompte, idusager, type, numero_cheque, idsuccursale, iddevise, exchange_rate, paiement_autorise) " +
                "values (10262, 10250, 1, 2, curdate(), 114.98, 0, 1, 0, 10262, 1, 1, 1, 1);" +
                "insert into fournisseur_s_paiement_detail (idfournisseur_paiement, idfournisseur_facture, montant, escompte) select idfournisseur_paiement, 10262, 114.98, 0 from fournisseur_s_paiement where idfournisseur = 10250;");
        }

        // In the transfer to the ledger, a click on the row header (the grey cell left of a line, column -1) of an invoice,
        // a payment, an entry line or a ledger line opens nothing and leaves the screen working.
        [Fact]
        public void F7_le_clic_sur_l_entete_d_une_ligne_des_grilles_du_transfert_n_ouvre_rien()
        {
            Connecter();
            Fournisseur();
            FactureEtChequeATransferer();
            var textes = new List<string>();
            using (var f = new RENSATIX.Comptabilite.frmTransfertFournisseur())
            {
                textes.AddRange(Boites(f, () => f.Show()));
                var onglets = Champ<object>(f, "customTabCtrl1");
                foreach (var (onglet, grille, liste) in new[] { ("tabListeFactures", "dgvFactures", "lstFactures"), ("tabListePaiements", "dgvPaiements", "lstPaiements"),
                    ("tabInscriptions", "dgvInscriptions", "lstInscriptions"), ("tabGrandLivre", "dgvGrandLivre", "lstGrandLivre") })
                {
                    textes.AddRange(Boites(f, () => onglets.GetType().GetProperty("SelectedTab").SetValue(onglets, Champ<object>(f, onglet))));
                    int ligne = Champ<System.Collections.IEnumerable>(f, liste).Cast<object>().ToList()
                        .FindIndex(l => l.GetType().GetProperty("TypeDeLigne").GetValue(l).ToString() == "detail");
                    Assert.True(ligne > -1, onglet);
                    textes.AddRange(Boites(f, () => Appeler(f, grille + "_CellClick", Champ<DataGridView>(f, grille), new DataGridViewCellEventArgs(-1, ligne))));
                }
                Boites(f, () => f.Close());
            }
            Assert.Empty(textes);
        }

        // The suppliers' aged balances and statement asked with no date are as of today: yesterday's open invoice is in both.
        [Fact]
        public void F6_l_age_des_comptes_et_l_etat_de_compte_fournisseur_sans_date_montrent_la_facture_ouverte_a_ce_jour()
        {
            Connecter();
            Fournisseur();
            FactureFournisseur(10263);
            var rapports = new GetDatabase().GetRapportFournisseur;
            var tri = RENSATIX.Comptabilite.Fournisseur.RapportFournisseur.TriePar.numero;
            var age = rapports.GetAgeDesComptes(null, "H18-F10250", "H18-F10250", 0, RENSATIX.Comptabilite.Fournisseur.RapportFournisseur.InclusionAgeDesComptes.tous, tri, 0);
            Assert.Equal("H18-F10250", string.Join(",", age.Select(r => r.NumeroFournisseur)));
            Assert.Equal(114.98m, age[0].Montant - age[0].Paye);
            Assert.Equal("FF-10263", string.Join(",", rapports.GetEtatDeCompte(null, "H18-F10250", "H18-F10250", 0, tri, 0).Select(r => r.NumeroFacture)));
        }

        // The user changes the product of a line to another of the category, whose supplier sells it by the box: asked to
        // apply it, he says yes with no total per box, so nothing is saved; the line keeps its product and its stock.
        [Fact]
        public void I8_la_substitution_refusee_par_le_controle_de_quantite_du_fournisseur_laisse_la_ligne_a_son_produit()
        {
            Connecter();
            Fournisseur();
            Produit();
            const string nettoyer = "delete from categories_controle_quantite_vendue where idcategories = 10250; delete from stock where id = 10251; delete from produit where id = 10251;";
            Sql(nettoyer +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) " +
                "values (10251, 'H18-P10251', 'Tuile de grès', 'Stoneware tile', 1, 10250, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, prixdetail, coutachat, idsuccursale, datedebut, datereception) values (10251, 10251, 0, 30, 15, 1, now(), now());" +
                "insert into categories_controle_quantite_vendue (idcategories, idfournisseur, controle_qte_vendue) values (10250, 10250, 1);");
            try
            {
                using (var f = Commande())
                {
                    var grille = Champ<DataGridView>(f, "dgvItem");
                    var ligne = Champ<List<DetailCommande>>(f, "detailsCommande").Single(d => d.idLigneCommande == 10250);
                    int idStock = ligne.idStock;
                    grille.Rows[Champ<List<DetailCommande>>(f, "detailsCommande").IndexOf(ligne)].Selected = true;
                    var textes = Boites(f, () => Appeler(f, "dgvItem_DoubleClick", grille, EventArgs.Empty));
                    textes.AddRange(Boites(f, () => Valider(f, "txtProduit", "H18-P10251")));
                    Champ<TextBox>(f, "txtCommande").Text = "4";
                    Champ<ControlesRensatix.ChoixDate>(f, "chdDateReception").Date = DateTime.Today.AddDays(7);
                    textes.AddRange(Boites(f, () => Champ<Button>(f, "btnAjouterItem").PerformClick(), oui: true));
                    Assert.True(textes.Count == 1 && textes[0].Contains("contrôle de la quantité vendue"), string.Join(" || ", textes));
                    Assert.Equal("10250|" + idStock, ligne.idProduit + "|" + ligne.idStock);
                    Assert.Equal("10250", Texte("select idproduit from detail_commande where idlignecommande = 10250"));
                    Boites(f, () => f.Close());
                }
            }
            finally { Sql(nettoyer); }
        }
    }
}
