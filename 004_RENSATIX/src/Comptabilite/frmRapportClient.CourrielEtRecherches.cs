/*
 * Event handlers for the client report form. The email-statement handler checks the selected
 * report and date, completes a one-sided client range, and queries statement rows. It drops
 * clients whose rows net to zero, builds one Client per remaining client id with a computed
 * balance and, for companies, an accounting contact email, then opens the automatic email dialog.
 * The search-button handlers open a modal search form and write the selection into a text box.
 * Most Validating handlers run only while the box's Modified flag is set, and look the typed code
 * up in the database. The search buttons set that flag and call the Validating handler themselves
 * with null arguments. Project boxes keep the display name in Text and the project id in Tag.
 */
using Dapper;
using DevExpress.DataProcessing.InMemoryDataProcessor;
using DevExpress.Pdf.Native;
using DevExpress.XtraPrinting.Native;
using MySql.Data.MySqlClient;
using RENSATIX.Entites;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using DevExpress.Office.Utils;
using DevExpress.XtraReports.Parameters;
using ControlesRensatix;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Comptabilite.Client.RapportClient;

namespace RENSATIX.Comptabilite
{
    /// <summary>
    /// Formulaire pour imprimer des rapports sur les clients
    /// </summary>
    public partial class frmRapportClient: Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Évènement quand l'utilisateur clique sur envoyer par courriel.
        /// </summary>
        private void qitmEnvoyerCourriel_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // SelectedIndex is -1 when no report is selected, so the handler stops here with a
            // bilingual warning.
            if (!(lstBoxRapport.SelectedIndex > -1))
            {
                string message;
                if (Langue.IsAnglais()) message = "You must select a report from the list of reports";
                else message = "Vous devez sélectionner un rapport dans la liste des rapports";
                MessageBox.Show(message, "Attention");
                return;
            }

