/*
 * Builds and sends customer notification e-mails about a delivery or a pickup, in French and in
 * English, and declares plain JSON shapes for two response types. Each sending method takes the
 * same path: it points the process's Google credentials at a key file and builds a Cloud Storage
 * client. It then downloads an HTML template into memory, replaces its {~...~} placeholders with
 * values from the delivery, the transaction and the Shopify order, and sends the result through
 * Methodes.EnvoyerCourrielAutomatique. Item lines come from GetDetailLivraisonPourEnvoieCourriel;
 * an item with a MIME type gets an inline picture, linked by a cid: reference and carried as a
 * LinkedResource in an HTML alternate view. The scheduled-delivery methods keep pictures in
 * memory, while the on-the-way and pickup methods first write them to temporary files.
 */
using System;
using System.IO;
using System.Collections.Generic;
using RENSATIX.Comptabilite;
using Newtonsoft.Json;
using System.Net.Http;
using Google.Apis.Storage.v1.Data;
using Google.Cloud.Storage.V1;
using System.Text;
using ShopifySync.Poco;
using System.Net.Mail;
using System.Net.Mime;
using Object = Google.Apis.Storage.v1.Data.Object;
using Svg;
using static RENSATIX.Entites.Parametre;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ShopifyAPI
        {
            public partial class GoogleResponse
            {
                /// <summary>
                /// Top-level array of rows; the property names are lowercase so they line up with
                /// the JSON keys they are read from.
                /// </summary>
                public Row[] rows { get; set; }
                /// <summary>
                /// Overall status of the response, kept as text; nothing in this file reads it.
                /// </summary>
                public string status { get; set; }

                /// <summary>
                /// One row of the response; its only content is its array of elements.
                /// </summary>
                public class Row
                {
                    public Element[] elements { get; set; }
                }

                /// <summary>
                /// One cell of a row. Distance, duration and status are each filled independently,
                /// so distance or duration stays null when the JSON leaves it out.
                /// </summary>
                public class Element
                {
                    public Distance distance { get; set; }
                    public Duration duration { get; set; }
                    public string status { get; set; }
                }

                /// <summary>
                /// Distance in two forms, display text and an integer value. Because value is an
                /// int, a number outside the Int32 range fails deserialization.
                /// </summary>
                public class Distance
                {
                    public string text { get; set; }
                    public int value { get; set; }
                }

                /// <summary>
                /// Same text and value pair as Distance, used for a duration.
                /// </summary>
                public class Duration
                {
                    public string text { get; set; }
                    public int value { get; set; }
                }
            }

            /// <summary>
            /// Holds an array of Class1 records under Property1.
            /// </summary>
            public class RensatixResponse
            {
                public Class1[] Property1 { get; set; }

                public class Class1
                {
                    /// <summary>
                    /// Kept as a long so that order ids beyond the Int32 range still fit.
                    /// </summary>
                    public long shopify_order_id { get; set; }
                    public int idmarchand { get; set; }
                    /// <summary>
                    /// notifier and bon_de_vente_generer are ints rather than bools, so they take
                    /// numeric JSON values such as 0 or 1.
                    /// </summary>
                    public int notifier { get; set; }
                    public int bon_de_vente_generer { get; set; }
                    /// <summary>
                    /// Nullable, so a JSON null or a missing key leaves it null instead of
                    /// DateTime.MinValue.
                    /// </summary>
                    public DateTime? date_livraison { get; set; }
                }
            }

            public partial class Solvaria
            {
                /// <summary>
                /// Sends the French "delivery scheduled" e-mail. It downloads the template, builds
                /// the item list with inline pictures and fills the placeholders, then mails it to
                /// the order's address. Each item picture is attached from memory.
                /// </summary>
                public void EnvoyerCourrielLivraisonPlanifierFr(Livraisons liv, Transaction transac, ShopifySync.Poco.Order order, bool entirelyDelivered)
                {
                    // This sets a process-wide environment variable, so every later
                    // default-credential lookup in the process uses this key file. It must be set
                    // before the storage client is built, which reads it (unless STORAGE_EMULATOR_HOST names a stand-in) to build its credentials.
                    Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + @"\params\rensatix-storage.json");
                    var storage = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();
                    string html;

                    using (var stream = new MemoryStream())
                    {
                        // Downloads the whole template into the memory stream. A missing bucket or
                        // object throws from the client, and then no e-mail is sent.
                        Object obj = storage.DownloadObject("courriels-solvaria", "Liv - Livraison Planifiée.html", stream);
                        // DownloadObject leaves the stream positioned at its end; rewinding to
                        // zero lets the reader below see the template rather than an empty string.
                        stream.Seek(0, SeekOrigin.Begin);

                        // Decodes the template as UTF-8 so its accented text survives. Disposing
                        // the reader also disposes the memory stream.
                        using (StreamReader streamFromFs = new StreamReader(stream, Encoding.UTF8))
                        {
                            html = streamFromFs.ReadToEnd();
                        }
                    }

                    // By default the date shown is the delivery's own date.
                    var dateLivraison = liv.Date;
                    // A delivery made before an installation, with a positive occurrence id, shows
                    // the installation occurrence's date instead; an id of 0 or less skips the
                    // lookup. Example: liv.Date on a Monday and an occurrence dated Thursday put
                    // Thursday in the e-mail.
                    if (liv.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation && liv.IdOccurenceLivraison > 0)
                    {
                        // chercher date d'installation
                        var occurence = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(liv.IdOccurenceLivraison, null, null, true);
                        // When no occurrence is found, liv.Date is kept.
                        if (occurence != null)
                            dateLivraison = occurence.Date;
                    }
                    // produits collects the item-list HTML and images the pictures it refers to.
                    // The two must stay in step, because each cid: in produits needs its
                    // LinkedResource in images.
                    var produits = string.Empty;
                    var images = new List<LinkedResource>();
                    // One iteration per delivered line. An empty result leaves produits empty, so
                    // {~articles~} is replaced by nothing.
                    foreach (LivraisonsLocalisation.EnvoieCourriel ec in Singleton.GetInstance.GetDatabase.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(liv.IdLivraison))
                    {
                        // A non-blank MIME type marks a line that has a picture; a null, empty or
                        // whitespace type produces a text-only line.
                        if (!string.IsNullOrWhiteSpace(ec.MimeType))
                        {
                            // Takes the subtype after the slash, so image/png gives png. A MIME
                            // type with no slash makes Split return one part, and [1] then throws
                            // IndexOutOfRangeException.
                            var extension = ec.MimeType.Split('/')[1];
                            // LinkedResource is built from the picture bytes held in memory.
                            var resource = new LinkedResource(new MemoryStream(ec.Image));
                            // The stored MIME type must be text that ContentType can parse, or its
                            // constructor throws FormatException.
                            resource.ContentType = new ContentType(ec.MimeType);
                            // A fresh GUID per picture keeps the cid: references distinct even
                            // when two lines use the same image. The same id is written into the
                            // img src below, which is how mail clients match the tag to its
                            // attachment.
                            resource.ContentId = Guid.NewGuid().ToString();

                            // ajouter <div> au produit
                            produits += "<div style=\"display:flex;padding-bottom:20px;\">" + "<img class=\"img-small\" src=\"cid:" + resource.ContentId +
                                "\" />" + "<p style=\"margin-left:15px;\">" + ec.DescriptionFR + " x " + Methodes.DecimalToString(ec.QuantiteLivree) + " " + ec.UM + "</p></div>";
                            // A picture is added only after its img tag is written, so every
                            // attachment has a matching reference in the body.
                            images.Add(resource);
                        }
                        else
                        {
                            // Text-only line with the same description, quantity and unit, and
                            // half the bottom padding because there is no picture.
                            produits += "<div style=\"display:flex;padding-bottom:10px;\">" + "<p style=\"margin-left:15px;\">" + ec.DescriptionFR +
                                " x " + Methodes.DecimalToString(ec.QuantiteLivree) + " " + ec.UM + "</p></div>";
                        }
                    }

                    // The first name is HTML-encoded so characters such as & or < show as text.
                    // Replace changes every occurrence of a placeholder and leaves the template as
                    // it is when the placeholder is absent.
                    html = html.Replace("{~client~}", System.Net.WebUtility.HtmlEncode(order.customer.first_name));
                    // ToLongDateString formats with the current thread culture, so the day and
                    // month names follow the process's culture rather than the template's
                    // language.
                    html = html.Replace("{~date-livraison~}", dateLivraison.ToLongDateString());
                    // string.Replace with a null value removes the placeholder, so a missing
                    // status URL leaves an empty spot instead of throwing.
                    html = html.Replace("{~afficher-commande~}", order.order_status_url);
                    html = html.Replace("{~visiter-siteweb~}", "https://www.solvaria.example");
                    // The item HTML goes in as built, not encoded, because it carries the div and
                    // img markup.
                    html = html.Replace("{~articles~}", produits);
                    html = html.Replace("{~reference~}", transac.Reference.ToString());
                    html = html.Replace("{~facture~}", transac.StrFacture);
                    html = html.Replace("{~livraison/cueillette~}", liv.Numero);
                    html = html.Replace("{~commande-shopify~}", order.order_number.ToString());
                    // The merchant's phone number comes from a new InfoCompagnie on each call.
                    html = html.Replace("{~telephone-marchand~}", new InfoCompagnie().GetTelephonePrincipal());

                    // Inline pictures can only be embedded through an alternate view, which is why
                    // the filled body is wrapped here.
                    var alt_view = AlternateView.CreateAlternateViewFromString(html, null, "text/html");
                    // Attaches every picture to the view so the cid: links in the body resolve
                    // when the mail is shown.
                    images.ForEach(r => alt_view.LinkedResources.Add(r));

                    // Envoye du courriel
                    var subject = entirelyDelivered ? "Livraison planifiée !" : "Livraison partielle planifiée !";
                    // html is passed as the body and again inside alt_view; the view with its
                    // linked pictures is what carries the inline images.
                    Methodes.EnvoyerCourrielAutomatique(order.email, subject, html, false, false, false, null, null, true, alt_view);
                }

                /// <summary>
                /// English version of the scheduled-delivery e-mail. It follows the same steps, the
                /// same in-memory pictures and the same date rule, with the EN template and English
                /// subjects chosen by entirelyDelivered.
                /// </summary>
                public void EnvoyerCourrielLivraisonPlanifierAn(Livraisons liv, Transaction transac, ShopifySync.Poco.Order order, bool entirelyDelivered)
                {
                    // Sets the same process-wide credential variable as the French method, before
                    // the client is built.
                    Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + @"\params\rensatix-storage.json");
                    var storage = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();
                    string html;

                    using (var stream = new MemoryStream())
                    {
                        // Same bucket as the French method; only the object name differs, by its
                        // EN suffix.
                        Object obj = storage.DownloadObject("courriels-solvaria", "Liv - Livraison Planifiée EN.html", stream);
                        stream.Seek(0, SeekOrigin.Begin);

                        using (StreamReader streamFromFs = new StreamReader(stream, Encoding.UTF8))
                        {
                            html = streamFromFs.ReadToEnd();
                        }
                    }

                    // Same date choice as the French method: for a delivery before installation,
                    // the installation occurrence's date takes over.
                    var dateLivraison = liv.Date;
                    if (liv.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation && liv.IdOccurenceLivraison > 0)
                    {
                        // chercher date d'installation
                        var occurence = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(liv.IdOccurenceLivraison, null, null, true);
                        if (occurence != null)
                            dateLivraison = occurence.Date;
                    }
                    var produits = string.Empty;
                    var images = new List<LinkedResource>();
                    // Item lines are built exactly as in the French method, from the DescriptionFR
                    // text.
                    foreach (LivraisonsLocalisation.EnvoieCourriel ec in Singleton.GetInstance.GetDatabase.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(liv.IdLivraison))
                    {
                        if (!string.IsNullOrWhiteSpace(ec.MimeType))
                        {
                            var extension = ec.MimeType.Split('/')[1];
                            var resource = new LinkedResource(new MemoryStream(ec.Image));
                            resource.ContentType = new ContentType(ec.MimeType);
                            resource.ContentId = Guid.NewGuid().ToString();

                            // ajouter <div> au produit
                            produits += "<div style=\"display:flex;padding-bottom:20px;\">" + "<img class=\"img-small\" src=\"cid:" + resource.ContentId +
                                "\" />" + "<p style=\"margin-left:15px;\">" + ec.DescriptionFR + " x " + Methodes.DecimalToString(ec.QuantiteLivree) + " " + ec.UM + "</p></div>";
                            images.Add(resource);
                        }
                        else
                        {
                            produits += "<div style=\"display:flex;padding-bottom:10px;\">" + "<p style=\"margin-left:15px;\">" + ec.DescriptionFR +
                                " x " + Methodes.DecimalToString(ec.QuantiteLivree) + " " + ec.UM + "</p></div>";
                        }
                    }

                    html = html.Replace("{~client~}", System.Net.WebUtility.HtmlEncode(order.customer.first_name));
                    // The date still follows the thread culture, so this English template does not
                    // set the language of the date.
                    html = html.Replace("{~date-livraison~}", dateLivraison.ToLongDateString());
                    html = html.Replace("{~afficher-commande~}", order.order_status_url);
                    html = html.Replace("{~visiter-siteweb~}", "https://www.solvaria.example");
                    html = html.Replace("{~articles~}", produits);
                    html = html.Replace("{~reference~}", transac.Reference.ToString());
                    html = html.Replace("{~facture~}", transac.StrFacture);
                    html = html.Replace("{~livraison/cueillette~}", liv.Numero);
                    html = html.Replace("{~commande-shopify~}", order.order_number.ToString());
                    html = html.Replace("{~telephone-marchand~}", new InfoCompagnie().GetTelephonePrincipal());

                    var alt_view = AlternateView.CreateAlternateViewFromString(html, null, "text/html");
                    images.ForEach(r => alt_view.LinkedResources.Add(r));

                    // Envoye du courriel
                    var subject = entirelyDelivered ? "Scheduled Delivery !" : "Scheduled Partial Delivery !";
                    // The subject is the only text chosen in this method; the body text comes from
                    // the EN template.
                    Methodes.EnvoyerCourrielAutomatique(order.email, subject, html, false, false, false, null, null, true, alt_view);
                }

                /// <summary>
                /// Sends the French on-the-way e-mail. No date placeholder is filled, and item
                /// pictures are written to temporary files before they are linked.
                /// </summary>
                public void EnvoyerCourrielLivraisonEnRouteFr(Livraisons liv, Transaction transac, ShopifySync.Poco.Order order)
                {
                    Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + @"\params\rensatix-storage.json");
                    var storage = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();
                    string html;

                    using (var stream = new MemoryStream())
                    {
                        // Template for the on-the-way notice, decoded below as UTF-8 like the
                        // others.
                        Object obj = storage.DownloadObject("courriels-solvaria", "Liv - Votre commande est en route.html", stream);
                        stream.Seek(0, SeekOrigin.Begin);

                        using (StreamReader streamFromFs = new StreamReader(stream, Encoding.UTF8))
                        {
                            html = streamFromFs.ReadToEnd();
                        }
                    }

                    // Builds the item list as in the scheduled e-mails, except that the pictures
                    // pass through the file system.
                    var produits = string.Empty;
                    var images = new List<LinkedResource>();
                    foreach (LivraisonsLocalisation.EnvoieCourriel ec in Singleton.GetInstance.GetDatabase.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(liv.IdLivraison))
                    {
                        if (!string.IsNullOrWhiteSpace(ec.MimeType))
                        {
                            var extension = ec.MimeType.Split('/')[1];
                            // Temp folder plus a new GUID plus the extension, so a png picture
                            // becomes a file named with a GUID and .png. The GUID keeps names from
                            // colliding across lines and calls.
                            var filepath = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + "." + extension;

                            // WriteAllBytes creates or overwrites the file. A null Image throws
                            // ArgumentNullException here, before any e-mail is sent.
                            System.IO.File.WriteAllBytes(filepath, ec.Image);
                            // The LinkedResource reads its content from this path, so the file
                            // must still exist when the message is sent.
                            var resource = new LinkedResource(filepath);
                            resource.ContentType = new ContentType(ec.MimeType);
                            // This GUID is separate from the one in the file name; it is the cid:
                            // that the img tag points to.
                            resource.ContentId = Guid.NewGuid().ToString();

                            // ajouter <div> au produit
                            produits += "<div style=\"display:flex;padding-bottom:20px;\">" + "<img class=\"img-small\" src=\"cid:" + resource.ContentId +
                                "\" />" + "<p style=\"margin-left:15px;\">" + ec.DescriptionFR + " x " + Methodes.DecimalToString(ec.QuantiteLivree) + " " + ec.UM + "</p></div>";
                            images.Add(resource);
                        }
                        else
                        {
                            produits += "<div style=\"display:flex;padding-bottom:10px;\">" + "<p style=\"margin-left:15px;\">" + ec.DescriptionFR +
                                " x " + Methodes.DecimalToString(ec.QuantiteLivree) + " " + ec.UM + "</p></div>";
                        }
                    }

                    // Fills the same placeholders as the scheduled e-mails except the delivery
                    // date, which this template is not given.
                    html = html.Replace("{~client~}", System.Net.WebUtility.HtmlEncode(order.customer.first_name));
                    html = html.Replace("{~afficher-commande~}", order.order_status_url);
                    html = html.Replace("{~visiter-siteweb~}", "https://www.solvaria.example");
                    html = html.Replace("{~articles~}", produits);
                    html = html.Replace("{~reference~}", transac.Reference.ToString());
                    html = html.Replace("{~facture~}", transac.StrFacture);
                    html = html.Replace("{~livraison/cueillette~}", liv.Numero);
                    html = html.Replace("{~commande-shopify~}", order.order_number.ToString());
                    html = html.Replace("{~telephone-marchand~}", new InfoCompagnie().GetTelephonePrincipal());

                    var alt_view = AlternateView.CreateAlternateViewFromString(html, null, "text/html");
                    images.ForEach(r => alt_view.LinkedResources.Add(r));

                    // Envoye du courriel
                    var subject = "Livraison en route !";
                    // Same send call and arguments as the scheduled e-mails, with a fixed subject.
                    Methodes.EnvoyerCourrielAutomatique(order.email, subject, html, false, false, false, null, null, true, alt_view);
                }

                /// <summary>
                /// English on-the-way e-mail, with the same flow as the French one but the EN
                /// template and an English subject.
                /// </summary>
                public void EnvoyerCourrielLivraisonEnRouteAn(Livraisons liv, Transaction transac, ShopifySync.Poco.Order order)
                {
                    Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + @"\params\rensatix-storage.json");
                    var storage = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();
                    string html;

                    using (var stream = new MemoryStream())
                    {
                        Object obj = storage.DownloadObject("courriels-solvaria", "Liv - Votre commande est en route EN.html", stream);
                        stream.Seek(0, SeekOrigin.Begin);

                        using (StreamReader streamFromFs = new StreamReader(stream, Encoding.UTF8))
                        {
                            html = streamFromFs.ReadToEnd();
                        }
                    }

                    var produits = string.Empty;
                    var images = new List<LinkedResource>();
                    foreach (LivraisonsLocalisation.EnvoieCourriel ec in Singleton.GetInstance.GetDatabase.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(liv.IdLivraison))
                    {
                        if (!string.IsNullOrWhiteSpace(ec.MimeType))
                        {
                            var extension = ec.MimeType.Split('/')[1];
                            // Temp file named as in the French method, from a GUID and the MIME
                            // subtype.
                            var filepath = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + "." + extension;

                            System.IO.File.WriteAllBytes(filepath, ec.Image);
                            // Reads the picture from the temp file just written.
                            var resource = new LinkedResource(filepath);
                            resource.ContentType = new ContentType(ec.MimeType);
                            resource.ContentId = Guid.NewGuid().ToString();

                            // ajouter <div> au produit
                            produits += "<div style=\"display:flex;padding-bottom:20px;\">" + "<img class=\"img-small\" src=\"cid:" + resource.ContentId +
                                "\" />" + "<p style=\"margin-left:15px;\">" + ec.DescriptionFR + " x " + Methodes.DecimalToString(ec.QuantiteLivree) + " " + ec.UM + "</p></div>";
                            images.Add(resource);
                        }
                        else
                        {
                            produits += "<div style=\"display:flex;padding-bottom:10px;\">" + "<p style=\"margin-left:15px;\">" + ec.DescriptionFR +
                                " x " + Methodes.DecimalToString(ec.QuantiteLivree) + " " + ec.UM + "</p></div>";
                        }
                    }

                    html = html.Replace("{~client~}", System.Net.WebUtility.HtmlEncode(order.customer.first_name));
                    html = html.Replace("{~afficher-commande~}", order.order_status_url);
                    html = html.Replace("{~visiter-siteweb~}", "https://www.solvaria.example");
                    html = html.Replace("{~articles~}", produits);
                    html = html.Replace("{~reference~}", transac.Reference.ToString());
                    html = html.Replace("{~facture~}", transac.StrFacture);
                    html = html.Replace("{~livraison/cueillette~}", liv.Numero);
                    html = html.Replace("{~commande-shopify~}", order.order_number.ToString());
                    html = html.Replace("{~telephone-marchand~}", new InfoCompagnie().GetTelephonePrincipal());

                    var alt_view = AlternateView.CreateAlternateViewFromString(html, null, "text/html");
                    images.ForEach(r => alt_view.LinkedResources.Add(r));

                    // Envoye du courriel
                    var subject = "Your delivery is on its way !";
                    // There is no entirelyDelivered flag here, so full and partial deliveries get
                    // the same subject.
                    Methodes.EnvoyerCourrielAutomatique(order.email, subject, html, false, false, false, null, null, true, alt_view);
                }

                /// <summary>
                /// Sends the French pickup-ready e-mail. The item list is built as in the
                /// on-the-way e-mails and the merchant branch's address is added; no date or phone
                /// placeholder is filled.
                /// </summary>
                public void EnvoyerCourrielCueillettePreteFr(Livraisons liv, Transaction transac, ShopifySync.Poco.Order order)
                {
                    Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + @"\params\rensatix-storage.json");
                    var storage = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();
                    string html;

                    using (var stream = new MemoryStream())
                    {
                        // Pickup template, in the same bucket as the delivery templates.
                        Object obj = storage.DownloadObject("courriels-solvaria", "Cu - Commande prête pour ramassage.html", stream);
                        stream.Seek(0, SeekOrigin.Begin);

                        using (StreamReader streamFromFs = new StreamReader(stream, Encoding.UTF8))
                        {
                            html = streamFromFs.ReadToEnd();
                        }
                    }

                    // Item list with temp-file pictures, identical to the on-the-way methods.
                    var produits = string.Empty;
                    var images = new List<LinkedResource>();
                    foreach (LivraisonsLocalisation.EnvoieCourriel ec in Singleton.GetInstance.GetDatabase.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(liv.IdLivraison))
                    {
                        if (!string.IsNullOrWhiteSpace(ec.MimeType))
                        {
                            var extension = ec.MimeType.Split('/')[1];
                            var filepath = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + "." + extension;

                            System.IO.File.WriteAllBytes(filepath, ec.Image);
                            var resource = new LinkedResource(filepath);
                            resource.ContentType = new ContentType(ec.MimeType);
                            resource.ContentId = Guid.NewGuid().ToString();

                            // ajouter <div> au produit
                            produits += "<div style=\"display:flex;padding-bottom:20px;\">" + "<img class=\"img-small\" src=\"cid:" + resource.ContentId +
                                "\" />" + "<p style=\"margin-left:15px;\">" + ec.DescriptionFR + " x " + Methodes.DecimalToString(ec.QuantiteLivree) + " " + ec.UM + "</p></div>";
                            images.Add(resource);
                        }
                        else
                        {
                            produits += "<div style=\"display:flex;padding-bottom:10px;\">" + "<p style=\"margin-left:15px;\">" + ec.DescriptionFR +
                                " x " + Methodes.DecimalToString(ec.QuantiteLivree) + " " + ec.UM + "</p></div>";
                        }
                    }

                    // Get du marchand
                    var marchand = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == transac.IdSuccursale);
                    // The branch is the first LstSuccursales entry whose numero equals the
                    // transaction's IdSuccursale. Find returns null when none matches, and reading
                    // IdProvince then throws NullReferenceException, so the branch must be loaded
                    // in the Singleton; the province must also exist, since IsoCode is read next.
                    var province = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(marchand.IdProvince);
                    // Builds the address in the form "adresse, Ville (IsoCode) CodePostal": the
                    // street is fully lowercased, the city goes through
                    // ToLowerFirstLetterCapitalize and the province code sits in parentheses.
                    var adresseMarchand = marchand.adresse.ToLower() + ", " + Methodes.ToLowerFirstLetterCapitalize(marchand.Ville) + " (" + province.IsoCode + ") " + marchand.CodePostal;
                    
                    html = html.Replace("{~client~}", System.Net.WebUtility.HtmlEncode(order.customer.first_name));
                    html = html.Replace("{~afficher-commande~}", order.order_status_url);
                    html = html.Replace("{~visiter-siteweb~}", "https://www.solvaria.example");
                    // Only the pickup templates receive {~adresse-marchand~}.
                    html = html.Replace("{~adresse-marchand~}", adresseMarchand);
                    html = html.Replace("{~articles~}", produits);
                    html = html.Replace("{~reference~}", transac.Reference.ToString());
                    html = html.Replace("{~facture~}", transac.StrFacture);
                    html = html.Replace("{~livraison/cueillette~}", liv.Numero);
                    html = html.Replace("{~commande-shopify~}", order.order_number.ToString());

                    // Same alternate-view wrapping as the delivery e-mails, so the cid: pictures
                    // resolve.
                    var alt_view = AlternateView.CreateAlternateViewFromString(html, null, "text/html");
                    images.ForEach(r => alt_view.LinkedResources.Add(r));

                    var subject = "Commande prête pour ramassage !";
                    // Fixed French subject; the message goes to the order's e-mail address like
                    // the others.
                    Methodes.EnvoyerCourrielAutomatique(order.email, subject, html, false, false, false, null, null, true, alt_view);
                }

                /// <summary>
                /// English pickup-ready e-mail. It uses the same flow and branch-address lookup as
                /// the French one, with the EN template and an English subject.
                /// </summary>
                public void EnvoyerCourrielCueillettePreteAn(Livraisons liv, Transaction transac, ShopifySync.Poco.Order order)
                {
                    Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + @"\params\rensatix-storage.json");
                    var storage = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();
                    string html;

                    using (var stream = new MemoryStream())
                    {
                        // EN pickup template in the same bucket.
                        Object obj = storage.DownloadObject("courriels-solvaria", "Cu - Commande prête pour ramassage EN.html", stream);
                        stream.Seek(0, SeekOrigin.Begin);

                        using (StreamReader streamFromFs = new StreamReader(stream, Encoding.UTF8))
                        {
                            html = streamFromFs.ReadToEnd();
                        }
                    }

                    var produits = string.Empty;
                    var images = new List<LinkedResource>();
                    foreach (LivraisonsLocalisation.EnvoieCourriel ec in Singleton.GetInstance.GetDatabase.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(liv.IdLivraison))
                    {
                        if (!string.IsNullOrWhiteSpace(ec.MimeType))
                        {
                            var extension = ec.MimeType.Split('/')[1];
                            var filepath = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + "." + extension;

                            System.IO.File.WriteAllBytes(filepath, ec.Image);
                            var resource = new LinkedResource(filepath);
                            resource.ContentType = new ContentType(ec.MimeType);
                            resource.ContentId = Guid.NewGuid().ToString();

                            // ajouter <div> au produit
                            produits += "<div style=\"display:flex;padding-bottom:20px;\">" + "<img class=\"img-small\" src=\"cid:" + resource.ContentId +
                                "\" />" + "<p style=\"margin-left:15px;\">" + ec.DescriptionFR + " x " + Methodes.DecimalToString(ec.QuantiteLivree) + " " + ec.UM + "</p></div>";
                            images.Add(resource);
                        }
                        else
                        {
                            produits += "<div style=\"display:flex;padding-bottom:10px;\">" + "<p style=\"margin-left:15px;\">" + ec.DescriptionFR +
                                " x " + Methodes.DecimalToString(ec.QuantiteLivree) + " " + ec.UM + "</p></div>";
                        }
                    }

                    // Get du marchand
                    var marchand = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == transac.IdSuccursale);
                    // Same branch and province lookup as the French pickup method, with the same
                    // need for both to exist.
                    var province = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(marchand.IdProvince);
                    // Same lowercase address format as the French method.
                    var adresseMarchand = marchand.adresse.ToLower() + ", " + Methodes.ToLowerFirstLetterCapitalize(marchand.Ville) + " (" + province.IsoCode + ") " + marchand.CodePostal;

                    html = html.Replace("{~client~}", System.Net.WebUtility.HtmlEncode(order.customer.first_name));
                    html = html.Replace("{~afficher-commande~}", order.order_status_url);
                    html = html.Replace("{~visiter-siteweb~}", "https://www.solvaria.example");
                    html = html.Replace("{~adresse-marchand~}", adresseMarchand);
                    html = html.Replace("{~articles~}", produits);
                    html = html.Replace("{~reference~}", transac.Reference.ToString());
                    html = html.Replace("{~facture~}", transac.StrFacture);
                    html = html.Replace("{~livraison/cueillette~}", liv.Numero);
                    html = html.Replace("{~commande-shopify~}", order.order_number.ToString());

                    var alt_view = AlternateView.CreateAlternateViewFromString(html, null, "text/html");
                    images.ForEach(r => alt_view.LinkedResources.Add(r));

                    // Fixed English subject; pickups fill no merchant phone placeholder.
                    var subject = "Your order is ready for pickup !";
                    // Sends to order.email, with the alternate view carrying the temp-file
                    // pictures.
                    Methodes.EnvoyerCourrielAutomatique(order.email, subject, html, false, false, false, null, null, true, alt_view);
                }
            }
        }
    }
}
