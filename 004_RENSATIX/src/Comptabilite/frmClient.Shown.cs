/*
 * Backs the customer form's first display and several of its small event handlers. When the form
 * is first shown, it sets up the activity context according to the constructor variant held in
 * constructeurEnCours. That setup labels the activity, resolves the linked record's reference
 * through the database singleton (keyed by currentType and ActiviteEnCours.IdTypeActivite), loads
 * the notes and messages, enables the activity content and reruns the layout. A configuration flag
 * can then lock most customer fields, leaving the transport agreement as the only editable part.
 * Two background tasks poll flags, each under its own lock object, and animate two "saving in
 * progress" labels through BeginInvoke. The remaining handlers manage the keyword search
 * placeholder, the email button caption, the website and mail client shortcuts, activation key
 * emails and the EDI panel.
 */
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components.Tools.Editor;
using Qios.DevSuite.Components.Tools.PropertyGrid;
using Qios.DevSuite.Components.Tools.RichTextBox.DocumentRenderEngines.BulletPoints;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Net.Mail;
using static RENSATIX.Comptabilite.Client.Activite;
using DevExpress.XtraBars.Docking;
using ControlesRensatix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using RENSATIX.Entites;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraPrinting;
using System.Diagnostics;
using Microsoft.Win32.SafeHandles;
using ClosedXML.Excel;
using System.Drawing.Text;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraEditors.Repository;
using Compte = RENSATIX.Entites.Compte;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraEditors.Mask;
using static RENSATIX.Comptabilite.Client;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : QRibbonForm
    {
        /// <summary>
        /// Runs when the form is first shown. The steps run in a set order: field enablement, lazy
        /// grid setup, the constructor-specific activity setup, the configuration lockdown, and
        /// finally the two polling tasks. Each task's lock object is created just before that task
        /// is started, so neither task ever locks on an unassigned field.
        /// </summary>
        private void frmClient_Shown(object sender, EventArgs e)
        {
            // A blank customer number keeps the entry fields disabled; txtNumero_KeyDown turns
            // them back on once a number is typed and Return or Tab is pressed.
            if (String.IsNullOrWhiteSpace(txtNumero.Text))
                this.EnableStateOfFields(false);

            // The extra grid components are built only for these three modules, and only while
            // devExpressComponentsInitialized is false, so a form opened in another module skips
            // that cost.
            if (moduleEnCours == Module.notesEtSuivis || moduleEnCours == Module.historiqueDesCourriels || moduleEnCours == Module.clientCRM)
            {
                if (!devExpressComponentsInitialized)
                {
                    // The AppStarting cursor marks the form as busy while the components load; the
                    // cursor goes back to Default right after.
                    this.Cursor = Cursors.AppStarting;
                    this.InitializeDevExpressComponent();
                    this.ChargementControlDevexpress();
                    this.Cursor = Cursors.Default;
                }
            }
            // Constructor variant un: currentType picks which lookup supplies the number shown
            // after "#". For example, currentType 5 with IdTypeActivite 42 produces the activity
            // type text followed by "#" and the NoCommande of the order with id 42. Any value
            // outside 1 to 6 falls through to the general activities label.
            if (constructeurEnCours == Constructeur.un)
            {
                if (currentType == 1)
                {
                    // Only the currentType 1 branch renders barTransaction in bold and checks it;
                    // each other linked type uses the regular font and leaves both bar items
                    // unchecked.
                    labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + Convert.ToString(RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(ActiviteEnCours.IdTypeActivite));
                    barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Bold);
                    barTransaction.Checked = true;
                    barActiviteGenerales.Checked = false;
                }
                else if (currentType == 4)
                {
                    labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(ActiviteEnCours.IdTypeActivite).Numero;
                    barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                    barTransaction.Checked = false;
                    barActiviteGenerales.Checked = false;
                }
                else if (currentType == 6)
                {
                    labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(ActiviteEnCours.IdTypeActivite).Numero;
                    barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                    barTransaction.Checked = false;
                    barActiviteGenerales.Checked = false;
                }
                else if (currentType == 2)
                {
                    labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(ActiviteEnCours.IdTypeActivite).numero;
                    barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                    barTransaction.Checked = false;
                    barActiviteGenerales.Checked = false;
                }
                else if (currentType == 3)
                {
                    labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetEchantillon.GetEchantillonParId(ActiviteEnCours.IdTypeActivite).IdEchantillon;
                    barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                    barTransaction.Checked = false;
                    barActiviteGenerales.Checked = false;
                }
                else if (currentType == 5)
                {
                    labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(ActiviteEnCours.IdTypeActivite).NoCommande;
                    barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                    barTransaction.Checked = false;
                    barActiviteGenerales.Checked = false;
                }
                else
                {
                    // Unknown or unlinked types are shown as general activities, with
                    // barActiviteGenerales checked instead of barTransaction; the font of
                    // barTransaction is not touched in this case.
                    labTextType.Text = Langue.IsAnglais() ? "General activities " : "Activités générales ";
                    barTransaction.Checked = false;
                    barActiviteGenerales.Checked = true;

                }

                // A second pass stores the linked record's reference as text on ActiviteEnCours.
                // Only type 1 also converts it into the integer referenceTransaction and the
                // status caption. For example, a billing reference of 1234 gives
                // ReferenceTransaction "1234", referenceTransaction 1234 and the caption
                // "Transaction #1234". Only type 5 copies the order number into referenceCommande.
                if (ActiviteEnCours.IdTypeActivite > 0)
                {

                    if (currentType == 1)
                    {
                        ActiviteEnCours.ReferenceTransaction = Convert.ToString(RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(ActiviteEnCours.IdTypeActivite));
                        referenceTransaction = Convert.ToInt32(ActiviteEnCours.ReferenceTransaction);
                        barStaticTransaction.Caption = "Transaction #" + referenceTransaction;
                    }
                    else if (currentType == 4)
                    {
                        ActiviteEnCours.ReferenceTransaction = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(ActiviteEnCours.IdTypeActivite).Numero.ToString();
                    }
                    else if (currentType == 6)
                    {
                        ActiviteEnCours.ReferenceTransaction = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(ActiviteEnCours.IdTypeActivite).Numero.ToString();
                    }
                    else if (currentType == 2)
                    {
                        ActiviteEnCours.ReferenceTransaction = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(ActiviteEnCours.IdTypeActivite).numero.ToString();
                    }
                    else if (currentType == 3)
                    {
                        ActiviteEnCours.ReferenceTransaction = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetEchantillon.GetEchantillonParId(ActiviteEnCours.IdTypeActivite).IdEchantillon.ToString();
                    }
                    else if (currentType == 5)
                    {
                        ActiviteEnCours.ReferenceTransaction = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(ActiviteEnCours.IdTypeActivite).NoCommande;
                        this.referenceCommande = ActiviteEnCours.ReferenceTransaction;
                    }
                }
                else
                {
                    // With no linked record (an id of zero or less), both references and the
                    // status caption are cleared, so values held from an earlier activity do not
                    // remain on screen.
                    referenceTransaction = 0;
                    referenceCommande = "";
                    barStaticTransaction.Caption = "";
                }

                // The link id of the activity is copied into form state so it matches the activity
                // just labelled.
                this.currentIdType = ActiviteEnCours.IdTypeActivite;

                // The note table is filled while premiereSelection still has its earlier value;
                // the flag is cleared only afterwards. The activity content is then enabled, and
                // the size handler is called with null arguments to recompute the layout for the
                // loaded content.
                this.RemplirTblNoteMessage(loadFromDB: true);
                premiereSelection = false;
                activerContenuActivite();
                this.frmClient_SizeChanged(null, null);


            }
            else if (constructeurEnCours == Constructeur.trois)
            {
                // Constructor variant trois does no lookup: it shows the transaction number
                // already held in referenceTransaction. The label text is applied again after the
                // load calls, so it ends with this value whatever those calls did to it.
                barStaticTransaction.Caption = "Transaction #" + referenceTransaction;
                labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + TypeActiviteString(TypeActivite.transaction) + " #" + referenceTransaction;
                this.RemplirTblNoteMessage(loadFromDB: true);
                premiereSelection = false;
                activerContenuActivite();
                labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + TypeActiviteString(TypeActivite.transaction) + " #" + referenceTransaction;
                this.frmClient_SizeChanged(null, null);
            }
            else if (constructeurEnCours == Constructeur.quatre)
            {
                // Constructor variant quatre always shows general activities with no linked
                // record. The message editor is made visible and barActiviteGenerales is checked
                // before the table is loaded.
                txtMessageNote.Visible = true;
                barStaticTransaction.Caption = string.Empty;
                labTextType.Text = Langue.IsAnglais() ? "General activities " : "Activités générales ";
                barTransaction.Checked = false;
                barActiviteGenerales.Checked = true;
                premiereSelection = false;
                this.RemplirTblNoteMessage(true);
                activerContenuActivite();
                this.frmClient_SizeChanged(null, null);
            }
            else if (constructeurEnCours == Constructeur.cinq)
            {
                // Constructor variant cinq repeats the variant un setup step for step, covering
                // both the label pass and the reference pass, so a change to one of the two blocks
                // must be copied to the other to keep them alike.
                if (currentType == 1)
                {
                    labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + Convert.ToString(RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(ActiviteEnCours.IdTypeActivite));
                    barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Bold);
                    barTransaction.Checked = true;
                    barActiviteGenerales.Checked = false;
                }
                else if (currentType == 4)
                {
                    labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(ActiviteEnCours.IdTypeActivite).Numero;
                    barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                    barTransaction.Checked = false;
                    barActiviteGenerales.Checked = false;
                }
                else if (currentType == 6)
                {
                    labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(ActiviteEnCours.IdTypeActivite).Numero;
                    barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                    barTransaction.Checked = false;
                    barActiviteGenerales.Checked = false;
                }
                else if (currentType == 2)
                {
                    labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(ActiviteEnCours.IdTypeActivite).numero;
                    barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                    barTransaction.Checked = false;
                    barActiviteGenerales.Checked = false;
                }
                else if (currentType == 3)
                {
                    labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetEchantillon.GetEchantillonParId(ActiviteEnCours.IdTypeActivite).IdEchantillon;
                    barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                    barTransaction.Checked = false;
                    barActiviteGenerales.Checked = false;
                }
                else if (currentType == 5)
                {
                    labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(ActiviteEnCours.IdTypeActivite).NoCommande;
                    barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                    barTransaction.Checked = false;
                    barActiviteGenerales.Checked = false;
                }
                else
                {
                    labTextType.Text = Langue.IsAnglais() ? "General activities " : "Activités générales ";
                    barTransaction.Checked = false;
                    barActiviteGenerales.Checked = true;

                }

                // Same reference pass as in variant un: only type 1 fills referenceTransaction and
                // the caption, and only type 5 fills referenceCommande.
                if (ActiviteEnCours.IdTypeActivite > 0)
                {

                    if (currentType == 1)
                    {
                        ActiviteEnCours.ReferenceTransaction = Convert.ToString(RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(ActiviteEnCours.IdTypeActivite));
                        referenceTransaction = Convert.ToInt32(ActiviteEnCours.ReferenceTransaction);
                        barStaticTransaction.Caption = "Transaction #" + referenceTransaction;
                    }
                    else if (currentType == 4)
                    {
                        ActiviteEnCours.ReferenceTransaction = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(ActiviteEnCours.IdTypeActivite).Numero.ToString();
                    }
                    else if (currentType == 6)
                    {
                        ActiviteEnCours.ReferenceTransaction = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(ActiviteEnCours.IdTypeActivite).Numero.ToString();
                    }
                    else if (currentType == 2)
                    {
                        ActiviteEnCours.ReferenceTransaction = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(ActiviteEnCours.IdTypeActivite).numero.ToString();
                    }
                    else if (currentType == 3)
                    {
                        ActiviteEnCours.ReferenceTransaction = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetEchantillon.GetEchantillonParId(ActiviteEnCours.IdTypeActivite).IdEchantillon.ToString();
                    }
                    else if (currentType == 5)
                    {
                        ActiviteEnCours.ReferenceTransaction = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(ActiviteEnCours.IdTypeActivite).NoCommande;
                        this.referenceCommande = ActiviteEnCours.ReferenceTransaction;
                    }
                }
                else
                {
                    // No linked record: clear the references and caption so nothing stale is
                    // displayed.
                    referenceTransaction = 0;
                    referenceCommande = "";
                    barStaticTransaction.Caption = "";
                }

                this.currentIdType = ActiviteEnCours.IdTypeActivite;

                // Same load order as the other variants: fill the table, clear premiereSelection,
                // enable the content, then relayout.
                this.RemplirTblNoteMessage(loadFromDB: true);
                premiereSelection = false;
                activerContenuActivite();
                this.frmClient_SizeChanged(null, null);
            }
            else if (constructeurEnCours == Constructeur.six)
            {
                // Constructor variant six labels the activity as linked to the purchase order held
                // in referenceCommande and leaves the transaction caption empty; as in variant
                // trois, the label is set again after the load calls.
                barStaticTransaction.Caption = "";
                labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + TypeActiviteString(TypeActivite.boncommande) + " #" + referenceCommande;
                this.RemplirTblNoteMessage(loadFromDB: true);
                premiereSelection = false;
                activerContenuActivite();
                labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + TypeActiviteString(TypeActivite.boncommande) + " #" + referenceCommande;
                this.frmClient_SizeChanged(null, null);
            }

            // When SupportFicheClient is true, identity, address, contact and sales fields, the
            // phone grid and four tabs are disabled. The transport tab is then selected and a
            // warning is shown that only the transport agreement can be set.
            RENSATIX.Entites.Parametre.Configuration configuration = new Entites.Parametre.Configuration(null, null, true);
            if (configuration.SupportFicheClient)
            {
                this.txtNumero.Enabled = false;
                this.cmbTypeClient.Enabled = false;
                this.cmbLangue.Enabled = false;
                this.chkActif.Enabled = false;
                this.txtNom.Enabled = false;
                this.txtPrenom.Enabled = false;
                this.txtAdresse.Enabled = false;
                this.txtVille.Enabled = false;
                this.cmbPays.Enabled = false;
                this.cmbProvince.Enabled = false;
                this.txtCodePostal.Enabled = false;
                this.txtCleTri.Enabled = false;
                this.txtCourriel.Enabled = false;
                this.btnEnvoyerCourrielClient.Enabled = false;
                this.txtSiteWeb.Enabled = false;
                this.btnOpenWebSite.Enabled = false;
                this.cmbTypeVente.Enabled = false;
                // cmbDivisions is checked for null before use, unlike the other controls disabled
                // here.
                if (this.cmbDivisions != null)
                    this.cmbDivisions.Enabled = false;
                this.dgvTelephones.Enabled = false;
                this.tabFacturation.Enabled = false;
                this.tabContact.Enabled = false;
                this.tabExemption.Enabled = false;
                this.tabEntenteReferencement.Enabled = false;
                // The transport tab is selected so the user lands on the one part of the form that
                // stays editable.
                this.customTabCtrl1.SelectedTab = this.tabTransport;
                string messageInformation;
                if (Langue.IsAnglais())
                    messageInformation = "It is not possible to create or modify a customer because the final migration will overwrite the work done. The only thing you can set is the transport agreement for existing customers. Rest assured that the transport agreement will not be deleted by the final migration.";
                else
                    messageInformation = "Il n'est pas possible de créer ou modifier un client car la migration finale écrasera le travail fait. La seul chose qu'il est possible de paramétrer est l'entente de transport pour les clients existants. Soyez assuré que l'entente de transport ne sera pas supprimé par la migration finale.";

                MessageBox.Show(messageInformation, Langue.IsAnglais() ? "** Warning **" : "** Atention **");
            }

            // The task below loops once per second and reports whether a product save has been
            // flagged. Each time enregistrement_produit_encours is found true, the flag is reset,
            // the label is made visible and the display counter is rearmed to 3.
            token_produit = new object();
            Task.Run(() =>
            {
                // counter is the number of remaining ticks during which the label text is
                // refreshed; lbl holds the trailing dots. After a flag, the ticks show ".", "..",
                // "..." and then the counter reaches 0. On the next tick the label is hidden, so
                // the label lasts about three seconds after the last save flag.
                int counter = 3;
                var lbl = ".";
                var encours = Langue.IsAnglais() ? "Saving in progress" : "Enregistrement en cours";
                while (true)
                {
                    // The loop ends once the form's window handle no longer exists, which stops
                    // the task after the form is gone. The handle is checked again before each
                    // BeginInvoke because it can disappear between checks.
                    if (!IsHandleCreated) return;

                    // Reading and clearing the flag inside the lock means a set made under the
                    // same lock cannot slip in between the test and the reset and be lost.
                    lock (token_produit)
                    {
                        if (enregistrement_produit_encours)
                        {
                            counter = 3;
                            enregistrement_produit_encours = false;
                            if (IsHandleCreated && !lblEnregistrementProduit.Visible)
                            {
                                // Control properties are changed only through BeginInvoke, which
                                // queues the change on the UI thread instead of touching the
                                // control from this worker thread.
                                lblEnregistrementProduit.BeginInvoke(new MethodInvoker(() =>
                                {
                                    lblEnregistrementProduit.Visible = true;
                                }));

                            }
                        }
                    }

                    if (counter > 0)
                    {
                        // The dots cycle from one to three. When lbl has grown to four dots, it
                        // restarts at one dot before being shown. lbl is not reset when counter is
                        // rearmed, so a new burst continues the cycle where it left off.
                        if (lbl == "....")
                            lbl = ".";
                        if (IsHandleCreated)
                        {
                            lblEnregistrementProduit.BeginInvoke(new Action(() =>
                            {
                                lblEnregistrementProduit.Text = string.Format("{0} {1}", encours, lbl);
                                lblEnregistrementProduit.Refresh();
                            }));
                        }
                        lbl += ".";
                        counter--;
                    }
                    else if (IsHandleCreated && lblEnregistrementProduit.Visible)
                    {
                        lblEnregistrementProduit.BeginInvoke(new MethodInvoker(() =>
                        {
                            lblEnregistrementProduit.Visible = false;
                        }));

                    }
                    // The one-second sleep sets both the animation speed and the delay before a
                    // new flag is noticed.
                    Thread.Sleep(1000);
                }
            });


            // The same polling loop for category saves. It uses its own lock object, flag and
            // label, so the two indicators appear and fade independently.
            token_categorie = new object();
            Task.Run(() =>
            {
                int counter = 3;
                var lbl = ".";
                var encours = Langue.IsAnglais() ? "Saving in progress" : "Enregistrement en cours";
                while (true)
                {
                    if (!IsHandleCreated) return;

                    lock (token_categorie)
                    {
                        // A category save flag restarts the three-tick display and is cleared at
                        // once, so several saves in quick succession only extend the display.
                        if (enregistrement_categorie_encours)
                        {
                            counter = 3;
                            enregistrement_categorie_encours = false;
                            if (IsHandleCreated && !lblEnregistrementCategorie.Visible)
                            {
                                lblEnregistrementCategorie.BeginInvoke(new MethodInvoker(() =>
                                {
                                    lblEnregistrementCategorie.Visible = true;
                                }));

                            }
                        }
                    }

                    if (counter > 0)
                    {
                        if (lbl == "....")
                            lbl = ".";
                        if (IsHandleCreated)
                        {
                            lblEnregistrementCategorie.BeginInvoke(new Action(() =>
                            {
                                lblEnregistrementCategorie.Text = string.Format("{0} {1}", encours, lbl);
                                lblEnregistrementCategorie.Refresh();
                            }));
                        }
                        lbl += ".";
                        counter--;
                    }
                    else if (IsHandleCreated && lblEnregistrementCategorie.Visible)
                    {
                        lblEnregistrementCategorie.BeginInvoke(new MethodInvoker(() =>
                        {
                            lblEnregistrementCategorie.Visible = false;
                        }));
                    }
                    // One-second polling interval, matching the product loop.
                    Thread.Sleep(1000);
                }
            });


        }
        /// <summary>
        /// Clears the keyword placeholder (recognised in either language) when the box gains focus.
        /// TextChangedEventSearch is unhooked during the change so that clearing the placeholder
        /// does not start a search.
        /// </summary>
        private void txtFiltrerSuivis_Enter(object sender, EventArgs e)
        {
            if (txtFiltrerSuivis.Text == "Recherche par mots clés" || txtFiltrerSuivis.Text == "Search by keywords")
            {
                txtFiltrerSuivis.TextChanged -= TextChangedEventSearch;
                txtFiltrerSuivis.Text = string.Empty;
                txtFiltrerSuivis.ForeColor = SystemColors.ControlText;
                txtFiltrerSuivis.TextChanged += TextChangedEventSearch;
            }
        }
        /// <summary>
        /// Puts the placeholder back, in the interface language and in a grey colour, when the box
        /// is left blank. The handler is unhooked during the change so the placeholder text is
        /// never searched for.
        /// </summary>
        private void txtFiltrerSuivis_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFiltrerSuivis.Text))
            {
                txtFiltrerSuivis.TextChanged -= TextChangedEventSearch;
                if (Langue.IsAnglais())
                    txtFiltrerSuivis.Text = "Search by keywords";
                else
                    txtFiltrerSuivis.Text = "Recherche par mots clés";
                txtFiltrerSuivis.ForeColor = SystemColors.ControlDarkDark;
                txtFiltrerSuivis.TextChanged += TextChangedEventSearch;
            }
        }
        /// <summary>
        /// Each edit resets the background to the normal window colour. The send item's caption
        /// then follows the category and the content: categories 0 and 3 leave the caption as it
        /// is; an empty message gives "Send email"; category 1 with text gives "Share by email";
        /// any other category with text gives "Share the follow-up".
        /// </summary>
        private void txtMessageNote_TextChanged(object sender, EventArgs e)
        {
            txtMessageNote.BackColor = SystemColors.Window;
            if (currentCategory == 0 || currentCategory == 3) // note ou rappel
            {

            }
            else if (txtMessageNote.EditValue == null || String.IsNullOrWhiteSpace(Convert.ToString(txtMessageNote.EditValue)))
            {
                if (Langue.IsAnglais())
                    qtimEnvoyerCourriel.Caption = "Send email";
                else
                    qtimEnvoyerCourriel.Caption = "Envoyer courriel";
            }
            else if (currentCategory == 1)
            {
                if (Langue.IsAnglais())
                    qtimEnvoyerCourriel.Caption = "Share by email";
                else
                    qtimEnvoyerCourriel.Caption = "Partager par courriel";
            }
            else
            {
                if (Langue.IsAnglais())
                    qtimEnvoyerCourriel.Caption = "Share the follow-up";
                else
                    qtimEnvoyerCourriel.Caption = "Partager le suivi";
            }
        }

        /// <summary>
        /// A null TypeTransaction from the chooser means no type was picked, so no transaction
        /// window opens. The new transaction window is opened modally for the current customer's
        /// id, with 0 as its third argument.
        /// </summary>
        private void qitmNouvelleTransaction_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmChoixTransaction frm = new frmChoixTransaction();
            frm.ShowDialog();
            if (frm.TypeTransaction == null)
                return;
            frmTransaction2 frm2 = new frmTransaction2(frm.TypeTransaction.Value, clientEnCours.IdClient, 0);
            frm2.ShowDialog();
            // After the modal transaction window closes, the notes list is reloaded from the
            // database, but only in the notes module and when one of the two activity bar items is
            // checked.
            if (moduleEnCours == Module.notesEtSuivis && (barActiviteGenerales.Checked || barTransaction.Checked))
            {
                this.RemplirTblNoteMessage(loadFromDB: true);
            }

        }
        /// <summary>
        /// An empty website field gets a prompt and focus. Otherwise the text is passed as-is to
        /// Process.Start, and any exception it throws is reported as an invalid website format.
        /// </summary>
        private void btnOpenWebSite_Click(object sender, EventArgs e)
        {
            string website = txtSiteWeb.Text;
            if (string.IsNullOrWhiteSpace(website))
            {
                string v = "Veuillez saisir le site web de ce client";
                if (Langue.IsAnglais())
                    v = "Please enter the website of this customer";
                MessageBox.Show(v);
                txtSiteWeb.Focus();
            }
            else
            {
                try
                {
                    Process.Start(website);
                }
                catch (Exception)
                {
                    string v = "Le format du site spécifié est invalide";
                    if (Langue.IsAnglais())
                        v = "The website format is invalid";
                    MessageBox.Show(v);
                }
            }
        }
        /// <summary>
        /// The customer's address is wrapped in a one-item list to open the user's mail client. An
        /// empty field gets a prompt and focus instead.
        /// </summary>
        private void btnEnvoyerCourrielClient_Click(object sender, EventArgs e)
        {
            string email = txtCourriel.Text;

            if (string.IsNullOrWhiteSpace(email))
            {
                string v = "Veuillez saisir le courriel de ce client";
                if (Langue.IsAnglais())
                    v = "Please enter the email address of this customer";
                MessageBox.Show(v);
                txtCourriel.Focus();
            }
            else
            {
                List<string> fromListCourriels = new List<string>();
                fromListCourriels.Add(email);
                Methodes.OuvrirClientDeMessagerie(fromListCourriels, null, string.Empty, false);
            }
        }
        /// <summary>
        /// Re-enables the fields disabled for a new customer once a number exists and Return or Tab
        /// is pressed. The txtNom check makes this happen only while the fields are still disabled.
        /// </summary>
        private void txtNumero_KeyDown(object sender, KeyEventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(txtNumero.Text) && this.txtNom.Enabled == false && (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab))
            {
                EnableStateOfFields(true);
                cmbTypeClient.Focus();
            }
        }
        /// <summary>
        /// Sends the activation key directly to each address picked in the dialog. The subject and
        /// body follow the customer's language rather than the interface language, and the key is
        /// read from txtCleActivation at send time.
        /// </summary>
        private void btnSendKeyEmail_Click(object sender, EventArgs e)
        {
            if (clientEnCours == null)
                return;
            frmCourrielClient frmCourrielClient = new frmCourrielClient(clientEnCours);
            frmCourrielClient.ShowDialog();

            if (frmCourrielClient.CourrielSelectionne != null && frmCourrielClient.CourrielSelectionne.Count > 0)
            {
                string modele = string.Empty;
                var ts = "Catalogue fournisseur - clé d'activation Rensatix";
                if (clientEnCours.LangueDuClient == Entites.Parametre.Langue.anglais)
                    ts = "Supplier catalog -  Rensatix activation key";

                var rt = string.Empty;
                if (clientEnCours.LangueDuClient == Entites.Parametre.Langue.anglais)
                {
                    rt += $"Good day,{Environment.NewLine}{Environment.NewLine}" +
                            $"In order to have access to our product catalog and to synchronize your orders in our system, please configure the following key: {txtCleActivation.Text} in your Rensatix system.";

                }
                else
                {
                    rt = $"Bonjour,{Environment.NewLine}{Environment.NewLine}" +
                        $"Afin d'avoir accès à notre catalogue de produits et à la synchronisation de vos commandes dans notre système, veuillez configurer la clé suivante: {txtCleActivation.Text} dans votre système Rensatix.";
                }

                // The message is sent as plain text: asHtml is false and no HTML view is supplied.
                AlternateView htmlView = null;
                bool asHtml = false;
                this.Cursor = Cursors.AppStarting;
                bool codeEnvoiEmail = false;
                // Sending stops at the first address for which EnvoyerCourrielAutomatique returns
                // false. The success message therefore appears only when every selected address
                // was sent; for example, with three addresses and a failure on the second, the
                // third is never tried and no success message is shown.
                foreach (string emailClient in frmCourrielClient.CourrielSelectionne)
                {
                    codeEnvoiEmail = Methodes.EnvoyerCourrielAutomatique(emailClient, ts, rt, false, false, false, null, null, asHtml, htmlView);
                    if (!codeEnvoiEmail)
                    {
                        break;
                    }
                }
                // The cursor is restored after the loop, before the success check.
                this.Cursor = Cursors.Default;
                if (codeEnvoiEmail)
                {
                    string valStr = "Clé d'activation envoyée avec succès";
                    if (Langue.IsAnglais()) valStr = "Activation key sent successfully";
                    MessageBox.Show(valStr, "Attention");
                }
            }
        }
        /// <summary>
        /// Builds the same subject and body in the customer's language, but hands the selected
        /// addresses to the user's mail client so the user reviews and sends the message; no
        /// success message is shown here.
        /// </summary>
        private void btnSendKeyEmailByApp_Click(object sender, EventArgs e)
        {
            if (clientEnCours == null)
                return;
            frmCourrielClient frmCourrielClient = new frmCourrielClient(clientEnCours);
            frmCourrielClient.ShowDialog();

            if (frmCourrielClient.CourrielSelectionne != null && frmCourrielClient.CourrielSelectionne.Count > 0)
            {
                string modele = string.Empty;
                var ts = "Catalogue fournisseur - clé d'activation Rensatix";
                if (clientEnCours.LangueDuClient == Entites.Parametre.Langue.anglais)
                    ts = "Supplier catalog -  Rensatix activation key";

                var rt = string.Empty;
                if (clientEnCours.LangueDuClient == Entites.Parametre.Langue.anglais)
                {
                    rt += $"Good day,{Environment.NewLine}{Environment.NewLine}" +
                            $"In order to have access to our product catalog and to synchronize your orders in our system, please configure the following key: {txtCleActivation.Text} in your Rensatix system.";

                }
                else
                {
                    rt = $"Bonjour,{Environment.NewLine}{Environment.NewLine}" +
                        $"Afin d'avoir accès à notre catalogue de produits et à la synchronisation de vos commandes dans notre système, veuillez configurer la clé suivante: {txtCleActivation.Text} dans votre système Rensatix.";
                }
                RENSATIX.Methodes.OuvrirClientDeMessageriePourSuiviCRM(frmCourrielClient.CourrielSelectionne, ts, rt, string.Empty, null);
            }
        }
        /// <summary>
        /// The EDI billing panel is shown only when the banner box has text and an item from its
        /// list is selected. Text typed that matches no list item leaves SelectedIndex at -1 and
        /// hides the panel.
        /// </summary>
        private void cmbBanniere_TextChanged(object sender, EventArgs e)
        {

            if (string.IsNullOrWhiteSpace(cmbBanniere.Text) || cmbBanniere.SelectedIndex == -1)
                pnlFacturationEDI.Visible = false;
            else if (cmbBanniere.SelectedIndex >= 0)
                pnlFacturationEDI.Visible = true;
        }
    }
}
