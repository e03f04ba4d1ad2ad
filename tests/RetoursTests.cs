using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RENSATIX;
using RENSATIX.Entites;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, merchandise returns: a return on a shipped sales-slip line from frmTransaction2 (frmMsgNonExp,
    // frmBoiteMessage2: credit, no credit, cancel) and a warehouse return notice handled from frmNotificationRetour,
    // on rows the test inserts (ids 9850-9899).
    public class RetoursTests : IDisposable
    {
        public void Dispose() { Auth.Usager = null; }

        static void Cliquer(Control c, string bouton) => c.BeginInvoke((Action)(() => ((Button)Champ(c, bouton)).PerformClick()));

        // The window runs its own message loop on an STA thread; a dialog left open fails the test instead of hanging it.
        static void SurFil(Func<Form> creer, Action<Form> surAffichage)
        {
            Exception erreur = null;
            var fil = new Thread(() =>
            {
                try
                {
                    var f = creer();
                    f.Shown += (s, e) => { try { Application.DoEvents(); surAffichage(f); } catch (Exception ex) { erreur = ex; } finally { f.Close(); f.Dispose(); } };
                    Application.Run(f);
                }
                catch (Exception e) { erreur = erreur ?? e; }
            });
            fil.SetApartmentState(ApartmentState.STA);
            fil.IsBackground = true;
            fil.Start();
            if (!fil.Join(60000)) throw new TimeoutException("la fenêtre ne s'est pas refermée (dialogue bloquant ?)");
            if (erreur != null) throw new Exception(erreur.Message, erreur);
        }

        // A timer of the form's thread answers each modal window it opens once (repondre), and closes the ones it doesn't answer
        // (windows of other threads, left by other tests, are not its own).
        static System.Windows.Forms.Timer Repondre(Func<Form, bool> repondre, params Form[] sauf)
        {
            var vues = new HashSet<Form>();
            var repondues = new HashSet<Form>();
            var minuterie = new System.Windows.Forms.Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(o => o.Visible && !o.InvokeRequired && !sauf.Contains(o) && !o.IsMdiChild && !repondues.Contains(o)).ToList())
                {
                    if (vues.Add(f) && repondre(f)) repondues.Add(f);
                    else f.Close();
                }
            };
            minuterie.Start();
            return minuterie;
        }

        static string Valeur(string sql, params (string, object)[] valeurs) => Convert.ToString(Scalaire(sql, valeurs));

        // A product of a returnable category that reserves stock (9850), its stock 9850 in branch 1, the branch's return
        // location (type 4) and a shelf, the delivery statuses the return reads (type 7: SP, P, POU, EXP, and 5 cancelled),
        // and a sales slip of client 9850 with two lines: 5 x 50 $ of the product (cost 20), then a second line.
        static int Preparer(int reference)
        {
            Sql("delete from notification where numeroreference = @r; delete from transactions_du_jour where idtransaction in (select idtransactions from transactions where idclient = 9850);" +
                "delete from notification_retour_produit_localisation where idnotification_retour_produit in (select p.idnotification_retour_produit from notification_retour_produit p join notification_retour r on r.idnotification_retour = p.idnotification_retour where r.client = 'Retours Laval');" +
                "delete from notification_retour_produit where idnotification_retour in (select idnotification_retour from notification_retour where client = 'Retours Laval');" +
                "delete from notification_retour_usager where idnotification_retour in (select idnotification_retour from notification_retour where client = 'Retours Laval'); delete from notification_retour where client = 'Retours Laval';" +
                "delete from transactions_retour where idlignetransaction_livre in (select d.idtransactions_detail from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.idclient = 9850);" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 9850); delete from transactions where idclient = 9850;" +
                "delete from livraisons_localisation where idlivraison = 9850; delete from livraison_traite where idlivraison = 9850; delete from livraisons where idlivraisons = 9850;" +
                "delete from localisationstock where idstock = 9850; delete from localisation where id in (9850, 9851); delete from mouvementinv where idstock = 9850;" +
                "delete from stock where id = 9850; delete from produit where id = 9850; delete from categories where idcategories = 9850; delete from typeentite where id between 9850 and 9854;" +
                "delete from client_s where idclient = 9850;" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif) " +
                "values (9850, 'H10-9850', 'Retours Laval', '1 rue du Test', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 1, 0, 1);" +
                "insert into categories (idcategories, code, mode_reservation, aucune_incidence, retour, descriptionfr, descriptionan) values (9850, 'H10', 0, 0, 0, 'Tapis H10', 'Rugs H10');" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) " +
                "values (9850, 'H10-TAPIS', 'Tapis retourné', 'Returned rug', 1, 9850, 1, now(), now());" +
                "insert into stock (id, idproduit, numero, datedebut, datereception, coutachat, prixdetail, idsuccursale) values (9850, 9850, 1, now(), now(), 20, 50, 1);" +
                "insert into localisation (id, idsuccursale, nometagere, type) values (9850, 1, 'H10-RETOUR', 4), (9851, 1, 'H10-A', 0);" +
                "insert into localisationstock (id, idlocalisation, idstock, quantite) values (9851, 9851, 9850, 0);" +
                "insert into typeentite (id, type, descriptionfr, descriptionan, numero, code) values (9850, 7, 'Sans pose', 'No install', 9850, 'SP'), " +
                "(9851, 7, 'Posé', 'Installed', 9851, 'P'), (9852, 7, 'Pose ext.', 'Ext. install', 9852, 'POU'), (9853, 7, 'À expédier', 'To ship', 9853, 'EXP');" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (@r, 1, @u, 9850, 2, now(), 1, 1);" +
                "set @t = last_insert_id();" +
                "insert into transactions_detail (idtransaction, idfacture, idproduit, idstock, ligne, qte_vendue, qte_expedie, cout, prix, prix_regulier, description, idtransactions_ensemble) values " +
                "(@t, null, 9850, 9850, 1, 5, 5, 20, 50, 50, 'Tapis retourné', null), (@t, null, 9850, 9850, 2, 1, 0, 20, 50, 50, 'Tapis du salon', null);",
                ("@r", reference), ("@u", Auth.Usager.Id));
            return Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 9850"));
        }

        // The delivery that shipped the 5 units of the line from the shelf: status "EXP", 5 really delivered.
        static void Expedier(int idTransaction, int idLigne) =>
            Sql("insert into livraisons (idlivraisons, numero, idtransaction, date, statut, type, idsuccursale) values (9850, 'H10-LIV-9850', @t, now(), 9853, 1, 1);" +
                "insert into livraisons_localisation (idlivraison, iddetail_transac, idlocalisation_stock, qte_livree) values (9850, @l, 9851, 5);" +
                "insert into livraison_traite (idlivraison, idlignetransaction, idlocalisation, qte_reelle_livre, qte_reelle_prepare, idsuccursale, date_expedie) values (9850, @l, 9851, 5, 5, 1, now());",
                ("@t", idTransaction), ("@l", idLigne));

        static void Nettoyer() =>
            Sql("delete from typeentite where id between 9850 and 9854; delete from localisation where id in (9850, 9851);");

        [Fact]
        public void V2_le_retour_d_une_ligne_expediee_credite_ou_non_et_remet_la_marchandise_en_stock()
        {
            Connecter();
            try
            {
                int idTransaction = Preparer(9850);
                Connecter(); // the session's lists (categories, delivery statuses) are read after the rows exist
                int idLigne = Convert.ToInt32(Scalaire("select idtransactions_detail from transactions_detail where idtransaction = @t and ligne = 1", ("@t", idTransaction)));
                string nonExpedie = null;
                var plafonds = new List<string>();
                SurFil(() => new frmTransaction2(idTransaction), f =>
                {
                    var grille = (DataGridView)Champ(f, "dgvDetail");
                    // The user selects a cell of the line, then "Retour de marchandise"; each dialog gets the answer given.
                    void Retourner(Func<Form, bool> repondre)
                    {
                        var lignes = (List<Transaction.Detail>)Champ(f, "lstDetail");
                        grille.ClearSelection();
                        grille.Rows[lignes.FindIndex(d => d.IdLigneTransaction == idLigne)].Cells.Cast<DataGridViewCell>().First(c => c.Visible).Selected = true;
                        var minuterie = Repondre(repondre, f);
                        Appeler(f, "mnuRetourMarchandise_Click", null, null);
                        minuterie.Dispose();
                    }
                    bool Boite(Form d, string quantite, string bouton)
                    {
                        if (!(d is frmBoiteMessage2 b)) return false;
                        plafonds.Add(((TextBox)Champ(b, "txtQuantite")).Text);
                        ((TextBox)Champ(b, "txtQuantite")).Text = quantite;
                        ((TextBox)Champ(b, "txtCommentaire")).Text = "Tapis taché";
                        Cliquer(b, bouton);
                        return true;
                    }
                    // Nothing shipped yet: the unshipped-goods message names the transaction, and nothing is returned.
                    Retourner(d => { if (d is frmMsgNonExp m) nonExpedie = ((Label)Champ(m, "lblMessage")).Text; return false; });
                    Expedier(idTransaction, idLigne);
                    Retourner(d => Boite(d, "4", "btnAnnuler"));
                    Retourner(d => Boite(d, "2", "btnCrediter"));
                    Retourner(d => Boite(d, "1", "btnNePasCrediter"));
                });
                Assert.Contains("transaction 9850", nonExpedie);
                // The ceiling offered: the 5 shipped, then what is left after the credited return of 2.
                Assert.Equal(new[] { "5", "5", "3" }, plafonds);
                // Credit: a negative line right under the returned one (the next line moves down), and its return row.
                Assert.Equal("1|5.0000|Tapis retourné|,2|-2.0000|Tapis retourné|RETOUR DE MARCHANDISE,3|1.0000|Tapis du salon|", Valeur(
                    "select group_concat(concat(ligne, '|', qte_vendue, '|', description, '|', ifnull(note, '')) order by ligne) from transactions_detail where idtransaction = @t", ("@t", idTransaction)));
                int idCredit = Convert.ToInt32(Scalaire("select idtransactions_detail from transactions_detail where idtransaction = @t and ligne = 2", ("@t", idTransaction)));
                // Return rows: 2 credited at 100 $ on the credit line, 1 without credit (no line, 0 $); both in branch 1.
                Assert.Equal($"{idCredit}|2.0000|100.0000|1|Tapis taché,0|1.0000|0.0000|1|Tapis taché", Valeur(
                    "select group_concat(concat(idlignetransaction_retourne, '|', quantite, '|', prix, '|', idsuccursale, '|', commentaire) order by idtransactions_retour) from transactions_retour where idlignetransaction_livre = @l", ("@l", idLigne)));
                // The 3 returned units are back in stock at the branch's return location.
                Assert.Equal(3m, Convert.ToDecimal(Scalaire("select quantite from localisationstock where idlocalisation = 9850 and idstock = 9850")));
                // The credit's daily entry: -40 $ of cost, -100 $ of sales.
                Assert.Equal("-40.0000|-100.0000", Valeur("select group_concat(concat(cout, '|', prix)) from transactions_du_jour where idtransaction = @t", ("@t", idTransaction)));
                // The returns group is notified of each: a credit (17) on the credit line, a return without credit (37) on the line.
                Assert.Equal($"17|{idCredit},37|{idLigne}", Valeur(
                    "select group_concat(concat(type, '|', idlignetransaction) order by id) from notification where numeroreference = '9850' and agroupeusager = @g", ("@g", (int)Notification.GroupNotification.retourMarchandise)));
            }
            finally { Nettoyer(); }
        }

        [Fact]
        public void S5_l_avis_de_retour_a_l_entrepot_traite_credite_la_ligne_et_remet_en_stock_ce_qui_n_est_pas_relocalise()
        {
            Connecter();
            try
            {
                int idTransaction = Preparer(9851);
                Connecter();
                int idLigne = Convert.ToInt32(Scalaire("select idtransactions_detail from transactions_detail where idtransaction = @t and ligne = 1", ("@t", idTransaction)));
                Expedier(idTransaction, idLigne);
                // The warehouse's return notice (as frmRetourStock writes it): 2 units of the line back from the client,
                // 1 of them already put back on the shelf, for the returns group.
                var avis = new Notification.Retour(0, Auth.Usager.Id, idTransaction, 9850, "Retours Laval", "H10-LIV-9850", "1 rue du Test", "Retour du client", DateTime.Now, null, 1, null);
                avis.Insert();
                var produit = new Notification.Retour.Produit(0, avis.IdRetour, "H10-TAPIS Tapis retourné", 2, null, 9850, idLigne, false);
                produit.Insert();
                new Notification.Retour.Produit.Localisation(produit.IdProduit, 9851, 1).Insert();
                new Notification.Retour.Usager(0, avis.IdRetour, null, Notification.GroupNotification.retourMarchandise, false, false).Insert();
                var destinataire = new GetDatabase().GetNotification.GetRetourUsagerParIdRetour(avis.IdRetour).Single();
                string reference = null, relocalise = null;
                var questions = new List<string>();
                SurFil(() => new frmNotificationRetour(destinataire, null), f =>
                {
                    reference = ((Label)Champ(f, "lblReference")).Text;
                    var grille = (DataGridView)Champ(f, "dgvProduit");
                    relocalise = Convert.ToString(grille.Rows[0].Cells["ColRelocalisation"].Value);
                    // The user ticks the product, then "return the merchandise and credit"; the question that follows is answered no.
                    Appeler(f, "dgvProduit_CellContentClick", grille, new DataGridViewCellEventArgs(grille.Columns["ColSelection"].Index, 0));
                    var minuterie = Repondre(d => { questions.Add(d.Text + ": " + Champ(d, "msgbox_text")); return false; }, f);
                    ((Button)Champ(f, "btnRetourEtCrediterLeDossier")).PerformClick();
                    minuterie.Dispose();
                });
                Assert.Equal("9851", reference);
                Assert.StartsWith("1", relocalise);
                Assert.Contains("H10-A", relocalise);
                Assert.Equal(new[] { "Attention: Désirez-vous afficher la transaction?" }, questions);
                // The credit line under the returned one, and its return row for the 2 units (100 $).
                int idCredit = Convert.ToInt32(Scalaire("select idtransactions_detail from transactions_detail where idtransaction = @t and ligne = 2 and qte_vendue = -2 and note = 'RETOUR DE MARCHANDISE'", ("@t", idTransaction)));
                Assert.Equal("2.0000|100.0000|1", Valeur("select concat(quantite, '|', prix, '|', idsuccursale) from transactions_retour where idlignetransaction_livre = @l and idlignetransaction_retourne = @c", ("@l", idLigne), ("@c", idCredit)));
                // Only the unit not yet relocated goes back to the return location.
                Assert.Equal(1m, Convert.ToDecimal(Scalaire("select quantite from localisationstock where idlocalisation = 9850 and idstock = 9850")));
                // The notice is handled: its product and its recipient are marked processed.
                Assert.Equal("1|1", Valeur("select concat(p.traite, '|', u.traite) from notification_retour_produit p join notification_retour_usager u on u.idnotification_retour = p.idnotification_retour where p.idnotification_retour = @r", ("@r", avis.IdRetour)));
                Assert.Equal($"17|{idCredit}", Valeur("select group_concat(concat(type, '|', idlignetransaction)) from notification where numeroreference = '9851' and agroupeusager = @g", ("@g", (int)Notification.GroupNotification.retourMarchandise)));
            }
            finally { Nettoyer(); }
        }

        // A return notice on a free-text line of the slip (no product, no stock): the supplier return its "Requisition"
        // button opens (no supplier on the line) shows the line's quantity.
        [Fact]
        public void La_requisition_d_un_avis_de_retour_sur_une_ligne_sans_produit_s_ouvre_avec_sa_quantite()
        {
            Connecter();
            try
            {
                int idTransaction = Preparer(9852);
                Connecter();
                Sql("insert into transactions_detail (idtransaction, idproduit, idstock, ligne, qte_vendue, qte_expedie, cout, prix, prix_regulier, description) values (@t, null, null, 3, 2, 2, 10, 30, 30, 'Pose du tapis')", ("@t", idTransaction));
                int idLigne = Convert.ToInt32(Scalaire("select idtransactions_detail from transactions_detail where idtransaction = @t and ligne = 3", ("@t", idTransaction)));
                var avis = new Notification { idLigneTransaction = idLigne, IdSuccursale = 1, IdTransacPrincipale = idTransaction, typeNotification = Notification.TypeNotification.groupeRetourMarchandise, Commentaire = "Ligne libre" };
                using (var r = new frmRequisition2(avis.IdTransacPrincipale, new GetDatabase().GetFacturation.GetDetailParId(idLigne), avis))
                    Assert.Equal(2m, Methodes.champDecimal(Champ<DataGridView>(r, "dgvProduit").Rows[0].Cells[7].Value));
            }
            finally { Nettoyer(); }
        }

        // A return notice whose sales line has since been deleted: "Transfer" still opens the direct transfer from the
        // notice's branch, with no stock filled in.
        [Fact]
        public void Le_transfert_d_un_avis_de_retour_dont_la_ligne_est_supprimee_s_ouvre_sans_stock()
        {
            Connecter();
            Sql("delete from transactions_detail where idtransactions_detail = 9899");
            var avis = new Notification { idLigneTransaction = 9899, IdSuccursale = 1, Commentaire = "Ligne supprimée" };
            string[] transferts = null;
            SurFil(() => new frmNotifRetourMarchandise(avis, null, frmNotifRetourMarchandise.AppelePar.retour), f =>
            {
                Appeler(f, "btnTransferer_Click", null, null);
                var ouverts = Application.OpenForms.OfType<frmLivraison2>().ToList();
                transferts = ouverts.Select(t => Champ<ComboBox>(t, "cmbSuccDepart").SelectedValue + "|" + Champ<TextBox>(t, "txtProduit").Text).ToArray();
                foreach (var t in ouverts) { t.Close(); t.Dispose(); }
            });
            Assert.Equal(new[] { "1|" }, transferts);
        }
    }
}
