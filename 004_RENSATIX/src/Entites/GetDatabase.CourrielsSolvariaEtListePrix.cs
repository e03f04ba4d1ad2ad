/*
 * Sends order-completion emails in French or English, and reads price-list files, their folders
 * and truck-inventory transactions from MySQL. Each email method downloads an HTML template from
 * cloud storage, builds one HTML block per delivered article, embeds article images as linked
 * resources referenced by content ID, fills the {~...~} placeholders and hands the result to the
 * shared sending routine. Each database method opens its own Connexion in a using block and builds
 * its query on that connection's MySqlCommande. It reads rows by column position into entity
 * objects, then closes the connection and clears the parameters. Because columns are read by
 * ordinal, the column order of every "select *" table is part of the contract.
 */
using Google.Cloud.Storage.V1;
using MySqlConnector;
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ShopifyAPI
        {
            public partial class Solvaria
            {
                /// <summary>
                /// Sends the French completion email for one delivery to the address on the order.
                /// Article lines come from GetDetailLivraisonPourEnvoieCourriel for the delivery
                /// id. The reference and invoice come from the transaction, the delivery number
                /// from the delivery, and the customer's first name, status link and order number
                /// from the order.
                /// </summary>
                public void EnvoyerCourrielCompleteFr(Livraisons liv, Transaction transac, ShopifySync.Poco.Order order)
                {
                    // The storage client reads its credentials from this environment variable (STORAGE_EMULATOR_HOST aside),
                    // so it has to be set before the client is created. The setting lasts for the
                    // rest of the process.
                    Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + @"\params\rensatix-storage.json");

                    // With EmulatorOrProduction, the builder connects to a storage emulator when
                    // the emulator host variable is set. Otherwise it connects to the production
                    // service using the credentials file set just above.
                    StorageClient storageClient = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();
                    string contenu;
                    using (var ms = new MemoryStream())
                    {
                        // The template is downloaded whole into memory. A missing bucket or object
                        // makes the storage client throw, so no email is sent.
                        var obj = storageClient.DownloadObject("courriels-solvaria", "Fin - Merci d'avoir magasiné chez Solvaria.html", ms);
                        // After the download the stream position sits at the end of the data.
                        // Without rewinding to 0, ReadToEnd would return an empty template.
                        ms.Seek(0, SeekOrigin.Begin);
                        // The template bytes are decoded as UTF-8. A template saved in another
                        // encoding would show wrong accented characters.
                        using (StreamReader sr = new StreamReader(ms, Encoding.UTF8))
                        {
                            contenu = sr.ReadToEnd();
                        }
                    }

                    // strArticles accumulates one div per article, in the order the detail rows
                    // are returned. lstLinkRess keeps the images those divs reference.
                    string strArticles = string.Empty;
                    List<LinkedResource> lstLinkRess = new List<LinkedResource>();
                    foreach (LivraisonsLocalisation.EnvoieCourriel infoArt in Singleton.GetInstance.GetDatabase.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(liv.IdLivraison))
                    {
                        // Only rows with a MIME type get an image. Rows without one produce a
                        // text-only block with 10px bottom padding instead of 20px, and no file or
                        // resource is created for them.
                        if (!string.IsNullOrWhiteSpace(infoArt.MimeType))
                        {
                            // The file extension is the MIME subtype, so "image/png" gives "png".
                            // A MIME type without a '/' makes the index 1 lookup throw
                            // IndexOutOfRangeException.
                            string extension = infoArt.MimeType.Split('/')[1];
                            // A fresh GUID file name in the temp folder gives every image its own
                            // file, so two articles or two concurrent sends never write to the
                            // same path.
                            string img_path = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + "." + extension;
                            File.WriteAllBytes(img_path, infoArt.Image);
                            // LinkedResource is built from the file path just written, so the file
                            // must exist before this line runs.
                            LinkedResource lRess = new LinkedResource(img_path);
                            lRess.ContentType = new ContentType(infoArt.MimeType);
                            // The img tag in the HTML uses this GUID as "cid:". The mail client
                            // resolves the tag to this resource only if both ids are equal, so the
                            // id must be set before the HTML string is built.
                            lRess.ContentId = Guid.NewGuid().ToString();
                            // Each line shows the description, then " x ", then the quantity
                            // formatted by Methodes.DecimalToString, a space and the unit.
                            strArticles += $"<div style=\"display:flex;padding-bottom:20px;\"><img class=\"img-small\" src=\"cid:{lRess.ContentId}\" /><p style=\"margin-left:15px;\">" + infoArt.DescriptionFR + " x " + (Methodes.DecimalToString(infoArt.QuantiteLivree) + " " + infoArt.UM) + "</p></div>";
                            lstLinkRess.Add(lRess);
                        }
                        else
                        {
                            strArticles += "<div style=\"display:flex;padding-bottom:10px;\"><p style=\"margin-left:15px;\">" + infoArt.DescriptionFR + " x " + (Methodes.DecimalToString(infoArt.QuantiteLivree) + " " + infoArt.UM) + "</p></div>";
                        }
                    }
                    Entites.Succursale facturePar = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == transac.IdSuccursale);
                    Comptabilite.Province prov = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(facturePar.IdProvince);
                    string adresseHtml = facturePar.adresse.ToLower() + ", " + Methodes.ToLowerFirstLetterCapitalize(facturePar.Ville) + " (" + prov.IsoCode + ") " + facturePar.CodePostal;

                    // string.Replace swaps every occurrence of a placeholder, and placeholders
                    // absent from the template are left as they are. If a replacement value is
                    // null, .NET removes the placeholder instead of throwing. A null
                    // order.customer, however, throws before the call is made.
                    contenu = contenu.Replace("{~client~}", order.customer.first_name);
                    contenu = contenu.Replace("{~afficher-commande~}", order.order_status_url);
                    contenu = contenu.Replace("{~visiter-siteweb~}", "https://www.solvaria.ca");
                    // The articles are inserted before the remaining placeholders are filled.
                    // Article text that contained a later placeholder such as "{~facture~}" would
                    // therefore be replaced as well.
                    contenu = contenu.Replace("{~articles~}", strArticles);
                    contenu = contenu.Replace("{~reference~}", transac.Reference.ToString());
                    contenu = contenu.Replace("{~facture~}", transac.StrFacture);
                    contenu = contenu.Replace("{~livraison/cueillette~}", liv.Numero);
                    contenu = contenu.Replace("{~commande-shopify~}", order.order_number.ToString());
                    // The HTML view is created from the final text after every placeholder has
                    // been filled. A null encoding leaves the choice of encoding to
                    // System.Net.Mail.
                    AlternateView alt_view = AlternateView.CreateAlternateViewFromString(contenu, null, "text/html");
                    // The images are attached to the HTML view rather than to the message. That is
                    // what lets the "cid:" references inside this view resolve to them.
                    lstLinkRess.ForEach(r => alt_view.LinkedResources.Add(r));
                    string subject = "Merci d'avoir choisi Solvaria !";
                    // The recipient is the order's email, and both the HTML text and the view with
                    // embedded images are passed. The meaning of the boolean and null arguments is
                    // defined by Methodes.EnvoyerCourrielAutomatique.
                    Methodes.EnvoyerCourrielAutomatique(order.email, subject, contenu, false, false, false, null, null, true, alt_view);
                }

                /// <summary>
                /// English counterpart of EnvoyerCourrielCompleteFr. It follows the same steps and
                /// uses the same placeholders, differing in the template object and the subject
                /// line.
                /// </summary>
                public void EnvoyerCourrielCompleteAn(Livraisons liv, Transaction transac, ShopifySync.Poco.Order order)
                {
                    Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + @"\params\rensatix-storage.json");

                    StorageClient storageClient = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();
                    string contenu;
                    using (var ms = new MemoryStream())
                    {
                        // This reads the English template object from the same bucket. Its
                        // placeholders must match the ones replaced below, or they stay in the
                        // sent email.
                        var obj = storageClient.DownloadObject("courriels-solvaria", "Fin - Merci d'avoir magasiné chez Solvaria EN.html", ms);
                        ms.Seek(0, SeekOrigin.Begin);
                        using (StreamReader sr = new StreamReader(ms, Encoding.UTF8))
                        {
                            contenu = sr.ReadToEnd();
                        }
                    }

                    string strArticles = string.Empty;
                    List<LinkedResource> lstLinkRess = new List<LinkedResource>();
                    // Article blocks are built exactly as in the French method: an image block
                    // when a MIME type exists, a text block otherwise.
                    foreach (LivraisonsLocalisation.EnvoieCourriel infoArt in Singleton.GetInstance.GetDatabase.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(liv.IdLivraison))
                    {
                        if (!string.IsNullOrWhiteSpace(infoArt.MimeType))
                        {
                            string extension = infoArt.MimeType.Split('/')[1];
                            string img_path = Path.GetTempPath() + Guid.NewGuid().ToString() + "." + extension;
                            File.WriteAllBytes(img_path, infoArt.Image);
                            LinkedResource lRess = new LinkedResource(img_path);
                            lRess.ContentType = new ContentType(infoArt.MimeType);
                            lRess.ContentId = Guid.NewGuid().ToString();
                            strArticles += $"<div style=\"display:flex;padding-bottom:20px;\"><img class=\"img-small\" src=\"cid:{lRess.ContentId}\" /><p style=\"margin-left:15px;\">" + infoArt.DescriptionFR + " x " + (Methodes.DecimalToString(infoArt.QuantiteLivree) + " " + infoArt.UM) + "</p></div>";
                            lstLinkRess.Add(lRess);
                        }
                        else
                        {
                            strArticles += "<div style=\"display:flex;padding-bottom:10px;\"><p style=\"margin-left:15px;\">" + infoArt.DescriptionFR + " x " + (Methodes.DecimalToString(infoArt.QuantiteLivree) + " " + infoArt.UM) + "</p></div>";
                        }
                    }
                    Entites.Succursale facturePar = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == transac.IdSuccursale);
                    Comptabilite.Province prov = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(facturePar.IdProvince);
                    string adresseHtml = facturePar.adresse.ToLower() + ", " + Methodes.ToLowerFirstLetterCapitalize(facturePar.Ville) + " (" + prov.IsoCode + ") " + facturePar.CodePostal;

                    contenu = contenu.Replace("{~client~}", order.customer.first_name);
                    contenu = contenu.Replace("{~afficher-commande~}", order.order_status_url);
                    contenu = contenu.Replace("{~visiter-siteweb~}", "https://www.solvaria.ca");
                    contenu = contenu.Replace("{~articles~}", strArticles);
                    contenu = contenu.Replace("{~reference~}", transac.Reference.ToString());
                    contenu = contenu.Replace("{~facture~}", transac.StrFacture);
                    contenu = contenu.Replace("{~livraison/cueillette~}", liv.Numero);
                    contenu = contenu.Replace("{~commande-shopify~}", order.order_number.ToString());
                    // As in the French method, the images must be added to this view after it is
                    // created and before it is sent.
                    AlternateView alt_view = AlternateView.CreateAlternateViewFromString(contenu, null, "text/html");
                    lstLinkRess.ForEach(r => alt_view.LinkedResources.Add(r));
                    // The English subject is the only literal text that differs from the French
                    // method apart from the template object name.
                    string subject = "Thank you for choosing Solvaria !";
                    Methodes.EnvoyerCourrielAutomatique(order.email, subject, contenu, false, false, false, null, null, true, alt_view);
                }
            }
        }

        /// <summary>
        /// Data access for price-list files (table liste_de_prix) and their folders (table
        /// dossier_liste_prix). Every method takes an optional database and address, passes them to
        /// Connexion, and opens and closes its own connection.
        /// </summary>
        public class ListePrix
        {
            public ListePrix()
            {

            }

            /// <summary>
            /// Returns one listing that mixes files and folders, built as a three-part UNION ALL:
            /// files with no folder, then every folder shaped as a file row, then files that sit in
            /// a folder. The Type column tells the rows apart. Root files are filtered by name only
            /// when nomfichier is given.
            /// </summary>
            public List<Entites.ListePrix> GetListePrix(string nomfichier, List<int> lstFolder, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    if (!string.IsNullOrWhiteSpace(nomfichier))
                        command.Parameters.Add("@nomfichier", MySqlDbType.String).Value = string.Format("{0}%", nomfichier);
                    // First part: files at the root level, meaning rows whose iddossier is null.
                    command.CommandText = "select idliste_prix,nom,extension,date_creation,idusager, iddossier, 1 Type from liste_de_prix where  iddossier is null  ";
                    if (!string.IsNullOrWhiteSpace(nomfichier))
                        command.CommandText += " and nom like @nomfichier ";

                    // Second part: folders are given the same seven columns as files, so the union
                    // lines up. They get id 0, an empty extension, the date '1111-11-11', user 0,
                    // their real folder id and Type 0. "where 1 = 1" lets the optional name filter
                    // be appended with "and".
                    command.CommandText += " union all select 0,nom_dossier,'','1111-11-11',0,iddossier, 0 Type from dossier_liste_prix where 1 = 1 ";
                    if (!string.IsNullOrWhiteSpace(nomfichier))
                        command.CommandText += " and nom_dossier like @nomfichier ";

                    // Third part: files that belong to a folder. Its filter depends on lstFolder
                    // below.
                    command.CommandText += " union all select idliste_prix,nom,extension,date_creation,idusager, iddossier, 1 Type from liste_de_prix where  iddossier is not null ";
                    string strRestrict = string.Empty;
                    // With folders listed, a file in a folder is kept if its name matches or its
                    // folder is listed. For lstFolder {3, 7} the added text is " and (nom like
                    // @nomfichier or iddossier = 3 or iddossier = 7 ) ".
                    if (lstFolder.Count > 0)
                    {
                        strRestrict = " and (nom like @nomfichier ";
                        foreach (int folder in lstFolder)
                        {
                            strRestrict += "or iddossier = " + folder.ToString() + " ";
                        }
                        strRestrict += ") ";
                    }
                    else
                    {
                        // With no folders listed, files inside folders are kept only when their
                        // name matches @nomfichier.
                        command.CommandText += " and nom like @nomfichier ";
                    }

                    command.CommandText += strRestrict;

                    connexion.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    List<Entites.ListePrix> lstretour = new List<Entites.ListePrix>();


                    while (reader.Read())
                    {
                        // Columns are read by position in union order: id, name, extension, date,
                        // user. Folder rows read without error because the second part supplies
                        // non-null values for these columns.
                        Entites.ListePrix lstprix = new Entites.ListePrix(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetDateTime(3), reader.GetInt32(4));
                        // Root files have a null iddossier, so IdDossier is set only for rows that
                        // have a folder.
                        if (!reader.IsDBNull(5))
                            lstprix.IdDossier = reader.GetInt32(5);
                        // The Type literal is read as a 16-bit integer and cast to TypeLigne. For
                        // rows of type dossier the name is also copied to NomDossier, so callers
                        // can treat folder rows as folders.
                        lstprix.TypeLine = (Entites.ListePrix.TypeLigne)reader.GetInt16(6);
                        if (lstprix.TypeLine == Entites.ListePrix.TypeLigne.dossier)
                            lstprix.NomDossier = lstprix.Nom;
                        lstretour.Add(lstprix);
                    }
                    connexion.Connection.Close();
                    command.Parameters.Clear();

                    return lstretour;
                }
            }


            /// <summary>
            /// Returns every folder as a listing row shaped like the second part of GetListePrix,
            /// with no name filter. It gives the same placeholder id, extension, date and user
            /// values.
            /// </summary>
            public List<Entites.ListePrix> GetListeDossierEnListePrix(string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.CommandText += " select 0,nom_dossier,'','1111-11-11',0,iddossier, 0 Type from dossier_liste_prix";

                    connexion.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    List<Entites.ListePrix> lstretour = new List<Entites.ListePrix>();


                    while (reader.Read())
                    {
                        Entites.ListePrix lstprix = new Entites.ListePrix(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetDateTime(3), reader.GetInt32(4));
                        if (!reader.IsDBNull(5))
                            lstprix.IdDossier = reader.GetInt32(5);
                        lstprix.TypeLine = (Entites.ListePrix.TypeLigne)reader.GetInt16(6);
                        if (lstprix.TypeLine == Entites.ListePrix.TypeLigne.dossier)
                            lstprix.NomDossier = lstprix.Nom;
                        lstretour.Add(lstprix);
                    }
                    connexion.Connection.Close();
                    command.Parameters.Clear();

                    return lstretour;
                }
            }

            /// <summary>
            /// Loads one price list with its file content, or null when the id does not exist. With
            /// "select *", the columns are read in table order: id, name, content, extension, date,
            /// user, then folder at index 6.
            /// </summary>
            public Entites.ListePrix GetListePrixParId(int idliste_prix, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = idliste_prix;
                    command.CommandText = "select * from liste_de_prix where idliste_prix = @id";

                    connexion.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Entites.ListePrix lstPrix = null;
                    if (reader.Read())
                    {
                        // The content column is cast straight to byte[]. A NULL content would come
                        // back as DBNull, and the cast would throw InvalidCastException.
                        lstPrix = new Entites.ListePrix(reader.GetInt32(0), reader.GetString(1), (byte[])reader.GetValue(2), reader.GetString(3), reader.GetDateTime(4), reader.GetInt32(5));
                        if (!reader.IsDBNull(6))
                            lstPrix.IdDossier = reader.GetInt32(6);
                    }
                    connexion.Connection.Close();
                    command.Parameters.Clear();
                    return lstPrix;
                }
            }

            /// <summary>
            /// Returns every price list of one folder, content included, each marked as
            /// TypeLigne.listeprix. An unknown folder id gives an empty list, not null.
            /// </summary>
            public List<Entites.ListePrix> GetListePrixParIdDossier(int iddossier, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@iddossier", MySqlDbType.Int32).Value = iddossier;
                    command.CommandText = "select * from liste_de_prix where iddossier = @iddossier";

                    connexion.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    List<Entites.ListePrix> lstPrix = new List<Entites.ListePrix>();
                    while (reader.Read())
                    {
                        Entites.ListePrix lsttable = new Entites.ListePrix(reader.GetInt32(0), reader.GetString(1), (byte[])reader.GetValue(2), reader.GetString(3), reader.GetDateTime(4), reader.GetInt32(5));
                        if (!reader.IsDBNull(6))
                            lsttable.IdDossier = reader.GetInt32(6);
                        lsttable.TypeLine = Entites.ListePrix.TypeLigne.listeprix;
                        lstPrix.Add(lsttable);
                    }
                    connexion.Connection.Close();
                    command.Parameters.Clear();
                    return lstPrix;
                }
            }

            /// <summary>
            /// Same result as GetListePrixParIdDossier but without reading the content column. The
            /// content argument is passed as null, and every column index after the name shifts
            /// down by one compared with "select *".
            /// </summary>
            public List<Entites.ListePrix> GetListePrixSansBlobParIdDossier(int iddossier, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@iddossier", MySqlDbType.Int32).Value = iddossier;
                    command.CommandText = "select idliste_prix, nom, extension, date_creation, idusager, iddossier from liste_de_prix where iddossier = @iddossier;";

                    connexion.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    List<Entites.ListePrix> lstPrix = new List<Entites.ListePrix>();
                    while (reader.Read())
                    {
                        Entites.ListePrix lsttable = new Entites.ListePrix(reader.GetInt32(0), reader.GetString(1), null, reader.GetString(2), reader.GetDateTime(3), reader.GetInt32(4));
                        if (!reader.IsDBNull(5))
                            lsttable.IdDossier = reader.GetInt32(5);
                        lsttable.TypeLine = Entites.ListePrix.TypeLigne.listeprix;
                        lstPrix.Add(lsttable);
                    }
                    connexion.Connection.Close();
                    command.Parameters.Clear();
                    return lstPrix;
                }
            }

            /// <summary>
            /// Finds a price list by exact name inside one folder, or at the root when iddossier is
            /// null. If several rows match, only the first row read is returned. It returns null
            /// when nothing matches.
            /// </summary>
            public Entites.ListePrix GetListePrixParNomEtDossier(string nom, int? iddossier, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                    if (iddossier.HasValue)
                        command.Parameters.Add("@iddossier", MySqlDbType.Int32).Value = iddossier;

                    command.CommandText = "select * from liste_de_prix where nom = @nom ";
                    // The root case uses "is null" because "iddossier = NULL" never matches any
                    // row in SQL. Using that form would make root lookups always return nothing.
                    if (!iddossier.HasValue)
                        command.CommandText += " and iddossier is null";
                    else
                        command.CommandText += " and iddossier = @iddossier";

                    connexion.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Entites.ListePrix lstPrix = null;
                    if (reader.Read())
                    {
                        lstPrix = new Entites.ListePrix(reader.GetInt32(0), reader.GetString(1), (byte[])reader.GetValue(2), reader.GetString(3), reader.GetDateTime(4), reader.GetInt32(5));
                        if (!reader.IsDBNull(6))
                            lstPrix.IdDossier = reader.GetInt32(6);
                    }
                    connexion.Connection.Close();
                    command.Parameters.Clear();
                    return lstPrix;
                }
            }

            /// <summary>
            /// Same matching rules as GetListePrixParNomEtDossier, but it selects only the id
            /// column. The answer is just whether at least one row exists, so no file content is
            /// transferred.
            /// </summary>
            public bool ListePrixExisteParNomEtDossier(string nom, int? iddossier, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                    if (iddossier.HasValue)
                        command.Parameters.Add("@iddossier", MySqlDbType.Int32).Value = iddossier;

                    command.CommandText = "select idliste_prix from liste_de_prix where nom = @nom ";
                    if (!iddossier.HasValue)
                        command.CommandText += " and iddossier is null";
                    else
                        command.CommandText += " and iddossier = @iddossier";

                    connexion.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    bool existe = false;
                    if (reader.Read())
                    {
                        existe = true;
                    }
                    connexion.Connection.Close();
                    command.Parameters.Clear();
                    return existe;
                }
            }

            /// <summary>
            /// True when any folder has exactly this name. The match is an equality, not a prefix
            /// pattern.
            /// </summary>
            public bool DossierExisteParNom(string nomdossier, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.Parameters.Add("@nomdossier", MySqlDbType.String).Value = nomdossier;

                    command.CommandText = "select iddossier from dossier_liste_prix where nom_dossier = @nomdossier";


                    connexion.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    bool existe = false;
                    if (reader.Read())
                    {
                        existe = true;
                    }
                    connexion.Connection.Close();
                    command.Parameters.Clear();
                    return existe;
                }
            }

            /// <summary>
            /// True when the folder table has at least one row. "limit 1" keeps the query to a
            /// single row however many folders exist.
            /// </summary>
            public bool DossierExiste(string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.CommandText = "select iddossier from dossier_liste_prix limit 1";

                    connexion.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    bool existe = false;
                    if (reader.Read())
                    {
                        existe = true;
                    }
                    connexion.Connection.Close();
                    command.Parameters.Clear();
                    return existe;
                }
            }


            /// <summary>
            /// Loads one folder by id, reading column 0 as the id and column 1 as the name. Returns
            /// null when no row matches.
            /// </summary>
            public Entites.ListePrix.Dossier GetDossierParId(int iddossier, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = iddossier;
                    command.CommandText = "select * from dossier_liste_prix where iddossier = @id";

                    connexion.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Entites.ListePrix.Dossier retour = null;
                    if (reader.Read())
                    {
                        retour = new Entites.ListePrix.Dossier(reader.GetInt32(0), reader.GetString(1));
                    }
                    connexion.Connection.Close();
                    command.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Loads a folder by exact name, or null if none exists. When several folders share the
            /// name, the first row read is returned.
            /// </summary>
            public Entites.ListePrix.Dossier GetDossierParNom(string nomdossier, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.Parameters.Add("@nomdossier", MySqlDbType.String).Value = nomdossier;
                    command.CommandText = "select * from dossier_liste_prix where nom_dossier = @nomdossier";

                    connexion.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Entites.ListePrix.Dossier retour = null;
                    if (reader.Read())
                    {
                        retour = new Entites.ListePrix.Dossier(reader.GetInt32(0), reader.GetString(1));
                    }
                    connexion.Connection.Close();
                    command.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Returns every folder in table order as Dossier objects. An empty table gives an
            /// empty list.
            /// </summary>
            public List<Entites.ListePrix.Dossier> GetLstDossierExistant(string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.CommandText = "select * from dossier_liste_prix";

                    connexion.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    List<Entites.ListePrix.Dossier> retour = new List<Entites.ListePrix.Dossier>();
                    while (reader.Read())
                    {
                        Entites.ListePrix.Dossier dos = new Entites.ListePrix.Dossier(reader.GetInt32(0), reader.GetString(1));
                        retour.Add(dos);
                    }
                    connexion.Connection.Close();
                    command.Parameters.Clear();
                    return retour;
                }
            }


        }
        public partial class InventaireCamion
        {
            public InventaireCamion()
            {

            }          

            /// <summary>
            /// Loads one row of transactions_inventaire_camion by its id, or null when absent. The
            /// first five columns are read as Int32 values in table order and passed to the
            /// Transaction.InventaireCamion constructor, so a change in the table's column order
            /// changes what each constructor argument receives.
            /// </summary>
            public Transaction.InventaireCamion GetInventaireCamionParId(int idtransacInvCamion, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    MySqlCommand command = connexion.MySqlCommande;

                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = idtransacInvCamion;
                    command.CommandText = "select * from transactions_inventaire_camion where idtransactions_inventaire_camion = @id";

                    connexion.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Transaction.InventaireCamion invcamion = null;
                    if (reader.Read())
                    {
                        invcamion = new Transaction.InventaireCamion(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4));
                    }                    
                    connexion.Connection.Close();
                    command.Parameters.Clear();
                    return invcamion;
                }
            }
        }
    }
}
