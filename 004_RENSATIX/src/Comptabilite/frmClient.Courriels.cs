/*
 * Loads a client's email history, filters and sorts it into a grid, and shows the first remaining
 * message in a detail pane; it also fills the notes grid, rebuilds a ribbon group and maps two
 * checkboxes to a retailer type. RemplirTblCourriels either queries the database (reload) or
 * reuses the cached lstHistoriqueCourrielsObtenus, then narrows lstHistoriqueCourriels by the
 * search words, the sent/received combo and the contact combo, sorts it, binds a DataTable to
 * gridControl1 and calls RemplirCourrielDetail. RemplirCourrielDetail sets htr to the first
 * message of lstHistoriqueCourriels, and replaceBody reads htr, so a message must be shown before
 * replaceBody is used. When the sent/received combo is at index 0, duplicate MessageIDs are
 * collapsed to their first entry.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraNavBar;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraRichEdit.Model;
using Google.Cloud.Storage.V1;
using Google.Cloud.Storage.V1.Internal;
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CRM;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using static RENSATIX.CRM.ParametreCrm;
using System.Web.Http.Results;
using DevExpress.XtraPrintingLinks;
using DevExpress.Xpo.DB;
using static RENSATIX.Comptabilite.Client;
using Compagnie = Interfaces.Entites.Parametre.Compagnie;
using Vendeur = RENSATIX.Entites.Usager;

namespace RENSATIX.Comptabilite
{
    /// <summary>
    /// Display text and id for a combo item, plus optional marketplace platforms, company, seller
    /// and a link kind.
    /// </summary>
    class ComboData
    {
        public string Text { get; set; }
        public int Id { get; set; }
        public List<RENSATIX.Entites.Parametre.PlateformeMarketPlace> lstPlateformeMarketPlace { get; set; }
        public TypeLien Lien { get; set; }

        public Compagnie Compagnie { get; set; }

        public Vendeur Vendeur { get; set; }

        public enum TypeLien
        {
            compagnie, vendeur, aucun, tous
        }

    }
    public partial class frmClient : QRibbonForm
    {

        #region Email

        /// <param name="reload">Quand le user enlève la recherche, il faut rechargé les courriels dans la base de données et les mettre dans la liste Global, sinon quand on cherche
        /// il n'y a pas de rechargement et je prends les courriels dans la liste Global
        /// </param>
        private void RemplirTblCourriels(bool reload)
        {

            // Both guards return before the cursor is changed, so an early exit leaves the cursor
            // as it was.
            if (!devExpressComponentsInitialized) return;
            if (clientEnCours == null)
                return;

            Cursor = Cursors.AppStarting;

            // Emptying the list first makes the call below take its empty branch, clearing the
            // detail pane and hiding the reply buttons while the new list is built.
            lstHistoriqueCourriels = new List<VmHistoriqueCourriel>();

            RemplirCourrielDetail();

            Parametre p = new Parametre(null, null, true);

            // Column order must match the object array added per row further down: index 3 holds
            // the attachment icon as an Image and index 4 the received date as a DateTime.
            dataset = new DataSet();
            dtContacts = new DataTable();
            dtContacts.TableName = "Table1";

            dtContacts.Columns.Add("Name");
            dtContacts.Columns.Add("Subject");
            dtContacts.Columns.Add("Description");
            dtContacts.Columns.Add("Image");
            dtContacts.Columns[3].DataType = typeof(System.Drawing.Image);
            dtContacts.Columns.Add("Date");
            dtContacts.Columns[4].DataType = typeof(DateTime);



            // With reload false no query runs; the filters below work on
            // lstHistoriqueCourrielsObtenus as cached by an earlier reload.
            if (reload)
            {

                this.progressPanel1.Visible = true;

                this.lstContacts = Singleton.GetInstance.GetDatabase.GetClient.GetLstContactsParClientPourRdv(this.clientEnCours.IdClient);

                // The client's own address is added as a contact with id 0 and type aucun when no
                // contact already has it, compared case-insensitively.
                if (!string.IsNullOrWhiteSpace(this.clientEnCours.Courriel) && lstContacts.Find(x => x.Courriel.ToUpper() == this.clientEnCours.Courriel.ToUpper()) == null)
                    lstContacts.Add(new Contact(0, this.clientEnCours.IdClient, this.clientEnCours.Nom, "", "", this.clientEnCours.Courriel, Parametre.TypeContact.aucun));


                if (this.lstContacts.Count == 0)
                {
                    this.progressPanel1.Visible = false;
                    return;
                }

                string allEmailsClient = string.Empty;

                foreach (var item in lstContacts)
                {
                    allEmailsClient += item.Courriel + " ";
                }


                var lstPermission = Singleton.GetInstance.GetDatabase.GetCrm.GetLstPermissions();
                var allEmailsPerm = string.Empty;
                foreach (var item in lstPermission)
                {
                    allEmailsPerm += item.Courriel + " ";
                }


                // Reached when every contact has a blank address, since the joined string is then
                // only spaces.
                if (string.IsNullOrWhiteSpace(allEmailsClient))
                {
                    this.progressPanel1.Visible = false;
                    return;
                }

                // On failure the user is asked whether to retry; No hides the progress panel and
                // stops, Yes runs the same query once more, and a second failure is not caught
                // here.
                try
                {
                    this.lstHistoriqueCourriels = Singleton.GetInstance.GetDatabase.GetCrm.GetLstHistoriqueCourriels(allEmailsClient, allEmailsPerm);
                }
                catch
                {
                    var message = Langue.IsAnglais() ? "An error occurred during the request to retrieve emails, would you like to try again? If the error persists, please contact Rensatix support" : "Une erreur s'est produite lors de la requête pour obtenir les courriels, désirez-vous essayer de nouveau? Si l'erreur persiste, veuillez contacter le support de Rensatix.";

                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        this.progressPanel1.Visible = false;
                        return;

                    }
                    else// yes
                    {
                        this.lstHistoriqueCourriels = Singleton.GetInstance.GetDatabase.GetCrm.GetLstHistoriqueCourriels(allEmailsClient, allEmailsPerm);
                    }
                }

                // The fetched list becomes the cache that later calls with reload false start
                // from.
                this.lstHistoriqueCourrielsObtenus = this.lstHistoriqueCourriels;
            }

            // Null when no reload has filled the cache yet or the query returned null.
            if (this.lstHistoriqueCourrielsObtenus == null)
            {
                this.progressPanel1.Visible = false;
                return;
            }

            // Each space-separated word is escaped and must be found, ignoring case, in the body,
            // subject, sender name or address, To, Bcc or Cc; words combine as AND, so "facture
            // urgent" keeps only messages containing both. An empty word from a double space
            // escapes to an empty pattern, which matches everything.
            if (!string.IsNullOrWhiteSpace(this.txtEmailFiltres.Text))
            {

                this.lstHistoriqueCourriels = this.lstHistoriqueCourrielsObtenus;


                string[] lstMots = this.txtEmailFiltres.Text.Split(' ');

                foreach (var mot in lstMots)
                {
                    string regx = Regex.Escape(mot);
                    this.lstHistoriqueCourriels = this.lstHistoriqueCourriels.Where(h => Regex.IsMatch(h.CorpsPlainText, regx, RegexOptions.IgnoreCase) ||
                    Regex.IsMatch(h.Sujet, regx, RegexOptions.IgnoreCase) ||
                    Regex.IsMatch(h.NomEnvoyeur, regx, RegexOptions.IgnoreCase) ||
                    Regex.IsMatch(h.Recipients, regx, RegexOptions.IgnoreCase) ||
                    Regex.IsMatch(h.Bccs, regx, RegexOptions.IgnoreCase) ||
                    Regex.IsMatch(h.CCs, regx, RegexOptions.IgnoreCase) ||
                    Regex.IsMatch(h.EmailEnvoyeur, regx, RegexOptions.IgnoreCase)).ToList();

                    this.txtEmailFiltres.Modified = false;
                }
            }
            else
            {
                this.lstHistoriqueCourriels = this.lstHistoriqueCourrielsObtenus;
            }

            // Index 1 keeps messages whose sender is one of the contacts; index 2 keeps those
            // where a contact appears in To, Bcc or Cc. Contact addresses are escaped and matched
            // as literal text, and contacts without an address are skipped.
            if (cmbEnvoyerRecu.SelectedIndex == 1)
                this.lstHistoriqueCourriels = this.lstHistoriqueCourriels.Where(h => lstContacts.Find(c => c.Courriel.ToUpper() == h.EmailEnvoyeur.ToUpper()) != null).ToList();
            else if (cmbEnvoyerRecu.SelectedIndex == 2)
                this.lstHistoriqueCourriels = this.lstHistoriqueCourriels.Where(h => lstContacts.Find(c => !string.IsNullOrWhiteSpace(c.Courriel) && (Regex.IsMatch(h.Recipients, Regex.Escape(c.Courriel), RegexOptions.IgnoreCase) || Regex.IsMatch(h.Bccs, Regex.Escape(c.Courriel), RegexOptions.IgnoreCase) || Regex.IsMatch(h.CCs, Regex.Escape(c.Courriel), RegexOptions.IgnoreCase))) != null).ToList();
            else
                this.lstHistoriqueCourriels = this.lstHistoriqueCourriels.GroupBy(h => h.MessageID).Select(u => u.First()).ToList();


            // Index 0 means no contact is chosen; otherwise the combo text is used as the pattern
            // against the sender address and the To, Bcc and Cc fields, ignoring case.
            if (cmbContacts.SelectedIndex > 0)
            {
                string txt = cmbContacts.Text;
                this.lstHistoriqueCourriels = lstHistoriqueCourriels.Where(h => Regex.IsMatch(h.EmailEnvoyeur, txt, RegexOptions.IgnoreCase) || Regex.IsMatch(h.Recipients, txt, RegexOptions.IgnoreCase) || Regex.IsMatch(h.Bccs, txt, RegexOptions.IgnoreCase) || Regex.IsMatch(h.CCs, txt, RegexOptions.IgnoreCase)).ToList();
            }

            // The combo index is cast to FiltreCourriel to pick the sort key, and ordreCroissant
            // picks the direction; default keeps the filtered order. For piecejointe ascending
            // puts messages without attachments (false) before those with them.
            switch ((FiltreCourriel)cmbFiltre.SelectedIndex)
            {
                case FiltreCourriel.date:
                    if (this.ordreCroissant)
                        this.lstHistoriqueCourriels = this.lstHistoriqueCourriels.OrderBy(c => c.DateRecu).ToList();
                    else this.lstHistoriqueCourriels = this.lstHistoriqueCourriels.OrderByDescending(c => c.DateRecu).ToList();
                    break;
                case FiltreCourriel.de:
                    if (this.ordreCroissant)
                        this.lstHistoriqueCourriels = this.lstHistoriqueCourriels.OrderBy(c => c.NomEnvoyeur).ToList();
                    else this.lstHistoriqueCourriels = this.lstHistoriqueCourriels.OrderByDescending(c => c.NomEnvoyeur).ToList();
                    break;
                case FiltreCourriel.objet:
                    if (this.ordreCroissant)
                        this.lstHistoriqueCourriels = this.lstHistoriqueCourriels.OrderBy(c => c.Sujet).ToList();
                    else this.lstHistoriqueCourriels = this.lstHistoriqueCourriels.OrderByDescending(c => c.Sujet).ToList();
                    break;
                case FiltreCourriel.corps:
                    if (this.ordreCroissant)
                        this.lstHistoriqueCourriels = this.lstHistoriqueCourriels.OrderBy(c => c.CorpsPlainText).ToList();
                    else this.lstHistoriqueCourriels = this.lstHistoriqueCourriels.OrderByDescending(c => c.CorpsPlainText).ToList();
                    break;
                case FiltreCourriel.piecejointe:

                    if (this.ordreCroissant)
                        this.lstHistoriqueCourriels = this.lstHistoriqueCourriels.OrderBy(c => c.HasPJ).ToList();
                    else this.lstHistoriqueCourriels = this.lstHistoriqueCourriels.OrderByDescending(c => c.HasPJ).ToList();
                    break;
                case FiltreCourriel.a:
                    if (this.ordreCroissant)
                        this.lstHistoriqueCourriels = this.lstHistoriqueCourriels.OrderBy(c => c.Recipients).ToList();
                    else this.lstHistoriqueCourriels = this.lstHistoriqueCourriels.OrderByDescending(c => c.Recipients).ToList();
                    break;
                default: break;
            }

          

            // One row per message in final order; a blank body is shown as a single space, and the
            // attachment icon is set only when HasPJ is true.
            foreach (var item in lstHistoriqueCourriels)
            {
                this.dtContacts.Rows.Add(new object[]{
                        item.NomEnvoyeur, item.Sujet, string.IsNullOrWhiteSpace(item.CorpsPlainText) ?  " " : item.CorpsPlainText, item.HasPJ ? Properties.Resources.attach : null, item.DateRecu });
            }

            gridControl1.DataSource = this.dtContacts;
            // Runs again now that the list is filtered and sorted, so the pane shows the first
            // grid row's message, or clears itself when nothing remains.
            RemplirCourrielDetail();
            this.progressPanel1.Visible = false;
            Cursor = Cursors.Default;


        }

        /// <summary>
        /// Shows lstHistoriqueCourriels[0] in the detail pane, or resets every field and hides the
        /// reply, reply-all and forward buttons when the list is empty.
        /// </summary>
        private void RemplirCourrielDetail()
        {
            if (!devExpressComponentsInitialized) return;
            Cursor = Cursors.AppStarting;


            if (this.lstHistoriqueCourriels.Count > 0)
            {

                pePhoto.Visible = true;

                this.label49.Visible = true; this.label40.Visible = true; this.label52.Visible = true; this.btnReplyEmail.Visible = true; this.btnForwardEmail.Visible = true; this.btnReplyAll.Visible = true;

                // htr is the message replaceBody later quotes.
                this.htr = this.lstHistoriqueCourriels[0];

                // The HTML body is fetched by MessageID only when a message is displayed, not for
                // every grid row.
                this.htr.CorpsHtml = Singleton.GetInstance.GetDatabase.GetCrm.GetHtmlCorpsParIdCourriel(htr.MessageID);

                List<VmHistoriqueCourriel.PieceJointe> pjs = new List<VmHistoriqueCourriel.PieceJointe>();

                this.lstPjsGlobal = new List<VmHistoriqueCourriel.PieceJointe>();

                this.labelSubject.Text = htr.Sujet;
                // For outlook365 the sender address follows the name in parentheses; other
                // platforms show the name alone.
                if (htr.PlatForme == Parametre.PlatformeCourriel.outlook365)
                    this.labelFrom.Text = htr.NomEnvoyeur + " (" + htr.EmailEnvoyeur + ")";
                else this.labelFrom.Text = htr.NomEnvoyeur;

                this.labelDate.Text = htr.DateRecu.ToLongDateString() + ", " + htr.DateRecu.ToLongTimeString();

                // The labels are reset before appending, so each ends up equal to the message
                // field.
                this.lblDestinataires.ResetText();
                this.lblBlankCopy.ResetText();
                this.lblCopyConforme.ResetText();


                this.lblDestinataires.Text += htr.Recipients;
                this.lblBlankCopy.Text += htr.Bccs;
                this.lblCopyConforme.Text += htr.CCs;



                if (htr.HasPJ)
                {

                    Cursor = Cursors.AppStarting;

                    pgePieceJointeEmail.Visible = true;

                    this.pgeGroupePieceJointeEmail.ItemLinks.Clear();

                    // Attachments are loaded only when HasPJ is set; lstPjsGlobal then refers to
                    // the same list that feeds the attachment page.
                    pjs = Singleton.GetInstance.GetDatabase.GetCrm.GetLstPjsCourriels(htr.MessageID);
                    lstPjsGlobal = pjs;

                    Methodes.AjouterPieceJointe(pjs, this.pgePieceJointeEmail, this.pgeGroupePieceJointeEmail, this.imageListPJExtension);
                    Cursor = Cursors.Default;
                }
                else
                {
                    this.pgePieceJointeEmail.Visible = false;
                    this.pgeGroupePieceJointeEmail.ItemLinks.Clear();
                }

                // When attachments exist, a CustomUriStreamProvider built from them is registered
                // with the editor's URI stream service before HtmlText is set, so URIs in the body
                // load through it. outlook365 bodies use CorpsHtml as is; other platforms fall
                // back to the plain-text body when CorpsHtml is blank.
                if (this.htr.PlatForme == Parametre.PlatformeCourriel.outlook365)
                {
                    if (pjs.Count > 0)
                    {
                        var uriService = richEditHtml.GetService<DevExpress.Office.Services.IUriStreamService>();
                        uriService.RegisterProvider(new CustomUriStreamProvider(pjs));
                        this.richEditHtml.HtmlText = htr.CorpsHtml;
                    }
                    else
                    {
                        this.richEditHtml.HtmlText = htr.CorpsHtml;
                    }


                }
                else
                {
                    if (pjs.Count > 0)
                    {
                        var uriService = richEditHtml.GetService<DevExpress.Office.Services.IUriStreamService>();
                        uriService.RegisterProvider(new CustomUriStreamProvider(pjs));
                        this.richEditHtml.HtmlText = string.IsNullOrWhiteSpace(htr.CorpsHtml) ? htr.CorpsPlainText : htr.CorpsHtml;

                    }
                    else this.richEditHtml.HtmlText = string.IsNullOrWhiteSpace(htr.CorpsHtml) ? htr.CorpsPlainText : htr.CorpsHtml;
                }


            }
            else
            {


                // Empty list: every label, the editor and the attachment page are cleared and the
                // attachment list emptied.
                this.pePhoto.Visible = false;
                this.pgePieceJointeEmail.Visible = false;
                this.pgeGroupePieceJointeEmail.ItemLinks.Clear();
                this.labelSubject.ResetText();
                this.labelFrom.ResetText();
                this.labelDate.ResetText();
                this.lblBlankCopy.ResetText();
                this.lblCopyConforme.ResetText();
                this.richEditHtml.ResetText();
                this.lblDestinataires.ResetText();

                this.label49.Visible = false; this.label40.Visible = false; this.label52.Visible = false; this.btnReplyEmail.Visible = false; this.btnForwardEmail.Visible = false; this.btnReplyAll.Visible = false;
                this.lstPjsGlobal.Clear();
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds the quoted header for a reply or forward: two line breaks, a rule, then sender
        /// address, submission date and time, To and subject of htr, with labels in English or
        /// French from Langue.IsAnglais.
        /// </summary>
        private string replaceBody(string htmlBody)
        {

            string fromEmail = Langue.IsAnglais() ? "From : " : "De : ";
            string sentEmail = Langue.IsAnglais() ? "Sent : " : "Envoyé : ";
            string toEmail = Langue.IsAnglais() ? "To : " : "À : ";
            string objectEmail = Langue.IsAnglais() ? "Object : " : "Objet : ";

            var mailBody = "<body>" +
                        "<br></br>" +
                        "<br></br>" +
                        "<hr></hr>" +
                        $"<p>" +
                        $"<b>{fromEmail}</b>{htr.EmailEnvoyeur}" +
                        $"<br/>" +
                        $"<b>{sentEmail}</b>{htr.DateSoumission.ToLongDateString() + ", " + htr.DateSoumission.ToLongTimeString()}" +
                        $"<br/>" +
                        $"<b>{toEmail}</b>{htr.Recipients}" +
                        $"<br/>" +
                        $"<b>{objectEmail}</b>{htr.Sujet}" +
                        $"</p>";

            // Only the exact lowercase text "<body>" is matched and every occurrence is replaced;
            // a body tag with attributes or different case gets no header and the HTML is returned
            // unchanged.
            htmlBody = htmlBody.Replace("<body>", mailBody);

            return htmlBody;
        }

        #endregion

        #region Note

        /// <summary>
        /// Finds the client's activity through GetActiviteParCtc with fixed arguments and loads its
        /// notes into lstNoteEnCours; with no activity the grid is left empty.
        /// </summary>
        private void RemplirTblNotes()
        {

            dgvNotesPasCRM.Rows.Clear();

            Client.Activite activiteTemp = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(clientEnCours.IdClient, 0, 1, 0, null, null);

            if (activiteTemp == null)
                return;

            lstNoteEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetLstNoteParIdActivite(activiteTemp.IdActivite, null,null);

            // Rows.Add with a count adds that many empty rows, one per note; their cell values are
            // not set in this method.
            if (lstNoteEnCours.Count > 0)
                this.dgvNotesPasCRM.Rows.Add(lstNoteEnCours.Count);

            dgvNotesPasCRM.ClearSelection();

        }

        /// <summary>
        /// Rebuilds ribbonPageGroup4 with status, follow-up category, appointment, note attachment,
        /// send email and the billing checkbox. Clearing and re-adding creates new links, so the
        /// visibility of the status and category links is saved first and copied back onto Links[0]
        /// afterwards.
        /// </summary>
        private void AddCourrielsToRibbon4(bool inclureChkAfficherFacturation = true)
        {

            if (!devExpressComponentsInitialized) return;

            var statutVisbile = barStatut.Links[0].Visible;
            var categorieVisible = barCategorieSuivi.Links[0].Visible;

            ribbonPageGroup4.ItemLinks.Clear();


            ribbonPageGroup4.ItemLinks.Add(barStatut);
            ribbonPageGroup4.ItemLinks.Add(barCategorieSuivi);

            ribbonPageGroup4.ItemLinks.Add(btnAjouterRDV);
            ribbonPageGroup4.ItemLinks.Add(qitmPieceJointeNotes);
            ribbonPageGroup4.ItemLinks.Add(qtimEnvoyerCourriel);
            ribbonPageGroup4.ItemLinks.Add(chkAfficherFacturation);

            barStatut.Links[0].Visible = statutVisbile;
            barCategorieSuivi.Links[0].Visible = categorieVisible;

        }

        /// <summary>
        /// Same rebuild without the billing checkbox but with the destination user item, and with
        /// the appointment button moved last; status and category link visibility is saved and
        /// restored the same way.
        /// </summary>
        private void RemoveCourrielsToRibbon4()
        {

            if (!devExpressComponentsInitialized) return;

            var statutVisbile = barStatut.Links[0].Visible;
            var categorieVisible = barCategorieSuivi.Links[0].Visible;


            ribbonPageGroup4.ItemLinks.Clear();

            ribbonPageGroup4.ItemLinks.Add(barStatut);
            ribbonPageGroup4.ItemLinks.Add(barCategorieSuivi);
            ribbonPageGroup4.ItemLinks.Add(barUsagerDestination);
            ribbonPageGroup4.ItemLinks.Add(qitmPieceJointeNotes);
            ribbonPageGroup4.ItemLinks.Add(qtimEnvoyerCourriel);
            ribbonPageGroup4.ItemLinks.Add(btnAjouterRDV);
            barStatut.Links[0].Visible = statutVisbile;
            barCategorieSuivi.Links[0].Visible = categorieVisible ;
        }
        
        /// <summary>
        /// Rensatix takes precedence if both boxes are checked; NA when neither is.
        /// </summary>
        private Client.Regroupement.TypeDetaillant GetTypeDetaillant()
        {

            if (clientRensatix.Checked)
                return Client.Regroupement.TypeDetaillant.rensatix;
            else if (clientAcomba.Checked)
                return Client.Regroupement.TypeDetaillant.acomba;
            else return Client.Regroupement.TypeDetaillant.NA;

        }
        #endregion

    }

}
