/*
 * Drives several screens of the program end to end against a live MySQL database. Each test first
 * deletes and then re-seeds rows under fixed ids, opens a screen (often as an MDI child of the
 * main menu) inside SurFil, and calls its handlers and controls as a user would. It then asserts
 * either on what the screen shows or on rows read back with Scalaire. Windows the screens open
 * while a handler runs are answered or closed by form-thread timers (Noter here, Repondre
 * elsewhere), which must be disposed before the SurFil body ends. The static Auth state is shared
 * by every test, which is why Dispose clears the user.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MySqlConnector;
using RENSATIX;
using RENSATIX.Entites;
using Xunit;
using static Tests.Commun;
using static Tests.FacturationTests;

namespace Tests
{
    // The jobs whose tables of rensatix.sql did not match what the first commit's code writes with
    // `insert ... values(...)` and reads by position after `select *`. They go through the menu
    // item and the screen's own items; the EDI invoicing still writes and reads through the entities the screens call.
    // Rows the test inserts have ids 22000-22099.
    public class SchemaTests : IDisposable
    {
        /// <summary>
        /// xUnit builds one instance per test and disposes it afterwards, so each test starts with
        /// no user and calls Connecter before reading Auth.Usager.Id.
        /// </summary>
        public void Dispose() { Auth.Usager = null; }

        // A timer of the form's thread reads the text of the modal windows it opens, then closes them.
        static System.Windows.Forms.Timer Noter(System.Collections.Generic.List<string> textes, Form sauf)
        {
            // A Windows Forms timer raises Tick through the message loop of the thread that
            // created it. A modal window's loop also pumps messages, so ticks keep arriving while
            // the screen's handler is blocked in ShowDialog.
            var minuterie = new System.Windows.Forms.Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                // It skips the screen under test (sauf), MDI children, hidden windows and windows
                // of other threads. ToList takes a snapshot because Close changes
                // Application.OpenForms during the loop.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(o => o.Visible && !o.InvokeRequired && o != sauf && !o.IsMdiChild).ToList())
                {
                    // A message box is recorded by the text held in its msgbox_text field, and any
                    // other window by its type name. The list therefore holds the windows in the
                    // order they were noticed.
                    textes.Add(f.GetType().Name == "MessageBoxForm" ? (string)Champ(f, "msgbox_text") : f.GetType().Name);
                    // Closing ends the modal loop, so the handler that opened the window resumes
                    // and can open the next one.
                    f.Close();
                }
            };
            minuterie.Start();
            // The caller must dispose the returned timer once the handler returns; otherwise it
            // goes on closing windows during the rest of the SurFil body.
            return minuterie;
        }

        /// <summary>
        /// Builds a Connexion with true, opens its command's connection, and hands the command to
        /// lire. The Connexion is disposed whether lire returns or throws, and lire's result is
        /// returned unchanged.
        /// </summary>
        static T AvecCommande<T>(Func<MySqlCommand, T> lire)
        {
            using (var c = new Connexion(true))
            {
                // The connection is opened before lire runs, so every entity call in the delegate
                // is given the same open command.
                c.MySqlCommande.Connection.Open();
                return lire(c.MySqlCommande);
            }
        }

        /// <summary>
        /// The number is "H22-" followed by the id; for example, 22010 gives "H22-22010", the text
        /// C4 types into txtClient. Deleting first lets a test run again over its own earlier row.
        /// The name "Client H22" is what the schedule assertions expect.
        /// </summary>
        static void Client(int id)
        {
            Sql("delete from client_s where idclient = @id; insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif, type_client) " +
                "values (@id, @n, 'Client H22', '1 rue du Test', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 1, 0, 1, 1)", ("@id", id), ("@n", "H22-" + id));
        }

        /// <summary>
        /// The number is "H22-F" plus the id, and both the name and the display name are
        /// "Fournisseur H22 " plus the id; for example, 22030 gives "Fournisseur H22 22030", which
        /// F8 looks for. The e-mail defaults to an empty string.
        /// </summary>
        static void Fournisseur(int id, string courriel = "")
        {
            Sql("delete from fournisseur_s where idfournisseur = @id; insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, iddevise, type_fournisseur, actif, nom_affichage, courriel) " +
                "values (@id, @n, @nom, '1 rue du Test', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 0, 1, @nom, @c)", ("@id", id), ("@n", "H22-F" + id), ("@nom", "Fournisseur H22 " + id), ("@c", courriel));
        }

        // The invoice written by Facture.Insert and marked reversed as the reversal marks it: "Renverser" again is refused.
        [Fact]
        public void V7_une_facture_deja_renversee_n_est_pas_renversee_une_deuxieme_fois()
        {
            Connecter();
            Client(22000);
            // Invoice rows are deleted before the transactions they point to. The sale is inserted
            // with the facture transaction type and reference 22000.
            Sql("delete from transactions_facture where idtransaction in (select idtransactions from transactions where idclient = 22000); delete from transactions where idclient = 22000;" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (22000, 1, @u, 22000, @t, now(), 1, 1)",
                ("@u", Auth.Usager.Id), ("@t", (int)Transaction.TypeDeTransaction.facture));
            // After the delete the client has exactly one transaction, so the scalar reads that
            // one id.
            int idTransac = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 22000"));
            // Built with id 0 and the number "H22-F22000", which the following SQL uses to find
            // the row Insert writes.
            var facture = new Transaction.Facture(0, idTransac, "H22-F22000", null, DateTime.Now, 100, 0, 0, "TPS", "TVQ", null, Transaction.Facture.TypeDeFacture.globale);
            facture.Insert();
            // Not reversed: the flag the insert leaves null.
            Assert.Equal(DBNull.Value, Scalaire("select renverse from transactions_facture where numero = 'H22-F22000'"));
            // The flag is set to 1 directly, as a reversal leaves it, so the screen meets an
            // invoice that is already reversed.
            Sql("update transactions_facture set renverse = 1 where numero = 'H22-F22000'");
            var textes = new System.Collections.Generic.List<string>();
            SurFil(() => new frmTransaction2(idTransac), f =>
            {
                // The timer starts before the handler, so the message box it shows is recorded and
                // closed and the handler can return.
                var minuterie = Noter(textes, f);
                Appeler(f, "qitmRenverserFacture_MenuItemActivated", null, null);
                minuterie.Dispose();
            });
            // Exactly one window appeared, the refusal message; no confirmation or other screen
            // was shown.
            Assert.Equal(new[] { "Cette facture est déjà renversée" }, textes);
            // Only the seeded transaction remains, so no reversing transaction was written.
            Assert.Equal(1L, Convert.ToInt64(Scalaire("select count(*) from transactions where idclient = 22000")));
        }

        // "Facturation multi-transaction", a line of a sales slip chosen with "Sélectionner des produits", saved, its quantity
        // changed and saved again: the line is billed once, with its last quantity.
        [Fact]
        public void C4_une_multi_transaction_enregistree_deux_fois_facture_sa_ligne_une_fois()
        {
            Connecter();
            Client(22010);
            // Details go before their headers in each delete. The sale (type 2) gets one line with
            // 5 sold and none shipped, the line the selection dialog will offer.
            Sql("delete from facturation_multitransaction_detail where idmultitransaction in (select idmultitransaction from facturation_multitransaction where idclient = 22010);" +
                "delete from facturation_multitransaction where idclient = 22010;" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 22010); delete from transactions where idclient = 22010;" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (22010, 1, @u, 22010, 2, now(), 1, 1);" +
                "insert into transactions_detail (idtransaction, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description) values (last_insert_id(), 1, 5, 0, 40, 40, 'Tapis multi')", ("@u", Auth.Usager.Id));
            SurFil(() => new menu(), m =>
            {
                Appeler(m, "qitmFacturationMultiTransaction_ItemActivated", null, null);
                // Pending messages are processed so the child the item opened is present in
                // MdiChildren; Single fails if there are none or several.
                Application.DoEvents();
                var f = m.MdiChildren.OfType<RENSATIX.Comptabilite.frmMultiTransaction>().Single();
                var client = (TextBox)Champ(f, "txtClient");
                // Text and Modified are set as typing would leave them, then the Validating
                // handler loads the client.
                client.Text = "H22-22010";
                client.Modified = true;
                Appeler(f, "txtClient_Validating", null, new System.ComponentModel.CancelEventArgs());
                // The delegate handles only the product selection dialog: it searches reference
                // 22010, ticks the first cell of the first row and clicks Ajouter. Any other
                // window makes it return false.
                var minuterie = Repondre(d =>
                {
                    if (!(d is RENSATIX.Comptabilite.frmMultiTransactionSelectionnerProduits s)) return false;
                    ((TextBox)Champ(s, "txtReference")).Text = "22010";
                    ((Button)Champ(s, "btnRechercher")).PerformClick();
                    ((DataGridView)Champ(s, "dgvDetails")).Rows[0].Cells[0].Value = true;
                    Cliquer(s, "btnAjouter");
                    return true;
                }, m, f);
                Appeler(f, "qitmSelectionnerProduits_MenuItemActivated", null, null);
                var grille = (DataGridView)Champ(f, "dgvProduits");
                // Pushes q as the ColQteAFacturer value of row 0, the way the virtual-mode grid
                // hands an edited cell to the screen.
                void Quantite(string q) => Appeler(f, "dgvProduits_CellValuePushed", grille, new DataGridViewCellValueEventArgs(grille.Columns["ColQteAFacturer"].Index, 0) { Value = q });
                Quantite("2");
                Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null);
                // The second save follows a quantity change on the same line; it must update that
                // line's row, not add a second one.
                Quantite("3");
                Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null);
                minuterie.Dispose();
            });
            // Expects one detail row whose billed quantity is 3, printed with four decimals by the
            // sum; "2|5.0000" would mean both saves wrote a row.
            Assert.Equal("1|3.0000", Convert.ToString(Scalaire("select concat(count(*), '|', sum(d.quantite_facturer)) from facturation_multitransaction_detail d " +
                "join facturation_multitransaction m on m.idmultitransaction = d.idmultitransaction where m.idclient = 22010")));
        }

        // "Dépôts directs et chèques", a supplier payment sent by direct deposit, then the archive chosen under "Archive":
        // its printout lists the payment under its header.
        [Fact]
        public void F4_l_archive_d_un_depot_direct_imprime_ses_paiements()
        {
            Connecter();
            // Children are deleted before the rows they reference. Account '1092' is tied to the
            // new institution and processing centre and carries the direct-deposit file fields.
            // The payment mode is of type 3. The supplier has bank details, and its authorized
            // 125.50 payment is the one to send.
            Sql("delete from fournisseur_s_paiement where idfournisseur = 22020;" +
                "delete from institution_financiere where idinstitution_financiere = 22020; delete from institution_financiere_centrale where idinstitution_financiere_centrale = 22020;" +
                "delete from comptes_gl where idcomptes_gl = 22020; delete from mode_paiement_s where idmode_paiement = 22020; delete from fournisseur_s where idfournisseur = 22020;" +
                "insert into institution_financiere values (22020, '815', 'Caisse H22', 'H22 credit union');" +
                "insert into institution_financiere_centrale values (22020, 22020, '30000', 'Centrale H22', 'H22 centre');" +
                "insert into comptes_gl (idcomptes_gl, numero, description, categorie, actif, iddevise, compte_bancaire, defaut_depot_direct, idinstitution_financiere, idcentrale_traitement, " +
                "numero_organisme_emetteur, numero_succursale, numero_compte, url_traitement_en_ligne, username, numero_fichier_dd_fournisseur) " +
                "values (22020, '1092', 'Banque DD H22', 0, 1, 1, 1, 1, 22020, 22020, '1234567890', '123', '4567890', '', '', 7);" +
                "insert into mode_paiement_s (idmode_paiement, nom, type, actif) values (22020, 'Dépôt direct H22', 3, 1);" +
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, idpays, idprovince, code_postal, type_fournisseur, langue, actif, idpayable, institution_dd, succursale_dd, compte_dd, iddevise) " +
                "values (22020, 'H22-F22020', 'Fournisseur DD H22', '1 rue', 'Laval', 1, 1, 'H7A 1A1', 0, 0, 1, 1, '6', '11', '7654321', 1);" +
                "insert into fournisseur_s_paiement (numero, idfournisseur, idpayable, idmode_paiement, date, montant, description, paiement_autorise, idusager, iddevise, idsuccursale) " +
                "values (22020, 22020, 1, 22020, now(), 125.50, 'Paiement H22', 1, @u, 1, 1)", ("@u", Auth.Usager.Id));
            // Stays null until the preview window is seen; the wait loop below ends on it.
            string imprime = null;
            SurFil(() => new menu(), m =>
            {
                Appeler(m, "qitmDepotDirectEtChequeFournisseur_ItemActivated", null, null);
                Application.DoEvents();
                var f = m.MdiChildren.OfType<RENSATIX.Comptabilite.frmDepotsDirectsEtCheques>().Single();
                var banque = (TextBox)Champ(f, "txtBanque");
                // The account number typed here is the '1092' seeded above.
                banque.Text = "1092";
                banque.Modified = true;
                Appeler(f, "txtBanque_Validating", null, null);
                var grille = (DataGridView)Champ(f, "dgvPaiements");
                // Ticks ColSelectionner of row 0, expected to hold the seeded payment.
                Appeler(f, "dgvPaiements_CellValuePushed", grille, new DataGridViewCellValueEventArgs(grille.Columns["ColSelectionner"].Index, 0) { Value = true });
                var minuterie = Repondre(d =>
                {
                    // Answers yes to the question asked before sending by direct deposit.
                    if (Texte(d).StartsWith("Désirez-vous envoyer par dépôt direct")) { Oui(d); return true; }
                    if (d is RENSATIX.Comptabilite.frmRechercheArchiveDDFournisseur r)
                    {
                        var archives = (DataGridView)Champ(r, "dgvArchives");
                        var liste = Champ<System.Collections.Generic.List<RENSATIX.Comptabilite.Fournisseur.ArchiveDepotDirect>>(r, "lstArchives");
                        // Picks the archive with the largest IdArchive, taken as the one the send
                        // just wrote. For example, if lstArchives holds ids 5, 9 and 7, Last of
                        // the ordering is 9 at index 1, so row 1 becomes current.
                        archives.CurrentCell = archives.Rows[liste.IndexOf(liste.OrderBy(a => a.IdArchive).Last())].Cells[0];
                        Appeler(r, "qitmSelectionner_MenuItemActivated", null, null);
                        return true;
                    }
                    // The preview's report text is captured, and the delegate still returns false
                    // for this window.
                    if (d is frmPrint apercu) imprime = TexteDuPdf(Champ<DevExpress.XtraReports.UI.XtraReport>(apercu, "rapport"));
                    return false;
                }, m, f);
                Appeler(f, "qitmDepotDirect_MenuItemActivated", null, null);
                Appeler(f, "qitmArchive_MenuItemActivated", null, null);
                // Handlers may open the preview after the call returns, so messages are pumped for
                // up to ten seconds. If it never appears, imprime stays null and the Contains
                // checks fail.
                var fin = DateTime.Now.AddSeconds(10);
                while (imprime == null && DateTime.Now < fin) { Application.DoEvents(); Thread.Sleep(50); }
                minuterie.Dispose();
            });
            // The payment row is marked as sent by direct deposit.
            Assert.Equal(1, Convert.ToInt32(Scalaire("select depot_direct_envoye from fournisseur_s_paiement where idfournisseur = 22020")));
            Assert.Contains("Fournisseur DD H22", imprime);
            // The amount is checked as "125,50", with the comma the printout uses as decimal
            // separator.
            Assert.Contains("125,50", imprime);
        }

        // "Configuration des catalogues de produits" lists each configured catalogue with its supplier and the supplier's e-mail.
        // (Linking a supplier on the screen needs the catalogue subscription, which the licensing stand-in refuses: the link is
        // saved by the screen's own insert.)
        [Fact]
        public void F8_la_configuration_des_catalogues_montre_le_courriel_du_fournisseur()
        {
            Connecter();
            Fournisseur(22030, "catalogue@h22.test");
            var type = RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.tapisbeaver;
            // Removes any catalogue of the same type as well, so the screen can list at most one
            // row for this supplier.
            Sql("delete from fournisseur_s_catalogue where idfournisseur = 22030 or type_fournisseur = @t", ("@t", (int)type));
            // The link is written with the catalogue entity's own Insert, with
            // FournisseurConfigure set to the supplier's name.
            new RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur(22030, "", type, "", "", "", "", "") { FournisseurConfigure = "Fournisseur H22 22030" }.Insert();
            string ligne = null;
            SurFil(() => new menu(), m =>
            {
                // Started before the item opens the screen, with a delegate that handles no window
                // itself.
                var minuterie = Repondre(d => false, m);
                Appeler(m, "qitmConfigurationCatalogueProduit_ItemActivated", null, null);
                Application.DoEvents();
                var f = m.MdiChildren.OfType<RENSATIX.CatalalogueProduitFournisseur.frmConfigurationCleActivation>().Single();
                var grille = (DataGridView)Champ(f, "dgvConfiguration");
                // Single requires exactly one grid row showing this supplier.
                var r = grille.Rows.Cast<DataGridViewRow>().Single(x => Convert.ToString(x.Cells["ColFournisseurAssocie"].Value) == "Fournisseur H22 22030");
                ligne = r.Cells["ColFournisseurAssocie"].Value + "|" + r.Cells["ColCourriel"].Value;
                minuterie.Dispose();
            });
            Assert.Equal("Fournisseur H22 22030|catalogue@h22.test", ligne);
        }

        // A supplier return slip saved from "Bon de retour" is found again by its number; a client return slip
        // ("Bon de retour client") takes the line of its sale with "Importer de la transaction" and lists it.
        [Fact]
        public void I7_les_bons_de_retour_fournisseur_et_client_sont_enregistres_avec_leurs_lignes()
        {
            Connecter();
            Fournisseur(22040);
            Sql("update fournisseur_s set idtaxe_groupe = 1 where idfournisseur = 22040");
            Client(22041);
            // The following SQL uses 22041 as category, product and stock for the sale line.
            Produit(22041, "H22-RET");
            // A product whose stock the sale reserved (not "no reservation"): its shipped line can come back.
            Sql("update categories set mode_reservation = 2 where idcategories = 22041;" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 22041); delete from transactions where idclient = 22041;" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (22041, 1, @u, 22041, 3, now(), 1, 1);" +
                "insert into transactions_detail (idtransaction, ligne, idproduit, idstock, idunite_mesure, qte_vendue, qte_expedie, prix, prix_regulier, description) values (last_insert_id(), 1, 22041, 22041, 1, 2, 2, 40, 40, 'Tapis retourné')", ("@u", Auth.Usager.Id));
            string fournisseur = null, ligneClient = null;
            SurFil(() => new menu(), m =>
            {
                // The delegate handles only the import dialog: it ticks row 0. The import itself
                // is queued with BeginInvoke, so it runs from the dialog's own message loop after
                // the delegate has returned.
                var minuterie = Repondre(d =>
                {
                    if (!(d is frmImporter i)) return false;
                    var lignes = (DataGridView)Champ(i, "dgvLigneTransaction");
                    Appeler(i, "dgvLigneTransaction_CellValuePushed", lignes, new DataGridViewCellValueEventArgs(lignes.Columns["ColSelectionner"].Index, 0) { Value = true });
                    i.BeginInvoke((Action)(() => Appeler(i, "qitmImporter_MenuItemActivated", null, null)));
                    return true;
                }, m);
                // The supplier return screen is frmRequisition2, opened as a child of the menu.
                Appeler(m, "qBtnRequisition_ItemActivated", null, null);
                Application.DoEvents();
                var r = m.MdiChildren.OfType<frmRequisition2>().Single();
                Champ<TextBox>(r, "txtFournisseur").Text = "H22-F22040";
                Appeler(r, "txtFournisseur_Validating", null, new System.ComponentModel.CancelEventArgs());
                Champ<TextBox>(r, "txtLivraisonNom").Text = "Entrepôt H22";
                Champ<Control>(r, "txtDescription").Text = "RETOUR H22";
                Appeler(r, "qitmEnregistrer_MenuItemActivated", null, null);
                // Reads back the number the save gave the slip.
                string numero = Champ<TextBox>(r, "txtNumero").Text;
                // Empties the screen, so the values read afterwards can only come from reloading
                // by number.
                Appeler(r, "qitmViderChamp_MenuItemActivated", null, null);
                Champ<TextBox>(r, "txtNumero").Text = numero;
                Champ<TextBox>(r, "txtNumero").Modified = true;
                // Typing the saved number again and validating reloads the slip; the supplier and
                // description are read from that reload.
                Appeler(r, "txtNumero_Validating", null, new System.ComponentModel.CancelEventArgs());
                fournisseur = Champ<TextBox>(r, "txtFournisseur").Text + "|" + Champ<Control>(r, "txtDescription").Text;

                Appeler(m, "qBtnRequisitionClient_ItemActivated", null, null);
                Application.DoEvents();
                // The client return item opens a frmRequisitionFournisseur.
                var c = m.MdiChildren.OfType<frmRequisitionFournisseur>().Single();
                // The invoice field gets the reference of the sale seeded above.
                Champ<TextBox>(c, "txtFacture").Text = "22041";
                Appeler(c, "txtFacture_Validating", null, new System.ComponentModel.CancelEventArgs());
                Champ<TextBox>(c, "txtLivraisonNom").Text = "Client H22";
                // Opens the import dialog, which the delegate answers by importing the sale's
                // single line.
                Appeler(c, "qitmImporterDeLaTransaction_Click", null, null);
                var grille = Champ<DataGridView>(c, "dgvProduit");
                // Each grid row becomes "product|description", joined with semicolons.
                ligneClient = string.Join(";", grille.Rows.Cast<DataGridViewRow>().Select(x => x.Cells["ColProduit"].Value + "|" + x.Cells["ColDescription"].Value));
                c.Close();
                r.Close();
                minuterie.Dispose();
            });
            Assert.Equal("H22-F22040|RETOUR H22", fournisseur);
            Assert.Equal("H22-RET|Tapis retourné", ligneClient);
        }

        // The day's schedule, from its menu item, lists today's installation with the installer the occurrence window
        // links to it (frmModifierOccurence saves it with InstallationOccurence.FournisseurService.Insert).
        [Fact]
        public void V11_l_horaire_du_jour_liste_l_installation_avec_son_poseur()
        {
            Connecter();
            Client(22051);
            Fournisseur(22050);
            // Supplier links and occurrences are removed before their assignation. The status is
            // the id of the typeentite row with type 7 and number 1.
            Sql("delete from installationoccurence_fs where idoccurence = 22051; delete from installationoccurence where id = 22051; delete from installationassignation where id = 22051;" +
                "insert into installationassignation (id, idsuccursale, noreference, idusagervendeur, noclient, type) values (22051, 1, 22051, @u, 'H22-22051', @type);" +
                "insert into installationoccurence (id, idassignation, date, statut, commentaire) values (22051, 22051, now(), (select id from typeentite where type = 7 and numero = 1), 'Pose H22')",
                ("@u", Auth.Usager.Id), ("@type", (int)InstallationAssignation.Type.installation));
            // Links installer 22050 to occurrence 22051 through the entity's own insert.
            new InstallationOccurence.FournisseurService(22051, 22050).Insert();
            string[] lignes = null;
            SurFil(() => new menu(), m =>
            {
                Appeler(m, "qbtnHoraireJour_ItemActivated", null, null);
                Application.DoEvents();
                var f = m.MdiChildren.OfType<frmHoraire>().Single();
                // Reloads the lists after the screen is open.
                f.Rafraichir();
                var grille = Champ<DataGridView>(f, "dgvInstallation");
                // Each row is "reference|client|installer".
                lignes = grille.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ColReferenceIns"].Value + "|" + r.Cells["ColClientIns"].Value + "|" + r.Cells["ColFSIns"].Value).ToArray();
            });
            // Contains, not Equal, because other installations of the day may also be listed.
            Assert.Contains("22051|Client H22|Fournisseur H22 22050", lignes);
        }

        // At a counter station, an employee whose PIN is taken but who is refused the extra authorization to change
        // another seller's installation leaves the station on the counter account, not on his own.
        [Fact]
        public void V11_au_comptoir_un_refus_d_autorisation_rend_l_usager_comptoir()
        {
            Connecter();
            Client(22053);
            Fournisseur(22054);
            // The employee has PIN '22052' and only the horairemodifier permission. The
            // installation's seller is the connected user, not the employee.
            Sql("delete from permission where idusager = 22052; delete from usager where id = 22052;" +
                "insert into usager (id, nomusager, idsuccursale, nom, prenom, actif, courriel, motdepasse, estequipe, langue, nbre_instance, licence, visibilite, nip) " +
                "values (22052, 'employe22052', 1, 'Employé', 'H22', 1, 'employe22052@exemple.test', '', 0, 0, 1, 0, 0, '22052');" +
                "insert into permission (idusager, horairemodifier) values (22052, 1);" +
                "delete from installationoccurence_fs where idoccurence = 22053; delete from installationoccurence where id = 22053; delete from installationassignation where id = 22053;" +
                "insert into installationassignation (id, idsuccursale, noreference, idusagervendeur, noclient, type) values (22053, 1, 22053, @u, 'H22-22053', @type);" +
                "insert into installationoccurence (id, idassignation, date, statut, commentaire) values (22053, 22053, now(), (select id from typeentite where type = 7 and numero = 1), 'Pose H22')",
                ("@u", Auth.Usager.Id), ("@type", (int)InstallationAssignation.Type.installation));
            new InstallationOccurence.FournisseurService(22053, 22054).Insert();
            var comptoir = Auth.Usager;
            // The connected user becomes the counter account, the one the station should return
            // to.
            Auth.UsagerComptoir = comptoir;
            var textes = new System.Collections.Generic.List<string>();
            int idApres = -1;
            // The finally block clears UsagerComptoir even when the screen throws, so later tests
            // do not run as a counter station.
            try
            {
                SurFil(() => new frmHoraire(), f =>
                {
                    ((frmHoraire)f).Rafraichir();
                    var grille = Champ<DataGridView>(f, "dgvInstallation");
                    // The row is found in lstInstallations, the list behind the grid, by
                    // assignation 22053.
                    int ligne = Champ<System.Collections.Generic.List<RENSATIX.VirtualMode.VmHoraireDuJour>>(f, "lstInstallations").FindIndex(l => l.IdAssignation == 22053);
                    // Records every window's type name. It answers only the PIN window, entering
                    // the employee's PIN and confirming; all other windows get false.
                    var minuterie = Repondre(b =>
                    {
                        textes.Add(b.GetType().Name);
                        if (!(b is frmSaisirNip)) return false;
                        Champ<TextBox>(b, "txtNip").Text = "22052";
                        Appeler(b, "qitmConfirmer_MenuItemActivated", null, null);
                        return true;
                    }, f);
                    Appeler(f, "dgvInstallation_CellClick", grille, new DataGridViewCellEventArgs(grille.Columns["ColModifierIns"].Index, ligne));
                    minuterie.Dispose();
                    // Read after the click handler returns, once every window it opened is closed.
                    idApres = Auth.Usager.Id;
                });
            }
            finally { Auth.UsagerComptoir = null; }
            // The PIN window was followed by the authorization window, which the delegate does not
            // answer.
            Assert.Equal(new[] { "frmSaisirNip", "frmAutorisation" }, textes);
            // The station ends on the counter account, not on employee 22052.
            Assert.Equal(comptoir.Id, idApres);
        }

        // In the day's deliveries (orders 1, 3 and 4), an order typed that no delivery holds changes no order, instead
        // of shifting some and then failing.
        [Fact]
        public void V11_un_ordre_de_livraison_que_nulle_livraison_ne_tient_ne_change_aucun_ordre()
        {
            Connecter();
            Client(22055);
            // A fixed day passed to frmHoraire below; the three deliveries are put at 9 o'clock on
            // it.
            var jour = new DateTime(2031, 3, 19);
            // Three deliveries on that day have orders 1, 3 and 4, so no delivery holds order 2.
            Sql("delete from installationoccurence where id between 22055 and 22057; delete from installationassignation where id between 22055 and 22057;" +
                "insert into installationassignation (id, idsuccursale, noreference, idusagervendeur, noclient, type) values (22055, 1, 22055, @u, 'H22-22055', @type), (22056, 1, 22056, @u, 'H22-22055', @type), (22057, 1, 22057, @u, 'H22-22055', @type);" +
                // The dates not reached yet are 0001-01-01, as InstallationOccurence writes them.
                "insert into installationoccurence (id, idassignation, date, statut, commentaire, ordre, datelivre, dateprepare, datesorti, dateannule, datereporte, datechangement) values " +
                "(22055, 22055, @jour, 3, 'H22', 1, @z, @z, @z, @z, @z, @jour), (22056, 22056, @jour, 3, 'H22', 3, @z, @z, @z, @z, @z, @jour), (22057, 22057, @jour, 3, 'H22', 4, @z, @z, @z, @z, @z, @jour);",
                ("@u", Auth.Usager.Id), ("@type", (int)InstallationAssignation.Type.livraison), ("@jour", jour.AddHours(9)), ("@z", new DateTime(1, 1, 1)));
            SurFil(() => new frmHoraire(jour, InstallationAssignation.Type.livraison), f =>
            {
                var grille = Champ<DataGridView>(f, "dgvLivraison");
                // The row of occurrence 22057, the one with order 4.
                int ligne = Champ<System.Collections.Generic.List<RENSATIX.VirtualMode.VmHoraireDuJour>>(f, "lstLivraisons").FindIndex(l => l.IdOccurence == 22057);
                // Pushes order 2 into the ColOrdre cell, the edit path of the virtual-mode grid.
                Appeler(f, "dgvLivraison_CellValuePushed", grille, new DataGridViewCellValueEventArgs(grille.Columns["ColOrdre"].Index, ligne) { Value = "2" });
            });
            // Orders listed by id must still be 1, 3 and 4.
            Assert.Equal("1,3,4", Convert.ToString(Scalaire("select group_concat(ordre order by id) from installationoccurence where id between 22055 and 22057")));
        }

        // The history window, from its menu item, lists the tracking of a sales line and the schedule history of its
        // reference, both written by the program's own inserts.
        [Fact]
        public void V12_l_historique_liste_le_suivi_des_lignes_et_celui_de_l_horaire()
        {
            Connecter();
            Client(22060);
            // Tracking rows are deleted before the lines and sales they refer to. The line is
            // numbered 3, the value the first column checked below must show.
            Sql("delete from suivi_transaction_detail where idtransaction in (select idtransactions from transactions where idclient = 22060); delete from suivi_horaire where idclient = 22060;" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 22060); delete from transactions where idclient = 22060;" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (22060, 1, @u, 22060, 2, now(), 1, 1);" +
                "insert into transactions_detail (idtransaction, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description) values (last_insert_id(), 3, 2, 0, 50, 50, 'Tapis suivi')", ("@u", Auth.Usager.Id));
            int idTransac = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 22060"));
            int idLigne = Convert.ToInt32(Scalaire("select idtransactions_detail from transactions_detail where idtransaction = @t", ("@t", idTransac)));
            // A quantity-change record of 1.5 for that line, written by the entity's own Insert.
            new SuiviTransaction.Detail(DateTime.Now, idLigne, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementQte, 1, idTransac) { ValeurModifie = 1.5m }.Insert();
            new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, "22060", 22060, Auth.Usager.Id, 0, 0, DateTime.Today, InstallationAssignation.Type.installation, 1, SuiviHoraire.Action.nouvelleOccurence, SuiviHoraire.Provenance.horaire);
            string suivi = null, horaire = null;
            SurFil(() => new menu(), m =>
            {
                // This menu handler opens the history window as a child of the menu.
                Appeler(m, "qRibbonItem1_ItemActivated", null, null);
                Application.DoEvents();
                var f = m.MdiChildren.OfType<frmHistorique>().Single();
                Champ<TextBox>(f, "txtRefSuivi").Text = "22060";
                Appeler(f, "btnGenererSuivi_Click", null, EventArgs.Empty);
                // Each row joins columns 2, 4, 5 and 15 with "|".
                suivi = string.Join(";", Champ<DataGridView>(f, "dgvDetail").Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", new[] { 2, 4, 5, 15 }.Select(c => Convert.ToString(r.Cells[c].Value)))));
                Champ<TextBox>(f, "txtRefSuiviHoraire").Text = "22060";
                Appeler(f, "btnGenererHistoHoraire_Click", null, EventArgs.Empty);
                // Each row joins columns 1, 6 and 9 with "|".
                horaire = string.Join(";", Champ<DataGridView>(f, "dgvHoraire").Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", new[] { 1, 6, 9 }.Select(c => Convert.ToString(r.Cells[c].Value)))));
            });
            // Expects line number, description, the value as Methodes.DecimalToString formats 1.5,
            // and the action's label.
            Assert.Equal("3|Tapis suivi|" + Methodes.DecimalToString(1.5m) + "|Changement de quantité", suivi);
            Assert.Equal("22060|Nouvelle date à l'horaire|Horaire", horaire);
        }

        // A reference that matches no transaction, with no period, empties the tracking report instead of listing
        // the whole history (and of keeping the previous report's rows).
        [Fact]
        public void V12_une_reference_inconnue_ne_liste_aucun_suivi()
        {
            Connecter();
            Client(22061);
            // Also clears anything under reference 22062, so that reference matches no transaction
            // when typed below.
            Sql("delete from suivi_transaction_detail where idtransaction in (select idtransactions from transactions where idclient = 22061 or reference = 22062);" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 22061 or reference = 22062); delete from transactions where idclient = 22061 or reference = 22062;" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (22061, 1, @u, 22061, 2, now(), 1, 1);" +
                "insert into transactions_detail (idtransaction, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description) values (last_insert_id(), 1, 2, 0, 50, 50, 'Tapis H22')", ("@u", Auth.Usager.Id));
            int idTransac = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 22061"));
            int idLigne = Convert.ToInt32(Scalaire("select idtransactions_detail from transactions_detail where idtransaction = @t", ("@t", idTransac)));
            new SuiviTransaction.Detail(DateTime.Now, idLigne, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementQte, 1, idTransac) { ValeurModifie = 1m }.Insert();
            int avant = -1, apres = -1;
            SurFil(() => new menu(), m =>
            {
                Appeler(m, "qRibbonItem1_ItemActivated", null, null);
                Application.DoEvents();
                var f = m.MdiChildren.OfType<frmHistorique>().Single();
                Champ<TextBox>(f, "txtRefSuivi").Text = "22061";
                Appeler(f, "btnGenererSuivi_Click", null, EventArgs.Empty);
                // The known reference lists its single tracking row.
                avant = Champ<DataGridView>(f, "dgvDetail").Rows.Count;
                Champ<TextBox>(f, "txtRefSuivi").Text = "22062";
                Appeler(f, "btnGenererSuivi_Click", null, EventArgs.Empty);
                // Detail and header rows are added together; 0 means both grids were emptied.
                apres = Champ<DataGridView>(f, "dgvDetail").Rows.Count + Champ<DataGridView>(f, "dgvEntete").Rows.Count;
            });
            Assert.Equal(1, avant);
            Assert.Equal(0, apres);
        }

        // An EDI transfer archived with its invoice is listed by the archive search, and its resend query runs.
        [Fact]
        public void C11_l_archive_edi_est_listee_avec_ses_factures()
        {
            Connecter();
            // The smallest typeentite id serves as the banner; any existing id works.
            int idBanniere = Convert.ToInt32(Scalaire("select min(id) from typeentite"));
            // Removes an archive left by an earlier run, so the search below finds one archive.
            Sql("delete from facturation_edi_archive where nom_fichier = 'H22-22070.edi'");
            var archive = new FacturationEDI.Archive { IdBanniere = idBanniere, IdUsager = Auth.Usager.Id, NomFichier = "H22-22070.edi", EtatDuTransfert = FacturationEDI.Archive.Etat.error, MsgErreur = "Refusé" };
            var liste = AvecCommande(c =>
            {
                // Insert fills archive.IdArchive, which the next lines use.
                archive.Insert(c);
                // Links invoice id 22070 to the new archive.
                new FacturationEDI.Archive.Detail(0, archive.IdArchive, 22070).Insert(c);
                // The resend query runs for this archive and returns nothing.
                Assert.Empty(new GetDatabase2().GetFacturationEDI.GetLstFacturesARetransmettre(c, archive.IdArchive, 0));
                // Searches by the archive's id and by the text "H22-22070".
                return new GetDatabase2().GetFacturationEDI.GetLstArchivesPourRecherche(c, archive.IdArchive, "", 0, "H22-22070", -1, "", "");
            });
            // Assert.Single fails unless exactly one archive is found, and returns it.
            var a = Assert.Single(liste);
            // The date is compared with DateTime.Today, so the archive must carry today's date at
            // midnight. The state prints as its enum name.
            Assert.Equal(DateTime.Today + "|" + idBanniere + "|H22-22070.edi|error|Refusé", a.Date + "|" + a.IdBanniere + "|" + a.NomFichier + "|" + a.EtatDuTransfert + "|" + a.MsgErreur);
        }

        // "Paiements Shopify" opens with a group merchant (its branch and Shopify name) and lists it among the merchants.
        [Fact]
        public void G4_les_paiements_Shopify_s_ouvrent_avec_un_marchand()
        {
            Connecter();
            Client(22080);
            // The client becomes a group merchant with a Shopify name and one branch, branch 7.
            Sql("delete from client_s_regroupement_succursale where idclient = 22080; delete from client_s_regroupement where idclient = 22080;" +
                "insert into client_s_regroupement (idclient, nom_sur_shopify) values (22080, 'marchand-h22');" +
                "insert into client_s_regroupement_succursale (idsuccursale, idclient, nom) values (7, 22080, 'Succursale H22')");
            string marchands = null;
            SurFil(() => new menu(), m =>
            {
                Appeler(m, "qitmPmtsShopifyRegroupement_ItemActivated", null, null);
                Application.DoEvents();
                var f = m.MdiChildren.OfType<RENSATIX.Solvaria_Regroupement.frmPaiementsShopify>().Single();
                // The screen's marchands field is read as branch entries.
                var liste = Champ<System.Collections.IEnumerable>(f, "marchands").Cast<RENSATIX.Comptabilite.Client.Regroupement.Succursale>();
                // Keeps only this client's entries, as "branch|Shopify name".
                marchands = string.Join(";", liste.Where(s => s.IdClient == 22080).Select(s => s.Nom + "|" + s.NomSurShopify));
            });
            Assert.Equal("Succursale H22|marchand-h22", marchands);
        }

        // A product image, saved as the screen's add button saves it, is shown by "Visualiser les images des produits".
        [Fact]
        public void G5_une_image_de_produit_est_affichee_telle_qu_enregistree()
        {
            Connecter();
            // Removes the earlier image, category, product and stock. It then seeds an online
            // category 22091 holding product 22090 with one stock row.
            Sql("delete from image where identite = 22090 and entite = 0; delete from categories where idcategories = 22091; delete from produit where id = 22090; delete from stock where id = 22090;" +
                "insert into categories (idcategories, code, descriptionfr, descriptionan, en_ligne) values (22091, 'H22I', 'Tapis H22 images', 'Rugs H22', 1);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, categorieproduit, actif, datecreation, du_promotion, au_promotion) values (22090, 'H22-IMG', 'Tapis imagé', 'Pictured rug', 22091, 1, now(), now(), now());" +
                "insert into stock (id, idproduit, en_ligne) values (22090, 22090, 1);");
            var png = new System.IO.MemoryStream();
            // A blank 120 by 80 bitmap is saved as PNG into memory.
            using (var bmp = new System.Drawing.Bitmap(120, 80)) bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            // Saved through the image entity's own Insert with name "Tapis H22", the value 2 and
            // the blob type.
            new RENSATIX.Entites.Image(0, 22090, RENSATIX.Entites.Image.Entite.produit, "Tapis H22", 2, RENSATIX.Entites.Image.TypeImage.blob) { ByteImage = png.ToArray(), MimeType = "image/png" }.Insert();
            string affiche = null;
            SurFil(() => new menu(), m =>
            {
                Appeler(m, "qitmVisualiserImagesProduit_ItemActivated", null, null);
                Application.DoEvents();
                // This window is found among all open forms rather than the menu's MDI children.
                // The using block disposes it when the body ends.
                using (var f = Application.OpenForms.OfType<frmVisualiserImagesProduit>().Single())
                {
                    // Selecting category 22091 limits the view to the seeded product.
                    Champ<ComboBox>(f, "cmbCategories").SelectedValue = 22091;
                    Champ<Button>(f, "btnAfficher").PerformClick();
                    // Single requires exactly one ListView among the panels of
                    // customTblLayoutPnl1.
                    var vue = Champ<Control>(f, "customTblLayoutPnl1").Controls.Cast<Control>().SelectMany(p => p.Controls.OfType<ListView>()).Single();
                    // Each item becomes "text|number of images in the large image list".
                    affiche = string.Join(";", vue.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + vue.LargeImageList.Images.Count));
                }
            });
            // The text shows the 2 given to the Image constructor in parentheses before the name,
            // and the list holds one image.
            Assert.Equal("(2)Tapis H22|1", affiche);
        }
    }
}
