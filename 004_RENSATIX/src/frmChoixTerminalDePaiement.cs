/*
 * A dialog that lets the user pick one of three payment-terminal options and then either records
 * the choice and opens frmConfigurationTerminalPaiement, or, for the rdxVerifoneGlobalPayment
 * option not yet stored, writes an email request in the user's mail client. The constructor builds
 * the controls and then replaces the French designer text with English when Langue.IsAnglais() is
 * true. Continue checks the radio and checkbox choices, loads the client record, and sets
 * eSetTerminalPaiementClientEnCours; the configuration form opens modally only when that flag is
 * true. Once the choices pass those checks and no save or input step fails, the dialog closes.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Microsoft.VisualBasic;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmChoixTerminalDePaiement : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmContinuer;
        private Label lblInfo;
        private RadioButton rdxDejavooMonarksSolution;
        private RadioButton rdxVerifoneGlobalPayment;
        /// <summary>
        /// Hidden in the designer and shown only while rdxVerifoneGlobalPayment is checked; it
        /// holds the two mutually exclusive checkboxes that Continue reads for that option.
        /// </summary>
        private Flickering.CustomPanel pnlGlobalPayment;
        private Label label1;
        private CheckBox chkClientExistant;
        private CheckBox chkNouveauClient;
        private Label label3;
        private Label label2;
        /// <summary>
        /// It is hidden, starts checked and shares the form's container with the three visible
        /// radios, so none of them is checked when the form opens.
        /// </summary>
        private RadioButton radioButton1;
        private RadioButton rdxVerifoneMonarksSolution;

        /// <summary>
        /// ChargerTraduction must run after InitializeComponent, because it overwrites Text and
        /// Title values that InitializeComponent sets; in the reverse order the French designer
        /// text would win.
        /// </summary>
        public frmChoixTerminalDePaiement()
        {
            InitializeComponent();
            ChargerTraduction();
        }

        /// <summary>
        /// It has no French branch: the designer text is already French and is left as it is.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Payment terminal";
                qitmAnnuler.Title = "Cancel";
                qitmContinuer.Title = "Continue";
                lblInfo.Text = "Please select the payment solution you wish to set up from the choices below, then click Continue.";
                label1.Text = "Please check the option that best describes your situation from the two options below.";
                label2.Text = "New Global Payments customer";
                label3.Text = "Existing Global Payments customer";
                chkNouveauClient.Text = "We want to change our payment solution and chose Global Payments in order to benefit from the integration between payment terminals and Rensatix.";
                chkClientExistant.Text = "We are already a Global Payments customer and already use Global Payments terminals. We now want to use these terminals to benefit from integration with Rensatix.";
            }
        }

        private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// CheckedChanged fires on both radios when the selection moves, so picking another option
        /// hides the panel. The checkbox states are kept while the panel is hidden, but Continue
        /// only reads them when this radio is checked.
        /// </summary>
        private void rdxVerifoneGlobalPayment_CheckedChanged(object sender, EventArgs e)
        {
            if(rdxVerifoneGlobalPayment.Checked)
            {
                pnlGlobalPayment.Visible = true;
            }
            else
            {
                pnlGlobalPayment.Visible= false;
            }
        }

        private void qitmContinuer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // With no visible option selected, only a message is shown and the dialog stays open.
            if(!rdxVerifoneGlobalPayment.Checked && !rdxDejavooMonarksSolution.Checked && !rdxVerifoneMonarksSolution.Checked)
            {
                string message = "Veuillez sélectionner la solution de paiement que vous souhaitez configurer";
                if (Langue.IsAnglais()) message = "Please select the payment solution you wish to set up from the choices below";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                if (rdxVerifoneGlobalPayment.Checked)
                {
                    // The new-or-existing choice is required only for this option; returning here
                    // leaves the dialog open.
                    if (!chkNouveauClient.Checked && !chkClientExistant.Checked)
                    {
                        string pTitre = "Veuillez choisir si vous êtes un nouveau client ou un client existant de Global Payments";
                        if (Langue.IsAnglais()) pTitre = "Please select whether you are a new or existing Global Payments customer.";
                        MessageBox.Show(pTitre, "Attention");
                        return;
                    }
                }


                // The stored TerminalPaiement value is read first so each branch can skip the
                // database write when that value already matches the choice.
                UserSql.Client mClient = UserSql.GetInformationClient(Util.IdClientRensatix);
                // True means the configuration form opens at the end. It stays false on the email
                // path, so the dialog just closes after the mail client opens.
                bool eSetTerminalPaiementClientEnCours = false;
                
                if (rdxDejavooMonarksSolution.Checked)
                {
                    // When the stored value is nonzero, the pandapay type is written. When it is
                    // 0, nothing is written, the flag is set, and mClient.TerminalPaiement stays 0
                    // for the configuration form.
                    if(mClient.TerminalPaiement != 0)
                    {
                        eSetTerminalPaiementClientEnCours = UserSql.SetTerminalPaiementClientEnCours(Convert.ToInt16(TerminalPaiement.Type.pandapay), Util.IdClientRensatix);
                        if (!eSetTerminalPaiementClientEnCours)
                        {
                            string pTitre = "Une erreur est survenue. Si la situation persiste, veuillez communiquer avec le support de rensatix: support@rensatix.example";
                            if (Langue.IsAnglais()) pTitre = "An error has occurred. If the problem persists, please contact Rensatix support: support@rensatix.example";
                            MessageBox.Show(pTitre, "Attention");
                            // On a failed write the dialog stays open and mClient keeps its old
                            // value.
                            return;
                        }
                        // mClient is not reloaded, so this local update is what passes the new
                        // type to the configuration form.
                        mClient.TerminalPaiement = Convert.ToInt16(TerminalPaiement.Type.pandapay);
                    }
                    else
                    {
                        eSetTerminalPaiementClientEnCours = true;
                    }
                    
                }
                else if (rdxVerifoneMonarksSolution.Checked)
                {
                    // Example: a stored verifoneglobalpayment value differs, so
                    // verifonemonarksolution is written. A stored verifonemonarksolution value
                    // skips the write and only sets the flag.
                    if (!(mClient.TerminalPaiement == (Int16)TerminalPaiement.Type.verifonemonarksolution))
                    {
                        eSetTerminalPaiementClientEnCours = UserSql.SetTerminalPaiementClientEnCours(Convert.ToInt16(TerminalPaiement.Type.verifonemonarksolution), Util.IdClientRensatix);
                        if (!eSetTerminalPaiementClientEnCours)
                        {
                            string pTitre = "Une erreur est survenue. Si la situation persiste, veuillez communiquer avec le support de rensatix: support@rensatix.example";
                            if (Langue.IsAnglais()) pTitre = "An error has occurred. If the problem persists, please contact Rensatix support: support@rensatix.example";
                            MessageBox.Show(pTitre, "Attention");
                            return;
                        }
                        mClient.TerminalPaiement = Convert.ToInt16(TerminalPaiement.Type.verifonemonarksolution);
                    }
                    else
                    {
                        eSetTerminalPaiementClientEnCours = true;
                    }
                    
                }
                else if (rdxVerifoneGlobalPayment.Checked)
                {
                    // If this type is already stored, the flow goes straight to the configuration
                    // form. Otherwise an email is sent instead, the type is not saved and the flag
                    // stays false.
                    if (mClient != null && mClient.TerminalPaiement == Convert.ToInt16(TerminalPaiement.Type.verifoneglobalpayment))
                    {
                        eSetTerminalPaiementClientEnCours = true;
                        mClient.TerminalPaiement = Convert.ToInt16(TerminalPaiement.Type.verifoneglobalpayment);
                    }
                    else
                    {
                        string message = string.Empty;
                        if (chkNouveauClient.Checked)
                        {
                            message = "Votre application de messagerie s'ouvrira pour envoyer une demande à l'équipe de Rensatix afin d'utiliser les terminaux de Global Payments dans le système. Vous obtiendrez une réponse au courriel envoyé une fois votre demande traitée.";
                            if (Langue.IsAnglais()) message = "Your mailing app will open to send a request to the Rensatix team to use Global Payments terminals in the system. You will receive a reply to the email once your request has been processed.";
                            MessageBox.Show(message, "Attention");

                        }
                        else if (chkClientExistant.Checked)
                        {
                            message = "Votre application de messagerie s'ouvrira pour envoyer une demande à l'équipe de Rensatix afin d'utiliser les terminaux de Global Payments dans le système. Vous obtiendrez une réponse au courriel envoyé une fois votre demande traitée.";
                            if (Langue.IsAnglais()) message = "Your mailing app will open to send a request to the Rensatix team to use Global Payments terminals in the system. You will receive a reply to the email once your request has been processed.";
                            MessageBox.Show(message, "Attention");
                        }

                        string pObjet = string.Empty;
                        string pCorpscourriel = string.Empty;
                        // Built only so its Nom can be placed in the email body.
                        RENSATIX.Entites.Parametre.InfoCompagnie eInfoCompagnie = new RENSATIX.Entites.Parametre.InfoCompagnie(null, null, true);

                        if(chkNouveauClient.Checked)
                        {
                            pObjet = Langue.IsAnglais() ? "Rensatix - Payment terminal setup" : "Rensatix - Configuration terminaux de paiement" ;
                            if (Langue.IsAnglais()) pCorpscourriel = "Hi, " + Environment.NewLine + Environment.NewLine + "I am writing to you on behalf of " + eInfoCompagnie.Nom + " because we would like to use the Global Payments terminals integrated into Rensatix. We look forward to hearing from you when we can proceed with the configuration of the terminals." + Environment.NewLine + Environment.NewLine + "Sincerely, ";
                            else pCorpscourriel = "Bonjour, " + Environment.NewLine + Environment.NewLine + "Je vous écris au nom de " +  eInfoCompagnie.Nom + " car nous aimerons utiliser les terminaux de paiements Global Payments intégrés dans  Rensatix. Nous serons dans l'attente d'un retour de votre part lorsque nous pourrons procéder à la configuration des terminaux." + Environment.NewLine + Environment.NewLine + "Cordialement, ";

                            // Opens the mail client with the recipient list, subject and body. The
                            // remaining arguments are passed as null or false.
                            RENSATIX.Methodes.OuvrirClientDeMessagerieAvecPJs(new List<string>() { "support@rensatix.example" }, pObjet, pCorpscourriel, null, null, null, false, null);
                        }
                        else if (chkClientExistant.Checked)
                        {
                            string pTitre;
                            if (Langue.IsAnglais()) 
                            {
                                pTitre = "Merchant ID";
                                message = "Please enter your Global Payments Merchant ID (MID)";
                            }
                            else 
                            {
                                pTitre = "ID du marchand";
                                message = "Veuillez saisir votre ID Marchand de Global Payments (MID)";
                            }
                            // ShowDialog blocks, so StrAnswer is read only after the input box
                            // closes.
                            var input = new frmInputBox(pTitre, message, null);
                            input.ShowDialog();

                            // A blank or whitespace-only answer stops here, before any email is
                            // composed, and the dialog stays open.
                            if (String.IsNullOrWhiteSpace(input.StrAnswer))
                            {
                                string pTitre2 = "Votre ID Marchand de Global Payments est obligatoire";
                                if (Langue.IsAnglais()) pTitre2 = "Your Global Payments Merchant ID is required";
                                MessageBox.Show(pTitre2, "Attention");
                                return;
                            }
                         
                            pObjet = Langue.IsAnglais() ? "Rensatix - Payment terminal setup" : "Rensatix - Configuration terminaux de paiement";
                            // The merchant ID is placed in the body exactly as typed.
                            if (Langue.IsAnglais()) pCorpscourriel = "Hi, " + Environment.NewLine + Environment.NewLine + "We hereby confirm that our company " + eInfoCompagnie.Nom + " is currently a customer of Global Payments and previously used a standalone terminal." + Environment.NewLine + Environment.NewLine +"We have now replaced this terminal with one integrated into the Rensatix software and would like to take advantage of this integration for our payments." + Environment.NewLine + Environment.NewLine + "Here is our Global Payments MID: " + input.StrAnswer + Environment.NewLine + Environment.NewLine + "Sincerely, ";
                            else pCorpscourriel = "Bonjour, " + Environment.NewLine + Environment.NewLine + "Nous confirmons par la présente que notre entreprise " + eInfoCompagnie.Nom + " est actuellement cliente de Global Payments et utilisait auparavant un terminal autonome (non intégré dans Rensatix)." + Environment.NewLine + Environment.NewLine + "Nous voudrons maintenant utilisé un terminal intégré au logiciel Rensatix et voulons bénéficier de cette intégration pour la prise de nos paiements." + Environment.NewLine + Environment.NewLine + "Voici notre ID Marchand de Global Payments: " + input.StrAnswer + Environment.NewLine + Environment.NewLine + "Cordialement, ";
                            RENSATIX.Methodes.OuvrirClientDeMessagerieAvecPJs(new List<string>() { "support@rensatix.example" }, pObjet, pCorpscourriel, null, null, null, false, null);
                        }
                    }
                }

                // The configuration form is modal, so the Close below runs only after that form
                // has been dismissed.
                if (eSetTerminalPaiementClientEnCours)
                {
                    // The Int16 stored on mClient is cast back to the enum to pick which terminal
                    // type the configuration form sets up.
                    frmConfigurationTerminalPaiement eFrmConfigurationTerminalPaiement = new frmConfigurationTerminalPaiement((TerminalPaiement.Type)mClient.TerminalPaiement, true, null);
                    eFrmConfigurationTerminalPaiement.ShowDialog();
                }

                Close();
            }
        }

        /// <summary>
        /// Keeps the two checkboxes mutually exclusive. Clearing the other box fires its own
        /// handler, whose test then fails, so the handlers do not loop. Leaving both unchecked is
        /// allowed and is caught by Continue.
        /// </summary>
        private void chkNouveauClient_CheckedChanged(object sender, EventArgs e)
        {
            if(chkNouveauClient.Checked && chkClientExistant.Checked)
                chkClientExistant.Checked = false;
        }

        /// <summary>
        /// Mirror of chkNouveauClient_CheckedChanged, with the same guard against re-entry.
        /// </summary>
        private void chkClientExistant_CheckedChanged(object sender, EventArgs e)
        {
            if (chkClientExistant.Checked && chkNouveauClient.Checked)
                chkNouveauClient.Checked = false;
        }

        /// <summary>
        /// Clears all three visible radios when the form loads, so the first Continue with no click
        /// shows the selection message and pnlGlobalPayment stays hidden.
        /// </summary>
        private void frmChoixTerminalDePaiement_Load(object sender, EventArgs e)
        {
            rdxDejavooMonarksSolution.Checked = false;
            rdxVerifoneGlobalPayment.Checked = false;
            rdxVerifoneMonarksSolution.Checked = false;
        }
    }
}
