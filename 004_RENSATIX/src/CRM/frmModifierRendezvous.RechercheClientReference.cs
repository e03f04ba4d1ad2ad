/*
 * Partial form logic that fills the appointment's client, user and transaction-reference fields,
 * either from search or creation dialogs or from typed text checked on Validating. Each dialog
 * handler writes the chosen value into its text box, sets Modified and calls that box's Validating
 * handler directly, so typed and picked values go through one lookup path. The reference validator
 * loads a transaction and then feeds its client and seller back through the client and user
 * validators. Modified acts as a shared flag: a validator does nothing unless it is set, and
 * clears it after a lookup.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RENSATIX.CRM
{
    public partial class frmModifierRendezvous : QRibbonForm
    {
        #region Eventements

        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            // The client search dialog is modal, so ClientSelectionne is read only after it
            // closes; a null value leaves the field untouched.
            frmRechercheClient frm = new frmRechercheClient(false, true);
            frm.ShowDialog();
            if (frm.ClientSelectionne != null)
            {
                txtClient.Text = frm.ClientSelectionne.Numero;
                txtClient.Modified = true;
                // The handler ignores its sender and event arguments, so passing null is enough to
                // rerun the lookup and label update.
                txtClient_Validating(null, null);
            }
        }

        private void btnRechercherUsager2_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers frm = new frmRechercheUsagers();
            frm.ShowDialog();
            if (frm.usagerSelectionne != null)
            {
                txtUsager.Text = frm.usagerSelectionne.NomUsager;
                txtUsager.Modified = true;
                txtUsager_Validating(null, null);
            }
        }

        private void btnRechercherRef_Click(object sender, EventArgs e)
        {
            frmRechercheTransaction frm = new frmRechercheTransaction(false, false);
            frm.ShowDialog();
            // Only a positive id counts as a selection, so closing the dialog without choosing
            // does nothing.
            if (frm.IdTransactionSelectionne > 0)
            {
                // The dialog returns a transaction id, but the box holds the reference number, so
                // the id is converted before revalidating, which also fills client and user.
                txtReference.Text = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(frm.IdTransactionSelectionne,null,null,true).ToString();
                txtReference.Modified = true;
                txtReference_Validating(null, null);
            }
        }

        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            if (txtClient.Modified)
            {
                // Clearing the flag first means a second Validating on unchanged text skips the
                // database lookup.
                txtClient.Modified = false;
                if (String.IsNullOrWhiteSpace(txtClient.Text))
                {
                    // An empty or blank entry only clears the label; clientEnCours keeps its
                    // previous value.
                    lblClient.ResetText();
                }
                else
                {

                    Client cli = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim(), null, null);
                    if (cli != null)
                    {
                        // clientEnCours changes only on a successful lookup, so an invalid entry
                        // leaves the last valid client in place.
                        clientEnCours = cli;
                        // Companies show only Nom; any other client type shows "Prenom Nom".
                        if (cli.TypeDeClient == Client.TypeClient.compagnie)
                            lblClient.Text = cli.Nom;
                        else
                            lblClient.Text = cli.Prenom + " " + cli.Nom;
                        txtClient.Modified = false;

                    }
                    else
                    {
                        // An unknown client number is erased, and focus is returned to the box
                        // before the warning is shown.
                        txtClient.ResetText();
                        string msg;
                        if (Langue.IsAnglais())
                        {
                            msg = ("The customer name or ID entered is invalid");
                        }
                        else
                        {
                            msg = ("Le nom du client ou ID saisi n'est pas valide");
                        }

                        txtClient.Focus();
                        MessageBox.Show(msg, "Attention");
                    }

                }

            }
        }

        private void txtUsager_Validating(object sender, CancelEventArgs e)
        {
            if (txtUsager.Modified)
            {

                // Unlike the client validator, the flag is cleared inside the lookup branches, so
                // a blank entry leaves Modified set.
                if (String.IsNullOrWhiteSpace(txtUsager.Text))
                {
                    lblUsager.ResetText();
                }
                else
                {

                    Usager user = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsager.Text.Trim(), null, null);
                    if (user != null)
                    {
                        // The typed text is replaced by the found record's NomUsager, so any
                        // accepted form of input ends up shown the same way.
                        txtUsager.Text = user.NomUsager;
                        lblUsager.Text = user.Prenom + " " + user.Nom;
                        txtUsager.Modified = false;
                    }
                    else
                    {
                        // On failure the invalid text stays in the box, while the label is cleared
                        // and focus returns to it.
                        txtUsager.Modified = false;
                        lblUsager.ResetText();
                        string msg;
                        if (Langue.IsAnglais())
                        {
                            msg = ("The user or ID entered is invalid");
                        }
                        else
                        {
                            msg = ("Le nom d'usager ou ID saisi n'est pas valide");
                        }
                        MessageBox.Show(msg, "Attention");

                        txtUsager.Focus();
                    }

                }
            }
        }

        private void txtReference_Validating(object sender, CancelEventArgs e)
        {
            if (txtReference.Modified)
            {
                if (!String.IsNullOrWhiteSpace(txtReference.Text.Trim()))
                {
                    try
                    {
                        // Convert.ToInt32 throws on non-numeric or out-of-range text; the catch
                        // below turns that into the same warning as an unknown reference.
                        Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(txtReference.Text.ToString()), null, null);
                        if (trans == null)
                        {
                            string msg;
                            if (Langue.IsAnglais())
                            {
                                msg = ("You must enter a valid transaction reference");
                            }
                            else
                            {
                                msg = ("Vous devez saisir une référence de transaction valide");
                            }

                            MessageBox.Show(msg, "Attention");
                            txtReference.Focus();
                            // Returning early leaves Modified set, so the next Validating checks
                            // the reference again.
                            return;
                        }
                        txtReference.Modified = false;
                        // Client and seller come from the transaction, overwriting anything the
                        // user typed in those boxes.
                        txtClient.Text = (Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(trans.IdClient, null, null, true));
                        txtUsager.Text = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(trans.IdUsagerVendeur, null, null, true).NomUsager;
                        // Both flags must be set because each validator exits at once when its box
                        // is unmodified.
                        txtUsager.Modified = true;
                        txtClient.Modified = true;
                        txtClient_Validating(null, null);
                        txtUsager_Validating(null, null);

                    }
                    catch (Exception)
                    {
                        // Any exception in the try, including from the client or user lookups,
                        // ends up here with the reference warning.
                        string msg;
                        if (Langue.IsAnglais())
                        {
                            msg = ("You must enter a valid transaction reference");
                        }
                        else
                        {
                            msg = ("Vous devez saisir une référence de transaction valide");
                        }

                        MessageBox.Show(msg, "Attention");
                        txtReference.Focus();
                    }

                }
            }
        }

        private void qitmAjouterClient_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The creation form is seeded with the current client text and told to close after
            // saving.
            frmClient frm = new frmClient(frmClient.Module.client, txtClient.Text.Trim(), frmClient.ActionApresEnregistrement.fermer);
            frm.ShowDialog();
            // A blank NumeroClientSelectionne means nothing was saved, so the field is left
            // unchanged.
            if (!String.IsNullOrWhiteSpace(frm.NumeroClientSelectionne))
            {
                txtClient.Text = frm.NumeroClientSelectionne;
                txtClient.Modified = true;
                txtClient_Validating(null, null);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created resources and is disposed only on explicit
            // disposal, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
