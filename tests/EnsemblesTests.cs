/*
 * These tests exercise the product sets on the sales window. Each test seeds its own rows with the
 * Sql, Client and Produit helpers, calls Connecter again, and then drives a real form inside
 * SurFil. Inside SurFil, Appeler invokes private handlers by name and Champ reads private fields.
 * Dialogs that open while a handler runs go to the callback given to Repondre, which records or
 * answers them and returns true only for those it handled; disposing its result ends that watch.
 * Values are captured into locals and asserted after SurFil returns, then checked against the
 * database through Scalaire.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RENSATIX;
using Xunit;
using static Tests.Commun;
using static Tests.FacturationTests;

namespace Tests
{
    // 004, sales tab: a product set on a sales slip, through the invoicing backend's stand-in (stubs/Backend,
    // scripts/services.sh), on rows the test inserts (ids 10700-10709).
    public class EnsemblesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so clearing
        /// Auth.Usager here means no test starts with the user that the previous test's Connecter
        /// left logged in.
        /// </summary>
        public void Dispose() { Auth.Usager = null; }

        /// <summary>
        /// Expected currency texts are formatted in fr-CA so that they match what the window
        /// displays whatever culture the test machine runs under.
        /// </summary>
        static readonly System.Globalization.CultureInfo FrCa = System.Globalization.CultureInfo.GetCultureInfo("fr-CA");

        [Fact]
        public void V2_un_ensemble_tape_sur_le_bon_de_vente_remplit_ses_lignes_s_enregistre_se_supprime_et_se_facture()
        {
            // Connecter sets Auth.Usager, which later seeding statements read for @u.
            Connecter();
            Client(10700, "H24-10700", "Ensembles Vimont");
            Produit(10700, "H24-TAPIS");
            Produit(10701, "H24-SOUS");
            // The client's set rows are removed before SupprimerTransactions, since they point at
            // its transactions through idtransaction.
            Sql("update stock set prixdetail = 25 where id = 10701; update produit set descriptionfr = 'Sous-tapis' where id = 10701;" +
                "delete from transactions_ensemble_produit where idtransaction in (select idtransactions from transactions where idclient = 10700);");
            SupprimerTransactions(10700);
            // The set of two products, as frmCreationEnsemble writes it: 2 rugs and 1 underlay, prices not frozen.
            Sql("delete from ensemble_produit_detail where idensemble in (select idensemble from ensemble_produit where code_ensemble = 'H24-KIT'); delete from ensemble_produit where code_ensemble = 'H24-KIT';" +
                "insert into ensemble_produit values (null, 'H24-KIT', 'Ensemble salon H24', 'H24 living room kit', 1, 0, '', 0);" +
                "insert into ensemble_produit_detail values (last_insert_id(), 10700, 2, 40, 1), (last_insert_id(), 10701, 1, 25, 2);");
            // The client's receivable (1200 Comptes clients) and the current accounting period, to invoice the slip.
            Sql("delete from recevable where idrecevable = 10700;" +
                "insert into recevable (idrecevable, numero, description, idcompte_a_recevoir, iddevise, actif, idgroupe_taxe_defaut, idterme_paiement_defaut) " +
                "values (10700, 10700, 'Recevable H24', (select idcomptes_gl from comptes_gl where numero = '1200'), 1, 1, 1, 1);" +
                "update client_s set idrecevable = 10700, idtaxe_groupe = 1 where idclient = 10700;");
            // Lignes joins each set row of the client to its detail lines as set
            // quantity|product|sold quantity|price|line, ordered by product. With no rows,
            // group_concat is NULL and Convert.ToString gives an empty string, which is what the
            // check after deletion expects.
            string Lignes() => Convert.ToString(Scalaire("select group_concat(concat_ws('|', e.quantite, d.idproduit, d.qte_vendue, d.prix, d.ligne) order by d.idproduit) from transactions_ensemble_produit e " +
                "join transactions_detail d on d.idtransactions_ensemble = e.idtransactions_ensemble join transactions t on t.idtransactions = e.idtransaction where t.idclient = 10700"));
            Connecter();
            // These locals are filled on the form's thread and only read once SurFil has returned.
            string prixEnsemble = null, description = null, sousTotal = null, total = null, apresSuppression = null, enregistre = null;
            var messages = new System.Collections.Generic.List<string>();
            SurFil(() => new menu(), m =>
            {
                // The client chosen in the transactions panel, then "Nouveau bon de vente" with its header saved.
                Appeler(m, "qbtnFacturation_ItemActivated", null, null);
                ((TextBox)Champ(m, "txtNumeroClient")).Text = "H24-10700";
                // Validating is what resolves the typed client number, so setting Text alone would
                // not select the client.
                Appeler(m, "txtNumeroClient_Validating", null, null);
                Appeler(m, "mnuNouveauBv_MenuItemActivated", null, null);
                // Pumping messages lets the new slip's MDI child open, because Single throws
                // unless exactly one frmTransaction2 is present.
                Application.DoEvents();
                var f = m.MdiChildren.OfType<frmTransaction2>().Single();
                // The callback sees each dialog that opens while the slip is used; returning true
                // tells Repondre it was handled.
                var minuterie = Repondre(d =>
                {
                    // Dialogs whose type is exactly Form are neither recorded nor answered, so
                    // messages holds only the message boxes and the invoicing choice.
                    if (d.GetType() == typeof(Form)) return false;
                    // For frmChoixFacturation, the expected list shows that Texte returns the text
                    // frmChoixFacturation.
                    messages.Add(Texte(d));
                    if (d is frmChoixFacturation c) { Cliquer(c, "btnFactureGlobale"); return true; }
                    // Only the deletion confirmation and the global-invoice question are answered
                    // Yes; the refusal of a zero quantity is recorded and left unanswered here.
                    if (d.GetType().Name == "MessageBoxForm" && (Texte(d).StartsWith("Désirez-vous supprimer") || Texte(d).Contains("facture globale"))) { Oui(d); return true; }
                    return false;
                }, m, f);
                // The slip header is saved first, before any detail line is typed.
                Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null);
                void TaperEnsemble()
                {
                    var produit = (TextBox)Champ(f, "txtProduit");
                    produit.Text = "H24-KIT";
                    // Assigning Text resets TextBox.Modified to false, so it is set back to true
                    // afterwards to make the change look like a user edit to the handler.
                    produit.Modified = true;
                    // The handler is called directly, with the text box as sender and a fresh
                    // CancelEventArgs.
                    Appeler(f, "txtProduit_Validating", produit, new CancelEventArgs());
                }
                void Enregistrer(string qte)
                {
                    ((Control)Champ(f, "txtQte")).Text = qte;
                    ((Button)Champ(f, "btnEnregistrerLigneDetail")).PerformClick();
                    // Pumping messages lets whatever the click posted run before the next step
                    // reads the form.
                    Application.DoEvents();
                }
                // The set typed: its description and the price of its products (2 x 40 $ + 25 $).
                TaperEnsemble();
                prixEnsemble = ((Control)Champ(f, "txtPrix")).Text;
                description = ((Control)Champ(f, "txtDescription")).Text;
                // A quantity of 0 is refused; then 2 sets.
                Enregistrer("0");
                // Two sets multiply the set's quantities: 2 rugs becomes 4 and 1 underlay becomes
                // 2, as the enregistre check expects.
                Enregistrer("2");
                // Read right after saving, so it shows the rows written by the line save itself,
                // before any deletion or invoicing.
                enregistre = Lignes();
                sousTotal = ((Control)Champ(f, "txtSousTotal")).Text;
                total = ((Control)Champ(f, "txtTotal")).Text;
                // The set's line deleted from the grid (confirmed), then the set typed again (1) and the slip invoiced.
                var grille = (DataGridView)Champ(f, "dgvDetail");
                // lstDetail is the form's list of lines; its index is used as the grid row index
                // to find the set's line.
                var details = (System.Collections.Generic.List<RENSATIX.Entites.Transaction.Detail>)Champ(f, "lstDetail");
                // If no line is a set, FindIndex returns -1 and indexing Rows throws, so the test
                // also fails when the set line was not added.
                grille.CurrentCell = grille.Rows[details.FindIndex(d => d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.ensemble)].Cells[1];
                grille.CurrentCell.Selected = true;
                ((Button)Champ(f, "btnSupprimerLigneDetail")).PerformClick();
                // Pumping messages lets the confirmation dialog be answered and the deletion
                // finish before Lignes is read.
                Application.DoEvents();
                apresSuppression = Lignes();
                // The set is typed again after deletion so that the invoice holds one set.
                TaperEnsemble();
                Enregistrer("1");
                Appeler(f, "qitmFacturer_MenuItemActivated", null, null);
                // The watch is stopped while still on the form's thread, before SurFil ends.
                minuterie.Dispose();
            });
            // The set's price is 2 × 40 + 1 × 25 = 105, shown as fr-CA currency.
            Assert.Equal(105m.ToString("C", FrCa), prixEnsemble);
            // The description shows the set's French name in upper case.
            Assert.Equal("ENSEMBLE SALON H24", description);
            // The code's own refusal of a quantity of 0, the deletion's confirmation, then the invoicing's questions.
            Assert.Equal(new[] { "Vous ne pouvez pas vendre un ensemble de produits avec une quantité à 0", "Désirez-vous supprimer cette ligne d'ensemble?",
                "frmChoixFacturation", "Voulez-vous créer une facture globale?" }, messages);
            // The set's row and its two lines (the products' quantities times 2, at their prices), on one line number.
            Assert.Equal("2|10700|4.0000|40.00|1,2|10701|2.0000|25.00|1", enregistre);
            // 4 x 40 $ + 2 x 25 $ = 210 $, plus 5 % and 9,975 % of taxes.
            Assert.Equal(210m.ToString("C", FrCa), sousTotal);
            // 210 × 5 % = 10.50 and 210 × 9.975 % = 20.9475, which rounds to 20.95; 210 + 10.50 +
            // 20.95 = 241.45.
            Assert.Equal(241.45m.ToString("C", FrCa), total);
            // After the confirmed deletion, neither the set row nor its two product lines remain
            // in the database.
            Assert.Equal("", apresSuppression);
            // The slip is now an invoice holding the set's lines: 105 $ plus taxes, and its ledger entry.
            Assert.Equal("3|105.0000|5.2500|10.4700|2", Convert.ToString(Scalaire(
                "select concat_ws('|', t.type_transaction, f.sous_total, f.taxe1, f.taxe2, count(*)) from transactions t join transactions_facture f on f.idtransaction = t.idtransactions " +
                "join transactions_detail d on d.idfacture = f.idtransactions_facture where t.idclient = 10700 group by f.idtransactions_facture")));
            // Amounts are summed per ledger account. The receivable account 1200 carries 105 +
            // 5.25 + 10.47 = 120.72, matching the sum of the three other accounts.
            Assert.Equal("1200|120.7200,2300|5.2500,2310|10.4700,4000|105.0000", Convert.ToString(Scalaire(
                "select group_concat(concat(numero, '|', montant) order by numero) from (select g.numero, sum(d.montant) montant from inscription_client i " +
                "join inscription_client_detail d on d.idinscription_client = i.idinscription_client join comptes_gl g on g.idcomptes_gl = d.idcompte where i.idclient = 10700 group by g.numero) x")));
        }
        [Fact]
        public void V2_sur_une_facture_directe_la_fenetre_action_requise_montre_chaque_produit_de_l_ensemble_avec_sa_description_et_sa_quantite()
        {
            Connecter();
            Client(10703, "H39-10703", "Ensembles Comptoir");
            Produit(10703, "H39-TAPIS");
            Produit(10704, "H39-SOUS");
            Sql("update produit set descriptionfr = 'Sous-tapis feutre' where id = 10704;" +
                "delete from transactions_ensemble_produit where idtransaction in (select idtransactions from transactions where idclient = 10703);" +
                "delete from ensemble_produit_detail where idensemble in (select idensemble from ensemble_produit where code_ensemble = 'H39-KIT'); delete from ensemble_produit where code_ensemble = 'H39-KIT';" +
                "insert into ensemble_produit values (null, 'H39-KIT', 'Ensemble comptoir H39', 'H39 counter kit', 1, 0, '', 0);" +
                "insert into ensemble_produit_detail values (last_insert_id(), 10703, 2, 40, 1), (last_insert_id(), 10704, 1, 25, 2);");
            // The direct invoice inserted next is then the client's only transaction, so the
            // Scalaire below gets a single id.
            SupprimerTransactions(10703);
            // A direct invoice of the client: its products sold without reservation each await the user's choice (insufficient quantity).
            Sql("insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (10703, 1, @u, 10703, 4, now(), 1, 1);", ("@u", Auth.Usager.Id));
            int idFacture = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 10703"));
            Connecter();
            var lignes = new System.Collections.Generic.List<string>();
            Form fenetre = null;
            // The transaction window is opened directly on that invoice rather than through the
            // menu.
            SurFil(() => new frmTransaction2(idFacture), f =>
            {
                var minuterie = Repondre(d =>
                {
                    // The "Action requise" window read, then cancelled (confirmed).
                    if (d is RENSATIX.Ensemble_produits.frmValidationTransaction v)
                    {
                        fenetre = v;
                        var g = (DataGridView)Champ(v, "dgvEnsembleProduits");
                        // Each row becomes code|description|quantity|action. FormattedValue is
                        // used so the quantity appears as shown, for example 6,00 UN.
                        lignes.AddRange(g.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", new[] { "ColCodeProduit", "ColDescription", "ColQuantite", "ColAction" }.Select(c => Convert.ToString(r.Cells[c].FormattedValue)))));
                        // Closing is posted with BeginInvoke so it runs after the callback has
                        // returned true and the window's own call has settled.
                        v.BeginInvoke((Action)(() => v.Close()));
                        return true;
                    }
                    // Closing the window asks to cancel; answering Yes lets it close.
                    if (Texte(d).StartsWith("Désirez-vous annuler")) { Oui(d); return true; }
                    // Any other dialog is recorded into lignes, so an unexpected message makes the
                    // final assertion fail with its text.
                    lignes.Add(Texte(d));
                    return false;
                }, f);
                // 3 sets typed and saved.
                var produit = (TextBox)Champ(f, "txtProduit");
                produit.Text = "H39-KIT";
                produit.Modified = true;
                // Typing the set's code is done the same way as TaperEnsemble in the first test.
                Appeler(f, "txtProduit_Validating", produit, new CancelEventArgs());
                ((Control)Champ(f, "txtQte")).Text = "3";
                ((Button)Champ(f, "btnEnregistrerLigneDetail")).PerformClick();
                Application.DoEvents();
                minuterie.Dispose();
                // The window the program leaves undisposed, disposed while the display is still open.
                fenetre.Dispose();
            });
            // Three sets give 3 × 2 = 6 rugs and 3 × 1 = 3 underlays. The rug keeps the
            // description Produit gave it, and the underlay shows the one set above.
            Assert.Equal(new[] { "H39-TAPIS|Tapis tressé|6,00 UN|Quantité insuffisante", "H39-SOUS|Sous-tapis feutre|3,00 UN|Quantité insuffisante" }, lignes);
        }
        // The same window confirmed with a set holding one product twice: the line still to handle (a stock to pick) and the
        // hidden line with no action both go back to the transaction.
        [Fact]
        public void V2_la_fenetre_action_requise_confirmee_rend_la_ligne_masquee_d_un_produit_deja_present()
        {
            Connecter();
            var lignes = new System.Collections.Generic.List<RENSATIX.Ensemble_produits.EnsembleProduit.Detail> {
                new RENSATIX.Ensemble_produits.EnsembleProduit.Detail(0, 10703, 2, 40, 1) { ActionEnCours = RENSATIX.Ensemble_produits.EnsembleProduit.Detail.TypeAction.SelectionStock },
                new RENSATIX.Ensemble_produits.EnsembleProduit.Detail(0, 10703, 1, 40, 2) };
            // The window is built directly from the lines, for a sales slip in creation mode,
            // without a transaction form behind it.
            using (var v = new RENSATIX.Ensemble_produits.frmValidationTransaction(lignes, RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente,
                RENSATIX.Ensemble_produits.frmValidationTransaction.Mode.creation, null))
            {
                Appeler(v, "qitmConfirmer_MenuItemActivated", null, null);
                // lstDetails after confirmation holds both lines in their original order 1 and 2,
                // including the one with no action.
                Assert.Equal(new[] { 1, 2 }, v.lstDetails.Select(d => d.Ligne));
            }
        }
        [Fact]
        public void V2_un_ensemble_dont_une_ligne_est_livree_ne_se_supprime_pas()
        {
            Connecter();
            Client(10702, "H24-10702", "Ensembles Duvernay");
            Produit(10702, "H24-LIVRE");
            // Delivery rows pointing at this client's detail lines are cleared before
            // SupprimerTransactions removes those lines.
            Sql("delete from transactions_ensemble_produit where idtransaction in (select idtransactions from transactions where idclient = 10702);" +
                "delete from livraisons_localisation where iddetail_transac in (select d.idtransactions_detail from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.idclient = 10702);");
            SupprimerTransactions(10702);
            // A sales slip holding a set whose line was delivered.
            Sql("delete from ensemble_produit where code_ensemble = 'H24-LIV'; insert into ensemble_produit values (null, 'H24-LIV', 'Ensemble livré H24', 'H24 delivered kit', 1, 0, '', 0); set @e = last_insert_id();" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (10702, 1, @u, 10702, 2, now(), 1, 1);" +
                "set @t = last_insert_id(); insert into transactions_ensemble_produit values (null, @t, @e, 1, 'ENSEMBLE LIVRÉ H24', null, null, null);" +
                "insert into transactions_detail (idtransaction, ligne, idproduit, qte_vendue, prix, prix_regulier, description, idtransactions_ensemble) values (@t, 1, 10702, 1, 40, 40, 'Tapis livré', last_insert_id());" +
                "insert into livraisons_localisation (idlivraison, iddetail_transac, idlocalisation_stock, qte_livree) values (0, last_insert_id(), 0, 1);", ("@u", Auth.Usager.Id));
            // idBon is the only transaction left for the client after the seeding above.
            int idBon = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 10702"));
            Connecter();
            var messages = new System.Collections.Generic.List<string>();
            SurFil(() => new frmTransaction2(idBon), f =>
            {
                // Every dialog is recorded and none is answered, so the refusal's text is captured
                // as is.
                var minuterie = Repondre(d => { messages.Add(Texte(d)); return false; }, f);
                var grille = (DataGridView)Champ(f, "dgvDetail");
                var details = (System.Collections.Generic.List<RENSATIX.Entites.Transaction.Detail>)Champ(f, "lstDetail");
                // The set's line is selected the same way as in the first test.
                grille.CurrentCell = grille.Rows[details.FindIndex(d => d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.ensemble)].Cells[1];
                grille.CurrentCell.Selected = true;
                ((Button)Champ(f, "btnSupprimerLigneDetail")).PerformClick();
                Application.DoEvents();
                minuterie.Dispose();
            });
            // The refusal names the delivered line by its description, Tapis livré.
            Assert.Equal(new[] { "Vous ne pouvez pas supprimer cet ensemble car cette ligne de détail: Tapis livré est en traitement" }, messages);
            // One set row plus one detail line still in the database gives 2, so nothing was
            // deleted.
            Assert.Equal(2L, Convert.ToInt64(Scalaire("select (select count(*) from transactions_ensemble_produit where idtransaction = @t) + (select count(*) from transactions_detail where idtransaction = @t)", ("@t", idBon))));
        }

        [Fact]
        public void I4_un_second_clic_sur_l_entete_d_une_colonne_de_l_ensemble_inverse_le_tri()
        {
            Connecter();
            Produit(10705, "H41-A");
            Produit(10706, "H41-B");
            Produit(10707, "H41-C");
            // A set of three products, its lines in neither order of their codes.
            Sql("delete from ensemble_produit_detail where idensemble in (select idensemble from ensemble_produit where code_ensemble = 'H41-KIT'); delete from ensemble_produit where code_ensemble = 'H41-KIT';" +
                "insert into ensemble_produit values (null, 'H41-KIT', 'Ensemble tri H41', 'H41 sort kit', 1, 0, '', 0);" +
                "insert into ensemble_produit_detail values (last_insert_id(), 10705, 1, 40, 1), (last_insert_id(), 10707, 1, 40, 2), (last_insert_id(), 10706, 1, 40, 3);");
            Connecter();
            var ordres = new System.Collections.Generic.List<string>();
            SurFil(() => new menu(), m =>
            {
                // This watch records nothing and answers no dialog.
                var minuterie = Repondre(d => false, m);
                Appeler(m, "qbtnCreationEnsemble_ItemActivated", null, null);
                Application.DoEvents();
                // Exactly one set-creation window must be open after the menu item runs.
                var f = m.MdiChildren.OfType<RENSATIX.Ensemble_produits.frmCreationEnsemble>().Single();
                var code = (TextBox)Champ(f, "txtCodeEnsemble");
                code.Text = "H41-KIT";
                code.Modified = true;
                // Validating the code loads the existing set H41-KIT and its three lines into the
                // grid.
                Appeler(f, "txtCodeEnsemble_Validating", null, new CancelEventArgs());
                Application.DoEvents();
                // The "Code produit" header clicked twice.
                var g = (DataGridView)Champ(f, "dgvEnsembleProduits");
                // Row index -1 gives the rectangle of the column's header cell.
                var entete = g.GetCellDisplayRectangle(g.Columns["ColCodeProduit"].Index, -1, false);
                for (int i = 0; i < 2; i++)
                {
                    // Appuyer clicks the middle of the header, as a user would, so the grid's own
                    // sorting runs.
                    Appuyer(g, new System.Drawing.Point(entete.X + entete.Width / 2, entete.Y + entete.Height / 2));
                    Application.DoEvents();
                    // Each entry records the codes in row order, then the header's sort arrow.
                    ordres.Add(string.Join(",", g.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["ColCodeProduit"].FormattedValue))) + "|" + g.Columns["ColCodeProduit"].HeaderCell.SortGlyphDirection);
                }
                minuterie.Dispose();
            });
            // The first click sorts descending, the second ascending, the header's arrow showing the order of the rows.
            Assert.Equal(new[] { "H41-C,H41-B,H41-A|Descending", "H41-A,H41-B,H41-C|Ascending" }, ordres);
        }

        [Fact]
        public void I4_la_recherche_d_ensembles_donne_a_l_entete_le_prix_de_ses_lignes()
        {
            Connecter();
            Produit(10708, "H24-PRIX");
            // The product received again at a new retail price: its newest stock row (10709) sells at 45, the older one at 40.
            Sql("delete from stock where id = 10709; insert into stock (id, idproduit, numero, datedebut, datereception, prixdetail, idsuccursale) values (10709, 10708, 1, now(), now(), 45, 1);" +
                "delete from ensemble_produit_detail where idensemble in (select idensemble from ensemble_produit where code_ensemble = 'H24-PRIX'); delete from ensemble_produit where code_ensemble = 'H24-PRIX';" +
                "insert into ensemble_produit values (null, 'H24-PRIX', 'Ensemble prix H24', 'H24 price kit', 1, 0, '', 0);" +
                "insert into ensemble_produit_detail values (last_insert_id(), 10708, 2, 40, 1);");
            // As frmRechercheEnsembleProduits lists the sets, then opens one to show its lines.
            var db = new RENSATIX.Entites.GetDatabase().GetEnsembleProduit;
            // Single fails unless the search by code finds exactly the one seeded set.
            var entete = db.GetLstEnsembleProduitPourRecherche("H24-PRIX", "", "", true).Single();
            // The detail lookup receives the header's id, real code and price-freeze flag, which
            // is 0 in the seeded row.
            var ligne = db.GetLstEnsembleProduitDetaillePourRecherche(entete.IdEnsemble, entete.CodeReelEnsemble, entete.GelerPrix).Single();
            // Both at the newest retail price: the line at 45.00, the set at 2 x 45.00.
            Assert.Equal(45m.ToString("C2"), ligne.Prix);
            // The header sums its lines at the newest retail price: 2 × 45 = 90, not the 2 × 40
            // stored on the detail row.
            Assert.Equal(90m.ToString("C2"), entete.Prix);
        }
    }
}
