/*
 * Builds HTML customer emails about an online order's delivery or pickup and sends them to the
 * order's email address. The four methods cover a scheduled delivery (English), a pickup that is
 * ready (French and English) and a delivery on its way (French). Each one follows the same path:
 * choose a support address, concatenate the HTML heading and links, add one line per item fetched
 * by the delivery id, add a footer with references and company details, then attach the images as
 * linked resources and send through Methodes.EnvoyerCourrielAutomatiqueVenteEnLigne. The methods
 * read shared state from the settings objects, the signed-in user and the singleton's active
 * branch. They write any item images to the temp folder before attaching them.
 */
using System;
using System.Collections.Generic;
using ShopifySync;
using System.IO;
using RENSATIX.Comptabilite;
using DevExpress.Spreadsheet;
using DevExpress.Spreadsheet.Functions;
using static RENSATIX.Entites.GetDatabase.ShopifyAPI;
using System.Net.Mime;
using System.Net.Mail;
using ShopifySharp;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TreeView;
using DevExpress.XtraRichEdit.Model;
using System.Net.Http.Headers;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ShopifyAPI
        {

            /// <summary>
            /// Sends the English "scheduled delivery" email. When entirelyDelivered is true, both
            /// the heading and the subject say "delivery"; when it is false, they say "partial
            /// delivery". The date shown is the delivery's own date, except for a
            /// before-installation delivery linked to an installation occurrence, which shows that
            /// occurrence's date instead.
            /// </summary>
            public void EnvoyerCourrielLivraisonPlanifieeAn(Livraisons liv, Transaction transac, ShopifySync.Poco.Order order, Entites.Succursale succ, bool entirelyDelivered)
            {
                // Default date shown to the customer. Only the before-installation branch below
                // can replace it.
                DateTime date = liv.Date;

                //avant installation
                if (liv.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                {
                    // Only a positive occurrence id is looked up. For example, with
                    // IdOccurenceLivraison = 0 the email keeps liv.Date.
                    if (liv.IdOccurenceLivraison > 0)
                    {
                        //trouver la date d'installation
                        InstallationOccurence installationOccurence = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(liv.IdOccurenceLivraison);
                        // If no occurrence is found for the id, the delivery's own date stays in
                        // place, so the email is still sent.
                        if (installationOccurence != null)
                            date = installationOccurence.Date;
                    }
                }

                //envoie du courriel
                var infoCompagnie = new Parametre.InfoCompagnie();
                // The default email setting is only the last fallback for the support address
                // chosen below.
                var pCourrielDefaut = new Parametre.CourrielDefaut();
                // The online-sales settings supply two values here: the grouping address that
                // takes priority for support, and the store URL used in the "Visit our store"
                // link.
                var pInfoOrder = new Parametre.ParametreEnLigne();

                // Support address priority: CourrielRegroupement first, then the signed-in user's
                // email, then the default email. A blank or whitespace value counts as unset. For
                // example, an empty grouping address with a user email set gives the user's email.
                string courrielSupportSite = pCourrielDefaut.Courriel;
                if (!string.IsNullOrWhiteSpace(pInfoOrder.CourrielRegroupement))
                    courrielSupportSite = pInfoOrder.CourrielRegroupement;
                else if (!string.IsNullOrWhiteSpace(Auth.Usager.Courriel))
                    courrielSupportSite = Auth.Usager.Courriel;


                // The style block defines three classes used further down: buttonlink for the
                // order button, simplelink for the store and mailto links, and img-small for the
                // 50x50 item thumbnails.
                string message = "<!DOCTYPE html> " +
                "<html> " +
                "<head> " +
                "<style> " +
                "\t.buttonlink " +
                "\t{ " +
                "\tdisplay:flex; background-color:#585858; color:white; text-decoration:none; " +
                "\twidth:200px; "+
                "\t\theight:70px; align-items:center; justify-content:center; border-radius:5px; font-weight:500; "+
                "\t} "+
                "\t.simplelink "+
                "\t{ "+
                "\t\tdisplay:flex; "+
                "\t\talign-items:center; "+
                "\t\ttext-decoration:none; "+
                "\t\tcolor:indianred; "+
                "\t\tfont-weight:500; "+
                "\t} "+
                "\t.img-small "+
                "\t{ "+
                "\t\twidth:50px; "+
                "\t\theight:50px; "+
                "\t\tborder-radius:10px; "+
                "\t} "+
                "</style> " +
                "</head> "+
                "<body style=\"font - family:Segoe UI; color:#585858;\"><div style=\"display:flex;\"><div style=\"margin:auto;\">  " +
                "\t<p style=\"font-size:xx-large;\">";
                // The company name is the large heading at the top, and it is repeated in the
                // footer.
                message += infoCompagnie.Nom;

                // With entirelyDelivered false this gives "Your partial delivery is scheduled
                // for"; with true, the empty string leaves "Your delivery is scheduled for".
                message += "</p> " +
                "\t<p style=\"font-size:x-large;\">Your "+ (entirelyDelivered ? string.Empty: "partial ")  +"delivery is scheduled for <b>";
                // The long date format follows the current culture of the thread that sends the
                // email, and the time of day is not shown.
                message += date.ToLongDateString();

                message += "</b></p>  " +
                "\t<div style=\"display:flex;margin-bottom:50px;\"> " +
                "\t\t<a href=\"";
                // The "Show Order" button opens the order status page URL that comes from the
                // order.
                message += order.order_status_url;
                message += "\" target=\"_blank\" class=\"buttonlink\">Show Order</a>" +
                "<p style=\"display:flex;align-items:center;margin-left:10px;\">or</p>" +
                "<a class=\"simplelink\" style=\"margin-left:10px;\" href=\"";
                // Store URL from the online-sales settings, shown as the secondary link beside the
                // button.
                message += pInfoOrder.Url;
                message += "\" target=\"_blank\">Visit our store</a>"+
                "</div>" +
                "<p style=\"margin-block-end:0;font-weight:100;\">ORDER #";
                // The order number appears here above the item list. The pickup and en-route
                // emails put it in the footer table instead.
                message += order.order_number.ToString();
                message += "</p> " +
                "\t<p style=\"margin-block-start:0;font-size:x-large;\">Items included in delivery</p>";

                // Collects every image resource during the build. They can only be attached once
                // the full HTML exists, because the alternate view is created from the finished
                // string.
                List<LinkedResource> linkedImages = new List<LinkedResource>();

                //get articles
                foreach (LivraisonsLocalisation.EnvoieCourriel articleLivr in Singleton.GetInstance.GetDatabase.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(liv.IdLivraison))
                {
                    // photo
                    if (!string.IsNullOrWhiteSpace(articleLivr.MimeType))
                    {

                        // Takes the file extension from the MIME subtype, so "image/png" gives
                        // "png". This expects MimeType to be in type/subtype form.
                        string ext = articleLivr.MimeType.Split('/')[1];

                        // photo
                        string path = Path.GetTempPath() + Guid.NewGuid().ToString() + "." + ext;
                        // The bytes are written to disk because this LinkedResource is built from
                        // a file path.
                        File.WriteAllBytes(path, articleLivr.Image);
                        LinkedResource resource = new LinkedResource(path);
                        // The content type comes from the stored MIME type rather than from the
                        // file extension.
                        resource.ContentType = new ContentType(articleLivr.MimeType);
                        // The random ContentId links the attachment to the img tag below through
                        // its "cid:" source, so the picture is shown inline in the message.
                        resource.ContentId = Guid.NewGuid().ToString();

                        // Item line in the form "description x quantity unit". For example,
                        // DescriptionAN "Table", QuantiteLivree 2 and UM "ea" give "Table x "
                        // followed by DecimalToString(2), a space and "ea". This version uses the
                        // English description.
                        message += "<div style=\"display:flex;padding-bottom:20px;\"><img class=\"img-small\" src=\"cid:" + resource.ContentId+"\" /><p style=\"margin-left:15px;\">" + articleLivr.DescriptionAN + " x " + Methodes.DecimalToString(articleLivr.QuantiteLivree) + ' ' + articleLivr.UM + "</p></div>";
                        linkedImages.Add(resource);

                    }
                    else
                    {
                        // Items without a MIME type get the same text line without a thumbnail,
                        // and nothing is added to linkedImages.
                        message += "<div style=\"display:flex;padding-bottom:20px;\"><p style=\"margin-left:15px;\">"+ articleLivr.DescriptionAN + " x " + Methodes.DecimalToString(articleLivr.QuantiteLivree) + ' ' + articleLivr.UM+"</p></div>";
                    }

                }

                //definir province 
                RENSATIX.Comptabilite.Province prov = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(succ.IdProvince);

                //logo
                LinkedResource image = null;
                // The logo comes from the active branch, not from the succ parameter. The
                // compressed logo bytes are preferred, and the logo file path is used when those
                // are absent. When neither is set, the email is sent without a logo.
                if(Singleton.GetInstance.SuccursaleActive.LogoCompagnie!=null)
                {
                    // The stored logo bytes are decompressed before use, and the stream is handed
                    // to the LinkedResource unchanged.
                    MemoryStream ms = new MemoryStream(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                    image = new LinkedResource(ms);
                    
                }
                else if(!string.IsNullOrWhiteSpace(Singleton.GetInstance.SuccursaleActive.LogoPrincipal))
                {
                    // Fallback: the logo is loaded from the file path stored on the active branch.
                    image = new LinkedResource(Singleton.GetInstance.SuccursaleActive.LogoPrincipal);
                }
                // The footer img tag below is written only when a logo was found, so a branch
                // without a logo yields no broken image reference.
                if (image != null)
                {
                    // The logo is always declared as image/jpeg, whichever of the two sources it
                    // came from.
                    image.ContentType = new ContentType("image/jpeg");
                    // New ContentId for each email. The footer's "cid:" reference reads it after
                    // this point, so it must be set before the footer string is built.
                    image.ContentId = Guid.NewGuid().ToString();

                    // The logo goes into the same list as the item images, so all of them are
                    // attached together.
                    linkedImages.Add(image);
                }

                //bottom
                message+= "<div style=\"display:flex;width:100%;border-top:1px solid gray;margin-top:50px;padding:5px;\"><table style=\"width:50%;\"><tr><th colspan=\"2\" style=\"text-align:left;\">References "+ infoCompagnie.Nom.ToLower()+ "</th></tr><tr><td>Reference</td><td>"+transac.Reference.ToString()+"</td></tr><tr>" +
                "<td>Invoice</td><td>" + transac.StrFacture+"</td></tr>" +
                "<tr><td>Delivery / Pickup</td><td>"+liv.Numero+ "</td></tr>" +
                "</table></div>" +
                "<div style=\"display:flex;width:100%;border-top:1px solid gray;\">" +
                "<p style=\"display:flex;font-size:small;\">If you have any questions, please reply to this email or contact us at </p>" +
                "<a class=\"simplelink\" style=\"margin-left:5px;font-size:small;\" href=\"mailto:"+ courrielSupportSite + "\" target=\"_blank\">"+ courrielSupportSite + "</a>" +
                "</div> " +
                "<div style=\"display: flex;\">" +
                (image != null ? "<img src=\"cid:" + image.ContentId + "\"/>" : string.Empty) + "<p style=\"margin-left:20px;font-size:x-small;\">"+
                infoCompagnie.Nom+"<br />"+infoCompagnie.Adresse+ "<br />" + infoCompagnie.Ville+" ("+prov.NomAn+") "+infoCompagnie.CodePostal+"<br />"+infoCompagnie.GetTelephonePrincipal()+"<br />"+infoCompagnie.SiteWeb+
                "</p></div></div>";
                
                // Closes the two wrapper divs opened in the body tag, then the document itself.
                message += "</div> </body> </html>";

                // The alternate view carries the finished HTML as text/html. The null argument
                // leaves the encoding to the library default.
                AlternateView alt_view = AlternateView.CreateAlternateViewFromString(message, null, MediaTypeNames.Text.Html);

                //add image
                linkedImages.ForEach(r => alt_view.LinkedResources.Add(r));

                // The subject follows the same full or partial choice as the heading.
                string objet = (entirelyDelivered?"Scheduled Delivery !" : "Scheduled Partial Delivery !");

                // Goes to the address on the order. The HTML is passed both as the message string
                // and inside the alternate view that holds the linked images.
                Methodes.EnvoyerCourrielAutomatiqueVenteEnLigne(order.email, objet, message, false, false, false, null, null, true, alt_view);



            }

            /// <summary>
            /// Sends the French "order ready for pickup" email. It follows the same build as the
            /// scheduled-delivery email, but shows no date, uses the French item descriptions and
            /// adds the order number as a row in the footer table.
            /// </summary>
            public void EnvoyerCourrielCueillettePreteFr(Livraisons liv, Transaction transac, ShopifySync.Poco.Order order, Entites.Succursale succ)
            {
                //envoie du courriel
                var infoCompagnie = new Parametre.InfoCompagnie();
                // Settings are read on each call, so a change to the default address applies to
                // the next email.
                var pCourrielDefaut = new Parametre.CourrielDefaut();
                // Online-sales settings supply the grouping address and the store URL for this
                // email.
                var pInfoOrder = new Parametre.ParametreEnLigne();
                // Same priority as the other methods: grouping address, then signed-in user, then
                // default address. Blank values are skipped.
                string courrielSupportSite = pCourrielDefaut.Courriel;
                if (!string.IsNullOrWhiteSpace(pInfoOrder.CourrielRegroupement))
                    courrielSupportSite = pInfoOrder.CourrielRegroupement;
                else if (!string.IsNullOrWhiteSpace(Auth.Usager.Courriel))
                    courrielSupportSite = Auth.Usager.Courriel;




                // Unlike the scheduled-delivery email, buttonlink here is sized by padding rather
                // than a fixed flex box, and the links use inline display.
                string message = "<!DOCTYPE html> " +
                "<html> " +
                "<head> " +
                "<style> " +
                "\t.buttonlink " +
                "\t{ " +
                "\tbackground-color:#585858; color:#fff !important; text-decoration:none; border-radius:5px; font-weight:500; font-size: 16px;    padding: 20px 25px; "+
                "\t} " +
                ".simplelink {\tdisplay:inline; text-decoration:none;font-weight:500;color: darkslateblue;\tfont-weight: 600;\t}  " +
                "\t.img-small " +
                "\t{ " +
                "\twidth:50px; " +
                "height:50px; " +
                "border-radius:10px; " +
                "\t} " +
                "</style> " +
                "</head> " +
                "<body style=\"font-family:Segoe UI; color:#585858;\"><div style=\"display:flex;\"><div style=\"margin:auto;\">  " +
                "\t<p style=\"font-size:xx-large;\">";
                // Company name as the large heading.
                message += infoCompagnie.Nom;

                // Fixed French pickup message. The pickup emails take no full or partial flag.
                message += "</p> " +
                "\t<p style=\"font-size:x-large;\">Votre commande est prête pour ramassage !";

                // The button block opens with a display:block div and a top margin. It is closed
                // after the store link.
                message += "</p><div style=\"display:block;margin-bottom:50px;margin-top:35px;\"> " +
                "\t\t<a href=\"";
                // Order status page URL from the order, used by the "Afficher la commande" button.
                message += order.order_status_url;
                message += "\" target=\"_blank\" class=\"buttonlink\">Afficher la commande</a>" +
                "<p style=\"display:inline;margin-left:10px;\">ou</p>" +
                "<a class=\"simplelink\" style=\"margin-left:10px;\" href=\"";
                // Store URL from the online-sales settings.
                message += pInfoOrder.Url;
                message += "\" target=\"_blank\">Visitez notre boutique</a>" +
                "</div>";
                // Heading for the item list that follows.
                message += "<p style=\"margin-block-start:0;font-size:x-large;\">Articles compris dans la commande</p>";

                // Holds the item images and the logo until the alternate view exists.
                List<LinkedResource> linkedImages = new List<LinkedResource>();

                //get articles
                foreach (LivraisonsLocalisation.EnvoieCourriel articleLivr in Singleton.GetInstance.GetDatabase.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(liv.IdLivraison))
                {
                    // photo
                    if (!string.IsNullOrWhiteSpace(articleLivr.MimeType))
                    {

                        // Subtype of the MIME type as the extension, for example "image/jpeg"
                        // gives "jpeg".
                        string ext = articleLivr.MimeType.Split('/')[1];

                        // photo
                        string path = Path.GetTempPath() + Guid.NewGuid().ToString() + "." + ext;
                        // Each image gets its own GUID-named temp file, which the resource reads
                        // by path.
                        File.WriteAllBytes(path, articleLivr.Image);
                        LinkedResource resource = new LinkedResource(path);
                        resource.ContentType = new ContentType(articleLivr.MimeType);
                        // The img tag refers to this ContentId through "cid:".
                        resource.ContentId = Guid.NewGuid().ToString();

                        // Same item line format as the English emails, but with DescriptionFR.
                        message += "<div style=\"display:flex;padding-bottom:20px;\"><img class=\"img-small\" src=\"cid:" + resource.ContentId + "\" /><p style=\"margin-left:15px;\">" + articleLivr.DescriptionFR + " x " + Methodes.DecimalToString(articleLivr.QuantiteLivree) + ' ' + articleLivr.UM + "</p></div>";
                        linkedImages.Add(resource);

                    }
                    else
                    {
                        // Text-only line for items that have no stored image.
                        message += "<div style=\"display:flex;padding-bottom:20px;\"><p style=\"margin-left:15px;\">" + articleLivr.DescriptionFR + " x " + Methodes.DecimalToString(articleLivr.QuantiteLivree) + ' ' + articleLivr.UM + "</p></div>";
                    }
                }

                //definir province 
                RENSATIX.Comptabilite.Province prov = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(succ.IdProvince);

                //logo
                LinkedResource image = null;
                // Logo from the active branch: compressed bytes first, file path as a fallback.
                // Without either, the email is sent without a logo.
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                {
                    // Compressed logo bytes from the active branch are decompressed into a stream.
                    MemoryStream ms = new MemoryStream(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                    image = new LinkedResource(ms);

                }
                else if (!string.IsNullOrWhiteSpace(Singleton.GetInstance.SuccursaleActive.LogoPrincipal))
                {
                    // Used only when no compressed logo is stored.
                    image = new LinkedResource(Singleton.GetInstance.SuccursaleActive.LogoPrincipal);
                }
                // Without a logo, no resource is added and the footer leaves out the img tag.
                if (image != null)
                {
                    // Declared as JPEG whatever the source.
                    image.ContentType = new ContentType("image/jpeg");
                    image.ContentId = Guid.NewGuid().ToString();

                    // The logo is added to the same list as the item images.
                    linkedImages.Add(image);
                }

                //bottom
                message += "<div style=\"display:flex;width:100%;border-top:1px solid gray;margin-top:25px;padding:5px;\"><table style=\"width:50%;\"><tr><th colspan=\"2\" style=\"text-align:left;\">Références " + infoCompagnie.Nom.ToLower() + "</th></tr><tr><td>Référence</td><td>" + transac.Reference.ToString() + "</td></tr><tr>" +
                "<td>Facture</td><td>" + transac.StrFacture + "</td></tr>" +
                "<tr><td>Livraison / Cueillette</td><td>" + liv.Numero + "</td></tr>" +
                "<tr><td>Commande Shopify</td><td>"+ order.order_number.ToString() +"</td></tr>" +
                "</table></div>" +
                "<div style=\"display:block;width:100%;border-top:1px solid gray;\">" +
                "<p style=\"display:inline;font-size:small;\">Si vous avez des questions, veuillez répondre à cet e-mail ou nous contacter à</p>" +
                "<a class=\"simplelink\" style=\"margin-left:5px;font-size:small;\" href=\"mailto:" + courrielSupportSite + "\" target=\"_blank\">"+ courrielSupportSite + "</a>" +
                "</div> " +
                "<div style=\"display: flex;margin-top:10px;\">" +
                (image != null ? "<img src=\"cid:" + image.ContentId + "\"/>" : string.Empty) + "<p style=\"margin-left:20px;font-size:x-small;\">" +
                infoCompagnie.Nom + "<br />" + infoCompagnie.Adresse + "<br />" + infoCompagnie.Ville + " (" + prov.NomAn + ") " + infoCompagnie.CodePostal + "<br />" + infoCompagnie.GetTelephonePrincipal() + "<br />" + infoCompagnie.SiteWeb +
                "</p></div></div></div> </body> </html>";

                // The alternate view is created from the complete HTML, so every "cid:" reference
                // already appears in it.
                AlternateView alt_view = AlternateView.CreateAlternateViewFromString(message, null, MediaTypeNames.Text.Html);

                //add image
                linkedImages.ForEach(r => alt_view.LinkedResources.Add(r));

                // Fixed French subject.
                string objet = "Commande prête pour ramassage !";

                // Same sending call and arguments as the other emails. Only the recipient, subject
                // and content differ.
                Methodes.EnvoyerCourrielAutomatiqueVenteEnLigne(order.email, objet, message, false, false, false, null, null, true, alt_view);

            }

            /// <summary>
            /// English version of the pickup-ready email. It matches the French one step for step,
            /// except that it uses the English descriptions and English labels.
            /// </summary>
            public void EnvoyerCourrielCueillettePreteAn(Livraisons liv, Transaction transac, ShopifySync.Poco.Order order, Entites.Succursale succ)
            {
                //envoie du courriel
                var infoCompagnie = new Parametre.InfoCompagnie();
                // The default address is the last fallback for support contact.
                var pCourrielDefaut = new Parametre.CourrielDefaut();
                // Online-sales settings give the grouping address and the store URL.
                var pInfoOrder = new Parametre.ParametreEnLigne();
                // Grouping address, then signed-in user email, then default address. Blank values
                // are skipped.
                string courrielSupportSite = pCourrielDefaut.Courriel;
                if (!string.IsNullOrWhiteSpace(pInfoOrder.CourrielRegroupement))
                    courrielSupportSite = pInfoOrder.CourrielRegroupement;
                else if (!string.IsNullOrWhiteSpace(Auth.Usager.Courriel))
                    courrielSupportSite = Auth.Usager.Courriel;




                // Same style classes as the French pickup email, with the button sized by padding.
                string message = "<!DOCTYPE html> " +
                "<html> " +
                "<head> " +
                "<style> " +
                "\t.buttonlink " +
                "\t{ " +
                "\tbackground-color:#585858; color:#fff !important; text-decoration:none; border-radius:5px; font-weight:500; font-size: 16px;    padding: 20px 25px; " +
                "\t} " +
                ".simplelink {\tdisplay:inline; text-decoration:none;font-weight:500;color: darkslateblue;\tfont-weight: 600;\t} " +
                "\t.img-small " +
                "\t{ " +
                "\t\twidth:50px; " +
                "\t\theight:50px; " +
                "\t\tborder-radius:10px; " +
                "\t} " +
                "</style> " +
                "</head> " +
                "<body style=\"font - family:Segoe UI; color:#585858;\"><div style=\"display:flex;\"><div style=\"margin:auto;\">  " +
                "\t<p style=\"font-size:xx-large;\">";
                // Company name as the heading.
                message += infoCompagnie.Nom;

                // Fixed English pickup message.
                message += "</p> " +
                "\t<p style=\"font-size:x-large;\">Your order is ready for pickup !";
                
                // Unlike the French pickup email, this button block has no top margin.
                message += "</p><div style=\"display:block;margin-bottom:50px;\">" +
                "<a href=\"";
                // Order status page link for "Show Order".
                message += order.order_status_url;
                message += "\" target=\"_blank\" class=\"buttonlink\">Show Order</a>" +
                "<p style=\"display:inline;margin-left:10px;\">or</p>" +
                "<a class=\"simplelink\" style=\"margin-left:10px;\" href=\"";
                // Store URL from the online-sales settings.
                message += pInfoOrder.Url;
                message += "\" target=\"_blank\">Visit our store</a>" +
                "</div>";
                // Heading for the item lines below.
                message += "<p style=\"margin-block-start:0;font-size:x-large;\">Items included in order</p>";

                // Holds the resources to attach once the HTML is finished.
                List<LinkedResource> linkedImages = new List<LinkedResource>();

                //get articles
                foreach (LivraisonsLocalisation.EnvoieCourriel articleLivr in Singleton.GetInstance.GetDatabase.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(liv.IdLivraison))
                {
                    // photo
                    if (!string.IsNullOrWhiteSpace(articleLivr.MimeType))
                    {

                        // Extension from the MIME subtype; for example "image/gif" gives "gif".
                        string ext = articleLivr.MimeType.Split('/')[1];

                        // photo
                        string path = Path.GetTempPath() + Guid.NewGuid().ToString() + "." + ext;
                        // Image bytes go to a GUID-named temp file so that a LinkedResource can be
                        // built from the path.
                        File.WriteAllBytes(path, articleLivr.Image);
                        LinkedResource resource = new LinkedResource(path);
                        resource.ContentType = new ContentType(articleLivr.MimeType);
                        // This ContentId is what the img tag's "cid:" source points to.
                        resource.ContentId = Guid.NewGuid().ToString();

                        // Item line built with the English description, DecimalToString for the
                        // quantity, and the unit.
                        message += "<div style=\"display:flex;padding-bottom:20px;\"><img class=\"img-small\" src=\"cid:" + resource.ContentId + "\" /><p style=\"margin-left:15px;\">" + articleLivr.DescriptionAN + " x " + Methodes.DecimalToString(articleLivr.QuantiteLivree) + ' ' + articleLivr.UM + "</p></div>";
                        linkedImages.Add(resource);

                    }
                    else
                    {
                        // Items without an image get a text-only line.
                        message += "<div style=\"display:flex;padding-bottom:20px;\"><p style=\"margin-left:15px;\">" + articleLivr.DescriptionAN + " x " + Methodes.DecimalToString(articleLivr.QuantiteLivree) + ' ' + articleLivr.UM + "</p></div>";
                    }
                }

                //definir province 
                RENSATIX.Comptabilite.Province prov = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(succ.IdProvince);

                //logo
                LinkedResource image = null;
                // Logo from the active branch: compressed bytes first, file path second. Without
                // either, the email is sent without a logo.
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                {
                    // The stored logo is decompressed before it is streamed into the resource.
                    MemoryStream ms = new MemoryStream(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                    image = new LinkedResource(ms);

                }
                else if (!string.IsNullOrWhiteSpace(Singleton.GetInstance.SuccursaleActive.LogoPrincipal))
                {
                    // File-path logo, used when no compressed logo is stored.
                    image = new LinkedResource(Singleton.GetInstance.SuccursaleActive.LogoPrincipal);
                }
                // The footer includes the logo img tag only when this resource exists.
                if (image != null)
                {
                    // JPEG content type, set in every case.
                    image.ContentType = new ContentType("image/jpeg");
                    image.ContentId = Guid.NewGuid().ToString();

                    // The logo joins the item images in the list attached below.
                    linkedImages.Add(image);
                }

                //bottom
                message += "<div style=\"display:flex;width:100%;border-top:1px solid gray;margin-top:25px;padding:5px;\"><table style=\"width:50%;\"><tr><th colspan=\"2\" style=\"text-align:left;\">References " + infoCompagnie.Nom.ToLower() + "</th></tr><tr><td>Reference</td><td>" + transac.Reference.ToString() + "</td></tr><tr>" +
                "<td>Invoice</td><td>" + transac.StrFacture + "</td></tr>" +
                "<tr><td>Delivery / Pickup</td><td>" + liv.Numero + "</td></tr>" +
                "<tr><td>Shopify Order</td><td>"+ order.order_number.ToString() +"</td></tr>" +
                "</table></div>" +
                "<div style=\"display:block;width:100%;border-top:1px solid gray;\">" +
                "<p style=\"display:inline;font-size:small;\">If you have any questions, please reply to this email or contact us at </p>" +
                "<a class=\"simplelink\" style=\"margin-left:5px;font-size:small;\" href=\"mailto:" + courrielSupportSite + "\" target=\"_blank\">" + courrielSupportSite + "</a>" +
                "</div> " +
                "<div style=\"display: flex;margin-top:10px;\">" +
                (image != null ? "<img src=\"cid:" + image.ContentId + "\"/>" : string.Empty) + "<p style=\"margin-left:20px;font-size:x-small;\">" +
                infoCompagnie.Nom + "<br />" + infoCompagnie.Adresse + "<br />" + infoCompagnie.Ville + " (" + prov.NomAn + ") " + infoCompagnie.CodePostal + "<br />" + infoCompagnie.GetTelephonePrincipal() + "<br />" + infoCompagnie.SiteWeb +
                "</p></div></div></div> </body> </html>";

                // The HTML alternate view that the linked resources are attached to.
                AlternateView alt_view = AlternateView.CreateAlternateViewFromString(message, null, MediaTypeNames.Text.Html);

                //add image
                linkedImages.ForEach(r => alt_view.LinkedResources.Add(r));

                // Fixed English subject.
                string objet = "Your order is ready for pickup !";

                // Sent to the order's email, with the alternate view carrying the inline images.
                Methodes.EnvoyerCourrielAutomatiqueVenteEnLigne(order.email, objet, message, false, false, false, null, null, true, alt_view);

            }

            /// <summary>
            /// Sends the French "delivery on its way" email. It has the same structure as the
            /// French pickup email, with delivery wording and a footer table that includes the
            /// order number.
            /// </summary>
            public void EnvoyerCourrielLivraisonEnRouteFr(Livraisons liv, Transaction transac, ShopifySync.Poco.Order order, Entites.Succursale succ)
            {
                //envoie du courriel
                var infoCompagnie = new Parametre.InfoCompagnie();
                // The default address is the final fallback for the support contact.
                var pCourrielDefaut = new Parametre.CourrielDefaut();
                // Online-sales settings give the grouping address and the store URL.
                var pInfoOrder = new Parametre.ParametreEnLigne();
                // Priority is the grouping address, then the signed-in user's email, then this
                // default. Blank values are skipped.
                string courrielSupportSite = pCourrielDefaut.Courriel;
                if (!string.IsNullOrWhiteSpace(pInfoOrder.CourrielRegroupement))
                    courrielSupportSite = pInfoOrder.CourrielRegroupement;
                else if (!string.IsNullOrWhiteSpace(Auth.Usager.Courriel))
                    courrielSupportSite = Auth.Usager.Courriel;




                // Same style classes as the pickup emails: a padded button, inline links and small
                // thumbnails.
                string message = "<!DOCTYPE html> " +
                "<html> " +
                "<head> " +
                "<style> " +
                "\t.buttonlink " +
                "\t{ " +
                "\tbackground-color:#585858; color:#fff !important; text-decoration:none; border-radius:5px; font-weight:500; font-size: 16px;    padding: 20px 25px; " +
                "\t} " +
                ".simplelink {\tdisplay:inline; text-decoration:none;font-weight:500;color: darkslateblue;\tfont-weight: 600;\t} " +
                "\t.img-small " +
                "\t{ " +
                "\t\twidth:50px; " +
                "\t\theight:50px; " +
                "\t\tborder-radius:10px; " +
                "\t} " +
                "</style> " +
                "</head> " +
                "<body style=\"font - family:Segoe UI; color:#585858;\"><div style=\"display:flex;\"><div style=\"margin:auto;\">  " +
                "\t<p style=\"font-size:xx-large;\">";
                // Company name as the heading.
                message += infoCompagnie.Nom;

                // Fixed en-route message, with no date and no full or partial distinction.
                message += "</p> " +
                "\t<p style=\"font-size:x-large;\">Votre livraison est en route !";

                // Opens the block that holds the order button and the store link.
                message += "</p><div style=\"display:block;margin-bottom:50px;\">" +
                "<a href=\"";
                // Order status URL from the order.
                message += order.order_status_url;
                message += "\" target=\"_blank\" class=\"buttonlink\">Afficher la commande</a> " +
                "\t\t<p style=\"display:inline;margin-left:10px;\">ou</p>" +
                "<a class=\"simplelink\" style=\"margin-left:10px;\" href=\"";
                // Store URL from the online-sales settings.
                message += pInfoOrder.Url;
                message += "\" target=\"_blank\">Visitez notre boutique</a> " +
                "\t</div>";
                // Item list heading in French.
                message += "<p style=\"margin-block-start:0;font-size:x-large;\">Articles compris dans la livraison</p>";

                // Holds the item images and the logo until the alternate view is created.
                List<LinkedResource> linkedImages = new List<LinkedResource>();

                //get articles
                foreach (LivraisonsLocalisation.EnvoieCourriel articleLivr in Singleton.GetInstance.GetDatabase.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(liv.IdLivraison))
                {
                    // photo
                    if (!string.IsNullOrWhiteSpace(articleLivr.MimeType))
                    {

                        // Extension taken from the MIME subtype, for example "image/png" gives
                        // "png".
                        string ext = articleLivr.MimeType.Split('/')[1];

                        // photo
                        string path = Path.GetTempPath() + Guid.NewGuid().ToString() + "." + ext;
                        // The image is written to a GUID-named temp file so it can be attached by
                        // path.
                        File.WriteAllBytes(path, articleLivr.Image);
                        LinkedResource resource = new LinkedResource(path);
                        resource.ContentType = new ContentType(articleLivr.MimeType);
                        // The "cid:" reference in the img tag below matches this ContentId.
                        resource.ContentId = Guid.NewGuid().ToString();

                        // Item line with the French description, the formatted quantity and the
                        // unit.
                        message += "<div style=\"display:flex;padding-bottom:20px;\"><img class=\"img-small\" src=\"cid:" + resource.ContentId + "\" /><p style=\"margin-left:15px;\">" + articleLivr.DescriptionFR + " x " + Methodes.DecimalToString(articleLivr.QuantiteLivree) + ' ' + articleLivr.UM + "</p></div>";
                        linkedImages.Add(resource);

                    }
                    else
                    {
                        // Text-only line for items that have no image.
                        message += "<div style=\"display:flex;padding-bottom:20px;\"><p style=\"margin-left:15px;\">" + articleLivr.DescriptionFR + " x " + Methodes.DecimalToString(articleLivr.QuantiteLivree) + ' ' + articleLivr.UM + "</p></div>";
                    }
                }

                //definir province 
                RENSATIX.Comptabilite.Province prov = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(succ.IdProvince);

                //logo
                LinkedResource image = null;
                // Logo from the active branch: compressed bytes first, file path second. Without
                // either, the email is sent without a logo.
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                {
                    // Decompressed logo bytes from the active branch.
                    MemoryStream ms = new MemoryStream(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                    image = new LinkedResource(ms);

                }
                else if (!string.IsNullOrWhiteSpace(Singleton.GetInstance.SuccursaleActive.LogoPrincipal))
                {
                    // Logo loaded from the file path when no compressed bytes are stored.
                    image = new LinkedResource(Singleton.GetInstance.SuccursaleActive.LogoPrincipal);
                }
                // With no logo from either source, the footer leaves out the img tag.
                if (image != null)
                {
                    // Always declared as JPEG.
                    image.ContentType = new ContentType("image/jpeg");
                    image.ContentId = Guid.NewGuid().ToString();

                    // The logo is attached along with the item images.
                    linkedImages.Add(image);
                }

                //bottom
                message += "<div style=\"display:flex;width:100%;border-top:1px solid gray;margin-top:25px;padding:5px;\"><table style=\"width:50%;\"><tr><th colspan=\"2\" style=\"text-align:left;\">Références " + infoCompagnie.Nom.ToLower() + "</th></tr><tr><td>Référence</td><td>" + transac.Reference.ToString() + "</td></tr><tr>" +
                "<td>Facture</td><td>" + transac.StrFacture + "</td></tr>" +
                "<tr><td>Livraison / Cueillette</td><td>" + liv.Numero + "</td></tr>" +
                "<tr><td>Commande Shopify</td><td>" + order.order_number.ToString() +"</td></tr>" +
                "</table></div>" +
                "<div style=\"display:block;width:100%;border-top:1px solid gray;\">" +
                "<p style=\"display:inline;font-size:small;\">Si vous avez des questions, veuillez répondre à cet e-mail ou nous contacter à</p>" +
                "<a class=\"simplelink\" style=\"margin-left:5px;font-size:small;\" href=\"mailto:" + courrielSupportSite + "\" target=\"_blank\">" + courrielSupportSite + "</a>" +
                "</div> " +
                "<div style=\"display: flex;margin-top:10px;\">" +
                (image != null ? "<img src=\"cid:" + image.ContentId + "\"/>" : string.Empty) + "<p style=\"margin-left:20px;font-size:x-small;\">" +
                infoCompagnie.Nom + "<br />" + infoCompagnie.Adresse + "<br />" + infoCompagnie.Ville + " (" + prov.NomAn + ") " + infoCompagnie.CodePostal + "<br />" + infoCompagnie.GetTelephonePrincipal() + "<br />" + infoCompagnie.SiteWeb +
                "</p></div></div></div> </body> </html>";

                // HTML alternate view holding the finished message.
                AlternateView alt_view = AlternateView.CreateAlternateViewFromString(message, null, MediaTypeNames.Text.Html);

                //add image
                linkedImages.ForEach(r => alt_view.LinkedResources.Add(r));

                // Fixed French subject.
                string objet = "Livraison en route !";

                // Sent to the order's email through the same helper and arguments as the other
                // three emails.
                Methodes.EnvoyerCourrielAutomatiqueVenteEnLigne(order.email, objet, message, false, false, false, null, null, true, alt_view);

            }

        }
    }
}
