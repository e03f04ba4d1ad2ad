/*
 * Ribbon, button and menu handlers for the counter's main window: most of them open a modal form,
 * and a few re-run the transaction search. The PIN-gated handlers show frmSaisirNip and stop if no
 * user comes back. If the required permission flag is off, they show a bilingual refusal; only
 * after that check do they copy the user into the shared static Auth.Usager. The schedule,
 * inventory-search and frmLivraisonNonSorti screens skip the PIN and use Auth.UsagerComptoir
 * instead. Because ShowDialog blocks, Auth.Usager holds that user for the whole life of the opened
 * form and is set back to null when it closes or on a refusal. The search-field handlers update
 * the shared fields clientEnCours, vendeurEnCours, reference and dernierMois, then call Afficher
 * to refresh the list.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX
{
    public partial class menucomptoir : QRibbonForm
    {
        #region Events

        /// <summary>
        /// Starts a direct invoice. The client confirmation form is preset to the NoClientAcomba
        /// number from the singleton's settings, not to the client in the search fields.
        /// </summary>
        private void qitmFactureDirect_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // The transaction panel and list are hidden before any dialog, so they stay hidden
            // even if the PIN step is cancelled.
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();

            // frmSaisirNip gets an empty string; when it returns no user, the handler stops
            // without a message and Auth.Usager is left untouched.
            frmSaisirNip _frm = new frmSaisirNip("");
            _frm.ShowDialog();
            if (_frm.UsagerSelectionne == null)
                return;

            // Either flag is enough: a user with only FactureDirecte passes, and so does one with
            // only Facturation.
            if (!_frm.UsagerSelectionne.Permissions.Facturation && !_frm.UsagerSelectionne.Permissions.FactureDirecte)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Access denied";
                else
                    msg = "Accès refusé";
                MessageBox.Show(msg, "Attention");
                return;
            }
            // Auth.Usager is assigned only after the permission test passes; from here on, each
            // early return sets it back to null.
            Auth.Usager = _frm.UsagerSelectionne;

            string noclient = Entites.Singleton.GetInstance.Parametre.NoClientAcomba;

            frmConfirmerClient _clt = new frmConfirmerClient(noclient);
            _clt.ShowDialog();
            // A null client means the confirmation ended without a choice; the user set above is
            // released before leaving.
            if (_clt.ClientSelectionne == null)
            {
                Auth.Usager = null;
                return;
            }
            if (!_clt.ClientSelectionne.Actif)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "This customer is inactive";
                else
                    msg = "Ce client est inactif";
                MessageBox.Show(msg, "Attention");
                Auth.Usager = null;
                return;
            }
            // Vérifier si le client a une division autorisée
            List<Entites.Usager.Division> userDivisions = null;
            // Settings for the division rule come from a fresh Parametre instance, while the
            // client number above came from the singleton's Parametre.
            Entites.Parametre pmt = new Entites.Parametre();

            if (pmt.FacturationParDivision)
            {
                // Auth.Usager must already be set here, because its Id drives the division lookup.
                // Access is granted if any client division is also a user division, or if the
                // client has none. Example: user in {1, 3} and client in {2, 3} match on 3 and
                // proceed; client in {2} alone is refused.
                userDivisions = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id);
                bool allowed = false;
                List<Comptabilite.Client.Division> cltDivs = Singleton.GetInstance.GetDatabase.GetClient.GetLstDivisionsParClient(_clt.ClientSelectionne.IdClient);
                foreach (Comptabilite.Client.Division div_client in cltDivs)
                {
                    // Exists returns on the first matching id, and the break ends the outer loop
                    // on the first hit, so the remaining client divisions are not examined.
                    if (userDivisions.Exists(d => d.IdDivision == div_client.IdDivision))
                    {
                        allowed = true;
                        break;
                    }
                }

                // A client with no division is open to every user; this test comes after the loop,
                // which does nothing on an empty list.
                if (cltDivs.Count == 0)
                    allowed = true;

                if (!allowed)
                {
                    // The display list is loaded only on refusal, to turn the client's division
                    // ids into the names shown in the message.
                    List<Entites.Division> lstDivisions = Singleton.GetInstance.GetDatabase.GetDivision.GetLstDivisionsPourAffichage(false);
                    string str_div = string.Empty;
                    // Each division name is appended with ", " between names. If an id is missing
                    // from the display list, Find returns null and that id is skipped.
                    cltDivs.ForEach(d =>
                    {
                        Entites.Division div = lstDivisions.Find(dd => dd.IdDivision == d.IdDivision);
                        if (div == null)
                            return;
                        if (string.IsNullOrWhiteSpace(str_div))
                            str_div = div.Nom;
                        else
                            str_div = str_div + ", " + div.Nom;
                    });

                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You are not allowed to generate new transactions for this customer because it is not part of your division. Customer Division : " + str_div;
                    else
                        msg = "Vous n'êtes pas autorisé à générer de nouvelles transactions pour ce client car il ne fait pas partie de votre division. Division du client : " + str_div;

                    MessageBox.Show(msg, "Attention");
                    // This refusal clears Auth.Usager before it returns.
                    Auth.Usager = null;
                    return;
                }
            }


            // The transaction form runs under the PIN user set above; Auth.Usager is cleared only
            // after this modal form closes.
            frmTransaction2 _trans = new frmTransaction2(Entites.Transaction.TypeDeTransaction.factureDirecte, _clt.ClientSelectionne.IdClient, 0);
            _trans.ShowDialog();
            Auth.Usager = null;
        }

        /// <summary>
        /// Opens the client balance report for users holding the SoldeClient permission, under that
        /// user for as long as the report is open.
        /// </summary>
        private void qitmSolde_ItemActivated(object sender, QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();

            frmSaisirNip _frm = new frmSaisirNip("");
            _frm.ShowDialog();
            if (_frm.UsagerSelectionne == null)
                return;

            if (!_frm.UsagerSelectionne.Permissions.SoldeClient)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Access denied";
                else
                    msg = "Accès refusé";
                MessageBox.Show(msg, "Attention");
                return;
            }
            Auth.Usager = _frm.UsagerSelectionne;
            Comptabilite.frmRapportClient _frmRecl = new Comptabilite.frmRapportClient(true);
            _frmRecl.ShowDialog();
            Auth.Usager = null;
        }

        /// <summary>
        /// Opens frmEchantillons with an empty string for users holding the Echantillons
        /// permission.
        /// </summary>
        private void qitmEchantillon_ItemActivated(object sender, QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();

            frmSaisirNip _frm = new frmSaisirNip("");
            _frm.ShowDialog();
            if (_frm.UsagerSelectionne == null)
                return;

            if (!_frm.UsagerSelectionne.Permissions.Echantillons)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Access denied";
                else
                    msg = "Accès refusé";
                MessageBox.Show(msg, "Attention");
                return;
            }
            Auth.Usager = _frm.UsagerSelectionne;
            frmEchantillons _frmEch = new frmEchantillons(string.Empty);
            _frmEch.ShowDialog();
            Auth.Usager = null;
        }

        /// <summary>
        /// Opens the client file with no client number preset and the aucun after-save action,
        /// unlike btnModifier_Click, which presets the searched number and uses fermer.
        /// </summary>
        private void qitmFicheClient_ItemActivated(object sender, QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();

            frmSaisirNip _frm = new frmSaisirNip("");
            _frm.ShowDialog();
            if (_frm.UsagerSelectionne == null)
                return;

            if (!_frm.UsagerSelectionne.Permissions.FicheClient)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Access denied";
                else
                    msg = "Accès refusé";
                MessageBox.Show(msg, "Attention");
                return;
            }

            Auth.Usager = _frm.UsagerSelectionne;
            Comptabilite.frmClient _frmClient = new Comptabilite.frmClient(Comptabilite.frmClient.Module.client, string.Empty, Comptabilite.frmClient.ActionApresEnregistrement.aucun);
            _frmClient.ShowDialog();
            Auth.Usager = null;
        }

        /// <summary>
        /// No PIN is asked here: the counter's own user is put into Auth.Usager for the life of the
        /// schedule form and cleared once it closes.
        /// </summary>
        private void qitmHoraireDuJour_ItemActivated(object sender, QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();
            Auth.Usager = Auth.UsagerComptoir;
            frmHoraire _frm = new frmHoraire();
            _frm.ShowDialog();
            Auth.Usager = null;

        }

        private void qitmHoraireHebdomadaire_ItemActivated(object sender, QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();
            // Same pattern as the daily schedule: counter user in, modal form, Auth.Usager back to
            // null.
            Auth.Usager = Auth.UsagerComptoir;

            frmHoraireHebdomadaire _frm = new frmHoraireHebdomadaire();
            _frm.ShowDialog();
            Auth.Usager = null;
        }

        private void qitmRecherche_ItemActivated(object sender, QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();
            Auth.Usager = Auth.UsagerComptoir;

            // The inventory form opens in ajustement mode with false as its second argument, under
            // the counter user rather than a PIN-checked one.
            frmFicheInventaire _frm = new frmFicheInventaire(frmFicheInventaire.Mode.ajustement, false);
            _frm.ShowDialog();
            Auth.Usager = null;

        }

        /// <summary>
        /// Price lists are shown in one of two ways, chosen by ListePrixModeRepertoire: a file
        /// picker rooted at RepertoireListeDePrix, or the frmListeDePrix form.
        /// </summary>
        private void qitmPrix_ItemActivated(object sender, QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();

            frmSaisirNip _frm = new frmSaisirNip("");
            _frm.ShowDialog();
            if (_frm.UsagerSelectionne == null)
                return;

            if (!_frm.UsagerSelectionne.Permissions.ListePrix)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Access denied";
                else
                    msg = "Accès refusé";
                MessageBox.Show(msg, "Attention");
                return;
            }

            Entites.Parametre pmt = new Entites.Parametre();
            // In directory mode Auth.Usager is never assigned; only the else branch sets it around
            // frmListeDePrix.
            if (pmt.ListePrixModeRepertoire)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Title = "Liste de prix";
                dialog.Filter = "";
                dialog.InitialDirectory =  pmt.RepertoireListeDePrix;
                // Cancelling the file picker ends the handler without opening anything.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string path = dialog.FileName;
                    // The selected file's full path becomes the start target of a new Process; the
                    // Process object is not kept after Start.
                    System.Diagnostics.Process process = new System.Diagnostics.Process
                    {
                        StartInfo = new ProcessStartInfo(path)
                    };
                    process.Start();

                }

            }
            else
            {

                Auth.Usager = _frm.UsagerSelectionne;
                frmListeDePrix _frmLstPrix = new frmListeDePrix();
                _frmLstPrix.ShowDialog();
                Auth.Usager = null;

            }
        }

        /// <summary>
        /// Opens frmListeEntentes for users holding the ClientProvisionTransport permission.
        /// </summary>
        private void qitmProvisionTransport_ItemActivated(object sender, QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();
            frmSaisirNip _frm = new frmSaisirNip("");
            _frm.ShowDialog();
            if (_frm.UsagerSelectionne == null)
                return;

            if (!_frm.UsagerSelectionne.Permissions.ClientProvisionTransport)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Access denied";
                else
                    msg = "Accès refusé";
                MessageBox.Show(msg, "Attention");
                return;
            }

            frmListeEntentes _frmL = new frmListeEntentes();
            _frmL.ShowDialog();
        }

        /// <summary>
        /// Shown non-modally as an MDI child of this window, with no PIN and no change to
        /// Auth.Usager; each click creates a new instance.
        /// </summary>
        private void qmiNouveautes_ItemActivated(object sender, QCompositeEventArgs e)
        {

            frmNouveautes frmNouveautes = new frmNouveautes();
            frmNouveautes.MdiParent = this;
            frmNouveautes.Show();
        }

        private void qmiAPropos_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // Same non-modal MDI pattern as the Nouveautes item.
            frmAPropos frmAPropos = new frmAPropos();
            frmAPropos.MdiParent = this;
            frmAPropos.Show();
        }

        #endregion
        #region Boutons

        /// <summary>
        /// After a client is picked, its number is written into the field and the field's
        /// Validating handler is called directly with null arguments. The selection therefore goes
        /// through the same path as typing the number.
        /// </summary>
        private void btnRechercheClient_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheClient _frm = new Comptabilite.frmRechercheClient(false, true);
            _frm.ShowDialog();
            if (_frm.ClientSelectionne != null)
            {
                txtNumeroClient.Text = _frm.ClientSelectionne.Numero;
                txtNumeroClient_Validating(null, null);
            }
        }

        /// <summary>
        /// A blank vendor field clears the vendor, then refreshes only if a client number is still
        /// entered; otherwise the typed text is resolved to a user.
        /// </summary>
        private void txtVendeur_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtVendeur.Text))
            {
                lblNomVendeur.ResetText();
                vendeurEnCours = null;
                if (!string.IsNullOrWhiteSpace(txtNumeroClient.Text))
                    Afficher();
                return;
            }

            // Choosing a vendor drops any reference-number filter: the box is cleared and
            // reference goes back to "0".
            txtNoRef.ResetText();
            reference = "0";

            // GetUsagerIndetermine receives the raw text. On a match, the box is rewritten to that
            // user's NoVendeur, the name label is filled and the list refreshes. With no match,
            // vendeurEnCours is null and Afficher is not called.
            vendeurEnCours = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeur.Text);
            if (vendeurEnCours != null)
            {
                txtVendeur.Text = vendeurEnCours.NoVendeur;
                lblNomVendeur.Text = vendeurEnCours.NomUsager;
                Afficher();
            }
        }

        private void btnRechercherVendeur_Click(object sender, EventArgs e)
        {
            // Same pick-then-validate pattern as the client search: the chosen NoVendeur goes into
            // the field and txtVendeur_Validating runs with null arguments.
            frmRechercheUsagers _frm = new frmRechercheUsagers(true);
            _frm.ShowDialog();
            if (_frm.usagerSelectionne != null)
            {
                txtVendeur.Text = _frm.usagerSelectionne.NoVendeur;
                txtVendeur_Validating(null, null);
            }
        }

        private void txtNoRef_Click(object sender, EventArgs e)
        {
            // Selecting all on click lets a new reference number replace the old one as soon as
            // typing starts.
            txtNoRef.SelectAll();
        }

        private void txtNoRef_Validating(object sender, CancelEventArgs e)
        {
            // A non-blank reference takes over the search. Client and vendor text, their labels,
            // the ribbon client input box and both current-entity fields are cleared before
            // Afficher runs. A blank box changes nothing.
            if (!string.IsNullOrWhiteSpace(txtNoRef.Text))
            {
                qitmClient.InputBox.ResetText();
                txtNumeroClient.ResetText();
                lblNomClient.ResetText();
                lblNomVendeur.ResetText();
                txtVendeur.ResetText();
                clientEnCours = null;
                vendeurEnCours = null;
                Afficher();
                return;
            }
        }

        #endregion
        #region Recherche

        /// <summary>
        /// Editing a client passes two gates: the FicheClient permission on the PIN user, then
        /// frmAutorisation.Autoriser for "FicheClient", which runs after Auth.Usager has been set.
        /// </summary>
        private void btnModifier_Click(object sender, EventArgs e)
        {
            frmSaisirNip _frm = new frmSaisirNip("");
            _frm.ShowDialog();
            if (_frm.UsagerSelectionne == null)
                return;

            if (!_frm.UsagerSelectionne.Permissions.FicheClient)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Access denied";
                else
                    msg = "Accès refusé";
                MessageBox.Show(msg, "Attention");
                return;
            }
            Auth.Usager = _frm.UsagerSelectionne;
            // If authorization fails, Auth.Usager is cleared before the method returns.
            if (!frmAutorisation.Autoriser(@"FicheClient", @""))
            {
                Auth.Usager = null;
                return;
            }

            string client = txtNumeroClient.Text.Trim();

            frmLstTransac.Hide();
            // The client form is preset with the trimmed searched number and the fermer after-save
            // action.
            Comptabilite.frmClient _frmClient = new Comptabilite.frmClient(Comptabilite.frmClient.Module.client, txtNumeroClient.Text.Trim(), Comptabilite.frmClient.ActionApresEnregistrement.fermer);
            _frmClient.ShowDialog();
            // A non-blank NumeroClientSelectionne on return is written back and revalidated, so
            // the search follows the client from the form.
            if (!string.IsNullOrWhiteSpace(_frmClient.NumeroClientSelectionne))
            {
                txtNumeroClient.Text = _frmClient.NumeroClientSelectionne;
                txtNumeroClient_Validating(null, null);
            }
            Auth.Usager = null;
        }

        private void nudDernierMois_ValueChanged(object sender, EventArgs e)
        {
            // While chargementInitial is true, value changes neither clear the reference nor
            // refresh the list.
            if (chargementInitial)
                return;

            txtNoRef.ResetText();
            // Convert.ToInt32 on the decimal Value rounds to the nearest integer, with ties going
            // to the even one: 2.5 gives 2 and 3.5 gives 4.
            dernierMois = Convert.ToInt32(nudDernierMois.Value);
            Afficher();
        }

        #endregion
        #region Menu

        /// <summary>
        /// New quote: only the Facturation flag is accepted here, whereas the invoice handlers also
        /// accept FactureDirecte.
        /// </summary>
        private void mnuNouvelleSoum_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmSaisirNip _frm = new frmSaisirNip("");
            _frm.ShowDialog();
            if (_frm.UsagerSelectionne == null)
                return;

            if (!_frm.UsagerSelectionne.Permissions.Facturation)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Access denied";
                else
                    msg = "Accès refusé";
                MessageBox.Show(msg, "Attention");
                return;
            }
            Auth.Usager = _frm.UsagerSelectionne;
            // With no current client, the quote opens for client id 0 and both the inactive check
            // and the division check are skipped.
            if (clientEnCours == null)
            {
                frmLstTransac.Hide();
                pnlTransaction.Visible = false;

                frmTransaction2 frmTransac;

                frmTransac = new frmTransaction2(Entites.Transaction.TypeDeTransaction.soumission, 0, 0);

                // Any MDI child named frmHoraire is put back to the Normal window state before the
                // modal transaction form opens.
                foreach (Form form in this.MdiChildren)
                {
                    if (form.Name == "frmHoraire") form.WindowState = FormWindowState.Normal;
                }
                frmTransac.ShowDialog();
                Auth.Usager = null;
                return;
            }
            // The active check and the division rule here apply to clientEnCours, the client
            // chosen in the search fields.
            if (!clientEnCours.Actif)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "This customer is inactive";
                else
                    msg = "Ce client est inactif";
                MessageBox.Show(msg, "Attention");
                Auth.Usager = null;
                return;
            }
            // Vérifier si le client a une division autorisée
            List<Entites.Usager.Division> userDivisions = null;
            Entites.Parametre pmt = new Entites.Parametre();
            if (pmt.FacturationParDivision)
            {
                // Same division rule as in the direct-invoice handler: a shared division or a
                // client with no divisions lets the quote proceed.
                userDivisions = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id);
                bool allowed = false;
                List<Comptabilite.Client.Division> cltDivs = Singleton.GetInstance.GetDatabase.GetClient.GetLstDivisionsParClient(clientEnCours.IdClient);
                foreach (Comptabilite.Client.Division div_client in cltDivs)
                {
                    if (userDivisions.Exists(d => d.IdDivision == div_client.IdDivision))
                    {
                        allowed = true;
                        break;
                    }
                }

                if (cltDivs.Count == 0)
                    allowed = true;

                if (!allowed)
                {
                    List<Entites.Division> lstDivisions = Singleton.GetInstance.GetDatabase.GetDivision.GetLstDivisionsPourAffichage(false);
                    string str_div = string.Empty;
                    // Example: client divisions 2 and 5, named A and B, give "A, B"; if 5 is
                    // absent from the display list, the text is just "A".
                    cltDivs.ForEach(d =>
                    {
                        Entites.Division div = lstDivisions.Find(dd => dd.IdDivision == d.IdDivision);
                        if (div == null)
                            return;
                        if (string.IsNullOrWhiteSpace(str_div))
                            str_div = div.Nom;
                        else
                            str_div = str_div + ", " + div.Nom;
                    });

                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You are not allowed to generate new transactions for this customer because it is not part of your division. Customer Division : " + str_div;
                    else
                        msg = "Vous n'êtes pas autorisé à générer de nouvelles transactions pour ce client car il ne fait pas partie de votre division. Division du client : " + str_div;

                    MessageBox.Show(msg, "Attention");
                    // The refusal clears Auth.Usager before it returns.
                    Auth.Usager = null;
                    return;
                }
            }
            frmTransaction2 _trans;

            _trans = new frmTransaction2(TypeDeTransaction.soumission, clientEnCours.IdClient, 0);

            foreach (Form form in this.MdiChildren)
            {
                if (form.Name == "frmHoraire") form.WindowState = FormWindowState.Normal;
            }

            // In this branch the panel and list are hidden only after every check passes, so a
            // refusal leaves the search results on screen.
            frmLstTransac.Hide();
            pnlTransaction.Visible = false;

            _trans.ShowDialog();
            Auth.Usager = null;
        }

        /// <summary>
        /// Counterpart of mnuNouvelleSoum_MenuItemActivated, with the same gates and division rule,
        /// opening frmTransaction2 with TypeDeTransaction.bonDeVente.
        /// </summary>
        private void mnuNouveauBv_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmSaisirNip _frm = new frmSaisirNip("");
            _frm.ShowDialog();
            if (_frm.UsagerSelectionne == null)
                return;

            if (!_frm.UsagerSelectionne.Permissions.Facturation)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Access denied";
                else
                    msg = "Accès refusé";
                MessageBox.Show(msg, "Attention");
                return;
            }
            Auth.Usager = _frm.UsagerSelectionne;
            // With no current client, the form opens for client id 0 without the active or
            // division checks.
            if (clientEnCours == null)
            {
                frmLstTransac.Hide();
                pnlTransaction.Visible = false;
                frmTransaction2 frmTransac;
                frmTransac = new frmTransaction2(TypeDeTransaction.bonDeVente, 0, 0);

                foreach (Form form in this.MdiChildren)
                {
                    if (form.Name == "frmHoraire") form.WindowState = FormWindowState.Normal;
                }
                frmTransac.ShowDialog();
                Auth.Usager = null;
                return;
            }
            if (!clientEnCours.Actif)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "This customer is inactive";
                else
                    msg = "Ce client est inactif";
                MessageBox.Show(msg, "Attention");
                Auth.Usager = null;
                return;
            }

            // Vérifier si le client a une division autorisée
            List<Entites.Usager.Division> userDivisions = null;
            Entites.Parametre pmt = new Entites.Parametre();
            if (pmt.FacturationParDivision)
            {
                // Division rule as above, keyed on Auth.Usager.Id and clientEnCours.IdClient.
                userDivisions = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id);
                bool allowed = false;
                List<Comptabilite.Client.Division> cltDivs = Singleton.GetInstance.GetDatabase.GetClient.GetLstDivisionsParClient(clientEnCours.IdClient);
                foreach (Comptabilite.Client.Division div_client in cltDivs)
                {
                    if (userDivisions.Exists(d => d.IdDivision == div_client.IdDivision))
                    {
                        allowed = true;
                        break;
                    }
                }

                if (cltDivs.Count == 0)
                    allowed = true;

                if (!allowed)
                {
                    List<Entites.Division> lstDivisions = Singleton.GetInstance.GetDatabase.GetDivision.GetLstDivisionsPourAffichage(false);
                    string str_div = string.Empty;
                    cltDivs.ForEach(d =>
                    {
                        Entites.Division div = lstDivisions.Find(dd => dd.IdDivision == d.IdDivision);
                        if (div == null)
                            return;
                        if (string.IsNullOrWhiteSpace(str_div))
                            str_div = div.Nom;
                        else
                            str_div = str_div + ", " + div.Nom;
                    });

                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You are not allowed to generate new transactions for this customer because it is not part of your division. Customer Division : " + str_div;
                    else
                        msg = "Vous n'êtes pas autorisé à générer de nouvelles transactions pour ce client car il ne fait pas partie de votre division. Division du client : " + str_div;

                    MessageBox.Show(msg, "Attention");
                    // The refusal releases the PIN user before returning, as in the other
                    // refusals.
                    Auth.Usager = null;
                    return;
                }
            }

            frmTransaction2 _trans;
            _trans = new frmTransaction2(TypeDeTransaction.bonDeVente, clientEnCours.IdClient, 0);

            foreach (Form form in this.MdiChildren)
            {
                if (form.Name == "frmHoraire") form.WindowState = FormWindowState.Normal;
            }
            // Panel and list are hidden only after the checks pass, the same order as in the quote
            // handler.
            frmLstTransac.Hide();
            pnlTransaction.Visible = false;

            _trans.ShowDialog();
            Auth.Usager = null;
        }

        /// <summary>
        /// Menu form of the direct invoice. The confirmation form is preset to clientEnCours's
        /// number when a client is selected, otherwise to NoClientAcomba.
        /// </summary>
        private void mnuNouevelleFacture_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();

            frmSaisirNip _frm = new frmSaisirNip("");
            _frm.ShowDialog();
            if (_frm.UsagerSelectionne == null)
                return;

            if (!_frm.UsagerSelectionne.Permissions.Facturation && !_frm.UsagerSelectionne.Permissions.FactureDirecte)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Access denied";
                else
                    msg = "Accès refusé";
                MessageBox.Show(msg, "Attention");
                return;
            }
            Auth.Usager = _frm.UsagerSelectionne;

            string noclient = string.Empty;
            if (clientEnCours == null)
                noclient = Entites.Singleton.GetInstance.Parametre.NoClientAcomba;
            else
                noclient = clientEnCours.Numero;

            // An inactive current client is refused before the confirmation dialog opens.
            if (clientEnCours != null)
                if (!clientEnCours.Actif)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "This customer is inactive";
                    else
                        msg = "Ce client est inactif";
                    MessageBox.Show(msg, "Attention");
                    Auth.Usager = null;
                    return;
                }

            frmConfirmerClient _clt = new frmConfirmerClient(noclient);
            _clt.ShowDialog();
            if (_clt.ClientSelectionne == null)
            {
                Auth.Usager = null;
                return;
            }
            // The client returned by the dialog is checked again on its own, because the division
            // rule and the new transaction both use it rather than clientEnCours.
            if (!_clt.ClientSelectionne.Actif)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "This customer is inactive";
                else
                    msg = "Ce client est inactif";
                MessageBox.Show(msg, "Attention");
                Auth.Usager = null;
                return;
            }
            // Vérifier si le client a une division autorisée
            List<Entites.Usager.Division> userDivisions = null;
            Entites.Parametre pmt = new Entites.Parametre();
            if (pmt.FacturationParDivision)
            {
                userDivisions = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id);
                bool allowed = false;
                // Division lookup uses the confirmed client's IdClient, not clientEnCours.
                List<Comptabilite.Client.Division> cltDivs = Singleton.GetInstance.GetDatabase.GetClient.GetLstDivisionsParClient(_clt.ClientSelectionne.IdClient);
                foreach (Comptabilite.Client.Division div_client in cltDivs)
                {
                    if (userDivisions.Exists(d => d.IdDivision == div_client.IdDivision))
                    {
                        allowed = true;
                        break;
                    }
                }
                if (cltDivs.Count == 0)
                    allowed = true;

                if (!allowed)
                {
                    List<Entites.Division> lstDivisions = Singleton.GetInstance.GetDatabase.GetDivision.GetLstDivisionsPourAffichage(false);
                    string str_div = string.Empty;
                    cltDivs.ForEach(d =>
                    {
                        Entites.Division div = lstDivisions.Find(dd => dd.IdDivision == d.IdDivision);
                        if (div == null)
                            return;
                        if (string.IsNullOrWhiteSpace(str_div))
                            str_div = div.Nom;
                        else
                            str_div = str_div + ", " + div.Nom;
                    });

                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You are not allowed to generate new transactions for this customer because it is not part of your division. Customer Division : " + str_div;
                    else
                        msg = "Vous n'êtes pas autorisé à générer de nouvelles transactions pour ce client car il ne fait pas partie de votre division. Division du client : " + str_div;

                    MessageBox.Show(msg, "Attention");
                    // The refusal clears Auth.Usager before it returns.
                    Auth.Usager = null;
                    return;
                }
            }
            // The transaction type is factureDirecte, the same as the ribbon direct-invoice item.
            frmTransaction2 _trans = new frmTransaction2(Entites.Transaction.TypeDeTransaction.factureDirecte, _clt.ClientSelectionne.IdClient, 0);
            _trans.ShowDialog();
            Auth.Usager = null;
        }

        private void mnuSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
        }

        private void mnuReinitialiser_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            ReinitialiserRecherche();
        }

        private void mnuAfficherTransactions_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Afficher();
        }

        private void txtLivreA_Validating(object sender, CancelEventArgs e)
        {
            // Acts only while the transaction panel is shown and the field has text; like the
            // vendor field, it drops the reference filter before refreshing.
            if (!pnlTransaction.Visible || string.IsNullOrWhiteSpace(txtLivreA.Text))
                return;
            txtNoRef.ResetText();
            reference = "0";
            Afficher();
        }

        #endregion

        /// <summary>
        /// No PIN: the counter user is put into Auth.Usager, frmHoraire children are restored to
        /// Normal, then frmLivraisonNonSorti is shown modally.
        /// </summary>
        private void qitmLivraisonNonSorti_ItemActivated(object sender, QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();
            Auth.Usager = Auth.UsagerComptoir;
            frmLivraisonNonSorti _frm = new frmLivraisonNonSorti();
            foreach (Form form in this.MdiChildren)
            {
                if (form.Name == "frmHoraire") form.WindowState = FormWindowState.Normal;
            }
            _frm.ShowDialog();
            Auth.Usager = null;
        }

        /// <summary>
        /// Goods returns need the GestionEntrepot permission rather than a billing one; the PIN
        /// user is held in Auth.Usager only while frmRetourStock is open.
        /// </summary>
        private void qitmRetourMarchandises_ItemActivated(object sender, QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();

            frmSaisirNip _frm = new frmSaisirNip("");
            _frm.ShowDialog();
            if (_frm.UsagerSelectionne == null)
                return;

            if (!_frm.UsagerSelectionne.Permissions.GestionEntrepot)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Access denied";
                else
                    msg = "Accès refusé";
                MessageBox.Show(msg, "Attention");
                return;
            }
            Auth.Usager = _frm.UsagerSelectionne;

            frmRetourStock _frmrtr = new frmRetourStock();
            _frmrtr.ShowDialog();
            Auth.Usager = null;
        }
    }
}
