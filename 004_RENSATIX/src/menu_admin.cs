/*
 * Event handlers for the main ribbon form. They open new sales slips, quotes and direct invoices
 * after checking that the current customer is active and, when billing by division, that the
 * customer shares a division with the user. They also open the other child windows, prepare the
 * ribbon when the form is first shown, and start background work. The handlers share form state:
 * clientEnCours and vendeurEnCours hold the search filters, and frmLstTransac with pnlTransaction
 * make up the transaction search area that most handlers hide. Most child windows are opened only
 * when estUnique returns true, and any window named frmHoraire is restored to normal size first.
 * The direct-invoice handler swaps Auth.Usager for a counter user and puts it back once its modal
 * form closes.
 */
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.Transaction;
using Rappel = RENSATIX.Entites.Rappel;

namespace RENSATIX
{
    public partial class menu : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Events Nouvelle Transactions

        /// <summary>
        /// Opens a new transaction form as a sales slip (bonDeVente). With no current customer, the
        /// form opens with customer id 0 and no checks. With a current customer, an inactive
        /// customer gets a message and no form. When billing by division, the customer also needs a
        /// division in common with the user, or no division at all.
        /// </summary>
        private void mnuNouveauBv_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {

            // Stays null unless billing by division is on. The only place it is read is inside a
            // block guarded by the same flag on the same Parametre instance, so it is loaded
            // whenever that block runs.
            List<Usager.Division> lstDivisions = null;
            Parametre parametre = new Entites.Parametre();
            if (parametre.FacturationParDivision)
            {
                lstDivisions = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id, null, null, true);
            }
            if (clientEnCours == null)
            {
                // In this branch the search list and panel are hidden before the form is created;
                // in the customer branch they are hidden after Show.
                frmLstTransac.Hide();
                pnlTransaction.Visible = false;
                frmTransaction2 frm_Trans = new frmTransaction2(Transaction.TypeDeTransaction.bonDeVente, 0, 0);
                frm_Trans.MdiParent = this;

                // In WinForms, a newly shown MDI child opens maximized when another child is
                // maximized. Putting the schedule window back to Normal first lets the new form
                // open at its own size.
                foreach (Form childForm in this.MdiChildren)
                    if (childForm.Name == "frmHoraire")
                        childForm.WindowState = FormWindowState.Normal;

                frm_Trans.Show();
            }
            else
            {
                // An inactive customer only gets a message. No form is opened and the search panel
                // stays as it was.
                if (!clientEnCours.Actif)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "This customer is inactive";
                    else
                        msg = "Ce client est inactif";
                    MessageBox.Show(msg, "Attention");
                }
                else
                {
                    if (parametre.FacturationParDivision)
                    {
                        // The customer may be used when at least one of its divisions is among the
                        // user's divisions. For example, with user divisions {2, 5} and customer
                        // divisions {5, 7}, the loop stops at 5 with found set to true. With
                        // customer divisions {7} only, found stays false.
                        bool found = false;
                        List<RENSATIX.Comptabilite.Client.Division> lst = Singleton.GetInstance.GetDatabase.GetClient.GetLstDivisionsParClient(clientEnCours.IdClient, null, null);
                        foreach (var div_client in lst)
                        {
                            if (lstDivisions.Exists(d => d.IdDivision == div_client.IdDivision))
                            {
                                found = true;
                                break;
                            }
                        }
                        // A customer with no division at all is allowed for every user, whatever
                        // the user's divisions.
                        if (lst.Count == 0)
                            found = true;
                        if (!found)
                        {
                            // Builds a readable list of the customer's division names for the
                            // refusal message. With customer divisions 5 and 7 named "Nord" and
                            // "Sud", the text is "Nord, Sud". An id missing from the display list
                            // is skipped.
                            List<Division> lst_divisions = Singleton.GetInstance.GetDatabase.GetDivision.GetLstDivisionsPourAffichage(false);
                            string str_div = string.Empty;
                            lst.ForEach(d =>
                            {
                                Division div = lst_divisions.Find(dd => dd.IdDivision == d.IdDivision);
                                if (div == null)
                                    return;
                                if (string.IsNullOrWhiteSpace(str_div))
                                    str_div = div.Nom;
                                else
                                    str_div += ", " + div.Nom;
                            });
                            string msg;
                            if (Langue.IsAnglais())
                                msg = "You are not allowed to generate new transactions for this customer because it is not part of your division. Customer Division : " + str_div;
                            else
                                msg = "Vous n'êtes pas autorisé à générer de nouvelles transactions pour ce client car il ne fait pas partie de votre division. Division du client : " + str_div;
                            MessageBox.Show(msg, "Attention");
                            // A refusal returns before any form is created, so the search list and
                            // panel stay visible.
                            return;
                        }
                    }

                    // The current customer's id is passed so the form opens already tied to that
                    // customer.
                    frmTransaction2 frm_Trans = new frmTransaction2(TypeDeTransaction.bonDeVente, clientEnCours.IdClient, 0);
                    frm_Trans.MdiParent = this;

                    foreach (Form childForm in this.MdiChildren)
                        if (childForm.Name == "frmHoraire")
                            childForm.WindowState = FormWindowState.Normal;

                    frm_Trans.Show();
                    // Hidden only after the new form is shown, so if the constructor throws, the
                    // search area is left visible.
                    frmLstTransac.Hide();
                    pnlTransaction.Visible = false;
                }
            }




        }

        /// <summary>
        /// Same flow as the sales-slip handler: no customer, inactive customer, division check,
        /// then open. The only difference is that the form is created as a quote (soumission).
        /// </summary>
        private void mnuNouvelleSoum_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {

            List<Usager.Division> lstDivisions = null;
            Parametre parametre = new Entites.Parametre();
            if (parametre.FacturationParDivision)
            {
                lstDivisions = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id, null, null, true);
            }
            if (clientEnCours == null)
            {
                frmLstTransac.Hide();
                pnlTransaction.Visible = false;
                frmTransaction2 frm_Trans = new frmTransaction2(TypeDeTransaction.soumission, 0, 0);
                frm_Trans.MdiParent = this;

                foreach (Form childForm in this.MdiChildren)
                    if (childForm.Name == "frmHoraire")
                        childForm.WindowState = FormWindowState.Normal;

                frm_Trans.Show();
            }
            else
            {
                if (!clientEnCours.Actif)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "This customer is inactive";
                    else
                        msg = "Ce client est inactif";
                    MessageBox.Show(msg, "Attention");
                }
                else
                {
                    if (parametre.FacturationParDivision)
                    {
                        bool found = false;
                        // The customer's divisions are read fresh on each click, so changes to the
                        // customer's divisions apply without a restart.
                        List<RENSATIX.Comptabilite.Client.Division> lst = Singleton.GetInstance.GetDatabase.GetClient.GetLstDivisionsParClient(clientEnCours.IdClient, null, null);
                        foreach (var div_client in lst)
                        {
                            if (lstDivisions.Exists(d => d.IdDivision == div_client.IdDivision))
                            {
                                found = true;
                                break;
                            }
                        }
                        // As for sales slips, a customer without divisions passes the division
                        // check.
                        if (lst.Count == 0)
                            found = true;
                        if (!found)
                        {
                            // The display list supplies the names for the refusal message. Ids
                            // missing from it are left out of the text.
                            List<Division> lst_divisions = Singleton.GetInstance.GetDatabase.GetDivision.GetLstDivisionsPourAffichage(false);
                            string str_div = string.Empty;
                            lst.ForEach(d =>
                            {
                                Division div = lst_divisions.Find(dd => dd.IdDivision == d.IdDivision);
                                if (div == null)
                                    return;
                                if (string.IsNullOrWhiteSpace(str_div))
                                    str_div = div.Nom;
                                else
                                    str_div += ", " + div.Nom;
                            });
                            string msg;
                            if (Langue.IsAnglais())
                                msg = "You are not allowed to generate new transactions for this customer because it is not part of your division. Customer Division : " + str_div;
                            else
                                msg = "Vous n'êtes pas autorisé à générer de nouvelles transactions pour ce client car il ne fait pas partie de votre division. Division du client : " + str_div;
                            MessageBox.Show(msg, "Attention");
                            return;
                        }
                    }

                    frmTransaction2 frm_Trans = new frmTransaction2(TypeDeTransaction.soumission, clientEnCours.IdClient, 0);
                    frm_Trans.MdiParent = this;

                    foreach (Form childForm in this.MdiChildren)
                        if (childForm.Name == "frmHoraire")
                            childForm.WindowState = FormWindowState.Normal;

                    frm_Trans.Show();
                    frmLstTransac.Hide();
                    pnlTransaction.Visible = false;
                }
            }




        }

        #endregion

        #region Events Menu Général

        /// <summary>
        /// Forwards the menu command to the embedded transaction list, which acts on its own
        /// current selection.
        /// </summary>
        private void mnuSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmLstTransac.Selectionner();
        }

        private void mnuReinitialiser_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Clears the search criteria through the form's shared reset routine.
            ReinitialiserRecherche();
        }

        private void btnQuitterTransacPanel_Click(object sender, EventArgs e)
        {
            // Closes the search area by hiding both the panel and the list it shows.
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();
        }

        private void txtNumeroClient_TextChanged(object sender, EventArgs e)
        {
            // Puts the customer-number box back to the normal window color as soon as the user
            // edits it, clearing any highlight set elsewhere.
            txtNumeroClient.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// When a reference number is entered, the customer and seller filters are cleared, both in
        /// the text boxes and in clientEnCours and vendeurEnCours, so Afficher searches by
        /// reference alone. A blank reference leaves the other filters untouched. e.Cancel is never
        /// set, so focus always moves on.
        /// </summary>
        private void txtNoRef_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtNoRef.Text))
            {
                txtNumeroClient.ResetText();
                lblNomClient.ResetText();
                lblNomVendeur.ResetText();
                txtVendeur.ResetText();
                clientEnCours = null;
                vendeurEnCours = null;
                Afficher();
            }
        }

        private void mnuAfficherTransactions_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // The reference is cleared first so Afficher uses the customer, seller and period
            // filters instead of one reference.
            txtNoRef.ResetText();
            Afficher();
        }

        /// <summary>
        /// Opens a direct invoice (factureDirecte). The customer is always confirmed through
        /// frmConfirmerClient, which starts from the current customer's number or, with no current
        /// customer, from the default number NoClientAcomba. Counter users must first identify
        /// themselves by PIN. Other users must have a seller number.
        /// </summary>
        private void mnuNouevelleFacture_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            List<Usager.Division> lstDivisions = null;
            Parametre parametre = new Entites.Parametre();
            if (parametre.FacturationParDivision)
            {
                lstDivisions = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id, null, null, true);
            }

            string noClient = string.Empty;
            if (clientEnCours == null)
                noClient = Singleton.GetInstance.Parametre.NoClientAcomba;
            else
                noClient = clientEnCours.Numero;

            // The inactive check applies only when a current customer exists; the default customer
            // number is not checked here.
            if (clientEnCours != null && !clientEnCours.Actif)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "This customer is inactive";
                else
                    msg = "Ce client est inactif";
                MessageBox.Show(msg, "Attention");
            }
            else
            {
                // The division check is skipped when there is no current customer, because the
                // invoice then starts from the default customer number.
                if (parametre.FacturationParDivision && clientEnCours != null)
                {
                    bool found = false;
                    List<RENSATIX.Comptabilite.Client.Division> lst = Singleton.GetInstance.GetDatabase.GetClient.GetLstDivisionsParClient(clientEnCours.IdClient, null, null);
                    foreach (var div_client in lst)
                    {
                        if (lstDivisions.Exists(d => d.IdDivision == div_client.IdDivision))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (lst.Count == 0)
                        found = true;
                    if (!found)
                    {
                        List<Division> lst_divisions = Singleton.GetInstance.GetDatabase.GetDivision.GetLstDivisionsPourAffichage(false);
                        string str_div = string.Empty;
                        lst.ForEach(d =>
                        {
                            Division div = lst_divisions.Find(dd => dd.IdDivision == d.IdDivision);
                            if (div == null)
                                return;
                            if (string.IsNullOrWhiteSpace(str_div))
                                str_div = div.Nom;
                            else
                                str_div += ", " + div.Nom;
                        });
                        string msg;
                        if (Langue.IsAnglais())
                            msg = "You are not allowed to generate new transactions for this customer because it is not part of your division. Customer Division : " + str_div;
                        else
                            msg = "Vous n'êtes pas autorisé à générer de nouvelles transactions pour ce client car il ne fait pas partie de votre division. Division du client : " + str_div;
                        MessageBox.Show(msg, "Attention");
                        return;
                    }
                }

                // For a counter user, the PIN dialog selects who is acting. Auth.Usager is
                // replaced by that user while the customer is confirmed and the invoice form is
                // open, then the logged-in user is put back. The division check above has already
                // run with the logged-in user's divisions.
                if (Auth.Usager.UsagerComptoir)
                {
                    frmSaisirNip frm_NIP = new frmSaisirNip(string.Empty);
                    frm_NIP.ShowDialog();
                    // Closing the PIN dialog without a user returns before any swap, so
                    // Auth.Usager is unchanged.
                    if (frm_NIP.UsagerSelectionne == null)
                        return;
                    Usager tmp_usager = Auth.Usager;

                    Auth.Usager = frm_NIP.UsagerSelectionne;

                    frmConfirmerClient frm_Confirmer = new frmConfirmerClient(noClient);
                    frm_Confirmer.ShowDialog();
                    if (frm_Confirmer.ClientSelectionne == null)
                    {
                        // When the customer dialog is cancelled, the logged-in user is restored
                        // before returning, so the swap never outlives this handler.
                        Auth.Usager = tmp_usager;
                        return;
                    }

                    frmLstTransac.Hide();
                    pnlTransaction.Visible = false;
                    frmTransaction2 frm_Trans = new frmTransaction2(TypeDeTransaction.factureDirecte, frm_Confirmer.ClientSelectionne.IdClient, 0);
                    // The invoice form is modal here, not an MDI child. The restore below
                    // therefore runs only after the counter user closes it, and the swapped user
                    // stays in place for the form's whole life.
                    frm_Trans.ShowDialog();

                    Auth.Usager = tmp_usager;
                }
                else
                {
                    // A user who is not a counter user needs a non-blank seller number to invoice.
                    // Otherwise a message is shown and nothing opens.
                    if (string.IsNullOrWhiteSpace(Auth.Usager.NoVendeur))
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = "you are not a sales rep.";
                        else
                            msg = "Vous n'êtes pas un vendeur";
                        MessageBox.Show(msg, "Attention");
                    }
                    else
                    {
                        frmConfirmerClient frm_Confirmer = new frmConfirmerClient(noClient);
                        frm_Confirmer.ShowDialog();

                        // A null selection means the confirmation dialog was closed without
                        // choosing a customer, and nothing is opened.
                        if (frm_Confirmer.ClientSelectionne != null)
                        {
                            frmTransaction2 frm_Trans = new frmTransaction2(TypeDeTransaction.factureDirecte, frm_Confirmer.ClientSelectionne.IdClient, 0);
                            frm_Trans.MdiParent = this;

                            foreach (Form childForm in this.MdiChildren)
                                if (childForm.Name == "frmHoraire")
                                    childForm.WindowState = FormWindowState.Normal;

                            frm_Trans.Show();
                            frmLstTransac.Hide();
                            pnlTransaction.Visible = false;
                        }
                    }
                }
            }
        }

        #endregion

        #region Events Panel Transaction

        /// <summary>
        /// Each time the search panel becomes visible, focus moves to the customer number and the
        /// last reference is read again from billing, so the label is current on every opening.
        /// Hiding the panel does nothing here.
        /// </summary>
        private void pnlTransaction_VisibleChanged(object sender, EventArgs e)
        {
            if (pnlTransaction.Visible)
            {
                txtNumeroClient.Focus();
                if (Langue.IsAnglais())
                    lblDerniereRef.Text = "Last reference : " + Singleton.GetInstance.GetDatabase.GetFacturation.GetDerniereReference().ToString();
                else
                    lblDerniereRef.Text = "Dernière référence : " + Singleton.GetInstance.GetDatabase.GetFacturation.GetDerniereReference().ToString();
            }
        }

        private void radNonTransfere_CheckedChanged(object sender, EventArgs e)
        {
            // Refreshes only when the option becomes checked and a customer or seller number has
            // been typed. With both boxes blank, or when the option is unchecked, no search runs.
            if ((!string.IsNullOrWhiteSpace(txtNumeroClient.Text) || !string.IsNullOrWhiteSpace(txtVendeur.Text)) && radNonTransfere.Checked)
            {
                Afficher();
            }
        }

        #endregion

        #region Events Ribbon Général

        private void qbtnPayableTransfert_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            // Each of these ribbon buttons opens its window only when estUnique returns true for
            // that form type. Otherwise the click does nothing here.
            if (this.estUnique<frmAcombaTransfert>())
            {
                frmAcombaTransfert surAcomba = new frmAcombaTransfert();
                surAcomba.MdiParent = this;

                foreach (Form childForm in this.MdiChildren)
                    if (childForm.Name == "frmHoraire")
                        childForm.WindowState = FormWindowState.Normal;

                surAcomba.Show();
            }
        }

        private void qbtnBalanceCaisse_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (this.estUnique<frmBalance2>())
            {
                frmBalance2 frm_Balance = new frmBalance2();
                frm_Balance.MdiParent = this;

                foreach (Form childForm in this.MdiChildren)
                    if (childForm.Name == "frmHoraire")
                        childForm.WindowState = FormWindowState.Normal;

                frm_Balance.Show();
            }

        }

        private void qbtnFinDeMois_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            // A modal dialog, so no uniqueness check is needed: the main form is blocked until it
            // closes.
            frmFinDeMois frm_Fin = new frmFinDeMois();
            frm_Fin.ShowDialog();
        }

        private void qAcombaX_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (this.estUnique<frmAcomba>())
            {
                frmAcomba frm = new frmAcomba();
                frm.MdiParent = this;

                foreach (Form childForm in this.MdiChildren)
                    if (childForm.Name == "frmHoraire")
                        childForm.WindowState = FormWindowState.Normal;


                frm.Show();
            }
        }

        private void nudDernierMois_ValueChanged(object sender, EventArgs e)
        {
            // chargementInitial keeps the value set during form loading from starting a search.
            // Only changes made after that reload the list.
            if (!chargementInitial)
            {
                txtNoRef.ResetText();
                // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to
                // even: 2.5 becomes 2 and 3.5 becomes 4.
                dernierMois = Convert.ToInt32(nudDernierMois.Value);
                Afficher();
            }
        }

        private void qRibbonItem1_ItemActivated_1(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            // The search panel is hidden even when estUnique refuses and no new list window is
            // opened.
            pnlTransaction.Visible = false;
            if (this.estUnique<frmListeTransaction2>())
            {
                frmListeTransaction2 frm = new frmListeTransaction2();
                frm.MdiParent = this;

                foreach (Form childForm in this.MdiChildren)
                    if (childForm.Name == "frmHoraire")
                        childForm.WindowState = FormWindowState.Normal;

                frm.Show();
            }
        }

        #endregion



        private void menu_Shown(object sender, EventArgs e)
        {

            // Refresh paints the form before the slower work below, including database queries and
            // modal reminders, runs on the UI thread.
            Refresh();
            if (Singleton.GetInstance.GetCrmActif)
            {
                OuvrirListeActivite();
                // The CRM dashboard item follows the user's CrmTableauBord permission, but only
                // when CRM is active. Otherwise the item keeps its designer state.
                qitmTableauDeBordCRM.Enabled = Auth.Usager.Permissions.CrmTableauBord;

                //Historique des courriels (paramètres CRM) : chaque tâche ne traite que la plateforme de l'usager
                System.Threading.Tasks.Task.Run(() => HistoriqueCourrielOutlookRedemptionUpdate());
                // Both email-history tasks are started and not awaited. The comment above says
                // each one only handles the user's own platform.
                System.Threading.Tasks.Task.Run(() => HistoriqueCourrielThunderbird());
            }


            // Group memberships are read once here and captured by value for the background
            // notification task. Group changes made after startup are not seen until the
            // application restarts.
            bool responsableDesCommandes = GroupeUsager.IsExisteParId(1, Auth.Usager.Id, null, null);
            bool responsableDesCommandesEnLigne = GroupeUsager.IsExisteParId(9, Auth.Usager.Id, null, null); //Responsables des commandes en ligne
            bool responsableDesCommandesClients = false; 
            if (Singleton.GetInstance.GetModuleDistributeurActif)
            {
                // The customer-orders flag is true when the user is in group 5 or group 11. Both
                // are checked only when the distributor module is active; otherwise the flag stays
                // false.
                responsableDesCommandesClients = GroupeUsager.IsExisteParId(5, Auth.Usager.Id, null, null);
                if (!responsableDesCommandesClients)
                    responsableDesCommandesClients = GroupeUsager.IsExisteParId(11, Auth.Usager.Id, null, null); // Responsables des commandes clients (DIST)
            }



            // Notifications run off the UI thread with values computed beforehand, so the task
            // reads no controls. The task is not awaited; an error is traced and the watch starts
            // again after its usual wait.
            System.Threading.Tasks.Task t = System.Threading.Tasks.Task.Run(() =>
            {
                Methodes.RelancerApresErreur(this, () => notif(responsableDesCommandesEnLigne, responsableDesCommandes, responsableDesCommandesClients), 600000);
            });


            // Only members of group 1 see the products-to-order button and get the background
            // watch ThProduitEnNegatif. That watch is passed 1800000 to RelancerApresErreur, where
            // the notification watch is passed 600000.
            if (responsableDesCommandes)
            {
                btnProduitACommander.Visible = true;
                System.Threading.Tasks.Task t1 = System.Threading.Tasks.Task.Run(() =>
                {
                    Methodes.RelancerApresErreur(this, ThProduitEnNegatif, 1800000);
                });
                
            }

            // Transfer items are shown only when more than one branch has statut set. With 3
            // branches of which 2 are active, they appear; with 1 active, they keep their designer
            // state.
            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) > 1)
            {
                qitmTransfert.Visible = true;
                qitmListeTransferts.Visible = true;
            }


            //Démarrage du thread Shopify au démarrage de l'appli
            if (Singleton.GetInstance.Parametre.EnLigne == Parametre.VentesEnLigne.parLeMarchand || Singleton.GetInstance.Parametre.EnLigne == Parametre.VentesEnLigne.parLaSuccursalePrincipale)
                Methodes.ShopifyThreadPool();

            // The configuration is read once. Each flag below that is true disables its group of
            // ribbon items, as the French comments describe. No code here re-enables them, so a
            // false flag leaves the designer state.
            Entites.Parametre.Configuration configuration = new Entites.Parametre.Configuration();

            //Activer seulement les modules utilisés dans la fenêtre des paramètres

            //Si support transactionnelle désactivé
            if (configuration.SupportTransactionnel)
            {
                // A true SupportTransactionnel disables every transaction-related button and item,
                // from billing and schedules to project management and history.
                qbtnFacturation.Enabled = false;
                qbtnFactureDirecte.Enabled = false;
                qbtnEchantillons.Enabled = false;
                qbtnHoraireDuJour.Enabled = false;
                qbtnHoraireWeb.Enabled = false;
                qbtnHoraireHebdomadaire.Enabled = false;
                qbtnListeTransaction.Enabled = false;
                qbtnEntentesDeTransport.Enabled = false;
                qbtnCommandes.Enabled = false;
                qitmListeRetour.Enabled = false;
                qbtnGestionDeProjets.Enabled = false;
                qitmFeuilleDeTemps.Enabled = false;
                qitmSoumissionMultiple.Enabled = false;
                qbtnRecherche.Enabled = false;
                qitmInstallation.Enabled = false;
                qbtnHistorique.Enabled = false;
                qitmTableauBordTransactions.Enabled = false;
                    

            }

            //Si support comptabilite désactivé
            if (configuration.SupportComptabilite)
            {
                // The whole accounting ribbon is disabled as one block.
                qRibbonComptabilite.Enabled = false;
            }

            //Si support fiche client désactivé
            if (configuration.SupportFicheClient && !Singleton.GetInstance.GetModuleDistributeurActif)
            {
                // Without the distributor module, the whole customer ribbon is disabled.
                qRibbonClient.Enabled = false;
            }
            else if (configuration.SupportFicheClient && Singleton.GetInstance.GetModuleDistributeurActif)
            {
                // With the distributor module, the customer ribbon stays usable and only these
                // items, such as balances, payments, cash and reports, are disabled.
                qbtnSolde.Enabled = false;
                qbtnAppelDeService.Enabled = false;
                qitmInscriptionsClients.Enabled = false;
                qitmPaiementsClients.Enabled = false;
                qitmEcartDeCaisse.Enabled = false;
                qitmBalanceCaisse.Enabled = false;
                qitmRapportsClients.Enabled = false;
                qitmRapportVente.Enabled = false;
                qitmTransfertClientAuGL.Enabled = false;
                qitmFacturationEDI.Enabled = false;
            }

            //Si support fiche fournisseur désactivé
            if (configuration.SupportFicheFournisseur)
            {
                // Supplier invoices, credits, payments, registrations, reports and general-ledger
                // transfer are disabled item by item.
                qitmFacturesFournisseurs.Enabled = false;
                qitmCreditFournisseur.Enabled = false;
                qitmInscriptionsFournisseur.Enabled = false;
                qitmPaiementsFournisseurs.Enabled = false;
                qitmPmtFournisseurNonAutorise.Enabled = false;
                qitmDepotDirectEtChequeFournisseur.Enabled = false;
                qitmGestionInstallations.Enabled = false;
                qitmRapportsFournisseurs.Enabled = false;
                qitmTransfertGrandLivreFournisseur.Enabled = false;
            }



            System.Configuration.Configuration config = Util.GetConfiguration();
            // The two watch threads start only when no configuration is found or when it has no
            // IpAddress setting. When that setting exists, neither the update check nor the
            // inactivity check runs.
            if (config == null || config.AppSettings.Settings["IpAddress"] == null)
            {
                //Thread pour vérifier si une nouvelle mise à jour est disponible à chaque heure
                System.Threading.Thread th = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(Methodes.thVerifierSiNouvelleMiseAJour1Heure));
                // Background threads do not keep the process alive, so closing the main form ends
                // the application even while these loops are running.
                th.IsBackground = true;
                th.Start(this);

                //Thread pour vérifier si l'usager demeure déconnecté sur l'application de bureau depuis plus de 10 minutes
                System.Threading.Thread th2 = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(Methodes.thVerifierSiUsagerDeconnecte10Minutes));
                th2.IsBackground = true;
                th2.Start(this);
            }

            //Les rappels
            List<Rappel> lstRappel = Rappel.GetLstRappelParUsager(Auth.Usager.Id);
            // Reminders are shown one after another as modal dialogs. Each must be closed before
            // the next appears, and the handler returns only after the last one.
            foreach (Rappel rappel in lstRappel)
            {
                frmRappel frmP = new frmRappel(rappel);
                frmP.ShowDialog();
            }

        }

        private void qbtnProjet_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();
            // Opens project management as a web application inside this form, with the window
            // title in the user's language.
            Methodes.OuvrirApplicationWeb("GestionProjet", "GestionProjetBureau", Langue.IsAnglais() ? "Project management" : "Gestion de projet", this, false, true, "", false);
        }

        private void txtNoRef_Click(object sender, EventArgs e)
        {
            // Selecting the whole text on click lets a new reference replace the old one without
            // clearing the box first.
            txtNoRef.SelectAll();
        }

        private void qbtnHoraireJour_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();

            // This handler opens the schedule itself, so it skips the loop that restores
            // frmHoraire.
            if (this.estUnique<frmHoraire>())
            {
                frmHoraire frm = new frmHoraire();
                frm.MdiParent = this;

                frm.Show();
            }

        }

        private void qbtnHoraireHebdo_ItemActivated_1(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            // Here the search area is hidden only when a new weekly schedule is actually opened.
            if (this.estUnique<frmHoraireHebdomadaire>())
            {
                pnlTransaction.Visible = false;
                frmLstTransac.Hide();
                frmHoraireHebdomadaire frm = new frmHoraireHebdomadaire();
                frm.MdiParent = this;

                foreach (Form childForm in this.MdiChildren)
                    if (childForm.Name == "frmHoraire")
                        childForm.WindowState = FormWindowState.Normal;

                frm.Show();
            }

        }

        private void qbtnRecherche_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();
            if (this.estUnique<frmConsultationClient>())
            {
                frmConsultationClient frm = new frmConsultationClient();
                frm.MdiParent = this;

                foreach (Form childForm in this.MdiChildren)
                    if (childForm.Name == "frmHoraire")
                        childForm.WindowState = FormWindowState.Normal;
                // A disposed form cannot be shown, so Show runs only when the new form has not
                // already been disposed by this point.
                if (!frm.IsDisposed)
                    frm.Show();
            }
        }

        private void menu_Paint(object sender, PaintEventArgs e)
        {
            // On every paint, the company name is read and upper-cased, then drawn in white at
            // (10, 300) with the form's font. A tomato-colored 800 by 800 rectangle is drawn from
            // (20, 500).
            string test = Parametre.GetNomSociete().ToUpper();
            e.Graphics.FillRectangle(Brushes.Tomato, new Rectangle(20, 500, 800, 800));
            e.Graphics.DrawString(test, Font, Brushes.White, 10, 300);
        }

        private void qbtnSolde_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            Entites.Parametre parametre = new Entites.Parametre();
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();
            // The balance window depends on the accounting mode. The acomba mode opens
            // frmSoldeClient; any other mode opens the customer report form with true passed to
            // its constructor. Uniqueness is checked for whichever of the two form types is
            // chosen.
            if (parametre.GestionDeLaComptabilite == Entites.Parametre.GestionComptabilite.acomba)
            {
                if (this.estUnique<frmSoldeClient>())
                {
                    frmSoldeClient frm = new frmSoldeClient();
                    frm.MdiParent = this;
                    foreach (Form childForm in this.MdiChildren)
                        if (childForm.Name == "frmHoraire")
                            childForm.WindowState = FormWindowState.Normal;


                    frm.Show();
                }
            }
            else
            {
                if (this.estUnique<Comptabilite.frmRapportClient>())
                {
                    Comptabilite.frmRapportClient frmRapports = new Comptabilite.frmRapportClient(true);
                    frmRapports.MdiParent = this;
                    foreach (Form childForm in this.MdiChildren)
                        if (childForm.Name == "frmHoraire")
                            childForm.WindowState = FormWindowState.Normal;


                    frmRapports.Show();
                }
            }
            
        }

        private void qpPaiement_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();
            // SetCurseurOn and SetCurseurOff bracket the check and the opening of the payment
            // window, so both run under the same cursor state, whether or not a new window opens.
            Util.SetCurseurOn();
            if (this.estUnique<frmEncaissement>())
            {
                frmEncaissement frm = new frmEncaissement();
                frm.MdiParent = this;
                foreach (Form childForm in this.MdiChildren)
                    if (childForm.Name == "frmHoraire")
                        childForm.WindowState = FormWindowState.Normal;

                frm.Show();
            }
            Util.SetCurseurOff();
        }
    }
}