            // An empty date text is rejected, and so is a date equal to January 1 of year 1, which
            // the code treats as no date.
            if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) || dtpDate.Date.Date == new DateTime(1, 1, 1).Date)
            {
                string message;
                if (Langue.IsAnglais()) message = "You must select a date";
                else message = "Vous devez sélectionner une date";
                MessageBox.Show(message, "Attention");
                return;
            }

            // The wait cursor stays on through all the database calls below and is reset just
            // before the email dialog opens.
            this.Cursor = Cursors.AppStarting;

            // When only one end of the client range is filled, it is copied into the other, so one
            // client number becomes a range of one client. For example, From "1042" with an empty
            // To becomes 1042 to 1042. The text boxes are changed, so the user sees the copied
            // value.
            if (!string.IsNullOrWhiteSpace(txtClientDe.Text) && string.IsNullOrWhiteSpace(txtClientA.Text)) txtClientA.Text = txtClientDe.Text;
            else if (string.IsNullOrWhiteSpace(txtClientDe.Text) && !string.IsNullOrWhiteSpace(txtClientA.Text)) txtClientDe.Text = txtClientA.Text;

            // The project filter comes from txtProjet.Tag, which the project handlers set to the
            // project id. A null Tag means no project, and 0 is passed to the query and to the
            // dialog.
            ProjetContracteur proj = null;
            if (txtProjet.Tag != null) proj = Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(Convert.ToInt32(txtProjet.Tag));

            // Sorting is by client number unless the name radio button is checked.
            var triePar = TriePar.numero;
            if (rdnTrierNomClient.Checked) triePar = TriePar.nom;
            // The query receives the date without its time, the trimmed client range, the sort
            // order, the branch id from cmbSuccursale, and the project id or 0.
            List<RapportClient> lstResult = Singleton.GetInstance.GetDatabase.GetRapportClient.GetEtatDeCompte(dtpDate.Date.Date, txtClientDe.Text.Trim(), txtClientA.Text.Trim(), triePar, Convert.ToInt32(cmbSuccursale.SelectedValue), false, proj != null ? proj.Id : 0);

            // Ne pas imprimer les comptes à crédit
            if (chkNePasImpCompteCrediteur.Checked) NePasImprimerCompteCrediteur(lstResult);

            //Si les transactions d'un client deviennent egaux a 0 on enleve cette ligne
            foreach (var pair in lstResult.GroupBy(c => c.IdClient))
            {
                // A client is removed when the sum of Montant minus Paye over all its rows is
                // zero. For example, rows (100, 100) and (50, 50) give 0 and are removed. GroupBy
                // builds its groups when the loop starts, so RemoveAll on lstResult does not
                // disturb this loop.
                if (pair.ToList().Sum(c => c.Montant - c.Paye) == 0) lstResult.RemoveAll(c => c.IdClient == pair.Key);
            }

            MethodesComptabilite.HandleZeroResult(lstResult, txtClientDe.Text, txtClientA.Text);

            List<Client> lstClients = new List<Client>();
            // Each remaining client id becomes one group, and so one Client in the list sent to
            // the dialog.
            IEnumerable<IGrouping<int, RapportClient>> lstIns = lstResult.GroupBy(ins => ins.IdClient);
            foreach (var item in lstIns)
            {
                // Solde is set on the loaded Client object, and for companies so is Courriel.
                // Neither is written back here; both only feed the dialog.
                Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(item.Key, null, null, true);

                List<RapportClient> lstTransaction = item.ToList().FindAll(r => r.TypeTransaction == RapportClient.Type.transaction);
                List<RapportClient> lstDepot = item.ToList().FindAll(r => r.TypeTransaction == RapportClient.Type.depot);

                // Balance is the sum of Solde over transaction rows minus the sum of Montant over
                // deposit rows. Rows of any other type are ignored. For example, transactions with
                // Solde 300 and 150 and a deposit of 200 give 250.
                client.Solde = lstTransaction.Sum(t => t.Solde) - lstDepot.Sum(d => d.Montant);

                // For company clients, the email is replaced by the first non-blank email among
                // the accounting contacts, or an empty string if there is none. Other client types
                // keep the email loaded with the client.
                if (client.TypeDeClient == Client.TypeClient.compagnie)
                {
                    List<Client.Contact> lst = Singleton.GetInstance.GetDatabase.GetClient.GetLstContactsParClientEtDepartement(item.Key, Parametre.TypeContact.comptabilite);
                    if (lst.Count(c => !string.IsNullOrWhiteSpace(c.Courriel)) > 0) client.Courriel = lst.First(c => !string.IsNullOrWhiteSpace(c.Courriel)).Courriel;
                    else client.Courriel = string.Empty;
                }

                lstClients.Add(client);
            }

            this.Cursor = Cursors.Default;
            // The dialog gets the clients, the entity kind "client", the statement attachment
            // kind, the chosen date, the cycle number, the branch, the group-by-project option and
            // the project id or 0.
            frmEnvoyerCourrielAutomatique frm = new frmEnvoyerCourrielAutomatique(lstClients, frmEnvoyerCourrielAutomatique.Entities.client, frmEnvoyerCourrielAutomatique.PieceJointe.etatDeCompte, dtpDate.Date, Convert.ToInt32(numCycle.Value), Convert.ToInt32(cmbSuccursale.SelectedValue), chkGrouperParProjet.Checked, proj != null ? proj.Id : 0);
            frm.ShowDialog();
        }

        /// <summary>
        /// Fills only the upper bound of the range. Closing the search without a selection leaves
        /// the box unchanged.
        /// </summary>
        private void btnRechercherClientA_Click(object sender, EventArgs e)
        {
            frmRechercheClient frm = new frmRechercheClient(false, true);
            frm.ShowDialog();
            if (frm.ClientSelectionne == null) return;
            txtClientA.Text = frm.ClientSelectionne.Numero;
        }

        /// <summary>
        /// Copies From into To only when To is empty. Unlike the email handler, it never copies To
        /// into From.
        /// </summary>
        private void txtClientDeReleve_Validating(object sender, CancelEventArgs e)
        {
            if(!string.IsNullOrWhiteSpace(txtClientDeReleve.Text) && string.IsNullOrWhiteSpace(txtClientAReleve.Text))
                txtClientAReleve.Text = txtClientDeReleve.Text;
        }

        /// <summary>
        /// Sets From and also fills To when To is empty, so an upper bound the user already entered
        /// is kept.
        /// </summary>
        private void btnRechercherClientDeReleve_Click(object sender, EventArgs e)
        {
            frmRechercheClient frm = new frmRechercheClient(false, true);
            frm.ShowDialog();
            if (frm.ClientSelectionne == null) return;
            txtClientDeReleve.Text = frm.ClientSelectionne.Numero;
            if (string.IsNullOrWhiteSpace(txtClientAReleve.Text))
                txtClientAReleve.Text = frm.ClientSelectionne.Numero;
        }

        private void btnRechercherClientAReleve_Click(object sender, EventArgs e)
        {
            frmRechercheClient frm = new frmRechercheClient(false, true);
            frm.ShowDialog();
            if (frm.ClientSelectionne == null) return;
            txtClientAReleve.Text = frm.ClientSelectionne.Numero;
        }

        /// <summary>
        /// Same rule as for the statement range: an empty To takes the value of From.
        /// </summary>
        private void txtClientDeListe_Validating(object sender, CancelEventArgs e)
        {
            if(!string.IsNullOrWhiteSpace(txtClientDeListe.Text) && string.IsNullOrWhiteSpace(txtClientAListe.Text))
                txtClientAListe.Text = txtClientDeListe.Text;
        }

        /// <summary>
        /// Sets From and fills To only when it is empty.
        /// </summary>
        private void btnRechercherClientDeListe_Click(object sender, EventArgs e)
        {
            frmRechercheClient frm = new frmRechercheClient(false, true);
            frm.ShowDialog();
            if (frm.ClientSelectionne == null) return;
            txtClientDeListe.Text = frm.ClientSelectionne.Numero;
            if (string.IsNullOrWhiteSpace(txtClientAListe.Text))
                txtClientAListe.Text = frm.ClientSelectionne.Numero;
        }

        private void btnRechercherClientAListe_Click(object sender, EventArgs e)
        {
            frmRechercheClient frm = new frmRechercheClient(false, true);
            frm.ShowDialog();
            if (frm.ClientSelectionne == null) return;
            txtClientAListe.Text = frm.ClientSelectionne.Numero;
        }

        /// <summary>
        /// Works on txtVendeurListe. The Modified guard skips the lookup when the text was not
        /// edited since the last validation. An empty box only clears the name label.
        /// </summary>
        private void txtVendeur_Validating(object sender, CancelEventArgs e)
        {
            if (!txtVendeurListe.Modified) return;

            if (string.IsNullOrWhiteSpace(txtVendeurListe.Text))
            {
                lblVendeur.ResetText();
            }
            else
            {
                // The trimmed entry is resolved by GetUsagerIndetermine. The box is then rewritten
                // to NomUsager, so a vendor number entered through the search button ends up
                // displayed as the user name.
                Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeurListe.Text.Trim());
                if (usager != null)
                {
                    txtVendeurListe.Text = usager.NomUsager;
                    lblVendeur.Text = String.Format("{0} {1}", usager.Prenom, usager.Nom);
                }
                else
                {
                    // When no user is found, the label is cleared, the box is tinted with
                    // Util.GetCouleurTextbox and its text is selected for retyping. TextChanged
                    // removes the tint on the next edit.
                    lblVendeur.ResetText();
                    txtVendeurListe.BackColor = Util.GetCouleurTextbox;
                    txtVendeurListe.Focus();
                    txtVendeurListe.SelectAll();
                }
                // Clearing the flag after a lookup keeps the same text from being looked up again
                // on the next focus change.
                txtVendeurListe.Modified = false;
            }
        }

        /// <summary>
        /// Enters the selected user's vendor number, marks the box modified and runs the validation
        /// directly. The validation does not use sender or e, so null arguments work.
        /// </summary>
        private void btnRechercherUsager_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers frm = new frmRechercheUsagers(true);
            frm.ShowDialog();
            if (frm.usagerSelectionne == null) return;
            txtVendeurListe.Text = frm.usagerSelectionne.NoVendeur;
            txtVendeurListe.Modified = true;
            txtVendeur_Validating(null, null);
        }

        /// <summary>
        /// Any text change, including one made by code, returns the background to the normal window
        /// color and removes the not-found tint.
        /// </summary>
        private void txtVendeurListe_TextChanged(object sender, EventArgs e)
        {
            txtVendeurListe.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Same lookup as txtVendeur_Validating, applied to the statement's vendor box and its
        /// label.
        /// </summary>
        private void txtVendeurReleve_Validating(object sender, CancelEventArgs e)
        {
            if (!txtVendeurReleve.Modified) return;

            if (string.IsNullOrWhiteSpace(txtVendeurReleve.Text))
            {
                lblVendeurReleve.ResetText();
            }
            else
            {
                Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeurReleve.Text.Trim());
                if (usager != null)
                {
                    txtVendeurReleve.Text = usager.NomUsager;
                    lblVendeurReleve.Text = String.Format("{0} {1}", usager.Prenom, usager.Nom);
                }
                else
                {
                    lblVendeurReleve.ResetText();
                    txtVendeurReleve.BackColor = Util.GetCouleurTextbox;
                    txtVendeurReleve.Focus();
                    txtVendeurReleve.SelectAll();
                }
                txtVendeurReleve.Modified = false;
            }
        }

        private void txtVendeurReleve_TextChanged(object sender, EventArgs e)
        {
            txtVendeurReleve.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Search button for the statement vendor. It sets the vendor number and the flag, then
        /// validates.
        /// </summary>
        private void btnRechercherVendeurReleve_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers frm = new frmRechercheUsagers(true);
            frm.ShowDialog();
            if (frm.usagerSelectionne == null) return;
            txtVendeurReleve.Text = frm.usagerSelectionne.NoVendeur;
            txtVendeurReleve.Modified = true;
            txtVendeurReleve_Validating(null, null);
        }

        /// <summary>
        /// Grouping by year forces per-transaction grouping off and disables it. It is enabled
        /// again only when both year and month are unchecked. For example, with year and month both
        /// checked, unchecking year keeps it disabled.
        /// </summary>
        private void chkGrouperParAnnee_CheckedChanged(object sender, EventArgs e)
        {
            if (chkGrouperParAnnee.Checked)
            {
                chkGroupeParTransaction.Checked = false;
                chkGroupeParTransaction.Enabled = false;
            }
            else if (!chkGrouperParAnnee.Checked && !chkGrouperParMois.Checked)
                chkGroupeParTransaction.Enabled = true;
        }

        /// <summary>
        /// Mirror of the year handler. Either time grouping excludes per-transaction grouping.
        /// </summary>
        private void chkGrouperParMois_CheckedChanged(object sender, EventArgs e)
        {
            if (chkGrouperParMois.Checked)
            {
                chkGroupeParTransaction.Checked = false;
                chkGroupeParTransaction.Enabled = false;
            }
            else if (!chkGrouperParAnnee.Checked && !chkGrouperParMois.Checked)
                chkGroupeParTransaction.Enabled = true;
        }

        /// <summary>
        /// The page break per vendor is available only when sorting by vendor number. Disabling it
        /// does not uncheck it.
        /// </summary>
        private void rdnTrierNumVendeur_CheckedChanged(object sender, EventArgs e)
        {
            chkSautPageVendeur.Enabled = rdnTrierNumVendeur.Checked;
        }

        /// <summary>
        /// "As of date" mode hides the end date and its labels, and changes the caption. It also
        /// unchecks the exclude-paid-invoices option before hiding it, so a hidden option cannot
        /// stay active.
        /// </summary>
        private void rdnGenererEnDateDu_CheckedChanged(object sender, EventArgs e)
        {
            if(rdnGenererEnDateDu.Checked)
            {
                label13.Visible = false;
                label9.Visible = false;
                dtpAu.Visible = false;

                label8.Text = Langue.IsAnglais() ? "Dated of" : "En date du";
                chkExclureFacturesPayees.Checked = false;
                chkExclureFacturesPayees.Visible = false;
            }
            else
            {
                // Period mode shows the end date and the exclude option again. The option is left
                // unchecked.
                label13.Visible = true;
                label9.Visible = true;
                dtpAu.Visible = true;

                label8.Text = Langue.IsAnglais() ? "Period from" : "Période de";
                chkExclureFacturesPayees.Visible = true;
            }
        }

        /// <summary>
        /// The flag is cleared and the label emptied before the lookup, so an unknown number leaves
        /// the label blank. The text is not changed or highlighted.
        /// </summary>
        private void txtFournisseurService_Validating(object sender, CancelEventArgs e)
        {
            if (!txtFournisseurService.Modified) return;
            txtFournisseurService.Modified = false;

            lblNomFournisseurService.ResetText();
            if (string.IsNullOrWhiteSpace(txtFournisseurService.Text)) return;

            var fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseurService.Text.Trim());
            if(fournisseur != null)
                lblNomFournisseurService.Text = fournisseur.NomAffichage;
        }

        private void btnRechercheFournisseurService_Click(object sender, EventArgs e)
        {
            // The search form gets dteDateDu's date. Only the first supplier selected is used.
            frmRechercheFournService2 frm = new frmRechercheFournService2(false, dteDateDu.Date, false, frmRechercheFournService2.AppelerPar.autre, true, false);
            frm.ShowDialog();
            if (frm.LstFournSelectionne == null || !(frm.LstFournSelectionne.Count > 0)) return;

            var fournisseur = frm.LstFournSelectionne[0];
            if (fournisseur != null)
            {
                txtFournisseurService.Text = fournisseur.Numero;
                txtFournisseurService.Modified = true;
                txtFournisseurService_Validating(null, null);
            }
        }

        /// <summary>
        /// Unlike the other lookups, the client number is passed here without trimming. A company
        /// shows its name; any other client type shows first name and last name, trimmed.
        /// </summary>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            if (!txtClient.Modified) return;
            txtClient.Modified = false;

            if (string.IsNullOrWhiteSpace(txtClient.Text))
            {
                lblClient.ResetText();
            }
            else
            {
                Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text);

                if (client != null)
                {
                    if (client.TypeDeClient == Client.TypeClient.compagnie)
                        lblClient.Text = client.Nom.Trim();
                    else
                        lblClient.Text = (client.Prenom + " " + client.Nom).Trim();
                }
                else
                {
                    // An unknown client number empties both the box and the label.
                    txtClient.Text = "";
                    lblClient.Text = "";
                }
            }
        }

        /// <summary>
        /// Sets the number and the flag, then validates directly so the label is filled.
        /// </summary>
        private void btnRechercheClient_Click(object sender, EventArgs e)
        {
            frmRechercheClient frm = new frmRechercheClient(false, true);
            frm.ShowDialog();
            if (frm.ClientSelectionne != null)
            {
                txtClient.Text = frm.ClientSelectionne.Numero;
                txtClient.Modified = true;
                txtClient_Validating(null, null);
            }
        }

        /// <summary>
        /// When the supplier is not found, the typed text stays and only the label is cleared.
        /// Focus returns to the box with its text selected. There is no tint, unlike the vendor
        /// boxes.
        /// </summary>
        private void txtFournisseur_Validating(object sender, CancelEventArgs e)
        {
            if (!txtFournisseur.Modified) return;
            txtFournisseur.Modified = false;

            if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
            {
                lblFournisseur.ResetText();
            }
            else
            {
                Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());

                if (fournisseur != null) lblFournisseur.Text = fournisseur.Nom;
                else
                {
                    lblFournisseur.ResetText();
                    txtFournisseur.Focus();
                    txtFournisseur.SelectAll();
                }
            }
        }

        /// <summary>
        /// Sets the supplier number and the flag, then validates.
        /// </summary>
        private void btnRechercherFourn_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false, false, false, false);
            frm.ShowDialog();
            if (frm.FournisseurSelectionne == null) return;
            txtFournisseur.Text = frm.FournisseurSelectionne.Numero;
            txtFournisseur.Modified = true;
            txtFournisseur_Validating(null, null);
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so e.NewValue holds the new state.
        /// Unchecked converts to false, and checked to true.
        /// </summary>
        private void chkInclureExclure_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Preferences are stored for the logged-in user, identified by Auth.Usager.Id.
            Usager.RapportColonne rptColonne = new Usager.RapportColonne(Auth.Usager.Id);
            // The item's "ID" column is cast to the column enum of the customer invoice list.
            Usager.RapportColonne.ListeFactureClient colonne = (Usager.RapportColonne.ListeFactureClient)Convert.ToInt16(((DataRowView)chkInclureExclure.Items[e.Index])["ID"]);

            // Each known column saves its include flag right away. An id not listed in the switch
            // saves nothing.
            switch (colonne)
            {
                case Usager.RapportColonne.ListeFactureClient.client:
                    rptColonne.UpdateListeFactureClientClient(Convert.ToBoolean(e.NewValue));
                    break;
                case Usager.RapportColonne.ListeFactureClient.commandeClient:
                    rptColonne.UpdateListeFactureClientCommandeClient(Convert.ToBoolean(e.NewValue));
                    break;
                case Usager.RapportColonne.ListeFactureClient.reference:
                    rptColonne.UpdateListeFactureClientReference(Convert.ToBoolean(e.NewValue));
                    break;
                case Usager.RapportColonne.ListeFactureClient.type:
                    rptColonne.UpdateListeFactureClientType(Convert.ToBoolean(e.NewValue));
                    break;
                case Usager.RapportColonne.ListeFactureClient.vendeur:
                    rptColonne.UpdateListeFactureClientVendeur(Convert.ToBoolean(e.NewValue));
                    break;
            }
        }

        /// <summary>
        /// The box shows the project name and Tag keeps the id. The email handler and the reports
        /// read that id from Tag.
        /// </summary>
        private void btnRechercherProjet_Click(object sender, EventArgs e)
        {
            frmRechercheProjet frm = new frmRechercheProjet(BO.ProjetClientRecherche.TypeProjet.contracteur);
            frm.ShowDialog();
            if(frm.IdProjet > 0)
            {
                ProjetContracteur proj = Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(frm.IdProjet);
                if(proj != null)
                {
                    txtProjet.Text = proj.Nom;
                    txtProjet.Tag = proj.Id;
                }
            }
        }

        /// <summary>
        /// An empty box clears Tag, which removes the project filter.
        /// </summary>
        private void txtProjet_Validating(object sender, CancelEventArgs e)
        {
            if (!txtProjet.Modified) return;
            txtProjet.Modified = false;

            if (string.IsNullOrWhiteSpace(txtProjet.Text))
            {
                txtProjet.Tag = null;
            }
            else
            {
                var listeProjContracteur = Singleton.GetInstance.GetDatabase.GetFacturation.GetListeProjetContracteurParNumeroEtNom(txtProjet.Text.Trim());
                // When several projects match the typed number or name, the search form opens
                // prefilled with that text. Cancelling leaves the typed text and the previous Tag
                // unchanged.
                if (listeProjContracteur.Count > 1)
                {
                    using (frmRechercheProjet frm = new frmRechercheProjet(BO.ProjetClientRecherche.TypeProjet.contracteur,txtProjet.Text.Trim()))
                    {
                        frm.ShowDialog();
                        if (frm.IdProjet > 0)
                        {
                            ProjetContracteur proj = Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(frm.IdProjet);
                            if (proj != null)
                            {
                                txtProjet.Text = proj.Nom;
                                txtProjet.Tag = proj.Id;
                            }
                        }
                    }
                }
                else if (listeProjContracteur.Count == 1)
                {
                    txtProjet.Text = listeProjContracteur[0].Nom;
                    txtProjet.Tag =listeProjContracteur[0].Id;
                }
                else
                {
                    string message = "Aucun projet trouvé";
                    if (Langue.IsAnglais()) message = "No project found";
                    MessageBox.Show(message, "Attention");
                    txtProjet.ResetText();
                    txtProjet.Tag = null;
                    txtProjet.Focus();
                }
            }
        }

        /// <summary>
        /// Same project search, filling the txtProjetAS box.
        /// </summary>
        private void btnRechercherProjetAS_Click(object sender, EventArgs e)
        {
            frmRechercheProjet frm = new frmRechercheProjet(BO.ProjetClientRecherche.TypeProjet.contracteur);
            frm.ShowDialog();
            if (frm.IdProjet > 0)
            {
                ProjetContracteur proj = Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(frm.IdProjet);
                if (proj != null)
                {
                    txtProjetAS.Text = proj.Nom;
                    txtProjetAS.Tag = proj.Id;
                }
            }
        }

        /// <summary>
        /// Same resolution as txtProjet_Validating for txtProjetAS: several matches open the
        /// search, one match is taken, none clears the box.
        /// </summary>
        private void txtProjetAS_Validating(object sender, CancelEventArgs e)
        {
            if (!txtProjetAS.Modified) return;
            txtProjetAS.Modified = false;

            if (string.IsNullOrWhiteSpace(txtProjetAS.Text))
            {
                txtProjetAS.Tag = null;
            }
            else
            {
                var listeProjContracteur = Singleton.GetInstance.GetDatabase.GetFacturation.GetListeProjetContracteurParNumeroEtNom(txtProjetAS.Text.Trim());
                if (listeProjContracteur.Count > 1)
                {
                    using (frmRechercheProjet frm = new frmRechercheProjet(BO.ProjetClientRecherche.TypeProjet.contracteur, txtProjetAS.Text.Trim()))
                    {
                        frm.ShowDialog();
                        if (frm.IdProjet > 0)
                        {
                            ProjetContracteur proj = Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(frm.IdProjet);
                            if (proj != null)
                            {
                                txtProjetAS.Text = proj.Nom;
                                txtProjetAS.Tag = proj.Id;
                            }
                        }
                    }
                }
                else if (listeProjContracteur.Count == 1)
                {
                    txtProjetAS.Text = listeProjContracteur[0].Nom;
                    txtProjetAS.Tag = listeProjContracteur[0].Id;
                }
                else
                {
                    string message = "Aucun projet trouvé";
                    if (Langue.IsAnglais()) message = "No project found";
                    MessageBox.Show(message, "Attention");
                    txtProjetAS.ResetText();
                    txtProjetAS.Tag = null;
                    txtProjetAS.Focus();
                }
            }
        }

        /// <summary>
        /// Project search for the txtProjetFactPmtRelever box.
        /// </summary>
        private void btnRechercherProjetFactPmtRelever_Click(object sender, EventArgs e)
        {
            frmRechercheProjet frm = new frmRechercheProjet(BO.ProjetClientRecherche.TypeProjet.contracteur);
            frm.ShowDialog();
            if (frm.IdProjet > 0)
            {
                ProjetContracteur proj = Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(frm.IdProjet);
                if (proj != null)
                {
                    txtProjetFactPmtRelever.Text = proj.Nom;
                    txtProjetFactPmtRelever.Tag = proj.Id;
                }
            }
        }

        /// <summary>
        /// Same three-way resolution for txtProjetFactPmtRelever, with Tag holding the chosen
        /// project id or null.
        /// </summary>
        private void txtProjetFactPmtRelever_Validating(object sender, CancelEventArgs e)
        {
            if (!txtProjetFactPmtRelever.Modified) return;
            txtProjetFactPmtRelever.Modified = false;

            if (string.IsNullOrWhiteSpace(txtProjetFactPmtRelever.Text))
            {
                txtProjetFactPmtRelever.Tag = null;
            }
            else
            {
                var listeProjContracteur = Singleton.GetInstance.GetDatabase.GetFacturation.GetListeProjetContracteurParNumeroEtNom(txtProjetFactPmtRelever.Text.Trim());
                if (listeProjContracteur.Count > 1)
                {
                    using (frmRechercheProjet frm = new frmRechercheProjet(BO.ProjetClientRecherche.TypeProjet.contracteur, txtProjetFactPmtRelever.Text.Trim()))
                    {
                        frm.ShowDialog();
                        if (frm.IdProjet > 0)
                        {
                            ProjetContracteur proj = Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(frm.IdProjet);
                            if (proj != null)
                            {
                                txtProjetFactPmtRelever.Text = proj.Nom;
                                txtProjetFactPmtRelever.Tag = proj.Id;
                            }
                        }
                    }
                }
                else if (listeProjContracteur.Count == 1)
                {
                    txtProjetFactPmtRelever.Text = listeProjContracteur[0].Nom;
                    txtProjetFactPmtRelever.Tag = listeProjContracteur[0].Id;
                }
                else
                {
                    string message = "Aucun projet trouvé";
                    if (Langue.IsAnglais()) message = "No project found";
                    MessageBox.Show(message, "Attention");
                    txtProjetFactPmtRelever.ResetText();
                    txtProjetFactPmtRelever.Tag = null;
                    txtProjetFactPmtRelever.Focus();
                }
            }
        }

        /// <summary>
        /// "Only entries" and "exclude entries" exclude each other. Unchecking the other box raises
        /// its handler, which does nothing on uncheck, so there is no loop.
        /// </summary>
        private void chkSeulementInscriptions_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSeulementInscriptions.Checked)
                chkExclureInscriptions.Checked = false;
        }

        /// <summary>
        /// Mirror of the rule above.
        /// </summary>
        private void chkExclureInscriptions_CheckedChanged(object sender, EventArgs e)
        {
            if (chkExclureInscriptions.Checked)
                chkSeulementInscriptions.Checked = false;
        }

        /// <summary>
        /// When disposing, frees the components container, if one exists, before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
