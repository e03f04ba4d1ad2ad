using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RENSATIX;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, lists and the shell of the first commit: transport-cost agreements, purchase-order report (the menu opens it
    // for consultation, without its order item), returns list; client consultation; products to transfer; news
    // and "close all".
    // Each opened by its item of the main window (menu), on rows the test inserts (ids 10600-10649).
    public class ListesTests : IDisposable
    {
        public void Dispose() { Auth.Usager = null; }

        // A click on the ribbon, menu or toolbar item as the Qios stand-in shows it.
        static void Activer(object f, string item) => ((ToolStripItem)Champ(Champ(f, item), "Part")).PerformClick();

        static string Valeur(string sql, params (string, object)[] valeurs) => Convert.ToString(Scalaire(sql, valeurs));

        // The grid's rows as the user reads them (virtual grids ask the form for each value), columns joined by '|'.
        static List<string> Lignes(DataGridView g, params string[] colonnes) =>
            g.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", colonnes.Select(c => Convert.ToString(r.Cells[c].Value)))).ToList();

        // A timer of the window's thread answers each modal window it opens once (repondre), and closes the ones it doesn't answer.
        static System.Windows.Forms.Timer Repondre(Func<Form, bool> repondre, params Form[] sauf)
        {
            var vues = new HashSet<Form>();
            var repondues = new HashSet<Form>();
            var minuterie = new System.Windows.Forms.Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(o => o.Visible && !o.InvokeRequired && !sauf.Contains(o) && !o.IsMdiChild && !repondues.Contains(o) && o.GetType() != typeof(Form)).ToList())
                {
                    if (vues.Add(f) && repondre(f)) repondues.Add(f);
                    else f.Close();
                }
            };
            minuterie.Start();
            return minuterie;
        }

        static string Texte(Form d) => d.Text + ": " + (d.GetType().Name == "MessageBoxForm" ? Champ(d, "msgbox_text") : d.GetType().Name);

        // The main window, behind the login, runs its own message loop on an STA thread in the user's culture (Québec);
        // its windows are closed at the end, and a dialog left open fails the test instead of hanging it.
        static void SurMenu(Action<menu> action)
        {
            Connecter();
            // The user has ticked "ne plus afficher" on the news pop-up, which is modal.
            new RENSATIX.Entites.GetDatabase().GetUsager.UpdateMsgNouveautesNePlusAfficher();
            Exception erreur = null;
            var fil = new Thread(() =>
            {
                try
                {
                    var m = new menu();
                    m.Shown += (s, e) =>
                    {
                        try { Application.DoEvents(); action(m); }
                        catch (Exception ex) { erreur = ex; }
                        finally
                        {
                            using (Repondre(d => false, m))
                            {
                                foreach (var c in m.MdiChildren)
                                    try { c.Close(); c.Dispose(); } catch { }
                                m.Close(); m.Dispose();
                            }
                        }
                    };
                    Application.Run(m);
                }
                catch (Exception e) { erreur = erreur ?? e; }
            });
            fil.CurrentCulture = fil.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("fr-CA");
            fil.SetApartmentState(ApartmentState.STA);
            fil.IsBackground = true;
            fil.Start();
            if (!fil.Join(90000)) throw new TimeoutException("la fenêtre ne s'est pas refermée (dialogue bloquant ?)");
            if (erreur != null) throw new Exception(erreur.Message, erreur);
        }

        static T Enfant<T>(menu m) where T : Form { Application.DoEvents(); return m.MdiChildren.OfType<T>().Single(); }

        [Fact]
        public void V13_la_liste_des_ententes_montre_le_fournisseur_puis_ses_categories_avec_leur_provision()
        {
            Sql("delete from entente_fournisseur where idfournisseur in (10600, 10601); delete from entente_fournisseur_detail where idfournisseur in (10600, 10601);" +
                "delete from fournisseur_s where idfournisseur in (10600, 10601); delete from categories where idcategories in (10600, 10601); delete from typeentite where id = 10600;" +
                "insert into fournisseur_s (idfournisseur, numero, nom, actif) values (10600, 'H25-F10600', 'H25 Transports Aubin', 1), (10601, 'H25-F10601', 'H25 Transports Inactifs', 0);" +
                "insert into categories (idcategories, descriptionfr, descriptionan) values (10600, 'Céramique H25', 'Tile H25'), (10601, 'Bois H25', 'Wood H25');" +
                "insert into typeentite (id, type, descriptionfr, descriptionan, numero, code) values (10600, 0, 'par semaine', 'per week', 0, '');" +
                "insert into entente_fournisseur (idfournisseur, date_entente, detail_entente, jour_livraison, afficher_entente) values (10600, now(), 'Port payé à 500 $', 'Mardi', 1), (10601, now(), 'Inactif', 'Lundi', 1);" +
                "insert into entente_fournisseur_detail (idcategorie, idfournisseur, provision_unitaire, provision_fixe, frequence, date) values " +
                "(10601, 10600, 0.35, 0, 0, now()), (10600, 10600, 0, 25, 10600, now()), (10600, 10601, 1, 1, 0, now());");
            List<string> lignes = null;
            SurMenu(m =>
            {
                Activer(m, "qbtnEntentesDeTransport");
                var f = Enfant<frmListeEntentes>(m);
                // The rows of the test's suppliers (the grid shows the form's list row for row).
                var liste = (List<frmListeEntentes.EntenteTransport>)Champ(f, "lstEntentes");
                lignes = Lignes((DataGridView)Champ(f, "dgvEntentes"), "ColFournCat", "ColJourLivraison", "ColProvisionUnitaire", "ColEntente")
                    .Where((l, i) => liste[i].IdFournisseur == 10600 || liste[i].IdFournisseur == 10601).ToList();
            });
            // The active supplier's header (delivery day, agreement), then its categories by name: the wood one with its unit
            // provision, the tile one with its fixed provision and frequency. The inactive supplier is left out.
            Assert.Equal(new[] { "H25 Transports Aubin|Mardi||Port payé à 500 $", "Bois H25||0,35 $|", "Céramique H25|||25,00 $ par semaine" }, lignes);
        }

        [Fact]
        public void S3_les_nouveautes_s_ouvrent_du_menu_et_fermer_tout_ferme_les_fenetres_mais_garde_le_menu()
        {
            List<string> nouveautes = null;
            string[] avant = null, apres = null;
            bool menuOuvert = false;
            SurMenu(m =>
            {
                Activer(m, "qmiNouveautes");
                var f = Enfant<frmNouveautes>(m);
                nouveautes = Lignes((DataGridView)Champ(f, "dgvMenu"), "ColMenu", "ColDate", "ColVersion").Take(2).ToList();
                Activer(m, "qbtnEntentesDeTransport");
                Application.DoEvents();
                avant = m.MdiChildren.Where(c => c.Visible).Select(c => c.GetType().Name).OrderBy(n => n).ToArray();
                Activer(m, "qmiFermerTout");
                Application.DoEvents();
                apres = m.MdiChildren.Where(c => c.Visible).Select(c => c.GetType().Name).ToArray();
                menuOuvert = !m.IsDisposed && m.Visible;
            });
            // The release notes in French, the newest release first with its date and version.
            Assert.Equal(new[] { "NOUVEAUTÉS||", "Lancement officiel de Rensatix 8.0|2026-11-16|7.300" }, nouveautes);
            Assert.Equal(new[] { "frmListeEntentes", "frmNouveautes" }, avant);
            Assert.Empty(apres);
            Assert.True(menuOuvert);
        }

        [Fact]
        public void S3_au_comptoir_ne_plus_afficher_les_nouveautes_est_enregistre_pour_l_usager_du_comptoir()
        {
            Connecter();
            // A counter session: the login sets the counter user only.
            Auth.UsagerComptoir = Auth.Usager;
            Auth.Usager = null;
            Sql("update usager set msg_nouveautes_ne_plus_afficher = 0 where id = @id", ("@id", Auth.UsagerComptoir.Id));
            try { new RENSATIX.Entites.GetDatabase().GetUsager.UpdateMsgNouveautesNePlusAfficher(); }
            finally { Auth.UsagerComptoir = null; }
            Assert.Equal("1", Valeur("select msg_nouveautes_ne_plus_afficher from usager where nomusager = @u", ("@u", Usager)));
        }

        [Fact]
        public void S3_les_licences_actives_fermees_avant_le_delai_du_filtre_ne_plantent_pas()
        {
            Connecter();
            var f = new frmLicences();
            f.Dispose();
            // A filter typed just before the window closed: its 500 ms timer then fires on a pool thread, after the window is gone.
            Exception erreur = null;
            var fil = new Thread(() => { try { Appeler(f, "TimerElapsed", new object[] { null }); } catch (Exception e) { erreur = e; } });
            fil.Start();
            fil.Join();
            Assert.Null(erreur);
        }

        [Fact]
        public void V13_la_liste_des_retours_montre_le_retour_non_traite_et_ses_produits_et_se_filtre_par_client()
        {
            Sql("delete from notification_retour_usager where idnotification_retour in (10600, 10601); delete from notification_retour_produit where idnotification_retour in (10600, 10601);" +
                "delete from notification_retour where idnotification_retour in (10600, 10601); delete from transactions_detail where idtransaction = 10600; delete from transactions where idtransactions = 10600;" +
                "delete from client_s where idclient in (10600, 10601);" +
                "insert into client_s (idclient, numero, nom, prenom, actif) values (10600, 'H25-C10600', 'Retours', 'Aline', 1), (10601, 'H25-C10601', 'Autre', 'Bruno', 1);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idclient, type_transaction, date_transaction) values (10600, 10600, 1, 10600, 2, now());" +
                "insert into transactions_detail (idtransactions_detail, idtransaction, ligne, description, qte_vendue) values (10600, 10600, 3, 'Tapis H25', 2);" +
                "insert into notification_retour (idnotification_retour, de_usager, idtransaction, idclient, client, adresse_livraison, detail, date, idsuccursale) values " +
                "(10600, 1, 10600, 10600, 'Aline Retours H25', '12 rue des Érables', 'porte arrière', '2090-05-06 10:00', 1), (10601, 1, 0, 10601, 'Bruno Autre H25', '3 rue Vide', '', '2090-05-05 10:00', 1);" +
                "insert into notification_retour_produit (idnotification_retour, produit, quantite, idunite_mesure, idlignetransaction, traite) values (10600, 'H25-TAPIS', 2, 1, 10600, 0), (10601, 'H25-AUTRE', 1, 1, 0, 0);" +
                "insert into notification_retour_usager (idnotification_retour, groupe_notification, traite) values (10600, 4, 0), (10601, 4, 0);");
            List<string> toutes = null, duClient = null;
            var colonnes = new[] { "colDateRetour", "colClient", "colAdresseLivraison", "colReference", "colLigne", "colProduit", "colQuantite" };
            SurMenu(m =>
            {
                Activer(m, "qitmListeRetour");
                var f = Enfant<frmLstProduitsRetourne>(m);
                var grille = (DataGridView)Champ(f, "dgvProduits");
                toutes = Lignes(grille, colonnes).Where(l => l.Contains("H25")).ToList();
                // The user types the client's number in the client filter (the form reloads after the typing pause).
                ((TextBox)Champ(f, "txtClient")).Text = "H25-C10600";
                Appeler(f, "RemplirTbl");
                duClient = Lignes(grille, colonnes);
            });
            // Newest return first: its header (date, client, address and detail, the transaction's reference), then its
            // product with the sale line and quantity; the other return follows.
            Assert.Equal(new[] { "2090-05-06|Aline Retours H25|12 rue des Érables porte arrière|10600|||", "||||3|H25-TAPIS|2,00 UN",
                                 "2090-05-05|Bruno Autre H25|3 rue Vide ||||", "|||||H25-AUTRE|1,00 UN" }, toutes);
            Assert.Equal(toutes.Take(2), duClient);
        }
            [Fact]
        public void V13_le_rapport_des_commandes_ouvert_du_menu_liste_ce_qui_reste_a_recevoir_du_fournisseur_et_son_total()
        {
            Sql("delete from detail_commande where idcommande in (10610, 10611); delete from commande where id in (10610, 10611); delete from stock where id in (10610, 10611);" +
                "delete from produit where id in (10610, 10611); delete from fournisseur_s where idfournisseur in (10610, 10611);" +
                "insert into fournisseur_s (idfournisseur, numero, nom, actif, adresse, ville) values (10610, 'H25-F10610', 'H25 Colles Viau', 1, '1 RUE DU PORT', 'LAVAL'), (10611, 'H25-F10611', 'H25 Autre', 1, '', '');" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values " +
                "(10610, 'H25-COLLE', 'Colle à plancher', 'Floor glue', 1, 1, 1, '0001-01-01', '0001-01-01'), (10611, 'H25-CLOU', 'Clous', 'Nails', 1, 1, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, fournisseur, datedebut, datereception) values (10610, 10610, 1, 'H25-F10610', now(), now()), (10611, 10611, 1, 'H25-F10610', now(), now());" +
                "insert into commande (id, idsuccursale, nocommande, date, fournisseur, referencefournisseur) values (10610, 1, 'H25-10610', '2090-05-20', 'H25-F10610', 'REF-VIAU'), (10611, 1, 'H25-10611', '2090-05-20', 'H25-F10611', '');" +
                "insert into detail_commande (idcommande, idsuccursale, idstock, idproduit, qtecommande, qterecu, cout, datelivraisonprevue, receptionfinale, est_backorder, description) values " +
                "(10610, 1, 10610, 10610, 10, 4, 7.5, '2090-06-01', 0, 1, null), (10610, 1, 10611, 10611, 3, 3, 2, '2090-06-01', 0, 1, null), (10611, 1, 10611, 10611, 5, 0, 2, '2090-06-01', 0, 1, null);");
            List<string> lignes = null;
            string total = null;
            bool commanderVisible = true;
            SurMenu(m =>
            {
                Activer(m, "qbtnCommandes");
                var f = Enfant<frmRapportCommande2>(m);
                // Opened from the menu for consultation: on the "on order" tab, without the order item.
                commanderVisible = (bool)Champ(f, "qitmCommander").GetType().GetProperty("Visible").GetValue(Champ(f, "qitmCommander"));
                ((TextBox)Champ(f, "txtFournEnCommande")).Text = "H25-F10610";
                Appeler(f, "txtFournEnCommande_Validating", null, null);
                Appeler(f, "btnGenererProduitEnCommande_Click", null, null);
                lignes = Lignes((DataGridView)Champ(f, "dgvProdEnComm"), "ColNoCommande2", "ColCode", "ColDescription", "ColFournisseur2", "ColRefFourn", "ColPrevueLe", "ColCommande", "ColRecue", "ColArecevoir");
                // The total is summed in the background and shown on the label.
                var etiquette = (Label)Champ(f, "lblTotalCommande");
                for (int i = 0; i < 50 && !etiquette.Text.Contains("$"); i++) { Thread.Sleep(100); Application.DoEvents(); }
                total = etiquette.Text;
            });
            Assert.False(commanderVisible);
            // Only the line still owed by that supplier: ordered 10, received 4, 6 to receive; the fully received line is left out.
            Assert.Equal(new[] { "H25-10610|H25-COLLE|Colle à plancher|H25 Colles Viau|REF-VIAU|2090-06-01|10,00 UN|4,00 UN|6,00 UN" }, lignes);
            // 6 to receive at 7,50 $.
            Assert.Equal("Total des commandes : 45,00 $", total.Replace('\u00a0', ' '));
        }

        [Fact]
        public void V14_la_consultation_s_ouvre_sur_le_produit_choisi_a_la_recherche_avec_ses_lots_et_son_inventaire()
        {
            Sql("delete from localisationstock where idstock = 10620; delete from localisation where id = 10620; delete from stock where id = 10620; delete from produit where id = 10620;" +
                "delete from fournisseur_s where idfournisseur = 10620;" +
                "insert into fournisseur_s (idfournisseur, numero, nom, actif) values (10620, 'H25-F10620', 'H25 Planchers Roy', 1);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values " +
                "(10620, 'H25-LAMELLE', 'Lamelle de chêne', 'Oak strip', 1, 1, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, fournisseur, prixdetail, lotteinture, datedebut, datereception) values (10620, 10620, 5, 'H25-F10620', 30, 'LT-88', now(), now());" +
                "insert into localisation (id, idsuccursale, nometagere, type) values (10620, 1, 'H25-A', 0);" +
                "insert into localisationstock (idlocalisation, idstock, quantite) values (10620, 10620, 7);");
            string produit = null, lot = null, fournisseur = null, teinture = null;
            List<string> lots = null, inventaire = null;
            SurMenu(m =>
            {
                // The search opens first (modal): the user types the code, searches and selects the product.
                using (Repondre(d =>
                {
                    if (!(d is frmRechercheInv3)) return false;
                    ((TextBox)Champ(d, "txtCode")).Text = "H25-LAMELLE";
                    Activer(d, "qitmRechercher");
                    Activer(d, "qitmSelectionner");
                    return true;
                }, m))
                    Activer(m, "qbtnRecherche");
                var f = Enfant<frmConsultationClient>(m);
                produit = string.Join("|", new[] { "txtCodeProduit", "txtDescriptionFr", "txtDescriptionAn", "txtCategorie", "lblStatut" }.Select(c => ((Control)Champ(f, c)).Text));
                lots = ((ListView)Champ(f, "lstViewStock")).Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToList();
                lot = ((Control)Champ(f, "txtNoStock")).Text;
                fournisseur = ((Control)Champ(f, "txtFournisseur")).Text;
                teinture = ((Control)Champ(f, "txtLotTeinture")).Text;
                inventaire = ((ListView)Champ(f, "lstViewInventaire")).Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToList();
            });
            Assert.Equal("H25-LAMELLE|Lamelle de chêne|Oak strip|Général|Actif", produit);
            // Its lot (number, supplier, retail price, no promotion) is selected: its details and the branch's inventory show.
            Assert.Equal(new[] { "5|H25-F10620|30,00 $|" }, lots.Select(l => l.Replace('\u00a0', ' ')));
            Assert.Equal("5|H25 Planchers Roy|LT-88", $"{lot}|{fournisseur}|{teinture}");
            Assert.Equal(new[] { "|7,00|0,00|0,00|7,00", "H25-A|7,00" }, inventaire);
        }
            [Fact]
        public void I12_les_produits_a_transferer_montrent_la_demande_et_sa_ligne_et_preparent_le_transfert_de_la_ligne_cochee()
        {
            Connecter();
            Sql("delete from transactions_priorite where idtransactions_detail = 10630; delete from transactions_transfert_detail where idtransactions_transfert = 10630;" +
                "delete from transactions_transfert where idtransactions_transfert = 10630; delete from transactions_detail where idtransaction = 10630; delete from transactions where idtransactions = 10630;" +
                "delete from stock where id = 10630; delete from produit where id = 10630; delete from client_s where idclient = 10630; delete from succursale where numero = 10630;" +
                "insert into succursale (numero, nom, statut) values (10630, 'H25 Succursale Est', 1);" +
                "insert into client_s (idclient, numero, nom, actif) values (10630, 'H25-C10630', 'Chantier Est', 1);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values " +
                "(10630, 'H25-TUILE', 'Tuile grise', 'Grey tile', 1, 1, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, datedebut, datereception) values (10630, 10630, 1, now(), now());" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values (10630, 10630, 1, @u, 10630, 2, now());" +
                "insert into transactions_detail (idtransactions_detail, idtransaction, idproduit, idstock, idunite_mesure, ligne, qte_vendue, description) values (10630, 10630, 10630, 10630, 1, 1, 4, 'Tuile grise');" +
                "insert into transactions_transfert (idtransactions_transfert, idtransaction, idsuccursale_cible, date, date_requise, commentaire) values (10630, 10630, 1, now(), '2090-07-01', 'Pour le chantier');" +
                "insert into transactions_transfert_detail (idtransactions_transfert, idlignetransaction, quantite, instruction, traite) values (10630, 10630, 4, 'Fragile', 0);" +
                "insert into transactions_priorite (idtransactions_detail, idsuccursale, date, ordre, quantite, reserve_sur) values (10630, 10630, now(), 1, 4, 0);",
                ("@u", Auth.Usager.Id));
            List<string> lignes = null;
            var messages = new List<string>();
            string transfert = null;
            try
            {
                SurMenu(m =>
                {
                    Appeler(m, "btnProduitATransferer_Click", null, null);
                    var f = Enfant<frmProduitACommander>(m);
                    var grille = (DataGridView)Champ(f, "dgvProduit");
                    var colonnes = new[] { "ColReference", "ColCommentaire", "ColProduit", "ColDescription", "ColQte", "ColDateRequise", "ColSuccursale", "ColSuccursaleCible" };
                    // The list loads when the window gets the focus (Enter), which Mono doesn't raise for an MDI child: the user refreshes.
                    Activer(f, "qitmRafrachir");
                    int i = Lignes(grille, colonnes).FindIndex(l => l.StartsWith("10630|"));
                    lignes = Lignes(grille, colonnes).Skip(i).Take(2).ToList();
                    // "Create" with nothing ticked is refused.
                    using (Repondre(d => { messages.Add(Texte(d)); return false; }, m))
                        Activer(f, "qitmCreerBonCommande");
                    // The user ticks the request (its line follows), then "create": the transfer slip opens (modal) with that line.
                    grille.Rows[i].Cells["ColSelectionner"].Value = true;
                    using (Repondre(d =>
                    {
                        if (!(d is frmLivraison2)) return false;
                        var t = ((List<RENSATIX.VirtualMode.VmTransfert>)Champ(d, "lstTransferts")).Single();
                        transfert = $"{t.Reference}|{t.Ligne}|{t.Produit}|{t.QteATransferer:0.##}|{t.SActuel}|{t.SCible}|" +
                                    $"{((ComboBox)Champ(d, "cmbSuccDepart")).SelectedValue}|{((ComboBox)Champ(d, "cmbSuccDestination")).SelectedValue}";
                        // Dismissed without saving (the transfer itself is a job of its own). Mono's close validates every box, and the
                        // quantity box's check needs a selected row: the dialog ends through its result instead.
                        d.DialogResult = DialogResult.Cancel;
                        return true;
                    }, m))
                        Activer(f, "qitmCreerBonCommande");
                });
            }
            finally { Sql("delete from succursale where numero = 10630; delete from transactions_priorite where idtransactions_detail = 10630; delete from transactions_transfert_detail where idtransactions_transfert = 10630;"); }
            // The request (reference, comment, required date), then its line: instruction, product, quantity, from the branch holding
            // the reservation to the requested branch.
            Assert.Equal(new[] { "10630|Pour le chantier||||2090-07-01||", "|Fragile|H25-TUILE|Tuile grise|4,00 UN||H25 Succursale Est|Succursale principale" }, lignes);
            Assert.Equal(new[] { "Attention: Vous devez sélectionner au moins un produit à transférer" }, messages);
            Assert.Equal("10630|1|H25-TUILE|4|H25 Succursale Est|Succursale principale|10630|1", transfert);
        }
    }
}
