/*
 * Runs the new-company wizard as an MDI container: the constructor creates all twelve step pages
 * once and sizes them to the area right of the step list, and a step click shows them one at a
 * time. Each click hides every page, casts the clicked item's index to Etape and checks the
 * previous page's Validation(), showing that page instead when it fails. Later pages receive lists
 * pushed from earlier ones just before they appear. The final step validates every page, asks for
 * confirmation, gathers all page data and runs frmDemarrerCompagnie.Demarrer on a background task.
 * A failed run is written to a log file and sent by mail, and token is the lock shared by that
 * task's continuation and the Save snapshot loop.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite.NouvelleCompagnie;
using RENSATIX.Flickering;
using RENSATIX.Properties;


namespace RENSATIX
{
    public partial class menuNouvelleCompagnie : QRibbonForm
    {

        /// <summary>
        /// Steps in the same order as the twelve items added to lstViewEtapes, so an item's Index
        /// casts straight to its step: index 0 is infoSociete, 6 is taxes, 11 is nouvelleCompagnie.
        /// Reordering either the enum or the list items shifts every mapping.
        /// </summary>
        public enum Etape { infoSociete, succursale, exerciceFinancier, grandLivre, modePaiement, termePaiement, taxes, recevable, payable, parametresSupp, categoriesProduit, nouvelleCompagnie }

        /// <summary>
        /// One page form per step, each kept alive for the whole wizard so what was typed on a page
        /// survives moving between steps.
        /// </summary>
        public frmExerciceFinancier frmExerciceFinancier;
        public frmInfoSociete frmInfoSociete;
        public frmGrandLivre frmGrandLivre;
        public frmModesPaiement frmModesPaiement;
        public frmTermePaiement frmTermePaiement;
        public frmTaxes frmTaxes;
        public frmSuccursale frmSuccursale;
        public frmRecevable frmRecevable;
        public frmPayable frmPayable;
        public frmParametresSupp frmParametresSupp;
        public frmCategoriesProduit frmCategoriesProduit;
        public frmDemarrerCompagnie frmDemarrerCompagnie;

        /// <summary>
        /// Two-letter code of the operating system's installed UI language; only "fr" selects the
        /// French messages, and any other value gets English.
        /// </summary>
        private string lang;

        /// <summary>
        /// Lock object held both while Save copies the page references and while the creation
        /// continuation clears CreationEnCours.
        /// </summary>
        private object token;
        /// <summary>
        /// Set when creation starts and cleared by the background task's continuation; FormClosing
        /// cancels any close while it is true.
        /// </summary>
        public bool CreationEnCours = false;

        public menuNouvelleCompagnie()
        {
            InitializeComponent();

            // Busy cursor while the twelve pages are built; the default cursor is restored at the
            // end of the constructor.
            Cursor = Cursors.AppStarting;

            token = new object();
            this.customPanel2.BackColor = Color.FromArgb(66, 119, 171);

            // IsMdiContainer adds an MdiClient to Controls; the loop finds it by trying a cast on
            // every control, and each control that is not an MdiClient throws InvalidCastException
            // and is skipped.
            foreach (var ctrl in Controls)
            {
                MdiClient mdi;
                try
                {
                    mdi = (MdiClient)ctrl;
                    // The MdiClient is the area behind the pages, so this color and logo are what
                    // shows whenever no page is visible.
                    mdi.BackColor = SystemColors.Window;
                    mdi.BackgroundImage = (Image)Resources.logo_rensatix_7_848x186;
                }
                catch (InvalidCastException exx)
                {
                    continue;
                }
            }

            lang = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;

            // Every page gets this form as MDI parent but is not shown; pages stay hidden until a
            // step is clicked.
            frmExerciceFinancier = new frmExerciceFinancier() { MdiParent = this };
            frmInfoSociete = new frmInfoSociete() { MdiParent = this };
            frmGrandLivre = new frmGrandLivre() { MdiParent = this };
            frmModesPaiement = new frmModesPaiement() { MdiParent = this };
            frmTermePaiement = new frmTermePaiement() { MdiParent = this };
            frmTaxes = new frmTaxes() { MdiParent = this };
            frmSuccursale = new frmSuccursale() { MdiParent = this };
            frmRecevable = new frmRecevable() { MdiParent = this };
            frmPayable = new frmPayable() { MdiParent = this };
            frmParametresSupp = new frmParametresSupp() { MdiParent = this };
            frmCategoriesProduit = new frmCategoriesProduit() { MdiParent = this };
            frmDemarrerCompagnie = new frmDemarrerCompagnie() { MdiParent = this };

            // Must come after all twelve pages exist, because ResizeForms dereferences each of
            // them.
            ResizeForms();

            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Hides every page so the one shown next is the only visible child; null fields are
        /// skipped.
        /// </summary>
        private void HideForm()
        {
            if (frmExerciceFinancier != null)
                frmExerciceFinancier.Hide();

            if (frmInfoSociete != null)
                frmInfoSociete.Hide();

            if (frmGrandLivre != null)
                frmGrandLivre.Hide();

            if (frmModesPaiement != null)
                frmModesPaiement.Hide();

            if (frmTermePaiement != null)
                frmTermePaiement.Hide();

            if (frmTaxes != null)
                frmTaxes.Hide();

            if (frmSuccursale != null)
                frmSuccursale.Hide();

            if (frmRecevable != null)
                frmRecevable.Hide();

            if (frmPayable != null)
                frmPayable.Hide();

            if (frmParametresSupp != null)
                frmParametresSupp.Hide();

            if (frmCategoriesProduit != null)
                frmCategoriesProduit.Hide();

            if (frmDemarrerCompagnie != null)
                frmDemarrerCompagnie.Hide();
        }

        /// <summary>
        /// Gives every page the same size: 96% of the width left after the 240-pixel step panel and
        /// 92% of the height left after the 28-pixel caption. For a 1440 x 828 form: (1440 - 240) x
        /// 0.96 = 1152 wide and (828 - 28) x 0.92 = 736 high. Size is the outer form size, so the
        /// borders are part of the base.
        /// </summary>
        private void ResizeForms()
        {
            // Convert.ToInt32 rounds the double to the nearest integer rather than truncating it.
            int sizeWidth = Convert.ToInt32((Size.Width - 240) * 0.96);
            int sizeHeight = Convert.ToInt32((Size.Height - 28) * 0.92);

            frmExerciceFinancier.Size = new Size(sizeWidth, sizeHeight);
            frmInfoSociete.Size = new Size(sizeWidth, sizeHeight);
            frmGrandLivre.Size = new Size(sizeWidth, sizeHeight);
            frmModesPaiement.Size = new Size(sizeWidth, sizeHeight);
            frmTermePaiement.Size = new Size(sizeWidth, sizeHeight);
            frmTaxes.Size = new Size(sizeWidth, sizeHeight);
            frmSuccursale.Size = new Size(sizeWidth, sizeHeight);
            frmRecevable.Size = new Size(sizeWidth, sizeHeight);
            frmPayable.Size = new Size(sizeWidth, sizeHeight);
            frmParametresSupp.Size = new Size(sizeWidth, sizeHeight);
            frmCategoriesProduit.Size = new Size(sizeWidth, sizeHeight);
            frmDemarrerCompagnie.Size = new Size(sizeWidth, sizeHeight);
        }

        /// <summary>
        /// Endless loop: every five seconds it copies references to eleven pages (all but
        /// frmDemarrerCompagnie) into a new Data object, then serializes that object with
        /// BinaryFormatter into params\tmp.surf under the working directory. It never returns, so
        /// calling it on the UI thread would block that thread for good.
        /// </summary>
        private void Save()
        {
            while (true)
            {
                Thread.Sleep(5000);

                Data data = new Data();

                // The lock covers only the copying of references; serialization runs after it is
                // released.
                lock (token)
                {
                    data.frmCategoriesProduit = frmCategoriesProduit;
                    data.frmExerciceFinancier = frmExerciceFinancier;
                    data.frmGrandLivre = frmGrandLivre;
                    data.frmInfoSociete = frmInfoSociete;
                    data.frmModesPaiement = frmModesPaiement;
                    data.frmParametresSupp = frmParametresSupp;
                    data.frmPayable = frmPayable;
                    data.frmRecevable = frmRecevable;
                    data.frmSuccursale = frmSuccursale;
                    data.frmTaxes = frmTaxes;
                    data.frmTermePaiement = frmTermePaiement;
                }

                // FileMode.Create truncates the earlier snapshot, so the file holds only the
                // latest one; if the params folder does not exist, the FileStream constructor
                // throws.
                using (Stream fileStream = new FileStream(".\\params\\tmp.surf", FileMode.Create, FileAccess.Write))
                {
                    var serializer = new BinaryFormatter();
                    serializer.Serialize(fileStream, data);
                }
            }
        }

        /// <summary>
        /// Serializable holder for the page references that Save writes; BinaryFormatter serializes
        /// the whole object graph reachable from these fields.
        /// </summary>
        [Serializable]
        public class Data
        {
            public frmExerciceFinancier frmExerciceFinancier;
            public frmInfoSociete frmInfoSociete;
            public frmGrandLivre frmGrandLivre;
            public frmModesPaiement frmModesPaiement;
            public frmTermePaiement frmTermePaiement;
            public frmTaxes frmTaxes;
            public frmSuccursale frmSuccursale;
            public frmRecevable frmRecevable;
            public frmPayable frmPayable;
            public frmParametresSupp frmParametresSupp;
            public frmCategoriesProduit frmCategoriesProduit;
        }

        /// <summary>
        /// Keeps the pages sized to the form on every resize. frmDemarrerCompagnie is the last page
        /// assigned in the constructor, so once it is non-null all twelve exist.
        /// </summary>
        private void menuNouvelleCompagnie_SizeChanged(object sender, EventArgs e)
        {
            // The form's autoscaling in InitializeComponent resizes it before the pages exist.
            if (frmDemarrerCompagnie != null)
                ResizeForms();
        }

        /// <summary>
        /// Always hides the current page first, so a click that leaves no item selected shows
        /// nothing. Every step except the first requires its predecessor's Validation() to pass,
        /// and on failure the predecessor is shown instead: clicking Taxes while the payment terms
        /// page is invalid reopens that page. Receivables and payables also check the ledger, and
        /// the final step checks every page.
        /// </summary>
        private void lstViewEtapes_Click(object sender, EventArgs e)
        {
            HideForm();

            if (lstViewEtapes.SelectedItems.Count > 0)
            {
                // Valid only because Etape lists the steps in the same order as the list items.
                Etape ind = (Etape)lstViewEtapes.SelectedItems[0].Index;

                switch (ind)
                {
                    case Etape.exerciceFinancier:
                        // The fiscal-year step is gated by the branch page, which precedes it in
                        // the list.
                        if (!frmSuccursale.Validation())
                            frmSuccursale.Show();
                        
                        else
                        {
                            // The constructor creates every page, so this branch builds a new one
                            // only if the field has been cleared. The same pattern repeats in each
                            // case below.
                            if (frmExerciceFinancier == null)
                            {
                                frmExerciceFinancier = new frmExerciceFinancier();
                                frmExerciceFinancier.MdiParent = this;
                            }
                            frmExerciceFinancier.Show();
                        }
                        break;
                    // The first step has no prerequisite.
                    case Etape.infoSociete:
                        if (frmInfoSociete == null)
                        {
                            frmInfoSociete = new frmInfoSociete();
                            frmInfoSociete.MdiParent = this;
                        }
                        frmInfoSociete.Show();
                        break;
                    case Etape.grandLivre:

                        if (!frmExerciceFinancier.Validation())
                            frmExerciceFinancier.Show();
                        else
                        {
                            if (frmGrandLivre == null)
                            {
                                frmGrandLivre = new frmGrandLivre();
                                frmGrandLivre.MdiParent = this;
                            }
                            frmGrandLivre.Show();
                        }
                        break;
                    case Etape.modePaiement:

                        if (!frmGrandLivre.Validation())
                            frmGrandLivre.Show();
                        else
                        {
                            if (frmModesPaiement == null)
                            {
                                frmModesPaiement = new frmModesPaiement();
                                frmModesPaiement.MdiParent = this;
                            }
                            frmModesPaiement.Show();
                        }
                        break;
                    case Etape.termePaiement:

                        if (!frmModesPaiement.Validation())
                            frmModesPaiement.Show();
                        else
                        {
                            if (frmTermePaiement == null)
                            {
                                frmTermePaiement = new frmTermePaiement();
                                frmTermePaiement.MdiParent = this;
                            }
                            frmTermePaiement.Show();
                        }
                        break;
                    case Etape.taxes:

                        if (!frmTermePaiement.Validation())
                            frmTermePaiement.Show();
                        else
                        {
                            if (frmTaxes == null)
                            {
                                frmTaxes = new frmTaxes();
                                frmTaxes.MdiParent = this;
                            }
                            frmTaxes.Show();
                        }
                        break;
                    case Etape.succursale:

                        if (!frmInfoSociete.Validation())
                            frmInfoSociete.Show();
                        else
                        {
                            if (frmSuccursale == null)
                            {
                                frmSuccursale = new frmSuccursale();
                                frmSuccursale.MdiParent = this;
                            }
                            // Copies the company address, language and phone list into the branch
                            // page on every visit, so edits made on the company page after a first
                            // visit still reach it.
                            frmSuccursale.InfoSociete(frmInfoSociete.GetAdresse(), frmInfoSociete.GetVille(), frmInfoSociete.GetPays(), frmInfoSociete.GetProvince(), frmInfoSociete.GetCodePostal(), frmInfoSociete.GetLangue(), frmInfoSociete.GetLstTelephones());
                            frmSuccursale.Show();
                        }
                        break;
                    case Etape.recevable:

                        if (!frmTaxes.Validation())
                            frmTaxes.Show();
                        else
                        {
                            // Besides a valid tax page, receivables need a non-empty chart of
                            // accounts in frmGrandLivre.grandlivre; a null list and an empty one
                            // both show the warning and open the ledger page.
                            var grandLivre = frmGrandLivre.grandlivre;
                            if (grandLivre == null || grandLivre.Count <= 0)
                            {
                                string msg;
                                if (lang == "fr") msg = "Vous devez créer votre charte des comptes dans le grand livre avant de passer à cette étape"; else msg = "You need to create your chart of accounts in the general ledger before moving on to this step";
                                MessageBox.Show(msg, "Attention");
                                frmGrandLivre.Show();
                            }
                            else
                            {
                                if (frmRecevable == null)
                                {
                                    frmRecevable = new frmRecevable();
                                    frmRecevable.MdiParent = this;
                                }

                                // Tax groups, payment terms and payment modes are pushed again on
                                // each visit, so the receivable page's lists follow the latest
                                // edits on those pages.
                                frmRecevable.PushGroupeTaxe(frmTaxes.GetLstGroupesTaxes());
                                frmRecevable.PushTermePmt(frmTermePaiement.GetLstTermesPmt());
                                frmRecevable.PushModePmt(frmModesPaiement.GetLstModesPaiement());

                                frmRecevable.Show();
                            }
                        }
                        break;
                    case Etape.payable:

                        // When the receivable page fails validation, its three lists are pushed
                        // again before it is reshown, since that page depends on them.
                        if (!frmRecevable.Validation())
                        {
                            frmRecevable.PushGroupeTaxe(frmTaxes.GetLstGroupesTaxes());
                            frmRecevable.PushTermePmt(frmTermePaiement.GetLstTermesPmt());
                            frmRecevable.PushModePmt(frmModesPaiement.GetLstModesPaiement());
                            frmRecevable.Show();
                        }
                        else
                        {
                            var grandLivre = frmGrandLivre.grandlivre;
                            if (grandLivre == null || grandLivre.Count <= 0)
                            {
                                string msg;
                                if (lang == "fr") msg = "Vous devez créer votre charte des comptes dans le grand livre avant de passer à cette étape"; else msg = "You need to create your chart of accounts in the general ledger before moving on to this step";
                                MessageBox.Show(msg, "Attention");
                                frmGrandLivre.Show();
                            }
                            else
                            {
                                if (frmPayable == null)
                                {
                                    frmPayable = new frmPayable();
                                    frmPayable.MdiParent = this;
                                }

                                // The payable page receives tax groups and payment modes only; no
                                // payment terms are pushed here.
                                frmPayable.PushGroupeTaxe(frmTaxes.GetLstGroupesTaxes());
                                frmPayable.PushModePmt(frmModesPaiement.GetLstModesPaiement());

                                frmPayable.Show();
                            }
                        }
                        break;
                    case Etape.parametresSupp:

                        // Reshowing the payable page repeats the push of tax groups and payment
                        // modes.
                        if (!frmPayable.Validation())
                        {
                            frmPayable.PushGroupeTaxe(frmTaxes.GetLstGroupesTaxes());
                            frmPayable.PushModePmt(frmModesPaiement.GetLstModesPaiement());
                            frmPayable.Show();
                        }
                        else
                        {
                            if (frmParametresSupp == null)
                            {
                                frmParametresSupp = new frmParametresSupp();
                                frmParametresSupp.MdiParent = this;
                            }
                            frmParametresSupp.Show();
                        }
                        break;
                    case Etape.categoriesProduit:

                        if (!frmParametresSupp.Validation())
                            frmParametresSupp.Show();
                        else
                        {
                            if (frmCategoriesProduit == null)
                            {
                                frmCategoriesProduit = new frmCategoriesProduit();
                                frmCategoriesProduit.MdiParent = this;
                            }

                            frmCategoriesProduit.Show();
                        }
                        break;
                    case Etape.nouvelleCompagnie:

                        // Checks the pages in wizard order and shows the first that fails, pushing
                        // lists to the receivable and payable pages before showing them. The
                        // company is created only when all eleven pages pass.
                        if (!frmInfoSociete.Validation())
                            frmInfoSociete.Show();
                        else if (!frmSuccursale.Validation())
                            frmSuccursale.Show();
                        else if (!frmExerciceFinancier.Validation())
                            frmExerciceFinancier.Show();
                        else if (!frmGrandLivre.Validation())
                            frmGrandLivre.Show();
                        else if (!frmModesPaiement.Validation())
                            frmModesPaiement.Show();
                        else if (!frmTermePaiement.Validation())
                            frmTermePaiement.Show();
                        else if (!frmTaxes.Validation())
                            frmTaxes.Show();
                        else if (!frmRecevable.Validation())
                        {
                            frmRecevable.PushGroupeTaxe(frmTaxes.GetLstGroupesTaxes());
                            frmRecevable.PushTermePmt(frmTermePaiement.GetLstTermesPmt());
                            frmRecevable.PushModePmt(frmModesPaiement.GetLstModesPaiement());
                            frmRecevable.Show();
                        }
                        else if (!frmPayable.Validation())
                        {
                            frmPayable.PushGroupeTaxe(frmTaxes.GetLstGroupesTaxes());
                            frmPayable.PushModePmt(frmModesPaiement.GetLstModesPaiement());
                            frmPayable.Show();
                        }
                        else if (!frmParametresSupp.Validation())
                            frmParametresSupp.Show();
                        else if (!frmCategoriesProduit.Validation())
                            frmCategoriesProduit.Show();
                        else
                        {
                            if (frmDemarrerCompagnie == null)
                            {
                                frmDemarrerCompagnie = new frmDemarrerCompagnie();
                                frmDemarrerCompagnie.MdiParent = this;
                            }

                            string msg;
                            if (lang == "fr") msg = "Désirez-vous créer votre compagnie? *** Attention cette action est irréversible."; else msg = "Do you want to create your company? *** Warning this action is irreversible.";

                            // Answering No returns with every page already hidden, so only the MDI
                            // background remains visible.
                            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                return;

                            // All the values passed to Demarrer are read from the pages here,
                            // before the background task starts.
                            frmDemarrerCompagnie.Show();

                            var info_societe = frmInfoSociete.GetFormData();
                            var recevable = frmRecevable.GetFormData();
                            var parametresSupp = frmParametresSupp.GetFormData();
                            var succursale = frmSuccursale.GetFormData();
                            var exercice = frmExerciceFinancier.GetFormData();
                            var grandLivre = frmGrandLivre.grandlivre;
                            var modesPmt = frmModesPaiement.GetLstModesPaiement();
                            var termesPmt = frmTermePaiement.GetLstTermesPmt();
                            var taxes = frmTaxes.GetLstTaxes();
                            var groupesTaxes = frmTaxes.GetLstGroupesTaxes();
                            var payable = frmPayable.GetFormData();
                            var categories = frmCategoriesProduit.GetFormData();

                            // Disabling the step list stops navigation, and CreationEnCours blocks
                            // closing until the continuation clears it.
                            lstViewEtapes.Enabled = false;
                            CreationEnCours = true;

                            // Demarrer runs off the UI thread. The continuation is registered
                            // without options, so it runs whether the task completes or faults.
                            Task.Run(() =>
                            {
                                frmDemarrerCompagnie.Demarrer(info_societe, recevable, parametresSupp, succursale, exercice, grandLivre, modesPmt, termesPmt, taxes, groupesTaxes, payable, categories);
                            }).ContinueWith((tsk) => {

                                // The flag is cleared and the start page receives the final
                                // TaskStatus while token is held.
                                lock (token)
                                {
                                    CreationEnCours = false;
                                    frmDemarrerCompagnie.Result(tsk.Status);
                                }

                                // On failure the details are appended to db_creation.log in the
                                // application base directory, then mailed with that log attached.
                                if (tsk.IsFaulted)
                                {
                                    string path = AppDomain.CurrentDomain.BaseDirectory;
                                    string file = @"db_creation.log";
                                    // Entry layout: timestamp, newline, the first inner
                                    // exception's message, a blank line, its stack trace, then a
                                    // blank line that separates entries.
                                    string content = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}", DateTime.Now.ToString(), Environment.NewLine, tsk.Exception.InnerException.Message, Environment.NewLine, Environment.NewLine, tsk.Exception.InnerException.StackTrace, Environment.NewLine, Environment.NewLine);

                                    File.AppendAllText(string.Format("{0}\\{1}", path, file), content);

                                    MailAddress to = null;
                                    MailAddress from = null;

                                    // A malformed address throws FormatException; the error is
                                    // shown and the continuation returns without sending, though
                                    // the log entry is already written.
                                    try
                                    {
                                        to = new MailAddress("erreurs@entreprise.example");
                                        from = new MailAddress("erreurs@entreprise.example", "DB Creation Error");

                                    }
                                    catch (FormatException exx)
                                    {
                                        if (exx.InnerException != null)
                                            MessageBox.Show(string.Format("{0} erreurs@entreprise.example - {1} {2}", "To :", exx.Message, exx.InnerException.Message));

                                        else
                                            MessageBox.Show(string.Format("{0} erreurs@entreprise.example - {1}", "To :", exx.Message));
                                        return;
                                    }

                                    Attachment data = null;

                                    // If the log cannot be attached, the error is shown and the
                                    // mail is still sent without the attachment.
                                    try
                                    {
                                        data = new Attachment(string.Format("{0}\\{1}", path, file));
                                    }
                                    catch (Exception eex)
                                    {
                                        MessageBox.Show(eex.Message);
                                    }

                                    MailMessage message = new MailMessage(from, to);
                                    message.Subject = "DB Creation Error";

                                    // The body uses Task.Exception itself, the AggregateException
                                    // wrapper, while the log file uses its first inner exception.
                                    if (tsk.Exception != null)
                                        message.Body = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}", DateTime.Now.ToString(), Environment.NewLine, tsk.Exception.Message, Environment.NewLine, Environment.NewLine, tsk.Exception.StackTrace, Environment.NewLine, Environment.NewLine);
                                    
                                    if(data != null)
                                        message.Attachments.Add(data);

                                    // Plain SMTP on port 25, without SSL and without default
                                    // credentials.
                                    SmtpClient client = new SmtpClient();
                                    client.Port = 25;
                                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                                    client.UseDefaultCredentials = false;
                                    client.EnableSsl = false;
                                    client.Host = "smtp.bellnet.ca";

                                    // The message is disposed whether the send succeeds or fails;
                                    // a send failure is only reported in a message box.
                                    try { client.Send(message); message.Dispose(); }
                                    catch (Exception ex) {
                                        message.Dispose();
                                        if(ex.InnerException != null)
                                            MessageBox.Show(string.Format("{0} erreurs@entreprise.example - {1} {2}", "To :", ex.Message, ex.InnerException.Message));
                                        else
                                            MessageBox.Show(string.Format("{0} erreurs@entreprise.example - {1}", "To :", ex.Message));
                                    }
                                }
                            });
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Cancels any close while creation is running and tells the user why, in French or English
        /// according to lang.
        /// </summary>
        private void menuNouvelleCompagnie_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CreationEnCours)
            {
                string msg;
                if (lang == "fr") msg = "Vous ne pouvez pas fermer l'application durant la création de votre compagnie"; else msg = "You can not close the application while creating your company";
                MessageBox.Show(msg);
                e.Cancel = true;
            }
        }
    }
}
