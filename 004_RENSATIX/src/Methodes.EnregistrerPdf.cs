/*
 * Produces PDF files for transactions, invoices, client registrations and grouped transactions,
 * either from a DevExpress report or from a Syncfusion document built by the printing layer. Both
 * methods follow the same path: derive a language-dependent prefix and a number for the file name,
 * then pick the destination. That destination is a save dialog when no folder is given, or the
 * given folder otherwise. When the choice is pdf, they write the document, merging stored
 * attachment PDFs (and, in the report path, a verso page) through a DevExpress document processor
 * when needed. The choice also decides whether the report or document is disposed before
 * returning.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf;
using RENSATIX.Entites;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Entites.EntentePrixClient;
using DevExpress.XtraRichEdit;
using System.Net.Http;
using ClosedXML.Excel;
using DevExpress.Docs.Word;
using Svg;
using CsvHelper.Configuration;
using CsvHelper;
using DevExpress.XtraReports.Parameters;
using MySqlConnector;
using System.Xml.Schema;
using CsvHelper.Configuration.Attributes;
using Ionic.Zip;
using MailKit;
using MimeKit;
using Categorie = RENSATIX.Entites.EntentePrixClient.Categorie;




namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Returns the chosen PDF path, or null when the user cancels the save dialog; for choices
        /// other than pdf nothing is written, but a name is still returned.
        /// </summary>
        public static string EnregistrerPdfXtraReport(MySqlCommand commande, DevExpress.XtraReports.UI.XtraReport report, RENSATIX.Entites.Transaction transaction, Transaction.MultiTransaction multitransaction, Transaction.Facture facture, InscriptionClient inscription, string filename, string directory_path, frmImpTransaction.Choix choix, bool impStoreToile, int idConditionVenteVerso)
        {
            SaveFileDialog dialogue = new SaveFileDialog();
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
            string type = string.Empty;
            // The prefix takes the first match in order, so an invoice wins over the transaction
            // type; for example, an English invoice gives "I" and a French quote gives "S".
            if (transaction != null || multitransaction != null)
            {
                if (facture != null)
                    type = Langue.IsAnglais() ? "I" : "F";
                else if (transaction != null && transaction.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                    type = Langue.IsAnglais() ? "Q" : "S";
                else if (transaction != null && transaction.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
                    type = Langue.IsAnglais() ? "PA" : "BV";

                else if (transaction != null && (transaction.TypeTransaction == Transaction.TypeDeTransaction.facture || transaction.TypeTransaction == Transaction.TypeDeTransaction.factureDirecte))
                    type = Langue.IsAnglais() ? "PA" : "BV"; // on retourne la version bon de vente pour l'instant
                else if (multitransaction != null)
                    type = Langue.IsAnglais() ? "PA" : "BV";
            }
            else if (inscription != null)
                type = Langue.IsAnglais() ? "I" : "F";

            // The number follows the same priority, with the invoice number first and then the
            // transaction reference, so an English quote with reference 1234 suggests "Q1234.pdf".
            string name = string.Empty;
            if (facture != null)
                name = facture.Numero;
            else if (transaction != null)
                name = transaction.Reference.ToString();
            else if (inscription != null)
                name = inscription.Numero.ToString();
            else if (multitransaction != null)
                name = multitransaction.Reference.ToString();

            dialogue.FileName = type + name + ".pdf";

            // A caller-supplied name replaces both prefix and number in the folder path built
            // below; the suggested dialog name set just above stays unchanged.
            if (!string.IsNullOrWhiteSpace(filename))
            {
                type = string.Empty;
                name = filename;
            }

            // With no folder given, the user picks the path; cancelling ends the method before
            // anything is written or disposed.
            if (choix == frmImpTransaction.Choix.pdf && string.IsNullOrWhiteSpace(directory_path))
            {
                dialogue.Filter = "PDF files (*.pdf)|*.pdf";
                if (dialogue.ShowDialog().Equals(DialogResult.Cancel))
                    return null;
            }
            else if (choix == frmImpTransaction.Choix.pdf && !string.IsNullOrWhiteSpace(directory_path))
            {
                // The folder is concatenated as is, so it must already end with a separator; for
                // example, "C:\Out\" with "BV" and "1234" gives "C:\Out\BV1234.pdf".
                dialogue.FileName = directory_path + type + name + ".pdf";
            }

            if (choix == frmImpTransaction.Choix.pdf)
            {
                List<Transaction.Detail.PJ> lstPJ = new List<Transaction.Detail.PJ>();
                // Attachments are fetched only for a single transaction with the store option on;
                // otherwise the list stays empty and the merge steps are skipped.
                if (transaction != null & impStoreToile)
                    lstPJ = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstPJParTransaction(commande, transaction.IdTransaction);

                try
                {
                    // A verso is generated only for a positive conditions-of-sale id; zero or a
                    // negative id means no back page.
                    byte[] verso = idConditionVenteVerso > 0 ? GenererPdfVerso(commande, idConditionVenteVerso) : null;

                    if (verso != null)
                    {
                        // The merged file is assembled in a fixed order: report pages first, then
                        // the attachments, then the verso pages last.
                        using (DevExpress.Pdf.PdfDocumentProcessor process = new DevExpress.Pdf.PdfDocumentProcessor())
                        {
                            process.CreateEmptyDocument(dialogue.FileName);
                            using (MemoryStream m = new MemoryStream())
                            {
                                report.ExportToPdf(m);
                                // ExportToPdf leaves the stream at its end, so it is rewound
                                // before the processor reads it.
                                m.Position = 0;
                                process.AppendDocument(m);
                            }
                            if (impStoreToile && lstPJ.Count > 0)
                            {
                                ConcatenerFormulaireStoreToPdf(process, lstPJ);
                            }
                            using (MemoryStream m = new MemoryStream(verso))
                            {
                                process.AppendDocument(m);
                            }
                            process.SaveDocument(dialogue.FileName);
                        }

                    }
                    else
                    {
                        // Without a verso, the processor is needed only when there are attachments
                        // to append.
                        if (impStoreToile && lstPJ.Count > 0)
                        {
                            using (DevExpress.Pdf.PdfDocumentProcessor process = new DevExpress.Pdf.PdfDocumentProcessor())
                            {
                                process.CreateEmptyDocument(dialogue.FileName);
                                using (MemoryStream m = new MemoryStream())
                                {
                                    report.ExportToPdf(m);
                                    m.Position = 0;
                                    process.AppendDocument(m);
                                }
                                if (impStoreToile && lstPJ.Count > 0)
                                {
                                    ConcatenerFormulaireStoreToPdf(process, lstPJ);
                                }
                                process.SaveDocument(dialogue.FileName);
                            }
                        }
                        else
                        {
                            // Nothing to merge, so the report is exported straight to the file,
                            // overwriting any existing one.
                            using (FileStream f = new FileStream(dialogue.FileName, FileMode.Create, FileAccess.Write))
                            {
                                report.ExportToPdf(f);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
            }
            dialogue.Dispose();
            // For pdfMs the report is left undisposed so it remains usable after this call; every
            // other choice disposes it here.
            if (choix != frmImpTransaction.Choix.pdfMs)
                report.Dispose();

            return dialogue.FileName;
        }
        /// <summary>
        /// Builds the transaction PDF through the printing layer and returns that document; the
        /// file is written only for the pdf choice, and null is returned when the save dialog is
        /// cancelled.
        /// </summary>
        public static PdfDocument EnregistrerPdfTransaction(Connexion connexion, RENSATIX.Entites.Transaction transaction, List<RENSATIX.Entites.Transaction.Detail> lstDetail, int idFacture, string numeroFacture, RENSATIX.Comptabilite.Client.InscriptionClient inscription, Transaction.MultiTransaction multiTransaction, string filename, string directory_path, List<Client> ententes_produit, List<Categorie> ententes_categorie, bool impQte, bool impPrix, bool simpleInterLigne, int idConditionVenteUtilise, int idConditionVenteVersoUtilise, bool detaillerInstallation, bool impDossierClient, frmImpTransaction.Choix choix, bool impStoreToile)
        {
            SaveFileDialog dialogue = new SaveFileDialog();

            string type = string.Empty;
            // Unlike the report method, facture and factureDirecte map to the invoice prefix here,
            // and a positive invoice id takes priority over the transaction type.
            if (transaction != null)
            {
                if (idFacture > 0)
                    type = Langue.IsAnglais() ? "I" : "F";
                else if (transaction.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                    type = Langue.IsAnglais() ? "Q" : "S";
                else if (transaction.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
                    type = Langue.IsAnglais() ? "PA" : "BV";
                else if (transaction.TypeTransaction == Transaction.TypeDeTransaction.facture || transaction.TypeTransaction == Transaction.TypeDeTransaction.factureDirecte)
                    type = Langue.IsAnglais() ? "I" : "F";
            }
            else if (inscription != null || multiTransaction != null)
                type = Langue.IsAnglais() ? "I" : "F";

            string name = string.Empty;
            // A non-blank invoice number wins over every reference.
            if (!string.IsNullOrWhiteSpace(numeroFacture))
                name = numeroFacture;
            else if (transaction != null)
                name = transaction.Reference.ToString();
            else if (inscription != null)
                name = inscription.Numero.ToString();
            else if (multiTransaction != null)
                name = multiTransaction.Reference.ToString();

            dialogue.FileName = type + name + ".pdf";

            if (!string.IsNullOrWhiteSpace(filename))
            {
                type = string.Empty;
                name = filename;
            }

            if (choix == frmImpTransaction.Choix.pdf && string.IsNullOrWhiteSpace(directory_path))
            {
                dialogue.Filter = "PDF files (*.pdf)|*.pdf";
                if (dialogue.ShowDialog().Equals(DialogResult.Cancel))
                    return null;
            }
            else if (choix == frmImpTransaction.Choix.pdf && !string.IsNullOrWhiteSpace(directory_path))
            {
                // Here a "//" separator is inserted between the folder and the file name, so the
                // folder need not end with one.
                dialogue.FileName = directory_path + "//" + type + name + ".pdf";
            }

            // The document is built for every choice, before the choice is checked, because it is
            // also the return value.
            Impression.ImpTransaction.PDF pdf = new Impression.ImpTransaction.PDF(transaction, lstDetail, impQte, impPrix, simpleInterLigne, idConditionVenteUtilise, idConditionVenteVersoUtilise, idFacture, detaillerInstallation, inscription, impDossierClient, multiTransaction);
            PdfDocument doc = pdf.ImprimerTransaction(connexion.MySqlCommande, ententes_produit, ententes_categorie);

            if (choix == frmImpTransaction.Choix.pdf)
            {
                List<Transaction.Detail.PJ> lstPJ = new List<Transaction.Detail.PJ>();
                // Attachments are loaded only for a single transaction with the store option on.
                if (transaction != null & impStoreToile)
                    lstPJ = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstPJParTransaction(connexion.MySqlCommande, transaction.IdTransaction);

                if(impStoreToile && lstPJ.Count > 0)
                {
                    using (DevExpress.Pdf.PdfDocumentProcessor process = new DevExpress.Pdf.PdfDocumentProcessor())
                    {
                        // The processor needs a starting document, so an empty one is created in
                        // the temp folder; the result is saved to the chosen path below.
                        process.CreateEmptyDocument(System.IO.Path.GetTempPath() + "documentprocessor.pdf");
                        using (MemoryStream m = new MemoryStream())
                        {
                            doc.Save(m);
                            // Saving leaves the stream at its end; it is rewound so AppendDocument
                            // reads the whole document.
                            m.Position = 0;
                            process.AppendDocument(m);
                        }
                        // Each stored attachment is expected to hold PDF bytes and is appended in
                        // list order after the transaction pages.
                        foreach (var item in lstPJ)
                        {
                            using (MemoryStream m = new MemoryStream())
                            {
                                m.Write(item.File, 0, item.File.Length);
                                m.Flush();
                                // The write moved the position to the end, so it is reset before
                                // appending.
                                m.Position = 0;
                                process.AppendDocument(m);
                            }
                        }
                        try
                        {
                            // FileMode.Create overwrites an existing file of the same name.
                            using (System.IO.FileStream f = new System.IO.FileStream(dialogue.FileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
                            {
                                process.SaveDocument(f);
                            }
                        }
                        catch(Exception exception)
                        {
                            // Save errors are reported to the user only; the document is still
                            // returned below.
                            MessageBox.Show(exception.Message);
                        }
                    }
                }
                else
                {
                    try
                    {
                        // Without attachments, the Syncfusion document is written directly to the
                        // chosen file.
                        using (System.IO.FileStream f = new System.IO.FileStream(dialogue.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                        {
                            doc.Save(f);
                        }
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message);
                    }
                }
            }
            dialogue.Dispose();
            // For pdfMs the document is left open for the caller; for other choices it is disposed
            // here before being returned.
            if (choix != frmImpTransaction.Choix.pdfMs)
                doc.Dispose();

            return doc;
        }
    }
}
