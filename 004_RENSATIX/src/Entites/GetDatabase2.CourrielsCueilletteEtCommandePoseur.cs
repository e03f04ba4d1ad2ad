/*
 * Builds and sends "order ready for pickup" emails, and reads installer orders, note attachments
 * and purchase units from MySQL. Each email method downloads an HTML template from Google Cloud
 * Storage and reads it as UTF-8. It builds an HTML list of the delivered items, embedding each
 * item image as an inline LinkedResource referenced by a cid: link. It then fills the {~...~}
 * placeholders from the order, transaction, delivery and branch, and hands the HTML and the
 * alternate view to Methodes.EnvoyerCourrielAutomatique. Every reader method shares one
 * caller-owned MySqlCommand: it binds parameters, sets CommandText, reads by column ordinal, then
 * disposes the reader and clears the parameters so the same command can serve the next call.
 */
using MySqlConnector;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System;
using MimeKit;
using MailKit.Net.Smtp;
using Google.Cloud.Storage.V1;
using System.Linq;
using System.Net.Mail;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using Google.Apis.Storage.v1.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class ShopifyAPI
        {
            public partial class Solvaria
            {
                #region COMMANDE PRÊTE

                /// <summary>
                /// Sends the English pickup email for this variant. Data flows from the
                /// "courriels-solvaria" template, through the delivery detail rows (item list and
                /// images) and the branch and province lookups (address), into placeholder
                /// replacement and then sending. The transaction's IdSuccursale must match a branch
                /// in Singleton.GetInstance.LstSuccursales, and commande must have no open reader,
                /// because it is reused for two queries.
                /// </summary>
                public void EnvoyerCourrielCueillettePreteAn(MySqlCommand commande, Livraisons liv, Transaction transac, ShopifySync.Poco.Order order)
                {
                    // The variable is set for the whole process before the client is built, so the
                    // builder's default-credential lookup finds the JSON key under the
                    // application's params folder.
                    Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + "\\params\\rensatix-storage.json");
                    // EmulatorOrProduction makes the builder target a storage emulator when the
                    // emulator environment variable is set, and the production service otherwise.
                    StorageClient storageClient = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();

                    // LECTURE --- Téléchargement du fichier HTML du courriel ---
                    string html;

                    // Obtenez l'objet fichier => Télécharger le flux mémoire => Convertir en string
                    using (var memoryStream = new MemoryStream())
                    {
                        // DownloadObject writes the object's bytes into the stream and leaves its
                        // position at the end. If the object is missing or the download fails, it
                        // throws and no email is sent.
                        Google.Apis.Storage.v1.Data.Object obj = storageClient.DownloadObject("courriels-solvaria", "Cu - Commande prête pour ramassage EN.html", memoryStream);
                        // Réinitialiser la position du flux à 0 après l'écriture
                        memoryStream.Seek(0, SeekOrigin.Begin);

                        // The template is decoded as UTF-8, so it must be stored in that encoding
                        // for accented characters to survive.
                        using (StreamReader reader = new StreamReader(memoryStream, System.Text.Encoding.UTF8))
                        {
                            html = reader.ReadToEnd();
                        }
                    }

                    // Récupérer la liste des articles
                    string articles = string.Empty;
                    // Collects one LinkedResource per image row. They are attached to the
                    // alternate view only after the HTML is complete.
                    List<LinkedResource> lrs = new List<LinkedResource>();
                    // Each returned row is one delivered item of liv.IdLivraison. The shared
                    // command runs this query and is then reused for the province lookup.
                    foreach (LivraisonsLocalisation.EnvoieCourriel ec in Singleton.GetInstance.GetDatabase2.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(commande, liv.IdLivraison))
                    {
                        // A blank or null MimeType means the row has no image, so the else branch
                        // writes a text-only line with smaller padding.
                        if (!string.IsNullOrWhiteSpace(ec.MimeType))
                        {
                            // The file extension is the MIME subtype: "image/png" gives "png". A
                            // MimeType with no slash throws IndexOutOfRangeException here.
                            string ext = ec.MimeType.Split('/')[1];

                            // Chemin temporaire pour stocker l'image
                            string tempImagePath = Path.GetTempPath() + $"{Guid.NewGuid().ToString()}.{ext}";

                            // Écrire les données de l'image dans un fichier temporaire
                            File.WriteAllBytes(tempImagePath, ec.Image);

                            // Attachement de l'image pour l'incorporer dans le courriel
                            LinkedResource imgInline = new LinkedResource(tempImagePath);
                            // The content type comes from the stored MIME type rather than the
                            // file extension, so the mail client knows how to render the part.
                            imgInline.ContentType = new System.Net.Mime.ContentType(ec.MimeType);
                            // A fresh GUID is the Content-ID. The img tag's "cid:" source must
                            // carry exactly this value for the image to display inline.
                            imgInline.ContentId = Guid.NewGuid().ToString();

                            // Each image line reads: description, " x ", the quantity as formatted
                            // by Methodes.DecimalToString, then the unit. The values are inserted
                            // into the HTML as they are.
                            articles += $"<div style=\"display:flex;padding-bottom:20px;\"><img class=\"img-small\" src=\"cid:{imgInline.ContentId}\" /><p style=\"margin-left:15px;\">{ec.DescriptionFR} x {Methodes.DecimalToString(ec.QuantiteLivree)} {ec.UM}</p></div>";

                            // Kept so the resource whose ContentId is referenced in the articles
                            // HTML gets attached later.
                            lrs.Add(imgInline);
                        }
                        else
                        {
                            // Text-only line, in the same format as the image line, with 10px
                            // instead of 20px bottom padding.
                            articles += $"<div style=\"display:flex;padding-bottom:10px;\"><p style=\"margin-left:15px;\">{ec.DescriptionFR} x {Methodes.DecimalToString(ec.QuantiteLivree)} {ec.UM}</p></div>";
                        }
                    }

                    // Informations de succursale
                    Entites.Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == transac.IdSuccursale);
                    // If no branch matches, Find returns null and reading succ.IdProvince throws
                    // NullReferenceException before any email is built.
                    RENSATIX.Comptabilite.Province prov = Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(commande, succ.IdProvince);

                    // Construction de l'adresse
                    string adresseMagasin = $"{succ.adresse.ToLower()}, {Methodes.ToLowerFirstLetterCapitalize(succ.Ville)} ({prov.IsoCode}) {succ.CodePostal}";

                    // ÉCRITURE --- Construction du HTML du courriel --- 
                    html = html.Replace("{~client~}", order.customer.first_name);
                    // String.Replace changes every occurrence. A placeholder missing from the
                    // template is silently skipped, and a null value removes the placeholder.
                    html = html.Replace("{~afficher-commande~}", order.order_status_url);
                    // This variant's storefront link is a fixed string, not taken from the order.
                    html = html.Replace("{~visiter-siteweb~}", "https://www.boutique-fleurs.example");
                    html = html.Replace("{~adresse-marchand~}", adresseMagasin);
                    // articles holds the cid: references, so it must be inserted before the HTML
                    // is turned into the alternate view.
                    html = html.Replace("{~articles~}", articles);
                    html = html.Replace("{~reference~}", transac.Reference.ToString());
                    html = html.Replace("{~facture~}", transac.StrFacture);
                    // The delivery's Numero serves as the pickup number shown to the customer.
                    html = html.Replace("{~livraison/cueillette~}", liv.Numero);
                    html = html.Replace("{~commande-shopify~}", order.order_number.ToString());

                    // Construction du courriel avec HTML et ressource image
                    AlternateView alt_view = AlternateView.CreateAlternateViewFromString(html, null, "text/html");
                    // Attaches every collected image to the HTML view so each cid: reference
                    // resolves to a part in the same message.
                    lrs.ForEach(r => alt_view.LinkedResources.Add(r));

                    // The subject is fixed and carries no order number, unlike the ZalsaRix
                    // subjects.
                    string sujet = "Your order is ready for pickup !";

                    // The recipient is the order's email address. Both the finished HTML and the
                    // alternate view with the inline images are passed; the positional arguments
                    // are interpreted by EnvoyerCourrielAutomatique.
                    Methodes.EnvoyerCourrielAutomatique(order.email, sujet, html, false, false, false, null, null, true, alt_view);
                }

                #endregion
            }
            /// <summary>
            /// Holds the French and English pickup emails for this variant. They differ only in
            /// template file and subject. Both read the "courriels-ce" bucket and also fill the
            /// order totals and a reply-contact email.
            /// </summary>
            public class ZalsaRix
            {
                #region COMMANDE PRÊTE

                /// <summary>
                /// Sends the French pickup email. courrielRetour fills the {~courriel-cie~}
                /// placeholder. The same preconditions apply: a matching branch and a command with
                /// no open reader.
                /// </summary>
                public void EnvoyerCourrielCueillettePreteFr(MySqlCommand commande, Livraisons liv, Transaction transac, ShopifySync.Poco.Order order, string courrielRetour)
                {
                    // Sets the same process-wide credential path before building the storage
                    // client.
                    Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + "\\params\\rensatix-storage.json");
                    StorageClient storageClient = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();

                    // LECTURE --- Téléchargement du fichier HTML du courriel ---
                    string html;

                    // Obtenez l'objet fichier => Télécharger le flux mémoire => Convertir en string
                    using (var memoryStream = new MemoryStream())
                    {
                        // Downloads the French template, whose file name has no language suffix,
                        // from this variant's bucket.
                        Google.Apis.Storage.v1.Data.Object obj = storageClient.DownloadObject("courriels-ce", "Cu - Commande prête pour ramassage.html", memoryStream);
                        // Réinitialiser la position du flux à 0 après l'écriture
                        memoryStream.Seek(0, SeekOrigin.Begin);

                        using (StreamReader reader = new StreamReader(memoryStream, System.Text.Encoding.UTF8))
                        {
                            html = reader.ReadToEnd();
                        }
                    }

                    // Récupérer la liste des articles
                    string articles = string.Empty;
                    List<LinkedResource> lrs = new List<LinkedResource>();
                    foreach (LivraisonsLocalisation.EnvoieCourriel ec in Singleton.GetInstance.GetDatabase2.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(commande, liv.IdLivraison))
                    {
                        if (!string.IsNullOrWhiteSpace(ec.MimeType))
                        {
                            // A MimeType such as "image/jpeg" gives "jpeg". Without a slash the
                            // indexing throws.
                            string ext = ec.MimeType.Split('/')[1];

                            // Chemin temporaire pour stocker l'image
                            string tempImagePath = Path.GetTempPath() + $"{Guid.NewGuid().ToString()}.{ext}";

                            // Écrire les données de l'image dans un fichier temporaire
                            File.WriteAllBytes(tempImagePath, ec.Image);

                            // Attachement de l'image pour l'incorporer dans le courriel
                            LinkedResource imgInline = new LinkedResource(tempImagePath);
                            // The MIME type from the database row becomes the part's content type.
                            imgInline.ContentType = new System.Net.Mime.ContentType(ec.MimeType);
                            // The GUID Content-ID links this resource to the "cid:" source in the
                            // item line below.
                            imgInline.ContentId = Guid.NewGuid().ToString();

                            // Here the image is forced to 50px wide and vertically centred with
                            // its text, unlike the class-named image in the Solvaria template.
                            articles += $"<div style=\"display:flex;padding-bottom:20px;align-items:center;\"><img width=\"50px\" src=\"cid:{imgInline.ContentId}\" /><p style=\"margin-left:15px;\">{ec.DescriptionFR} x {Methodes.DecimalToString(ec.QuantiteLivree)} {ec.UM}</p></div>";

                            // Kept so the resource is attached once the HTML is complete.
                            lrs.Add(imgInline);
                        }
                        else
                        {
                            // Text-only item line, used when the row has no MIME type.
                            articles += $"<div style=\"display:flex;padding-bottom:10px;\"><p style=\"margin-left:15px;\">{ec.DescriptionFR} x {Methodes.DecimalToString(ec.QuantiteLivree)} {ec.UM}</p></div>";
                        }
                    }

                    // Informations de succursale
                    Entites.Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == transac.IdSuccursale);
                    // Looks up the branch's province with the shared command. Its IsoCode feeds
                    // the address lines and its NomAn feeds {~province-cie~}.
                    RENSATIX.Comptabilite.Province prov = Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(commande, succ.IdProvince);

                    // Construction de l'adresse
                    string adresseMagasin = $"{succ.adresse.ToLower()}, {Methodes.ToLowerFirstLetterCapitalize(succ.Ville)} ({prov.IsoCode}) {succ.CodePostal}";
                    // The second address line holds only the city, the province code and the
                    // postal code. Together with the lowercased street in {~adresse-marchand-01~},
                    // the address spans two lines.
                    string adresseMagasinVille = $"{Methodes.ToLowerFirstLetterCapitalize(succ.Ville)} ({prov.IsoCode}) {succ.CodePostal}";

                    // ÉCRITURE --- Construction du HTML du courriel --- 
                    html = html.Replace("{~afficher-commande~}", order.order_status_url);
                    html = html.Replace("{~visiter-siteweb~}", "https://www.magasin-tuiles.example/");
                    // The street is lowercased, while {~ville-cie~} below gets the city exactly as
                    // stored.
                    html = html.Replace("{~adresse-marchand-01~}", succ.adresse.ToLower());
                    html = html.Replace("{~adresse-marchand-02~}", adresseMagasinVille);
                    html = html.Replace("{~adresse-cie~}", succ.adresse.ToLower());
                    // The city is inserted as stored, unlike the capitalized form built by
                    // ToLowerFirstLetterCapitalize for the second address line.
                    html = html.Replace("{~ville-cie~}", succ.Ville);
                    html = html.Replace("{~province-cie~}", prov.NomAn);
                    html = html.Replace("{~zip-cie~}", succ.CodePostal);
                    html = html.Replace("{~articles~}", articles);
                    html = html.Replace("{~commande-shopify~}", order.order_number.ToString());
                    // The subtotal, discount, tax and total strings are copied from the order as
                    // they come, with no reformatting.
                    html = html.Replace("{~sous-total~}", order.subtotal_price);
                    html = html.Replace("{~escompte~}", order.total_discounts);
                    html = html.Replace("{~taxes~}", order.total_tax);
                    html = html.Replace("{~total~}", order.total_price);
                    // The caller supplies the contact email shown in the template.
                    html = html.Replace("{~courriel-cie~}", courrielRetour);


                    // Construction du courriel avec HTML et ressource image
                    AlternateView alt_view = AlternateView.CreateAlternateViewFromString(html, null, "text/html");
                    // Attaches the inline images to the HTML view so their cid: links resolve.
                    lrs.ForEach(r => alt_view.LinkedResources.Add(r));

                    //Envoyer le courriel
                    string sujet = $"Votre commande #{order.order_number.ToString()} est prêt pour la cueillette !";

                    // The French subject includes the order number. Sending follows the same call
                    // as the other variants.
                    Methodes.EnvoyerCourrielAutomatique(order.email, sujet, html, false, false, false, null, null, true, alt_view);
                }

                /// <summary>
                /// Sends the English pickup email for this variant, with the same steps and
                /// preconditions as the French method. Only the template file name and the subject
                /// differ.
                /// </summary>
                public void EnvoyerCourrielCueillettePreteAn(MySqlCommand commande, Livraisons liv, Transaction transac, ShopifySync.Poco.Order order, string courrielRetour)
                {
                    // Sets the process-wide credential path so the client below can authenticate.
                    Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + "\\params\\rensatix-storage.json");
                    StorageClient storageClient = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();

                    // LECTURE --- Téléchargement du fichier HTML du courriel ---
                    string html;

                    // Obtenez l'objet fichier => Télécharger le flux mémoire => Convertir en string
                    using (var memoryStream = new MemoryStream())
                    {
                        // The English template in this bucket carries the " EN" suffix.
                        Google.Apis.Storage.v1.Data.Object obj = storageClient.DownloadObject("courriels-ce", "Cu - Commande prête pour ramassage EN.html", memoryStream);
                        // Réinitialiser la position du flux à 0 après l'écriture
                        memoryStream.Seek(0, SeekOrigin.Begin);

                        using (StreamReader reader = new StreamReader(memoryStream, System.Text.Encoding.UTF8))
                        {
                            html = reader.ReadToEnd();
                        }
                    }

                    // Récupérer la liste des articles
                    string articles = string.Empty;
                    List<LinkedResource> lrs = new List<LinkedResource>();
                    foreach (LivraisonsLocalisation.EnvoieCourriel ec in Singleton.GetInstance.GetDatabase2.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(commande, liv.IdLivraison))
                    {
                        if (!string.IsNullOrWhiteSpace(ec.MimeType))
                        {
                            // Takes the MIME subtype as the temporary file's extension. A MimeType
                            // without a slash throws here.
                            string ext = ec.MimeType.Split('/')[1];

                            // Chemin temporaire pour stocker l'image
                            string tempImagePath = Path.GetTempPath() + $"{Guid.NewGuid().ToString()}.{ext}";

                            // Écrire les données de l'image dans un fichier temporaire
                            File.WriteAllBytes(tempImagePath, ec.Image);

                            // Attachement de l'image pour l'incorporer dans le courriel
                            LinkedResource imgInline = new LinkedResource(tempImagePath);
                            imgInline.ContentType = new System.Net.Mime.ContentType(ec.MimeType);
                            // Same GUID Content-ID link between the resource and the img tag.
                            imgInline.ContentId = Guid.NewGuid().ToString();

                            // Same 50px centred image line as in the French method.
                            articles += $"<div style=\"display:flex;padding-bottom:20px;align-items:center;\"><img width=\"50px\" src=\"cid:{imgInline.ContentId}\" /><p style=\"margin-left:15px;\">{ec.DescriptionFR} x {Methodes.DecimalToString(ec.QuantiteLivree)} {ec.UM}</p></div>";

                            lrs.Add(imgInline);
                        }
                        else
                        {
                            // Text-only line for rows without an image.
                            articles += $"<div style=\"display:flex;padding-bottom:10px;\"><p style=\"margin-left:15px;\">{ec.DescriptionFR} x {Methodes.DecimalToString(ec.QuantiteLivree)} {ec.UM}</p></div>";
                        }
                    }

                    // Informations de succursale
                    Entites.Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == transac.IdSuccursale);
                    // Fetches the branch's province with the shared command for the address and
                    // province placeholders.
                    RENSATIX.Comptabilite.Province prov = Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(commande, succ.IdProvince);

                    // Construction de l'adresse
                    string adresseMagasin = $"{succ.adresse.ToLower()}, {Methodes.ToLowerFirstLetterCapitalize(succ.Ville)} ({prov.IsoCode}) {succ.CodePostal}";
                    // Same two-line address split as in the French method.
                    string adresseMagasinVille = $"{Methodes.ToLowerFirstLetterCapitalize(succ.Ville)} ({prov.IsoCode}) {succ.CodePostal}";

                    // ÉCRITURE --- Construction du HTML du courriel --- 
                    html = html.Replace("{~afficher-commande~}", order.order_status_url);
                    // Fixed storefront link for this variant.
                    html = html.Replace("{~visiter-siteweb~}", "https://www.magasin-tuiles.example/");
                    html = html.Replace("{~adresse-marchand-01~}", succ.adresse.ToLower());
                    html = html.Replace("{~adresse-marchand-02~}", adresseMagasinVille);
                    html = html.Replace("{~adresse-cie~}", succ.adresse.ToLower());
                    html = html.Replace("{~ville-cie~}", succ.Ville);
                    html = html.Replace("{~province-cie~}", prov.NomAn);
                    html = html.Replace("{~zip-cie~}", succ.CodePostal);
                    html = html.Replace("{~articles~}", articles);
                    html = html.Replace("{~commande-shopify~}", order.order_number.ToString());
                    // The order's monetary strings are inserted without formatting.
                    html = html.Replace("{~sous-total~}", order.subtotal_price);
                    html = html.Replace("{~escompte~}", order.total_discounts);
                    html = html.Replace("{~taxes~}", order.total_tax);
                    html = html.Replace("{~total~}", order.total_price);
                    html = html.Replace("{~courriel-cie~}", courrielRetour);


                    // Construction du courriel avec HTML et ressource image
                    AlternateView alt_view = AlternateView.CreateAlternateViewFromString(html, null, "text/html");
                    // Binds each inline image to the HTML view.
                    lrs.ForEach(r => alt_view.LinkedResources.Add(r));

                    //Envoyer le courriel
                    string sujet = $"Your order #{order.order_number.ToString()} is ready for pickup !";

                    // Sends to the order's email address with the English subject that includes
                    // the order number.
                    Methodes.EnvoyerCourrielAutomatique(order.email, sujet, html, false, false, false, null, null, true, alt_view);
                }

                #endregion
            }
        }

        /// <summary>
        /// Reads one note attachment row into a Note_PJ.
        /// </summary>
        public class NotePj
        {
            public NotePj() { }

            /// <summary>
            /// Returns the row whose IdNotePJ equals idRef and whose id equals idNote, or null when
            /// none matches.
            /// </summary>
            public Note_PJ GetNotePJ(MySqlCommand commande, int idRef, int idNote)
            {
                // Note that idRef is bound to the parameter named @produit, which the query
                // compares with the IdNotePJ column.
                commande.Parameters.Add("@produit", MySqlDbType.Int32).Value = idRef;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idNote;

                commande.CommandText = "SELECT * FROM note_pj WHERE IdNotePJ = @produit and id = @id";
                // SELECT * combined with ordinal reads means the code depends on the table's
                // column order. Adding or reordering columns would shift every index below.
                MySqlDataReader lecteur = commande.ExecuteReader();
                Note_PJ notePJ = null;

                if (lecteur.Read())
                {
                    byte[] image = null;

                    // A NULL column 9 leaves the image null. Otherwise the stored bytes are
                    // decompressed with Methodes.DeCompressByteArray before use.
                    if (!lecteur.IsDBNull(9))
                        image = Methodes.DeCompressByteArray((byte[])lecteur.GetValue(9));

                    // Columns 0 to 7 are read as non-null, so a NULL in any of them throws. Column
                    // 8 is never read, and string.Empty is always passed in that position.
                    notePJ = new Note_PJ(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetString(2),
                        lecteur.GetString(3), lecteur.GetString(4), lecteur.GetDateTime(5), lecteur.GetInt32(6), lecteur.GetInt32(7),
                        string.Empty, image);
                }
                // The reader must be disposed before the command runs again. The parameters are
                // cleared so the next caller's names don't collide with these.
                lecteur.Dispose();
                commande.Parameters.Clear();

                return notePJ;
            }
        }

        /// <summary>
        /// Reads purchase units from the unite_achat table into UAchat objects.
        /// </summary>
        public class UniteAchat
        {
            public UniteAchat() { }

            /// <summary>
            /// Returns every unit. An empty table gives an empty list, never null.
            /// </summary>
            public List<UAchat> GetListeUniteAchat(MySqlCommand commande)
            {
                commande.CommandText = "select * from unite_achat;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<UAchat> lst = new List<UAchat>();

                while (lecteur.Read())
                {
                    UAchat ua = new UAchat();

                    // The first three columns, in order: id, French description, English
                    // description. A NULL description throws in GetString.
                    ua.id = lecteur.GetInt32(0);
                    ua.descriptionFr = lecteur.GetString(1);
                    ua.descriptionAn = lecteur.GetString(2);

                    lst.Add(ua);
                }
                lecteur.Dispose();
                // No parameters were added, but clearing keeps the shared command in a known state
                // for the next call.
                commande.Parameters.Clear();

                return lst;
            }

            /// <summary>
            /// Returns the unit whose idunite_mesure equals id, or null when none exists.
            /// </summary>
            public UAchat GetUAchatParId(MySqlCommand commande, int id)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;

                // The filter uses idunite_mesure, which is the column read as ua.id at ordinal 0.
                commande.CommandText = "select * from unite_achat where idunite_mesure = @id;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                UAchat ua = null;

                if (lecteur.Read())
                {
                    ua = new UAchat();

                    ua.id = lecteur.GetInt32(0);
                    ua.descriptionFr = lecteur.GetString(1);
                    ua.descriptionAn = lecteur.GetString(2);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();

                return ua;
            }
        }

        public partial class CommandePoseur
        {
            public CommandePoseur() { }

            /// <summary>
            /// Loads one installer order by primary key, or returns null if none exists. Columns 0
            /// to 7 and 13 must be non-null; columns 8 to 12 are optional.
            /// </summary>
            public RENSATIX.Entites.CommandePoseur GetCommandeParId(MySqlCommand commande, int idCommande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idCommande;
                commande.CommandText = "select * from commande_poseur where idcommande_poseur = @id;";

                MySqlDataReader lecteur = commande.ExecuteReader();
                RENSATIX.Entites.CommandePoseur commandePoseur = null;

                if (lecteur.Read())
                {
                    // The constructor takes the id, the number, and the integer in column 2.
                    commandePoseur = new RENSATIX.Entites.CommandePoseur(lecteur.GetInt32(0), lecteur.GetString(1), lecteur.GetInt32(2));
                    commandePoseur.IdLivraison = lecteur.GetInt32(3);
                    commandePoseur.DateLivraison = lecteur.GetDateTime(4);
                    commandePoseur.IdFournisseurService = lecteur.GetInt32(5);
                    commandePoseur.Commentaire = lecteur.GetString(6);
                    commandePoseur.IdOccurence = lecteur.GetInt32(7);
                    // Work start and end dates, hourly rate, rate id and rate description may be
                    // NULL. A NULL leaves the property at whatever default the entity gives it.
                    if (!lecteur.IsDBNull(8))
                        commandePoseur.DebutTravaux = lecteur.GetDateTime(8);
                    if (!lecteur.IsDBNull(9))
                        commandePoseur.FinTravaux = lecteur.GetDateTime(9);
                    if (!lecteur.IsDBNull(10))
                        commandePoseur.TauxHoraire = lecteur.GetDecimal(10);
                    if (!lecteur.IsDBNull(11))
                        commandePoseur.IdTauxHoraire = lecteur.GetInt32(11);
                    if (!lecteur.IsDBNull(12))
                        commandePoseur.DescriptionTauxHoraire = lecteur.GetString(12);
                    // Column 13 is read as a 16-bit integer and cast to the Type enum. The cast
                    // succeeds even for a value that no enum member names.
                    commandePoseur.TypeCommande = (RENSATIX.Entites.CommandePoseur.Type)lecteur.GetInt16(13);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();

                return commandePoseur;
            }

            /// <summary>
            /// Lists a transaction's installer orders for searching, with the supplier name taken
            /// from a join. An empty result gives an empty list.
            /// </summary>
            public List<RENSATIX.Entites.CommandePoseur> GetLstcommandePoseurPourRecherche(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // The inner join drops any order whose idfournisseurservice has no matching row in
                // fournisseur_s. The ordinals below follow this SELECT's column order, not the
                // table's.
                commande.CommandText = "select c.idcommande_poseur, c.numero, f.nom, c.debut_travaux, fin_travaux, c.commentaire, c.type_commande from commande_poseur as c join fournisseur_s as f on f.idfournisseur = c.idfournisseurservice where c.idtransaction = @idTransac;";

                MySqlDataReader lecteur = commande.ExecuteReader();
                List<RENSATIX.Entites.CommandePoseur> lst = new List<RENSATIX.Entites.CommandePoseur>();

                while (lecteur.Read())
                {
                    // The third constructor argument is always 0 because this query doesn't select
                    // that column.
                    RENSATIX.Entites.CommandePoseur commandePoseur = new RENSATIX.Entites.CommandePoseur(lecteur.GetInt32(0), lecteur.GetString(1), 0);
                    commandePoseur.Fournisseur = lecteur.GetString(2);

                    if (!lecteur.IsDBNull(3))
                        commandePoseur.DebutTravaux = lecteur.GetDateTime(3);
                    if (!lecteur.IsDBNull(4))
                        commandePoseur.FinTravaux = lecteur.GetDateTime(4);
                    // commentaire is read without a NULL check, so a NULL comment throws.
                    commandePoseur.Commentaire = lecteur.GetString(5);
                    // type_commande is cast from Int16 to the enum, as in GetCommandeParId.
                    commandePoseur.TypeCommande = (RENSATIX.Entites.CommandePoseur.Type)lecteur.GetInt16(6);

                    lst.Add(commandePoseur);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();

                return lst;
            }

            /// <summary>
            /// Returns the detail lines linked to one detailed installation. Because the WHERE
            /// clause guarantees that column 4 equals idInsDetaille, the argument is passed to the
            /// constructor instead of reading the column.
            /// </summary>
            public List<RENSATIX.Entites.CommandePoseur.Detail> GetLstDetailParInstallationDetaille(MySqlCommand commande, int idInsDetaille)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idInsDetaille;
                commande.CommandText = "select * from commande_poseur_detail where idtransactions_installation_detaille = @id;";

                MySqlDataReader lecteur = commande.ExecuteReader();
                List<RENSATIX.Entites.CommandePoseur.Detail> lst = new List<RENSATIX.Entites.CommandePoseur.Detail>();

                while (lecteur.Read())
                {
                    int? idLigne = null;
                    // Column 3, the transaction line id, may be NULL and becomes a null int?.
                    if (!lecteur.IsDBNull(3))
                        idLigne = lecteur.GetInt32(3);

                    RENSATIX.Entites.CommandePoseur.Detail commandePoseurDetail = new RENSATIX.Entites.CommandePoseur.Detail(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), idLigne, idInsDetaille);
                    // Quantity and cost (columns 5 and 6) are required. Their previous values
                    // (columns 7 and 8) are optional.
                    commandePoseurDetail.Quantite = lecteur.GetDecimal(5);
                    commandePoseurDetail.Cout = lecteur.GetDecimal(6);
                    if (!lecteur.IsDBNull(7))
                        commandePoseurDetail.QuantiteAvant = lecteur.GetDecimal(7);
                    if (!lecteur.IsDBNull(8))
                        commandePoseurDetail.CoutAvant = lecteur.GetDecimal(8);
                    if (!lecteur.IsDBNull(9))
                        commandePoseurDetail.Details = lecteur.GetString(9);
                    // Column 10 is stored as a small integer: 0 gives false and any other value
                    // gives true. Column 13 is converted the same way.
                    commandePoseurDetail.Bloquer = Convert.ToBoolean(lecteur.GetInt16(10));
                    // Unit of measure and shift ids are optional foreign keys.
                    if (!lecteur.IsDBNull(11))
                        commandePoseurDetail.IdUniteMesure = lecteur.GetInt32(11);
                    if (!lecteur.IsDBNull(12))
                        commandePoseurDetail.IdShift = lecteur.GetInt32(12);
                    commandePoseurDetail.Payer = Convert.ToBoolean(lecteur.GetInt16(13));

                    lst.Add(commandePoseurDetail);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();

                return lst;
            }

            /// <summary>
            /// Returns the detail lines for one transaction line. Here the installation id comes
            /// from column 4 and may be null.
            /// </summary>
            public List<RENSATIX.Entites.CommandePoseur.Detail> GetLstDetailParIdLigneTransaction(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select * from commande_poseur_detail where idlignetransaction = @id;";

                MySqlDataReader lecteur = commande.ExecuteReader();
                List<RENSATIX.Entites.CommandePoseur.Detail> lst = new List<RENSATIX.Entites.CommandePoseur.Detail>();

                while (lecteur.Read())
                {
                    int? idLigne = null;
                    if (!lecteur.IsDBNull(3))
                        idLigne = lecteur.GetInt32(3);
                    // Column 4 is read as nullable here, because this filter doesn't fix its
                    // value.
                    int? idInsDetaille = null;
                    if (!lecteur.IsDBNull(4))
                        idInsDetaille = lecteur.GetInt32(4);

                    // Same constructor as in GetLstDetailParInstallationDetaille, with both
                    // nullable links read from the row.
                    RENSATIX.Entites.CommandePoseur.Detail commandePoseurDetail = new RENSATIX.Entites.CommandePoseur.Detail(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2),
                        idLigne, idInsDetaille);
                    commandePoseurDetail.Quantite = lecteur.GetDecimal(5);
                    commandePoseurDetail.Cout = lecteur.GetDecimal(6);
                    if (!lecteur.IsDBNull(7))
                        commandePoseurDetail.QuantiteAvant = lecteur.GetDecimal(7);
                    if (!lecteur.IsDBNull(8))
                        commandePoseurDetail.CoutAvant = lecteur.GetDecimal(8);
                    if (!lecteur.IsDBNull(9))
                        commandePoseurDetail.Details = lecteur.GetString(9);
                    // Bloquer and Payer are converted from Int16 flags: zero is false, anything
                    // else is true.
                    commandePoseurDetail.Bloquer = Convert.ToBoolean(lecteur.GetInt16(10));
                    if (!lecteur.IsDBNull(11))
                        commandePoseurDetail.IdUniteMesure = lecteur.GetInt32(11);
                    if (!lecteur.IsDBNull(12))
                        commandePoseurDetail.IdShift = lecteur.GetInt32(12);
                    commandePoseurDetail.Payer = Convert.ToBoolean(lecteur.GetInt16(13));

                    lst.Add(commandePoseurDetail);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();

                return lst;
            }

            /// <summary>
            /// Returns the amount granted for one detailed installation: the sum of quantite ×
            /// cout, rounded to 2 decimals by MySQL. For example, lines (2, 10.125) and (1, 4.999)
            /// give 20.25 + 4.999 = 25.249, which becomes 25.25.
            /// </summary>
            public decimal GetOctroyeParInstallationDetaille(MySqlCommand commande, int idInsDetaille)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idInsDetaille;
                // The rounding is applied once to the total, not to each line.
                commande.CommandText = "select round(sum(quantite * cout), 2) from commande_poseur_detail where idtransactions_installation_detaille = @id;";

                MySqlDataReader lecteur = commande.ExecuteReader();

                decimal octroye = 0;
                // SUM over zero rows returns one NULL row, so with no lines the IsDBNull check
                // leaves the result at 0.
                if (lecteur.Read() && !lecteur.IsDBNull(0))
                    octroye = lecteur.GetDecimal(0);

                // The reader is disposed and the parameters cleared so the shared command can be
                // reused.
                lecteur.Dispose();
                commande.Parameters.Clear();

                return octroye;
            }
        }
    }
}
