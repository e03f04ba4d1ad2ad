/*
 * Holds one-off maintenance handlers for the import form, each run from a button. One handler
 * rewrites every supplier-cheque report template of the current user and stores the re-saved
 * layout. Another finds every application schema on the MySQL server and fills missing branch ids
 * on sample settlement rows. A third reads a CSV of transaction references and cancels the
 * matching quotes and sales slips. The last two validate a CSV or ask for confirmation, then hand
 * the deletion work to SupprimerProduits or SupprimerInventaire on a thread-pool task without
 * waiting for it.
 */
using Dapper;
using DevExpress.DataProcessing.InMemoryDataProcessor;
using DevExpress.Skins;
using DevExpress.Utils.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using MailKit;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using MimeKit.Text;
using MySqlConnector;
using Newtonsoft.Json;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using Syncfusion.XlsIO;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Data;
using System.IO;
using System.ServiceModel.Configuration;
using System.Threading.Tasks;
using System.Windows.Forms;
using Template = RENSATIX.Comptabilite.Template;
using Transaction = RENSATIX.Entites.Transaction;
using System.Text;
using RENSATIX.Comptabilite.XtraRapportFournisseur;
using DevExpress.XtraReports.Native.Data;
using System.Security.Principal;
using System.Xml;
using static RENSATIX.Comptabilite.Template;
using RENSATIX.Comptabilite.XtraRapportFournisseur.Cheque;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
        private void btnModifierTemplateChequeFournisseur_Click(object sender, EventArgs e)
        {
            {
                List<Template> lst;

                using (var c = new Connexion(true))
                {
                    c.MySqlCommande.Connection.Open();
                    // Only templates of the supplier-cheque type that belong to the signed-in user
                    // are listed, and every one of them goes through the same load and save round
                    // trip.
                    lst = Singleton.GetInstance.GetDatabase2.GetTemplate.GetLstTemplatesParType(c.MySqlCommande, Template.Type.chequeFournisseur, Auth.Usager.Id);
                    foreach (var item in lst)
                    {
                        // Each list entry is fetched again by its IdTemplate, and that fetched
                        // object is the one whose Fichier is replaced and written back.
                        var template = Singleton.GetInstance.GetDatabase2.GetTemplate.GetTemplate(c.MySqlCommande, item.IdTemplate);
                        XtraReport report;
                        // The report class is chosen from the template language: anglais gets
                        // XtraChequeAn, and any other language gets XtraChequeFr.
                        if (template.Langue == Parametre.Langue.anglais)
                            report = new XtraChequeAn(true);
                        else
                            report = new XtraChequeFr(true);
                        // Stored layouts are compressed, so they are expanded before loading and
                        // compressed again before UpdateFichier.
                        var bytearray = Methodes.DeCompressByteArray(template.Fichier);
                        using (var ms = new MemoryStream(bytearray))
                        {
                            // Loading XML layouts needs trusted deserialization, and the template
                            // bytes come from the database. If the XML is malformed, a message
                            // box appears and the stored template is left as it is.
                            bool layoutCharge = true;
                            DevExpress.Utils.DeserializationSettings.InvokeTrusted(() =>
                            {
                                try
                                {
                                    report.LoadLayoutFromXml(ms);
                                }
                                catch (XmlException)
                                {
                                    MessageBox.Show("XmlException");
                                    layoutCharge = false;
                                }
                            });
                            // The continue sits outside the lambda because a continue cannot cross
                            // the delegate boundary, so the flag carries the failure out of
                            // InvokeTrusted.
                            if (!layoutCharge)
                                continue;

                            // Clearing the component storage and the data source before saving
                            // means the rewritten layout holds neither embedded components nor a
                            // bound data source.
                            report.ComponentStorage.Clear();
                            report.DataSource = null;
                            using (var ms2 = new MemoryStream())
                            {
                                report.SaveLayoutToXml(ms2);
                                template.Fichier = Methodes.CompressByteArray(ms2.ToArray());
                            }
                            // Each template is saved as soon as it is rebuilt, so an exception on
                            // a later template leaves the earlier ones already updated.
                            template.UpdateFichier();
                        }
                    }
                    c.MySqlCommande.Connection.Close();
                }
            }
        }

        private void btnUpdateIdSuccursaleEchantillonReglement_Click(object sender, EventArgs e)
        {
            var instances = new List<string>();
            int progres;

            using (MySqlConnection conn = new MySqlConnection("Server=0.0.0.0;Port=3306;Uid=user;Pwd=pwd;AllowUserVariables=true;ConvertZeroDatetime=True;"))
            {
                MySqlCommand command = new MySqlCommand();
                command.Connection = conn;
                // Any schema that holds the version_rensatix table counts as an application
                // database. Every such schema on the server is updated.
                command.CommandText = "select table_schema from information_schema.tables where table_name = 'version_rensatix';";
                command.Connection.Open();
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Each row gives one schema name, and each name is later put into a connection
                    // string as the Database value.
                    instances.Add(reader.GetString(0));
                }
                command.Connection.Close();
            }
            progres = 0;
            // The maximum is the schema count minus one, so three schemas give a maximum of 2,
            // while the progress value goes 1, 2, 3 after each schema.
            SetMax(instances.Count - 1);
            foreach (var schemaName in instances)
            {
                SetQuantite(schemaName);
                // Every schema gets its own connection, opened and closed around a single update
                // statement.
                using (MySqlConnection conn = new MySqlConnection($"Server=0.0.0.0;Port=3306;Database={schemaName};Uid=user;Pwd=pwd;AllowUserVariables=true;ConvertZeroDatetime=True;"))
                {
                    MySqlCommand command = new MySqlCommand();
                    command.Connection = conn;
                    command.Connection.Open();
                    // A settlement row takes the branch id of its linked payment row only when its
                    // inscrit_au_gl is 0 and its own idsuccursale is still 0, so rows that already
                    // have a branch are never overwritten.
                    command.CommandText = "update echantillons_reglement as r join echantillons_paiement as p on p.idechantillons_paiement = r.idechantillons_paiement set r.idsuccursale = p.idsuccursale where r.inscrit_au_gl = 0 and r.idsuccursale = 0;";
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                }
                progres++;
                SetProgress(progres);
            }
            // The schema list is read again and the same update runs a second time, and rows set
            // in the first pass no longer match idsuccursale = 0.
            instances = new List<string>();
            using (MySqlConnection conn = new MySqlConnection("Server=0.0.0.0;Port=3306;Uid=user;Pwd=pwd;AllowUserVariables=true;ConvertZeroDatetime=True;"))
            {
                MySqlCommand command = new MySqlCommand();
                command.Connection = conn;
                command.CommandText = "select table_schema from information_schema.tables where table_name = 'version_rensatix';";
                command.Connection.Open();
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    instances.Add(reader.GetString(0));
                }
                command.Connection.Close();
            }
            progres = 0;
            SetMax(instances.Count - 1);
            foreach (var schemaName in instances)
            {
                SetQuantite(schemaName);
                using (MySqlConnection conn = new MySqlConnection($"Server=0.0.0.0;Port=3306;Database={schemaName};Uid=user;Pwd=pwd;AllowUserVariables=true;ConvertZeroDatetime=True;"))
                {
                    MySqlCommand command = new MySqlCommand();
                    command.Connection = conn;
                    command.Connection.Open();
                    command.CommandText = "update echantillons_reglement as r join echantillons_paiement as p on p.idechantillons_paiement = r.idechantillons_paiement set r.idsuccursale = p.idsuccursale where r.inscrit_au_gl = 0 and r.idsuccursale = 0;";
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                }
                progres++;
                SetProgress(progres);
            }
        }

        private void btnAnnulerBV_Click(object sender, EventArgs e)
        {
            // Create an openfiledialog
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "csv files (*.csv)|*.csv";
            if (openFileDialog.ShowDialog().Equals(DialogResult.Cancel))
            {
                return;
            }
            // The busy cursor stays for the whole file and is put back only after the loop and the
            // connection have finished.
            Cursor = Cursors.AppStarting;
            using (var c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                using (StreamReader sr = new StreamReader(openFileDialog.FileName))
                {
                    string currentLine;
                    // currentLine will be null when the StreamReader reaches the end of file
                    while ((currentLine = sr.ReadLine()) != null)
                    {
                        // Only the first comma-separated field is used. It must be an integer
                        // transaction reference, because Convert.ToInt32 throws on text, and that
                        // ends the run at that line.
                        var test = currentLine.Split(',');
                        var item = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParRef(c.MySqlCommande, Convert.ToInt32(test[0]));
                        // A reference with no transaction is appended to the error log with the
                        // prefix NULL and the raw line, and processing moves on to the next line.
                        if (item == null)
                        {
                            using (var streamWriter = new StreamWriter($"C:\\Users\\utilisateur\\Desktop\\error_ce.log", true))
                            {
                                streamWriter.WriteLine("NULL " + currentLine);
                                streamWriter.Flush();
                            }
                        }
                        else
                        {
                            // Only quotes (soumission) and sales slips (bonDeVente) are cancelled.
                            // Any other type, including one already cancelled, is logged as an
                            // error with its type text in front of the line.
                            if (item.TypeTransaction == Transaction.TypeDeTransaction.soumission || item.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
                            {
                                item.UpdateTypeTransaction(c.MySqlCommande, Transaction.TypeDeTransaction.annule);
                                // Each cancellation also records a follow-up entry with the time,
                                // the current user, the transaction id and its branch, under the
                                // annulerTransaction action.
                                var e2 = new SuiviTransaction.Entete(DateTime.Now, item.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.annulerTransaction, item.IdSuccursale);
                                e2.Insert();
                                // Log files are opened in append mode for each line, so earlier
                                // runs are kept and every written line is flushed before the next
                                // one is read.
                                using (var streamWriter = new StreamWriter($"C:\\Users\\utilisateur\\Desktop\\ce.log", true))
                                {
                                    streamWriter.WriteLine(currentLine);
                                    streamWriter.Flush();
                                }
                            }
                            else
                            {
                                using (var streamWriter = new StreamWriter($"C:\\Users\\utilisateur\\Desktop\\error_ce.log", true))
                                {
                                    streamWriter.WriteLine(Transaction.TypeTransactionToString(item.TypeTransaction) + " " + currentLine);
                                    streamWriter.Flush();
                                }
                            }
                        }
                    }
                }
                c.MySqlCommande.Connection.Close();
            }
            Cursor = Cursors.Default;
            MessageBox.Show("Terminé");
        }

        private void btnSupprimerProduits_Click(object sender, EventArgs e)
        {
            // Create an openfiledialog
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "CSV files (*.csv)|*.csv";
            if (openFileDialog.ShowDialog().Equals(DialogResult.Cancel))
            {
                return;
            }
            List<string> lines;
            try
            {
                // The whole file is read into memory at once, and a read failure is shown with its
                // message and ends the handler.
                lines = File.ReadAllLines(openFileDialog.FileName, Encoding.UTF8).ToList();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }

            // One line or fewer means there is at most a header, so a file with only its header
            // counts as empty.
            if (lines.Count <= 1)
            {
                MessageBox.Show(Langue.IsAnglais() ? "The file is empty" : "Le fichier est vide", "Attention");
                return;
            }

            var validHeader1 = new string[] { "PRODUCT CODE" };
            var validHeader2 = new string[] { "CODE DE PRODUIT" };
            // The header must be a single column with exactly the English or the French text. For
            // example, "PRODUCT CODE,NAME" splits into two fields and is rejected.
            if (!lines[0].Split(',').SequenceEqual(validHeader1) &&
                !lines[0].Split(',').SequenceEqual(validHeader2))
            {
                MessageBox.Show(Langue.IsAnglais() ? "Invalid format" : "Format invalide", "Attention");
                return;
            }

            // The lines are passed on with the header still first. The task is not awaited, so the
            // handler returns at once and no exception from SupprimerProduits reaches it.
            Task.Run(() => SupprimerProduits(lines));
        }
        private void btnSupprimerInventaire_Click(object sender, EventArgs e)
        {
            string question = $"Désirez-vous supprimer l'inventaire en main des produits non réservés ?";
            // Only an explicit No cancels. Closing the box any other way still starts the
            // deletion.
            if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }
            // SupprimerInventaire runs on a thread-pool task that is not awaited, so the button
            // returns at once and gives no completion message of its own.
            Task.Run(() => SupprimerInventaire());
        }
    }
}
