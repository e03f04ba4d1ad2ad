/*
 * Runs one-off maintenance jobs from buttons on the import form. Three handlers read each .xml
 * file directly in a chosen folder, skip files whose header LireEnteteXml rejects, and take a
 * PrNumber and PSCatalogNumber pair from every Records element. Depending on the handler, that
 * pair drives product-code updates, a check report, or a duplicate report. Other handlers copy
 * supplier payment terms onto invoices, export Acomba receipts that have a used amount, and
 * recompute totals of zero-subtotal invoices. Loops report progress through SetMax, SetProgress
 * and SetQuantite, while the thread buttons only assign and start the shared newThread field.
 */
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using ClosedXML.Excel;
using Interfaces;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.GetDatabase;
using RENSATIX.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using Recevable = RENSATIX.Comptabilite.Recevable;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        #region code fournisseur/solvaria

        /// <summary>
        /// Looks up each record's product by its PrNumber value. In check mode it appends a Produit
        /// row (file, both codes, description, category) to an XML report and saves it at the end
        /// without touching the database. Otherwise it writes the record's PSCatalogNumber as the
        /// product code whenever that value is non-blank.
        /// </summary>
        private void btnModifierCodeProduitArvida_Click(object sender, EventArgs e)
        {
            // Check mode is chosen only when the answer is CHK in any letter case. Cancelling the
            // box gives an empty string, which selects update mode rather than aborting.
            string inputCheck = Microsoft.VisualBasic.Interaction.InputBox("Saisir « CHK » si vous désirez vérifier", "", "", -1, -1);
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog().Equals(DialogResult.Cancel)) { return; }
            // Holds the PrNumber codes already reported, each mapped to the last supplier code
            // written for it. The check-mode filter below uses it to limit repeats across all
            // files.
            Dictionary<string, string> lstProduit = new Dictionary<string, string>();
            string[] lstFiles = Directory.GetFiles(dlg.SelectedPath, "*.xml");

            XmlDocument aDoc = new XmlDocument();
            XmlDeclaration xOut = aDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            // DocumentElement is still null here, so InsertBefore with a null reference appends
            // the declaration as the first node. The Query root is then appended after it.
            XmlElement root = aDoc.DocumentElement;
            aDoc.InsertBefore(xOut, root);
            aDoc.AppendChild(aDoc.CreateElement(string.Empty, "Query", string.Empty));

            int countProgress = 0;
            // The range is the file count, but the counter below advances only for files whose
            // header was accepted.
            SetMax(lstFiles.Length);
            foreach (string f in lstFiles)
            {
                string fichier = string.Empty;
                // These locals exist to satisfy LireEnteteXml's ref parameters; of them only
                // fichier is used afterwards, as the Fichier element of the report.
                DateTime? minDate = null;
                DateTime? maxDate = null;
                DateTime? orderedMinDate = null;
                DateTime? orderedMaxDate = null;
                bool OneShipPerDay = false;
                XmlDocument doc = new XmlDocument();
                doc.Load(f);
                // A false return skips the whole file, including its progress step.
                if (!Entites.SolvaRia.LireEnteteXml(doc, ref fichier, ref minDate, ref maxDate, ref orderedMinDate, ref orderedMaxDate, ref OneShipPerDay))
                {
                    continue;
                }

                // GetElementsByTagName finds Records elements at any depth, not only under the
                // root.
                XmlNodeList lstTableau = doc.GetElementsByTagName("Records");
                foreach (XmlElement e1 in lstTableau)
                {
                    string noSolvaRia = string.Empty;
                    string noFournisseur = string.Empty;

                    // The foreach casts each child to XmlElement, so every direct child of Records
                    // must be an element. If a tag appears twice, the later value overwrites the
                    // earlier one.
                    foreach (XmlElement tab in e1.ChildNodes)
                    {
                        if (tab.Name == "PrNumber")
                        {
                            noSolvaRia = tab.InnerText.Trim();
                        }
                        else if (tab.Name == "PSCatalogNumber")
                        {
                            noFournisseur = tab.InnerText.Trim();
                        }
                    }
                    // When PrNumber is absent, noSolvaRia stays empty and that empty string is
                    // what gets looked up.
                    Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(noSolvaRia, null, null, true);//1a1
                    if (prod != null)
                    {
                        if (inputCheck.ToUpper() == "CHK")
                        {
                            //1a1 plusieurs solvaRia dans le fichier
                            if (lstProduit.ContainsKey(noSolvaRia) && !string.IsNullOrWhiteSpace(lstProduit[noSolvaRia]) 
                                || lstProduit.ContainsKey(noSolvaRia) && string.IsNullOrWhiteSpace(lstProduit[noSolvaRia]) && string.IsNullOrWhiteSpace(noFournisseur))
                            {
                                // Skips a repeated code unless the earlier row had a blank
                                // supplier code and this one has a non-blank one. Example: A with
                                // blank is reported and stored as blank; A with X is then reported
                                // and stored as X; a later A with Y is skipped. So each code
                                // yields at most two rows.
                                continue;
                            }
                            // If no category matches prod.categorie, the Categorie element below
                            // is still added, just empty.
                            Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                            XmlElement produit = aDoc.CreateElement(string.Empty, "Produit", string.Empty);

                            XmlElement fichierElement = aDoc.CreateElement(string.Empty, "Fichier", string.Empty);
                            fichierElement.InnerText = fichier;
                            XmlElement solvaRiaElement = aDoc.CreateElement(string.Empty, "Solvaria", string.Empty);
                            solvaRiaElement.InnerText = noSolvaRia;
                            XmlElement fournisseurElement = aDoc.CreateElement(string.Empty, "Fournisseur", string.Empty);
                            fournisseurElement.InnerText = noFournisseur;
                            XmlElement descriptionElement = aDoc.CreateElement(string.Empty, "Description", string.Empty);
                            descriptionElement.InnerText = prod.descriptionFr;
                            XmlElement categorieElement = aDoc.CreateElement(string.Empty, "Categorie", string.Empty);
                            if (cat != null)
                                categorieElement.InnerText = cat.DescriptionFr;

                            produit.AppendChild(fichierElement);
                            produit.AppendChild(solvaRiaElement);
                            produit.AppendChild(fournisseurElement);
                            produit.AppendChild(descriptionElement);
                            produit.AppendChild(categorieElement);
                            aDoc.DocumentElement.AppendChild(produit);

                            // Storing the code after the row is written is what makes the next
                            // occurrence hit the skip rule above.
                            if (!lstProduit.ContainsKey(noSolvaRia))
                                lstProduit.Add(noSolvaRia, noFournisseur);
                            else
                                lstProduit[noSolvaRia] = noFournisseur;
                        }
                        else if (!string.IsNullOrWhiteSpace(noFournisseur))
                        {
                            // A code seen in several records is updated once per record, so the
                            // last non-blank value processed wins. Directory.GetFiles does not
                            // promise any file order.
                            Entites.Singleton.GetInstance.GetDatabase.GetProduit.UpdateCodeProduit(prod.id, noFournisseur, null, null);//1a1
                        }
                    }
                }

                countProgress++;
                SetProgress(countProgress);
                SetQuantite(countProgress.ToString() + "/" + lstFiles.Length.ToString());
            }
            // Only check mode saves a report; cancelling the dialog discards it, and in that mode
            // nothing was written to the database.
            if (inputCheck.ToUpper() == "CHK")
            {
                SaveFileDialog dialog = new SaveFileDialog();
                if (dialog.ShowDialog().Equals(DialogResult.Cancel)) { return; }
                aDoc.Save(dialog.FileName);
            }
        }

        #endregion code fournisseur/solvaria


        /// <summary>
        /// Gives every supplier invoice that has no payment term the term of its supplier. It runs
        /// one parameterised UPDATE per invoice over a single open connection.
        /// </summary>
        private void btnMigrerTermePmtPayable_Click(object sender, EventArgs e)
        {
            // Both lists are loaded fully into memory. The per-invoice Find is a linear scan, so
            // the cost grows with suppliers times invoices.
            List<Fournisseur> lstFrs = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(false, null, null, true);
            List<Fournisseur.FactureFournisseur> lstPmt = Entites.Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFacture();
            int countProgress = 0;
            // The range covers all invoices, while the loop visits only those without a term, so
            // the displayed count can stop below the total.
            SetMax(lstPmt.Count);

            using (Connexion c = new Connexion(true))
            {
                MySqlConnector.MySqlCommand cmd = c.MySqlCommande;
                // Parameters are declared once and only their values change per row, so the same
                // command text is reused for every update.
                cmd.Parameters.Add("@id", DbType.Int32);
                cmd.Parameters.Add("@idTerme", DbType.Int32);
                cmd.CommandText = "update fournisseur_s_facture set idterme_paiement = @idTerme where idfacture = @id;";

                cmd.Connection.Open();
                // Invoices that already have a term are left alone, so running the job again
                // touches only those still lacking one.
                foreach (var fact in lstPmt.FindAll(f => !f.IdTermePaiement.HasValue))
                {
                    Fournisseur frs = lstFrs.Find(f => f.IdFournisseur == fact.IdFournisseur);
                    // An invoice whose supplier is missing, or has no term itself, is skipped but
                    // still counted in the progress.
                    if (frs == null || !frs.IdTermePaiement.HasValue)
                    {
                        countProgress++;
                        SetProgress(countProgress);
                        SetQuantite(countProgress.ToString() + "/" + lstPmt.Count.ToString());
                        continue;
                    }

                    cmd.Parameters["@id"].Value = fact.IdFacture;
                    cmd.Parameters["@idTerme"].Value = frs.IdTermePaiement;

                    cmd.ExecuteNonQuery();

                    countProgress++;
                    SetProgress(countProgress);
                    SetQuantite(countProgress.ToString() + "/" + lstPmt.Count.ToString());
                }
                // Parameters are cleared after the loop so the command carries no leftover values
                // out of this job.
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Mirrors the PrNumber-keyed handler with the roles swapped. It looks products up by
        /// PSCatalogNumber, keys the repeat filter by that code, and writes PrNumber as the product
        /// code in update mode.
        /// </summary>
        private void btnCodeFournisseurToSolvaria_Click(object sender, EventArgs e)
        {
            string inputCheck = Microsoft.VisualBasic.Interaction.InputBox("Saisir « CHK » si vous désirez vérifier", "", "", -1, -1);
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog().Equals(DialogResult.Cancel)) { return; }
            // Here the keys are supplier codes and the values the last PrNumber reported for each.
            Dictionary<string, string> lstProduit = new Dictionary<string, string>();
            string[] lstFiles = Directory.GetFiles(dlg.SelectedPath, "*.xml");

            XmlDocument aDoc = new XmlDocument();
            XmlDeclaration xOut = aDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            XmlElement root = aDoc.DocumentElement;
            aDoc.InsertBefore(xOut, root);
            aDoc.AppendChild(aDoc.CreateElement(string.Empty, "Query", string.Empty));

            int countProgress = 0;
            SetMax(lstFiles.Length);
            foreach (string f in lstFiles)
            {
                string fichier = string.Empty;
                DateTime? minDate = null;
                DateTime? maxDate = null;
                DateTime? orderedMinDate = null;
                DateTime? orderedMaxDate = null;
                bool OneShipPerDay = false;
                XmlDocument doc = new XmlDocument();
                doc.Load(f);
                if (!Entites.SolvaRia.LireEnteteXml(doc, ref fichier, ref minDate, ref maxDate, ref orderedMinDate, ref orderedMaxDate, ref OneShipPerDay))
                {
                    continue;
                }

                XmlNodeList lstTableau = doc.GetElementsByTagName("Records");
                foreach (XmlElement e1 in lstTableau)
                {
                    string noSolvaRia = string.Empty;
                    string noFournisseur = string.Empty;

                    foreach (XmlElement tab in e1.ChildNodes)
                    {
                        if (tab.Name == "PrNumber")
                        {
                            noSolvaRia = tab.InnerText.Trim();
                        }
                        else if (tab.Name == "PSCatalogNumber")
                        {
                            noFournisseur = tab.InnerText.Trim();
                        }
                    }
                    // A record without PSCatalogNumber looks up an empty string.
                    Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(noFournisseur, null, null, true);//1a1
                    if (prod != null)
                    {
                        if (inputCheck.ToUpper() == "CHK")
                        {
                            //1a1 plusieurs solvaRia dans le fichier
                            if (lstProduit.ContainsKey(noFournisseur) && !string.IsNullOrWhiteSpace(lstProduit[noFournisseur])
                                || lstProduit.ContainsKey(noFournisseur) && string.IsNullOrWhiteSpace(lstProduit[noFournisseur]) && string.IsNullOrWhiteSpace(noSolvaRia))
                            {
                                // Same repeat rule as the PrNumber-keyed handler, with the codes
                                // swapped. A supplier code is reported again only when its earlier
                                // row had a blank PrNumber and this one has a non-blank PrNumber.
                                continue;
                            }
                            Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                            XmlElement produit = aDoc.CreateElement(string.Empty, "Produit", string.Empty);

                            XmlElement fichierElement = aDoc.CreateElement(string.Empty, "Fichier", string.Empty);
                            fichierElement.InnerText = fichier;
                            XmlElement solvaRiaElement = aDoc.CreateElement(string.Empty, "Solvaria", string.Empty);
                            solvaRiaElement.InnerText = noSolvaRia;
                            XmlElement fournisseurElement = aDoc.CreateElement(string.Empty, "Fournisseur", string.Empty);
                            fournisseurElement.InnerText = noFournisseur;
                            XmlElement descriptionElement = aDoc.CreateElement(string.Empty, "Description", string.Empty);
                            descriptionElement.InnerText = prod.descriptionFr;
                            XmlElement categorieElement = aDoc.CreateElement(string.Empty, "Categorie", string.Empty);
                            if (cat != null)
                                categorieElement.InnerText = cat.DescriptionFr;

                            produit.AppendChild(fichierElement);
                            produit.AppendChild(solvaRiaElement);
                            produit.AppendChild(fournisseurElement);
                            produit.AppendChild(descriptionElement);
                            produit.AppendChild(categorieElement);
                            aDoc.DocumentElement.AppendChild(produit);

                            if (!lstProduit.ContainsKey(noFournisseur))
                                lstProduit.Add(noFournisseur, noSolvaRia);
                            else
                                lstProduit[noFournisseur] = noSolvaRia;
                        }
                        else if (!string.IsNullOrWhiteSpace(noSolvaRia))
                        {
                            // Only non-blank PrNumber values are written, and the last one
                            // processed for a product wins.
                            Entites.Singleton.GetInstance.GetDatabase.GetProduit.UpdateCodeProduit(prod.id, noSolvaRia, null, null);//1a1
                        }
                    }
                }

                countProgress++;
                SetProgress(countProgress);
                SetQuantite(countProgress.ToString() + "/" + lstFiles.Length.ToString());
            }
            if (inputCheck.ToUpper() == "CHK")
            {
                SaveFileDialog dialog = new SaveFileDialog();
                if (dialog.ShowDialog().Equals(DialogResult.Cancel)) { return; }
                aDoc.Save(dialog.FileName);
            }
        }

        /// <summary>
        /// Reads Acomba receipts with a non-zero UsedAmount and follows each one to a local payment
        /// detail, its invoice and its deposit settlement. It exports one Paiement row per receipt
        /// whose whole chain exists and whose invoice date is on or after the date entered.
        /// </summary>
        private void btnUsedAmount_Click(object sender, EventArgs e)
        {
            string inputDate = Microsoft.VisualBasic.Interaction.InputBox("Veuillez saisir la date de facture minimum (ne va chercher rien avant cette date) yyyy-MM-dd", "", "", -1, -1);
            if (string.IsNullOrWhiteSpace(inputDate)) { return; }
            DateTime maxDate;
            // Convert.ToDateTime parses with the current culture. Despite its name, maxDate is a
            // lower bound: invoices dated before it are skipped at the date check. Unparsable
            // input shows the exception message and stops.
            try { maxDate = Convert.ToDateTime(inputDate); }
            catch (FormatException fEx) { MessageBox.Show(fEx.Message); return; }

            Data.acombax.DevKey = "ACOMBA_DEV_KEY";
            // Login must succeed before Read below. The company comes from Parametre.
            Data.acombax.Login("ACOMBA_USER", "ACOMBA_PASSWORD", new Parametre(null, null, true).SocieteAcomba);

            QueryParameters<ARReceipt> param = new QueryParameters<ARReceipt>();
            // The condition is passed as an expression in the query parameters rather than applied
            // to a list after reading.
            param.AddWhere(p => p.UsedAmount != 0);
            List<ARReceipt> lstRcpt = new List<ARReceipt>();
            // Any read failure shows the message and ends the job before a report is built.
            try { lstRcpt = Data.acombax.Read(param).ToList(); }
            catch (Exception ec) { MessageBox.Show(ec.Message); return; }

            XmlDocument aDoc = new XmlDocument();
            XmlDeclaration xOut = aDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            XmlElement root = aDoc.DocumentElement;
            aDoc.InsertBefore(xOut, root);
            aDoc.AppendChild(aDoc.CreateElement(string.Empty, "Query", string.Empty));

            int countProgress = 0;
            SetMax(lstRcpt.Count);
            foreach (var rcpt in lstRcpt)
            {
                // Progress advances at the top of the loop, so receipts skipped by the checks
                // below are still counted.
                countProgress++;
                SetProgress(countProgress);
                SetQuantite(countProgress.ToString() + "/" + lstRcpt.Count.ToString());

                // Each missing link (detail, its invoice id, the invoice, the settlement) skips
                // the receipt with no row written. Only invoices dated on or after the input day
                // are kept, compared by date alone.
                Entites.Transaction.Paiement.Detail detail = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailPaiementParNumeroAcomba(rcpt.Number);
                if (detail == null) { continue; }
                if (!detail.IdFacture.HasValue) { continue; }
                Entites.Transaction.Facture fact = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(detail.IdFacture.Value);
                if (fact == null) { continue; }
                if (fact.Date.Date < maxDate.Date) { continue; }
                // The settlement is used only as an existence check; none of its fields go into
                // the report.
                Entites.Transaction.ReglementDepot rglDepot = Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetReglementParIdDetailPaiement(detail.IdDetail);
                if (rglDepot == null) { continue; }
                Entites.Transaction.Paiement pmt = Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetPaiementParId(detail.IdPaiement);

                XmlElement newPmt = aDoc.CreateElement(string.Empty, "Paiement", string.Empty);

                XmlElement noFact = aDoc.CreateElement(string.Empty, "Facture", string.Empty);
                noFact.InnerText = fact.Numero;
                XmlElement dateFact = aDoc.CreateElement(string.Empty, "DateFacture", string.Empty);
                // The invoice date uses the current culture's short format, while the numeric
                // fields below use InvariantCulture so decimals always use a period.
                dateFact.InnerText = fact.Date.ToShortDateString();
                XmlElement usedAmount = aDoc.CreateElement(string.Empty, "UsedAmount", string.Empty);
                usedAmount.InnerText = rcpt.UsedAmount.ToString(CultureInfo.InvariantCulture);
                XmlElement noPmtSurf = aDoc.CreateElement(string.Empty, "NoPmtSurf", string.Empty);
                noPmtSurf.InnerText = pmt.Numero.ToString(CultureInfo.InvariantCulture);
                XmlElement noPmtAcm = aDoc.CreateElement(string.Empty, "NoPmtAcomba", string.Empty);
                noPmtAcm.InnerText = rcpt.Number.ToString(CultureInfo.InvariantCulture);

                newPmt.AppendChild(noFact);
                newPmt.AppendChild(dateFact);
                newPmt.AppendChild(usedAmount);
                newPmt.AppendChild(noPmtSurf);
                newPmt.AppendChild(noPmtAcm);
                aDoc.DocumentElement.AppendChild(newPmt);
            }

            // The dialog opens after all receipts are processed; cancelling it discards the
            // report.
            SaveFileDialog dialog = new SaveFileDialog();
            if (dialog.ShowDialog().Equals(DialogResult.Cancel)) { return; }
            aDoc.Save(dialog.FileName);
        }

        /// <summary>
        /// Builds one PrNumber to PSCatalogNumber map across all files and counts records without a
        /// PrNumber. It then exports every group of two or more PrNumber codes that share the same
        /// supplier code.
        /// </summary>
        private void btnDoublonCodeFournSolvaria_Click(object sender, EventArgs e)
        {
            // Counts records whose PrNumber is blank; such records never enter the map.
            int countNoCodes = 0;
            Dictionary<string, string> lstProduit = new Dictionary<string, string>();
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog().Equals(DialogResult.Cancel)) { return; }
            string[] lstFiles = Directory.GetFiles(dlg.SelectedPath, "*.xml");

            XmlDocument aDoc = new XmlDocument();
            XmlDeclaration xOut = aDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            XmlElement root = aDoc.DocumentElement;
            aDoc.InsertBefore(xOut, root);
            aDoc.AppendChild(aDoc.CreateElement(string.Empty, "Query", string.Empty));

            int countProgress = 0;
            SetMax(lstFiles.Length);
            foreach (string f in lstFiles)
            {
                string fichier = string.Empty;
                DateTime? minDate = null;
                DateTime? maxDate = null;
                DateTime? orderedMinDate = null;
                DateTime? orderedMaxDate = null;
                bool OneShipPerDay = false;
                XmlDocument doc = new XmlDocument();
                doc.Load(f);
                if (!Entites.SolvaRia.LireEnteteXml(doc, ref fichier, ref minDate, ref maxDate, ref orderedMinDate, ref orderedMaxDate, ref OneShipPerDay))
                {
                    continue;
                }

                XmlNodeList lstTableau = doc.GetElementsByTagName("Records");
                foreach (XmlElement e1 in lstTableau)
                {
                    string noSolvaRia = string.Empty;
                    string noFournisseur = string.Empty;

                    foreach (XmlElement tab in e1.ChildNodes)
                    {
                        if (tab.Name == "PrNumber")
                        {
                            noSolvaRia = tab.InnerText.Trim();
                        }
                        else if (tab.Name == "PSCatalogNumber")
                        {
                            noFournisseur = tab.InnerText.Trim();
                        }
                    }
                    if (string.IsNullOrWhiteSpace(noSolvaRia))
                    {
                        countNoCodes++;
                    }
                    else if (!lstProduit.ContainsKey(noSolvaRia))
                        lstProduit.Add(noSolvaRia, noFournisseur);
                    else if (string.IsNullOrWhiteSpace(lstProduit[noSolvaRia]) && !string.IsNullOrWhiteSpace(noFournisseur))
                        lstProduit[noSolvaRia] = noFournisseur;
                }

                countProgress++;
                SetProgress(countProgress);
                SetQuantite(countProgress.ToString() + "/" + lstFiles.Length.ToString());
            }
            MessageBox.Show(string.Format("Aucun code Fournisseur : {0}", countNoCodes));
            // Grouping is by supplier code, so codes that all have a blank supplier code also form
            // a group and are exported together.
            var groups = lstProduit.GroupBy(p => p.Value);
            foreach (var grp in groups)
            {
                // A supplier code used by a single PrNumber is not a duplicate and is left out.
                if (grp.ToList().Count <= 1) { continue; }
                foreach (var row in grp.ToList())
                {
                    XmlElement produit = aDoc.CreateElement(string.Empty, "Produit", string.Empty);
                    XmlElement solvaRiaElement = aDoc.CreateElement(string.Empty, "Solvaria", string.Empty);
                    solvaRiaElement.InnerText = row.Key;
                    XmlElement fournisseurElement = aDoc.CreateElement(string.Empty, "Fournisseur", string.Empty);
                    fournisseurElement.InnerText = row.Value;

                    produit.AppendChild(solvaRiaElement);
                    produit.AppendChild(fournisseurElement);
                    aDoc.DocumentElement.AppendChild(produit);
                }
            }
            SaveFileDialog dialog = new SaveFileDialog();
            if (dialog.ShowDialog().Equals(DialogResult.Cancel)) { return; }
            aDoc.Save(dialog.FileName);
        }

        /// <summary>
        /// Finds invoices with a zero subtotal whose transaction has tax group 0. For each, it sets
        /// that transaction's tax group to the default receivable's IdGroupeTaxeDefaut, rebuilds
        /// the gross total from the detail lines, and passes the recomputed subtotal and taxes to
        /// UpdateTotaux.
        /// </summary>
        private void btnCorrigerFactureAZero_Click(object sender, EventArgs e)
        {
            Entites.Parametre.Comptabilite parComptable = new Entites.Parametre.Comptabilite();
            Recevable recDefaut = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(parComptable.IdRecevableDefaut);
            using (Connexion c = new Connexion(true))
            {
                MySqlConnector.MySqlCommand cmd = c.MySqlCommande;
                // The subtotal test sits in the join condition and the tax-group test in WHERE;
                // both must hold for an invoice to be selected.
                cmd.CommandText = "select f.idtransactions_facture, f.idtransaction, f.numero from transactions as t join transactions_facture as f on f.idtransaction = t.idtransactions and f.sous_total = 0 where t.idtaxe_groupe = 0;";
                cmd.Connection.Open();
                MySqlConnector.MySqlDataReader rd = cmd.ExecuteReader();
                List<Entites.Transaction.Facture> lstFact = new List<Entites.Transaction.Facture>();
                while (rd.Read())
                    lstFact.Add(new Entites.Transaction.Facture(rd.GetInt32(0), rd.GetInt32(1), rd.GetString(2), 0));
                // The reader is disposed before the command is reused, because one connection
                // serves only one open reader at a time.
                rd.Dispose();
                cmd.Parameters.Add("@idTransac", DbType.Int32);
                cmd.Parameters.Add("@idFact", DbType.Int32);
                // The default tax group is bound once, so every selected transaction receives the
                // same group.
                cmd.Parameters.Add("@idGrTx", DbType.Int32).Value = recDefaut.IdGroupeTaxeDefaut;
                int countProgress = 0;
                SetMax(lstFact.Count);
                foreach (var fact in lstFact)
                {
                    cmd.Parameters["@idTransac"].Value = fact.IdTransaction;
                    cmd.Parameters["@idFact"].Value = fact.IdFacture;

                    // The transaction update is committed before the totals are computed and
                    // passed to GetTotauxParSousTotal for the same transaction.
                    cmd.CommandText = "update transactions set idtaxe_groupe = @idGrTx where idtransactions = @idTransac;";
                    cmd.ExecuteNonQuery();

                    List<Entites.Transaction.Detail> lstDetails = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParFacture(fact.IdFacture);
                    // Each line is quantity times the discounted unit price, with both the unit
                    // price and the line rounded to cents away from zero. Missing values count as
                    // 0. Example: qty 3, price 19.99, discount 15 gives 19.99 − 2.9985 = 16.9915,
                    // rounded to 16.99, then 50.97.
                    decimal totalBrutFact = lstDetails.Sum(dd =>
                    {
                        decimal qte = dd.QteVendue.HasValue ? dd.QteVendue.Value : 0;
                        decimal prix = dd.Prix.HasValue ? dd.Prix.Value : 0;
                        decimal escompte = dd.Escompte.HasValue ? dd.Escompte.Value / 100 : 0;
                        return Math.Round(qte * (Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero);
                    });
                    decimal totalTaxable = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTotauxTaxableParIdFacture(fact.IdFacture, false);
                    StructTotaux strTotaux = MethodesComptabilite.GetTotauxParSousTotal(totalBrutFact, totalTaxable, fact.IdTransaction);
                    // Passes the subtotal, both tax amounts and their labels from the computed
                    // structure.
                    fact.UpdateTotaux(strTotaux.soustotal, strTotaux.taxe1, strTotaux.taxe2, strTotaux.libelleTaxe1, strTotaux.libelleTaxe2);
                    countProgress++;
                    SetProgress(countProgress);
                    SetQuantite(countProgress.ToString() + "/" + lstFact.Count.ToString());
                }
            }
        }

        /// <summary>
        /// Asks for a balance XML file and an entry date, then runs ImporterBalanceXml on a new
        /// thread so the form stays responsive.
        /// </summary>
        private void btnImporterBalanceXML_Click(object sender, EventArgs e)
        {
            OpenFileDialog fle = new OpenFileDialog
            {
                Filter = "Xml files (*.xml) | *.xml"
            };
            if (fle.ShowDialog().Equals(DialogResult.Cancel))
            {
                return;
            }

            string inputDate = Microsoft.VisualBasic.Interaction.InputBox("Veuillez saisir la date de l'écriture (yyyy-mm-dd)", "", "", -1, -1);
            if (string.IsNullOrWhiteSpace(inputDate))
            {
                return;
            }

            // Any parse failure leaves date null and the handler returns silently, unlike the
            // receipt export, which shows the error.
            DateTime? date = null;
            try
            {
                date = Convert.ToDateTime(inputDate);
            }
            catch (Exception)
            {

            }
            if(!date.HasValue) { return; }

            // The lambda captures the dialog and the date. Assigning newThread replaces any
            // earlier reference, and Start returns without waiting for the import.
            newThread = new Thread(() => ImporterBalanceXml(fle.FileName, date));

            newThread.Start();
        }

        /// <summary>
        /// Starts ReglementDepotAcombaX on a new thread and returns at once.
        /// </summary>
        private void btnReglementDepotAcombaX_Click(object sender, EventArgs e)
        {
            newThread = new Thread(() => ReglementDepotAcombaX());

            newThread.Start();
        }

        /// <summary>
        /// Copies each record's PSCatalogNumber onto the product found by its PrNumber through the
        /// product's own UpdateCodeFournisseur, with no check mode and no report. Products are
        /// updated once per matching record, so the last non-blank supplier code processed wins.
        /// </summary>
        private void btnImporterCodeFournisseur_Click(object sender, EventArgs e)
        {

            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog().Equals(DialogResult.Cancel)) { return; }
            Dictionary<string, string> lstProduit = new Dictionary<string, string>();
            string[] lstFiles = Directory.GetFiles(dlg.SelectedPath, "*.xml");

            int countProgress = 0;
            SetMax(lstFiles.Length);
            foreach (string f in lstFiles)
            {
                string fichier = string.Empty;
                DateTime? minDate = null;
                DateTime? maxDate = null;
                DateTime? orderedMinDate = null;
                DateTime? orderedMaxDate = null;
                bool OneShipPerDay = false;
                XmlDocument doc = new XmlDocument();
                doc.Load(f);
                if (!Entites.SolvaRia.LireEnteteXml(doc, ref fichier, ref minDate, ref maxDate, ref orderedMinDate, ref orderedMaxDate, ref OneShipPerDay))
                {
                    continue;
                }

                XmlNodeList lstTableau = doc.GetElementsByTagName("Records");
                foreach (XmlElement e1 in lstTableau)
                {
                    string noSolvaRia = string.Empty;
                    string noFournisseur = string.Empty;

                    foreach (XmlElement tab in e1.ChildNodes)
                    {
                        if (tab.Name == "PrNumber")
                        {
                            noSolvaRia = tab.InnerText.Trim();
                        }
                        else if (tab.Name == "PSCatalogNumber")
                        {
                            noFournisseur = tab.InnerText.Trim();
                        }
                    }
                    Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(noSolvaRia, null, null, true);//1a1
                    // Blank supplier codes never overwrite an existing one.
                    if (prod != null && !string.IsNullOrWhiteSpace(noFournisseur))
                    {
                        prod.UpdateCodeFournisseur(noFournisseur);
                    }
                }
                countProgress++;
                SetProgress(countProgress);
                SetQuantite(countProgress.ToString() + "/" + lstFiles.Length.ToString());
            }
        }

        /// <summary>
        /// Starts MigrerNoteClient6 on a new thread, reusing the shared newThread field.
        /// </summary>
        private void btnMigrerNoteClient_Click(object sender, EventArgs e)
        {
            newThread = new Thread(() => MigrerNoteClient6());

            newThread.Start();
        }

        /// <summary>
        /// Starts EquipeRepartitionManquant on a new thread and returns without waiting for it.
        /// </summary>
        private void btnEquipeRepartitionManquant_Click(object sender, EventArgs e)
        {
            newThread = new Thread(() => EquipeRepartitionManquant());

            newThread.Start();
        }
    }
}
