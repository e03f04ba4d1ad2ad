/*
 * Holds one-off migration and repair routines that move or correct data between the local MySQL
 * database and an external accounting system reached through Data.acombax. Each routine first
 * gathers its working set from the accounting system, from the Singleton database helpers or from
 * a direct SQL query. It then walks that set item by item and writes through entity Insert/Update
 * calls or SQL. Progress is reported with SetMax before the loop and SetProgress/SetQuantite after
 * each item. Every routine that reads from the accounting system sets DevKey and calls Login
 * before its first Read.
 */
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using MySqlConnector;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using DeclarationDesTaxes = RENSATIX.Comptabilite.Comptabilite.DeclarationDesTaxes;
using static RENSATIX.Comptabilite.Exercice;
using static RENSATIX.Comptabilite.Fournisseur;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.Entites.Transaction.Paiement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Facture = RENSATIX.Entites.Facture;
using Paiement = RENSATIX.Comptabilite.Fournisseur.Paiement;
using Detail = RENSATIX.Entites.Transaction.Paiement.Detail;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        #region Declaration Taxes
        /// <summary>
        /// Copies the tax-return box assignments of GL accounts from the accounting system onto
        /// local declaration records, one record per local GL account.
        /// </summary>
        private void MigrerParametrageDeclarationTaxe()
        {
            // The local account list translates each parameter's account number into the
            // IdCompteGL that the declaration record is keyed on.
            List<CompteGL> lstComptes = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();

            Data.acombax.DevKey = "ACOMBA_DEV_KEY";
            // Login must come before the Read below; the company is taken from a freshly built
            // Parametre.
            Data.acombax.Login("supervisor", "ACOMBA_PASSWORD", new Parametre(null, null, true).SocieteAcomba);

            QueryParameters<GTAccountTaxParameter> qp = new QueryParameters<GTAccountTaxParameter>();
            // Including Account loads it with each parameter, so param.Account.Number can be read
            // inside the loop.
            qp.AddInclude(q => q.Account);
            List<GTAccountTaxParameter> LstParam = Data.acombax.Read(qp).ToList();

            int i = 0;
            // i counts every parameter, including box numbers the switch ignores, so the bar
            // reaches the maximum set here.
            SetMax(LstParam.Count);
            foreach (GTAccountTaxParameter param in LstParam)
            {
                i++;

                // Local and remote accounts are matched on their account number.
                CompteGL GL = lstComptes.Find(c => c.Numero == param.Account.Number);
                DeclarationDesTaxes.CompteGL compteDecla = new DeclarationDesTaxes.CompteGL(GL.IdCompteGL);

                // Each recognised box number sets exactly one flag. If the account has no
                // declaration row yet, the flag is set on the new object and inserted; otherwise
                // only that column is updated, so flags from earlier parameters survive. For
                // example, an account carrying boxes 104 then 204 is first inserted with
                // RedressementsTPS and then updated with redressementTVQ.
                switch (param.BoxNumber)
                {
                    case 101:
                        if (!compteDecla.Exist())
                        {
                            compteDecla.ChiffreAffaires = true;
                            compteDecla.Insert();
                        }
                        else compteDecla.Update(DeclarationDesTaxes.Parametres.chiffreAffaires, true);
                        break;
                    case 104:
                        if (!compteDecla.Exist())
                        {
                            compteDecla.RedressementsTPS = true;
                            compteDecla.Insert();
                        }
                        else compteDecla.Update(DeclarationDesTaxes.Parametres.redressementsTPS, true);
                        break;
                    case 204:
                        if (!compteDecla.Exist())
                        {
                            compteDecla.RedressementsTVQ = true;
                            compteDecla.Insert();
                        }
                        else compteDecla.Update(DeclarationDesTaxes.Parametres.redressementTVQ, true);
                        break;
                    case 107:
                        if (!compteDecla.Exist())
                        {
                            compteDecla.AutresRedressementsTPS = true;
                            compteDecla.Insert();
                        }
                        else compteDecla.Update(DeclarationDesTaxes.Parametres.autresRedressementsTPS, true);
                        break;
                    case 207:
                        if (!compteDecla.Exist())
                        {
                            compteDecla.AutresRedressementsTVQ = true;
                            compteDecla.Insert();
                        }
                        else compteDecla.Update(DeclarationDesTaxes.Parametres.autresRedressementTVQ, true);
                        break;
                    case 114:
                        if (!compteDecla.Exist())
                        {
                            compteDecla.ImmeubleTPS = true;
                            compteDecla.Insert();
                        }
                        else compteDecla.Update(DeclarationDesTaxes.Parametres.immeubleTPS, true);
                        break;
                    case 214:
                        if (!compteDecla.Exist())
                        {
                            compteDecla.ImmeubleTVQ = true;
                            compteDecla.Insert();
                        }
                        else compteDecla.Update(DeclarationDesTaxes.Parametres.immeubleTVQ, true);
                        break;
                    case 115:
                        if (!compteDecla.Exist())
                        {
                            compteDecla.FournitureImporteTPS = true;
                            compteDecla.Insert();
                        }
                        else compteDecla.Update(DeclarationDesTaxes.Parametres.fournitureImportee, true);
                        break;
                    // Any other box number writes nothing but is still counted for progress.
                    default:

                        break;
                }

                SetProgress(i);
                // Shows progress as text such as "3/10".
                SetQuantite((i.ToString() + "/" + LstParam.Count));
            }
        }
        #endregion

        #region Client

        #region MigrerFactureManquantInscriptionClient
        /// <summary>
        /// Creates a fictive adjustment inscription for every invoice that the database helper
        /// reports as having no client inscription.
        /// </summary>
        private void MigrerFactureManquantInscriptionClient()
        {
            List<Transaction.Facture> factures = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstFacturesManquantInscriptionClient();
            // The count is shown first; Cancel ends the routine before anything is written.
            if (MessageBox.Show(factures.Count.ToString(), string.Empty, MessageBoxButtons.OKCancel).Equals(DialogResult.Cancel)) return;
            // Every inscription is booked in the period that contains today's date.
            Periode periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(DateTime.Now);

            int i = 0;
            SetMax(factures.Count);
            foreach (Transaction.Facture fact in factures)
            {
                // Each inscription is tied to its invoice by fact.IdFacture, to the current period
                // and to Auth.IdSuccursale. It gets type ajustement and the description
                // "Inscription fictive"; the other positional arguments are the same for every
                // invoice.
                InscriptionClient ins = new InscriptionClient(0, 0, 0, fact.IdFacture, periode.IdPeriode, default(int?), 0, 1, DateTime.Now, "Inscription fictive", false, true, default(decimal?), InscriptionClient.Type.ajustement, true, Auth.IdSuccursale);
                ins.Insert();

                i++;
                SetProgress(i);
                SetQuantite((i.ToString() + "/" + factures.Count));
            }
        }
        #endregion

        #endregion

        #region Fournisseur

        #region MigrerFactFournPayerEnEntier
        /// <summary>
        /// Finds supplier invoices that still show a balance locally at a chosen aging date but are
        /// fully paid in the accounting system. It either settles them with one fictive payment
        /// that holds one detail per invoice, or, in check mode, lists them in an XML file.
        /// </summary>
        private void MigrerFactFournPayerEnEntier()
        {
            // Demander d'abord une date
            string date = Microsoft.VisualBasic.Interaction.InputBox("Saisir la date de l'âge des comtpes (yyyy-mm-dd)", "", "");
            // An empty or whitespace answer cancels the routine.
            if (string.IsNullOrWhiteSpace(date)) return;

            DateTime dateAge = DateTime.Now;
            try
            {
                // Convert.ToDateTime parses with the current culture; text it cannot parse ends
                // the routine without a message.
                dateAge = Convert.ToDateTime(date);
            }
            catch (FormatException)
            {
                return;
            }

            XmlDocument document = null;
            // Typing CHK in any letter case switches to check mode: no payment is written and an
            // XML report is built instead.
            string check = Microsoft.VisualBasic.Interaction.InputBox("Saisir « CHK » si vous voulez effectuer un check up", "", "");
            if (check.ToUpper() == "CHK")
            {
                document = new XmlDocument();
                // On an empty document DocumentElement is null, so InsertBefore appends the
                // declaration; the root element Query is then appended after it.
                XmlDeclaration xml_declaration = document.CreateXmlDeclaration("1.0", "UTF-8", null);
                XmlElement root = document.DocumentElement;
                document.InsertBefore(xml_declaration, root);
                document.AppendChild(document.CreateElement(string.Empty, "Query", string.Empty));
            }

            // Contact Acomba
            Data.acombax.DevKey = "ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "ACOMBA_PASSWORD", new Parametre(null, null, true).SocieteAcomba);

            List<stFactureFournisseur> lstFactures = new List<stFactureFournisseur>();

            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                // Only the date part is passed, so invoices and payments are compared day by day.
                cmd.Parameters.Add("@date", MySqlDbType.Date).Value = dateAge.Date;

                // For each supplier invoice dated on or before @date, Montant is the amount of its
                // GL line on the payable account, on the side chosen by invoice type (debit_credit
                // 0 for type 1, else 1). Paye sums the payment details plus discounts of payments
                // dated on or before @date. HAVING keeps only invoices where the two differ.
                cmd.CommandText = @"select fact.idfacture, f.numero, f.nom, fact.numero, fact.date, ctrl.montant Montant,
ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from fournisseur_s_paiement_detail as dtl join fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement and date(pmt.date) <= date(@date) where dtl.idfournisseur_facture = fact.idfacture) , 0) Paye
from fournisseur_s_facture as fact
join payable as p on p.idpayable = fact.idpayable
join fournisseur_s as f on f.idfournisseur = fact.idpaye_a
join province_s as prov on prov.idprovince = f.idprovince
join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = fact.idfacture and ctrl.idcompte = p.idcompte_a_payer and ctrl.debit_credit = if (fact.type = 1, 0, 1)
where date(fact.date) <= date(@date)
group by fact.idfacture
having Montant - Paye <> 0
order by f.numero;";

                cmd.Connection.Open();
                MySqlDataReader res = cmd.ExecuteReader();
                while (res.Read())
                {
                    stFactureFournisseur fact = new stFactureFournisseur();
                    // Ordinals 0 to 6 follow the order of the select list.
                    fact.IdFacture = res.GetInt32(0);
                    fact.NumeroFournisseur = res.GetString(1);
                    fact.Fournisseur = res.GetString(2);
                    fact.Facture = res.GetString(3);
                    fact.Date = res.GetDateTime(4);
                    fact.Montant = res.GetDecimal(5);
                    fact.Paye = res.GetDecimal(6);

                    lstFactures.Add(fact);
                }
                cmd.Connection.Close();
            }

            // In normal mode a single header payment is inserted before the loop, so its
            // IdPaiement exists when the details are created.
            Paiement paiement = null;
            if (check.ToUpper() != "CHK")
            {
                // Paiement inscription fictive
                paiement = new Paiement(0, 0);
                // Payable, period and user are fixed at id 1, and the payment is dated on the
                // aging date so the query above counts it for that cutoff.
                paiement.IdPayable = 1;
                paiement.IdPeriode = 1;
                paiement.Date = dateAge;
                paiement.Description = "Paiement fictif";
                paiement.InscritGL = true;
                paiement.IdUsager = 1;
                paiement.Insert();
            }

            int i = 0;
            SetMax(lstFactures.Count);
            foreach (stFactureFournisseur fact in lstFactures)
            {
                // Essayer de savoir si la facture est payée dans acomba
                QueryParameters<APEntry> qp = new QueryParameters<APEntry>();
                qp.AddInclude(q => q.PaidToSupplier);
                // Several suppliers can share an invoice number, so entries are read by number and
                // then narrowed by supplier number.
                qp.AddWhere(q => q.Number == fact.Facture);
                List<APEntry> lstParam = Data.acombax.Read(qp).ToList();
                APEntry entry = lstParam.Find(e => e.PaidToSupplier.Number == fact.NumeroFournisseur);
                // Only invoices that the accounting system marks as fully paid are handled;
                // invoices that are missing there or only partly paid are skipped but still
                // counted.
                if (entry != null && entry.IsAllPaid)
                {
                    // Ajout d'un paiement si non payé
                    if (check.ToUpper() == "CHK")
                    {
                        // Build Xml
                        XmlElement xmlFacture = document.CreateElement(string.Empty, "Facture", string.Empty);
                        XmlElement xmlFournisseur = document.CreateElement(string.Empty, "Fournisseur", string.Empty);
                        xmlFournisseur.InnerText = fact.Fournisseur;
                        XmlElement xmlFact = document.CreateElement(string.Empty, "Facture", string.Empty);
                        xmlFact.InnerText = fact.Facture;
                        XmlElement xmlDate = document.CreateElement(string.Empty, "Date", string.Empty);
                        xmlDate.InnerText = fact.Date.ToShortDateString();
                        XmlElement xmlMontant = document.CreateElement(string.Empty, "Montant", string.Empty);
                        // Invariant culture keeps a period as the decimal separator whatever the
                        // machine's locale.
                        xmlMontant.InnerText = fact.Montant.ToString(CultureInfo.InvariantCulture);
                        XmlElement xmlPaye = document.CreateElement(string.Empty, "Payé", string.Empty);
                        xmlPaye.InnerText = fact.Paye.ToString(CultureInfo.InvariantCulture);

                        xmlFacture.AppendChild(xmlFournisseur);
                        xmlFacture.AppendChild(xmlFact);
                        xmlFacture.AppendChild(xmlDate);
                        xmlFacture.AppendChild(xmlMontant);
                        xmlFacture.AppendChild(xmlPaye);
                        document.DocumentElement.AppendChild(xmlFacture);
                    }
                    else
                    {
                        // The detail covers the remaining balance. With Montant 500 and Paye 200
                        // it is 300, so the query would then find 500 paid as of the aging date.
                        decimal montant = fact.Montant - fact.Paye;
                        Paiement.Detail detail = new Paiement.Detail(0, paiement.IdPaiement, fact.IdFacture, montant, null);
                        detail.Insert();
                    }
                }

                i++;
                SetProgress(i);
                SetQuantite((i.ToString() + "/" + lstFactures.Count));
            }

            // In check mode the report is saved only if a file is chosen; Cancel discards it.
            if (check.ToUpper() == "CHK")
            {
                SaveFileDialog sfd = new SaveFileDialog();
                if (sfd.ShowDialog().Equals(DialogResult.Cancel)) return;
                document.Save(sfd.FileName);
            }
        }
        #endregion

        #endregion

        #region Economat

        /// <summary>
        /// Renumbers journal entries that share a number. The first row of each duplicate group
        /// keeps the number and every other row gets a new number past the current highest.
        /// </summary>
        private void DoublonNumeroEcritureComptable()
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                int prochainNumero = 0;
                // Reads the highest number in use, the base for new numbers.
                cmd.CommandText = "select numero from ecriture_comptable order by numero desc limit 1;";
                cmd.Connection.Open();

                // The read is retried until it succeeds; exceptions are swallowed and the loop
                // exits only after a successful read.
                while (true)
                {
                    try
                    {
                        MySqlDataReader reader = cmd.ExecuteReader();
                        if (reader.Read()) prochainNumero = reader.GetInt32(0);
                        reader.Dispose();
                        break;
                    }
                    catch (Exception)
                    {
                    }
                }
                // The first free number is one past the highest. With an empty table prochainNumero
                // stays 0, so the first number handed out is 1.
                prochainNumero++;

                // Lists each number used by more than one entry.
                cmd.CommandText = "select numero, count(numero) as c from ecriture_comptable group by numero having c > 1;";
                MySqlDataReader res = cmd.ExecuteReader();

                List<int> lstNum = new List<int>();
                while (res.Read()) lstNum.Add(res.GetInt32(0));
                res.Dispose();

                int i = 0;
                SetMax(lstNum.Count);

                // Parameters are added once and only their values change; the same command object
                // serves both the selects and the updates.
                cmd.Parameters.Add("@id", MySqlDbType.Int32);
                cmd.Parameters.Add("@num", MySqlDbType.Int32);
                foreach (int n in lstNum)
                {
                    cmd.Parameters["@num"].Value = n;
                    // Rows come back in the order the server returns them, which decides which row
                    // keeps the number.
                    cmd.CommandText = "select * from ecriture_comptable where numero = @num;";
                    res = cmd.ExecuteReader();
                    List<EcritureComptable> lstEcr = new List<EcritureComptable>();
                    while (res.Read())
                    {
                        string libelle = null;
                        // Columns 5 and 6 may be null; the other columns are read positionally, so
                        // this mapping depends on the table's column order.
                        if (!res.IsDBNull(5)) libelle = res.GetString(5);

                        decimal? montant = null;
                        if (!res.IsDBNull(6)) montant = res.GetDecimal(6);

                        // Columns 7 and 8 are cast to the enums, and columns 9 and 10 are small
                        // integers turned into booleans.
                        EcritureComptable ecr = new EcritureComptable(res.GetInt32(0), res.GetInt32(1), res.GetInt32(2), res.GetInt32(3), res.GetDateTime(4), libelle, montant, (EcritureComptable.Module)res.GetInt16(7), (EcritureComptable.TypeEcritureComptable)res.GetInt16(8), Convert.ToBoolean(res.GetInt16(9)), Convert.ToBoolean(res.GetInt16(10)), 1);
                        lstEcr.Add(ecr);
                    }
                    // The reader must be disposed before the updates run, because a connection
                    // supports only one open reader at a time.
                    res.Dispose();

                    foreach (EcritureComptable ecr in lstEcr)
                    {
                        // Index 0 is the row that keeps the duplicated number. Every other row
                        // gets prochainNumero and then prochainNumero is advanced, so two duplicates of 12
                        // with max 40 become 41 and 42.
                        if (lstEcr.IndexOf(ecr) == 0) continue;

                        cmd.Parameters["@id"].Value = ecr.IdEcritureComptable;
                        cmd.Parameters["@num"].Value = prochainNumero;
                        cmd.CommandText = "update ecriture_comptable set numero = @num where idecriture_comptable = @id;";
                        cmd.ExecuteNonQuery();
                        prochainNumero++;
                    }

                    i++;
                    SetProgress(i);
                    SetQuantite((i.ToString() + "/" + lstNum.Count));
                }

                cmd.Connection.Close();
                // Clearing the parameters leaves the command without the @id and @num entries
                // added above.
                cmd.Parameters.Clear();
            }
        }
        #endregion

        #region Sommaire

        /// <summary>
        /// For client payment details not yet matched to an invoice, fetches the matching receipt
        /// from the accounting system and stores the amount it shows as the detail's used amount.
        /// </summary>
        private void ReglementDepotAcombaX()
        {
            List<Detail> lstDetails = new List<Detail>();
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
                // Keeps details of non-cancelled payments dated up to today that have neither an
                // invoice nor a client inscription, or whose invoice is dated after today. The
                // transaction's total paid plus discounts to date must also be non-zero. A null
                // numero_acomba is returned as an empty string.
                cmd.CommandText = "select dtl.idtransactions_paiement_detail, ifnull(dtl.numero_acomba, '') from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and date(p.date) <= date(@date) join client_s as c on c.idclient = p.idclient join transactions as t on t.idtransactions = dtl.idtransaction /*and t.type_transaction <> 5*/ left join transactions_facture as f on f.idtransactions_facture = dtl.idfacture where((dtl.idfacture is null and dtl.idinscription_client is null) or date(f.date) > date(@date)) and ifnull((select sum(dtl2.montant + ifnull(dtl2.escompte, 0)) from transactions_paiement_detail as dtl2 join transactions_paiement as p2 on p2.idpaiement = dtl2.idpaiement and p2.annule is null and date(p2.date) <= date(@date) where dtl2.idtransaction = dtl.idtransaction), 0) <> 0 group by dtl.idtransactions_paiement_detail;";

                cmd.Connection.Open();
                MySqlDataReader dtl = cmd.ExecuteReader();
                while (dtl.Read())
                {
                    // Only the detail id and the receipt number come from the row; the other
                    // arguments are zero or null, and here the object is used only to read
                    // NumeroAcomba and call UpdateUsedAmount.
                    Detail paiement = new Detail(dtl.GetInt32(0), 0, default(int?), default(int?), default(int?), decimal.Zero, default(decimal?), dtl.GetString(1));
                    lstDetails.Add(paiement);
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }

            Data.acombax.DevKey = "ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "ACOMBA_PASSWORD", new Parametre(null, null, true).SocieteAcomba);

            int i = 0;
            SetMax(lstDetails.Count);
            foreach (Detail dtl in lstDetails)
            {
                // A detail without a receipt number is counted and skipped.
                if (string.IsNullOrWhiteSpace(dtl.NumeroAcomba))
                {
                    i++;
                    SetProgress(i);
                    SetQuantite((i.ToString() + "/" + lstDetails.Count));
                    continue;
                }

                // Note Ajustement Acomba
                QueryParameters<ARReceipt> qp = new QueryParameters<ARReceipt>();
                qp.AddWhere(q => q.Number == dtl.NumeroAcomba);

                ARReceipt receipt;
                try
                {
                    // First throws when no receipt has this number; that detail is skipped.
                    receipt = Data.acombax.Read(qp).First();
                }
                catch (Exception)
                {
                    continue;
                }

                if (receipt == null)
                {
                    continue;
                }

                decimal montant = default;
                // For receipts of any type other than "020_DEPOSIT" the absolute amount is used,
                // so -150 gives 150; for that type UsedAmount is taken as is.
                if (receipt.ReceiptType != "020_DEPOSIT") montant = Math.Abs(receipt.Amount);
                else montant = receipt.UsedAmount;

                dtl.UpdateUsedAmount(montant);

                i++;
                SetProgress(i);
                SetQuantite((i.ToString() + "/" + lstDetails.Count));
            }
        }

        #endregion

        #region Notes

        /// <summary>
        /// Converts client notes stored as RTF into plain-text client note records, then copies
        /// attachment notes with a single SQL insert.
        /// </summary>
        private void MigrerNoteClient6()
        {
            // The RichTextBox is never shown; setting Rtf and reading Text turns the RTF into
            // plain text.
            RichTextBox richTextBox1 = new RichTextBox();

            // Migrer notes du CS6
            List<Note_PJ> lstNotes = Singleton.GetInstance.GetDatabase.GetNotePj.GetListeNotes(Note_PJ.TypeNote.Client);
            int i = 0;
            SetMax(lstNotes.Count);
            foreach (Note_PJ notePJ in lstNotes)
            {
                //On pouvait mettre un \ dans une note de crédit, alors on le remplace pour reconstruire un texte normal
                richTextBox1.Rtf = notePJ.note.Replace("\\\\", "\\");

                // The note keeps its original ids, author, title and date, gets type note, and its
                // afficher value becomes a boolean.
                Comptabilite.Client.Note note = new Comptabilite.Client.Note(notePJ.idNote, notePJ.idNotePJ, notePJ.IdUsager, notePJ.titre, richTextBox1.Text, notePJ.dateNote, Comptabilite.Client.Note.Type.note, Convert.ToBoolean(notePJ.afficher));
                note.Insert();

                i++;
                SetProgress(i);
                SetQuantite((i.ToString() + "/" + lstNotes.Count));
            }

            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                // Rows with a non-empty attachment path and typenote 4 are inserted positionally
                // with a null id, so the column order of client_s_note must match this select
                // list.
                cmd.CommandText = "insert into client_s_note select null, idnotepj, idusager, titre, cheminpiecejointe, datenote, 1, 0 from note_pj where cheminpiecejointe <> '' and typenote = 4;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        #endregion

        #region Equipe
        /// <summary>
        /// Creates the missing distribution rows for invoices sold by team users and inscribed in
        /// the GL, one row per team member.
        /// </summary>
        private void EquipeRepartitionManquant()
        {
            // Récupérer la liste des transactions d'équipe et vérifier si existe une répartition
            Dictionary<string, int> lstTransactions = new Dictionary<string, int>();
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                // The left join keeps only invoices with no equipe_repartition row, and grouping
                // by invoice yields one row per invoice.
                cmd.CommandText = "select t.idtransactions, f.numero from transactions as t join usager as u on u.id = t.idusager_vendeur and u.estequipe = 1 join transactions_facture as f on f.idtransaction = t.idtransactions join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 left join equipe_repartition as eq on eq.nofacture = f.numero where eq.id is null group by f.idtransactions_facture;";

                cmd.Connection.Open();
                MySqlDataReader lst = cmd.ExecuteReader();
                while (lst.Read()) lstTransactions.Add(lst.GetString(1), lst.GetInt32(0));
                cmd.Connection.Close();
            }

            int i = 0;
            SetMax(lstTransactions.Count);
            foreach (KeyValuePair<string, int> kvp in lstTransactions)
            {
                Entites.Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(kvp.Value);
                Usager us = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(transac.IdUsagerVendeur);

                // The team flag and the absence of a distribution are checked again before
                // writing, so rows are added only where none exist.
                if (us.EstEquipe && !Singleton.GetInstance.GetDatabase.GetEquipe.RepartitionExiste(kvp.Key))
                {
                    foreach (Equipe eq in Singleton.GetInstance.GetDatabase.GetEquipe.GetLstMembres(us.Id))
                    {
                        repartition r = new repartition();
                        r.NoFacture = kvp.Key;
                        r.IdVendeur = eq.IdVendeur;
                        // Participation comes from the team member entry and the rate from that
                        // vendor's own user record at migration time.
                        r.Participation = eq.Participation;
                        r.Taux = Singleton.GetInstance.GetDatabase.GetUsager.GetTauxParUsager(eq.IdVendeur);
                        r.Nouveau();
                    }
                }

                i++;
                SetProgress(i);
                SetQuantite((i.ToString() + "/" + lstTransactions.Count));
            }
        }
        #endregion
    }
}
