using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
#if false // déjà déclaré dans frmImportation2.cs
        /// <summary>
        /// These maps hold accepted aliases for country and province names that do not match the
        /// database names. They are checked by key only.
        /// </summary>
        private readonly Dictionary<string, int> referencement_pays;
        private readonly Dictionary<string, int> referencement_province;
#endif

        private void btnMigrerFournisseurExcel_Click(object sender, EventArgs e)
        {
            string msg;
            OpenFileDialog opn = new OpenFileDialog();
            opn.Filter = "CSV files (*.csv)|*.csv";
            if (opn.ShowDialog().Equals(DialogResult.Cancel)) return;
            List<string> lines;
            try
            {
                lines = File.ReadAllLines(opn.FileName, Encoding.UTF8).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,Langue.IsAnglais()?"Error":"Erreur");
                return;
            }

            // A file with only a header row counts as empty.
            if (lines.Count <= 1)
            {
                if (Langue.IsAnglais()) msg = "The file is empty";
                else msg = "Le fichier est vide";
                MessageBox.Show(msg, "Attention");
                return;
            }

            string[] default_lang = { "SUPPLIER NUMBER", "TYPE", "LANGUAGE", "LAST NAME", "ADDRESS", "CITY", "COUNTRY", "PROVINCE / STATE", "ZIP CODE", "SORT KEY", "EMAIL", "WEBSITE", "PHONE NUMBER", "PHONE EXTENSION", "CONTACT NAME", "CONTACT EMAIL", "CONTACT PHONE NUMBER", "CONTACT PHONE NUMBER EXT.", "CONTACT DEPARTMENT", "CONTACT NAME", "CONTACT EMAIL", "CONTACT PHONE NUMBER", "CONTACT PHONE NUMBER EXT.", "CONTACT DEPARTMENT", "CONTACT NAME", "CONTACT EMAIL", "CONTACT PHONE NUMBER", "CONTACT PHONE NUMBER EXT.", "CONTACT DEPARTMENT", "NOTES" };
            string[] fr_lang = { "NUMÉRO DE FOURNISSEUR", "TYPE", "LANGUE", "NOM", "ADRESSE", "VILLE", "PAYS", "PROVINCE / ÉTAT", "CODE POSTAL", "CLÉ DE TRI", "COURRIEL", "SITE WEB", "NUMÉROS DE TÉLÉPHONE", "NUMÉROS DE POSTE", "NOM CONTACT", "COURRIEL CONTACT", "NUMÉROS TÉLÉPHONE CONTACT", "NUMÉROS DE POSTE CONTACT", "DÉPARTEMENT CONTACT", "NOM CONTACT", "COURRIEL CONTACT", "NUMÉROS TÉLÉPHONE CONTACT", "NUMÉROS DE POSTE CONTACT", "DÉPARTEMENT CONTACT", "NOM CONTACT", "COURRIEL CONTACT", "NUMÉROS TÉLÉPHONE CONTACT", "NUMÉROS DE POSTE CONTACT", "DÉPARTEMENT CONTACT", "NOTES" };
            // The header must match one of the two title lists exactly: same order, same case,
            // same accents, no extra columns. A file that mixes English and French titles is
            // rejected.
            if (!lines[0].Split(',').SequenceEqual(default_lang) && !lines[0].Split(',').SequenceEqual(fr_lang))
            {
                if (Langue.IsAnglais()) msg = "Invalid format";
                else msg = "Format invalide";
                MessageBox.Show(msg, "Attention");
                return;
            }

            List<string> data_incorrectes = new List<string>();
            List<string> data_manquante = new List<string>();
            List<Comptabilite.Pays> lst_pays = Singleton.GetInstance.GetDatabase.GetPays.GetLstPays();
            List<Comptabilite.Province> lst_prov = Singleton.GetInstance.GetDatabase.GetProvince.GetLstProvinces();

            // The file is parsed a second time here, with quote handling. A quoted field that
            // holds a comma stays one cell, so the indices below line up with the header. The
            // header check above split on every comma, which is why the header itself must contain
            // no quotes.
            Microsoft.VisualBasic.FileIO.TextFieldParser txtFileParser = new Microsoft.VisualBasic.FileIO.TextFieldParser(opn.FileName);

            txtFileParser.HasFieldsEnclosedInQuotes = true;

            txtFileParser.SetDelimiters(",");
            int no_ligne = 0;
            while (!txtFileParser.EndOfData)
            {
                string[] cells = txtFileParser.ReadFields();
                // The header row also passes through these two checks. It passes because its first
                // and fourth titles are not blank. One blank supplier number or name stops the
                // whole import before anything is written.
                if (string.IsNullOrWhiteSpace(cells[0]))
                {
                    if (Langue.IsAnglais()) msg = "Some lines do not have a customer supplier";
                    else msg = "Certaines lignes n'ont pas de numéro de fournisseur";
                    MessageBox.Show(msg, "Attention");
                    return;
                }

                if (string.IsNullOrWhiteSpace(cells[3]))
                {
                    if (Langue.IsAnglais()) msg = "Some lines do not have a last name";
                    else msg = "Certaines lignes n'ont pas de nom";
                    MessageBox.Show(msg, "Attention");
                    return;
                }

                // Country and province lookups begin at the second row. If the header were looked
                // up, its column titles would be reported as unknown countries.
                if (no_ligne > 0) // La première ligne est le header
                {
                    if (!string.IsNullOrWhiteSpace(cells[6]))
                    {
                        // A country is accepted when it matches the English or French name in the
                        // database, or when it is a key of referencement_pays. Each unknown value
                        // is listed only once.
                        Comptabilite.Pays pays_num = lst_pays.Find(p => p.NomAn == cells[6] || p.NomFr == cells[6]);
                        if (pays_num == null && !referencement_pays.ContainsKey(cells[6]))
                        {
                            if(!data_incorrectes.Contains(cells[6]))
                            {
                                data_incorrectes.Add(cells[6]);
                            }
                        }
                    }

                    if(!string.IsNullOrWhiteSpace(cells[7]))
                    {
                        Comptabilite.Province prov_num = lst_prov.Find(p => p.NomAn == cells[7] || p.NomFr == cells[7]);
                        if (prov_num == null && !referencement_province.ContainsKey(cells[7]))
                        {
                            // An unknown province is recorded together with its country, so the
                            // same province name under two countries is reported twice. For
                            // example, a row with country "Canada" and province "Qc" gives "{
                            // Canada Qc }".
                            if (!data_manquante.Contains("{ " + cells[6] + " " + cells[7] + " }"))
                            {
                                data_manquante.Add("{ " + cells[6] + " " + cells[7] + " }");
                            }
                        }
                    }
                }

                no_ligne++;
            }

            // Both lists are shown before the method returns. The user sees every unknown country
            // and province from a single pass instead of one at a time.
            bool err = false;

            if (data_incorrectes.Count > 0)
            {
                err = true;
                msg = "Pays introuvable";
                data_incorrectes.ForEach(p => { msg += ", " + p; });
                MessageBox.Show(msg);
            }

            if (data_manquante.Count > 0)
            {
                err = true;
                msg = "Province introuvable";
                data_manquante.ForEach(p => { msg += "," + p; });
                MessageBox.Show(msg);
            }

            if (err)
            {
                return;
            }

            // lines.Count still includes the header row. The migration itself runs off the UI
            // thread and is not awaited, so this handler returns right away.
            _ = Task.Run(() => MigrerSupplierExcel(opn.FileName, lines.Count));
        }

        private void btnEntentePrixLorribex_Click(object sender, EventArgs e)
        {
            _ = Task.Run(() => EntentePrixLorribex());
        }

        private void btnJumelerStck_Click(object sender, EventArgs e)
        {
            _ = Task.Run(() => JumelerStockMemeLot());
        }

        private void btnCorrigerErreur_Click(object sender, EventArgs e)
        {
            _ = Task.Run(() => CorrigerErreur());
        }

        private void btnMigrerClientDistributeur_Click(object sender, EventArgs e)
        {
            OpenFileDialog opn = new OpenFileDialog();
            opn.Filter = "CSV files (*.csv)|*.csv";
            if (opn.ShowDialog().Equals(DialogResult.Cancel)) return;
            List<string> lines;
            try
            {
                lines = File.ReadAllLines(opn.FileName, Encoding.UTF8).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }
            if (lines.Count <= 1)
            {
                string msg;
                if (Langue.IsAnglais()) msg = "The file is empty";
                else msg = "Le fichier est vide";
                MessageBox.Show(msg, "Attention");
                return;
            }
            string[] default_lang = { "CUSTOMER NUMBER", "TYPE", "LANGUAGE", "FIRST NAME", "LAST NAME", "ADDRESS", "CITY", "COUNTRY", "PROVINCE", "STATE", "ZIP CODE", "SORT KEY", "EMAIL", "WEBSITE", "PHONE NUMBER", "PHONE EXTENSION", "CONTACT NAME", "CONTACT EMAIL", "CONTACT PHONE NUMBER", "CONTACT PHONE NUMBER EXT.", "CONTACT NAME", "CONTACT EMAIL", "CONTACT PHONE NUMBER", "CONTACT PHONE NUMBER EXT.", "CONTACT NAME", "CONTACT EMAIL", "CONTACT PHONE NUMBER", "CONTACT PHONE NUMBER EXT.", "NOTES" };
            string[] fr_lang = { "NUMÉRO DE CLIENT", "TYPE", "LANGUE", "PRÉNOM", "NOM", "ADRESSE", "VILLE", "PAYS", "PROVINCE / ÉTAT", "CODE POSTAL", "CLÉ DE TRI", "COURRIEL", "SITE WEB", "TÉLÉPHONE", "POSTE", "TYPE TÉLÉPHONE", "TÉLÉPHONE", "POSTE", "TYPE TÉLÉPHONE", "FACTURÉ À", "VENDEUR", "GROUPE DE TAXES", "TERME DE PAIEMENT", "CRÉDIT", "LIMITE DE CRÉDIT", "NOM CONTACT", "COURRIEL CONTACT", "TÉLÉPHONE CONTACT", "NUMÉROS DE POSTE CONTACT", "DÉPARTEMENT CONTACT", "NOM CONTACT", "COURRIEL CONTACT", "TÉLÉPHONE CONTACT", "NUMÉROS DE POSTE CONTACT", "DÉPARTEMENT CONTACT", "NOM CONTACT", "COURRIEL CONTACT", "TÉLÉPHONE CONTACT", "NUMÉROS DE POSTE CONTACT", "DÉPARTEMENT CONTACT", "ÉTAT DE COMPTE", "NOTES", "BANNIÈRE / RÉGION", "NUMÉRO MARCHAND", "TRANSPORTEUR (FOURNISSEUR)", "TRANSPORT - ENTENTE DE TRANSPORT", "TRANSPORT - ENTENTE DE PAIEMENT", "PICKUP (le client ramasse son stock chez le fournisseur)", "NUMÉRO DE COMPTE CHEZ LE TRANSPORTEUR", "CLIENT DEPUIS (yyyy-mm-jj)" };
            bool entete_anglais = lines[0].Split(',').SequenceEqual(default_lang);
            if (!entete_anglais && !lines[0].Split(',').SequenceEqual(fr_lang))
            {
                string msg;
                if (Langue.IsAnglais()) msg = "Invalid format";
                else msg = "Format invalide";
                MessageBox.Show(msg, "Attention");
                return;
            }

            // The header is skipped here. These rows are split with quote handling, so a quoted
            // field that holds a comma stays one cell and the indices line up with the header.
            foreach (var line in lines.GetRange(1, (lines.Count - 1)))
            {
                var split = SplitCsvLine(line);
                string msg;
                if (string.IsNullOrWhiteSpace(split[0]))
                {
                    if (Langue.IsAnglais()) msg = "Some lines do not have a customer number";
                    else msg = "Certaines lignes n'ont pas de numéro de client";
                    MessageBox.Show(msg, "Attention");
                    return;
                }

                // Index 4 is the last name in both languages, because both headers put the first
                // name at index 3.
                if (string.IsNullOrWhiteSpace(split[4]))
                {
                    if (Langue.IsAnglais()) msg = "Some lines do not have a last name";
                    else msg = "Certaines lignes n'ont pas de nom";
                    MessageBox.Show(msg, "Attention");
                    return;
                }

                if (string.IsNullOrWhiteSpace(split[7]))
                {
                    if (Langue.IsAnglais()) msg = "Some lines do not have a country";
                    else msg = "Certaines lignes n'ont pas de pays";
                    MessageBox.Show(msg, "Attention");
                    return;
                }

                // Index 8 must be filled in. In the English header that column is PROVINCE, and
                // STATE is a separate column at index 9 that may be filled in instead.
                if (string.IsNullOrWhiteSpace(split[8]) && (!entete_anglais || string.IsNullOrWhiteSpace(split[9])))
                {
                    if (Langue.IsAnglais()) msg = "Some lines do not have a province or state";
                    else msg = "Certaines lignes n'ont pas de province ou état";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
            }
            // Only "0" or "1" starts a task. Any other answer, including Cancel, which returns an
            // empty string, does nothing.
            string option = Microsoft.VisualBasic.Interaction.InputBox("Que désirez-vous faire ?\n[0] Générer un log d'erreur\n[1] Importer les clients", "", "");
            if (option == "0")
                _ = Task.Run(() => LogCustomerExcel(lines));
            else if (option == "1")
                _ = Task.Run(() => MigrerCustomerDistributeurExcel(lines));
        }

        private static string[] SplitCsvLine(string line)
        {
            using (var parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(new StringReader(line)))
            {
                parser.HasFieldsEnclosedInQuotes = true;
                parser.SetDelimiters(",");
                return parser.ReadFields() ?? new[] { line };
            }
        }

        private void btnUpdateClientDepuis_Click(object sender, EventArgs e)
        {
            OpenFileDialog opn = new OpenFileDialog();
            opn.Filter = "CSV files (*.csv)|*.csv";
            if (opn.ShowDialog().Equals(DialogResult.Cancel)) return;
            List<string> lines;
            try
            {
                lines = File.ReadAllLines(opn.FileName, Encoding.UTF8).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }
            if (lines.Count <= 1)
            {
                string msg;
                if (Langue.IsAnglais()) msg = "The file is empty";
                else msg = "Le fichier est vide";
                MessageBox.Show(msg, "Attention");
                return;
            }
            string[] default_lang = { "CUSTOMER NUMBER", "TYPE", "LANGUAGE", "FIRST NAME", "LAST NAME", "ADDRESS", "CITY", "COUNTRY", "PROVINCE", "STATE", "ZIP CODE", "SORT KEY", "EMAIL", "WEBSITE", "PHONE NUMBER", "PHONE EXTENSION", "CONTACT NAME", "CONTACT EMAIL", "CONTACT PHONE NUMBER", "CONTACT PHONE NUMBER EXT.", "CONTACT NAME", "CONTACT EMAIL", "CONTACT PHONE NUMBER", "CONTACT PHONE NUMBER EXT.", "CONTACT NAME", "CONTACT EMAIL", "CONTACT PHONE NUMBER", "CONTACT PHONE NUMBER EXT.", "NOTES" };
            string[] fr_lang = { "NUMÉRO DE CLIENT", "TYPE", "LANGUE", "PRÉNOM", "NOM", "ADRESSE", "VILLE", "PAYS", "PROVINCE", "ÉTATS", "CODE POSTAL", "CLÉ DE TRI", "COURRIEL", "SITE WEB", "TÉLÉPHONE", "POSTE", "TYPE TÉLÉPHONE", "TÉLÉPHONE", "POSTE", "TYPE TÉLÉPHONE", "FACTURÉ À", "VENDEUR", "GROUPE DE TAXES", "TERME DE PAIEMENT", "CRÉDIT", "LIMITE DE CRÉDIT", "NOM CONTACT", "COURRIEL CONTACT", "TÉLÉPHONE CONTACT", "NUMÉROS DE POSTE CONTACT", "DÉPARTEMENT CONTACT", "NOM CONTACT", "COURRIEL CONTACT", "TÉLÉPHONE CONTACT", "NUMÉROS DE POSTE CONTACT", "DÉPARTEMENT CONTACT", "NOM CONTACT", "COURRIEL CONTACT", "TÉLÉPHONE CONTACT", "NUMÉROS DE POSTE CONTACT", "DÉPARTEMENT CONTACT", "ÉTAT DE COMPTE", "NOTES", "BANNIÈRE / RÉGION", "NUMÉRO MARCHAND", "TRANSPORTEUR (FOURNISSEUR)", "TRANSPORT - FRÉQUENCE DE PAIEMENT", "TRANSPORT - CHARGÉ ($) PAR FRÉQUENCE", "PICKUP (le client ramasse son stock chez le fournisseur)", "NUMÉRO DE COMPTE CHEZ LE TRANSPORTEUR", "CLIENT DEPUIS" };
            if (!lines[0].Split(',').SequenceEqual(default_lang) && !lines[0].Split(',').SequenceEqual(fr_lang))
            {
                string msg;
                if (Langue.IsAnglais()) msg = "Invalid format";
                else msg = "Format invalide";
                MessageBox.Show(msg, "Attention");
                return;
            }

            foreach (var line in lines.GetRange(1, (lines.Count - 1)))
            {
                var split = line.Split(',');
                string msg;
                if (string.IsNullOrWhiteSpace(split[0]))
                {
                    if (Langue.IsAnglais()) msg = "Some lines do not have a customer number";
                    else msg = "Certaines lignes n'ont pas de numéro de client";
                    MessageBox.Show(msg, "Attention");
                    return;
                }

                if (string.IsNullOrWhiteSpace(split[4]))
                {
                    if (Langue.IsAnglais()) msg = "Some lines do not have a last name";
                    else msg = "Certaines lignes n'ont pas de nom";
                    MessageBox.Show(msg, "Attention");
                    return;
                }

                if (string.IsNullOrWhiteSpace(split[7]))
                {
                    if (Langue.IsAnglais()) msg = "Some lines do not have a country";
                    else msg = "Certaines lignes n'ont pas de pays";
                    MessageBox.Show(msg, "Attention");
                    return;
                }

                // The row is rejected only when both index 8 and index 9 are blank, so either a
                // province or a state is enough.
                if (string.IsNullOrWhiteSpace(split[8]) && string.IsNullOrWhiteSpace(split[9]))
                {
                    if (Langue.IsAnglais()) msg = "Some lines do not have a province or state";
                    else msg = "Certaines lignes n'ont pas de province ou état";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
            }
            // Only the validated lines are passed on. The header is still the first element.
            _ = Task.Run(() => UpdateClientDepuis(lines));
        }

        private void btnInsertClientRegroupementSuccursale_Click(object sender, EventArgs e)
        {
            using (Connexion connection = new Connexion(true))
            {
                var cmd = connection.MySqlCommande;
                cmd.Connection.Open();
                Parametre.InfoCompagnie param = new Parametre.InfoCompagnie(cmd);
                // Only branches with statut = 1 are copied into the grouping registry. Each active
                // branch gets one Insert2 call.
                cmd.CommandText = "select * from succursale where statut = 1;";
                var lstReader = cmd.ExecuteReader();
                List<Succursale> lst_succ = new List<Succursale>();
                while (lstReader.Read())
                {
                    // Reads the columns by position, so this constructor call depends on the exact
                    // column order of the succursale table. Columns 28 and 29 are skipped, and the
                    // logo in column 27 is filled in below only when it is not NULL.
                    Succursale succ = new Succursale(lstReader.GetInt32(0), lstReader.GetString(1), lstReader.GetString(2), lstReader.GetString(3), Convert.ToBoolean(lstReader.GetValue(4)), lstReader.GetString(5), lstReader.GetString(6), lstReader.GetString(7), lstReader.GetString(8), lstReader.GetString(9), lstReader.GetString(10), lstReader.GetString(11), lstReader.GetString(12), lstReader.GetString(13), lstReader.GetInt32(14), lstReader.GetString(15), lstReader.GetString(16), lstReader.GetInt16(17), Convert.ToBoolean(lstReader.GetInt16(18)), lstReader.GetInt16(19), Convert.ToBoolean(lstReader.GetInt16(20)), lstReader.GetString(21), lstReader.GetInt32(22), lstReader.GetInt32(23), lstReader.GetString(24), (Parametre.Langue)lstReader.GetInt16(25), Convert.ToBoolean(lstReader.GetInt16(26)), null, lstReader.GetBoolean(30));
                    if (!lstReader.IsDBNull(27)) succ.LogoCompagnie = (byte[])lstReader.GetValue(27);
                    lst_succ.Add(succ);
                }
                // The reader must be disposed before the loop below. The same command and
                // connection are reused for the country and province lookups and for Insert2, and
                // a MySQL connection accepts only one open reader at a time.
                lstReader.Dispose();
                foreach (var succ in lst_succ)
                {
                    Comptabilite.Pays pays = Singleton.GetInstance.GetDatabase2.GetPays.GetPaysParId(cmd, succ.IdPays);
                    Comptabilite.Province prov = Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(cmd, succ.IdProvince);
                    // Every branch is attached to the same grouping merchant id, read once from
                    // the company info above.
                    Comptabilite.Client.Regroupement.Succursale proced = new Comptabilite.Client.Regroupement.Succursale(succ.numero, param.IdMarchandRegroupement);
                    proced.Nom = succ.nom;
                    proced.Adresse = succ.adresse;
                    proced.Ville = succ.Ville;
                    // The registry stores English names. pays and prov are dereferenced directly,
                    // so every active branch must point to an existing country and province id.
                    proced.Pays = pays.NomAn;
                    proced.Province = prov.NomAn;
                    proced.CodePostal = succ.CodePostal;
                    proced.Telephone = succ.GetTelephonePrincipal(null, null);
                    proced.DesactiverCueillette = succ.ECueilletteNA;
                    // New registry entries always start at version 1.
                    proced.Version = 1;
                    proced.Insert2(cmd);
                }
                connection.MySqlCommande.Connection.Close();
            }
            MessageBox.Show("Terminé");
        }

        private void btnScriptDescriptionProduitEnPlainText_Click(object sender, EventArgs e)
        {
            // These controls are created on the UI thread because this handler runs synchronously,
            // unlike the script buttons that use Task.Run.
            RichEditControl html1 = new RichEditControl();
            RichEditControl html2 = new RichEditControl();
            using (Connexion connecion = new Connexion(true))
            {
                var cmd = connecion.MySqlCommande;
                cmd.CommandText = "select * from produit_en_ligne;";
                cmd.Connection.Open();
                var lstReader = cmd.ExecuteReader();
                List<Produit.EnLigne> lst_enLigne = new List<Produit.EnLigne>();
                while (lstReader.Read())
                {
                    Produit.EnLigne elgn = new Produit.EnLigne(
                                    lstReader.GetInt32(0),
                                    lstReader.GetInt32(1));

                    if (!lstReader.IsDBNull(2)) elgn.DetailFr = lstReader.GetString(2);

                    if (!lstReader.IsDBNull(3)) elgn.DetailAn = lstReader.GetString(3);

                    lst_enLigne.Add(elgn);
                }
                lstReader.Dispose();

                // The parameters are declared once and only their values change on each row. They
                // are cleared at the end so the shared command is left without them.
                cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32);
                cmd.Parameters.Add("@dtlFr", MySqlConnector.MySqlDbType.LongText);
                cmd.Parameters.Add("@dtlAn", MySqlConnector.MySqlDbType.LongText);
                cmd.CommandText = "update produit_en_ligne set detail_fr_plain_text = @dtlFr, detail_an_plain_text = @dtlAn where idproduit_en_ligne = @id;";
                int no_ligne = 0;
                // The progress maximum and the displayed total are Count - 1, while no_ligne
                // counts only the rows actually updated.
                SetMax(lst_enLigne.Count - 1);
                foreach (Produit.EnLigne elgn in lst_enLigne)
                {
                    // Rows with no French HTML are skipped entirely, so their English plain text
                    // is not updated either.
                    if (string.IsNullOrWhiteSpace(elgn.DetailFr)) continue;

                    // Setting HtmlText and then reading Text makes the rich edit control produce
                    // the plain-text form of the HTML. For example, "<p>Rouge</p>" is read back as
                    // "Rouge". One control is used per language and reused for every row.
                    html1.HtmlText = elgn.DetailFr;
                    html2.HtmlText = elgn.DetailAn;

                    cmd.Parameters["@id"].Value = elgn.IdEnLigne;
                    cmd.Parameters["@dtlFr"].Value = html1.Text;
                    cmd.Parameters["@dtlAn"].Value = html2.Text;
                    cmd.ExecuteNonQuery();
                    no_ligne++;
                    SetProgress(no_ligne);
                    SetQuantite(no_ligne.ToString() + "/" + (lst_enLigne.Count - 1).ToString());
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        private void btnAjusterPrixVelvaVan_Click(object sender, EventArgs e)
        {
            _ = Task.Run(() => AjusterPrixVelvaVan());
        }

        private void btnRapportMegaPixelImage_Click(object sender, EventArgs e)
        {
            _ = Task.Run(() => ScriptRapportMegaPixel());
        }

        private void btnImporterModeleDeCharte_Click(object sender, EventArgs e)
        {
            string msg;
            if (Langue.IsAnglais()) msg = "Do you want to import a basic general ledger account chart template ?";
            else msg = "Désirez-vous importer un modèle de base de charte des comptes de grand livre ?";
            // Answering No leaves the chart untouched. Answering Yes inserts every account in the
            // file, with no check against accounts that already exist.
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
            // The cursor is restored only on the normal path. If reading, deserializing or
            // inserting throws, the busy cursor stays.
            Cursor = Cursors.AppStarting;
            Parametre.Comptabilite comptabilite = new Parametre.Comptabilite();

            // The template is read from the Scripts folder next to the executable, and only the
            // French file is used, whatever the interface language is.
            string path = string.Format("{0}\\Scripts\\grandlivre_fr.json", AppDomain.CurrentDomain.BaseDirectory);
            using (StreamReader sr_path = new StreamReader(path))
            {
                string json = sr_path.ReadToEnd();
                // Accounts are inserted in ascending order of account number, not in file order.
                List<Comptabilite.NouvelleCompagnie.frmGrandLivre.GrandLivreJson> lst_json = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Comptabilite.NouvelleCompagnie.frmGrandLivre.GrandLivreJson>>(json).OrderBy(d => d.numero).ToList();
                foreach (Comptabilite.NouvelleCompagnie.frmGrandLivre.GrandLivreJson json_details in lst_json)
                {
                    // An id of 0 marks a new account. Every account is created active and uses the
                    // default currency from the accounting settings.
                    Comptabilite.CompteGL cpt = new Comptabilite.CompteGL(
                        0,
                        json_details.numero,
                        json_details.description,
                        (Comptabilite.CompteGL.Categorie)json_details.categorie,
                        true,
                        comptabilite.IdDeviseDefaut,
                        json_details.compte_bancaire, null, null);
                    cpt.Insert();
                }
            }
            Cursor = Cursors.Default;
            MessageBox.Show("Importé");
        }

        /// <summary>
        /// Met à jour la date « client depuis » des clients existants à partir de la colonne CLIENT DEPUIS du fichier.
        /// Une année seule (ex. 2015) donne le 1er janvier; une valeur illisible ou un client introuvable est ignoré.
        /// </summary>
        private void UpdateClientDepuis(List<string> lines)
        {
            int colonne = Array.IndexOf(lines[0].Split(','), "CLIENT DEPUIS");
            if (colonne < 0) return;

            using (Connexion c = new Connexion())
            {
                c.MySqlCommande.Connection.Open();
                List<Comptabilite.Client> lstClients = Singleton.GetInstance.GetDatabase2.GetClient.GetLstClient(c.MySqlCommande);
                List<string> l = lines.GetRange(1, lines.Count - 1);
                int progress = 0;
                SetMax(l.Count);

                foreach (string line in l)
                {
                    string[] cells = line.Split(',');
                    string numero = cells[0].Substring(0, Math.Min(cells[0].Length, 45));
                    Comptabilite.Client client = lstClients.Find(cl => cl.Numero == numero);

                    if (client != null && cells.Length > colonne && !string.IsNullOrWhiteSpace(cells[colonne]))
                    {
                        DateTime depuis;
                        if (DateTime.TryParse(cells[colonne], out depuis) || DateTime.TryParse(cells[colonne] + "-01-01", out depuis))
                            client.UpdateClientDepuis(c.MySqlCommande, depuis);
                    }

                    progress++;
                    SetProgress(progress);
                    SetQuantite($"{progress}/{l.Count}");
                }
                c.MySqlCommande.Connection.Close();
            }
            MessageBox.Show("Importé");
        }
    }
}
