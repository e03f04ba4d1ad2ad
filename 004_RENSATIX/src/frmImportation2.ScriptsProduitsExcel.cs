/*
 * One-off maintenance scripts run from the import form, each a single pass over either a file's
 * lines or a database query. Every script opens its own Connexion, drives the form's progress
 * display through SetMax, SetProgress and SetQuantite, and appends its findings to text or CSV
 * files under the application base directory. Input lists treat their first row as a header and
 * skip it, either with a counter test or by starting at index 1. The supplier import is the only
 * script that wraps its writes in a transaction. The others write row by row, so rows processed
 * before an exception stay changed.
 */
using ClosedXML.Excel;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using MySqlConnector;
using ShopifySync;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Windows.Forms;
using RENSATIX.Entites;
using static RENSATIX.Entites.GetDatabase;
using LocalisationStock = RENSATIX.Entites.LocalisationStock;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
        /// <summary>
        /// Imports one supplier per data row from a comma-delimited file and inserts it with an
        /// optional phone, up to three contacts and an optional note. Everything is written in one
        /// transaction that is committed only after the last row. If any row throws, Commit is
        /// never reached, and disposing the uncommitted MySqlTransaction at the end of its using
        /// block rolls back every earlier row. line_number is the file's line count supplied by the
        /// caller and is used only for the progress display.
        /// </summary>
        void MigrerSupplierExcel(string file_path, int line_number)
        {
            using (Connexion cnx = new(true))
            {
                cnx.MySqlCommande.Connection.Open();

                // Countries and provinces are loaded once before the loop, so every per-row lookup
                // below is an in-memory Find rather than a query; the two Parametre objects supply
                // the default payable account and the company's own country and province used as
                // fallbacks.
                List <Comptabilite.Pays> lst_pays = Singleton.GetInstance.GetDatabase2.GetPays.GetLstPays(cnx.MySqlCommande, false);
                List<Comptabilite.Province> lst_province = Singleton.GetInstance.GetDatabase2.GetProvince.GetLstProvinces(cnx.MySqlCommande);
                Entites.Parametre.Comptabilite comptabilite = new(cnx.MySqlCommande);
                Entites.Parametre.InfoCompagnie compagnie = new(cnx.MySqlCommande);

                int count_line = 0;
                // The bar's maximum is one below the line count passed in; the header row is
                // counted in count_line too, so the counter text reads "1/N" right after the
                // header.
                SetMax(line_number - 1);

                Microsoft.VisualBasic.FileIO.TextFieldParser parser;

                parser = new(file_path);
                // Quote handling lets a quoted field such as "Montreal, QC" stay one cell instead
                // of splitting on its comma.
                parser.HasFieldsEnclosedInQuotes = true;
                parser.SetDelimiters(new string[] { "," });

                using (MySqlTransaction trs = cnx.MySqlCommande.Connection.BeginTransaction())
                {
                    // With MySqlConnector, a command on a connection that has an active
                    // transaction must carry that transaction, so every Insert below that uses
                    // cnx.MySqlCommande runs inside trs.
                    cnx.MySqlCommande.Transaction = trs;
                    while (!parser.EndOfData)
                    {
                        Comptabilite.Pays pays_fourn;
                        string[] cells = parser.ReadFields();

                        // The first row is the header: it is counted and shown in the progress
                        // display but never imported.
                        if (count_line == 0)
                        {
                            count_line++;
                            SetProgress(count_line);
                            SetQuantite(count_line.ToString() + "/" + line_number.ToString());
                            continue;
                        }

                        // Column 1 picks the supplier type, compared case-insensitively by
                        // upper-casing both sides and accepting English or French words; for
                        // example "carrier" becomes "CARRIER" and matches the transporteur branch,
                        // while an empty or unknown value keeps divers.
                        Comptabilite.Fournisseur.Type type_fourn = Comptabilite.Fournisseur.Type.divers;

                        if (cells[1].ToUpper() == "Purchase".ToUpper() || cells[1].ToUpper() == "Achat".ToUpper())
                        {
                            type_fourn = Comptabilite.Fournisseur.Type.achat;
                        }
                        else if (cells[1].ToUpper() == "Service".ToUpper())
                        {
                            type_fourn = Comptabilite.Fournisseur.Type.fournisseurService;
                        }
                        else if (cells[1].ToUpper() == "Carrier".ToUpper() || cells[1].ToUpper() == "Transporteur".ToUpper())
                        {
                            type_fourn = Comptabilite.Fournisseur.Type.transporteur;
                        }

                        // Column 2 only switches the language when it says English or Anglais in
                        // any case; every other value, blank included, stays French.
                        Parametre.Langue langu = Parametre.Langue.francais;

                        if (cells[2].ToUpper() == "English".ToUpper() || cells[2].ToUpper() == "Anglais".ToUpper())
                        {
                            langu = Parametre.Langue.anglais;

                        }

                        // A blank country cell means the company's own country; otherwise the cell
                        // may match the French name, the English name or the ISO code,
                        // case-insensitively.
                        if (String.IsNullOrWhiteSpace(cells[6]))
                        {
                            pays_fourn = lst_pays.Find(p => p.IdPays == compagnie.IdPays);
                        }
                        else
                        {
                            pays_fourn = lst_pays.Find(p => p.NomFr.ToUpper() == cells[6].ToUpper()
                          || p.NomAn.ToUpper() == cells[6].ToUpper() || p.IsoCode.ToUpper() == cells[6].ToUpper());
                        }

                        // When no list entry matches, referencement_pays is consulted with the
                        // exact raw cell text as key, and the id it maps to is looked up in the
                        // country list.
                        if (pays_fourn == null)
                        {
                            if(referencement_pays.ContainsKey(cells[6]))
                            {
                                pays_fourn = lst_pays.Find(p => p.IdPays == referencement_pays[cells[6]]);
                            }
                        }

                        Comptabilite.Province province;
                        // A blank province cell takes the company's province, regardless of the
                        // supplier's country. A filled one is matched only among provinces of
                        // pays_fourn, so an ISO code shared by two countries resolves within the
                        // supplier's country. pays_fourn is dereferenced inside this lambda.
                        if (String.IsNullOrWhiteSpace(cells[7]))
                        {
                            province = lst_province.Find(p => p.IdProvince == compagnie.IdProvince);
                        }
                        else
                        {
                            province = lst_province.Find(p => p.IdPays == pays_fourn.IdPays
                          && (p.NomFr.ToUpper() == cells[7].ToUpper()
                          || p.NomAn.ToUpper() == cells[7].ToUpper() || p.IsoCode.ToUpper() == cells[7].ToUpper()));
                        }

                        // Same fallback as for countries: referencement_province maps the raw cell
                        // text to a province id.
                        if (province == null)
                        {
                            if (referencement_province.ContainsKey(cells[7]))
                            {
                                province = lst_province.Find(p => p.IdProvince == referencement_province[cells[7]]);
                            }
                        }

                        // Column 0 becomes the supplier code, cut to its first 45 characters. The
                        // id passed is 0, and the child inserts below read
                        // fournisseur.IdFournisseur after Insert, so they rely on Insert setting
                        // the id of the new row.
                        Comptabilite.Fournisseur fournisseur = new(0, cells[0].Substring(0, Math.Min(45, cells[0].Length)));
                        fournisseur.Actif = true;
                        fournisseur.TypeFournisseur = type_fourn;
                        fournisseur.Langue = langu;
                        fournisseur.Nom = cells[3].ToUpper();
                        fournisseur.Adresse = cells[4].ToUpper();
                        fournisseur.Ville = cells[5].ToUpper();
                        fournisseur.IdPays = pays_fourn.IdPays;
                        fournisseur.IdProvince = province.IdProvince;
                        fournisseur.CodePostal = cells[8].ToUpper();
                        fournisseur.CleTri = cells[9].ToUpper();
                        // Email and website are cut to 245 characters; name, address, city, postal
                        // code and sort key are upper-cased but not truncated.
                        fournisseur.Courriel = cells[10].Substring(0, Math.Min(cells[10].Length, 245));
                        fournisseur.SiteWeb = cells[11].Substring(0, Math.Min(cells[11].Length, 245));
                        fournisseur.IdPayable = comptabilite.IdPayableDefaut;
                        // Every imported supplier gets the same literal currency id, whatever the
                        // file says.
                        fournisseur.IdDevise = 102;
                        fournisseur.Insert(cnx.MySqlCommande);

                        // A phone row is created only when column 12 has text; column 13 is passed
                        // along with it.
                        if (!String.IsNullOrWhiteSpace(cells[12]))
                        {
                            Comptabilite.Fournisseur.Telephone telephone =
                                new(0, fournisseur.IdFournisseur, cells[12], cells[13], Parametre.TypeTelephone.telephone);
                            telephone.Insert(cnx.MySqlCommande);
                        }

                        // Contacts occupy three five-column blocks: 14-18, 19-23 and 24-28. A
                        // block is inserted when either of its first two cells has text, or its
                        // third does. A row with only column 16 filled still creates a contact.
                        // Constructor arguments take the columns in the order 14, 16, 17, 15, with
                        // the type parsed from 18.
                        if (!(String.IsNullOrWhiteSpace(cells[14]) && String.IsNullOrWhiteSpace(cells[15])) || !String.IsNullOrWhiteSpace(cells[16]))
                        {
                            Parametre.TypeContact typeContact = Parametre.GetTypeContactParString(cells[18]);
                            Comptabilite.Fournisseur.Contact contact = new(0, fournisseur.IdFournisseur, cells[14],
                                cells[16], cells[17], cells[15], typeContact);
                            contact.Insert(cnx.MySqlCommande);
                        }

                        // Second contact block, same rule shifted by five columns: 19, 21, 22, 20
                        // and type from 23.
                        if (!(String.IsNullOrWhiteSpace(cells[19]) && String.IsNullOrWhiteSpace(cells[20])) || !String.IsNullOrWhiteSpace(cells[21]))
                        {
                            Parametre.TypeContact typeContact = Parametre.GetTypeContactParString(cells[23]);
                            Comptabilite.Fournisseur.Contact contact = new(0, fournisseur.IdFournisseur, cells[19],
                                cells[21], cells[22], cells[20], typeContact);
                            contact.Insert(cnx.MySqlCommande);
                        }

                        // Third contact block, same rule shifted again: 24, 26, 27, 25 and type
                        // from 28.
                        if (!(String.IsNullOrWhiteSpace(cells[24]) && String.IsNullOrWhiteSpace(cells[25])) || !String.IsNullOrWhiteSpace(cells[26]))
                        {
                            Parametre.TypeContact typeContact = Parametre.GetTypeContactParString(cells[28]);
                            Comptabilite.Fournisseur.Contact contact = new(0, fournisseur.IdFournisseur, cells[24],
                                cells[26], cells[27], cells[25], typeContact);
                            contact.Insert(cnx.MySqlCommande);
                        }

                        // Column 29 is always read, so every data row must have at least 30
                        // fields. When it has text, it becomes a note stamped with the logged-in
                        // user and the current time.
                        if (!String.IsNullOrWhiteSpace(cells[29]))
                        {
                            Comptabilite.Fournisseur.Note note = new(0, fournisseur.IdFournisseur,
                                Auth.Usager.Id, "NOTE", cells[29], DateTime.Now, Comptabilite.Fournisseur.Note.Type.note, false, null);
                            note.Insert(cnx.MySqlCommande);
                        }

                        count_line++;
                        SetProgress(count_line);
                        SetQuantite(count_line.ToString() + "/" + line_number.ToString());
                    }
                    // Commit happens once, after the loop, so a partially processed file leaves no
                    // suppliers behind.
                    trs.Commit();
                }
                cnx.MySqlCommande.Connection.Close();
            }
        }
        /// <summary>
        /// Lists product images whose pixel count exceeds 20 million. The first query reads only
        /// the metadata of every image row with entite 0 that joins to a product. Each blob is then
        /// fetched by its own query, so only one decoded image is held at a time. Matches are
        /// appended to params\images-megapixel.csv as semicolon-separated lines without a header.
        /// </summary>
        void ScriptRapportMegaPixel()
        {
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\images-megapixel.csv";

            using (Connexion connexion = new(true))
            {
                MySqlCommand cmd = connexion.MySqlCommande;

                // @id is added before the first query so the same parameter collection serves the
                // per-image query later; only its value changes inside the loop.
                cmd.Parameters.Add("@id", MySqlDbType.Int32);
                cmd.Parameters.Add("@entite", MySqlDbType.Int16).Value = 0;
                cmd.CommandText = "select img.idimage, img.identite, p.numero, " +
                    "p.descriptionfr, alt_text, ordre from image as img join produit as p on p.id = img.identite where img.entite = @entite;";

                cmd.Connection.Open();

                MySqlDataReader reader = cmd.ExecuteReader();
                List<ImageResult> images_result = new();

                while (reader.Read())
                {
                    ImageResult imageResult = new();
                    imageResult.Idimage = reader.GetInt32(0);
                    imageResult.IdProduit = reader.GetInt32(1);
                    imageResult.CodeProduit = reader.GetString(2);
                    imageResult.DescriptionProduit = reader.GetString(3);
                    // alt_text may be NULL, in which case AltText is left unset and contributes
                    // whatever its default is to the output line.
                    if (!reader.IsDBNull(4))
                    {
                        imageResult.AltText = reader.GetString(4);
                    }
                    imageResult.Ordre = reader.GetInt16(5);
                    images_result.Add(imageResult);
                }
                int count = 0;
                SetMax(images_result.Count - 1);

                // The metadata reader must be disposed before the command runs again, because a
                // MySqlConnector connection allows only one open data reader at a time.
                reader.Dispose();
                cmd.CommandText = "select image from image where idimage = @id;";
                foreach (ImageResult image in images_result)
                {
                    cmd.Parameters["@id"].Value = image.Idimage;
                    reader = cmd.ExecuteReader();

                    // Each id came from the first query, so one row is expected here; the reader
                    // is closed right after copying the blob so the next iteration can execute.
                    reader.Read();

                    byte[] img = (byte[])reader.GetValue(0);
                    reader.Dispose();

                    using (MemoryStream ms = new(img))
                    {
                        System.Drawing.Image c_image = System.Drawing.Image.FromStream(ms);

                        // Integer division truncates. 4000 x 3000 gives 12, and 5472 x 3648 =
                        // 19,961,856 gives 19. An image needs at least 21,000,000 pixels to reach
                        // 21 and pass the test below.
                        int mega_pixel = c_image.Width * c_image.Height / 1000000;

                        if (mega_pixel > 20)
                        {
                            // The file is opened in append mode for each match, so reruns add to
                            // the output of earlier runs.
                            using (StreamWriter writer_image = new(file_path, true))
                            {
                                writer_image.WriteLine(image.CodeProduit + ";" + image.DescriptionProduit + ";" +
                                    image.Idimage.ToString() + ";" + image.Ordre.ToString() + ";" + image.AltText + ";" + mega_pixel.ToString());
                            }
                        }

                        // The decoded image is disposed inside the using block, before the stream
                        // that backs it is closed.
                        c_image.Dispose();
                    }

                    count++;
                    SetProgress(count);
                    SetQuantite(count.ToString() + "/" + (images_result.Count - 1).ToString());
                }
            }
        }
        /// <summary>
        /// Compares each stock line's stored retail price with the price Methodes.CalculDetail
        /// derives from purchase cost, the category's profit setting and transport cost.
        /// Differences are appended to Logs/produits.csv. No database row is changed. All stock
        /// lines are loaded once, and the products are read by a query whose join also filters on
        /// category fields.
        /// </summary>
        void AjusterPrixVelvaVan()
        {
            List<Entites.Produit> lst_produit = new();

            List<Entites.Stock> stocks = new();

            using (Connexion connexion = new(true))
            {
                connexion.MySqlCommande.Connection.Open();
                stocks = Singleton.GetInstance.GetDatabase2.GetStock.GetLstStock(connexion.MySqlCommande);

                // Only products whose category passes the mode_reservation / aucune_incidence test
                // in the join condition are examined.
                connexion.MySqlCommande.CommandText = "select p.id, p.categorieproduit, p.numero, " +
                    "p.descriptionfr from produit as p join categories as c " +
                    "on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5);";
                MySqlDataReader reader = connexion.MySqlCommande.ExecuteReader();


                while (reader.Read())
                {
                    Entites.Produit produit = new();
                    produit.id = reader.GetInt32(0);
                    produit.categorie = reader.GetInt32(1);
                    produit.numero = reader.GetString(2);
                    produit.descriptionFr = reader.GetString(3);
                    lst_produit.Add(produit);
                }
                reader.Dispose();

                int count = 0;
                // The maximum here is the full product count, and count runs from 1 to that count,
                // so the bar ends exactly at its maximum.
                SetMax(lst_produit.Count);

                foreach (Entites.Produit produit in lst_produit)
                {
                    // The category comes from the cached LstCategories2 list, not from the
                    // database.
                    Entites.Categories categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);

                    // Stock lines are filtered in memory by product id; a product without stock
                    // lines writes nothing but still advances the progress.
                    List<Entites.Stock> lst_stock = stocks.FindAll(s => s.idProduit == produit.id);

                    foreach (Entites.Stock stock in lst_stock)
                    {
                        // Stock lines from these five supplier ids, compared as strings, are never
                        // checked or logged.
                        if (stock.fournisseur == "539" || stock.fournisseur == "336" || stock.fournisseur == "147"
                            || stock.fournisseur == "898" || stock.fournisseur == "142")
                        {
                            continue;
                        }

                        decimal prix_calcule = Methodes.CalculDetail(Convert.ToDecimal(stock.coutAchat), categorie.CalculProfit, Convert.ToDecimal(stock.prixTransport), null);

                        // The comparison is exact decimal equality, so a difference of 0.01 is
                        // enough to log the line.
                        if (Convert.ToDecimal(stock.PrixDetail) == prix_calcule)
                        {
                            continue;
                        }

                        using (StreamWriter writer = new(AppDomain.CurrentDomain.BaseDirectory + "Logs/produits.csv", true))
                        {
                            // Commas, carriage returns and line feeds are stripped from text so
                            // each record stays one seven-column line: number, description,
                            // category, supplier, cost, current price, computed price. Decimals
                            // use the current culture, so a value written as "12,50" is turned
                            // into "12.50" to keep the comma as the field separator.
                            writer.WriteLine(produit.numero.Replace(",", "").Replace("\r", "").Replace("\n", "") + "," +
                                produit.descriptionFr.Replace(",", "").Replace("\r", "").Replace("\n", "") + "," +
                                categorie.DescriptionFr.Replace(",", "").Replace("\r", "").Replace("\n", "") + "," +
                                stock.fournisseur + "," + Convert.ToDecimal(stock.coutAchat).ToString().Replace(",", ".") + "," +
                                Convert.ToDecimal(stock.PrixDetail).ToString().Replace(",", ".") + "," + prix_calcule.ToString().Replace(",", "."));
                            writer.Flush();
                        }
                    }

                    count++;
                    SetProgress(count);
                    SetQuantite(count.ToString() + "/" + lst_produit.Count.ToString());
                }
                connexion.MySqlCommande.Connection.Close();
            }
        }
        /// <summary>
        /// Takes a list of product codes with a header first. Found products with any nonzero
        /// on-hand, reserved or on-order quantity are logged to produits_avec_inventaire.log and
        /// left as they are. Other found products are deactivated with Desactiver, not deleted.
        /// Codes with no product are appended to produits_inexistants.log.
        /// </summary>
        void SupprimerProduits(List<string> lines)
        {
            int c = 0;
            // With 101 lines, the 100 data rows set the maximum to 100, and c reaches 100 on the
            // last code.
            SetMax(lines.Count - 1);

            // Header lines are appended at every run, so repeated runs interleave headers with
            // earlier results.
            using (StreamWriter writer_product = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits_avec_inventaire.log", true))
            {
                writer_product.WriteLine("Code, Description, Catégorie, En main, Réservé, En commande");
                writer_product.Flush();
            }

            using (StreamWriter writer_product = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits_utiliser.log", true))
            {
                writer_product.WriteLine("Code, Description, Catégorie, En main, Réservé, En commande, Utilisation");
                writer_product.Flush();
            }

            using (StreamWriter writer_product = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits_a_supprimer.log", true))
            {
                writer_product.WriteLine("Code, Description, Catégorie, En main, Réservé, En commande");
                writer_product.Flush();
            }

            using (StreamWriter writer_product = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits_a_desactiver.log", true))
            {
                writer_product.WriteLine("Code, Nouveau code, Description, Catégorie, En main, Réservé, En commande");
                writer_product.Flush();
            }

            using (Connexion cnx = new(true))
            {
                MySqlCommand cmd = cnx.MySqlCommande;
                cmd.Connection.Open();
                // GetRange(1, Count - 1) skips the header; the list must hold at least the header,
                // since an empty list gives a count of -1 and GetRange throws
                // ArgumentOutOfRangeException.
                foreach (string num_prod in lines.GetRange(1, lines.Count - 1))
                {
                    c++;
                    SetProgress(c);
                    SetQuantite(c.ToString() + "/" + (lines.Count - 1).ToString());

                    Entites.Produit produit = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(cmd, num_prod);

                    if (produit != null)
                    {
                        Entites.Categories categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
                        StructInventaire structInventaire = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParProduit(cmd, produit.id);

                        // Any nonzero value, negative included, counts as inventory and blocks
                        // deactivation.
                        if (structInventaire.enmain != 0 || structInventaire.encommande != 0 || structInventaire.reserve != 0)
                        {
                            using (StreamWriter writer_product = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits_avec_inventaire.log", true))
                            {
                                // Reserved and on-order quantities are formatted with N2 in the
                                // invariant culture, giving "1,234.50", then lose the thousands
                                // comma to become "1234.50"; the description loses its commas so
                                // the line keeps six fields.
                                writer_product.WriteLine(
                                    produit.numero + "," +
                                    produit.descriptionFr.Replace(",", "") + "," +
                                    categorie.DescriptionFr + "," +
                                    structInventaire.enmain.ToString("N2").Replace(",", ".") + "," +
                                    structInventaire.reserve.ToString("N2", System.Globalization.CultureInfo.InvariantCulture).Replace(",", "") + "," +
                                    structInventaire.encommande.ToString("N2", System.Globalization.CultureInfo.InvariantCulture).Replace(",", "")
                                    );

                                writer_product.Flush();
                            }
                            // Skipping here is what protects products with inventory from
                            // Desactiver below.
                            continue;
                        }
                        produit.Desactiver(cmd);

                    }
                    else
                    {
                        using (StreamWriter writer_product = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits_inexistants.log", true))
                        {
                            writer_product.WriteLine(num_prod);
                            writer_product.Flush();
                        }
                    }
                }
                cmd.Connection.Close();
            }
        }
        /// <summary>
        /// Each row holds cells in the order code, French SEO title, French SEO description,
        /// English title, English description, after a header row that is skipped. Each row needs
        /// at least five cells. The update targets produit_en_ligne by product id. A product
        /// without a row there is simply unaffected, and nothing is logged for it. Unknown codes go
        /// to produits_inexistants.log.
        /// </summary>
        void UpdateSEOProduits(List<string[]> lines)
        {
            int c = 0;
            SetMax(lines.Count - 1);

            using (Connexion cnx = new(true))
            {
                MySqlCommand cmd = cnx.MySqlCommande;
                cmd.Connection.Open();
                foreach (string[] cells in lines.GetRange(1, lines.Count - 1))
                {
                    c++;
                    SetProgress(c);
                    SetQuantite(c.ToString() + "/" + (lines.Count - 1).ToString());


                    Entites.Produit produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(cmd, cells[0]);

                    if (produit != null)
                    {
                        // The same command is handed to GetProduitParNumero just above, so its
                        // parameters and CommandText are rebuilt before every update instead of
                        // once before the loop.
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add("@id", MySqlDbType.Int32);
                        cmd.Parameters.Add("@seoTitreFr", MySqlDbType.String);
                        cmd.Parameters.Add("@seoTitreAn", MySqlDbType.String);
                        cmd.Parameters.Add("@seoDescripFr", MySqlDbType.String);
                        cmd.Parameters.Add("@seoDescripAn", MySqlDbType.String);

                        cmd.CommandText = "update produit_en_ligne set seo_titre_fr = @seoTitreFr, seo_titre_an = @seoTitreAn, " +
                            "seo_description_fr = @seoDescripFr, seo_description_an = @seoDescripAn where idproduit = @id;";

                        cmd.Parameters["@id"].Value = produit.id;

                        // The file's column order differs from the parameter declaration order;
                        // each cell is bound to its parameter by name, so the mapping is set here.
                        string seo_titre_fr = cells[1];
                        string seo_descript_fr = cells[2];
                        string seo_titre_an = cells[3];
                        string seo_descript_an = cells[4];

                        cmd.Parameters["@seoTitreFr"].Value = seo_titre_fr;
                        cmd.Parameters["@seoDescripFr"].Value = seo_descript_fr;
                        cmd.Parameters["@seoTitreAn"].Value = seo_titre_an;
                        cmd.Parameters["@seoDescripAn"].Value = seo_descript_an;
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        using (StreamWriter writer_product = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits_inexistants.log", true))
                        {
                            writer_product.WriteLine(cells[0]);
                            writer_product.Flush();
                        }
                    }
                }
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Each line after the header is "product code,category code". An unknown category code
        /// goes to categories-introuvable.log, and an unknown product to produits-introuvable.log.
        /// A product already in the target category goes to produits-skipper.log. Any other product
        /// is logged to produits-a-changer.log with both reservation modes, and then moved by
        /// Methodes.ChangerLaCategorie.
        /// </summary>
        void ChangerCategorieProduitViaFichierExcel(List<string> lines)
        {
            int c = 0;
            SetMax(lines.Count - 1);

            using (StreamWriter writer_product = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits-skipper.log", true))
            {
                writer_product.WriteLine("Code, Description, Catégorie, Nouvelle catégorie");
                writer_product.Flush();
            }

            using (StreamWriter writer_product = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits-introuvable.log", true))
            {
                writer_product.WriteLine("Code");
                writer_product.Flush();
            }

            using (StreamWriter writer_product = new(AppDomain.CurrentDomain.BaseDirectory + "params\\categories-introuvable.log", true))
            {
                writer_product.WriteLine("Code");
                writer_product.Flush();
            }

            using (StreamWriter writer_product = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits-a-changer.log", true))
            {
                writer_product.WriteLine("Code, Description, Catégorie, Nouvelle catégorie, Mode actuel, Nouveau mode");
                writer_product.Flush();
            }

            using (Connexion cnx = new(true))
            {
                MySqlCommand cmd = cnx.MySqlCommande;
                cmd.Connection.Open();

                foreach (string code_produit in lines.GetRange(1, lines.Count - 1))
                {
                    c++;
                    SetProgress(c);
                    SetQuantite(c.ToString() + "/" + (lines.Count - 1).ToString());

                    // The split is plain and not quote-aware: only the first two fields are used,
                    // and a line without a comma throws when index 1 is read.
                    string num_prod = code_produit.Split(',')[0];
                    string codeCategorie = code_produit.Split(',')[1];
                    // The category is matched by Code with ordinal, case-sensitive string equality
                    // against the cached category list.
                    Entites.Categories nouvelleCategorie = Singleton.GetInstance.LstCategories2.Find(c => c.Code == codeCategorie);
                    if (nouvelleCategorie == null)
                    {
                        using (StreamWriter writer_product = new(AppDomain.CurrentDomain.BaseDirectory + "params\\categories-introuvable.log", true))
                        {
                            writer_product.WriteLine(codeCategorie);
                            writer_product.Flush();
                        }
                        continue;
                    }

                    Entites.Produit produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(cmd, num_prod);

                    if (produit != null)
                    {
                        // The current category is looked up in the cached list by the product's
                        // category id; its DescriptionFr and ModeDeReservation are read below.
                        Entites.Categories c_origine = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);

                        if (c_origine.IdCategorie == nouvelleCategorie.IdCategorie)
                        {
                            using (StreamWriter writer_product = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits-skipper.log", true))
                            {
                                // Commas in descriptions are replaced with spaces so each log line
                                // keeps its four fields.
                                writer_product.WriteLine(num_prod + ","
                                    + produit.descriptionFr.Replace(",", " ") + ","
                                    + c_origine.DescriptionFr.Replace(",", " ") + ","
                                    + nouvelleCategorie.DescriptionFr.Replace(",", " "));
                                writer_product.Flush();
                            }
                            continue;
                        }

                        using (StreamWriter writer_product = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits-a-changer.log", true))
                        {
                            // The change is logged before ChangerLaCategorie runs, so a change
                            // that then throws still appears in this log.
                            writer_product.WriteLine(num_prod + ","
                                + produit.descriptionFr.Replace(",", " ") + ","
                                + c_origine.DescriptionFr.Replace(",", " ") + ","
                                + nouvelleCategorie.DescriptionFr.Replace(",", " ") + ","
                                + ((int)c_origine.ModeDeReservation).ToString() + "," + ((int)nouvelleCategorie.ModeDeReservation).ToString());
                            writer_product.Flush();
                        }

                        Methodes.ChangerLaCategorie(cmd, produit, c_origine, nouvelleCategorie);
                    }
                    else
                    {
                        using (StreamWriter writer_product = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits-introuvable.log", true))
                        {
                            writer_product.WriteLine(num_prod);
                            writer_product.Flush();
                        }
                    }
                }
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// One query computes three figures for each stock line. EnMain sums its location
        /// quantities. Reserve sums priority quantities over its transaction details. EnCommande
        /// sums ordered minus received on open, non-service order lines whose est_backorder is not
        /// 3. IFNULL turns empty sums into 0. Lines with reserved quantity are only logged to
        /// produits-reserver.csv. All other lines have every location quantity set to 0 and are
        /// logged to produits-eninventaire.csv.
        /// </summary>
        void SupprimerInventaire()
        {
            using (Connexion cnx = new(true))
            {
                MySqlCommand cmd = cnx.MySqlCommande;
                // Inside the Reserve subquery the alias p names transactions_priorite, hiding the
                // outer produit alias, so sum(p.quantite) adds priority quantities. HAVING without
                // GROUP BY filters on the EnMain alias, keeping only stock with positive on-hand
                // quantity, sorted by category then product description.
                cmd.CommandText = "select stck.id, p.numero, stck.numero, p.descriptionfr, c.descriptionfr, ifnull((select sum(ls.quantite) " +
                    "from localisationstock as ls where ls.idstock = stck.id), 0) EnMain, ifnull((select sum(p.quantite) from " +
                    "transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                    "where dtl.idstock = stck.id), 0) Reserve, ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande " +
                    "as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3), 0) " +
                    "EnCommande from stock as stck join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit " +
                    "having EnMain > 0 order by c.descriptionfr, p.descriptionfr;";
                cmd.Connection.Open();
                MySqlDataReader reader = cmd.ExecuteReader();

                List<ProduitInventaire> produits = new();
                while (reader.Read())
                {
                    ProduitInventaire produit = new();
                    produit.IdStock = reader.GetInt32(0);
                    produit.CodeProduit = reader.GetString(1);
                    produit.NumeroStock = reader.GetInt32(2);
                    produit.Produit = reader.GetString(3);
                    produit.Categorie = reader.GetString(4);
                    produit.EnMain = reader.GetDecimal(5);
                    produit.Reserve = reader.GetDecimal(6);
                    produit.EnCommande = reader.GetDecimal(7);

                    produits.Add(produit);
                }

                // The reader is disposed before the loop because GetListeLocParIdStock and Update
                // reuse the same command and connection.
                reader.Dispose();

                using (StreamWriter writer = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits-eninventaire.csv", true))
                {
                    writer.WriteLine("Code, Numéro stock, Produit, Catégorie, En main, Réservé, En commande");
                    writer.Flush();
                }

                using (StreamWriter writer = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits-reserver.csv", true))
                {
                    writer.WriteLine("Code, Numéro stock, Produit, Catégorie, En main, Réservé, En commande");
                    writer.Flush();
                }

                int i = 0;
                SetMax(produits.Count - 1);
                foreach (ProduitInventaire produit in produits)
                {
                    i++;
                    SetProgress(i);
                    SetQuantite(i.ToString() + "/" + (produits.Count - 1).ToString());

                    // Only the reserved quantity is tested: a stock line with open orders but
                    // nothing reserved is still zeroed.
                    if (produit.Reserve > 0)
                    {
                        using (StreamWriter writer = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits-reserver.csv", true))
                        {
                            writer.WriteLine(produit.CodeProduit + "," + produit.NumeroStock.ToString() + "," + produit.Produit.Replace(",", "")
                                .Replace("\"", "") + "," + produit.Categorie + "," + produit.EnMain.ToString("N2").Replace(",", ".") + ","
                                + produit.Reserve.ToString("N2", System.Globalization.CultureInfo.InvariantCulture).Replace(",", "") + "," + produit.EnCommande.ToString("N2", System.Globalization.CultureInfo.InvariantCulture).Replace(",", ""));
                            writer.Flush();
                        }
                        continue;
                    }
                    else
                    {
                        // Every location of the stock line is set to quantity 0 and saved one by
                        // one through Update on the shared command; no transaction is used, so
                        // locations updated before a failure stay zeroed.
                        List<LocalisationStock> lstLoc = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetListeLocParIdStock(cmd, produit.IdStock);
                        foreach (LocalisationStock localisationStock in lstLoc)
                        {
                            localisationStock.quantite = 0;
                            localisationStock.Update(cmd, 1);
                        }

                        using (StreamWriter writer = new(AppDomain.CurrentDomain.BaseDirectory + "params\\produits-eninventaire.csv", true))
                        {
                            // The product description loses commas and double quotes so the record
                            // keeps seven comma-separated fields.
                            writer.WriteLine(produit.CodeProduit + "," + produit.NumeroStock.ToString() + "," + produit.Produit.Replace(",", "")
                                .Replace("\"", "") + "," + produit.Categorie + "," + produit.EnMain.ToString("N2").Replace(",", ".") + "," +
                                produit.Reserve.ToString("N2", System.Globalization.CultureInfo.InvariantCulture).Replace(",", "") + "," + produit.EnCommande.ToString("N2", System.Globalization.CultureInfo.InvariantCulture).Replace(",", ""));
                            writer.Flush();
                        }
                    }
                }

                cmd.Connection.Close();
            }
        }
    }
}
