/*
 * Runs one-off data maintenance and migration jobs for the import form: it resolves duplicated
 * product codes, adds client phone and email contacts from the first sheet of a workbook, links
 * payment details to their invoices, and posts receivable balance entries from lists of client
 * numbers. Each job loops over its rows and reports through SetMax, SetProgress and SetQuantite,
 * with SetMax called before the first SetProgress. Reads and updates go through the Singleton
 * database accessors. The two receivable jobs pass one open command to every GetDatabase2 call and
 * to each Insert2. They record skipped clients in three append-mode log files under the params
 * folder.
 */
using ClosedXML.Excel;
using CsvHelper;
using CsvHelper.Configuration;
using Dapper;
using DevExpress.Spreadsheet;
using DevExpress.XtraEditors;
using Google.Cloud.Storage.V1;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Windows.Forms;
#pragma warning disable 1591

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        

        /// <summary>
        /// Gives each duplicated product code to the product that other records point to through
        /// code_solvaria, and marks the old holder of that code inactive.
        /// </summary>
        private void EnleverDoublonSolvaria()
        {
            var solvaria = new List<stProduitSolvaria>();
            using (var cls_cnn = new Connexion(pooling: true))
            {
                var cmdCode = cls_cnn.MySqlCommande;
                // Each row pairs a product whose code_solvaria differs from its own numero with
                // another product whose numero equals that code_solvaria. The column order must
                // match the reads below: 0 and 1 are the first product, 2 is its code_solvaria,
                // and 3 and 4 are the matching product.
                cmdCode.CommandText = @"SELECT p.id, p.numero, p.code_solvaria, p2.id, p2.numero FROM produit as p join produit as p2 on p2.numero = p.code_solvaria where p.numero<> p.code_solvaria and p.id<> p2.id;";
                cmdCode.Connection.Open();
                var reader = cmdCode.ExecuteReader();
                while (reader.Read())
                {
                    var cb = new stProduitSolvaria();
                    cb.IdProduitSolvaria = reader.GetInt32(0);
                    cb.CodeProduitSolvaria = reader.GetString(1);
                    cb.CodeFournisseur = reader.GetString(2);
                    cb.IdProduitOriginal = reader.GetInt32(3);
                    cb.CodeProduitOriginal = reader.GetString(4);
                    solvaria.Add(cb);
                }
                // The connection is closed once all pairs have been read. The updates below go
                // through separate accessors and do not use this reader.
                cmdCode.Connection.Close();
            }
            int i = 0;
            // The progress maximum is the number of pairs found, including any that the length
            // test below skips.
            SetMax(solvaria.Count);
            foreach (var pro in solvaria)
            {
                i++;
                // Codes of 20 characters or more are left as they are. The suffixes below can only
                // keep shorter codes within 20 characters.
                if (pro.CodeProduitSolvaria.Length < 20)
                {

                    string code_solvaria_new = pro.CodeProduitSolvaria;
                    // A 6-character code "ABC123" gives 11 characters with the suffix, so it
                    // becomes "ABC123-INAC". A 17-character code would reach 22 characters, so it
                    // only gets "I" and ends at 18.
                    if ((code_solvaria_new + "-INAC").Length > 20)
                        code_solvaria_new += "I";
                    else
                        code_solvaria_new += "-INAC";
                    // The current holder is renamed and deactivated before its code is given to
                    // the other product, so the two products never carry the same numero at the
                    // same time.
                    Singleton.GetInstance.GetDatabase.GetProduit.UpdateCodeProduit(pro.IdProduitSolvaria, code_solvaria_new);
                    pro.Inactif();
                    // The product found through code_solvaria now takes the holder's old numero.
                    Singleton.GetInstance.GetDatabase.GetProduit.UpdateCodeProduit(pro.IdProduitOriginal, pro.CodeProduitSolvaria);
                    pro.UpdateCodeFournisseur();
                    SetProgress(i);
                    SetQuantite(i.ToString() + "/" + solvaria.Count.ToString());
                }
            }
        }
        private void MigrerStockBoutiqueEnLigne()
        {
        }
        private void ImporterContactClientDallenia(string file_path)
        {
            // The client list is loaded once. Each row is then matched in memory by client number
            // from column A.
            var lstClient = Singleton.GetInstance.GetDatabase.GetClient.GetLstClient();

            Workbook workbook1 = new Workbook();
            workbook1.LoadDocument(file_path);
            Worksheet worksheet1 = workbook1.Worksheets[0];
            int i = 0;
            SetMax(worksheet1.GetUsedRange().RowCount);
            // Row index 0 is the header row. Cell addresses are 1-based, so the sheet row being
            // read is always row + 1.
            for (int row = 1; row < worksheet1.GetUsedRange().RowCount; row++)
            {
                i++;
                var num_client = worksheet1["A" + (row + 1).ToString()].Value.ToString();
                var client = lstClient.Find(c=>c.Numero == num_client);
                // Rows whose client number matches no client add no contacts, but they still
                // advance the progress count.
                if (client == null)
                {
                    SetProgress(i);
                    SetQuantite(i.ToString() + "/" + worksheet1.GetUsedRange().RowCount.ToString());
                    continue;
                }
                // Columns L and N hold two phone numbers, M and O hold the extension for each, and
                // P through R hold up to three email addresses.
                var tel1 = worksheet1["L" + (row + 1).ToString()].Value.ToString();
                var poste1 = worksheet1["M" + (row + 1).ToString()].Value.ToString();
                var tel2 = worksheet1["N" + (row + 1).ToString()].Value.ToString();
                var poste2 = worksheet1["O" + (row + 1).ToString()].Value.ToString();
                var cour1 = worksheet1["P" + (row + 1).ToString()].Value.ToString();
                var cour2 = worksheet1["Q" + (row + 1).ToString()].Value.ToString();
                var cour3 = worksheet1["R" + (row + 1).ToString()].Value.ToString();

                // A value is added only if it is not blank and the client has no existing contact
                // with that same phone number. The email checks below follow the same rule against
                // existing addresses.
                if (!string.IsNullOrWhiteSpace(tel1) && Singleton.GetInstance.GetDatabase.GetClient.GetContactParTelephone(client.IdClient, tel1) == null)
                {
                    var ctc = new Comptabilite.Client.Contact(0, client.IdClient, string.Empty, tel1, poste1, string.Empty, TypeContact.aucun);
                    ctc.Insert();
                }
                 if(!string.IsNullOrWhiteSpace(tel2) && Singleton.GetInstance.GetDatabase.GetClient.GetContactParTelephone(client.IdClient, tel2) == null)
                {
                    var ctc = new Comptabilite.Client.Contact(0, client.IdClient, string.Empty, tel2, poste2, string.Empty, TypeContact.aucun);
                    ctc.Insert();
                }
                 if (!string.IsNullOrWhiteSpace(cour1) && Singleton.GetInstance.GetDatabase.GetClient.GetContactParCourriel(client.IdClient, cour1) == null)
                {
                    var ctc = new Comptabilite.Client.Contact(0, client.IdClient, string.Empty, string.Empty, string.Empty, cour1, TypeContact.aucun);
                    ctc.Insert();
                }
                 if (!string.IsNullOrWhiteSpace(cour2) && Singleton.GetInstance.GetDatabase.GetClient.GetContactParCourriel(client.IdClient, cour2) == null)
                {
                    var ctc = new Comptabilite.Client.Contact(0, client.IdClient, string.Empty, string.Empty, string.Empty, cour2, TypeContact.aucun);
                    ctc.Insert();
                }
                 if (!string.IsNullOrWhiteSpace(cour3) && Singleton.GetInstance.GetDatabase.GetClient.GetContactParCourriel(client.IdClient, cour3) == null)
                {
                    var ctc = new Comptabilite.Client.Contact(0, client.IdClient, string.Empty, string.Empty, string.Empty, cour3, TypeContact.aucun);
                    ctc.Insert();
                }
                SetProgress(i);
                SetQuantite(i.ToString() + "/" + worksheet1.GetUsedRange().RowCount.ToString());
            }
        }
        private void RelierPaiementsAuxFactures()
        {
            // Each client entry that points to an existing invoice has all of its payment details
            // stamped with that invoice's id and transaction id.
            var lst_inscription = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstInscription();
            int i = 0;
            SetMax(lst_inscription.Count);
            foreach (var inscription in lst_inscription)
            {
                i++;
                // Entries with no invoice id, or with an id of zero or less, are skipped before
                // any lookup.
                if (!inscription.IdFacture.HasValue || inscription.IdFacture.Value <= 0)
                {
                    SetProgress(i);
                    SetQuantite(i.ToString() + "/" + lst_inscription.Count.ToString());
                    continue;
                }
                // An invoice id that no longer resolves to an invoice is skipped in the same way.
                var facture = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(inscription.IdFacture.Value);
                if (facture == null)
                {
                    SetProgress(i);
                    SetQuantite(i.ToString() + "/" + lst_inscription.Count.ToString());
                    continue;
                }
                var lst_paiementInfo = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstDetailPaiementParInscriptionClient(inscription.IdInscriptionClient);
                foreach (var paiementInfo in lst_paiementInfo)
                {
                    // Every payment detail recorded against this entry is updated, so one invoice
                    // can receive several payment lines.
                    paiementInfo.UpdateIdTransactionIdFacture(facture.IdTransaction, facture.IdFacture);
                }
                SetProgress(i);
                SetQuantite(i.ToString() + "/" + lst_inscription.Count.ToString());
            }
        }
        private void EpurerAC(List<string> lines)
        {
            int i = 0;
            // The first line of the list is a header, so the progress total leaves it out.
            SetMax(lines.Count - 1);
            // Each of the three logs gets a "Numero" header line on every call, because the files
            // are opened in append mode. The first log collects unknown client numbers, the second
            // collects clients with no aging rows, and the third collects clients whose balance
            // adds up to zero.
            using (var file = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "params\\client-inexistant.log", true))
            {
                file.WriteLine("Numero");
                file.Flush();
            }
            using (var file = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "params\\client-vide.log", true))
            {
                file.WriteLine("Numero");
                file.Flush();
            }
            using (var file = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "params\\client-zero.log", true))
            {
                file.WriteLine("Numero");
                file.Flush();
            }
            // A single connection stays open for the whole loop, and every lookup and insert below
            // uses its command.
            using (var cnn = new Connexion(pooling: true))
            {
                cnn.MySqlCommande.Connection.Open();
                // The accounting period is chosen from the current date. Every entry posted below
                // uses that period, even though each entry is dated from the client's own aging
                // data.
                var exo = Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(cnn.MySqlCommande, DateTime.Now);
                var parametre = new Entites.Parametre.Comptabilite(cnn.MySqlCommande);
                // The default receivable comes from the accounting parameters, and its receivable
                // GL account is the account used by both lines of each entry.
                var recv_rec = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(cnn.MySqlCommande, parametre.IdRecevableDefaut);
                var cg_ar = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(cnn.MySqlCommande, recv_rec.IdCompteARecevoir);
                // Each line after the header is read as a bare client number. A list with no lines
                // at all makes GetRange throw before the loop starts.
                foreach (var line in lines.GetRange(1, lines.Count - 1))
                {
                    i++;
                    SetProgress(i);
                    SetQuantite(i.ToString() + "/" + (lines.Count - 1).ToString());
                    var client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParNumero(cnn.MySqlCommande, line);
                    if (client == null)
                    {
                        using (var file = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "params\\client-inexistant.log", true))
                        {
                            file.WriteLine(line);
                            file.Flush();
                        }
                        continue;
                    }
                    // The aging report is run for one client only, by passing the same number as
                    // both the start and the end of the range, and it includes invoices only.
                    var lst = Singleton.GetInstance.GetDatabase2.GetRapportClient.GetAgeDesComptes(cnn.MySqlCommande, new DateTime(2025, 5, 23), line, line, Comptabilite.Client.RapportClient.InclusionAgeDesComptes.seulementFacture, Comptabilite.Client.RapportClient.TriePar.numero);
                    if (lst.Count == 0)
                    {
                        using (var file = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "params\\client-vide.log", true))
                        {
                            file.WriteLine(line);
                            file.Flush();
                        }
                        continue;
                    }
                    // The client's balance is the sum of the Solde values of all its aging rows.
                    // Rows that cancel each other out lead to the zero log below.
                    decimal somme = lst.Sum(a => a.Solde);
                    if (somme == 0)
                    {
                        using (var file = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "params\\client-zero.log", true))
                        {
                            file.WriteLine(line);
                            file.Flush();
                        }
                        continue;
                    }
                    // The entry takes the most recent date among the aging rows. The list is known
                    // to be non-empty at this point because of the earlier check.
                    var date = lst.OrderByDescending(a => a.Date).First().Date;
                    var montant = somme;
                    Comptabilite.Client.InscriptionClient.Type type;
                    // A positive sum gives a credit entry, and a zero or negative sum gives an
                    // invoice entry. For example, a sum of 150 gives a credit of 150, and a sum of
                    // -80 gives an invoice carrying -80.
                    if (montant > 0)
                        type = Comptabilite.Client.InscriptionClient.Type.credit;
                    else
                        type = Comptabilite.Client.InscriptionClient.Type.facture;
                    // The client id is passed in two argument positions, together with the
                    // client's own receivable and the period found above.
                    var inscription = new Comptabilite.Client.InscriptionClient(0, 0, client.IdClient, null, exo.IdPeriode, null, client.IdClient, client.IdRecevable, date, "Migration Rensatix", false, true, null, type, false, 1);
                    // The detail lines read inscription.IdInscriptionClient, so they are built
                    // only after this insert.
                    inscription.Insert2(cnn.MySqlCommande);

                    //la partie de droite de la succursale recevable
                    var detail = new Comptabilite.Client.InscriptionClient.Detail(0, inscription.IdInscriptionClient, recv_rec.IdCompteARecevoir, 1, montant, type == Comptabilite.Client.InscriptionClient.Type.credit ? Comptabilite.EcritureComptable.Detail.DebitCredit.credit : Comptabilite.EcritureComptable.Detail.DebitCredit.debit, cg_ar.Description);
                    detail.SetMontant(montant, detail.EcritureDebitCredit, cg_ar.CategorieDuCompte);
                    detail.Insert2(cnn.MySqlCommande);
                    //la partie de gauche de la succursale recevable
                    var detail2 = new Comptabilite.Client.InscriptionClient.Detail(0, inscription.IdInscriptionClient, recv_rec.IdCompteARecevoir, 2, montant, type == Comptabilite.Client.InscriptionClient.Type.credit ? Comptabilite.EcritureComptable.Detail.DebitCredit.debit : Comptabilite.EcritureComptable.Detail.DebitCredit.credit, cg_ar.Description);
                    detail2.SetMontant(montant, detail2.EcritureDebitCredit, cg_ar.CategorieDuCompte);
                    detail2.Insert2(cnn.MySqlCommande);
                }
                cnn.MySqlCommande.Connection.Close();
            }
        }
        private void AjusterAC(List<string> lines)
        {
            int i = 0;
            // As in EpurerAC, the first line is a header and each run appends another header line
            // to the three logs.
            SetMax(lines.Count - 1);
            using (var file = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "params\\client-inexistant.log", true))
            {
                file.WriteLine("Numero");
                file.Flush();
            }
            using (var file = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "params\\client-vide.log", true))
            {
                file.WriteLine("Numero");
                file.Flush();
            }
            using (var file = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "params\\client-zero.log", true))
            {
                file.WriteLine("Numero");
                file.Flush();
            }
            using (var cnn = new Connexion(pooling: true))
            {
                cnn.MySqlCommande.Connection.Open();
                var exo = Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(cnn.MySqlCommande, DateTime.Now);
                var parametre = new Entites.Parametre.Comptabilite(cnn.MySqlCommande);
                var recv_rec = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(cnn.MySqlCommande, parametre.IdRecevableDefaut);
                var cg_ar = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(cnn.MySqlCommande, recv_rec.IdCompteARecevoir);
                // Each line after the header is expected to hold a client number, a comma, and a
                // target balance.
                foreach (var line in lines.GetRange(1, lines.Count - 1))
                {
                    i++;
                    SetProgress(i);
                    SetQuantite(i.ToString() + "/" + (lines.Count - 1).ToString());
                    // The split is on every comma, so only the first two fields are used. A line
                    // with no comma reaches the read of field 1 below only if its client exists.
                    var spllited_line = line.Split(',');
                    var client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParNumero(cnn.MySqlCommande, spllited_line[0]);
                    if (client == null)
                    {
                        using (var file = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "params\\client-inexistant.log", true))
                        {
                            file.WriteLine(line);
                            file.Flush();
                        }
                        continue;
                    }
                    // The current balance comes from the same single-client, invoice-only aging
                    // report as in EpurerAC.
                    var lst = Singleton.GetInstance.GetDatabase2.GetRapportClient.GetAgeDesComptes(cnn.MySqlCommande, new DateTime(2025, 5, 23), spllited_line[0], spllited_line[0], Comptabilite.Client.RapportClient.InclusionAgeDesComptes.seulementFacture, Comptabilite.Client.RapportClient.TriePar.numero);
                    if (lst.Count == 0)
                    {
                        using (var file = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "params\\client-vide.log", true))
                        {
                            file.WriteLine(line);
                            file.Flush();
                        }
                        continue;
                    }
                    decimal somme = lst.Sum(a => a.Solde);
                    if (somme == 0)
                    {
                        using (var file = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "params\\client-zero.log", true))
                        {
                            file.WriteLine(line);
                            file.Flush();
                        }
                        continue;
                    }
                    var date = lst.OrderByDescending(a => a.Date).First().Date;
                    var montant_SAGE50 = Methodes.champDecimal(spllited_line[1]);
                    // The entry posts the difference between the balance in the file and the
                    // computed balance. For example, 500 in the file against a sum of 420 gives
                    // 80. A zero difference is skipped without being logged.
                    var montant = montant_SAGE50 - somme;
                    if (montant == 0) continue;
                    Comptabilite.Client.InscriptionClient.Type type;
                    // A negative difference gives a credit entry and a positive one gives an
                    // invoice entry. With the file at 300 against a sum of 420, the difference is
                    // -120, which gives a credit.
                    if (montant < 0)
                        type = Comptabilite.Client.InscriptionClient.Type.credit;
                    else
                        type = Comptabilite.Client.InscriptionClient.Type.facture;
                    var inscription = new Comptabilite.Client.InscriptionClient(0, 0, client.IdClient, null, exo.IdPeriode, null, client.IdClient, client.IdRecevable, date, "Migration Rensatix", false, true, null, type, false, 1);
                    inscription.Insert2(cnn.MySqlCommande);

                    //la partie de droite de la succursale recevable
                    var detail = new Comptabilite.Client.InscriptionClient.Detail(0, inscription.IdInscriptionClient, recv_rec.IdCompteARecevoir, 1, montant, type == Comptabilite.Client.InscriptionClient.Type.credit ? Comptabilite.EcritureComptable.Detail.DebitCredit.credit : Comptabilite.EcritureComptable.Detail.DebitCredit.debit, cg_ar.Description);
                    detail.SetMontant(montant, detail.EcritureDebitCredit, cg_ar.CategorieDuCompte);
                    detail.Insert2(cnn.MySqlCommande);
                    //la partie de gauche de la succursale recevable
                    var detail2 = new Comptabilite.Client.InscriptionClient.Detail(0, inscription.IdInscriptionClient, recv_rec.IdCompteARecevoir, 2, montant, type == Comptabilite.Client.InscriptionClient.Type.credit ? Comptabilite.EcritureComptable.Detail.DebitCredit.debit : Comptabilite.EcritureComptable.Detail.DebitCredit.credit, cg_ar.Description);
                    detail2.SetMontant(montant, detail2.EcritureDebitCredit, cg_ar.CategorieDuCompte);
                    detail2.Insert2(cnn.MySqlCommande);
                }
                cnn.MySqlCommande.Connection.Close();

            }
        }
        /// <summary>
        /// Shows a file picker and puts the chosen path into the given text box.
        /// </summary>
        private void SelectionnerFichier(TextBox txtBox, string filter)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // Only "csv" and "txt" set a filter. Any other value leaves the dialog's filter unset.
            if (filter == "csv")
                dialog.Filter = "Csv Files (*.csv)|*.csv";
            else if (filter == "txt")
                dialog.Filter = "Txt Files (*.txt)|*.txt";
            DialogResult dialogResult = dialog.ShowDialog();

            // A cancelled dialog leaves the text box as it was. Any other result writes the
            // selected file name into it.
            if (dialogResult.Equals(DialogResult.Cancel))
                return;
            txtBox.Text = dialog.FileName;
        }
    }
}
